using System.Collections.Generic;

/// <summary>
/// ReportModel.ExportRows: the printers push the cells of a page into it while they compute (when
/// CollectExportRows is set); each AddRow call keeps its arguments as one row.
/// </summary>
internal sealed class ExportRowCollector
{
    internal List<string[]> Rows = new List<string[]>();

    internal void AddRow(string a, string b, string c, string d, string e, string f, string g, string h, string i) => Rows.Add(new[] { a, b, c, d, e, f, g, h, i });

    internal void AddRow(string a, string b, string c, string d, string e, string f, string g, string h) => Rows.Add(new[] { a, b, c, d, e, f, g, h });

    internal void AddRow(string a, string b, string c, string d, string e, string f) => Rows.Add(new[] { a, b, c, d, e, f });

    internal void AddRow(string a, string b, string c, string d, string e) => Rows.Add(new[] { a, b, c, d, e });

    internal void AddRow(string a, string b, string c) => Rows.Add(new[] { a, b, c });
}
