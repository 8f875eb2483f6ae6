// A plain stand-in for the maker's SDK (DevSdk.*): elements, geometry, the document, view, frame
// and application bases, dialog base, controls and undo. The maker's library is outside code that
// cannot be had; these declarations give its types the 32-bit layout the program reads, and its
// functions the signatures the program calls, with plain working bodies.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace DevSdk.File
{
    /// <summary>
    /// The element base (vtable at +0). Raw slots the program uses: +16 line width (double),
    /// +24 colour (Gdiplus.Color), +32 alpha (double), +40 name (CString).
    /// The stand-in keeps the element's type at +8 and its size in bytes at +12.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 44)]
    internal unsafe struct Element2dA
    {
        [FieldOffset(4)] public int bInitialized;
        [FieldOffset(8)] public int elementType;
        [FieldOffset(12)] public int elementSize;
    }

    /// <summary>
    /// A rectangle element. Raw slots: +84 fore colour and +88 back colour (Gdiplus.Color), +96 hatch
    /// alpha (double), +104 fillet mode (emFilletMode), +112 fillet radius (double), +120, +124,
    /// +128, +132 the four corner flags (int).
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 136)]
    internal unsafe struct Element2dRect
    {
        [FieldOffset(0)] public Element2dA @base;

        /// <summary>The property grid's combo indices 0, 1, 2 are stored as the mode itself.</summary>
        internal enum emFilletMode { }
    }

    /// <summary>
    /// A text element. Raw slots: +136 text (CString), +144 font size (double), +152 font style
    /// (Gdiplus.FontStyle), +156 font colour (Gdiplus.Color).
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 160)]
    internal unsafe struct Element2dTextA
    {
        [FieldOffset(0)] public Element2dA @base;
    }

    /// <summary>An image element. Raw slots: +152 fixed rate flag (int), +160 image alpha (double).</summary>
    [StructLayout(LayoutKind.Explicit, Size = 168)]
    internal unsafe struct Element2dImage
    {
        [FieldOffset(0)] public Element2dA @base;
    }

    /// <summary>An image element of its own kind: the same bytes as Element2dImage at +0.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 168)]
    internal unsafe struct Element2dUimg
    {
        [FieldOffset(0)] public Element2dImage @base;
    }

    /// <summary>The view's selection rectangle (the view keeps a pointer at +104): a rectangle element.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 136)]
    internal unsafe struct Element2dSelRect
    {
        [FieldOffset(0)] public Element2dA @base;
    }

    /// <summary>The view's element settings (the view keeps a pointer at +88).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal unsafe struct Element2dSetting
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct stRubberbandSettings { }
        [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct stTruckSettings { }
    }
}

namespace DevSdk.Ge
{
    /// <summary>One double: AssignDouble and AlmostEqual read it at +0.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal unsafe struct CoordinateValue { }
    /// <summary>Two doubles: vectors of them step 16 bytes.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal unsafe struct Point2d { }
    /// <summary>Three doubles: vectors of them step 24 bytes.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct Point3d { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal unsafe struct Vector2d { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal unsafe struct Vector3d { }
}

namespace DevSdk.Tp
{
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct TpFace { }
}

namespace DevSdk.Ds
{
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct DsObjectA { }
}

namespace DevSdk.Mfc
{
    // Each class below is its MFC base's bytes at +0 (the @base field), then its own.

    [StructLayout(LayoutKind.Explicit)]
    internal unsafe struct WinApp
    {
        [FieldOffset(0)] public CWinAppEx @base;
    }

    [StructLayout(LayoutKind.Explicit)]
    internal unsafe struct ChildFrame
    {
        [FieldOffset(0)] public CMDIChildWndEx @base;
    }

    /// <summary>The stand-in keeps the document's elements in a vector at +84.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 108)]
    internal unsafe struct MFCDocumentCommon
    {
        [FieldOffset(0)] public CDocument @base;
        [FieldOffset(84)] public std.Element2dVector elements;
    }

