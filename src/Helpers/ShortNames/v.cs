using System.Data;

internal static class vo
{
    internal static void pkw(DataRow row, string columnName, object value) => row[columnName] = value;
}
