// Part of the MFC stand-in: dialogs, data exchange and controls. A dialog is made from the
// program's template (dialogTemplates: a caption and its controls, each "class id [text]"), with
// its controls as windows of the Win32 stand-in's table; CDialog keeps its template id at +84.
// DoModal reads the input device's lines until EndDialog; the end of input cancels. The verbs
// click, check, text, select, ok and cancel act on the active dialog's controls and send the
// control's notification to its parent through the parent's message map; CDialog's own map gives
// OnOK (UpdateData, then EndDialog(IDOK)) and OnCancel. A radio group is a run of radio controls.
using System;
using System.Collections.Generic;
using System.Linq;

internal unsafe partial class Module1
{
    internal const int IDOK = 1, IDCANCEL = 2, IDHELP = 9;

    internal static CDialog* activeDialog;
    internal static readonly Dictionary<int, int> dialogResults = new Dictionary<int, int>();

    /// <summary>The failure DDV functions raise; UpdateData answers it with 0.</summary>
    internal sealed class DataExchangeFailure : Exception
    {
    }

    internal static List<Win32Window> Children(int hWnd) => windows.Values.Where(window => window.Parent == hWnd).OrderBy(window => window.Handle).ToList();

    /// <summary>CDialog(nIDTemplate): the class's vtable and the template id.</summary>
    internal static void ConstructDialog(void* dialog, uint templateId, void** vtable)
    {
        *(void***)dialog = vtable;
        *(uint*)((byte*)dialog + 84) = templateId;
    }

    /// <summary>
    /// CDialog::Create: the dialog window, hidden, with its template's controls; then
    /// OnInitDialog through the vtable (CDialog's when the slot is empty).
    /// </summary>
    internal static int CreateDialogWindow(CDialog* dialog, HWND__* parent, uint templateId)
    {
        string[] parts = dialogTemplates[templateId].Split(';');
        HWND__* hWnd = CreateWindowStandIn(dialog, parent, (int)templateId, "dialog", parts[0]);
        foreach (string part in parts.Skip(1))
        {
            string[] control = part.Split(new[] { ' ' }, 3);
            FindWindow(CreateWindowStandIn(null, hWnd, int.Parse(control[1]), control[0], control.Length > 2 ? control[2] : "")).Visible = true;
        }
        void* init = Virtual(dialog, Vt.OnInitDialog);
        return init != null ? ((delegate*<void*, int>)init)(dialog) : CDialogOnInitDialog(dialog);
    }

    /// <summary>
    /// CDialog::DoModal: the dialog over the main window with the focus on its first control, then
    /// one input line at a time until EndDialog. The windows are gone when it returns.
    /// </summary>
    internal static int DoModal(CDialog* dialog)
    {
        CDialog* outer = activeDialog;
        int focus = focusWindow;
        activeDialog = dialog;
        dialogResults.Remove((int)dialog);
        int placeFocus = CreateDialogWindow(dialog, GetSafeHwnd(afxMainWnd), *(uint*)((byte*)dialog + 84));
        int hWnd = (int)GetSafeHwnd((CWnd*)dialog);
        ShowWindow((HWND__*)hWnd, 5);
        focusWindow = placeFocus != 0 ? FirstControl(hWnd) : hWnd;
        while (!dialogResults.ContainsKey((int)dialog))
        {
            string line = Console.In.ReadLine();
            if (line == null)
            {
                EndDialog(dialog, IDCANCEL);
            }
            else
            {
                HandleInput(line);
            }
        }
        DestroyWindowTree(hWnd);
        activeDialog = outer;
        focusWindow = focus;
        int result = dialogResults[(int)dialog];
        dialogResults.Remove((int)dialog);
        return result;
    }

    internal static void EndDialog(CDialog* dialog, int nResult) => dialogResults[(int)dialog] = nResult;

    /// <summary>The first visible control, looking into child dialogs (the pages of a tab control).</summary>
    internal static int FirstControl(int hWnd)
    {
        foreach (Win32Window child in Children(hWnd))
        {
            if (child.Visible)
            {
                return FirstControl(child.Handle);
            }
        }
        return hWnd;
    }

    /// <summary>DestroyWindow of a dialog: its controls go silently; each owner lets its window go.</summary>
    internal static void DestroyWindowTree(int hWnd)
    {
        foreach (Win32Window child in Children(hWnd))
        {
            child.Visible = false;
            DestroyWindowTree(child.Handle);
        }
        Win32Window window = FindWindow(hWnd);
        if (window != null && window.Owner != 0)
        {
            *(int*)(window.Owner + 32) = 0;
        }
        DestroyWindow((HWND__*)hWnd);
    }

