/*
 * Handles MainForm's page navigation, shutdown cleanup, rebuilding of its two grid editors, the
 * log toolbar actions, a timestamped backup write and a set of export routines. Paging moves both
 * grid editors in step and keeps pageIndex in line with whether the previous and next buttons are
 * shown. Each export method is gated by SaveOpenDatabase(true). It then fills an exporter object
 * with the shared options, databaseLoader and page collections held by other report objects, and
 * calls that object with the progress bar and name. ExportAllFormats chains a text export and a
 * table-by-table database write, with user confirmations that can stop it.
 */
using System;
using System.IO;
using System.Windows.Forms;

internal sealed partial class MainForm : Form
{
	private void OnNextPageClicked(object sender, EventArgs e)
	{
		// Nothing happens when currentPath equals the empty string, so pageIndex and both buttons
		// stay unchanged.
		if (StringEquality.pmg(currentPath, ""))
			return;
		// Both editors get direction code 1 and the index before it is incremented; the matching
		// pair of calls in OnPreviousPageClicked uses 2.
		gridEditorForm2.ResizeColumnWidths(1, pageIndex);
		gridEditorForm.ljg(1, pageIndex);
		// checked makes an overflow throw instead of wrapping. Example: from pageIndex 4 a click
		// gives 5, which hides the next button while the previous button is shown.
		pageIndex = checked(pageIndex + 1);
		if (pageIndex == 5)
			ItemVisibilitySetter.trj(nextPageButton, false);
		else
			ItemVisibilitySetter.trj(nextPageButton, true);
		ItemVisibilitySetter.trj(previousPageButton, true);
	}

	private void OnPreviousPageClicked(object sender, EventArgs e)
	{
		if (StringEquality.pmg(currentPath, ""))
			return;
		gridEditorForm2.ResizeColumnWidths(2, pageIndex);
		gridEditorForm.ljg(2, pageIndex);
		pageIndex = checked(pageIndex - 1);
		// The lower bound comes from ConstantProvider.ohc(11); after any backward step the next
		// button is shown again.
		if (pageIndex < ConstantProvider.ohc(11))
			ItemVisibilitySetter.trj(previousPageButton, false);
		else
			ItemVisibilitySetter.trj(previousPageButton, true);
		ItemVisibilitySetter.trj(nextPageButton, true);
	}

	private void OnFormDisposed(object sender, EventArgs e)
	{
		// Each of the two objects is passed to ActionRunnerE.stg only when it is not null.
		if (previewDocument != null)
			ActionRunnerE.stg(previewDocument);
		if (outputWriter != null)
			ActionRunnerE.stg(outputWriter);
	}

	private void OnFormClosed(object sender, FormClosedEventArgs e)
	{
		ccy.tzs();
	}

	private void OnFormClosing(object sender, FormClosingEventArgs e)
	{
		// The same ccy.tzs call runs here on FormClosing and again in OnFormClosed.
		ccy.tzs();
	}

	private void ConfigureControls()
	{
		// hasChanges stays true while the editors are replaced and is set false only at the end.
		hasChanges = true;
		ResetState();
		gridEditorForm.lhq();
		ceh.uck(SelfInstanceHolder363.ros(cci.tym(splitContainer)), gridEditorForm);
		ceh.uck(SelfInstanceHolder363.ros(cci.tym(splitContainer)), gridEditorForm2);
		// Handlers are removed from the old editors before those are passed to
		// SelfInstanceHolder058.qrd and replaced, and the new instances get the same three
		// handlers, so BuildStatusText and RunRefresh stay wired to whichever editors are current.
		gridEditorForm2.RemoveStatusHandler(new GridEditorForm2.CacheEntry(BuildStatusText));
		gridEditorForm2.ReplaceState(new GridEditorForm2.BackupState(RunRefresh));
		gridEditorForm.RemoveSelectionHandler(new GridEditorForm.ItemHandler(BuildStatusText));
		SelfInstanceHolder058.qrd(gridEditorForm);
		SelfInstanceHolder058.qrd(gridEditorForm2);
		gridEditorForm = new GridEditorForm();
		gridEditorForm2 = new GridEditorForm2();
		gridEditorForm2.AddStatusHandler(new GridEditorForm2.CacheEntry(BuildStatusText));
		gridEditorForm2.ApplyState(new GridEditorForm2.BackupState(RunRefresh));
		gridEditorForm.AddSelectionHandler(new GridEditorForm.ItemHandler(BuildStatusText));
		// ArrangeLayout runs only after the new editors exist and their handlers are attached.
		ArrangeLayout();
		gridEditorForm.lik(true);
		options.dty(true);
		hasChanges = false;
		options.dob = true;
	}

