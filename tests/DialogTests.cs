/*
 * Runs the settings, page settings, text box and about commands through StartTests.Input with
 * scripted dialog input. Each test captures the console output as the screen transcript and checks
 * both that transcript and the KReportDoc fields the dialog wrote back. Run redirects Console.Out
 * around a single command and then requires that no dialog is still active. Every dialog test
 * starts from StartTests.Start, which returns the document to inspect. The anchor test does not
 * use the dialogs: it drives the CDlgAnchor and CDlgMan structures directly on windows it creates
 * itself.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>The settings, page, text box and about dialogs, the anchor.</summary>
public unsafe class DialogTests
{
    /// <summary>A command with the dialog's input lines after it; the screen lines it gave.</summary>
    static string Run(uint command, string lines)
    {
        var screen = new StringWriter();
        TextWriter old = Console.Out;
        // Everything the dialog prints while the command runs goes into screen, which Run returns
        // as a single string.
        Console.SetOut(screen);
        try
        {
            StartTests.Input("command " + command, lines);
        }
        finally
        {
            // The original writer is put back in finally, so a failing command cannot leave later
            // tests writing into this StringWriter.
            Console.SetOut(old);
        }
        // Every script ends in ok, escape, Enter or the end of input, so the dialog must have
        // closed by this point.
        Assert.True(Module1.activeDialog == null);
        return screen.ToString();
    }

    [Fact]
    public void SettingsShowTheReportsValuesAndOkStoresWhatBothPagesHold()
    {
        KReportDoc* doc = StartTests.Start();
        doc->m_snap.gridY = 6;
        // The boxes first show gridX as 5 and the gridY of 6 set just above, with 1043 checked.
        // Typing 8 into 1045, unchecking 1043, selecting page 1 (shown as dialog 235 "Display")
        // and checking 1044, then ok, stores snap 0, gridX 8 and gridY 6.
        string screen = Run(Resource.ID_SETTINGS, "text 1045 8\ncheck 1043 0\nselect 1041 1\ncheck 1044 1\nok\n");
        Assert.Contains("text edit 1045 \"5\"", screen);
        Assert.Contains("text edit 1047 \"6\"", screen);
        Assert.Contains("check 1043 1", screen);
        Assert.Contains("show dialog 235 \"Display\"", screen);
        Assert.Equal(new[] { 0, 8, 6 }, new[] { doc->m_snap.snap, doc->m_snap.gridX, doc->m_snap.gridY });
        Assert.Equal(new[] { 1, 1, 1 }, new[] { doc->m_disp.showGrid, doc->m_disp.showRuler, doc->m_disp.showPaper });
    }

    [Fact]
    public void EscapeAndTheEndOfInputCancelAndEnterIsOkThroughThePages()
    {
        KReportDoc* doc = StartTests.Start();
        // Escape (key 27) drops both the gridX edit and the unchecked 1057. Input that ends
        // without ok also cancels, so gridX stays 5 and showGrid stays 1.
        Run(Resource.ID_SETTINGS, "text 1045 9\ncheck 1057 0\nkey 27\n");
        Run(Resource.ID_SETTINGS, "text 1045 9\n");
        Assert.Equal(5, doc->m_snap.gridX);
        Assert.Equal(1, doc->m_disp.showGrid);
        // After the non-numeric "x" for gridY and key 65, Enter (key 13) still acts as ok. It
        // stores gridX 9 and leaves gridY at its starting 5.
        Run(Resource.ID_SETTINGS, "text 1047 x\ntext 1045 9\nkey 65\nkey 13\n");
        Assert.Equal(new[] { 9, 5 }, new[] { doc->m_snap.gridX, doc->m_snap.gridY });
    }

    [Fact]
    public void PageOrientationSwapsBothPicturesAndOkStoresThePage()
    {
        KReportDoc* doc = StartTests.Start();
        // Click 1006 changes the orientation, 297 by 210 is typed as the size, 15 goes into 1007
        // and 1034 is checked before ok.
        string screen = Run(Resource.ID_PAGE_SETTINGS, "click 1006\ntext 1001 297\ntext 1002 210\ntext 1007 15\nclick 1034\nok\n");
        // Only the image lines are kept. Each appears once for control 1015 and once for 1016.
        string[] images = screen.Split('\n').Where(line => line.StartsWith("image")).Select(line => line.Trim()).ToArray();
        Assert.Equal(4, images.Length);
        // Both picture controls get the same image, once before the orientation click and once
        // after it. The two pairs differ.
        Assert.Equal(images[0].Replace("1015", "1016"), images[1]);
        Assert.Equal(images[2].Replace("1015", "1016"), images[3]);
        Assert.NotEqual(images[0], images[2]);
        Assert.Contains("text edit 1001 \"210\"", screen);
        Assert.Equal(new[] { 297, 210, (int)KReport.ORIENT.ORIENT_HORIZONTAL, 15, 1, 0 }, new[] { doc->m_paper.width, doc->m_paper.height, doc->m_paper.orientation, doc->m_paper.left, doc->m_paper.check1034, doc->m_paper.check1035 });
        // Reopening with no input cancels at once, and the dialog still shows 1034 checked because
        // the earlier ok kept it in m_paper.
        Assert.Contains("check 1034 1", Run(Resource.ID_PAGE_SETTINGS, ""));
    }

    [Fact]
    public void TextBoxEditsTheSelectedTextElementAndItsRubberCopyAndOkCanBeUndone()
    {
        KReportDoc* doc = StartTests.Start();
        DevSdk.File.Element2dA* text = Module1.NewElement(Module1.ElementTypeText, sizeof(DevSdk.File.Element2dTextA));
        // The text element's string sits as a CStringRef at byte 136. The line element appended
        // first puts the text element at index 1.
        ATL.CStringRef.Set((ATL.CStringRef*)((byte*)text + 136), "Old");
        Module1.AppendElement(&doc->@base.elements, Module1.NewElement(Module1.ElementTypeLine, sizeof(DevSdk.File.Element2dA)));
        Module1.AppendElement(&doc->@base.elements, text);
        // Select all selects both elements. The text box still opens on the text element's string
        // "Old".
        StartTests.Input("command " + Resource.ID_EDIT_SELECT_ALL);
        Assert.Contains("text edit 1001 \"Old\"", Run(Resource.ID_TEXT_BOX, "text 1001 Cancelled\n"));
        Assert.Equal("Old", ATL.CStringRef.ToManaged((ATL.CStringRef*)((byte*)text + 136)));
        // The cancelled edit changed nothing and left no undo step.
        Assert.False(Module1.CanUndo(doc->pUndoHandle));
        Run(Resource.ID_TEXT_BOX, "text 1001 New title\nok\n");
        Assert.Equal("New title", ATL.CStringRef.ToManaged((ATL.CStringRef*)((byte*)text + 136)));
        // The pointer stored 4 bytes into the second drag entry leads to the selection's copy,
        // which ok updated together with the element.
        Assert.Equal("New title", ATL.CStringRef.ToManaged((ATL.CStringRef*)(*(byte**)((byte*)*Module1.DragAt(&doc->vecDataExUnit, 1) + 4) + 136)));
        StartTests.Input("command " + Resource.ID_EDIT_UNDO);
        // After undo, the element now at index 1 of the list is read again and holds "Old".
        Assert.Equal("Old", ATL.CStringRef.ToManaged((ATL.CStringRef*)((byte*)*Module1.GetElementAt(&doc->@base.elements, 1) + 136)));
    }

    [Fact]
    public void AboutBoxShowsAndCloses()
    {
        StartTests.Start();
        string screen = Run(Resource.ID_APP_ABOUT, "click 1069\nok\n");
        Assert.Contains("show dialog 100 \"About KReport\"", screen);
        Assert.Contains("hide dialog 100 \"About KReport\"", screen);
    }

    [Fact]
    public void AnchoredControlIsReadInDialogCoordinatesAndMoved()
    {
        HWND__* dialog = Module1.CreateWindowStandIn(null, null, 1, "dialog", "");
        // The dialog is placed at 100,50 and the child control at 10,20 with size 100 by 30.
        Module1.MoveWindow(dialog, 100, 50, 400, 300, 1);
        HWND__* control = Module1.CreateWindowStandIn(null, dialog, 1001, "edit", "");
        Module1.MoveWindow(control, 10, 20, 100, 30, 1);
        var anchor = new Anchor.CDlgAnchor();
        Module1.InitAnchor(&anchor);
        // Only control 1001 exists, so adding id 1002 returns 0 and leaves the list empty. Adding
        // 1001 returns 1.
        Assert.Equal(1, Module1.AnchorInit(&anchor, dialog));
        Assert.Equal(0, Module1.AnchorAdd(&anchor, 1002, 3));
        Assert.Equal(1, Module1.AnchorAdd(&anchor, 1001, 3));
        Anchor._CDlgAncItem* item = anchor.m_pAncList;
        Assert.True(item->hWnd == control && item->pItemNext == null);
        // The item keeps flag 3 and the control's rectangle as left 10, top 20, right 10+100=110
        // and bottom 20+30=50.
        Assert.Equal(new[] { 3, 10, 20, 110, 50 }, new[] { (int)item->uFlag, item->rcItem.left, item->rcItem.top, item->rcItem.right, item->rcItem.bottom });
        var manager = new Anchor.CDlgMan();
        Module1.InitDlgMan(&manager)->m_hDlgWindow = dialog;
        var moved = new tagRECT { left = 30, top = 40, right = 90, bottom = 70 };
        // A rectangle moved with MoveItem reads back unchanged through GetItemRect, so both calls
        // use the same coordinates.
        Module1.MoveItem(&manager, control, &moved, 1);
        tagRECT read;
        Module1.GetItemRect(&manager, control, &read);
        Assert.Equal(new[] { 30, 40, 90, 70 }, new[] { read.left, read.top, read.right, read.bottom });
        // RemoveAllItems empties the list, so adding the control again gives one item with no
        // stale successor.
        Module1.RemoveAllItems(&anchor);
        Assert.True(anchor.m_pAncList == null);
        Assert.Equal(1, Module1.AnchorAdd(&anchor, 1001, 3));
        Assert.True(anchor.m_pAncList->pItemNext == null);
        Module1.DestroyAnchor(&anchor);
    }
}
