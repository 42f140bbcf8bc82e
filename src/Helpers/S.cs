using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;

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

internal static class SelfInstanceHolder001
{
    internal static string qmp() => Path.GetTempPath();
}

internal static class SelfInstanceHolder003
{
    internal static void qmt(Image image, string path) => image.Save(path);
}

internal static class SelfInstanceHolder004
{
    internal static byte[] qmz(string text) => Convert.FromBase64String(text);
}

internal static class SelfInstanceHolder007
{
    internal static void Close(RegistryKey key) => key.Close();
}

internal static class SelfInstanceHolder008
{
    internal static RegistryKey OpenSubKey(RegistryKey key, string name) => key.OpenSubKey(name);
}

internal static class SelfInstanceHolder009
{
    internal static object GetValue(RegistryKey key, string name) => key.GetValue(name);
}

internal static class SelfInstanceHolder010
{
    internal static double qnl(double value) => Math.Floor(value);
    internal static double Apply(double value) => qnl(value);
    internal static double Invoke(double value) => qnl(value);
    internal static double ToWhole(double value) => qnl(value);
}

internal static class SelfInstanceHolder011
{
    internal static double qnn(double value) => Math.Round(value);
    internal static double Invoke(double value) => qnn(value);
}

internal static class SelfInstanceHolder012
{
    // The container type is not declared anywhere yet (ReportModel is missing).
    internal static bool ContainsKey<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key) => dictionary.ContainsKey(key);
}

internal static class SelfInstanceHolder013
{
    internal static SortedDictionary<string, float>.KeyCollection qnr(SortedDictionary<string, float> dictionary) => dictionary.Keys;
}

internal static class SelfInstanceHolder016
{
    internal static bool qnx(SortedDictionary<string, Dictionary<string, float>> dictionary, string key) => dictionary.ContainsKey(key);
}

internal static class SelfInstanceHolder017
{
    internal static float qnz(SortedDictionary<string, float> dictionary, string key) => dictionary[key];
    internal static float Get(SortedDictionary<string, float> dictionary, string key) => qnz(dictionary, key);
}

internal static class SelfInstanceHolder018
{
    internal static bool qob(double value) => double.IsNaN(value);
    internal static bool IsInvalid(double value) => qob(value);
    internal static bool IsNaN(double value) => qob(value);
}

internal static class SelfInstanceHolder020
{
    internal static string qof(ref double value) => value.ToString();
    internal static string Box(ref double value) => qof(ref value);
    internal static string Format(ref double value) => qof(ref value);
    internal static string ToObject(ref double value) => qof(ref value);
}

internal static class SelfInstanceHolder021
{
    internal static bool qoh(Dictionary<string, double> dictionary, string key) => dictionary.ContainsKey(key);
}

internal static class SelfInstanceHolder022
{
    internal static double qoj(Dictionary<string, double> dictionary, string key) => dictionary[key];
    internal static double GetValue(Dictionary<string, double> dictionary, string key) => qoj(dictionary, key);
}

internal static class SelfInstanceHolder023
{
    internal static void qol(ArrayList list, int index, object value) => list.Insert(index, value);
}

internal static class SelfInstanceHolder027
{
    internal static int qot(int value) => Math.Abs(value);
}

internal static class SelfInstanceHolder028
{
    internal static SortedDictionary<string, Hashtable>.KeyCollection qov(SortedDictionary<string, Hashtable> dictionary) => dictionary.Keys;
    internal static SortedDictionary<string, Hashtable>.KeyCollection GetKeys(SortedDictionary<string, Hashtable> dictionary) => qov(dictionary);
    internal static SortedDictionary<string, Hashtable>.KeyCollection Keys(SortedDictionary<string, Hashtable> dictionary) => qov(dictionary);
}

internal static class SelfInstanceHolder029
{
    internal static SortedDictionary<string, Hashtable>.KeyCollection.Enumerator qox(SortedDictionary<string, Hashtable>.KeyCollection keys) => keys.GetEnumerator();
    internal static SortedDictionary<string, Hashtable>.KeyCollection.Enumerator GetEnumerator(SortedDictionary<string, Hashtable>.KeyCollection keys) => qox(keys);
}

internal static class SelfInstanceHolder030
{
    internal static string qoz(ref SortedDictionary<string, Hashtable>.KeyCollection.Enumerator enumerator) => enumerator.Current;
    internal static string Current(ref SortedDictionary<string, Hashtable>.KeyCollection.Enumerator enumerator) => qoz(ref enumerator);
    internal static string GetCurrent(ref SortedDictionary<string, Hashtable>.KeyCollection.Enumerator enumerator) => qoz(ref enumerator);
}

internal static class SelfInstanceHolder031
{
    internal static bool qpb(ref SortedDictionary<string, Hashtable>.KeyCollection.Enumerator enumerator) => enumerator.MoveNext();
    internal static bool MoveNext(ref SortedDictionary<string, Hashtable>.KeyCollection.Enumerator enumerator) => qpb(ref enumerator);
}

internal static class SelfInstanceHolder034
{
    internal static bool qph(Dictionary<string, bool> dictionary, string key) => dictionary[key];
    internal static bool Get(Dictionary<string, bool> dictionary, string key) => qph(dictionary, key);
}

internal static class SelfInstanceHolder039
{
    internal static void qpr(Dictionary<string, bool> dictionary, string key, bool value) => dictionary[key] = value;
    internal static void Set(Dictionary<string, bool> dictionary, string key, bool value) => qpr(dictionary, key, value);
}

