using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

internal sealed partial class MainForm : Form
{
	// Pending changes of the open database are saved, without a message, before another file is
	// opened or the window closes.
	private void ConfirmAndSave()
	{
		if (currentPath != "")
			SaveOpenDatabase(false);
	}

	// The two report options (1 and 2) are one choice: options.LayoutType, which the printers and
	// ResetPageCounters read.
	private void ApplyOption(int option, object sender, EventArgs e)
	{
		options.LayoutType = option;
		sortAscItem.Checked = option == 1;
		sortDescItem.Checked = option == 2;
	}

	// BackupJob splits the open database into per-group copies of its file, so it is saved first.
	private void OnSplitBackupClick(object sender, EventArgs e)
	{
		if (!SaveOpenDatabase(true))
			return;
		BackupJob job = new BackupJob { Writer = databaseLoader, Progress = progressBar };
		MessageBox.Show(job.ExecuteBackup() ? job.PendingWarnings : job.ErrorMessage);
	}

	// LineParser reads a fixed-width text file into the open database.
	private void OnImportTextClick(object sender, EventArgs e)
	{
		if (openDataDialog.ShowDialog() != DialogResult.OK)
			return;
		LineParser parser = new LineParser { Options = options, Output = databaseLoader };
		parser.ReadFile(openDataDialog.FileName);
		databaseLoader.Save("");
		if (parser.ErrorLog != "")
			MessageBox.Show(parser.ErrorLog);
	}

	private void OpenRecentFile(object sender, EventArgs e) => OpenFile(Convert.ToString(sender));

	// Saves the open database before a report or an export reads it; nothing is open, nothing runs.
	private bool SaveOpenDatabase(bool showMessage) => options.Loader != null && CheckReady(showMessage);

	/// <summary>
	/// The export command: the chosen file gives the name, its folder and, by its ending, the
	/// format; the two start options go with it.
	/// </summary>
	private void ExportMenuItem_Click(object sender, EventArgs e)
	{
		if (saveFileDialog.ShowDialog() == DialogResult.OK)
			RunExport(saveFileDialog.FileName, Path.GetDirectoryName(saveFileDialog.FileName) + Path.DirectorySeparatorChar, saveFileDialog.FileName, options.dnd, options.dne, ref progressBar);
	}

	private void ExportPeriodReport(string name, string folder, string extra, ref ProgressBar progress)
	{
		if (!SaveOpenDatabase(true))
			return;
		new ExportWriter { recordLoader = databaseLoader, reportModel = options, yearlyRecords = backupPlanner.PageRecords, monthlyRecords = reportPrinter3.PageRecords, weeklyRecords = configEntryProcessor.PageGroups }.Export(ref progress, name);
	}

	private void ExportRecordRows(string name, string folder, string extra, ref ProgressBar progress)
	{
		if (!SaveOpenDatabase(true))
			return;
		new DataExporter { Session = options, Archive = databaseLoader, Records = reportPrinter3.PageRecords }.Generate(ref progress, name);
	}

	private void ExportOpenableGroupTable(string name, string folder, string extra, ref ProgressBar progress) => ExportGroupTable(name, folder, extra, ref progress, true);

	private void ExportGroupTableWithFormProgress(string name, string extra) => ExportGroupTable(name, "", extra, ref progressBar, true);

	private void ExportGroupTable(string name, string folder, string extra, ref ProgressBar progress, bool canOpen)
	{
		if (!SaveOpenDatabase(true))
			return;
		new CsvExporter { Filter = databaseLoader, Settings = options, Groups = reportPrinter3.PageRecords }.Export(ref progress, name, canOpen);
	}

	private bool ExportRecordsWithItems(string name, string folder, string extra, ref ProgressBar progress)
	{
		return SaveOpenDatabase(true) && new CsvExporter2 { importer = databaseLoader }.ExportToFile(ref progress, name);
	}

	// Shows which file an export step is writing.
	private void ShowExportStatus(string text, string path)
	{
		statusLabel.Text = text + path;
		statusLabel.Refresh();
	}

	// After an open: the licence server is asked with the remembered sign-in; an answer other
	// than yes, or no server, leaves the window offline.
	private bool mtg()
	{
		try
		{
			return mkj.dtx.StartHidden && mkf.Check(FileOps.fjs(mkj.dtx.UserName), FileOps.fjs(mkj.dtx.ProxyHost), out string answer);
		}
		catch (Exception)
		{
			return false;
		}
	}

	/// <summary>
	/// Ends a page of a section: the section caption and the page number go under the last line
	/// its printer drew (sections with loaded entries span the page, the others the margins), and
	/// an export writer takes the page.
	/// </summary>
	private void FinishPage(ref PrintPageEventArgs e, float position, bool wide)
	{
		Rectangle area = wide ? e.PageBounds : e.MarginBounds;
		PrintContext.muj.eaq = e.Graphics;
		PrintContext.muj.ebe(PrintContext.Instance.Title + " " + options.PageCounter, footerFont, Brushes.Black, area.Left, Math.Min(position + footerFont.Height, area.Bottom - footerFont.Height), new StringFormat());
		PrintContext.muj.EndPage(e);
	}
}
