/*
 * Returns the first non-null value of one column in a table as an int, or 0 when the connection
 * string is empty, no row matches, or any exception occurs. "SQL Server" reads through the shared
 * OLE DB command. Other providers fill a DataTable through an adapter kept in a field. Errors are
 * shown in a message box rather than thrown.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

internal sealed partial class RecordLoader
{
	internal int QueryFirstIntValue(string tableName, string columnName)
	{
		OleDbDataReader reader = null;
		int result = 0;
		string query = "";
		int num;
		if (this.ConnectionString != "")
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		if (num == 0)
		{
			return 0;
		}
		try
		{
			// string.Concat skips the null slots, so column "Id" and table "T" give "SELECT Id
			// FROM T WHERE Id IS NOT NULL".
			string[] array = new string[19];
			array[0] = "SELECT ";
			array[1] = columnName;
			array[2] = " FROM ";
			array[11] = tableName;
			array[12] = " WHERE ";
			array[16] = columnName;
			array[17] = " IS NOT NULL";
			query = string.Concat(array);
			int num2;
			// This is an exact string match, and any other provider name takes the adapter path.
			if (this.ProviderName2 != "SQL Server")
			{
				num2 = 0;
			}
			else
			{
				num2 = 1;
			}
			if (num2 != 0)
			{
				this.oleDbCommand.CommandText = query;
				reader = this.oleDbCommand.ExecuteReader(CommandBehavior.Default);
				if (reader.HasRows)
				{
					while (reader.Read())
					{
						if (!reader.IsDBNull(0))
						{
							// Non-numeric or out-of-range values throw here, which ends in the
							// catch block returning 0.
							result = Convert.ToInt32(reader[0]);
							break;
						}
					}
				}
				if (!reader.IsClosed)
				{
					reader.Close();
				}
				return result;
			}
			DataTable dataTable = new DataTable();
			int num3;
			if (this.ProviderName2 == "SQL CE")
			{
				num3 = 0;
			}
			else
			{
				num3 = 1;
			}
			// Every provider name other than "SQL CE" uses SQLite.
			if (num3 != 0)
			{
				this.sqliteAdapter = new SQLiteDataAdapter(query, this.sqliteConnection);
				this.sqliteAdapter.Fill(dataTable);
			}
			else
			{
				this.sqlCeAdapter = new SqlCeDataAdapter(query, this.sqlCeConnection);
				this.sqlCeAdapter.Fill(dataTable);
			}
			// The break means only the first row is read.
			for (int j = 0; j < dataTable.Rows.Count; j++)
			{
				result = Convert.ToInt32(dataTable.Rows[j][0]);
				break;
			}
			dataTable.Dispose();
			int num4;
			// These fields persist between calls, so an adapter created by an earlier call is also
			// disposed.
			if (this.sqlCeAdapter != null)
			{
				num4 = 0;
			}
			else
			{
				num4 = 1;
			}
			if (num4 == 0)
			{
				this.sqlCeAdapter.Dispose();
			}
			int num5;
			if (this.sqliteAdapter != null)
			{
				num5 = 0;
			}
			else
			{
				num5 = 1;
			}
			if (num5 == 0)
			{
				this.sqliteAdapter.Dispose();
			}
		}
		catch (Exception ex)
		{
			if (reader != null && !reader.IsClosed)
			{
				reader.Close();
			}
			MessageBox.Show(ex.ToString(), "AMTool", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return 0;
		}
		return result;
	}
}
