// Stand-in for Win32 (user32, kernel32, gdi32, oleaut32 and HTML Help): the handle and structure
// types the program passes around, at their 32-bit layouts, and the API functions it calls.
//
// Handles are opaque 4-byte structs reached only through pointers. The rectangle, point and
// message structures keep their Win32 field order and offsets (tagMSG: hwnd +0, message +4,
// wParam +8, lParam +12, time +16, pt +20).
//
// The rectangle helpers are pure. Windows, messages, DCs, menus, resources and palettes live in
// the stand-in's window table; its screen is standard output.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct HBITMAP__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct HDC__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct HICON__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct HMENU__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct HRGN__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct HWND__ { }

/// <summary>RECT: left, top, right, bottom.</summary>
[StructLayout(LayoutKind.Explicit, Size = 16)]
internal unsafe struct tagRECT
{
    [FieldOffset(0)] internal int left;
    [FieldOffset(4)] internal int top;
    [FieldOffset(8)] internal int right;
    [FieldOffset(12)] internal int bottom;
}

/// <summary>POINT: x, y.</summary>
[StructLayout(LayoutKind.Explicit, Size = 8)]
internal unsafe struct tagPOINT
{
    [FieldOffset(0)] internal int x;
    [FieldOffset(4)] internal int y;
}

/// <summary>SIZE: cx, cy.</summary>
[StructLayout(LayoutKind.Explicit, Size = 8)]
internal unsafe struct tagSIZE
{
    [FieldOffset(0)] internal int cx;
    [FieldOffset(4)] internal int cy;
}

/// <summary>MSG, 28 bytes.</summary>
[StructLayout(LayoutKind.Explicit, Size = 28)]
internal unsafe struct tagMSG
{
    [FieldOffset(0)] internal HWND__* hwnd;
    [FieldOffset(4)] internal uint message;
    [FieldOffset(8)] internal uint wParam;
    [FieldOffset(12)] internal int lParam;
    [FieldOffset(16)] internal uint time;
    [FieldOffset(20)] internal tagPOINT pt;
}

/// <summary>CREATESTRUCTW, 48 bytes; dwExStyle is at +44.</summary>
[StructLayout(LayoutKind.Sequential, Size = 48)] internal unsafe struct tagCREATESTRUCTW { }

/// <summary>TOOLINFOW, 48 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 48)] internal unsafe struct tagTOOLINFOW { }

/// <summary>WINDOWPOS, 28 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 28)] internal unsafe struct tagWINDOWPOS { }

/// <summary>LOGPALETTE: version, entry count, then the first entry.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct tagLOGPALETTE { }

/// <summary>PALETTEENTRY: red, green, blue, flags.</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct tagPALETTEENTRY { }

/// <summary>DEVMODEW, 220 bytes: after the 32-character device name, its size, fields, orientation and paper size.</summary>
[StructLayout(LayoutKind.Explicit, Size = 220)]
internal unsafe struct _devicemodeW
{
    [FieldOffset(68)] internal ushort dmSize;
    [FieldOffset(72)] internal uint dmFields;
    [FieldOffset(76)] internal short dmOrientation;
    [FieldOffset(78)] internal short dmPaperSize;
}

/// <summary>GUID, 16 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] internal unsafe struct _GUID { }

internal unsafe partial class Module1
{
    // Rectangles: pure, no window table needed.

    /// <summary>
    /// Returns 0 and copies nothing when either rectangle is null, as Win32 does.
    /// </summary>
    internal static int CopyRect(tagRECT* lprcDst, tagRECT* lprcSrc)
    {
        if (lprcDst == null || lprcSrc == null)
        {
            return 0;
        }
        *lprcDst = *lprcSrc;
        return 1;
    }

    /// <summary>
    /// Half-open: the left and top edges are inside, the right and bottom edges are not, so an
    /// empty or inverted rectangle contains no point.
    /// </summary>
    internal static int PtInRect(tagRECT* lprc, tagPOINT pt)
    {
        if (lprc == null)
        {
            return 0;
        }
        return pt.x >= lprc->left && pt.x < lprc->right && pt.y >= lprc->top && pt.y < lprc->bottom ? 1 : 0;
    }

