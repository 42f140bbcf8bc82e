using System.Collections;
using System.Collections.Generic;

internal static class NestedDictionaryFactory
{
    internal static SortedDictionary<string, SortedDictionary<string, Hashtable>> qfz() => new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
    internal static SortedDictionary<string, SortedDictionary<string, Hashtable>> Create() => qfz();
}

internal static class NestedMapFactory
{
    internal static SortedDictionary<string, Dictionary<string, float>> swr() => new SortedDictionary<string, Dictionary<string, float>>();
}

internal static class NullChecker
{
    internal static bool pgy(string value) => string.IsNullOrEmpty(value);
    internal static bool IsNullOrEmpty(string value) => pgy(value);
}

internal static class NumberParser
{
    internal static float qez(string s) => float.Parse(s);
}
