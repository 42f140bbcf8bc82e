using System.Collections.Generic;
using System.Drawing;
using Microsoft.VisualBasic.CompilerServices;

internal static class ValueAppender
{
    internal static void qhd<TKey, TValue>(Dictionary<TKey, TValue> dictionary, TKey key, TValue value) => dictionary[key] = value;
}

internal static class ValueCollector
{
    internal static SortedDictionary<TKey, TValue> svt<TKey, TValue>(SortedDictionary<TKey, TValue> dictionary) => new SortedDictionary<TKey, TValue>(dictionary);
    internal static SortedDictionary<TKey, TValue> Collect<TKey, TValue>(SortedDictionary<TKey, TValue> dictionary) => svt(dictionary);
}

internal static class ValueComparer
{
    internal static bool Compare(Color first, Color second) => first == second;
}

internal static class ValueConverter
{
    internal static int ppe(object value) => Conversions.ToInteger(value);
}
