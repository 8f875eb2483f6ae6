/*
 * Starts the report application and builds its MFC-style objects by hand. Each New function
 * allocates an object with @new and writes a vtable pointer into its first word; the vtable is
 * built by MakeVtable on first use, cached in a static field and shared by every later instance.
 * Main creates the app. InitInstance starts GDI+, sets the global app and main window, registers
 * the document, child frame and view factories, creates the main frame and opens a report, and
 * then RunApp takes over. Message maps are cached the same way, and the remaining helpers save,
 * print and undo a report.
 */
using System;
using System.Linq;

// The application's own functions: the start, the classes' construction with their vtables and
// message maps, the report's Serialize, and the document, view and undo logic they join.
internal unsafe partial class Module1
{
    // The start: AfxWinMain's part, InitInstance, and the classes' construction with their
    // vtables and message maps.

    internal static KReportApp* theApp;

    /// <summary>
    /// The first command-line argument, if there is one, is the report path; otherwise null goes to
    /// InitInstance.
    /// </summary>
    internal static int Main(string[] args)
    {
        theApp = NewReportApp();
        // A zero from InitInstance means the frame or the document could not be created, and the
        // process exits with code 1 without running the app.
        if (InitInstance(theApp, args.Length > 0 ? args[0] : null) == 0)
        {
            return 1;
        }
        // Once start-up has succeeded, the process exit code is whatever RunApp returns.
        return RunApp((CWinApp*)theApp);
    }

    /// <summary>
    /// The main frame with its bars and panes, a report new or opened from the path, the frame
    /// shown. GDI+ is started first.
    /// </summary>
    internal static int InitInstance(KReportApp* app, string path)
    {
        uint* input = stackalloc uint[4] { 1, 0, 0, 0 };
        nuint token;
        GdiplusStartup(&token, input, null);
        // afxApp is set before the state calls and window creation below, because they run against
        // the global app object.
        afxApp = (CWinApp*)app;
        afxTooltipParams = InitToolTipInfo((CMFCToolTipInfo*)@new((uint)sizeof(CMFCToolTipInfo)));
        PreLoadState((CWinAppEx*)app);
        LoadCustomState((CWinAppEx*)app);
        // The three factories are registered before OpenDocumentFile runs, so the open can build a
        // document, child frame and view from them.
        AddDocTemplate((delegate*<KReportDoc*>)&NewReportDoc, (delegate*<CChildFrame*>)&NewChildFrame, (delegate*<KReportView*>)&NewReportView);
        CMainFrame* frame = NewMainFrame();
        // afxMainWnd is set before the frame's window is created and before the document is
        // opened, so both steps see the main window already in place.
        afxMainWnd = (CWnd*)frame;
        if (CreateWnd(frame, null, 0, "frame", "KReport") == 0)
        {
            return 0;
        }
        // With no argument, path is null, and fixed on a null string yields a null pointer, so
        // OpenDocumentFile receives null.
        fixed (char* pathName = path)
        {
            // A failed open ends start-up with 0 before the frame is shown.
            if (OpenDocumentFile(pathName) == null)
            {
                return 0;
            }
        }
        ShowWnd((CWnd*)frame, 5);
        return 1;
    }

    /// <summary>
    /// These tables are shared by all instances of each class. A table is filled on its first
    /// construction and reused from then on.
    /// </summary>
    internal static void** appVtable, mainFrameVtable, childFrameVtable, docVtable, viewVtable, statusBarVtable, outputWndVtable, outputListVtable, propertiesWndVtable;

    internal static KReportApp* NewReportApp()
    {
        var app = (KReportApp*)@new((uint)sizeof(KReportApp));
        *(void***)app = appVtable != null ? appVtable : appVtable = MakeVtable((delegate*<KReportApp*, AFX_MSGMAP*>)&GetAppMessageMap, null, null, null, null, null, null, null, null, null, (delegate*<CWinAppEx*, void>)&SaveCustomState, (delegate*<DevSdk.Mfc.WinApp*, void>)&DestroyWinApp);
        return app;
    }

