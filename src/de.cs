using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;

/// <summary>
/// The Access database step of MainForm.ExportAllFormats (and of ct): fhp opens the database file,
/// each table call writes the page rows set in fgo just before it (or the cells the printers
/// collected in ReportModel.ExportRows) as one table of text columns, and fhq closes it. It needs the
/// Access engine (ACE OLE DB provider); where that is missing fhp fails at Open.
/// </summary>
internal sealed class de
{
	private const string Provider = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=";

	// The empty database a new file starts from, looked for in the folder fhp is given.
	private const string TemplateName = "Blank.mdb";

	private OleDbConnection connection;

	internal Dictionary<int, Hashtable> fgo;

	internal void fhp(string path, string folder)
	{
		// Mono has no OleDb: its connection throws from the constructor and again from the
		// finalizer, which ends the program, so the missing engine is reported before one is made.
		if (Type.GetType("Mono.Runtime") != null)
			throw new PlatformNotSupportedException("The Access database engine (OLE DB) is not available here.");
		string template = Path.Combine(folder, TemplateName);
		if (!File.Exists(path) && File.Exists(template))
			File.Copy(template, path);
		connection = new OleDbConnection(Provider + path);
		connection.Open();
	}

	internal void fhq()
	{
		connection.Close();
	}

	/// <summary>The collected cells of the print pass (ReportModel.ExportRows), one row per call.</summary>
	internal void fia(ref ReportModel options)
	{
		List<Hashtable> rows = new List<Hashtable>();
		foreach (string[] cells in options.ExportRows.Rows)
		{
			Hashtable row = new Hashtable();
			for (int i = 0; i < cells.Length; i++)
				row["C" + (i + 1)] = cells[i];
			rows.Add(row);
		}
		WriteTable("Cells", rows, false);
	}

	internal void fic(ref ReportModel options)
	{
		WriteTable("Details", fgo.Values, false);
	}

	/// <summary>With append the rows go into the table a previous export made.</summary>
	internal void fih(ref ReportModel options, bool append)
	{
		WriteTable("Records", fgo.Values, append);
	}

	internal void fii(ref ReportModel options)
	{
		WriteTable("Pages", fgo.Values, false);
	}

	/// <summary>
	/// Columns are the sorted keys of all rows, each a MEMO column; values are written as text
	/// through positional parameters.
	/// </summary>
	private void WriteTable(string table, IEnumerable<Hashtable> rows, bool append)
	{
		SortedSet<string> names = new SortedSet<string>();
		foreach (Hashtable row in rows)
			foreach (object key in row.Keys)
				names.Add(Convert.ToString(key));
		if (names.Count == 0)
			return;
		List<string> columns = new List<string>(names);
		if (!append)
			new OleDbCommand("CREATE TABLE [" + table + "] (" + string.Join(", ", columns.ConvertAll(c => "[" + c + "] MEMO")) + ")", connection).ExecuteNonQuery();
		string insert = "INSERT INTO [" + table + "] (" + string.Join(", ", columns.ConvertAll(c => "[" + c + "]")) + ") VALUES (" + string.Join(", ", columns.ConvertAll(c => "?")) + ")";
		foreach (Hashtable row in rows)
		{
			OleDbCommand command = new OleDbCommand(insert, connection);
			foreach (string column in columns)
				command.Parameters.AddWithValue("@" + command.Parameters.Count, Convert.ToString(row[column]));
			command.ExecuteNonQuery();
		}
	}
}
