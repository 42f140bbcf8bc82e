using System.Collections;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Xunit;

public class SettingsAndDataTests
{
    [Fact]
    public void RegistrySettingsAreSavedAndLoadedBackUnderTheirKey()
    {
        const string key = @"Software\NorroRixTests";
        Registry.CurrentUser.DeleteSubKeyTree(key, false);
        new RegistrySettings { KeyName = key, UserName = "someone", StartHidden = true, ecc = true }.SaveSettings();

        RegistrySettings loaded = new RegistrySettings { KeyName = key };
        loaded.LoadSettings();

        Assert.Equal("someone", loaded.UserName);
        Assert.True(loaded.StartHidden);
        Assert.True(loaded.ecc);
        Assert.False(loaded.EnableLogging);
    }

    [Fact]
    public void ConnectingToAMissingFileFailsWithTheLoadersOwnMessage()
    {
        foreach (int provider in new[] { 56575, 0 })
        {
            using (Dialogs dialogs = new Dialogs())
            {
                // 56575 picks the SQLite branch, anything else the SQL Server Compact one.
                RecordLoader loader = new RecordLoader { ProviderName2 = StringTable.GetString(provider), ConnectionString = Path.Combine(Path.GetTempPath(), "norrorix-missing.db") };

                Assert.False(loader.Connect());
                Assert.Equal(new[] { StringTable.GetString(58445) }, dialogs.Captions);
            }
        }
    }

    [Fact]
    public void AStatementWithoutAnOpenDatabaseFailsWithItsMessageAndAnEmptyOneSucceeds()
    {
        using (Dialogs dialogs = new Dialogs())
        {
            RecordLoader loader = new RecordLoader { ProviderName2 = StringTable.GetString(226737) };

            Assert.True(loader.OpenConnection(""));
            // On the SQLite branch a missing connection fails without a message.
            Assert.False(loader.OpenConnection("UPDATE t SET a = 1"));
            Assert.Empty(dialogs.Captions);
        }
    }

    // A new SQLite file in the temp folder, open, holding what the statements make.
    private static SQLiteConnection NewDatabase(string name, string statements)
    {
        string file = Path.Combine(Path.GetTempPath(), name);
        File.Delete(file);
        SQLiteConnection connection = new SQLiteConnection("Data Source=" + file);
        connection.Open();
        new SQLiteCommand(statements, connection).ExecuteNonQuery();
        return connection;
    }

    [Fact]
    public void LoadingACatalogReadsTheComputersHardwareAndDriveSlots()
    {
        string names = string.Join("", Enumerable.Range(0, 10).Select(i => ", NAME" + i + " TEXT"));
        using (SQLiteConnection connection = NewDatabase("norrorix-catalog.db", "CREATE TABLE hardwarereport (PcName TEXT" + names + "); INSERT INTO hardwarereport (PcName, NAME0) VALUES ('1PC', 'board');"
            + "CREATE TABLE disksreport (GUID TEXT, PCNAME TEXT, DRIVELETTER INTEGER, DRIVETYPE TEXT, DESCRIPTION TEXT, BRANCH INTEGER, TITLE TEXT);"
            + "INSERT INTO disksreport VALUES ('g1', '1PC', 2, 'fixed', 'disk', 0, '')"))
        using (Dialogs dialogs = new Dialogs())
        {
            // The loader's SQLite branch over the open file: Connect can't build its connection text here.
            RecordLoader loader = new RecordLoader { ProviderName2 = StringTable.GetString(170064) };
            Running.Set(loader, "sqliteConnection", connection);
            Hashtable summary = new Hashtable(), hardware = new Hashtable(), extended = new Hashtable();
            ArrayList software = new ArrayList(), disks = new ArrayList(), first = new ArrayList(), second = new ArrayList(), driveSlots = new ArrayList(), slots = new ArrayList(), shortSoftware = new ArrayList();
            Bitmap small = null, large = null;
            string image = "";
            float ratio = 0;

            loader.LoadCatalog(ref summary, ref hardware, ref extended, ref software, ref disks, ref first, ref second, ref driveSlots, ref slots, "1PC", ref small, ref large, ref image, ref ratio, false, ref shortSoftware);

            Assert.Equal("board", hardware["NAME0"]);
            Assert.Equal("\",g1\",disk\",fixed\",", driveSlots[2]);
        }
    }

    [Fact]
    public void LoadingRecordsThatFailReportsFailureAndLeavesTheCallersList()
    {
        using (SQLiteConnection connection = NewDatabase("norrorix-records.db", "CREATE TABLE other (a TEXT)"))
        using (Dialogs dialogs = new Dialogs())
        {
            // The loader's SQLite branch over the open file; its query (hidden text) fails here.
            RecordLoader loader = new RecordLoader { ProviderName2 = StringTable.GetString(303494) };
            Running.Set(loader, "sqliteConnection", connection);
            ArrayList records = new ArrayList { "earlier" };

            Assert.False(loader.LoadRecords("records", ref records));
            Assert.Equal(new[] { StringTable.GetString(310221) }, dialogs.Captions);
            Assert.Equal(new object[] { "earlier" }, records.ToArray());
        }
    }

    [Fact]
    public void LoadingEntriesPadsTheListToSeventeenEntriesPerHeadPart()
    {
        using (SQLiteConnection connection = NewDatabase("norrorix-entries.db", "CREATE TABLE spareskudetail (r_no INTEGER, c_no TEXT, kw TEXT); CREATE TABLE spareskulist (id INTEGER, skuPhoto TEXT, c_no TEXT, kw TEXT);"
            + "CREATE TABLE headpart (kw TEXT); INSERT INTO headpart VALUES ('head')"))
        using (Dialogs dialogs = new Dialogs())
        {
            // "mdb" is the loader's SQLite branch here, over the open file.
            RecordLoader loader = new RecordLoader { ProviderName2 = "mdb" };
            Running.Set(loader, "sqliteConnection", connection);
            Bitmap photo = null;
            ArrayList entries = new ArrayList();
            string photoText = "";

            Assert.True(loader.LoadEntries("1 = 1", 1, ref photo, ref entries, ref photoText));
            Assert.Equal(17, entries.Count);
        }
    }
}
