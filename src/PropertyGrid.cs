// Property-pane classes: the properties pane (CPropertiesWnd), its toolbar, the property-grid
// property classes and the combo boxes they edit with. Each class keeps its base at offset 0
// (the @base field), so its size follows the base's; own slots sit at their 32-bit offsets.
// CMFCPropertyGridProperty ends at +228: the colour property's own slots start there (+228,
// +232, +248 in Module1.PropertyEditors.cs) and so do the fillet properties' (+228, +232 in
// Module1.PanesAndProperties.cs).
using System.Runtime.InteropServices;

/// <summary>What GetPropertiesWndMode reports; select_object_not is the defaults mode (combo index 0, see GetPropertyMode).</summary>
internal enum enumProperty
{
    select_object_not = 0,
}

/// <summary>
/// The properties pane, embedded in the main frame at +45988. Tables for the combo items: font
/// sizes at +816, alphas at +840, line widths at +864 (doubles), font styles at +888; the mode
/// combo at +920 (index 0 = defaults); the property grid at +4080. Size is +4080 plus a CWnd's 84
/// bytes at least; the embedded grid field makes it larger if the grid is declared larger.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 4164)]
internal unsafe struct CPropertiesWnd
{
    /// <summary>
    /// The base fills the first bytes, so a CPropertiesWnd address is also a CDockablePane address.
    /// Explicit layout does not stop fields from overlapping, so the base has to end by +816; if it
    /// is longer, its tail shares bytes with m_fontSizes.
    /// </summary>
    [FieldOffset(0)] internal CDockablePane @base;
    /// <summary>
    /// Each double table starts 24 bytes after the one before it (816, 840, 864), so a DoubleVector
    /// must fit in 24 bytes. A larger one would write into the first bytes of the next table.
    /// </summary>
    [FieldOffset(816)] internal std.DoubleVector m_fontSizes;
    /// <summary>
    /// The alpha table fills the middle 24-byte slot, from 840 to 864, between the font sizes and
    /// the line widths.
    /// </summary>
    [FieldOffset(840)] internal std.DoubleVector m_alphas;
    /// <summary>
    /// The line-width table takes the third 24-byte slot, 864 to 888, just before the font-style
    /// table.
    /// </summary>
    [FieldOffset(864)] internal std.DoubleVector m_lineWidths;
    /// <summary>
    /// The font-style table gets 32 bytes (888 to 920), more than each double table, before the
    /// mode combo starts.
    /// </summary>
    [FieldOffset(888)] internal std.ValueVector m_fontStyles;
    /// <summary>
    /// The combo covers 920 to 1004, which is 84 bytes, the width the summary gives a CWnd. Its
    /// selection index 0 is the defaults mode that enumProperty reports as select_object_not.
    /// </summary>
    [FieldOffset(920)] internal CComboBox m_wndObjectCombo;
    /// <summary>
    /// The toolbar has the 3076 bytes from 1004 up to the grid at 4080; a toolbar longer than that
    /// would overlap m_wndPropList.
    /// </summary>
    [FieldOffset(1004)] internal CPropertiesToolBar m_wndToolBar;
    /// <summary>
    /// Nothing follows the grid, so it decides the real size. Size only sets a floor, so a field
    /// placed past +4164 makes the struct larger instead of being rejected.
    /// </summary>
    [FieldOffset(4080)] internal CMFCPropertyGridCtrl m_wndPropList;
}

/// <summary>
/// No Size is given, so the toolbar wrapper is exactly as large as CMFCToolBar. It must stay inside
/// the 3076-byte slot the pane gives it at +1004.
/// </summary>
[StructLayout(LayoutKind.Explicit)] internal unsafe struct CPropertiesToolBar { [FieldOffset(0)] internal CMFCToolBar @base; }

