using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The smaller windows (backup, compact, tree summary, additional records), each opened as MainForm
/// opens it and driven through its own handlers on files made here.
/// </summary>
public class WindowTests
{
    internal static IEnumerable<Control> Controls(Control parent) =>
        parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Controls(child)));

    private static void ClickMenu(MainForm form, string text)
    {
        IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items) =>
            items.OfType<ToolStripMenuItem>().SelectMany(item => new[] { item }.Concat(Items(item.DropDownItems)));
        Items(Running.Get<MenuStrip>(form, "mainMenu").Items).Single(item => item.Text == text).PerformClick();
    }

    /// <summary>
    /// Runs act once inside the modal window T, outside the dialog answerer's tick: the first
    /// close the answerer asks for is put off until act has run.
    /// </summary>
    private static Action<Form> Inside<T>(Action<T> act) where T : Form
    {
        bool started = false;
        return window =>
        {
            if (!(window is T typed) || started)
                return;
            started = true;
            bool done = false;
            typed.FormClosing += (sender, e) => e.Cancel = !done;
            typed.BeginInvoke(new Action(() => { try { act(typed); } finally { done = true; } }));
        };
    }

    [Fact]
    public void TheBackupWindowLoadsAGridFileAndKeepsTheOutputApartFromIt()
    {
        string data = JobTests.TempFile("grid.dat", "");
        string output = JobTests.TempFile("merged.db", "");
        string open = output.Replace("merged", "open");
        System.IO.File.Delete(output);
        Dialogs dialogs = null;
        Exception error = null;
        Action<Form> inside = Inside<BackupForm>(window => error = Record.Exception(() =>
        {
            Button[] loads = Controls(window).OfType<Button>().Where(b => b.Text == "Load...").ToArray();
            Button save = Controls(window).OfType<Button>().Single(b => b.Text == "Output...");
            Running.Get<OpenFileDialog>(window, "openFileDialog").FileName = data;

            loads[0].PerformClick();
            // The ending names no known database type (the stand-in endings are longer than the
            // 4 or 5 characters compared), so the grid keeps no file name.
            Assert.Equal(new[] { "Open", StringTable.GetString(503368) }, dialogs.Captions.Where(c => c != window.Text));
            Assert.Equal(data, Running.Get<Label>(window, "gridOneLabel").Text);
            Assert.Equal("", Running.Get<string>(window, "fileNameOne"));

            // No rows were loaded, so a sort key button takes no key and keeps its unassigned text.
            Button firstKey = Running.Get<Button>(window, "FirstKeyAscendingButton");
            firstKey.PerformClick();
            Assert.Equal(StringTable.GetString(503510), firstKey.Text);

            // The same file in a second grid is refused as well.
            loads[1].PerformClick();
            Assert.Equal("", Running.Get<string>(window, "fileNameTwo"));

            // The output may not be the main window's file; an existing file not loaded into a grid is
            // asked about, a new file is taken as is.
            dialogs.Captions.Clear();
            SaveFileDialog saveDialog = Running.Get<SaveFileDialog>(window, "saveFileDialog");
            // The window asks itself about an existing file (ConfirmSaveDialog), not the file dialog.
            saveDialog.OverwritePrompt = false;
            saveDialog.FileName = data;
            save.PerformClick();
            Assert.Equal("", dialogs.Captions.Last());
            Assert.Equal("", Running.Get<TextBox>(window, "outputBox").Text);
            saveDialog.FileName = open;
            save.PerformClick();
            Assert.Equal("", Running.Get<TextBox>(window, "outputBox").Text);
            saveDialog.FileName = output;
            save.PerformClick();
            Assert.Equal(output, Running.Get<TextBox>(window, "outputBox").Text);

            bool closing = false;
            window.FormClosing += (sender, e) => closing = true;
            Controls(window).OfType<Button>().Single(b => b.Text == "Commit all").PerformClick();
            Assert.True(closing);
        }));
        using (dialogs = new Dialogs(DialogResult.OK, window => { JobTests.PickFile(window); inside(window); }))
        using (MainForm form = Running.Start())
        {
            Running.Set(form, "currentPath", open);

            ClickMenu(form, "Merge Data Files");

            Assert.Null(error);
        }
    }

    [Fact]
    public void CompactingWithPicturesReadsBothPictureTablesThenStopsAtTheShortClosingStatement()
    {
        Exception error = null;
        using (Dialogs dialogs = new Dialogs(DialogResult.OK, Inside<NorroRix.frmCompactFile>(window =>
        {
            Running.Get<CheckBox>(window, "chkCompactImages").Checked = true;
            Running.Get<RadioButton>(window, "rbCompress").Checked = true;
            error = Record.Exception(() => Running.Get<Button>(window, "btnCompact").PerformClick());
        })))
        using (MainForm form = Running.Start())
        {
            ClickMenu(form, "Compact Database");

            // Each picture table's read reports its failure; the closing statement's stand-in is
            // shorter than the 6 characters OpenConnection reads first, so the click ends there,
            // before the closing notice.
            Assert.Equal(2, dialogs.Captions.Count(c => c == StringTable.GetString(308930)));
            Assert.DoesNotContain(StringTable.GetString(4667), dialogs.Captions);
            Assert.IsType<ArgumentOutOfRangeException>(error);
        }
    }

    [Fact]
    public void TheTreeSummaryOfTheOpenFileShowsItsNameAndTheTwoHeaderRows()
    {
        string path = JobTests.TempFile("trees.db", "");
        string heading = null;
        int summaryRows = -1, detailRows = -1;
        using (Dialogs dialogs = new Dialogs(DialogResult.OK, Inside<NorroRix.frmTreeSummary>(window =>
        {
            heading = Running.Get<Label>(window, "lblHeading").Text;
            summaryRows = ((DataTable)Running.Get<DataGrid>(window, "grdTreeSummary").DataSource).Rows.Count;
            detailRows = ((DataTable)Running.Get<DataGrid>(window, "grdTreeDetails").DataSource).Rows.Count;
        })))
        using (MainForm form = Running.Start())
        {
            Running.Set(form, "currentPath", @"C:\data\" + System.IO.Path.GetFileName(path));

            ClickMenu(form, "Tree Summary");

            // The whole file (no card): only the last part of the path; the fetch adds no rows.
            Assert.Equal(StringTable.GetString(92467) + "trees.db", heading);
            Assert.Equal(2, summaryRows);
            Assert.Equal(0, detailRows);
            Assert.Equal(new[] { StringTable.GetString(94196) }, dialogs.Captions.Distinct());
        }
    }

    [Fact]
    public void AdditionalRecordsLoadByNameWithoutASchemaVersionAndHideConstructOutsideItsModes()
    {
        int rows = -1;
        bool construct = true;
        using (Dialogs dialogs = new Dialogs(DialogResult.OK, Inside<RecordImportForm>(window =>
        {
            rows = Running.Get<DataGridView>(window, "grd_papildomi_update").Rows.Count;
            construct = Running.Get<Button>(window, "btnConstruct").Visible;
        })))
        using (MainForm form = Running.Start())
        {
            ClickMenu(form, "Additional Records");

            // Ratio 0 takes the by-name load, whose failed read gives its message; the grid stays empty.
            Assert.Contains(StringTable.GetString(310221), dialogs.Captions);
            Assert.Equal(0, rows);
            Assert.False(construct);
        }
    }

    [Fact]
    public void TheBackupWindowSortsAKeyCellThatIsNoNumberWithoutAMessage()
    {
        using (Dialogs dialogs = new Dialogs())
        using (BackupForm window = new BackupForm())
        {
            DataGridView grid = Running.Get<DataGridView>(window, "gridOne");
            grid.Rows.Add("1", "north");
            grid.Rows.Add("2", "12");
            // The first sort key is column 1; the other slots hold the unused marker.
            Running.Set(window, "gridOneFirstX", 1);
            foreach (string slot in new[] { "gridOneFirstY", "gridOneSecondX", "gridOneSecondY" })
                Running.Set(window, slot, ConstantProvider.ohc(142));

            // The grid's sort asks its handler to compare row 0 with row 1.
            DataGridViewSortCompareEventArgs pair = new DataGridViewSortCompareEventArgs(grid.Columns[1], "north", "12", 0, 1);
            Running.Call(window, "SortPrimaryGridByColumn", grid, pair);

            // Text that is no number sorts like short text, after the number, and shows no error.
            Assert.Equal(1, pair.SortResult);
            Assert.DoesNotContain(StringTable.GetString(422524), dialogs.Captions);
        }
    }
}
