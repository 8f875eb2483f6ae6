/*
 * Builds the object settings dialog and its tab pages for one element, then reads the element into
 * them and writes it back. NewDlgObjectConf allocates the dialog and each page that the element's
 * kind calls for, and keeps the page pointers in a vector with reserved room. OnInitObjectConf
 * adds the pages to the tab control and calls each page's ShowElement slot. OnObjectConfOK records
 * undo, then calls each page's Apply slot, and DestroyDlgObjectConf tears the pages and the dialog
 * down. Pages and elements are read at fixed byte offsets, and these must match the DDX bindings
 * in the pages' exchange functions.
 */
using System;
using System.Globalization;
using System.Linq;
using DevSdk.Ct;
using DevSdk.File;

// The object settings dialog: its construction with the pages the element's kind has, their
// vtables and message maps, the command that opens it for the first data unit's element, what
// each page shows of the element and what OK writes back.
internal unsafe partial class Module1
{
    /// <summary>
    /// A page's vtable. ShowElement puts the element's values in the controls after the page is
    /// made; Apply (page, element, tab) takes them back into the element, 0 when the page refuses.
    /// </summary>
    internal static void** ObjectPageVtable(void* map, void* init, void* exchange, void* show, void* apply, void* destroy)
    {
        // Every page shares PreTranslateMessageTab as its message pre-translation slot. Only the
        // map, init and exchange slots differ per page at this stage.
        void** vtable = MakeVtable(map, null, (delegate*<DlgConfigTab*, tagMSG*, int>)&PreTranslateMessageTab, init, exchange);
        // These three slots are written after MakeVtable returns, so they replace whatever it put
        // there. A null show or apply makes OnInitObjectConf or OnObjectConfOK skip that page.
        vtable[(int)Vt.ShowElement] = show;
        vtable[(int)Vt.Apply] = apply;
        vtable[(int)Vt.Destructor] = destroy;
        return vtable;
    }

