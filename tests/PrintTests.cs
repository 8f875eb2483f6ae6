/*
 * Prints the report to a PNG file whose path the print dialog reads as its input line, then checks
 * the page size stored in that file. PageSize reads width and height as big-endian integers from
 * the PNG header's IHDR chunk, at bytes 16 to 19 and 20 to 23. Switching the document's
 * orientation to horizontal between two prints swaps the dimensions, and an empty path cancels
 * printing.
 */
using System.IO;
using Xunit;

/// <summary>The print command prints the report's page to the printer's file.</summary>
public unsafe class PrintTests
{
    /// <summary>The width and height in a PNG file's header.</summary>
    static int[] PageSize(string path)
    {
        byte[] png = File.ReadAllBytes(path);
        // For example, bytes 00 00 03 1A give 3*256+26 = 794.
        return new[] { png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19], png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23] };
    }

    [Fact]
    public void ThePagePrintsInThePapersOrientationAndACancelledDialogPrintsNothing()
    {
        KReportDoc* doc = StartTests.Start();
        string portrait = Path.Combine(Path.GetTempPath(), "kreport-portrait.png"), landscape = Path.Combine(Path.GetTempPath(), "kreport-landscape.png");
        // Both files are deleted first so that a file left from an earlier run cannot satisfy the
        // asserts.
        File.Delete(portrait);
        File.Delete(landscape);
        StartTests.Input("command " + Module1.ID_FILE_PRINT, portrait);
        doc->m_paper.orientation = (int)KReport.ORIENT.ORIENT_HORIZONTAL;
        StartTests.Input("command " + Module1.ID_FILE_PRINT, landscape);
        Assert.Equal(new[] { 794, 1123 }, PageSize(portrait));
        Assert.Equal(new[] { 1123, 794 }, PageSize(landscape));
        File.Delete(landscape);
        // An empty input line cancels the dialog, so the deleted landscape file is not written
        // again.
        StartTests.Input("command " + Module1.ID_FILE_PRINT, "");
        Assert.False(File.Exists(landscape));
    }
}
