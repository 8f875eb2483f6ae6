/*
 * Bridges MFC pane, window and property-grid calls onto raw object memory, with most helpers
 * reading or writing fields at fixed byte offsets from the object pointer. The docking-pane
 * helpers share a small set of style and state slots, so each setter and its matching getter touch
 * the same offset. The properties window lives inside the main frame. It rebuilds its grid either
 * from the defaults mode or from the current selection, depending on its mode combo. The property
 * helpers turn a combo index or an edited string into a value, then either write it to both the
 * rubber and the live element or store it as a main-frame default. The Dispose helpers tear each
 * property down through a base helper.
 */
using System.Runtime.InteropServices;
using ATL;
using DevSdk.File;
using std;

internal partial class Module1
{
    /// <summary>
    /// Returns the handle stored 4 bytes into the GDI object, or a null handle when gdiObject is
    /// null. RedrawWnd and SetWndFont rely on this, so a null region or font is passed on as a null
    /// handle.
    /// </summary>
    internal static unsafe void* GetSafeHandle(CGdiObject* gdiObject)
    {
        return (void*)((gdiObject != null) ? *(int*)((byte*)gdiObject + 4) : 0);
    }

    /// <summary>
    /// Reads the window handle from offset 32 of the CWnd, the same slot every CWnd and CListBox
    /// helper here uses. The update rectangle, the region's handle and the flags go to RedrawWindow
    /// unchanged.
    /// </summary>
    internal static unsafe int RedrawWnd(CWnd* wnd, tagRECT* lpRectUpdate, CRgn* prgnUpdate, uint flags)
    {
        return RedrawWindow((HWND__*)(*(int*)((byte*)wnd + 32)), lpRectUpdate, (HRGN__*)Module1.GetSafeHandle((CGdiObject*)prgnUpdate), flags);
    }

    /// <summary>
    /// The output window argument is not read; the class's own message map is returned.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetOutputWndMessageMap(COutputWnd* outputWnd)
    {
        return Module1.GetOutputWndThisMessageMap();
    }

    /// <summary>
    /// Lets the base pane handle the size change first. It then sizes the child window embedded 816
    /// bytes into the output window to the new cx by cy, passing -1 for both position arguments.
    /// </summary>
    internal static unsafe void OnOutputWndSize(COutputWnd* outputWnd, uint nType, int cx, int cy)
    {
        Module1.CBasePaneOnSize((CBasePane*)outputWnd, nType, cx, cy);
        Module1.CWndSetWindowPos((CWnd*)((byte*)outputWnd + 816), 0, -1, -1, cx, cy, 22u);
    }

    internal static unsafe AFX_MSGMAP* GetOutputListMessageMap(COutputList* outputList)
    {
        return Module1.GetOutputListThisMessageMap();
    }

    internal static unsafe void IgnoreDockablePaneValue(CDockablePane* pane, uint value)
    {
    }

    /// <summary>
    /// Returns the int at offset 756 unchanged as the tab location.
    /// </summary>
    internal static unsafe uint GetDockablePaneTabLocation(CDockablePane* pane)
    {
        return (uint)(*(int*)((byte*)pane + 756));
    }

    /// <summary>
    /// Returns 0 only when both ints at offsets 744 and 752 are nonzero. If either is zero, the
    /// pane counts as unattached and 1 is returned.
    /// </summary>
    internal static unsafe int IsUnattached(CDockablePane* pane)
    {
        return ((*(int*)((byte*)pane + 744) != 0 && *(int*)((byte*)pane + 752) != 0) ? 0 : 1);
    }

    /// <summary>
    /// Ignores the pane and dereferences the shared HideInAutoHideMode pointer, so every pane gets
    /// the same answer.
    /// </summary>
    internal static unsafe int IsHideInAutoHideMode(CDockablePane* pane)
    {
        return *HideInAutoHideMode;
    }

    /// <summary>
    /// Reads the auto-hide state int at offset 684. IsAutoHideMode reads a different slot, offset
    /// 708.
    /// </summary>
    internal static unsafe int GetAutoHideState(CDockablePane* pane)
    {
        return *(int*)((byte*)pane + 684);
    }

    /// <summary>
    /// CanAutoHide, CanAcceptPane, IsDockable, CanBeDocked, CanFocus, HasAutoHideMode and
    /// IsResizable each return 1 without reading the pane.
    /// </summary>
    internal static unsafe int CanAutoHide(CDockablePane* pane)
    {
        return 1;
    }

    internal static unsafe int CanAcceptPane(CDockablePane* pane)
    {
        return 1;
    }

    /// <summary>
    /// Both rectangles are emptied through ClearRect, so callers see no tab area at the top or the
    /// bottom.
    /// </summary>
    internal static unsafe void GetTabArea(CDockablePane* pane, CRect* rectTabAreaTop, CRect* rectTabAreaBottom)
    {
        Module1.ClearRect(rectTabAreaTop);
        Module1.ClearRect(rectTabAreaBottom);
    }

    internal static unsafe void IgnorePaneInt(CPane* pane, int value)
    {
    }

    internal static unsafe void IgnorePaneIntRef(CPane* pane, int* value)
    {
    }

    internal static unsafe void OnDockablePaneUpdate(CDockablePane* pane)
    {
    }

    /// <summary>
    /// Both menu hooks return 1 whatever menu or result they receive.
    /// </summary>
    internal static unsafe int OnAfterShowPaneMenu(CPane* pane, int nMenuResult)
    {
        return 1;
    }

    internal static unsafe int OnBeforeShowPaneMenu(CPane* pane, CMenu* menu)
    {
        return 1;
    }

    /// <summary>
    /// Reports a zero size by filling the caller's CSize and returning that same pointer;
    /// StretchPane does the same.
    /// </summary>
    internal static unsafe CSize* CalcSize(CPane* pane, CSize* size, int bVertDock)
    {
        Module1.SetSize(size, 0, 0);
        return size;
    }

    /// <summary>
    /// Offset 328 holds the exclusive-row flag. SetExclusiveRowMode writes it and
    /// DoesAllowSiblingBars reads it inverted.
    /// </summary>
    internal static unsafe int GetExclusiveRowMode(CPane* pane)
    {
        return *(int*)((byte*)pane + 328);
    }

    internal static unsafe void SetExclusiveRowMode(CPane* pane, int bExclusive)
    {
        *(int*)((byte*)pane + 328) = bExclusive;
    }

    internal static unsafe int IsDockable(CPane* pane)
    {
        return 1;
    }

    /// <summary>
    /// Returns 1 only when the exclusive-row flag at offset 328 is zero. A pane set exclusive by
    /// SetExclusiveRowMode therefore allows no sibling bars.
    /// </summary>
    internal static unsafe int DoesAllowSiblingBars(CPane* pane)
    {
        return ((*(int*)((byte*)pane + 328) == 0) ? 1 : 0);
    }

    internal static unsafe int GetResizeStep(CPane* pane)
    {
        return -1;
    }

    /// <summary>
    /// Reads the recent row index from offset 324, next to the exclusive-row slot at 328.
    /// </summary>
    internal static unsafe int GetRecentRowIndex(CPane* pane)
    {
        return *(int*)((byte*)pane + 324);
    }

    internal static unsafe void IgnoreBasePaneFlag(CBasePane* pane, int value)
    {
    }

