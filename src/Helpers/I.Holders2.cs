using System.Collections;
using System.Collections.Generic;

internal static class InstanceHolder299
{
	internal static bool qgp(SortedDictionary<string, Hashtable> dictionary, string key) => dictionary.ContainsKey(key);
}

internal static class InstanceHolder304
{
	internal static void qgz(Dictionary<string, float> dictionary) => dictionary.Clear();
}
