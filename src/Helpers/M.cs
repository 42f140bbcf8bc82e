using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

internal static class MarginCalculator
{
    internal static Rectangle sub(PrintPageEventArgs e) => e.MarginBounds;
    internal static Rectangle GetBounds(PrintPageEventArgs e) => sub(e);
    internal static Rectangle GetMarginBounds(PrintPageEventArgs e) => sub(e);
}

internal static class MarginMath
{
    internal static int sur(Margins margins) => margins.Left;
    internal static int GetLeft(Margins margins) => sur(margins);
    internal static int GetValue(Margins margins) => sur(margins);
}

internal static class MarginReader
{
    internal static Margins sup(PageSettings settings) => settings.Margins;
    internal static Margins GetMargins(PageSettings settings) => sup(settings);
    internal static Margins Read(PageSettings settings) => sup(settings);
}

internal static class MarginsSetter
{
    internal static void uag(Margins margins, int value) => margins.Left = value;
}

internal static class MathFunctions
{
    // Square root, as the comment at ReportPrinter2.cs CalculateItem says.
    internal static double oxo(double value) => Math.Sqrt(value);
    internal static double Apply(double value) => oxo(value);
}

internal static class MemoryStreamFactory
{
    internal static MemoryStream opv(byte[] buffer) => new MemoryStream(buffer);
}

internal static class MessageDisplay
{
    internal static DialogResult qef(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
    internal static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => qef(text, caption, buttons, icon);
}
