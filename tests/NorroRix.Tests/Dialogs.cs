using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Answers every modal dialog the program opens while a test runs (message boxes, prompts) and
/// keeps each one's caption, so a dialog neither blocks the run nor goes unseen.
/// </summary>
internal sealed class Dialogs : IDisposable
{
    internal readonly List<string> Captions = new List<string>();
    private readonly Timer timer = new Timer { Interval = 50 };

    internal Dialogs(DialogResult answer = DialogResult.OK, Action<Form> fill = null)
    {
        timer.Tick += delegate
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                Captions.Add(form.Text);
                fill?.Invoke(form);
                form.DialogResult = answer;
            }
        };
        timer.Start();
    }

    public void Dispose() => timer.Dispose();
}