    internal static void DialogOnOK(CDialog* dialog)
    {
        if (CWndUpdateData((CWnd*)dialog, 1) != 0)
        {
            EndDialog(dialog, IDOK);
        }
    }

    internal static void DialogOnCancel(CDialog* dialog) => EndDialog(dialog, IDCANCEL);

    internal static AFX_MSGMAP* dialogMap;

    internal static AFX_MSGMAP* GetDialogBaseMessageMap() => dialogMap != null ? dialogMap : dialogMap = MakeMessageMap(null,
        Command(IDOK, (delegate*<CDialog*, void>)&DialogOnOK),
        Command(IDCANCEL, (delegate*<CDialog*, void>)&DialogOnCancel));

    internal static bool IsDescendant(Win32Window window, int hAncestor)
    {
        Win32Window parent = FindWindow(window.Parent);
        while (parent != null && parent.Handle != hAncestor)
        {
            parent = FindWindow(parent.Parent);
        }
        return parent != null;
    }

    /// <summary>A control of the dialog or of its pages; a visible one before a hidden one.</summary>
    internal static Win32Window DialogControl(int hDialog, int nID)
    {
        Win32Window found = null;
        foreach (Win32Window window in windows.Values.OrderBy(window => window.Handle))
        {
            if (window.Id == nID && IsDescendant(window, hDialog) && (found == null || IsWindowVisible(found.Handle) == 0))
            {
                found = window;
            }
        }
        return found;
    }

    /// <summary>The radio group a radio control is in: the run of radio controls around it.</summary>
    internal static List<Win32Window> RadioGroup(Win32Window radio, bool fromHere)
    {
        List<Win32Window> siblings = Children(radio.Parent);
        int first = siblings.IndexOf(radio), last = first;
        while (!fromHere && first > 0 && siblings[first - 1].ClassName == "radio")
        {
            first--;
        }
        while (last + 1 < siblings.Count && siblings[last + 1].ClassName == "radio")
        {
            last++;
        }
        return siblings.GetRange(first, last - first + 1);
    }

    /// <summary>
    /// click, check, text and select set the active dialog's control (a click checks a radio
    /// control and clears its group, and toggles a check box) and send the control's notification
    /// to its parent; ok and cancel send IDOK and IDCANCEL to the dialog. With no dialog up, select
    /// goes to a control of the main window and click to a toolbar button.
    /// </summary>
    internal static void DialogInput(string[] words)
    {
        HWND__* dialog = GetSafeHwnd((CWnd*)activeDialog);
        if (dialog == null && words[0] == "click")
        {
            ToolBarClick(words[1]);
            return;
        }
        dialog = dialog == null && words[0] == "select" ? GetSafeHwnd(afxMainWnd) : dialog;
        if (dialog == null)
        {
            Screen("no dialog");
            return;
        }
        if (words[0] == "ok" || words[0] == "cancel")
        {
            SendMessageW(dialog, WM_COMMAND, words[0] == "ok" ? (uint)IDOK : IDCANCEL, 0);
            return;
        }
        int id = words.Length > 1 && int.TryParse(words[1], out int parsed) ? parsed : 0;
        Win32Window control = DialogControl((int)dialog, id);
        if (control == null)
        {
            Screen("no control " + id);
            return;
        }
        uint code = 0;
        switch (words[0])
        {
            case "click" when control.ClassName == "radio":
                foreach (Win32Window radio in RadioGroup(control, false))
                {
                    SendMessageW((HWND__*)radio.Handle, 241, radio == control ? 1U : 0U, 0);
                }
                break;
            case "click" when control.ClassName == "check":
                SendMessageW((HWND__*)control.Handle, 241, control.Check != 0 ? 0U : 1U, 0);
                break;
            case "check":
                SendMessageW((HWND__*)control.Handle, 241, uint.Parse(words[2]), 0);
                break;
            case "text":
                SetWindowText(control, words.Length > 2 ? words[2] : "");
                code = 0x300; // EN_CHANGE
                break;
            case "select":
                SetSelection(control, int.Parse(words[2]));
                code = 1; // CBN_SELCHANGE
                break;
        }
        SendMessageW((HWND__*)control.Parent, WM_COMMAND, code << 16 | (uint)control.Id, control.Handle);
    }

