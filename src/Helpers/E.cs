using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

internal static class EncodingProvider
{
    internal static Encoding ppn() => Encoding.UTF8;
    internal static Encoding Get() => ppn();
}

internal static class EnumerableSource
{
    internal static ICollection qbx(Hashtable table) => table.Keys;
    internal static ICollection GetKeys(Hashtable table) => qbx(table);
    internal static ICollection Keys(Hashtable table) => qbx(table);
}

internal static class EnumeratorAdvanceValue
{
    internal static bool sxb<TKey, TValue>(ref SortedDictionary<TKey, TValue>.KeyCollection.Enumerator enumerator) => enumerator.MoveNext();
}

internal static class EnumeratorCurrent2
{
    internal static object pei(IEnumerator enumerator) => enumerator.Current;
    internal static object Current(IEnumerator enumerator) => pei(enumerator);
    internal static object Get(IEnumerator enumerator) => pei(enumerator);
    internal static object GetCurrent(IEnumerator enumerator) => pei(enumerator);
}

internal static class EnumeratorCurrentKey
{
    internal static TKey qjp<TKey, TValue>(ref Dictionary<TKey, TValue>.KeyCollection.Enumerator enumerator) => enumerator.Current;
}

internal static class EnumeratorCurrentRef
{
    internal static TKey svj<TKey, TValue>(ref SortedDictionary<TKey, TValue>.KeyCollection.Enumerator enumerator) => enumerator.Current;
    internal static TKey GetCurrent<TKey, TValue>(ref SortedDictionary<TKey, TValue>.KeyCollection.Enumerator enumerator) => svj(ref enumerator);
}

internal static class EnumeratorFactory
{
    internal static IEnumerator qbz(IEnumerable source) => source.GetEnumerator();
    internal static IEnumerator Create(IEnumerable source) => qbz(source);
    internal static IEnumerator GetEnumerator(IEnumerable source) => qbz(source);
}

internal static class EnumeratorMove
{
    internal static bool qjr<TKey, TValue>(ref Dictionary<TKey, TValue>.KeyCollection.Enumerator enumerator) => enumerator.MoveNext();
}

internal static class EnumeratorMoveNextRef
{
    internal static bool svl<TKey, TValue>(ref SortedDictionary<TKey, TValue>.KeyCollection.Enumerator enumerator) => enumerator.MoveNext();
    internal static bool MoveNext<TKey, TValue>(ref SortedDictionary<TKey, TValue>.KeyCollection.Enumerator enumerator) => svl(ref enumerator);
}

internal static class EnumeratorMover
{
    internal static bool opj(IEnumerator enumerator) => enumerator.MoveNext();
    internal static bool MoveNext(IEnumerator enumerator) => opj(enumerator);
}

internal static class EventArgsReader
{
    internal static DataGridViewRow tjt(DataGridViewRowEventArgs e) => e.Row;
    internal static DataGridViewRow GetRow(DataGridViewRowEventArgs e) => tjt(e);
    internal static DataGridViewRow Read(DataGridViewRowEventArgs e) => tjt(e);
}

internal static class ExceptionFactory
{
    internal static Exception pwd(string message) => new Exception(message);
    internal static Exception Create(string message) => pwd(message);
}

internal static class ExceptionFormatter
{
    internal static string qbt(Exception ex) => ex.Message;
    internal static string Format(Exception ex) => qbt(ex);
}
