// Part of the MFC stand-in: the property grid (CMFCPropertyGridCtrl, CMFCPropertyGridProperty,
// CMFCPropertyGridColorProperty) and the pane and toolbar bases of the properties pane.
// A grid is a window of the Win32 table whose items are the names it lists, groups and properties
// in their order; the stand-in keeps each property's name, value text and combo options beside its
// bytes. Listing a property or changing its value is a screen line `property <name> "<value>"`,
// listing a group `group <name>`, emptying the list `clear <id>`. The input line
// `property <name> <value>` picks the combo item, edits the text or clicks the colour (RRGGBB) of
// the listed property with that name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

/// <summary>A CWnd (m_hWnd at +32), then the alphabetic mode flag at +84.</summary>
[StructLayout(LayoutKind.Explicit, Size = 512)]
internal unsafe struct CMFCPropertyGridCtrl
{
    [FieldOffset(32)] internal HWND__* m_hWnd;
    [FieldOffset(84)] internal int m_bAlphabeticMode;
}

/// <summary>
/// Vtable at +0, value (a VARIANT) at +4, the in-place edit at +180, combo at +184 and spin
/// control at +188; a derived property's own slots start at +228.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)]
internal unsafe struct CMFCPropertyGridProperty
{
    [FieldOffset(4)] internal COleVariant m_varValue;
    [FieldOffset(180)] internal CWnd* m_pWndInPlace;
    [FieldOffset(184)] internal CComboBox* m_pWndCombo;
    [FieldOffset(188)] internal CSpinButtonCtrl* m_pWndSpin;
}

/// <summary>The colour (a COLORREF) and the original colour at +228 and +232, the popup at +248.</summary>
[StructLayout(LayoutKind.Explicit, Size = 252)]
internal unsafe struct CMFCPropertyGridColorProperty
{
    [FieldOffset(0)] internal CMFCPropertyGridProperty @base;
    [FieldOffset(228)] internal int m_Color;
    [FieldOffset(232)] internal int m_ColorOrig;
}

/// <summary>What the stand-in keeps of a property: its grid's window, name, value text (null for a group), options.</summary>
internal sealed class GridProperty
{
    internal int Grid, Order;
    internal string Name, Value;
    internal string[] Options;
    internal bool Color;
}

internal unsafe partial class Module1
{
    internal static readonly Dictionary<int, GridProperty> gridProperties = new Dictionary<int, GridProperty>();
    internal static int gridOrder;

    /// <summary>A property class's vtable: its destructor and the grid's virtual functions it overrides.</summary>
    internal static void** PropertyVtable(void* destructor, void* onSelectCombo, void* onClickValue, void* onEndEdit, void* setDefault, void* apply)
    {
        void** vtable = MakeVtable();
        vtable[(int)Vt.Destructor] = destructor;
        vtable[(int)Vt.OnSelectCombo] = onSelectCombo;
        vtable[(int)Vt.OnClickValue] = onClickValue;
        vtable[(int)Vt.OnEndEdit] = onEndEdit;
        vtable[(int)Vt.SetDefault] = setDefault;
        vtable[(int)Vt.Apply] = apply;
        return vtable;
    }

    internal static readonly void** gridGroupVtable = PropertyVtable((delegate*<CMFCPropertyGridProperty*, void>)&DestroyCMFCPropertyGridProperty, null, null, null, null, null);

    /// <summary>CMFCPropertyGridProperty(name, value): a combo when it has options.</summary>
    internal static void ConstructGridProperty(CMFCPropertyGridProperty* property, string name, string value, params string[] options) =>
        gridProperties[(int)property] = new GridProperty { Name = name, Value = value, Options = options };

    /// <summary>CMFCPropertyGridColorProperty(name, color): the colour a COLORREF, shown as RRGGBB.</summary>
    internal static void ConstructGridColorProperty(CMFCPropertyGridColorProperty* property, string name, int color)
    {
        ConstructGridProperty(&property->@base, name, SwapRedBlue(color).ToString("X6"));
        gridProperties[(int)property].Color = true;
        property->m_Color = property->m_ColorOrig = color;
    }

    /// <summary>CMFCPropertyGridCtrl::AddProperty: the grid lists the property (or group) and owns it.</summary>
    internal static void AddGridProperty(CMFCPropertyGridCtrl* grid, CMFCPropertyGridProperty* property)
    {
        GridProperty shown = gridProperties[(int)property];
        shown.Grid = (int)grid->m_hWnd;
        shown.Order = gridOrder++;
        ListGridProperty(grid, shown);
    }

