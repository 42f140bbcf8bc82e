using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>Sorts the printers' key lists by ordinal string order.</summary>
internal sealed class ColumnSorter : IComparer, IComparer<string>
{
    public int Compare(string x, string y) => string.CompareOrdinal(x, y);

    public int Compare(object x, object y) => Compare(Convert.ToString(x), Convert.ToString(y));
}
