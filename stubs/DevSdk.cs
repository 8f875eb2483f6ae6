// A plain stand-in for the maker's SDK (DevSdk.*): elements, geometry, the document, view, frame
// and application bases, dialog base, controls and undo. The maker's library is outside code that
// cannot be had; these declarations give its types the 32-bit layout the program reads, and its
// functions the signatures the program calls. Bodies are filled by the issues their exceptions name.
using System;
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
        [FieldOffset(84)] public std.alf elements;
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
        [FieldOffset(4)] public std.alk field_4;
        [FieldOffset(28)] public int field_1C;
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct UndoUnit { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct aos { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct aot { }
}

internal unsafe partial class Module1
{

    // Elements: each knows its type and size; its CStrings are the name at +40 and, in a text
    // element, the text at +136.

    internal const int ElementTypeText = 3;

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
        foreach (int slot in StringSlots(element))
        {
            ion((ATL.CStringRef*)((byte*)element + slot));
        }
        delete(element);
    }

    internal static void DeleteElement2dPointer(DevSdk.File.Element2dA** ptr)
    {
        if (*ptr != null)
        {
            DeleteElement(*ptr);
            *ptr = null;
        }
    }

    internal static void gpi(DevSdk.File.Element2dA** element) => DeleteElement2dPointer(element);

    internal static void DeleteElementSettingPointer(DevSdk.File.Element2dSetting** ptr)
    {
        delete(*ptr);
        *ptr = null;
    }

    internal static void DeleteSelRectPointer(DevSdk.File.Element2dSelRect** ptr) => DeleteElement2dPointer((DevSdk.File.Element2dA**)ptr);

    /// <summary>push_back through the vector's own assignment: a copy one longer is assigned back.</summary>
    internal static void AppendElement(std.alf* vector, DevSdk.File.Element2dA* element)
    {
        uint count = fck(vector);
        var longer = (std.alf*)@new((uint)sizeof(std.alf));
        ReserveVectorCapacity(longer, count + 1);
        for (uint i = 0; i < count; i++)
        {
            *longer->field_10++ = *fcl(vector, i);
        }
        *longer->field_10++ = element;
        AssignElementVector(vector, longer);
        ClearVector(longer);
        delete(longer);
    }

    /// <summary>Deletes every element of the document and empties its list.</summary>
    internal static void DeleteElements(DevSdk.Mfc.MFCDocumentCommon* document)
    {
        for (uint i = 0; i < fck(&document->elements); i++)
        {
            DeleteElement(*fcl(&document->elements, i));
        }
        gmz(&document->elements);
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
            eza(archive, (uint*)((byte*)element + offset), (slot - offset) / 4);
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
        eza(archive, (uint*)((byte*)element + offset), (size - offset) / 4);
        element->elementType = type;
        element->elementSize = size;
        return element;
    }

    // Application, frame, document and view bases.

    internal static CRuntimeClass* iuy() => GetBaseRuntimeClass();

    internal static int iuu(DevSdk.Mfc.ChildFrame* frame, tagCREATESTRUCTW* cs) => 1;

    internal static CRuntimeClass* jfd() => GetBaseRuntimeClass();

    /// <summary>OnNewDocument: the document starts with no elements.</summary>
    internal static int jex(DevSdk.Mfc.MFCDocumentCommon* document)
    {
        DeleteElements(document);
        return 1;
    }

    /// <summary>OnOpenDocument: the file through the document's Serialize; 0 when it fails.</summary>
    internal static int jdt(DevSdk.Mfc.MFCDocumentCommon* document, char* lpszPathName) => SerializeDocument((CDocument*)document, lpszPathName, true);

    internal static void jdo(DevSdk.Mfc.MFCViewCommon* view) => InvalidateViewCommon(view);

    internal static int PreCreateViewCommon(DevSdk.Mfc.MFCViewCommon* view, tagCREATESTRUCTW* cs) => 1;

    internal static void InvalidateViewCommon(DevSdk.Mfc.MFCViewCommon* view) => InvalidateRect(GetSafeHwnd((CWnd*)view), null, 1);

    internal static void OnDestroyViewCommon(DevSdk.Mfc.MFCViewCommon* view)
    {
    }
    // Application, child frame, document and view bases.

    // The view's element pointers, deleted and cleared when the view is reset or destroyed.

    // Controls in the property grid: spin step, edit and spin teardown, combo teardown.
    internal static void AutoSpinStep(DevSdk.Ct.AutoSpin* spin, bool bUp) => throw new NotImplementedException("issue 4: properties pane");
    internal static void DestroyAutoEdit(DevSdk.Ct.AutoEdit* edit) => throw new NotImplementedException("issue 4: properties pane");
    internal static void DestroyAutoSpin(DevSdk.Ct.AutoSpin* spin) => throw new NotImplementedException("issue 4: properties pane");
    internal static void jpw(DevSdk.Ct.ComboBoxLineCap* combo) => throw new NotImplementedException("issue 4: properties pane");
    internal static void izo(CComboBox* combo) => throw new NotImplementedException("issue 4: properties pane");

    // The settings dialog: dialog base, its spins and its tab control.
    internal static int ivg(DevSdk.Dlg.DlgCommon* dialog) => throw new NotImplementedException("issue 5: dialogs");
    internal static void iwa(DevSdk.Ct.AutoSpin* spin) => throw new NotImplementedException("issue 5: dialogs");
    internal static int ivf(DevSdk.Ct.AutoTabCtrl* tab, uint nCaptionId, uint nTemplateId, CDialog* page) => throw new NotImplementedException("issue 5: dialogs");
    internal static void ive(DevSdk.Ct.AutoTabCtrl* tab, int nPage) => throw new NotImplementedException("issue 5: dialogs");

    // The object settings dialog's colour and size combos.
    internal static void ivk(ComboBoxColor* combo) => throw new NotImplementedException("issue 7: object settings dialog");
    internal static void fhq(DevSdk.Ct.ComboBoxSize* combo) => throw new NotImplementedException("issue 7: object settings dialog");

    // Undo history.
    internal static void gpt(std.alk* units) => throw new NotImplementedException("issue 8: undo and archive");
    internal static void fds(DevSdk.Ut.UndoHandle* handle) => throw new NotImplementedException("issue 8: undo and archive");
    internal static void ffu(DevSdk.Ut.UndoUnit* unit) => throw new NotImplementedException("issue 8: undo and archive");
    internal static void jey(DevSdk.File.Element2dImage* image) => throw new NotImplementedException("issue 4: properties pane");
}