    internal static unsafe int IsTabbedDocument(CDockablePane* pane)
    {
        return 0;
    }

    internal static unsafe int CanBeDocked(CBasePane* pane)
    {
        return 1;
    }

    internal static unsafe void OnRemoveFromMiniFrame(CBasePane* pane, CPaneFrameWnd* pMiniFrame)
    {
    }

    internal static unsafe void OnAfterDockFromMiniFrame(CBasePane* pane)
    {
    }

    internal static unsafe CSize* StretchPane(CBasePane* pane, CSize* size, int nLength, int bVert)
    {
        Module1.SetSize(size, 0, 0);
        return size;
    }

    internal static unsafe void OnMovePaneDivider(CBasePane* pane, CPaneDivider* divider)
    {
    }

    internal static unsafe void AdjustLayout(CBasePane* pane)
    {
    }

    /// <summary>
    /// Stores the alignment at offset 108, which GetEnabledAlignment returns unchanged.
    /// </summary>
    internal static unsafe void EnableDocking(CBasePane* pane, uint dwAlignment)
    {
        *(int*)((byte*)pane + 108) = (int)dwAlignment;
    }

    /// <summary>
    /// Offset 116 is the control-bar style that CanBeResized, CanBeClosed and GetControlBarStyle
    /// read.
    /// </summary>
    internal static unsafe void SetControlBarStyle(CBasePane* pane, uint dwNewStyle)
    {
        *(int*)((byte*)pane + 116) = (int)dwNewStyle;
    }

    /// <summary>
    /// Overwrites the whole pane style at offset 112, including the alignment bits that
    /// SetPaneAlignment manages.
    /// </summary>
    internal static unsafe void SetPaneStyle(CBasePane* pane, uint dwNewStyle)
    {
        *(int*)((byte*)pane + 112) = (int)dwNewStyle;
    }

    /// <summary>
    /// The mask -61441 is the complement of 0xF000, so the first step clears bits 12 to 15 and
    /// keeps the others. The second step ORs dwAlignment in. For example, style 0xF00F with
    /// dwAlignment 0x1000 becomes 0x000F and then 0x100F. Any bits of dwAlignment outside 12 to 15
    /// are ORed in as well.
    /// </summary>
    internal static unsafe void SetPaneAlignment(CBasePane* pane, uint dwAlignment)
    {
        *(int*)((byte*)pane + 112) = (*(int*)((byte*)pane + 112) & -61441);
        *(int*)((byte*)pane + 112) = (*(int*)((byte*)pane + 112) | (int)dwAlignment);
    }

    internal static unsafe int IsAutoHideMode(CDockablePane* pane)
    {
        return *(int*)((byte*)pane + 708);
    }

    internal static unsafe int CanFocus(CBasePane* pane)
    {
        return 1;
    }

    internal static unsafe int CanBeResized(CBasePane* pane)
    {
        // Returns the masked bit itself rather than 1. A style of 12 gives 4 here and 8 from
        // CanBeClosed, so callers must test for nonzero, not for 1.
        return *(int*)((byte*)pane + 116) & 4;
    }

    internal static unsafe int CanBeClosed(CBasePane* pane)
    {
        return *(int*)((byte*)pane + 116) & 8;
    }

    internal static unsafe uint GetControlBarStyle(CBasePane* pane)
    {
        return (uint)(*(int*)((byte*)pane + 116));
    }

    internal static unsafe uint GetPaneStyle(CBasePane* pane)
    {
        return (uint)(*(int*)((byte*)pane + 112));
    }

    /// <summary>
    /// Passes the pane to GetWndIcon as a CWnd, with the big-icon flag unchanged.
    /// </summary>
    internal static unsafe HICON__* GetPaneIcon(CBasePane* pane, int bBigIcon)
    {
        return Module1.GetWndIcon((CWnd*)pane, bBigIcon);
    }

    /// <summary>
    /// Offset 92 holds the recent visible state that GetRecentVisibleState reads back.
    /// </summary>
    internal static unsafe void SetRecentVisibleState(CBasePane* pane, int bState)
    {
        *(int*)((byte*)pane + 92) = bState;
    }

    internal static unsafe int GetRecentVisibleState(CBasePane* pane)
    {
        return *(int*)((byte*)pane + 92);
    }

    /// <summary>
    /// Offset 88, just before the visible-state slot, holds the restored-from-registry flag.
    /// </summary>
    internal static unsafe int IsRestoredFromRegistry(CBasePane* pane)
    {
        return *(int*)((byte*)pane + 88);
    }

    /// <summary>
    /// The int at offset 140 is cast straight to a CDockSite pointer, so a zero value gives null.
    /// </summary>
    internal static unsafe CDockSite* GetParentDockSite(CBasePane* pane)
    {
        return (CDockSite*)(*(int*)((byte*)pane + 140));
    }

    internal static unsafe int HasAutoHideMode(CDockablePane* pane)
    {
        return 1;
    }

    internal static unsafe uint GetEnabledAlignment(CBasePane* pane)
    {
        return (uint)(*(int*)((byte*)pane + 108));
    }

    internal static unsafe int IsResizable(CDockablePane* pane)
    {
        return 1;
    }

    /// <summary>
    /// Looks up the parent of the handle at offset 32 and maps it back to a CWnd through
    /// CWndFromHandle.
    /// </summary>
    internal static unsafe CWnd* GetParentWnd(CWnd* wnd)
    {
        return Module1.CWndFromHandle(GetParent((HWND__*)(*(int*)((byte*)wnd + 32))));
    }

    /// <summary>
    /// Uses the owner handle at offset 56 when it is nonzero. When it is zero, the parent window is
    /// returned instead.
    /// </summary>
    internal static unsafe CWnd* GetOwnerWnd(CWnd* wnd)
    {
        return ((*(int*)((byte*)wnd + 56) == 0) ? Module1.GetParentWnd(wnd) : Module1.CWndFromHandle((HWND__*)(*(int*)((byte*)wnd + 56))));
    }

    /// <summary>
    /// The position structure is not inspected; the message goes to the default handling.
    /// </summary>
    internal static unsafe void OnWindowPosChanging(CWnd* wnd, tagWINDOWPOS* lpwndpos)
    {
        Module1.CWndDefault(wnd);
    }

    /// <summary>
    /// Sends message 48 with the font's handle as the first parameter and bRedraw as the second. A
    /// null font sends a zero handle, through GetSafeHandle.
    /// </summary>
    internal static unsafe void SetWndFont(CWnd* wnd, CFont* pFont, int bRedraw)
    {
        SendMessage((HWND__*)(*(int*)((byte*)wnd + 32)), 48u, (uint)Module1.GetSafeHandle((CGdiObject*)pFont), bRedraw);
    }

    /// <summary>
    /// Passes the string pointer as the second message parameter and returns SendMessage's result
    /// unchanged.
    /// </summary>
    internal static unsafe int AddListString(CListBox* list, char* lpszItem)
    {
        return SendMessage((HWND__*)(*(int*)((byte*)list + 32)), 384u, 0u, (int)lpszItem);
    }

