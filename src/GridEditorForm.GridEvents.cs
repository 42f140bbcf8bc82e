/*
 * Sets up a grid editing form and handles its grid events. LoadSettings resets the buttons, grids
 * and position fields, builds the grid context menu, and restores a saved rows-per-page choice
 * from the current user's registry. Keys typed or deleted in ChildGrid pass through the same
 * steps: keep the trimmed old value with SetCellValue, write the new text, call RefreshCell, then
 * move the current cell forward to a usable input cell. SaveBackup picks the next id from
 * ChildGrid's first column and runs two SQL statements with it. LastValue and IsBusy are shared
 * across the handlers: LastValue records the latest id or first-column value, and IsBusy
 * suppresses cancel and refresh work.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Media;

internal sealed partial class GridEditorForm : Form
{
    /// <summary>
    /// Resets the form to its starting state before any grid use; the registry step runs last, so a
    /// stored rows-per-page index overrides the default index 0 set earlier.
    /// </summary>
    private void LoadSettings()
    {
        if (!IsFiltered)
        {
            SelfInstanceHolder303.SetEnabled(AddButton, false);
        }
        else
        {
            SelfInstanceHolder303.SetEnabled(AddButton, true);
        }
        ResetLayout();
        // Index 0 is the default selection; it stays unless a stored value that fits the list is
        // found below.
        ComboIndexSetter.Set(RowsPerPageBox, 0);
        SelfInstanceHolder303.SetEnabled(RowsPerPageBox, false);
        SelfInstanceHolder303.SetEnabled(RemoveButton, false);
        SelfInstanceHolder303.SetEnabled(AddButton, false);
        InitializeMainGrid();
        InitializeChildGrid();
        ConfigureColumns();
        SetPrimaryHeaders();
        ResetSecondarySortModes();
        SetTertiaryHeaders();
        // -1 marks each tracked row, column and scroll position as unset, so a later handler does
        // not act on a stale selection.
        LastColumnIndex = -1;
        LastRowIndex = -1;
        SelectedRowIndex2 = -1;
        SelectedColumnIndex = -1;
        ScrollPosition = -1;
        ShowRowHeaders = false;
        AllowAdd = false;
        AllowDelete = false;
        CurrentCell.RowNumber = -1;
        // Each label comes from StringTable by numeric id, and the menu shows items in the order
        // they are added here.
        GridContextMenu.MenuItems.Add(StringTable.GetString(687894), new EventHandler(SetResultName));
        GridContextMenu.MenuItems.Add(StringTable.GetString(684966), new EventHandler(SetResultPath));
        GridContextMenu.MenuItems.Add(StringTable.GetString(684963), new EventHandler(SetResultDate));
        GridContextMenu.MenuItems.Add(StringTable.GetString(687169), new EventHandler(SetResultStatus));
        GridContextMenu.MenuItems.Add(StringTable.GetString(687150), new EventHandler(SetDetailValue));
        GridContextMenu.MenuItems.Add(StringTable.GetString(687243), new EventHandler(ImportSelected));
        GridContextMenu.MenuItems.Add(StringTable.GetString(687210), new EventHandler(LoadEntry));
        GridContextMenu.MenuItems.Add(StringTable.GetString(688055), new EventHandler(ExportSelected));
        GridContextMenu.MenuItems.Add(StringTable.GetString(688002), new EventHandler(ReplaceSelected));
        GridContextMenu.MenuItems.Add(StringTable.GetString(684981), new EventHandler(RemoveInvalid));
        GridContextMenu.MenuItems.Add(StringTable.GetString(684972), new EventHandler(ExportEntries));
        GridContextMenu.MenuItems.Add(StringTable.GetString(684957), new EventHandler(FilterByDate));
        GridContextMenu.MenuItems.Add(StringTable.GetString(684952), new EventHandler(SaveEntries));
        GridContextMenu.MenuItems.Add(StringTable.GetString(687122), new EventHandler(SetResultSize));
        // Added without a handler, so choosing it runs no code in this form; the same id is added
        // again at 61 after the optional entry.
        GridContextMenu.MenuItems.Add(StringTable.GetString(684989));
        // The backup deletion entry and its following item appear only when HasPendingEdit is true
        // while the menu is being built.
        if (HasPendingEdit)
        {
            GridContextMenu.MenuItems.Add(StringTable.GetString(684941), new EventHandler(DeleteSelectedBackups));
            GridContextMenu.MenuItems.Add(StringTable.GetString(684989));
        }
        // Add returns the new MenuItem, so the second Add places the handled entry in a submenu
        // under it instead of at the top level.
        GridContextMenu.MenuItems.Add(StringTable.GetString(684874)).MenuItems.Add(StringTable.GetString(684853), new EventHandler(OnExtraMenuItemClick));
        GridPanel.ContextMenu = GridContextMenu;
        Microsoft.Win32.RegistryKey settingsKey;
        // Stays empty when the key or value is missing, and in that case the combo box keeps index
        // 0.
        string storedValue = "";
        Microsoft.Win32.RegistryKey userRoot = Microsoft.Win32.Registry.CurrentUser;
        settingsKey = SelfInstanceHolder008.OpenSubKey(userRoot, StringTable.GetString(684840));
        if ((settingsKey != null))
        {
            if ((SelfInstanceHolder009.GetValue(settingsKey, StringTable.GetString(684795)) != null))
            {
                storedValue = "";
                storedValue = ObjectToString.Convert(SelfInstanceHolder009.GetValue(settingsKey, StringTable.GetString(684795)));
                // The stored number is applied only when it is below the item count, which keeps
                // the index inside the list; with 3 items, a stored "5" leaves index 0.
                if ((SelfInstanceHolder426.Count(SelfInstanceHolder421.GetItems(RowsPerPageBox)) > SelfInstanceHolder083.ToInt(storedValue)))
                {
                    ComboIndexSetter.Set(RowsPerPageBox, SelfInstanceHolder083.ToInt(storedValue));
                }
            }
            // The subkey is closed only after it has been opened successfully; the root handle is
            // closed in every case.
            SelfInstanceHolder007.Close(settingsKey);
        }
        SelfInstanceHolder007.Close(userRoot);
    }

    /// <summary>
    /// Warns when IsRowValid fails but does not cancel the event, so the row still leaves edit
    /// mode; refreshAction is always invoked with an empty string at the end.
    /// </summary>
    private void OnRowValidating(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
    {
        int rowIndex = CellTypeResolver.Resolve(EventArgsReader.Read(e));
        DataGridViewTextBoxCell savedCell = (DataGridViewTextBoxCell)CurrentRowGetter.Get(MainGrid);
        if ((IsRowValid(rowIndex) != true))
        {
            MessageDisplay.Show(StringTable.GetString(684300), StringTable.GetString(684253), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        // With EnterMovesDown off, the grid returns to the saved cell, enters edit mode and
        // receives the keys sent by KeySender.
        if (!MainGrid.EnterMovesDown)
        {
            CellValueSetter.Set(MainGrid, savedCell);
            GridEditStarter.Start(MainGrid, true);
            KeySender.Send(StringTable.GetString(684247));
        }

        refreshAction.Invoke("");
    }

    private void OnRowSaved(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
    {
        SaveBackup();
    }

    /// <summary>
    /// Finds the largest integer in ChildGrid's first column and adds one; for values 3, 7 and 5
    /// the result is 8, and an empty grid gives 1.
    /// </summary>
    private int SaveBackup()
    {
        int nextId = default, rowIndex = default;
        string sql = "";
        nextId = 0;
        rowIndex = 0;
        for (; rowIndex < ColumnEnd.Count(GridRows.Get(ChildGrid)); rowIndex = (rowIndex + 1))
        {
            if ((IntParser.Parse(CellValueReader.Read(GridCellAccessor.Get(ChildGrid, 0, rowIndex))) > nextId))
            {
                nextId = IntParser.Parse(CellValueReader.Read(GridCellAccessor.Get(ChildGrid, 0, rowIndex)));
            }

        }

        nextId = (nextId + 1);
        // Builds the first statement by joining fixed text, BaseText and the new id; a false
        // result from OpenConnection shows a warning and writes nothing to the grid.
        sql = StringJoiner2.Join(new string[] { StringTable.GetString(684239), BaseText, StringTable.GetString(684176), IntToString.Convert(ref nextId), StringTable.GetString(684151) });
        if (DataSource.OpenConnection(sql) != true)
        {
            MessageDisplay.Show(StringTable.GetString(684149), StringTable.GetString(684108), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        else
        {
            // The id goes into the second-to-last row of column 0, and LastValue receives the same
            // text.
            CellWriter.Write(GridCellAccessor.Get(ChildGrid, 0, (ColumnEnd.Count(GridRows.Get(ChildGrid)) - 2))
                        , IntToString.Convert(ref nextId));
            LastValue = IntToString.Convert(ref nextId);
        }

        // The second statement runs whatever the first one returned, and nextId is returned even
        // when both statements fail.
        sql = StringJoiner2.Join(new string[] { StringTable.GetString(684102), BaseText, StringTable.GetString(684176), IntToString.Convert(ref nextId), StringTable.GetString(684151) });
        if (DataSource.OpenConnection(sql) != true)
        {
            MessageDisplay.Show(StringTable.GetString(684149), StringTable.GetString(684108), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        return nextId;
    }

    private void OnCellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
    {
    }

    private void OnCellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
    {
    }

    /// <summary>
    /// Only cancels on column 0 update LastValue, and only when the cell holds a value; nothing
    /// happens while IsBusy is set.
    /// </summary>
    private void OnCellCancelled(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
    {
        if (IsBusy)
        {
            return;
        }

        if (SelfInstanceHolder581.GetColumnIndex(e) == 0)
        {
            if (CellValueReader.Read(GridCellAccessor.Get(ChildGrid, 0, CancelArgsReader.GetRowIndex(e))) != null)
            {
                LastValue = ObjectToString.Convert(CellValueReader.Read(GridCellAccessor.Get(ChildGrid, 0, CancelArgsReader.GetRowIndex(e))));
            }
        }
    }

    /// <summary>
    /// Styling applies only to column ColumnOffset + 4, and because the addition is checked it
    /// throws OverflowException if it overflows; the styling runs even when IsBusy is set, while
    /// the final refresh does not.
    /// </summary>
    private void OnCellFormatting(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
    {
        Font rowFont = default;
        if ((CellArgsReader.Read(e) == checked(Options.ColumnIndexes.ColumnOffset + 4)))
        {
            System.Windows.Forms.DataGridViewCellStyle style = CellStyleFactory.Create();
            rowFont = CellFontGetter.Get(RowStyleReader.Get(CellIndexGetter.Get(GridRows.Get(ChildGrid), CellColumnIndexer.Get(e))));
            // A marker in the current cell's text gives the row italic, underline and strikeout;
            // without the marker the row reverts to regular. FontFlagReader is checked first, so a
            // row already in the target state keeps its style.
            if ((StringIndexOf.Find(InputValidator.Validate(ObjectToString.Convert(CellValueReader.Read(CurrentRowGetter.Get(ChildGrid)))), StringTable.GetString(685975)) > -1))
            {
                if ((FontFlagReader.IsSet(rowFont) != true))
                {
                    CellFontAssigner.Assign(style, FontFactory.Create(GridFontReader.Get(ChildGrid), FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout));
                    RowStyleAssigner.Assign(CellIndexGetter.Get(GridRows.Get(ChildGrid), CellColumnIndexer.Get(e)), style);
                }
            }
            else
            {
                if (FontFlagReader.IsSet(rowFont))
                {
                    CellFontAssigner.Assign(style, FontFactory.Create(GridFontReader.Get(ChildGrid), FontStyle.Regular));
                    RowStyleAssigner.Assign(CellIndexGetter.Get(GridRows.Get(ChildGrid), CellColumnIndexer.Get(e)), style);
                }
            }

            // The second-to-last row is highlighted when its column ColumnOffset + 4 contains the
            // second marker.
            if ((StringIndexOf.Find(InputValidator.Validate(ObjectToString.Convert(CellValueReader.Read(GridCellAccessor.Get(ChildGrid, checked(Options.ColumnIndexes.ColumnOffset + 4), (GridCounter.Count(ChildGrid) - 2))))), StringTable.GetString(685955)) > -1))
            {
                CellStyleAssigner.Assign(ColumnAlignGetter.Get(CellIndexGetter.Get(GridRows.Get(ChildGrid), (GridCounter.Count(ChildGrid) - 2))), HighlightColor.Get());
            }
            else
            {
                // A row that lost the marker is reset only if it still has the highlight color,
                // and it takes the color of SecondaryGrid's row 1.
                if (ColorComparer.AreEqual(CellStyleColorReader.Read(ColumnAlignGetter.Get(CellIndexGetter.Get(GridRows.Get(ChildGrid), (GridCounter.Count(ChildGrid) - 2))))
                            , HighlightColor.Get()))
                {
                    CellStyleAssigner.Assign(ColumnAlignGetter.Get(CellIndexGetter.Get(GridRows.Get(ChildGrid), (GridCounter.Count(ChildGrid) - 2))), CellStyleColorReader.Read(ColumnAlignGetter.Get(CellIndexGetter.Get(GridRows.Get(SecondaryGrid), 1))));
                }

            }

        }

        if (IsBusy)
        {
            return;
        }

        RefreshCell(CellColumnIndexer.Get(e), CellArgsReader.Read(e), "", true);
    }

    /// <summary>
    /// Shows how many MainGrid rows are selected, leaving out the last row; with 4 selected
    /// including the last row, the label shows 3.
    /// </summary>
    private void OnGridMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        int selectedCount = CollectionCounter2.Count(GridSelection.Get(MainGrid));
        if (RowSelectionReader.IsSelected(CellIndexGetter.Get(GridRows.Get(MainGrid), (GridCounter.Count(MainGrid) - 1))))
        {
            selectedCount = (selectedCount - 1);
        }

        SelfInstanceHolder302.SetText(StatusLabel, StringAppender.Append(StringTable.GetString(685827), IntToString.Convert(ref selectedCount)));
    }

    /// <summary>
    /// Delete clears the current ChildGrid cell only when its column is above 0 and its row is
    /// above the last row.
    /// </summary>
    private void OnGridKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        string clearedValue = default, previousValue = default;
        if ((e.KeyValue == (int)Keys.Delete))
        {
            if ((CellColumnIndexGetter.Get(CurrentRowGetter.Get(ChildGrid)) > 0))
            {
                if ((CellColumnReader.Read(CurrentRowGetter.Get(ChildGrid)) < (GridCounter.Count(ChildGrid) - 1)))
                {
                    clearedValue = "";
                    previousValue = "";
                    if ((CellValueReader.Read(CurrentRowGetter.Get(ChildGrid)) != null))
                    {
                        previousValue = StringTrimmer.Trim(ObjectToString.Convert(CellValueReader.Read(CurrentRowGetter.Get(ChildGrid))));
                    }

                    // The trimmed old value is passed to SetCellValue before the cell is emptied,
                    // so the previous content is available to that method.
                    ChildGrid.SetCellValue(CellColumnIndexGetter.Get(CurrentRowGetter.Get(ChildGrid)), CellColumnReader.Read(CurrentRowGetter.Get(ChildGrid)), previousValue);
                    CellWriter.Write(GridCellAccessor.Get(ChildGrid, CellColumnIndexGetter.Get(CurrentRowGetter.Get(ChildGrid)), CellColumnReader.Read(CurrentRowGetter.Get(ChildGrid))), clearedValue);
                    RefreshCell(CellColumnReader.Read(CurrentRowGetter.Get(ChildGrid)), CellColumnIndexGetter.Get(CurrentRowGetter.Get(ChildGrid)), "", true);
                    // Focus moves to the next usable cell at most two columns to the right; the
                    // return skips the +2 check once +1 is used, and if neither is usable the
                    // current cell stays.
                    if (CellAvailability.IsUsable(GridCellAccessor.Get(ChildGrid, (CellColumnIndexGetter.Get(CurrentRowGetter.Get(ChildGrid)) + 1), CellColumnReader.Read(CurrentRowGetter.Get(ChildGrid)))))
                    {
                        CellValueSetter.Set(ChildGrid, GridCellAccessor.Get(ChildGrid, (CellColumnIndexGetter.Get(CurrentRowGetter.Get(ChildGrid)) + 1), CellColumnReader.Read(CurrentRowGetter.Get(ChildGrid))));
                        return;
                    }

                    if (CellAvailability.IsUsable(GridCellAccessor.Get(ChildGrid, (CellColumnIndexGetter.Get(CurrentRowGetter.Get(ChildGrid)) + 2), CellColumnReader.Read(CurrentRowGetter.Get(ChildGrid)))))
                    {
                        CellValueSetter.Set(ChildGrid, GridCellAccessor.Get(ChildGrid, (CellColumnIndexGetter.Get(CurrentRowGetter.Get(ChildGrid)) + 2), CellColumnReader.Read(CurrentRowGetter.Get(ChildGrid))));
                    }
                }
            }

        }
    }

    /// <summary>
    /// Handles typing in ChildGrid input columns; Ctrl+C, Ctrl+V and Ctrl+X arrive as control
    /// characters 3, 22 and 24 and are ignored so copy and paste still work.
    /// </summary>
    private void OnGridKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        string typedValue = "", previousValue = "";
        if (e.KeyChar == '\u0003' || e.KeyChar == '\u0016' || e.KeyChar == '\u0018') { return; }
        // Only columns above FirstInputColumn and up to LastInputColumn take input here; Enter is
        // also ignored.
        if ((CellColumnIndexGetter.Get(CurrentRowGetter.Get(ChildGrid)) > Options.ColumnIndexes.FirstInputColumn))
        {
            if ((CellColumnIndexGetter.Get(CurrentRowGetter.Get(ChildGrid)) > Options.ColumnIndexes.LastInputColumn))
            {
                return;
            }

            if ((e.KeyChar == '\r'))
            {
                return;
            }

            typedValue = "";
            previousValue = "";
            if ((CellValueReader.Read(CurrentRowGetter.Get(ChildGrid)) != null))
            {
                previousValue = StringTrimmer.Trim(ObjectToString.Convert(CellValueReader.Read(CurrentRowGetter.Get(ChildGrid))));
            }

            // A character KeyCharFilter rejects leaves typedValue empty, so the cell is still
            // cleared at 294 but focus does not move.
            if (KeyCharFilter.IsAccepted(e.KeyChar))
            {
                char key = e.KeyChar;
                typedValue = CharToString.Convert(ref key);
            }

            ChildGrid.SetCellValue(CellColumnIndexGetter.Get(CurrentRowGetter.Get(ChildGrid)), CellColumnReader.Read(CurrentRowGetter.Get(ChildGrid)), previousValue);
            CellWriter.Write(GridCellAccessor.Get(ChildGrid, CellColumnIndexGetter.Get(CurrentRowGetter.Get(ChildGrid)), CellColumnReader.Read(CurrentRowGetter.Get(ChildGrid))), typedValue);
            RefreshCell(CellColumnReader.Read(CurrentRowGetter.Get(ChildGrid)), CellColumnIndexGetter.Get(CurrentRowGetter.Get(ChildGrid)), "", true);

            int offset;
            bool found;
            // Scans right for the next usable cell; from column 5, with 6 unusable and 7 usable,
            // offset ends at 2. Once column + offset passes LastInputColumn the scan stops and
            // focus stays on the current cell.
            if (KeyCharFilter.IsAccepted(e.KeyChar))
            {
                offset = 1;
                found = true;
                while (!CellAvailability.IsUsable(GridCellAccessor.Get(ChildGrid, (CellColumnIndexGetter.Get(CurrentRowGetter.Get(ChildGrid)) + offset), CellColumnReader.Read(CurrentRowGetter.Get(ChildGrid)))))
                {
                    offset = (offset + 1);
                    if (((CellColumnIndexGetter.Get(CurrentRowGetter.Get(ChildGrid)) + offset) > Options.ColumnIndexes.LastInputColumn))
                    {
                        found = false;
                        break;
                    }
                }

                if (found)
                {
                    CellValueSetter.Set(ChildGrid, GridCellAccessor.Get(ChildGrid, (CellColumnIndexGetter.Get(CurrentRowGetter.Get(ChildGrid)) + offset), CellColumnReader.Read(CurrentRowGetter.Get(ChildGrid))));
                }

            }

        }
    }

}
