// Stand-in for COM's VBScript RegExp (IRegExp, IMatchCollection, IMatch over IDispatch), to be
// served by System.Text.RegularExpressions, and the COM support library's error hook
// (_com_issue_error) that the smart pointers and _bstr_t call on failure.
//
// Each interface is what a COM object is to its caller: one vtable pointer at +0, reached only
// through pointers.
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct IDispatch { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct IRegExp { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct IMatchCollection { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct IMatch { }

internal unsafe partial class Module1
{
    /// <summary>
    /// Raises the HRESULT as an error: -2147467261 is E_POINTER, -2147024882 is E_OUTOFMEMORY.
    /// </summary>
    internal static void _com_issue_error(int hr) => throw new NotImplementedException("issue 6: find text");
}
