// Stand-in for the printer and its print dialog (a device): the dialog's answer is the next input
// line, the path of the file the printer writes its page to (an empty line or the end of input
// cancels); its device mode is the printer's default, A4 portrait. The printer's DC is a GDI+
// bitmap of the page at 96 dpi, its HDC the one libgdiplus gives for the bitmap's graphics; ResetDC
// with a device mode makes the page anew in that orientation, and the end of the job writes the
// page to the file as PNG.
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipCreateBitmapFromScan0(int width, int height, int stride, int format, byte* scan0, Gdiplus.GpImage** bitmap);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipGetImageGraphicsContext(Gdiplus.GpImage* image, Gdiplus.GpGraphics** graphics);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipGraphicsClear(Gdiplus.GpGraphics* graphics, uint color);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipGetDC(Gdiplus.GpGraphics* graphics, HDC__** hdc);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipReleaseDC(Gdiplus.GpGraphics* graphics, HDC__* hdc);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipGetImageWidth(Gdiplus.GpImage* image, uint* width);

    [DllImport("gdiplus.dll")] internal static extern Gdiplus.Status GdipGetImageHeight(Gdiplus.GpImage* image, uint* height);

    [DllImport("gdiplus.dll", CharSet = CharSet.Unicode)] internal static extern Gdiplus.Status GdipSaveImageToFile(Gdiplus.GpImage* image, string filename, ref Guid encoder, void* encoderParams);

    internal const short DMORIENT_PORTRAIT = 1, DMORIENT_LANDSCAPE = 2, DMPAPER_A4 = 9;
    internal const uint DM_ORIENTATION = 1, DM_PAPERSIZE = 2;

    internal static CDC* printerDC;
    internal static Gdiplus.GpImage* printerPage;
    internal static Gdiplus.GpGraphics* printerGraphics;
    internal static string printerFile;

    /// <summary>
    /// The print dialog: null when it is cancelled; else the dialog with the printer's default
    /// device mode, and the printer's DC (m_hDC +4, m_hAttribDC +8, printing flag +12) on a new page.
    /// </summary>
    internal static CPrintDialog* DoPrintDialog(CDC** dc)
    {
        string path = AfxFileDialog("print");
        if (path == null)
        {
            return null;
        }
        printerFile = path;
        var dialog = (CPrintDialog*)@new((uint)sizeof(CPrintDialog));
        dialog->hDevMode = (_devicemodeW*)@new((uint)sizeof(_devicemodeW));
        dialog->hDevMode->dmSize = (ushort)sizeof(_devicemodeW);
        dialog->hDevMode->dmFields = DM_ORIENTATION | DM_PAPERSIZE;
        dialog->hDevMode->dmOrientation = DMORIENT_PORTRAIT;
        dialog->hDevMode->dmPaperSize = DMPAPER_A4;
        printerDC = *dc = (CDC*)@new((uint)sizeof(CDC));
        *(int*)((byte*)printerDC + 12) = 1;
        MakePrinterPage(false);
        return dialog;
    }

    /// <summary>A white A4 page at 96 dpi, upright or on its side; its HDC goes into the printer's DC.</summary>
    internal static void MakePrinterPage(bool landscape)
    {
        DropPrinterPage();
        int width = (int)Math.Round(210 * 96 / 25.4), height = (int)Math.Round(297 * 96 / 25.4);
        Gdiplus.GpImage* page;
        Gdiplus.GpGraphics* graphics;
        HDC__* hdc;
        GdipCreateBitmapFromScan0(landscape ? height : width, landscape ? width : height, 0, 0x26200A, null, &page); // PixelFormat32bppARGB
        GdipGetImageGraphicsContext(page, &graphics);
        GdipGraphicsClear(graphics, 0xFFFFFFFF);
        GdipGetDC(graphics, &hdc);
        printerPage = page;
        printerGraphics = graphics;
        *(HDC__**)((byte*)printerDC + 4) = hdc;
        *(HDC__**)((byte*)printerDC + 8) = hdc;
    }

    internal static void DropPrinterPage()
    {
        if (printerPage != null)
        {
            GdipReleaseDC(printerGraphics, *(HDC__**)((byte*)printerDC + 4));
            GdipDeleteGraphics(printerGraphics);
            GdipDisposeImage(printerPage);
            printerPage = null;
        }
    }

    /// <summary>ResetDC: the printer's page is made anew in the device mode's orientation; any other DC stays as it is.</summary>
    internal static HDC__* ResetDCW(int hdc, _devicemodeW* lpdm)
    {
        if (printerDC != null && hdc == *(int*)((byte*)printerDC + 8) && (lpdm->dmFields & DM_ORIENTATION) != 0)
        {
            MakePrinterPage(lpdm->dmOrientation == DMORIENT_LANDSCAPE);
            return *(HDC__**)((byte*)printerDC + 8);
        }
        return (HDC__*)hdc;
    }

    /// <summary>The end of the print job: the page goes to the file as PNG.</summary>
    internal static void EndPrintJob(CPrintDialog* dialog)
    {
        uint width, height;
        GdipGetImageWidth(printerPage, &width);
        GdipGetImageHeight(printerPage, &height);
        var png = new Guid("557cf406-1a04-11d3-9a73-0000f81ef32e");
        Gdiplus.Status status = GdipSaveImageToFile(printerPage, printerFile, ref png, null);
        Screen(status == Gdiplus.Status.Ok ? "printed " + printerFile + " " + width + "x" + height : "message Cannot print to the file " + printerFile);
        DropPrinterPage();
        delete(printerDC);
        printerDC = null;
        delete(dialog->hDevMode);
        delete(dialog);
    }

    internal static _devicemodeW* GetDialogDevMode(CPrintDialog* dialog) => dialog->hDevMode;
}
