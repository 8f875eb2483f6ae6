// Stand-in for Win32 (user32, kernel32, gdi32, oleaut32 and HTML Help): the handle and structure
// types the program passes around, at their 32-bit layouts, and the API functions it calls.
//
// Handles are opaque 4-byte structs reached only through pointers. The rectangle, point and
// message structures keep their Win32 field order and offsets (tagMSG: hwnd +0, message +4,
// wParam +8, lParam +12, time +16, pt +20).
//
// The rectangle helpers are pure and work now. Everything that needs the stand-in's window table
// (windows, messages, DCs, menus, resources, palettes) throws until the issue named in its
// exception fills it.
using System;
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

/// <summary>DEVMODEW, 220 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 220)] internal unsafe struct _devicemodeW { }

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

    // Windows and messages.

    internal static int SendMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam) => throw new NotImplementedException("issue 3: start");

    internal static int IsWindow(HWND__* hWnd) => throw new NotImplementedException("issue 3: start");

    internal static int IsWindowVisible(int hWnd) => throw new NotImplementedException("issue 3: start");

    internal static int IsWindowVisible(HWND__* hWnd) => throw new NotImplementedException("issue 3: start");

    internal static int GetClientRect(HWND__* hWnd, tagRECT* lpRect) => throw new NotImplementedException("issue 3: start");

    internal static int GetWindowRect(int hWnd, tagRECT* lpRect) => throw new NotImplementedException("issue 3: start");

    internal static int GetWindowRect(HWND__* hWnd, tagRECT* lpRect) => throw new NotImplementedException("issue 3: start");

    internal static int InvalidateRect(int hWnd, tagRECT* lpRect, int bErase) => throw new NotImplementedException("issue 3: start");

    internal static int InvalidateRect(HWND__* hWnd, tagRECT* lpRect, int bErase) => throw new NotImplementedException("issue 3: start");

    internal static int RedrawWindow(HWND__* hWnd, tagRECT* lprcUpdate, HRGN__* hrgnUpdate, uint flags) => throw new NotImplementedException("issue 3: start");

    internal static HWND__* GetParent(HWND__* hWnd) => throw new NotImplementedException("issue 3: start");

    internal static HWND__* GetFocus() => throw new NotImplementedException("issue 3: start");

    internal static HWND__* SetCapture(HWND__* hWnd) => throw new NotImplementedException("issue 3: start");

    internal static int GetSystemMetrics(int nIndex) => throw new NotImplementedException("issue 3: start");

    // Device contexts.

    internal static HDC__* GetDC(int hWnd) => throw new NotImplementedException("issue 3: start");

    internal static HDC__* GetDC(HWND__* hWnd) => throw new NotImplementedException("issue 3: start");

    internal static int ReleaseDC(int hWnd, int hDC) => throw new NotImplementedException("issue 3: start");

    internal static int ReleaseDC(HWND__* hWnd, HDC__* hDC) => throw new NotImplementedException("issue 3: start");

    internal static int GetDeviceCaps(HDC__* hdc, int index) => throw new NotImplementedException("issue 3: start");

    internal static HDC__* ResetDCW(int hdc, _devicemodeW* lpdm) => throw new NotImplementedException("issue 3: start");

    // Palettes. The palette handle is returned untyped: the caller attaches it to a CPalette.

    internal static void* CreatePalette(tagLOGPALETTE* plpal) => throw new NotImplementedException("issue 3: start");

    internal static uint SetPaletteEntries(int hpal, uint iStart, uint cEntries, tagPALETTEENTRY* pPalEntries) => throw new NotImplementedException("issue 3: start");

    internal static int ResizePalette(int hpal, uint n) => throw new NotImplementedException("issue 3: start");

    // Resources. A resource id travels in the name argument (MAKEINTRESOURCE form).

    internal static HMENU__* LoadMenuW(HINSTANCE__* hInstance, char* lpMenuName) => throw new NotImplementedException("issue 3: start");

    internal static HMENU__* GetSubMenu(HMENU__* hMenu, int nPos) => throw new NotImplementedException("issue 3: start");

    internal static HICON__* LoadCursorW(HINSTANCE__* hInstance, char* lpCursorName) => throw new NotImplementedException("issue 3: start");

    internal static HICON__* LoadIconW(HINSTANCE__* hInstance, ushort nIconId) => throw new NotImplementedException("issue 3: start");

    internal static void* LoadImageW(HINSTANCE__* hInst, ushort nImageId, uint type, int cx, int cy, uint fuLoad) => throw new NotImplementedException("issue 3: start");

    // HTML Help for a dialog's window handle.

    internal static void ShowHtmlHelp(int hWnd) => throw new NotImplementedException("issue 5: dialogs");

    // BSTR.

    internal static void SysFreeString(char* bstrString) => throw new NotImplementedException("issue 6: find text");

    internal static char* SysAllocString(char* psz) => throw new NotImplementedException("issue 6: find text");

    internal static char* SysAllocStringByteLen(sbyte* psz, uint len) => throw new NotImplementedException("issue 6: find text");

    internal static uint SysStringByteLen(char* bstr) => throw new NotImplementedException("issue 6: find text");

    internal static HBITMAP__* LoadBitmapW(HINSTANCE__* hInstance, ushort* lpBitmapName) => throw new NotImplementedException("issue 5: dialogs");

    internal static int ScreenToClient(HWND__* hWnd, tagPOINT* lpPoint) => throw new NotImplementedException("issue 5: dialogs");

    internal static int MoveWindow(HWND__* hWnd, int x, int y, int nWidth, int nHeight, int bRepaint) => throw new NotImplementedException("issue 5: dialogs");

    internal static HWND__* GetDlgItem(HWND__* hDlg, int nIDDlgItem) => throw new NotImplementedException("issue 5: dialogs");

    internal static int UpdateWindow(HWND__* hWnd) => throw new NotImplementedException("issue 3: start");

    internal static void DragAcceptFiles(HWND__* hWnd, int fAccept) => throw new NotImplementedException("issue 3: start");
}