    /// <summary>CView's bytes (m_pDocument at +84); the program's view fields begin at +88.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 88)]
    internal unsafe struct MFCViewCommon
    {
        [FieldOffset(0)] public CView @base;
    }

    [StructLayout(LayoutKind.Explicit)]
    internal unsafe struct RibbonButton
    {
        [FieldOffset(0)] public CMFCRibbonButton @base;
    }
}

namespace DevSdk.Dlg
{
    /// <summary>The SDK's dialog base: CDialog's 116 bytes.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 116)]
    internal unsafe struct DlgCommon
    {
        [FieldOffset(0)] public CDialog @base;
    }
}

namespace DevSdk.Ct
{
    // Windows are 84 bytes (CWnd, m_hWnd at +32) unless the code shows more.

    [StructLayout(LayoutKind.Explicit, Size = 84)]
    internal unsafe struct AutoEdit
    {
        [FieldOffset(0)] public CEdit @base;
    }

    /// <summary>
    /// 136 bytes: the property grid's spin controls keep their owner at +136, and the Snap page
    /// holds spins at +120 and +472 with the next controls 136 bytes further on.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 136)]
    internal unsafe struct AutoSpin
    {
        [FieldOffset(0)] public CSpinButtonCtrl @base;
        /// <summary>The value the spin keeps in its buddy, the control made just before it.</summary>
        [FieldOffset(88)] public double value;
    }

    /// <summary>A tab control (CWnd's bytes); CDlgConfig holds one at +1088.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 84)]
    internal unsafe struct AutoTabCtrl
    {
        [FieldOffset(0)] public CWnd @base;
    }

    [StructLayout(LayoutKind.Explicit, Size = 84)]
    internal unsafe struct ComboBoxExEx
    {
        [FieldOffset(0)] public CComboBox @base;
    }

    [StructLayout(LayoutKind.Explicit, Size = 84)]
    internal unsafe struct ComboBoxFontName
    {
        [FieldOffset(0)] public CComboBox @base;
    }

    [StructLayout(LayoutKind.Explicit, Size = 84)]
    internal unsafe struct ComboBoxHatch
    {
        [FieldOffset(0)] public CComboBox @base;
    }

    [StructLayout(LayoutKind.Explicit, Size = 84)]
    internal unsafe struct ComboBoxLineCap
    {
        [FieldOffset(0)] public CComboBox @base;
    }

    [StructLayout(LayoutKind.Explicit, Size = 84)]
    internal unsafe struct ComboBoxLineType
    {
        [FieldOffset(0)] public CComboBox @base;
    }

    [StructLayout(LayoutKind.Explicit, Size = 84)]
    internal unsafe struct ComboBoxSize
    {
        [FieldOffset(0)] public CComboBox @base;
    }
}

namespace DevSdk.Ut
{
    /// <summary>
    /// The undo history: a vector of UndoUnit pointers at +4 (its first/last/end at +16/+20/+24 of
    /// the handle) and the cursor at +28, -1 before the first entry.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 32)]
    internal unsafe struct UndoHandle
    {
        [FieldOffset(4)] public std.UndoUnitVector units;
        [FieldOffset(28)] public int cursor;
    }

    /// <summary>
    /// A unit: the document's element vector it belongs to at +4 and a snapshot of elements at +8,
    /// the state on the other side of its edit; undo and redo swap the two.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 32)]
    internal unsafe struct UndoUnit
    {
        [FieldOffset(4)] public std.Element2dVector* elements;
        [FieldOffset(8)] public std.Element2dVector snapshot;
    }

    /// <summary>The unit RecordUndo makes: an edit of the document's elements.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 32)]
    internal unsafe struct EditUndoUnit
    {
        [FieldOffset(0)] public UndoUnit @base;
    }

    [StructLayout(LayoutKind.Explicit, Size = 32)]
    internal unsafe struct UndoUnitB
    {
        [FieldOffset(0)] public UndoUnit @base;
    }
}