    /// <summary>In alphabetic mode a group is not listed and a property goes in at its name's place; else each goes last.</summary>
    internal static void ListGridProperty(CMFCPropertyGridCtrl* grid, GridProperty shown)
    {
        List<string> items = FindWindow(grid->m_hWnd).Items;
        if (grid->m_bAlphabeticMode != 0 && shown.Value == null)
        {
            return;
        }
        items.Insert(grid->m_bAlphabeticMode != 0 ? items.Count(name => string.CompareOrdinal(name, shown.Name) <= 0) : items.Count, shown.Name);
        Screen(shown.Value == null ? "group " + shown.Name : "property " + shown.Name + " \"" + shown.Value + "\"");
    }

    /// <summary>The grid's list emptied: its items go and the screen shows `clear &lt;id&gt;`.</summary>
    internal static void ClearGridList(CMFCPropertyGridCtrl* grid)
    {
        Win32Window window = FindWindow(grid->m_hWnd);
        if (window != null)
        {
            window.Items.Clear();
            Screen("clear " + window.Id);
        }
    }

    /// <summary>A group: a property of the name alone, its items the properties listed after it.</summary>
    internal static void AddGridGroup(CMFCPropertyGridCtrl* grid, string name)
    {
        var group = (CMFCPropertyGridProperty*)@new((uint)sizeof(CMFCPropertyGridProperty));
        *(void***)group = gridGroupVtable;
        ConstructGridProperty(group, name, null);
        AddGridProperty(grid, group);
    }

    /// <summary>COLORREF (0xBBGGRR) to RRGGBB and back.</summary>
    internal static int SwapRedBlue(int color) => color << 16 & 0xFF0000 | color & 0xFF00 | color >> 16 & 0xFF;

    internal static void SetGridValue(CMFCPropertyGridProperty* property, string value)
    {
        GridProperty shown = gridProperties[(int)property];
        shown.Value = value;
        Screen("property " + shown.Name + " \"" + value + "\"");
    }

    /// <summary>CWnd::GetWindowText(CString&amp;).</summary>
    internal static void GetWndText(CWnd* wnd, ATL.CStringRef* text) => ATL.CStringRef.Set(text, FindWindow(GetSafeHwnd(wnd)).Text);

    /// <summary>
    /// The input line `property &lt;name&gt; &lt;value&gt;`: a combo gets the item of that text and
    /// OnSelectCombo; a colour property gets the colour RRGGBB and OnClickValue; any other property
    /// is edited: OnClickValue opens its edit, the value is typed in and OnEndEdit closes it.
    /// </summary>
    internal static void PropertyInput(string[] words)
    {
        string value = words.Length > 2 ? words[2] : "";
        int found = gridProperties.FirstOrDefault(entry => entry.Value.Value != null && entry.Value.Grid != 0 && entry.Value.Name == words.ElementAtOrDefault(1)).Key;
        if (found == 0)
        {
            Screen("no property " + words.ElementAtOrDefault(1));
            return;
        }
        var property = (CMFCPropertyGridProperty*)found;
        GridProperty shown = gridProperties[found];
        int index = Array.IndexOf(shown.Options, value);
        if (shown.Color ? !int.TryParse(value, NumberStyles.HexNumber, null, out index) : shown.Options.Length > 0 && index < 0)
        {
            Screen("no item " + value);
            return;
        }
        if (shown.Color)
        {
            ((CMFCPropertyGridColorProperty*)property)->m_Color = SwapRedBlue(index);
            SetGridValue(property, value.ToUpperInvariant());
            ((delegate*<void*, tagPOINT*, int>)Virtual(property, Vt.OnClickValue))(property, null);
        }
        else if (shown.Options.Length > 0)
        {
            property->m_pWndCombo = (CComboBox*)@new((uint)sizeof(CComboBox));
            Win32Window combo = FindWindow(CreateWindowStandIn(property->m_pWndCombo, (HWND__*)shown.Grid, 0, "combobox", ""));
            combo.Items.AddRange(shown.Options);
            combo.Selection = index;
            ((delegate*<void*, void>)Virtual(property, Vt.OnSelectCombo))(property);
            DestroyCComboBox(property->m_pWndCombo);
            delete(property->m_pWndCombo);
            property->m_pWndCombo = null;
        }
        else
        {
            tagPOINT point = default;
            ((delegate*<void*, tagPOINT*, int>)Virtual(property, Vt.OnClickValue))(property, &point);
            FindWindow(GetSafeHwnd(property->m_pWndInPlace)).Text = value;
            ((delegate*<void*, int>)Virtual(property, Vt.OnEndEdit))(property);
        }
    }

    // The pane and toolbar bases of the properties pane.

    /// <summary>CDockablePane::OnSetFocus: the stand-in's pane base has nothing to do; the pane hands the focus on itself.</summary>
    internal static void CDockablePaneOnSetFocus(CDockablePane* pane, CWnd* pOldWnd)
    {
    }

    /// <summary>CDockablePane::OnSettingChange: the stand-in's panes keep no system metrics.</summary>
    internal static void CDockablePaneOnSettingChange(CDockablePane* pane, uint uFlags, char* lpszSection)
    {
    }