// Combo boxes.
[StructLayout(LayoutKind.Explicit)] internal unsafe struct CComboBoxDummy { [FieldOffset(0)] internal CComboBox @base; }
/// <summary>
/// ComboBoxColor adds nothing to CComboBox. The four colour combos below each wrap it at offset 0,
/// so every one of them starts with a CComboBox and has the same size.
/// </summary>
[StructLayout(LayoutKind.Explicit)] internal unsafe struct ComboBoxColor { [FieldOffset(0)] internal CComboBox @base; }
/// <summary>
/// The font colour combo is a ComboBoxColor, which is a CComboBox, at one address: two levels, both
/// at offset 0.
/// </summary>
[StructLayout(LayoutKind.Explicit)] internal unsafe struct ComboBoxFontColor { [FieldOffset(0)] internal ComboBoxColor @base; }
/// <summary>
/// The hatch back and hatch front colour combos differ only in their type name; their bytes are
/// laid out the same way.
/// </summary>
[StructLayout(LayoutKind.Explicit)] internal unsafe struct ComboBoxHatchBackColor { [FieldOffset(0)] internal ComboBoxColor @base; }
[StructLayout(LayoutKind.Explicit)] internal unsafe struct ComboBoxHatchFrontColor { [FieldOffset(0)] internal ComboBoxColor @base; }
/// <summary>
/// The line colour combo is the last of the four over ComboBoxColor, and like the others it
/// declares no slots of its own.
/// </summary>
[StructLayout(LayoutKind.Explicit)] internal unsafe struct ComboBoxLineColor { [FieldOffset(0)] internal ComboBoxColor @base; }
/// <summary>
/// The alpha and font-size combos both sit over DevSdk.Ct.ComboBoxSize, so they take that type's
/// size and layout unchanged.
/// </summary>
[StructLayout(LayoutKind.Explicit)] internal unsafe struct ComboBoxAlpha { [FieldOffset(0)] internal DevSdk.Ct.ComboBoxSize @base; }
[StructLayout(LayoutKind.Explicit)] internal unsafe struct ComboBoxFontSize { [FieldOffset(0)] internal DevSdk.Ct.ComboBoxSize @base; }
/// <summary>
/// The start and end line-cap combos share DevSdk.Ct.ComboBoxLineCap in the same way; only the type
/// tells them apart.
/// </summary>
[StructLayout(LayoutKind.Explicit)] internal unsafe struct ComboBoxLineCapStart { [FieldOffset(0)] internal DevSdk.Ct.ComboBoxLineCap @base; }
[StructLayout(LayoutKind.Explicit)] internal unsafe struct ComboBoxLineCapEnd { [FieldOffset(0)] internal DevSdk.Ct.ComboBoxLineCap @base; }

// Grid properties over CMFCPropertyGridProperty (228 bytes).
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyBase { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }

/// <summary>The spin control's pointer is kept at +188 (GetSpinButtonControl).</summary>
[StructLayout(LayoutKind.Explicit, Size = 228)]
internal unsafe struct PropertyGridPropertyBaseSpin
{
    /// <summary>
    /// A Size of 228 is exactly where the base ends, so this type declares no slots of its own. The
    /// spin pointer at +188 lies inside the inherited 228 bytes and is read through that storage.
    /// </summary>
    [FieldOffset(0)] internal PropertyGridPropertyBase @base;

    /// <summary>An auto-spin control that keeps its owning property at +136.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 140)] internal unsafe struct SpinControl { [FieldOffset(0)] internal DevSdk.Ct.AutoSpin @base; }
    /// <summary>
    /// With no Size, the edit control takes AutoEdit's own size. The spin control above is fixed at
    /// 140 bytes, which end with the 4-byte owner slot at +136 (136 + 4 = 140).
    /// </summary>
    [StructLayout(LayoutKind.Explicit)] internal unsafe struct EditControl { [FieldOffset(0)] internal DevSdk.Ct.AutoEdit @base; }
}

/// <summary>Keeps its radius at +232 (a double).</summary>
[StructLayout(LayoutKind.Explicit, Size = 240)] internal unsafe struct PropertyGridPropertyFilletRad { [FieldOffset(0)] internal PropertyGridPropertyBaseSpin @base; }

