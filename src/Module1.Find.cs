// The find dialog (DlgFindTxt): the search over the report's text elements with VBScript's RegExp
// through the COM smart pointers (comip.h, comutil.h), the dialog's construction, template and
// message map, and the main frame's command that opens it.
//
// The dialog's fields: +124 the count of the last find all, shown in 1001; +128 the element the
// next search starts at; +132 and +136 the current match's FirstIndex and Length; the find text
// (combo 1000) at +892; the checks 1064 regular expression (+888), 1065 whole word (+900), 1068
// match case (+904), 1070 wrap (+912). Check 1066 (+896), combo 1002 (+908) and button 1069 are
// exchanged with the template but take no part in the search.
internal unsafe partial class Module1
{
    // The smart pointers' _Release and _AddRef, and the __uuidof values they use.

    internal static void* ComSlot(void* p, int slot) => (*(void***)p)[slot];

    internal static void ComCheck(int hr)
    {
        if (hr < 0) _com_issue_error(hr);
    }

    internal static void ReleaseMatchCollection(IMatchCollectionPtr* ptr)
    {
        if (*(int*)ptr != 0) ((delegate*<void*, uint>)ComSlot(*(void**)ptr, 2))(*(void**)ptr);
    }

    internal static void ReleaseMatch(IMatchPtr* ptr) => ReleaseMatchCollection((IMatchCollectionPtr*)ptr);

    internal static void ReleaseRegExp(IRegExpPtr* ptr) => ReleaseMatchCollection((IMatchCollectionPtr*)ptr);

    internal static void ReleaseDispatch(IDispatchPtr* ptr) => ReleaseMatchCollection((IMatchCollectionPtr*)ptr);

    internal static void AddRefDispatch(IDispatchPtr* ptr)
    {
        if (*(int*)ptr != 0) ((delegate*<void*, uint>)ComSlot(*(void**)ptr, 1))(*(void**)ptr);
    }

    /// <summary>__uuidof(RegExp), the class the find creates.</summary>
    internal static _GUID* UuidOfRegExp() => CLSID_RegExp;

    internal static _GUID* UuidOfMatchCollection() => IID_IMatchCollection;

    internal static _GUID* UuidOfMatch() => IID_IMatch;

    internal static _bstr_t NewBstr(char* text)
    {
        _bstr_t bstr;
        *(_bstr_t.Data_t**)&bstr = InitBstrData((_bstr_t.Data_t*)Allocate(12), text);
        return bstr;
    }

    /// <summary>
    /// The find text as a pattern: escaped unless it is a regular expression, bounded by word
    /// breaks for whole words.
    /// </summary>
    internal static string FindPattern(DlgFindTxt* dialog)
    {
        string text = ATL.CStringRef.ToManaged((ATL.CStringRef*)((byte*)dialog + 892));
        string pattern = "";
        foreach (char c in text)
        {
            pattern += *(int*)((byte*)dialog + 888) == 0 && "\\^$.|?*+()[]{}".IndexOf(c) >= 0 ? "\\" + c : c.ToString();
        }
        return *(int*)((byte*)dialog + 900) != 0 ? "\\b(?:" + pattern + ")\\b" : pattern;
    }

