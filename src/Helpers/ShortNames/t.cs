using System.Data;

internal static class ti
{
    internal static void pgk(DataColumnCollection columns, DataColumn column) => columns.Add(column);
}

internal static class tj
{
    internal static object[] pgm(DataRow row) => row.ItemArray;
}