/// <summary>
/// The align base adds nothing to CMFCPropertyGridProperty. Four properties below share it: align,
/// line align, font size and font style.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyAlignBase { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
/// <summary>
/// The alpha base is shared by the line-alpha and line-width properties, and both stay at 228
/// bytes.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyAlphaBase { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
/// <summary>
/// The image base is shared by the image-alpha and fixed-rate properties.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyImageBase { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
/// <summary>
/// The hatch base is shared by hatch alpha, fillet mode and the fillet property. Only the fillet
/// property grows past +228, by one 32-bit slot (228 + 4 = 232).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyHatchBase { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
/// <summary>
/// From here down to the text base, each base has exactly one derived property, and every one keeps
/// the base's 228 bytes.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyLineTypeBase { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyHatchPatternBase { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyFontNameTextBase { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyFontNameBarcodeBase { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
/// <summary>
/// The start and end line-cap bases are separate types with the same bytes, so each derived
/// property stays tied to its own base.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyLineCapStartBase { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyLineCapEndBase { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyObjectNameBase { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyTextBase { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
/// <summary>
/// Each derived property stacks two levels at offset 0, so its first byte is where
/// CMFCPropertyGridProperty starts. A slot added at +228 or later needs a larger Size.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyAlign { [FieldOffset(0)] internal PropertyGridPropertyAlignBase @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyLineAlign { [FieldOffset(0)] internal PropertyGridPropertyAlignBase @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyFontSize { [FieldOffset(0)] internal PropertyGridPropertyAlignBase @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyFontStyle { [FieldOffset(0)] internal PropertyGridPropertyAlignBase @base; }
/// <summary>
/// Line alpha and line width both wrap the alpha base and differ only in type.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyLineAlpha { [FieldOffset(0)] internal PropertyGridPropertyAlphaBase @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyLineWidth { [FieldOffset(0)] internal PropertyGridPropertyAlphaBase @base; }
/// <summary>
/// Image alpha and fixed rate both wrap the image base at offset 0.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyImageAlpha { [FieldOffset(0)] internal PropertyGridPropertyImageBase @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyFixedRate { [FieldOffset(0)] internal PropertyGridPropertyImageBase @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyHatchAlpha { [FieldOffset(0)] internal PropertyGridPropertyHatchBase @base; }
/// <summary>
/// Fillet mode shares the hatch base with hatch alpha. Unlike the fillet property, it keeps no
/// corner slot at +228.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyFilletMode { [FieldOffset(0)] internal PropertyGridPropertyHatchBase @base; }
/// <summary>
/// The remaining properties each wrap their own single base, still at 228 bytes.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyLineType { [FieldOffset(0)] internal PropertyGridPropertyLineTypeBase @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyHatchPattern { [FieldOffset(0)] internal PropertyGridPropertyHatchPatternBase @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyFontNameText { [FieldOffset(0)] internal PropertyGridPropertyFontNameTextBase @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyFontNameBarcode { [FieldOffset(0)] internal PropertyGridPropertyFontNameBarcodeBase @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyLineCapStart { [FieldOffset(0)] internal PropertyGridPropertyLineCapStartBase @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyLineCapEnd { [FieldOffset(0)] internal PropertyGridPropertyLineCapEndBase @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyObjectName { [FieldOffset(0)] internal PropertyGridPropertyObjectNameBase @base; }
/// <summary>
/// The text property ends the chain of 228-byte properties, all rooted at CMFCPropertyGridProperty.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct PropertyGridPropertyText { [FieldOffset(0)] internal PropertyGridPropertyTextBase @base; }
/// <summary>Keeps at +228 which corner (0 to 3) it switches.</summary>
[StructLayout(LayoutKind.Explicit, Size = 232)] internal unsafe struct PropertyGridPropertyFillet { [FieldOffset(0)] internal PropertyGridPropertyHatchBase @base; }

// Colour properties over CMFCPropertyGridColorProperty (its own slots read up to +248).
[StructLayout(LayoutKind.Explicit, Size = 252)] internal unsafe struct PropertyGridColorPropertyBase { [FieldOffset(0)] internal CMFCPropertyGridColorProperty @base; }
/// <summary>
/// A Size of 252 leaves 24 bytes after +228 for the colour property's own slots. The last slot, at
/// +248, ends exactly at 252.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 252)] internal unsafe struct PropertyGridColorPropertyRectBase { [FieldOffset(0)] internal CMFCPropertyGridColorProperty @base; }
/// <summary>
/// The font colour base, like the rect base, sits directly on CMFCPropertyGridColorProperty with
/// the same 252 bytes.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 252)] internal unsafe struct PropertyGridColorPropertyFontBase { [FieldOffset(0)] internal CMFCPropertyGridColorProperty @base; }
/// <summary>
/// The line element colour property sits on PropertyGridColorPropertyBase. The rect F and rect B
/// properties below share the rect base instead. All of them keep 252 bytes.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 252)] internal unsafe struct PropertyGridColorPropertyElement2dLine { [FieldOffset(0)] internal PropertyGridColorPropertyBase @base; }
/// <summary>
/// Rect F and rect B both wrap the rect base, so their colour slots lie at the same offsets.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 252)] internal unsafe struct PropertyGridColorPropertyElement2dRectF { [FieldOffset(0)] internal PropertyGridColorPropertyRectBase @base; }
[StructLayout(LayoutKind.Explicit, Size = 252)] internal unsafe struct PropertyGridColorPropertyElement2dRectB { [FieldOffset(0)] internal PropertyGridColorPropertyRectBase @base; }
/// <summary>
/// The font colour property wraps the font base and keeps the slots at +228, +232 and +248 in
/// place.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 252)] internal unsafe struct PropertyGridColorPropertyFont { [FieldOffset(0)] internal PropertyGridColorPropertyFontBase @base; }

