using System;
using System.Windows.Forms;

namespace NorroRix
{
	/// <summary>
	/// The text step of MainForm.ExportAllFormats: the working database's item rows written to the
	/// text file before the database step (through ExportJob; eoo asks for a workbook instead).
	/// A failure is kept in eok, which the caller shows as a warning.
	/// </summary>
	internal sealed class CExportMDB
	{
		internal string eok = "";

		internal bool eoo;

		internal ReportModel eoq;

		internal void eot(string path, ref RecordLoader loader, ref ProgressBar progress)
		{
			try
			{
				new ExportJob(path, path) { eno = loader, enp = eoo, enq = eoq }.ens(ref progress, "Sheet1");
			}
			catch (Exception ex)
			{
				eok = ex.Message;
			}
		}
	}
}
