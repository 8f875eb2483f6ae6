using System.Runtime.InteropServices;

// The program's compiled COM support templates (comdef.h / comutil.h): the smart pointers over the
// VBScript RegExp interfaces and IDispatch, and _bstr_t. Each smart pointer is one interface
// pointer (0 when empty); _bstr_t is one pointer to its shared Data_t.

[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct ComPointerA { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct ComPointerB { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct ComPointerC { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct DispatchPointer { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal unsafe struct _bstr_t
{
    /// <summary>
    /// +0 the BSTR, +4 the narrow copy made on demand (freed with delete[]), +8 the reference
    /// count.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal unsafe struct Data_t { }
}
