using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

internal static class PadText
{
    internal static string qhh(string value, char oldChar, char newChar) => value.Replace(oldChar, newChar);
}

internal static class PageAdvancer
{
    internal static void sul(PrintPageEventArgs e, bool value) => e.HasMorePages = value;
    internal static void Apply(PrintPageEventArgs e, bool value) => sul(e, value);
    internal static void SetHasMorePages(PrintPageEventArgs e, bool value) => sul(e, value);
}

internal static class PageBoundsProvider
{
    internal static PageSettings sun(PrintPageEventArgs e) => e.PageSettings;
    internal static PageSettings Get(PrintPageEventArgs e) => sun(e);
    internal static PageSettings GetPageSettings(PrintPageEventArgs e) => sun(e);
}

internal static class PageEndMarker
{
    // Cancel: callers set it after a load failure and return; PageAdvancer sets HasMorePages.
    internal static void sud(PrintPageEventArgs e, bool value) => e.Cancel = value;
    internal static void Apply(PrintPageEventArgs e, bool value) => sud(e, value);
    internal static void Mark(PrintPageEventArgs e, bool value) => sud(e, value);
    internal static void Set(PrintPageEventArgs e, bool value) => sud(e, value);
    internal static void SetCancel(PrintPageEventArgs e, bool value) => sud(e, value);
    internal static void SetHasMorePages(PrintPageEventArgs e, bool value) => sud(e, value);
}

internal static class PageHasMore
{
    internal static bool suh(PrintPageEventArgs e) => e.Cancel;
    internal static bool Check(PrintPageEventArgs e) => suh(e);
    internal static bool Get(PrintPageEventArgs e) => suh(e);
    internal static bool HasMorePages(PrintPageEventArgs e) => suh(e);
}

internal static class PageSettingsFactory
{
    internal static PageSettings uae() => new PageSettings();
}

internal static class PaperSizeSetter
{
    internal static void uak(Margins margins, int value) => margins.Top = value;
}

internal static class PathExistsChecker
{
    internal static bool Exists(string path) => File.Exists(path);
}

internal static class PathHelper
{
    internal static string GetPath(string path) => Path.GetFullPath(path);
    internal static string Prepare(string path) => GetPath(path);
}

internal static class PenCaster
{
    internal static object szf(Pen pen) => pen.Clone();
    internal static object Clone(Pen pen) => szf(pen);
}

internal static class PenColorSetter
{
    internal static void szh(Pen pen, Color color) => pen.Color = color;
    internal static void SetColor(Pen pen, Color color) => szh(pen, color);
}

internal static class PenFactory
{
    internal static Pen snw(Color color, float width) => new Pen(color, width);
    internal static Pen Create(Color color, float width) => snw(color, width);
}

internal static class PrinterSetter
{
    internal static void uam(Margins margins, int value) => margins.Bottom = value;
}

internal static class ProgressHelper
{
    internal static void qdv(ProgressBar bar, int value) => bar.Maximum = value;
    internal static void Apply(ProgressBar bar, int value) => qdv(bar, value);
    internal static void SetMaximum(ProgressBar bar, int value) => qdv(bar, value);
}

internal static class ProgressMaximum
{
    internal static int qdt(ICollection collection) => collection.Count;
}

internal static class ProgressReset
{
    internal static void qdz(ProgressBar bar) => bar.PerformStep();
    internal static void Advance(ProgressBar bar) => qdz(bar);
    internal static void Apply(ProgressBar bar) => qdz(bar);
}