	private void OnLogSaveClicked(object sender, EventArgs e)
	{
		// Each log button passes itemNames to GroupHelper.qgh, adds one string table entry
		// specific to that button, then rebuilds the preview with both flags false; the seven
		// handlers below differ only in that entry.
		GroupHelper.qgh(itemNames);
		ListAdder.qdh(itemNames, StringTable.GetString(747939));
		RefreshPrintPreview(false, false);
	}

	private void OnLogClearClicked(object sender, EventArgs e)
	{
		GroupHelper.qgh(itemNames);
		ListAdder.qdh(itemNames, StringTable.GetString(747925));
		RefreshPrintPreview(false, false);
	}

	private void OnLogExportClicked(object sender, EventArgs e)
	{
		GroupHelper.qgh(itemNames);
		ListAdder.qdh(itemNames, StringTable.GetString(747903));
		RefreshPrintPreview(false, false);
	}

	private void OnLogPrintClicked(object sender, EventArgs e)
	{
		GroupHelper.qgh(itemNames);
		ListAdder.qdh(itemNames, StringTable.GetString(747881));
		RefreshPrintPreview(false, false);
	}

	private void OnLogRefreshClicked(object sender, EventArgs e)
	{
		GroupHelper.qgh(itemNames);
		ListAdder.qdh(itemNames, StringTable.GetString(747858));
		RefreshPrintPreview(false, false);
	}

	private void OnLogCopyClicked(object sender, EventArgs e)
	{
		GroupHelper.qgh(itemNames);
		ListAdder.qdh(itemNames, StringTable.GetString(747835));
		RefreshPrintPreview(false, false);
	}

	private void OnLogFilterClicked(object sender, EventArgs e)
	{
		GroupHelper.qgh(itemNames);
		ListAdder.qdh(itemNames, StringTable.GetString(747811));
		RefreshPrintPreview(false, false);
	}

	private void OnLogOpenClicked(object sender, EventArgs e)
	{
		GroupHelper.qgh(itemNames);
		ListAdder.qdh(itemNames, StringTable.GetString(747787));
		RefreshPrintPreview(false, false);
	}

	private void BuildBackupPath()
	{
		// The folder path is MyDocuments, a separator, one string table name, another separator
		// and a second name, joined in that order.
		char separator = Path.DirectorySeparatorChar;
		string[] parts = new string[5];
		parts[0] = SelfInstanceHolder300.rjw(Environment.SpecialFolder.MyDocuments);
		parts[1] = CharToString.pnc(ref separator);
		parts[2] = StringTable.GetString(747770);
		// separator is passed by ref, so it is set again before each use.
		separator = Path.DirectorySeparatorChar;
		parts[3] = CharToString.pnc(ref separator);
		parts[4] = StringTable.GetString(747761);
		string text = StringJoiner2.pke(parts);
		DateTime now = Clock.otr();
		// The current time is formatted with a string table pattern and becomes part of the file
		// name.
		string stamp = wt.png(StringTable.GetString(747750), now);
		// When the backup folder is missing, it is created first.
		if (!cgh.ugk(text))
		{
			cgi.ugm(text);
		}
		separator = Path.DirectorySeparatorChar;
		// The file name joins options.dmt, the timestamp and two string table pieces onto the
		// folder path; FileWriter.qeh then writes options.dmu there with the flag true.
		text = StringJoiner2.pke(new string[]
		{
			text,
			CharToString.pnc(ref separator),
			options.dmt,
			StringTable.GetString(747742),
			stamp,
			StringTable.GetString(747740)
		});
		FileWriter.qeh(options.dmu, text, true);
	}