    /// <summary>
    /// Whether the pattern matches the text; the first match's FirstIndex and Length go to +132
    /// and +136.
    /// </summary>
    internal static bool MatchText(DlgFindTxt* dialog, IRegExp* regExp, ATL.CStringRef* text)
    {
        _bstr_t source = NewBstr(CStringGetString((ATL.CSimpleString*)text));
        IDispatch* result;
        int hr = ((delegate*<IRegExp*, char*, IDispatch**, int>)ComSlot(regExp, 13))(regExp, GetWideString(&source), &result);
        ResetBstrWrapper(&source);
        ComCheck(hr);
        IDispatchPtr dispatch;
        AssignDispatch(&dispatch, result, false);
        IMatchCollectionPtr matches;
        InitMatchCollectionPtr(&matches, 0);
        IMatchCollection* collection;
        ComCheck(((delegate*<IDispatch*, _GUID*, IMatchCollection**, int>)ComSlot(GetDispatch(&dispatch), 0))(GetDispatch(&dispatch), GetMatchCollectionIid(), &collection));
        AttachMatchCollection(&matches, collection);
        int count;
        ComCheck(((delegate*<IMatchCollection*, int*, int>)ComSlot(GetMatchCollection(&matches), 8))(GetMatchCollection(&matches), &count));
        if (count > 0)
        {
            IDispatchPtr item;
            ComCheck(((delegate*<IMatchCollection*, int, IDispatch**, int>)ComSlot(GetMatchCollection(&matches), 7))(GetMatchCollection(&matches), 0, &result));
            AssignDispatch(&item, result, false);
            IMatchPtr match;
            InitMatchPtr(&match, 0);
            IMatch* first;
            ComCheck(((delegate*<IDispatch*, _GUID*, IMatch**, int>)ComSlot(GetDispatch(&item), 0))(GetDispatch(&item), GetMatchIid(), &first));
            AttachMatch(&match, first);
            ComCheck(((delegate*<IMatch*, int*, int>)ComSlot(GetMatch(&match), 8))(GetMatch(&match), (int*)((byte*)dialog + 132)));
            ComCheck(((delegate*<IMatch*, int*, int>)ComSlot(GetMatch(&match), 9))(GetMatch(&match), (int*)((byte*)dialog + 136)));
            ReleaseMatchPtr(&match);
            ReleaseRef(&item);
        }
        ReleaseMatchCollectionPtr(&matches);
        ReleaseRef(&dispatch);
        return count > 0;
    }

    /// <summary>
    /// Selects the text elements that match from +128 (every one from the top for all, else the
    /// first, wrapping to the top when wrap is checked); the next search starts after the last one
    /// found. A pattern that does not parse gives its message. Returns how many were found.
    /// </summary>
    internal static int SelectMatches(DlgFindTxt* dialog, bool UndoUnitIterator)
    {
        KReportDoc* doc = GetActiveReportDoc();
        std.Element2dVector* elements = &doc->@base.elements;
        int count = (int)GetElementCount(elements);
        int start = UndoUnitIterator ? 0 : *(int*)((byte*)dialog + 128);
        IRegExpPtr regExp;
        InitRegExpPtr(&regExp, 0);
        ComCheck(CoCreateInstance(GetRegExpIid(), null, 23, IID_IRegExp, (void**)&regExp));
        IRegExp* re = GetRegExp(&regExp);
        fixed (char* text = FindPattern(dialog))
        {
            _bstr_t pattern = NewBstr(text);
            ComCheck(((delegate*<IRegExp*, char*, int>)ComSlot(re, 8))(re, GetWideString(&pattern)));
            ResetBstrWrapper(&pattern);
        }
        ComCheck(((delegate*<IRegExp*, short, int>)ComSlot(re, 10))(re, (short)(*(int*)((byte*)dialog + 904) != 0 ? 0 : -1)));
        ComCheck(((delegate*<IRegExp*, short, int>)ComSlot(re, 12))(re, 0));
        ClearDataUnits(doc);
        ClearDragList(&doc->vecDataExUnit);
        ReserveDragListCapacity(&doc->vecDataExUnit, (uint)count);
        int found = 0;
        try
        {
            for (int i = start; i < start + count && (UndoUnitIterator || found == 0) && (i < count || *(int*)((byte*)dialog + 912) != 0); i++)
            {
                DevSdk.File.Element2dA* element = *GetElementAt(elements, (uint)(i % count));
                if (element->elementType == ElementTypeText && MatchText(dialog, re, (ATL.CStringRef*)((byte*)element + 136)))
                {
                    var unit = (DevSdk.File.Element2dA**)@new((uint)sizeof(stDrag));
                    unit[0] = element;
                    unit[1] = CopyElement(element);
                    *doc->vecDataExUnit._Mylast++ = (stDrag*)unit;
                    *(int*)((byte*)dialog + 128) = i % count + 1;
                    found++;
                }
            }
        }
        catch (System.Runtime.InteropServices.COMException e) when (e.ErrorCode == RegExpSyntaxError)
        {
            fixed (char* message = "Syntax error in regular expression")
            {
                CWndMessageBox((CWnd*)dialog, message, null, 0);
            }
        }
        ReleaseRegExpPtr(&regExp);
        RefreshReportDoc(doc);
        ResetPropertiesWnd(GetMainFrame());
        return found;
    }