internal static class SelfInstanceHolder040
{
    internal static double qpt(double value) => Math.Ceiling(value);
}

internal static class SelfInstanceHolder043
{
    internal static ArrayList qpz(ArrayList list) => (ArrayList)list.Clone();
    internal static ArrayList Clone(ArrayList list) => qpz(list);
    internal static ArrayList Copy(ArrayList list) => qpz(list);
}

internal static class SelfInstanceHolder045
{
    internal static bool Contains(Dictionary<string, bool> dictionary, string key) => dictionary.ContainsKey(key);
}

internal static class SelfInstanceHolder046
{
    internal static DialogResult qqf(string text) => MessageBox.Show(text);
}

internal static class SelfInstanceHolder057
{
    internal static Process qrb(string fileName) => Process.Start(fileName);
    internal static Process Run(string fileName) => qrb(fileName);
}

internal static class SelfInstanceHolder058
{
    internal static void qrd(IDisposable component) => component.Dispose();
}

internal static class SelfInstanceHolder059
{
    internal static void Release(SQLiteConnection connection) => SQLiteConnection.ClearPool(connection);
}

internal static class SelfInstanceHolder060
{
    internal static OleDbDataReader qrh(OleDbCommand command, CommandBehavior behavior) => command.ExecuteReader(behavior);
}

internal static class SelfInstanceHolder061
{
    internal static bool qrj(OleDbDataReader reader) => reader.Read();
}

internal static class SelfInstanceHolder062
{
    internal static int qrl(OleDbDataReader reader, string name) => reader.GetOrdinal(name);
}

internal static class SelfInstanceHolder063
{
    internal static void qrn(OleDbDataReader reader) => reader.Close();
}

internal static class SelfInstanceHolder064
{
    internal static SQLiteDataAdapter qrp(string commandText, SQLiteConnection connection) => new SQLiteDataAdapter(commandText, connection);
}

internal static class SelfInstanceHolder065
{
    internal static int qrr(System.Data.Common.DbDataAdapter adapter, DataTable table) => adapter.Fill(table);
}

internal static class SelfInstanceHolder066
{
    internal static SqlCeDataAdapter qrt(string commandText, SqlCeConnection connection) => new SqlCeDataAdapter(commandText, connection);
}

internal static class SelfInstanceHolder068
{
    internal static float ReadSingle(OleDbDataReader reader, int ordinal) => reader.GetFloat(ordinal);
}

internal static class SelfInstanceHolder069
{
    internal static float ToSingle(object value) => Convert.ToSingle(value);
}

internal static class SelfInstanceHolder070
{
    internal static bool qsb(OleDbDataReader reader, int ordinal) => reader.IsDBNull(ordinal);
}

internal static class SelfInstanceHolder071
{
    internal static int qsd(OleDbDataReader reader, int ordinal) => reader.GetInt32(ordinal);
}

internal static class SelfInstanceHolder072
{
    internal static string qsf(OleDbDataReader reader, int ordinal) => reader.GetString(ordinal);
}

internal static class SelfInstanceHolder073
{
    internal static void qsh(OrderedDictionary dictionary, object key, object value) => dictionary.Add(key, value);
    internal static void Add(OrderedDictionary dictionary, object key, object value) => qsh(dictionary, key, value);
}

internal static class SelfInstanceHolder074
{
    internal static bool qsj(string text, int index) => char.IsDigit(text, index);
}

internal static class SelfInstanceHolder075
{
    internal static object qsl(Array array, int index) => array.GetValue(index);
    internal static object ElementAt(Array array, int index) => qsl(array, index);
    internal static object GetItem(Array array, int index) => qsl(array, index);
}

internal static class SelfInstanceHolder076
{
    internal static string qsn() => Application.StartupPath;
}

internal static class SelfInstanceHolder077
{
    internal static Image qsp(Stream stream) => Image.FromStream(stream);
}

internal static class SelfInstanceHolder082
{
    internal static string qsz(ref float value) => value.ToString();
    internal static string Read(ref float value) => qsz(ref value);
    internal static string ToText(ref float value) => qsz(ref value);
}

internal static class SelfInstanceHolder083
{
    internal static int qtb(string text) => int.Parse(text);
    internal static int Register(string text) => qtb(text);
    internal static int ToIndex(string text) => qtb(text);
    internal static int ToInt(string text) => qtb(text);
}

internal static class SelfInstanceHolder094
{
    internal static DataColumn qtx(DataColumnCollection columns, int index) => columns[index];
}

internal static class SelfInstanceHolder098
{
    internal static DataView quf(DataTable table) => table.DefaultView;
}

internal static class SelfInstanceHolder101
{
    internal static bool qul(float value) => float.IsNaN(value);
    internal static bool IsZero(float value) => qul(value);
}

internal static class SelfInstanceHolder109
{
    internal static void qvb(StreamWriter writer) => writer.Close();
}

internal static class SelfInstanceHolder110
{
    internal static int qvd(Dictionary<int, Hashtable> dictionary) => dictionary.Count;
    internal static int Count(Dictionary<int, Hashtable> dictionary) => qvd(dictionary);
}

internal static class SelfInstanceHolder111
{
    internal static Hashtable qvf(Dictionary<int, Hashtable> dictionary, int key) => dictionary[key];
    internal static Hashtable Get(Dictionary<int, Hashtable> dictionary, int key) => qvf(dictionary, key);
    internal static Hashtable GetValue(Dictionary<int, Hashtable> dictionary, int key) => qvf(dictionary, key);
}

