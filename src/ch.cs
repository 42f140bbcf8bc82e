using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The CSV export of MainForm.ExportToCsv: the working database's item rows written to eow (the
/// chosen name with its ending replaced there) as comma-separated values, a header line of the
/// column names first.
/// </summary>
internal sealed class ch
{
	internal ReportModel eou;

	internal RecordLoader eov;

	internal string eow;

	internal void epb()
	{
		ArrayList rows = new ArrayList();
		// LoadItems shows its own message when it fails.
		if (!eov.LoadItems(ref rows, "", ""))
			return;
		SortedSet<string> names = new SortedSet<string>();
		foreach (Hashtable row in rows)
			foreach (object key in row.Keys)
				names.Add(Convert.ToString(key));
		List<string> columns = new List<string>(names);
		using (StreamWriter writer = new StreamWriter(eow, false, EncodingProvider.ppn()))
		{
			writer.WriteLine(string.Join(",", columns.ConvertAll(Quote)));
			foreach (Hashtable row in rows)
				writer.WriteLine(string.Join(",", columns.ConvertAll(c => Quote(Convert.ToString(row[c])))));
		}
	}

	// A value holding a comma, a quote or a line break is quoted, its quotes doubled (RFC 4180).
	private static string Quote(string value)
	{
		if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
			return value;
		return "\"" + value.Replace("\"", "\"\"") + "\"";
	}
}
