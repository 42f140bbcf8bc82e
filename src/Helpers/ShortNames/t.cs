using System.Data;

internal static class tf
{
    internal static void pge(DataColumn column, bool value) => column.ReadOnly = value;
}

internal static class ti
{
    internal static void pgk(DataColumnCollection columns, DataColumn column) => columns.Add(column);
}

internal static class tj
{
    internal static object[] pgm(DataRow row) => row.ItemArray;
}
