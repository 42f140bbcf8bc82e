#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

#endregion

internal sealed partial class GridEditorForm : Form
{
    private IContainer components;
    internal ClipboardGrid MainGrid;
    private OpenFileDialog openDialog, importDialog, exportDialog;
    private ProgressBar progressBar;
    private Label statusLabel, RowCountLabel, ChangeLabel, StatusLabel, hintLabel, footerLabel, headerLabel, nameLabel, codeLabel, addressLabel;
    private Label phoneLabel, emailLabel, cityLabel, postalLabel, companyLabel, titleLabel, noteLabel, fromLabel, toLabel, subjectLabel;
    private Label bodyLabel, sizeLabel, dateLabel, thumbnailLabel, totalLabel, countLabel, averageLabel, rangeLabel, minLabel, maxLabel;
    private Label stepLabel, unitLabel, valueLabel, keyLabel;
    private ContextMenu GridContextMenu;
    private MenuItem legacyMenu;
    private SaveFileDialog saveDialog, exportSaveDialog;
    private Panel toolPanel, GridPanel, leftPanel, rightPanel;
    private Button RemoveButton, FirstButton, PreviousButton, NextButton, LastButton, SaveButton, AddButton, DeleteButton, AddButton2;
    private DataGridViewTextBoxColumn nameColumn, codeColumn, dateColumn, amountColumn, statusColumn, noteColumn, totalColumn, remarkColumn;
    private ComboBox RowsPerPageBox, categoryComboBox, pathComboBox;
    private ToolStrip toolStrip1;
    private ToolStripButton newToolButton, openToolButton, saveToolButton, printToolButton, exportToolButton, viewToolButton, RestoreButton, previewToolButton, ExportButton, ImportButton;
    private ToolStripComboBox zoomToolCombo;
    private TextBox infoTextBox, codeBox, footerBox, headerBox, addressBox, contactTextBox, emailBox, cityBox, codeTextBox, countryBox;
    private TextBox companyBox, noteTextBox, nameTextBox, emailTextBox, cityTextBox, regionTextBox, bodyBox, keyTextBox, outputTextBox, aliasTextBox;
    private TextBox scriptTextBox, formatTextBox, maxBox, prefixTextBox, headerTextBox, footerTextBox, middleNameTextBox;
    private TabControl mainTabs;
    private TabPage generalTab, memoTab, thumbnailTab, photoTab, historyTab, detailsTab;
    private PictureBox previewBox, photoBox, chartBox, logoBox;
    private DataGridView historyGrid, detailsDataGrid, historyDataGrid;
    private ClipboardGrid TertiaryGrid, SecondaryGrid, ChildGrid;
    private ContextMenuStrip GridContextMenu2;
    private ToolStripMenuItem copyMenuItem, pasteMenuItem, cutMenuItem, deleteMenuItem, selectAllMenuItem;

    internal ReportModel Options;
    internal RecordLoader DataSource;
    private ItemHandler refreshAction;
    private Hashtable settingsTable = new Hashtable(), cacheMap, lookupMap;
    private float scale;
    // LoadCatalog fills its slot lists from slot 1 up (slot > 0), so the first filled slot is the default.
    private string lastKey = "", LastValue = "", BaseText = "1";
    private bool isDirty, isLocked, IsBusy, IsFiltered, HasPendingEdit, ShowRowHeaders, AllowAdd, AllowDelete;
    private int LastColumnIndex, LastRowIndex, SelectedRowIndex2, SelectedColumnIndex, ScrollPosition;
    private DataGridCell CurrentCell;
    // Per ChildGrid column, so the same length as the row arrays LoadRecords builds for ChildGrid.
    private int[] columnWidths = new int[ConstantProvider.Value(248)], columnFlags = new int[ConstantProvider.Value(248)];
    private string[] fieldNames = new string[ConstantProvider.Value(248)], columnLabels = new string[ConstantProvider.Value(248)], fieldTags = new string[ConstantProvider.Value(248)], fieldFormats = new string[ConstantProvider.Value(248)];
    private ClipboardGrid activeGrid;

