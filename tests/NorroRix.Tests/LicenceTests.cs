using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

public class LicenceTests
{
    [Fact]
    public void TheStartUpSignInIsRefusedAndTheLicenceStaysOff()
    {
        using (LicenceServerStandIn server = LicenceServerStandIn.Start())
        using (Dialogs dialogs = new Dialogs())
        using (MainForm form = new MainForm("0", "cfg", "db", new string[0], "", ""))
        {
            // Outside mode 451842 the controller asks for the sign-in once the window is idle.
            form.Show();
            Application.RaiseIdle(System.EventArgs.Empty);

            Assert.Single(dialogs.Captions);
            Assert.False(Running.Get<ReportModel>(form, "options").don);
            Assert.Equal("refused", Running.Get<StatusBar>(form, "statusBar").Text);
            Assert.True(Running.Get<ToolStripButton>(form, "licenseButton").Visible);
        }
    }

    [Fact]
    public void AStoredKeyIsShownInANewSignInWindow()
    {
        // The sign-in window stores under the program's own key: the values found there are put
        // back afterwards, or the key is removed if there was none.
        Dictionary<string, object> found;
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistrySettings.DefaultKey))
            found = key?.GetValueNames().ToDictionary(name => name, key.GetValue);
        try
        {
            // A user fills in the key and password, ticks Remember Me and presses OK.
            using (LoginForm first = new LoginForm())
            {
                Running.Get<TextBox>(first, "txtEmail").Text = "KEY-1234";
                Running.Get<TextBox>(first, "txtPassword").Text = "secret";
                Running.Get<CheckBox>(first, "chkSave").Checked = true;
                Running.Call(first, "btnOK_Click", first, System.EventArgs.Empty);
            }
            using (LoginForm second = new LoginForm())
            {
                second.Show();
                Assert.Equal("KEY-1234", Running.Get<TextBox>(second, "txtEmail").Text);
                Assert.Equal("secret", Running.Get<TextBox>(second, "txtPassword").Text);
                Assert.True(Running.Get<CheckBox>(second, "chkSave").Checked);
            }
        }
        finally
        {
            if (found == null)
                Registry.CurrentUser.DeleteSubKeyTree(RegistrySettings.DefaultKey, false);
            else
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistrySettings.DefaultKey))
                {
                    foreach (string name in key.GetValueNames().Except(found.Keys))
                        key.DeleteValue(name);
                    foreach (KeyValuePair<string, object> value in found)
                        key.SetValue(value.Key, value.Value);
                }
        }
    }
}
