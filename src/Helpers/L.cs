using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

internal static class LabelDrawer
{
    internal static void teh(Graphics graphics, string text, Font font, Brush brush, float x, float y) => graphics.DrawString(text, font, brush, x, y);
}

internal static class LandscapeSetter
{
    // The four margin setters (uag, uai, uak, uam) set Left, Right, Top, Bottom.
    internal static void uai(Margins margins, int value) => margins.Right = value;
}

internal static class LimitChecker
{
    internal static double tuu(double x, double y) => Math.IEEERemainder(x, y);
}

internal static class LineDrawer
{
    internal static void qlv(Graphics graphics, Pen pen, float x, float y, float width, float height) => graphics.DrawRectangle(pen, x, y, width, height);
    internal static void Draw(Graphics graphics, Pen pen, float x, float y, float width, float height) => qlv(graphics, pen, x, y, width, height);
}

internal static class ListAccess
{
    internal static object qdb(IList list, int index) => list[index];
    internal static object Get(IList list, int index) => qdb(list, index);
    internal static object GetItem(IList list, int index) => qdb(list, index);
    internal static object Item(IList list, int index) => qdb(list, index);
}

internal static class ListAccessor
{
    internal static Color tgf(DataGridView grid) => grid.DefaultCellStyle.BackColor;
}

internal static class ListAdder
{
    internal static void qdh(IList list, object value) => list.Add(value);
    internal static void Add(IList list, object value) => qdh(list, value);
}

internal static class ListAppender
{
    internal static void qex(IList list, object value) => list.Add(value);
    internal static void Add(IList list, object value) => qex(list, value);
    internal static void Append(IList list, object value) => qex(list, value);
}

internal static class ListClearer
{
    internal static void qet(IList list) => list.Clear();
    internal static void Clear(IList list) => qet(list);
}

internal static class ListContains
{
    internal static bool qdl(IList list, object value) => list.Contains(value);
    internal static bool Check(IList list, object value) => qdl(list, value);
    internal static bool Contains(IList list, object value) => qdl(list, value);
}

internal static class ListCounter
{
    internal static int qdr(ICollection collection) => collection.Count;
    internal static int Count(ICollection collection) => qdr(collection);
    internal static int GetCount(ICollection collection) => qdr(collection);
}

internal static class ListCounter2
{
    internal static int qel(ICollection collection) => collection.Count;
    internal static int Count(ICollection collection) => qel(collection);
}

internal static class ListDisposer
{
    internal static bool tgn(DataGridView grid) => grid.CancelEdit();
}

internal static class ListEnabler
{
    internal static void tgl(DataGridViewCell cell, bool value) => cell.Selected = value;
}

internal static class ListFactory2
{
    internal static ArrayList qcv() => new ArrayList();
    internal static ArrayList Create() => qcv();
}

internal static class ListFactory3
{
    internal static List<string> qdf() => new List<string>();
    internal static List<string> Create() => qdf();
}

internal static class ListFiller
{
    internal static void tel(Array array, object value, int index) => array.SetValue(value, index);
}

internal static class ListIndexer
{
    internal static T qep<T>(List<T> list, int index) => list[index];
    internal static T Get<T>(List<T> list, int index) => qep(list, index);
    internal static T GetAt<T>(List<T> list, int index) => qep(list, index);
    internal static T GetItem<T>(List<T> list, int index) => qep(list, index);
}

internal static class ListItemRemover
{
    internal static void syp(IList list, object value) => list.Remove(value);
    internal static void Remove(IList list, object value) => syp(list, value);
}

internal static class ListItemSetter
{
    internal static void qhx(IList list, int index, object value) => list[index] = value;
    internal static void Set(IList list, int index, object value) => qhx(list, index, value);
    internal static void SetItem(IList list, int index, object value) => qhx(list, index, value);
}

internal static class ListRefresher
{
    internal static void pzh(TextReader reader) => reader.Close();
    internal static void Release(TextReader reader) => pzh(reader);
}

internal static class ListReset
{
    internal static void svr(IDictionary dictionary) => dictionary.Clear();
    internal static void Clear(IDictionary dictionary) => svr(dictionary);
}

internal static class ListSorter
{
    internal static void svx<T>(List<T> list, IComparer<T> comparer) => list.Sort(comparer);
    internal static void Sort<T>(List<T> list, IComparer<T> comparer) => svx(list, comparer);
}

internal static class ListSorter2
{
    internal static void szl<T>(List<T> list) => list.Sort();
}
