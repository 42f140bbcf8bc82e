using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The two editors MainForm hosts: the settings editor (GridEditorForm2), hosted and loaded as the
/// main window hosts it, and the record viewer (GridEditorForm), hosted likewise.
/// </summary>
public class EditorTests
{
    private static Form Host(Form editor)
    {
        Form window = new Form();
        editor.TopLevel = false;
        window.Controls.Add(editor);
        window.Show();
        editor.Show();
        return window;
    }

    // The option page ShowCellPanel shows for each category row.
    private static readonly string[] Pages = { "FilterPanel", "ToolbarPanel", "HeaderPanel", "RetentionPanel", "FooterPanel", "ScheduleOptionsPanel", "ContentPanel", "SidebarPanel", "OptionsPanel", "ActionsPanel", "PreviewPanel", "SummaryPanel", "StatusPanel", "ScopePanel", "NotesPanel", "LogPanel", "DetailsPanel", "FilterOptionsPanel" };

    private static string[] ShownPages(Form editor) =>
        editor.Controls.OfType<Panel>().Where(p => p.Visible && p.Name.EndsWith("Panel") && p.Name != "encodingPanel").Select(p => p.Name).ToArray();

    private static GridEditorForm2 SettingsEditor() => new GridEditorForm2 { Options = new ReportModel(), Store = new RecordLoader() };

    private static void Click(Control page, string button) => WindowTests.Controls(page).OfType<Button>().Single(b => b.Name == button).PerformClick();

    [Fact]
    public void TheSettingsEditorLoadsItsCategoriesAndShowsTheFirstOptionPage()
    {
        using (Dialogs dialogs = new Dialogs())
        using (GridEditorForm2 editor = new GridEditorForm2 { Options = new ReportModel(), Store = new RecordLoader() })
        using (Form window = Host(editor))
        {
            DataGridView categories = Running.Get<DataGridView>(editor, "MainGrid");
            Panel[] pages = editor.Controls.OfType<Panel>().Where(p => p.Name.EndsWith("Panel") && p.Name != "encodingPanel").ToArray();

            Assert.Equal(18, categories.Rows.Count);
            Assert.Equal(new[] { "FilterPanel" }, pages.Where(p => p.Visible).Select(p => p.Name));
            // No database is open: the settings reads report their failure the loader's way.
            Assert.NotEmpty(dialogs.Captions);
            // The last category is kept for one right or user name, which this user lacks.
            Assert.False(categories.Rows[17].Visible);
        }
    }

    [Fact]
    public void EachCategoryTheUserSeesShowsItsOwnOptionPageAlone()
    {
        using (Dialogs dialogs = new Dialogs())
        using (GridEditorForm2 editor = new GridEditorForm2 { Options = new ReportModel { SourceName = StringTable.GetString(655339) }, Store = new RecordLoader() })
        using (Form window = Host(editor))
        {
            DataGridView categories = Running.Get<DataGridView>(editor, "MainGrid");
            // Rows 9, 10 and 12 are hidden for everyone; the last shows for this user name.
            int[] listed = Enumerable.Range(0, 18).Where(row => categories.Rows[row].Visible).ToArray();
            Assert.Equal(Enumerable.Range(0, 18).Except(new[] { 9, 10, 12 }), listed);

            // From the last up, so each pick moves the selection.
            foreach (int row in listed.Reverse())
            {
                categories.CurrentCell = categories[0, row];
                Assert.Equal(new[] { Pages[row] }, ShownPages(editor));
            }
        }
    }

    [Fact]
    public void TheLookupGridWritesEachAddedChangedAndDeletedRowAndReportsTheFailedStatement()
    {
        using (Dialogs dialogs = new Dialogs())
        using (GridEditorForm2 editor = SettingsEditor())
        using (Form window = Host(editor))
        {
            DataGridView grid = Running.Get<DataGridView>(editor, "FileGrid2");
            string loader = StringTable.GetString(297673);
            grid.Rows.Add("", "", "");
            dialogs.Captions.Clear();

            // A row typed into the new-row line: its insert fails, and the id cell is left as it
            // was.
            Running.Call(editor, "GridRowValidated", grid, new DataGridViewRowEventArgs(grid.Rows[1]));
            Assert.Equal(new[] { loader, StringTable.GetString(835009) }, dialogs.Captions);
            Assert.Equal("", grid[0, 0].Value);

            // An edited name is trimmed and loses the two marker texts before its update.
            dialogs.Captions.Clear();
            grid[1, 0].Value = " north" + StringTable.GetString(834860) + StringTable.GetString(834858) + " ";
            Running.Call(editor, "GridCellEndEdit", grid, new DataGridViewCellEventArgs(1, 0));
            Assert.Equal("north", grid[1, 0].Value);
            Assert.Equal(new[] { loader, StringTable.GetString(834636) }, dialogs.Captions);

            // Deleting asks first; a row with a numeric id is deleted by its id.
            dialogs.Captions.Clear();
            grid[0, 0].Value = "7";
            DataGridViewRowCancelEventArgs delete = new DataGridViewRowCancelEventArgs(grid.Rows[0]);
            Running.Call(editor, "GridRowDeleting", grid, delete);
            Assert.Equal(new[] { StringTable.GetString(834989), loader, StringTable.GetString(834876) }, dialogs.Captions);
            Assert.False(delete.Cancel);

            // The new-row line is let go without a question.
            dialogs.Captions.Clear();
            Running.Call(editor, "GridRowDeleting", grid, new DataGridViewRowCancelEventArgs(grid.Rows[1]));
            Assert.Empty(dialogs.Captions);
        }
    }

