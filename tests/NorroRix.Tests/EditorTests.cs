using System.Linq;
using System.Windows.Forms;
using Xunit;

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
        }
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
}