    /// <summary>Find next (F3, button 1061): the next matching text element alone is selected.</summary>
    internal static void FindNext(DlgFindTxt* dialog)
    {
        if (SelectMatches(dialog, false) == 0)
        {
            ResetFindState(dialog);
        }
    }

    /// <summary>Start again: the text and options are read anew and the first match is selected.</summary>
    internal static void RestartFind(DlgFindTxt* dialog)
    {
        CWndUpdateData((CWnd*)dialog, 1);
        FindNext(dialog);
    }

    /// <summary>Find all (button 1062 after the count is reset): every match is selected and counted in 1001.</summary>
    internal static void FindAll(DlgFindTxt* dialog)
    {
        *(int*)((byte*)dialog + 124) += SelectMatches(dialog, true);
        fixed (char* text = (*(int*)((byte*)dialog + 124)).ToString())
        {
            SendMessageW(GetSafeHwnd((CWnd*)((byte*)dialog + 684)), 12, 0, (int)text);
        }
    }

    internal static void** findVtable;

    internal static AFX_MSGMAP* findMap;

    internal static AFX_MSGMAP_ENTRY ControlNotify(uint code, uint id, void* handler) => new AFX_MSGMAP_ENTRY { nMessage = WM_COMMAND, nCode = code, nID = id, nLastID = id, nSig = (int)AfxSig.vv, pfn = handler };

    /// <summary>Each option and a changed find text start the search again.</summary>
    internal static AFX_MSGMAP* GetFindThisMessageMap() => findMap != null ? findMap : findMap = MakeMessageMap((delegate*<AFX_MSGMAP*>)&GetDialogBaseMessageMap,
        Command(1061, (delegate*<DlgFindTxt*, void>)&FindNext),
        Command(1062, (delegate*<DlgFindTxt*, void>)&ResetCounter),
        Command(1064, (delegate*<DlgFindTxt*, void>)&ResetAll),
        Command(1065, (delegate*<DlgFindTxt*, void>)&ResetSearchState),
        Command(1066, (delegate*<DlgFindTxt*, void>)&ResetReplaceState),
        Command(1068, (delegate*<DlgFindTxt*, void>)&ResetCaseState),
        Command(1070, (delegate*<DlgFindTxt*, void>)&ResetWrapState),
        ControlNotify(0x300, 1000, (delegate*<DlgFindTxt*, void>)&ResetSearchState),
        ControlNotify(1, 1000, (delegate*<DlgFindTxt*, void>)&ResetSearchState),
        Message(WM_DESTROY, AfxSig.vv, (delegate*<DlgFindTxt*, void>)&OnDestroy));

    /// <summary>The find command: the dialog until it is closed; what it selected stays selected.</summary>
    internal static void OnEditFind(CMainFrame* frame)
    {
        var dialog = (DlgFindTxt*)@new((uint)sizeof(DlgFindTxt));
        ConstructDialog(dialog, Resource.IDD_FINDTXT, findVtable != null ? findVtable : findVtable = MakeVtable((delegate*<DlgFindTxt*, AFX_MSGMAP*>)&GetMessageMapFind, null, (delegate*<DlgFindTxt*, tagMSG*, int>)&PreTranslateFind, null, (delegate*<DlgFindTxt*, CDataExchange*, void>)&DoDataExchangeFind));
        DoModal((CDialog*)dialog);
        DestroyCString((ATL.CStringRef*)((byte*)dialog + 892));
        DestroyCString((ATL.CStringRef*)((byte*)dialog + 908));
        DestroyCDialog((CDialog*)dialog);
        delete(dialog);
    }
}
