/*
 * Runs the report application end to end through Module1. Each test restarts the app with Start
 * and drives it by feeding text lines into HandleInput through Input, such as "command N", "size W
 * H", "mouse ..." or "property ...". It then checks the document, frame and pane state directly
 * through pointers. Dialog answers come from standard input, which Input replaces before each
 * line, so a save or open reads its path from Input's second argument. The app lives in the static
 * Module1.theApp and the console input is process-wide, so test parallelization is turned off for
 * the whole assembly.
 */
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The start, commands through the message maps, open and save, bars.</summary>
public unsafe class StartTests
{
    /// <summary>
    /// Replaces Module1.theApp with a fresh app on every call, so no test sees state left by an
    /// earlier one. It asserts that InitInstance returned 1 and hands back the document the start
    /// made active.
    /// </summary>
    internal static KReportDoc* Start()
    {
        Module1.theApp = Module1.NewReportApp();
        Assert.Equal(1, Module1.InitInstance(Module1.theApp, null));
        return Module1.GetActiveReportDoc();
    }

    /// <summary>
    /// The answer becomes the whole console input before the line is handled, so any prompt raised
    /// while handling that line reads it. With no answer the reader is empty, and its ReadLine
    /// returns null.
    /// </summary>
    internal static void Input(string line, string dialogAnswer = null)
    {
        System.Console.SetIn(new StringReader(dialogAnswer ?? ""));
        Module1.HandleInput(line);
    }

    [Fact]
    public void StartsWithANewReportInItsDefaultModesAndShowsItsPanes()
    {
        KReportDoc* doc = Start();
        var frame = (CMainFrame*)Module1.AfxGetMainWnd();
        // A fresh document starts with edit function 0, view mode 0 and an empty element list.
        Assert.Equal(0, doc->curEditFunc);
        Assert.Equal(0, doc->curViewMode);
        Assert.Equal(0U, Module1.GetElementCount(&doc->@base.elements));
        Assert.Equal(1, Module1.IsWindowVisible(Module1.GetSafeHwnd((CWnd*)frame)));
        Assert.Equal(1, Module1.IsWindowVisible(Module1.GetSafeHwnd((CWnd*)&frame->m_wndProperties)));
        Assert.Equal(1, Module1.IsWindowVisible(Module1.GetSafeHwnd((CWnd*)&frame->m_wndOutput)));
        // After start the status bar's first item reads "Ready", and the properties pane is
        // docked, not unattached.
        Assert.Equal("Ready", Module1.FindWindow(Module1.GetSafeHwnd((CWnd*)&frame->m_wndStatusBar)).Items[0]);
        Assert.Equal(0, Module1.IsUnattached((CDockablePane*)&frame->m_wndProperties));
        Assert.Equal(200, Module1.afxTooltipParams->m_nMaxDescrWidth);
    }

    [Fact]
    public void EditFunctionAndViewModeCommandsReachTheDocumentAndClearTheDataUnits()
    {
        KReportDoc* doc = Start();
        // A data unit is added before each mode command, so the zero count afterwards shows that
        // the command emptied vecDataExUnit rather than finding it already empty.
        AddDataUnit(doc);
        Input("command " + Resource.ID_EDIT_FUNC7);
        Assert.Equal(7, doc->curEditFunc);
        Assert.Equal(0U, Module1.DragCount(&doc->vecDataExUnit));
        AddDataUnit(doc);
        Input("command " + Resource.ID_VIEW_MODE16);
        Assert.Equal(16, doc->curViewMode);
        Assert.Equal(0U, Module1.DragCount(&doc->vecDataExUnit));
        // A rect element is appended so select-all has something to act on. After select-all and a
        // layout refresh the data units stay empty, and the properties pane lists no "Line" entry.
        Module1.AppendElement(&doc->@base.elements, Module1.NewElement(Module1.ElementTypeRect, sizeof(DevSdk.File.Element2dRect)));
        Input("command " + Resource.ID_EDIT_SELECT_ALL);
        Input("command " + Resource.ID_VIEW_REFRESH_LAYOUT);
        Assert.Equal(0U, Module1.DragCount(&doc->vecDataExUnit));
        Assert.DoesNotContain("Line", PropertiesTests.Listed());
    }

    static void AddDataUnit(KReportDoc* doc)
    {
        // Room for one more pointer is reserved first, so the raw write through _Mylast stays
        // inside the vector's buffer. Bumping _Mylast is what makes DragCount grow to 1.
        Module1.ReserveDragListCapacity(&doc->vecDataExUnit, 1);
        *doc->vecDataExUnit._Mylast++ = (stDrag*)Module1.malloc(8);
        Assert.Equal(1U, Module1.DragCount(&doc->vecDataExUnit));
    }

