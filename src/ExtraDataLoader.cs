using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Builds the table the reportPrinter20 section prints from (MainForm.OnPrintPage). It is
/// DataExporter run without writing a file, whose ScoreTable it hands back.
/// </summary>
internal sealed class ExtraDataLoader
{
    internal ReportModel Options;

    internal RecordLoader EditorState;

    internal Dictionary<int, Hashtable> Source;

    internal Dictionary<string, Dictionary<string, Dictionary<string, float>>> Result;

    internal void Load(ref ProgressBar progress, string name)
    {
        var exporter = new DataExporter { Session = Options, Archive = EditorState, Records = Source };
        exporter.Generate(ref progress, name, false);
        Result = exporter.ScoreTable;
    }
}
