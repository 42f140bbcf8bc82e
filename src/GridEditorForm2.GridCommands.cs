/*
 * Computes row and column totals for a grid, handles mode and filter option events, scales fonts
 * across the form's grids, and copies or cuts grid cells to the clipboard. The totals code reads
 * cell text through NumberParser2 and writes sums into the last row and column of detailGrid2. It
 * then pushes a value read from Store, plus a recomputed amount, into the DetailsGrid rows whose
 * key matches a column header. Several handlers return early while isLoading2 is set, and several
 * pass a text and a caption to ValidateEntry. The copy and cut handlers set hasClipboardData and
 * selectedCells to record whether the last operation was a cut and which cells it took.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal sealed partial class GridEditorForm2 : Form
{
    /// <summary>
    /// Treats row 0 and column 0 of detailGrid2 as headers and the last row and last column as
    /// totals; the body runs from row 1 and column 1 up to, but not including, those total cells.
    /// </summary>
    private void RecalculateColumnTotals()
    {
        float fTotal = 0;
        float fRowTotal = 0;
        int iRow;
        int iCol;
        int iLastCol;
        int iDetailCol = 1;
        int iDetailRow;
        double dValue;
        string cm = "";

        // First pass writes each body row's sum into the last column; example: body rows 1,2 and
        // 3,4 give row totals 3 and 7.
        for (iRow = 1; iRow < detailGrid2.RowCount - 1; iRow++)
        {
            fTotal = 0;
            for (iCol = 1; iCol < detailGrid2.Columns.Count - 1; iCol++)
            {
                // Null cells are skipped; other cells are converted to text, trimmed and parsed by
                // NumberParser2.ParseFloat.
                if (detailGrid2[iCol, iRow].Value != null)
                {
                    cm = Convert.ToString(detailGrid2[iCol, iRow].Value).Trim();
                    fTotal += NumberParser2.ParseFloat(cm);
                }
            }

            iLastCol = detailGrid2.Columns.Count - 1;
            detailGrid2[iLastCol, iRow].Value = NumberParser2.FormatFloat(fTotal, StringTable.GetString(753080));
        }

        // Runs through the last column inclusive, so the row totals written above are summed too;
        // in the example the bottom row reads 4, 6 and the grand total 10.
        for (iCol = 1; iCol < detailGrid2.ColumnCount; iCol++)
        {
            fTotal = 0;
            for (iRow = 1; iRow < detailGrid2.RowCount - 1; iRow++)
            {
                if (detailGrid2[iCol, iRow].Value != null)
                {
                    cm = Convert.ToString(detailGrid2[iCol, iRow].Value).Trim();
                    fTotal += NumberParser2.ParseFloat(cm);
                }
            }

            detailGrid2[iCol, detailGrid2.RowCount - 1].Value = NumberParser2.FormatFloat(fTotal, StringTable.GetString(753080));

            // For the current column, scans every DetailsGrid row for one whose column 0 key
            // equals this column's header in detailGrid2 row 0.
            for (iDetailRow = 0; iDetailRow < DetailsGrid.RowCount; iDetailRow++)
            {
                dValue = 0;
                // object.Equals is true when both values are null, so the null test below keeps
                // empty keys from matching empty headers.
                if (object.Equals(DetailsGrid[0, iDetailRow].Value, detailGrid2[iCol, 0].Value))
                {
                    if (DetailsGrid[0, iDetailRow].Value != null)
                    {
                        // Reads a double from Store under a key built from a fixed prefix and the
                        // row's key, with each single quote in the key doubled before it is
                        // appended.
                        Store.ReadDoubleSetting(ref dValue, StringTable.GetString(753077), StringTable.GetString(753067), StringTable.GetString(753050) + Convert.ToString(DetailsGrid[0, iDetailRow].Value).Replace("'", "''"));
                        // From here fTotal holds the stored value, not the column sum, and that
                        // stored value is what column 4 of DetailsGrid receives.
                        fTotal = (float)dValue;
                        DetailsGrid[4, iDetailRow].Value = NumberParser2.FormatFloat(fTotal, StringTable.GetString(753080));
                        fRowTotal = fTotal;
                        // The amount is the stored value plus each non-null cell from
                        // exportRowTaxColumn up to, but not including, amountColumn; example:
                        // stored 100 with cells 5 and 2.5 gives 107.5.
                        for (iDetailCol = exportRowTaxColumn.Index; iDetailCol < amountColumn.Index; iDetailCol++)
                        {
                            if (DetailsGrid[iDetailCol, iDetailRow].Value != null)
                            {
                                fRowTotal += NumberParser2.ParseFloat(Convert.ToString(DetailsGrid[iDetailCol, iDetailRow].Value).Trim());
                            }
                        }

                        DetailsGrid[amountColumn.Index, iDetailRow].Value = NumberParser2.FormatFloat(fRowTotal, StringTable.GetString(753080));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hides HistoryGrid headers for DefaultRadio and shows them for IncrementalModeRadio; if
    /// neither radio is checked, an empty text goes to ValidateEntry.
    /// </summary>
    private void ApplyFormatSelection(object sender, EventArgs e)
    {
        string sText = "";
        if (isLoading2)
        {
            return;
        }

        if (DefaultRadio.Checked)
        {
            sText = StringTable.GetString(753025);
            HistoryGrid.ColumnHeadersVisible = false;
        }
        else if (IncrementalModeRadio.Checked)
        {
            sText = StringTable.GetString(753023);
            HistoryGrid.ColumnHeadersVisible = true;
        }

        ValidateEntry(sText, StringTable.GetString(753021), true);
    }

    /// <summary>
    /// Incremental mode is refused when modeRadio is checked or Options.State.IsRestricted is true;
    /// each refusal shows a message, reverts to DefaultRadio, clears Options.IncrementalMode and
    /// returns before ValidateEntry.
    /// </summary>
    private void SaveChanges(object sender, EventArgs e)
    {
        string sText = "";
        if (isLoading2)
        {
            return;
        }

        if (modeRadio.Checked)
        {
            if (IncrementalModeRadio.Checked)
            {
                MessageBox.Show(StringTable.GetString(753010), StringTable.GetString(752940), MessageBoxButtons.OK, MessageBoxIcon.Information);
                DefaultRadio.Checked = true;
                Options.IncrementalMode = false;
                return;
            }
        }

        if (IncrementalModeRadio.Checked)
        {
            if (Options.State.IsRestricted)
            {
                MessageBox.Show(StringTable.GetString(752934), StringTable.GetString(752940), MessageBoxButtons.OK, MessageBoxIcon.Information);
                DefaultRadio.Checked = true;
                Options.IncrementalMode = false;
                return;
            }
        }

        if (DefaultRadio.Checked)
        {
            sText = StringTable.GetString(752837);
            HistoryGrid.ColumnHeadersVisible = false;
        }
        else if (IncrementalModeRadio.Checked)
        {
            // Yes applies a full preset of options and controls; No reverts to DefaultRadio and
            // returns without calling ValidateEntry.
            if (MessageBox.Show(StringTable.GetString(752835), StringTable.GetString(752700), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                CompressCheck.Checked = false;
                Options.Settings[StringTable.GetString(750583)] = StringTable.GetString(752837);
                Options.Settings[StringTable.GetString(752663)] = StringTable.GetString(752837);
                Options.Settings[StringTable.GetString(752646)] = StringTable.GetString(752837);
                Options.Settings[StringTable.GetString(752678)] = StringTable.GetString(752837);
                // isLoading2 is raised only around unchecking ScheduleWeeklyRadio, so handlers
                // that test the flag ignore that one change while the other control changes below
                // run with the flag clear.
                isLoading2 = true;
                ScheduleWeeklyRadio.Checked = false;
                isLoading2 = false;
                compressionNoneRadio.Checked = false;
                cacheMemoryRadio.Checked = false;
                Options.UseAlternate = false;
                compressionGzipRadio.Checked = true;
                sText = StringTable.GetString(752648);
                HistoryGrid.ColumnHeadersVisible = true;
                // SegmentLength, PathTextBox and later settings branch on ReportMode and
                // UseAlternate as they stand after ApplyIncrementalDefaults has run.
                ApplyIncrementalDefaults();
                Options.IncrementalMode = true;
                Options.MinimumRemainder = ConstantProvider.GetFloat(2);

                if (Options.ReportMode == StringTable.GetString(752681))
                {
                    if (Options.UseAlternate)
                    {
                        Options.SegmentLength = ConstantProvider.GetFloat(27);
                    }
                    else
                    {
                        Options.SegmentLength = ConstantProvider.GetFloat(4);
                    }
                }
                else
                {
                    Options.SegmentLength = ConstantProvider.GetFloat(1);
                }

                // The pending and completed counters restart at zero each time incremental mode is
                // accepted.
                Options.PendingCount = 0;
                Options.CompletedCount = 0;

                if (Options.ReportMode == StringTable.GetString(752681))
                {
                    if (Options.UseAlternate)
                    {
                        PathTextBox.Text = StringTable.GetString(750566);
                        ScheduleWeeklyRadio.Checked = true;
                    }
                    else
                    {
                        PathTextBox.Text = StringTable.GetString(750563);
                    }
                }
                else
                {
                    PathTextBox.Text = StringTable.GetString(750560);
                }

                NameTextBox.Text = StringTable.GetString(750558);
                ScheduleDailyRadio.Checked = true;
                RetentionNoneRadio.Checked = true;
                RetentionDaysRadio.Checked = false;
                RetentionCountRadio.Checked = false;
                EnableCheckBox.Checked = true;
                // EnableCheckBox ends unchecked when ReportMode matches the compared string, and
                // checked otherwise.
                if (Options.ReportMode == StringTable.GetString(752681))
                {
                    EnableCheckBox.Checked = false;
                }

                SelectAllCheck.Checked = false;
                Options.IncrementalMode = true;
                CompressCheck.Checked = false;
                Options.AutoRun = false;
                // Index 1 in the matching report mode and 0 otherwise; assigning an index beyond
                // the combo box's items throws ArgumentOutOfRangeException.
                if (Options.ReportMode == StringTable.GetString(752681))
                {
                    IntervalComboBox.SelectedIndex = 1;
                }
                else
                {
                    IntervalComboBox.SelectedIndex = 0;
                }
            }
            else
            {
                IncrementalModeRadio.Checked = false;
                DefaultRadio.Checked = true;
                Options.IncrementalMode = false;
                return;
            }
        }

        // Reached for DefaultRadio or after an accepted Yes; sText stays empty if neither radio is
        // checked.
        ValidateEntry(sText, StringTable.GetString(750554), true);
    }

    /// <summary>
    /// In incremental mode, row 0 can never be deleted. For other existing rows the user confirms,
    /// with No as the default button, before the delete proceeds.
    /// </summary>
    private void ValidateRowRemoval(object sender, DataGridViewRowCancelEventArgs e)
    {
        string sId;
        if (Options.IncrementalMode)
        {
            if (e.Row.Index == 0)
            {
                MessageBox.Show(StringTable.GetString(750543), StringTable.GetString(750491), MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }
        }

        // The uncommitted new row is removed without confirmation or any Store call.
        if (!e.Row.IsNewRow)
        {
            if (MessageBox.Show(StringTable.GetString(750485), StringTable.GetString(750471), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }

            // The id comes from column 0 of detailGrid. Convert.ToString turns a null cell into an
            // empty string, so Trim does not fail.
            sId = Convert.ToString(detailGrid[0, e.Row.Index].Value).Trim();
            if (NumberParser2.IsNumericText(sId))
            {
                // Only numeric ids get the prefix and go to Store.OpenConnection; a false result
                // shows a message but does not cancel the delete.
                sId = StringTable.GetString(750459) + sId;
                if (!Store.OpenConnection(sId))
                {
                    MessageBox.Show(StringTable.GetString(750387), StringTable.GetString(750491), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
    }

    /// <summary>
    /// ValidateEntry runs only while filterArchivedRadio is checked, but FilterMode is set to 0 on
    /// every call made outside loading, including one raised by unchecking.
    /// </summary>
    private void SelectDefaultMode(object sender, EventArgs e)
    {
        if (isLoading2)
        {
            return;
        }

        if (filterArchivedRadio.Checked)
        {
            ValidateEntry(StringTable.GetString(750341), StringTable.GetString(750339), false);
        }

        Options.FilterMode = 0;
    }

    /// <summary>
    /// Same pattern as SelectDefaultMode, tied to filterActiveRadio and FilterMode 1.
    /// </summary>
    private void SelectSecondMode(object sender, EventArgs e)
    {
        if (isLoading2)
        {
            return;
        }

        if (filterActiveRadio.Checked)
        {
            ValidateEntry(StringTable.GetString(750326), StringTable.GetString(750324), false);
        }

        Options.FilterMode = 1;
    }

    /// <summary>
    /// Same pattern, tied to filterAllRadio and FilterMode 2.
    /// </summary>
    private void SelectThirdMode(object sender, EventArgs e)
    {
        if (isLoading2)
        {
            return;
        }

        if (filterAllRadio.Checked)
        {
            ValidateEntry(StringTable.GetString(750311), StringTable.GetString(750309), false);
        }

        Options.FilterMode = 2;
    }

    /// <summary>
    /// Each hint handler passes a control's current text and its own caption to ValidateEntry with
    /// the flag set to true.
    /// </summary>
    private void ShowFirstHint(object sender, EventArgs e)
    {
        ValidateEntry(firstHintBoxLabel.Text, StringTable.GetString(750296), true);
    }

    private void ShowSecondHint(object sender, EventArgs e)
    {
        ValidateEntry(replaceBox.Text, StringTable.GetString(750276), true);
    }

    private void ShowThirdHint(object sender, EventArgs e)
    {
        ValidateEntry(searchTermBox.Text, StringTable.GetString(750257), true);
    }

    /// <summary>
    /// Direction 1 grows fonts and 2 shrinks them, each by one ConstantProvider step; any other
    /// value changes nothing. The form font changes only when level is 0 or more when growing, or
    /// above 0 when shrinking, but the grid fonts always change. Each new Font uses the family from
    /// StringTable, whatever family the grid had before.
    /// </summary>
    internal void ResizeColumnWidths(int direction, int level)
    {
        float fSize = 0;
        fSize = this.Font.Size;
        // DetailsGrid and MainGrid are handled separately from this array.
        DataGridView[] grids = { detailGrid2, NameGrid, summaryGrid, FileGrid, dataGrid, columnGridB, editGrid, EditGrid };

        if (direction == 1)
        {
            fSize += ConstantProvider.GetFloat(15);
            if (level >= 0)
            {
                this.Font = new Font(StringTable.GetString(750244), fSize);
            }

            DetailsGrid.DefaultCellStyle.Font = new Font(StringTable.GetString(750244), DetailsGrid.DefaultCellStyle.Font.Size + ConstantProvider.GetFloat(15));
            DetailsGrid.ColumnHeadersDefaultCellStyle.Font = new Font(StringTable.GetString(750244), DetailsGrid.ColumnHeadersDefaultCellStyle.Font.Size + ConstantProvider.GetFloat(15));
            foreach (DataGridView grid in grids)
            {
                grid.DefaultCellStyle.Font = new Font(StringTable.GetString(750244), grid.DefaultCellStyle.Font.Size + ConstantProvider.GetFloat(15));
                grid.ColumnHeadersDefaultCellStyle.Font = new Font(StringTable.GetString(750244), grid.ColumnHeadersDefaultCellStyle.Font.Size + ConstantProvider.GetFloat(15));
            }

            return;
        }

        if (direction == 2)
        {
            fSize -= ConstantProvider.GetFloat(15);
            if (level > 0)
            {
                this.Font = new Font(StringTable.GetString(750244), fSize);
            }

            DetailsGrid.DefaultCellStyle.Font = new Font(StringTable.GetString(750244), DetailsGrid.DefaultCellStyle.Font.Size - ConstantProvider.GetFloat(15));
            DetailsGrid.ColumnHeadersDefaultCellStyle.Font = new Font(StringTable.GetString(750244), DetailsGrid.ColumnHeadersDefaultCellStyle.Font.Size - ConstantProvider.GetFloat(15));
            foreach (DataGridView grid in grids)
            {
                grid.DefaultCellStyle.Font = new Font(StringTable.GetString(750244), grid.DefaultCellStyle.Font.Size - ConstantProvider.GetFloat(15));
                grid.ColumnHeadersDefaultCellStyle.Font = new Font(StringTable.GetString(750244), grid.ColumnHeadersDefaultCellStyle.Font.Size - ConstantProvider.GetFloat(15));
            }

            // fSize is computed even when the form font was not changed; if it falls below a floor
            // constant, only MainGrid's cell font is set to that floor.
            if (fSize < ConstantProvider.GetFloat(177))
            {
                MainGrid.DefaultCellStyle.Font = new Font(StringTable.GetString(750244), ConstantProvider.GetFloat(177));
            }
        }
    }

    /// <summary>
    /// Runs on each cell-formatting event and resets the column width to the header text width,
    /// measured in dataGrid.Font, plus padding; the Graphics object is disposed when the using
    /// block ends.
    /// </summary>
    private void AutoSizeColumn(object sender, DataGridViewCellFormattingEventArgs e)
    {
        using (Graphics graphics = this.CreateGraphics())
        {
            DataGridViewColumn column = dataGrid.Columns[e.ColumnIndex];
            SizeF size = graphics.MeasureString(dataGrid.Columns[e.ColumnIndex].HeaderText, dataGrid.Font);
            column.Width = (int)size.Width + ConstantProvider.GetInt(4);
        }
    }

    private void ShowHeaderContextMenu(object sender, DataGridViewCellMouseEventArgs e)
    {
        // The menu is assigned only when cells are selected and is not cleared when the selection
        // is empty.
        if (dataGrid.SelectedCells.Count > 0)
        {
            dataGrid.ContextMenuStrip = gridContextMenu;
        }
    }

    /// <summary>
    /// These wrappers pass dataGrid as the sender so the shared handlers accept it.
    /// </summary>
    private void CopyMainGridToClipboard(object sender, EventArgs e)
    {
        CopySelectionToClipboard(dataGrid, e);
    }

    private void CutMainGridToClipboard(object sender, EventArgs e)
    {
        CutSelectionToClipboard(dataGrid, e);
    }

    private void PasteMainGridFromClipboard(object sender, EventArgs e)
    {
        FillCells(dataGrid, e);
    }

    /// <summary>
    /// Copies the selection and clears hasClipboardData and selectedCells, so the clipboard is no
    /// longer treated as holding a cut.
    /// </summary>
    private void CopySelectionToClipboard(object sender, EventArgs e)
    {
        if (sender is DataGridView)
        {
            try
            {
                DataObject data = ((DataGridView)sender).GetClipboardContent();
                if (data != null)
                {
                    Clipboard.SetDataObject(data);
                }

                hasClipboardData = false;
                selectedCells = null;
            }
            catch (ExternalException)
            {
                MessageBox.Show(StringTable.GetString(750223), StringTable.GetString(750201), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }

    /// <summary>
    /// Copies the selection but leaves the cells' values in place; it only records the cut in
    /// hasClipboardData and selectedCells.
    /// </summary>
    private void CutSelectionToClipboard(object sender, EventArgs e)
    {
        if (sender is DataGridView)
        {
            try
            {
                DataGridView grid = (DataGridView)sender;
                DataObject data = grid.GetClipboardContent();
                if (data != null)
                {
                    Clipboard.SetDataObject(data);
                }

                // These are set even when GetClipboardContent returned null, so a cut with nothing
                // copied still records the selection.
                hasClipboardData = true;
                selectedCells = grid.SelectedCells;
            }
            catch (ExternalException)
            {
                MessageBox.Show(StringTable.GetString(750195), StringTable.GetString(750174), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
