using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

public class MainFormTests
{
    private static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items) =>
        items.OfType<ToolStripMenuItem>().SelectMany(item => new[] { item }.Concat(Items(item.DropDownItems)));

    // The handler a menu item's Click runs (the event key is EventClick in .NET, ClickEvent in Mono).
    private static System.Delegate ClickHandler(ToolStripItem item)
    {
        object key = typeof(ToolStripItem).GetField("ClickEvent", BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null)
            ?? typeof(ToolStripItem).GetField("EventClick", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        EventHandlerList events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item);
        return events[key];
    }

    [Fact]
    public void EachSectionItemOfTheMenusRunsItsOwnHandlerWhichQueuesItsSectionForThePreview()
    {
        using (Dialogs dialogs = new Dialogs(DialogResult.Cancel))
        using (MainForm form = Running.Start())
        {
            MenuStrip menu = Running.Get<MenuStrip>(form, "mainMenu");
            // The section items are captioned with the stand-in text of the key they queue.
            List<ToolStripMenuItem> sections = Items(menu.Items).Where(i => i.Text != "" && i.Text.All(char.IsDigit)).ToList();
            // A database counts as open once the options hold its loader (OpenFile's RegisterLoader).
            Running.Get<ReportModel>(form, "options").Loader = Running.Get<RecordLoader>(form, "databaseLoader");

            sections[0].PerformClick();

            Assert.Equal(new[] { sections[0].Text }, Running.Get<List<string>>(form, "itemNames"));
            // The preview dialog, which has no caption of its own.
            Assert.Equal(new[] { "" }, dialogs.Captions);
            Assert.Equal(37, sections.Count);
            Assert.All(sections, item => Assert.Same(form, ClickHandler(item).Target));
            Assert.Equal(37, sections.Select(item => ClickHandler(item).Method.Name).Distinct().Count());
        }
    }

    [Fact]
    public void OpeningADatabaseFileRunsToTheProgramsOwnMessage()
    {
        string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "norrorix-open.db");
        System.IO.File.WriteAllBytes(path, new byte[0]);
        using (Dialogs dialogs = new Dialogs())
        using (MainForm form = Running.Start())
        {
            bool opened = (bool)Running.Call(form, "OpenFile", path);

            // The file's ending is checked against a hidden string, so the stand-in refuses it.
            Assert.False(opened);
            Assert.Equal(new[] { StringTable.GetString(660372) }, dialogs.Captions);
            Assert.Equal(path, Running.Get<ArrayList>(form, "pendingItems")[0]);
        }
    }

    [Fact]
    public void ClosingSavesMarginsAndRecentFilesThatTheNextStartReads()
    {
        Registry.CurrentUser.DeleteSubKeyTree(StringTable.GetString(662787), false);
        using (new Dialogs())
        {
            using (MainForm form = Running.Start())
            {
                Running.Get<ArrayList>(form, "pendingItems").Add("/data/first.db");
                Running.Set(form, "pageSettings", new PageSettings { Margins = new Margins(10, 20, 30, 40) });
                // The window's Closing handler (closing the window itself would also end the
                // thread's message loop, which the other tests' dialogs need).
                Running.Call(form, "MainForm_Closing", form, new System.ComponentModel.CancelEventArgs());
            }
            using (MainForm form = Running.Start())
            {
                Assert.Equal(new object[] { "/data/first.db" }, Running.Get<ArrayList>(form, "pendingItems").ToArray());
                Margins margins = Running.Get<PageSettings>(form, "pageSettings").Margins;
                Assert.Equal(new[] { 10, 20, 30, 40 }, new[] { margins.Left, margins.Right, margins.Top, margins.Bottom });
            }
        }
    }

    [Fact]
    public void PageSetupKeepsAMarginChangedAndConfirmedAndACancelKeepsTheOldOne()
    {
        Registry.CurrentUser.DeleteSubKeyTree(StringTable.GetString(662787), false);
        using (MainForm form = Running.Start())
        {
            // Mono's Page Setup form takes its margins from its own OK button. It shows them in
            // inches or whole millimetres by region: the left one, equal to the right one at
            // first, is set to twice the shown value.
            System.Action<Form, string> fill = (dialog, button) =>
            {
                foreach (Control left in dialog.Controls.Find("textbox_left", true))
                {
                    left.Text = (2 * double.Parse(left.Text)).ToString();
                    ((Button)dialog.Controls.Find(button, true)[0]).PerformClick();
                }
            };
            using (Dialogs dialogs = new Dialogs(DialogResult.OK, dialog => fill(dialog, "button_ok")))
            {
                Running.Get<ToolStripMenuItem>(form, "pageSetupItem").PerformClick();
                Assert.Equal(new[] { "Page Setup" }, dialogs.Captions);
            }
            Margins confirmed = (Margins)Running.Get<PageSettings>(form, "pageSettings").Margins.Clone();
            Assert.Equal(2 * confirmed.Right, confirmed.Left);
            using (new Dialogs(DialogResult.Cancel, dialog => fill(dialog, "button_cancel")))
                Running.Get<ToolStripMenuItem>(form, "pageSetupItem").PerformClick();
            Assert.Equal(confirmed, Running.Get<PageSettings>(form, "pageSettings").Margins);
        }
    }

    [Fact]
    public void ABatchImportAfterARefusedOpenHostsBothEditorsAndTheWindowStaysUp()
    {
        string path = JobTests.TempFile("plots.db", "");
        using (Dialogs dialogs = new Dialogs(DialogResult.OK, JobTests.PickFile))
        using (MainForm form = Running.Start())
        {
            form.Show();
            List<ToolStripMenuItem> items = Items(Running.Get<MenuStrip>(form, "mainMenu").Items).ToList();
            Running.Get<OpenFileDialog>(form, "openFileDialog").FileName = path;
            Running.Get<OpenFileDialog>(form, "openDataDialog").FileName = path;

            items.Single(i => i.Text == "Open").PerformClick();
            items.Single(i => i.Text == "Convert / Import").PerformClick();
            Application.DoEvents();

            // The open dialog and the refusal, then the batch question and the sources' dialog.
            Assert.Equal(new[] { "Open", StringTable.GetString(660372), StringTable.GetString(667282), "Open" }, dialogs.Captions.Take(4));
            // Hosting the empty record viewer adds no row for the user, so OnRowValidating warns of none.
            Assert.DoesNotContain(StringTable.GetString(684253), dialogs.Captions);
            SplitContainer split = Running.Get<SplitContainer>(form, "splitContainer");
            Assert.Same(Running.Get<GridEditorForm>(form, "gridEditorForm"), split.Panel1.Controls[0]);
            Assert.Same(Running.Get<GridEditorForm2>(form, "gridEditorForm2"), split.Panel2.Controls[0]);
            Assert.True(form.Visible && split.Panel1.Controls[0].Visible && split.Panel2.Controls[0].Visible);
        }
    }
}