    /// <summary>
    /// Sends cxExtent as the first message parameter, cast to uint.
    /// </summary>
    internal static unsafe void SetListHorizontalExtent(CListBox* list, int cxExtent)
    {
        SendMessage((HWND__*)(*(int*)((byte*)list + 32)), 404u, (uint)cxExtent, 0);
    }

    /// <summary>
    /// The item count is whatever SendMessage returns for this message.
    /// </summary>
    internal static unsafe int GetListCount(CListBox* list)
    {
        return SendMessage((HWND__*)(*(int*)((byte*)list + 32)), 395u, 0u, 0);
    }

    internal static unsafe void ClearRect(CRect* rect)
    {
        SetRectEmpty((tagRECT*)rect);
    }

    /// <summary>
    /// The properties window is embedded in the main frame at byte offset 45988. The returned
    /// pointer therefore lives exactly as long as the main frame, and nothing is allocated.
    /// </summary>
    internal static unsafe CPropertiesWnd* GetPropertiesWnd()
    {
        return (CPropertiesWnd*)((byte*)Module1.GetMainFrame() + 45988);
    }

    /// <summary>
    /// Both line-cap combo types are torn down by the same ComboBoxLineCap destroy helper.
    /// </summary>
    internal static unsafe void DisposeLineCapStartCombo(ComboBoxLineCapStart* combo)
    {
        Module1.DestroyComboBoxLineCap((DevSdk.Ct.ComboBoxLineCap*)combo);
    }

    internal static unsafe void DisposeLineCapEndCombo(ComboBoxLineCapEnd* combo)
    {
        Module1.DestroyComboBoxLineCap((DevSdk.Ct.ComboBoxLineCap*)combo);
    }

    internal static unsafe void InitComboBoxDummy(CComboBoxDummy* combo)
    {
    }

    internal static unsafe void DisposeComboBoxDummy(CComboBoxDummy* combo)
    {
        Module1.DestroyCComboBox((CComboBox*)combo);
    }

    /// <summary>
    /// Parses the string with _wtof, which yields 0.0 for text that is not a number. The value is
    /// stored at offset 112 of the rubber element, then copied to the live element and to offset
    /// 232 of the property. For input "2.5", all three slots end up holding 2.5.
    /// </summary>
    internal static unsafe void ApplyFilletRadius(PropertyGridPropertyFilletRad* property, DevSdk.File.Element2dRect* ptr, DevSdk.File.Element2dRect* rubber, CStringRef* val)
    {
        *(double*)((byte*)rubber + 112) = Module1._wtof(Module1.CStringGetString((ATL.CSimpleString*)val));
        *(double*)((byte*)ptr + 112) = *(double*)((byte*)rubber + 112);
        *(double*)((byte*)property + 232) = *(double*)((byte*)ptr + 112);
    }

    /// <summary>
    /// Fillet-radius properties are torn down through the spin-property base.
    /// </summary>
    internal static unsafe void DisposeFilletRadProperty(PropertyGridPropertyFilletRad* property)
    {
        Module1.DestroyPropertyBaseSpin((PropertyGridPropertyBaseSpin*)property);
    }

