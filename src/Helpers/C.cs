using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

internal static class CacheClearer
{
    internal static void qgf(Dictionary<string, double> dictionary) => dictionary.Clear();
    internal static void Clear(Dictionary<string, double> dictionary) => qgf(dictionary);
}

internal static class CacheInitializer
{
    internal static void Initialize(Dictionary<string, string> dictionary) => dictionary.Clear();
    internal static void Reset(Dictionary<string, string> dictionary) => Initialize(dictionary);
}

internal static class CancelArgsReader
{
    internal static int GetRowIndex(DataGridViewCellCancelEventArgs e) => e.RowIndex;
}

internal static class CancelSetter
{
    internal static void tkv(CancelEventArgs e, bool value) => e.Cancel = value;
    internal static void SetCancel(CancelEventArgs e, bool value) => tkv(e, value);
}

internal static class CellArgsReader
{
    internal static int tjh(DataGridViewCellEventArgs e) => e.ColumnIndex;
    internal static int GetColumnIndex(DataGridViewCellEventArgs e) => tjh(e);
    internal static int Read(DataGridViewCellEventArgs e) => tjh(e);
}

internal static class CellAvailability
{
    internal static bool IsUsable(DataGridViewCell cell) => cell.Visible;
}

internal static class CellColumnIndexGetter
{
    internal static int Get(DataGridViewCell cell) => cell.ColumnIndex;
}

internal static class CellColumnIndexer
{
    internal static int tjf(DataGridViewCellEventArgs e) => e.RowIndex;
    internal static int Get(DataGridViewCellEventArgs e) => tjf(e);
    internal static int GetRowIndex(DataGridViewCellEventArgs e) => tjf(e);
}

internal static class CellColumnReader
{
    internal static int Read(DataGridViewCell cell) => cell.RowIndex;
}

internal static class CellFactory
{
    internal static DataGridViewCell Create() => new DataGridViewTextBoxCell();
}

internal static class CellFontAssigner
{
    internal static void Assign(DataGridViewCellStyle style, Font font) => style.Font = font;
}

internal static class CellFontGetter
{
    internal static Font Get(DataGridViewCellStyle style) => style.Font;
}

internal static class CellGetter
{
    internal static object GetTag(DataGridViewBand band) => band.Tag;
    internal static object GetValue(DataGridViewBand band) => GetTag(band);
}

internal static class CellIndex
{
    internal static DataGridViewCell tlh(DataGridViewCellCollection cells, int index) => cells[index];
    internal static DataGridViewCell GetCell(DataGridViewCellCollection cells, int index) => tlh(cells, index);
}

internal static class CellIndexGetter
{
    internal static DataGridViewRow qjv(DataGridViewRowCollection rows, int index) => rows[index];
    internal static DataGridViewRow Get(DataGridViewRowCollection rows, int index) => qjv(rows, index);
    internal static DataGridViewRow GetAt(DataGridViewRowCollection rows, int index) => qjv(rows, index);
    internal static DataGridViewRow GetRow(DataGridViewRowCollection rows, int index) => qjv(rows, index);
    internal static DataGridViewRow Item(DataGridViewRowCollection rows, int index) => qjv(rows, index);
}

internal static class CellPaintEnd
{
    internal static void tin(HandledEventArgs e, bool value) => e.Handled = value;
}

internal static class CellReadOnlySetter
{
    internal static void tgz(DataGridViewBand band, bool value) => band.ReadOnly = value;
    internal static void Set(DataGridViewBand band, bool value) => tgz(band, value);
}

internal static class CellStyleApplier
{
    internal static void Apply(DataGridViewBand band, DataGridViewCellStyle style) => band.DefaultCellStyle = style;
}

internal static class CellStyleAssigner
{
    internal static void srm(DataGridViewCellStyle style, Color color) => style.BackColor = color;
    internal static void Assign(DataGridViewCellStyle style, Color color) => srm(style, color);
}

