using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;

internal static class DateDayPart
{
    // The year, not the day: callers take its last two digits and subtract a year from it.
    internal static int pqz(ref DateTime value) => value.Year;
    internal static int Get(ref DateTime value) => pqz(ref value);
}

internal static class DateMonthPart
{
    internal static int prb(ref DateTime value) => value.Month;
    internal static int Get(ref DateTime value) => prb(ref value);
}

internal static class DateSlotReader
{
    internal static int prd(ref DateTime value) => value.Day;
    internal static int Get(ref DateTime value) => prd(ref value);
}

internal static class DefaultStyleProvider2
{
    internal static Color Get() => Color.Yellow;
}

internal static class DictClearer
{
    internal static void suf(OrderedDictionary dictionary) => dictionary.Clear();
    internal static void Clear(OrderedDictionary dictionary) => suf(dictionary);
}

internal static class Dictionaries
{
    internal static Dictionary<string, int> qfr() => new Dictionary<string, int>();
    internal static Dictionary<string, int> Create() => qfr();
}

internal static class DictionaryAdder
{
    internal static void qit(Dictionary<string, int> dictionary, string key, int value) => dictionary.Add(key, value);
    internal static void Add(Dictionary<string, int> dictionary, string key, int value) => qit(dictionary, key, value);
}

internal static class DictionaryChecker
{
    internal static bool qgv(Dictionary<string, string> dictionary, string key) => dictionary.ContainsKey(key);
    internal static bool Contains(Dictionary<string, string> dictionary, string key) => qgv(dictionary, key);
    internal static bool ContainsKey(Dictionary<string, string> dictionary, string key) => qgv(dictionary, key);
}

internal static class DictionaryContains
{
    internal static bool qir(Dictionary<string, int> dictionary, string key) => dictionary.ContainsKey(key);
    internal static bool Check(Dictionary<string, int> dictionary, string key) => qir(dictionary, key);
    internal static bool Contains(Dictionary<string, int> dictionary, string key) => qir(dictionary, key);
}

internal static class DictionaryCount
{
    internal static int swp(Dictionary<string, float> dictionary) => dictionary.Count;
    internal static int Count(Dictionary<string, float> dictionary) => swp(dictionary);
}

internal static class DictionaryEntryKeyReader
{
    internal static object pfu(ref DictionaryEntry entry) => entry.Key;
}

internal static class DictionaryEntryValueReader
{
    internal static object pfs(ref DictionaryEntry entry) => entry.Value;
}

internal static class DictionaryFactory
{
    internal static Dictionary<string, float> qcz() => new Dictionary<string, float>();
    internal static Dictionary<string, float> Create() => qcz();
}

internal static class DictionaryFactory2
{
    internal static Dictionary<string, double> qff() => new Dictionary<string, double>();
    internal static Dictionary<string, double> Create() => qff();
}

internal static class DictionaryFactory3
{
    internal static Dictionary<string, Hashtable> qfh() => new Dictionary<string, Hashtable>();
}

internal static class DictionaryFactory4
{
    internal static Dictionary<string, string> qfj() => new Dictionary<string, string>();
    internal static Dictionary<string, string> Create() => qfj();
}

internal static class DictionaryFactory5
{
    internal static SortedDictionary<string, Hashtable> qgb() => new SortedDictionary<string, Hashtable>();
}

internal static class DictionaryGetter
{
    internal static float qdn(Dictionary<string, float> dictionary, string key) => dictionary[key];
    internal static float Get(Dictionary<string, float> dictionary, string key) => qdn(dictionary, key);
    internal static float GetValue(Dictionary<string, float> dictionary, string key) => qdn(dictionary, key);
}

internal static class DictionaryGetter2
{
    internal static Hashtable qgt(SortedDictionary<string, Hashtable> dictionary, string key) => dictionary[key];
    internal static Hashtable Get(SortedDictionary<string, Hashtable> dictionary, string key) => qgt(dictionary, key);
}

internal static class DictionaryKeyRemover
{
    internal static void syr(OrderedDictionary dictionary, object key) => dictionary.Remove(key);
}

internal static class DictionaryKeys
{
    internal static Dictionary<string, float>.KeyCollection.Enumerator qjn(Dictionary<string, float>.KeyCollection keys) => keys.GetEnumerator();
}

internal static class DictionaryPut
{
    internal static void suj(Dictionary<int, Hashtable> dictionary, int key, Hashtable value) => dictionary[key] = value;
    internal static void Put(Dictionary<int, Hashtable> dictionary, int key, Hashtable value) => suj(dictionary, key, value);
    internal static void Set(Dictionary<int, Hashtable> dictionary, int key, Hashtable value) => suj(dictionary, key, value);
}

internal static class DictionaryReader
{
    internal static int qiv(Dictionary<string, int> dictionary, string key) => dictionary[key];
    internal static int Get(Dictionary<string, int> dictionary, string key) => qiv(dictionary, key);
}

internal static class DictionarySetValue
{
    internal static void qdp(Dictionary<string, float> dictionary, string key, float value) => dictionary[key] = value;
    internal static void Set(Dictionary<string, float> dictionary, string key, float value) => qdp(dictionary, key, value);
}

internal static class DictionarySetter
{
    internal static void qdj(Dictionary<string, float> dictionary, string key, float value) => dictionary.Add(key, value);
    internal static void Set(Dictionary<string, float> dictionary, string key, float value) => qdj(dictionary, key, value);
}

internal static class DictionaryValueMatches
{
    internal static bool sxt<TValue>(Dictionary<string, TValue> dictionary, string key) => dictionary.ContainsKey(key);
}

internal static class DictionaryValueSetter
{
    internal static void svp(SortedDictionary<int, Hashtable> dictionary, int key, Hashtable value) => dictionary.Add(key, value);
    internal static void Set(SortedDictionary<int, Hashtable> dictionary, int key, Hashtable value) => svp(dictionary, key, value);
}

internal static class DictionaryWriter
{
    internal static void qgr(SortedDictionary<string, Hashtable> dictionary, string key, Hashtable value) => dictionary.Add(key, value);
}

internal static class DictionaryWriter2
{
    internal static void qix(Dictionary<string, int> dictionary, string key, int value) => dictionary[key] = value;
    internal static void Set(Dictionary<string, int> dictionary, string key, int value) => qix(dictionary, key, value);
}

internal static class DisposeHelper
{
    internal static void ont(IDisposable disposable) => disposable.Dispose();
    internal static void Dispose(IDisposable disposable) => ont(disposable);
}

internal static class DoubleKeyMover
{
    internal static bool sxv<TValue>(ref Dictionary<string, TValue>.KeyCollection.Enumerator enumerator) => enumerator.MoveNext();
}

internal static class DoubleKeyReader
{
    internal static string sxr<TValue>(ref Dictionary<string, TValue>.KeyCollection.Enumerator enumerator) => enumerator.Current;
}

internal static class DoubleListAccess
{
    internal static double Get(List<double> list, int index) => list[index];
}

internal static class DoubleListAdder
{
    internal static void Add(List<double> list, double value) => list.Add(value);
}

internal static class DoubleListClearer
{
    internal static void Clear(List<double> list) => list.Clear();
}

internal static class DoubleListFactory
{
    internal static List<double> Create() => new List<double>();
}