internal unsafe partial class Module1
{

    // Elements: each knows its type and size; its CStrings are the name at +40 and, in a text
    // element, the text at +136.

    // Element types (at +8), each a class of the SDK: 1 a line (Element2dA), 2 a rectangle, 3 a text
    // and 4 an image (rectangles both), 5 a user image (an image), 6 a barcode, 7 the view's
    // selection rectangle (a rectangle); 8 to 14 the SDK's other kinds, which the stand-in gives no
    // slots of their own.
    internal const int ElementTypeLine = 1, ElementTypeRect = 2, ElementTypeText = 3, ElementTypeImage = 4, ElementTypeUimg = 5, ElementTypeBarcode = 6, ElementTypeSelRect = 7;

    internal static int ElementBaseType(int type) => type == ElementTypeText || type == ElementTypeImage || type == ElementTypeSelRect ? ElementTypeRect : type == ElementTypeUimg ? ElementTypeImage : 0;

    /// <summary>IsKindOf: the element is of the type or of a type derived from it.</summary>
    internal static bool IsKindOf(DevSdk.File.Element2dA* element, int type)
    {
        for (int kind = element->elementType; kind != 0; kind = ElementBaseType(kind))
        {
            if (kind == type)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>A copy of the element holding its own strings: the rubber copy a data unit edits.</summary>
    internal static DevSdk.File.Element2dA* CopyElement(DevSdk.File.Element2dA* element)
    {
        var copy = (DevSdk.File.Element2dA*)@new((uint)element->elementSize);
        memcpy(copy, element, (uint)element->elementSize);
        foreach (int slot in StringSlots(element))
        {
            *(char**)((byte*)copy + slot) = null;
            CStringCopyConstruct((ATL.CStringRef*)((byte*)copy + slot), (ATL.CStringRef*)((byte*)element + slot));
        }
        return copy;
    }

    internal static DevSdk.File.Element2dA* NewElement(int type, int size)
    {
        var element = (DevSdk.File.Element2dA*)@new((uint)size);
        element->bInitialized = 1;
        element->elementType = type;
        element->elementSize = size;
        return element;
    }

    internal static int[] StringSlots(DevSdk.File.Element2dA* element) => element->elementType == ElementTypeText ? new[] { 40, 136 } : new[] { 40 };

    internal static void DeleteElement(DevSdk.File.Element2dA* element)
    {
        ReleaseElementStrings(element);
        delete(element);
    }

    internal static void ReleaseElementStrings(DevSdk.File.Element2dA* element)
    {
        foreach (int slot in StringSlots(element))
        {
            DestroyCString((ATL.CStringRef*)((byte*)element + slot));
        }
    }

    /// <summary>~Element2dImage: its strings are released; the memory stays with the caller.</summary>
    internal static void DestroyElement2dImage(DevSdk.File.Element2dImage* image) => ReleaseElementStrings((DevSdk.File.Element2dA*)image);

    internal static void DeleteElement2dPointer(DevSdk.File.Element2dA** ptr)
    {
        if (*ptr != null)
        {
            DeleteElement(*ptr);
            *ptr = null;
        }
    }

    internal static void DeleteRubberElement(DevSdk.File.Element2dA** element) => DeleteElement2dPointer(element);

    internal static void DeleteElementSettingPointer(DevSdk.File.Element2dSetting** ptr)
    {
        delete(*ptr);
        *ptr = null;
    }

    internal static void DeleteSelRectPointer(DevSdk.File.Element2dSelRect** ptr) => DeleteElement2dPointer((DevSdk.File.Element2dA**)ptr);

    /// <summary>push_back through the vector's own assignment: a copy one longer is assigned back.</summary>
    internal static void AppendElement(std.Element2dVector* vector, DevSdk.File.Element2dA* element)
    {
        uint count = GetElementCount(vector);
        var longer = (std.Element2dVector*)@new((uint)sizeof(std.Element2dVector));
        ReserveVectorCapacity(longer, count + 1);
        for (uint i = 0; i < count; i++)
        {
            *longer->_Mylast++ = *GetElementAt(vector, i);
        }
        *longer->_Mylast++ = element;
        AssignElementVector(vector, longer);
        ClearVector(longer);
        delete(longer);
    }

    /// <summary>Deletes every element of the document and empties its list.</summary>
    internal static void DeleteElements(DevSdk.Mfc.MFCDocumentCommon* document)
    {
        for (uint i = 0; i < GetElementCount(&document->elements); i++)
        {
            DeleteElement(*GetElementAt(&document->elements, i));
        }
        ClearElement2dVector(&document->elements);
    }

    /// <summary>
    /// An element in an archive: its type and size, then its bytes from +4 in 4-byte values with
    /// each CString written as text in its place.
    /// </summary>
    internal static DevSdk.File.Element2dA* SerializeElement(CArchive* archive, DevSdk.File.Element2dA* element)
    {
        int type = element != null ? element->elementType : 0;
        int size = element != null ? element->elementSize : 0;
        if (IsArchiveLoading(archive) != 0)
        {
            ReadArchiveInt(archive, &type);
            ReadArchiveInt(archive, &size);
            if (size < sizeof(DevSdk.File.Element2dA) || size > 4096)
            {
                throw new System.IO.EndOfStreamException();
            }
            element = NewElement(type, size);
        }
        else
        {
            WriteArchiveInt(archive, type);
            WriteArchiveInt(archive, size);
        }
        int offset = 4;
        foreach (int slot in StringSlots(element))
        {
            SerializeElements(archive, (uint*)((byte*)element + offset), (slot - offset) / 4);
            if (IsArchiveLoading(archive) != 0)
            {
                ReadStringFromArchive(archive, (ATL.CStringRef*)((byte*)element + slot));
            }
            else
            {
                WriteStringToArchive(archive, (ATL.CStringRef*)((byte*)element + slot));
            }
            offset = slot + 4;
        }
        SerializeElements(archive, (uint*)((byte*)element + offset), (size - offset) / 4);
        element->elementType = type;
        element->elementSize = size;
        return element;
    }

    // Application, frame, document and view bases.

    internal static CRuntimeClass* GetChildFrameBaseRuntimeClass() => GetBaseRuntimeClass();

    internal static int SdkChildFramePreCreateWindow(DevSdk.Mfc.ChildFrame* frame, tagCREATESTRUCTW* cs) => 1;

    internal static CRuntimeClass* GetDocumentBaseRuntimeClass() => GetBaseRuntimeClass();

    /// <summary>OnNewDocument: the document starts with no elements.</summary>
    internal static int OnNewDocumentCommon(DevSdk.Mfc.MFCDocumentCommon* document)
    {
        DeleteElements(document);
        return 1;
    }

    /// <summary>OnOpenDocument: the file through the document's Serialize; 0 when it fails.</summary>
    internal static int OnOpenDocumentCommon(DevSdk.Mfc.MFCDocumentCommon* document, char* lpszPathName) => SerializeDocument((CDocument*)document, lpszPathName, true);

    internal static void RefreshViewCommon(DevSdk.Mfc.MFCViewCommon* view) => InvalidateViewCommon(view);

    internal static int PreCreateViewCommon(DevSdk.Mfc.MFCViewCommon* view, tagCREATESTRUCTW* cs) => 1;

    /// <summary>
    /// The SDK's drawing of a document's elements on a Graphics. The stand-in's elements hold no
    /// place on the page, so it draws nothing.
    /// </summary>
    internal static void DrawDocumentElements(DevSdk.Mfc.MFCDocumentCommon* document, Gdiplus.Graphics* graphics)
    {
    }

    internal static void InvalidateViewCommon(DevSdk.Mfc.MFCViewCommon* view) => InvalidateRect(GetSafeHwnd((CWnd*)view), null, 1);

    internal static void OnDestroyViewCommon(DevSdk.Mfc.MFCViewCommon* view)
    {
    }
    // Application, child frame, document and view bases.

    // The view's element pointers, deleted and cleared when the view is reset or destroyed.

    // Controls in the property grid: spin step, edit and spin teardown, combo teardown.

    /// <summary>A step up or down from the number its buddy shows.</summary>
    internal static void AutoSpinStep(DevSdk.Ct.AutoSpin* spin, bool bUp)
    {
        fixed (char* text = SpinBuddy(spin).Text)
        {
            SetSpinValue(spin, _wtof(text) + (bUp ? 1 : -1));
        }
    }

    internal static void DestroyAutoEdit(DevSdk.Ct.AutoEdit* edit) => DestroyWindow(GetSafeHwnd((CWnd*)edit));
    internal static void DestroyAutoSpin(DevSdk.Ct.AutoSpin* spin) => DestroyWindow(GetSafeHwnd((CWnd*)spin));
    internal static void DestroyComboBoxLineCap(DevSdk.Ct.ComboBoxLineCap* combo) => DestroyCComboBox((CComboBox*)combo);

    // The settings dialog: dialog base, its spins and its tab control.
    /// <summary>DlgCommon::OnInitDialog: CDialog's.</summary>
    internal static int DlgCommonOnInitDialog(DevSdk.Dlg.DlgCommon* dialog) => CDialogOnInitDialog((CDialog*)dialog);

    internal static void** autoSpinVtable;

    /// <summary>AutoSpin's constructor: attached to its window, the spin shows its value in its buddy.</summary>
    internal static void InitAutoSpin(DevSdk.Ct.AutoSpin* spin)
    {
        if (autoSpinVtable == null)
        {
            autoSpinVtable = MakeVtable();
            autoSpinVtable[(int)Vt.PreSubclassWindow] = (delegate*<DevSdk.Ct.AutoSpin*, void>)&ShowSpinValue;
        }
        *(void***)spin = autoSpinVtable;
    }

    internal static Win32Window SpinBuddy(DevSdk.Ct.AutoSpin* spin)
    {
        Win32Window window = FindWindow(GetSafeHwnd((CWnd*)spin));
        return window == null ? null : Children(window.Parent).LastOrDefault(sibling => sibling.Handle < window.Handle);
    }

    internal static void ShowSpinValue(DevSdk.Ct.AutoSpin* spin) => SetSpinValue(spin, spin->value);

    internal static void SetSpinValue(DevSdk.Ct.AutoSpin* spin, double value)
    {
        spin->value = value;
        Win32Window buddy = SpinBuddy(spin);
        if (buddy != null)
        {
            SetWindowText(buddy, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    /// <summary>Takes the value from the buddy's text; a text that is no number keeps the old value.</summary>
    internal static void ReadSpinBuddyValue(DevSdk.Ct.AutoSpin* spin)
    {
        Win32Window buddy = SpinBuddy(spin);
        if (buddy != null && double.TryParse(buddy.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double value))
        {
            spin->value = value;
        }
    }

    /// <summary>AddPage: the page is made from its template inside the tab control, hidden; the tab gets its caption.</summary>
    internal static int AddTabPage(DevSdk.Ct.AutoTabCtrl* tab, uint nCaptionId, uint nTemplateId, CDialog* page)
    {
        CreateDialogWindow(page, GetSafeHwnd((CWnd*)tab), nTemplateId);
        List<string> items = FindWindow(GetSafeHwnd((CWnd*)tab)).Items;
        items.Add(resourceStrings[nCaptionId]);
        return items.Count - 1;
    }

    /// <summary>SetCurSel: the page at the index is shown and the others hidden.</summary>
    internal static void SetTabCurSel(DevSdk.Ct.AutoTabCtrl* tab, int nPage)
    {
        Win32Window window = FindWindow(GetSafeHwnd((CWnd*)tab));
        List<Win32Window> pages = Children(window.Handle);
        for (int i = 0; i < pages.Count; i++)
        {
            ShowWindow((HWND__*)pages[i].Handle, i == nPage ? 5 : 0);
        }
        if (window.Selection != nPage)
        {
            SetSelection(window, nPage);
        }
    }

    // The object settings dialog's colour and size combos: their destructors are CComboBox's.
    internal static void DestroyComboBoxColor(ComboBoxColor* combo) => DestroyCComboBox((CComboBox*)combo);
    internal static void DestroyComboBoxSize(DevSdk.Ct.ComboBoxSize* combo) => DestroyCComboBox((CComboBox*)combo);

    // Undo history.
    /// <summary>clear(): every unit is destroyed and freed; the storage is kept.</summary>
    internal static void ClearUndoUnits(std.UndoUnitVector* units) => DropUndoUnits(units, 0);

    internal static void DropUndoUnits(std.UndoUnitVector* units, uint keep)
    {
        while (GetUndoUnitCount(units) > keep)
        {
            DevSdk.Ut.UndoUnit* unit = *--units->_Mylast;
            DestroyEditUndoUnit((DevSdk.Ut.EditUndoUnit*)unit);
            delete(unit);
        }
    }

    /// <summary>Frees the storage of the handle's unit vector.</summary>
    internal static void FreeUndoUnitStorage(DevSdk.Ut.UndoHandle* handle) => ClearSetStorage(&handle->units);

    /// <summary>~UndoUnit: the snapshot's elements are deleted with their vector.</summary>
    internal static void DestroyUndoUnit(DevSdk.Ut.UndoUnit* unit)
    {
        for (uint i = 0; i < GetElementCount(&unit->snapshot); i++)
        {
            DeleteElement(*GetElementAt(&unit->snapshot, i));
        }
        ClearVector(&unit->snapshot);
    }

    /// <summary>
    /// Called before an edit of the document's elements: the units past the cursor (the redo side)
    /// are dropped, and a unit holding a copy of the elements becomes the entry at the cursor.
    /// </summary>
    internal static void RecordUndo(DevSdk.Ut.UndoHandle* handle, DevSdk.Mfc.MFCDocumentCommon* document)
    {
        std.UndoUnitVector* units = &handle->units;
        DropUndoUnits(units, (uint)(handle->cursor + 1));
        var unit = (DevSdk.Ut.UndoUnit*)@new((uint)sizeof(DevSdk.Ut.EditUndoUnit));
        unit->elements = &document->elements;
        for (uint i = 0; i < GetElementCount(&document->elements); i++)
        {
            AppendElement(&unit->snapshot, CopyElement(*GetElementAt(&document->elements, i)));
        }
        std.UndoUnitVector longer;
        uint count = GetUndoUnitCount(units);
        ReserveSetCapacity(&longer, count + 1);
        longer._Mylast = UninitializedCopyUndoUnits(&longer, units->_Myfirst, units->_Mylast, longer._Myfirst);
        *longer._Mylast++ = unit;
        ClearSetStorage(units);
        units->_Myfirst = longer._Myfirst;
        units->_Mylast = longer._Mylast;
        units->_Myend = longer._Myend;
        handle->cursor = (int)count;
    }

    /// <summary>Undo and redo of a unit: its snapshot and the document's elements change places.</summary>
    internal static void SwapUndoUnit(DevSdk.Ut.UndoUnit* unit)
    {
        std.Element2dVector held = unit->snapshot;
        unit->snapshot._Myfirst = unit->elements->_Myfirst;
        unit->snapshot._Mylast = unit->elements->_Mylast;
        unit->snapshot._Myend = unit->elements->_Myend;
        unit->elements->_Myfirst = held._Myfirst;
        unit->elements->_Mylast = held._Mylast;
        unit->elements->_Myend = held._Myend;
    }

}
