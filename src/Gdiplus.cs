using System.Runtime.InteropServices;

// The GDI+ C++ header classes the program compiles in: thin wrappers over the flat API's native
// handles, laid out as the 32-bit headers lay them out. The handle types are opaque.
namespace Gdiplus
{
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct GpGraphics { }

    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct GpPen { }

    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct GpBrush { }

    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct GpImage { }

    [StructLayout(LayoutKind.Sequential, Size = 4)] internal unsafe struct GpMatrix { }

    /// <summary>
    /// No virtual functions: the native handle is the first word, the last error the second.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal unsafe struct Graphics
    {
        [FieldOffset(0)] internal GpGraphics* nativeGraphics;
        [FieldOffset(4)] internal Status lastResult;
    }

    [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal unsafe struct Pen
    {
        [FieldOffset(0)] internal GpPen* nativePen;
        [FieldOffset(4)] internal Status lastResult;
    }

    /// <summary>
    /// Brush has a virtual destructor, so its vtable pointer comes first and the handle is at +4.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 12)]
    internal unsafe struct Brush
    {
        [FieldOffset(0)] internal void* vtable;
        [FieldOffset(4)] internal GpBrush* nativeBrush;
        [FieldOffset(8)] internal Status lastResult;
    }

    [StructLayout(LayoutKind.Sequential, Size = 12)] internal unsafe struct SolidBrush { }

    /// <summary>
    /// Image has a virtual destructor, so its vtable pointer comes first and the handle is at +4.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    internal unsafe struct Image
    {
        [FieldOffset(0)] internal void* vtable;
        [FieldOffset(4)] internal GpImage* nativeImage;
        [FieldOffset(8)] internal Status lastResult;
        [FieldOffset(12)] internal Status loadStatus;
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)] internal unsafe struct Bitmap { }

    [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal unsafe struct Matrix
    {
        [FieldOffset(0)] internal GpMatrix* nativeMatrix;
        [FieldOffset(4)] internal Status lastResult;
    }

    /// <summary>
    /// Packed 0xAARRGGBB, blue in the low byte.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    internal unsafe struct Color
    {
        [FieldOffset(0)] internal uint Argb;
    }

    [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal unsafe struct PointF
    {
        [FieldOffset(0)] internal float X;
        [FieldOffset(4)] internal float Y;
    }

    [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal unsafe struct SizeF
    {
        [FieldOffset(0)] internal float Width;
        [FieldOffset(4)] internal float Height;
    }

    [StructLayout(LayoutKind.Explicit, Size = 16)]
    internal unsafe struct RectF
    {
        [FieldOffset(0)] internal float X;
        [FieldOffset(4)] internal float Y;
        [FieldOffset(8)] internal float Width;
        [FieldOffset(12)] internal float Height;
    }

    internal enum Status
    {
        Ok = 0,
        GenericError = 1,
        InvalidParameter = 2,
        OutOfMemory = 3,
        ObjectBusy = 4,
        InsufficientBuffer = 5,
        NotImplemented = 6,
        Win32Error = 7,
        WrongState = 8,
        Aborted = 9,
        FileNotFound = 10,
        ValueOverflow = 11,
        AccessDenied = 12,
        UnknownImageFormat = 13,
        FontFamilyNotFound = 14,
        FontStyleNotFound = 15,
        NotTrueTypeFont = 16,
        UnsupportedGdiplusVersion = 17,
        GdiplusNotInitialized = 18,
        PropertyNotFound = 19,
        PropertyNotSupported = 20,
    }

    internal enum Unit
    {
        UnitWorld = 0,
        UnitDisplay = 1,
        UnitPixel = 2,
        UnitPoint = 3,
        UnitInch = 4,
        UnitDocument = 5,
        UnitMillimeter = 6,
    }

    internal enum MatrixOrder
    {
        MatrixOrderPrepend = 0,
        MatrixOrderAppend = 1,
    }

    internal enum CombineMode
    {
        CombineModeReplace = 0,
        CombineModeIntersect = 1,
        CombineModeUnion = 2,
        CombineModeXor = 3,
        CombineModeExclude = 4,
        CombineModeComplement = 5,
    }

    internal enum FontStyle
    {
        FontStyleRegular = 0,
        FontStyleBold = 1,
        FontStyleItalic = 2,
        FontStyleBoldItalic = 3,
        FontStyleUnderline = 4,
        FontStyleStrikeout = 8,
    }

    internal enum StringAlignment
    {
        StringAlignmentNear = 0,
        StringAlignmentCenter = 1,
        StringAlignmentFar = 2,
    }
}