    /// <summary>The frame embeds its status bar, output pane, properties pane and eight bars.</summary>
    internal static CMainFrame* NewMainFrame()
    {
        // The vtable pointers are written after InitializeFrame, so they are what the frame and
        // its embedded members hold when the frame is returned.
        var frame = (CMainFrame*)@new((uint)sizeof(CMainFrame));
        InitializeFrame(frame);
        // CanDockPane is patched into the shared table inside this null check. The patch therefore
        // happens once, and later frames reuse the finished table.
        if (mainFrameVtable == null)
        {
            mainFrameVtable = MakeVtable((delegate*<CMainFrame*, AFX_MSGMAP*>)&GetMessageMap, (delegate*<CMainFrame*, tagCREATESTRUCTW*, int>)&OnCreateClient);
            mainFrameVtable[(int)Vt.CanDockPane] = (delegate*<CMDIFrameWndEx*, CDockablePane*, int>)&CanDockPane;
        }
        *(void***)frame = mainFrameVtable;
        *(void***)&frame->m_wndStatusBar = statusBarVtable != null ? statusBarVtable : statusBarVtable = MakeVtable((delegate*<KReportStatusBar*, AFX_MSGMAP*>)&GetStatusBarMessageMap);
        *(void***)&frame->m_wndOutput = outputWndVtable != null ? outputWndVtable : outputWndVtable = MakeVtable((delegate*<COutputWnd*, AFX_MSGMAP*>)&GetOutputWndMessageMap);
        *(void***)&frame->m_wndOutput.m_wndOutputList = outputListVtable != null ? outputListVtable : outputListVtable = MakeVtable((delegate*<COutputList*, AFX_MSGMAP*>)&GetOutputListMessageMap);
        *(void***)&frame->m_wndProperties = propertiesWndVtable != null ? propertiesWndVtable : propertiesWndVtable = MakeVtable((delegate*<CPropertiesWnd*, AFX_MSGMAP*>)&GetPropertiesWndMessageMap);
        return frame;
    }