internal static class CellStyleColorReader
{
    internal static Color Read(DataGridViewCellStyle style) => style.BackColor;
}

internal static class CellStyleFactory
{
    internal static DataGridViewCellStyle Create() => new DataGridViewCellStyle();
}

internal static class CellText
{
    internal static string GetHeaderText(DataGridViewColumn column) => column.HeaderText;
    internal static string Text(DataGridViewColumn column) => GetHeaderText(column);
}

internal static class CellTypeResolver
{
    internal static int tih(DataGridViewBand band) => band.Index;
    internal static int GetIndex(DataGridViewBand band) => tih(band);
    internal static int IndexOf(DataGridViewBand band) => tih(band);
    internal static int Resolve(DataGridViewBand band) => tih(band);
}

internal static class CellValueAccessor
{
    internal static DataGridViewRowHeaderCell qjx(DataGridViewRow row) => row.HeaderCell;
    internal static DataGridViewRowHeaderCell Get(DataGridViewRow row) => qjx(row);
    internal static DataGridViewRowHeaderCell GetCell(DataGridViewRow row) => qjx(row);
}

internal static class CellValueReader
{
    internal static object qjz(DataGridViewCell cell) => cell.Value;
    internal static object GetValue(DataGridViewCell cell) => qjz(cell);
    internal static object Read(DataGridViewCell cell) => qjz(cell);
    internal static object Value(DataGridViewCell cell) => qjz(cell);
}

internal static class CellValueSetter
{
    internal static void tgh(DataGridView grid, DataGridViewCell cell) => grid.CurrentCell = cell;
    internal static void Set(DataGridView grid, DataGridViewCell cell) => tgh(grid, cell);
    internal static void SetCurrentCell(DataGridView grid, DataGridViewCell cell) => tgh(grid, cell);
}

internal static class CellValueSetter2
{
    internal static void ujo(DataGridViewBand band, object value) => band.Tag = value;
    internal static void Set(DataGridViewBand band, object value) => ujo(band, value);
}

internal static class CellWriter
{
    internal static void sga(DataGridViewCell cell, object value) => cell.Value = value;
    internal static void SetValue(DataGridViewCell cell, object value) => sga(cell, value);
    internal static void Write(DataGridViewCell cell, object value) => sga(cell, value);
}

internal static class CharAccessor
{
    internal static char oor(string text, int index) => text[index];
    internal static char CharAt(string text, int index) => oor(text, index);
    internal static char GetChar(string text, int index) => oor(text, index);
}

internal static class CharReader
{
    internal static char pme(string text, int index) => text[index];
}

internal static class CharToString
{
    internal static string pnc(ref char value) => value.ToString();
    internal static string Convert(ref char value) => pnc(ref value);
}

internal static class CheckBoxSetter
{
    internal static void trl(ToolStripMenuItem item, bool value) => item.Checked = value;
}

internal static class Clock
{
    internal static DateTime otr() => DateTime.Now;
    internal static DateTime Now() => otr();
}

internal static class CollectionCounter
{
    internal static int qhv(Hashtable table) => table.Count;
    internal static int Count(Hashtable table) => qhv(table);
}

internal static class CollectionCounter2
{
    internal static int tfv(BaseCollection collection) => collection.Count;
    internal static int Count(BaseCollection collection) => tfv(collection);
    internal static int GetCount(BaseCollection collection) => tfv(collection);
}

internal static class CollectionIndexer
{
    internal static DataGridViewCellCollection tlf(DataGridViewRow row) => row.Cells;
    internal static DataGridViewCellCollection GetCells(DataGridViewRow row) => tlf(row);
}

internal static class ColorComparer
{
    internal static bool AreEqual(Color left, Color right) => left == right;
}

internal static class ColumnAccess
{
    internal static DataGridViewColumnCollection ssi(DataGridView grid) => grid.Columns;
    internal static DataGridViewColumnCollection Columns(DataGridView grid) => ssi(grid);
    internal static DataGridViewColumnCollection GetColumns(DataGridView grid) => ssi(grid);
}

