using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

internal static class bh
{
    // The re-encoded image is stored as Base64 text, as the image loader reads it back.
    internal static string dlv(MemoryStream stream) => Convert.ToBase64String(stream.ToArray());
}

internal static class bkj
{
    internal static void soo(Hashtable table, object key) => table.Remove(key);
}

internal static class bnv
{
    internal static bool svn<TKey, TValue>(SortedDictionary<TKey, TValue> dictionary, TKey key) => dictionary.ContainsKey(key);
}

internal static class boi
{
    internal static void swn<TKey, TValue>(SortedDictionary<TKey, TValue> dictionary) => dictionary.Clear();
}

internal static class bos
{
    internal static Dictionary<TKey, TValue> sxh<TKey, TValue>(Dictionary<TKey, TValue> dictionary) => new Dictionary<TKey, TValue>(dictionary);
}

internal static class bpd
{
    internal static object syb(Dictionary<string, object> dictionary, string key) => dictionary[key];
}

internal static class bpf
{
    internal static bool syf<TKey, TValue>(Dictionary<TKey, TValue> dictionary, TKey key) => dictionary.ContainsKey(key);
}

internal static class bpg
{
    internal static TKey syh<TKey, TValue>(ref Dictionary<TKey, TValue>.KeyCollection.Enumerator enumerator) => enumerator.Current;
}

internal static class bph
{
    internal static bool syj<TKey, TValue>(ref Dictionary<TKey, TValue>.KeyCollection.Enumerator enumerator) => enumerator.MoveNext();
}

internal static class bpi
{
    internal static void syl(ArrayList list, object value) => list.Remove(value);
}

internal static class bpj
{
    internal static void syn(ArrayList list) => list.Sort();
}

internal static class bpn
{
    internal static SortedDictionary<string, double> syv() => new SortedDictionary<string, double>();
}

internal static class bpo
{
    internal static bool syx(SortedDictionary<string, double> dictionary, string key) => dictionary.ContainsKey(key);
}

internal static class bpp
{
    internal static void syz(SortedDictionary<string, double> dictionary, string key, double value) => dictionary.Add(key, value);
}

internal static class bqp
{
    internal static int taz<TKey, TValue>(SortedDictionary<TKey, TValue> dictionary) => dictionary.Count;
}

internal static class bqr
{
    internal static SortedDictionary<float, Dictionary<string, float>> tbd() => new SortedDictionary<float, Dictionary<string, float>>();
}

internal static class bqs
{
    internal static List<float> tbf() => new List<float>();
}

internal static class bqt
{
    internal static void tbh(List<float> list, float value) => list.Add(value);
}

internal static class bqu
{
    internal static TKey tbj<TKey, TValue>(ref SortedDictionary<TKey, TValue>.KeyCollection.Enumerator enumerator) => enumerator.Current;
}

internal static class bqv
{
    internal static bool tbl<TKey, TValue>(ref SortedDictionary<TKey, TValue>.KeyCollection.Enumerator enumerator) => enumerator.MoveNext();
}

internal static class bqw
{
    internal static float tbn(List<float> list, int index) => list[index];
}

internal static class brf
{
    internal static void tcf<TKey, TValue>(Dictionary<TKey, TValue> dictionary) => dictionary.Clear();
}

internal static class brr
{
    internal static bool tdd<TKey, TValue>(Dictionary<TKey, TValue> dictionary, TKey key) => dictionary.ContainsKey(key);
}

internal static class brs
{
    internal static Dictionary<string, Dictionary<string, double>> tdf() => new Dictionary<string, Dictionary<string, double>>();
}

internal static class brt
{
    internal static bool tdh<TKey, TValue>(Dictionary<TKey, TValue> dictionary, TKey key) => dictionary.ContainsKey(key);
}

internal static class brw
{
    internal static bool tdn(PrintPageEventArgs e) => e.HasMorePages;
}

internal static class brx
{
    internal static void tdp(PageSettings settings, bool landscape) => settings.Landscape = landscape;
}

internal static class bsu
{
    internal static bool tfj() => SystemInformation.TerminalServerSession;
}

internal static class bsv
{
    internal static PropertyInfo tfl(Type type, string name, BindingFlags flags) => type.GetProperty(name, flags);
}

internal static class bsw
{
    // A property that the (hidden) name finds nothing for is left alone.
    internal static void tfn(PropertyInfo property, object target, object value, object[] index) => property?.SetValue(target, value, index);
}

internal static class bue
{
    internal static bool tid(DataGridViewSelectedRowCollection rows, DataGridViewRow row) => rows.Contains(row);
}