    internal static unsafe void DisposePropertyBase(PropertyGridPropertyBase* property)
    {
        Module1.DestroyCMFCPropertyGridProperty((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void DisposeAlignBase(PropertyGridPropertyAlignBase* property)
    {
        Module1.DestroyCMFCPropertyGridProperty((CMFCPropertyGridProperty*)property);
    }

    /// <summary>
    /// Each Dispose...Property helper hands its object to one base Dispose helper, which calls the
    /// MFC property or color-property destroy helper. The chosen base does not always match the
    /// property's name; font size, for example, goes through the align base.
    /// </summary>
    internal static unsafe void DisposeAlignProperty(PropertyGridPropertyAlign* property)
    {
        Module1.DisposeAlignBase((PropertyGridPropertyAlignBase*)property);
    }

    /// <summary>
    /// The combo's selected index is cast straight to the enum, so index n becomes StringAlignment
    /// value n. The combo's items must therefore follow the enum's order.
    /// </summary>
    internal static unsafe Gdiplus.StringAlignment GetLineAlignment(PropertyGridPropertyLineAlign* property, CComboBoxDummy* combo)
    {
        return (Gdiplus.StringAlignment)(Module1.CComboBoxGetCurSel((CComboBox*)combo));
    }

    internal static unsafe void DisposeLineAlignProperty(PropertyGridPropertyLineAlign* property)
    {
        Module1.DisposeAlignBase((PropertyGridPropertyAlignBase*)property);
    }

    /// <summary>
    /// Looks up the alpha for the combo's index in the double vector 840 bytes into the properties
    /// window. GetHatchAlpha and ApplyImageAlpha use that same table. A selection of -1 is passed
    /// on as 4294967295 after the cast to uint.
    /// </summary>
    internal static unsafe double GetLineAlpha(PropertyGridPropertyLineAlpha* property, CComboBoxDummy* combo)
    {
        return *Module1.ElementAtChecked((DoubleVector*)((byte*)Module1.GetPropertiesWnd() + 840), (uint)Module1.CComboBoxGetCurSel((CComboBox*)combo));
    }

    /// <summary>
    /// Main-frame offset 44192 holds the default line alpha. The other SetDefault helpers write
    /// neighbouring main-frame slots between 44168 and 44224.
    /// </summary>
    internal static unsafe void SetDefaultLineAlpha(PropertyGridPropertyLineAlpha* property, CComboBoxDummy* combo)
    {
        *(double*)((byte*)Module1.GetMainFrame() + 44192) = Module1.GetLineAlpha(property, combo);
    }

    /// <summary>
    /// The rubber element is written first and the live element is then copied from it, so both
    /// hold the same alpha at offset 32. The numeric Apply helpers below keep the two elements
    /// equal in the same way.
    /// </summary>
    internal static unsafe void ApplyLineAlpha(PropertyGridPropertyLineAlpha* property, DevSdk.File.Element2dA* ptr, DevSdk.File.Element2dA* rubber, CComboBoxDummy* combo)
    {
        *(double*)((byte*)rubber + 32) = Module1.GetLineAlpha(property, combo);
        *(double*)((byte*)ptr + 32) = *(double*)((byte*)rubber + 32);
    }

    internal static unsafe void DisposeAlphaBase(PropertyGridPropertyAlphaBase* property)
    {
        Module1.DestroyCMFCPropertyGridProperty((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void DisposeLineAlphaProperty(PropertyGridPropertyLineAlpha* property)
    {
        Module1.DisposeAlphaBase((PropertyGridPropertyAlphaBase*)property);
    }

    /// <summary>
    /// Does the same table lookup as GetLineAlpha inline, writing to offset 160 of the image
    /// elements.
    /// </summary>
    internal static unsafe void ApplyImageAlpha(PropertyGridPropertyImageAlpha* property, DevSdk.File.Element2dImage* ptr, DevSdk.File.Element2dImage* rubber, CComboBoxDummy* combo)
    {
        *(double*)((byte*)rubber + 160) = *Module1.ElementAtChecked((DoubleVector*)((byte*)Module1.GetPropertiesWnd() + 840), (uint)Module1.CComboBoxGetCurSel((CComboBox*)combo));
        *(double*)((byte*)ptr + 160) = *(double*)((byte*)rubber + 160);
    }

    internal static unsafe void DisposeImageBase(PropertyGridPropertyImageBase* property)
    {
        Module1.DestroyCMFCPropertyGridProperty((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void DisposeImageAlphaProperty(PropertyGridPropertyImageAlpha* property)
    {
        Module1.DisposeImageBase((PropertyGridPropertyImageBase*)property);
    }

    internal static unsafe double GetHatchAlpha(PropertyGridPropertyHatchAlpha* property, CComboBoxDummy* combo)
    {
        return *Module1.ElementAtChecked((DoubleVector*)((byte*)Module1.GetPropertiesWnd() + 840), (uint)Module1.CComboBoxGetCurSel((CComboBox*)combo));
    }

    internal static unsafe void SetDefaultHatchAlpha(PropertyGridPropertyHatchAlpha* property, CComboBoxDummy* combo)
    {
        *(double*)((byte*)Module1.GetMainFrame() + 44224) = Module1.GetHatchAlpha(property, combo);
    }

    /// <summary>
    /// Hatch alpha goes to offset 96 of the rectangle elements, a different slot from the line
    /// alpha at offset 32.
    /// </summary>
    internal static unsafe void ApplyHatchAlpha(PropertyGridPropertyHatchAlpha* property, DevSdk.File.Element2dRect* ptr, DevSdk.File.Element2dRect* rubber, CComboBoxDummy* combo)
    {
        *(double*)((byte*)rubber + 96) = Module1.GetHatchAlpha(property, combo);
        *(double*)((byte*)ptr + 96) = *(double*)((byte*)rubber + 96);
    }

    internal static unsafe void DisposeHatchBase(PropertyGridPropertyHatchBase* property)
    {
        Module1.DestroyCMFCPropertyGridProperty((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void DisposeHatchAlphaProperty(PropertyGridPropertyHatchAlpha* property)
    {
        Module1.DisposeHatchBase((PropertyGridPropertyHatchBase*)property);
    }

    /// <summary>
    /// Font sizes come from their own double vector, 816 bytes into the properties window.
    /// </summary>
    internal static unsafe double GetFontSize(PropertyGridPropertyFontSize* property, CComboBoxDummy* combo)
    {
        double result = *Module1.ElementAtChecked((DoubleVector*)((byte*)Module1.GetPropertiesWnd() + 816), (uint)Module1.CComboBoxGetCurSel((CComboBox*)combo));
        return result;
    }

    internal static unsafe void SetDefaultFontSize(PropertyGridPropertyFontSize* property, CComboBoxDummy* combo)
    {
        *(double*)((byte*)Module1.GetMainFrame() + 44168) = Module1.GetFontSize(property, combo);
    }

    /// <summary>
    /// Offset 144 of the text elements holds the size; ApplyFontStyle uses offset 152 right after
    /// it.
    /// </summary>
    internal static unsafe void ApplyFontSize(PropertyGridPropertyFontSize* property, DevSdk.File.Element2dTextA* ptr, DevSdk.File.Element2dTextA* rubber, CComboBoxDummy* combo)
    {
        *(double*)((byte*)rubber + 144) = Module1.GetFontSize(property, combo);
        *(double*)((byte*)ptr + 144) = *(double*)((byte*)rubber + 144);
    }

    internal static unsafe void DisposeFontSizeProperty(PropertyGridPropertyFontSize* property)
    {
        Module1.DisposeAlignBase((PropertyGridPropertyAlignBase*)property);
    }

    /// <summary>
    /// Font styles come from the ValueVector 888 bytes into the properties window. Each entry's
    /// first int is the style, so index n returns the style stored in entry n, not n itself. A -1
    /// selection fails ValueVectorAt's bounds check.
    /// </summary>
    internal static unsafe Gdiplus.FontStyle GetFontStyle(PropertyGridPropertyFontStyle* property, CComboBoxDummy* combo)
    {
        return (Gdiplus.FontStyle)(*(int*)(Module1.ValueVectorAt((ValueVector*)((byte*)Module1.GetPropertiesWnd() + 888), (uint)Module1.CComboBoxGetCurSel((CComboBox*)combo))));
    }

    internal static unsafe void SetDefaultFontStyle(PropertyGridPropertyFontStyle* property, CComboBoxDummy* combo)
    {
        *(int*)((byte*)Module1.GetMainFrame() + 44176) = (int)(Module1.GetFontStyle(property, combo));
    }

    internal static unsafe void ApplyFontStyle(PropertyGridPropertyFontStyle* property, DevSdk.File.Element2dTextA* ptr, DevSdk.File.Element2dTextA* rubber, CComboBoxDummy* combo)
    {
        *(int*)((byte*)rubber + 152) = (int)(Module1.GetFontStyle(property, combo));
        *(int*)((byte*)ptr + 152) = *(int*)((byte*)rubber + 152);
    }

    internal static unsafe void DisposeFontStyleProperty(PropertyGridPropertyFontStyle* property)
    {
        Module1.DisposeAlignBase((PropertyGridPropertyAlignBase*)property);
    }

    /// <summary>
    /// The first combo item, index 0, enables fixed rate. Any other index, including -1 for no
    /// selection, disables it. The same flag goes to offset 152 of both elements.
    /// </summary>
    internal static unsafe void ApplyFixedRate(PropertyGridPropertyFixedRate* property, DevSdk.File.Element2dImage* ptr, DevSdk.File.Element2dImage* rubber, CComboBoxDummy* combo)
    {
        int enabled = ((Module1.CComboBoxGetCurSel((CComboBox*)combo) == 0) ? 1 : 0);
        *(int*)((byte*)rubber + 152) = enabled;
        *(int*)((byte*)ptr + 152) = enabled;
    }

    internal static unsafe void DisposeFixedRateProperty(PropertyGridPropertyFixedRate* property)
    {
        Module1.DisposeImageBase((PropertyGridPropertyImageBase*)property);
    }

    /// <summary>
    /// Line widths come from the double vector 864 bytes into the properties window.
    /// </summary>
    internal static unsafe double GetLineWidth(PropertyGridPropertyLineWidth* property, CComboBoxDummy* combo)
    {
        return *Module1.ElementAtChecked((DoubleVector*)((byte*)Module1.GetPropertiesWnd() + 864), (uint)Module1.CComboBoxGetCurSel((CComboBox*)combo));
    }

    internal static unsafe void SetDefaultLineWidth(PropertyGridPropertyLineWidth* property, CComboBoxDummy* combo)
    {
        *(double*)((byte*)Module1.GetMainFrame() + 44200) = Module1.GetLineWidth(property, combo);
    }

    /// <summary>
    /// Line width sits at offset 16 of both elements, ahead of the colour at 24 and the alpha at
    /// 32.
    /// </summary>
    internal static unsafe void ApplyLineWidth(PropertyGridPropertyLineWidth* property, DevSdk.File.Element2dA* ptr, DevSdk.File.Element2dA* rubber, CComboBoxDummy* combo)
    {
        *(double*)((byte*)rubber + 16) = Module1.GetLineWidth(property, combo);
        *(double*)((byte*)ptr + 16) = *(double*)((byte*)rubber + 16);
    }

    internal static unsafe void DisposeLineWidthProperty(PropertyGridPropertyLineWidth* property)
    {
        Module1.DisposeAlphaBase((PropertyGridPropertyAlphaBase*)property);
    }

    internal static unsafe void DisposeLineTypeBase(PropertyGridPropertyLineTypeBase* property)
    {
        Module1.DestroyCMFCPropertyGridProperty((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void DisposeLineTypeProperty(PropertyGridPropertyLineType* property)
    {
        Module1.DisposeLineTypeBase((PropertyGridPropertyLineTypeBase*)property);
    }

    internal static unsafe void DisposeHatchPatternBase(PropertyGridPropertyHatchPatternBase* property)
    {
        Module1.DestroyCMFCPropertyGridProperty((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void DisposeHatchPatternProperty(PropertyGridPropertyHatchPattern* property)
    {
        Module1.DisposeHatchPatternBase((PropertyGridPropertyHatchPatternBase*)property);
    }

    internal static unsafe void DisposeFontNameTextBase(PropertyGridPropertyFontNameTextBase* property)
    {
        Module1.DestroyCMFCPropertyGridProperty((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void DisposeFontNameTextProperty(PropertyGridPropertyFontNameText* property)
    {
        Module1.DisposeFontNameTextBase((PropertyGridPropertyFontNameTextBase*)property);
    }

    internal static unsafe void DisposeFontNameBarcodeBase(PropertyGridPropertyFontNameBarcodeBase* property)
    {
        Module1.DestroyCMFCPropertyGridProperty((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void DisposeFontNameBarcodeProperty(PropertyGridPropertyFontNameBarcode* property)
    {
        Module1.DisposeFontNameBarcodeBase((PropertyGridPropertyFontNameBarcodeBase*)property);
    }

    internal static unsafe void DisposeLineCapStartBase(PropertyGridPropertyLineCapStartBase* property)
    {
        Module1.DestroyCMFCPropertyGridProperty((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void DisposeLineCapStartProperty(PropertyGridPropertyLineCapStart* property)
    {
        Module1.DisposeLineCapStartBase((PropertyGridPropertyLineCapStartBase*)property);
    }

    internal static unsafe void DisposeLineCapEndBase(PropertyGridPropertyLineCapEndBase* property)
    {
        Module1.DestroyCMFCPropertyGridProperty((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void DisposeLineCapEndProperty(PropertyGridPropertyLineCapEnd* property)
    {
        Module1.DisposeLineCapEndBase((PropertyGridPropertyLineCapEndBase*)property);
    }

    /// <summary>
    /// Indices 0, 1 and 2 map to the fillet modes with the same value. Any other index, such as -1
    /// for no selection, keeps the default 0. The mode is written to offset 104 of both elements.
    /// </summary>
    internal static unsafe void ApplyFilletMode(PropertyGridPropertyFilletMode* property, DevSdk.File.Element2dRect* ptr, DevSdk.File.Element2dRect* rubber, CComboBoxDummy* combo)
    {
        DevSdk.File.Element2dRect.emFilletMode emFilletMode = default(DevSdk.File.Element2dRect.emFilletMode);
        int index = Module1.CComboBoxGetCurSel((CComboBox*)combo);
        switch (index)
        {
            case 0:
                emFilletMode = 0;
                break;
            case 1:
                emFilletMode = (DevSdk.File.Element2dRect.emFilletMode)1;
                break;
            case 2:
                emFilletMode = (DevSdk.File.Element2dRect.emFilletMode)2;
                break;
        }
        *(int*)((byte*)rubber + 104) = (int)emFilletMode;
        *(int*)((byte*)ptr + 104) = (int)emFilletMode;
    }

    internal static unsafe void DisposeFilletModeProperty(PropertyGridPropertyFilletMode* property)
    {
        Module1.DisposeHatchBase((PropertyGridPropertyHatchBase*)property);
    }

    /// <summary>
    /// The int at offset 228 of the property picks which of four flags, at offsets 120, 124, 128 or
    /// 132, is set. A value outside 0 to 3 writes nothing. As in ApplyFixedRate, combo index 0 sets
    /// the flag to 1 and any other index sets it to 0.
    /// </summary>
    internal static unsafe void ApplyFillet(PropertyGridPropertyFillet* property, DevSdk.File.Element2dRect* ptr, DevSdk.File.Element2dRect* rubber, CComboBoxDummy* combo)
    {
        switch (*(int*)((byte*)property + 228))
        {
            case 0:
                {
                    int enabled = ((Module1.CComboBoxGetCurSel((CComboBox*)combo) == 0) ? 1 : 0);
                    *(int*)((byte*)rubber + 120) = enabled;
                    *(int*)((byte*)ptr + 120) = enabled;
                    break;
                }
            case 1:
                {
                    int enabled = ((Module1.CComboBoxGetCurSel((CComboBox*)combo) == 0) ? 1 : 0);
                    *(int*)((byte*)rubber + 124) = enabled;
                    *(int*)((byte*)ptr + 124) = enabled;
                    break;
                }
            case 2:
                {
                    int enabled = ((Module1.CComboBoxGetCurSel((CComboBox*)combo) == 0) ? 1 : 0);
                    *(int*)((byte*)rubber + 128) = enabled;
                    *(int*)((byte*)ptr + 128) = enabled;
                    break;
                }
            case 3:
                {
                    int enabled = ((Module1.CComboBoxGetCurSel((CComboBox*)combo) == 0) ? 1 : 0);
                    *(int*)((byte*)rubber + 132) = enabled;
                    *(int*)((byte*)ptr + 132) = enabled;
                    break;
                }
        }
    }

    internal static unsafe void DisposeFilletProperty(PropertyGridPropertyFillet* property)
    {
        Module1.DisposeHatchBase((PropertyGridPropertyHatchBase*)property);
    }

    /// <summary>
    /// The new string is assigned to the rubber element's string at offset 40. The value returned
    /// by that assignment is then assigned to the live element's string.
    /// </summary>
    internal static unsafe void ApplyObjectName(PropertyGridPropertyObjectName* property, DevSdk.File.Element2dA* ptr, DevSdk.File.Element2dA* rubber, CStringRef* val)
    {
        Module1.CStringAssign((CStringRef*)((byte*)ptr + 40), Module1.CStringAssign((CStringRef*)((byte*)rubber + 40), val));
    }

    internal static unsafe void DisposeObjectNameBase(PropertyGridPropertyObjectNameBase* property)
    {
        Module1.DestroyCMFCPropertyGridProperty((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void DisposeObjectNameProperty(PropertyGridPropertyObjectName* property)
    {
        Module1.DisposeObjectNameBase((PropertyGridPropertyObjectNameBase*)property);
    }

    /// <summary>
    /// The colour value goes through SetColorRgb into the main-frame default slot at offset 44184.
    /// </summary>
    internal static unsafe void SetDefaultLineColor(PropertyGridColorPropertyElement2dLine* property, int value)
    {
        Module1.SetColorRgb((Gdiplus.Color*)((byte*)Module1.GetMainFrame() + 44184), (uint)value);
    }

    /// <summary>
    /// Here the live element is written before the rubber one; both get the same value at offset
    /// 24.
    /// </summary>
    internal static unsafe void ApplyLineColor(PropertyGridColorPropertyElement2dLine* property, DevSdk.File.Element2dA* ptr, DevSdk.File.Element2dA* rubber, int value)
    {
        Module1.SetColorRgb((Gdiplus.Color*)((byte*)ptr + 24), (uint)value);
        Module1.SetColorRgb((Gdiplus.Color*)((byte*)rubber + 24), (uint)value);
    }

    internal static unsafe void DisposeColorPropertyBase(PropertyGridColorPropertyBase* property)
    {
        Module1.DestroyCMFCPropertyGridColorProperty((CMFCPropertyGridColorProperty*)property);
    }

    internal static unsafe void DisposeLineColorProperty(PropertyGridColorPropertyElement2dLine* property)
    {
        Module1.DisposeColorPropertyBase((PropertyGridColorPropertyBase*)property);
    }

    internal static unsafe void SetDefaultRectForeColor(PropertyGridColorPropertyElement2dRectF* property, int value)
    {
        Module1.SetColorRgb((Gdiplus.Color*)((byte*)Module1.GetMainFrame() + 44212), (uint)value);
    }

    /// <summary>
    /// Fore and back colours use offsets 84 and 88 of the rectangle elements, matched by main-frame
    /// defaults at 44212 and 44216.
    /// </summary>
    internal static unsafe void ApplyRectForeColor(PropertyGridColorPropertyElement2dRectF* property, DevSdk.File.Element2dRect* ptr, DevSdk.File.Element2dRect* rubber, int value)
    {
        Module1.SetColorRgb((Gdiplus.Color*)((byte*)ptr + 84), (uint)value);
        Module1.SetColorRgb((Gdiplus.Color*)((byte*)rubber + 84), (uint)value);
    }

    internal static unsafe void DisposeColorPropertyRectBase(PropertyGridColorPropertyRectBase* property)
    {
        Module1.DestroyCMFCPropertyGridColorProperty((CMFCPropertyGridColorProperty*)property);
    }

    internal static unsafe void DisposeRectForeColorProperty(PropertyGridColorPropertyElement2dRectF* property)
    {
        Module1.DisposeColorPropertyRectBase((PropertyGridColorPropertyRectBase*)property);
    }

    internal static unsafe void SetDefaultRectBackColor(PropertyGridColorPropertyElement2dRectB* property, int value)
    {
        Module1.SetColorRgb((Gdiplus.Color*)((byte*)Module1.GetMainFrame() + 44216), (uint)value);
    }

    internal static unsafe void ApplyRectBackColor(PropertyGridColorPropertyElement2dRectB* property, DevSdk.File.Element2dRect* ptr, DevSdk.File.Element2dRect* rubber, int value)
    {
        Module1.SetColorRgb((Gdiplus.Color*)((byte*)ptr + 88), (uint)value);
        Module1.SetColorRgb((Gdiplus.Color*)((byte*)rubber + 88), (uint)value);
    }

    internal static unsafe void DisposeRectBackColorProperty(PropertyGridColorPropertyElement2dRectB* property)
    {
        Module1.DisposeColorPropertyRectBase((PropertyGridColorPropertyRectBase*)property);
    }

    internal static unsafe void SetDefaultFontColor(PropertyGridColorPropertyFont* property, int value)
    {
        Module1.SetColorRgb((Gdiplus.Color*)((byte*)Module1.GetMainFrame() + 44180), (uint)value);
    }

    /// <summary>
    /// Font colour is at offset 156 of the text elements, after the style at 152.
    /// </summary>
    internal static unsafe void ApplyFontColor(PropertyGridColorPropertyFont* property, DevSdk.File.Element2dTextA* ptr, DevSdk.File.Element2dTextA* rubber, int value)
    {
        Module1.SetColorRgb((Gdiplus.Color*)((byte*)ptr + 156), (uint)value);
        Module1.SetColorRgb((Gdiplus.Color*)((byte*)rubber + 156), (uint)value);
    }

    internal static unsafe void DisposeColorPropertyFontBase(PropertyGridColorPropertyFontBase* property)
    {
        Module1.DestroyCMFCPropertyGridColorProperty((CMFCPropertyGridColorProperty*)property);
    }

    internal static unsafe void DisposeFontColorProperty(PropertyGridColorPropertyFont* property)
    {
        Module1.DisposeColorPropertyFontBase((PropertyGridColorPropertyFontBase*)property);
    }

    /// <summary>
    /// Text is at offset 136 of the text elements and is assigned in the same chained way as in
    /// ApplyObjectName.
    /// </summary>
    internal static unsafe void ApplyText(PropertyGridPropertyText* property, DevSdk.File.Element2dTextA* ptr, DevSdk.File.Element2dTextA* rubber, CStringRef* val)
    {
        Module1.CStringAssign((CStringRef*)((byte*)ptr + 136), Module1.CStringAssign((CStringRef*)((byte*)rubber + 136), val));
    }

    internal static unsafe void DisposeTextBase(PropertyGridPropertyTextBase* property)
    {
        Module1.DestroyCMFCPropertyGridProperty((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void DisposeTextProperty(PropertyGridPropertyText* property)
    {
        Module1.DisposeTextBase((PropertyGridPropertyTextBase*)property);
    }

    internal static unsafe void DisposePropertiesToolBar(CPropertiesToolBar* toolBar)
    {
        Module1.DestroyCMFCToolBar((CMFCToolBar*)toolBar);
    }

    /// <summary>
    /// Only the string at offset 4 needs teardown; the style int at offset 0 is left as it is.
    /// </summary>
    internal static unsafe void DisposeValueEntry(ValueEntry* entry)
    {
        Module1.DestroyCString((CStringRef*)((byte*)entry + 4));
    }

    internal static unsafe AFX_MSGMAP* GetPropertiesWndMessageMap(CPropertiesWnd* propertiesWnd)
    {
        return Module1.GetPropertiesWndThisMessageMap();
    }

    /// <summary>
    /// The mode combo is 920 bytes into the properties window, and index 0 means the defaults entry
    /// is selected. RefreshPropertyList and GetPropertyMode test the same index.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDefaultsSelected(CPropertiesWnd* propertiesWnd)
    {
        return (Module1.CComboBoxGetCurSel((CComboBox*)((byte*)propertiesWnd + 920)) == 0);
    }

    /// <summary>
    /// Fills the grid with groups for the current report document's selection; with no current
    /// document, nothing is added. A type-specific group is added only when its count equals the
    /// total selected, so a mixed selection shows only the shared groups.
    /// </summary>
    internal static unsafe void ShowSelectedElementProperties(CPropertiesWnd* propertiesWnd)
    {
        KReportDoc* doc = Module1.GetCurrentReportDoc();
        if (doc != null)
        {
            // A count of 0 means nothing is selected. The list is then left with no element groups
            // added.
            int selectedCount = (int)Module1.GetDragVectorSize((std.DragVector*)((byte*)doc + 452));
            if (selectedCount == 0)
            {
                return;
            }
            // Each count is taken over the current selection. The two ...AsFlag results are used
            // only as zero or nonzero.
            int lineCount = Module1.CountSelectedLines();
            int textCount = Module1.CountSelectedTexts();
            int barcodeCount = Module1.CountSelectedBarcodes();
            int rectCount = Module1.CountSelectedRects();
            int anyText = Module1.CountSelectedTextsAsFlag();
            int anyImage = Module1.CountSelectedImagesAsFlag();
            // The result of CountSelectedSelRects is not kept.
            Module1.CountSelectedSelRects();
            int imageCount = Module1.CountSelectedImages();
            int userImageCount = Module1.CountSelectedUserImages();
            int type8Count = Module1.CountSelectedType8();
            int type9Count = Module1.CountSelectedType9();
            int type10Count = Module1.CountSelectedType10();
            int type11Count = Module1.CountSelectedType11();
            int type12Count = Module1.CountSelectedType12();
            int type13Count = Module1.CountSelectedType13();
            int type14Count = Module1.CountSelectedType14();
            // From here on, the AddImageGroup group is matched against CountSelectedImages's value
            // minus CountSelectedUserImages's, not against CountSelectedImages's own result.
            imageCount -= userImageCount;
            // AddObjectGroup runs before any group is added, whatever the selected type.
            Module1.AddObjectGroup(propertiesWnd);
            // A nonzero anyImage suppresses both the AddLineGroup group and the AddFillGroup group below.
            if (anyImage == 0)
            {
                Module1.AddLineGroup(propertiesWnd);
            }
            // For example, with 3 selected elements that are all barcodes, the barcode group is
            // added. With 2 barcodes and 1 text, neither the barcode group nor the text group is
            // added.
            if (barcodeCount == selectedCount)
            {
                Module1.AddBarcodeGroup(propertiesWnd);
            }
            if (rectCount == selectedCount && anyImage == 0)
            {
                Module1.AddFillGroup(propertiesWnd);
            }
            // AddFilletGroup needs both flags to be zero in addition to the type match.
            if (rectCount == selectedCount && anyImage == 0 && anyText == 0)
            {
                Module1.AddFilletGroup(propertiesWnd);
            }
            // The text and font groups always appear together for an all-text selection.
            if (textCount == selectedCount)
            {
                Module1.AddTextGroup(propertiesWnd);
                Module1.AddFontGroup(propertiesWnd);
            }
            if (lineCount == selectedCount)
            {
                Module1.AddLineEndsGroup(propertiesWnd);
            }
            if (imageCount == selectedCount)
            {
                Module1.AddImageGroup(propertiesWnd);
            }
            if (userImageCount == selectedCount)
            {
                Module1.AddUserImageGroup(propertiesWnd);
            }
            if (type8Count == selectedCount)
            {
                Module1.AddType8Group(propertiesWnd);
            }
            if (type9Count == selectedCount)
            {
                Module1.AddType9Group(propertiesWnd);
            }
            if (type10Count == selectedCount)
            {
                Module1.AddType10Group(propertiesWnd);
            }
            if (type11Count == selectedCount)
            {
                Module1.AddType11Group(propertiesWnd);
            }
            if (type12Count == selectedCount)
            {
                Module1.AddType12Group(propertiesWnd);
            }
            if (type13Count == selectedCount)
            {
                Module1.AddType13Group(propertiesWnd);
            }
            if (type14Count == selectedCount)
            {
                Module1.AddType14Group(propertiesWnd);
            }
        }
    }

    /// <summary>
    /// Adds these four groups in this order, without the object group used for selections.
    /// </summary>
    internal static unsafe void ShowDefaultProperties(CPropertiesWnd* propertiesWnd)
    {
        Module1.AddLineGroup(propertiesWnd);
        Module1.AddFillGroup(propertiesWnd);
        Module1.AddBarcodeGroup(propertiesWnd);
        Module1.AddFontGroup(propertiesWnd);
    }

    /// <summary>
    /// Clears and redraws the grid at offset 4080 before refilling it, so groups from the previous
    /// mode or selection never remain. A final redraw of the whole window shows the result.
    /// </summary>
    internal static unsafe void RefreshPropertyList(CPropertiesWnd* propertiesWnd)
    {
        Module1.RemoveAllGridProperties((CMFCPropertyGridCtrl*)((byte*)propertiesWnd + 4080));
        Module1.RedrawWnd((CWnd*)((byte*)propertiesWnd + 4080), null, null, 261u);
        // Index 0 of the mode combo selects the defaults. Any other index, including -1, shows the
        // selection's properties.
        if (Module1.CComboBoxGetCurSel((CComboBox*)((byte*)propertiesWnd + 920)) == 0)
        {
            Module1.ShowDefaultProperties(propertiesWnd);
        }
        else
        {
            Module1.ShowSelectedElementProperties(propertiesWnd);
        }
        Module1.RedrawWnd((CWnd*)propertiesWnd, null, null, 261u);
    }

    internal static unsafe void OnExpandAllProperties(CPropertiesWnd* propertiesWnd)
    {
        // Passes 1 so that every property group in the grid is expanded.
        Module1.ExpandAllGridProperties((CMFCPropertyGridCtrl*)((byte*)propertiesWnd + 4080), 1);
    }

    internal static unsafe void OnUpdateExpandAllProperties(CPropertiesWnd* propertiesWnd, CCmdUI* pCmdUI)
    {
    }

    internal static unsafe void OnSortProperties(CPropertiesWnd* propertiesWnd)
    {
        // The sort state is inverted: a zero result from IsGridAlphabeticMode turns sorting on, and any nonzero
        // result turns it off.
        int toggled = ((Module1.IsGridAlphabeticMode((CMFCPropertyGridCtrl*)((byte*)propertiesWnd + 4080)) == 0) ? 1 : 0);
        Module1.SetGridAlphabeticMode((CMFCPropertyGridCtrl*)((byte*)propertiesWnd + 4080), toggled);
    }

    internal static unsafe void OnProperties1(CPropertiesWnd* propertiesWnd)
    {
    }

    internal static unsafe void OnUpdateProperties1(CPropertiesWnd* propertiesWnd, CCmdUI* pCmdUI)
    {
    }

    internal static unsafe void OnProperties2(CPropertiesWnd* propertiesWnd)
    {
    }

    internal static unsafe void OnUpdateProperties2(CPropertiesWnd* propertiesWnd, CCmdUI* pCmdUI)
    {
    }

    internal static unsafe void OnPropertiesWndSetFocus(CPropertiesWnd* propertiesWnd, CWnd* pOldWnd)
    {
        // The base pane's focus handling runs first, then focus moves to the property grid at
        // offset 4080.
        Module1.CDockablePaneOnSetFocus((CDockablePane*)propertiesWnd, pOldWnd);
        Module1.CWndSetFocus((CWnd*)((byte*)propertiesWnd + 4080));
    }

    internal static unsafe void OnPropertiesWndSettingChange(CPropertiesWnd* propertiesWnd, uint uFlags, char* lpszSection)
    {
        Module1.CDockablePaneOnSettingChange((CDockablePane*)propertiesWnd, uFlags, lpszSection);
        // After the base handles the setting change, the list font is set again so that the grid
        // follows the new settings.
        Module1.SetPropertyListFont(propertiesWnd);
    }

    internal static unsafe enumProperty GetPropertyMode(CPropertiesWnd* propertiesWnd)
    {
        // Maps combo index 0 to mode 0 and every other index to mode 1.
        return (enumProperty)((Module1.CComboBoxGetCurSel((CComboBox*)((byte*)propertiesWnd + 920)) == 0) ? 0 : 1);
    }

    internal static unsafe uint GetValueVectorSize(ValueVector* vector)
    {
        // The begin pointer at offset 12 is subtracted from the end pointer at offset 16, and the
        // difference is shifted right by 3 because each ValueEntry takes 8 bytes. For example,
        // begin 1000 and end 1024 give 24 >> 3 = 3 entries.
        return (uint)(*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12) >> 3);
    }

    internal static unsafe ValueEntry* ValueVectorAt(ValueVector* vector, uint _Pos)
    {
        // A position at or past the size calls _invalid_parameter_noinfo before the address is
        // computed.
        if (_Pos >= Module1.GetValueVectorSize(vector))
        {
            Module1._invalid_parameter_noinfo();
        }
        // A valid position returns begin + pos * 8, so position 2 with begin 1000 gives 1016.
        return (ValueEntry*)(*(int*)((byte*)vector + 12) + (int)_Pos * 8);
    }

    /// <summary>
    /// Lays out an entry as the style int at offset 0 and a copy-constructed string at offset 4.
    /// This is the same layout that ValueVectorAt's 8-byte stride and DisposeValueEntry assume.
    /// </summary>
    internal static unsafe ValueEntry* ConstructValueEntry(ValueEntry* entry, Gdiplus.FontStyle* _Val1, CStringRef* _Val2)
    {
        *(int*)(byte*)entry = *(int*)_Val1;
        Module1.CStringCopyConstruct((CStringRef*)((byte*)entry + 4), _Val2);
        return entry;
    }

    /// <summary>
    /// No control is created: the pointer already stored at offset 188 of the property is returned,
    /// and the rectangle is ignored.
    /// </summary>
    internal static unsafe CSpinButtonCtrl* CreateSpinControl(PropertyGridPropertyBaseSpin* property, CRect rectSpin)
    {
        return (CSpinButtonCtrl*)(*(int*)((byte*)property + 188));
    }

    internal static unsafe int OnEditPropertyBase(PropertyGridPropertyBase* property, tagPOINT* pt)
    {
        // InPlaceEditActive is true only between the start of an edit here and the reset in the end-edit path.
        Module1.InPlaceEditActive = true;
        return Module1.GridPropertyOnClickValue((CMFCPropertyGridProperty*)property, pt);
    }

    internal static unsafe int OnEndEditPropertyBase(PropertyGridPropertyBase* property)
    {
        // ApplyPropertyBaseEditText runs while InPlaceEditActive is still true, and the flag is
        // cleared before the base end-edit call.
        Module1.ApplyPropertyBaseEditText(property);
        Module1.InPlaceEditActive = false;
        return Module1.GridPropertyOnEndEdit((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void ApplyAlignCombo(PropertyGridPropertyAlignBase* property, CComboBoxDummy* combo)
    {
    }

    internal static unsafe void OnSelectAlignCombo(PropertyGridPropertyAlignBase* property)
    {
        // The derived handler (ApplyAlignComboSelection) runs before the base selection handling in
        // GridPropertyOnSelectCombo. Each OnSelect method below follows this order.
        Module1.ApplyAlignComboSelection(property);
        Module1.GridPropertyOnSelectCombo((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void ApplyAlphaCombo(PropertyGridPropertyAlphaBase* property, CComboBoxDummy* combo)
    {
    }

    internal static unsafe void OnSelectAlphaCombo(PropertyGridPropertyAlphaBase* property)
    {
        Module1.ApplyAlphaComboSelection(property);
        Module1.GridPropertyOnSelectCombo((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void ApplyImageCombo(PropertyGridPropertyImageBase* property, CComboBoxDummy* combo)
    {
    }

    internal static unsafe void OnSelectImageCombo(PropertyGridPropertyImageBase* property)
    {
        Module1.ApplyImageComboSelection(property);
        Module1.GridPropertyOnSelectCombo((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void ApplyHatchCombo(PropertyGridPropertyHatchBase* property, CComboBoxDummy* combo)
    {
    }

    internal static unsafe void OnSelectHatchCombo(PropertyGridPropertyHatchBase* property)
    {
        Module1.ApplyHatchComboSelection(property);
        Module1.GridPropertyOnSelectCombo((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void ApplyLineTypeCombo(PropertyGridPropertyLineTypeBase* property, DevSdk.Ct.ComboBoxLineType* combo)
    {
    }

    internal static unsafe void OnSelectLineTypeCombo(PropertyGridPropertyLineTypeBase* property)
    {
        Module1.ApplyLineTypeComboSelection(property);
        Module1.GridPropertyOnSelectCombo((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void ApplyHatchPatternCombo(PropertyGridPropertyHatchPatternBase* property, DevSdk.Ct.ComboBoxHatch* combo)
    {
    }

    internal static unsafe void OnSelectHatchPatternCombo(PropertyGridPropertyHatchPatternBase* property)
    {
        Module1.ApplyHatchPatternComboSelection(property);
        Module1.GridPropertyOnSelectCombo((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void ApplyFontNameTextCombo(PropertyGridPropertyFontNameTextBase* property, DevSdk.Ct.ComboBoxFontName* combo)
    {
    }

    internal static unsafe void OnSelectFontNameTextCombo(PropertyGridPropertyFontNameTextBase* property)
    {
        Module1.ApplyFontNameTextComboSelection(property);
        Module1.GridPropertyOnSelectCombo((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void ApplyFontNameBarcodeCombo(PropertyGridPropertyFontNameBarcodeBase* property, DevSdk.Ct.ComboBoxFontName* combo)
    {
    }

    internal static unsafe void OnSelectFontNameBarcodeCombo(PropertyGridPropertyFontNameBarcodeBase* property)
    {
        Module1.ApplyFontNameBarcodeComboSelection(property);
        Module1.GridPropertyOnSelectCombo((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void ApplyLineCapStartCombo(PropertyGridPropertyLineCapStartBase* property, ComboBoxLineCapStart* combo)
    {
    }

    internal static unsafe void OnSelectLineCapStartCombo(PropertyGridPropertyLineCapStartBase* property)
    {
        Module1.ApplyLineCapStartComboSelection(property);
        Module1.GridPropertyOnSelectCombo((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void ApplyLineCapEndCombo(PropertyGridPropertyLineCapEndBase* property, ComboBoxLineCapEnd* combo)
    {
    }

    internal static unsafe void OnSelectLineCapEndCombo(PropertyGridPropertyLineCapEndBase* property)
    {
        Module1.ApplyLineCapEndComboSelection(property);
        Module1.GridPropertyOnSelectCombo((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe int OnEditObjectName(PropertyGridPropertyObjectNameBase* property, tagPOINT* pt)
    {
        // As in OnEditPropertyBase, the edit flag is set before the base click handling runs.
        Module1.InPlaceEditActive = true;
        return Module1.GridPropertyOnClickValue((CMFCPropertyGridProperty*)property, pt);
    }

    internal static unsafe int OnEndEditObjectName(PropertyGridPropertyObjectNameBase* property)
    {
        // ApplyObjectNameEditText runs while InPlaceEditActive is still true, and the flag is
        // cleared before the base end-edit call.
        Module1.ApplyObjectNameEditText(property);
        Module1.InPlaceEditActive = false;
        return Module1.GridPropertyOnEndEdit((CMFCPropertyGridProperty*)property);
    }

    internal static unsafe void ApplyColorValue(PropertyGridColorPropertyBase* property, int value)
    {
    }
}
