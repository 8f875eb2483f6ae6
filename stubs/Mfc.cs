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
// The functions below are declared with the signatures their callers need and throw until the
// issue named in their exception fills them.
using System;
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

[StructLayout(LayoutKind.Sequential, Size = 200)] internal unsafe struct CPrintDialog { }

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

// Property grid.

[StructLayout(LayoutKind.Sequential, Size = 512)] internal unsafe struct CMFCPropertyGridCtrl { }

/// <summary>Value (a VARIANT) at +4, spin control pointer at +188; derived slots start at +228.</summary>
[StructLayout(LayoutKind.Sequential, Size = 228)] internal unsafe struct CMFCPropertyGridProperty { }

/// <summary>Colour and original colour at +228 and +232, edit window at +248.</summary>
[StructLayout(LayoutKind.Sequential, Size = 252)] internal unsafe struct CMFCPropertyGridColorProperty { }

internal unsafe partial class Module1
{
    // Application and module state.

    internal static CWnd* AfxGetMainWnd() => throw new NotImplementedException("issue 3: start");

    /// <summary>The resource handle is read at +12 of the returned state.</summary>
    internal static void* AfxGetModuleState() => throw new NotImplementedException("issue 3: start");

    internal static HINSTANCE__* AfxFindResourceHandle(char* lpszName, char* lpszType) => throw new NotImplementedException("issue 3: start");

    internal static HINSTANCE__* AfxFindResourceHandle(ushort nID, int nType) => throw new NotImplementedException("issue 3: start");

    internal static HINSTANCE__* AfxFindResourceHandle(ushort* lpszName, uint nType) => throw new NotImplementedException("issue 3: start");

    internal static void AfxThrowInvalidArgException() => throw new NotImplementedException("issue 3: start");

    internal static CRuntimeClass* GetBaseRuntimeClass() => throw new NotImplementedException("issue 3: start");

    internal static CRuntimeClass* GetViewBaseRuntimeClass() => throw new NotImplementedException("issue 3: start");

    // Archive.

    /// <summary>Nonzero while storing.</summary>
    internal static int eoa(CArchive* ar) => throw new NotImplementedException("issue 3: start");

    internal static uint eoc(CArchive* ar, void* lpBuf, uint nMax) => throw new NotImplementedException("issue 3: start");

    internal static void isa(CArchive* ar, void* lpBuf, uint nMax) => throw new NotImplementedException("issue 3: start");

    internal static CArchive* ReadArchiveLong(CArchive* ar, int* l) => throw new NotImplementedException("issue 3: start");

    internal static CArchive* WriteArchiveLong(CArchive* ar, int l) => throw new NotImplementedException("issue 3: start");

    internal static void WriteArchiveBytes(CArchive* ar, void* lpBuf, uint nMax) => throw new NotImplementedException("issue 3: start");

    internal static void AfxWriteStringLength(CArchive* ar, uint nLength, int bUnicode) => throw new NotImplementedException("issue 3: start");

    // GDI objects, DCs and menus.

    internal static int AttachGdiObject(CGdiObject* obj, void* hObject) => throw new NotImplementedException("issue 3: start");

    internal static CDC* CDCFromHandle(HDC__* hDC) => throw new NotImplementedException("issue 3: start");

    internal static int AttachMenu(CMenu* menu, HMENU__* hMenu) => throw new NotImplementedException("issue 3: start");

    internal static CMenu* MenuFromHandle(HMENU__* hMenu) => throw new NotImplementedException("issue 3: start");

    // Windows.

    internal static CWnd* WindowFromHandle(HWND__* hWnd) => throw new NotImplementedException("issue 3: start");

    internal static CWnd* jfk(HWND__* hWnd) => throw new NotImplementedException("issue 3: start");

    internal static HWND__* GetSafeHwnd(CWnd* wnd) => throw new NotImplementedException("issue 3: start");

    internal static CFrameWnd* GetParentFrame(CWnd* wnd) => throw new NotImplementedException("issue 3: start");

    internal static int CallDefaultWindowProc(CWnd* wnd) => throw new NotImplementedException("issue 3: start");

    internal static int ixr(CWnd* wnd) => throw new NotImplementedException("issue 3: start");

    internal static int ShowWnd(CWnd* wnd, int nCmdShow) => throw new NotImplementedException("issue 3: start");

    internal static CWnd* iwe(CWnd* wnd) => throw new NotImplementedException("issue 3: start");

