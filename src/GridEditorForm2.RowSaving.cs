/*
 * Keeps editable grids and a data store in step by building query text from StringTable fragments
 * and running it through Store.OpenConnection. SaveRow either updates the EditGrid row whose
 * column 0 holds the given id or inserts a new store row, then sends a follow-up update chosen by
 * the changed column and may derive values into DetailsGrid. The editGrid handlers push single
 * cell edits, row creation and deletions to the store, and fill the column 1 combo from
 * DetailsGrid. OnImportClick loads a file into Store, then reads record and detail maps into
 * dataGrid and entries while driving a progress bar. OnPathTextChanged, OnEditCellValueChanged and
 * OnComboCellClick return at once while isLoading2 is set.
 */
using System;
using System.Collections;
using System.Windows.Forms;

internal sealed partial class GridEditorForm2 : Form
{
    /// <summary>
    /// Returns the new id after a successful insert, and -1 after an update of an existing record
    /// or a failed insert.
    /// </summary>
    private int SaveRow(int recordId, string value, int column, string key, string text, int detailRow, int changedColumn)
    {
        string total = "", name = "", path = "";
        int row = -1, result = -1;
        string query = "";
        // A positive recordId means an existing record; zero or a negative value creates a new
        // one.
        if (recordId > 0)
        {
            for (int i = 0; i < EditGrid.Rows.Count; i = checked(i + 1))
            {
                // Ids are compared as text, so a cell holding "7" matches 7 but "07" does not.
                if (EditGrid[0, i].Value != null && Convert.ToString(EditGrid[0, i].Value) == recordId.ToString())
                {
                    EditGrid[column, i].Value = value;
                    row = i;
                    break;
                }
            }
        }
        else
        {
            EditGrid.Rows.Add();
            // Count - 2 takes the row just added, ahead of the trailing new-row entry; with 3 data
            // rows plus that entry, Add gives Count 5 and row 3.
            row = checked(EditGrid.Rows.Count - 2);
            // total, name and path are read only when inserting; for existing records they stay
            // "", so the derived-value steps further down never run for them.
            if (DetailsGrid[exportRowTotalColumn.Index, detailRow].Value != null)
                total = Convert.ToString(DetailsGrid[exportRowTotalColumn.Index, detailRow].Value);
            if (DetailsGrid[NameColumn.Index, detailRow].Value != null)
                name = Convert.ToString(DetailsGrid[NameColumn.Index, detailRow].Value);
            if (DetailsGrid[PathColumn.Index, detailRow].Value != null)
                path = Convert.ToString(DetailsGrid[PathColumn.Index, detailRow].Value);
            query = string.Concat(new string[]
            {
                StringTable.GetString(827930), row.ToString(),
                StringTable.GetString(827850), EscapeSql(key),
                StringTable.GetString(827847), EscapeSql(text),
                StringTable.GetString(827843)
            });
            if (!Store.OpenConnection(query))
            {
                MessageBox.Show(StringTable.GetString(827840), StringTable.GetString(827787), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // On a failed insert the added grid row is removed again, so no grid row is left
                // without a stored id.
                EditGrid.Rows.RemoveAt(row);
                return result;
            }
            // The id of the new row is read from Store.LastIndex right after the insert. It is
            // written only when the insert succeeded.
            EditGrid[0, row].Value = Store.LastIndex.ToString();
            EditGrid[1, row].Value = text;
            EditGrid[column, row].Value = value;
            CellValueSetter2.ujo(EditGrid.Rows[row], key);
            // recordId is re-read from the cell just written so the follow-up updates below target
            // the new record.
            recordId = NumberParser2.ParseInt(Convert.ToString(EditGrid[0, row].Value));
            result = recordId;
        }
        // Cleared so that only a matching changed column leads to an update.
        query = "";
        // Type and Mode edits share one update fragment, Name and Path another; any other column
        // sends nothing here.
        if (changedColumn == TypeColumn.Index || changedColumn == ModeColumn.Index)
            query = FormatJoiner.phc(StringTable.GetString(827781), EscapeSql(value), StringTable.GetString(827732), recordId.ToString().Trim());
        if (changedColumn == NameColumn.Index || changedColumn == PathColumn.Index)
            query = FormatJoiner.phc(StringTable.GetString(827711), EscapeSql(value), StringTable.GetString(827732), recordId.ToString().Trim());
        if (query != "")
            Store.OpenConnection(query);
        if (changedColumn == TypeColumn.Index)
        {
            // Built before the check but sent only when a total exists and the name is empty; the
            // total is then copied to the store, DetailsGrid's name cell and the comment column.
            query = FormatJoiner.phc(StringTable.GetString(827711), EscapeSql(total), StringTable.GetString(827732), recordId.ToString().Trim());
            if (total != "" && name == "")
            {
                Store.OpenConnection(query);
                DetailsGrid[NameColumn.Index, detailRow].Value = total;
                EditGrid[exportCommentColumn.Index, row].Value = total;
            }
        }
        // When Mode changes and no path exists, path becomes total minus name, e.g. total 10 and
        // name 4 give 6, formatted with a StringTable pattern.
        if (changedColumn == ModeColumn.Index && path == "" && name != "" && total != "")
        {
            float difference = NumberParser2.ParseFloat(total) - NumberParser2.ParseFloat(name);
            path = difference.ToString(StringTable.GetString(827665));
            query = FormatJoiner.phc(StringTable.GetString(827711), EscapeSql(path), StringTable.GetString(827732), recordId.ToString().Trim());
            Store.OpenConnection(query);
            DetailsGrid[PathColumn.Index, detailRow].Value = path;
            EditGrid[exportCommentColumn.Index, row].Value = path;
        }
        return result;
    }

    private void OnPathTextChanged(object sender, EventArgs e)
    {
        if (isLoading2)
            return;
        string text = memoBox.Text;
        // Validates the memo text on every change, passing true as the third argument.
        ValidateEntry(text, StringTable.GetString(827662), true);
    }

    private void OnEditCellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        int id = 0;
        if (isLoading2)
            return;
        string query = "";
        string text = "";
        // A null cell is set to "" before the checks below.
        if (editGrid[e.ColumnIndex, e.RowIndex].Value == null)
            editGrid[e.ColumnIndex, e.RowIndex].Value = "";
        // The new-row entry has no stored record, so nothing is sent for it.
        if (editGrid.Rows[e.RowIndex].IsNewRow)
            return;
        // Column 5 is numeric: the text is reparsed and rewritten through float.ToString, so
        // "3.50" becomes "3.5"; a value that parses to 0 is stored as empty.
        if (e.ColumnIndex == 5)
        {
            float amount = NumberParser2.ParseFloat(Convert.ToString(editGrid[e.ColumnIndex, e.RowIndex].Value).Trim());
            if (amount != 0f)
                editGrid[e.ColumnIndex, e.RowIndex].Value = amount.ToString();
            else
                editGrid[e.ColumnIndex, e.RowIndex].Value = "";
        }
        text = Convert.ToString(editGrid[e.ColumnIndex, e.RowIndex].Value).Trim();
        // The placeholder step runs only for non-empty column 5 values.
        if (text != "" && e.ColumnIndex == 5)
            ApplyPlaceholder.epi(Options, ref text, StringTable.GetString(827639), 2);
        // Every occurrence of one StringTable fragment is swapped for another before the text is
        // written back and stored.
        text = text.Replace(StringTable.GetString(827629), StringTable.GetString(827627));
        editGrid[e.ColumnIndex, e.RowIndex].Value = text;
        // Column 1 holds a name from DetailsGrid column 1; the matching id from DetailsGrid column
        // 0 is stored first, and it stays 0 when no name matches.
        if (e.ColumnIndex == 1)
        {
            for (int i = 0; i < DetailsGrid.Rows.Count; i = checked(i + 1))
            {
                if (DetailsGrid[1, i].Value != null && Convert.ToString(DetailsGrid[1, i].Value).Trim() == text)
                {
                    id = NumberParser2.ParseInt(Convert.ToString(DetailsGrid[0, i].Value).Trim());
                    break;
                }
            }
            query = FormatJoiner.phc(StringTable.GetString(827624), id.ToString(), StringTable.GetString(827575), EscapeSql(Convert.ToString(editGrid[0, e.RowIndex].Value).Trim()));
            Store.OpenConnection(query);
            CellValueSetter2.ujo(editGrid.Rows[e.RowIndex], id.ToString());
            query = FormatJoiner.phc(StringTable.GetString(827554), EscapeSql(text), StringTable.GetString(827575), EscapeSql(Convert.ToString(editGrid[0, e.RowIndex].Value).Trim()));
        }
        else if (e.ColumnIndex == 2)
            query = FormatJoiner.phc(StringTable.GetString(827495), EscapeSql(text), StringTable.GetString(827575), EscapeSql(Convert.ToString(editGrid[0, e.RowIndex].Value).Trim()));
        else if (e.ColumnIndex == 3)
            query = FormatJoiner.phc(StringTable.GetString(827434), EscapeSql(text), StringTable.GetString(827575), EscapeSql(Convert.ToString(editGrid[0, e.RowIndex].Value).Trim()));
        else if (e.ColumnIndex == 4)
            query = FormatJoiner.phc(StringTable.GetString(829420), EscapeSql(text), StringTable.GetString(827575), EscapeSql(Convert.ToString(editGrid[0, e.RowIndex].Value).Trim()));
        else if (e.ColumnIndex == 5)
            query = FormatJoiner.phc(StringTable.GetString(829360), EscapeSql(text), StringTable.GetString(827575), EscapeSql(Convert.ToString(editGrid[0, e.RowIndex].Value).Trim()));
        // A failed update only warns; the grid keeps the edited value.
        if (!Store.OpenConnection(query))
        {
            MessageBox.Show(StringTable.GetString(829285), StringTable.GetString(829235), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    /// <summary>
    /// Inserts a store row and writes its new id into column 0 of the row before e.Row, e.g.
    /// e.Row.Index 4 writes to row 3.
    /// </summary>
    private void OnEditRowEntered(object sender, DataGridViewRowEventArgs e)
    {
        int row = checked(e.Row.Index - 1);
        string query = string.Concat(StringTable.GetString(829229), row.ToString(), StringTable.GetString(829177));
        if (!Store.OpenConnection(query))
        {
            MessageBox.Show(StringTable.GetString(829175), StringTable.GetString(829125), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }
        editGrid[0, row].Value = Store.LastIndex.ToString();
    }

    /// <summary>
    /// Combo items are added on click from DetailsGrid column 1; the Contains check stops
    /// duplicates, and items are never removed here.
    /// </summary>
    private void OnComboCellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (isLoading2)
            return;
        if (e.ColumnIndex == 1)
        {
            DataGridViewComboBoxColumn combo = (DataGridViewComboBoxColumn)editGrid.Columns[1];
            int i = 0;
            while (i < DetailsGrid.Rows.Count)
            {
                if (DetailsGrid[1, i].Value != null)
                {
                    string item = Convert.ToString(DetailsGrid[1, i].Value).Trim();
                    if (!combo.Items.Contains(item))
                    {
                        combo.Items.Add(item);
                    }
                }
                i = checked(i + 1);
            }
        }
    }

    private void OnRowDeleting(object sender, DataGridViewRowCancelEventArgs e)
    {
        if (e.Row.IsNewRow)
            return;
        // No is the default button; answering No cancels the deletion and the row stays.
        if (MessageBox.Show(StringTable.GetString(829119), StringTable.GetString(829105), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
        {
            e.Cancel = true;
            return;
        }
        string query = Convert.ToString(editGrid[0, e.Row.Index].Value).Trim();
        // Only a numeric id in column 0 leads to a delete query; a failed query warns, but the
        // grid row is still removed since e.Cancel stays false.
        if (NumberParser2.IsNumericText(query))
        {
            query = string.Concat(StringTable.GetString(829093), query);
            if (!Store.OpenConnection(query))
            {
                MessageBox.Show(StringTable.GetString(829043), StringTable.GetString(828997), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }

    private void OnImportClick(object sender, EventArgs e)
    {
        ArrayList records = null, details = null;
        int id = 0;
        GridRow entry = null;
        string filter = null, key = null, amountText = null;
        float amount = 0f;
        openFileDialog.Filter = StringTable.GetFilter(828991);
        if (openFileDialog.ShowDialog() != DialogResult.OK)
            return;
        string fileName = openFileDialog.FileName;
        records = new ArrayList();
        details = new ArrayList();
        // dataGrid is cleared before loading, while entries is only appended to here.
        dataGrid.Rows.Clear();
        progressLabel.Text = StringTable.GetString(828931);
        progressPanel.Visible = true;
        ActionRunnerE.stg(progressPanel);
        ActionRunnerC.qhl(progressBar, 0);
        ActionRunnerA.qhn(progressBar, 0);
        ActionRunnerD.qhp(progressBar, 1);
        // ReaderInitializer writes the file's data into Store through ResultWriter, which
        // FillRecordMaps then reads back; if that read fails the method returns without the steps
        // below.
        new ReaderInitializer { ResultWriter = Store }.ExportRecords(fileName);
        if (!Store.FillRecordMaps(ref records, StringTable.GetString(828964), StringTable.GetString(828941), "", false))
            return;
        ProgressHelper.qdv(progressBar, records.Count);
        UiPump.qeb();
        // One grid row per record plus one more.
        dataGrid.RowCount = checked(records.Count + 1);
        for (int i = 0; i < records.Count; i = checked(i + 1))
        {
            Hashtable record = (Hashtable)records[i];
            id = NumberParser2.ParseInt(Convert.ToString(record[StringTable.GetString(828941)]));
            // Each record gets a new GridRow at the end of entries, which is then filled as entry.
            entries.Add(new GridRow());
            entry = entries[checked(entries.Count - 1)];
            entry.oeg = id;
            ProgressReset.qdz(progressBar);
            UiPump.qeb();
            CellValueSetter2.ujo(dataGrid.Rows[i], Convert.ToString(record[StringTable.GetString(828941)]));
            // Eight record fields are copied into entry.oeh under StringTable keys.
            ColumnDictionaryAdder.qgn(entry.oeh, StringTable.GetString(828747), Convert.ToString(record[StringTable.GetString(828694)]));
            ColumnDictionaryAdder.qgn(entry.oeh, StringTable.GetString(828501), Convert.ToString(record[StringTable.GetString(828451)]));
            ColumnDictionaryAdder.qgn(entry.oeh, StringTable.GetString(828560), Convert.ToString(record[StringTable.GetString(828510)]));
            ColumnDictionaryAdder.qgn(entry.oeh, StringTable.GetString(828857), Convert.ToString(record[StringTable.GetString(828809)]));
            ColumnDictionaryAdder.qgn(entry.oeh, StringTable.GetString(828918), Convert.ToString(record[StringTable.GetString(828867)]));
            ColumnDictionaryAdder.qgn(entry.oeh, StringTable.GetString(828442), Convert.ToString(record[StringTable.GetString(834534)]));
            ColumnDictionaryAdder.qgn(entry.oeh, StringTable.GetString(828802), Convert.ToString(record[StringTable.GetString(828754)]));
            ColumnDictionaryAdder.qgn(entry.oeh, StringTable.GetString(828615), Convert.ToString(record[StringTable.GetString(828567)]));
            // Detail rows are fetched per record by its escaped id; if the fetch fails the record
            // keeps its header fields and the loop moves on.
            filter = string.Concat(StringTable.GetString(828651), EscapeSql(Convert.ToString(record[StringTable.GetString(828941)])));
            if (!Store.FillRecordMaps(ref details, StringTable.GetString(828682), StringTable.GetString(828941), filter, false))
                continue;
            for (int j = 0; j < details.Count; j = checked(j + 1))
            {
                Hashtable detail = (Hashtable)details[j];
                key = string.Concat(StringTable.GetString(834523), Convert.ToString(detail[StringTable.GetString(834470)]));
                amountText = Convert.ToString(detail[StringTable.GetString(834455)]);
                amount = NumberParser2.ParseFloat(amountText);
                // Amounts are reparsed and reformatted; a result equal to one StringTable string
                // is stored as empty.
                amountText = amount.ToString();
                if (amountText == StringTable.GetString(834444))
                    amountText = "";
                // The first detail for a key wins; later ones with the same key are skipped.
                if (!DictionaryChecker.qgv(entry.oei, key))
                {
                    ColumnDictionaryAdder.qgn(entry.oei, key, amountText);
                }
            }
        }
        SelfInstanceHolder175.rae(dataGrid);
        progressPanel.Visible = false;
        ActionRunnerB.ulk(progressPanel);
        // The row cache in Options is cleared once the import has finished.
        CacheClearer.qgf(Options.RowCache);
        MessageBox.Show(StringTable.GetString(834442), StringTable.GetString(834425), MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Doubles single quotes so values can sit inside quoted query text, e.g. it's becomes it''s;
    /// null gives "".
    /// </summary>
    private static string EscapeSql(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }
}
