/*
 * Builds, runs and frees the program's modal dialogs from template strings and hand-built vtables
 * and message maps. Each command handler allocates a dialog with @new and constructs it against
 * its template id and a vtable that is built on first use and cached in a static. It then copies
 * document values into the dialog's fields or spins, runs DoModal, and only on IDOK copies them
 * back and refreshes every view before freeing the dialog. The settings dialog keeps its two pages
 * inside its own memory, and OK walks their pointers in a tab vector in order. The last routine
 * links a control's rectangle into a dialog's anchor list.
 */
using System.Collections.Generic;

// The program's dialogs: their templates and strings, their construction with vtables and message
// maps, the commands that open them and what their OK stores; and the dialog anchor's add.
internal unsafe partial class Module1
{
    /// <summary>
    /// The dialog templates: the caption, then each control as "class id [text]". A spin's buddy is
    /// the control before it; a radio group runs until a control of another class.
    /// </summary>
    internal static readonly Dictionary<uint, string> dialogTemplates = new Dictionary<uint, string>
    {
        [Resource.IDD_ABOUTBOX] = "About KReport;button 1069 Home page;static 1068 KReport report designer;static 1079 Version 1.0;button 1 OK",
        [Resource.IDD_CONFIG] = "Settings;tab 1041;button 1 OK;button 2 Cancel;button 9 Help",
        [Resource.IDD_CONFIG_SNAP] = "Snap;check 1043 Snap to grid;static 1044 Grid;edit 1045;spin 1046;edit 1047;spin 1048",
        [Resource.IDD_CONFIG_DISP] = "Display;static 1058;check 1057 Grid;check 1044 Ruler;check 1045 Paper",
        [Resource.IDD_CONFIG_UIMG] = "Image settings;edit 1055;spin 1056;check 1048;radio 1008;radio 1009;static -1;radio 1010;radio 1011;button 1 OK;button 2 Cancel;button 9 Help",
        [Resource.IDD_PAGECONF] = "Page settings;edit 1000;edit 1001;spin 1003;edit 1002;spin 1004;edit 1007;spin 1008;edit 1013;spin 1014;edit 1009;spin 1010;edit 1011;spin 1012;static 1015;static 1016;radio 1005 Portrait;radio 1006 Landscape;check 1034;check 1035;button 1 OK;button 2 Cancel;button 9 Help",
        [Resource.IDD_TEXTBOX] = "Text;edit 1001;button 1 OK;button 2 Cancel",
        [Resource.IDD_OBJECTCONF] = "Object settings;tab 1017;button 1 OK;button 2 Cancel;button 9 Help",
        [Resource.IDD_OBJECTCONF_NAME] = "Name;edit 1029",
        [Resource.IDD_OBJECTCONF_LINE] = "Line;edit 1049;spin 1050;combobox 1022;combobox 1023;combobox 1021",
        [Resource.IDD_OBJECTCONF_DRAW] = "Fill;combobox 1040;combobox 1032;combobox 1022;combobox 1041",
        [Resource.IDD_OBJECTCONF_FILLET] = "Fillet;radio 1007 None;radio 1008 Round;radio 1009 Cut;static 1052 Radius;edit 1026;spin 1027;static 1054 Corners;check 1025;check 1023;check 1024;check 1022;static 1028",
        [Resource.IDD_OBJECTCONF_FONT] = "Font;combobox 1037;combobox 1036;combobox 1038;combobox 1060",
        [Resource.IDD_OBJECTCONF_IMAGE] = "Image;combobox 1055;check 1047 Fixed rate",
        [Resource.IDD_OBJECTCONF_BARCODE] = "Barcode;edit 1047;spin 1048;edit 1076;spin 1077;edit 1070;spin 1071;check 1075;check 1074;check 1073;combobox 1072",
        [Resource.IDD_FINDTXT] = "Find;combobox 1000;check 1064 Regular expression;check 1065 Whole word;check 1068 Match case;check 1070 Wrap around;check 1066;combobox 1002;static 1001;button 1061 Find next;button 1062 Find all;button 1069;button 2 Close",
    };

