// The properties pane: its message map, the tables its combos read, the groups it lists for the
// selected elements or the designer's defaults, the element kinds the groups are chosen by, and the
// property classes' vtables and the routines that take an edited value to the defaults or to each
// selected data unit's element and rubber copy.
using System;
using System.Globalization;
using ATL;
using DevSdk.File;

internal unsafe partial class Module1
{
    // Properties pane.
    internal static AFX_MSGMAP* propertiesWndMap;

    /// <summary>
    /// Unlike the dialog maps, this one chains to no base map; a raw entry routes WM_COMMAND with
    /// notification code 1 for ID_PROPERTIES_MODE to ResetPropertyList, and the expand and
    /// properties commands each pair a handler with an update handler.
    /// </summary>
    internal unsafe static AFX_MSGMAP* GetPropertiesWndThisMessageMap() => propertiesWndMap != null ? propertiesWndMap : propertiesWndMap = MakeMessageMap(null,
        Message(WM_SETFOCUS, AfxSig.vW, (delegate*<CPropertiesWnd*, CWnd*, void>)&OnPropertiesWndSetFocus),
        Message(WM_SETTINGCHANGE, AfxSig.vws, (delegate*<CPropertiesWnd*, uint, char*, void>)&OnPropertiesWndSettingChange),
        new AFX_MSGMAP_ENTRY { nMessage = WM_COMMAND, nCode = 1, nID = Resource.ID_PROPERTIES_MODE, nLastID = Resource.ID_PROPERTIES_MODE, nSig = (int)AfxSig.vv, pfn = (delegate*<CPropertiesWnd*, void>)&ResetPropertyList },
        Command(Resource.ID_EXPAND_ALL, (delegate*<CPropertiesWnd*, void>)&OnExpandAllProperties),
        UpdateCommand(Resource.ID_EXPAND_ALL, (delegate*<CPropertiesWnd*, CCmdUI*, void>)&OnUpdateExpandAllProperties),
        Command(Resource.ID_SORTPROPERTIES, (delegate*<CPropertiesWnd*, void>)&OnSortProperties),
        Command(Resource.ID_PROPERTIES1, (delegate*<CPropertiesWnd*, void>)&OnProperties1),
        UpdateCommand(Resource.ID_PROPERTIES1, (delegate*<CPropertiesWnd*, CCmdUI*, void>)&OnUpdateProperties1),
        Command(Resource.ID_PROPERTIES2, (delegate*<CPropertiesWnd*, void>)&OnProperties2),
        UpdateCommand(Resource.ID_PROPERTIES2, (delegate*<CPropertiesWnd*, CCmdUI*, void>)&OnUpdateProperties2));
    /// <summary>
    /// Only forwards to RefreshPropertyList.
    /// </summary>
    internal unsafe static void ResetPropertyList(CPropertiesWnd* propertiesWnd) => RefreshPropertyList(propertiesWnd);
    /// <summary>select_object_not means the pane shows the defaults, so a selection change needs no reset.</summary>
    internal unsafe static enumProperty GetPropertiesWndMode(CPropertiesWnd* propertiesWnd) => GetPropertyMode(propertiesWnd);

    /// <summary>SetPropListFont: the grid and the mode combo take the system font.</summary>
    internal unsafe static void SetPropertyListFont(CPropertiesWnd* propertiesWnd)
    {
        // The grid and the mode combo get the same call, a null font with the flag 1.
        SetWndFont((CWnd*)&propertiesWnd->m_wndPropList, null, 1);
        SetWndFont((CWnd*)&propertiesWnd->m_wndObjectCombo, null, 1);
    }

    // The combos' items, in the order of the pane's tables (+816, +840, +864, +888) and of the values
    // the Apply routines store for an index.
    internal static readonly double[] fontSizes = { 8, 9, 10, 11, 12, 14, 16, 18, 20, 24, 28, 36, 48, 72 };
    /// <summary>
    /// Ordered from 1 down to 0 in steps of 0.25; a combo index picks the entry, so index 1 stands
    /// for 0.75.
    /// </summary>
    internal static readonly double[] alphas = { 1, 0.75, 0.5, 0.25, 0 };
    /// <summary>
    /// Eight widths; the list shows them through Number, so 0.25 appears as "0.25".
    /// </summary>
    internal static readonly double[] lineWidths = { 0.1, 0.25, 0.5, 1, 1.5, 2, 3, 5 };
    /// <summary>
    /// InitPropertiesWnd casts each index to Gdiplus.FontStyle, so the order follows that enum: 0
    /// Regular, 1 Bold, 2 Italic, 3 BoldItalic.
    /// </summary>
    internal static readonly string[] fontStyles = { "Regular", "Bold", "Italic", "BoldItalic" };
    /// <summary>
    /// Index 0 stands for a nonzero flag and index 1 for zero, as the fillet corner and fixed rate
    /// rows use it.
    /// </summary>
    internal static readonly string[] yesNo = { "Yes", "No" };
    /// <summary>
    /// Indexed by the element's fillet mode int through Option, so 0 shows None and 2 shows Cut.
    /// </summary>
    internal static readonly string[] filletModes = { "None", "Round", "Cut" };
    internal static readonly string[] alignments = { "Near", "Center", "Far" };
    /// <summary>
    /// The line type, hatch pattern, cap and font name rows always show the first entry of their
    /// table, since their group code reads no current value.
    /// </summary>
    internal static readonly string[] lineTypes = { "Solid", "Dash", "Dot", "DashDot", "DashDotDot" };
    internal static readonly string[] lineCaps = { "Flat", "Square", "Round", "Triangle" };
    internal static readonly string[] hatchPatterns = { "Horizontal", "Vertical", "ForwardDiagonal", "BackwardDiagonal", "Cross", "DiagonalCross" };
    internal static readonly string[] fontNames = { "Arial", "Courier New", "Times New Roman" };

