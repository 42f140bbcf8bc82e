using System;
using System.Windows.Forms;

/// <summary>
/// The progress window of the export loop in MainForm.PrintPages: a caption (flo), a progress
/// range (flp) and value (flq), and a Cancel button that sets flj, which the loop checks after
/// every page.
/// </summary>
internal sealed class OutputWriter : Form
{
    /// <summary>The user pressed Cancel.</summary>
    internal bool flj;

    private readonly Label caption = new Label();

    private readonly ProgressBar progress = new ProgressBar();

    internal OutputWriter()
    {
        var cancel = new Button();
        caption.SetBounds(12, 9, 296, 20);
        progress.SetBounds(12, 32, 296, 20);
        cancel.SetBounds(233, 60, 75, 25);
        cancel.Text = "Cancel";
        cancel.Click += (s, e) => flj = true;
        Controls.Add(caption);
        Controls.Add(progress);
        Controls.Add(cancel);
        ClientSize = new System.Drawing.Size(320, 94);
        ControlBox = false;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        ShowInTaskbar = false;
    }

    internal void flo(string text)
    {
        caption.Text = text;
    }

    internal void flp(int minimum, int maximum, int step)
    {
        progress.Minimum = minimum;
        progress.Maximum = Math.Max(minimum, maximum);
        progress.Step = step;
    }

    internal void flq(int value)
    {
        progress.Value = Math.Min(progress.Maximum, Math.Max(progress.Minimum, value));
    }
}