internal static class SelfInstanceHolder112
{
    internal static void qvh(Dictionary<string, bool> dictionary, string key, bool value) => dictionary.Add(key, value);
    internal static void Add(Dictionary<string, bool> dictionary, string key, bool value) => qvh(dictionary, key, value);
}

internal static class SelfInstanceHolder113
{
    internal static Hashtable qvj(SortedDictionary<int, Hashtable> dictionary, int key) => dictionary[key];
    internal static Hashtable Get(SortedDictionary<int, Hashtable> dictionary, int key) => qvj(dictionary, key);
}

internal static class SelfInstanceHolder114
{
    internal static void qvl(StreamWriter writer, string line) => writer.WriteLine(line);
}

internal static class SelfInstanceHolder115
{
    internal static int qvn(string text, char value) => text.IndexOf(value);
    internal static int IndexOf(string text, char value) => qvn(text, value);
}

internal static class SelfInstanceHolder116
{
    internal static Dictionary<int, Hashtable>.KeyCollection qvp(Dictionary<int, Hashtable> dictionary) => dictionary.Keys;
    internal static Dictionary<int, Hashtable>.KeyCollection GetKeys(Dictionary<int, Hashtable> dictionary) => qvp(dictionary);
    internal static Dictionary<int, Hashtable>.KeyCollection Keys(Dictionary<int, Hashtable> dictionary) => qvp(dictionary);
}

internal static class SelfInstanceHolder117
{
    internal static Dictionary<int, Hashtable>.KeyCollection.Enumerator qvr(Dictionary<int, Hashtable>.KeyCollection keys) => keys.GetEnumerator();
    internal static Dictionary<int, Hashtable>.KeyCollection.Enumerator GetEnumerator(Dictionary<int, Hashtable>.KeyCollection keys) => qvr(keys);
}

internal static class SelfInstanceHolder118
{
    internal static int qvt(ref Dictionary<int, Hashtable>.KeyCollection.Enumerator enumerator) => enumerator.Current;
    internal static int Current(ref Dictionary<int, Hashtable>.KeyCollection.Enumerator enumerator) => qvt(ref enumerator);
    internal static int GetCurrent(ref Dictionary<int, Hashtable>.KeyCollection.Enumerator enumerator) => qvt(ref enumerator);
}

internal static class SelfInstanceHolder119
{
    internal static bool qvv(ref Dictionary<int, Hashtable>.KeyCollection.Enumerator enumerator) => enumerator.MoveNext();
    internal static bool MoveNext(ref Dictionary<int, Hashtable>.KeyCollection.Enumerator enumerator) => qvv(ref enumerator);
}

internal static class SelfInstanceHolder120
{
    internal static DataGridView qvx() => new DataGridView();
}

internal static class SelfInstanceHolder152
{
    internal static void qyj(Dictionary<string, double> dictionary, string key, double value) => dictionary.Add(key, value);
    internal static void Set(Dictionary<string, double> dictionary, string key, double value) => qyj(dictionary, key, value);
}

internal static class SelfInstanceHolder153
{
    internal static Dictionary<string, double>.KeyCollection qyl(Dictionary<string, double> dictionary) => dictionary.Keys;
}

internal static class SelfInstanceHolder154
{
    internal static Dictionary<string, double>.KeyCollection.Enumerator qyn(Dictionary<string, double>.KeyCollection keys) => keys.GetEnumerator();
}

internal static class SelfInstanceHolder155
{
    internal static string qyp(ref Dictionary<string, double>.KeyCollection.Enumerator enumerator) => enumerator.Current;
}

internal static class SelfInstanceHolder156
{
    internal static bool qyr(ref Dictionary<string, double>.KeyCollection.Enumerator enumerator) => enumerator.MoveNext();
}

internal static class SelfInstanceHolder161
{
    internal static StreamWriter qzb(string path, bool append, Encoding encoding) => new StreamWriter(path, append, encoding);
}

internal static class SelfInstanceHolder162
{
    internal static List<string> qzd(IEnumerable<string> items) => new List<string>(items);
    internal static List<string> ToList(IEnumerable<string> items) => qzd(items);
}

internal static class SelfInstanceHolder163
{
    internal static void qzf(List<string> list, int index, string item) => list.Insert(index, item);
    internal static void Insert(List<string> list, int index, string item) => qzf(list, index, item);
}

internal static class SelfInstanceHolder164
{
    internal static string[] qzh(List<string> list) => list.ToArray();
    internal static string[] ToArray(List<string> list) => qzh(list);
}

internal static class SelfInstanceHolder165
{
    internal static int qzj(Dictionary<string, Dictionary<string, float>> dictionary) => dictionary.Count;
    internal static int Count(Dictionary<string, Dictionary<string, float>> dictionary) => qzj(dictionary);
}

internal static class SelfInstanceHolder166
{
    internal static bool qzl(Dictionary<string, Dictionary<string, float>> dictionary, string key) => dictionary.ContainsKey(key);
    internal static bool ContainsKey(Dictionary<string, Dictionary<string, float>> dictionary, string key) => qzl(dictionary, key);
}

internal static class SelfInstanceHolder167
{
    internal static Dictionary<string, string>.ValueCollection qzn(Dictionary<string, string> dictionary) => dictionary.Values;
}

internal static class SelfInstanceHolder168
{
    internal static Dictionary<string, string>.ValueCollection.Enumerator qzp(Dictionary<string, string>.ValueCollection values) => values.GetEnumerator();
}

