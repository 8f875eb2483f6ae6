// Stand-in for ATL's CString (CSimpleStringT<wchar_t> / CStringT over CStringData) and the two
// CTempBuffer instantiations the program uses.
//
// A CString is one pointer (m_pszData) to zero-terminated UTF-16 characters, preceded by the
// 16-byte CStringData header:
//   data - 16  the string manager (the stand-in's one manager block)
//   data - 12  nDataLength, in characters
//   data - 8   nAllocLength, in characters
//   data - 4   nRefs: shared copies add to it, release subtracts through InterlockedDecrement and
//              frees the block at zero; a negative count marks a locked buffer, which is never
//              shared (copies of it get their own block).
// Every empty string shares the manager's nil data (length 0, never freed). A null pointer is
// what zeroed, never-constructed or destroyed storage holds: every function here reads it as an
// empty string, so a destroyed CString can be constructed again.
//
// Other stand-ins make CStrings with CStringRef.Set and read them with CStringRef.ToManaged;
// every CString must come from here (its header is read before the characters).
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace ATL
{
    /// <summary>
    /// The CString the program embeds (4 bytes: the character pointer).
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    internal unsafe struct CStringRef
    {
        [FieldOffset(0)] internal char* m_pszData;

        internal const int HeaderSize = 16;

        private static int manager;
        private static char* nil;

        /// <summary>
        /// The header fields as ints: [0] manager, [1] length, [2] allocated length, [3] references.
        /// </summary>
        internal static int* Header(char* data) => (int*)((byte*)data - HeaderSize);

        /// <summary>
        /// The address of the stand-in's string manager, written at the head of every header.
        /// </summary>
        internal static int Manager
        {
            get
            {
                if (manager == 0)
                {
                    manager = (int)Module1.malloc(4U);
                }
                return manager;
            }
        }

        /// <summary>
        /// The shared empty string.
        /// </summary>
        internal static char* Nil
        {
            get
            {
                if (nil == null)
                {
                    int* header = (int*)Module1.malloc(HeaderSize + 2);
                    header[0] = Manager;
                    header[3] = 2;
                    nil = (char*)(header + 4);
                }
                return nil;
            }
        }

        /// <summary>
        /// A new block for length characters (zeroed, terminated), referenced once; Nil for 0.
        /// </summary>
        internal static char* Allocate(int length)
        {
            if (length <= 0)
            {
                return Nil;
            }
            int* header = (int*)Module1.@new((uint)(HeaderSize + (length + 1) * 2));
            header[0] = Manager;
            header[1] = length;
            header[2] = length;
            header[3] = 1;
            return (char*)(header + 4);
        }

        /// <summary>
        /// The characters of a string (Nil for null storage).
        /// </summary>
        internal static char* Data(char* data) => data == null ? Nil : data;

        internal static int Length(char* data) => data == null ? 0 : Header(data)[1];

        /// <summary>
        /// CloneData: shares the block (one more reference) unless it is locked or belongs to
        /// another manager, in which case the characters are copied to a new block.
        /// </summary>
        internal static char* Clone(char* data)
        {
            if (data == null || data == Nil)
            {
                return Nil;
            }
            int* header = Header(data);
            if (header[3] < 0 || header[0] != Manager)
            {
                int length = header[1];
                char* copy = Allocate(length);
                Buffer.MemoryCopy(data, copy, length * 2, length * 2);
                return copy;
            }
            Interlocked.Increment(ref header[3]);
            return data;
        }

        /// <summary>
        /// Drops one reference; the block is freed when none is left. Nil and null are left alone.
        /// </summary>
        internal static void Release(char* data)
        {
            if (data == null || data == Nil)
            {
                return;
            }
            int* header = Header(data);
            if (Module1.InterlockedDecrement(&header[3]) <= 0)
            {
                Module1.free(header);
            }
        }

        /// <summary>
        /// Makes str hold a copy of value (null or "" gives the empty string), releasing what it held.
        /// </summary>
        internal static void Set(CStringRef* str, string value)
        {
            int length = value == null ? 0 : value.Length;
            char* data = Allocate(length);
            for (int i = 0; i < length; i++)
            {
                data[i] = value[i];
            }
            char* old = str->m_pszData;
            str->m_pszData = data;
            Release(old);
        }

        internal static string ToManaged(CStringRef* str)
        {
            return new string(Data(str->m_pszData), 0, Length(str->m_pszData));
        }
    }

    /// <summary>
    /// A CString seen as text (the ribbon button's label at +4).
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    internal unsafe struct CStringText
    {
        [FieldOffset(0)] internal char* m_pszData;
    }

    /// <summary>
    /// CSimpleStringT, the CString's base.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    internal unsafe struct CSimpleString
    {
        [FieldOffset(0)] internal char* m_pszData;
    }

    /// <summary>
    /// CTempBuffer&lt;char, 128&gt;: the buffer in use at +0, the 128 inline bytes from +4.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 132)]
    internal unsafe struct NarrowTempBuffer
    {
        [FieldOffset(0)] internal sbyte* m_p;
        [FieldOffset(4)] internal sbyte m_abFixedBuffer;
    }

    /// <summary>
    /// CTempBuffer&lt;wchar_t, 128&gt;: the buffer in use at +0, the 128 inline bytes from +4.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 132)]
    internal unsafe struct WideTempBuffer
    {
        [FieldOffset(0)] internal char* m_p;
        [FieldOffset(4)] internal char m_abFixedBuffer;
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// ~CString: one reference is released, and the storage is left null (an empty string).
    /// </summary>
    internal static void DestroyCString(ATL.CStringRef* str)
    {
        char* data = str->m_pszData;
        str->m_pszData = null;
        ATL.CStringRef.Release(data);
    }

    /// <summary>
    /// CString(const CString&amp;): str shares source's block. A string str still holds is
    /// released first, so the pair assignment that also calls this keeps the counts right.
    /// </summary>
    internal static ATL.CStringRef* CStringCopyConstruct(ATL.CStringRef* str, ATL.CStringRef* source)
    {
        char* old = str->m_pszData;
        str->m_pszData = ATL.CStringRef.Clone(source->m_pszData);
        ATL.CStringRef.Release(old);
        return str;
    }

    /// <summary>
    /// CString::operator=(const CString&amp;): shares source's block and releases the old one;
    /// assigning a string its own block changes nothing. Returns str.
    /// </summary>
    internal static ATL.CStringRef* CStringAssign(ATL.CStringRef* str, ATL.CStringRef* source)
    {
        char* data = ATL.CStringRef.Data(source->m_pszData);
        char* old = str->m_pszData;
        if (data != old)
        {
            str->m_pszData = ATL.CStringRef.Clone(data);
            ATL.CStringRef.Release(old);
        }
        return str;
    }

    internal static ATL.CStringRef* AssignStringRef(ATL.CStringRef* str, ATL.CStringRef* source) => CStringAssign(str, source);

    internal static ATL.CStringRef* CopyStringRef(ATL.CStringRef* str, ATL.CStringRef* source) => CStringAssign(str, source);

    /// <summary>
    /// GetString: the characters, never null.
    /// </summary>
    internal static char* CStringGetString(ATL.CSimpleString* str) => ATL.CStringRef.Data(str->m_pszData);

    /// <summary>
    /// GetLength: the character count from the header.
    /// </summary>
    internal static int CStringGetLength(ATL.CSimpleString* str) => ATL.CStringRef.Length(str->m_pszData);

    /// <summary>
    /// Compare(psz): ordinal, by UTF-16 code unit, like wcscmp: negative, 0 when equal, positive.
    /// A null psz compares as the empty string.
    /// </summary>
    internal static int CStringCompare(ATL.CStringRef* str, char* psz)
    {
        char* left = ATL.CStringRef.Data(str->m_pszData);
        char* right = psz == null ? ATL.CStringRef.Nil : psz;
        while (*left != '\0' && *left == *right)
        {
            left++;
            right++;
        }
        return *left == *right ? 0 : (*left < *right ? -1 : 1);
    }

    internal static bool IsStringEmpty(ATL.CStringText* str) => ATL.CStringRef.Length(str->m_pszData) == 0;

    /// <summary>
    /// operator delete[] for the narrow copy a _bstr_t makes.
    /// </summary>
    internal static void DeleteCharArray(sbyte* block) => delete(block);

    /// <summary>
    /// AtlThrow: the HRESULT comes back as a COMException (ErrorCode = hr), e.g. E_OUTOFMEMORY
    /// (0x8007000E) when a temporary buffer cannot be allocated.
    /// </summary>
    internal static void AtlThrowHresult(int hr)
    {
        throw new COMException("ATL exception", hr);
    }
}