    /// <summary>The string table: the settings dialog's tab captions; the object settings pages' have their templates' ids.</summary>
    internal static readonly Dictionary<uint, string> resourceStrings = new Dictionary<uint, string> { [61463] = "Snap", [33022] = "Display",
        [Resource.IDD_OBJECTCONF_NAME] = "Name", [Resource.IDD_OBJECTCONF_LINE] = "Line", [Resource.IDD_OBJECTCONF_DRAW] = "Fill", [Resource.IDD_OBJECTCONF_FILLET] = "Fillet",
        [Resource.IDD_OBJECTCONF_FONT] = "Font", [Resource.IDD_OBJECTCONF_IMAGE] = "Image", [Resource.IDD_OBJECTCONF_BARCODE] = "Barcode" };

    /// <summary>
    /// One vtable per dialog class, null until the first dialog of that class is built, then built
    /// once and shared by every later instance; the snap and display page tables are built
    /// together, guarded by snapPageVtable alone.
    /// </summary>
    internal static void** dlgConfigVtable, snapPageVtable, dispPageVtable, uimgVtable, pageConfVtable, textBoxVtable, aboutVtable;

    /// <summary>
    /// Message maps cached the same way: each GetXxxThisMessageMap builds its map on the first
    /// call, chained to the dialog base map, and returns the same pointer afterwards.
    /// </summary>
    internal static AFX_MSGMAP* configMap, snapPageMap, dispPageMap, uimgMap, pageConfMap, textBoxMap, aboutMap;

    /// <summary>
    /// The settings dialog and its Snap and Display pages; the page vector holds them in tab order.
    /// A page's Apply slot is its function that takes what its controls hold (UpdateData, spins).
    /// </summary>
    internal static CDlgConfig* NewDlgConfig()
    {
        // The dialog is one raw block of sizeof(CDlgConfig) bytes; the Snap and Display pages live
        // inside it, so they are constructed in place below and never allocated or freed on their
        // own.
        var dialog = (CDlgConfig*)@new((uint)sizeof(CDlgConfig));
        // The vtable is made for the first settings dialog and reused after; it supplies the
        // message map, OnInitConfigDialog and DoConfigDataExchange.
        ConstructDialog(dialog, Resource.IDD_CONFIG, dlgConfigVtable != null ? dlgConfigVtable : dlgConfigVtable = MakeVtable((delegate*<CDlgConfig*, AFX_MSGMAP*>)&GetConfigMessageMap, null, null, (delegate*<CDlgConfig*, int>)&OnInitConfigDialog, (delegate*<CDlgConfig*, CDataExchange*, void>)&DoConfigDataExchange));
        if (snapPageVtable == null)
        {
            // The Apply slot is filled separately after MakeVtable returns, and that slot is the
            // one OnConfigOK calls on each page.
            snapPageVtable = MakeVtable((delegate*<CDlgConfigSnap*, AFX_MSGMAP*>)&GetMessageMapSnap, null, (delegate*<CDlgConfigSnap*, tagMSG*, int>)&PreTranslateMessageSnap, null, (delegate*<CDlgConfigSnap*, CDataExchange*, void>)&DoDataExchangeSnap);
            snapPageVtable[(int)Vt.Apply] = (delegate*<CDlgConfigSnap*, int>)&OnInitDialogSnap;
            dispPageVtable = MakeVtable((delegate*<CDlgConfigDisp*, AFX_MSGMAP*>)&GetMessageMap, null, (delegate*<CDlgConfigDisp*, tagMSG*, int>)&PreTranslateMessage, null, (delegate*<CDlgConfigDisp*, CDataExchange*, void>)&DoDataExchange);
            dispPageVtable[(int)Vt.Apply] = (delegate*<CDlgConfigDisp*, int>)&OnInitDialog;
        }
        ConstructDialog(&dialog->m_pageSnap, Resource.IDD_CONFIG_SNAP, snapPageVtable);
        // The snap page's two AutoSpin members sit at byte offsets 120 and 472 of the page;
        // OnSettings reads the same two offsets as gridX and gridY, so both places have to move
        // together if the layout changes.
        InitAutoSpin((DevSdk.Ct.AutoSpin*)((byte*)&dialog->m_pageSnap + 120));
        InitAutoSpin((DevSdk.Ct.AutoSpin*)((byte*)&dialog->m_pageSnap + 472));
        ConstructDialog(&dialog->m_pageDisp, Resource.IDD_CONFIG_DISP, dispPageVtable);
        // Room for exactly the two pages appended next; the order they are appended in is the
        // order OnConfigOK applies them, Snap first.
        ReserveTabs(&dialog->pages, 2);
        AddConfigPage(dialog, (DlgConfigTab*)&dialog->m_pageSnap);
        AddConfigPage(dialog, (DlgConfigTab*)&dialog->m_pageDisp);
        return dialog;
    }

