/*
 * Tests the document's undo history and the binary archive helpers in Module1. The undo tests
 * start a document with one text element, whose string at offset 40 is read back by Name. They
 * edit that element through the same input path the app uses, then step through pUndoHandle with
 * the undo and redo commands or the direct UndoEdit, RedoEdit and ResetUndoCursor calls. The
 * archive tests bind a bare CArchive to a MemoryStream through Module1.archiveStreams. They write
 * values in one order, then read them back in the same order through a second, loading archive on
 * the rewound stream.
 */
using System;
using System.IO;
using Xunit;

/// <summary>The undo history and the archive helpers.</summary>
public unsafe class UndoArchiveTests
{
    /// <summary>
    /// Always takes the first element, so these helpers rely on the document holding only the
    /// element StartWithElement appended.
    /// </summary>
    static DevSdk.File.Element2dA* Element(KReportDoc* doc) => *Module1.GetElementAt(&doc->@base.elements, 0);

    static string Name(KReportDoc* doc) => ATL.CStringRef.ToManaged((ATL.CStringRef*)((byte*)Element(doc) + 40));

    /// <summary>An edit through the input: the element selected and its name changed in the properties pane.</summary>
    static void Rename(KReportDoc* doc, string name)
    {
        // Select-all comes first so the Name property edit lands on that element and is recorded
        // as one undoable step.
        StartTests.Input("command " + Resource.ID_EDIT_SELECT_ALL);
        StartTests.Input("property Name " + name);
    }

    static KReportDoc* StartWithElement(string name)
    {
        // The element is appended directly, not through input, so it records no history: undoing
        // every later Rename returns the name to this value.
        KReportDoc* doc = StartTests.Start();
        DevSdk.File.Element2dA* text = Module1.NewElement(Module1.ElementTypeText, sizeof(DevSdk.File.Element2dTextA));
        ATL.CStringRef.Set((ATL.CStringRef*)((byte*)text + 40), name);
        Module1.AppendElement(&doc->@base.elements, text);
        return doc;
    }

    [Fact]
    public void UndoCommandRestoresTheEditedElementAndRedoAppliesTheEditAgain()
    {
        KReportDoc* doc = StartWithElement("first");
        Rename(doc, "second");
        // One undo leaves a redo entry, and the redo that follows brings the edit back and uses
        // that entry up.
        StartTests.Input("command " + Resource.ID_EDIT_UNDO);
        Assert.Equal("first", Name(doc));
        Assert.True(Module1.HasNextEntry(doc->pUndoHandle));
        StartTests.Input("command " + Resource.ID_EDIT_REDO);
        Assert.Equal("second", Name(doc));
        Assert.False(Module1.HasNextEntry(doc->pUndoHandle));
    }

    [Fact]
    public void AnEditAfterUndoDropsTheRedoSide()
    {
        KReportDoc* doc = StartWithElement("a");
        Rename(doc, "b");
        Rename(doc, "c");
        // Three undos after two edits: the third finds nothing left, so the name stays "a" and
        // CanUndo is false.
        Module1.UndoEdit(doc->pUndoHandle);
        Module1.UndoEdit(doc->pUndoHandle);
        Module1.UndoEdit(doc->pUndoHandle);
        Assert.Equal("a", Name(doc));
        Assert.False(Module1.CanUndo(doc->pUndoHandle));
        Module1.RedoEdit(doc->pUndoHandle);
        Assert.Equal("b", Name(doc));
        // A new edit after an undo drops the redo side, so HasNextEntry is false, the next
        // RedoEdit changes nothing, and an undo returns to "b".
        Rename(doc, "d");
        Assert.False(Module1.HasNextEntry(doc->pUndoHandle));
        Module1.RedoEdit(doc->pUndoHandle);
        Assert.Equal("d", Name(doc));
        Module1.UndoEdit(doc->pUndoHandle);
        Assert.Equal("b", Name(doc));
    }