    internal GridEditorForm()
    {
        BuildLayout();
        // Mono raises UserAddedRow each time it makes the new-row line current, first when it makes an empty
        // grid's window: MainGrid gets its window here, its handler off, and lik leaves that line alone.
        MainGrid.UserAddedRow -= OnRowValidating;
        _ = MainGrid.Handle;
        MainGrid.UserAddedRow += OnRowValidating;
    }

    internal void AddSelectionHandler(ItemHandler b) => refreshAction = (ItemHandler)Delegate.Combine(refreshAction, b);

    internal void RemoveSelectionHandler(ItemHandler b) => refreshAction = (ItemHandler)Delegate.Remove(refreshAction, b);

    /// <summary>
    /// The number of listed records; the converters number new records from it plus one.
    /// </summary>
    internal int GetPageCount()
    {
        int count = 0;
        foreach (DataGridViewRow row in GridRows.qjt(MainGrid))
        {
            if (!row.IsNewRow && Convert.ToString(row.Cells[1].Value) != "")
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Clears the shown record and the record list.
    /// </summary>
    internal void lhq()
    {
        IsBusy = true;
        ResetFields();
        GridRows.qjt(MainGrid).Clear();
        IsBusy = false;
    }

    /// <summary>
    /// Lists the records again; with b the first one is selected, which shows it.
    /// </summary>
    internal void lik(bool b)
    {
        lfj();
        if (b && MainGrid.RowCount > 0 && MainGrid.NewRowIndex != 0)
        {
            IsBusy = true;
            MainGrid.CurrentCell = MainGrid[1, 0];
            IsBusy = false;
            OnMainSelectionChanged(MainGrid, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Zooms the grid fonts one step in (direction 1) or out (direction 2), as the settings
    /// editor's ResizeColumnWidths does on the same pager.
    /// </summary>
    internal void ljg(int direction, int level)
    {
        if (direction != 1 && direction != 2)
        {
            return;
        }
        float step = direction == 1 ? ConstantProvider.GetSingle(15) : -ConstantProvider.GetSingle(15);
        foreach (DataGridView grid in new DataGridView[] { MainGrid, ChildGrid, SecondaryGrid, TertiaryGrid, historyGrid, detailsDataGrid, historyDataGrid })
        {
            Font font = grid.DefaultCellStyle.Font ?? grid.Font;
            grid.DefaultCellStyle.Font = new Font(font.FontFamily, Math.Max(1f, font.Size + step));
            font = grid.ColumnHeadersDefaultCellStyle.Font ?? grid.Font;
            grid.ColumnHeadersDefaultCellStyle.Font = new Font(font.FontFamily, Math.Max(1f, font.Size + step));
        }
    }

    /// <summary>
    /// Lists the records: one MainGrid row per record of the table LoadCatalog reads, numbered in
    /// column 0, keyed in column 1, the other columns filled from the fields named like them.
    /// </summary>
    private void lfj()
    {
        if (DataSource == null)
        {
            return;
        }
        ArrayList records = new ArrayList();
        IsBusy = true;
        GridRows.qjt(MainGrid).Clear();
        if (DataSource.FillRecordMaps(ref records, "hardwarereport", "PcName", "", true))
        {
            foreach (Hashtable record in records)
            {
                object[] values = new object[MainGrid.ColumnCount];
                for (int c = 2; c < values.Length; c++)
                {
                    values[c] = record[MainGrid.Columns[c].Name];
                }
                values[0] = GridRows.qjt(MainGrid).Count + 1;
                values[1] = record["PcName"];
                GridRows.qjt(MainGrid).Add(values);
            }
        }
        IsBusy = false;
        refreshAction?.Invoke("");
    }

    private void lga(ref Button b, int d)
    {
        b.FlatStyle = (FlatStyle)d;
    }

    /// <summary>
    /// Writes one field of one record (the key of MainGrid column 1) to the table LoadCatalog reads.
    /// </summary>
    private bool lgb(string value, string field, string key, bool quoted)
    {
        return DataSource.Execute("UPDATE hardwarereport SET " + field + " = ? WHERE PcName = ?", value, key);
    }

    /// <summary>
    /// Fills the first row of b from the NAME0, NAME1… entries LoadCatalog put in d, one per column.
    /// </summary>
    private bool lgm(Hashtable d, ClipboardGrid b)
    {
        try
        {
            if (GridRows.qjt(b).Count == 0)
            {
                GridRows.qjt(b).Add();
            }
            for (int c = 0; c < b.ColumnCount; c++)
            {
                if (d.ContainsKey("NAME" + c))
                {
                    b[c, 0].Value = d["NAME" + c];
                }
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Fills historyDataGrid (the columns of SetTertiaryHeaders) with the entries of the slot of b
    /// that BaseText selects, one row per entry, its parts in column order.
    /// </summary>
    private bool ImportRowsFromList(ArrayList b)
    {
        int slot = SelfInstanceHolder083.ToInt(BaseText);
        try
        {
            if (b.Count > slot)
            {
                char[] separator = new char[] { (char)ConstantProvider.Value(139) };
                foreach (string entry in Convert.ToString(b[slot]).Split((char)ConstantProvider.Value(16)))
                {
                    string[] parts = entry.Split(separator);
                    if (parts.Length > 2)
                    {
                        object[] values = new object[historyDataGrid.ColumnCount];
                        Array.Copy(parts, values, Math.Min(parts.Length, values.Length));
                        historyDataGrid.Rows.Add(values);
                    }
                }
            }
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }

    private void ResetLayout()
    {
        toolPanel.Visible = false;
        ChangeLabel.Visible = false;
    }

    private void InitializeMainGrid()
    {
        GridRows.qjt(MainGrid).Clear();
        MainGrid.EnterMovesDown = false;
    }

    /// <summary>
    /// ChildGrid gets one column per entry of the per-column arrays.
    /// </summary>
    private void InitializeChildGrid()
    {
        for (int c = ChildGrid.ColumnCount; c < columnLabels.Length; c++)
        {
            ChildGrid.Columns.Add(IntToString.pvz(ref c), IntToString.pvz(ref c));
        }
    }

    /// <summary>
    /// SecondaryGrid and TertiaryGrid show one row of NAME0… fields each (lgm); the bulk edits write
    /// up to column 9 of SecondaryGrid and column 7 of TertiaryGrid.
    /// </summary>
    private void ConfigureColumns()
    {
        for (int c = SecondaryGrid.ColumnCount; c < 10; c++)
        {
            SecondaryGrid.Columns.Add("NAME" + c, "NAME" + c);
        }
        for (int c = TertiaryGrid.ColumnCount; c < 8; c++)
        {
            TertiaryGrid.Columns.Add("NAME" + c, "NAME" + c);
        }
    }

    private bool IsRowValid(int b)
    {
        return b >= 0 && b < MainGrid.RowCount && Convert.ToString(MainGrid[1, b].Value) != "";
    }

    /// <summary>
    /// Writes an edited ChildGrid cell (value d, or the cell's own text when d is empty) to its
    /// record, the one named in column 0 of the row.
    /// </summary>
    private void RefreshCell(int row, int column, string d, bool save)
    {
        if (row < 0 || column < 1 || row >= ChildGrid.RowCount || column >= ChildGrid.ColumnCount || DataSource == null)
        {
            return;
        }
        if (d == "")
        {
            d = Convert.ToString(ChildGrid[column, row].Value);
        }
        if (save)
        {
            lgb(d, ChildGrid.Columns[column].Name, Convert.ToString(ChildGrid[0, row].Value), true);
        }
    }

    /// <summary>
    /// Load. Mono's DataGridView sizes a column added to a cell-sized grid by its new-row line,
    /// which lacks the column's cell until the column is in, and throws: ChildGrid and historyGrid,
    /// which show that line, get their columns unsized and take the designer's AllCells back after.
    /// </summary>
    private void OnRefreshClicked(object sender, EventArgs e)
    {
        ChildGrid.AutoSizeColumnsMode = historyGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
        LoadSettings();
        ChildGrid.AutoSizeColumnsMode = historyGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
    }

    /// <summary>
    /// Shows the record of the selected MainGrid row.
    /// </summary>
    private void OnMainSelectionChanged(object sender, EventArgs e)
    {
        if (IsBusy || DataSource == null || MainGrid.CurrentRow == null || MainGrid.CurrentRow.IsNewRow)
        {
            return;
        }
        string key = Convert.ToString(MainGrid[1, MainGrid.CurrentRow.Index].Value);
        if (key != "")
        {
            ValidateAndSave(key);
            refreshAction?.Invoke("");
        }
    }

    /// <summary>
    /// Bulk edit of one MainGrid column on the selected rows: the value is asked with ExportOptions,
    /// written to each record with lgb and shown in the grid.
    /// </summary>
    private void SetSelectedColumn(DataGridViewColumn column)
    {
        if (GridRows.qjt(MainGrid).Count <= 1)
        {
            return;
        }
        ExportOptions options = new ExportOptions();
        options.Message = column.HeaderText;
        if (SelfInstanceHolder209.rcu(options) != DialogResult.OK)
        {
            return;
        }
        string text = StringTrimmer.pmy(options.Value);
        foreach (DataGridViewRow row in MainGrid.SelectedRows)
        {
            if (!row.IsNewRow && lgb(text, column.Name, Convert.ToString(row.Cells[1].Value), true))
            {
                row.Cells[column.Index].Value = text;
            }
        }
    }

    private void SetResultName(object sender, EventArgs e) => SetSelectedColumn(nameColumn);

    private void SetResultPath(object sender, EventArgs e) => SetSelectedColumn(noteColumn);

    private void SetResultDate(object sender, EventArgs e) => SetSelectedColumn(dateColumn);

    private void SetResultStatus(object sender, EventArgs e) => SetSelectedColumn(statusColumn);

    private void SetResultSize(object sender, EventArgs e) => SetSelectedColumn(amountColumn);

    private void SetDetailValue(object sender, EventArgs e) => SetSelectedColumn(totalColumn);

    /// <summary>
    /// Deletes the selected records from the table LoadCatalog reads and lists the rest.
    /// </summary>
    private void DeleteSelectedBackups(object sender, EventArgs e)
    {
        if (MessageDisplay.qef(StringTable.GetString(684941), StringTable.GetString(684941), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
        {
            return;
        }
        foreach (DataGridViewRow row in MainGrid.SelectedRows)
        {
            if (!row.IsNewRow)
            {
                DataSource.Execute("DELETE FROM hardwarereport WHERE PcName = ?", Convert.ToString(row.Cells[1].Value));
            }
        }
        lhq();
        lfj();
    }

    /// <summary>
    /// Opens the image of the shown record (the image id LoadCatalog returned) in ImageViewerForm.
    /// </summary>
    private void OnViewToolClick(object sender, EventArgs e)
    {
        if (DataSource == null || lastKey == "")
        {
            return;
        }
        using (ImageViewerForm viewer = new ImageViewerForm())
        {
            viewer.imageLoader = DataSource;
            viewer.imagePath = lastKey;
            viewer.ShowDialog(this);
        }
    }

    private void OnImportButtonClick(object sender, EventArgs e) => importDialog.ShowDialog(this);

    private void OnFirstPageClick(object sender, EventArgs e)
    {
        if (MainGrid.RowCount > 0)
        {
            MainGrid.FirstDisplayedScrollingRowIndex = 0;
        }
    }

    private void OnLastPageClick(object sender, EventArgs e)
    {
        if (MainGrid.RowCount > 0)
        {
            MainGrid.FirstDisplayedScrollingRowIndex = MainGrid.RowCount - 1;
        }
    }

    // A text edit marks the record as changed; SaveButton writes the edit boxes back.
    private void OnFieldTextChanged(object sender, EventArgs e)
    {
        if (!IsBusy && MainGrid.CurrentRow != null)
        {
            ChangeLabel.Visible = true;
        }
    }

    private void OnFooterTextChanged(object sender, EventArgs e) => OnFieldTextChanged(sender, e);
    private void OnAddressTextChanged(object sender, EventArgs e) => OnFieldTextChanged(sender, e);
    private void OnContactTextChanged(object sender, EventArgs e) => OnFieldTextChanged(sender, e);
    private void OnCityBoxTextChanged(object sender, EventArgs e) => OnFieldTextChanged(sender, e);
    private void OnCodeTextChanged(object sender, EventArgs e) => OnFieldTextChanged(sender, e);
    private void OnCountryTextChanged(object sender, EventArgs e) => OnFieldTextChanged(sender, e);
    private void OnCompanyTextChanged(object sender, EventArgs e) => OnFieldTextChanged(sender, e);
    private void OnNoteTextChanged(object sender, EventArgs e) => OnFieldTextChanged(sender, e);
    private void OnNameTextChanged(object sender, EventArgs e) => OnFieldTextChanged(sender, e);
    private void OnEmailTextChanged(object sender, EventArgs e) => OnFieldTextChanged(sender, e);
    private void OnCityTextChanged(object sender, EventArgs e) => OnFieldTextChanged(sender, e);
    private void OnRegionTextChanged(object sender, EventArgs e) => OnFieldTextChanged(sender, e);
    private void OnBodyTextChanged(object sender, EventArgs e) => OnFieldTextChanged(sender, e);

    /// <summary>
    /// Writes each edit box back under the settings key ValidateAndSave read it from.
    /// </summary>
    private void OnSaveClick(object sender, EventArgs e)
    {
        if (DataSource == null || MainGrid.CurrentRow == null)
        {
            return;
        }
        string key = Convert.ToString(MainGrid[1, MainGrid.CurrentRow.Index].Value);
        TextBox[] boxes = { companyBox, nameTextBox, noteTextBox, addressBox, contactTextBox, cityBox, emailTextBox, cityTextBox, regionTextBox, bodyBox, codeTextBox, aliasTextBox, footerBox, headerBox };
        int[] ids = { 367356, 371012, 370992, 370929, 370914, 370899, 370882, 370847, 370831, 370819, 370805, 336550, 336411, 336352 };
        for (int i = 0; i < boxes.Length; i++)
        {
            lgb(boxes[i].Text, StringTable.GetString(ids[i]), key, true);
        }
        ChangeLabel.Visible = false;
    }

    // The copy/paste strip works on the last child grid entered and opens on a right click there.
    private void OnGridEnter(object sender, EventArgs e) => activeGrid = (ClipboardGrid)sender;

    private void OnGridMouseUp(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            activeGrid = (ClipboardGrid)sender;
            GridContextMenu2.Show((Control)sender, e.Location);
        }
    }

    private void OnEnableSelectedClick(object sender, EventArgs e) => OnGridEnter(sender, e);
    private void OnEnableSecondaryClick(object sender, EventArgs e) => OnGridEnter(sender, e);
    private void OnEnableTertiaryClick(object sender, EventArgs e) => OnGridEnter(sender, e);
    private void OnSelectedGridMouseUp(object sender, MouseEventArgs e) => OnGridMouseUp(sender, e);
    private void OnSecondaryGridMouseUp(object sender, MouseEventArgs e) => OnGridMouseUp(sender, e);
    private void OnTertiaryGridMouseUp(object sender, MouseEventArgs e) => OnGridMouseUp(sender, e);

    // copyMenuItem (hidden): undo the last edit.
    private void OnReloadClick(object sender, EventArgs e) => activeGrid?.CopySelection();

    // pasteMenuItem: copy the selected cells.
    private void OnCopyClick(object sender, EventArgs e)
    {
        if (activeGrid != null && activeGrid.GetCellCount(DataGridViewElementStates.Selected) > 0)
        {
            Clipboard.SetDataObject(activeGrid.GetClipboardContent());
        }
    }

    private void OnCutClick(object sender, EventArgs e)
    {
        OnCopyClick(sender, e);
        OnPasteClick(sender, e);
    }

    // deleteMenuItem: clear the selected cells, each clear kept for undo.
    private void OnPasteClick(object sender, EventArgs e)
    {
        if (activeGrid == null)
        {
            return;
        }
        foreach (DataGridViewCell cell in activeGrid.SelectedCells)
        {
            if (!cell.ReadOnly)
            {
                activeGrid.SetCellValue(cell.ColumnIndex, cell.RowIndex, "");
            }
        }
    }

    private void OnSelectAllClick(object sender, EventArgs e) => activeGrid?.SelectAll();

    private void OnDisableSecondaryClick(object sender, EventArgs e) { }
    private void OnDisableTertiaryClick(object sender, EventArgs e) { }
    private void OnToggleSelectedClick(object sender, EventArgs e) { }
    private void OnSecondaryCellClick(object sender, DataGridViewCellEventArgs e) { }
    private void OnTertiaryCellClick(object sender, DataGridViewCellEventArgs e) { }
    private void OnMainCellClick(object sender, DataGridViewCellEventArgs e) { }
    private void OnMainCellValueChanged(object sender, DataGridViewCellEventArgs e) { }
    private void OnColumnsChanged(object sender, DataGridViewColumnEventArgs e) { }
    private void OnMainSortCompare(object sender, DataGridViewSortCompareEventArgs e) { }
    private void OnMainGridClick(object sender, EventArgs e) { }
    private void OnRestoreClick(object sender, EventArgs e) { }
    private void OnGridKeyPress2(object sender, KeyPressEventArgs e) { }
    private void OnCellEditClick(object sender, EventArgs e) { }
    private void OnImportFileOk(object sender, CancelEventArgs e) { }
    private void OnNewToolClick(object sender, EventArgs e) { }
    private void OnOpenToolClick(object sender, EventArgs e) { }
    private void OnSaveToolClick(object sender, EventArgs e) { }
    private void OnPrintToolClick(object sender, EventArgs e) { }
    private void OnExportToolClick(object sender, EventArgs e) { }
    private void OnRestoreToolClick(object sender, EventArgs e) { }
    private void OnPreviewToolClick(object sender, EventArgs e) { }
    private void OnExportButtonClick(object sender, EventArgs e) { }
    private void OnLeftPanelPaint(object sender, PaintEventArgs e) { }
    private void OnDeleteClick(object sender, EventArgs e) { }
    private void OnAddClick(object sender, EventArgs e) { }
    private void OnHeaderBoxClick(object sender, EventArgs e) { }
    private void OnCategorySelected(object sender, EventArgs e) { }
    private void OnPathSelected(object sender, EventArgs e) { }
    private void OnKeyTextValidated(object sender, EventArgs e) { }
    private void OnUserDeletingRow(object sender, DataGridViewRowCancelEventArgs e) { }
    private void OnPlaceholderClick(object sender, EventArgs e) { }
    private void OnChildGridKeyDown(object sender, KeyEventArgs e) { }
    private void OnSelectionIdle(object sender, EventArgs e) { }
    private void OnExtraMenuItemClick(object sender, EventArgs e) { }
}
