using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The convert, import, migrate and backup jobs, each started from its own entry as
/// MainForm calls it (ProcessSelectedFiles compares the last 4 or 5 characters of the picked
/// name with 6-digit stand-in endings, so none of its branches can be picked), on files made here.
/// No database opens (the connection text is hidden), so each job runs to its own message.
/// </summary>
public class JobTests
{
    internal static string TempFile(string name, string text)
    {
        string folder = Path.Combine(Path.GetTempPath(), "norrorix-jobs");
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, name);
        File.WriteAllText(path, text);
        return path;
    }

    /// <summary>Presses a file dialog's Open or Save button, which takes the name preset in FileName.</summary>
    internal static void PickFile(Form dialog)
    {
        if (dialog.GetType().Name == "DialogForm")
            WindowTests.Controls(dialog).OfType<Button>().First(b => b.Text.Contains("Open") || b.Text.Contains("Save")).PerformClick();
    }

    private static BackupJob2 Job(MainForm form) => new BackupJob2 { settings = Running.Get<ReportModel>(form, "options") };

    [Fact]
    public void ConvertingALegacyFileReadsItsLinesThenTheImportStopsAtTheUnopenedTarget()
    {
        string source = TempFile("legacy.dat", "first record\nsecond record\n");
        string target = TempFile("converted.db", "");
        using (Dialogs dialogs = new Dialogs())
        using (MainForm form = Running.Start())
        {
            BackupJob2 job = Job(form);
            ProgressBar progress = new ProgressBar();

            Assert.True(job.ConvertFile(source, target, ref progress));
            Assert.Equal(new object[] { "first record", "second record" }, Running.Get<ArrayList>(job, "eqa").ToArray());
            Assert.False(job.Import(target, ref progress));

            // The loader's own connect message, then the import's: the target is not open.
            Assert.Equal(new[] { StringTable.GetString(58445), StringTable.GetString(72504) }, dialogs.Captions);
            Assert.Equal("", job.errorLog);

            // A missing source is logged under its name and converts nothing.
            BackupJob2 missing = Job(form);
            Assert.False(missing.ConvertFile(source + ".gone", target, ref progress));
            Assert.Equal(source + ".gone", missing.errorLog);
            Assert.Empty(Running.Get<ArrayList>(missing, "eqa"));
        }
    }

    [Fact]
    public void ImportingRecordsStopsWhenTheSourceDatabaseGivesNoRecords()
    {
        string source = TempFile("other.db", "");
        using (Dialogs dialogs = new Dialogs())
        {
            // The source loader as ProcessSelectedFiles makes it for the plain ending.
            RecordLoader sourceLoader = new RecordLoader { ProviderName2 = StringTable.GetString(673380), ConnectionString = source };
            OrderedDictionary records = new OrderedDictionary();
            sourceLoader.Connect();

            // MainForm builds no report and runs none of BackupForm's steps without records.
            Assert.False(sourceLoader.FillOrderedDictionary(ref records));
            Assert.Empty(records);
            Assert.Equal(new[] { StringTable.GetString(58445), StringTable.GetString(76066) }, dialogs.Captions);
        }
    }

    [Fact]
    public void MigratingAnOlderDatabaseFallsBackToTheSecondFormatAndStopsAtTheTarget()
    {
        string source = TempFile("older.db", "");
        string target = TempFile("current.db", "");
        using (Dialogs dialogs = new Dialogs())
        using (MainForm form = Running.Start())
        {
            ProgressBar progress = new ProgressBar();

            Assert.False(Job(form).Export(target, source, ref progress));

            // Export's source, then Export2's source and target, then Export2's message: the
            // first probe found no rows, so Export handed the job to Export2.
            Assert.Equal(new[] { "58445", "58445", "58445", "656470" }.Select(id => StringTable.GetString(int.Parse(id))), dialogs.Captions);
            Assert.Equal(11, progress.Maximum);
        }
    }

    [Fact]
    public void ImportingABackupTextFileNeedsItsTargetFileAndAnOpenTarget()
    {
        string backup = TempFile("backup.txt", "header\nrow\n");
        string target = TempFile("restored.db", "");
        using (MainForm form = Running.Start())
        {
            ProgressBar progress = new ProgressBar();
            using (Dialogs dialogs = new Dialogs())
            {
                Assert.False(Job(form).ImportBackup(backup, target, ref progress));
                Assert.Equal(new[] { StringTable.GetString(58445), StringTable.GetString(738956) }, dialogs.Captions);
            }
            // Without the target file no connection is tried.
            using (Dialogs dialogs = new Dialogs())
            {
                Assert.False(Job(form).ImportBackup(backup, target + ".gone", ref progress));
                Assert.Equal(new[] { StringTable.GetString(738956) }, dialogs.Captions);
            }
        }
    }

    [Fact]
    public void ExportingABackupStopsWhenTheSourceCatalogCannotBeRead()
    {
        string source = TempFile("catalog.db", "");
        string target = TempFile("copy.db", "");
        using (Dialogs dialogs = new Dialogs())
        using (MainForm form = Running.Start())
        {
            ProgressBar progress = new ProgressBar();

            Assert.False(Job(form).ExportBackup(target, source, ref progress));

            // The catalog read fails before the target is looked at.
            Assert.Equal(new[] { StringTable.GetString(58445), StringTable.GetString(16592) }, dialogs.Captions);
            Assert.Equal(11, progress.Maximum);
        }
    }

    [Fact]
    public void SplittingIntoGroupBackupsSavesFirstAndMakesNoCopyWithoutGroups()
    {
        string database = TempFile("split.db", "");
        using (Dialogs dialogs = new Dialogs())
        using (MainForm form = Running.Start())
        {
            // No database open: the command does nothing.
            Running.Call(form, "OnSplitBackupClick", null, EventArgs.Empty);
            Assert.Empty(dialogs.Captions);

            RecordLoader loader = Running.Get<RecordLoader>(form, "databaseLoader");
            loader.ConnectionString = database;
            Running.Get<ReportModel>(form, "options").Loader = loader;
            Running.Call(form, "OnSplitBackupClick", null, EventArgs.Empty);

            // The save's notice, the group read's message, then the job's result without a caption.
            Assert.Equal(new[] { StringTable.GetString(666145), StringTable.GetString(308930), "" }, dialogs.Captions);
            Assert.Equal(new[] { database }, Directory.GetFiles(Path.GetDirectoryName(database), "split*"));
        }
    }

    [Fact]
    public void ImportingFixedWidthTextSkipsTheHeaderAndLinesWithoutTheRecordMark()
    {
        string text = TempFile("fixed.txt", "header line\n" + StringTable.GetString(18599) + "Alice\n");
        using (Dialogs dialogs = new Dialogs(DialogResult.OK, PickFile))
        using (MainForm form = Running.Start())
        {
            // The parser as OnImportTextClick makes it.
            LineParser parser = new LineParser { Options = Running.Get<ReportModel>(form, "options"), Output = Running.Get<RecordLoader>(form, "databaseLoader") };
            parser.ReadFile(text);

            Assert.Equal(new object[] { StringTable.GetString(18599) + "Alice" }, Running.Get<ArrayList>(parser, "lines").ToArray());
            // A record line starts with a 4-character mark; the stand-in mark has 5, so no line is
            // a record and no statement is sent: nothing to log.
            Assert.Equal("", parser.ErrorLog);

            Running.Get<OpenFileDialog>(form, "openDataDialog").FileName = text;
            Running.Call(form, "OnImportTextClick", null, EventArgs.Empty);

            // The file dialog only: an empty log shows no message.
            Assert.Equal(new[] { "Open" }, dialogs.Captions);
        }
    }

    [Fact]
    public void ImportingABackupLineOfElevenFieldsRunsThroughItsStatements()
    {
        // A header, then one record line of 11 comma-parted fields.
        string backup = TempFile("eleven.txt", "header\ng1,7,0,a,b,c,d,e,f,g,2.5\n");
        using (new Dialogs())
        using (MainForm form = Running.Start())
        {
            ProgressBar progress = new ProgressBar();
            BackupJob2 job = Job(form);
            // As ProcessSelectedFiles runs it in batch: the options' loader is the target.
            job.isAutomated = true;
            job.settings.Loader = Running.Get<RecordLoader>(form, "databaseLoader");

            // The statements go to the loader, which is not open, so the import reports failure.
            Assert.False(job.ImportBackup(backup, "", ref progress));
        }
    }
}
