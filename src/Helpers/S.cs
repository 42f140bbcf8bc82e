using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

internal static class SegmentCacheClearer
{
    internal static void Clear<TKey, TValue>(Dictionary<TKey, TValue> dictionary) => dictionary.Clear();
}

internal static class SegmentCacheWriter
{
    internal static void Add<TKey, TValue>(Dictionary<TKey, TValue> dictionary, TKey key, TValue value) => dictionary.Add(key, value);
}

internal static class SettingsExistence
{
    internal static bool sxx(Dictionary<string, object> dictionary, string key) => dictionary.ContainsKey(key);
}

internal static class SettingsWriter
{
    internal static void sxz(Dictionary<string, object> dictionary, string key, object value) => dictionary.Add(key, value);
}

internal static class ShapeSerialization
{
    internal static string SubstringFromStart(string value, int length) => Strings.Left(value, length);
    internal static string RightPart(string value, int length) => Strings.Right(value, length);
    internal static System.Collections.ArrayList DeserializeShapes(string data) => new System.Collections.ArrayList { data }; // shape format not in the code: the stored text is kept as it is
    internal static string EnsureDecoded(string value) => System.Web.HttpUtility.UrlDecode(value);
    internal static string Passthrough(string value) => string.Copy(value);
}

internal static class SizeAdjuster
{
    internal static void tbv(ref SizeF size, float width) => size.Width = width;
}

internal static class SizeHelper
{
    internal static float qmh(ref SizeF size) => size.Height;
    internal static float GetHeight(ref SizeF size) => qmh(ref size);
    internal static float Adjust(ref SizeF size) => qmh(ref size);
}

internal static class SizeReader
{
    internal static float sje(ref SizeF size) => size.Width;
    internal static float GetWidth(ref SizeF size) => sje(ref size);
    internal static float Read(ref SizeF size) => sje(ref size);
}

internal static class SortColumnReader
{
    internal static int qkf(DataGridViewSortCompareEventArgs e) => e.RowIndex2;
}

internal static class SortIndexReader
{
    internal static int qkd(DataGridViewSortCompareEventArgs e) => e.RowIndex1;
}

internal static class SortIndicatorSetter
{
    internal static void qkh(DataGridViewSortCompareEventArgs e, int result) => e.SortResult = result;
}

internal static class SortModeSetter
{
    internal static void Set(DataGridViewColumn column, DataGridViewColumnSortMode mode) => column.SortMode = mode;
    internal static void SetSortMode(DataGridViewColumn column, DataGridViewColumnSortMode mode) => Set(column, mode);
}

internal static class SortedAdder
{
    internal static void swd<TKey, TValue>(SortedDictionary<TKey, TValue> dictionary, TKey key, TValue value) => dictionary.Add(key, value);
}

internal static class SortedClearer
{
    internal static void svz<TKey, TValue>(SortedDictionary<TKey, TValue> dictionary) => dictionary.Clear();
}

internal static class SortedContains
{
    internal static bool swb<TKey, TValue>(SortedDictionary<TKey, TValue> dictionary, TKey key) => dictionary.ContainsKey(key);
}

internal static class SortedCountHelper
{
    internal static int syd<TKey, TValue>(SortedDictionary<TKey, TValue> dictionary) => dictionary.Count;
}

internal static class SortedDictionaryAdder
{
    internal static void Set<TKey, TValue>(SortedDictionary<TKey, TValue> dictionary, TKey key, TValue value) => dictionary[key] = value;
}

internal static class SortedDictionaryFactory
{
    internal static SortedDictionary<int, System.Collections.Hashtable> svd() => new SortedDictionary<int, System.Collections.Hashtable>();
    internal static SortedDictionary<int, System.Collections.Hashtable> Create() => svd();
}

internal static class SortedDictionaryFactory2
{
    internal static SortedDictionary<string, string> svv() => new SortedDictionary<string, string>();
}

internal static class SortedDictionaryFactory3
{
    internal static SortedDictionary<string, float> Create() => new SortedDictionary<string, float>();
}