    [Fact]
    public void SavedReportOpensAgainWithItsSettingsAndElements()
    {
        KReportDoc* doc = Start();
        // A text element is filled at byte offsets 40, 136 and 144, and three document settings
        // are changed, so the reopened document can show each of them survived a save and an open.
        DevSdk.File.Element2dA* text = Module1.NewElement(Module1.ElementTypeText, sizeof(DevSdk.File.Element2dTextA));
        ATL.CStringRef.Set((ATL.CStringRef*)((byte*)text + 40), "title");
        ATL.CStringRef.Set((ATL.CStringRef*)((byte*)text + 136), "Monthly report");
        *(double*)((byte*)text + 144) = 12.5;
        Module1.AppendElement(&doc->@base.elements, text);
        doc->m_snap.gridX = 7;
        doc->m_paper.orientation = (int)KReport.ORIENT.ORIENT_HORIZONTAL;
        doc->m_paper.check1035 = 1;
        string path = Path.Combine(Path.GetTempPath(), "kreport-test.rep");
        // The same temp path answers both the save and the open prompt, so the open reads exactly
        // the file just written.
        Input("command " + Module1.ID_FILE_SAVE, path);
        Input("command " + Module1.ID_FILE_OPEN, path);

        KReportDoc* opened = Module1.GetActiveReportDoc();
        // Opening makes a new document active instead of loading into the old one.
        Assert.True(opened != doc);
        Assert.Equal(1, opened->dataLoaded);
        Assert.Equal(7, opened->m_snap.gridX);
        Assert.Equal((int)KReport.ORIENT.ORIENT_HORIZONTAL, opened->m_paper.orientation);
        Assert.Equal(1, opened->m_paper.check1035);
        Assert.Equal(1U, Module1.GetElementCount(&opened->@base.elements));
        DevSdk.File.Element2dA* element = *Module1.GetElementAt(&opened->@base.elements, 0);
        Assert.Equal("title", ATL.CStringRef.ToManaged((ATL.CStringRef*)((byte*)element + 40)));
        Assert.Equal("Monthly report", ATL.CStringRef.ToManaged((ATL.CStringRef*)((byte*)element + 136)));
        Assert.Equal(12.5, *(double*)((byte*)element + 144));
        // Save As with an empty answer leaves the document's recorded path as the one it was
        // opened from.
        Input("command " + Module1.ID_FILE_SAVE_AS, "");
        Assert.Equal(path, Module1.documentPaths[(int)opened]);
    }

    [Fact]
    public void OpeningAMissingFileFailsAndKeepsTheReport()
    {
        KReportDoc* doc = Start();
        Module1.AppendElement(&doc->@base.elements, Module1.NewElement(Module1.ElementTypeLine, sizeof(DevSdk.File.Element2dA)));
        // The element and gridX 9 are set before the failed open, so finding them unchanged shows
        // the failure left the document alone.
        doc->m_snap.gridX = 9;
        fixed (char* missing = "/nonexistent/report.rep")
        {
            // OpenDocument returns 0 for a path that does not exist.
            Assert.Equal(0, Module1.OpenDocument(doc, missing));
        }
        Assert.Equal(9, doc->m_snap.gridX);
        Assert.Equal(1U, Module1.GetElementCount(&doc->@base.elements));
        // The same failure through the File Open command keeps the original document active.
        Input("command " + Module1.ID_FILE_OPEN, "/nonexistent/report.rep");
        Assert.True(Module1.GetActiveReportDoc() == doc);
    }

    [Fact]
    public void FrameSizeLaysOutTheDockedOutputPaneAndItsList()
    {
        Start();
        var frame = (CMainFrame*)Module1.AfxGetMainWnd();
        // With the frame sized to 800 by 600, the output list spans the full 800 width and is 150
        // high.
        Input("size 800 600");
        tagRECT list;
        Module1.GetClientRect(Module1.GetSafeHwnd((CWnd*)&frame->m_wndOutput.m_wndOutputList), &list);
        Assert.Equal(800, list.right);
        Assert.Equal(150, list.bottom);
    }

    [Fact]
    public void ViewMousePressClearsItsStateAndReleaseEndsTheDrag()
    {
        Start();
        var view = (byte*)Module1.GetActiveReportView();
        *(int*)(view + 96) = 1;
        *(int*)(view + 100) = 5;
        // The ints at offsets 96 and 100 were set to 1 and 5 just above. A press zeroes the one at
        // 100 and keeps the one at 96, and the release then zeroes the one at 96.
        Input("mouse 59648 down 10 20");
        Assert.Equal(0, *(int*)(view + 100));
        Assert.Equal(1, *(int*)(view + 96));
        Input("mouse 59648 up 10 20");
        Assert.Equal(0, *(int*)(view + 96));
    }

    [Fact]
    public void DockBarToggleHidesAShownBarAndShowsItAgain()
    {
        Start();
        // The bar lies at byte offset 31508 plus two strides of 188 into the main frame, and it is
        // paired with command ID_VIEW_BAR1 + 2.
        HWND__* bar = Module1.GetSafeHwnd((CWnd*)((byte*)Module1.AfxGetMainWnd() + 31508 + 188 * 2));
        // The same command is sent twice: the first hides the shown bar and the second shows it
        // again.
        Input("command " + (Resource.ID_VIEW_BAR1 + 2));
        Assert.Equal(0, Module1.IsWindowVisible(bar));
        Input("command " + (Resource.ID_VIEW_BAR1 + 2));
        Assert.Equal(1, Module1.IsWindowVisible(bar));
    }
}