    internal static void AddConfigPage(CDlgConfig* dialog, DlgConfigTab* page)
    {
        // The vector's end pointer is at byte 16 of pages; the page pointer is copied there and
        // the returned new end stored back, so each call appends one entry after those already
        // present.
        var last = (DlgConfigTab***)((byte*)&dialog->pages + 16);
        *last = UninitializedCopyCount(&dialog->pages, *last, 1, &page);
    }

    /// <summary>~CDlgConfig: the page vector, the pages, then the SDK's dialog base.</summary>
    internal static void DestroyDlgConfig(CDlgConfig* dialog)
    {
        // Teardown runs in reverse of NewDlgConfig: the vector of page pointers first, then
        // Display, then Snap, then the SDK base, and last the raw block itself.
        FreeTabs(&dialog->pages);
        OnCleanup((DlgConfigTab*)&dialog->m_pageDisp);
        OnCleanup((DlgConfigTab*)&dialog->m_pageSnap);
        DestroyDlgCommon((DevSdk.Dlg.DlgCommon*)dialog);
        delete(dialog);
    }

    /// <summary>OK of the settings dialog: every page applies its controls first; one that refuses keeps the dialog up.</summary>
    internal static void OnConfigOK(CDlgConfig* dialog)
    {
        // The count is read on every pass; pages apply in vector order, so if Snap refuses,
        // Display is never asked.
        for (uint i = 0; i < GetTabCount(&dialog->pages); i++)
        {
            DlgConfigTab* page = *GetTabAt(&dialog->pages, i);
            // A page's Apply returns 0 to refuse; any nonzero value lets the loop go on to the
            // next page.
            if (((delegate*<DlgConfigTab*, int>)Virtual(page, Vt.Apply))(page) == 0)
            {
                return;
            }
        }
        // Reached only when every page accepted, so the dialog closes with all pages' values
        // already taken.
        DialogOnOK((CDialog*)dialog);
    }

    /// <summary>A new tab chosen in the tab control (TCM_GETCURSEL) shows its page.</summary>
    internal static void OnConfigTabChange(CDlgConfig* dialog) => SetTabCurSel(&dialog->m_tabCtrl, SendMessageW(GetSafeHwnd((CWnd*)&dialog->m_tabCtrl), 4875, 0, 0));

    /// <summary>
    /// IDOK goes to OnConfigOK rather than straight to the base OK, so the pages apply first; the
    /// raw entry routes WM_COMMAND with notification code 1 from control 1041, the template's tab
    /// control, to OnConfigTabChange.
    /// </summary>
    internal static AFX_MSGMAP* GetConfigThisMessageMap() => configMap != null ? configMap : configMap = MakeMessageMap((delegate*<AFX_MSGMAP*>)&GetDialogBaseMessageMap,
        Command(IDOK, (delegate*<CDlgConfig*, void>)&OnConfigOK),
        Command(IDHELP, (delegate*<CDlgConfig*, void>)&OnConfigHelp),
        new AFX_MSGMAP_ENTRY { nMessage = WM_COMMAND, nCode = 1, nID = 1041, nLastID = 1041, nSig = (int)AfxSig.vv, pfn = (delegate*<CDlgConfig*, void>)&OnConfigTabChange });