    /// <summary>
    /// The frame's WM_CREATE: the status bar, the eight bars, the properties pane with its mode
    /// combo and grid, and the output pane with its list, each shown; then the frame's icons.
    /// </summary>
    internal static int OnCreateMainFrame(CMainFrame* frame, tagCREATESTRUCTW* cs)
    {
        // Every child window below is created with the frame's HWND as its parent, except the
        // pieces that sit inside a pane, which take that pane's HWND.
        HWND__* hWnd = GetSafeHwnd((CWnd*)frame);
        CreateWnd(&frame->m_wndStatusBar, hWnd, Resource.AFX_IDW_STATUS_BAR, "statusbar", "");
        ShowWnd((CWnd*)&frame->m_wndStatusBar, 5);
        fixed (char* ready = "Ready")
        {
            // The status bar must exist before its text is set, so "Ready" goes into pane 0 only
            // after CreateWnd and ShowWnd.
            SetPaneText(GetStatusBarCtrl((CStatusBar*)&frame->m_wndStatusBar), ready, 0, 0);
        }
        // The eight bars are not named fields; they sit in the frame at a fixed stride. For
        // example, i = 2 gives offset 31508 + 2 × 188 = 31884, ID ID_BAR1 + 2 and the title "Bar
        // 3".
        for (int i = 0; i < 8; i++)
        {
            CWnd* bar = (CWnd*)((byte*)frame + 31508 + i * 188);
            CreateWnd(bar, hWnd, Resource.ID_BAR1 + i, "toolbar", "Bar " + (i + 1));
            ShowWnd(bar, 5);
        }
        CPropertiesWnd* properties = &frame->m_wndProperties;
        CreateWnd(properties, hWnd, Resource.ID_PROPERTIES_WND, "pane", "Properties");
        // The combo box is created with no object of its own. Its HWND is then looked up by ID
        // inside the properties pane and stored at offset 952 (920 + 32) of the pane.
        CreateWnd(null, GetSafeHwnd((CWnd*)properties), Resource.ID_PROPERTIES_MODE, "combobox", "");
        *(HWND__**)((byte*)properties + 920 + 32) = GetDlgItem(GetSafeHwnd((CWnd*)properties), Resource.ID_PROPERTIES_MODE);
        CreateWindowStandIn(&properties->m_wndToolBar, GetSafeHwnd((CWnd*)properties), Resource.ID_PROPERTIES_TOOLBAR, "toolbar", "");
        // The toolbar's four command IDs are added to its item list as the strings their ToString
        // returns, in this order.
        FindWindow(GetSafeHwnd((CWnd*)&properties->m_wndToolBar)).Items.AddRange(new[] { Resource.ID_EXPAND_ALL, Resource.ID_SORTPROPERTIES, Resource.ID_PROPERTIES1, Resource.ID_PROPERTIES2 }.Select(id => id.ToString()));
        ShowWnd((CWnd*)&properties->m_wndToolBar, 5);
        CreateWindowStandIn((byte*)properties + 4080, GetSafeHwnd((CWnd*)properties), Resource.ID_PROPERTIES_GRID, "propertygrid", "");
        // InitPropertiesWnd runs only after the mode combo, the toolbar and the grid all exist.
        InitPropertiesWnd(frame);
        CreateWnd(&frame->m_wndOutput, hWnd, Resource.ID_OUTPUT_WND, "pane", "Output");
        // The output list is a child of the output pane's window, so the pane must be created
        // first. The list is shown before the pane.
        CreateWnd(&frame->m_wndOutput.m_wndOutputList, GetSafeHwnd((CWnd*)&frame->m_wndOutput), Resource.ID_OUTPUT_LIST, "listbox", "");
        ShowWnd((CWnd*)&frame->m_wndOutput.m_wndOutputList, 5);
        ShowWnd((CWnd*)&frame->m_wndOutput, 5);
        var menu = (CMenu*)@new((uint)sizeof(CMenu));
        LoadMenuResource(menu, Resource.IDR_MAINFRAME);
        SetFrameMenu(frame, menu);
        // Docking is enabled on both panes before DockPane places them into the frame.
        EnableDocking((CBasePane*)properties, 0xF000);
        EnableDocking((CBasePane*)&frame->m_wndOutput, 0xF000);
        DockPane((CMDIFrameWndEx*)frame, (CDockablePane*)properties);
        DockPane((CMDIFrameWndEx*)frame, (CDockablePane*)&frame->m_wndOutput);
        LoadFrameIcons(frame, 1);
        ShowPropertiesPane(frame);
        RecalcDockLayout(frame);
        // Returning 0 from WM_CREATE lets window creation go on; a return of -1 would abort it.
        return 0;
    }

    internal static CChildFrame* NewChildFrame()
    {
        var frame = (CChildFrame*)@new((uint)sizeof(CChildFrame));
        *(void***)frame = childFrameVtable != null ? childFrameVtable : childFrameVtable = MakeVtable((delegate*<CChildFrame*, AFX_MSGMAP*>)&GetChildFrameMessageMap, (delegate*<CChildFrame*, tagCREATESTRUCTW*, int>)&ChildFramePreCreateWindow);
        return frame;
    }

    /// <summary>A new report: no tool and view mode 0, an A4 portrait page, a 5 mm snap grid shown.</summary>
    internal static KReportDoc* NewReportDoc()
    {
        var doc = (KReportDoc*)@new((uint)sizeof(KReportDoc));
        *(void***)doc = docVtable != null ? docVtable : docVtable = MakeVtable((delegate*<KReportDoc*, AFX_MSGMAP*>)&GetDocMessageMap, null, null, null, null, (delegate*<KReportDoc*, int>)&NewDocument, (delegate*<KReportDoc*, char*, int>)&OpenDocument, (delegate*<KReportDoc*, CArchive*, void>)&SerializeReport, null, null, null, (delegate*<KReportDoc*, void>)&DestroyDoc);
        doc->m_paper = new KReportDoc.CPaper { width = 210, height = 297, orientation = (int)KReport.ORIENT.ORIENT_VERTICAL };
        doc->m_snap = new KReportDoc.CSnap { snap = 1, gridX = 5, gridY = 5 };
        doc->m_disp = new KReportDoc.CDisp { showGrid = 1, showPaper = 1 };
        // A fresh undo handle starts with its cursor at -1, meaning no unit is applied yet.
        // UndoEdit and RedoEdit move this cursor.
        doc->pUndoHandle = (DevSdk.Ut.UndoHandle*)@new((uint)sizeof(DevSdk.Ut.UndoHandle));
        doc->pUndoHandle->cursor = -1;
        return doc;
    }