    /// <summary>
    /// Invariant culture keeps a dot as the separator whatever the user's locale, so 0.5 is always
    /// "0.5" and matches the combo strings built the same way.
    /// </summary>
    internal static string Number(double value) => value.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// The uint cast sends negative indexes past the bound as well; an index outside the table
    /// falls back to its digits, so Option(filletModes, 4) gives "4" and -1 gives "-1".
    /// </summary>
    internal static string Option(string[] options, int index) => (uint)index < (uint)options.Length ? options[index] : index.ToString();

    internal static void FillTable(std.DoubleVector* table, double[] values)
    {
        // The vector's first-element pointer is at byte 12 and its end at byte 16; capacity is
        // reserved before writing through the first pointer, and the end is then set to first +
        // length, so 14 font sizes end 14 doubles after the start and any earlier content is
        // replaced.
        ReserveCapacity(table, (uint)values.Length);
        for (int i = 0; i < values.Length; i++)
        {
            (*(double**)((byte*)table + 12))[i] = values[i];
        }
        *(double**)((byte*)table + 16) = *(double**)((byte*)table + 12) + values.Length;
    }

    /// <summary>
    /// After the pane is created: its tables, its mode combo (Defaults, Selection; the selection
    /// shown) and the designer's first defaults in the main frame.
    /// </summary>
    internal static void InitPropertiesWnd(CMainFrame* frame)
    {
        // The three numeric tables are filled from the same arrays the combo rows list through
        // Number, so a combo index and a table entry agree.
        CPropertiesWnd* propertiesWnd = &frame->m_wndProperties;
        FillTable(&propertiesWnd->m_fontSizes, fontSizes);
        FillTable(&propertiesWnd->m_alphas, alphas);
        FillTable(&propertiesWnd->m_lineWidths, lineWidths);
        // Entries are built one by one at the end pointer (byte 16), which is moved 8 bytes after
        // each, so the capacity reserved here has to cover all four styles.
        ReserveVectorCapacity(&propertiesWnd->m_fontStyles, (uint)fontStyles.Length);
        for (int i = 0; i < fontStyles.Length; i++)
        {
            // A temporary CString carries each name into ConstructValueEntry and is destroyed at
            // the end of the pass.
            CStringRef name = default;
            CStringRef.Set(&name, fontStyles[i]);
            // The style value is the loop index, so the fontStyles order decides which style each
            // name gets.
            var style = (Gdiplus.FontStyle)i;
            ConstructValueEntry(*(std.ValueEntry**)((byte*)&propertiesWnd->m_fontStyles + 16), &style, &name);
            *(int*)((byte*)&propertiesWnd->m_fontStyles + 16) += 8;
            DestroyCString(&name);
        }
        // Defaults is added first and Selection second, so combo index 0 is defaults mode and
        // index 1, chosen below, starts the pane in selection mode.
        foreach (string mode in new[] { "Defaults", "Selection" })
        {
            fixed (char* text = mode)
            {
                // 323 is CB_ADDSTRING.
                SendMessageW(propertiesWnd->m_wndObjectCombo.m_hWnd, 323, 0, (int)text);
            }
        }
        // 334 is CB_SETCURSEL.
        SendMessageW(propertiesWnd->m_wndObjectCombo.m_hWnd, 334, 1, 0);
        *(double*)((byte*)frame + 44168) = 10;
        *(double*)((byte*)frame + 44192) = 1;
        *(double*)((byte*)frame + 44200) = 0.5;
        *(double*)((byte*)frame + 44224) = 1;
        // The designer's first defaults sit at fixed main-frame offsets that Shown reads in
        // defaults mode: font size 10 at 44168, line alpha 1 at 44192, line width 0.5 at 44200,
        // hatch alpha 1 at 44224; the font, line and fore colours at 44180, 44184 and 44212 start
        // as 0, the back colour at 44216 as 0xFFFFFF.
        SetColorRgb((Gdiplus.Color*)((byte*)frame + 44180), 0);
        SetColorRgb((Gdiplus.Color*)((byte*)frame + 44184), 0);
        SetColorRgb((Gdiplus.Color*)((byte*)frame + 44212), 0);
        SetColorRgb((Gdiplus.Color*)((byte*)frame + 44216), 0xFFFFFF);
    }

    /// <summary>
    /// Select all: the data units are made anew, one for each of the report's elements (the element
    /// at +0, a rubber copy at +4), and the pane lists them.
    /// </summary>
    internal static void SelectAllElements(KReportDoc* doc)
    {
        // The old units go through ClearDataUnits and the list is emptied before any new unit is
        // built.
        ClearDataUnits(doc);
        ClearDragList(&doc->vecDataExUnit);
        uint count = GetElementCount(&doc->@base.elements);
        // Capacity for every element is reserved first, because units are appended through
        // _Mylast++ with no growth check.
        ReserveDragListCapacity(&doc->vecDataExUnit, count);
        for (uint i = 0; i < count; i++)
        {
            // A unit is an stDrag-sized block used as two pointer slots: the report's own element
            // in slot 0 and its copy in slot 1, the pair every Apply routine receives.
            var unit = (Element2dA**)@new((uint)sizeof(stDrag));
            unit[0] = *GetElementAt(&doc->@base.elements, i);
            unit[1] = CopyElement(unit[0]);
            *doc->vecDataExUnit._Mylast++ = (stDrag*)unit;
        }
        // The pane is rebuilt even for an empty report, where count is 0 and the selection stays
        // empty.
        ResetPropertiesWnd(GetMainFrame());
    }

    // The groups: each lists its properties with the first selected element's values, or in
    // defaults mode with the designer's defaults at the main frame's offsets.

    internal static byte* Shown(int frameOffset, int elementOffset) => IsDefaultsSelected(GetPropertiesWnd()) ? (byte*)GetMainFrame() + frameOffset : *(byte**)*GetDragAt(&GetCurrentReportDoc()->vecDataExUnit, 0) + elementOffset;

