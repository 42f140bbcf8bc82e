using System;
using System.Windows.Forms;

/// <summary>
/// Grid sort comparison by up to six key columns. A key that is not a column of the grid (the
/// callers pass the unused-key marker) is skipped; values that parse as numbers compare as numbers,
/// others as text. Rows equal on every key compare equal.
/// </summary>
internal static class bq
{
	internal static void eao(ref DataGridView grid, ref DataGridViewSortCompareEventArgs e, int key1, int key2, int key3, int key4, int key5, int key6)
	{
		e.SortResult = 0;
		foreach (int key in new int[] { key1, key2, key3, key4, key5, key6 })
		{
			if (key < 0 || key >= grid.ColumnCount)
				continue;
			string first = Convert.ToString(grid[key, e.RowIndex1].Value);
			string second = Convert.ToString(grid[key, e.RowIndex2].Value);
			double a, b;
			e.SortResult = double.TryParse(first, out a) && double.TryParse(second, out b) ? a.CompareTo(b) : string.Compare(first, second, StringComparison.CurrentCulture);
			if (e.SortResult != 0)
				return;
		}
	}
}