    /// <summary>
    /// The pages add no handlers of their own; their maps only chain to the dialog base map.
    /// </summary>
    internal static AFX_MSGMAP* GetSnapPageThisMessageMap() => snapPageMap != null ? snapPageMap : snapPageMap = MakeMessageMap((delegate*<AFX_MSGMAP*>)&GetDialogBaseMessageMap);

    internal static AFX_MSGMAP* GetDispPageThisMessageMap() => dispPageMap != null ? dispPageMap : dispPageMap = MakeMessageMap((delegate*<AFX_MSGMAP*>)&GetDialogBaseMessageMap);

    /// <summary>
    /// The settings command: the dialog shows the report's snap settings (check 1043, grid steps in
    /// the spins 1046 and 1048) and display settings (checks 1057, 1044, 1045); OK stores them.
    /// </summary>
    internal static void OnSettings(CMainFrame* frame)
    {
        // Document values are copied into the dialog before DoModal and read back only on IDOK, so
        // Cancel leaves m_snap and m_disp untouched.
        KReportDoc* doc = GetCurrentReportDoc();
        CDlgConfig* dialog = NewDlgConfig();
        byte* snap = (byte*)&dialog->m_pageSnap;
        var gridX = (DevSdk.Ct.AutoSpin*)(snap + 120);
        var gridY = (DevSdk.Ct.AutoSpin*)(snap + 472);
        // The display page's settings are a whole CDisp at byte 244 of the page, filled by one
        // struct copy and handed to CopyDisp as is after OK.
        var disp = (KReportDoc.CDisp*)((byte*)&dialog->m_pageDisp + 244);
        *(int*)(snap + 696) = doc->m_snap.snap;
        SetSpinValue(gridX, doc->m_snap.gridX);
        SetSpinValue(gridY, doc->m_snap.gridY);
        *disp = doc->m_disp;
        if (DoModal((CDialog*)dialog) == IDOK)
        {
            // A fresh CSnap is assembled from the int at page offset 696, which was loaded from
            // m_snap.snap, and the two spin values cast to int.
            var settings = new KReportDoc.CSnap { snap = *(int*)(snap + 696), gridX = (int)gridX->value, gridY = (int)gridY->value };
            CopySnap(&doc->m_snap, &settings);
            CopyDisp(&doc->m_disp, disp);
            // Views refresh only after both copies, so they see the new snap and display settings
            // together.
            CDocumentUpdateAllViews((CDocument*)doc, 0, 0, 0);
        }
        // Runs after OK and Cancel alike.
        DestroyDlgConfig(dialog);
    }

    /// <summary>
    /// Whole-struct copies: every field of the target is replaced by the source's.
    /// </summary>
    internal static void AssignPaper(KReportDoc.CPaper* paper, KReportDoc.CPaper* from) => *paper = *from;

    internal static void AssignSnap(KReportDoc.CSnap* snap, KReportDoc.CSnap* from) => *snap = *from;

    internal static void AssignDisp(KReportDoc.CDisp* disp, KReportDoc.CDisp* from) => *disp = *from;

    internal static AFX_MSGMAP* GetUimgThisMessageMap() => uimgMap != null ? uimgMap : uimgMap = MakeMessageMap((delegate*<AFX_MSGMAP*>)&GetDialogBaseMessageMap,
        Command(IDHELP, (delegate*<CDlgConfigUimg*, void>)&OnHelp));

