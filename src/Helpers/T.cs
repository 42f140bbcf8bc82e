using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;

internal static class TableDisposer
{
    internal static void pns(DataTable table) => table.Dispose();
}

internal static class TableFactory
{
    internal static DataTable pow() => new DataTable();
}

internal static class TagParser
{
    internal static void Reset<TKey, TValue>(Dictionary<TKey, TValue> dictionary) => dictionary.Clear();
}

internal static class TextDrawer
{
    internal static void qmd(Graphics graphics, string text, Font font, Brush brush, float x, float y, StringFormat format) => graphics.DrawString(text, font, brush, x, y, format);
}

internal static class TextDrawer2
{
    internal static void tef(Graphics graphics, string text, Font font, Brush brush, RectangleF bounds) => graphics.DrawString(text, font, brush, bounds);
}

internal static class TextMeasurer
{
    internal static SizeF qmf(Graphics graphics, string text, Font font) => graphics.MeasureString(text, font);
    internal static SizeF Measure(Graphics graphics, string text, Font font) => qmf(graphics, text, font);
}

internal static class TextTableQuery
{
    internal static bool HasKey<TKey, TValue>(Dictionary<TKey, TValue> dictionary, TValue value) => dictionary.ContainsValue(value);
}

internal static class TextTableState
{
    internal static bool IsLoaded<TKey, TValue>(Dictionary<TKey, TValue> dictionary, TKey key) => dictionary.ContainsKey(key);
}

internal static class TextTrimmer
{
    internal static string prz(string path) => Path.GetFileNameWithoutExtension(path);
}

internal static class ToText
{
    internal static string pee(object value) => value.ToString();
}

internal static class TotalMarker
{
    internal static void Mark(Hashtable table, object key) => table.Remove(key);
}

internal static class TypeHandleProvider
{
    internal static Type ood(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle);
}
