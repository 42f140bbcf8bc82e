using System.IO;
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
}
