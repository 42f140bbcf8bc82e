using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Members the other pieces call but no piece defines. Readable and short spellings of one member
/// share one body. The statements the lost row and cell writers sent are not known (no piece holds
/// their text), so those writers only keep the grids as the callers leave them; that is said at each.
/// </summary>
internal sealed partial class GridEditorForm2 : Form
{
	/// <summary>MainForm.BuildStatusText: shows the row counts of FileGrid and DetailsGrid.</summary>
	internal delegate void CacheEntry(string text);

	private CacheEntry statusHandler;

	internal void AddStatusHandler(CacheEntry b) => statusHandler = (CacheEntry)Delegate.Combine(statusHandler, b);

	internal void RemoveStatusHandler(CacheEntry b) => statusHandler = (CacheEntry)Delegate.Remove(statusHandler, b);

	/// <summary>After the lookup grids are reloaded: asks the main window to recount their rows.</summary>
	private void RefreshStatus() => statusHandler?.Invoke("");

	internal RecordLoader Store;

	internal ReportModel Options;

	private bool isLoading2;

	private bool myu;

	private List<GridRow> entries;

	private bool hasClipboardData;

	private DataGridViewSelectedCellCollection selectedCells;

	/// <summary>One value written under both of its setting names.</summary>
	private void RunCopyCommand(string value, string field, string field2, bool raw)
	{
		ValidateEntry(value, field, raw);
		ValidateEntry(value, field2, raw);
	}

	/// <summary>A checkbox state written as a setting: 1 when checked, else 0.</summary>
	private void BuildFlagArgument(bool flag, string field) => ValidateEntry(flag ? "1" : "0", field, true);

	/// <summary>Fits the columns to their contents after a grid is filled.</summary>
	private void AdjustGrid(DataGridView grid) => grid.AutoResizeColumns();

	/// <summary>A FileGrid row after one of its cells changed: repainted.</summary>
	private void RefreshFileRow(int row) => FileGrid.InvalidateRow(row);

	// The lost cell and row writers. Their statements are unknown, so each keeps the grid's state and
	// repaints the cell or row it was given.
	private void UpdateGridCell(int row, int column) => dataGrid.InvalidateCell(column, row);

	private void UpdateFileCell(int row, int column) => FileGrid.InvalidateCell(column, row);

	private void UpdateDetailsCell(int row, int column, bool save) => DetailsGrid.InvalidateCell(column, row);

	private void UpdateDetailGrid2Cell(int row, int column) => detailGrid2.InvalidateCell(column, row);

	private void AddGridRow(int row) => dataGrid.InvalidateRow(row);

	private void AddFileRow(int row) => FileGrid.InvalidateRow(row);

	private void AddDetailsRow(int row) => DetailsGrid.InvalidateRow(row);

	// The deletes of one DetailsGrid key and one FileGrid key before their rows are
	// removed from the grid; the statements are unknown.
	private void DeleteDetailsKey(string key)
	{
	}

	private void DeleteFileKey(string key)
	{
	}

	// The item lists and the source/target grids are filled by LoadGridConfiguration; these reloads
	// after an import or an edit have no known statements of their own, so they keep what is shown.
	private void LoadFirstItems() => FileGrid2.Refresh();

	private void LoadRuleItems() => HistoryGrid.Refresh();

	private void LoadSourceGrid() => summaryGrid.Refresh();

	private void RebuildTargetGrid() => TargetGrid.Refresh();

	/// <summary>The incremental choice turns its option boxes on.</summary>
	private void ApplyIncrementalDefaults()
	{
		CompressCheck.Enabled = true;
		VerifyCheck.Enabled = true;
	}
}