    [Fact]
    public void AContentClickOnTheEditGridsSecondColumnListsTheDetailsGridsValuesInIt()
    {
        using (Dialogs dialogs = new Dialogs())
        using (GridEditorForm2 editor = SettingsEditor())
        using (Form window = Host(editor))
        {
            DataGridView grid = Running.Get<DataGridView>(editor, "EditGrid");
            DataGridView details = Running.Get<DataGridView>(editor, "DetailsGrid");
            grid.Rows.Add("7");
            details.Rows.Add("1", " north ");
            details.Rows.Add("2");
            details.Rows.Add("3", "south");
            details.Rows.Add("4", "north");

            // The click the grid raises for a cell's content reaches the editor's handler.
            Running.Call(grid, "OnCellContentClick", new DataGridViewCellEventArgs(1, 0));

            // Each value once, trimmed; a row without one adds nothing.
            Assert.Equal(new object[] { "north", "south" }, ((DataGridViewComboBoxColumn)grid.Columns[1]).Items.Cast<object>());
        }
    }

    [Fact]
    public void ATextFileImportClearsTheTableAndStopsAtItsFirstFailedLine()
    {
        // The clearing statement and the first line's insert fail; the second line is not tried.
        string loader = StringTable.GetString(297673);
        Assert.Equal(new[] { loader, loader, StringTable.GetString(831604) }, ImportSettingsFile("settings.txt", "a\u008Bb\r\nc\u008Bd\r\n"));
    }

    // Imports the text into the settings editor's category 16 through its Import button and gives the
    // captions shown after the first.
    private static string[] ImportSettingsFile(string name, string text)
    {
        string file = JobTests.TempFile(name, text);
        using (Dialogs dialogs = new Dialogs(DialogResult.OK, JobTests.PickFile))
        using (GridEditorForm2 editor = SettingsEditor())
        using (Form window = Host(editor))
        {
            // The import writes through the open database, which the options hold.
            editor.Options.Loader = editor.Store;
            Running.Get<OpenFileDialog>(editor, "openFileDialog").FileName = file;
            DataGridView categories = Running.Get<DataGridView>(editor, "MainGrid");
            categories.CurrentCell = categories[0, 16];
            dialogs.Captions.Clear();

            Click(Running.Get<Panel>(editor, "DetailsPanel"), "ImportFileButton");
            return dialogs.Captions.Skip(1).ToArray();
        }
    }

    [Fact]
    public void TheGridImportEmptiesTheGridAndKeepsItsProgressShownWhenTheReadFails()
    {
        string file = JobTests.TempFile("records.txt", "1;first\r\n2;second\r\n");
        using (Dialogs dialogs = new Dialogs(DialogResult.OK, JobTests.PickFile))
        using (GridEditorForm2 editor = SettingsEditor())
        using (Form window = Host(editor))
        {
            DataGridView grid = Running.Get<DataGridView>(editor, "dataGrid");
            grid.Rows.Add("earlier");
            Running.Get<OpenFileDialog>(editor, "openFileDialog").FileName = file;
            DataGridView categories = Running.Get<DataGridView>(editor, "MainGrid");
            categories.CurrentCell = categories[0, 15];
            dialogs.Captions.Clear();

            Click(Running.Get<Panel>(editor, "LogPanel"), "OnImportClickButton");

            Assert.Equal(0, grid.Rows.Cast<DataGridViewRow>().Count(row => !row.IsNewRow));
            Assert.True(Running.Get<Panel>(editor, "progressPanel").Visible);
            Assert.Equal(StringTable.GetString(828931), Running.Get<Label>(editor, "progressLabel").Text);
            // After the file dialog, the read back from the store reports its failure; the closing
            // notice never comes.
            Assert.Equal(new[] { StringTable.GetString(308930) }, dialogs.Captions.Skip(1));
        }
    }

    private static GridEditorForm Viewer() => new GridEditorForm { Options = new ReportModel(), DataSource = new RecordLoader() };

