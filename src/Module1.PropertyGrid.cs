// Properties pane and property-grid functions: declarations for the pane's groups, the
// element-type numbers the groups are matched against, and the properties' apply routines.
using System;

internal unsafe partial class Module1
{
    // Properties pane.
    internal static AFX_MSGMAP* propertiesWndMap;

    internal unsafe static AFX_MSGMAP* hrb() => propertiesWndMap != null ? propertiesWndMap : propertiesWndMap = MakeMessageMap(null,
        Message(WM_SETFOCUS, AfxSig.vW, (void*)(delegate*<CPropertiesWnd*, CWnd*, void>)&OnPropertiesWndSetFocus),
        Message(WM_SETTINGCHANGE, AfxSig.vws, (void*)(delegate*<CPropertiesWnd*, uint, char*, void>)&OnPropertiesWndSettingChange),
        Command(Resource.ID_EXPAND_ALL, (void*)(delegate*<CPropertiesWnd*, void>)&OnExpandAllProperties),
        UpdateCommand(Resource.ID_EXPAND_ALL, (void*)(delegate*<CPropertiesWnd*, CCmdUI*, void>)&OnUpdateExpandAllProperties),
        Command(Resource.ID_SORTPROPERTIES, (void*)(delegate*<CPropertiesWnd*, void>)&OnSortProperties),
        Command(Resource.ID_PROPERTIES1, (void*)(delegate*<CPropertiesWnd*, void>)&OnProperties1),
        UpdateCommand(Resource.ID_PROPERTIES1, (void*)(delegate*<CPropertiesWnd*, CCmdUI*, void>)&OnUpdateProperties1),
        Command(Resource.ID_PROPERTIES2, (void*)(delegate*<CPropertiesWnd*, void>)&OnProperties2),
        UpdateCommand(Resource.ID_PROPERTIES2, (void*)(delegate*<CPropertiesWnd*, CCmdUI*, void>)&OnUpdateProperties2));
    internal unsafe static void ResetPropertyList(CPropertiesWnd* propertiesWnd) => RefreshPropertyList(propertiesWnd);
    /// <summary>select_object_not means the pane shows the defaults, so a selection change needs no reset.</summary>
    internal unsafe static enumProperty hsn(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hsm(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");
    /// <summary>hry runs before any group; the others each add one group of properties.</summary>
    internal unsafe static void hry(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hrs(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hrt(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hru(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hrv(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hrw(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hrx(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hrz(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hsb(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hsc(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hsd(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hse(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hsf(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hsg(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hsh(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hsi(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hsj(CPropertiesWnd* propertiesWnd) => throw new NotImplementedException("issue 4: properties pane");

    // Element-type numbers that ShowSelectedElementProperties matches; hyd and hye are flags, hyf's result is unused.
    internal unsafe static int hxz() => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static int hya() => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static int hyb() => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static int hyc() => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static int hyd() => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static int hye() => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static int hyf() => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static int hyg() => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static int hyh() => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static int hyi() => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static int hyj() => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static int hyk() => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static int hyl() => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static int hym() => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static int hyn() => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static int hyo() => throw new NotImplementedException("issue 4: properties pane");

    // Property classes: end-edit and combo-select handlers.
    internal unsafe static void hwj(PropertyGridPropertyBase* property) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hwl(PropertyGridPropertyAlignBase* property) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hwm(PropertyGridPropertyAlphaBase* property) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hwn(PropertyGridPropertyImageBase* property) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hwo(PropertyGridPropertyHatchBase* property) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hwp(PropertyGridPropertyLineTypeBase* property) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hwq(PropertyGridPropertyHatchPatternBase* property) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hwr(PropertyGridPropertyFontNameTextBase* property) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hws(PropertyGridPropertyFontNameBarcodeBase* property) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hwt(PropertyGridPropertyLineCapStartBase* property) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hwu(PropertyGridPropertyLineCapEndBase* property) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hwv(PropertyGridPropertyObjectNameBase* property) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void hlt(PropertyGridPropertyBaseSpin* property) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void ApplyPropertyBaseValue(PropertyGridPropertyBase* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void ApplyTextPropertyValue(PropertyGridPropertyTextBase* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void ApplySpinEditValueA(SpinEditPropertyA* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void ApplySpinEditValueB(SpinEditPropertyB* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void ApplySpinEditValueC(SpinEditPropertyC* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void ApplySpinEditValueD(SpinEditPropertyD* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void ApplySpinEditValueE(SpinEditPropertyE* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void ApplyComboValueA(ComboPropertyA* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void ApplyComboValueB(ComboPropertyB* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void ApplyComboValueC(ComboPropertyC* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void ApplyComboValueD(ComboPropertyD* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void ApplyComboValueE(ComboPropertyE* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void ApplyComboValueF(ComboPropertyF* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void ApplyEditValueA(EditPropertyA* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void ApplyEditValueB(EditPropertyB* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void ApplyEditValueC(EditPropertyC* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void ApplyEditValueD(EditPropertyD* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void DestroySpinPropertyA(SpinPropertyA* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void DestroySpinPropertyB(SpinPropertyB* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void DestroySpinPropertyC(SpinPropertyC* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void DestroySpinPropertyD(SpinPropertyD* pThis) => throw new NotImplementedException("issue 4: properties pane");
    internal unsafe static void DestroySpinPropertyE(SpinPropertyE* pThis) => throw new NotImplementedException("issue 4: properties pane");

    internal static bool bSpinButtonClicked;
    internal static bool efp;
    internal static int* egu = (int*)Module1.@new(4U);
}
