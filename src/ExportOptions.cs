using System.Windows.Forms;

/// <summary>
/// A small prompt dialog: a message, a description, an entry box (its text is Value) and a
/// "remember" box, with OK and Cancel.
/// </summary>
internal sealed class ExportOptions : Form
{
    private readonly Label messageLabel = new Label { Dock = DockStyle.Top, AutoSize = true };
    private readonly Label descriptionLabel = new Label { Dock = DockStyle.Top, AutoSize = true };
    private readonly TextBox valueBox = new TextBox { Dock = DockStyle.Top };
    private readonly CheckBox rememberBox = new CheckBox { Dock = DockStyle.Top };

    internal ExportOptions()
    {
        Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
        Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
        Controls.AddRange(new Control[] { rememberBox, valueBox, descriptionLabel, messageLabel, ok, cancel });
        AcceptButton = ok;
        CancelButton = cancel;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterParent;
    }

    internal bool ShowRemember { get => rememberBox.Visible; set => rememberBox.Visible = value; }
    internal string Message { get => messageLabel.Text; set => messageLabel.Text = value; }
    internal string Description { get => descriptionLabel.Text; set => descriptionLabel.Text = value; }
    internal string Title { get => Text; set => Text = value; }
    internal string Value { get => valueBox.Text; set => valueBox.Text = value; }
}