    internal static void OnImageSettings(CMainFrame* frame)
    {
        // Nothing is copied into or out of this dialog here, and DoModal's result is not examined.
        var dialog = (CDlgConfigUimg*)@new((uint)sizeof(CDlgConfigUimg));
        ConstructDialog(dialog, Resource.IDD_CONFIG_UIMG, uimgVtable != null ? uimgVtable : uimgVtable = MakeVtable((delegate*<CDlgConfigUimg*, AFX_MSGMAP*>)&GetMessageMapUimg, null, null, null, (delegate*<CDlgConfigUimg*, CDataExchange*, void>)&DoDataExchangeUimg));
        // The image dialog's one AutoSpin sits at byte 128 of the dialog and is initialised before
        // DoModal shows it.
        InitAutoSpin((DevSdk.Ct.AutoSpin*)((byte*)dialog + 128));
        DoModal((CDialog*)dialog);
        delete(dialog);
    }

    // The page settings dialog.

    /// <summary>The spins 1003, 1004, 1008, 1014, 1010, 1012: width, height, left, top, right and bottom margins.</summary>
    internal static DevSdk.Ct.AutoSpin* PageSpin(CDlgPageConf* dialog, int i) => (DevSdk.Ct.AutoSpin*)((byte*)dialog + 144 + i * 136);

    internal static CDlgPageConf* NewDlgPageConf()
    {
        var dialog = (CDlgPageConf*)@new((uint)sizeof(CDlgPageConf));
        ConstructDialog(dialog, Resource.IDD_PAGECONF, pageConfVtable != null ? pageConfVtable : pageConfVtable = MakeVtable((delegate*<CDlgPageConf*, AFX_MSGMAP*>)&GetPageMessageMap, null, null, (delegate*<CDlgPageConf*, int>)&OnInitPageConf, (delegate*<CDlgPageConf*, CDataExchange*, void>)&DoPageDataExchange));
        for (int i = 0; i < 6; i++)
        {
            // PageSpin spaces the spins 136 bytes apart from byte 144: i = 0 is at 144, i = 2 at
            // 416, i = 5 at 824.
            InitAutoSpin(PageSpin(dialog, i));
        }
        LoadBitmap(&dialog->m_bmpPortrait, Resource.IDB_PAGE_PORTRAIT);
        LoadBitmap(&dialog->m_bmpLandscape, Resource.IDB_PAGE_LANDSCAPE);
        return dialog;
    }

    internal static int OnInitPageConf(CDlgPageConf* dialog)
    {
        // The base OnInitDialog runs first, and in MFC it calls UpdateData(FALSE), so the radios
        // already hold the orientation when RefreshPageBitmaps picks the pictures.
        CDialogOnInitDialog((CDialog*)dialog);
        RefreshPageBitmaps(dialog);
        // Returning 1 lets the framework give focus to the first control.
        return 1;
    }

    internal static void OnPageOK(CDlgPageConf* dialog)
    {
        for (int i = 0; i < 6; i++)
        {
            // Each spin takes its buddy edit's text into its value before the dialog closes, so
            // numbers typed into the edits are what OnPageSettings reads after DoModal.
            ReadSpinBuddyValue(PageSpin(dialog, i));
        }
        DialogOnOK((CDialog*)dialog);
    }

    /// <summary>Both pictures follow radio group 1005: a landscape page shows the alternate bitmap.</summary>
    internal static void UpdatePageOrientationBitmaps(CDlgPageConf* dialog)
    {
        // UpdateData(1) moves the controls into the members first, so the int at byte 1740
        // reflects the radio now checked rather than the one set before DoModal.
        CWndUpdateData((CWnd*)dialog, 1);
        // Only ORIENT_HORIZONTAL picks the alternate bitmaps; every other value picks the normal
        // ones.
        if (*(int*)((byte*)dialog + 1740) == (int)KReport.ORIENT.ORIENT_HORIZONTAL)
        {
            SetPageBitmapAlternate(dialog);
        }
        else
        {
            SetPageBitmapNormal(dialog);
        }
    }

