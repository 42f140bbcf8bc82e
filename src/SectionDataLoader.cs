using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Builds the per-group tables two report sections print from (MainForm.OnPrintPage: reportPrinter13
/// takes PrimaryResult, reportPageRenderer3 SecondaryResult). It is the costing summary of
/// ReportBuilder3 run without writing a file: the same inputs as MainForm.ExportToText, whose
/// Rates and Adjustments tables it hands back.
/// </summary>
internal sealed class SectionDataLoader
{
    internal ReportModel Options;

    internal RecordLoader EditorState;

    internal Dictionary<int, Hashtable> FirstSource;

    internal Dictionary<int, Hashtable> SecondSource;

    internal Dictionary<string, Dictionary<string, Dictionary<string, float>>> PrimaryResult;

    internal Dictionary<string, Dictionary<string, Dictionary<string, float>>> SecondaryResult;

    internal void Load(ref ProgressBar progress, string name)
    {
        var builder = new ReportBuilder3 { Record = Options, Context = EditorState, HeadersByIndex = FirstSource, DetailsByIndex = SecondSource };
        builder.eui(ref progress, name, false);
        PrimaryResult = builder.Rates;
        SecondaryResult = builder.Adjustments;
    }
}