	private void ExportToCsv(string name, string folder, string extra, ref ProgressBar progress)
	{
		// Every export first calls SaveOpenDatabase(true) and stops when it returns false, so nothing is
		// written or prompted for until that check passes.
		if (!SaveOpenDatabase(true))
			return;
		// The last four characters of name are cut off and a string table suffix is appended.
		// Example: a name of length 10 keeps its first 6 characters.
		name = StringAppender.ovq(ShapeSerialization.SubstringFromStart(name, checked(StringLength.oox(name) - 4)), StringTable.GetString(747735));
		// options, databaseLoader and the rewritten name are set before epb is called.
		new ch
		{
			eou = options,
			eov = databaseLoader,
			eow = name
		}.epb();
	}

	private void ExportToExcel(string name, string folder, string extra, ref ProgressBar progress)
	{
		if (!SaveOpenDatabase(true))
			return;
		// ReportWriter receives four page collections from four different report objects and reads
		// whatever they hold at this moment.
		new ReportWriter
		{
			Settings = options,
			Host = databaseLoader,
			primaryRows = backupPlanner.PageRecords,
			secondaryRows = reportPrinter3.PageRecords,
			tertiaryRows = configEntryProcessor.PageGroups,
			summaryRows = secondReportPrinter2.PageTables
		}.Export(ref progress, name);
	}

	private void ExportToText(string name, string folder, string extra, ref ProgressBar progress)
	{
		if (!SaveOpenDatabase(true))
			return;
		// Only the header and detail collections are passed here, and eui is called with true.
		new ReportBuilder3
		{
			Record = options,
			Context = databaseLoader,
			HeadersByIndex = backupPlanner.PageRecords,
			DetailsByIndex = reportPrinter3.PageRecords
		}.eui(ref progress, name, true);
	}

	private void ExportToAccess(string name, string folder, string extra, ref ProgressBar progress)
	{
		string text = null;
		if (!SaveOpenDatabase(true))
			return;
		NorroRix.frmPelmevelExport exportForm = new NorroRix.frmPelmevelExport();
		exportForm.Exporter = options;
		exportForm.TargetCombo = gridEditorForm2.ModeCombo2;
		exportForm.FormatCombo = gridEditorForm2.timeoutCombo;
		// Any dialog result other than OK ends the export before an exporter is built.
		if ((int)SelfInstanceHolder209.rcu(exportForm) != (int)DialogResult.OK)
			return;
		text = exportForm.SelectedPath;
		// A path that is empty after trimming is replaced by a string table default.
		if (StringEquality.pmg(StringTrimmer.pmy(text), ""))
			text = StringTable.GetString(747726);

		ct exporter = new ct();
		exporter.ewj = text;
		// ewk places the chosen path between two string table pieces.
		exporter.ewk = StringJoiner.ConcatThree(StringTable.GetString(747721), text, StringTable.GetString(747699));
		exporter.evv = options;
		exporter.evu = databaseLoader;
		exporter.evz = backupPlanner.PageRecords;
		exporter.ewa = reportPrinter3.PageRecords;
		exporter.ewb = reportPageRenderer.pages;
		// The title is the trimmed ValueTextBox text when StringComparer2.pho returns true for it
		// against the empty string; otherwise it comes from an options.dpk hashtable entry,
		// converted to a string and cut with RightPart to one less than its own length. That
		// lookup and conversion run twice.
		if (StringComparer2.pho(StringTrimmer.pmy(SelfInstanceHolder324.rls(gridEditorForm2.ValueTextBox)), ""))
		{
			exporter.ewi = StringTrimmer.pmy(SelfInstanceHolder324.rls(gridEditorForm2.ValueTextBox));
		}
		else
		{
			exporter.ewi = ShapeSerialization.RightPart(ObjectToString.ovo(HashtableReader.ppc(options.dpk, StringTable.GetString(747686))), checked(StringLength.oox(ObjectToString.ovo(HashtableReader.ppc(options.dpk, StringTable.GetString(747686)))) - 1));
		}
		exporter.ewl(ref progress, name);
	}

