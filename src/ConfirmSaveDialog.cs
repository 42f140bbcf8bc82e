using System.Windows.Forms;

/// <summary>
/// Asked by BackupForm.OnSaveFileClick when the chosen output file exists: Yes sets
/// exportCancelled and takes the file, No takes it with the flag clear, Cancel empties the output
/// box. The question's wording is not in the code, so the buttons carry their answers' names.
/// </summary>
internal sealed class ConfirmSaveDialog : Form
{
	internal ConfirmSaveDialog()
	{
		FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
		foreach (DialogResult answer in new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel })
		{
			panel.Controls.Add(new Button { Text = answer.ToString(), DialogResult = answer });
		}
		Controls.Add(panel);
		ClientSize = new System.Drawing.Size(260, 40);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		StartPosition = FormStartPosition.CenterParent;
	}
}