    /// <summary>SetWindowPos: the insert-after window comes as 0 (none).</summary>
    internal static int jvd(CWnd* wnd, int pWndInsertAfter, int x, int y, int cx, int cy, uint nFlags) => throw new NotImplementedException("issue 3: start");

    internal static HICON__* SetWindowIcon(CWnd* wnd, HICON__* hIcon, int bBigIcon) => throw new NotImplementedException("issue 3: start");

    // Frames, panes and toolbars.

    internal static void InitializeFrameCore(CMainFrame* frame) => throw new NotImplementedException("issue 3: start");

    internal static void SetBaseFrameMenu(CFrameWnd* frame, CMenu* pMenu) => throw new NotImplementedException("issue 3: start");

    internal static int BasePreCreateWindow(CMDIFrameWndEx* frame, tagCREATESTRUCTW* cs) => throw new NotImplementedException("issue 3: start");

    internal static void BaseOnActivate(CMDIFrameWndEx* frame, uint nState, CWnd* pWndOther, int bMinimized) => throw new NotImplementedException("issue 3: start");

    internal static void RecalcFrameLayout(CMDIFrameWndEx* frame) => throw new NotImplementedException("issue 3: start");

    internal static void RefreshTabIcons(CMDIFrameWndEx* frame) => throw new NotImplementedException("issue 3: start");

    internal static void UpdatePaneLayout(CMDIFrameWndEx* frame, CBasePane* pane, uint nFlags, int bDelay) => throw new NotImplementedException("issue 3: start");

    internal static void ShowControlBar(CFrameWnd* frame, CControlBar* pBar, int bShow, int bDelay) => throw new NotImplementedException("issue 3: start");

    internal static int ShowToolbarCustomizeMenu(CFrameImpl* impl, CMFCPopupMenu* pMenuPane, uint uiToolbarID) => throw new NotImplementedException("issue 3: start");

    internal static void OnControlBarMouseEvent(CControlBar* bar, uint nFlags, CPoint point) => throw new NotImplementedException("issue 3: start");

    internal static void jve(CBasePane* pane, uint nType, int cx, int cy) => throw new NotImplementedException("issue 3: start");

    internal static void ToolBarOnUpdateCmdUI(CMFCToolBar* toolBar, CFrameWnd* pTarget, int bDisableIfNoHndler) => throw new NotImplementedException("issue 3: start");

    internal static void ResetRibbonButtonBase(CMFCRibbonButton* button) => throw new NotImplementedException("issue 3: start");

    // Documents and views.

    /// <summary>UpdateAllViews with no sender, hint 0 and no hint object.</summary>
    internal static void ivi(CDocument* doc, int pSender, int lHint, int pHint) => throw new NotImplementedException("issue 3: start");

    internal static int OnCreateViewBase(CView* view, tagCREATESTRUCTW* lpCreateStruct) => throw new NotImplementedException("issue 3: start");

    internal static void OnActivateViewBase(CView* view, int bActivate, CView* pActivateView, CView* pDeactiveView) => throw new NotImplementedException("issue 3: start");

    internal static void OnPrepareDCBase(CView* view, CDC* pDC, CPrintInfo* pInfo) => throw new NotImplementedException("issue 3: start");

    internal static void OnPrintBase(CView* view, CDC* pDC, CPrintInfo* pInfo) => throw new NotImplementedException("issue 3: start");

    internal static _devicemodeW* GetDialogDevMode(CPrintDialog* dialog) => throw new NotImplementedException("issue 3: start");

    // Properties pane: dockable pane base handlers, the grid control and grid properties.

    internal static void kaz(CDockablePane* pane, CWnd* pOldWnd) => throw new NotImplementedException("issue 4: properties pane");

    internal static void kay(CDockablePane* pane, uint uFlags, char* lpszSection) => throw new NotImplementedException("issue 4: properties pane");

    internal static void kbq(CMFCToolBar* toolBar) => throw new NotImplementedException("issue 4: properties pane");

    /// <summary>Nonzero while the grid is in alphabetic mode.</summary>
    internal static int imn(CMFCPropertyGridCtrl* grid) => throw new NotImplementedException("issue 4: properties pane");

    internal static void kbh(CMFCPropertyGridCtrl* grid, int bSet) => throw new NotImplementedException("issue 4: properties pane");

    internal static void kbi(CMFCPropertyGridCtrl* grid, int bExpand) => throw new NotImplementedException("issue 4: properties pane");