// Lettered grid properties; each Owner type is released as the property it wraps, and a spin
// property is applied as its spin-edit property (UpdateSpinProperty*).
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct SpinEditPropertyA { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
/// <summary>
/// Spin-edit properties B to E are laid out like A: CMFCPropertyGridProperty at offset 0 and
/// nothing past +228.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct SpinEditPropertyB { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct SpinEditPropertyC { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct SpinEditPropertyD { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct SpinEditPropertyE { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }

/// <summary>The spin control's pointer is kept at +188 (GetSpinButtonControl).</summary>
[StructLayout(LayoutKind.Explicit, Size = 228)]
internal unsafe struct SpinPropertyA
{
    /// <summary>
    /// SpinPropertyA puts SpinEditPropertyA at offset 0. A spin property can therefore be applied
    /// as its spin-edit property, because both begin at the same address.
    /// </summary>
    [FieldOffset(0)] internal SpinEditPropertyA @base;

    /// <summary>An auto-spin control that keeps its owning property at +136.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 140)] internal unsafe struct SpinControl { [FieldOffset(0)] internal DevSdk.Ct.AutoSpin @base; }
    /// <summary>
    /// This edit control takes AutoEdit's size, the same as the nested one in
    /// PropertyGridPropertyBaseSpin.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)] internal unsafe struct EditControl { [FieldOffset(0)] internal DevSdk.Ct.AutoEdit @base; }
}

/// <summary>The spin control's pointer is kept at +188 (GetSpinButtonControl).</summary>
[StructLayout(LayoutKind.Explicit, Size = 228)]
internal unsafe struct SpinPropertyB
{
    /// <summary>
    /// SpinPropertyB wraps SpinEditPropertyB at offset 0 and keeps its spin pointer at +188, inside
    /// the base's bytes.
    /// </summary>
    [FieldOffset(0)] internal SpinEditPropertyB @base;

    /// <summary>An auto-spin control that keeps its owning property at +136.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 140)] internal unsafe struct SpinControl { [FieldOffset(0)] internal DevSdk.Ct.AutoSpin @base; }
    [StructLayout(LayoutKind.Explicit)] internal unsafe struct EditControl { [FieldOffset(0)] internal DevSdk.Ct.AutoEdit @base; }
}

/// <summary>The spin control's pointer is kept at +188 (GetSpinButtonControl).</summary>
[StructLayout(LayoutKind.Explicit, Size = 228)]
internal unsafe struct SpinPropertyC
{
    /// <summary>
    /// SpinPropertyC follows the same pattern over SpinEditPropertyC.
    /// </summary>
    [FieldOffset(0)] internal SpinEditPropertyC @base;

    /// <summary>An auto-spin control that keeps its owning property at +136.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 140)] internal unsafe struct SpinControl { [FieldOffset(0)] internal DevSdk.Ct.AutoSpin @base; }
    [StructLayout(LayoutKind.Explicit)] internal unsafe struct EditControl { [FieldOffset(0)] internal DevSdk.Ct.AutoEdit @base; }
}

/// <summary>The spin control's pointer is kept at +188 (GetSpinButtonControl).</summary>
[StructLayout(LayoutKind.Explicit, Size = 228)]
internal unsafe struct SpinPropertyD
{
    /// <summary>
    /// SpinPropertyD follows the same pattern over SpinEditPropertyD.
    /// </summary>
    [FieldOffset(0)] internal SpinEditPropertyD @base;

    /// <summary>An auto-spin control that keeps its owning property at +136.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 140)] internal unsafe struct SpinControl { [FieldOffset(0)] internal DevSdk.Ct.AutoSpin @base; }
    [StructLayout(LayoutKind.Explicit)] internal unsafe struct EditControl { [FieldOffset(0)] internal DevSdk.Ct.AutoEdit @base; }
}

/// <summary>The spin control's pointer is kept at +188 (GetSpinButtonControl).</summary>
[StructLayout(LayoutKind.Explicit, Size = 228)]
internal unsafe struct SpinPropertyE
{
    /// <summary>
    /// SpinPropertyE follows the same pattern over SpinEditPropertyE.
    /// </summary>
    [FieldOffset(0)] internal SpinEditPropertyE @base;

    /// <summary>An auto-spin control that keeps its owning property at +136.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 140)] internal unsafe struct SpinControl { [FieldOffset(0)] internal DevSdk.Ct.AutoSpin @base; }
    [StructLayout(LayoutKind.Explicit)] internal unsafe struct EditControl { [FieldOffset(0)] internal DevSdk.Ct.AutoEdit @base; }
}

/// <summary>
/// Combo properties A to F sit directly on CMFCPropertyGridProperty and declare no slots of their
/// own.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct ComboPropertyA { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct ComboPropertyB { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct ComboPropertyC { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct ComboPropertyD { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct ComboPropertyE { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct ComboPropertyF { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
/// <summary>
/// Edit properties A to D are plain 228-byte wrappers over CMFCPropertyGridProperty.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct EditPropertyA { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct EditPropertyB { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct EditPropertyC { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct EditPropertyD { [FieldOffset(0)] internal CMFCPropertyGridProperty @base; }
/// <summary>
/// Each spin owner chains four levels at offset 0: owner, SpinPropertyA, SpinEditPropertyA and
/// CMFCPropertyGridProperty. Releasing it as the property it wraps therefore uses the same address.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct SpinPropertyOwnerA { [FieldOffset(0)] internal SpinPropertyA @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct SpinPropertyOwnerB { [FieldOffset(0)] internal SpinPropertyB @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct SpinPropertyOwnerC { [FieldOffset(0)] internal SpinPropertyC @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct SpinPropertyOwnerD { [FieldOffset(0)] internal SpinPropertyD @base; }
/// <summary>
/// The spin owner of letter E closes the group; every letter repeats the same chain with its own
/// types.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct SpinPropertyOwnerE { [FieldOffset(0)] internal SpinPropertyE @base; }
/// <summary>
/// Spin-edit owners skip the spin layer and wrap SpinEditProperty directly. The spin owner and the
/// spin-edit owner of one letter therefore both begin with the same SpinEditProperty type.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct SpinEditPropertyOwnerA { [FieldOffset(0)] internal SpinEditPropertyA @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct SpinEditPropertyOwnerB { [FieldOffset(0)] internal SpinEditPropertyB @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct SpinEditPropertyOwnerC { [FieldOffset(0)] internal SpinEditPropertyC @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct SpinEditPropertyOwnerD { [FieldOffset(0)] internal SpinEditPropertyD @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct SpinEditPropertyOwnerE { [FieldOffset(0)] internal SpinEditPropertyE @base; }
/// <summary>
/// Each combo owner wraps the combo property of its letter at offset 0 and stays at 228 bytes.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct ComboPropertyOwnerA { [FieldOffset(0)] internal ComboPropertyA @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct ComboPropertyOwnerB { [FieldOffset(0)] internal ComboPropertyB @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct ComboPropertyOwnerC { [FieldOffset(0)] internal ComboPropertyC @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct ComboPropertyOwnerD { [FieldOffset(0)] internal ComboPropertyD @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct ComboPropertyOwnerE { [FieldOffset(0)] internal ComboPropertyE @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct ComboPropertyOwnerF { [FieldOffset(0)] internal ComboPropertyF @base; }
/// <summary>
/// Each edit owner wraps the edit property of its letter in the same way.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct EditPropertyOwnerA { [FieldOffset(0)] internal EditPropertyA @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct EditPropertyOwnerB { [FieldOffset(0)] internal EditPropertyB @base; }
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct EditPropertyOwnerC { [FieldOffset(0)] internal EditPropertyC @base; }
/// <summary>
/// EditPropertyOwnerD is the last wrapper, with CMFCPropertyGridProperty at its first byte like all
/// the others.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 228)] internal unsafe struct EditPropertyOwnerD { [FieldOffset(0)] internal EditPropertyD @base; }
