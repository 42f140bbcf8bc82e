/*
 * Handles cell edits and new rows in several data grids of the editor form and sends each change
 * to Store as text built from StringTable pieces and cell values. SaveEntry cleans an edited
 * summaryGrid value, sends up to two commands for it, then calls ApplyChanges. ApplyChanges writes
 * the row's total into matching cells of FileGrid and detailGrid2. The row handlers store
 * Store.LastIndex in column 0 of FolderGrid or importGrid, and the cell-edit handlers later read
 * that column as the row key. Every handler shows a message box when Store.OpenConnection returns
 * false.
 */
using System;
using System.Collections;
using System.Windows.Forms;

internal sealed partial class GridEditorForm2 : Form
{
	/// <summary>
	/// Saves one edited summaryGrid cell. The second Store call runs only when the cleaned value is
	/// not empty, so a cleared or zero cell sends just the first command. The method ends by
	/// recalculating totals and pushing the row total to the other grids.
	/// </summary>
	private void SaveEntry(int rowIndex, int columnIndex)
	{
		// While isLoading2 is set, grid changes come from loading rather than from the user, so
		// nothing is sent.
		if (isLoading2)
		{
			return;
		}
		string text = "";
		// A null cell is set to "" first, so the reads below always convert and trim a string.
		if (CellValueReader.GetValue(GridCellAccessor.GetCell(summaryGrid, columnIndex, rowIndex)) == null)
		{
			CellWriter.SetValue(GridCellAccessor.GetCell(summaryGrid, columnIndex, rowIndex), "");
		}
		string value = StringTrimmer.Trim(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(summaryGrid, columnIndex, rowIndex))));
		value = StringReplacer.Replace(value, StringTable.GetString(770560), StringTable.GetString(770523));
		value = NumberParser2.PadLeftToWidth(value, 1);
		// Any text that parses to 0 is blanked. For example "0" becomes "" in both the cell and
		// the command, and the insert step below is skipped.
		if (NumberParser2.ParseFloat(value) == 0f)
		{
			value = "";
		}
		CellWriter.SetValue(GridCellAccessor.GetCell(summaryGrid, columnIndex, rowIndex), value);
		// The first command is made from the summary row's key, the edited column's header text
		// and the name in column 0 of NameGrid's current row.
		string[] parts = new string[6];
		parts[0] = StringTable.GetString(770520);
		object rowKey = CellGetter.GetValue(CellIndexGetter.GetRow(GridRows.GetRows(summaryGrid), rowIndex));
		parts[1] = (rowKey == null) ? null : ObjectToString.Convert(rowKey);
		parts[2] = StringTable.GetString(770459);
		parts[3] = CellText.GetHeaderText(ColumnAccessor.GetColumn(ColumnAccess.GetColumns(summaryGrid), columnIndex));
		parts[4] = StringTable.GetString(770432);
		parts[5] = StringTrimmer.Trim(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(NameGrid, 0, CellTypeResolver.GetIndex(ColumnHeaderAccessor.GetCurrentCell(NameGrid))))));
		text = StringJoiner2.Join(parts);
		if (!Store.OpenConnection(text))
		{
			MessageDisplay.Show(StringTable.GetString(770399), StringTable.GetString(770342), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		// Uses the same key, header and name as the first command, plus the cleaned value.
		string[] insertParts = new string[9];
		insertParts[0] = StringTable.GetString(770336);
		object insertKey = CellGetter.GetValue(CellIndexGetter.GetRow(GridRows.GetRows(summaryGrid), rowIndex));
		insertParts[1] = (insertKey == null) ? null : ObjectToString.Convert(insertKey);
		insertParts[2] = StringTable.GetString(770221);
		insertParts[3] = CellText.GetHeaderText(ColumnAccessor.GetColumn(ColumnAccess.GetColumns(summaryGrid), columnIndex));
		insertParts[4] = StringTable.GetString(770218);
		insertParts[5] = StringTrimmer.Trim(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(NameGrid, 0, CellTypeResolver.GetIndex(ColumnHeaderAccessor.GetCurrentCell(NameGrid))))));
		insertParts[6] = StringTable.GetString(770221);
		insertParts[7] = value;
		insertParts[8] = StringTable.GetString(770215);
		text = StringJoiner2.Join(insertParts);
		// This check runs after the first command whatever that command's result was.
		if (StringComparer2.NotEqual(StringTrimmer.Trim(value), ""))
		{
			if (!Store.OpenConnection(text))
			{
				MessageDisplay.Show(StringTable.GetString(770399), StringTable.GetString(770342), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		// Totals are recalculated before ApplyChanges, which also reads summaryGrid cells.
		RecalculateColumnTotals();
		ApplyChanges(rowIndex);
	}

	/// <summary>
	/// When Options.Config.ApplyEnabled is set, sums one summaryGrid row and writes the formatted
	/// total into matching cells of FileGrid and detailGrid2. A message is shown for each grid
	/// where no target cell is found.
	/// </summary>
	private void ApplyChanges(int rowIndex)
	{
		if (Options.Config.ApplyEnabled)
		{
			string total = "";
			float sum = 0f;
			// Skips the first and last columns. With 5 columns it adds columns 1, 2 and 3, and
			// null cells add nothing.
			for (int column = 1; column < ColumnCount.GetCount(summaryGrid) - 1; column++)
			{
				if (CellValueReader.GetValue(GridCellAccessor.GetCell(summaryGrid, column, rowIndex)) != null)
				{
					sum += NumberParser2.ParseFloat(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(summaryGrid, column, rowIndex))));
				}
			}
			total = NumberParser2.FormatFloat(sum, StringTable.GetString(772078));
			bool found = false;
			// Row 0 of FileGrid is skipped because its cells hold the names that the column search
			// below compares against.
			for (int row = 1; row < GridCounter.GetRowCount(FileGrid); row++)
			{
				if (StringEquality.AreEqual(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(FileGrid, 0, row))), ObjectToString.Convert(CellGetter.GetValue(CellIndexGetter.GetRow(GridRows.GetRows(summaryGrid), rowIndex)))))
				{
					// Columns 0 to 2 and the last column are not searched. The target is the
					// column whose row-0 cell equals the name selected in NameGrid.
					for (int column = 3; column < ColumnCount.GetCount(FileGrid) - 1; column++)
					{
						if (StringEquality.AreEqual(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(FileGrid, column, 0))), ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(NameGrid, 0, CellTypeResolver.GetIndex(ColumnHeaderAccessor.GetCurrentCell(NameGrid)))))))
						{
							CellWriter.SetValue(GridCellAccessor.GetCell(FileGrid, column, row), total);
							CellValueSetter.SetCurrentCell(FileGrid, GridCellAccessor.GetCell(FileGrid, column, row));
							UpdateFileCell(row, column);
							RefreshFileRow(row);
							found = true;
							break;
						}
					}
					// The search stops at the first row with a matching key, even when no column
					// in that row matched, and found then stays false.
					break;
				}
			}
			if (!found)
			{
				MessageDisplay.Show(StringTable.GetString(772052), StringTable.GetString(771960), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			// Each TargetGrid row whose trimmed column 0 equals the selected name gets its
			// column-1 cell made current. LoadSourceGrid is called once per row visited.
			for (int row = 1; row < GridCounter.GetRowCount(TargetGrid); row++)
			{
				if (StringEquality.AreEqual(StringTrimmer.Trim(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(TargetGrid, 0, row)))), StringTrimmer.Trim(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(NameGrid, 0, CellTypeResolver.GetIndex(ColumnHeaderAccessor.GetCurrentCell(NameGrid))))))))
				{
					CellValueSetter.SetCurrentCell(TargetGrid, CellIndex.GetCell(CollectionIndexer.GetCells(CellIndexGetter.GetRow(GridRows.GetRows(TargetGrid), row)), 1));
				}
				LoadSourceGrid();
			}
			// found is reset so that detailGrid2 gets its own message when nothing matches there.
			found = false;
			// Starts at row 1 and stops before the last row.
			for (int row = 1; row < GridCounter.GetRowCount(detailGrid2) - 1; row++)
			{
				if (StringEquality.AreEqual(StringTrimmer.Trim(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(detailGrid2, 0, row)))), ObjectToString.Convert(CellGetter.GetValue(CellIndexGetter.GetRow(GridRows.GetRows(summaryGrid), rowIndex)))))
				{
					// The row's code is put between two StringTable pieces to form the third
					// argument of FillRecordMaps. The first record returned names the detailGrid2
					// column that receives the total.
					string code = ObjectToString.Convert(CellValueReader.GetValue(CellValueAccessor.GetCell(CellIndexGetter.GetRow(GridRows.GetRows(detailGrid2), row))));
					string detailColumn = "";
					ArrayList records = ListFactory2.Create();
					if (Store.FillRecordMaps(ref records, StringTable.GetString(771932), StringTable.GetString(771920), StringJoiner.ConcatThree(StringTable.GetString(771886), code, StringTable.GetString(771794)), false))
					{
						if (ListCounter.GetCount(records) > 0)
						{
							detailColumn = ObjectToString.Convert(HashtableReader.GetItem((Hashtable)ListAccess.GetItem(records, 0), StringTable.GetString(771775)));
						}
					}
					// An empty column name, caused by a failed fill or no records, ends the search
					// with found still false.
					if (!StringComparer2.NotEqual(detailColumn, ""))
					{
						break;
					}
					// The column is matched by header text, and the first and last columns are not
					// searched.
					for (int column = 1; column < ColumnCount.GetCount(detailGrid2) - 1; column++)
					{
						if (StringEquality.AreEqual(detailColumn, CellText.GetHeaderText(ColumnAccessor.GetColumn(ColumnAccess.GetColumns(detailGrid2), column))))
						{
							CellWriter.SetValue(GridCellAccessor.GetCell(detailGrid2, column, row), total);
							found = true;
							UpdateDetailGrid2Cell(row, column);
							break;
						}
					}
					break;
				}
			}
			if (!found)
			{
				MessageDisplay.Show(StringTable.GetString(771677), StringTable.GetString(771960), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			// Runs a second time because cells in the other grids have just changed.
			RecalculateColumnTotals();
		}
	}

	/// <summary>
	/// When a row event fires for FolderGrid, sends a command carrying the row index. On success it
	/// stores Store.LastIndex in column 0 of that row, and EditKeyCell later reads that cell as the
	/// row key.
	/// </summary>
	private void ValidateItemRow(object sender, DataGridViewRowEventArgs e)
	{
		int rowIndex = CellTypeResolver.GetIndex(EventArgsReader.GetRow(e));
		string text = StringJoiner.ConcatThree(StringTable.GetString(771255), IntToString.Convert(ref rowIndex), StringTable.GetString(771195));
		if (!Store.OpenConnection(text))
		{
			MessageDisplay.Show(StringTable.GetString(771193), StringTable.GetString(771136), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			// On failure column 0 is left unset, so later edits in this row read whatever that
			// cell holds.
			return;
		}
		CellWriter.SetValue(GridCellAccessor.GetCell(FolderGrid, 0, rowIndex), IntToString.Convert(ref Store.LastIndex));
	}

	/// <summary>
	/// Sends one edited columnGridB cell to Store. The row key is read from column 0 of FolderGrid
	/// in the same row, and FolderGrid headers are looked up by the same column index.
	/// </summary>
	private void EditKeyCell(object sender, DataGridViewCellEventArgs e)
	{
		if (isLoading2)
		{
			return;
		}
		string text = "";
		// Same null-to-empty step as in SaveEntry, so Trim and Replace always get a string.
		if (CellValueReader.GetValue(GridCellAccessor.GetCell(columnGridB, CellArgsReader.GetColumnIndex(e), CellColumnIndexer.GetRowIndex(e))) == null)
		{
			CellWriter.SetValue(GridCellAccessor.GetCell(columnGridB, CellArgsReader.GetColumnIndex(e), CellColumnIndexer.GetRowIndex(e)), "");
		}
		string value = StringTrimmer.Trim(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(columnGridB, CellArgsReader.GetColumnIndex(e), CellColumnIndexer.GetRowIndex(e)))));
		value = StringReplacer.Replace(value, StringTable.GetString(771074), StringTable.GetString(771072));
		int column;
		// Columns 1 to 6 each have their own command prefix with the shared suffix and the key.
		// For column 0 the switch value is -1, text stays "", and nothing is sent.
		if (CellArgsReader.GetColumnIndex(e) < 7)
		{
			column = CellArgsReader.GetColumnIndex(e);
			string key = StringTrimmer.Trim(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(FolderGrid, 0, CellColumnIndexer.GetRowIndex(e)))));
			switch (column - 1)
			{
			case 0:
				text = FormatJoiner.Concat(StringTable.GetString(777213), value, StringTable.GetString(777156), key);
				break;
			case 1:
				text = FormatJoiner.Concat(StringTable.GetString(777135), value, StringTable.GetString(777156), key);
				break;
			case 2:
				text = FormatJoiner.Concat(StringTable.GetString(777086), value, StringTable.GetString(777156), key);
				break;
			case 3:
				text = FormatJoiner.Concat(StringTable.GetString(777040), value, StringTable.GetString(777156), key);
				break;
			case 4:
				text = FormatJoiner.Concat(StringTable.GetString(776994), value, StringTable.GetString(777156), key);
				break;
			case 5:
				text = FormatJoiner.Concat(StringTable.GetString(776939), value, StringTable.GetString(777156), key);
				break;
			}
			if (StringComparer2.NotEqual(text, "") && !Store.OpenConnection(text))
			{
				MessageDisplay.Show(StringTable.GetString(780750), StringTable.GetString(780693), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return;
		}
		// If the edited column's header equals the marker text, that header is renamed and a new
		// unsortable column with the marker header is inserted before the last column. This keeps
		// one marker column in the grid after each such edit.
		if (StringEquality.AreEqual(CellText.GetHeaderText(ColumnAccessor.GetColumn(ColumnAccess.GetColumns(FolderGrid), CellArgsReader.GetColumnIndex(e))), StringTable.GetString(780687)))
		{
			ColumnHeaderTextSetter.SetHeaderText(ColumnAccessor.GetColumn(ColumnAccess.GetColumns(FolderGrid), CellArgsReader.GetColumnIndex(e)), StringTable.GetString(780685));
			DataGridViewCell cellTemplate = CellFactory.Create();
			DataGridViewColumn newColumn = ColumnFactory.Create();
			ColumnBinder.SetCellTemplate(newColumn, cellTemplate);
			SortModeSetter.SetSortMode(newColumn, DataGridViewColumnSortMode.NotSortable);
			ColumnHeaderTextSetter.SetHeaderText(newColumn, StringTable.GetString(780687));
			// The insert position is the column count minus one. With 9 columns the new column
			// goes to index 8 and the former last column moves to 9.
			ColumnInserter.Insert(ColumnAccess.GetColumns(FolderGrid), checked(CollectionCounter2.GetCount(ColumnAccess.GetColumns(FolderGrid)) - 1), newColumn);
		}
		// For columns from 7 upward, a first command is built from the row key and the column
		// index.
		string rowKey = StringTrimmer.Trim(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(FolderGrid, 0, CellColumnIndexer.GetRowIndex(e)))));
		column = CellArgsReader.GetColumnIndex(e);
		text = FormatJoiner.Concat(StringTable.GetString(780680), rowKey, StringTable.GetString(780607), IntToString.Convert(ref column));
		// A failed first command does not stop the second one below.
		if (!Store.OpenConnection(text))
		{
			MessageDisplay.Show(StringTable.GetString(780587), StringTable.GetString(780693), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		// The second command carries the row key, the column index and the cleaned value.
		string[] parts = new string[7];
		parts[0] = StringTable.GetString(780448);
		parts[1] = StringTrimmer.Trim(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(FolderGrid, 0, CellColumnIndexer.GetRowIndex(e)))));
		parts[2] = StringTable.GetString(780347);
		column = CellArgsReader.GetColumnIndex(e);
		parts[3] = IntToString.Convert(ref column);
		parts[4] = StringTable.GetString(780326);
		parts[5] = value;
		parts[6] = StringTable.GetString(782302);
		text = StringJoiner2.Join(parts);
		if (!Store.OpenConnection(text))
		{
			MessageDisplay.Show(StringTable.GetString(780587), StringTable.GetString(780693), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	/// <summary>
	/// Does the same as ValidateItemRow but for importGrid, with its own command pieces and
	/// messages. On success it writes Store.LastIndex into column 0 of the new row.
	/// </summary>
	private void ValidateValueRow(object sender, DataGridViewRowEventArgs e)
	{
		int rowIndex = CellTypeResolver.GetIndex(EventArgsReader.GetRow(e));
		string text = StringJoiner.ConcatThree(StringTable.GetString(782059), IntToString.Convert(ref rowIndex), StringTable.GetString(781965));
		if (!Store.OpenConnection(text))
		{
			MessageDisplay.Show(StringTable.GetString(781726), StringTable.GetString(781666), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}
		CellWriter.SetValue(GridCellAccessor.GetCell(importGrid, 0, rowIndex), IntToString.Convert(ref Store.LastIndex));
	}

	/// <summary>
	/// Sends one edited importGrid cell. It builds the same four-part command as the first branch
	/// of EditKeyCell, with no upper column limit before the switch.
	/// </summary>
	private void EditValueCell(object sender, DataGridViewCellEventArgs e)
	{
		if (isLoading2)
		{
			return;
		}
		string text = "";
		// A null cell is written as "" so the value read next is never null.
		if (CellValueReader.GetValue(GridCellAccessor.GetCell(importGrid, CellArgsReader.GetColumnIndex(e), CellColumnIndexer.GetRowIndex(e))) == null)
		{
			CellWriter.SetValue(GridCellAccessor.GetCell(importGrid, CellArgsReader.GetColumnIndex(e), CellColumnIndexer.GetRowIndex(e)), "");
		}
		string value = StringTrimmer.Trim(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(importGrid, CellArgsReader.GetColumnIndex(e), CellColumnIndexer.GetRowIndex(e)))));
		value = StringReplacer.Replace(value, StringTable.GetString(781656), StringTable.GetString(781610));
		int column = CellArgsReader.GetColumnIndex(e);
		// The key comes from column 0 of the same row, where ValidateValueRow stored
		// Store.LastIndex.
		string key = StringTrimmer.Trim(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(importGrid, 0, CellColumnIndexer.GetRowIndex(e)))));
		// Columns 1 to 6 map to cases 0 to 5. For example column 3 becomes case 2, and any other
		// column leaves text empty.
		switch (column - 1)
		{
		case 0:
			text = FormatJoiner.Concat(StringTable.GetString(778899), value, StringTable.GetString(778849), key);
			break;
		case 1:
			text = FormatJoiner.Concat(StringTable.GetString(778828), value, StringTable.GetString(778849), key);
			break;
		case 2:
			text = FormatJoiner.Concat(StringTable.GetString(778778), value, StringTable.GetString(778849), key);
			break;
		case 3:
			text = FormatJoiner.Concat(StringTable.GetString(778728), value, StringTable.GetString(778849), key);
			break;
		case 4:
			text = FormatJoiner.Concat(StringTable.GetString(778678), value, StringTable.GetString(778849), key);
			break;
		case 5:
			text = FormatJoiner.Concat(StringTable.GetString(778633), value, StringTable.GetString(778849), key);
			break;
		}
		// An empty text means the column had no command, so Store is not called.
		if (StringComparer2.NotEqual(text, ""))
		{
			if (!Store.OpenConnection(text))
			{
				MessageDisplay.Show(StringTable.GetString(778591), StringTable.GetString(778534), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}
}