internal static class SelfInstanceHolder169
{
    internal static string qzr(ref Dictionary<string, string>.ValueCollection.Enumerator enumerator) => enumerator.Current;
}

internal static class SelfInstanceHolder170
{
    internal static bool qzt(ref Dictionary<string, string>.ValueCollection.Enumerator enumerator) => enumerator.MoveNext();
}

internal static class SelfInstanceHolder171
{
    internal static string qzv(ref Dictionary<string, Dictionary<string, Dictionary<string, float>>>.KeyCollection.Enumerator enumerator) => enumerator.Current;
}

internal static class SelfInstanceHolder172
{
    internal static string qzx(ref Dictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator enumerator) => enumerator.Current;
    internal static string GetCurrent(ref Dictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator enumerator) => qzx(ref enumerator);
}

internal static class SelfInstanceHolder173
{
    internal static bool qzz(ref Dictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator enumerator) => enumerator.MoveNext();
    internal static bool MoveNext(ref Dictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator enumerator) => qzz(ref enumerator);
}

internal static class SelfInstanceHolder174
{
    internal static bool rab(ref Dictionary<string, Dictionary<string, Dictionary<string, float>>>.KeyCollection.Enumerator enumerator) => enumerator.MoveNext();
}

internal static class SelfInstanceHolder175
{
    internal static void rae(Control control) => control.Refresh();
    internal static void Apply(Control control) => rae(control);
}

internal static class SelfInstanceHolder176
{
    internal static bool rag(Dictionary<string, string> dictionary, string key) => dictionary.ContainsKey(key);
    internal static bool ContainsKey(Dictionary<string, string> dictionary, string key) => rag(dictionary, key);
}

internal static class SelfInstanceHolder177
{
    internal static double rai(string text) => double.Parse(text);
    internal static double ToDouble(string text) => rai(text);
}

internal static class SelfInstanceHolder178
{
    internal static bool rak(Dictionary<string, Dictionary<string, Dictionary<string, float>>> dictionary, string key) => dictionary.ContainsKey(key);
    internal static bool ContainsKey(Dictionary<string, Dictionary<string, Dictionary<string, float>>> dictionary, string key) => rak(dictionary, key);
}

internal static class SelfInstanceHolder179
{
    internal static Dictionary<string, Dictionary<string, float>> ram() => new Dictionary<string, Dictionary<string, float>>();
    internal static Dictionary<string, Dictionary<string, float>> Create() => ram();
}

internal static class SelfInstanceHolder181
{
    internal static IEnumerator GetEnumerator(ArrayList list) => list.GetEnumerator();
}

internal static class SelfInstanceHolder183
{
    internal static SortedDictionary<string, ArrayList> Create() => new SortedDictionary<string, ArrayList>();
}

internal static class SelfInstanceHolder184
{
    internal static bool ContainsKey(SortedDictionary<string, ArrayList> dictionary, string key) => dictionary.ContainsKey(key);
}

internal static class SelfInstanceHolder185
{
    internal static ArrayList Get(SortedDictionary<string, ArrayList> dictionary, string key) => dictionary[key];
    internal static ArrayList GetValue(SortedDictionary<string, ArrayList> dictionary, string key) => Get(dictionary, key);
}

internal static class SelfInstanceHolder186
{
    internal static void Add(SortedDictionary<string, ArrayList> dictionary, string key, ArrayList value) => dictionary.Add(key, value);
    internal static void SetValue(SortedDictionary<string, ArrayList> dictionary, string key, ArrayList value) => Add(dictionary, key, value);
}

internal static class SelfInstanceHolder187
{
    internal static SortedDictionary<string, ArrayList>.KeyCollection GetKeys(SortedDictionary<string, ArrayList> dictionary) => dictionary.Keys;
    internal static SortedDictionary<string, ArrayList>.KeyCollection Keys(SortedDictionary<string, ArrayList> dictionary) => GetKeys(dictionary);
}

internal static class SelfInstanceHolder188
{
    internal static SortedDictionary<string, ArrayList>.KeyCollection.Enumerator GetEnumerator(SortedDictionary<string, ArrayList>.KeyCollection keys) => keys.GetEnumerator();
}

internal static class SelfInstanceHolder189
{
    internal static string Current(ref SortedDictionary<string, ArrayList>.KeyCollection.Enumerator enumerator) => enumerator.Current;
    internal static string GetCurrent(ref SortedDictionary<string, ArrayList>.KeyCollection.Enumerator enumerator) => Current(ref enumerator);
}

internal static class SelfInstanceHolder190
{
    internal static bool MoveNext(ref SortedDictionary<string, ArrayList>.KeyCollection.Enumerator enumerator) => enumerator.MoveNext();
}

internal static class SelfInstanceHolder191
{
    internal static int Count(SortedDictionary<string, ArrayList> dictionary) => dictionary.Count;
    internal static int GetCount(SortedDictionary<string, ArrayList> dictionary) => Count(dictionary);
}

internal static class SelfInstanceHolder192
{
    internal static Dictionary<string, Dictionary<string, Dictionary<string, float>>> rbm() => new Dictionary<string, Dictionary<string, Dictionary<string, float>>>();
}

internal static class SelfInstanceHolder193
{
    internal static OrderedDictionary rbo() => new OrderedDictionary();
    internal static OrderedDictionary Create() => rbo();
}

internal static class SelfInstanceHolder195
{
    internal static int rbs(OrderedDictionary dictionary) => dictionary.Count;
}