    internal static readonly void** objectConfVtable = MakeVtable((delegate*<CDlgObjectConf*, AFX_MSGMAP*>)&GetMessageMapObject, null, null, (delegate*<CDlgObjectConf*, int>)&OnInitObjectConf, (delegate*<CDlgObjectConf*, CDataExchange*, void>)&DoDataExchangeObject);
    internal static readonly void** filletSampleVtable = MakeVtable((delegate*<CFilletRectSample*, AFX_MSGMAP*>)&GetFilletRectSampleMessageMap);
    /// <summary>
    /// The name page's ShowElement is LoadNameFromElement. It copies the element's name into the
    /// page string and then pushes it to the edit control with UpdateData(0).
    /// </summary>
    internal static readonly void** namePageVtable = ObjectPageVtable((delegate*<CDlgObjectConfName*, AFX_MSGMAP*>)&GetNameMessageMap, (delegate*<CDlgObjectConfName*, int>)&OnInitNameDialog, (delegate*<CDlgObjectConfName*, CDataExchange*, void>)&DoNameDataExchange, (delegate*<CDlgObjectConfName*, Element2dA*, void>)&LoadNameFromElement, (delegate*<CDlgObjectConfName*, Element2dA*, AutoTabCtrl*, int>)&ApplyNamePage, (delegate*<CDlgObjectConfName*, void>)&DestroyNamePage);
    internal static readonly void** linePageVtable = ObjectPageVtable((delegate*<CDlgObjectConfLine*, AFX_MSGMAP*>)&GetLineMessageMap, (delegate*<CDlgObjectConfLine*, int>)&OnInitLineDialog, (delegate*<CDlgObjectConfLine*, CDataExchange*, void>)&DoLineDataExchange, (delegate*<CDlgObjectConfLine*, Element2dA*, void>)&ShowLinePage, (delegate*<CDlgObjectConfLine*, Element2dA*, AutoTabCtrl*, int>)&ApplyLinePage, (delegate*<CDlgObjectConfLine*, void>)&DestroyLinePage);
    internal static readonly void** drawPageVtable = ObjectPageVtable((delegate*<CDlgObjectConfDraw*, AFX_MSGMAP*>)&GetDrawMessageMap, (delegate*<CDlgObjectConfDraw*, int>)&OnInitDrawDialog, (delegate*<CDlgObjectConfDraw*, CDataExchange*, void>)&DoDrawDataExchange, (delegate*<CDlgObjectConfDraw*, Element2dA*, void>)&ShowDrawPage, (delegate*<CDlgObjectConfDraw*, Element2dA*, AutoTabCtrl*, int>)&ApplyDrawPage, (delegate*<CDlgObjectConfDraw*, void>)&DestroyDrawPage);
    /// <summary>
    /// The fillet page has no members of its own to release, so its destructor slot goes straight
    /// to DestroyCDialog.
    /// </summary>
    internal static readonly void** filletPageVtable = ObjectPageVtable((delegate*<CDlgObjectConfFillet*, AFX_MSGMAP*>)&GetFilletMessageMap, (delegate*<CDlgObjectConfFillet*, int>)&OnInitFilletDialog, (delegate*<CDlgObjectConfFillet*, CDataExchange*, void>)&DoFilletDataExchange, (delegate*<CDlgObjectConfFillet*, Element2dA*, void>)&ShowFilletPage, (delegate*<CDlgObjectConfFillet*, Element2dA*, AutoTabCtrl*, int>)&ApplyFilletPage, (delegate*<CDialog*, void>)&DestroyCDialog);
    internal static readonly void** fontPageVtable = ObjectPageVtable((delegate*<CDlgObjectConfFont*, AFX_MSGMAP*>)&GetFontMessageMap, (delegate*<CDlgObjectConfFont*, int>)&OnInitFontDialog, (delegate*<CDlgObjectConfFont*, CDataExchange*, void>)&DoFontDataExchange, (delegate*<CDlgObjectConfFont*, Element2dA*, void>)&ShowFontPage, (delegate*<CDlgObjectConfFont*, Element2dA*, AutoTabCtrl*, int>)&ApplyFontPage, (delegate*<CDlgObjectConfFont*, void>)&DestroyFontPage);
    internal static readonly void** imagePageVtable = ObjectPageVtable((delegate*<CDlgObjectConfImage*, AFX_MSGMAP*>)&GetImageMessageMap, (delegate*<CDlgObjectConfImage*, int>)&OnInitImageDialog, (delegate*<CDlgObjectConfImage*, CDataExchange*, void>)&DoImageDataExchange, (delegate*<CDlgObjectConfImage*, Element2dA*, void>)&ShowImagePage, (delegate*<CDlgObjectConfImage*, Element2dA*, AutoTabCtrl*, int>)&ApplyImagePage, (delegate*<CDlgObjectConfImage*, void>)&DestroyImagePage);
    /// <summary>
    /// The barcode page has neither show nor apply, so it never reads or writes element values. Its
    /// three spins are set up in NewDlgObjectConf.
    /// </summary>
    internal static readonly void** barcodePageVtable = ObjectPageVtable((delegate*<CDlgObjectConfBarcode*, AFX_MSGMAP*>)&GetBarcodeMessageMap, null, (delegate*<CDlgObjectConfBarcode*, CDataExchange*, void>)&DoBarcodeDataExchange, null, null, (delegate*<CDialog*, void>)&DestroyCDialog);

    /// <summary>
    /// Each map stays null until its getter first runs, which builds it once and returns the cached
    /// pointer on later calls.
    /// </summary>
    internal static AFX_MSGMAP* objectConfMap, namePageMap, linePageMap, drawPageMap, filletPageMap, fontPageMap, imagePageMap, barcodePageMap, filletSampleMap;

    /// <summary>
    /// IDOK goes to OnObjectConfOK instead of the base handler, so pages can refuse before the
    /// dialog closes. The last entry routes notification code 1 from control 1017 to
    /// OnObjectTabChange.
    /// </summary>
    internal static AFX_MSGMAP* GetObjectConfThisMessageMap() => objectConfMap != null ? objectConfMap : objectConfMap = MakeMessageMap((delegate*<AFX_MSGMAP*>)&GetDialogBaseMessageMap,
        Command(IDOK, (delegate*<CDlgObjectConf*, void>)&OnObjectConfOK),
        Command(IDHELP, (delegate*<CDlgObjectConf*, void>)&OnHelpObject),
        Message(83, AfxSig.vv, (delegate*<CDlgObjectConf*, void>)&OnHelpInfo), // WM_HELPINFO
        new AFX_MSGMAP_ENTRY { nMessage = WM_COMMAND, nCode = 1, nID = 1017, nLastID = 1017, nSig = (int)AfxSig.vv, pfn = (delegate*<CDlgObjectConf*, void>)&OnObjectTabChange });

