/*
 * Handles clipboard paste, keyboard cut, copy and paste routing, and Delete-key clearing for the
 * form's data grids. HandleKeyDown sends Ctrl+X, Ctrl+C and Ctrl+V to the cut, copy and FillCells
 * handlers, and on Delete empties the selection's bounding rectangle itself. FillCells turns the
 * clipboard text into a row and column table with ParseGridData and places it at the corner found
 * by FindTopLeftCell. Each value is written through the update routine for the grid that received
 * it. A pending cut is shared through the hasClipboardData flag and the selectedCells list: the
 * first written value empties the cut source cells, and both are reset after the paste loop or in
 * the catch block.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal sealed partial class GridEditorForm2 : Form
{
    /// <summary>
    /// Pastes the clipboard's tab-separated text into the sender grid. With more than one selected
    /// cell, the clipboard block is repeated over the selection's bounding rectangle and cut off at
    /// its edges. With a single cell, the block is written once, starting at that cell, and
    /// dataGrid gains rows as needed. Read-only cells are skipped on every grid except dataGrid.
    /// </summary>
    private void FillCells(object sender, EventArgs e)
    {
        // Any other sender returns silently, before any report message is sent.
        if (!(sender is DataGridView)) { return; }
        try
        {
            DataGridView currentView = (DataGridView)sender;
            string msg = StringTable.GetString(750168);
            // Start message for report mode; the closing message is sent after the paste loops or
            // in the catch block, but not on the early return below.
            if (Options.ReportMode == StringTable.GetString(750150)) { Store.OpenConnection(msg); }
            if (currentView.SelectedCells.Count == 0)
            {
                // With nothing selected, the method returns before the clipboard is read and
                // without resetting the cut state.
                MessageBox.Show(StringTable.GetString(750143), StringTable.GetString(750113), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Anchor for the single-cell branch; i and j are its row and column, and both are
            // moved forward as values are written.
            DataGridViewCell leftMostCell = FindTopLeftCell(currentView);
            int i = leftMostCell.RowIndex;
            int j = leftMostCell.ColumnIndex;
            // The clipboard is parsed once here; every branch below reads this table and never
            // reads the clipboard again.
            Dictionary<int, Dictionary<int, string>> dictClipboard = ParseGridData(Clipboard.GetText());
            bool rowAdded = false;
            // When the current row is the grid's new-entry row, a real row is added and
            // AddGridRow, AddDetailsRow or AddFileRow is given Rows.Count - 2, the index of the
            // added row just above the new-entry row. Example: with 4 rows, Add makes 5 and index
            // 3 is registered.
            if (currentView.CurrentRow.IsNewRow)
            {
                currentView.Rows.Add();
                if (currentView == dataGrid) { AddGridRow(currentView.Rows.Count - 2); }
                else if (currentView == DetailsGrid) { AddDetailsRow(currentView.Rows.Count - 2); }
                else if (currentView == FileGrid) { AddFileRow(currentView.Rows.Count - 2); }
                // Stops the multi-cell branch from adding a second row during the same paste.
                rowAdded = true;
            }

            if (currentView.SelectedCells.Count > 1)
            {
                // Bounding rectangle of the selection; cells inside it that are not selected are
                // still written.
                int lowestX = int.MaxValue, lowestY = int.MaxValue, highestX = 0, highestY = 0;

                //find top left cell and bot right cell
                for (int counter = 0; counter < currentView.SelectedCells.Count; counter++)
                {
                    DataGridViewCell c = currentView.SelectedCells[counter];
                    if (c.ColumnIndex < lowestX) { lowestX = c.ColumnIndex; }
                    if (c.ColumnIndex > highestX) { highestX = c.ColumnIndex; }
                    if (c.RowIndex < lowestY) { lowestY = c.RowIndex; }
                    if (c.RowIndex > highestY) { highestY = c.RowIndex; }
                }
                // A selection that reaches the last row adds one more row, unless a row was
                // already added above or the grid is summaryGrid.
                if (highestY == currentView.RowCount - 1)
                {
                    if (!rowAdded && currentView != summaryGrid)
                    {
                        // Uses the same Rows.Count - 2 index rule as the first row add.
                        currentView.Rows.Add();
                        if (currentView == dataGrid) { AddGridRow(currentView.Rows.Count - 2); }
                        else if (currentView == DetailsGrid) { AddDetailsRow(currentView.Rows.Count - 2); }
                        else if (currentView == FileGrid) { AddFileRow(currentView.Rows.Count - 2); }
                    }
                }
                // For DetailsGrid and dataGrid, a rectangle edge that lies on the new-entry row is
                // moved up one row so that row gets no values. For DetailsGrid, a selection
                // starting at column 0 instead starts at column 2, so columns 0 and 1 are never
                // written.
                if (currentView == DetailsGrid && DetailsGrid.Rows[lowestY].IsNewRow) { lowestY--; }
                if (currentView == DetailsGrid && DetailsGrid.Rows[highestY].IsNewRow) { highestY--; }
                if (currentView == DetailsGrid && lowestX == 0) { lowestX += 2; }
                if (currentView == dataGrid && dataGrid.Rows[lowestY].IsNewRow) { lowestY--; }
                if (currentView == dataGrid && dataGrid.Rows[highestY].IsNewRow) { highestY--; }

                // The four nested loops repeat the block. Inside the column foreach, xSet moves
                // forward for each value and the loop breaks once it passes highestX; the xSet--
                // afterwards undoes the outer for's increment, so the next copy starts in the very
                // next column. ySet is handled the same way for each clipboard row. Example:
                // "a\tb" pasted over columns 0..3 of one row writes a, b, a, b.
                for (int ySet = lowestY; ySet <= highestY; ySet++)
                {//repeat the clipboard block over the selected range
                    foreach (int rowKey in dictClipboard.Keys)
                    {
                        for (int xSet = lowestX; xSet <= highestX; xSet++)
                        {
                            foreach (int columnKey in dictClipboard[rowKey].Keys)
                            {
                                // The cell is fetched before the grid checks; for a grid other
                                // than the five named below nothing is written, but the position
                                // still moves forward.
                                DataGridViewCell c = currentView[xSet, ySet];
                                if (currentView == dataGrid)
                                {
                                    // After a cut, the cut source cells are cleared once, before
                                    // the first value is written.
                                    if (hasClipboardData)
                                    {
                                        hasClipboardData = false;
                                        if (selectedCells != null)
                                        {
                                            foreach (DataGridViewCell clearCell in selectedCells)
                                            {
                                                clearCell.Value = string.Empty;
                                                UpdateGridCell(clearCell.RowIndex, clearCell.ColumnIndex);
                                            }
                                        }
                                    }
                                    // dataGrid is written even when the cell is read-only, and
                                    // UpdateGridCell takes the row before the column.
                                    c.Value = dictClipboard[rowKey][columnKey];
                                    UpdateGridCell(ySet, xSet);
                                }
                                else if (currentView == DetailsGrid)
                                {
                                    // A read-only cell is passed over without using up the pending
                                    // cut, so the cut source is emptied only when a value is
                                    // actually written.
                                    if (!c.ReadOnly)
                                    {
                                        if (hasClipboardData)
                                        {
                                            hasClipboardData = false;
                                            if (selectedCells != null)
                                            {
                                                foreach (DataGridViewCell clearCell in selectedCells)
                                                {
                                                    clearCell.Value = string.Empty;
                                                    UpdateDetailsCell(clearCell.RowIndex, clearCell.ColumnIndex, true);
                                                }
                                            }
                                        }
                                        c.Value = dictClipboard[rowKey][columnKey];
                                        UpdateDetailsCell(ySet, xSet, true);
                                    }
                                }
                                else if (currentView == detailGrid2)
                                {
                                    if (!c.ReadOnly)
                                    {
                                        if (hasClipboardData)
                                        {
                                            hasClipboardData = false;
                                            if (selectedCells != null)
                                            {
                                                foreach (DataGridViewCell clearCell in selectedCells)
                                                {
                                                    clearCell.Value = string.Empty;
                                                    UpdateDetailGrid2Cell(clearCell.RowIndex, clearCell.ColumnIndex);
                                                }
                                            }
                                        }
                                        c.Value = dictClipboard[rowKey][columnKey];
                                        UpdateDetailGrid2Cell(ySet, xSet);
                                    }
                                }
                                else if (currentView == summaryGrid)
                                {
                                    if (!c.ReadOnly)
                                    {
                                        if (hasClipboardData)
                                        {
                                            hasClipboardData = false;
                                            if (selectedCells != null)
                                            {
                                                foreach (DataGridViewCell clearCell in selectedCells)
                                                {
                                                    clearCell.Value = string.Empty;
                                                    SaveEntry(clearCell.RowIndex, clearCell.ColumnIndex);
                                                }
                                            }
                                        }
                                        // summaryGrid saves each cell with SaveEntry and then
                                        // calls ApplyChanges for that row, so a row is applied
                                        // once for each value pasted into it.
                                        c.Value = dictClipboard[rowKey][columnKey];
                                        SaveEntry(ySet, xSet);
                                        ApplyChanges(ySet);
                                    }
                                }
                                else if (currentView == FileGrid)
                                {
                                    if (!c.ReadOnly)
                                    {
                                        if (hasClipboardData)
                                        {
                                            hasClipboardData = false;
                                            if (selectedCells != null)
                                            {
                                                foreach (DataGridViewCell clearCell in selectedCells)
                                                {
                                                    clearCell.Value = string.Empty;
                                                    UpdateFileCell(clearCell.RowIndex, clearCell.ColumnIndex);
                                                }
                                            }
                                        }
                                        c.Value = dictClipboard[rowKey][columnKey];
                                        UpdateFileCell(ySet, xSet);
                                    }
                                }
                                // This also runs for read-only and unmatched cells, so they still
                                // take up one clipboard column.
                                xSet++;
                                if (xSet > highestX) { break; }
                            }
                            xSet--;
                        }
                        ySet++;
                        if (ySet > highestY) { break; }
                    }
                    ySet--;
                }
            }
            else
            {
                // Single-cell paste: the block is written once, rightward and downward from (i,
                // j).
                int startColumn = j;
                // Counts the rows from i to the end, leaving out the last row. Example: RowCount 5
                // and i 3 give 1, so a 3-row clipboard makes the loop below add 2 rows.
                int availableRows = currentView.RowCount - i - 1;
                if (currentView == dataGrid)
                {
                    // Only dataGrid grows; on the other grids, clipboard rows that fall past the
                    // end are dropped by the bounds check below.
                    for (int counter = availableRows; counter < dictClipboard.Keys.Count; counter++)
                    {
                        currentView.Rows.Add();
                        AddGridRow(currentView.Rows.Count - 2);
                    }
                }
                foreach (int rowKey in dictClipboard.Keys)
                {
                    foreach (int columnKey in dictClipboard[rowKey].Keys)
                    {
                        // Values past the last column or row are skipped, while j still moves
                        // forward.
                        if (j <= currentView.Columns.Count - 1 && i <= currentView.Rows.Count - 1)
                        {
                            // Single-cell writes follow the same per-grid rules as the repeated
                            // branch, including skipping read-only cells outside dataGrid.
                            DataGridViewCell c = currentView[j, i];
                            if (currentView == dataGrid)
                            {
                                if (hasClipboardData)
                                {
                                    hasClipboardData = false;
                                    if (selectedCells != null)
                                    {
                                        foreach (DataGridViewCell clearCell in selectedCells)
                                        {
                                            clearCell.Value = string.Empty;
                                            UpdateGridCell(clearCell.RowIndex, clearCell.ColumnIndex);
                                        }
                                    }
                                }
                                c.Value = dictClipboard[rowKey][columnKey];
                                UpdateGridCell(i, j);
                            }
                            else if (currentView == DetailsGrid)
                            {
                                if (!c.ReadOnly)
                                {
                                    if (hasClipboardData)
                                    {
                                        hasClipboardData = false;
                                        if (selectedCells != null)
                                        {
                                            foreach (DataGridViewCell clearCell in selectedCells)
                                            {
                                                clearCell.Value = string.Empty;
                                                UpdateDetailsCell(clearCell.RowIndex, clearCell.ColumnIndex, true);
                                            }
                                        }
                                    }
                                    c.Value = dictClipboard[rowKey][columnKey];
                                    UpdateDetailsCell(i, j, true);
                                }
                            }
                            else if (currentView == detailGrid2)
                            {
                                if (!c.ReadOnly)
                                {
                                    if (hasClipboardData)
                                    {
                                        hasClipboardData = false;
                                        if (selectedCells != null)
                                        {
                                            foreach (DataGridViewCell clearCell in selectedCells)
                                            {
                                                clearCell.Value = string.Empty;
                                                UpdateDetailGrid2Cell(clearCell.RowIndex, clearCell.ColumnIndex);
                                            }
                                        }
                                    }
                                    c.Value = dictClipboard[rowKey][columnKey];
                                    UpdateDetailGrid2Cell(i, j);
                                }
                            }
                            else if (currentView == summaryGrid)
                            {
                                if (!c.ReadOnly)
                                {
                                    if (hasClipboardData)
                                    {
                                        hasClipboardData = false;
                                        if (selectedCells != null)
                                        {
                                            foreach (DataGridViewCell clearCell in selectedCells)
                                            {
                                                clearCell.Value = string.Empty;
                                                SaveEntry(clearCell.RowIndex, clearCell.ColumnIndex);
                                            }
                                        }
                                    }
                                    c.Value = dictClipboard[rowKey][columnKey];
                                    SaveEntry(i, j);
                                    ApplyChanges(i);
                                }
                            }
                            else if (currentView == FileGrid)
                            {
                                if (!c.ReadOnly)
                                {
                                    if (hasClipboardData)
                                    {
                                        hasClipboardData = false;
                                        if (selectedCells != null)
                                        {
                                            foreach (DataGridViewCell clearCell in selectedCells)
                                            {
                                                clearCell.Value = string.Empty;
                                                UpdateFileCell(clearCell.RowIndex, clearCell.ColumnIndex);
                                            }
                                        }
                                    }
                                    c.Value = dictClipboard[rowKey][columnKey];
                                    UpdateFileCell(i, j);
                                }
                            }
                        }
                        j++;
                    }
                    // After each clipboard row, i moves down one and j returns to the anchor
                    // column, so rows of different lengths all start at the same column.
                    i++;
                    j = startColumn;
                }
            }
            // Closing report-mode message, paired with the one sent at the start.
            msg = StringTable.GetString(750107);
            if (Options.ReportMode == StringTable.GetString(750150)) { Store.OpenConnection(msg); }

            // The row count box always shows DetailsGrid's count, whichever grid received the
            // paste, and uses one less than its RowCount.
            int rowCount = DetailsGrid.RowCount - 1;
            RowCountBox.Text = rowCount.ToString();
            ValidateEntry(RowCountBox.Text, StringTable.GetString(750091), true);
            // Clearing the cut state here stops a later paste from emptying the same source cells
            // again, even if this paste wrote nothing.
            hasClipboardData = false;
            selectedCells = null;
        }
        catch (ExternalException)
        {
            // An ExternalException stops the paste partway: cells written so far keep their
            // values, an error box is shown, the closing report message is sent and the cut state
            // is dropped.
            MessageBox.Show(StringTable.GetString(750084), StringTable.GetString(750061), MessageBoxButtons.OK, MessageBoxIcon.Error);
            string msg = StringTable.GetString(750107);
            if (Options.ReportMode == StringTable.GetString(750150)) { Store.OpenConnection(msg); }
            hasClipboardData = false;
            selectedCells = null;
        }
    }

    /// <summary>
    /// Returns the cell at the smallest selected row index and the smallest selected column index,
    /// or null when nothing is selected. maxRow and maxColumn start at the last row and column and
    /// are only ever lowered, so for an L-shaped selection the result is the rectangle's corner,
    /// which may itself be unselected.
    /// </summary>
    private DataGridViewCell FindTopLeftCell(DataGridView v)
    {
        if (v.SelectedCells.Count == 0) { return null; }

        int maxRow = v.Rows.Count - 1, maxColumn = v.Columns.Count - 1;

        foreach (DataGridViewCell t in v.SelectedCells) //find top left cell
        {
            if (t.RowIndex < maxRow) { maxRow = t.RowIndex; }
            if (t.ColumnIndex < maxColumn) { maxColumn = t.ColumnIndex; }
        }
        return v[maxColumn, maxRow];
    }

    /// <summary>
    /// Rows split on '\n' or "\r\n". One line break at the end of the text is ignored. Keys are
    /// zero-based row and column positions.
    /// </summary>
    private Dictionary<int, Dictionary<int, string>> ParseGridData(string scriptString)
    {
        Dictionary<int, Dictionary<int, string>> dictResult = new Dictionary<int, Dictionary<int, string>>();
        // Only one trailing line break is removed, so "a\n\n" still ends with an empty row.
        if (scriptString.EndsWith("\n")) { scriptString = scriptString.Substring(0, scriptString.Length - (scriptString.EndsWith("\r\n") ? 2 : 1)); }
        // Splitting with StringSplitOptions.None keeps empty lines as empty rows, and an empty
        // text gives one row with one empty string. Example: "a\tb\r\nc\r\n" becomes row 0 {0: a,
        // 1: b} and row 1 {0: c}.
        string[] rowStrings = scriptString.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None), columnStrings;

        for (int i = 0; i <= rowStrings.Length - 1; i++)
        {
            dictResult[i] = new Dictionary<int, string>();
            // Rows may have different column counts; FillCells writes each row's own columns.
            columnStrings = rowStrings[i].Split('\t');
            if (columnStrings.Length == 0)
            {
                dictResult[i].Add(0, String.Empty);
            }
            else
            {
                for (int j = 0; j <= columnStrings.Length - 1; j++)
                {
                    dictResult[i].Add(j, columnStrings[j]);
                }
            }
        }

        return dictResult;
    }

    /// <summary>
    /// The three Ctrl shortcuts always act on dataGrid, not on the sender, while Delete acts on the
    /// sender. KeyData is compared exactly, so a shortcut pressed with an extra modifier such as
    /// Shift matches none of them.
    /// </summary>
    private void HandleKeyDown(object sender, KeyEventArgs e)
    {
        // Runs on every key press before any check, including keys that are otherwise ignored.
        Options.Cache.Clear();

        if (e.KeyData == (Keys.Control | Keys.X))
        {
            CutSelectionToClipboard(dataGrid, e);
            return;
        }
        if (e.KeyData == (Keys.Control | Keys.C))
        {
            CopySelectionToClipboard(dataGrid, e);
            return;
        }
        if (e.KeyData == (Keys.Control | Keys.V))
        {
            FillCells(dataGrid, e);
            return;
        }
        // Every other key stops here.
        if (e.KeyData != Keys.Delete) { return; }

        try
        {
            DataGridView dgv = (DataGridView)sender;
            // With nothing selected, no report message is sent.
            if (dgv.SelectedCells.Count == 0) { return; }

            string msg = StringTable.GetString(750055);
            if (Options.ReportMode == StringTable.GetString(750037)) { Store.OpenConnection(msg); }
            // Delete empties every cell of the selection's bounding rectangle, selected or not,
            // and calls UpdateGridCell for each one, whichever grid raised the event. Read-only
            // status is not checked.
            int lowestX = int.MaxValue, lowestY = int.MaxValue, highestX = 0, highestY = 0;

            //find top left cell and bot right cell
            for (int counter = 0; counter < dgv.SelectedCells.Count; counter++)
            {
                DataGridViewCell c = dgv.SelectedCells[counter];
                if (c.ColumnIndex < lowestX) { lowestX = c.ColumnIndex; }
                if (c.ColumnIndex > highestX) { highestX = c.ColumnIndex; }
                if (c.RowIndex < lowestY) { lowestY = c.RowIndex; }
                if (c.RowIndex > highestY) { highestY = c.RowIndex; }
            }

            for (int ySet = lowestY; ySet <= highestY; ySet++)
            {
                for (int xSet = lowestX; xSet <= highestX; xSet++)
                {
                    dgv[xSet, ySet].Value = "";
                    UpdateGridCell(ySet, xSet);
                }
            }
            msg = StringTable.GetString(750030);
            if (Options.ReportMode == StringTable.GetString(750037)) { Store.OpenConnection(msg); }
        }
        catch (ExternalException)
        {
            // On an ExternalException the rectangle may be left partly cleared, and the closing
            // report message is still sent.
            MessageBox.Show(StringTable.GetString(750014), StringTable.GetString(749991), MessageBoxButtons.OK, MessageBoxIcon.Error);
            string msg = StringTable.GetString(750030);
            if (Options.ReportMode == StringTable.GetString(750037)) { Store.OpenConnection(msg); }
        }
    }
}