    /// <summary>
    /// Allocates size bytes, the derived class's size, constructs the base grid property with name,
    /// value and options, then writes vtable over the first pointer-sized field, so the class's
    /// slots replace whatever the base constructor stored there.
    /// </summary>
    internal static CMFCPropertyGridProperty* AddProperty(CPropertiesWnd* propertiesWnd, int size, void** vtable, string name, string value, params string[] options)
    {
        var property = (CMFCPropertyGridProperty*)@new((uint)size);
        ConstructGridProperty(property, name, value, options);
        *(void***)property = vtable;
        AddGridProperty(&propertiesWnd->m_wndPropList, property);
        return property;
    }

    internal static void AddColorProperty(CPropertiesWnd* propertiesWnd, void** vtable, string name, byte* color)
    {
        var property = (CMFCPropertyGridColorProperty*)@new((uint)sizeof(PropertyGridColorPropertyBase));
        // Only the low 24 bits of the stored colour reach the grid, so the top byte is dropped
        // (0xFF123456 becomes 0x123456) before SwapRedBlue is applied.
        ConstructGridColorProperty(property, name, SwapRedBlue(*(int*)color & 0xFFFFFF));
        *(void***)property = vtable;
        // The grid receives the base part of the colour property, after its vtable has been
        // replaced.
        AddGridProperty(&propertiesWnd->m_wndPropList, &property->@base);
    }

    /// <summary>AddObjectGroup runs before any group; the others each add one group of properties.</summary>
    internal unsafe static void AddObjectGroup(CPropertiesWnd* propertiesWnd)
    {
        // Reads a CSimpleString at element byte 40 and copies its characters into a managed string
        // for the row.
        AddGridGroup(&propertiesWnd->m_wndPropList, "Object");
        AddProperty(propertiesWnd, sizeof(PropertyGridPropertyObjectName), objectNameVtable, "Name", new string(CStringGetString((CSimpleString*)Shown(0, 40))));
    }

    internal unsafe static void AddLineGroup(CPropertiesWnd* propertiesWnd)
    {
        AddGridGroup(&propertiesWnd->m_wndPropList, "Line");
        // Each combo row lists its table converted by Number, so the current value text matches an
        // option when it is one of the table's numbers; LineWidth shows the default at 44200 or
        // the element's double at byte 16.
        AddProperty(propertiesWnd, sizeof(PropertyGridPropertyLineWidth), lineWidthVtable, "LineWidth", Number(*(double*)Shown(44200, 16)), Array.ConvertAll(lineWidths, Number));
        AddProperty(propertiesWnd, sizeof(PropertyGridPropertyLineAlpha), lineAlphaVtable, "LineAlpha", Number(*(double*)Shown(44192, 32)), Array.ConvertAll(alphas, Number));
        // The line colour comes from defaults offset 44184 or element byte 24; the line alpha
        // above from 44192 or byte 32.
        AddColorProperty(propertiesWnd, lineColorVtable, "LineColor", Shown(44184, 24));
        AddProperty(propertiesWnd, sizeof(PropertyGridPropertyLineType), lineTypeVtable, "LineType", lineTypes[0], lineTypes);
    }

    internal unsafe static void AddFillGroup(CPropertiesWnd* propertiesWnd)
    {
        AddGridGroup(&propertiesWnd->m_wndPropList, "Fill");
        // Fore and back colours come from defaults 44212 and 44216 or element bytes 84 and 88; the
        // hatch alpha double follows at 44224 or byte 96.
        AddColorProperty(propertiesWnd, rectForeColorVtable, "ForeColor", Shown(44212, 84));
        AddColorProperty(propertiesWnd, rectBackColorVtable, "BackColor", Shown(44216, 88));
        AddProperty(propertiesWnd, sizeof(PropertyGridPropertyHatchPattern), hatchPatternVtable, "HatchPattern", hatchPatterns[0], hatchPatterns);
        AddProperty(propertiesWnd, sizeof(PropertyGridPropertyHatchAlpha), hatchAlphaVtable, "HatchAlpha", Number(*(double*)Shown(44224, 96)), Array.ConvertAll(alphas, Number));
    }

    /// <summary>The text's own group: its string and its two alignments.</summary>
    internal unsafe static void AddTextGroup(CPropertiesWnd* propertiesWnd)
    {
        AddGridGroup(&propertiesWnd->m_wndPropList, "Text");
        // The same string at byte 136 that the text box command edits.
        AddProperty(propertiesWnd, sizeof(PropertyGridPropertyText), textVtable, "String", new string(CStringGetString((CSimpleString*)Shown(0, 136))));
        AddProperty(propertiesWnd, sizeof(PropertyGridPropertyAlign), alignVtable, "Align", alignments[0], alignments);
        AddProperty(propertiesWnd, sizeof(PropertyGridPropertyLineAlign), lineAlignVtable, "LineAlign", alignments[0], alignments);
    }

    internal unsafe static void AddFontGroup(CPropertiesWnd* propertiesWnd)
    {
        AddGridGroup(&propertiesWnd->m_wndPropList, "Font");
        AddProperty(propertiesWnd, sizeof(PropertyGridPropertyFontNameText), fontNameTextVtable, "FontName", fontNames[0], fontNames);
        // Font size and style are read from defaults 44168 and 44176 or element bytes 144 and 152;
        // the style int goes through Option, so 3 shows BoldItalic and 9 shows "9".
        AddProperty(propertiesWnd, sizeof(PropertyGridPropertyFontSize), fontSizeVtable, "FontSize", Number(*(double*)Shown(44168, 144)), Array.ConvertAll(fontSizes, Number));
        AddProperty(propertiesWnd, sizeof(PropertyGridPropertyFontStyle), fontStyleVtable, "FontStyle", Option(fontStyles, *(int*)Shown(44176, 152)), fontStyles);
        AddColorProperty(propertiesWnd, fontColorVtable, "FontColor", Shown(44180, 156));
    }

    internal unsafe static void AddBarcodeGroup(CPropertiesWnd* propertiesWnd)
    {
        AddGridGroup(&propertiesWnd->m_wndPropList, "Barcode");
        AddProperty(propertiesWnd, sizeof(PropertyGridPropertyFontNameBarcode), fontNameBarcodeVtable, "BarcodeFont", fontNames[0], fontNames);
    }

