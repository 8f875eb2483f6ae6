/*
 * Tests the program's Element2dVector helpers and its ATL CString wrappers on memory allocated
 * with Module1.malloc. NewVector reserves exactly as many slots as the integers it is given and
 * writes each one through _Mylast as an element pointer. Those pointers are only stored and
 * compared, never dereferenced. The vector tests assign, read and check bounds, and the CString
 * test assigns, compares and destroys strings.
 */
using System;
using Xunit;

/// <summary>The vector instantiations, their checked positions and ATL's CString.</summary>
public unsafe class LibraryTests
{
    static std.Element2dVector* NewVector(params int[] pointers)
    {
        var vector = (std.Element2dVector*)Module1.malloc(24U);
        if (pointers.Length > 0)
        {
            Module1.ReserveVectorCapacity(vector, (uint)pointers.Length);
            foreach (int pointer in pointers)
            {
                *vector->_Mylast++ = (DevSdk.File.Element2dA*)pointer;
            }
        }
        return vector;
    }

    [Fact]
    public void ElementVectorGrowsAssignsAndFrees()
    {
        std.Element2dVector* vector = NewVector(7);
        std.Element2dVector* larger = NewVector(1, 2, 3);
        // Assigning a three-element vector onto a one-element vector grows the target.
        Module1.AssignElementVector(vector, larger);
        Assert.Equal(3U, Module1.GetElementCount(vector));
        Assert.Equal(3, (int)*Module1.GetElementAt(vector, 2));
        // The target gets its own buffer rather than taking the source's.
        Assert.NotEqual((IntPtr)larger->_Myfirst, (IntPtr)vector->_Myfirst);

        // Assigning a shorter or empty source brings the count down to 1 and then to 0.
        Module1.AssignElementVector(vector, NewVector(9));
        Assert.Equal(1U, Module1.GetElementCount(vector));
        Assert.Equal(9, (int)*Module1.GetElementAt(vector, 0));

        Module1.AssignElementVector(vector, NewVector());
        Assert.Equal(0U, Module1.GetElementCount(vector));
    }

    [Fact]
    public void PositionPastTheEndReachesTheInvalidParameterHandler()
    {
        std.Element2dVector* vector = NewVector(1, 2);
        // Position 2 of a two-element vector is one past the end, and the test expects
        // InvalidOperationException from the invalid parameter handler.
        Assert.Throws<InvalidOperationException>(() => Module1.GetElementAt(vector, 2));
    }

    [Fact]
    public void ReservingPastMaxSizeThrows()
    {
        std.Element2dVector* vector = NewVector();
        // One more than GetVectorMaxSize is refused with ArgumentOutOfRangeException.
        Assert.Throws<ArgumentOutOfRangeException>(() => Module1.ReserveVectorCapacity(vector, Module1.GetVectorMaxSize(vector) + 1U));
    }

    [Fact]
    public void CStringAssignedComparedAndCopiedKeepsItsText()
    {
        var first = (ATL.CStringRef*)Module1.malloc(4U);
        var second = (ATL.CStringRef*)Module1.malloc(4U);
        ATL.CStringRef.Set(first, "report");
        Module1.CStringAssign(second, first);
        fixed (char* text = "report")
        {
            Assert.Equal(0, Module1.CStringCompare(second, text));
            Assert.True(Module1.AreStringsEqual(second, text));
        }
        fixed (char* other = "page")
        {
            Assert.False(Module1.AreStringsEqual(second, other));
        }
        // second still reads "report" with length 6 after first has been destroyed.
        Module1.DestroyCString(first);
        Assert.Equal("report", ATL.CStringRef.ToManaged(second));
        Assert.Equal(6, Module1.CStringGetLength((ATL.CSimpleString*)second));
    }
}
