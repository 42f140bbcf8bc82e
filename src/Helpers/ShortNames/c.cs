using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

internal static class cci
{
    internal static SplitterPanel tym(SplitContainer container) => container.Panel1;
}

internal static class ccy
{
    // ExitThread: MainForm calls it while closing, and Exit would close the closing form again.
    internal static void tzs() => Application.ExitThread();
}

internal static class cdx
{
    internal static DialogResult ubq(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
}

internal static class cdy
{
    internal static bool ubs(Form form) => form.Validate();
}

internal static class cdz
{
    internal static bool ubu(PageSettings settings) => settings.Landscape;
}

internal static class cea
{
    internal static int ubw(Margins margins) => margins.Bottom;
}

internal static class ceb
{
    internal static int uby(Margins margins) => margins.Top;
}

internal static class cef
{
    internal static Form ucg() => Form.ActiveForm;
}

internal static class ceg
{
    // Takes the focus off the grids, so a cell still being edited is committed before the save.
    internal static bool uci(Control control) => control.Focus();
}

internal static class ceh
{
    internal static void uck(Control.ControlCollection controls, Control control) => controls.Remove(control);
}

internal static class cfc
{
    internal static PageSettings uea(PrintDocument document) => document.DefaultPageSettings;
}

internal static class cfe
{
    internal static PrintDialog uee() => new PrintDialog();
}

internal static class cff
{
    internal static void ueg(PrintDialog dialog, PrintDocument document) => dialog.Document = document;
}

internal static class cfg
{
    internal static void uei(PrintDocument document) => document.Print();
}

internal static class cfh
{
    internal static void uek(Form form, FormWindowState state) => form.WindowState = state;
}

internal static class cfo
{
    internal static void uey(Control control, bool enabled) => control.Enabled = enabled;
}

internal static class cfp
{
    internal static void ufa(Form form) => form.Activate();
}

internal static class cfq
{
    internal static void ufc(Control control) => control.BringToFront();
}

internal static class cfr
{
    internal static void ufe() => System.GC.Collect();
}

internal static class cfs
{
    internal static PrintPageEventArgs ufg(Graphics graphics, Rectangle marginBounds, Rectangle pageBounds, PageSettings settings) => new PrintPageEventArgs(graphics, marginBounds, pageBounds, settings);
}

internal static class cft
{
    internal static void ufi(Form form, FormStartPosition position) => form.StartPosition = position;
}

internal static class cfu
{
    internal static int ufk(Control control) => control.Left;
}

internal static class cfv
{
    internal static int ufm(Control control) => control.Top;
}

internal static class cfw
{
    internal static void ufo(Control control, Point location) => control.Location = location;
}

internal static class cfx
{
    internal static void ufq(Form form) => form.Close();
}

internal static class cgh
{
    internal static bool ugk(string path) => Directory.Exists(path);
}

internal static class cgi
{
    internal static DirectoryInfo ugm(string path) => Directory.CreateDirectory(path);
}

internal static class chi
{
    internal static void uim(DataGridView grid, DataGridViewCellFormattingEventHandler handler) => grid.CellFormatting += handler;
}

internal static class chj
{
    internal static int uio(DataGridViewRowCollection rows, int count) => rows.Add(count);
}

internal static class chk
{
    // Which colour is hidden; the code only shows a static Color for the last row's style.
    internal static Color uiq() => Color.LightGray;
}

internal static class cit
{
    internal static DataGridViewColumn uli(DataGridViewSortCompareEventArgs e) => e.Column;
}