    internal unsafe static void AddLineEndsGroup(CPropertiesWnd* propertiesWnd)
    {
        AddGridGroup(&propertiesWnd->m_wndPropList, "LineEnds");
        AddProperty(propertiesWnd, sizeof(PropertyGridPropertyLineCapStart), lineCapStartVtable, "CapStart", lineCaps[0], lineCaps);
        AddProperty(propertiesWnd, sizeof(PropertyGridPropertyLineCapEnd), lineCapEndVtable, "CapEnd", lineCaps[0], lineCaps);
    }

    /// <summary>The fillet: its mode, its radius (a spin property) and the four corners (+228 says which).</summary>
    internal unsafe static void AddFilletGroup(CPropertiesWnd* propertiesWnd)
    {
        AddGridGroup(&propertiesWnd->m_wndPropList, "Fillet");
        // The fillet rows read only element offsets: the mode int at 104, the radius double at 112
        // and four corner ints from 120.
        AddProperty(propertiesWnd, sizeof(PropertyGridPropertyFilletMode), filletModeVtable, "FilletMode", Option(filletModes, *(int*)Shown(0, 104)), filletModes);
        // The radius is kept as a double at byte 232 of its property as well as shown as text.
        CMFCPropertyGridProperty* radius = AddProperty(propertiesWnd, sizeof(PropertyGridPropertyFilletRad), filletRadVtable, "FilletRadius", Number(*(double*)Shown(0, 112)));
        *(double*)((byte*)radius + 232) = *(double*)Shown(0, 112);
        // A spin control is allocated for the radius and the two are linked both ways: the spin's
        // byte 136 points back at the property and the property's m_pWndSpin at the spin.
        var spin = (PropertyGridPropertyBaseSpin.SpinControl*)@new((uint)sizeof(PropertyGridPropertyBaseSpin.SpinControl));
        *(CMFCPropertyGridProperty**)((byte*)spin + 136) = radius;
        radius->m_pWndSpin = (CSpinButtonCtrl*)spin;
        for (int corner = 0; corner < 4; corner++)
        {
            // Corner n reads the int at 120 + 4n, so Corner3 (n = 2) reads byte 128; a nonzero
            // flag shows Yes, zero shows No.
            CMFCPropertyGridProperty* fillet = AddProperty(propertiesWnd, sizeof(PropertyGridPropertyFillet), filletVtable, "Corner" + (corner + 1), yesNo[*(int*)Shown(0, 120 + corner * 4) != 0 ? 0 : 1], yesNo);
            *(int*)((byte*)fillet + 228) = corner;
        }
    }

    internal unsafe static void AddImageGroup(CPropertiesWnd* propertiesWnd)
    {
        AddGridGroup(&propertiesWnd->m_wndPropList, "Image");
        // Image alpha is the double at byte 160; fixed rate is the int at byte 152, nonzero
        // showing Yes.
        AddProperty(propertiesWnd, sizeof(PropertyGridPropertyImageAlpha), imageAlphaVtable, "ImageAlpha", Number(*(double*)Shown(0, 160)), Array.ConvertAll(alphas, Number));
        AddProperty(propertiesWnd, sizeof(PropertyGridPropertyFixedRate), fixedRateVtable, "FixedRate", yesNo[*(int*)Shown(0, 152) != 0 ? 0 : 1], yesNo);
    }

    /// <summary>A user image is an image: the same group.</summary>
    internal unsafe static void AddUserImageGroup(CPropertiesWnd* propertiesWnd) => AddImageGroup(propertiesWnd);

    // The SDK's other kinds (8 to 14): no property class edits them, so their groups list nothing.
    internal unsafe static void AddType8Group(CPropertiesWnd* propertiesWnd)
    {
    }

    internal unsafe static void AddType9Group(CPropertiesWnd* propertiesWnd)
    {
    }

    internal unsafe static void AddType10Group(CPropertiesWnd* propertiesWnd)
    {
    }

    internal unsafe static void AddType11Group(CPropertiesWnd* propertiesWnd)
    {
    }

    internal unsafe static void AddType12Group(CPropertiesWnd* propertiesWnd)
    {
    }

    internal unsafe static void AddType13Group(CPropertiesWnd* propertiesWnd)
    {
    }

    internal unsafe static void AddType14Group(CPropertiesWnd* propertiesWnd)
    {
    }

    /// <summary>
    /// How many selected data units hold an element of the type (or one derived from it).
    /// ShowSelectedElementProperties lists a group when every unit is of its kind.
    /// </summary>
    internal static int CountSelected(int type)
    {
        // Walks every data unit of the current report and tests the element in its first slot with
        // IsKindOf; an empty selection gives 0.
        std.DragVector* units = &GetCurrentReportDoc()->vecDataExUnit;
        int count = 0;
        for (uint i = 0; i < GetDragVectorSize(units); i++)
        {
            // Three units holding two texts and a line make CountSelectedTexts return 2, not the
            // unit count 3, so the Text group is not listed.
            count += IsKindOf(*(Element2dA**)*GetDragAt(units, i), type) ? 1 : 0;
        }
        return count;
    }

    // The kinds ShowSelectedElementProperties matches against the number of data units.
    // CountSelectedTextsAsFlag and CountSelectedImagesAsFlag are used as flags: texts get no
    // fillet, images neither line nor fill; CountSelectedImages less CountSelectedUserImages are
    // the plain images; CountSelectedSelRects's result is unused.
    internal unsafe static int CountSelectedLines() => CountSelected(ElementTypeLine);
    internal unsafe static int CountSelectedTexts() => CountSelected(ElementTypeText);
    internal unsafe static int CountSelectedBarcodes() => CountSelected(ElementTypeBarcode);
    internal unsafe static int CountSelectedRects() => CountSelected(ElementTypeRect);
    /// <summary>
    /// Returns the same count as CountSelectedTexts; only the name differs, as with the two image
    /// counters.
    /// </summary>
    internal unsafe static int CountSelectedTextsAsFlag() => CountSelected(ElementTypeText);
    internal unsafe static int CountSelectedImagesAsFlag() => CountSelected(ElementTypeImage);
    internal unsafe static int CountSelectedSelRects() => CountSelected(ElementTypeSelRect);
    internal unsafe static int CountSelectedImages() => CountSelected(ElementTypeImage);
    internal unsafe static int CountSelectedUserImages() => CountSelected(ElementTypeUimg);
    internal unsafe static int CountSelectedType8() => CountSelected(8);
    internal unsafe static int CountSelectedType9() => CountSelected(9);
    internal unsafe static int CountSelectedType10() => CountSelected(10);
    internal unsafe static int CountSelectedType11() => CountSelected(11);
    internal unsafe static int CountSelectedType12() => CountSelected(12);
    internal unsafe static int CountSelectedType13() => CountSelected(13);
    internal unsafe static int CountSelectedType14() => CountSelected(14);

