using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal static class GridCellAccessor
{
    internal static DataGridViewCell qkb(DataGridView grid, int columnIndex, int rowIndex) => grid[columnIndex, rowIndex];
    internal static DataGridViewCell Cell(DataGridView grid, int columnIndex, int rowIndex) => qkb(grid, columnIndex, rowIndex);
    internal static DataGridViewCell Get(DataGridView grid, int columnIndex, int rowIndex) => qkb(grid, columnIndex, rowIndex);
    internal static DataGridViewCell GetCell(DataGridView grid, int columnIndex, int rowIndex) => qkb(grid, columnIndex, rowIndex);
}

internal static class GridClearer
{
    internal static void Clear(DataGridView grid) => grid.ClearSelection();
}

internal static class GridCounter
{
    internal static int sri(DataGridView grid) => grid.RowCount;
    internal static int Count(DataGridView grid) => sri(grid);
    internal static int GetRowCount(DataGridView grid) => sri(grid);
    internal static int RowCount(DataGridView grid) => sri(grid);
}

internal static class GridEditStarter
{
    internal static bool Start(DataGridView grid, bool selectAll) => grid.BeginEdit(selectAll);
}

internal static class GridFontReader
{
    internal static Font Get(DataGridView grid) => grid.Font;
    internal static Font Font(DataGridView grid) => Get(grid);
}

internal static class GridRefresher
{
    internal static void Refresh(DataGridView grid) => grid.Refresh();
}

internal static class GridRowWriter
{
    internal static int Add(DataGridViewRowCollection rows, object[] values) => rows.Add(values);
}

internal static class GridRows
{
    internal static DataGridViewRowCollection qjt(DataGridView grid) => grid.Rows;
    internal static DataGridViewRowCollection Get(DataGridView grid) => qjt(grid);
    internal static DataGridViewRowCollection GetRows(DataGridView grid) => qjt(grid);
    internal static DataGridViewRowCollection Of(DataGridView grid) => qjt(grid);
    internal static DataGridViewRowCollection Rows(DataGridView grid) => qjt(grid);
}

internal static class GridSelection
{
    internal static DataGridViewSelectedRowCollection tib(DataGridView grid) => grid.SelectedRows;
    internal static DataGridViewSelectedRowCollection Get(DataGridView grid) => tib(grid);
}

internal static class GridSorter
{
    internal static void tgp(DataGridView grid, DataGridViewColumn column, ListSortDirection direction) => grid.Sort(column, direction);
}

internal static class GroupFactory
{
    internal static Dictionary<string, List<string>> qcx() => new Dictionary<string, List<string>>();
}

internal static class GroupHelper
{
    internal static void qgh(IList list) => list.Clear();
    internal static void Clear(IList list) => qgh(list);
}
