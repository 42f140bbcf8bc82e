using System.Collections.Generic;

internal static class agl
{
    internal static bool qgp<TKey, TValue>(SortedDictionary<TKey, TValue> dictionary, TKey key) => dictionary.ContainsKey(key);
}

internal static class agq
{
    internal static void qgz<TKey, TValue>(Dictionary<TKey, TValue> dictionary) => dictionary.Clear();
}

internal static class ahd
{
    internal static string qhz(ref double value, string format) => value.ToString(format);
}
