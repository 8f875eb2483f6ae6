using System.Runtime.InteropServices;

// The program's compiled COM support templates (comdef.h / comutil.h): the smart pointers over the
// VBScript RegExp interfaces and IDispatch, and _bstr_t. Each smart pointer is one interface
// pointer (0 when empty); _bstr_t is one pointer to its shared Data_t.

[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct IMatchCollectionPtr { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct IMatchPtr { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct IRegExpPtr { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct IDispatchPtr { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal unsafe struct _bstr_t
{
    /// <summary>
    /// +0 the BSTR, +4 the narrow copy made on demand (freed with delete[]), +8 the reference
    /// count.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal unsafe struct Data_t { }
}
