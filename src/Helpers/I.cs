using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

internal static class ImageDrawer
{
    internal static void qmn(Graphics graphics, Image image, int x, int y, int width, int height) => graphics.DrawImage(image, x, y, width, height);
}

internal static class IndexSetter
{
    internal static void sxd(IDictionary dictionary) => dictionary.Clear();
}

internal static class InfinityChecker
{
    internal static bool pur(double value) => double.IsInfinity(value);
    internal static bool IsInfinity(double value) => pur(value);
    internal static bool IsInvalid(double value) => pur(value);
}

internal static class InputValidator
{
    // Case folding: callers compare the result so that case differences do not count.
    internal static string opf(string value) => Strings.UCase(value);
    internal static string Clean(string value) => opf(value);
    internal static string Escape(string value) => opf(value);
    internal static string Normalize(string value) => opf(value);
    internal static string Sanitize(string value) => opf(value);
    internal static string Validate(string value) => opf(value);
}

internal static class IntParser
{
    internal static int poo(object value) => Conversions.ToInteger(value);
    internal static int Parse(object value) => poo(value);
}

internal static class IntToString
{
    internal static string pvz(ref int value) => value.ToString();
    internal static string Convert(ref int value) => pvz(ref value);
    internal static string FromInt(ref int value) => pvz(ref value);
}

internal static class IntWrapper
{
    internal static int pik(ICollection collection) => collection.Count;
}

internal static class IsNullOrEmpty
{
    // File.Exists: callers delete or confirm overwriting the path when this is true.
    internal static bool pne(string path) => System.IO.File.Exists(path);
}

internal static class ItemCheckIndex
{
    internal static int uiy(ItemCheckEventArgs e) => e.Index;
}

internal static class ItemRemover
{
    internal static void RemoveAt(DataGridViewColumnCollection columns, int index) => columns.RemoveAt(index);
}

internal static class ItemSetter
{
    internal static void sxf(IDictionary dictionary) => dictionary.Clear();
}

internal static class ItemVisibilitySetter
{
    internal static void trj(ToolStripItem item, bool value) => item.Visible = value;
}

internal static class InstanceHolder120
{
    internal static string psv(string path) => Path.GetFileNameWithoutExtension(path);
}

internal static class InstanceHolder299
{
	internal static bool qgp(SortedDictionary<string, Hashtable> dictionary, string key) => dictionary.ContainsKey(key);
}

internal static class InstanceHolder304
{
	internal static void qgz(Dictionary<string, float> dictionary) => dictionary.Clear();
}
