/*
 * Extends a DataGridView with a small undo history and its own Enter-key navigation. Edits the
 * user starts, and values set through SetCellValue, push [column, row, text] entries onto the
 * hiding Rows list, which is capped at five. Ctrl+Z pops the newest entry and writes its text back
 * into that cell. Enter moves the current cell one column right, wrapping to the next row's first
 * column.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

internal sealed class ClipboardGrid : DataGridView
{
	/// <summary>
	/// Hides the base Rows property: each entry is a three-item list of column index, row index and
	/// cell text, newest last; code in this class that reads Rows gets this list, not the grid
	/// rows.
	/// </summary>
	internal new List<List<string>> Rows = new List<List<string>>();

	/// <summary>
	/// With five entries stored, adding another first drops the oldest, so only the five latest are
	/// kept.
	/// </summary>
	private int maxHistory = 5;

	internal bool AutoAdvance = true;

	internal bool EnterMovesDown = true;

	protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
	{
		// Edits in column 0 are recorded only when AutoAdvance is on.
		if (AutoAdvance || e.ColumnIndex > 0)
		{
			if (Rows.Count == maxHistory)
			{
				Rows.RemoveAt(0);
			}
			// Records the value the cell held before the edit, or an empty string for a null cell,
			// so undo can put it back.
			string text = "";
			List<string> list = new List<string>();
			if (this[e.ColumnIndex, e.RowIndex].Value != null)
			{
				text = this[e.ColumnIndex, e.RowIndex].Value.ToString();
			}
			list.Add(e.ColumnIndex.ToString());
			list.Add(e.RowIndex.ToString());
			list.Add(text);
			Rows.Add(list.ToList());
		}
		base.OnCellBeginEdit(e);
	}

	internal void SetCellValue(int columnIndex, int rowIndex, string val)
	{
		if (AutoAdvance || columnIndex > 0)
		{
			if (Rows.Count == maxHistory)
			{
				Rows.RemoveAt(0);
			}
			List<string> list = new List<string>();
			list.Add(columnIndex.ToString());
			list.Add(rowIndex.ToString());
			list.Add(val);
			Rows.Add(list.ToList());
		}
		// The entry holds val, the value being written, rather than the previous cell value.
		this[columnIndex, rowIndex].Value = val;
	}

	internal void CopySelection()
	{
		if (Rows.Count <= 0)
		{
			return;
		}
		// The entry is removed before the checks below, so an entry that fails them is discarded,
		// not kept for a retry.
		List<string> list = Rows[checked(Rows.Count - 1)];
		Rows.RemoveAt(checked(Rows.Count - 1));
		int columnIndex = NumberParser2.ParseInt(list[0]);
		int rowIndex = NumberParser2.ParseInt(list[1]);
		if (list.Count <= 2)
		{
			return;
		}
		string val = list[2];
		// Skips entries pointing outside the grid's current size, e.g. column 4 when ColumnCount
		// is 4.
		if (ColumnCount <= columnIndex || RowCount <= rowIndex)
		{
			return;
		}
		DataGridViewCellEventArgs args = new DataGridViewCellEventArgs(columnIndex, rowIndex);
		this[columnIndex, rowIndex].Value = val;
		// Runs the end-edit handling as if the user had finished editing the restored cell.
		OnCellEndEdit(args);
	}

	protected override void OnKeyDown(KeyEventArgs e)
	{
		if (e.KeyData == (Keys.Control | Keys.Z))
		{
			e.Handled = true;
			CopySelection();
			e.SuppressKeyPress = true;
		}
		else if (e.KeyData == Keys.Enter && EnterMovesDown && CurrentCell != null)
		{
			int rowIndex = CurrentCell.RowIndex;
			int columnIndex = CurrentCell.ColumnIndex;
			checked
			{
				// On the last column, wrap to column 0 of the next row; on the last row the index
				// steps back, so with 3 columns and 2 rows, cell (2,1) goes to (0,1).
				if (CurrentCell.ColumnIndex == ColumnCount - 1)
				{
					columnIndex = 0;
					rowIndex++;
					if (rowIndex == RowCount)
					{
						rowIndex--;
					}
				}
				else
				{
					columnIndex++;
				}
			}
			// The current cell changes only when the target is visible; the key is consumed either
			// way.
			if (this[columnIndex, rowIndex].Visible)
			{
				CurrentCell = this[columnIndex, rowIndex];
			}
			e.Handled = true;
			e.SuppressKeyPress = true;
		}
		base.OnKeyDown(e);
	}

	protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
	{
		base.OnCellEndEdit(e);
	}

	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
		if (keyData == Keys.Enter && EnterMovesDown && CurrentCell != null)
		{
			int rowIndex = CurrentCell.RowIndex;
			int columnIndex = CurrentCell.ColumnIndex;
			checked
			{
				if (CurrentCell.ColumnIndex == ColumnCount - 1)
				{
					columnIndex = 0;
					// A grid named dgvTally wraps to column 2 instead of column 0.
					if (string.Equals(Name, "dgvTally"))
					{
						columnIndex = 2;
					}
					rowIndex++;
					if (rowIndex == RowCount)
					{
						rowIndex--;
					}
				}
				else
				{
					columnIndex++;
				}
			}
			if (this[columnIndex, rowIndex].Visible)
			{
				CurrentCell = this[columnIndex, rowIndex];
			}
			// Returning true reports the Enter key as handled here.
			return true;
		}
		return base.ProcessCmdKey(ref msg, keyData);
	}

	internal void ResetRows()
	{
		Rows.Clear();
	}

	/// <summary>
	/// Takes row before column, while the indexer takes column first; a null value gives an empty
	/// string.
	/// </summary>
	internal string GetCellText(int row, int col)
	{
		if (this[col, row].Value != null)
		{
			return this[col, row].Value.ToString();
		}
		return "";
	}

	/// <summary>
	/// Returns the header text of the column at col, or an empty string when col is past the last
	/// column.
	/// </summary>
	internal string GetRowText(int col)
	{
		if (col >= ColumnCount)
		{
			return "";
		}
		return Columns[col].HeaderText;
	}
}
