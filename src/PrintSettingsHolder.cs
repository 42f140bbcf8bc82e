using System;
using System.Drawing.Printing;
using System.Windows.Forms;

/// <summary>
/// The preview dialog of MainForm.PrintPages. Its own print button does not print: it closes the
/// dialog with muf set, and the added Export button closes it with mug set. MainForm does the
/// printing and the export itself after the dialog closes, from reset page counters.
/// </summary>
internal sealed class PrintSettingsHolder : PrintPreviewDialog
{
    /// <summary>The user chose Print.</summary>
    internal bool muf;

    /// <summary>The user chose Export.</summary>
    internal bool mug;

    internal PrintSettingsHolder()
    {
        var tools = new ToolStrip();
        tools.Items.Add("Export", null, (s, e) => { mug = true; Close(); });
        Controls.Add(tools);
    }

    protected override void OnLoad(EventArgs e)
    {
        Document.BeginPrint += OnDocumentBeginPrint;
        base.OnLoad(e);
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        Document.BeginPrint -= OnDocumentBeginPrint;
        base.OnFormClosed(e);
    }

    // Preview runs go on; a run to the printer (the dialog's print button) is cancelled and
    // recorded as the choice to print.
    private void OnDocumentBeginPrint(object sender, PrintEventArgs e)
    {
        if (((PrintDocument)sender).PrintController.IsPreview)
            return;
        e.Cancel = true;
        muf = true;
        BeginInvoke(new Action(Close));
    }
}
