/*
 * Checks the program's value helpers on their own, with no document. It covers PointF subtraction
 * and addition with near-equality, the edges of RectF containment, absolute tolerance for
 * CoordinateValue, and how Color packs ARGB and RGB values.
 */
using Xunit;

/// <summary>Point and rectangle arithmetic, near-equality and colours.</summary>
public unsafe class GeometryTests
{
    [Fact]
    public void PointArithmeticAndNearEquality()
    {
        Gdiplus.PointF a, b, difference;
        Module1.SetPointF(&a, 5f, 7f);
        Module1.SetPointF(&b, 2f, 3f);
        // The result goes into the middle argument, so a minus b gives (5-2, 7-3) = (3, 4).
        Module1.SubtractPointF(&a, &difference, &b);
        Assert.Equal(3f, difference.X);
        Assert.Equal(4f, difference.Y);
        Module1.AddPointF(&difference, &b);
        Assert.True(Module1.ArePointsNearlyEqual(&difference, &a));
        Module1.SetPointF(&b, 5f, 7.001f);
        // A gap of 0.001 in Y already counts as different.
        Assert.True(Module1.ArePointsDifferent(&a, &b));
    }

    [Fact]
    public void RectangleContainsItsLeftTopEdgeButNotItsRightBottomEdge()
    {
        Gdiplus.RectF rect = new Gdiplus.RectF { X = 2f, Y = 3f, Width = 10f, Height = 5f };
        // The rectangle spans x 2 to 12 and y 3 to 8. Its left and top edges are inside, while x
        // 12 and y 8 are outside.
        Assert.Equal(1, Module1.ContainsPointCoords(&rect, 2f, 3f));
        Assert.Equal(0, Module1.ContainsPointCoords(&rect, 12f, 4f));
        Assert.Equal(0, Module1.ContainsPointCoords(&rect, 4f, 8f));
    }

    [Fact]
    public void CoordinateValuesAlmostEqualWithinAnAbsoluteTolerance()
    {
        double one = 1.0, near = 1.0000000005, CopyIntRange = 1.00001;
        DevSdk.Ge.CoordinateValue value;
        Module1.AssignDouble(&value, &one);
        Assert.True(Module1.AlmostEqual(&value, &near));
        // A gap of 5e-10 is within the tolerance and a gap of 1e-5 is not.
        Assert.False(Module1.AlmostEqual(&value, &CopyIntRange));
    }

    [Fact]
    public void ColourArgbAndRgbLayouts()
    {
        Gdiplus.Color color;
        Module1.SetColorArgb(&color, Module1.MakeArgb(0x80, 0x11, 0x22, 0x33));
        Assert.Equal(0x80112233U, color.Argb);
        // MakeArgb takes alpha, red, green and blue in that order. GetRgb returns blue, green and
        // red from high to low with no alpha.
        Assert.Equal(0x332211U, Module1.GetRgb(&color));
        Module1.SetColorRgb(&color, 0x332211U);
        // Setting from that RGB value rebuilds the same colour with alpha forced to FF.
        Assert.Equal(0xFF112233U, color.Argb);
    }
}
