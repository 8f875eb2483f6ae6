/*
 * Checks the properties pane for an element selected with select all: which group names it lists,
 * and how "property" input lines change the element and the selection's copy. StartWith makes a
 * fresh document holding one element. Rubber follows the pointer 4 bytes into the first drag entry
 * to reach that copy. Listed reads the items of the property list window. Edits are checked on
 * both the element and its copy, and for default values on the main frame.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>The properties pane lists the selection's groups and takes edited values.</summary>
public unsafe class PropertiesTests
{
    static DevSdk.File.Element2dA* StartWith(int type, int size)
    {
        KReportDoc* doc = StartTests.Start();
        DevSdk.File.Element2dA* element = Module1.NewElement(type, size);
        Module1.AppendElement(&doc->@base.elements, element);
        return element;
    }

    static byte* Rubber() => *(byte**)((byte*)*Module1.DragAt(&Module1.GetActiveReportDoc()->vecDataExUnit, 0) + 4);

    /// <summary>
    /// The items are looked up each time, so every call shows the list as it is after the last
    /// input.
    /// </summary>
    internal static List<string> Listed() => Module1.FindWindow(Module1.GetSafeHwnd((CWnd*)&Module1.GetPropertiesWnd()->m_wndPropList)).Items;

    [Fact]
    public void SelectedRectangleListsItsGroupsAndTakesLineWidthAlphaAndColour()
    {
        var rect = (byte*)StartWith(Module1.ElementTypeRect, sizeof(DevSdk.File.Element2dRect));
        StartTests.Input("command " + Resource.ID_EDIT_SELECT_ALL);
        Assert.Contains("Fill", Listed());
        Assert.Contains("Fillet", Listed());
        Assert.DoesNotContain("Font", Listed());
        StartTests.Input("property LineWidth 2");
        StartTests.Input("property LineAlpha 0.25");
        // The colour is given as six hex digits, and alpha FF is added when it is stored.
        StartTests.Input("property ForeColor 3366FF");
        foreach (byte* element in new[] { rect, Rubber() })
        {
            // LineWidth, LineAlpha and ForeColor land at bytes 16, 32 and 84 of both the rectangle
            // and its copy.
            Assert.Equal(2, *(double*)(element + 16));
            Assert.Equal(0.25, *(double*)(element + 32));
            Assert.Equal(0xFF3366FFu, *(uint*)(element + 84));
        }
    }

    [Fact]
    public void SelectedTextListsTheTextAndFontGroupsAndNoFillet()
    {
        var text = (byte*)StartWith(Module1.ElementTypeText, sizeof(DevSdk.File.Element2dTextA));
        StartTests.Input("command " + Resource.ID_EDIT_SELECT_ALL);
        Assert.Contains("Text", Listed());
        Assert.Contains("Font", Listed());
        Assert.DoesNotContain("Fillet", Listed());
        StartTests.Input("property String Monthly report");
        StartTests.Input("property FontStyle Italic");
        // The string goes to the CStringRef at byte 136 of the element and its copy, and the font
        // style to byte 152.
        Assert.Equal("Monthly report", ATL.CStringRef.ToManaged((ATL.CStringRef*)(text + 136)));
        Assert.Equal("Monthly report", ATL.CStringRef.ToManaged((ATL.CStringRef*)(Rubber() + 136)));
        Assert.Equal((int)Gdiplus.FontStyle.FontStyleItalic, *(int*)(Rubber() + 152));
    }

    [Fact]
    public void TheModeComboListsTheDefaultsWhereAPickChangesTheDefaultsAndNoElement()
    {
        var rect = (byte*)StartWith(Module1.ElementTypeRect, sizeof(DevSdk.File.Element2dRect));
        StartTests.Input("command " + Resource.ID_EDIT_SELECT_ALL);
        Assert.Contains("Object", Listed());
        // Choosing position 0 lists the default values: the "Object" group goes away and "Font"
        // appears, even though a rectangle is selected.
        StartTests.Input("select " + Resource.ID_PROPERTIES_MODE + " 0");
        Assert.DoesNotContain("Object", Listed());
        Assert.Contains("Font", Listed());
        StartTests.Input("property LineWidth 2");
        StartTests.Input("property FontColor FF0000");
        // In this mode the edits change the main frame's values at bytes 44200 and 44180. The
        // rectangle and its copy keep line width 0.
        Assert.Equal(2, *(double*)((byte*)Module1.GetMainFrame() + 44200));
        Assert.Equal(0xFFFF0000u, *(uint*)((byte*)Module1.GetMainFrame() + 44180));
        Assert.Equal(0, *(double*)(rect + 16));
        Assert.Equal(0, *(double*)(Rubber() + 16));
        // Position 1 brings back the selected element's own groups.
        StartTests.Input("select " + Resource.ID_PROPERTIES_MODE + " 1");
        Assert.Contains("Object", Listed());
    }

    [Fact]
    public void ANonNumericFilletRadiusSetsZeroAndACornerItsOwnFlag()
    {
        var rect = (byte*)StartWith(Module1.ElementTypeRect, sizeof(DevSdk.File.Element2dRect));
        *(double*)(rect + 112) = 5;
        StartTests.Input("command " + Resource.ID_EDIT_SELECT_ALL);
        // "abc" is not a number, so the radius of 5 becomes 0.
        StartTests.Input("property FilletRadius abc");
        StartTests.Input("property Corner3 Yes");
        foreach (byte* element in new[] { rect, Rubber() })
        {
            Assert.Equal(0, *(double*)(element + 112));
            // "Corner3 Yes" sets only the third of the four corner flags, the one at byte 128.
            Assert.Equal(new[] { 0, 0, 1, 0 }, new[] { *(int*)(element + 120), *(int*)(element + 124), *(int*)(element + 128), *(int*)(element + 132) });
        }
    }

    [Fact]
    public void AnImageGetsNoLineOrFillGroups()
    {
        // An image element lists an "Image" group but no "Line" or "Fill" group.
        StartWith(Module1.ElementTypeUimg, sizeof(DevSdk.File.Element2dUimg));
        StartTests.Input("command " + Resource.ID_EDIT_SELECT_ALL);
        Assert.Contains("Image", Listed());
        Assert.DoesNotContain("Line", Listed());
        Assert.DoesNotContain("Fill", Listed());
    }

    [Fact]
    public void TheSortButtonListsThePropertiesByNameAndThenInTheirGroupsAgain()
    {
        StartWith(Module1.ElementTypeRect, sizeof(DevSdk.File.Element2dRect));
        StartTests.Input("command " + Resource.ID_EDIT_SELECT_ALL);
        var grouped = new List<string>(Listed());
        StartTests.Input("click " + Resource.ID_SORTPROPERTIES);
        // Sorted, the list has no group headings such as "Line", is in ordinal order and has four
        // fewer entries.
        Assert.DoesNotContain("Line", Listed());
        Assert.Equal(Listed().OrderBy(name => name, System.StringComparer.Ordinal), Listed());
        Assert.Equal(grouped.Count - 4, Listed().Count);
        StartTests.Input("click " + Resource.ID_SORTPROPERTIES);
        // A second click restores exactly the grouped list as it was, in the same order.
        Assert.Equal(grouped, Listed());
    }
}