    [Fact]
    public void AnEmptyOrResetHistoryHasNoNextEntryAndUndoesNothing()
    {
        KReportDoc* doc = StartWithElement("kept");
        Assert.False(Module1.HasNextEntry(doc->pUndoHandle));
        Rename(doc, "renamed");
        Module1.UndoEdit(doc->pUndoHandle);
        // After ResetUndoCursor neither redo nor undo is possible, both calls leave "kept" in
        // place, and the history holds no units.
        Module1.ResetUndoCursor(doc->pUndoHandle);
        Assert.False(Module1.HasNextEntry(doc->pUndoHandle));
        Assert.False(Module1.CanUndo(doc->pUndoHandle));
        Module1.RedoEdit(doc->pUndoHandle);
        Module1.UndoEdit(doc->pUndoHandle);
        Assert.Equal("kept", Name(doc));
        Assert.Equal(0U, Module1.GetUndoUnitCount(&doc->pUndoHandle->units));
    }

    static CArchive* Archive(MemoryStream stream, int loading)
    {
        // Only the int at offset 24 is set, and IsArchiveLoading reports it back in the test
        // below. The stream is registered under the archive's address, and the helpers read and
        // write through it.
        var archive = (CArchive*)Module1.@new((uint)sizeof(CArchive));
        *(int*)((byte*)archive + 24) = loading;
        Module1.archiveStreams[(int)archive] = stream;
        return archive;
    }

    [Fact]
    public void AnIntArrayAStringAndASizeReadBackEqual()
    {
        var stream = new MemoryStream();
        CArchive* archive = Archive(stream, 0);
        // The array holds values near the uint and int limits, and the string is 300 non-ASCII
        // characters.
        uint[] values = { 1, 0xFFFFFFFE, 0x7FFFFFFF };
        string text = new string('é', 300);
        var str = (ATL.CStringRef*)Module1.@new(4);
        ATL.CStringRef.Set(str, text);
        var size = new tagSIZE { cx = 640, cy = -480 };
        Assert.Equal(0, Module1.IsArchiveLoading(archive));
        fixed (uint* p = values)
        {
            Module1.SerializeElements(archive, p, values.Length);
        }
        Module1.WriteStringToArchive(archive, str);
        // The empty string is written between other fields, so the read side checks that it
        // round-trips without shifting what follows.
        ATL.CStringRef.Set(str, "");
        Module1.WriteStringToArchive(archive, str);
        Module1.WriteSize(archive, &size);
        Module1.WriteArchiveInt(archive, -7);

        // Reads follow the write order exactly: the array, the string, the empty string, the size
        // and the int.
        stream.Position = 0;
        archive = Archive(stream, 1);
        Assert.Equal(1, Module1.IsArchiveLoading(archive));
        uint* read = stackalloc uint[3];
        Module1.SerializeElements(archive, read, 3);
        var back = (ATL.CStringRef*)Module1.@new(4);
        Module1.ReadStringFromArchive(archive, back);
        var empty = (ATL.CStringRef*)Module1.@new(4);
        Module1.ReadStringFromArchive(archive, empty);
        tagSIZE sizeBack;
        // The size is read back as 8 raw bytes into a tagSIZE, which shows that WriteSize stores
        // cx then cy with nothing else.
        Module1.ReadArchiveBytes(archive, &sizeBack, 8);
        int last;
        Module1.ReadArchiveInt(archive, &last);
        Assert.Equal(values, new[] { read[0], read[1], read[2] });
        Assert.Equal(text, ATL.CStringRef.ToManaged(back));
        Assert.Equal("", ATL.CStringRef.ToManaged(empty));
        Assert.Equal(640, sizeBack.cx);
        Assert.Equal(-480, sizeBack.cy);
        Assert.Equal(-7, last);
        // Position equal to Length proves the reads consumed every written byte.
        Assert.Equal(stream.Length, stream.Position);
    }

    [Fact]
    public void IntArrayWithANullBufferFailsUnlessItsCountIsZero()
    {
        var stream = new MemoryStream();
        CArchive* archive = Archive(stream, 0);
        // A null buffer with count 2 throws ArgumentException, while count 0 with null writes
        // nothing and leaves the stream empty.
        Assert.Throws<ArgumentException>(() => Module1.SerializeElements(archive, null, 2));
        Module1.SerializeElements(archive, null, 0);
        Assert.Equal(0, stream.Length);
    }
}