    internal static void kbp(CMFCPropertyGridCtrl* grid) => throw new NotImplementedException("issue 4: properties pane");

    internal static int kar(CMFCPropertyGridProperty* property, tagPOINT* point) => throw new NotImplementedException("issue 4: properties pane");

    internal static int kaq(CMFCPropertyGridProperty* property) => throw new NotImplementedException("issue 4: properties pane");

    internal static void kap(CMFCPropertyGridProperty* property) => throw new NotImplementedException("issue 4: properties pane");

    internal static void kbz(CMFCPropertyGridProperty* property) => throw new NotImplementedException("issue 4: properties pane");

    internal static void kbv(CMFCPropertyGridColorProperty* property) => throw new NotImplementedException("issue 4: properties pane");

    internal static int CMFCPropertyGridProperty_OnClickValue(CMFCPropertyGridProperty* property, tagPOINT* point) => throw new NotImplementedException("issue 4: properties pane");

    internal static int CMFCPropertyGridProperty_OnEndEdit(CMFCPropertyGridProperty* property) => throw new NotImplementedException("issue 4: properties pane");

    internal static void CMFCPropertyGridProperty_OnSelectCombo(CMFCPropertyGridProperty* property) => throw new NotImplementedException("issue 4: properties pane");

    internal static void DestroyPropertyGridProperty(CMFCPropertyGridProperty* property) => throw new NotImplementedException("issue 4: properties pane");

    // Dialogs and data exchange.

    internal static void els(CWnd* wnd, CDataExchange* pDX) => throw new NotImplementedException("issue 5: dialogs");

    internal static int ivu(CWnd* wnd, int bSaveAndValidate) => throw new NotImplementedException("issue 5: dialogs");

    internal static int ipn(CWnd* wnd) => throw new NotImplementedException("issue 5: dialogs");

    internal static int irp(CDialog* dialog) => throw new NotImplementedException("issue 5: dialogs");

    internal static int ira(CDialog* dialog, tagMSG* pMsg) => throw new NotImplementedException("issue 5: dialogs");

    internal static void ivc(CDialog* dialog) => throw new NotImplementedException("issue 5: dialogs");

    internal static void iru(CDialog* dialog) => throw new NotImplementedException("issue 5: dialogs");

    internal static CWnd* ixn(CWnd* wnd, int nID) => throw new NotImplementedException("issue 5: dialogs");

    internal static int izd(CWnd* wnd, int bEnable) => throw new NotImplementedException("issue 5: dialogs");

    internal static void izh(CWnd* wnd, uint nSBCode, uint nPos, CScrollBar* pScrollBar) => throw new NotImplementedException("issue 5: dialogs");

    internal static void fwc(CWnd* wnd, int bShow, uint nStatus) => throw new NotImplementedException("issue 5: dialogs");

    internal static HBITMAP__* fwa(CBitmap* bitmap) => throw new NotImplementedException("issue 5: dialogs");

    internal static HBITMAP__* fwb(CStatic* control, HBITMAP__* hBitmap) => throw new NotImplementedException("issue 5: dialogs");

    internal static void DDX_Control(CDataExchange* pDX, int nIDC, CWnd* rControl) => throw new NotImplementedException("issue 5: dialogs");

    internal static void DDX_Check(CDataExchange* pDX, int nIDC, int* value) => throw new NotImplementedException("issue 5: dialogs");

    internal static void DDX_Radio(CDataExchange* pDX, int nIDC, int* value) => throw new NotImplementedException("issue 5: dialogs");

    internal static void DDX_Text(CDataExchange* pDX, int nIDC, ATL.CStringRef* value) => throw new NotImplementedException("issue 5: dialogs");

    internal static void DDX_CBString(CDataExchange* pDX, int nIDC, ATL.CStringRef* value) => throw new NotImplementedException("issue 5: dialogs");

    internal static void DDV_MaxChars(CDataExchange* pDX, ATL.CStringRef* value, int nChars) => throw new NotImplementedException("issue 5: dialogs");

    internal static int izm(CGdiObject* gdiObject, void* hObject) => throw new NotImplementedException("issue 5: dialogs");

    internal static int izu(CWnd* wnd, char* lpszText, char* lpszCaption, uint nType) => throw new NotImplementedException("issue 3: start");

    internal static void jcl(CWinAppEx* app) => throw new NotImplementedException("issue 3: start");
}