internal static class ColumnAccessor
{
    internal static DataGridViewColumn shk(DataGridViewColumnCollection columns, int index) => columns[index];
    internal static DataGridViewColumn Get(DataGridViewColumnCollection columns, int index) => shk(columns, index);
    internal static DataGridViewColumn GetAt(DataGridViewColumnCollection columns, int index) => shk(columns, index);
    internal static DataGridViewColumn GetColumn(DataGridViewColumnCollection columns, int index) => shk(columns, index);
    internal static DataGridViewColumn Item(DataGridViewColumnCollection columns, int index) => shk(columns, index);
}

internal static class ColumnAddRow
{
    internal static void Add<T>(List<T> list, T item) => list.Add(item);
}

internal static class ColumnAlignGetter
{
    internal static DataGridViewCellStyle srk(DataGridViewBand band) => band.DefaultCellStyle;
    internal static DataGridViewCellStyle Get(DataGridViewBand band) => srk(band);
    internal static DataGridViewCellStyle GetStyle(DataGridViewBand band) => srk(band);
}

internal static class ColumnBinder
{
    internal static void Bind(DataGridViewColumn column, DataGridViewCell cell) => column.CellTemplate = cell;
    internal static void SetCellTemplate(DataGridViewColumn column, DataGridViewCell cell) => Bind(column, cell);
}

internal static class ColumnCollection
{
    internal static DataColumnCollection pdu(DataTable table) => table.Columns;
}

internal static class ColumnCount
{
    internal static int Of(DataGridView grid) => grid.ColumnCount;
    internal static int GetCount(DataGridView grid) => Of(grid);
}

internal static class ColumnCountGetter
{
    internal static int Count<T>(List<T> list) => list.Count;
}

internal static class ColumnCountSetter
{
    internal static void SetRowCount(DataGridView grid, int count) => grid.RowCount = count;
}

internal static class ColumnCounter
{
    internal static int thz(DataGridViewRowCollection rows) => rows.Add();
    internal static int AddRow(DataGridViewRowCollection rows) => thz(rows);
}

internal static class ColumnDictionaryAdder
{
    internal static void qgn(Dictionary<string, string> dictionary, string key, string value) => dictionary.Add(key, value);
    internal static void Add(Dictionary<string, string> dictionary, string key, string value) => qgn(dictionary, key, value);
}

internal static class ColumnEnd
{
    internal static int ten(DataGridViewRowCollection rows) => rows.Count;
    internal static int Count(DataGridViewRowCollection rows) => ten(rows);
}

internal static class ColumnFactory
{
    internal static DataGridViewColumn Create() => new DataGridViewColumn();
}

internal static class ColumnGetLast
{
    internal static T Get<T>(List<T> list, int index) => list[index];
}

internal static class ColumnHeaderAccessor
{
    internal static DataGridViewRow GetCurrentCell(DataGridView grid) => grid.CurrentRow;
}

internal static class ColumnHeaderSetter
{
    internal static void Apply(DataGridViewCell cell, bool value) => cell.ReadOnly = value;
}

internal static class ColumnHeaderTextSetter
{
    internal static void Set(DataGridViewColumn column, string text) => column.HeaderText = text;
    internal static void SetHeaderText(DataGridViewColumn column, string text) => Set(column, text);
}

internal static class ColumnHeadersVisibleSetter
{
    internal static void Apply(DataGridView grid, bool value) => grid.ColumnHeadersVisible = value;
}

internal static class ColumnInserter
{
    internal static void Insert(DataGridViewColumnCollection columns, int index, DataGridViewColumn column) => columns.Insert(index, column);
}

internal static class ColumnMapClearer
{
    internal static void swv(Dictionary<string, int> dictionary) => dictionary.Clear();
    internal static void Clear(Dictionary<string, int> dictionary) => swv(dictionary);
}