    internal static KReportView* NewReportView()
    {
        var view = (KReportView*)@new((uint)sizeof(KReportView));
        // The four printing slots are patched by Vt index only when the table is first built, so
        // every later view shares them.
        if (viewVtable == null)
        {
            viewVtable = MakeVtable((delegate*<KReportView*, AFX_MSGMAP*>)&GetViewMessageMap, (delegate*<KReportView*, tagCREATESTRUCTW*, int>)&OnCreateView, null, null, null, null, null, null, (delegate*<KReportView*, CView*, int, CObject*, void>)&OnViewUpdate);
            viewVtable[(int)Vt.OnBeginPrinting] = (delegate*<KReportView*, CDC*, CPrintInfo*, void>)&OnBeginPrinting;
            viewVtable[(int)Vt.OnPrepareDC] = (delegate*<KReportView*, CDC*, CPrintInfo*, void>)&OnPrepareDC;
            viewVtable[(int)Vt.OnPrint] = (delegate*<KReportView*, CDC*, CPrintInfo*, void>)&OnPrint;
            viewVtable[(int)Vt.OnEndPrinting] = (delegate*<KReportView*, CDC*, CPrintInfo*, void>)&OnEndPrinting;
        }
        *(void***)view = viewVtable;
        return view;
    }

    /// <summary>
    /// The report in an archive: the format version (3), the paper, snap and display settings,
    /// then the elements. Loading drops the report's elements first and marks the data loaded.
    /// </summary>
    internal static void SerializeReport(KReportDoc* doc, CArchive* ar)
    {
        DevSdk.Mfc.MFCDocumentCommon* common = &doc->@base;
        // Both values are read before the branch. A store writes them as they are; a load
        // overwrites each one from the archive before use.
        int version = (int)GetFormatVersion();
        int count = (int)GetElementCount(&common->elements);
        if (IsArchiveLoading(ar) != 0)
        {
            ReadArchiveInt(ar, &version);
            // The loaded version must equal the current one exactly. On a mismatch the exception
            // is thrown before DeleteElements, so the report's existing elements stay as they
            // were.
            if (version != (int)GetFormatVersion())
            {
                throw new System.IO.EndOfStreamException();
            }
            DeleteElements(common);
        }
        else
        {
            WriteArchiveInt(ar, version);
        }
        // Each settings struct is written or read as sizeof / 4 raw 4-byte words. Changing a
        // struct's size changes the archive layout that the version check guards.
        SerializeElements(ar, (uint*)&doc->m_paper, sizeof(KReportDoc.CPaper) / 4);
        SerializeElements(ar, (uint*)&doc->m_snap, sizeof(KReportDoc.CSnap) / 4);
        SerializeElements(ar, (uint*)&doc->m_disp, sizeof(KReportDoc.CDisp) / 4);
        if (IsArchiveLoading(ar) != 0)
        {
            // A load must read the same sequence a store writes: the version, paper, snap and
            // display words, the count, then the elements in index order.
            ReadArchiveInt(ar, &count);
            for (int i = 0; i < count; i++)
            {
                // Each loaded element is created by SerializeElement when it is given null, and is
                // appended in archive order.
                AppendElement(&common->elements, SerializeElement(ar, null));
            }
            // dataLoaded becomes 1 only after every element has been read. An exception earlier in
            // the load leaves the flag unchanged.
            doc->dataLoaded = 1;
        }
        else
        {
            // A store writes the count taken before the branch, then each element at indices 0 to
            // count - 1.
            WriteArchiveInt(ar, count);
            for (int i = 0; i < count; i++)
            {
                SerializeElement(ar, *GetElementAt(&common->elements, (uint)i));
            }
        }
    }

    /// <summary>
    /// Each map is built once by its getter and cached here. The document and app maps pass a
    /// base-map getter to MakeMessageMap; the others pass null.
    /// </summary>
    internal static AFX_MSGMAP* mainFrameMap, childFrameMap, viewMap, statusBarMap, outputWndMap, outputListMap, docMap, reportAppMap;

