using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using PdfSharp.Pdf.IO;
using Xunit;

public class ExportTests
{
    // The item table as FillTables leaves it in the loader after an open.
    private static RecordLoader LoaderWithItems() => WithItems(new RecordLoader());

    private static RecordLoader WithItems(RecordLoader loader)
    {
        DataTable items = Running.Get<DataTable>(loader, "PageTable");
        items.Columns.Add("Code");
        items.Columns.Add("Name");
        items.Rows.Add("A1", "Oak, red");
        items.Rows.Add("B2", "Pine \"white\"");
        return loader;
    }

    private static string TempFile(string ending) => Path.Combine(Path.GetTempPath(), "norrorix-export" + ending);

    [Fact]
    public void TheCsvExportWritesTheItemRowsQuoted()
    {
        string file = TempFile(".csv");
        new ch { eov = LoaderWithItems(), eow = file }.epb();

        Assert.Equal(new[] { "Code,Name", "A1,\"Oak, red\"", "B2,\"Pine \"\"white\"\"\"" }, File.ReadAllLines(file));
    }

    [Fact]
    public void TheSpreadsheetExportWritesAWorkbookAndTheTextOneTabSeparatedLines()
    {
        string workbook = TempFile(".xlsx");
        ProgressBar progress = new ProgressBar();
        new ExportJob(workbook, "") { eno = LoaderWithItems(), enp = true }.ens(ref progress, "Items");
        string text = TempFile(".txt");
        new ExportJob(text, "") { eno = LoaderWithItems() }.ens(ref progress, "Items");

        using (SpreadsheetDocument document = SpreadsheetDocument.Open(workbook, false))
        {
            Assert.Equal("Items", document.WorkbookPart.Workbook.Descendants<Sheet>().Single().Name.Value);
            Assert.Equal(3, document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Row>().Count());
        }
        Assert.Equal(new[] { "Code\tName", "A1\tOak, red", "B2\tPine \"white\"" }, File.ReadAllLines(text));
        Assert.Equal(2, progress.Maximum);
    }

    [Fact]
    public void TheReportExportWritesEveryPageThePrintPassCollectedAsAPdf()
    {
        string file = TempFile(".pdf");
        using (new Dialogs())
        using (MainForm form = Running.Start())
        {
            PrintContext.muj = new GraphicsWriter(Pens.Black);
            Running.PrintPages(form, 100, out int pages, StringTable.GetString(766483), StringTable.GetString(777882));

            cfy.ufs(PrintContext.muj.eap, file);

            Assert.Equal(pages, PdfReader.Open(file, PdfDocumentOpenMode.Import).PageCount);
            Assert.True(pages >= 2);
        }
    }

    /// <summary>
    /// The main window with its database counted as open (OpenFile's RegisterLoader hands the options the
    /// loader) and the item rows FillTables would leave; report settings in the options (the
    /// editors set DefaultPath and Culture).
    /// </summary>
    private static MainForm OpenedWindow(out ReportModel options)
    {
        MainForm form = Running.Start();
        options = Running.Get<ReportModel>(form, "options");
        options.Loader = WithItems(Running.Get<RecordLoader>(form, "databaseLoader"));
        options.dmw = "3-7-2024";
        options.dmv = "Spring";
        options.Culture = "en-GB";
        options.dnb = "12";
        options.DefaultPath = "Hall B";
        return form;
    }

    // As RunExport hands it on: the chosen name, its folder, the name again as the format.
    private static void Export(MainForm form, string method, string file) =>
        Running.Call(form, method, file, Path.GetDirectoryName(file) + Path.DirectorySeparatorChar, file, new ProgressBar());

    [Fact]
    public void TheExcelExportWritesTheReportSettingsIntoItsProjectLine()
    {
        string file = TempFile(".xls");
        File.WriteAllText(file, "an earlier export");
        using (Dialogs dialogs = new Dialogs())
        using (MainForm form = OpenedWindow(out ReportModel options))
        {
            // ExportToExcel: ReportWriter over the printers' page caches.
            Export(form, "ExportToExcel", file);

            string sep = StringTable.GetString(60177);
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(StringTable.GetString(53666), lines[0]);
            // dmw and dmv follow the lead fields; the field read from the database (no row here)
            // stays empty before Culture; dnb after its label, DefaultPath, then the text for the plain mode.
            Assert.Contains(StringTable.GetString(59853) + "3-7-2024" + sep + "Spring" + sep, lines[2]);
            Assert.Contains(sep + sep + "en-GB" + sep, lines[2]);
            Assert.EndsWith(StringTable.GetString(61494) + "12" + sep + "Hall B" + sep + StringTable.GetString(61476), lines[2]);
            // Saved first (CheckReady's notice); the existing file is replaced once the question
            // is answered other than No.
            Assert.Equal(new[] { StringTable.GetString(666145), StringTable.GetString(53811) }, dialogs.Captions);
        }
    }