    /// <summary>
    /// WM_CHAR on the name page is forwarded to OnKeyDown.
    /// </summary>
    internal static AFX_MSGMAP* GetObjectConfNameThisMessageMap() => namePageMap != null ? namePageMap : namePageMap = MakeMessageMap((delegate*<AFX_MSGMAP*>)&GetDialogBaseMessageMap,
        Message(WM_CHAR, AfxSig.vwww, (delegate*<CDlgObjectConfName*, uint, uint, uint, void>)&OnNameChar));

    /// <summary>
    /// WM_VSCROLL from the line page's spin is passed on to CWndOnVScroll unchanged.
    /// </summary>
    internal static AFX_MSGMAP* GetObjectConfLineThisMessageMap() => linePageMap != null ? linePageMap : linePageMap = MakeMessageMap((delegate*<AFX_MSGMAP*>)&GetDialogBaseMessageMap,
        Message(WM_VSCROLL, AfxSig.vwwx, (delegate*<CDlgObjectConfLine*, uint, uint, CScrollBar*, void>)&OnLineVScroll));

    /// <summary>
    /// The draw, font, image and barcode pages handle nothing themselves; their maps only chain to
    /// the dialog base map.
    /// </summary>
    internal static AFX_MSGMAP* GetObjectConfDrawThisMessageMap() => drawPageMap != null ? drawPageMap : drawPageMap = MakeMessageMap((delegate*<AFX_MSGMAP*>)&GetDialogBaseMessageMap);

    /// <summary>The mode radios 1007 to 1009, the corner checks 1022 to 1025 and the radius edit each refresh the page.</summary>
    internal static AFX_MSGMAP* GetObjectConfFilletThisMessageMap() => filletPageMap != null ? filletPageMap : filletPageMap = MakeMessageMap((delegate*<AFX_MSGMAP*>)&GetDialogBaseMessageMap,
        Command(1007, (delegate*<CDlgObjectConfFillet*, void>)&OnFilletModeNone),
        Command(1008, (delegate*<CDlgObjectConfFillet*, void>)&OnFilletModeRound),
        Command(1009, (delegate*<CDlgObjectConfFillet*, void>)&OnFilletModeCut),
        Command(1022, (delegate*<CDlgObjectConfFillet*, void>)&OnFilletCorner4),
        Command(1023, (delegate*<CDlgObjectConfFillet*, void>)&OnFilletCorner2),
        Command(1024, (delegate*<CDlgObjectConfFillet*, void>)&OnFilletCorner3),
        Command(1025, (delegate*<CDlgObjectConfFillet*, void>)&OnFilletCorner1),
        new AFX_MSGMAP_ENTRY { nMessage = WM_COMMAND, nCode = 0x300, nID = 1026, nLastID = 1026, nSig = (int)AfxSig.vv, pfn = (delegate*<CDlgObjectConfFillet*, void>)&OnFilletRadiusChange });

    internal static AFX_MSGMAP* GetObjectConfFontThisMessageMap() => fontPageMap != null ? fontPageMap : fontPageMap = MakeMessageMap((delegate*<AFX_MSGMAP*>)&GetDialogBaseMessageMap);

    internal static AFX_MSGMAP* GetObjectConfImageThisMessageMap() => imagePageMap != null ? imagePageMap : imagePageMap = MakeMessageMap((delegate*<AFX_MSGMAP*>)&GetDialogBaseMessageMap);

    internal static AFX_MSGMAP* GetObjectConfBarcodeThisMessageMap() => barcodePageMap != null ? barcodePageMap : barcodePageMap = MakeMessageMap((delegate*<AFX_MSGMAP*>)&GetDialogBaseMessageMap);

    /// <summary>The fillet sample is a static control: nothing of its own in its map.</summary>
    internal static AFX_MSGMAP* GetFilletRectSampleThisMessageMap() => filletSampleMap != null ? filletSampleMap : filletSampleMap = MakeMessageMap(null);