internal static class SelfInstanceHolder196
{
    internal static string rbu(string text, char[] trimChars) => text.TrimEnd(trimChars);
}

internal static class SelfInstanceHolder198
{
    internal static string rby(string text, char[] trimChars) => text.TrimStart(trimChars);
}

internal static class SelfInstanceHolder201
{
    internal static string rce(string text, int startIndex) => text.Substring(startIndex);
}

internal static class SelfInstanceHolder203
{
    internal static object rci(OrderedDictionary dictionary, object key) => dictionary[key];
}

internal static class SelfInstanceHolder204
{
    internal static int rck(string text) => Convert.ToInt32(text);
}

internal static class SelfInstanceHolder205
{
    internal static DataRow rcm(DataTable table) => table.NewRow();
}

internal static class SelfInstanceHolder206
{
    internal static void rco(DataRow row, int columnIndex, object value) => row[columnIndex] = value;
}

internal static class SelfInstanceHolder209
{
    internal static DialogResult rcu(Form form) => form.ShowDialog();
}

internal static class SelfInstanceHolder210
{
    internal static Dictionary<int, int> rcw() => new Dictionary<int, int>();
    internal static Dictionary<int, int> Create() => rcw();
}

internal static class SelfInstanceHolder211
{
    internal static void rcy(Dictionary<int, int> dictionary, int key, int value) => dictionary.Add(key, value);
    internal static void Put(Dictionary<int, int> dictionary, int key, int value) => rcy(dictionary, key, value);
    internal static void Set(Dictionary<int, int> dictionary, int key, int value) => rcy(dictionary, key, value);
}

internal static class SelfInstanceHolder212
{
    internal static int rda(Dictionary<int, int> dictionary, int key) => dictionary[key];
    internal static int Get(Dictionary<int, int> dictionary, int key) => rda(dictionary, key);
}

internal static class SelfInstanceHolder221
{
    internal static string rds() => DateAndTime.DateString;
    internal static string GetText() => rds();
}

internal static class SelfInstanceHolder240
{
    internal static StreamReader CreateReader(string path, Encoding encoding) => new StreamReader(path, encoding);
}

internal static class SelfInstanceHolder241
{
    internal static string rfh(StreamReader reader) => reader.ReadLine();
    internal static string ReadLine(StreamReader reader) => rfh(reader);
}

internal static class SelfInstanceHolder242
{
    internal static StreamReader rfj(string path) => new StreamReader(path);
}

internal static class SelfInstanceHolder243
{
    internal static void rfl(ArrayList list, int index) => list.RemoveAt(index);
}

internal static class SelfInstanceHolder244
{
    internal static string rfn(string text, int startIndex, string value) => text.Insert(startIndex, value);
}

internal static class SelfInstanceHolder245
{
    internal static Dictionary<int, string> rfp() => new Dictionary<int, string>();
    internal static Dictionary<int, string> Create() => rfp();
    internal static Dictionary<int, string> Initialize() => rfp();
}

internal static class SelfInstanceHolder246
{
    internal static void rfr(Dictionary<int, int> dictionary, int key, int value) => dictionary[key] = value;
    internal static void Set(Dictionary<int, int> dictionary, int key, int value) => rfr(dictionary, key, value);
}

internal static class SelfInstanceHolder247
{
    internal static void rft(Dictionary<int, string> dictionary, int key, string value) => dictionary.Add(key, value);
    internal static void Load(Dictionary<int, string> dictionary, int key, string value) => rft(dictionary, key, value);
    internal static void Set(Dictionary<int, string> dictionary, int key, string value) => rft(dictionary, key, value);
}

internal static class SelfInstanceHolder248
{
    internal static bool rfv(Dictionary<int, int> dictionary, int key) => dictionary.ContainsKey(key);
    internal static bool ContainsKey(Dictionary<int, int> dictionary, int key) => rfv(dictionary, key);
}

internal static class SelfInstanceHolder249
{
    internal static string rfx(Dictionary<int, string> dictionary, int key) => dictionary[key];
    internal static string Get(Dictionary<int, string> dictionary, int key) => rfx(dictionary, key);
}

internal static class SelfInstanceHolder250
{
	internal static int Count(Dictionary<int, int> dictionary) => dictionary.Count;
}

internal static class SelfInstanceHolder251
{
	internal static int rgb(Array array, int dimension) => array.GetLength(dimension);
	internal static int GetLength(Array array, int dimension) => rgb(array, dimension);
}

internal static class SelfInstanceHolder252
{
	internal static string[] rgd(string path) => File.ReadAllLines(path);
}

internal static class SelfInstanceHolder253
{
	internal static bool rgf(string text, ref float result) => float.TryParse(text, out result);
}

internal static class SelfInstanceHolder255
{
	internal static bool rgj(string text, ref double result) => double.TryParse(text, out result);
}

internal static class SelfInstanceHolder278
{
	internal static Dictionary<int, double>.KeyCollection rie(Dictionary<int, double> dictionary) => dictionary.Keys;
}

internal static class SelfInstanceHolder281
{
	internal static double rik(Dictionary<int, double> dictionary, int key) => dictionary[key];
}

internal static class SelfInstanceHolder294
{
	internal static void rjk(CheckBox checkBox, bool value) => checkBox.Checked = value;
	internal static void SetChecked(CheckBox checkBox, bool value) => rjk(checkBox, value);
}

