using System.Data;

internal static class yd
{
    internal static object pqb(DataRow row, int columnIndex) => row[columnIndex];
}