    // Taking a value to the defaults or to the selection.

    /// <summary>
    /// In defaults mode the property's SetDefault gets the value (its combo or edited text);
    /// otherwise its Apply gets it for each data unit's element and rubber copy.
    /// </summary>
    internal static void ApplyToSelection(void* property, void* value)
    {
        // Defaults mode changes nothing in the report and records no undo; only the property's
        // SetDefault sees the value.
        if (IsDefaultsSelected(GetPropertiesWnd()))
        {
            ((delegate*<void*, void*, void>)Virtual(property, Vt.SetDefault))(property, value);
            return;
        }
        // One undo unit covers the whole change and is recorded before any unit is touched, even
        // when the selection is empty or the property's Apply ignores the value.
        RecordUndo(GetCurrentReportDoc()->pUndoHandle, &GetCurrentReportDoc()->@base);
        std.DragVector* units = &GetCurrentReportDoc()->vecDataExUnit;
        // Every unit receives the same value pointer, and the Apply gets both the element and its
        // rubber copy.
        for (uint i = 0; i < GetDragVectorSize(units); i++)
        {
            void** unit = (void**)*GetDragAt(units, i);
            ((delegate*<void*, void*, void*, void*, void>)Virtual(property, Vt.Apply))(property, unit[0], unit[1], value);
        }
    }

    /// <summary>A colour property's click: the colour picked (+228) goes the same way.</summary>
    internal static int OnClickColorValue(CMFCPropertyGridColorProperty* property, tagPOINT* point)
    {
        // The same two paths as ApplyToSelection, but the colour goes by value as an int rather
        // than by pointer.
        if (IsDefaultsSelected(GetPropertiesWnd()))
        {
            ((delegate*<void*, int, void>)Virtual(property, Vt.SetDefault))(property, property->m_Color);
            return 1;
        }
        RecordUndo(GetCurrentReportDoc()->pUndoHandle, &GetCurrentReportDoc()->@base);
        std.DragVector* units = &GetCurrentReportDoc()->vecDataExUnit;
        for (uint i = 0; i < GetDragVectorSize(units); i++)
        {
            void** unit = (void**)*GetDragAt(units, i);
            ((delegate*<void*, void*, void*, int, void>)Virtual(property, Vt.Apply))(property, unit[0], unit[1], property->m_Color);
        }
        // Returns 1 on both paths.
        return 1;
    }

    /// <summary>
    /// The value passed is the property's combo window itself; each SetDefault or Apply reads the
    /// selection from it.
    /// </summary>
    internal static void ApplyCombo(void* property) => ApplyToSelection(property, ((CMFCPropertyGridProperty*)property)->m_pWndCombo);

    /// <summary>The in-place edit's text, while the edit is still open, as a CString.</summary>
    internal static void ApplyEditText(void* property)
    {
        // The text lives in a local CString destroyed once every unit has been applied, so no
        // Apply can keep the pointer past its call.
        CStringRef text = default;
        GetWndText(((CMFCPropertyGridProperty*)property)->m_pWndInPlace, &text);
        ApplyToSelection(property, &text);
        DestroyCString(&text);
    }

    /// <summary>The properties that have no Apply change no element.</summary>
    internal static void IgnoreElementValue(void* property, void* ptr, void* rubber, void* value)
    {
    }

    // Property classes: end-edit and combo-select handlers.
    internal unsafe static void ApplyPropertyBaseEditText(PropertyGridPropertyBase* property) => ApplyEditText(property);
    /// <summary>
    /// Every combo-selection handler here funnels into ApplyCombo and every end-edit handler into
    /// ApplyEditText; they differ only in the pointer type they accept.
    /// </summary>
    internal unsafe static void ApplyAlignComboSelection(PropertyGridPropertyAlignBase* property) => ApplyCombo(property);
    internal unsafe static void ApplyAlphaComboSelection(PropertyGridPropertyAlphaBase* property) => ApplyCombo(property);
    internal unsafe static void ApplyImageComboSelection(PropertyGridPropertyImageBase* property) => ApplyCombo(property);
    internal unsafe static void ApplyHatchComboSelection(PropertyGridPropertyHatchBase* property) => ApplyCombo(property);
    internal unsafe static void ApplyLineTypeComboSelection(PropertyGridPropertyLineTypeBase* property) => ApplyCombo(property);
    internal unsafe static void ApplyHatchPatternComboSelection(PropertyGridPropertyHatchPatternBase* property) => ApplyCombo(property);
    internal unsafe static void ApplyFontNameTextComboSelection(PropertyGridPropertyFontNameTextBase* property) => ApplyCombo(property);
    internal unsafe static void ApplyFontNameBarcodeComboSelection(PropertyGridPropertyFontNameBarcodeBase* property) => ApplyCombo(property);
    internal unsafe static void ApplyLineCapStartComboSelection(PropertyGridPropertyLineCapStartBase* property) => ApplyCombo(property);
    internal unsafe static void ApplyLineCapEndComboSelection(PropertyGridPropertyLineCapEndBase* property) => ApplyCombo(property);
    internal unsafe static void ApplyObjectNameEditText(PropertyGridPropertyObjectNameBase* property) => ApplyEditText(property);
    internal unsafe static void ApplyPropertyBaseValue(PropertyGridPropertyBase* pThis) => ApplyEditText(pThis);
    internal unsafe static void ApplyTextPropertyValue(PropertyGridPropertyTextBase* pThis) => ApplyEditText(pThis);
    /// <summary>
    /// Spin-edit properties also pass their value as edit text, so the number arrives as a string.
    /// </summary>
    internal unsafe static void ApplySpinEditValueA(SpinEditPropertyA* pThis) => ApplyEditText(pThis);
    internal unsafe static void ApplySpinEditValueB(SpinEditPropertyB* pThis) => ApplyEditText(pThis);
    internal unsafe static void ApplySpinEditValueC(SpinEditPropertyC* pThis) => ApplyEditText(pThis);
    internal unsafe static void ApplySpinEditValueD(SpinEditPropertyD* pThis) => ApplyEditText(pThis);
    internal unsafe static void ApplySpinEditValueE(SpinEditPropertyE* pThis) => ApplyEditText(pThis);
    internal unsafe static void ApplyComboValueA(ComboPropertyA* pThis) => ApplyCombo(pThis);
    internal unsafe static void ApplyComboValueB(ComboPropertyB* pThis) => ApplyCombo(pThis);
    internal unsafe static void ApplyComboValueC(ComboPropertyC* pThis) => ApplyCombo(pThis);
    internal unsafe static void ApplyComboValueD(ComboPropertyD* pThis) => ApplyCombo(pThis);
    internal unsafe static void ApplyComboValueE(ComboPropertyE* pThis) => ApplyCombo(pThis);
    internal unsafe static void ApplyComboValueF(ComboPropertyF* pThis) => ApplyCombo(pThis);
    internal unsafe static void ApplyEditValueA(EditPropertyA* pThis) => ApplyEditText(pThis);
    internal unsafe static void ApplyEditValueB(EditPropertyB* pThis) => ApplyEditText(pThis);
    internal unsafe static void ApplyEditValueC(EditPropertyC* pThis) => ApplyEditText(pThis);
    internal unsafe static void ApplyEditValueD(EditPropertyD* pThis) => ApplyEditText(pThis);