internal static class SelfInstanceHolder295
{
	internal static void rjm(Control control, bool value) => control.Enabled = value;
	internal static void SetEnabled(Control control, bool value) => rjm(control, value);
	internal static void SetFlag(Control control, bool value) => rjm(control, value);
}

internal static class SelfInstanceHolder299
{
	internal static void SetItemChecked(CheckedListBox listBox, int index, bool value) => listBox.SetItemChecked(index, value);
}

internal static class SelfInstanceHolder300
{
	internal static string rjw(Environment.SpecialFolder folder) => Environment.GetFolderPath(folder);
}

internal static class SelfInstanceHolder302
{
	internal static void rka(Control control, string text) => control.Text = text;
	internal static void SetText(Control control, string text) => rka(control, text);
}

internal static class SelfInstanceHolder303
{
	internal static void rkc(Control control, bool value) => control.Visible = value;
	internal static void SetVisible(Control control, bool value) => rkc(control, value);
	// GridEditorForm.GridEvents spells this holder SetEnabled; the holder sets Visible (see SetVisible in GridEditorForm2.SettingsLoading).
	internal static void SetEnabled(Control control, bool value) => rkc(control, value);
}

internal static class SelfInstanceHolder306
{
	internal static void rki(Form form, DialogResult result) => form.DialogResult = result;
}

internal static class SelfInstanceHolder307
{
	internal static void rkk(Form form) => form.Close();
}

internal static class SelfInstanceHolder312
{
	internal static bool rku(CheckBox checkBox) => checkBox.Checked;
	internal static bool IsChecked(CheckBox checkBox) => rku(checkBox);
}

internal static class SelfInstanceHolder313
{
	internal static CheckState rkw(ItemCheckEventArgs e) => e.NewValue;
}

internal static class SelfInstanceHolder322
{
	internal static DialogResult rlo(CommonDialog dialog) => dialog.ShowDialog();
	internal static DialogResult ShowDialog(CommonDialog dialog) => rlo(dialog);
}

internal static class SelfInstanceHolder323
{
	internal static string rlq(FileDialog dialog) => dialog.FileName;
	internal static string GetFileName(FileDialog dialog) => rlq(dialog);
}

internal static class SelfInstanceHolder324
{
	internal static string rls(Control control) => control.Text;
	internal static string GetText(Control control) => rls(control);
}

internal static class SelfInstanceHolder333
{
	// Stands for the caller's base.Dispose(disposing): Form.Dispose(bool) is protected and virtual, so it is called without virtual dispatch through IL.
	private static readonly Action<Form, bool> BaseDispose = CreateBaseDispose();
	internal static void rmk(Form form, bool disposing) => BaseDispose(form, disposing);
	private static Action<Form, bool> CreateBaseDispose()
	{
		System.Reflection.Emit.DynamicMethod method = new System.Reflection.Emit.DynamicMethod("rmk", null, new[] { typeof(Form), typeof(bool) }, typeof(Form), true);
		System.Reflection.Emit.ILGenerator il = method.GetILGenerator();
		il.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
		il.Emit(System.Reflection.Emit.OpCodes.Ldarg_1);
		il.Emit(System.Reflection.Emit.OpCodes.Call, typeof(Form).GetMethod("Dispose", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(bool) }, null));
		il.Emit(System.Reflection.Emit.OpCodes.Ret);
		return (Action<Form, bool>)method.CreateDelegate(typeof(Action<Form, bool>));
	}
}

internal static class SelfInstanceHolder336
{
	internal static Label rmq() => new Label();
}

internal static class SelfInstanceHolder337
{
	internal static Button rms() => new Button();
}

internal static class SelfInstanceHolder338
{
	internal static CheckBox rmu() => new CheckBox();
}

internal static class SelfInstanceHolder339
{
	internal static GroupBox rmw() => new GroupBox();
}

internal static class SelfInstanceHolder344
{
	internal static void rng(Control control) => control.SuspendLayout();
}

internal static class SelfInstanceHolder345
{
	internal static void rni(Control control) => control.SuspendLayout();
}

internal static class SelfInstanceHolder346
{
	internal static void rnk(ComboBox comboBox, bool value) => comboBox.FormattingEnabled = value;
}

internal static class SelfInstanceHolder347
{
	internal static void rnm(Control control, Point location) => control.Location = location;
}

internal static class SelfInstanceHolder348
{
	internal static void rno(Control control, string name) => control.Name = name;
}

internal static class SelfInstanceHolder349
{
	internal static void rnq(Control control, Size size) => control.Size = size;
}

internal static class SelfInstanceHolder350
{
	internal static void rns(Control control, int index) => control.TabIndex = index;
}

internal static class SelfInstanceHolder354
{
	internal static void roa(Control control, bool value) => control.AutoSize = value;
}

internal static class SelfInstanceHolder355
{
	internal static Color roc() => Color.Transparent;
}

internal static class SelfInstanceHolder356
{
	internal static void roe(Control control, Color color) => control.BackColor = color;
}

internal static class SelfInstanceHolder357
{
	internal static void rog(ButtonBase button, bool value) => button.UseVisualStyleBackColor = value;
}

internal static class SelfInstanceHolder358
{
	internal static void roi(Control control, EventHandler handler) => control.Click += handler;
}

internal static class SelfInstanceHolder363
{
	internal static Control.ControlCollection ros(Control control) => control.Controls;
}

internal static class SelfInstanceHolder364
{
	internal static void rou(Control.ControlCollection controls, Control control) => controls.Add(control);
}

internal static class SelfInstanceHolder365
{
	internal static void rox(Control control, bool value) => control.TabStop = value;
}