    /// <summary>
    /// Command IDs ID_VIEW_BAR1 + k route to ToggleDockBar(k + 1). For example, ID_VIEW_BAR1 + 3
    /// reaches ToggleDockBar4.
    /// </summary>
    internal static AFX_MSGMAP* GetMainFrameMessageMap() => mainFrameMap != null ? mainFrameMap : mainFrameMap = MakeMessageMap(null,
        Message(WM_CREATE, AfxSig.@is, (delegate*<CMainFrame*, tagCREATESTRUCTW*, int>)&OnCreateMainFrame),
        Message(WM_ACTIVATE, AfxSig.vwWb, (delegate*<CMainFrame*, uint, CWnd*, int, void>)&OnWindowStateChanged),
        Message(WM_MOUSEMOVE, AfxSig.vwp, (delegate*<CMainFrame*, uint, CPoint, void>)&ForwardMouseInput),
        Command(Resource.ID_VIEW_PROPERTIES_SHOW, (delegate*<CMainFrame*, void>)&ShowPropertiesPane),
        Command(Resource.ID_VIEW_PROPERTIES_HIDE, (delegate*<CMainFrame*, void>)&HidePropertiesPane),
        Command(Resource.ID_VIEW_BAR1, (delegate*<CMainFrame*, void>)&ToggleDockBar1),
        Command(Resource.ID_VIEW_BAR1 + 1, (delegate*<CMainFrame*, void>)&ToggleDockBar2),
        Command(Resource.ID_VIEW_BAR1 + 2, (delegate*<CMainFrame*, void>)&ToggleDockBar3),
        Command(Resource.ID_VIEW_BAR1 + 3, (delegate*<CMainFrame*, void>)&ToggleDockBar4),
        Command(Resource.ID_VIEW_BAR1 + 4, (delegate*<CMainFrame*, void>)&ToggleDockBar5),
        Command(Resource.ID_VIEW_BAR1 + 5, (delegate*<CMainFrame*, void>)&ToggleDockBar6),
        Command(Resource.ID_VIEW_BAR1 + 6, (delegate*<CMainFrame*, void>)&ToggleDockBar7),
        Command(Resource.ID_VIEW_BAR1 + 7, (delegate*<CMainFrame*, void>)&ToggleDockBar8),
        Command(Resource.ID_SETTINGS, (delegate*<CMainFrame*, void>)&OnSettings),
        Command(Resource.ID_PAGE_SETTINGS, (delegate*<CMainFrame*, void>)&OnPageSettings),
        Command(Resource.ID_TEXT_BOX, (delegate*<CMainFrame*, void>)&OnTextBox),
        Command(Resource.ID_IMAGE_SETTINGS, (delegate*<CMainFrame*, void>)&OnImageSettings),
        Command(Resource.ID_OBJECT_SETTINGS, (delegate*<CMainFrame*, void>)&OnObjectSettings),
        Command(Resource.ID_EDIT_FIND, (delegate*<CMainFrame*, void>)&OnEditFind));

    internal static AFX_MSGMAP* GetChildFrameThisMessageMap() => childFrameMap != null ? childFrameMap : childFrameMap = MakeMessageMap(null);

    /// <summary>
    /// The view's printing goes through ID_FILE_PRINT to OnFilePrint here, while the page hooks
    /// themselves are the vtable slots patched in NewReportView.
    /// </summary>
    internal static AFX_MSGMAP* GetViewThisMessageMap() => viewMap != null ? viewMap : viewMap = MakeMessageMap(null,
        Message(WM_CREATE, AfxSig.@is, (delegate*<KReportView*, tagCREATESTRUCTW*, int>)&OnCreateBase),
        Message(WM_DESTROY, AfxSig.vv, (delegate*<KReportView*, void>)&CleanupView),
        Message(WM_LBUTTONDOWN, AfxSig.vwp, (delegate*<KReportView*, uint, CPoint, void>)&OnLButtonDownView),
        Message(WM_LBUTTONUP, AfxSig.vwp, (delegate*<KReportView*, uint, CPoint, void>)&OnLButtonUpView),
        Message(WM_CANCELMODE, AfxSig.vv, (delegate*<KReportView*, void>)&OnCancelMode),
        Command(ID_FILE_PRINT, (delegate*<CView*, void>)&OnFilePrint));