    // Spin properties' destructors: the spin control they own (+188) goes first.
    internal static void* SpinAt(void* property) => *(void**)((byte*)property + 188);
    /// <summary>
    /// The spin pointer at byte 188 is released and its block freed before the base destructor
    /// runs, while the property's memory still holds that pointer; the A to E variants repeat this
    /// with their own routines.
    /// </summary>
    internal unsafe static void DestroyPropertyBaseSpin(PropertyGridPropertyBaseSpin* property) { ReleaseAutoSpin((PropertyGridPropertyBaseSpin.SpinControl*)SpinAt(property)); delete(SpinAt(property)); DisposePropertyBase((PropertyGridPropertyBase*)property); }
    internal unsafe static void DestroySpinPropertyA(SpinPropertyA* pThis) { ReleaseAutoSpinA((SpinPropertyA.SpinControl*)SpinAt(pThis)); delete(SpinAt(pThis)); DestroySpinEditA((SpinEditPropertyA*)pThis); }
    internal unsafe static void DestroySpinPropertyB(SpinPropertyB* pThis) { ReleaseAutoSpinB((SpinPropertyB.SpinControl*)SpinAt(pThis)); delete(SpinAt(pThis)); DestroySpinEditB((SpinEditPropertyB*)pThis); }
    internal unsafe static void DestroySpinPropertyC(SpinPropertyC* pThis) { ReleaseAutoSpinC((SpinPropertyC.SpinControl*)SpinAt(pThis)); delete(SpinAt(pThis)); DestroySpinEditC((SpinEditPropertyC*)pThis); }
    internal unsafe static void DestroySpinPropertyD(SpinPropertyD* pThis) { ReleaseAutoSpinD((SpinPropertyD.SpinControl*)SpinAt(pThis)); delete(SpinAt(pThis)); DestroySpinEditD((SpinEditPropertyD*)pThis); }
    internal unsafe static void DestroySpinPropertyE(SpinPropertyE* pThis) { ReleaseAutoSpinE((SpinPropertyE.SpinControl*)SpinAt(pThis)); delete(SpinAt(pThis)); DestroySpinEditE((SpinEditPropertyE*)pThis); }

