using System.Runtime.InteropServices;

// The program's dialogs and their pages, laid out at the 32-bit offsets the code exchanges:
// window handle at 32 (CWnd), a plain control takes 84 bytes, ints bound by DDX_Check/DDX_Radio
// take 4, a CString 4. The size past the last control is an estimate where the code does not
// show it. Each keeps its base dialog as the same bytes at offset 0 (field @base).

/// <summary>
/// The settings dialog: flag at 124 picks the first page, the Snap page is embedded at 128, the
/// Display page at 832 (0x340), the tab control (id 1041) at 1088 (0x440), then the vector of the
/// pages (DlgConfigTab*) in tab order.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 1088 + 256)]
internal unsafe struct CDlgConfig
{
    [FieldOffset(0)] internal DevSdk.Dlg.DlgCommon @base;
    [FieldOffset(128)] internal CDlgConfigSnap m_pageSnap;
    [FieldOffset(832)] internal CDlgConfigDisp m_pageDisp;
    [FieldOffset(1088)] internal DevSdk.Ct.AutoTabCtrl m_tabCtrl;
    [FieldOffset(1172)] internal std.ConfigTabVector pages;
}

/// <summary>
/// Base of the settings pages: a dialog with no members of its own.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 116)]
internal unsafe struct DlgConfigTab
{
    [FieldOffset(0)] internal CDialog @base;
}

/// <summary>
/// Control 1058 at 116; checks 1057, 1044, 1045 at 244, 248, 252. Ends where the settings
/// dialog's tab control begins (832 + 256 = 1088).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 256)]
internal unsafe struct CDlgConfigDisp
{
    [FieldOffset(0)] internal CDialog @base;
}

/// <summary>
/// Spins 1046 at 120 and 1048 at 472; controls 1045 at 256, 1044 at 344, 1047 at 608; check 1043
/// at 696. Ends where the Display page begins in the settings dialog (128 + 704 = 832).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 704)]
internal unsafe struct CDlgConfigSnap
{
    [FieldOffset(0)] internal CDialog @base;
}

/// <summary>
/// Control 1056 at 128; check 1048 at 264; radio groups 1010 and 1008 at 268 and 272.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 276)]
internal unsafe struct CDlgConfigUimg
{
    [FieldOffset(0)] internal CDialog @base;
}

/// <summary>
/// The object settings dialog: the page tab control (id 1017) at 156 (0x9C), then the vector of
/// its pages (CWnd*, in tab order) and the element they show.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 156 + 256)]
internal unsafe struct CDlgObjectConf
{
    [FieldOffset(0)] internal CDialog @base;
    [FieldOffset(156)] internal DevSdk.Ct.AutoTabCtrl m_tabCtrl;
    [FieldOffset(240)] internal CWndVector pages;
    [FieldOffset(264)] internal DevSdk.File.Element2dA* element;
}

/// <summary>
/// Controls 1048, 1047, 1077, 1076, 1071, 1070, 1075, 1074, 1073, 1072 at 128, 264, 352, 488, 576,
/// 712, 828, 912, 996, 1080.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 1080 + 136)]
internal unsafe struct CDlgObjectConfBarcode
{
    [FieldOffset(0)] internal CDialog @base;
}

/// <summary>
/// Controls 1040, 1032, 1022, 1041 at 124, 268, 396, 528.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 528 + 136)]
internal unsafe struct CDlgObjectConfDraw
{
    [FieldOffset(0)] internal CDialog @base;
}

/// <summary>
/// Controls 1024, 1022, 1023, 1025, 1027, 1026 at 124, 208, 292, 376, 464, 600; the sample (1028)
/// at 688 (0x2B0); checks 1025, 1023, 1024, 1022 at 776 to 788; radio group 1007 at 792.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 796)]
internal unsafe struct CDlgObjectConfFillet
{
    [FieldOffset(0)] internal CDialog @base;
    [FieldOffset(688)] internal CFilletRectSample m_staticSample;
}

/// <summary>
/// Controls 1037, 1036, 1038, 1060 at 128, 264, 380, 472.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 472 + 136)]
internal unsafe struct CDlgObjectConfFont
{
    [FieldOffset(0)] internal CDialog @base;
}

