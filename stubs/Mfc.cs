// Stand-in for MFC (with the MFC feature pack's panes, ribbon, toolbars and property grid): the
// classes the program derives from or passes around, at the 32-bit layouts the code reads, and
// the MFC functions it calls.
//
// Layout rules the code relies on:
// - a class with virtual functions keeps its vtable pointer at +0 (CObject and everything derived
//   from it), and a derived class is its base's bytes at +0 followed by its own;
// - every window (CWnd and below) keeps m_hWnd at +32 and its owner handle at +56, and is 84 bytes
//   unless it adds members; a dialog is 116 bytes;
// - a GDI object keeps its handle at +4 (CGdiObject::m_hObject, CMenu::m_hMenu); a CDC keeps
//   m_hDC at +4, m_hAttribDC at +8 and the printing flag at +12;
// - CRect, CPoint and CSize are RECT, POINT and SIZE.
// Sizes past the last offset the code reads are estimates; each covers every offset read through
// a pointer of that type.
//
// Message maps (see DESIGN.md): a class's GetMessageMap returns an AFX_MSGMAP whose lpEntries end
// with a zero entry; function-pointer slots are void* (Mono 6.8 cannot load function-pointer
// fields) and are called through delegate* casts.
//
// The functions below are declared with the signatures their callers need: the core (vtables,
// message maps, command routing), windows, frames and panes, documents and views, the archive
// over a file, and the application's run loop over the input device.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>A message map: the base class's map getter and this class's entries.</summary>
[StructLayout(LayoutKind.Explicit, Size = 8)]
internal unsafe struct AFX_MSGMAP
{
    /// <summary>A function returning the base class's AFX_MSGMAP*, or null at the root.</summary>
    [FieldOffset(0)] internal void* pfnGetBaseMap;
    [FieldOffset(4)] internal AFX_MSGMAP_ENTRY* lpEntries;
}

/// <summary>
/// One message-map entry: message, notify code, first and last control or command id, handler
/// signature and handler. A zero entry ends the table.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 24)]
internal unsafe struct AFX_MSGMAP_ENTRY
{
    [FieldOffset(0)] internal uint nMessage;
    [FieldOffset(4)] internal uint nCode;
    [FieldOffset(8)] internal uint nID;
    [FieldOffset(12)] internal uint nLastID;
    [FieldOffset(16)] internal int nSig;
    [FieldOffset(20)] internal void* pfn;
}

/// <summary>
/// Slots of the vtables the stand-in calls. A class's vtable is a static unmanaged table of
/// function pointers to its Module1 functions, stored at +0 by its constructor; a null slot keeps
/// the stand-in's default.
/// </summary>
internal enum Vt { GetMessageMap, PreCreateWindow, PreTranslateMessage, OnInitDialog, DoDataExchange, OnNewDocument, OnOpenDocument, Serialize, OnUpdate, OnDraw, SaveCustomState, Destructor, OnSelectCombo, OnClickValue, OnEndEdit, SetDefault, Apply, PreSubclassWindow, ShowElement, CanDockPane, OnBeginPrinting, OnPrepareDC, OnPrint, OnEndPrinting, Count }

/// <summary>
/// Handler signatures of message-map entries (after the object): v void, w uint, i int, p CPoint,
/// W CWnd*, b int flag, s string, x CScrollBar*, C CCmdUI*; "is" is OnCreate's int(CREATESTRUCT*).
/// </summary>
internal enum AfxSig { vv = 1, vw, vC, @is, vwii, vwp, vwWb, vW, vws, vwww, vwwx, vbw }

internal enum AFX_DOCK_TYPE
{
    DT_IMMEDIATE = 1,
}

/// <summary>The shared visual metrics; the toolbar reads two of them at +440 and +444.</summary>
[StructLayout(LayoutKind.Sequential, Size = 448)] internal unsafe struct AFX_GLOBAL_DATA { }

// Core.