    /// <summary>
    /// Both orientation radios, 1005 and 1006, refresh the pictures when clicked, and IDOK goes to
    /// OnPageOK so the spins are read before closing.
    /// </summary>
    internal static AFX_MSGMAP* GetPageConfThisMessageMap() => pageConfMap != null ? pageConfMap : pageConfMap = MakeMessageMap((delegate*<AFX_MSGMAP*>)&GetDialogBaseMessageMap,
        Command(IDOK, (delegate*<CDlgPageConf*, void>)&OnPageOK),
        Command(IDHELP, (delegate*<CDlgPageConf*, void>)&ShowPageHelp),
        Command(1005, (delegate*<CDlgPageConf*, void>)&RefreshPageBitmaps),
        Command(1006, (delegate*<CDlgPageConf*, void>)&RefreshPageBitmaps),
        Message(WM_SHOWWINDOW, AfxSig.vbw, (delegate*<CDlgPageConf*, int, uint, void>)&OnPageShowWindow));

    /// <summary>The page settings command: OK stores the page, its orientation, margins and checks in the report's paper.</summary>
    internal static void OnPageSettings(CMainFrame* frame)
    {
        // The paper is copied into a local; the dialog works only on that copy, and the report
        // receives it only through CopyPaper on OK.
        KReportDoc* doc = GetCurrentReportDoc();
        CDlgPageConf* dialog = NewDlgPageConf();
        KReportDoc.CPaper paper = doc->m_paper;
        // The paper is read as an array of ints: spins 0 and 1 map to fields 0 and 1, later spins
        // to field i + 1, so field 2 is skipped and keeps the report's value; spin 2 pairs with
        // field 3, spin 5 with field 6.
        int* fields = (int*)&paper;
        for (int i = 0; i < 6; i++)
        {
            SetSpinValue(PageSpin(dialog, i), fields[i < 2 ? i : i + 1]);
        }
        *(int*)((byte*)dialog + 1740) = paper.orientation;
        *(int*)((byte*)dialog + 1744) = paper.check1034;
        *(int*)((byte*)dialog + 1748) = paper.check1035;
        if (DoModal((CDialog*)dialog) == IDOK)
        {
            for (int i = 0; i < 6; i++)
            {
                // The same index mapping as when loading, so each spin's value returns to the
                // field it came from.
                fields[i < 2 ? i : i + 1] = (int)PageSpin(dialog, i)->value;
            }
            // Orientation and the checks 1034 and 1035 are read back from bytes 1740, 1744 and
            // 1748, the offsets they were written to before DoModal.
            paper.orientation = *(int*)((byte*)dialog + 1740);
            paper.check1034 = *(int*)((byte*)dialog + 1744);
            paper.check1035 = *(int*)((byte*)dialog + 1748);
            CopyPaper(&doc->m_paper, &paper);
            // Views refresh only after the whole paper has been stored.
            CDocumentUpdateAllViews((CDocument*)doc, 0, 0, 0);
        }
        // Freed whether or not OK was pressed.
        delete(dialog);
    }

    // The text box and the about box.

    internal static AFX_MSGMAP* GetTextBoxThisMessageMap() => textBoxMap != null ? textBoxMap : textBoxMap = MakeMessageMap((delegate*<AFX_MSGMAP*>)&GetDialogBaseMessageMap,
        Message(WM_KEYUP, AfxSig.vwww, (delegate*<CDlgTextBox*, uint, uint, uint, void>)&OnTextBoxKeyUp));