    // The listed property classes' vtables: destructor, OnSelectCombo, OnClickValue, OnEndEdit,
    // SetDefault, Apply.
    internal static readonly void* ignoreElementValue = (delegate*<void*, void*, void*, void*, void>)&IgnoreElementValue;
    /// <summary>
    /// One click routine shared by all four colour vtables; it sends m_Color down the defaults or
    /// selection path.
    /// </summary>
    internal static readonly void* onClickColorValue = (delegate*<CMFCPropertyGridColorProperty*, tagPOINT*, int>)&OnClickColorValue;
    /// <summary>
    /// The object name row edits in place: no combo slot, its own click and end-edit hooks, and
    /// ApplyObjectName taking the edited CString.
    /// </summary>
    internal static readonly void** objectNameVtable = PropertyVtable((delegate*<PropertyGridPropertyObjectName*, void>)&DisposeObjectNameProperty, null, (delegate*<PropertyGridPropertyObjectNameBase*, tagPOINT*, int>)&OnEditObjectName, (delegate*<PropertyGridPropertyObjectNameBase*, int>)&OnEndEditObjectName, null, (delegate*<PropertyGridPropertyObjectName*, Element2dA*, Element2dA*, CStringRef*, void>)&ApplyObjectName);
    /// <summary>
    /// Its Apply is ApplyText, the routine the text box command also calls with a null property.
    /// </summary>
    internal static readonly void** textVtable = PropertyVtable((delegate*<PropertyGridPropertyText*, void>)&DisposeTextProperty, null, (delegate*<PropertyGridPropertyTextBase*, tagPOINT*, int>)&HitTestPropertyGrid, (delegate*<PropertyGridPropertyTextBase*, int>)&CommitPropertyGridEdit, null, (delegate*<PropertyGridPropertyText*, Element2dTextA*, Element2dTextA*, CStringRef*, void>)&ApplyText);
    internal static readonly void** filletRadVtable = PropertyVtable((delegate*<PropertyGridPropertyFilletRad*, void>)&DisposeFilletRadProperty, null, (delegate*<PropertyGridPropertyBase*, tagPOINT*, int>)&OnEditPropertyBase, (delegate*<PropertyGridPropertyBase*, int>)&OnEndEditPropertyBase, null, (delegate*<PropertyGridPropertyFilletRad*, Element2dRect*, Element2dRect*, CStringRef*, void>)&ApplyFilletRadius);
    /// <summary>
    /// Colour classes leave the combo and end-edit slots empty; their SetDefault and Apply take the
    /// colour int from OnClickColorValue.
    /// </summary>
    internal static readonly void** lineColorVtable = PropertyVtable((delegate*<PropertyGridColorPropertyElement2dLine*, void>)&DisposeLineColorProperty, null, onClickColorValue, null, (delegate*<PropertyGridColorPropertyElement2dLine*, int, void>)&SetDefaultLineColor, (delegate*<PropertyGridColorPropertyElement2dLine*, Element2dA*, Element2dA*, int, void>)&ApplyLineColor);
    internal static readonly void** rectForeColorVtable = PropertyVtable((delegate*<PropertyGridColorPropertyElement2dRectF*, void>)&DisposeRectForeColorProperty, null, onClickColorValue, null, (delegate*<PropertyGridColorPropertyElement2dRectF*, int, void>)&SetDefaultRectForeColor, (delegate*<PropertyGridColorPropertyElement2dRectF*, Element2dRect*, Element2dRect*, int, void>)&ApplyRectForeColor);
    internal static readonly void** rectBackColorVtable = PropertyVtable((delegate*<PropertyGridColorPropertyElement2dRectB*, void>)&DisposeRectBackColorProperty, null, onClickColorValue, null, (delegate*<PropertyGridColorPropertyElement2dRectB*, int, void>)&SetDefaultRectBackColor, (delegate*<PropertyGridColorPropertyElement2dRectB*, Element2dRect*, Element2dRect*, int, void>)&ApplyRectBackColor);
    internal static readonly void** fontColorVtable = PropertyVtable((delegate*<PropertyGridColorPropertyFont*, void>)&DisposeFontColorProperty, null, onClickColorValue, null, (delegate*<PropertyGridColorPropertyFont*, int, void>)&SetDefaultFontColor, (delegate*<PropertyGridColorPropertyFont*, Element2dTextA*, Element2dTextA*, int, void>)&ApplyFontColor);
    /// <summary>
    /// Combo classes pair a select handler with a SetDefault and an Apply that take the combo;
    /// select handlers are shared across families, line width using the alpha one and font size the
    /// align one, while the Apply slot decides what changes.
    /// </summary>
    internal static readonly void** lineWidthVtable = PropertyVtable((delegate*<PropertyGridPropertyLineWidth*, void>)&DisposeLineWidthProperty, (delegate*<PropertyGridPropertyAlphaBase*, void>)&OnSelectAlphaCombo, null, null, (delegate*<PropertyGridPropertyLineWidth*, CComboBoxDummy*, void>)&SetDefaultLineWidth, (delegate*<PropertyGridPropertyLineWidth*, Element2dA*, Element2dA*, CComboBoxDummy*, void>)&ApplyLineWidth);
    internal static readonly void** lineAlphaVtable = PropertyVtable((delegate*<PropertyGridPropertyLineAlpha*, void>)&DisposeLineAlphaProperty, (delegate*<PropertyGridPropertyAlphaBase*, void>)&OnSelectAlphaCombo, null, null, (delegate*<PropertyGridPropertyLineAlpha*, CComboBoxDummy*, void>)&SetDefaultLineAlpha, (delegate*<PropertyGridPropertyLineAlpha*, Element2dA*, Element2dA*, CComboBoxDummy*, void>)&ApplyLineAlpha);
    internal static readonly void** hatchAlphaVtable = PropertyVtable((delegate*<PropertyGridPropertyHatchAlpha*, void>)&DisposeHatchAlphaProperty, (delegate*<PropertyGridPropertyHatchBase*, void>)&OnSelectHatchCombo, null, null, (delegate*<PropertyGridPropertyHatchAlpha*, CComboBoxDummy*, void>)&SetDefaultHatchAlpha, (delegate*<PropertyGridPropertyHatchAlpha*, Element2dRect*, Element2dRect*, CComboBoxDummy*, void>)&ApplyHatchAlpha);
    /// <summary>
    /// The fillet mode and corner classes hold ApplyHatchCombo in their SetDefault slot, as the
    /// image classes below hold ApplyImageCombo; that is what defaults mode reaches for them.
    /// </summary>
    internal static readonly void** filletModeVtable = PropertyVtable((delegate*<PropertyGridPropertyFilletMode*, void>)&DisposeFilletModeProperty, (delegate*<PropertyGridPropertyHatchBase*, void>)&OnSelectHatchCombo, null, null, (delegate*<PropertyGridPropertyHatchBase*, CComboBoxDummy*, void>)&ApplyHatchCombo, (delegate*<PropertyGridPropertyFilletMode*, Element2dRect*, Element2dRect*, CComboBoxDummy*, void>)&ApplyFilletMode);
    internal static readonly void** filletVtable = PropertyVtable((delegate*<PropertyGridPropertyFillet*, void>)&DisposeFilletProperty, (delegate*<PropertyGridPropertyHatchBase*, void>)&OnSelectHatchCombo, null, null, (delegate*<PropertyGridPropertyHatchBase*, CComboBoxDummy*, void>)&ApplyHatchCombo, (delegate*<PropertyGridPropertyFillet*, Element2dRect*, Element2dRect*, CComboBoxDummy*, void>)&ApplyFillet);
    internal static readonly void** fontSizeVtable = PropertyVtable((delegate*<PropertyGridPropertyFontSize*, void>)&DisposeFontSizeProperty, (delegate*<PropertyGridPropertyAlignBase*, void>)&OnSelectAlignCombo, null, null, (delegate*<PropertyGridPropertyFontSize*, CComboBoxDummy*, void>)&SetDefaultFontSize, (delegate*<PropertyGridPropertyFontSize*, Element2dTextA*, Element2dTextA*, CComboBoxDummy*, void>)&ApplyFontSize);
    internal static readonly void** fontStyleVtable = PropertyVtable((delegate*<PropertyGridPropertyFontStyle*, void>)&DisposeFontStyleProperty, (delegate*<PropertyGridPropertyAlignBase*, void>)&OnSelectAlignCombo, null, null, (delegate*<PropertyGridPropertyFontStyle*, CComboBoxDummy*, void>)&SetDefaultFontStyle, (delegate*<PropertyGridPropertyFontStyle*, Element2dTextA*, Element2dTextA*, CComboBoxDummy*, void>)&ApplyFontStyle);
    internal static readonly void** imageAlphaVtable = PropertyVtable((delegate*<PropertyGridPropertyImageAlpha*, void>)&DisposeImageAlphaProperty, (delegate*<PropertyGridPropertyImageBase*, void>)&OnSelectImageCombo, null, null, (delegate*<PropertyGridPropertyImageBase*, CComboBoxDummy*, void>)&ApplyImageCombo, (delegate*<PropertyGridPropertyImageAlpha*, Element2dImage*, Element2dImage*, CComboBoxDummy*, void>)&ApplyImageAlpha);
    internal static readonly void** fixedRateVtable = PropertyVtable((delegate*<PropertyGridPropertyFixedRate*, void>)&DisposeFixedRateProperty, (delegate*<PropertyGridPropertyImageBase*, void>)&OnSelectImageCombo, null, null, (delegate*<PropertyGridPropertyImageBase*, CComboBoxDummy*, void>)&ApplyImageCombo, (delegate*<PropertyGridPropertyFixedRate*, Element2dImage*, Element2dImage*, CComboBoxDummy*, void>)&ApplyFixedRate);
    /// <summary>
    /// From here on the Apply slot is ignoreElementValue, so in selection mode these rows alter no
    /// element, though ApplyToSelection still records an undo unit first.
    /// </summary>
    internal static readonly void** alignVtable = PropertyVtable((delegate*<PropertyGridPropertyAlign*, void>)&DisposeAlignProperty, (delegate*<PropertyGridPropertyAlignBase*, void>)&OnSelectAlignCombo, null, null, (delegate*<PropertyGridPropertyAlignBase*, CComboBoxDummy*, void>)&ApplyAlignCombo, ignoreElementValue);
    internal static readonly void** lineAlignVtable = PropertyVtable((delegate*<PropertyGridPropertyLineAlign*, void>)&DisposeLineAlignProperty, (delegate*<PropertyGridPropertyAlignBase*, void>)&OnSelectAlignCombo, null, null, (delegate*<PropertyGridPropertyAlignBase*, CComboBoxDummy*, void>)&ApplyAlignCombo, ignoreElementValue);
    internal static readonly void** lineTypeVtable = PropertyVtable((delegate*<PropertyGridPropertyLineType*, void>)&DisposeLineTypeProperty, (delegate*<PropertyGridPropertyLineTypeBase*, void>)&OnSelectLineTypeCombo, null, null, (delegate*<PropertyGridPropertyLineTypeBase*, DevSdk.Ct.ComboBoxLineType*, void>)&ApplyLineTypeCombo, ignoreElementValue);
    internal static readonly void** hatchPatternVtable = PropertyVtable((delegate*<PropertyGridPropertyHatchPattern*, void>)&DisposeHatchPatternProperty, (delegate*<PropertyGridPropertyHatchPatternBase*, void>)&OnSelectHatchPatternCombo, null, null, (delegate*<PropertyGridPropertyHatchPatternBase*, DevSdk.Ct.ComboBoxHatch*, void>)&ApplyHatchPatternCombo, ignoreElementValue);
    internal static readonly void** fontNameTextVtable = PropertyVtable((delegate*<PropertyGridPropertyFontNameText*, void>)&DisposeFontNameTextProperty, (delegate*<PropertyGridPropertyFontNameTextBase*, void>)&OnSelectFontNameTextCombo, null, null, (delegate*<PropertyGridPropertyFontNameTextBase*, DevSdk.Ct.ComboBoxFontName*, void>)&ApplyFontNameTextCombo, ignoreElementValue);
    internal static readonly void** fontNameBarcodeVtable = PropertyVtable((delegate*<PropertyGridPropertyFontNameBarcode*, void>)&DisposeFontNameBarcodeProperty, (delegate*<PropertyGridPropertyFontNameBarcodeBase*, void>)&OnSelectFontNameBarcodeCombo, null, null, (delegate*<PropertyGridPropertyFontNameBarcodeBase*, DevSdk.Ct.ComboBoxFontName*, void>)&ApplyFontNameBarcodeCombo, ignoreElementValue);
    internal static readonly void** lineCapStartVtable = PropertyVtable((delegate*<PropertyGridPropertyLineCapStart*, void>)&DisposeLineCapStartProperty, (delegate*<PropertyGridPropertyLineCapStartBase*, void>)&OnSelectLineCapStartCombo, null, null, (delegate*<PropertyGridPropertyLineCapStartBase*, ComboBoxLineCapStart*, void>)&ApplyLineCapStartCombo, ignoreElementValue);
    internal static readonly void** lineCapEndVtable = PropertyVtable((delegate*<PropertyGridPropertyLineCapEnd*, void>)&DisposeLineCapEndProperty, (delegate*<PropertyGridPropertyLineCapEndBase*, void>)&OnSelectLineCapEndCombo, null, null, (delegate*<PropertyGridPropertyLineCapEndBase*, ComboBoxLineCapEnd*, void>)&ApplyLineCapEndCombo, ignoreElementValue);

    /// <summary>
    /// Process-wide flags shared through statics; like any static bool they start false.
    /// </summary>
    internal static bool bSpinButtonClicked;
    internal static bool InPlaceEditActive;
    internal static int* HideInAutoHideMode = (int*)Module1.@new(4U);
}
