/*
 * Saves one edited grid cell to a SQL Server Compact store by building SQL text and passing it to
 * model.Loader.OpenConnection. Which statement is built depends on where the column falls against
 * the indexes in model.ColumnIndexes. Some columns write a run of neighbouring fields at once.
 * Others write the cell plus a dependent range, or issue two statements against a named table
 * keyed by the column's row text. The rest write a single field. Text values have single quotes
 * doubled, and the result is true only when some statement was sent.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

internal sealed class SegmentWriter
{
	public bool WriteSegments(int recordId, int periodId, int column, int row, ClipboardGrid grid, ReportModel model)
	{
		int num = 0;
		int num2 = 0;
		string text = "";
		string text2 = "";
		string fldName = "";
		string text3 = "";
		string tableName = "";
		text3 = recordId.ToString();
		// Each of these four columns starts a run of fixed length: edx gives 4, edx+4 gives 5,
		// edx+5 gives 4 and edx+6 gives 3. For example, column edx+4 writes columns edx+4 through
		// edx+8.
		if (column == model.ColumnIndexes.edx || column == checked(model.ColumnIndexes.edx + 6) || column == checked(model.ColumnIndexes.edx + 5) || column == checked(model.ColumnIndexes.edx + 4))
		{
			if (column == model.ColumnIndexes.edx)
			{
				num = 4;
			}
			else if (column == checked(model.ColumnIndexes.edx + 6))
			{
				num = 3;
			}
			else if (column == checked(model.ColumnIndexes.edx + 4))
			{
				num = 5;
			}
			else if (column == checked(model.ColumnIndexes.edx + 5))
			{
				num = 4;
			}
			num2 = 1;
			int num3 = column;
			int num4 = checked(column + num);
			int num5 = num3;
			// The upper bound is inclusive; num is at least 3 here, so the loop always runs.
			int to2 = num4 - 1;
			if (num5 <= to2)
			{
				do
				{
					// Field names are a fixed prefix plus the column index plus one, so column 7
					// maps to suffix "8".
					text2 = StringTable.GetString(21093) + checked(num5 + 1).ToString();
					fldName = EscapeSql(grid.GetCellText(row, num5));
					text = text + text2 + StringTable.GetString(21077) + fldName + StringTable.GetString(21000);
					checked
					{
						num5++;
					}
				}
				while (num5 <= to2);
			}
			// Drops the last character of the separator appended after the final field pair.
			text = text.Substring(0, checked(text.Length - 1));
			// The field list is framed by a fixed prefix and filtered by the record id and period
			// id.
			text = StringTable.GetString(20997) + text + StringTable.GetString(20979) + recordId.ToString() + StringTable.GetString(20957) + periodId.ToString();
			model.Loader.OpenConnection(text);
		}
		else if (column == model.ColumnIndexes.edv || column == model.ColumnIndexes.edu || column == model.ColumnIndexes.edw)
		{
			text2 = StringTable.GetString(21093) + checked(column + 1).ToString();
			num2 = 1;
			text = "";
			fldName = EscapeSql(grid.GetCellText(row, column));
			text = text + text2 + StringTable.GetString(21077) + fldName + StringTable.GetString(21000);
			// An edv edit also rewrites every column from edz to eea inclusive; the exclusive
			// bound is eea + 1.
			if (column == model.ColumnIndexes.edv)
			{
				int num4 = model.ColumnIndexes.edz;
				int num6 = model.ColumnIndexes.eea;
				int num5 = num4;
				int to2 = checked(num6 + 1);
				if (num5 < to2)
				{
					do
					{
						text2 = StringTable.GetString(21093) + checked(num5 + 1).ToString();
						fldName = EscapeSql(grid.GetCellText(row, num5));
						text = text + text2 + StringTable.GetString(21077) + fldName + StringTable.GetString(21000);
						checked
						{
							num5++;
						}
					}
					while (num5 < to2);
				}
			}
			// An edu or edw edit also rewrites columns edx to edy inclusive, after the edited cell
			// itself.
			if (column == model.ColumnIndexes.edu || column == model.ColumnIndexes.edw)
			{
				int num4 = model.ColumnIndexes.edx;
				int num6 = model.ColumnIndexes.edy;
				int num5 = num4;
				int to2 = checked(num6 + 1);
				if (num5 < to2)
				{
					do
					{
						text2 = StringTable.GetString(21093) + checked(num5 + 1).ToString();
						fldName = EscapeSql(grid.GetCellText(row, num5));
						text = text + text2 + StringTable.GetString(21077) + fldName + StringTable.GetString(21000);
						checked
						{
							num5++;
						}
					}
					while (num5 < to2);
				}
			}
			text = text.Substring(0, checked(text.Length - 1));
			text = StringTable.GetString(20997) + text + StringTable.GetString(20979) + recordId.ToString() + StringTable.GetString(20957) + periodId.ToString();
			model.Loader.OpenConnection(text);
		}
		else if (column < checked(model.ColumnIndexes.edm - 1) || column > checked(model.ColumnIndexes.edm + 11))
		{
			if (column < checked(model.ColumnIndexes.edo - 1) || column > checked(model.ColumnIndexes.edp + 4))
			{
				if (column != model.ColumnIndexes.edf && column != model.ColumnIndexes.ede)
				{
					if (column >= model.ColumnIndexes.edk && column <= model.ColumnIndexes.edl)
					{
						fldName = EscapeSql(grid.GetCellText(row, column));
						// In this branch text2 holds the column's row text rather than a field
						// name, and it keys both statements.
						text2 = EscapeSql(grid.GetRowText(column));
						num2 = 1;
						tableName = StringTable.GetString(22450);
						// Two statements are sent in order, both keyed by record id, period id and
						// row text; the second carries the cell value.
						text = StringTable.GetString(20899) + tableName + StringTable.GetString(20979) + text3 + StringTable.GetString(20957) + periodId.ToString() + StringTable.GetString(22482) + EscapeSql(grid.GetRowText(column)) + StringTable.GetString(22455);
						model.Loader.OpenConnection(text);
						text = StringTable.GetString(22427) + tableName + StringTable.GetString(22275) + text3 + StringTable.GetString(22211) + periodId.ToString() + StringTable.GetString(22190) + text2 + StringTable.GetString(31321) + fldName + StringTable.GetString(31313);
						model.Loader.OpenConnection(text);
					}
					else if (column >= model.ColumnIndexes.edi && column <= model.ColumnIndexes.edj || column == model.ColumnIndexes.edd)
					{
						text2 = EscapeSql(grid.GetRowText(column));
						tableName = StringTable.GetString(29571);
						num2 = 1;
						fldName = EscapeSql(grid.GetCellText(row, column));
						text = StringTable.GetString(20899) + tableName + StringTable.GetString(20979) + text3 + StringTable.GetString(20957) + periodId.ToString() + StringTable.GetString(22482) + EscapeSql(grid.GetRowText(column)) + StringTable.GetString(22455);
						model.Loader.OpenConnection(text);
						text = StringTable.GetString(22427) + tableName + StringTable.GetString(22275) + text3 + StringTable.GetString(22211) + periodId.ToString() + StringTable.GetString(22190) + text2 + StringTable.GetString(31321) + fldName + StringTable.GetString(31313);
						model.Loader.OpenConnection(text);
					}
					else
					{
						// Any other column updates just its own field, named by index plus one,
						// for this record and period.
						text2 = StringTable.GetString(21093) + checked(column + 1).ToString();
						num2 = 1;
						fldName = EscapeSql(grid.GetCellText(row, column));
						text = StringTable.GetString(30617) + text2 + StringTable.GetString(21077) + fldName + StringTable.GetString(30394) + text3 + StringTable.GetString(20957) + periodId.ToString();
						model.Loader.OpenConnection(text);
					}
				}
			}
		}
		return num2 != 0;
	}

	private static string EscapeSql(string value)
	{
		// Null passes through unchanged; the string concatenation that uses the result then treats
		// it as empty.
		if (value == null)
		{
			return null;
		}
		return value.Replace("'", "''");
	}
}