    internal static AFX_MSGMAP* GetStatusBarThisMessageMap() => statusBarMap != null ? statusBarMap : statusBarMap = MakeMessageMap(null,
        Message(WM_LBUTTONDOWN, AfxSig.vwp, (delegate*<KReportStatusBar*, uint, CPoint, void>)&OnStatusBarMouseEvent));

    internal static AFX_MSGMAP* GetOutputWndThisMessageMap() => outputWndMap != null ? outputWndMap : outputWndMap = MakeMessageMap(null,
        Message(WM_SIZE, AfxSig.vwii, (delegate*<COutputWnd*, uint, int, int, void>)&OnOutputWndSize));

    internal static AFX_MSGMAP* GetOutputListThisMessageMap() => outputListMap != null ? outputListMap : outputListMap = MakeMessageMap(null);

    /// <summary>
    /// Commands this map does not list are looked up in the map returned by
    /// GetDocumentBaseMessageMap.
    /// </summary>
    internal static AFX_MSGMAP* GetDocThisMessageMap() => docMap != null ? docMap : docMap = MakeMessageMap((delegate*<AFX_MSGMAP*>)&GetDocumentBaseMessageMap,
        Command(Resource.ID_EDIT_FUNC2, (delegate*<KReportDoc*, void>)&SetEditFunc2),
        Command(Resource.ID_EDIT_FUNC3, (delegate*<KReportDoc*, void>)&SetEditFunc3),
        Command(Resource.ID_EDIT_FUNC4, (delegate*<KReportDoc*, void>)&SetEditFunc4),
        Command(Resource.ID_EDIT_FUNC5, (delegate*<KReportDoc*, void>)&SetEditFunc5),
        Command(Resource.ID_EDIT_FUNC6, (delegate*<KReportDoc*, void>)&SetEditFunc6),
        Command(Resource.ID_EDIT_FUNC7, (delegate*<KReportDoc*, void>)&SetEditFunc7),
        Command(Resource.ID_EDIT_FUNC8, (delegate*<KReportDoc*, void>)&SetEditFunc8),
        Command(Resource.ID_EDIT_FUNC9, (delegate*<KReportDoc*, void>)&SetEditFunc9),
        Command(Resource.ID_EDIT_FUNC10, (delegate*<KReportDoc*, void>)&SetEditFunc10),
        Command(Resource.ID_EDIT_FUNC11, (delegate*<KReportDoc*, void>)&SetEditFunc11),
        Command(Resource.ID_EDIT_FUNC12, (delegate*<KReportDoc*, void>)&SetEditFunc12),
        Command(Resource.ID_EDIT_FUNC13, (delegate*<KReportDoc*, void>)&SetEditFunc13),
        Command(Resource.ID_EDIT_FUNC14, (delegate*<KReportDoc*, void>)&SetEditFunc14),
        Command(Resource.ID_EDIT_FUNC18, (delegate*<KReportDoc*, void>)&SetEditFunc18),
        Command(Resource.ID_VIEW_MODE0, (delegate*<KReportDoc*, void>)&SetViewMode0),
        Command(Resource.ID_VIEW_MODE1, (delegate*<KReportDoc*, void>)&SetViewMode1),
        Command(Resource.ID_VIEW_MODE15, (delegate*<KReportDoc*, void>)&SetViewMode15),
        Command(Resource.ID_VIEW_MODE16, (delegate*<KReportDoc*, void>)&SetViewMode16),
        Command(Resource.ID_VIEW_MODE17, (delegate*<KReportDoc*, void>)&SetViewMode17),
        Command(Resource.ID_VIEW_REFRESH_LAYOUT, (delegate*<KReportDoc*, void>)&RefreshViewLayout),
        Command(Resource.ID_VIEW_RESET_LAYOUT, (delegate*<KReportDoc*, void>)&ResetLayoutParts),
        Command(Resource.ID_VIEW_REFRESH_STATE, (delegate*<KReportDoc*, void>)&RefreshDocumentState),
        Command(Resource.ID_VIEW_REDRAW, (delegate*<KReportDoc*, void>)&RedrawDocumentView),
        Command(Resource.ID_VIEW_PROPERTIES, (delegate*<KReportDoc*, void>)&ActivateMainFrame),
        Command(Resource.ID_EDIT_UNDO, (delegate*<KReportDoc*, void>)&UndoEditAndRefresh),
        Command(Resource.ID_EDIT_REDO, (delegate*<KReportDoc*, void>)&RedoEditAndRefresh),
        Command(Resource.ID_DOC_COMMAND1, (delegate*<KReportDoc*, void>)&OnDocCommand1),
        Command(Resource.ID_DOC_COMMAND2, (delegate*<KReportDoc*, void>)&OnDocCommand2),
        Command(Resource.ID_DOC_COMMAND3, (delegate*<KReportDoc*, void>)&OnDocCommand3),
        Command(Resource.ID_DOC_COMMAND4, (delegate*<KReportDoc*, void>)&OnDocCommand4),
        Command(Resource.ID_EDIT_SELECT_ALL, (delegate*<KReportDoc*, void>)&SelectAllElements));