[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct CObject { }

/// <summary>Class name, object size, schema, creator, base-class getter, next class, init.</summary>
[StructLayout(LayoutKind.Sequential, Size = 28)] internal unsafe struct CRuntimeClass { }

/// <summary>The load/store mode word is at +24 (bit 0 set while loading).</summary>
[StructLayout(LayoutKind.Sequential, Size = 80)] internal unsafe struct CArchive { }

/// <summary>A VARIANT, 16 bytes; a grid property holds its value at +4.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] internal unsafe struct COleVariant { }

[StructLayout(LayoutKind.Sequential, Size = 40)] internal unsafe struct CCmdUI { }

/// <summary>Save-and-validate flag, dialog, last control id, last-control-is-edit flag.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] internal unsafe struct CDataExchange { }

/// <summary>The print dialog pointer is the first field.</summary>
[StructLayout(LayoutKind.Sequential, Size = 64)] internal unsafe struct CPrintInfo { }

/// <summary>CDialog, then its PRINTDLG: the device mode (hDevMode) at +124.</summary>
[StructLayout(LayoutKind.Explicit, Size = 200)]
internal unsafe struct CPrintDialog
{
    [FieldOffset(124)] internal _devicemodeW* hDevMode;
}

[StructLayout(LayoutKind.Explicit, Size = 16)]
internal unsafe struct CRect
{
    [FieldOffset(0)] internal int left;
    [FieldOffset(4)] internal int top;
    [FieldOffset(8)] internal int right;
    [FieldOffset(12)] internal int bottom;
}

[StructLayout(LayoutKind.Explicit, Size = 8)]
internal unsafe struct CPoint
{
    [FieldOffset(0)] internal int x;
    [FieldOffset(4)] internal int y;
}

[StructLayout(LayoutKind.Explicit, Size = 8)]
internal unsafe struct CSize
{
    [FieldOffset(0)] internal int cx;
    [FieldOffset(4)] internal int cy;
}

// GDI objects and menus: the handle at +4.

[StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct CGdiObject { }

[StructLayout(LayoutKind.Explicit, Size = 8)]
internal unsafe struct CBitmap
{
    [FieldOffset(4)] internal void* m_hObject;
}

[StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct CFont { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct CPalette { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct CRgn { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct CMenu { }

/// <summary>m_hDC at +4, m_hAttribDC at +8 (the one queried and reset), printing flag at +12.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] internal unsafe struct CDC { }

// Windows and controls: m_hWnd at +32.

[StructLayout(LayoutKind.Explicit, Size = 84)]
internal unsafe struct CWnd
{
    [FieldOffset(32)] internal HWND__* m_hWnd;
}

[StructLayout(LayoutKind.Explicit, Size = 84)]
internal unsafe struct CComboBox
{
    [FieldOffset(32)] internal HWND__* m_hWnd;
}

[StructLayout(LayoutKind.Explicit, Size = 84)]
internal unsafe struct CStatic
{
    [FieldOffset(32)] internal HWND__* m_hWnd;
}

[StructLayout(LayoutKind.Sequential, Size = 84)] internal unsafe struct CEdit { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal unsafe struct CListBox { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal unsafe struct CScrollBar { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal unsafe struct CSpinButtonCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal unsafe struct CStatusBarCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal unsafe struct CToolBarCtrl { }

/// <summary>CWnd plus the template, parent and help fields: 116 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 116)] internal unsafe struct CDialog { }

/// <summary>CWnd plus the borders, style and docking fields.</summary>
[StructLayout(LayoutKind.Sequential, Size = 152)] internal unsafe struct CControlBar { }

/// <summary>The main frame's eight dock bars are toolbars 188 bytes apart.</summary>
[StructLayout(LayoutKind.Sequential, Size = 188)] internal unsafe struct CToolBar { }

[StructLayout(LayoutKind.Sequential, Size = 168)] internal unsafe struct CStatusBar { }

/// <summary>m_pDocument at +84; a derived view's own fields start at +88.</summary>
[StructLayout(LayoutKind.Sequential, Size = 88)] internal unsafe struct CView { }

/// <summary>m_bModified at +72; a derived document's own fields start at +84.</summary>
[StructLayout(LayoutKind.Sequential, Size = 84)] internal unsafe struct CDocument { }

// Frames and the application.

[StructLayout(LayoutKind.Sequential, Size = 260)] internal unsafe struct CFrameWnd { }

/// <summary>The frame implementation a feature-pack frame embeds (at +788 in CMDIFrameWndEx).</summary>
[StructLayout(LayoutKind.Sequential, Size = 224)] internal unsafe struct CFrameImpl { }

/// <summary>Reads +268; embeds its CFrameImpl at +788 (788 + 224 = 1012).</summary>
[StructLayout(LayoutKind.Sequential, Size = 1012)] internal unsafe struct CMDIFrameWndEx { }

[StructLayout(LayoutKind.Sequential, Size = 512)] internal unsafe struct CMDIChildWndEx { }

[StructLayout(LayoutKind.Sequential, Size = 256)] internal unsafe struct CWinApp { }

[StructLayout(LayoutKind.Sequential, Size = 512)] internal unsafe struct CWinAppEx { }

// Panes and toolbars.

/// <summary>Reads +88 to +116 and its dock site at +140.</summary>
[StructLayout(LayoutKind.Sequential, Size = 144)] internal unsafe struct CBasePane { }

/// <summary>Reads +324 and +328.</summary>
[StructLayout(LayoutKind.Sequential, Size = 332)] internal unsafe struct CPane { }

/// <summary>Reads +684 to +756; a derived pane's own fields start at +816.</summary>
[StructLayout(LayoutKind.Sequential, Size = 760)] internal unsafe struct CDockablePane { }

[StructLayout(LayoutKind.Sequential, Size = 200)] internal unsafe struct CDockSite { }

[StructLayout(LayoutKind.Sequential, Size = 200)] internal unsafe struct CPaneDivider { }

[StructLayout(LayoutKind.Sequential, Size = 320)] internal unsafe struct CPaneFrameWnd { }

[StructLayout(LayoutKind.Sequential, Size = 332)] internal unsafe struct CMFCBaseToolBar { }

/// <summary>Reads +2640 to +2680.</summary>
[StructLayout(LayoutKind.Sequential, Size = 2684)] internal unsafe struct CMFCToolBar { }

[StructLayout(LayoutKind.Sequential, Size = 112)] internal unsafe struct CMFCToolBarButton { }

/// <summary>A popup frame that holds its menu bar (a toolbar).</summary>
[StructLayout(LayoutKind.Sequential, Size = 3072)] internal unsafe struct CMFCPopupMenu { }

[StructLayout(LayoutKind.Sequential, Size = 2784)] internal unsafe struct CMFCRibbonPanelMenuBar { }

/// <summary>Reads +40 to +132.</summary>
[StructLayout(LayoutKind.Sequential, Size = 136)] internal unsafe struct CMFCRibbonBaseElement { }

/// <summary>Reads +4 to +328.</summary>
[StructLayout(LayoutKind.Sequential, Size = 332)] internal unsafe struct CMFCRibbonButton { }

/// <summary>A restored tab: its text (a CString) first, then visibility, id and colours.</summary>
[StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct CMFCRestoredTabInfo { }

/// <summary>Tooltip appearance: flags, colours (-1 = default) and the description width.</summary>
[StructLayout(LayoutKind.Explicit, Size = 52)]
internal unsafe struct CMFCToolTipInfo
{
    [FieldOffset(0)] internal int m_bBoldLabel;
    [FieldOffset(4)] internal int m_bDrawDescription;
    [FieldOffset(8)] internal int m_bDrawIcon;
    [FieldOffset(12)] internal int m_bRoundedCorners;
    [FieldOffset(16)] internal int m_bDrawSeparator;
    [FieldOffset(20)] internal int m_bVislManagerTheme;
    [FieldOffset(24)] internal int m_clrFill;
    [FieldOffset(28)] internal int m_nMaxDescrWidth;
    [FieldOffset(32)] internal int m_clrFillGradient;
    [FieldOffset(36)] internal int m_clrText;
    [FieldOffset(40)] internal int m_clrBorder;
    [FieldOffset(44)] internal int m_clrFillDefault;
    [FieldOffset(48)] internal int m_clrTextDefault;
}

internal unsafe partial class Module1
{
    // The stand-in's core. Virtual calls go through each object's vtable (the Vt slots below);
    // messages and commands go through the AFX_MSGMAP chain that the vtable's GetMessageMap
    // returns. Commands are routed as MFC does: active view, its document, child frame, main
    // frame, application.

    internal const uint WM_CREATE = 1, WM_DESTROY = 2, WM_SIZE = 5, WM_ACTIVATE = 6, WM_SETFOCUS = 7, WM_CLOSE = 16, WM_SHOWWINDOW = 24, WM_SETTINGCHANGE = 26, WM_CANCELMODE = 31;
    internal const uint WM_KEYDOWN = 256, WM_KEYUP = 257, WM_CHAR = 258, WM_INITDIALOG = 272, WM_COMMAND = 273, WM_VSCROLL = 277, WM_MOUSEMOVE = 512, WM_LBUTTONDOWN = 513, WM_LBUTTONUP = 514;
    internal const uint ID_FILE_NEW = 0xE100, ID_FILE_OPEN = 0xE101, ID_FILE_SAVE = 0xE103, ID_FILE_SAVE_AS = 0xE104, ID_FILE_PRINT = 0xE107, ID_APP_EXIT = 0xE141;

    internal static CWinApp* afxApp;
    /// <summary>The tooltip manager's parameters, set by the application.</summary>
    internal static CMFCToolTipInfo* afxTooltipParams;
    internal static CWnd* afxMainWnd;
    internal static CFrameWnd* afxActiveFrame;
    internal static CView* afxActiveView;
    internal static void* afxNewDocument, afxNewFrame, afxNewView;
    internal static readonly Dictionary<int, string> documentPaths = new Dictionary<int, string>();
    internal static readonly Dictionary<int, List<int>> documentViews = new Dictionary<int, List<int>>();
    internal static readonly Dictionary<int, System.IO.Stream> archiveStreams = new Dictionary<int, System.IO.Stream>();
    internal static int* afxModuleState;

    internal static void** MakeVtable(params void*[] slots)
    {
        var table = (void**)@new((uint)(Math.Max((int)Vt.Count, slots.Length) * sizeof(void*)));
        for (int i = 0; i < slots.Length; i++)
        {
            table[i] = slots[i];
        }
        return table;
    }

    internal static void* Virtual(void* obj, Vt slot) => obj == null || *(void***)obj == null ? null : (*(void***)obj)[(int)slot];

    internal static AFX_MSGMAP* MakeMessageMap(void* baseMap, params AFX_MSGMAP_ENTRY[] entries)
    {
        var map = (AFX_MSGMAP*)@new((uint)sizeof(AFX_MSGMAP));
        map->pfnGetBaseMap = baseMap;
        map->lpEntries = (AFX_MSGMAP_ENTRY*)@new((uint)((entries.Length + 1) * sizeof(AFX_MSGMAP_ENTRY)));
        for (int i = 0; i < entries.Length; i++)
        {
            map->lpEntries[i] = entries[i];
        }
        return map;
    }

    internal static AFX_MSGMAP_ENTRY Command(uint id, void* handler) => new AFX_MSGMAP_ENTRY { nMessage = WM_COMMAND, nID = id, nLastID = id, nSig = (int)AfxSig.vv, pfn = handler };

    internal static AFX_MSGMAP_ENTRY UpdateCommand(uint id, void* handler) => new AFX_MSGMAP_ENTRY { nMessage = WM_COMMAND, nCode = uint.MaxValue, nID = id, nLastID = id, nSig = (int)AfxSig.vC, pfn = handler };

    internal static AFX_MSGMAP_ENTRY Message(uint message, AfxSig sig, void* handler) => new AFX_MSGMAP_ENTRY { nMessage = message, nSig = (int)sig, pfn = handler };

    internal static AFX_MSGMAP_ENTRY* FindEntry(void* obj, uint message, uint code, uint id)
    {
        void* getter = Virtual(obj, Vt.GetMessageMap);
        AFX_MSGMAP* map = getter != null ? ((delegate*<void*, AFX_MSGMAP*>)getter)(obj) : null;
        for (; map != null; map = map->pfnGetBaseMap != null ? ((delegate*<AFX_MSGMAP*>)map->pfnGetBaseMap)() : null)
        {
            for (AFX_MSGMAP_ENTRY* entry = map->lpEntries; entry->nSig != 0; entry++)
            {
                if (entry->nMessage == message && entry->nCode == code && id >= entry->nID && id <= entry->nLastID)
                {
                    return entry;
                }
            }
        }
        return null;
    }

    /// <summary>Calls an object's handler for a window message; 0 when its map has none.</summary>
    internal static int DispatchWndMessage(void* obj, uint message, uint wParam, int lParam)
    {
        if (message == WM_COMMAND)
        {
            return OnCmdMsg(obj, wParam & 0xFFFF, wParam >> 16);
        }
        AFX_MSGMAP_ENTRY* entry = FindEntry(obj, message, 0, 0);
        if (entry == null)
        {
            return 0;
        }
        void* f = entry->pfn;
        CPoint point = new CPoint { x = (short)lParam, y = lParam >> 16 };
        switch ((AfxSig)entry->nSig)
        {
            case AfxSig.vv: ((delegate*<void*, void>)f)(obj); break;
            case AfxSig.@is: return ((delegate*<void*, tagCREATESTRUCTW*, int>)f)(obj, (tagCREATESTRUCTW*)lParam);
            case AfxSig.vwii: ((delegate*<void*, uint, int, int, void>)f)(obj, wParam, lParam & 0xFFFF, lParam >> 16); break;
            case AfxSig.vwp: ((delegate*<void*, uint, CPoint, void>)f)(obj, wParam, point); break;
            case AfxSig.vwWb: ((delegate*<void*, uint, CWnd*, int, void>)f)(obj, wParam & 0xFFFF, WindowFromHandle((HWND__*)lParam), (int)(wParam >> 16)); break;
            case AfxSig.vW: ((delegate*<void*, CWnd*, void>)f)(obj, WindowFromHandle((HWND__*)wParam)); break;
            case AfxSig.vws: ((delegate*<void*, uint, char*, void>)f)(obj, wParam, (char*)lParam); break;
            case AfxSig.vwww: ((delegate*<void*, uint, uint, uint, void>)f)(obj, wParam, (uint)lParam & 0xFFFF, (uint)lParam >> 16); break;
            case AfxSig.vwwx: ((delegate*<void*, uint, uint, CScrollBar*, void>)f)(obj, wParam & 0xFFFF, wParam >> 16, (CScrollBar*)WindowFromHandle((HWND__*)lParam)); break;
            case AfxSig.vbw: ((delegate*<void*, int, uint, void>)f)(obj, (int)wParam, (uint)lParam); break;
        }
        return 1;
    }

    /// <summary>Calls an object's command handler for the id; 1 when its map has one.</summary>
    internal static int OnCmdMsg(void* obj, uint id, uint code)
    {
        AFX_MSGMAP_ENTRY* entry = obj == null ? null : FindEntry(obj, WM_COMMAND, code, id);
        if (entry == null)
        {
            return 0;
        }
        if (entry->nSig == (int)AfxSig.vw)
        {
            ((delegate*<void*, uint, void>)entry->pfn)(obj, id);
        }
        else
        {
            ((delegate*<void*, void>)entry->pfn)(obj);
        }
        return 1;
    }

    internal static int RouteCommand(uint id)
    {
        CDocument* doc = afxActiveView != null ? *(CDocument**)((byte*)afxActiveView + 84) : null;
        int handled = OnCmdMsg(afxActiveView, id, 0);
        handled = handled != 0 ? handled : OnCmdMsg(doc, id, 0);
        handled = handled != 0 ? handled : OnCmdMsg(afxActiveFrame, id, 0);
        handled = handled != 0 ? handled : OnCmdMsg(afxMainWnd, id, 0);
        handled = handled != 0 ? handled : OnCmdMsg(afxApp, id, 0);
        if (handled == 0)
        {
            Screen("no handler for command " + id);
        }
        return handled;
    }

    /// <summary>
    /// CWnd::Create: PreCreateWindow through the vtable, the window in the table, then WM_CREATE
    /// through the message map; a -1 from OnCreate destroys the window again.
    /// </summary>
    internal static int CreateWnd(void* wnd, HWND__* parent, int id, string className, string text)
    {
        tagCREATESTRUCTW cs = default;
        void* pre = Virtual(wnd, Vt.PreCreateWindow);
        if (pre != null && ((delegate*<void*, tagCREATESTRUCTW*, int>)pre)(wnd, &cs) == 0)
        {
            return 0;
        }
        HWND__* hWnd = CreateWindowStandIn(wnd, parent, id, className, text);
        if (DispatchWndMessage(wnd, WM_CREATE, 0, (int)&cs) == -1)
        {
            DestroyWindow(hWnd);
            return 0;
        }
        return 1;
    }

    internal static HWND__* GetSafeHwnd(CWnd* wnd) => wnd == null ? null : *(HWND__**)((byte*)wnd + 32);

    internal static CWnd* WindowFromHandle(HWND__* hWnd)
    {
        Win32Window window = FindWindow(hWnd);
        return window != null ? (CWnd*)window.Owner : null;
    }

    internal static CWnd* CWndFromHandle(HWND__* hWnd) => WindowFromHandle(hWnd);

    internal static CFrameWnd* GetParentFrame(CWnd* wnd)
    {
        for (Win32Window window = FindWindow(GetParent(GetSafeHwnd(wnd))); window != null; window = FindWindow(window.Parent))
        {
            if (window.ClassName == "frame" || window.ClassName == "child")
            {
                return (CFrameWnd*)window.Owner;
            }
        }
        return null;
    }

    internal static int CallDefaultWindowProc(CWnd* wnd) => 0;

    internal static int CWndDefault(CWnd* wnd) => 0;

    internal static int ShowWnd(CWnd* wnd, int nCmdShow) => ShowWindow(GetSafeHwnd(wnd), nCmdShow);

    internal static CWnd* CWndSetFocus(CWnd* wnd) => WindowFromHandle(SetFocus(GetSafeHwnd(wnd)));

    /// <summary>SetWindowPos: the insert-after window comes as 0 (none); flag 2 keeps the position.</summary>
    internal static int CWndSetWindowPos(CWnd* wnd, int pWndInsertAfter, int x, int y, int cx, int cy, uint nFlags)
    {
        Win32Window window = FindWindow(GetSafeHwnd(wnd));
        if (window == null)
        {
            return 0;
        }
        if ((nFlags & 2) != 0)
        {
            x = window.Rect.left;
            y = window.Rect.top;
        }
        return MoveWindow((HWND__*)window.Handle, x, y, cx, cy, 1);
    }

    internal static HICON__* SetWindowIcon(CWnd* wnd, HICON__* hIcon, int bBigIcon) => (HICON__*)SendMessageW(GetSafeHwnd(wnd), 128, (uint)bBigIcon, (int)hIcon);

    internal static int CWndMessageBox(CWnd* wnd, char* lpszText, char* lpszCaption, uint nType)
    {
        Screen("message " + new string(lpszText));
        return 1;
    }

    internal static CWnd* AfxGetMainWnd() => afxMainWnd;

    /// <summary>CWinAppEx's destructor: the main window goes with the application.</summary>
    internal static void DestroyCWinAppEx(CWinAppEx* app) => DestroyWindow(GetSafeHwnd(afxMainWnd));

    /// <summary>The module state keeps the resource handle at +12.</summary>
    internal static void* AfxGetModuleState()
    {
        if (afxModuleState == null)
        {
            afxModuleState = (int*)@new(16U);
            afxModuleState[3] = 0x400000;
        }
        return afxModuleState;
    }

    internal static HINSTANCE__* AfxFindResourceHandle(char* lpszName, char* lpszType) => *(HINSTANCE__**)((byte*)AfxGetModuleState() + 12);

    internal static HINSTANCE__* AfxFindResourceHandle(ushort nID, int nType) => AfxFindResourceHandle(null, null);

    internal static HINSTANCE__* AfxFindResourceHandle(ushort* lpszName, uint nType) => AfxFindResourceHandle(null, null);

    internal static void AfxThrowInvalidArgException() => throw new ArgumentException("CInvalidArgException");

    /// <summary>Runtime classes are not needed by the stand-in: each class answers its own static one.</summary>
    internal static CRuntimeClass* GetBaseRuntimeClass() => (CRuntimeClass*)@new((uint)sizeof(CRuntimeClass));

    internal static CRuntimeClass* GetViewBaseRuntimeClass() => GetBaseRuntimeClass();

    // GDI objects, DCs and menus: each keeps its handle at +4.

    internal static int AttachGdiObject(CGdiObject* obj, void* hObject)
    {
        *(void**)((byte*)obj + 4) = hObject;
        return hObject != null ? 1 : 0;
    }

    internal static CDC* CDCFromHandle(HDC__* hDC)
    {
        var dc = (CDC*)@new((uint)sizeof(CDC));
        *(HDC__**)((byte*)dc + 4) = hDC;
        *(HDC__**)((byte*)dc + 8) = hDC;
        return dc;
    }

    internal static int AttachMenu(CMenu* menu, HMENU__* hMenu) => AttachGdiObject((CGdiObject*)menu, hMenu);

    internal static CMenu* MenuFromHandle(HMENU__* hMenu)
    {
        var menu = (CMenu*)@new((uint)sizeof(CMenu));
        AttachMenu(menu, hMenu);
        return menu;
    }

    // Frames and panes.

    internal static void InitializeFrameCore(CMainFrame* frame)
    {
    }

    internal static void SetBaseFrameMenu(CFrameWnd* frame, CMenu* pMenu)
    {
    }

    internal static int BasePreCreateWindow(CMDIFrameWndEx* frame, tagCREATESTRUCTW* cs) => 1;

    internal static void BaseOnActivate(CMDIFrameWndEx* frame, uint nState, CWnd* pWndOther, int bMinimized)
    {
    }

    /// <summary>
    /// RecalcLayout, as plain as it goes: each docked pane that is shown spans the frame's width and a
    /// quarter of its height, stacked up from the bottom, and gets WM_SIZE with its new size.
    /// </summary>
    internal static void RecalcFrameLayout(CMDIFrameWndEx* frame)
    {
        Win32Window main = FindWindow(GetSafeHwnd((CWnd*)frame));
        int bottom = main != null ? main.Rect.bottom - main.Rect.top : 0;
        foreach (Win32Window pane in new List<Win32Window>(windows.Values))
        {
            if (main != null && pane.Parent == main.Handle && pane.Visible && pane.Owner != 0 && *(int*)(pane.Owner + 744) == (int)frame)
            {
                int width = main.Rect.right - main.Rect.left, height = (main.Rect.bottom - main.Rect.top) / 4;
                bottom -= height;
                MoveWindow((HWND__*)pane.Handle, 0, bottom, width, height, 1);
                DispatchWndMessage((void*)pane.Owner, WM_SIZE, 0, width | height << 16);
            }
        }
    }

    /// <summary>
    /// CMDIFrameWndEx::DockPane: a pane the frame lets dock (CanDockPane through the vtable) gets
    /// its dock site and divider at +744 and +752.
    /// </summary>
    internal static void DockPane(CMDIFrameWndEx* frame, CDockablePane* pane)
    {
        void* canDock = Virtual(frame, Vt.CanDockPane);
        if (canDock == null || ((delegate*<void*, CDockablePane*, int>)canDock)(frame, pane) != 0)
        {
            *(int*)((byte*)pane + 744) = (int)frame;
            *(int*)((byte*)pane + 752) = (int)frame;
        }
    }

    internal static void RefreshTabIcons(CMDIFrameWndEx* frame)
    {
    }

    internal static void UpdatePaneLayout(CMDIFrameWndEx* frame, CBasePane* pane, uint nFlags, int bDelay) => RecalcFrameLayout(frame);

    internal static void ShowControlBar(CFrameWnd* frame, CControlBar* pBar, int bShow, int bDelay)
    {
        ShowWnd((CWnd*)pBar, bShow != 0 ? 5 : 0);
        RecalcFrameLayout((CMDIFrameWndEx*)frame);
    }

    internal static int ShowToolbarCustomizeMenu(CFrameImpl* impl, CMFCPopupMenu* pMenuPane, uint uiToolbarID) => 0;

    internal static void OnControlBarMouseEvent(CControlBar* bar, uint nFlags, CPoint point)
    {
    }

    internal static void CBasePaneOnSize(CBasePane* pane, uint nType, int cx, int cy)
    {
    }

    internal static void ToolBarOnUpdateCmdUI(CMFCToolBar* toolBar, CFrameWnd* pTarget, int bDisableIfNoHndler)
    {
    }

    internal static void ResetRibbonButtonBase(CMFCRibbonButton* button)
    {
    }

    // Documents and views.

    /// <summary>
    /// CMultiDocTemplate: three functions that each return a new object (document, child frame,
    /// view) built by its class's constructor.
    /// </summary>
    internal static void AddDocTemplate(void* newDocument, void* newFrame, void* newView)
    {
        afxNewDocument = newDocument;
        afxNewFrame = newFrame;
        afxNewView = newView;
    }

    /// <summary>
    /// OpenDocumentFile: a new document in a new child frame and view, made new (null path) or
    /// opened through OnOpenDocument; a failed open leaves the reports that are open as they were.
    /// </summary>
    internal static CDocument* OpenDocumentFile(char* lpszPathName)
    {
        var doc = ((delegate*<CDocument*>)afxNewDocument)();
        int done = lpszPathName == null ? ((delegate*<void*, int>)Virtual(doc, Vt.OnNewDocument))(doc) : ((delegate*<void*, char*, int>)Virtual(doc, Vt.OnOpenDocument))(doc, lpszPathName);
        if (done == 0)
        {
            return null;
        }
        string title = lpszPathName == null ? "Untitled" : System.IO.Path.GetFileName(new string(lpszPathName));
        if (lpszPathName != null)
        {
            documentPaths[(int)doc] = new string(lpszPathName);
        }
        var frame = ((delegate*<CFrameWnd*>)afxNewFrame)();
        var view = ((delegate*<CView*>)afxNewView)();
        *(CDocument**)((byte*)view + 84) = doc;
        documentViews[(int)doc] = new List<int> { (int)view };
        CreateWnd(frame, GetSafeHwnd(afxMainWnd), 0, "child", title);
        CreateWnd(view, GetSafeHwnd((CWnd*)frame), 0xE900, "view", "");
        afxActiveFrame = frame;
        afxActiveView = view;
        ShowWindow(GetSafeHwnd((CWnd*)view), 5);
        ShowWindow(GetSafeHwnd((CWnd*)frame), 5);
        CDocumentUpdateAllViews(doc, 0, 0, 0);
        return doc;
    }

    /// <summary>UpdateAllViews with no sender, hint 0 and no hint object.</summary>
    internal static void CDocumentUpdateAllViews(CDocument* doc, int pSender, int lHint, int pHint)
    {
        if (documentViews.TryGetValue((int)doc, out List<int> views))
        {
            foreach (int view in views)
            {
                void* update = Virtual((void*)view, Vt.OnUpdate);
                if (update != null)
                {
                    ((delegate*<void*, CView*, int, CObject*, void>)update)((void*)view, (CView*)pSender, lHint, (CObject*)pHint);
                }
            }
        }
    }

    internal static CDocument* GetActiveDocument() => afxActiveView != null ? *(CDocument**)((byte*)afxActiveView + 84) : null;

    /// <summary>
    /// CDocument::OnOpenDocument and OnSaveDocument: the file through a CArchive and the
    /// document's Serialize; a file that cannot be opened gives the message and 0.
    /// </summary>
    internal static int SerializeDocument(CDocument* doc, char* lpszPathName, bool loading)
    {
        string path = new string(lpszPathName);
        System.IO.Stream stream;
        try
        {
            stream = loading ? System.IO.File.OpenRead(path) : System.IO.File.Create(path);
        }
        catch (Exception)
        {
            Screen("message Cannot " + (loading ? "open" : "save") + " the file " + path);
            return 0;
        }
        var archive = (CArchive*)@new((uint)sizeof(CArchive));
        *(int*)((byte*)archive + 24) = loading ? 1 : 0;
        archiveStreams[(int)archive] = stream;
        try
        {
            ((delegate*<void*, CArchive*, void>)Virtual(doc, Vt.Serialize))(doc, archive);
            return 1;
        }
        catch (System.IO.EndOfStreamException)
        {
            Screen("message The file " + path + " is not a report");
            return 0;
        }
        finally
        {
            stream.Dispose();
            archiveStreams.Remove((int)archive);
            delete(archive);
        }
    }

    /// <summary>CDocument::OnFileSave: the document's own path, or one from the file dialog.</summary>
    internal static void OnFileSave(CDocument* doc) => SaveDocumentAs(doc, documentPaths.TryGetValue((int)doc, out string known) ? known : AfxFileDialog());

    /// <summary>Saves to the path and keeps it as the document's; a null path (cancelled) saves nothing.</summary>
    internal static void SaveDocumentAs(CDocument* doc, string path)
    {
        if (path == null)
        {
            return;
        }
        fixed (char* pathName = path)
        {
            if (SerializeDocument(doc, pathName, false) != 0)
            {
                documentPaths[(int)doc] = path;
                Screen("saved " + path);
            }
        }
    }

    internal static void OnFileSaveAs(CDocument* doc) => SaveDocumentAs(doc, AfxFileDialog());

    internal static void OnFileNew(CWinApp* app) => OpenDocumentFile(null);

    internal static void OnFileOpen(CWinApp* app)
    {
        string path = AfxFileDialog();
        if (path != null)
        {
            fixed (char* pathName = path)
            {
                OpenDocumentFile(pathName);
            }
        }
    }

    internal static AFX_MSGMAP* documentMap, appMap;

    internal static AFX_MSGMAP* GetDocumentBaseMessageMap() => documentMap != null ? documentMap : documentMap = MakeMessageMap(null,
        Command(ID_FILE_SAVE, (delegate*<CDocument*, void>)&OnFileSave),
        Command(ID_FILE_SAVE_AS, (delegate*<CDocument*, void>)&OnFileSaveAs));

    internal static AFX_MSGMAP* GetAppBaseMessageMap() => appMap != null ? appMap : appMap = MakeMessageMap(null,
        Command(ID_FILE_NEW, (delegate*<CWinApp*, void>)&OnFileNew),
        Command(ID_FILE_OPEN, (delegate*<CWinApp*, void>)&OnFileOpen));

    /// <summary>The file dialog (or the print dialog): the next input line is the chosen path; an empty line or end of input cancels.</summary>
    internal static string AfxFileDialog(string kind = "file")
    {
        Screen("show " + kind + " dialog");
        string path = Console.In.ReadLine();
        Screen("hide " + kind + " dialog");
        return string.IsNullOrEmpty(path) ? null : path;
    }

    internal static int OnCreateViewBase(CView* view, tagCREATESTRUCTW* lpCreateStruct) => 0;

    internal static void OnActivateViewBase(CView* view, int bActivate, CView* pActivateView, CView* pDeactiveView)
    {
    }

    internal static void OnPrepareDCBase(CView* view, CDC* pDC, CPrintInfo* pInfo)
    {
    }

    internal static void OnPrintBase(CView* view, CDC* pDC, CPrintInfo* pInfo)
    {
    }

    /// <summary>
    /// CView::OnFilePrint: the print dialog, then MFC's loop for the one page through the view's
    /// vtable: OnBeginPrinting, OnPrepareDC, OnPrint, OnEndPrinting; the end of the job prints it.
    /// </summary>
    internal static void OnFilePrint(CView* view)
    {
        CDC* dc;
        CPrintDialog* dialog = DoPrintDialog(&dc);
        if (dialog == null)
        {
            return;
        }
        var info = (CPrintInfo*)@new((uint)sizeof(CPrintInfo));
        *(CPrintDialog**)info = dialog;
        foreach (Vt slot in new[] { Vt.OnBeginPrinting, Vt.OnPrepareDC, Vt.OnPrint, Vt.OnEndPrinting })
        {
            ((delegate*<void*, CDC*, CPrintInfo*, void>)Virtual(view, slot))(view, dc, info);
        }
        delete(info);
        EndPrintJob(dialog);
    }

    // Archive over a file: the mode word at +24 has bit 0 set while loading.

    /// <summary>IsStoring: nonzero while storing.</summary>
    internal static int CArchiveIsStoring(CArchive* ar) => (*(int*)((byte*)ar + 24) & 1) == 0 ? 1 : 0;

    /// <summary>Read: the number of bytes read, fewer at the end of the file.</summary>
    internal static uint CArchiveRead(CArchive* ar, void* lpBuf, uint nMax)
    {
        var bytes = new byte[nMax];
        int count = archiveStreams[(int)ar].Read(bytes, 0, (int)nMax);
        if (count > 0)
        {
            Marshal.Copy(bytes, 0, (IntPtr)lpBuf, count);
        }
        return (uint)count;
    }

    internal static void CArchiveWrite(CArchive* ar, void* lpBuf, uint nMax)
    {
        var bytes = new byte[nMax];
        Marshal.Copy((IntPtr)lpBuf, bytes, 0, (int)nMax);
        archiveStreams[(int)ar].Write(bytes, 0, (int)nMax);
    }

    internal static void WriteArchiveBytes(CArchive* ar, void* lpBuf, uint nMax) => CArchiveWrite(ar, lpBuf, nMax);

    internal static void ReadArchiveBytes(CArchive* ar, void* lpBuf, uint nMax)
    {
        if (CArchiveRead(ar, lpBuf, nMax) != nMax)
        {
            throw new System.IO.EndOfStreamException();
        }
    }

    internal static CArchive* ReadArchiveLong(CArchive* ar, int* l)
    {
        ReadArchiveBytes(ar, l, 4U);
        return ar;
    }

    internal static CArchive* WriteArchiveLong(CArchive* ar, int l)
    {
        CArchiveWrite(ar, &l, 4U);
        return ar;
    }

    /// <summary>
    /// A Unicode string's length: the marker bytes FF FE FF, then the length in a byte, or FF and
    /// a word, or FF FF and a dword.
    /// </summary>
    internal static void AfxWriteStringLength(CArchive* ar, uint nLength, int bUnicode)
    {
        var bytes = new List<byte>();
        if (bUnicode != 0)
        {
            bytes.AddRange(new byte[] { 0xFF, 0xFE, 0xFF });
        }
        if (nLength < 0xFF)
        {
            bytes.Add((byte)nLength);
        }
        else if (nLength < 0xFFFE)
        {
            bytes.AddRange(new byte[] { 0xFF, (byte)nLength, (byte)(nLength >> 8) });
        }
        else
        {
            bytes.AddRange(new byte[] { 0xFF, 0xFF, 0xFF });
            bytes.AddRange(BitConverter.GetBytes(nLength));
        }
        archiveStreams[(int)ar].Write(bytes.ToArray(), 0, bytes.Count);
    }

    /// <summary>operator&gt;&gt;(CArchive&amp;, CString&amp;) for what WriteStringToArchive writes.</summary>
    internal static CArchive* ReadStringFromArchive(CArchive* ar, ATL.CStringRef* str)
    {
        byte mark;
        ReadArchiveBytes(ar, &mark, 1U);
        ushort unicode;
        ReadArchiveBytes(ar, &unicode, 2U);
        ReadArchiveBytes(ar, &mark, 1U);
        uint length = mark;
        if (mark == 0xFF)
        {
            ushort word;
            ReadArchiveBytes(ar, &word, 2U);
            length = word;
            if (word == 0xFFFF)
            {
                ReadArchiveBytes(ar, &length, 4U);
            }
        }
        var chars = new char[length];
        fixed (char* text = chars)
        {
            ReadArchiveBytes(ar, text, length * 2U);
        }
        ATL.CStringRef.Set(str, new string(chars));
        return ar;
    }

    // The application: WinMain's run loop over the input device.

    /// <summary>
    /// CWinApp::Run: one input event a line until the end of input, then ExitInstance (the
    /// application's SaveCustomState and destructor through its vtable).
    /// </summary>
    internal static int RunApp(CWinApp* app)
    {
        string line;
        while ((line = Console.In.ReadLine()) != null)
        {
            HandleInput(line);
        }
        void* save = Virtual(app, Vt.SaveCustomState);
        if (save != null)
        {
            ((delegate*<void*, void>)save)(app);
        }
        ShowWindow(GetSafeHwnd(afxMainWnd), 0);
        void* destroy = Virtual(app, Vt.Destructor);
        if (destroy != null)
        {
            ((delegate*<void*, void>)destroy)(app);
        }
        return 0;
    }

    /// <summary>mouse &lt;window id&gt; down|up|move &lt;x&gt; &lt;y&gt;: the left button's message to that window.</summary>
    internal static void MouseInput(int id, string[] words)
    {
        uint message = words[0] == "down" ? WM_LBUTTONDOWN : words[0] == "up" ? WM_LBUTTONUP : WM_MOUSEMOVE;
        foreach (Win32Window window in new List<Win32Window>(windows.Values))
        {
            if (window.Id == id && window.Owner != 0)
            {
                DispatchWndMessage((void*)window.Owner, message, message == WM_LBUTTONDOWN ? 1U : 0U, int.Parse(words[1]) | int.Parse(words[2]) << 16);
            }
        }
    }

    /// <summary>What follows each input verb; a line of another form is unknown input.</summary>
    internal static readonly Dictionary<string, string> inputForms = new Dictionary<string, string>
    {
        ["command"] = @"^\d+$", ["size"] = @"^\d+ \d+$", ["key"] = @"^\d+$", ["click"] = @"^\d+$", ["check"] = @"^\d+ [01]$",
        ["text"] = @"^\d+( .*)?$", ["select"] = @"^\d+ -?\d+$", ["ok"] = "^$", ["cancel"] = "^$", ["property"] = @"^\S+( .*)?$",
        ["mouse"] = @"^\d+ (down|up|move) -?\d+ -?\d+$",
    };

    /// <summary>
    /// One input event: command &lt;id&gt;, size &lt;w&gt; &lt;h&gt;, key &lt;vk&gt;, click &lt;id&gt;,
    /// check &lt;id&gt; 0|1, text &lt;id&gt; &lt;text&gt;, select &lt;id&gt; &lt;index&gt;, ok, cancel.
    /// </summary>
    internal static void HandleInput(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        if (!inputForms.TryGetValue(words[0], out string form) || !System.Text.RegularExpressions.Regex.IsMatch(string.Join(" ", words, 1, words.Length - 1), form))
        {
            Screen("unknown input " + words[0]);
            return;
        }
        uint number = words.Length > 1 && uint.TryParse(words[1], out uint parsed) ? parsed : 0;
        HWND__* main = GetSafeHwnd(afxMainWnd);
        switch (words[0])
        {
            case "command":
                RouteCommand(number);
                break;
            case "size":
                MoveWindow(main, 0, 0, (int)number, int.Parse(words[2]), 1);
                SendMessageW(main, WM_SIZE, 0, (int)(number | uint.Parse(words[2]) << 16));
                RecalcFrameLayout((CMDIFrameWndEx*)afxMainWnd);
                break;
            case "key":
                if (DialogKey(number) == 0)
                {
                    SendMessageW(focusWindow != 0 ? (HWND__*)focusWindow : main, WM_KEYDOWN, number, 1);
                }
                break;
            case "click":
            case "check":
            case "text":
            case "select":
            case "ok":
            case "cancel":
                DialogInput(words);
                break;
            case "property":
                PropertyInput(words);
                break;
            case "mouse":
                MouseInput((int)number, words[2].Split(' '));
                break;
        }
    }


}
