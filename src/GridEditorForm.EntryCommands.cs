/*
 * Event handlers for bulk edits to the rows selected in MainGrid. Most handlers follow the same
 * sequence. They return when the grid has one row or fewer, then ask for a value in a dialog,
 * validate it and ask for a Yes/No confirmation. They then walk every row, and for each row that
 * bue.tid reports against the selection they either send a statement built from the value and the
 * row's column 1 cell through DataSource.OpenConnection, or pass both to lgb. Only when at least
 * one row was processed is the value echoed into a summary cell or control; otherwise a warning is
 * shown. ToggleButtonText only flips a button caption.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

internal sealed partial class GridEditorForm : Form
{
	/// <summary>
	/// Accepts only input for which at least one of the two pho checks fails. It sends one
	/// statement per selected row and also writes the value into column 7 of each of those rows.
	/// </summary>
	private void ImportSelected(object sender, EventArgs e)
	{
		bool updated = false;
		// With one row or fewer the handler returns before any dialog is shown; the same guard
		// opens every bulk handler here.
		if (ColumnEnd.ten(GridRows.qjt(MainGrid)) <= 1)
		{
			return;
		}
		ExportOptions options = new ExportOptions();
		options.Message = StringTable.GetString(661795);
		// Only DialogResult.OK continues; cancelling leaves the grid and the data untouched.
		if (SelfInstanceHolder209.rcu(options) != DialogResult.OK)
		{
			return;
		}
		// The value is trimmed and then passed through InputValidator.opf; that result is both
		// what is checked and what is written afterwards.
		string text = InputValidator.opf(StringTrimmer.pmy(options.Value));
		// Input is rejected only when both pho comparisons hold, so failing either one is enough
		// to let it through.
		if (StringComparer2.pho(text, StringTable.GetString(665398)) && StringComparer2.pho(text, StringTable.GetString(665396)))
		{
			MessageDisplay.qef(StringTable.GetString(665394), StringTable.GetString(665361), MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;
		}
		if (MessageDisplay.qef(StringTable.GetString(665355), StringTable.GetString(665317), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
		{
			return;
		}
		// Runs on the selection before the loop; the loop then tests each row against that same
		// selection through bue.tid.
		CollectionCounter2.tfv(GridSelection.tib(MainGrid));
		// The row count is read again on every pass, and row 0 is included in the scan.
		for (int row = 0; row < ColumnEnd.ten(GridRows.qjt(MainGrid)); row++)
		{
			if (bue.tid(GridSelection.tib(MainGrid), CellIndexGetter.qjv(GridRows.qjt(MainGrid), row)))
			{
				// Four parts are joined in order: a fixed prefix, the value after
				// StringReplacer.plo substitutes one table string for another, a fixed middle
				// part, and the text of the row's column 1 cell, which every handler here uses as
				// the row key. Strings are immutable, so text itself keeps the unreplaced value
				// for the later writes.
				string sql = FormatJoiner.phc(StringTable.GetString(665305), StringReplacer.plo(text, StringTable.GetString(665277), StringTable.GetString(665275)), StringTable.GetString(665272), ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(MainGrid, 1, row))));
				// Statements go out one row at a time; if a call throws, later rows are skipped
				// and the summary cell at the end is never written.
				DataSource.OpenConnection(sql);
				// The row's column 7 is set only after its statement has been sent.
				CellWriter.sga(GridCellAccessor.qkb(MainGrid, 7, row), text);
				updated = true;
			}
		}
		// updated stays false when no row tested as selected; the confirmation has already been
		// answered by then, so the warning is the only outcome.
		if (!updated)
		{
			MessageDisplay.qef(StringTable.GetString(665249), StringTable.GetString(665171), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}
		// The column index comes from ConstantProvider.ohc(16), row 0 of SecondaryGrid.
		CellWriter.sga(GridCellAccessor.qkb(SecondaryGrid, ConstantProvider.ohc(16), 0), text);
	}

	/// <summary>
	/// Takes a category and a value from ValuePickerDialog instead of free text and applies each to
	/// every selected row through two lgb calls, each with its own table string and the row's
	/// column 1 key.
	/// </summary>
	private void LoadEntry(object sender, EventArgs e)
	{
		bool updated = false;
		if (ColumnEnd.ten(GridRows.qjt(MainGrid)) <= 1)
		{
			return;
		}
		ValuePickerDialog picker = new ValuePickerDialog();
		if (SelfInstanceHolder209.rcu(picker) != DialogResult.OK)
		{
			return;
		}
		// Both picks are read after OK and go on without any validation.
		string category = picker.SelectedCategory;
		string value = picker.SelectedValue;
		if (MessageDisplay.qef(StringTable.GetString(665121), StringTable.GetString(665074), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
		{
			return;
		}
		CollectionCounter2.tfv(GridSelection.tib(MainGrid));
		for (int row = 0; row < ColumnEnd.ten(GridRows.qjt(MainGrid)); row++)
		{
			if (bue.tid(GridSelection.tib(MainGrid), CellIndexGetter.qjv(GridRows.qjt(MainGrid), row)))
			{
				lgb(category, StringTable.GetString(665053), ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(MainGrid, 1, row))), true);
				lgb(value, StringTable.GetString(665040), ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(MainGrid, 1, row))), true);
				updated = true;
			}
		}
		if (!updated)
		{
			MessageDisplay.qef(StringTable.GetString(665029), StringTable.GetString(664939), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}
		// The category goes to pathComboBox and the value to categoryComboBox, in that pairing.
		SelfInstanceHolder434.ruf(pathComboBox, category);
		SelfInstanceHolder434.ruf(categoryComboBox, value);
	}

	/// <summary>
	/// Rejects input whose parsed float equals ConstantProvider.ohe(0); any other number passes.
	/// </summary>
	private void ExportSelected(object sender, EventArgs e)
	{
		bool updated = false;
		if (ColumnEnd.ten(GridRows.qjt(MainGrid)) <= 1)
		{
			return;
		}
		ExportOptions options = new ExportOptions();
		options.Message = StringTable.GetString(664801);
		if (SelfInstanceHolder209.rcu(options) != DialogResult.OK)
		{
			return;
		}
		string text = InputValidator.opf(StringTrimmer.pmy(options.Value));
		if (NumberParser2.ParseFloat(text) == ConstantProvider.ohe(0))
		{
			MessageDisplay.qef(StringTable.GetString(664860), StringTable.GetString(664809), MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;
		}
		if (MessageDisplay.qef(StringTable.GetString(664771), StringTable.GetString(664733), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
		{
			return;
		}
		CollectionCounter2.tfv(GridSelection.tib(MainGrid));
		// text is passed by ref, so whatever ApplyPlaceholder.epi does to it, using Options and
		// the column index Options.ColumnIndexes.edv, carries into every statement and into the
		// TertiaryGrid cell written at the end. It runs once, after the confirmation, not per row.
		ApplyPlaceholder.epi(Options, ref text, StringTable.GetString(664721), Options.ColumnIndexes.edv);
		for (int row = 0; row < ColumnEnd.ten(GridRows.qjt(MainGrid)); row++)
		{
			if (bue.tid(GridSelection.tib(MainGrid), CellIndexGetter.qjv(GridRows.qjt(MainGrid), row)))
			{
				string sql = FormatJoiner.phc(StringTable.GetString(664713), StringReplacer.plo(text, StringTable.GetString(664683), StringTable.GetString(664679)), StringTable.GetString(664674), ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(MainGrid, 1, row))));
				DataSource.OpenConnection(sql);
				updated = true;
			}
		}
		if (!updated)
		{
			MessageDisplay.qef(StringTable.GetString(664649), StringTable.GetString(670713), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}
		// Column 3, row 0 of TertiaryGrid receives the value as left by epi.
		CellWriter.sga(GridCellAccessor.qkb(TertiaryGrid, 3, 0), text);
	}

	/// <summary>
	/// Same flow as ExportSelected, except that only values below ohe(0) are rejected, epi gets
	/// column index 1, and the result lands in TertiaryGrid column 1.
	/// </summary>
	private void ReplaceSelected(object sender, EventArgs e)
	{
		bool updated = false;
		if (ColumnEnd.ten(GridRows.qjt(MainGrid)) <= 1)
		{
			return;
		}
		ExportOptions options = new ExportOptions();
		options.Message = StringTable.GetString(670667);
		if (SelfInstanceHolder209.rcu(options) != DialogResult.OK)
		{
			return;
		}
		string text = InputValidator.opf(StringTrimmer.pmy(options.Value));
		// The comparison is strict, so a value equal to ohe(0) is accepted.
		if (NumberParser2.ParseFloat(text) < ConstantProvider.ohe(0))
		{
			MessageDisplay.qef(StringTable.GetString(670645), StringTable.GetString(670598), MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;
		}
		if (MessageDisplay.qef(StringTable.GetString(670586), StringTable.GetString(670548), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
		{
			return;
		}
		CollectionCounter2.tfv(GridSelection.tib(MainGrid));
		ApplyPlaceholder.epi(Options, ref text, StringTable.GetString(670523), 1);
		for (int row = 0; row < ColumnEnd.ten(GridRows.qjt(MainGrid)); row++)
		{
			if (bue.tid(GridSelection.tib(MainGrid), CellIndexGetter.qjv(GridRows.qjt(MainGrid), row)))
			{
				string sql = FormatJoiner.phc(StringTable.GetString(670515), StringReplacer.plo(text, StringTable.GetString(670487), StringTable.GetString(670485)), StringTable.GetString(670479), ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(MainGrid, 1, row))));
				DataSource.OpenConnection(sql);
				updated = true;
			}
		}
		if (!updated)
		{
			MessageDisplay.qef(StringTable.GetString(670453), StringTable.GetString(670375), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}
		CellWriter.sga(GridCellAccessor.qkb(TertiaryGrid, 1, 0), text);
	}

	/// <summary>
	/// Matches ReplaceSelected step for step with its own table strings, and writes the final value
	/// to TertiaryGrid column 0.
	/// </summary>
	private void RemoveInvalid(object sender, EventArgs e)
	{
		bool updated = false;
		if (ColumnEnd.ten(GridRows.qjt(MainGrid)) <= 1)
		{
			return;
		}
		ExportOptions options = new ExportOptions();
		options.Message = StringTable.GetString(670360);
		if (SelfInstanceHolder209.rcu(options) != DialogResult.OK)
		{
			return;
		}
		string text = InputValidator.opf(StringTrimmer.pmy(options.Value));
		if (NumberParser2.ParseFloat(text) < ConstantProvider.ohe(0))
		{
			MessageDisplay.qef(StringTable.GetString(670333), StringTable.GetString(670283), MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;
		}
		if (MessageDisplay.qef(StringTable.GetString(670277), StringTable.GetString(670239), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
		{
			return;
		}
		CollectionCounter2.tfv(GridSelection.tib(MainGrid));
		ApplyPlaceholder.epi(Options, ref text, StringTable.GetString(670218), 1);
		for (int row = 0; row < ColumnEnd.ten(GridRows.qjt(MainGrid)); row++)
		{
			if (bue.tid(GridSelection.tib(MainGrid), CellIndexGetter.qjv(GridRows.qjt(MainGrid), row)))
			{
				string sql = FormatJoiner.phc(StringTable.GetString(670199), StringReplacer.plo(text, StringTable.GetString(670171), StringTable.GetString(670157)), StringTable.GetString(670154), ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(MainGrid, 1, row))));
				DataSource.OpenConnection(sql);
				updated = true;
			}
		}
		if (!updated)
		{
			MessageDisplay.qef(StringTable.GetString(670131), StringTable.GetString(670028), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}
		CellWriter.sga(GridCellAccessor.qkb(TertiaryGrid, 0, 0), text);
	}

	/// <summary>
	/// Accepts a number only when it is no greater than ohe(8) and no smaller than ohe(9); both
	/// bounds are inclusive because only strictly greater or smaller values are rejected. No epi
	/// step runs, so the trimmed, validated text is used as entered.
	/// </summary>
	private void ExportEntries(object sender, EventArgs e)
	{
		bool updated = false;
		if (ColumnEnd.ten(GridRows.qjt(MainGrid)) <= 1)
		{
			return;
		}
		ExportOptions options = new ExportOptions();
		options.Message = StringTable.GetString(669897);
		if (SelfInstanceHolder209.rcu(options) != DialogResult.OK)
		{
			return;
		}
		string text = InputValidator.opf(StringTrimmer.pmy(options.Value));
		if (NumberParser2.ParseFloat(text) > ConstantProvider.ohe(8) || NumberParser2.ParseFloat(text) < ConstantProvider.ohe(9))
		{
			MessageDisplay.qef(StringTable.GetString(669968), StringTable.GetString(669915), MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;
		}
		if (MessageDisplay.qef(StringTable.GetString(669861), StringTable.GetString(671145), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
		{
			return;
		}
		CollectionCounter2.tfv(GridSelection.tib(MainGrid));
		for (int row = 0; row < ColumnEnd.ten(GridRows.qjt(MainGrid)); row++)
		{
			if (bue.tid(GridSelection.tib(MainGrid), CellIndexGetter.qjv(GridRows.qjt(MainGrid), row)))
			{
				string sql = FormatJoiner.phc(StringTable.GetString(671133), StringReplacer.plo(text, StringTable.GetString(671105), StringTable.GetString(671103)), StringTable.GetString(671100), ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(MainGrid, 1, row))));
				DataSource.OpenConnection(sql);
				updated = true;
			}
		}
		if (!updated)
		{
			MessageDisplay.qef(StringTable.GetString(671077), StringTable.GetString(670999), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}
		// Writes TertiaryGrid column 5, the same cell SaveEntries writes, so whichever of the two
		// ran last decides what it shows.
		CellWriter.sga(GridCellAccessor.qkb(TertiaryGrid, 5, 0), text);
	}

	/// <summary>
	/// Checks its input with xb.pnw against a format string and DateTimeStyles.None instead of a
	/// number check. It then hands the trimmed text, not a reformatted date, to lgb for each
	/// selected row.
	/// </summary>
	private void FilterByDate(object sender, EventArgs e)
	{
		bool updated = false;
		if (ColumnEnd.ten(GridRows.qjt(MainGrid)) <= 1)
		{
			return;
		}
		ExportOptions options = new ExportOptions();
		options.Message = StringTable.GetString(670915);
		if (SelfInstanceHolder209.rcu(options) != DialogResult.OK)
		{
			return;
		}
		// Unlike the numeric handlers, this value skips InputValidator.opf and is only trimmed.
		string text = StringTrimmer.pmy(options.Value);
		DateTime date = default(DateTime);
		if (!xb.pnw(text, StringTable.GetString(670865), null, DateTimeStyles.None, ref date))
		{
			MessageDisplay.qef(StringTable.GetString(670854), StringTable.GetString(668656), MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;
		}
		if (MessageDisplay.qef(StringTable.GetString(668650), StringTable.GetString(672183), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
		{
			return;
		}
		CollectionCounter2.tfv(GridSelection.tib(MainGrid));
		for (int row = 0; row < ColumnEnd.ten(GridRows.qjt(MainGrid)); row++)
		{
			if (bue.tid(GridSelection.tib(MainGrid), CellIndexGetter.qjv(GridRows.qjt(MainGrid), row)))
			{
				lgb(text, StringTable.GetString(672171), ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(MainGrid, 1, row))), true);
				updated = true;
			}
		}
		if (!updated)
		{
			MessageDisplay.qef(StringTable.GetString(672162), StringTable.GetString(672084), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}
		// The accepted text is shown in companyBox through SelfInstanceHolder302.rka.
		SelfInstanceHolder302.rka(companyBox, text);
	}

	/// <summary>
	/// Uses the same range check and target cell as ExportEntries and differs only in the table
	/// strings used for prompts and for the statement.
	/// </summary>
	private void SaveEntries(object sender, EventArgs e)
	{
		bool updated = false;
		if (ColumnEnd.ten(GridRows.qjt(MainGrid)) <= 1)
		{
			return;
		}
		ExportOptions options = new ExportOptions();
		options.Message = StringTable.GetString(672036);
		if (SelfInstanceHolder209.rcu(options) != DialogResult.OK)
		{
			return;
		}
		string text = InputValidator.opf(StringTrimmer.pmy(options.Value));
		if (NumberParser2.ParseFloat(text) > ConstantProvider.ohe(8) || NumberParser2.ParseFloat(text) < ConstantProvider.ohe(9))
		{
			MessageDisplay.qef(StringTable.GetString(672011), StringTable.GetString(671960), MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;
		}
		if (MessageDisplay.qef(StringTable.GetString(671942), StringTable.GetString(671904), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
		{
			return;
		}
		CollectionCounter2.tfv(GridSelection.tib(MainGrid));
		for (int row = 0; row < ColumnEnd.ten(GridRows.qjt(MainGrid)); row++)
		{
			if (bue.tid(GridSelection.tib(MainGrid), CellIndexGetter.qjv(GridRows.qjt(MainGrid), row)))
			{
				string sql = FormatJoiner.phc(StringTable.GetString(671892), StringReplacer.plo(text, StringTable.GetString(671846), StringTable.GetString(671835)), StringTable.GetString(671832), ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(MainGrid, 1, row))));
				DataSource.OpenConnection(sql);
				updated = true;
			}
		}
		if (!updated)
		{
			MessageDisplay.qef(StringTable.GetString(671809), StringTable.GetString(673779), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}
		CellWriter.sga(GridCellAccessor.qkb(TertiaryGrid, 5, 0), text);
	}

	/// <summary>
	/// Flips RemoveButton's caption between two table strings. If it equals the first it becomes
	/// the second, and any other caption, including an unexpected one, is reset to the first. lfj
	/// runs after either branch.
	/// </summary>
	private void ToggleButtonText(object sender, EventArgs e)
	{
		if (StringEquality.pmg(SelfInstanceHolder324.rls(RemoveButton), StringTable.GetString(673643)))
		{
			SelfInstanceHolder302.rka(RemoveButton, StringTable.GetString(673621));
		}
		else
		{
			SelfInstanceHolder302.rka(RemoveButton, StringTable.GetString(673643));
		}
		lfj();
	}

	private void OnShown(object sender, EventArgs e)
	{
	}
}
