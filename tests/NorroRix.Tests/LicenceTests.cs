using System.Windows.Forms;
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
}