    /// <summary>
    /// The dialog for the element with the pages its kind has, as the properties pane groups them:
    /// Name always; Line but for images; Fill for rectangles that are no image, and Fillet when
    /// they are no text either; Font for texts; Image for images; Barcode for barcodes.
    /// </summary>
    internal static CDlgObjectConf* NewDlgObjectConf(Element2dA* element)
    {
        // The dialog is allocated raw and constructed in place, so DestroyDlgObjectConf must both
        // run its destructor and delete the memory.
        var dialog = (CDlgObjectConf*)@new((uint)sizeof(CDlgObjectConf));
        ConstructDialog(dialog, Resource.IDD_OBJECTCONF, objectConfVtable);
        dialog->element = element;
        // AddObjectPage stores pages without growing the vector, so the reservation must cover the
        // most pages one element can get. The seven kinds of page are a safe ceiling, since Line
        // and Image never appear together.
        ReserveCWnd(&dialog->pages, 7);
        // A rectangle-kind element that is no image gets Fill. For example, a text of rectangle
        // kind gets Name, Line, Draw and Font, and no Fillet.
        bool image = IsKindOf(element, ElementTypeImage), fill = IsKindOf(element, ElementTypeRect) && !image;
        AddObjectPage(dialog, Resource.IDD_OBJECTCONF_NAME, sizeof(CDlgObjectConfName), namePageVtable);
        if (!image)
        {
            // Offset 128 is the spin that DoLineDataExchange binds to 1050. ShowLinePage and
            // ApplyLinePage read the width through the same offset.
            InitAutoSpin((AutoSpin*)(AddObjectPage(dialog, Resource.IDD_OBJECTCONF_LINE, sizeof(CDlgObjectConfLine), linePageVtable) + 128));
        }
        if (fill)
        {
            AddObjectPage(dialog, Resource.IDD_OBJECTCONF_DRAW, sizeof(CDlgObjectConfDraw), drawPageVtable);
        }
        if (fill && !IsKindOf(element, ElementTypeText))
        {
            byte* fillet = AddObjectPage(dialog, Resource.IDD_OBJECTCONF_FILLET, sizeof(CDlgObjectConfFillet), filletPageVtable);
            // Offset 464 is the radius spin bound to 1027. Offset 688 is the control bound to
            // 1028, which gets the sample vtable so its own map is used. UpdateFilletControls
            // repaints that control.
            InitAutoSpin((AutoSpin*)(fillet + 464));
            *(void***)(fillet + 688) = filletSampleVtable;
        }
        if (IsKindOf(element, ElementTypeText))
        {
            AddObjectPage(dialog, Resource.IDD_OBJECTCONF_FONT, sizeof(CDlgObjectConfFont), fontPageVtable);
        }
        if (image)
        {
            AddObjectPage(dialog, Resource.IDD_OBJECTCONF_IMAGE, sizeof(CDlgObjectConfImage), imagePageVtable);
        }
        if (IsKindOf(element, ElementTypeBarcode))
        {
            byte* barcode = AddObjectPage(dialog, Resource.IDD_OBJECTCONF_BARCODE, sizeof(CDlgObjectConfBarcode), barcodePageVtable);
            // The barcode spins at 128, 352 and 576 match the DDX_Control bindings for 1048, 1077
            // and 1071.
            InitAutoSpin((AutoSpin*)(barcode + 128));
            InitAutoSpin((AutoSpin*)(barcode + 352));
            InitAutoSpin((AutoSpin*)(barcode + 576));
        }
        return dialog;
    }

    internal static byte* AddObjectPage(CDlgObjectConf* dialog, uint templateId, int size, void** vtable)
    {
        // The page is allocated with the full derived size so that its members at fixed offsets
        // lie inside the block.
        var page = (CWnd*)@new((uint)size);
        ConstructDialog(page, templateId, vtable);
        // Offset 16 of the vector is its last pointer, as in GetCWndSize. UninitializedFillCWnd
        // writes the page at last and returns last plus 4, which becomes the new last, so the size
        // grows by one.
        var last = (CWnd***)((byte*)&dialog->pages + 16);
        *last = UninitializedFillCWnd(&dialog->pages, *last, 1, &page);
        // The page comes back as bytes so callers can reach its member controls by offset.
        return (byte*)page;
    }