    internal static int SetRectEmpty(tagRECT* lprc)
    {
        if (lprc == null)
        {
            return 0;
        }
        lprc->left = 0;
        lprc->top = 0;
        lprc->right = 0;
        lprc->bottom = 0;
        return 1;
    }

    // Windows and messages: the stand-in's window table. Its screen is standard output, a line
    // for each window shown, hidden or moved and each text, check or selection change.

    internal static readonly Dictionary<int, Win32Window> windows = new Dictionary<int, Win32Window>();
    internal static int nextHandle = 0x100;
    internal static int focusWindow;
    internal static int captureWindow;
    internal static readonly Dictionary<int, List<uint>> palettes = new Dictionary<int, List<uint>>();

    internal static void Screen(string line) => Console.WriteLine(line);

    internal static Win32Window FindWindow(int hWnd) => windows.TryGetValue(hWnd, out Win32Window window) ? window : null;

    internal static Win32Window FindWindow(HWND__* hWnd) => FindWindow((int)hWnd);

    /// <summary>
    /// Adds a window to the table for the object that owns it; the handle is also written to the
    /// owner's m_hWnd at +32.
    /// </summary>
    internal static HWND__* CreateWindowStandIn(void* owner, HWND__* parent, int id, string className, string text)
    {
        var window = new Win32Window { Handle = nextHandle++, Parent = (int)parent, Id = id, ClassName = className, Text = text ?? "", Owner = (int)owner };
        windows[window.Handle] = window;
        if (owner != null)
        {
            *(int*)((byte*)owner + 32) = window.Handle;
        }
        return (HWND__*)window.Handle;
    }

    internal static int DestroyWindow(HWND__* hWnd)
    {
        Win32Window window = FindWindow(hWnd);
        if (window == null)
        {
            return 0;
        }
        ShowWindow(hWnd, 0);
        windows.Remove(window.Handle);
        return 1;
    }

    internal static int ShowWindow(HWND__* hWnd, int nCmdShow)
    {
        Win32Window window = FindWindow(hWnd);
        if (window == null)
        {
            return 0;
        }
        bool was = window.Visible;
        window.Visible = nCmdShow != 0;
        if (was != window.Visible)
        {
            Screen((window.Visible ? "show " : "hide ") + window.Describe());
        }
        return was ? 1 : 0;
    }

    internal static void SetWindowText(Win32Window window, string text)
    {
        if (window.Text != text)
        {
            window.Text = text;
            Screen("text " + window.Describe());
        }
    }

    internal static void SetSelection(Win32Window window, int index)
    {
        window.Selection = index >= 0 && index < window.Items.Count ? index : -1;
        Screen("select " + window.Id + " " + window.Selection + (window.Selection >= 0 ? " \"" + window.Items[window.Selection] + "\"" : ""));
    }

