using System.Runtime.InteropServices;

// The program's own window, document and pane classes, laid out at the 32-bit offsets the code
// reads. Each class keeps its base class as the same bytes at offset 0 (field @base), so a class
// is never smaller than the stand-in base it is cast to. Sizes past the last offset the code uses
// are estimates, kept generous where the class has members the code never touches.

/// <summary>
/// The application object. The code reads none of its own members.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 1024)]
internal unsafe struct KReportApp
{
    [FieldOffset(0)] internal CWinAppEx @base;
}

/// <summary>
/// Eight dock bars start at 31508, 188 bytes apart (to 33012); the tool settings written by the
/// property editors sit at 44168 to 44232 (doubles at 44168, 44192, 44200, 44224, the style int at
/// 44176, colours at 44180, 44184, 44212, 44216); the properties pane is embedded at 0xB3A4
/// (45988) and sized by its type. The status bar and the output pane, which the code reaches only
/// through the frame's creation, sit in the room after the bars.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
internal unsafe struct CMainFrame
{
    [FieldOffset(0)] internal CMDIFrameWndEx @base;
    [FieldOffset(33024)] internal KReportStatusBar m_wndStatusBar;
    [FieldOffset(33280)] internal COutputWnd m_wndOutput;
    [FieldOffset(0xB3A4)] internal CPropertiesWnd m_wndProperties;
}

[StructLayout(LayoutKind.Explicit, Size = 1024)]
internal unsafe struct CChildFrame
{
    [FieldOffset(0)] internal DevSdk.Mfc.ChildFrame @base;
}

/// <summary>
/// Edit function at 0x1A4, view mode at 0x1A8 (also written raw at 424), the loaded flag at 0x1AC,
/// the data units (a vector, 24 bytes) at 0x1C4 (452, read raw), the undo handle pointer at 0x1DC.
/// The page, snap and display settings that the settings dialogs copy in sit after the SDK base.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 1024)]
internal unsafe struct KReportDoc
{
    [FieldOffset(0)] internal DevSdk.Mfc.MFCDocumentCommon @base;
    [FieldOffset(0x1A4)] internal int curEditFunc;
    [FieldOffset(0x1A8)] internal int curViewMode;
    [FieldOffset(0x1AC)] internal int dataLoaded;
    [FieldOffset(0x1C4)] internal std.DragVector vecDataExUnit;
    [FieldOffset(0x1DC)] internal DevSdk.Ut.UndoHandle* pUndoHandle;
    [FieldOffset(0x100)] internal CPaper m_paper;
    [FieldOffset(0x140)] internal CSnap m_snap;
    [FieldOffset(0x160)] internal CDisp m_disp;

    /// <summary>The page in millimetres, its orientation (KReport.ORIENT), its margins and the page dialog's checks 1034 and 1035.</summary>
    internal struct CPaper { internal int width, height, orientation, left, top, right, bottom, check1034, check1035; }

    /// <summary>Snapping on or off and the grid steps in millimetres.</summary>
    internal struct CSnap { internal int snap, gridX, gridY; }

    internal struct CDisp { internal int showGrid, showRuler, showPaper; }

    /// <summary>
    /// Two ints: 0, then 0 for horizontal or 2 otherwise.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct stDefaultAlignment { }
}

/// <summary>
/// Raw slots: document at 84 (the base view's), element setting at 88, element at 92, ints at 96
/// and 100, selection rectangle at 104, the printing flag (a byte) at 116, the bitmap at 120.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 124)]
internal unsafe struct KReportView
{
    [FieldOffset(0)] internal DevSdk.Mfc.MFCViewCommon @base;
}

[StructLayout(LayoutKind.Explicit, Size = 256)]
internal unsafe struct KReportStatusBar
{
    [FieldOffset(0)] internal CStatusBar @base;
}

/// <summary>
/// The output list is embedded at 816 and sized with the pane.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 816 + 128)]
internal unsafe struct COutputWnd
{
    [FieldOffset(0)] internal CDockablePane @base;
    [FieldOffset(816)] internal COutputList m_wndOutputList;
}

[StructLayout(LayoutKind.Explicit, Size = 128)]
internal unsafe struct COutputList
{
    [FieldOffset(0)] internal CListBox @base;
}

/// <summary>
/// A dragged data unit: the element pointer at offset 0, its rubber copy at offset 4.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct stDrag { }
