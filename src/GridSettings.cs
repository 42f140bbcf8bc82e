using System.Windows.Forms;

/// <summary>The window MainForm opens to show a job's error log.</summary>
internal sealed class GridSettings : Form
{
    private readonly TextBox detailsBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };

    internal GridSettings()
    {
        Controls.Add(detailsBox);
    }

    internal object DisplaySettings;
    internal string DatabaseName = "";
    internal string Caption { get => Text; set => Text = value; }
    internal string Details { get => detailsBox.Text; set => detailsBox.Text = value; }
}