    /// <summary>
    /// Answers the control messages the code sends (edit, combo box, list box, status bar, static,
    /// icon and font messages); any other message goes to the owning object's message map.
    /// </summary>
    internal static int SendMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        Win32Window window = FindWindow(hWnd);
        if (window == null)
        {
            return 0;
        }
        switch (Msg)
        {
            case 48: // WM_SETFONT
            case 177: // EM_SETSEL
            case 183: // EM_SCROLLCARET
            case 404: // LB_SETHORIZONTALEXTENT
                return 0;
            case 12: // WM_SETTEXT
                SetWindowText(window, new string((char*)lParam));
                return 1;
            case 127: // WM_GETICON
                return wParam != 0 ? window.BigIcon : window.SmallIcon;
            case 128: // WM_SETICON
            {
                int old = wParam != 0 ? window.BigIcon : window.SmallIcon;
                if (wParam != 0) window.BigIcon = lParam; else window.SmallIcon = lParam;
                return old;
            }
            case 368: // STM_SETICON
            case 370: // STM_SETIMAGE
            {
                int old = window.Image;
                window.Image = Msg == 368 ? (int)wParam : lParam;
                Screen("image " + window.Id + " " + window.Image);
                return old;
            }
            case 241: // BM_SETCHECK
                window.Check = (int)wParam;
                Screen("check " + window.Id + " " + window.Check);
                return 0;
            case 240: // BM_GETCHECK
                return window.Check;
            case 323: // CB_ADDSTRING
            case 384: // LB_ADDSTRING
                window.Items.Add(new string((char*)lParam));
                if (Msg == 384)
                {
                    Screen("output " + window.Items[window.Items.Count - 1]);
                }
                return window.Items.Count - 1;
            case 330: // CB_INSERTSTRING
            {
                int index = (int)wParam < 0 || (int)wParam > window.Items.Count ? window.Items.Count : (int)wParam;
                window.Items.Insert(index, new string((char*)lParam));
                return index;
            }
            case 326: // CB_GETCOUNT
            case 395: // LB_GETCOUNT
                return window.Items.Count;
            case 327: // CB_GETCURSEL
            case 4875: // TCM_GETCURSEL
                return window.Selection;
            case 334: // CB_SETCURSEL
                SetSelection(window, (int)wParam);
                return window.Selection;
            case 331: // CB_RESETCONTENT
                window.Items.Clear();
                window.Selection = -1;
                return 0;
            case SB_SETTEXTW:
                window.Items.Add(new string((char*)lParam));
                Screen("status " + (wParam & 255) + " " + window.Items[window.Items.Count - 1]);
                return 1;
            case 1049: // TB_COMMANDTOINDEX
                return window.Items.IndexOf(wParam.ToString());
        }
        return window.Owner != 0 ? DispatchWndMessage((void*)window.Owner, Msg, wParam, lParam) : 0;
    }

    internal static int IsWindow(HWND__* hWnd) => FindWindow(hWnd) != null ? 1 : 0;

    internal static int IsWindowVisible(int hWnd)
    {
        for (Win32Window window = FindWindow(hWnd); window != null; window = FindWindow(window.Parent))
        {
            if (!window.Visible)
            {
                return 0;
            }
        }
        return FindWindow(hWnd) != null ? 1 : 0;
    }

    internal static int IsWindowVisible(HWND__* hWnd) => IsWindowVisible((int)hWnd);

    internal static int GetClientRect(HWND__* hWnd, tagRECT* lpRect)
    {
        Win32Window window = FindWindow(hWnd);
        if (window == null)
        {
            return 0;
        }
        *lpRect = new tagRECT { right = window.Rect.right - window.Rect.left, bottom = window.Rect.bottom - window.Rect.top };
        return 1;
    }

    /// <summary>
    /// Window rectangles are kept relative to the parent; the screen rectangle adds the parents'
    /// origins.
    /// </summary>
    internal static int GetWindowRect(int hWnd, tagRECT* lpRect)
    {
        Win32Window window = FindWindow(hWnd);
        if (window == null)
        {
            return 0;
        }
        tagPOINT origin = Origin(window.Parent);
        *lpRect = new tagRECT { left = window.Rect.left + origin.x, top = window.Rect.top + origin.y, right = window.Rect.right + origin.x, bottom = window.Rect.bottom + origin.y };
        return 1;
    }

    internal static int GetWindowRect(HWND__* hWnd, tagRECT* lpRect) => GetWindowRect((int)hWnd, lpRect);

    internal static tagPOINT Origin(int hWnd)
    {
        tagPOINT origin = default;
        for (Win32Window window = FindWindow(hWnd); window != null; window = FindWindow(window.Parent))
        {
            origin.x += window.Rect.left;
            origin.y += window.Rect.top;
        }
        return origin;
    }

    internal static int ScreenToClient(HWND__* hWnd, tagPOINT* lpPoint)
    {
        Win32Window window = FindWindow(hWnd);
        if (window == null)
        {
            return 0;
        }
        tagPOINT origin = Origin(window.Handle);
        lpPoint->x -= origin.x;
        lpPoint->y -= origin.y;
        return 1;
    }

    internal static int MoveWindow(HWND__* hWnd, int x, int y, int nWidth, int nHeight, int bRepaint)
    {
        Win32Window window = FindWindow(hWnd);
        if (window == null)
        {
            return 0;
        }
        var rect = new tagRECT { left = x, top = y, right = x + nWidth, bottom = y + nHeight };
        if (rect.left != window.Rect.left || rect.top != window.Rect.top || rect.right != window.Rect.right || rect.bottom != window.Rect.bottom)
        {
            window.Rect = rect;
            Screen("move " + window.ClassName + " " + window.Id + " " + x + " " + y + " " + nWidth + " " + nHeight);
        }
        return 1;
    }

    internal static HWND__* GetDlgItem(HWND__* hDlg, int nIDDlgItem)
    {
        foreach (Win32Window window in windows.Values)
        {
            if (window.Parent == (int)hDlg && window.Id == nIDDlgItem)
            {
                return (HWND__*)window.Handle;
            }
        }
        return null;
    }

    internal static int InvalidateRect(int hWnd, tagRECT* lpRect, int bErase) => FindWindow(hWnd) != null ? 1 : 0;

    internal static int InvalidateRect(HWND__* hWnd, tagRECT* lpRect, int bErase) => InvalidateRect((int)hWnd, lpRect, bErase);

    internal static int RedrawWindow(HWND__* hWnd, tagRECT* lprcUpdate, HRGN__* hrgnUpdate, uint flags) => FindWindow(hWnd) != null ? 1 : 0;

    internal static int UpdateWindow(HWND__* hWnd) => FindWindow(hWnd) != null ? 1 : 0;

    internal static void DragAcceptFiles(HWND__* hWnd, int fAccept)
    {
    }

    internal static HWND__* GetParent(HWND__* hWnd)
    {
        Win32Window window = FindWindow(hWnd);
        return window != null ? (HWND__*)window.Parent : null;
    }

    internal static HWND__* GetFocus() => (HWND__*)focusWindow;

    internal static HWND__* SetFocus(HWND__* hWnd)
    {
        int old = focusWindow;
        focusWindow = (int)hWnd;
        return (HWND__*)old;
    }

    internal static HWND__* SetCapture(HWND__* hWnd)
    {
        int old = captureWindow;
        captureWindow = (int)hWnd;
        return (HWND__*)old;
    }

    /// <summary>A plain 1024x768 screen with 16-pixel small icons and 32-pixel icons.</summary>
    internal static int GetSystemMetrics(int nIndex)
    {
        switch (nIndex)
        {
            case 0: return 1024; // SM_CXSCREEN
            case 1: return 768; // SM_CYSCREEN
            case 11: case 12: return 32; // SM_CXICON, SM_CYICON
            case 49: case 50: return 16; // SM_CXSMICON, SM_CYSMICON
        }
        return 0;
    }

    // Device contexts: a screen DC is a handle with the screen's capabilities.

    internal static HDC__* GetDC(int hWnd) => (HDC__*)(0x10000 + hWnd);

    internal static HDC__* GetDC(HWND__* hWnd) => GetDC((int)hWnd);

    internal static int ReleaseDC(int hWnd, int hDC) => 1;

    internal static int ReleaseDC(HWND__* hWnd, HDC__* hDC) => 1;

    /// <summary>96 dpi, the screen's size in pixels and millimetres.</summary>
    internal static int GetDeviceCaps(HDC__* hdc, int index)
    {
        switch (index)
        {
            case 4: return 270; // HORZSIZE
            case 6: return 203; // VERTSIZE
            case 8: return GetSystemMetrics(0); // HORZRES
            case 10: return GetSystemMetrics(1); // VERTRES
            case 88: case 90: return 96; // LOGPIXELSX, LOGPIXELSY
        }
        return 0;
    }


    // Palettes: a palette handle keys its list of entries.

    internal static void* CreatePalette(tagLOGPALETTE* plpal)
    {
        ushort count = *(ushort*)((byte*)plpal + 2);
        var entries = new List<uint>();
        for (int i = 0; i < count; i++)
        {
            entries.Add(*(uint*)((byte*)plpal + 4 + i * 4));
        }
        int handle = nextHandle++;
        palettes[handle] = entries;
        return (void*)handle;
    }

    /// <summary>Sets the entries that fit in the palette and returns how many were set.</summary>
    internal static uint SetPaletteEntries(int hpal, uint iStart, uint cEntries, tagPALETTEENTRY* pPalEntries)
    {
        if (!palettes.TryGetValue(hpal, out List<uint> entries) || iStart >= entries.Count)
        {
            return 0;
        }
        uint count = Math.Min(cEntries, (uint)entries.Count - iStart);
        for (uint i = 0; i < count; i++)
        {
            entries[(int)(iStart + i)] = ((uint*)pPalEntries)[i];
        }
        return count;
    }

    internal static int ResizePalette(int hpal, uint n)
    {
        if (!palettes.TryGetValue(hpal, out List<uint> entries))
        {
            return 0;
        }
        while (entries.Count > n)
        {
            entries.RemoveAt(entries.Count - 1);
        }
        while (entries.Count < n)
        {
            entries.Add(0);
        }
        return 1;
    }

    // Resources. A resource id travels in the name argument (MAKEINTRESOURCE form); the program's
    // menus, cursors, icons and images are blank placeholders, so each load gives a new handle.

    internal static HMENU__* LoadMenuW(HINSTANCE__* hInstance, char* lpMenuName) => (HMENU__*)nextHandle++;

    internal static HMENU__* GetSubMenu(HMENU__* hMenu, int nPos) => (HMENU__*)nextHandle++;

    internal static HICON__* LoadCursorW(HINSTANCE__* hInstance, char* lpCursorName) => (HICON__*)nextHandle++;

    internal static HICON__* LoadIconW(HINSTANCE__* hInstance, ushort nIconId) => (HICON__*)nextHandle++;

    internal static void* LoadImageW(HINSTANCE__* hInst, ushort nImageId, uint type, int cx, int cy, uint fuLoad) => (void*)nextHandle++;

    internal static HBITMAP__* LoadBitmapW(HINSTANCE__* hInstance, ushort* lpBitmapName) => (HBITMAP__*)nextHandle++;

    // BSTR.

    // A BSTR points at its UTF-16 text, after a 4-byte byte length and before a 2-byte zero.

    internal static void SysFreeString(char* bstrString) => free(bstrString == null ? null : (byte*)bstrString - 4);

    internal static char* SysAllocString(char* psz)
    {
        uint length = 0;
        while (psz != null && psz[length] != '\0') length++;
        return psz == null ? null : SysAllocStringByteLen((sbyte*)psz, length * 2);
    }

    /// <summary>A null psz leaves the len bytes zero.</summary>
    internal static char* SysAllocStringByteLen(sbyte* psz, uint len)
    {
        var block = (byte*)malloc(len + 6);
        if (block == null) return null;
        *(uint*)block = len;
        if (psz != null) memcpy(block + 4, psz, len);
        return (char*)(block + 4);
    }

    internal static uint SysStringByteLen(char* bstr) => bstr == null ? 0 : *(uint*)((byte*)bstr - 4);






}

/// <summary>A window of the stand-in's table: its handle, parent, id, class, text and state.</summary>
internal sealed class Win32Window
{
    internal int Handle, Parent, Id, Owner, Check, Image, BigIcon, SmallIcon;
    internal int Selection = -1;
    internal string ClassName, Text;
    internal readonly List<string> Items = new List<string>();
    internal tagRECT Rect;
    internal bool Visible, Enabled = true;

    internal string Describe() => ClassName + " " + Id + (Text.Length > 0 ? " \"" + Text + "\"" : "");
}
