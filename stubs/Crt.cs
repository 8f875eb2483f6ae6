// Stand-in for the C runtime the program links (msvcr90): the heap (malloc, free, operator new
// and delete), memcpy, memset, memmove_s, fabs, sqrt, InterlockedDecrement, the checked
// iterators' failure report (_invalid_parameter_noinfo) and the C++ library's length_error
// throws. A few lines over Marshal and Math.
//
// Memory is unmanaged and comes back zeroed, as the native objects built over it expect. Pointers
// are 32-bit in the process the program runs in.
//
// Failures the tests can observe:
// - _invalid_parameter_noinfo (a checked iterator or index out of range) throws
//   InvalidOperationException;
// - ThrowLengthError and ThrowVectorTooLong (std::length_error, e.g. reserving past max_size)
//   throw ArgumentOutOfRangeException;
// - operator new that cannot allocate (std::bad_alloc) throws OutOfMemoryException, while malloc
//   returns null.
using System;
using System.Runtime.InteropServices;
using System.Threading;

internal unsafe partial class Module1
{
    /// <summary>
    /// Zeroed; null when the block cannot be had. A zero size still gives a distinct block.
    /// </summary>
    internal static void* malloc(uint size)
    {
        void* block;
        try
        {
            block = (void*)Marshal.AllocHGlobal(new IntPtr(size == 0U ? 1U : size));
        }
        catch (OutOfMemoryException)
        {
            return null;
        }
        catch (OverflowException)
        {
            return null;
        }
        memset(block, 0, size);
        return block;
    }

    internal static void free(void* block)
    {
        if (block != null)
        {
            Marshal.FreeHGlobal((IntPtr)block);
        }
    }

    /// <summary>
    /// operator new: zeroed like malloc, but a failure throws (std::bad_alloc).
    /// </summary>
    internal static void* @new(uint size)
    {
        void* block = malloc(size);
        if (block == null)
        {
            throw new OutOfMemoryException("bad allocation");
        }
        return block;
    }

    /// <summary>
    /// Placement new: the object is built in the storage given.
    /// </summary>
    internal static void* @new(uint size, void* where) => where;

    internal static void delete(void* block) => free(block);

    internal static void* memcpy(void* dest, void* src, uint count)
    {
        Buffer.MemoryCopy(src, dest, count, count);
        return dest;
    }

    internal static void* memset(void* dest, int value, uint count)
    {
        byte* bytes = (byte*)dest;
        for (uint i = 0; i < count; i++)
        {
            bytes[i] = (byte)value;
        }
        return dest;
    }

    /// <summary>
    /// Overlapping ranges are copied as if through a temporary (memmove). Returns 0, EINVAL (22) for a null
    /// destination or source, ERANGE (34) when count exceeds destSize; nothing is copied then. A
    /// zero count returns 0 whatever the pointers.
    /// </summary>
    internal static int memmove_s(void* dest, uint destSize, void* src, uint count)
    {
        if (count == 0U)
        {
            return 0;
        }
        if (dest == null || src == null)
        {
            return 22;
        }
        if (destSize < count)
        {
            return 34;
        }
        // Copied by hand in the safe direction: Mono's Buffer.MemoryCopy does not handle a
        // destination that overlaps the source from above.
        byte* to = (byte*)dest;
        byte* from = (byte*)src;
        if (to <= from || to >= from + count)
        {
            for (uint i = 0; i < count; i++)
            {
                to[i] = from[i];
            }
        }
        else
        {
            for (uint i = count; i > 0U; i--)
            {
                to[i - 1] = from[i - 1];
            }
        }
        return 0;
    }

    internal static double fabs(double x) => Math.Abs(x);

    internal static double sqrt(double x) => Math.Sqrt(x);

    internal static int InterlockedDecrement(int* addend) => Interlocked.Decrement(ref *addend);

    /// <summary>
    /// The CRT's report of an invalid argument, here from the checked iterators and indexes.
    /// </summary>
    internal static void _invalid_parameter_noinfo()
    {
        throw new InvalidOperationException("invalid parameter: checked iterator or index out of range");
    }

    /// <summary>
    /// std::length_error from a container asked to grow past its max_size.
    /// </summary>
    internal static void ThrowLengthError()
    {
        throw new ArgumentOutOfRangeException(null, "length_error: vector<T> too long");
    }

    internal static void ThrowVectorTooLong()
    {
        throw new ArgumentOutOfRangeException(null, "length_error: vector<T> too long");
    }

    /// <summary>
    /// Reads the longest leading part of the text that is a number; text with none gives 0.
    /// </summary>
    internal static double _wtof(char* str)
    {
        string text = new string(str).TrimStart();
        double result = 0.0;
        for (int length = 1; length <= text.Length; length++)
        {
            if (double.TryParse(text.Substring(0, length), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double value))
            {
                result = value;
            }
        }
        return result;
    }
}