    /// <summary>With no dialog up, a click on a toolbar button in the main window: WM_COMMAND with its id to the toolbar's owner.</summary>
    internal static void ToolBarClick(string id)
    {
        Win32Window toolBar = windows.Values.FirstOrDefault(window => window.ClassName == "toolbar" && window.Items.Contains(id) && IsDescendant(window, (int)GetSafeHwnd(afxMainWnd)));
        if (toolBar == null)
        {
            Screen("no button " + id);
            return;
        }
        SendMessageW(GetSafeHwnd(GetOwnerWnd((CWnd*)toolBar.Owner)), WM_COMMAND, uint.Parse(id), toolBar.Handle);
    }

    /// <summary>
    /// A key while a dialog is up goes first to PreTranslateMessage of the focus window and of each
    /// window above it up to the dialog (CDialog's, CDialogPreTranslateMessage, where a dialog has
    /// none); 1 when one took it.
    /// </summary>
    internal static int DialogKey(uint vk)
    {
        HWND__* dialog = GetSafeHwnd((CWnd*)activeDialog);
        tagMSG msg = new tagMSG { hwnd = (HWND__*)focusWindow, message = WM_KEYDOWN, wParam = vk, lParam = 1 };
        for (Win32Window window = FindWindow(focusWindow); dialog != null && window != null; window = FindWindow(window.Parent))
        {
            void* pre = Virtual((void*)window.Owner, Vt.PreTranslateMessage);
            if (pre != null ? ((delegate*<void*, tagMSG*, int>)pre)((void*)window.Owner, &msg) != 0 : window.ClassName == "dialog" && CDialogPreTranslateMessage((CDialog*)window.Owner, &msg) != 0)
            {
                return 1;
            }
            if (window.Handle == (int)dialog)
            {
                break;
            }
        }
        return 0;
    }

    // CWnd and CDialog members the program calls.

    /// <summary>CWnd::DoDataExchange: nothing to exchange.</summary>
    internal static void CWndDoDataExchange(CWnd* wnd, CDataExchange* pDX)
    {
    }

    /// <summary>UpdateData: DoDataExchange through the vtable; 0 when a DDV check failed.</summary>
    internal static int CWndUpdateData(CWnd* wnd, int bSaveAndValidate)
    {
        int* dx = stackalloc int[4] { bSaveAndValidate, (int)wnd, 0, 0 };
        void* exchange = Virtual(wnd, Vt.DoDataExchange);
        try
        {
            if (exchange != null)
            {
                ((delegate*<void*, CDataExchange*, void>)exchange)(wnd, (CDataExchange*)dx);
            }
            return 1;
        }
        catch (DataExchangeFailure)
        {
            return 0;
        }
    }

    /// <summary>CDialog::OnInitDialog: the members into the controls.</summary>
    internal static int CDialogOnInitDialog(CDialog* dialog)
    {
        CWndUpdateData((CWnd*)dialog, 0);
        return 1;
    }

    internal static int DialogBaseOnInitDialog(CWnd* wnd) => CDialogOnInitDialog((CDialog*)wnd);

    /// <summary>CDialog::PreTranslateMessage: Enter sends IDOK to the dialog and Escape IDCANCEL.</summary>
    internal static int CDialogPreTranslateMessage(CDialog* dialog, tagMSG* pMsg)
    {
        if (pMsg->message != WM_KEYDOWN || (pMsg->wParam != 13 && pMsg->wParam != 27))
        {
            return 0;
        }
        SendMessageW(GetSafeHwnd((CWnd*)dialog), WM_COMMAND, pMsg->wParam == 13 ? (uint)IDOK : IDCANCEL, 0);
        return 1;
    }

    /// <summary>~CDialog: a window still there goes with it.</summary>
    internal static void DestroyCDialog(CDialog* dialog)
    {
        if (GetSafeHwnd((CWnd*)dialog) != null)
        {
            DestroyWindowTree((int)GetSafeHwnd((CWnd*)dialog));
        }
    }

    internal static void CDialogOnDestroy(CDialog* dialog) => DestroyCDialog(dialog);

    /// <summary>GetDlgItem: the control's object, or a temporary CWnd for a control with none.</summary>
    internal static CWnd* CWndGetDlgItem(CWnd* wnd, int nID)
    {
        HWND__* hWnd = GetDlgItem(GetSafeHwnd(wnd), nID);
        CWnd* control = WindowFromHandle(hWnd);
        if (control == null && hWnd != null)
        {
            control = (CWnd*)@new((uint)sizeof(CWnd));
            control->m_hWnd = hWnd;
        }
        return control;
    }