    /// <summary>The record list as lfj fills it: number in column 0, key in column 1.</summary>
    private static DataGridView Records(GridEditorForm viewer, params string[] keys)
    {
        DataGridView list = viewer.MainGrid;
        for (int i = 0; i < keys.Length; i++)
            list.Rows.Add((i + 1).ToString(), keys[i]);
        return list;
    }

    [Fact]
    public void TheRecordViewerOpensTheImageOfTheShownRecord()
    {
        using (Dialogs dialogs = new Dialogs())
        using (GridEditorForm viewer = new GridEditorForm { Options = new ReportModel(), DataSource = new RecordLoader() })
        {
            // The image id of the shown record, as LoadCatalog leaves it.
            Running.Set(viewer, "lastKey", "17");

            Running.Get<ToolStripButton>(viewer, "viewToolButton").PerformClick();

            Assert.Contains(StringTable.GetString(480696), dialogs.Captions);
        }
    }

    [Fact]
    public void ABulkEditFromTheContextMenuAsksForTheValueThenWritesEachSelectedRecord()
    {
        string asked = null;
        using (Dialogs dialogs = new Dialogs(DialogResult.OK, form =>
        {
            if (form is ExportOptions prompt)
            {
                asked = prompt.Message;
                prompt.Value = " done ";
            }
        }))
        using (GridEditorForm viewer = Viewer())
        using (Form window = Host(viewer))
        {
            DataGridView list = Records(viewer, "PC-A", "PC-B", "PC-C");
            list.ClearSelection();
            list.Rows[0].Selected = true;
            list.Rows[2].Selected = true;
            // Selecting shows a record, whose load fails with no database: not this job's dialog.
            dialogs.Captions.Clear();

            Running.Call(viewer, "SetResultStatus", null, System.EventArgs.Empty);

            // The prompt names the column; each selected record's write fails on its own, so no
            // cell takes the value.
            DataGridViewColumn status = Running.Get<DataGridViewColumn>(viewer, "statusColumn");
            Assert.Equal(status.HeaderText, asked);
            string loader = StringTable.GetString(297673);
            Assert.Equal(new[] { "", loader, loader }, dialogs.Captions);
            Assert.All(list.Rows.Cast<DataGridViewRow>(), row => Assert.Null(row.Cells[status.Index].Value));
        }
    }

