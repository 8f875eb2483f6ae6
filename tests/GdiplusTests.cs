/*
 * Calls the GDI+ flat API directly to make a bitmap with its graphics context, a solid brush and a
 * matrix. It hands those native handles to the program's Gdiplus wrapper structs through Module1,
 * then draws or transforms through the wrappers. GetPixel and the resulting point values show what
 * the wrappers did. The static constructor starts GDI+ before any test in the class runs.
 */
using System.Runtime.InteropServices;
using Xunit;

/// <summary>Drawing through the program's GDI+ wrappers onto a bitmap, and its matrices.</summary>
public unsafe class GdiplusTests
{
    [DllImport("gdiplus.dll")] static extern int GdiplusStartup(out System.IntPtr token, int[] input, System.IntPtr output);
    [DllImport("gdiplus.dll")] static extern int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, System.IntPtr scan0, out System.IntPtr bitmap);
    [DllImport("gdiplus.dll")] static extern int GdipGetImageGraphicsContext(System.IntPtr image, out Gdiplus.GpGraphics* graphics);
    [DllImport("gdiplus.dll")] static extern int GdipCreateSolidFill(uint argb, out Gdiplus.GpBrush* brush);
    [DllImport("gdiplus.dll")] static extern int GdipCreateMatrix(out Gdiplus.Matrix* matrix);
    [DllImport("gdiplus.dll")] static extern int GdipBitmapGetPixel(System.IntPtr bitmap, int x, int y, out uint argb);

    /// <summary>
    /// The startup input is passed as four ints with version 1 and the rest zero, and the returned
    /// token is discarded.
    /// </summary>
    static GdiplusTests() => GdiplusStartup(out _, new[] { 1, 0, 0, 0 }, System.IntPtr.Zero);

    [Fact]
    public void LineAndFilledRectangleColourTheirPixels()
    {
        // With a stride of 0 and no scan0, GDI+ allocates the 20 by 20 bitmap itself. The pixel
        // checked at 3,15 shows that untouched pixels read back as 0.
        GdipCreateBitmapFromScan0(20, 20, 0, 0x26200A, System.IntPtr.Zero, out System.IntPtr bitmap);
        Gdiplus.Graphics graphics;
        GdipGetImageGraphicsContext(bitmap, out Gdiplus.GpGraphics* native);
        Module1.SetNativeGraphics(&graphics, native);
        Gdiplus.Color red;
        Module1.SetColorArgb(&red, 0xFFFF0000U);
        Gdiplus.Pen pen;
        Module1.CreatePen(&pen, &red, 1f);
        // A 1-wide red pen runs along y 5.5 across the whole width, and the test expects pure red
        // at pixel 8,5.
        Assert.Equal(Gdiplus.Status.Ok, Module1.DrawLine(&graphics, &pen, 0f, 5.5f, 20f, 5.5f));
        Gdiplus.Brush brush;
        GdipCreateSolidFill(0xFF0000FFU, out Gdiplus.GpBrush* nativeBrush);
        Module1.SetNativeBrush(&brush, nativeBrush);
        // The blue square covers 10 to 15 on both axes, so pixel 12,12 lies inside it.
        Assert.Equal(Gdiplus.Status.Ok, Module1.FillRectangle(&graphics, &brush, 10f, 10f, 5f, 5f));
        Module1.DeletePen(&pen);

        GdipBitmapGetPixel(bitmap, 8, 5, out uint onLine);
        GdipBitmapGetPixel(bitmap, 12, 12, out uint inRectangle);
        GdipBitmapGetPixel(bitmap, 3, 15, out uint elsewhere);
        Assert.Equal(0xFFFF0000U, onLine);
        Assert.Equal(0xFF0000FFU, inRectangle);
        Assert.Equal(0U, elsewhere);
    }

    [Fact]
    public void PointTransformedByTranslatedAndScaledMatrix()
    {
        Gdiplus.Matrix matrix;
        GdipCreateMatrix(out Gdiplus.Matrix* native);
        Module1.InitFromNativeMatrix(&matrix, native);
        Module1.TranslateMatrix(&matrix, 10f, 20f, Gdiplus.MatrixOrder.MatrixOrderPrepend);
        // Both operations are prepended, so the scale applies to the point before the translation.
        // The point 1,1 becomes (1*2+10, 1*3+20) = (12, 23).
        Module1.ScaleMatrix(&matrix, 2f, 3f, Gdiplus.MatrixOrder.MatrixOrderPrepend);
        Gdiplus.PointF point;
        Module1.SetPointF(&point, 1f, 1f);
        Assert.Equal(Gdiplus.Status.Ok, Module1.TransformPoints(&matrix, &point, 1));
        Assert.Equal(12f, point.X);
        Assert.Equal(23f, point.Y);
    }
}