internal static class SelfInstanceHolder379
{
	internal static void rpz(FileDialog dialog, string fileName) => dialog.FileName = fileName;
}

internal static class SelfInstanceHolder380
{
	internal static void SetFilter(FileDialog dialog, string filter) => dialog.Filter = filter;
}

internal static class SelfInstanceHolder387
{
	internal static void rqp(ContainerControl control, SizeF dimensions) => control.AutoScaleDimensions = dimensions;
}

internal static class SelfInstanceHolder388
{
	internal static void rqr(ContainerControl control, AutoScaleMode mode) => control.AutoScaleMode = mode;
}

internal static class SelfInstanceHolder389
{
	internal static void rqt(Form form, Size size) => form.ClientSize = size;
}

internal static class SelfInstanceHolder390
{
	internal static Control.ControlCollection rqv(Control control) => control.Controls;
}

internal static class SelfInstanceHolder391
{
	internal static void rqx(Form form, FormBorderStyle style) => form.FormBorderStyle = style;
}

internal static class SelfInstanceHolder394
{
	internal static void rrd(Control control, string name) => control.Name = name;
}

internal static class SelfInstanceHolder395
{
	internal static void rrf(Form form, FormStartPosition position) => form.StartPosition = position;
}

internal static class SelfInstanceHolder396
{
	internal static void rrh(Form form, EventHandler handler) => form.Load += handler;
}

internal static class SelfInstanceHolder397
{
	internal static void rrj(Control control, bool performLayout) => control.ResumeLayout(performLayout);
}

internal static class SelfInstanceHolder398
{
	internal static void rrl(Control control) => control.PerformLayout();
}

internal static class SelfInstanceHolder399
{
	internal static void rrn(Control control, bool performLayout) => control.ResumeLayout(performLayout);
}

internal static class SelfInstanceHolder400
{
	internal static void rrp(Control control) => control.PerformLayout();
}

internal static class SelfInstanceHolder403
{
	internal static bool rrv(OrderedDictionary dictionary, object key) => dictionary.Contains(key);
	internal static bool Contains(OrderedDictionary dictionary, object key) => rrv(dictionary, key);
}

internal static class SelfInstanceHolder404
{
	internal static ICollection rrx(OrderedDictionary dictionary) => dictionary.Keys;
	internal static ICollection GetKeys(OrderedDictionary dictionary) => rrx(dictionary);
}

internal static class SelfInstanceHolder405
{
	internal static int rrz(IList list, object value) => list.IndexOf(value);
	internal static int IndexOf(IList list, object value) => rrz(list, value);
	internal static int GetValue(IList list, object value) => rrz(list, value);
}

internal static class SelfInstanceHolder421
{
	internal static ComboBox.ObjectCollection rtf(ComboBox comboBox) => comboBox.Items;
	internal static ComboBox.ObjectCollection GetItems(ComboBox comboBox) => rtf(comboBox);
}

internal static class SelfInstanceHolder422
{
	internal static void rth(ComboBox.ObjectCollection items) => items.Clear();
}

internal static class SelfInstanceHolder423
{
	internal static int rtj(ComboBox.ObjectCollection items, object item) => items.Add(item);
	internal static int AddItem(ComboBox.ObjectCollection items, object item) => rtj(items, item);
}

internal static class SelfInstanceHolder424
{
	internal static int rtl(ComboBox comboBox) => comboBox.SelectedIndex;
}

internal static class SelfInstanceHolder425
{
	internal static object rtn(Array array) => array.Clone();
}

internal static class SelfInstanceHolder426
{
	internal static int rtp(ComboBox.ObjectCollection items) => items.Count;
	internal static int Count(ComboBox.ObjectCollection items) => rtp(items);
}

internal static class SelfInstanceHolder427
{
	internal static void rtr(ComboBox comboBox, int count) => comboBox.MaxDropDownItems = count;
}

internal static class SelfInstanceHolder428
{
	internal static object rtt(ComboBox comboBox) => comboBox.SelectedItem;
	internal static object GetSelectedItem(ComboBox comboBox) => rtt(comboBox);
}

internal static class SelfInstanceHolder429
{
	internal static ComboBox rtv() => new ComboBox();
}

internal static class SelfInstanceHolder430
{
	internal static void rtx(ComboBox.ObjectCollection items, object[] entries) => items.AddRange(entries);
}

internal static class SelfInstanceHolder434
{
	internal static void ruf(ComboBox comboBox, string text) => comboBox.Text = text;
	internal static void SetText(ComboBox comboBox, string text) => ruf(comboBox, text);
}

internal static class SelfInstanceHolder435
{
	internal static void ruh(Form form, bool value) => form.ControlBox = value;
}

internal static class SelfInstanceHolder436
{
	internal static bool ruj(RadioButton radioButton) => radioButton.Checked;
	internal static bool IsChecked(RadioButton radioButton) => ruj(radioButton);
}

internal static class SelfInstanceHolder437
{
	internal static int rul(Image image) => image.Height;
}

internal static class SelfInstanceHolder438
{
	internal static int run(Image image) => image.Width;
}

internal static class SelfInstanceHolder439
{
	internal static float rup(float a, float b) => Math.Min(a, b);
}

internal static class SelfInstanceHolder440
{
	internal static Bitmap rur(Image image, Size size) => new Bitmap(image, size);
}

internal static class SelfInstanceHolder441
{
	internal static ImageFormat rut() => ImageFormat.Jpeg;
}