    /// <summary>Each page goes into the tab control (its caption has its template's id) and shows the element; the first is shown.</summary>
    internal static int OnInitObjectConf(CDlgObjectConf* dialog)
    {
        // The base init runs before the pages are added, and its result is what this handler
        // returns.
        int result = OnInitDialogObject(dialog);
        for (uint i = 0; i < GetCWndSize(&dialog->pages); i++)
        {
            CWnd* page = *GetCWndAt(&dialog->pages, i);
            // Offset 84 of the page holds the id that AddTabPage receives as both the caption and
            // the page id.
            uint templateId = *(uint*)((byte*)page + 84);
            // ShowElement is called only after AddTabPage for the same page, so it runs after the
            // page is made, as its vtable comment requires.
            AddTabPage(&dialog->m_tabCtrl, templateId, templateId, (CDialog*)page);
            void* show = Virtual(page, Vt.ShowElement);
            if (show != null)
            {
                ((delegate*<CWnd*, Element2dA*, void>)show)(page, dialog->element);
            }
        }
        // Tab 0 is always the Name page, since it is added first for every element.
        SetTabCurSel(&dialog->m_tabCtrl, 0);
        return result;
    }

    /// <summary>
    /// The tab control's window is asked for a value with message 4875, and that index is passed
    /// back to SetTabCurSel.
    /// </summary>
    internal static void OnObjectTabChange(CDlgObjectConf* dialog) => SetTabCurSel(&dialog->m_tabCtrl, SendMessageW(GetSafeHwnd((CWnd*)&dialog->m_tabCtrl), 4875, 0, 0));

    /// <summary>
    /// OK: an undo unit is recorded, then every page in turn writes its values into the element;
    /// one that refuses keeps the dialog up.
    /// </summary>
    internal static void OnObjectConfOK(CDlgObjectConf* dialog)
    {
        // Undo is recorded before any page writes. If a later page refuses, the pages before it
        // have already written into the element.
        RecordUndo(GetCurrentReportDoc()->pUndoHandle, &GetCurrentReportDoc()->@base);
        for (uint i = 0; i < GetCWndSize(&dialog->pages); i++)
        {
            CWnd* page = *GetCWndAt(&dialog->pages, i);
            void* apply = Virtual(page, Vt.Apply);
            // A null apply, as on the barcode page, is skipped. Returning here leaves the dialog
            // open, and pages after the refusing one are not applied.
            if (apply != null && ((delegate*<CWnd*, Element2dA*, AutoTabCtrl*, int>)apply)(page, dialog->element, &dialog->m_tabCtrl) == 0)
            {
                return;
            }
        }
        // Only when every page accepts does the base OK run, and DoModal then returns IDOK to
        // OnObjectSettings.
        DialogOnOK((CDialog*)dialog);
    }

    internal static void DestroyDlgObjectConf(CDlgObjectConf* dialog)
    {
        for (uint i = 0; i < GetCWndSize(&dialog->pages); i++)
        {
            // Each page is destroyed and deleted here because ClearCWndVector's element destroy
            // does nothing and would leave the pages behind.
            CWnd* page = *GetCWndAt(&dialog->pages, i);
            ((delegate*<CWnd*, void>)Virtual(page, Vt.Destructor))(page);
            delete(page);
        }
        // ClearCWndVector frees only the pointer buffer and zeroes the three pointers.
        ClearCWndVector(&dialog->pages);
        // The dialog's own base teardown follows, after every page is gone.
        DestroyCDialog((CDialog*)dialog);
        delete(dialog);
    }

    /// <summary>The object settings command: the dialog for the element of the first data unit, whose rubber copy is made anew after OK; nothing when none is selected.</summary>
    internal static void OnObjectSettings(CMainFrame* frame)
    {
        KReportDoc* doc = GetCurrentReportDoc();
        // With no data units, no dialog is made.
        if (DragCount(&doc->vecDataExUnit) == 0)
        {
            return;
        }
        // The element pointer is the first word of the first data unit.
        CDlgObjectConf* dialog = NewDlgObjectConf(*(Element2dA**)*DragAt(&doc->vecDataExUnit, 0));
        if (DoModal((CDialog*)dialog) == IDOK)
        {
            // The unit is read again after the dialog closes. Slot 0 is the element the pages
            // edited, and slot 1 is its rubber copy.
            var unit = (Element2dA**)*DragAt(&doc->vecDataExUnit, 0);
            // The old rubber copy is dropped before a new one is copied from the edited element,
            // so the copy shows the new values.
            DeleteRubberElement(unit + 1);
            unit[1] = CopyElement(unit[0]);
            CDocumentUpdateAllViews((CDocument*)doc, 0, 0, 0);
            ResetPropertiesWnd(frame);
        }
        // The dialog is torn down whether or not OK was pressed.
        DestroyDlgObjectConf(dialog);
    }