    /// <summary>EnableWindow: nonzero when the window was disabled before.</summary>
    internal static int CWndEnableWindow(CWnd* wnd, int bEnable)
    {
        Win32Window window = FindWindow(GetSafeHwnd(wnd));
        bool was = window.Enabled;
        window.Enabled = bEnable != 0;
        if (was != window.Enabled)
        {
            Screen((window.Enabled ? "enable " : "disable ") + window.Id);
        }
        return was ? 0 : 1;
    }

    internal static void CWndOnVScroll(CWnd* wnd, uint nSBCode, uint nPos, CScrollBar* pScrollBar)
    {
    }

    internal static void CWndOnShowWindow(CWnd* wnd, int bShow, uint nStatus)
    {
    }

    internal static HBITMAP__* CBitmapGetHandle(CBitmap* bitmap) => (HBITMAP__*)bitmap->m_hObject;

    /// <summary>CStatic::SetBitmap: STM_SETIMAGE with IMAGE_BITMAP; the old bitmap comes back.</summary>
    internal static HBITMAP__* CStaticSetBitmap(CStatic* control, HBITMAP__* hBitmap) => (HBITMAP__*)SendMessageW(control->m_hWnd, 370, 0, (int)hBitmap);

    internal static int CGdiObjectAttach(CGdiObject* gdiObject, void* hObject) => AttachGdiObject(gdiObject, hObject);

    /// <summary>HTML Help for a window: a screen line with its caption.</summary>
    internal static void ShowHtmlHelp(int hWnd) => Screen("help " + FindWindow(hWnd)?.Text);

    // Data exchange: a CDataExchange holds the save flag at +0 and the dialog at +4.

    internal static Win32Window ExchangeControl(CDataExchange* pDX, int nIDC) => FindWindow(GetDlgItem(GetSafeHwnd(*(CWnd**)((byte*)pDX + 4)), nIDC));

    internal static bool Saving(CDataExchange* pDX) => *(int*)pDX != 0;

    /// <summary>Subclasses the control's window with the object once; PreSubclassWindow goes through its vtable.</summary>
    internal static void DDX_Control(CDataExchange* pDX, int nIDC, CWnd* rControl)
    {
        if (rControl->m_hWnd == null)
        {
            Win32Window window = ExchangeControl(pDX, nIDC);
            rControl->m_hWnd = (HWND__*)window.Handle;
            window.Owner = (int)rControl;
            void* pre = Virtual(rControl, Vt.PreSubclassWindow);
            if (pre != null)
            {
                ((delegate*<void*, void>)pre)(rControl);
            }
        }
    }

    internal static void DDX_Check(CDataExchange* pDX, int nIDC, int* value)
    {
        Win32Window window = ExchangeControl(pDX, nIDC);
        if (Saving(pDX))
        {
            *value = window.Check;
        }
        else
        {
            SendMessageW((HWND__*)window.Handle, 241, (uint)*value, 0);
        }
    }

    /// <summary>The index of the checked control in the group that starts at nIDC, -1 for none.</summary>
    internal static void DDX_Radio(CDataExchange* pDX, int nIDC, int* value)
    {
        List<Win32Window> group = RadioGroup(ExchangeControl(pDX, nIDC), true);
        if (Saving(pDX))
        {
            *value = group.FindIndex(radio => radio.Check != 0);
            return;
        }
        for (int i = 0; i < group.Count; i++)
        {
            SendMessageW((HWND__*)group[i].Handle, 241, i == *value ? 1U : 0U, 0);
        }
    }

    internal static void DDX_Text(CDataExchange* pDX, int nIDC, ATL.CStringRef* value)
    {
        Win32Window window = ExchangeControl(pDX, nIDC);
        if (Saving(pDX))
        {
            ATL.CStringRef.Set(value, window.Text);
        }
        else
        {
            SetWindowText(window, ATL.CStringRef.ToManaged(value));
        }
    }

    /// <summary>A combo box's text: the selected item's when one is selected.</summary>
    internal static void DDX_CBString(CDataExchange* pDX, int nIDC, ATL.CStringRef* value)
    {
        Win32Window window = ExchangeControl(pDX, nIDC);
        if (Saving(pDX) && window.Selection >= 0)
        {
            ATL.CStringRef.Set(value, window.Items[window.Selection]);
        }
        else
        {
            DDX_Text(pDX, nIDC, value);
        }
    }

    internal static void DDV_MaxChars(CDataExchange* pDX, ATL.CStringRef* value, int nChars)
    {
        if (Saving(pDX) && ATL.CStringRef.ToManaged(value).Length > nChars)
        {
            Screen("message Enter no more than " + nChars + " characters.");
            throw new DataExchangeFailure();
        }
    }
}