    [Fact]
    public void DeleteClearsAChildCellAndMovesOnAndCtrlZPutsTheOldValueBack()
    {
        using (Dialogs dialogs = new Dialogs())
        using (GridEditorForm viewer = Viewer())
        using (Form window = Host(viewer))
        {
            ClipboardGrid child = Running.Get<ClipboardGrid>(viewer, "ChildGrid");
            DataGridView grid = child;
            dialogs.Captions.Clear();
            grid.Rows.Add("7", "a", "b", "c");
            grid.CurrentCell = grid[1, 0];

            Running.Call(viewer, "OnGridKeyDown", child, new KeyEventArgs(Keys.Delete));

            Assert.Equal("", grid[1, 0].Value);
            Assert.Equal(2, grid.CurrentCell.ColumnIndex);
            // The cleared field's write to record 7 fails with the loader's message.
            Assert.Equal(new[] { StringTable.GetString(297673) }, dialogs.Captions.Distinct());

            Running.Call(child, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Z));

            Assert.Equal("a", grid[1, 0].Value);
        }
    }

    [Fact]
    public void SortingTheRecordListOrdersItByKeyAndNumbersTheRowsAgain()
    {
        using (Dialogs dialogs = new Dialogs())
        using (GridEditorForm viewer = Viewer())
        using (Form window = Host(viewer))
        {
            DataGridView list = Records(viewer, "PC-C", "PC-A", "PC-B");

            Running.Call(viewer, "SortItemsAscending", null, System.EventArgs.Empty);

            Assert.Equal(new[] { "PC-A", "PC-B", "PC-C" }, list.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[1].Value));
            Assert.Equal(new object[] { "1", "2" }, new[] { list[0, 0].Value, list[0, 1].Value });

            Running.Call(viewer, "SortItemsDescending", null, System.EventArgs.Empty);

            Assert.Equal(new[] { "PC-C", "PC-B", "PC-A" }, list.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[1].Value));
        }
    }

    [Fact]
    public void EnterOnAChildGridWithoutACurrentCellIsLeftToTheGrid()
    {
        using (Dialogs dialogs = new Dialogs())
        using (GridEditorForm viewer = Viewer())
        using (Form window = Host(viewer))
        {
            ClipboardGrid child = Running.Get<ClipboardGrid>(viewer, "ChildGrid");
            child.CurrentCell = null;

            // Both ways Enter comes in pass it on to the base grid instead of moving on.
            Running.Call(child, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Running.Call(child, "ProcessCmdKey", new Message(), Keys.Enter);

            Assert.Null(child.CurrentCell);
        }
    }

    [Fact]
    public void LoadingTheNameGridsWithNoRecordsLeavesThemEmpty()
    {
        using (Dialogs dialogs = new Dialogs())
        using (GridEditorForm2 editor = SettingsEditor())
        using (Form window = Host(editor))
        {
            DataGridView files = Running.Get<DataGridView>(editor, "FileGrid");
            DataGridView details = Running.Get<DataGridView>(editor, "DetailsGrid");

            files.Rows.Clear();

            // No records come back (no database is open), and each grid holds only its new-row line
            // (their pages stay hidden: Mono adds a row once a shown grid's new-row line is current).
            Running.Call(editor, "LoadPrimaryGrid", null, System.EventArgs.Empty);
            Running.Call(editor, "LoadSecondaryGrid", null, System.EventArgs.Empty);

            Assert.Equal(1, files.Rows.Count);
            Assert.Equal(1, details.Rows.Count);
        }
    }

    [Fact]
    public void AnEditGridValueWithoutADetailsRowIsStillWritten()
    {
        using (Dialogs dialogs = new Dialogs())
        using (GridEditorForm2 editor = SettingsEditor())
        using (Form window = Host(editor))
        {
            DataGridView grid = Running.Get<DataGridView>(editor, "EditGrid");
            grid.Rows.Add("7");
            dialogs.Captions.Clear();

            // No DetailsGrid row holds this value; the change raises the editor's handler.
            grid[1, 0].Value = "north";

            // Both statements are sent: the number's update, then the value's, whose failure is
            // reported.
            string loader = StringTable.GetString(297673);
            Assert.Equal(new[] { loader, loader, StringTable.GetString(828058) }, dialogs.Captions);
        }
    }

    [Fact]
    public void TextCopiedFromASpreadsheetPastesIntoTheSettingsGridWithoutLineEndsOrAnEmptyRow()
    {
        using (Dialogs dialogs = new Dialogs())
        using (GridEditorForm2 editor = SettingsEditor())
        using (Form window = Host(editor))
        {
            DataGridView grid = Running.Get<DataGridView>(editor, "dataGrid");
            grid.Rows.Add();
            grid.CurrentCell = grid[0, 0];
            Clipboard.SetText("a\tb\r\nc\td\r\n");

            Running.Call(editor, "HandleKeyDown", grid, new KeyEventArgs(Keys.Control | Keys.V));

            Assert.Equal(new object[] { "a", "b", "c", "d" }, new[] { grid[0, 0].Value, grid[1, 0].Value, grid[0, 1].Value, grid[1, 1].Value });
            Assert.Equal(2, grid.Rows.Cast<DataGridViewRow>().Count(row => !row.IsNewRow));
        }
    }

    [Fact]
    public void CutCellsPastedOneColumnOnKeepThePastedValuesWhereTheyOverlapTheCut()
    {
        using (Dialogs dialogs = new Dialogs())
        using (GridEditorForm2 editor = SettingsEditor())
        using (Form window = Host(editor))
        {
            DataGridView grid = Running.Get<DataGridView>(editor, "dataGrid");
            grid.Rows.Add("x", "y");
            grid.ClearSelection();
            grid[0, 0].Selected = true;
            grid[1, 0].Selected = true;
            Running.Call(editor, "HandleKeyDown", grid, new KeyEventArgs(Keys.Control | Keys.X));
            grid.ClearSelection();
            grid.CurrentCell = grid[1, 0];

            Running.Call(editor, "HandleKeyDown", grid, new KeyEventArgs(Keys.Control | Keys.V));

            Assert.Equal(new object[] { "", "x", "y" }, new[] { grid[0, 0].Value, grid[1, 0].Value, grid[2, 0].Value });
        }
    }

    [Fact]
    public void ATextFileImportPassesOverALineWithoutASeparatorAndTriesTheNext()
    {
        // The empty line is passed over; the next line's insert is tried and fails.
        string loader = StringTable.GetString(297673);
        Assert.Equal(new[] { loader, loader, StringTable.GetString(831604) }, ImportSettingsFile("settings-unseparated.txt", "\r\na\u008Bb\r\n"));
    }

    [Fact]
    public void EnteringTheEmptyValueBoxWhileThePathBoxIsEmptyLeavesBothEmpty()
    {
        using (Dialogs dialogs = new Dialogs())
        using (GridEditorForm2 editor = SettingsEditor())
        using (Form window = Host(editor))
        {
            TextBox value = Running.Get<TextBox>(editor, "ValueTextBox");
            value.Text = "";
            Running.Get<TextBox>(editor, "pathBox2").Text = "";

            Running.Call(value, "OnEnter", System.EventArgs.Empty);

            Assert.Equal("", value.Text);
        }
    }
}
