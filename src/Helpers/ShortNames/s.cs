using System;
using System.Data;

internal static class sk
{
    internal static DataColumn peo(string columnName, Type dataType) => new DataColumn(columnName, dataType);
}
