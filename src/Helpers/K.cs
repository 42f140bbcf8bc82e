using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

internal static class KeyCharFilter
{
    internal static bool IsAccepted(char c) => char.IsLetterOrDigit(c);
}

internal static class KeyChecker
{
    // IDictionary: the readable pieces also pass ReportModel.Overrides, a Dictionary<string, string>.
    internal static bool ppa(IDictionary table, object key) => table.Contains(key);
    internal static bool Contains(IDictionary table, object key) => ppa(table, key);
    internal static bool ContainsKey(IDictionary table, object key) => ppa(table, key);
    internal static bool HasKey(IDictionary table, object key) => ppa(table, key);
}

internal static class KeyCollectionFactory
{
    internal static SortedDictionary<TKey, TValue>.KeyCollection svf<TKey, TValue>(SortedDictionary<TKey, TValue> dictionary) => dictionary.Keys;
    internal static SortedDictionary<TKey, TValue>.KeyCollection GetKeys<TKey, TValue>(SortedDictionary<TKey, TValue> dictionary) => svf(dictionary);
}

internal static class KeyExists
{
    internal static bool qdd<TKey, TValue>(Dictionary<TKey, TValue> dictionary, TKey key) => dictionary.ContainsKey(key);
}

internal static class KeyExists2
{
    internal static bool qgx(IList list, object value) => list.Contains(value);
    internal static bool Contains(IList list, object value) => qgx(list, value);
}

internal static class KeySender
{
    internal static void Send(string keys) => SendKeys.Send(keys);
}

internal static class KeysOf
{
    internal static SortedDictionary<TKey, TValue>.KeyCollection swf<TKey, TValue>(SortedDictionary<TKey, TValue> dictionary) => dictionary.Keys;
}

internal static class KindReader
{
    internal static int pmc(string value) => value.Length;
}