internal static class SelfInstanceHolder442
{
	internal static void ruv(Image image, Stream stream, ImageFormat format) => image.Save(stream, format);
}

internal static class SelfInstanceHolder443
{
	internal static void rux(Image image) => image.Dispose();
}

internal static class SelfInstanceHolder444
{
	internal static RadioButton ruz() => new RadioButton();
}

internal static class SelfInstanceHolder445
{
	internal static void rvb(RadioButton radioButton, bool value) => radioButton.Checked = value;
	internal static void SetChecked(RadioButton radioButton, bool value) => rvb(radioButton, value);
}

internal static class SelfInstanceHolder446
{
	internal static void rvd(Control control, bool value) => control.TabStop = value;
}

internal static class SelfInstanceHolder447
{
	internal static void rvf(Control control, Image image) => control.BackgroundImage = image;
}

internal static class SelfInstanceHolder448
{
	internal static void rvh(Control control, ImageLayout layout) => control.BackgroundImageLayout = layout;
}

internal static class SelfInstanceHolder449
{
	internal static Cursor rvj() => Cursors.Hand;
}

internal static class SelfInstanceHolder450
{
	internal static void rvl(Control control, Cursor cursor) => control.Cursor = cursor;
}

internal static class SelfInstanceHolder451
{
	internal static void rvn(ButtonBase button, FlatStyle style) => button.FlatStyle = style;
}

internal static class SelfInstanceHolder452
{
	internal static void rvp(Control control, Color color) => control.ForeColor = color;
}

internal static class SelfInstanceHolder453
{
	internal static PrintDocument rvr() => new PrintDocument();
}

internal static class SelfInstanceHolder458
{
	internal static Color rwb(int red, int green, int blue) => Color.FromArgb(red, green, blue);
	internal static Color FromRgb(int red, int green, int blue) => rwb(red, green, blue);
}

internal static class SelfInstanceHolder466
{
	internal static void rwr(TextBoxBase textBox, bool value) => textBox.ReadOnly = value;
	internal static void SetReadOnly(TextBoxBase textBox, bool value) => rwr(textBox, value);
}

internal static class SelfInstanceHolder471
{
	internal static Color rxb() => Color.Black;
	internal static Color GetColor() => rxb();
}

internal static class SelfInstanceHolder482
{
	internal static DataTable rxx(string tableName) => new DataTable(tableName);
}

internal static class SelfInstanceHolder483
{
	internal static void rxz(DataView view, bool value) => view.AllowNew = value;
}

internal static class SelfInstanceHolder485
{
	internal static SolidBrush ryd(Color color) => new SolidBrush(color);
	internal static SolidBrush CreateBrush(Color color) => ryd(color);
}

internal static class SelfInstanceHolder486
{
	internal static Color ryf() => Color.LightGray;
	internal static Color GetColor() => ryf();
}

internal static class SelfInstanceHolder498
{
	internal static string rzd(Control control) => control.Name;
}

internal static class SelfInstanceHolder504
{
	internal static void rzp(PrintDocument document, PrintPageEventHandler handler) => document.PrintPage += handler;
}

internal static class SelfInstanceHolder505
{
	internal static void rzr(PrintSettingsHolder holder, PrintDocument document) => holder.Document = document;
}

internal static class SelfInstanceHolder506
{
	internal static void rzt(Control control) => control.Show();
}

internal static class SelfInstanceHolder507
{
	internal static Graphics rzv(PrintPageEventArgs e) => e.Graphics;
	internal static Graphics GetGraphics(PrintPageEventArgs e) => rzv(e);
}

internal static class SelfInstanceHolder512
{
	internal static Graphics saf(Image image) => Graphics.FromImage(image);
}

internal static class SelfInstanceHolder515
{
	internal static int sal(ref Rectangle rectangle) => rectangle.Width;
	internal static int GetValue(ref Rectangle rectangle) => sal(ref rectangle);
}

internal static class SelfInstanceHolder516
{
	internal static int san(ref Rectangle rectangle) => rectangle.Bottom;
	internal static int Adjust(ref Rectangle rectangle) => san(ref rectangle);
	internal static int Apply(ref Rectangle rectangle) => san(ref rectangle);
}

internal static class SelfInstanceHolder522
{
	internal static void saz(PictureBox pictureBox, Image image) => pictureBox.Image = image;
}

internal static class SelfInstanceHolder538
{
	internal static bool scf(IDictionary<string, Hashtable> dictionary, string key) => dictionary.ContainsKey(key);
}

internal static class SelfInstanceHolder539
{
	internal static Hashtable sch(IDictionary<string, Hashtable> dictionary, string key) => dictionary[key];
}

internal static class SelfInstanceHolder540
{
	internal static Dictionary<int, Hashtable> scj() => new Dictionary<int, Hashtable>();
	internal static Dictionary<int, Hashtable> Create() => scj();
}

internal static class SelfInstanceHolder541
{
	internal static string scl(string text) => text.ToString();
}

internal static class SelfInstanceHolder559
{
	// The member ResultContext sets here is not shown by its one call site (MainForm.PrintPreview); Enabled is a stand-in.
	internal static void sdv(Control control, bool value) => control.Enabled = value;
}

internal static class SelfInstanceHolder580
{
	internal static bool sfm(string text, ref DateTime result) => DateTime.TryParse(text, out result);
}

internal static class SelfInstanceHolder581
{
	internal static int GetColumnIndex(DataGridViewCellCancelEventArgs e) => e.ColumnIndex;
}
