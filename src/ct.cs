using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// The Access export of MainForm.ExportToAccess (after frmPelmevelExport): the three page caches
/// it is given go into the Access database file the save dialog named, one table each, through
/// de. Without the Access engine it fails where de opens the file.
/// </summary>
internal sealed class ct
{
	internal RecordLoader evu;

	internal ReportModel evv;

	internal Dictionary<int, Hashtable> evz;

	internal Dictionary<int, Hashtable> ewa;

	internal Dictionary<int, Hashtable> ewb;

	// The title, the chosen target and the text made from it, as MainForm sets them.
	internal string ewi;

	internal string ewj;

	internal string ewk;

	internal void ewl(ref ProgressBar progress, string path)
	{
		de tables = new de();
		tables.fhp(path, Application.StartupPath);
		try
		{
			tables.fgo = evz;
			tables.fih(ref evv, false);
			tables.fgo = ewa;
			tables.fii(ref evv);
			tables.fgo = ewb;
			tables.fic(ref evv);
		}
		finally
		{
			tables.fhq();
		}
	}
}