    // The pages' combos list their items with the element's value selected; colours as RRGGBB.

    internal static readonly string[] colors = { "000000", "FFFFFF", "FF0000", "00FF00", "0000FF", "FFFF00" };

    /// <summary>
    /// Only the low 24 bits are kept and printed as six upper-case hex digits, so 0x12345678 gives
    /// "345678".
    /// </summary>
    internal static string ColorText(byte* color) => (*(int*)color & 0xFFFFFF).ToString("X6");

    /// <summary>A page's combo lists the items and selects the value's text, added when it is none of them.</summary>
    internal static void ShowCombo(void* page, int id, string[] items, string value)
    {
        // Items go in unsorted order, with the value last if it was missing, so the selected index
        // follows the list.
        HWND__* combo = GetDlgItem(GetSafeHwnd((CWnd*)page), id);
        SendMessageW(combo, 331, 0, 0); // CB_RESETCONTENT
        // If "7" is not among the items, it is appended at the end and becomes the selection. That
        // keeps IndexOf below from returning -1.
        foreach (string item in items.Contains(value) ? items : items.Append(value))
        {
            fixed (char* text = item)
            {
                SendMessageW(combo, 323, 0, (int)text); // CB_ADDSTRING
            }
        }
        // IndexOf finds the first match, so a value listed twice selects its first copy.
        SendMessageW(combo, 334, (uint)FindWindow(combo).Items.IndexOf(value), 0); // CB_SETCURSEL
    }

    /// <summary>The selected item's text, null when none is selected.</summary>
    internal static string ComboText(void* page, int id)
    {
        Win32Window combo = FindWindow(GetDlgItem(GetSafeHwnd((CWnd*)page), id));
        // A combo with nothing selected yields null, and StoreColor, StoreNumber and ApplyFontPage
        // then leave the element's field untouched.
        return combo.Selection >= 0 ? combo.Items[combo.Selection] : null;
    }