internal static class ColumnMethodInvoker
{
    internal static void Insert(DataGridViewRowCollection rows, int index, object[] values) => rows.Insert(index, values);
}

internal static class ColumnReset
{
    internal static void tfx(DataGridViewRowCollection rows) => rows.Clear();
}

internal static class ColumnValueGetter
{
    internal static object pky(DataRow row, string column) => row[column];
}

internal static class ColumnVisibility
{
    internal static void tfp(DataGridViewBand band, bool value) => band.Visible = value;
    internal static void Set(DataGridViewBand band, bool value) => tfp(band, value);
}

internal static class ColumnWidthSetter
{
    internal static void Set(DataGridViewColumn column, int width) => column.Width = width;
}

internal static class ComboBoxClearer
{
    internal static void Clear(DataGridViewComboBoxCell.ObjectCollection items) => items.Clear();
}

internal static class ComboBoxGetter
{
    internal static DataGridViewComboBoxCell.ObjectCollection uki(DataGridViewComboBoxColumn column) => column.Items;
    internal static DataGridViewComboBoxCell.ObjectCollection Items(DataGridViewComboBoxColumn column) => uki(column);
}

internal static class ComboIndexSetter
{
    internal static void ski(ComboBox comboBox, int index) => comboBox.SelectedIndex = index;
    internal static void Set(ComboBox comboBox, int index) => ski(comboBox, index);
    internal static void SetIndex(ComboBox comboBox, int index) => ski(comboBox, index);
}

internal static class ComboItemAdder
{
    internal static void uko(DataGridViewComboBoxCell.ObjectCollection items, object item) => items.Add(item);
    internal static void Add(DataGridViewComboBoxCell.ObjectCollection items, object item) => uko(items, item);
}

internal static class ComboItemChecker
{
    internal static bool ukm(DataGridViewComboBoxCell.ObjectCollection items, object item) => items.Contains(item);
    internal static bool Contains(DataGridViewComboBoxCell.ObjectCollection items, object item) => ukm(items, item);
}

internal static class CommandRunner
{
    internal static void plg(OleDbCommand command, string text) => command.CommandText = text;
}

internal static class ConfigReader
{
    internal static string qhb(Dictionary<string, string> dictionary, string key) => dictionary[key];
    internal static string Get(Dictionary<string, string> dictionary, string key) => qhb(dictionary, key);
    internal static string GetValue(Dictionary<string, string> dictionary, string key) => qhb(dictionary, key);
    internal static string Read(Dictionary<string, string> dictionary, string key) => qhb(dictionary, key);
}

internal static class ConfirmDialog
{
    internal static DialogResult tkt(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(text, caption, buttons, icon, defaultButton);
    internal static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => tkt(text, caption, buttons, icon, defaultButton);
}

internal static class ContainsCheck
{
    internal static bool qhr(Dictionary<string, float> dictionary, string key) => dictionary.ContainsKey(key);
    internal static bool Contains(Dictionary<string, float> dictionary, string key) => qhr(dictionary, key);
}

internal static class ControlCenterX
{
    internal static void tkp(Control control, int value) => control.Left = value;
}

internal static class ControlCenterY
{
    internal static void tkh(Control control, int value) => control.Top = value;
}

internal static class ControlHeightMeasure
{
    internal static int ubo(Control control) => control.Height;
}

internal static class ControlHeightReader
{
    internal static int sji(Control control) => control.Height;
}

internal static class ControlWidthMeasure
{
    internal static int sns(Control control) => control.Width;
}

internal static class ControlWidthReader
{
    internal static int sjc(Control control) => control.Width;
}

internal static class CurrentKeyReader
{
    internal static string swx(ref SortedDictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator enumerator) => enumerator.Current;
}

internal static class CurrentRowGetter
{
    internal static DataGridViewCell tgj(DataGridView grid) => grid.CurrentCell;
    internal static DataGridViewCell Get(DataGridView grid) => tgj(grid);
}