    [Fact]
    public void TheReportFileExportWritesTheTitleTheHeaderValuesAndTheSettings()
    {
        // The ending RunExport sends to ExportPeriodReport (ExportWriter): the last six characters of the name.
        string file = TempFile("." + StringTable.GetString(657042));
        using (Dialogs dialogs = new Dialogs())
        using (MainForm form = OpenedWindow(out ReportModel options))
        {
            // The report header values (options.dpk) the settings line reads. Nothing in src fills
            // them, and without them WriteHeader throws (ExportWriter.cs:108 passes on null).
            foreach (int key in new[] { 62883, 62853, 17379, 17354, 17337, 17318 })
                options.dpk[StringTable.GetString(key)] = "h" + key;

            // As ExportMenuItem_Click calls it once the save dialog gave the name.
            Assert.Equal(true, Running.Call(form, "RunExport", file, Path.GetDirectoryName(file) + Path.DirectorySeparatorChar, file, options.dnd, options.dne, new ProgressBar()));

            string sep = StringTable.GetString(62888);
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(StringTable.GetString(42302), lines[0]);
            // The two lead values, then the extra field, empty unless option 1 is chosen.
            Assert.StartsWith("h62883" + sep + "h62853" + sep + sep + StringTable.GetString(11853), lines[2]);
            Assert.Contains("3-7-2024" + sep + "Spring" + sep + "h17379" + sep + "en-GB" + sep, lines[2]);
            Assert.EndsWith(StringTable.GetString(17359) + "12" + sep + "Hall B" + sep, lines[2]);
            Assert.Equal(new[] { StringTable.GetString(666145) }, dialogs.Captions);
        }
    }

    [Fact]
    public void TheAllFormatsExportWritesTheItemRowsAsTextThenStopsAtTheAccessStep()
    {
        string file = TempFile(".mdb");
        string text = Path.Combine(Path.GetDirectoryName(file), "norrorix-export" + StringTable.GetString(749562));
        File.Delete(text);
        using (Dialogs dialogs = new Dialogs())
        using (MainForm form = OpenedWindow(out ReportModel options))
        {
            // ExportAllFormats: CExportMDB writes the text file, then de opens the database file.
            Export(form, "ExportAllFormats", file);

            Assert.Equal(new[] { "Code\tName", "A1\tOak, red", "B2\tPine \"white\"" }, File.ReadAllLines(text));
            // The save's notice, the question asked while options.IncrementalMode is unset (answered, not No),
            // then the export's stop: no Access engine here (de.fhp).
            Assert.Equal(new[] { "666145", "747601", "749323" }.Select(id => StringTable.GetString(int.Parse(id))), dialogs.Captions);
            Assert.False(File.Exists(file));
        }
    }

    [Fact]
    public void TheBackupAfterAnOpenCopiesTheDatabaseIntoANewBackupFolder()
    {
        string database = TempFile(".db");
        File.WriteAllText(database, "records");
        string folder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), StringTable.GetString(747770), StringTable.GetString(747761));
        if (Directory.Exists(folder))
            Directory.Delete(folder, true);
        using (new Dialogs())
        using (MainForm form = Running.Start())
        {
            // As OpenFile leaves the options: the file's title and path.
            ReportModel options = Running.Get<ReportModel>(form, "options");
            options.dmt = "norrorix-export.db";
            options.dmu = database;

            // OpenFile's last step.
            Running.Call(form, "BuildBackupPath");

            Assert.Equal(new[] { "records" }, Directory.GetFiles(folder).Select(File.ReadAllText));
        }
    }

    [Fact]
    public void TheGroupTableExportPassesOnAFileItCannotWrite()
    {
        string folder = Path.Combine(Path.GetTempPath(), "norrorix-missing");
        if (Directory.Exists(folder))
            Directory.Delete(folder, true);
        string file = Path.Combine(folder, "groups.txt");
        using (Dialogs dialogs = new Dialogs())
        using (MainForm form = OpenedWindow(out ReportModel options))
        {
            // ExportGroupTable: CsvExporter over the pages the print pass kept, into a folder that is missing.
            System.Exception failed = Assert.Throws<System.Reflection.TargetInvocationException>(
                () => Running.Call(form, "ExportGroupTable", file, "", file, new ProgressBar(), false));

            Assert.IsType<DirectoryNotFoundException>(failed.InnerException);
        }
    }
}
