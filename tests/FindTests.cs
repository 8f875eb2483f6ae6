/*
 * Runs the find dialog over a report made of one line element followed by the given text elements.
 * It records, after each input line, which texts the document has selected. Find builds the
 * report, puts a Steps reader in place of Console.In and issues the find command. The dialog then
 * pulls its input through Steps.ReadLine. Before returning each next line, Steps takes a snapshot
 * of the selection the previous line produced. The result therefore holds one entry per input
 * line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>The find dialog over the report's text elements.</summary>
public unsafe class FindTests
{
    /// <summary>The dialog's input lines, with what the report has selected after each.</summary>
    sealed class Steps : TextReader
    {
        readonly Queue<string> lines;
        internal readonly List<string> Selected = new List<string>();
        /// <summary>
        /// The first ReadLine comes before any step has run, so no snapshot is taken for it.
        /// </summary>
        bool started;

        internal Steps(params string[] lines) => this.lines = new Queue<string>(lines);

        public override string ReadLine()
        {
            if (started)
            {
                KReportDoc* doc = Module1.GetActiveReportDoc();
                var texts = new List<string>();
                for (uint i = 0; i < Module1.DragCount(&doc->vecDataExUnit); i++)
                {
                    // The element pointer at the start of each drag entry leads to the selected
                    // element's CStringRef at byte 136.
                    texts.Add(ATL.CStringRef.ToManaged((ATL.CStringRef*)(*(byte**)*Module1.DragAt(&doc->vecDataExUnit, i) + 136)));
                }
                // If static window 1001 has text, it is appended as " #" and that text. The
                // regular expression test shows it as " #2".
                string count = Module1.windows.Values.FirstOrDefault(window => window.Id == 1001 && window.ClassName == "static")?.Text;
                Selected.Add(string.Join("|", texts) + (string.IsNullOrEmpty(count) ? "" : " #" + count));
            }
            started = true;
            // Returning null once the queue is empty ends the dialog's input. The call that
            // returns null still records the state after the last line.
            return lines.Count > 0 ? lines.Dequeue() : null;
        }
    }

    static List<string> Find(string[] texts, params string[] lines)
    {
        KReportDoc* doc = StartTests.Start();
        Module1.AppendElement(&doc->@base.elements, Module1.NewElement(Module1.ElementTypeLine, sizeof(DevSdk.File.Element2dA)));
        foreach (string text in texts)
        {
            DevSdk.File.Element2dA* element = Module1.NewElement(Module1.ElementTypeText, sizeof(DevSdk.File.Element2dTextA));
            ATL.CStringRef.Set((ATL.CStringRef*)((byte*)element + 136), text);
            Module1.AppendElement(&doc->@base.elements, element);
        }
        var steps = new Steps(lines);
        Console.SetIn(steps);
        Module1.HandleInput("command " + Resource.ID_EDIT_FIND);
        return steps.Selected;
    }

    [Fact]
    public void AWordFindsEachTextThatHoldsItInTurnAndEachOptionStartsAgain()
    {
        // Typing "total" selects the first text that holds it in any case. Each key 114 moves on
        // to the next text, and after "subtotal 12" it selects nothing. Clicks 1070, 1065 and 1068
        // each restart from the first match. With 1065 on, "subtotal 12" is skipped; adding 1068
        // leaves only "the total".
        List<string> selected = Find(new[] { "Total sum", "the total", "subtotal 12", "Notes" },
            "text 1000 total", "key 114", "key 114", "key 114", "click 1070", "key 114", "click 1065", "key 114", "key 114", "click 1068", "key 114");
        Assert.Equal(new[]
        {
            "Total sum", "the total", "subtotal 12", "",
            "Total sum", "the total",
            "Total sum", "the total", "Total sum",
            "the total", "the total",
        }, selected);
        // One element is still selected once the input runs out.
        Assert.Equal(1U, Module1.DragCount(&Module1.GetActiveReportDoc()->vecDataExUnit));
    }

    [Fact]
    public void ARegularExpressionMatchesAcrossElementsAndAPatternWithNoMatchSelectsNothing()
    {
        TextWriter output = Console.Out;
        var screen = new StringWriter();
        Console.SetOut(screen);
        // With 1064 unchecked, "[0-9]+" is searched as it stands and matches nothing. Checking
        // 1064 selects "Total 12" and key 114 moves to "Page 3 of 4". Click 1062 selects both and
        // shows 2. "x{2}" then selects nothing while 1001 still reads 2, and "(" brings up a
        // syntax error message.
        List<string> selected = Find(new[] { "Total 12", "Notes", "Page 3 of 4" },
            "text 1000 [0-9]+", "check 1064 1", "key 114", "click 1062", "text 1000 x{2}", "text 1000 (");
        // Output is restored before the asserts, so the message is checked in the captured text.
        Console.SetOut(output);
        Assert.Equal(new[] { "", "Total 12", "Page 3 of 4", "Total 12|Page 3 of 4 #2", " #2", " #2" }, selected);
        Assert.Contains("message Syntax error in regular expression", screen.ToString());
    }
}
