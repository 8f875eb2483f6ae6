// Stand-in for COM's VBScript RegExp (IRegExp, IMatchCollection, IMatch over IDispatch), served
// by System.Text.RegularExpressions, its creation through CoCreateInstance, and the COM support
// library's error hook (_com_issue_error) that the smart pointers and _bstr_t call on failure.
//
// Each interface is what a COM object is to its caller: one vtable pointer at +0, reached only
// through pointers. The vtables hold IUnknown's QueryInterface, AddRef, Release (slots 0 to 2),
// IDispatch's four slots (3 to 6, left empty: nothing calls them) and then the interface's own:
//   IRegExp          8 put_Pattern, 10 put_IgnoreCase, 12 put_Global, 13 Execute
//   IMatchCollection 7 get_Item, 8 get_Count
//   IMatch           8 get_FirstIndex, 9 get_Length
// An object keeps its reference count at +4 and its IID at +8; a RegExp its pattern (a BSTR),
// IgnoreCase and Global at +12, +16, +20; a MatchCollection its count and its IMatch array at +12
// and +16; a Match its FirstIndex and Length at +12 and +16.
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct IDispatch { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct IRegExp { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct IMatchCollection { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct IMatch { }

internal unsafe partial class Module1
{
    /// <summary>
    /// Raises the HRESULT as an error: -2147467261 is E_POINTER, -2147024882 is E_OUTOFMEMORY.
    /// </summary>
    internal static void _com_issue_error(int hr) => throw new COMException("_com_error", hr);

    internal const int E_NOINTERFACE = unchecked((int)0x80004002);
    internal const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154), RegExpSyntaxError = unchecked((int)0x800A1399);

    internal static _GUID* CLSID_RegExp = NewGuid("3F4DACA4-160D-11D2-A8E9-00104B365C9F"), IID_IRegExp = NewGuid("3F4DACA0-160D-11D2-A8E9-00104B365C9F");
    internal static _GUID* IID_IMatch = NewGuid("3F4DACA1-160D-11D2-A8E9-00104B365C9F"), IID_IMatchCollection = NewGuid("3F4DACA2-160D-11D2-A8E9-00104B365C9F");
    internal static void** regExpVtable, matchCollectionVtable, matchVtable;

    internal static _GUID* NewGuid(string text)
    {
        var guid = (_GUID*)@new(16);
        *(Guid*)guid = new Guid(text);
        return guid;
    }

    internal static int* NewComObject(void** vtable, _GUID* iid, uint size)
    {
        var obj = (int*)@new(size);
        *(void***)obj = vtable;
        obj[1] = 1;
        obj[2] = (int)iid;
        return obj;
    }

    /// <summary>CoCreateInstance for the one class it knows, RegExp.</summary>
    internal static int CoCreateInstance(_GUID* rclsid, void* pUnkOuter, uint dwClsContext, _GUID* riid, void** ppv)
    {
        *ppv = null;
        if (*(Guid*)rclsid != *(Guid*)CLSID_RegExp) return REGDB_E_CLASSNOTREG;
        var query = (delegate*<int*, _GUID*, void**, int>)&ComQueryInterface;
        var release = (delegate*<int*, uint>)&ComRelease;
        regExpVtable = regExpVtable != null ? regExpVtable : MakeVtable(query, (delegate*<int*, uint>)&ComAddRef, release, null, null, null, null, null,
            (delegate*<int*, char*, int>)&RegExpPutPattern, null, (delegate*<int*, short, int>)&RegExpPutIgnoreCase, null, (delegate*<int*, short, int>)&RegExpPutGlobal,
            (delegate*<int*, char*, IDispatch**, int>)&RegExpExecute);
        int* regExp = NewComObject(regExpVtable, IID_IRegExp, 24);
        int hr = ComQueryInterface(regExp, riid, ppv);
        ComRelease(regExp);
        return hr;
    }

    /// <summary>An object answers to its own IID only.</summary>
    internal static int ComQueryInterface(int* obj, _GUID* riid, void** ppv)
    {
        *ppv = *(Guid*)riid == *(Guid*)obj[2] ? obj : null;
        if (*ppv == null) return E_NOINTERFACE;
        obj[1]++;
        return 0;
    }

    internal static uint ComAddRef(int* obj) => (uint)++obj[1];

    internal static uint ComRelease(int* obj)
    {
        if (--obj[1] != 0) return (uint)obj[1];
        if (*(void***)obj == regExpVtable) SysFreeString((char*)obj[3]);
        if (*(void***)obj == matchCollectionVtable)
        {
            for (int i = 0; i < obj[3]; i++) ComRelease(((int**)obj[4])[i]);
            delete((void*)obj[4]);
        }
        delete(obj);
        return 0;
    }

    internal static int RegExpPutPattern(int* regExp, char* pattern)
    {
        SysFreeString((char*)regExp[3]);
        regExp[3] = (int)SysAllocStringByteLen((sbyte*)pattern, SysStringByteLen(pattern));
        return 0;
    }

    internal static int RegExpPutIgnoreCase(int* regExp, short value)
    {
        regExp[4] = value;
        return 0;
    }

    internal static int RegExpPutGlobal(int* regExp, short value)
    {
        regExp[5] = value;
        return 0;
    }

    /// <summary>
    /// The matches of the pattern in the text as a MatchCollection (all of them when Global is
    /// set, else the first); a pattern that does not parse fails with the syntax error.
    /// </summary>
    internal static int RegExpExecute(int* regExp, char* source, IDispatch** ppMatches)
    {
        *ppMatches = null;
        Regex regex;
        try
        {
            regex = new Regex(new string((char*)regExp[3], 0, (int)SysStringByteLen((char*)regExp[3]) / 2), regExp[4] != 0 ? RegexOptions.IgnoreCase : RegexOptions.None);
        }
        catch (ArgumentException)
        {
            return RegExpSyntaxError;
        }
        MatchCollection found = regex.Matches(new string(source, 0, (int)SysStringByteLen(source) / 2));
        int count = regExp[5] != 0 ? found.Count : Math.Min(found.Count, 1);
        matchCollectionVtable = matchCollectionVtable != null ? matchCollectionVtable : MakeVtable((delegate*<int*, _GUID*, void**, int>)&ComQueryInterface, (delegate*<int*, uint>)&ComAddRef,
            (delegate*<int*, uint>)&ComRelease, null, null, null, null, (delegate*<int*, int, IDispatch**, int>)&MatchCollectionGetItem, (delegate*<int*, int*, int>)&MatchCollectionGetCount);
        matchVtable = matchVtable != null ? matchVtable : MakeVtable((delegate*<int*, _GUID*, void**, int>)&ComQueryInterface, (delegate*<int*, uint>)&ComAddRef,
            (delegate*<int*, uint>)&ComRelease, null, null, null, null, null, (delegate*<int*, int*, int>)&MatchGetFirstIndex, (delegate*<int*, int*, int>)&MatchGetLength);
        int* matches = NewComObject(matchCollectionVtable, IID_IMatchCollection, 20);
        matches[3] = count;
        matches[4] = (int)@new((uint)(count * 4 + 4));
        for (int i = 0; i < count; i++)
        {
            int* match = NewComObject(matchVtable, IID_IMatch, 20);
            match[3] = found[i].Index;
            match[4] = found[i].Length;
            ((int**)matches[4])[i] = match;
        }
        *ppMatches = (IDispatch*)matches;
        return 0;
    }

    internal static int MatchCollectionGetItem(int* matches, int index, IDispatch** ppMatch)
    {
        *ppMatch = null;
        if (index < 0 || index >= matches[3]) return E_INVALIDARG;
        *ppMatch = (IDispatch*)((int**)matches[4])[index];
        ComAddRef((int*)*ppMatch);
        return 0;
    }

    internal static int MatchCollectionGetCount(int* matches, int* count)
    {
        *count = matches[3];
        return 0;
    }

    internal static int MatchGetFirstIndex(int* match, int* value)
    {
        *value = match[3];
        return 0;
    }

    internal static int MatchGetLength(int* match, int* value)
    {
        *value = match[4];
        return 0;
    }
}