    /// <summary>
    /// The text box command: the first text element among the report's data units and its rubber
    /// copy take the text OK leaves, after an undo unit is recorded.
    /// </summary>
    internal static void OnTextBox(CMainFrame* frame)
    {
        // Only the first data unit whose element is a text is edited; other units are passed over,
        // and with no text unit nothing is shown.
        KReportDoc* doc = GetCurrentReportDoc();
        for (uint i = 0; i < DragCount(&doc->vecDataExUnit); i++)
        {
            // A unit holds the element pointer in its first slot; its second slot, 4 bytes in, is
            // the rubber copy that ApplyText also updates.
            var element = *(DevSdk.File.Element2dA**)*DragAt(&doc->vecDataExUnit, i);
            if (element->elementType != ElementTypeText)
            {
                continue;
            }
            var dialog = (CDlgTextBox*)@new((uint)sizeof(CDlgTextBox));
            ConstructDialog(dialog, Resource.IDD_TEXTBOX, textBoxVtable != null ? textBoxVtable : textBoxVtable = MakeVtable((delegate*<CDlgTextBox*, AFX_MSGMAP*>)&GetTextBoxMessageMap, null, null, null, (delegate*<CDlgTextBox*, CDataExchange*, void>)&TextBoxDataExchange));
            // The element's string at byte 136, the same one the Text group lists as String, seeds
            // the edit box.
            CStringAssign(&dialog->m_strText, (ATL.CStringRef*)((byte*)element + 136));
            if (DoModal((CDialog*)dialog) == IDOK)
            {
                // The undo unit is recorded before ApplyText, so undoing restores the text as it
                // was before OK.
                RecordUndo(doc->pUndoHandle, &doc->@base);
                // ApplyText gets no property object here, only the element, its rubber copy and
                // the dialog's string.
                ApplyText(null, (DevSdk.File.Element2dTextA*)element, *(DevSdk.File.Element2dTextA**)((byte*)*DragAt(&doc->vecDataExUnit, i) + 4), &dialog->m_strText);
                CDocumentUpdateAllViews((CDocument*)doc, 0, 0, 0);
                // The properties pane is rebuilt so its String row shows the new text.
                ResetPropertiesWnd(frame);
            }
            // The dialog's CString is released before its block is freed, on OK and Cancel alike.
            DestroyCString(&dialog->m_strText);
            delete(dialog);
            // Returns after the first text unit, so a later text in the selection is never
            // offered.
            return;
        }
    }

    internal static AFX_MSGMAP* GetAboutThisMessageMap() => aboutMap != null ? aboutMap : aboutMap = MakeMessageMap((delegate*<AFX_MSGMAP*>)&GetDialogBaseMessageMap);

    internal static void OnAppAbout(KReportApp* app)
    {
        var dialog = (CAboutDlg*)@new((uint)sizeof(CAboutDlg));
        // Same lazy vtable pattern as the other dialogs; the about box reads and stores no
        // document value.
        ConstructDialog(dialog, Resource.IDD_ABOUTBOX, aboutVtable != null ? aboutVtable : aboutVtable = MakeVtable((delegate*<CAboutDlg*, AFX_MSGMAP*>)&GetAboutMessageMap, null, null, null, (delegate*<CAboutDlg*, CDataExchange*, void>)&AboutDataExchange));
        DoModal((CDialog*)dialog);
        // DestroyAboutDlg runs the dialog's teardown before the raw block is handed to delete.
        DestroyAboutDlg(dialog);
        delete(dialog);
    }

    /// <summary>AnchorAdd: the control's rectangle in the dialog's client coordinates heads the item list; 0 for no control.</summary>
    internal static int AnchorAddWindow(Anchor.CDlgAnchor* anchor, HWND__* hWnd, uint uFlag)
    {
        Anchor.CDlgMan manager;
        // A temporary manager on the stack, given only the dialog window, is used to measure the
        // control.
        InitDlgMan(&manager)->m_hDlgWindow = anchor->m_pDlgWindow;
        tagRECT rect;
        // A null handle or a failed rectangle lookup returns 0 before anything is allocated.
        if (hWnd == null || GetItemRect(&manager, hWnd, &rect) == 0)
        {
            return 0;
        }
        // The new item stores the handle, the flags and the measured rectangle.
        var item = InitAnchorItem((Anchor._CDlgAncItem*)@new((uint)sizeof(Anchor._CDlgAncItem)), hWnd, uFlag, &rect);
        // The item is pushed at the head, so the list runs from the most recently added control
        // back to the first; adding the same window twice yields two items.
        item->pItemNext = anchor->m_pAncList;
        anchor->m_pAncList = item;
        return 1;
    }
}