	private void ExportToHtml(string name, string folder, string extra, ref ProgressBar progress)
	{
		if (!SaveOpenDatabase(true))
			return;
		ReportExporter cb = new ReportExporter();
		cb.exportOptions = options;
		cb.dataAccess = databaseLoader;
		cb.rowsOne = backupPlanner.PageRecords;
		cb.rowsTwo = reportPrinter3.PageRecords;
		cb.rowsThree = reportPageRenderer.pages;
		// Same title rule as in ExportToAccess, using a different hashtable key.
		if (StringComparer2.pho(StringTrimmer.pmy(SelfInstanceHolder324.rls(gridEditorForm2.ValueTextBox)), ""))
		{
			cb.reportTitle = StringTrimmer.pmy(SelfInstanceHolder324.rls(gridEditorForm2.ValueTextBox));
		}
		else
		{
			cb.reportTitle = ShapeSerialization.RightPart(ObjectToString.ovo(HashtableReader.ppc(options.dpk, StringTable.GetString(747674))), checked(StringLength.oox(ObjectToString.ovo(HashtableReader.ppc(options.dpk, StringTable.GetString(747674)))) - 1));
		}
		cb.Export(ref progress, name);
	}

	private void ExportAllFormats(string name, string folder, string extra, ref ProgressBar progress)
	{
		if (!SaveOpenDatabase(true))
			return;
		try
		{
			// Two Yes/No warnings can stop the export: one only when ReportMode matches a string
			// table value and UseAlternate is set, the other whenever IncrementalMode is off.
			// Answering No returns before anything is written.
			if (StringEquality.pmg(options.ReportMode, StringTable.GetString(747662)))
			{
				if (options.UseAlternate && (int)MessageDisplay.qef(StringTable.GetString(747659), StringTable.GetString(747601), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == (int)DialogResult.No)
					return;
			}
			if (!options.IncrementalMode && (int)MessageDisplay.qef(StringTable.GetString(747586), StringTable.GetString(747601), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == (int)DialogResult.No)
				return;

			bool exportFlag = false;
			string baseName = TextTrimmer.prz(name);
			// Both output paths are folder, the trimmed base name and a string table suffix
			// concatenated with no separator added here.
			string databasePath = StringJoiner.ConcatThree(folder, baseName, StringTable.GetString(749567));
			string textPath = StringJoiner.ConcatThree(folder, baseName, StringTable.GetString(749562));
			// For the database path zj.psn runs without asking when pne returns true; for the text
			// path the user is asked first and No ends the export.
			if (IsNullOrEmpty.pne(databasePath))
				zj.psn(databasePath);
			if (IsNullOrEmpty.pne(textPath))
			{
				if ((int)cdx.ubq(StringTable.GetString(749557), StringTable.GetString(749502), MessageBoxButtons.YesNo) == (int)DialogResult.Yes)
					zj.psn(textPath);
				else
					return;
			}
			ShowExportStatus(StringTable.GetString(749489), textPath);

			NorroRix.CExportMDB exporter = new NorroRix.CExportMDB();
			// exportFlag is still false here and is passed on as eoo.
			exporter.eoo = exportFlag;
			exporter.eoq = options;
			// The text export runs first; only then is the table writer pointed at the database
			// path.
			exporter.eot(textPath, ref databaseLoader, ref progress);
			ShowExportStatus(StringTable.GetString(749459), databasePath);

			de tables = new de();
			tables.fhp(databasePath, ObjectToString.ovo(SelfInstanceHolder076.qsn()));
			// fgo is reassigned before each group of calls, so fih runs while it holds
			// reportPrinter3 records and fii and fia run while it holds reportBuilder4's table;
			// reordering these lines changes which data each call gets.
			tables.fgo = reportPrinter3.PageRecords;
			tables.fih(ref options, false);
			tables.fgo = reportBuilder4.PageTable;
			tables.fii(ref options);
			tables.fia(ref options);
			tables.fhq();
			// In the same report mode that triggered the first warning, fic runs after fhq with
			// fgo set back to the reportPrinter3 records.
			if (StringEquality.pmg(options.ReportMode, StringTable.GetString(747662)))
			{
				tables.fgo = reportPrinter3.PageRecords;
				tables.fic(ref options);
			}

			// When pho returns true for eok against the empty string, its text is appended to a
			// warning shown after both steps.
			if (StringComparer2.pho(exporter.eok, ""))
			{
				MessageDisplay.qef(StringAppender.ovq(StringTable.GetString(749430), exporter.eok), StringTable.GetString(749381), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		catch (Exception)
		{
			// Any exception in the steps above ends in this one Stop message; it is not rethrown
			// and its details are not shown.
			MessageDisplay.qef(StringTable.GetString(749373), StringTable.GetString(749323), MessageBoxButtons.OK, MessageBoxIcon.Stop);
		}
	}
}