    /// <summary>
    /// The app's map adds only the About command to the base map returned by GetAppBaseMessageMap.
    /// </summary>
    internal static AFX_MSGMAP* GetAppThisMessageMap() => reportAppMap != null ? reportAppMap : reportAppMap = MakeMessageMap((delegate*<AFX_MSGMAP*>)&GetAppBaseMessageMap,
        Command(Resource.ID_APP_ABOUT, (delegate*<KReportApp*, void>)&OnAppAbout));

    // The document's own logic.

    internal static CDocument* GetActiveCDocument() => GetActiveDocument();

    /// <summary>
    /// The cast is unchecked, so callers rely on the active document being a KReportDoc.
    /// </summary>
    internal static KReportDoc* GetActiveReportDoc() => (KReportDoc*)GetActiveDocument();

    /// <summary>
    /// afxActiveView is cast without a check, so callers rely on the active view being a
    /// KReportView.
    /// </summary>
    internal static KReportView* GetActiveReportView() => (KReportView*)afxActiveView;

    /// <summary>
    /// The sender argument is null, so no view is skipped; every view of the document is updated
    /// with hint 0.
    /// </summary>
    internal static void RefreshReportDoc(KReportDoc* doc) => CDocumentUpdateAllViews((CDocument*)doc, 0, 0, 0);

    internal static void ResetReportDocState(KReportDoc* doc) => ClearDataUnits(doc);

    /// <summary>A drag ends when the view lets the mouse go: the drag state at +96 is cleared.</summary>
    internal static void EndViewDrag(KReportView* view)
    {
        *(int*)((byte*)view + 96) = 0;
        // The drag flag is cleared before mouse capture is given up.
        SetCapture(null);
    }

    /// <summary>
    /// The report's page on the printer: the device mode takes the paper's orientation and the DC
    /// is reset to it; a Graphics on the DC in millimetres, clipped to the paper's margins, on which
    /// the SDK draws the report's elements.
    /// </summary>
    internal static void PrintReportPage(KReportView* view, CDC* pDC, _devicemodeW* devMode)
    {
        KReportDoc* doc = GetReportDoc(view);
        KReportDoc.CPaper* paper = &doc->m_paper;
        // Any orientation other than ORIENT_HORIZONTAL, portrait included, prints as portrait.
        devMode->dmOrientation = paper->orientation == (int)KReport.ORIENT.ORIENT_HORIZONTAL ? DMORIENT_LANDSCAPE : DMORIENT_PORTRAIT;
        // The DM_ORIENTATION bit is set because a DEVMODE field counts only when its dmFields bit
        // is on; it must be set before the DC is reset.
        devMode->dmFields |= DM_ORIENTATION;
        // The DC is reset before the Graphics is made on it, so drawing uses the new orientation.
        ResetDeviceContext(pDC, devMode);
        Gdiplus.Graphics graphics;
        InitGraphicsFromHdc(&graphics, *(HDC__**)((byte*)pDC + 4));
        // With millimetre units the paper fields serve directly as drawing coordinates.
        SetPageUnit(&graphics, Gdiplus.Unit.UnitMillimeter);
        Gdiplus.RectF clip;
        // The clip rectangle is the paper minus its margins. For example, width 210 with left 20
        // and right 10 gives x 20 and width 180; height 297 with top 15 and bottom 15 gives y 15
        // and height 267.
        SetRectF(&clip, paper->left, paper->top, paper->width - paper->left - paper->right, paper->height - paper->top - paper->bottom);
        SetClipRect(&graphics, &clip, Gdiplus.CombineMode.CombineModeReplace);
        // The elements are drawn in the paper's millimetre coordinates, and anything outside the
        // margins is clipped away.
        DrawDocumentElements(&doc->@base, &graphics);
        ReleaseGraphics(&graphics);
    }