    /// <summary>~CMFCToolBar: its window goes.</summary>
    internal static void DestroyCMFCToolBar(CMFCToolBar* toolBar) => DestroyWindow(GetSafeHwnd((CWnd*)toolBar));

    /// <summary>~CComboBox: its window goes.</summary>
    internal static void DestroyCComboBox(CComboBox* combo) => DestroyWindow(GetSafeHwnd((CWnd*)combo));

    // The grid control.

    /// <summary>Nonzero while the grid is in alphabetic mode.</summary>
    internal static int IsGridAlphabeticMode(CMFCPropertyGridCtrl* grid) => grid->m_bAlphabeticMode;

    /// <summary>SetAlphabeticMode: the grid lists its properties again, by name or in their groups.</summary>
    internal static void SetGridAlphabeticMode(CMFCPropertyGridCtrl* grid, int bSet)
    {
        grid->m_bAlphabeticMode = bSet;
        ClearGridList(grid);
        foreach (GridProperty shown in gridProperties.Values.Where(entry => entry.Grid == (int)grid->m_hWnd).OrderBy(entry => bSet != 0 ? entry.Name : null, StringComparer.Ordinal).ThenBy(entry => entry.Order).ToList())
        {
            ListGridProperty(grid, shown);
        }
    }

    /// <summary>ExpandAll: the stand-in lists every group expanded already.</summary>
    internal static void ExpandAllGridProperties(CMFCPropertyGridCtrl* grid, int bExpand)
    {
    }

    /// <summary>RemoveAll: each listed property is destroyed through its vtable and freed; the grid lists nothing.</summary>
    internal static void RemoveAllGridProperties(CMFCPropertyGridCtrl* grid)
    {
        foreach (int property in gridProperties.Where(entry => entry.Value.Grid == (int)grid->m_hWnd).Select(entry => entry.Key).ToList())
        {
            ((delegate*<void*, void>)Virtual((void*)property, Vt.Destructor))((void*)property);
            delete((void*)property);
        }
        ClearGridList(grid);
    }

    // The grid property's own functions: OnEdit (OnClickValue), OnEndEdit, OnSelectCombo, destructors.

    /// <summary>The in-place edit opens with the value's text; a spin control, if the property has one, follows it as its buddy.</summary>
    internal static int GridPropertyOnClickValue(CMFCPropertyGridProperty* property, tagPOINT* point)
    {
        GridProperty shown = gridProperties[(int)property];
        property->m_pWndInPlace = (CWnd*)@new((uint)sizeof(CEdit));
        CreateWindowStandIn(property->m_pWndInPlace, (HWND__*)shown.Grid, 0, "edit", shown.Value);
        if (property->m_pWndSpin != null)
        {
            CreateWindowStandIn(property->m_pWndSpin, (HWND__*)shown.Grid, 0, "spin", "");
        }
        return 1;
    }

    /// <summary>The edit's text becomes the value; the edit and its spin control go.</summary>
    internal static int GridPropertyOnEndEdit(CMFCPropertyGridProperty* property)
    {
        SetGridValue(property, FindWindow(GetSafeHwnd(property->m_pWndInPlace)).Text);
        DestroyWindow(GetSafeHwnd((CWnd*)property->m_pWndSpin));
        DestroyWindow(GetSafeHwnd(property->m_pWndInPlace));
        delete(property->m_pWndInPlace);
        property->m_pWndInPlace = null;
        return 1;
    }

    /// <summary>The combo's selected item becomes the value.</summary>
    internal static void GridPropertyOnSelectCombo(CMFCPropertyGridProperty* property)
    {
        Win32Window combo = FindWindow(GetSafeHwnd((CWnd*)property->m_pWndCombo));
        SetGridValue(property, combo.Items[combo.Selection]);
    }

    internal static void DestroyCMFCPropertyGridProperty(CMFCPropertyGridProperty* property) => gridProperties.Remove((int)property);

    internal static void DestroyCMFCPropertyGridColorProperty(CMFCPropertyGridColorProperty* property) => DestroyCMFCPropertyGridProperty(&property->@base);

    internal static int CMFCPropertyGridProperty_OnClickValue(CMFCPropertyGridProperty* property, tagPOINT* point) => GridPropertyOnClickValue(property, point);

    internal static int CMFCPropertyGridProperty_OnEndEdit(CMFCPropertyGridProperty* property) => GridPropertyOnEndEdit(property);

    internal static void CMFCPropertyGridProperty_OnSelectCombo(CMFCPropertyGridProperty* property) => GridPropertyOnSelectCombo(property);

    internal static void DestroyPropertyGridProperty(CMFCPropertyGridProperty* property) => DestroyCMFCPropertyGridProperty(property);
}
