using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

internal static class HashtableClearer
{
    internal static void qev(Hashtable table) => table.Clear();
    internal static void Clear(Hashtable table) => qev(table);
}

internal static class HashtableCopier
{
    internal static Hashtable qhj(Hashtable table) => (Hashtable)table.Clone();
    internal static Hashtable Copy(Hashtable table) => qhj(table);
}

internal static class HashtableEnumeratorSource
{
    internal static IDictionaryEnumerator pfq(Hashtable table) => table.GetEnumerator();
}

internal static class HashtableFactory
{
    internal static Hashtable qer() => new Hashtable();
    internal static Hashtable Create() => qer();
}

internal static class HashtableLoader
{
    internal static void sxp<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key, TValue value) => dictionary[key] = value;
}

internal static class HashtableReader
{
    // IDictionary: the readable pieces also pass ReportModel.Settings, a Dictionary<string, string>.
    internal static object ppc(IDictionary table, object key) => table[key];
    internal static object Get(IDictionary table, object key) => ppc(table, key);
    internal static object GetItem(IDictionary table, object key) => ppc(table, key);
    internal static object GetValue(IDictionary table, object key) => ppc(table, key);
    internal static object Read(IDictionary table, object key) => ppc(table, key);
}

internal static class HashtableWriter
{
    // Add, not the indexer: callers test KeyChecker.ppa first and use HashtableWriter2 for a present key.
    internal static void qbp(Hashtable table, object key, object value) => table.Add(key, value);
    internal static void Add(Hashtable table, object key, object value) => qbp(table, key, value);
    internal static void Set(Hashtable table, object key, object value) => qbp(table, key, value);
    internal static void Write(Hashtable table, object key, object value) => qbp(table, key, value);
}

internal static class HashtableWriter2
{
    internal static void pfw(Hashtable table, object key, object value) => table[key] = value;
    internal static void Set(Hashtable table, object key, object value) => pfw(table, key, value);
    internal static void SetItem(Hashtable table, object key, object value) => pfw(table, key, value);
    internal static void Write(Hashtable table, object key, object value) => pfw(table, key, value);
}

internal static class HeightCalc
{
    internal static int sux(Margins margins) => margins.Right;
    internal static int GetValue(Margins margins) => sux(margins);
}

internal static class HeightCalculator
{
    internal static int sni(ref Rectangle rect) => rect.Top;
    internal static int Calculate(ref Rectangle rect) => sni(ref rect);
    internal static int GetTop(ref Rectangle rect) => sni(ref rect);
    internal static int GetValue(ref Rectangle rect) => sni(ref rect);
}

internal static class HighlightColor
{
    internal static Color Get() => Color.Yellow;
}
