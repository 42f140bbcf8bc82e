using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

internal static class FileChecker
{
    internal static bool Contains(ComboBox.ObjectCollection items, object value) => items.Contains(value);
}

internal static class FileNameExtractor
{
    internal static string qed(string path) => Path.GetFileName(path);
}

internal static class FileWriter
{
    internal static void qeh(string sourceFileName, string destFileName, bool overwrite) => File.Copy(sourceFileName, destFileName, overwrite);
}

internal static class FloatFormatter
{
    internal static string qen(ref float value, string format) => value.ToString(format);
    internal static string Format(ref float value, string format) => qen(ref value, format);
}

internal static class FloatValuesSource
{
    internal static Dictionary<TKey, TValue>.KeyCollection qjl<TKey, TValue>(Dictionary<TKey, TValue> dictionary) => dictionary.Keys;
    internal static Dictionary<TKey, TValue>.KeyCollection GetKeys<TKey, TValue>(Dictionary<TKey, TValue> dictionary) => qjl(dictionary);
}

internal static class FontBoldChecker
{
    internal static bool IsBold(Font font) => font.Bold;
}

internal static class FontFactory
{
    internal static Font szd(string familyName, float emSize) => new Font(familyName, emSize);
    internal static Font Create(string familyName, float emSize) => szd(familyName, emSize);
    internal static Font Create(Font prototype, FontStyle newStyle) => new Font(prototype, newStyle);
}

internal static class FontFlagReader
{
    internal static bool IsSet(Font font) => font.Italic;
}

internal static class FontMetrics
{
    internal static float qlj(Font font) => font.Size;
    internal static float GetSize(Font font) => qlj(font);
}

internal static class FontProvider
{
    internal static DataGridViewCellStyle Get(DataGridViewRow row) => row.InheritedStyle;
}

internal static class FontStyleFactory
{
    internal static Font shu(string familyName, float emSize, FontStyle style) => new Font(familyName, emSize, style);
    internal static Font Create(string familyName, float emSize, FontStyle style) => shu(familyName, emSize, style);
}

internal static class FontStyleFactory3
{
    internal static Font Create(Font prototype, FontStyle newStyle) => new Font(prototype, newStyle);
}

internal static class FormatJoiner
{
    internal static string phc(string str0, string str1, string str2, string str3) => string.Concat(str0, str1, str2, str3);
    internal static string Concat(string str0, string str1, string str2, string str3) => phc(str0, str1, str2, str3);
    internal static string ConcatFour(string str0, string str1, string str2, string str3) => phc(str0, str1, str2, str3);
    internal static string Join(string str0, string str1, string str2, string str3) => phc(str0, str1, str2, str3);
}