    internal static void StoreColor(void* page, int id, byte* color)
    {
        string text = ComboText(page, id);
        if (text != null)
        {
            // The text is read as hex, so "FF0000" is 0xFF0000. It passes through SwapRedBlue
            // before SetColorRgb stores it.
            SetColorRgb((Gdiplus.Color*)color, (uint)SwapRedBlue(int.Parse(text, NumberStyles.HexNumber)));
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same under any regional setting.
    /// </summary>
    internal static void StoreNumber(void* page, int id, double* value)
    {
        string text = ComboText(page, id);
        if (text != null)
        {
            *value = double.Parse(text, CultureInfo.InvariantCulture);
        }
    }

    // The pages: what each shows of the element and writes back.

    /// <summary>The name goes back with SaveNameToElement, once ValidateNamePage lets it.</summary>
    internal static int ApplyNamePage(CDlgObjectConfName* page, Element2dA* ptr, AutoTabCtrl* tab)
    {
        // ValidateNamePage always returns 1. The 50-character limit is enforced when
        // SaveNameToElement runs UpdateData(1), through DDV_MaxChars.
        if (ValidateNamePage(page, ptr) == 0)
        {
            return 0;
        }
        SaveNameToElement(page, ptr);
        return 1;
    }

    internal static void DestroyNamePage(CDlgObjectConfName* page)
    {
        // The page's name string is released before the base dialog teardown.
        DestroyCString(&page->m_strName);
        DestroyCDialog((CDialog*)page);
    }

    /// <summary>Line width in the spin 1050, colour in 1022, alpha in 1023, the line types in 1021.</summary>
    internal static void ShowLinePage(CDlgObjectConfLine* page, Element2dA* ptr)
    {
        // The element's width is the double at 16, its line colour at 24 and its alpha double at
        // 32. ApplyLinePage writes these same offsets.
        SetSpinValue((AutoSpin*)((byte*)page + 128), *(double*)((byte*)ptr + 16));
        ShowCombo(page, 1022, colors, ColorText((byte*)ptr + 24));
        ShowCombo(page, 1023, Array.ConvertAll(alphas, Number), Number(*(double*)((byte*)ptr + 32)));
        // The element is not read for this combo, so the first line type is always selected, and
        // ApplyLinePage stores nothing from 1021.
        ShowCombo(page, 1021, lineTypes, lineTypes[0]);
    }

    internal static int ApplyLinePage(CDlgObjectConfLine* page, Element2dA* ptr, AutoTabCtrl* tab)
    {
        // ValidateLinePage always returns 1, so this page never refuses.
        if (ValidateLinePage(page, ptr) == 0)
        {
            return 0;
        }
        // ActivateLinePage runs UpdateData(1) before the spin's buddy text is read into its value,
        // and the value is then copied to the element.
        ActivateLinePage(page, ptr, tab);
        ReadSpinBuddyValue((AutoSpin*)((byte*)page + 128));
        *(double*)((byte*)ptr + 16) = ((AutoSpin*)((byte*)page + 128))->value;
        StoreColor(page, 1022, (byte*)ptr + 24);
        StoreNumber(page, 1023, (double*)((byte*)ptr + 32));
        return 1;
    }

    internal static void DestroyLinePage(CDlgObjectConfLine* page)
    {
        // SyncLineColor runs DestroyComboBoxColor on the colour combo at 264. The members are
        // released before the base dialog.
        SyncLineColor((ComboBoxLineColor*)((byte*)page + 264));
        ClearCombo((ComboBoxAlpha*)((byte*)page + 408));
        DestroyCComboBox((CComboBox*)((byte*)page + 544));
        DestroyCDialog((CDialog*)page);
    }

    /// <summary>Fore colour in 1040, back colour in 1032, the hatch patterns in 1022, hatch alpha in 1041.</summary>
    internal static void ShowDrawPage(CDlgObjectConfDraw* page, Element2dA* ptr)
    {
        // Fore and back colours are the element's fields at 84 and 88, and the hatch alpha is the
        // double at 96.
        ShowCombo(page, 1040, colors, ColorText((byte*)ptr + 84));
        ShowCombo(page, 1032, colors, ColorText((byte*)ptr + 88));
        // Like the line types, the hatch combo always selects its first entry, and ApplyDrawPage
        // writes no pattern back.
        ShowCombo(page, 1022, hatchPatterns, hatchPatterns[0]);
        ShowCombo(page, 1041, Array.ConvertAll(alphas, Number), Number(*(double*)((byte*)ptr + 96)));
    }

    internal static int ApplyDrawPage(CDlgObjectConfDraw* page, Element2dA* ptr, AutoTabCtrl* tab)
    {
        // The controls are pulled first, then the two colours and the alpha are stored. The page
        // always accepts.
        ActivateDrawPage(page, ptr, tab);
        StoreColor(page, 1040, (byte*)ptr + 84);
        StoreColor(page, 1032, (byte*)ptr + 88);
        StoreNumber(page, 1041, (double*)((byte*)ptr + 96));
        return 1;
    }

    internal static void DestroyDrawPage(CDlgObjectConfDraw* page)
    {
        // Each colour combo goes through DestroyComboBoxColor, and the alpha combo is cleared
        // before the base dialog.
        SyncHatchFrontColor((ComboBoxHatchFrontColor*)((byte*)page + 124));
        SyncHatchBackColor((ComboBoxHatchBackColor*)((byte*)page + 268));
        DestroyCComboBox((CComboBox*)((byte*)page + 396));
        ClearCombo((ComboBoxAlpha*)((byte*)page + 528));
        DestroyCDialog((CDialog*)page);
    }

    /// <summary>
    /// The fillet mode is the radio index (+792), the radius in the spin 1027, the corners +120 to
    /// +132 in the checks' ints +776 to +788; 1052 and 1054 follow the mode.
    /// </summary>
    internal static void ShowFilletPage(CDlgObjectConfFillet* page, Element2dA* ptr)
    {
        *(int*)((byte*)page + 792) = *(int*)((byte*)ptr + 104);
        // The mode and the 16 bytes of four corner ints are set before UpdateData(0), so that call
        // pushes them into the radios and checks.
        memcpy((byte*)page + 776, (byte*)ptr + 120, 16);
        CWndUpdateData((CWnd*)page, 0);
        SetSpinValue((AutoSpin*)((byte*)page + 464), *(double*)((byte*)ptr + 112));
        // UpdateFilletControls reads the controls back with UpdateData(1) and enables 1052 and
        // 1054 only when the mode index is above 0.
        UpdateFilletControls(page);
    }

    internal static int ApplyFilletPage(CDlgObjectConfFillet* page, Element2dA* ptr, AutoTabCtrl* tab)
    {
        // UpdateData(1) here refreshes the mode at 792 and the corner ints at 776 before they are
        // copied to the element.
        ActivateFilletPage(page, ptr, tab);
        ReadSpinBuddyValue((AutoSpin*)((byte*)page + 464));
        *(int*)((byte*)ptr + 104) = *(int*)((byte*)page + 792);
        *(double*)((byte*)ptr + 112) = ((AutoSpin*)((byte*)page + 464))->value;
        memcpy((byte*)ptr + 120, (byte*)page + 776, 16);
        return 1;
    }

    /// <summary>The font names in 1037, size in 1036, style in 1038, colour in 1060.</summary>
    internal static void ShowFontPage(CDlgObjectConfFont* page, Element2dA* ptr)
    {
        // The font name combo always selects the first font and is not written back.
        ShowCombo(page, 1037, fontNames, fontNames[0]);
        ShowCombo(page, 1036, Array.ConvertAll(fontSizes, Number), Number(*(double*)((byte*)ptr + 144)));
        // The style int at 152 becomes its text through Option, and ApplyFontPage turns the text
        // back into an index with IndexOf.
        ShowCombo(page, 1038, fontStyles, Option(fontStyles, *(int*)((byte*)ptr + 152)));
        ShowCombo(page, 1060, colors, ColorText((byte*)ptr + 156));
    }

    internal static int ApplyFontPage(CDlgObjectConfFont* page, Element2dA* ptr, AutoTabCtrl* tab)
    {
        ActivateFontPage(page, ptr, tab);
        StoreNumber(page, 1036, (double*)((byte*)ptr + 144));
        // Text missing from fontStyles, or null when nothing is selected, gives -1, and the stored
        // style is kept.
        int style = Array.IndexOf(fontStyles, ComboText(page, 1038));
        if (style >= 0)
        {
            *(int*)((byte*)ptr + 152) = style;
        }
        StoreColor(page, 1060, (byte*)ptr + 156);
        return 1;
    }

    internal static void DestroyFontPage(CDlgObjectConfFont* page)
    {
        // The four combos are released at the offsets DoFontDataExchange binds, and the size and
        // colour combos go through their own destroy routines.
        DestroyCComboBox((CComboBox*)((byte*)page + 128));
        SyncFontSize((ComboBoxFontSize*)((byte*)page + 264));
        DestroyCComboBox((CComboBox*)((byte*)page + 380));
        SyncFontColor((ComboBoxFontColor*)((byte*)page + 472));
        DestroyCDialog((CDialog*)page);
    }

    /// <summary>Image alpha in 1055, the fixed rate in the check 1047 (+264).</summary>
    internal static void ShowImagePage(CDlgObjectConfImage* page, Element2dA* ptr)
    {
        // The image alpha is the element's double at 160.
        ShowCombo(page, 1055, Array.ConvertAll(alphas, Number), Number(*(double*)((byte*)ptr + 160)));
        *(int*)((byte*)page + 264) = *(int*)((byte*)ptr + 152);
        // The fixed-rate int is copied into the int DDX_Check binds to 1047 before UpdateData(0),
        // so the check box shows it.
        CWndUpdateData((CWnd*)page, 0);
    }

    internal static int ApplyImagePage(CDlgObjectConfImage* page, Element2dA* ptr, AutoTabCtrl* tab)
    {
        // UpdateData(1) refreshes the check's int before it is copied back to the element's 152.
        ActivateImagePage(page, ptr, tab);
        StoreNumber(page, 1055, (double*)((byte*)ptr + 160));
        *(int*)((byte*)ptr + 152) = *(int*)((byte*)page + 264);
        return 1;
    }

    internal static void DestroyImagePage(CDlgObjectConfImage* page)
    {
        // The alpha combo at 128 is cleared before the base dialog teardown.
        ClearCombo((ComboBoxAlpha*)((byte*)page + 128));
        DestroyCDialog((CDialog*)page);
    }
}