    internal static HICON__* GetWndIcon(CWnd* wnd, int bBigIcon) => GetIcon(wnd, bBigIcon);

    internal static Gdiplus.PointF* AssignPointF(Gdiplus.PointF* a, Gdiplus.PointF* pt) => CopyPointF(a, pt);

    /// <summary>Before an open: nothing is loaded yet, so a failed read leaves the flag at 0.</summary>
    internal static void ClearDataLoaded(KReportDoc* doc) => doc->dataLoaded = 0;

    internal static void RedrawDocViews(KReportDoc* doc) => CDocumentUpdateAllViews((CDocument*)doc, 0, 0, 0);

    /// <summary>The data units are dropped and the properties pane reset, as the SetEditFunc handlers do.</summary>
    internal static void ClearUnitsAndResetProperties(KReportDoc* doc)
    {
        // The data units are dropped first, and the properties pane of the main frame is reset
        // afterwards.
        ClearDataUnits(doc);
        ResetPropertiesWnd(GetMainFrame());
    }

    internal static void FlushDocView(KReportDoc* doc) => FlushMfcView();

    internal static void RefreshDocViews(KReportDoc* doc) => CDocumentUpdateAllViews((CDocument*)doc, 0, 0, 0);

    /// <summary>After a view-mode change the data units of the old mode are dropped.</summary>
    internal static void ClearStaleDataUnits(KReportDoc* doc) => ClearDataUnits(doc);

    /// <summary>Selects a data unit's element: the element a drag stands for is at +0.</summary>
    internal static void SelectDragElement(std.Element2dVector* vecSelect, stDrag* drag) => AppendElement(vecSelect, *(DevSdk.File.Element2dA**)drag);

    internal static void DestroyDragUnit(stDrag* drag) => DestroyDrag(drag);

    /// <summary>Undo: the unit at the cursor gives back the elements before its edit; the cursor steps back.</summary>
    internal static void UndoEdit(DevSdk.Ut.UndoHandle* handle)
    {
        // The cursor is cast to uint to index the unit list, so CanUndo must be false whenever the
        // cursor is -1.
        if (CanUndo(handle))
        {
            // The unit at the cursor is swapped before the cursor moves, so the cursor always
            // names the last applied unit.
            SwapUndoUnit(*GetUndoUnitAt(&handle->units, (uint)handle->cursor));
            // For example, with three units and the cursor at 2, an undo swaps unit 2 and leaves
            // the cursor at 1.
            handle->cursor--;
        }
    }

    /// <summary>Redo: the cursor steps on to the next unit, which applies its edit again.</summary>
    internal static void RedoEdit(DevSdk.Ut.UndoHandle* handle)
    {
        if (HasNextEntry(handle))
        {
            // The cursor steps forward before the swap, the reverse of UndoEdit. From -1 the first
            // redo reaches unit 0; after the undo above, a redo moves the cursor back to 2 and
            // swaps unit 2 again.
            handle->cursor++;
            SwapUndoUnit(*GetUndoUnitAt(&handle->units, (uint)handle->cursor));
        }
    }

    // Undo.

    /// <summary>
    /// Called when an undo-unit vector is asked for more than its maximum size.
    /// </summary>
    internal static void ThrowUndoSetTooLong() => ThrowVectorTooLong();

}
