using System.Runtime.InteropServices;

// The GDI+ flat API the program calls, served by gdiplus.dll (Debian's libgdiplus under Mono),
// and the GDI+ header helpers around it. The handles are passed as typed pointers or, where the
// code reads them as 32-bit words, as int: both are one pointer-sized argument.
internal unsafe partial class Module1
{
    /// <summary>
    /// input points at GdiplusStartupInput { uint version = 1; callback = 0; BOOL suppress thread; BOOL suppress codecs }.
    /// </summary>
    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdiplusStartup(nuint* token, void* input, void* output);

    [DllImport("gdiplus.dll")] internal static extern void* GdipAlloc(nuint size);

    [DllImport("gdiplus.dll")] internal static extern void GdipFree(void* ptr);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipDeleteGraphics(Gdiplus.GpGraphics* graphics);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipCreateFromHDC(HDC__* hdc, Gdiplus.GpGraphics** graphics);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipSetWorldTransform(Gdiplus.GpGraphics* graphics, Gdiplus.GpMatrix* matrix);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipSetWorldTransform(int graphics, int matrix);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipSetPageUnit(Gdiplus.GpGraphics* graphics, Gdiplus.Unit unit);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipSetPageUnit(int graphics, Gdiplus.Unit unit);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipSetClipRect(Gdiplus.GpGraphics* graphics, float x, float y, float width, float height, Gdiplus.CombineMode combineMode);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipDrawLine(Gdiplus.GpGraphics* graphics, Gdiplus.GpPen* pen, float x1, float y1, float x2, float y2);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipDrawLine(int graphics, int pen, float x1, float y1, float x2, float y2);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipDrawRectangle(Gdiplus.GpGraphics* graphics, Gdiplus.GpPen* pen, float x, float y, float width, float height);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipFillRectangle(Gdiplus.GpGraphics* graphics, Gdiplus.GpBrush* brush, float x, float y, float width, float height);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipFillRectangleI(Gdiplus.GpGraphics* graphics, Gdiplus.GpBrush* brush, int x, int y, int width, int height);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipDrawImageI(Gdiplus.GpGraphics* graphics, Gdiplus.GpImage* image, int x, int y);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipCreatePen1(uint argb, float width, Gdiplus.Unit unit, Gdiplus.GpPen** pen);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipDeletePen(Gdiplus.GpPen* pen);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipDeletePen(int pen);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipDeleteBrush(Gdiplus.GpBrush* brush);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipDisposeImage(Gdiplus.GpImage* image);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipDeleteMatrix(Gdiplus.GpMatrix* matrix);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipSetMatrixElements(Gdiplus.GpMatrix* matrix, float m11, float m12, float m21, float m22, float dx, float dy);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipSetMatrixElements(int matrix, float m11, float m12, float m21, float m22, float dx, float dy);

    /// <summary>
    /// m receives six floats: m11, m12, m21, m22, dx, dy.
    /// </summary>
    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipGetMatrixElements(Gdiplus.GpMatrix* matrix, float* m);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipTranslateMatrix(Gdiplus.GpMatrix* matrix, float offsetX, float offsetY, Gdiplus.MatrixOrder order);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipTranslateMatrix(int matrix, float offsetX, float offsetY, Gdiplus.MatrixOrder order);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipScaleMatrix(Gdiplus.GpMatrix* matrix, float scaleX, float scaleY, Gdiplus.MatrixOrder order);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipScaleMatrix(int matrix, float scaleX, float scaleY, Gdiplus.MatrixOrder order);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipRotateMatrix(Gdiplus.GpMatrix* matrix, float angle, Gdiplus.MatrixOrder order);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipMultiplyMatrix(Gdiplus.GpMatrix* matrix, Gdiplus.GpMatrix* matrix2, Gdiplus.MatrixOrder order);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipInvertMatrix(Gdiplus.GpMatrix* matrix);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipTransformMatrixPoints(Gdiplus.GpMatrix* matrix, Gdiplus.PointF* pts, int count);

    /// <summary>
    /// Matrix's destructor: releases the native matrix, leaves the wrapper's memory alone.
    /// </summary>
    internal static void DestroyMatrix(Gdiplus.Matrix* matrix) => GdipDeleteMatrix(matrix->nativeMatrix);

    /// <summary>
    /// The second argument is the native handle, typed as the wrapper by the caller.
    /// </summary>
    internal static void SetNativeMatrix(Gdiplus.Matrix* matrix, Gdiplus.Matrix* nativeMatrix) => matrix->nativeMatrix = (Gdiplus.GpMatrix*)nativeMatrix;

    /// <summary>
    /// GdiplusBase's operator delete: wrappers are allocated with GdipAlloc.
    /// </summary>
    internal static void FreeObject(void* p) => FreeGdiplusMemory(p);

    /// <summary>
    /// Deletes the Bitmap held in the slot (native image disposed, then its memory freed) and nulls
    /// the slot; an empty slot is left as it is.
    /// </summary>
    internal static void DeleteBitmapPointer(Gdiplus.Bitmap** ptr)
    {
        Gdiplus.Bitmap* bitmap = *ptr;
        if (bitmap != null)
        {
            DestroyBitmap(bitmap);
            FreeGdiplusMemory(bitmap);
            *ptr = null;
        }
    }

    internal static Gdiplus.PointF* CopyPointF(Gdiplus.PointF* result, Gdiplus.PointF* pt)
    {
        result->X = pt->X;
        result->Y = pt->Y;
        return result;
    }

    internal static Gdiplus.PointF* SetPointF(Gdiplus.PointF* result, float x, float y)
    {
        result->X = x;
        result->Y = y;
        return result;
    }

    /// <summary>
    /// Brush's destructor.
    /// </summary>
    internal static void DestroyBrush(Gdiplus.Brush* brush) => GdipDeleteBrush(brush->nativeBrush);

    /// <summary>
    /// Image's destructor.
    /// </summary>
    internal static void DestroyImage(Gdiplus.Image* image) => GdipDisposeImage(image->nativeImage);

    internal static uint GetColorArgb(Gdiplus.Color* color) => color->Argb;

    /// <summary>
    /// Graphics(HDC): a Graphics drawing on the device context; a failure is left in lastResult.
    /// </summary>
    internal static Gdiplus.Graphics* InitGraphicsFromHdc(Gdiplus.Graphics* graphics, HDC__* hdc)
    {
        Gdiplus.GpGraphics* nativeGraphics = null;
        graphics->lastResult = GdipCreateFromHDC(hdc, &nativeGraphics);
        SetNativeGraphics(graphics, nativeGraphics);
        return graphics;
    }
}
