using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

internal static class ActionRunnerA
{
    internal static void qhn(ProgressBar bar, int value) => bar.Value = value;
    internal static void Run(ProgressBar bar, int value) => qhn(bar, value);
    internal static void SetValue(ProgressBar bar, int value) => qhn(bar, value);
}

internal static class ActionRunnerB
{
    internal static void ulk(Control control) => control.Refresh();
}

internal static class ActionRunnerC
{
    internal static void qhl(ProgressBar bar, int value) => bar.Minimum = value;
    internal static void Apply(ProgressBar bar, int value) => qhl(bar, value);
    internal static void Run(ProgressBar bar, int value) => qhl(bar, value);
    internal static void SetMinimum(ProgressBar bar, int value) => qhl(bar, value);
}

internal static class ActionRunnerD
{
    internal static void qhp(ProgressBar bar, int value) => bar.Step = value;
    internal static void Apply(ProgressBar bar, int value) => qhp(bar, value);
    internal static void Run(ProgressBar bar, int value) => qhp(bar, value);
    internal static void SetStep(ProgressBar bar, int value) => qhp(bar, value);
}

internal static class ActionRunnerE
{
    internal static void stg(Control control) => control.Refresh();
}

internal static class AlignmentSetter
{
    internal static void svb(StringFormat format, StringAlignment alignment) => format.Alignment = alignment;
    internal static void Set(StringFormat format, StringAlignment alignment) => svb(format, alignment);
    internal static void SetAlignment(StringFormat format, StringAlignment alignment) => svb(format, alignment);
}

internal static class AlignmentSetter2
{
    internal static void tor(DataGridViewCellStyle style, DataGridViewContentAlignment alignment) => style.Alignment = alignment;
    internal static void Set(DataGridViewCellStyle style, DataGridViewContentAlignment alignment) => tor(style, alignment);
}

// Called on a non-empty number typed into a cell, with a hidden format id and a column; what it
// did to the text is hidden and nothing in the callers pins it, so the text stays as typed.
internal static class ApplyPlaceholder
{
    internal static void epi(ReportModel model, ref string text, string format, int column) { }
    internal static void Apply(ReportModel model, ref string text, string format, int column) => epi(model, ref text, format, column);
}

internal static class Approximation
{
    internal static double Evaluate(double value) => Math.Log(value);
}

internal static class Arithmetic
{
    internal static double Power(double x, double y) => Math.Pow(x, y);
    internal static double Combine(double x, double y) => Power(x, y);
}

internal static class ArrayAccess
{
    internal static int GetIndex(Array array, int dimension) => array.GetUpperBound(dimension);
}

internal static class AsciiEncodingFactory
{
    internal static ASCIIEncoding qan() => new ASCIIEncoding();
}
