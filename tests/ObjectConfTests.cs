/*
 * Opens the object settings dialog on a single selected element and checks what its pages show and
 * what ok, cancel and undo leave behind. StartWith makes a fresh document holding one element
 * whose name is the CStringRef at byte 40. Run works like the dialog tests' Run: it captures the
 * screen output of one command and requires the dialog to be closed afterwards. Elements must be
 * selected with the select all command first, because without a selection the command opens no
 * dialog.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>The object settings dialog for the selected element and its pages.</summary>
public unsafe class ObjectConfTests
{
    static byte* StartWith(int type, int size, string name)
    {
        KReportDoc* doc = StartTests.Start();
        DevSdk.File.Element2dA* element = Module1.NewElement(type, size);
        ATL.CStringRef.Set((ATL.CStringRef*)((byte*)element + 40), name);
        Module1.AppendElement(&doc->@base.elements, element);
        return (byte*)element;
    }

    /// <summary>The object settings command with the dialog's input lines; the screen lines it gave.</summary>
    static string Run(string lines)
    {
        var screen = new StringWriter();
        TextWriter old = Console.Out;
        Console.SetOut(screen);
        try
        {
            StartTests.Input("command " + Resource.ID_OBJECT_SETTINGS, lines);
        }
        finally
        {
            Console.SetOut(old);
        }
        Assert.True(Module1.activeDialog == null);
        return screen.ToString();
    }

    static string Name(byte* element) => ATL.CStringRef.ToManaged((ATL.CStringRef*)(element + 40));

    [Fact]
    public void RectangleShowsItsFilletTheModeEnablesRadiusAndCornersFromTheSecondButtonAndOkWritesBack()
    {
        // The radius 2.5 and two corner flags are written straight into the rectangle before the
        // dialog reads them.
        byte* rect = StartWith(Module1.ElementTypeRect, sizeof(DevSdk.File.Element2dRect), "box");
        *(double*)(rect + 112) = 2.5;
        *(int*)(rect + 120) = 1;
        *(int*)(rect + 128) = 1;
        StartTests.Input("command " + Resource.ID_EDIT_SELECT_ALL);
        // Page 3 is the "Fillet" page. It shows radius 2.5 in 1026 with 1007 and 1024 checked.
        // Clicks on 1008, 1009 and 1007 change the mode, 1022 sets the fourth corner and 4
        // replaces the radius.
        string screen = Run("select 1017 3\nclick 1008\nclick 1009\nclick 1007\nclick 1009\nclick 1022\ntext 1026 4\nok\n");
        Assert.Contains("show dialog 264 \"Fillet\"", screen);
        Assert.Contains("text edit 1026 \"2.5\"", screen);
        Assert.Contains("check 1007 1", screen);
        Assert.Contains("check 1024 1", screen);
        string[] enabling = screen.Split('\n').Where(line => line.StartsWith("enable") || line.StartsWith("disable")).Select(line => line.Trim()).ToArray();
        // Controls 1052 and 1054 are always switched together: disabled when the page opens, then
        // enabled and disabled in turn as the mode changes.
        Assert.Equal(new[] { "disable 1052", "disable 1054", "enable 1052", "enable 1054", "disable 1052", "disable 1054", "enable 1052", "enable 1054" }, enabling);
        Assert.Equal(2, *(int*)(rect + 104));
        Assert.Equal(4, *(double*)(rect + 112));
        // Ok writes mode 2, radius 4 and corner flags 1,0,1,1 back into the rectangle.
        Assert.Equal(new[] { 1, 0, 1, 1 }, new[] { *(int*)(rect + 120), *(int*)(rect + 124), *(int*)(rect + 128), *(int*)(rect + 132) });
    }

    [Fact]
    public void NamePageShowsTheNameOkStoresANewOneAndRelistsThePaneUndoTakesItBackCancelNothingNoSelectionOpensNothing()
    {
        byte* line = StartWith(Module1.ElementTypeLine, sizeof(DevSdk.File.Element2dA), "first");
        // Without a selection the command shows no dialog, even though the input holds ok.
        Assert.DoesNotContain("show dialog", Run("ok\n"));
        StartTests.Input("command " + Resource.ID_EDIT_SELECT_ALL);
        Assert.Contains("text edit 1029 \"first\"", Run("text 1029 second\ncancel\n"));
        Assert.Equal("first", Name(line));
        // Ok stores the new name and relists the properties pane with it.
        Assert.Contains("property Name \"third\"", Run("text 1029 third\nok\n"));
        Assert.Equal("third", Name(line));
        // The selection's copy, reached through the pointer 4 bytes into the first drag entry,
        // carries the new name as well.
        Assert.Equal("third", Name(*(byte**)((byte*)*Module1.DragAt(&Module1.GetActiveReportDoc()->vecDataExUnit, 0) + 4)));
        StartTests.Input("command " + Resource.ID_EDIT_UNDO);
        Assert.Equal("first", Name((byte*)*Module1.GetElementAt(&Module1.GetActiveReportDoc()->@base.elements, 0)));
    }

    [Fact]
    public void TextHasAFontPageAndNoFilletAndOkStoresSizeStyleAndColour()
    {
        byte* text = StartWith(Module1.ElementTypeText, sizeof(DevSdk.File.Element2dTextA), "title");
        StartTests.Input("command " + Resource.ID_EDIT_SELECT_ALL);
        // For a text element, page 3 is "Font". Its combos 1036, 1038 and 1060 at positions 5, 2
        // and 2 become size 14, italic and red after ok.
        string screen = Run("select 1017 3\nselect 1036 5\nselect 1038 2\nselect 1060 2\nok\n");
        Assert.Contains("select 1017 3 \"Font\"", screen);
        Assert.DoesNotContain("Fillet", screen);
        Assert.Equal(14, *(double*)(text + 144));
        Assert.Equal((int)Gdiplus.FontStyle.FontStyleItalic, *(int*)(text + 152));
        Assert.Equal(0xFFFF0000u, *(uint*)(text + 156));
    }
}
