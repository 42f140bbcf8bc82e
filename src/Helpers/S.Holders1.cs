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
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;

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