/// <summary>
/// Control 1055 at 128; check 1047 at 264.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 268)]
internal unsafe struct CDlgObjectConfImage
{
    [FieldOffset(0)] internal CDialog @base;
}

/// <summary>
/// Controls 1050, 1022, 1023, 1021 at 128, 264, 408, 544.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 544 + 136)]
internal unsafe struct CDlgObjectConfLine
{
    [FieldOffset(0)] internal CDialog @base;
}

/// <summary>
/// Edit 1029 at 124; its text, a CString, at 208 (0xD0).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 212)]
internal unsafe struct CDlgObjectConfName
{
    [FieldOffset(0)] internal CDialog @base;
    [FieldOffset(208)] internal ATL.CStringRef m_strName;
}

/// <summary>
/// Bitmaps at 124 and 132; controls 1003, 1004, 1008, 1014, 1010, 1012 at 144 to 824 (136 apart);
/// pictures 1015 and 1016 at 960 and 1044; controls 1001, 1002, 1007, 1013, 1009, 1011, 1000 at
/// 1128 to 1656 (88 apart); radio group 1005 at 1740; checks 1034 and 1035 at 1744 and 1748.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 1752)]
internal unsafe struct CDlgPageConf
{
    [FieldOffset(0)] internal CDialog @base;
    [FieldOffset(124)] internal CBitmap m_bmpPortrait;
    [FieldOffset(132)] internal CBitmap m_bmpLandscape;
}

/// <summary>
/// The text box dialog: edit 1001 and the text it exchanges.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 212)]
internal unsafe struct CDlgTextBox
{
    [FieldOffset(0)] internal CDialog @base;
    [FieldOffset(124)] internal CEdit m_editText;
    [FieldOffset(208)] internal ATL.CStringRef m_strText;
}

/// <summary>
/// The about box: link button 1069, static texts 1068 and 1079. Room of 256 bytes is left for
/// each control.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 896)]
internal unsafe struct CAboutDlg
{
    [FieldOffset(0)] internal CDialog @base;
    [FieldOffset(128)] internal CWnd m_btnLink;
    [FieldOffset(384)] internal CStatic m_staticInfo;
    [FieldOffset(640)] internal CStatic m_staticVersion;
}

/// <summary>
/// The fillet sample: a static control plus one int (88 bytes, from 688 to 776 in its page).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 88)]
internal unsafe struct CFilletRectSample
{
    [FieldOffset(0)] internal CStatic @base;
}

/// <summary>
/// Find dialog: ints at 124 (counter), 128, 132, 136; controls 1061, 1069, 1062 at 312, 396, 480;
/// combo 1002 at 564, control 1001 at 684, combo 1000 at 768; check 1064 at 888; the text of 1000
/// (a CString) at 892; checks 1066, 1065, 1068 at 896 to 904; the text of 1002 at 908; check 1070
/// at 912.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 916)]
internal unsafe struct DlgFindTxt
{
    [FieldOffset(0)] internal CDialog @base;
}

namespace Anchor
{
    /// <summary>
    /// One anchored control: handle, flags, its rectangle at 8 (16 bytes), the next item.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 28)]
    internal unsafe struct _CDlgAncItem
    {
        [FieldOffset(0)] internal HWND__* hWnd;
        [FieldOffset(4)] internal uint uFlag;
        [FieldOffset(8)] internal tagRECT rcItem;
        [FieldOffset(24)] internal _CDlgAncItem* pItemNext;
    }

    /// <summary>
    /// The dialog window and its client rectangle, an item embedded at 20, then the item list.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 52)]
    internal unsafe struct CDlgAnchor
    {
        [FieldOffset(0)] internal HWND__* m_pDlgWindow;
        [FieldOffset(4)] internal tagRECT m_rcWindow;
        [FieldOffset(20)] internal _CDlgAncItem field_14;
        [FieldOffset(48)] internal _CDlgAncItem* m_pAncList;
    }

    [StructLayout(LayoutKind.Explicit, Size = 12)]
    internal unsafe struct CDlgMan
    {
        [FieldOffset(0)] internal HWND__* m_hDlgWindow;
        [FieldOffset(4)] internal tagPOINT m_pt;
    }
}