internal static class SortedEnumeratorFactory
{
    internal static SortedDictionary<TKey, TValue>.KeyCollection.Enumerator svh<TKey, TValue>(SortedDictionary<TKey, TValue>.KeyCollection keys) => keys.GetEnumerator();
    internal static SortedDictionary<TKey, TValue>.KeyCollection.Enumerator Create<TKey, TValue>(SortedDictionary<TKey, TValue>.KeyCollection keys) => svh(keys);
}

internal static class SortedKeyChecker
{
    internal static bool ContainsKey<TKey, TValue>(SortedDictionary<TKey, TValue> dictionary, TKey key) => dictionary.ContainsKey(key);
}

internal static class StringAppender
{
    internal static string ovq(string first, string second) => string.Concat(first, second);
    internal static string Append(string first, string second) => ovq(first, second);
    internal static string Concat(string first, string second) => ovq(first, second);
}

internal static class StringComparer
{
    internal static int sxj(string first, string second) => string.Compare(first, second);
}

internal static class StringComparer2
{
    internal static bool pho(string first, string second) => Operators.CompareString(first, second, false) != 0;
    internal static bool AreDifferent(string first, string second) => pho(first, second);
    internal static bool Check(string first, string second) => pho(first, second);
    internal static bool Compare(string first, string second) => pho(first, second);
    internal static bool Differs(string first, string second) => pho(first, second);
    internal static bool NotEqual(string first, string second) => pho(first, second);
    internal static bool NotEquals(string first, string second) => pho(first, second);
}

internal static class StringEquality
{
    internal static bool pmg(string first, string second) => Operators.CompareString(first, second, false) == 0;
    internal static bool AreEqual(string first, string second) => pmg(first, second);
}

internal static class StringFormatFactory
{
    internal static StringFormat suz() => new StringFormat();
    internal static StringFormat Create() => suz();
}

internal static class StringFormatFlagsSetter
{
    internal static void tdt(StringFormat format, StringFormatFlags flags) => format.FormatFlags = flags;
}

internal static class StringIndexOf
{
    internal static int qgl(string value, string part) => value.IndexOf(part);
    internal static int Find(string value, string part) => qgl(value, part);
    internal static int IndexOf(string value, string part) => qgl(value, part);
}

internal static class StringJoiner
{
    internal static string pjo(string first, string second, string third) => string.Concat(first, second, third);
    internal static string ConcatThree(string first, string second, string third) => pjo(first, second, third);
}

internal static class StringJoiner2
{
    internal static string pke(string[] values) => string.Concat(values);
    internal static string Concat(string[] values) => pke(values);
    internal static string Join(string[] values) => pke(values);
}

internal static class StringLength
{
    internal static int oox(string value) => value.Length;
    internal static int Get(string value) => oox(value);
    internal static int Length(string value) => oox(value);
    internal static int Of(string value) => oox(value);
}

internal static class StringOrdering
{
    internal static int opp(string first, string second) => Operators.CompareString(first, second, false);
    internal static int Compare(string first, string second) => opp(first, second);
}

internal static class StringReplacer
{
    internal static string plo(string value, string oldValue, string newValue) => value.Replace(oldValue, newValue);
    internal static string Replace(string value, string oldValue, string newValue) => plo(value, oldValue, newValue);
}

internal static class StringSlicer
{
    internal static string opn(string value, int startIndex, int length) => value.Substring(startIndex, length);
    internal static string Slice(string value, int startIndex, int length) => opn(value, startIndex, length);
    internal static string Substring(string value, int startIndex, int length) => opn(value, startIndex, length);
}

internal static class StringSplitter
{
    internal static string[] qgj(string value, char[] separator) => value.Split(separator);
    internal static string[] Split(string value, char[] separator) => qgj(value, separator);
}

internal static class StringTrimmer
{
    internal static string pmy(string value) => value.Trim();
    internal static string Trim(string value) => pmy(value);
}

internal static class StringTrimmer2
{
    // Upper or lower case is not pinned by the code; both sides of every comparison pass through it.
    internal static string psr(string value) => value.ToUpper();
    internal static string Trim(string value) => psr(value);
}
