using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

/// <summary>
/// The spreadsheet exports of MainForm.RunExport: the working database's item rows (ens, whose
/// formats also get the duplicate-code check there) or order rows (enu) as one sheet. With enp
/// (set for the five-letter ending of the xlsx-style entry) the file is an OpenXml workbook;
/// otherwise it is tab-delimited text, as the other "Excel" export (ReportWriter) writes.
/// </summary>
internal sealed class ExportJob
{
	private readonly string fileName;

	// The open database's file; kept as the caller hands it over, no export reads it.
	private readonly string sourcePath;

	internal RecordLoader eno;

	internal bool enp;

	internal ReportModel enq;

	internal ExportJob(string fileName, string sourcePath)
	{
		this.fileName = fileName;
		this.sourcePath = sourcePath;
	}

	internal void ens(ref ProgressBar progress, string sheetName)
	{
		ArrayList rows = new ArrayList();
		if (eno.LoadItems(ref rows, "", ""))
			Write(fileName, sheetName, rows, progress);
	}

	/// <summary>The single-file entry of RunExport: the item rows under the caption, as text.</summary>
	internal void ent(string path, string caption, string format, ref ProgressBar progress)
	{
		ArrayList rows = new ArrayList();
		if (eno.LoadItems(ref rows, "", ""))
			Write(path, caption, rows, progress);
	}

	internal void enu(ref ProgressBar progress, string sheetName)
	{
		ArrayList rows = new ArrayList();
		if (eno.LoadOrders(ref rows, "", "", false))
			Write(fileName, sheetName, rows, progress);
	}

	/// <summary>
	/// One header line of the column names (sorted, as the rows are Hashtables), then one line per
	/// row; the progress bar counts the rows.
	/// </summary>
	private void Write(string path, string sheetName, ArrayList rows, ProgressBar progress)
	{
		SortedSet<string> names = new SortedSet<string>();
		foreach (Hashtable row in rows)
			foreach (object key in row.Keys)
				names.Add(Convert.ToString(key));
		List<string> columns = new List<string>(names);
		if (progress != null)
		{
			progress.Minimum = 0;
			progress.Maximum = rows.Count;
			progress.Value = 0;
		}
		if (!enp)
		{
			using (StreamWriter writer = new StreamWriter(path, false, EncodingProvider.ppn()))
			{
				writer.WriteLine(string.Join("\t", columns));
				foreach (Hashtable row in rows)
				{
					writer.WriteLine(string.Join("\t", columns.ConvertAll(c => Convert.ToString(row[c]).Replace('\t', ' ').Replace("\r", "").Replace('\n', ' '))));
					if (progress != null)
						progress.Value++;
				}
			}
			return;
		}
		using (SpreadsheetDocument document = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
		{
			WorkbookPart workbookPart = document.AddWorkbookPart();
			workbookPart.Workbook = new Workbook();
			WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
			SheetData data = new SheetData();
			worksheetPart.Worksheet = new Worksheet(data);
			workbookPart.Workbook.AppendChild(new Sheets(new Sheet { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = 1U, Name = sheetName }));
			data.AppendChild(TextRow(columns));
			foreach (Hashtable row in rows)
			{
				data.AppendChild(TextRow(columns.ConvertAll(c => Convert.ToString(row[c]))));
				if (progress != null)
					progress.Value++;
			}
			workbookPart.Workbook.Save();
		}
	}

	private static Row TextRow(List<string> values)
	{
		Row row = new Row();
		foreach (string value in values)
			row.AppendChild(new Cell { DataType = CellValues.InlineString, InlineString = new InlineString(new Text(value)) });
		return row;
	}
}
