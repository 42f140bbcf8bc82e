internal sealed partial class GridEditorForm2 : System.Windows.Forms.Form {
    /// <summary>
    /// Handles key presses on the details grid. Three key codes send the grid to the clipboard cut,
    /// copy and fill helpers and return at once. A fourth key code first asks for confirmation. It
    /// then either removes the fully selected rows or blanks the rectangle spanning the selected
    /// cells. Last, it refreshes the row count box and the grid layout.
    /// </summary>
    private void OnDetailsGridKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
        // These locals hold the bounding rectangle of the selection; maxColumn and maxRow start at
        // zero, so their running maximums only grow from there.
        int minRow = default, maxColumn = default, maxRow = default, index = default;
        // Each key code is compared as an int against a value from ConstantProvider; the first
        // match handles the key and no later branch runs.
        if ((int)e.KeyCode == ConstantProvider.ohc(365)) {
            CutSelectionToClipboard(DetailsGrid, e);
            return;
        }
        if ((int)e.KeyCode == ConstantProvider.ohc(366)) {
            CopySelectionToClipboard(DetailsGrid, e);
            return;
        }
        if ((int)e.KeyCode == ConstantProvider.ohc(367)) {
            FillCells(DetailsGrid, e);
            return;
        }
        // All steps of this branch share one try, so an ExternalException from any of them ends in
        // the error dialog and the closing store call.
        if ((int)e.KeyCode == ConstantProvider.ohc(110)) {
            try {
                // The dialog result is cast to int and compared with a constant; on a match the
                // method returns before anything is changed.
                if ((int)System.Windows.Forms.MessageBox.Show(StringTable.GetString(821709), StringTable.GetString(821695), (System.Windows.Forms.MessageBoxButtons)ConstantProvider.ohc(13), (System.Windows.Forms.MessageBoxIcon)ConstantProvider.ohc(32), (System.Windows.Forms.MessageBoxDefaultButton)ConstantProvider.ohc(118)) == ConstantProvider.ohc(19)) {
                    return;
                }
                System.Windows.Forms.DataGridView grid = (System.Windows.Forms.DataGridView)sender;
                // With no selected cell there is nothing to clear, so the method returns before
                // the store is called.
                if (grid.SelectedCells.Count == 0) {
                    return;
                }
                string message = StringTable.GetString(821682);
                // The store call is made only when the provider name equals the looked-up string;
                // with any other provider the grid is edited with no call before or after.
                if (Options.ProviderName == StringTable.GetString(821664)) {
                    Store.OpenConnection(message);
                }
                // A whole-row selection takes precedence; the cell-rectangle branch runs only when
                // no full row is selected.
                if (grid.SelectedRows.Count > 0) {
                    System.Collections.Generic.List<int> rowIndexes = new System.Collections.Generic.List<int>();
                    foreach (System.Windows.Forms.DataGridViewRow selectedRow in grid.SelectedRows) {
                        rowIndexes.Add(selectedRow.Index);
                    }
                    // Indexes are sorted and walked from highest to lowest so that removing a row
                    // never shifts a row still waiting to be removed. Example: with rows 2 and 5
                    // selected, row 5 goes first, then row 2; removing row 2 first would move the
                    // other row to index 4.
                    rowIndexes.Sort();
                    for (int i = rowIndexes.Count - 1; i >= 0; i = i - 1) {
                        System.Windows.Forms.DataGridViewRow row = grid.Rows[rowIndexes[i]];
                        // The new-row placeholder has no stored data and is skipped.
                        if (!row.IsNewRow) {
                            // The first cell's trimmed text is the key for DeleteDetailsKey. The
                            // second cell's trimmed text is read after the row has left the grid
                            // and becomes the first argument of DeleteSelectedEntries, with an
                            // empty second argument.
                            DeleteDetailsKey(System.Convert.ToString(row.Cells[0].Value).Trim());
                            grid.Rows.Remove(row);
                            DeleteSelectedEntries(System.Convert.ToString(row.Cells[1].Value).Trim(), "");
                        }
                    }
                } else {
                    // The minimums start at a value from ConstantProvider, and each selected cell
                    // lowers or raises the bounds. Example: selected cells at (column 1, row 3)
                    // and (column 4, row 5) give columns 1 to 4 and rows 3 to 5.
                    int minColumn = ConstantProvider.ohc(364);
                    minRow = ConstantProvider.ohc(364);
                    for (index = 0; index < grid.SelectedCells.Count; index = index + 1) {
                        if (grid.SelectedCells[index].ColumnIndex < minColumn) {
                            minColumn = grid.SelectedCells[index].ColumnIndex;
                        }
                        if (grid.SelectedCells[index].ColumnIndex > maxColumn) {
                            maxColumn = grid.SelectedCells[index].ColumnIndex;
                        }
                        if (grid.SelectedCells[index].RowIndex < minRow) {
                            minRow = grid.SelectedCells[index].RowIndex;
                        }
                        if (grid.SelectedCells[index].RowIndex > maxRow) {
                            maxRow = grid.SelectedCells[index].RowIndex;
                        }
                    }
                    // Every cell inside the rectangle is cleared, including unselected cells that
                    // lie between selected ones.
                    for (int row = minRow; row <= maxRow; row = row + 1) {
                        for (int column = minColumn; column <= maxColumn; column = column + 1) {
                            // One column index, taken from ConstantProvider, is never blanked or
                            // updated.
                            if (column != ConstantProvider.ohc(2)) {
                                grid[column, row].Value = "";
                                // Each blanked cell is passed to UpdateDetailsCell by row and
                                // column with a true flag.
                                UpdateDetailsCell(row, column, true);
                            }
                        }
                    }
                }
                // The same provider check guards a second store call, with a different message,
                // once all edits are done.
                message = StringTable.GetString(821657);
                if (Options.ProviderName == StringTable.GetString(821664)) {
                    Store.OpenConnection(message);
                }
                System.Windows.Forms.TextBox countBox = RowCountBox;
                // The box shows Rows.Count minus one. With three data rows plus the new-row
                // placeholder, Rows.Count is 4 and the box shows 3.
                int lastIndex = DetailsGrid.Rows.Count - 1;
                countBox.Text = lastIndex.ToString();
                ValidateEntry(RowCountBox.Text, StringTable.GetString(821641), true);
                AdjustGrid(DetailsGrid);
            } catch (System.Runtime.InteropServices.ExternalException) {
                System.Windows.Forms.MessageBox.Show(StringTable.GetString(821634), StringTable.GetString(821611), System.Windows.Forms.MessageBoxButtons.OK, (System.Windows.Forms.MessageBoxIcon)ConstantProvider.ohc(14));
                string closeMessage = StringTable.GetString(821657);
                if (Options.ProviderName == StringTable.GetString(821664)) {
                    Store.OpenConnection(closeMessage);
                }
            }
        }
    }
    /// <summary>
    /// The summary grid's toolbar handlers forward their EventArgs to the helpers the key handler
    /// uses: move-down copies, move-up cuts and delete fills.
    /// </summary>
    private void OnPreviewMoveDownClick(object sender, System.EventArgs e) {
        CopySelectionToClipboard(summaryGrid, e);
    }
    private void OnPreviewMoveUpClick(object sender, System.EventArgs e) {
        CutSelectionToClipboard(summaryGrid, e);
    }
    private void OnPreviewDeleteClick(object sender, System.EventArgs e) {
        FillCells(summaryGrid, e);
    }
    /// <summary>
    /// Handles keys on the summary grid like the details handler. Its clear key, however, asks for
    /// no confirmation, never removes rows and always blanks the cell rectangle.
    /// </summary>
    private void OnPreviewGridKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
        int minRow = default, maxColumn = default, maxRow = default, index = default;
        if ((int)e.KeyCode == ConstantProvider.ohc(365)) {
            CutSelectionToClipboard(summaryGrid, e);
            return;
        }
        if ((int)e.KeyCode == ConstantProvider.ohc(366)) {
            CopySelectionToClipboard(summaryGrid, e);
            return;
        }
        if ((int)e.KeyCode == ConstantProvider.ohc(367)) {
            FillCells(summaryGrid, e);
            return;
        }
        if ((int)e.KeyCode == ConstantProvider.ohc(110)) {
            try {
                System.Windows.Forms.DataGridView grid = (System.Windows.Forms.DataGridView)sender;
                if (grid.SelectedCells.Count == 0) {
                    return;
                }
                string message = StringTable.GetString(821605);
                if (Options.ProviderName == StringTable.GetString(821587)) {
                    Store.OpenConnection(message);
                }
                // This is the same bounding-rectangle scan as in the details grid handler.
                int minColumn = ConstantProvider.ohc(364);
                minRow = ConstantProvider.ohc(364);
                for (index = 0; index < grid.SelectedCells.Count; index = index + 1) {
                    if (grid.SelectedCells[index].ColumnIndex < minColumn) {
                        minColumn = grid.SelectedCells[index].ColumnIndex;
                    }
                    if (grid.SelectedCells[index].ColumnIndex > maxColumn) {
                        maxColumn = grid.SelectedCells[index].ColumnIndex;
                    }
                    if (grid.SelectedCells[index].RowIndex < minRow) {
                        minRow = grid.SelectedCells[index].RowIndex;
                    }
                    if (grid.SelectedCells[index].RowIndex > maxRow) {
                        maxRow = grid.SelectedCells[index].RowIndex;
                    }
                }
                for (int row = minRow; row <= maxRow; row = row + 1) {
                    // The grid's last row and last column are skipped, so a rectangle reaching
                    // them leaves those cells untouched. Example: in a 5-row, 4-column grid, a
                    // selection over rows 2 to 4 and columns 1 to 3 clears only rows 2 and 3 in
                    // columns 1 and 2.
                    if (row != grid.Rows.Count - 1) {
                        for (int column = minColumn; column <= maxColumn; column = column + 1) {
                            if (column != grid.Columns.Count - 1) {
                                grid[column, row].Value = "";
                                // Each blanked cell is saved on its own through SaveEntry by row
                                // and column.
                                SaveEntry(row, column);
                            }
                        }
                    }
                }
                message = StringTable.GetString(821580);
                if (Options.ProviderName == StringTable.GetString(821587)) {
                    Store.OpenConnection(message);
                }
            } catch (System.Runtime.InteropServices.ExternalException) {
                System.Windows.Forms.MessageBox.Show(StringTable.GetString(821564), StringTable.GetString(821541), System.Windows.Forms.MessageBoxButtons.OK, (System.Windows.Forms.MessageBoxIcon)ConstantProvider.ohc(14));
                string closeMessage = StringTable.GetString(821580);
                if (Options.ProviderName == StringTable.GetString(821587)) {
                    Store.OpenConnection(closeMessage);
                }
            }
        }
    }
    /// <summary>
    /// The file grid's toolbar handlers are mapped the same way as the summary grid's: move-down
    /// copies, move-up cuts and delete fills.
    /// </summary>
    private void OnItemsMoveDownClick(object sender, System.EventArgs e) {
        CopySelectionToClipboard(FileGrid, e);
    }
    private void OnItemsMoveUpClick(object sender, System.EventArgs e) {
        CutSelectionToClipboard(FileGrid, e);
    }
    private void OnItemsDeleteClick(object sender, System.EventArgs e) {
        FillCells(FileGrid, e);
    }
    /// <summary>
    /// Handles keys on the file grid. The clear key asks for confirmation, then removes the
    /// selected rows or blanks the cell rectangle, and finally reloads the source grid.
    /// </summary>
    private void OnItemsGridKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
        string message = default;
        int minRow = default, maxColumn = default, maxRow = default, index = default;
        if ((int)e.KeyCode == ConstantProvider.ohc(365)) {
            CutSelectionToClipboard(FileGrid, e);
            return;
        }
        if ((int)e.KeyCode == ConstantProvider.ohc(366)) {
            CopySelectionToClipboard(FileGrid, e);
            return;
        }
        if ((int)e.KeyCode == ConstantProvider.ohc(367)) {
            FillCells(FileGrid, e);
            return;
        }
        if ((int)e.KeyCode == ConstantProvider.ohc(110)) {
            try {
                if ((int)System.Windows.Forms.MessageBox.Show(StringTable.GetString(821535), StringTable.GetString(821521), (System.Windows.Forms.MessageBoxButtons)ConstantProvider.ohc(13), (System.Windows.Forms.MessageBoxIcon)ConstantProvider.ohc(32), (System.Windows.Forms.MessageBoxDefaultButton)ConstantProvider.ohc(118)) == ConstantProvider.ohc(19)) {
                    return;
                }
                System.Windows.Forms.DataGridView grid = (System.Windows.Forms.DataGridView)sender;
                message = "";
                message = StringTable.GetString(821508);
                // Unlike the details handler, the opening store call here comes before the
                // selection check. An empty cell selection therefore returns after the first store
                // call and skips the second.
                if (Options.ProviderName == StringTable.GetString(821490)) {
                    Store.OpenConnection(message);
                }
                if (grid.SelectedRows.Count > 0) {
                    // Rows are walked with an explicit enumerator, disposed in the finally block
                    // when it implements IDisposable. Rows are taken in collection order, not
                    // sorted by index.
                    System.Collections.IEnumerator rows = grid.SelectedRows.GetEnumerator();
                    try {
                        while (rows.MoveNext()) {
                            System.Windows.Forms.DataGridViewRow row = (System.Windows.Forms.DataGridViewRow)rows.Current;
                            if (!row.IsNewRow) {
                                // For each file row, the first cell feeds DeleteFileKey. The
                                // second cell's text goes into the second argument of
                                // DeleteSelectedEntries, the opposite slot from the details grid.
                                DeleteFileKey(System.Convert.ToString(row.Cells[0].Value).Trim());
                                FileGrid.Rows.Remove(row);
                                DeleteSelectedEntries("", System.Convert.ToString(row.Cells[1].Value).Trim());
                            }
                        }
                    } finally {
                        System.IDisposable disposable = rows as System.IDisposable;
                        if (disposable != null) {
                            disposable.Dispose();
                        }
                    }
                } else {
                    if (grid.SelectedCells.Count == 0) {
                        return;
                    }
                    int minColumn = ConstantProvider.ohc(364);
                    minRow = ConstantProvider.ohc(364);
                    for (index = 0; index < grid.SelectedCells.Count; index = index + 1) {
                        if (grid.SelectedCells[index].ColumnIndex < minColumn) {
                            minColumn = grid.SelectedCells[index].ColumnIndex;
                        }
                        if (grid.SelectedCells[index].ColumnIndex > maxColumn) {
                            maxColumn = grid.SelectedCells[index].ColumnIndex;
                        }
                        if (grid.SelectedCells[index].RowIndex < minRow) {
                            minRow = grid.SelectedCells[index].RowIndex;
                        }
                        if (grid.SelectedCells[index].RowIndex > maxRow) {
                            maxRow = grid.SelectedCells[index].RowIndex;
                        }
                    }
                    for (int row = minRow; row <= maxRow; row = row + 1) {
                        // No column is excluded here; every cell of the rectangle is blanked and
                        // passed to UpdateFileCell.
                        for (int column = minColumn; column <= maxColumn; column = column + 1) {
                            grid[column, row].Value = "";
                            UpdateFileCell(row, column);
                        }
                    }
                }
                message = StringTable.GetString(821483);
                if (Options.ProviderName == StringTable.GetString(821490)) {
                    Store.OpenConnection(message);
                }
                // The source grid is reloaded only after the edits and the closing store call; the
                // error path does not reload it.
                LoadSourceGrid();
            } catch (System.Runtime.InteropServices.ExternalException) {
                System.Windows.Forms.MessageBox.Show(StringTable.GetString(821467), StringTable.GetString(821443), System.Windows.Forms.MessageBoxButtons.OK, (System.Windows.Forms.MessageBoxIcon)ConstantProvider.ohc(14));
                string closeMessage = StringTable.GetString(821483);
                if (Options.ProviderName == StringTable.GetString(821490)) {
                    Store.OpenConnection(closeMessage);
                }
            }
        }
    }
    /// <summary>
    /// Looks up records for the given code through Store.FillRecordMaps and returns whether the
    /// caller may go ahead. It returns false if the lookup fails and true at once if no record is
    /// found. Otherwise it returns true only when the dialog answer matches a constant, and in that
    /// case it first makes a store call with a message built around the code.
    /// </summary>
    private bool ConfirmAction(string code) {
        System.Collections.ArrayList records = default;
        string message = "";
        records = new System.Collections.ArrayList();
        // The message is the code placed between two looked-up strings; the trailing string is
        // shared with the later message.
        message = StringTable.GetString(821408) + code + StringTable.GetString(821386);
        // The list is passed by ref so FillRecordMaps can fill it; a false return from the lookup
        // is treated as refusal.
        if (!Store.FillRecordMaps(ref records, StringTable.GetString(821437), StringTable.GetString(821418), message, false)) {
            return false;
        }
        if (records.Count <= 0) {
            return true;
        }
        // Any dialog result other than this constant counts as refusal and returns false with no
        // store call.
        if ((int)System.Windows.Forms.MessageBox.Show(StringTable.GetString(821384) + code + StringTable.GetString(821338), StringTable.GetString(821277), (System.Windows.Forms.MessageBoxButtons)ConstantProvider.ohc(13), (System.Windows.Forms.MessageBoxIcon)ConstantProvider.ohc(32), (System.Windows.Forms.MessageBoxDefaultButton)ConstantProvider.ohc(118)) != ConstantProvider.ohc(18)) {
            return false;
        }
        message = StringTable.GetString(821254) + code + StringTable.GetString(821386);
        // Unlike the other store calls in this class, this one has no provider-name check.
        Store.OpenConnection(message);
        return true;
    }
    /// <summary>
    /// Removes the selected file grid rows after confirmation. It works only on whole-row selection
    /// and shows a message when no row is selected. Afterwards it reloads the source grid and
    /// recalculates the column totals.
    /// </summary>
    private void ClearItemsRows(object sender, System.EventArgs e) {
        if (FileGrid.SelectedRows.Count == 0) {
            System.Windows.Forms.MessageBox.Show(StringTable.GetString(823243), StringTable.GetString(823225), System.Windows.Forms.MessageBoxButtons.OK, (System.Windows.Forms.MessageBoxIcon)ConstantProvider.ohc(14));
            return;
        }
        if ((int)System.Windows.Forms.MessageBox.Show(StringTable.GetString(823219), StringTable.GetString(823205), (System.Windows.Forms.MessageBoxButtons)ConstantProvider.ohc(13), (System.Windows.Forms.MessageBoxIcon)ConstantProvider.ohc(32), (System.Windows.Forms.MessageBoxDefaultButton)ConstantProvider.ohc(118)) == ConstantProvider.ohc(19)) {
            return;
        }
        string message = "";
        message = StringTable.GetString(823191);
        if (Options.ProviderName == StringTable.GetString(823173)) {
            Store.OpenConnection(message);
        }
        if (FileGrid.SelectedRows.Count > 0) {
            System.Collections.IEnumerator rows = FileGrid.SelectedRows.GetEnumerator();
            try {
                while (rows.MoveNext()) {
                    System.Windows.Forms.DataGridViewRow row = (System.Windows.Forms.DataGridViewRow)rows.Current;
                    if (!row.IsNewRow) {
                        DeleteFileKey(System.Convert.ToString(row.Cells[0].Value).Trim());
                        FileGrid.Rows.Remove(row);
                        DeleteSelectedEntries("", System.Convert.ToString(row.Cells[1].Value).Trim());
                    }
                }
            } finally {
                System.IDisposable disposable = rows as System.IDisposable;
                if (disposable != null) {
                    disposable.Dispose();
                }
            }
        }
        message = StringTable.GetString(823166);
        if (Options.ProviderName == StringTable.GetString(823173)) {
            Store.OpenConnection(message);
        }
        // The source grid is reloaded before the column totals are recalculated.
        LoadSourceGrid();
        RecalculateColumnTotals();
    }
    /// <summary>
    /// Runs the same flow on the details grid. Here the column totals are recalculated before the
    /// closing store call. The row count box and layout are then refreshed as in the key handler.
    /// </summary>
    private void ClearDetailsRows(object sender, System.EventArgs e) {
        if (DetailsGrid.SelectedRows.Count == 0) {
            System.Windows.Forms.MessageBox.Show(StringTable.GetString(823150), StringTable.GetString(823132), System.Windows.Forms.MessageBoxButtons.OK, (System.Windows.Forms.MessageBoxIcon)ConstantProvider.ohc(14));
            return;
        }
        if ((int)System.Windows.Forms.MessageBox.Show(StringTable.GetString(823126), StringTable.GetString(823112), (System.Windows.Forms.MessageBoxButtons)ConstantProvider.ohc(13), (System.Windows.Forms.MessageBoxIcon)ConstantProvider.ohc(32), (System.Windows.Forms.MessageBoxDefaultButton)ConstantProvider.ohc(118)) == ConstantProvider.ohc(19)) {
            return;
        }
        string message = "";
        message = StringTable.GetString(823097);
        if (Options.ProviderName == StringTable.GetString(823079)) {
            Store.OpenConnection(message);
        }
        if (DetailsGrid.SelectedRows.Count > 0) {
            // Rows are removed here in the selection's enumeration order, not in the sorted
            // highest-first order used by the key handler.
            System.Collections.IEnumerator rows = DetailsGrid.SelectedRows.GetEnumerator();
            try {
                while (rows.MoveNext()) {
                    System.Windows.Forms.DataGridViewRow row = (System.Windows.Forms.DataGridViewRow)rows.Current;
                    if (!row.IsNewRow) {
                        DeleteDetailsKey(System.Convert.ToString(row.Cells[0].Value).Trim());
                        DetailsGrid.Rows.Remove(row);
                        DeleteSelectedEntries(System.Convert.ToString(row.Cells[1].Value).Trim(), "");
                    }
                }
            } finally {
                System.IDisposable disposable = rows as System.IDisposable;
                if (disposable != null) {
                    disposable.Dispose();
                }
            }
        }
        RecalculateColumnTotals();
        message = StringTable.GetString(823072);
        if (Options.ProviderName == StringTable.GetString(823079)) {
            Store.OpenConnection(message);
        }
        System.Windows.Forms.TextBox countBox = RowCountBox;
        int lastIndex = DetailsGrid.Rows.Count - 1;
        countBox.Text = lastIndex.ToString();
        ValidateEntry(RowCountBox.Text, StringTable.GetString(823056), true);
        AdjustGrid(DetailsGrid);
    }
}
