/*
 * Reads single numeric settings straight from the open database, and also copies whole query
 * results into six shared DataTables. The Load methods then return filtered rows from those tables
 * as lists of Hashtables that map each column name to a string. ProviderName2 chooses the data
 * access path. The setting readers have an OLE DB branch plus SQLite and SQL Server Compact
 * branches, while FillTables uses only the last two. The Load methods read only the in-memory
 * tables, so FillTables must run before them. Load failures appear in a message box and return
 * false, while the other methods let exceptions propagate.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using System.Windows.Forms;

internal sealed partial class RecordLoader
{
    /// <summary>
    /// Runs a query built from settingName and an optional condition and returns true once reading
    /// finishes. The number found is left in value, or 0 when no row or usable column came back.
    /// Exceptions from the query or a conversion are not caught here.
    /// </summary>
    internal bool ReadIntSetting(ref int value, string settingName, string condition = "")
    {
        string columnName = "";
        string sqlStr = StringTable.GetString(314346) + settingName;
        // Reset before the query so that an empty result leaves 0 rather than the caller's earlier
        // value.
        value = 0;
        // The joining text is added only for a non-empty condition, so the default gives the bare
        // query.
        if (condition != "")
        {
            sqlStr = sqlStr + StringTable.GetString(314296) + condition;
        }

        // Only this provider name takes the OLE DB reader path; every other name goes to the
        // adapter path below.
        if (ProviderName2 == StringTable.GetString(314165))
        {
            oleDbCommand.CommandText = sqlStr;
            OleDbDataReader reader = oleDbCommand.ExecuteReader(CommandBehavior.Default);
            try
            {
            if (reader.HasRows)
            {
                // Every column of every row is visited, and each non-null numeric one overwrites
                // value, so the last such column of the last row wins. For a row holding a short 5
                // and then a long 7, value ends as 7.
                while (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        columnName = reader.GetName(i);
                        int ordinal = reader.GetOrdinal(columnName);
                        // Null fields are skipped and leave the previous value in place.
                        if (reader.IsDBNull(ordinal))
                        {
                            continue;
                        }

                        // Column types other than the six numeric ones tested here are ignored and
                        // leave value unchanged.
                        Type fieldType = reader.GetFieldType(ordinal);
                        if (fieldType == typeof(short))
                        {
                            value = NumberParser2.ParseInt(reader.GetInt16(ordinal).ToString());
                        }
                        else if (fieldType == typeof(int))
                        {
                            value = NumberParser2.ParseInt(reader.GetInt32(ordinal).ToString());
                        }
                        else if (fieldType == typeof(long))
                        {
                            value = NumberParser2.ParseInt(reader.GetInt64(ordinal).ToString());
                        }
                        else if (fieldType == typeof(float))
                        {
                            // The checked cast throws OverflowException when the parsed number is
                            // outside the int range, rather than wrapping. Any fractional part
                            // left after parsing is truncated toward zero.
                            value = checked((int)NumberParser2.ParseFloat(reader.GetFloat(ordinal).ToString()));
                        }
                        else if (fieldType == typeof(double))
                        {
                            value = checked((int)NumberParser2.ParseDouble(reader.GetDouble(ordinal).ToString()));
                        }
                        else if (fieldType == typeof(decimal))
                        {
                            value = checked((int)NumberParser2.ParseDouble(reader.GetDecimal(ordinal).ToString()));
                        }
                    }
                }
            }

            }
            finally
            {
                // Closing in finally releases the reader even when a conversion throws partway
                // through the rows.
                reader.Close();
            }
        }
        else
        {
            DataTable table = new DataTable();
            // This provider name selects SQLite; any other name is treated as SQL Server Compact.
            if (ProviderName2 == StringTable.GetString(314158))
            {
                sqliteAdapter = new SQLiteDataAdapter(sqlStr, sqliteConnection);
                sqliteAdapter.Fill(table);
            }
            else
            {
                sqlCeAdapter = new SqlCeDataAdapter(sqlStr, sqlCeConnection);
                sqlCeAdapter.Fill(table);
            }

            // Only the first column is read, and each row overwrites value, so the last row
            // decides. Unlike the OLE DB path, the text of every column type goes through
            // ParseInt.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                if (table.Columns.Count <= 0)
                {
                    continue;
                }

                columnName = table.Columns[0].ColumnName;
                value = NumberParser2.ParseInt(Convert.ToString(row[columnName]));
            }

            table.Dispose();
            // Both adapter fields are disposed when set, which can include an adapter created by
            // an earlier call for the other provider.
            if (sqlCeAdapter != null)
            {
                sqlCeAdapter.Dispose();
            }

            if (sqliteAdapter != null)
            {
                sqliteAdapter.Dispose();
            }
        }

        return true;
    }

    /// <summary>
    /// Follows the ReadIntSetting pattern, but the caller names the field and the table. The
    /// condition is concatenated even when empty, so the query text is built from the same three
    /// fixed pieces either way.
    /// </summary>
    internal bool ReadDoubleSetting(ref double value, string fieldName, string tableName, string condition = "")
    {
        string columnName = "";
        string sqlStr = string.Concat(new string[]
        {
            StringTable.GetString(314043), fieldName,
            StringTable.GetString(314009), tableName,
            StringTable.GetString(314001), condition
        });
        value = 0d;

        // On this path only float and double columns are converted; integer and decimal columns
        // are skipped and leave value as it was.
        if (ProviderName2 == StringTable.GetString(314052))
        {
            oleDbCommand.CommandText = sqlStr;
            OleDbDataReader reader = oleDbCommand.ExecuteReader(CommandBehavior.Default);
            try
            {
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        columnName = reader.GetName(i);
                        int ordinal = reader.GetOrdinal(columnName);
                        if (reader.IsDBNull(ordinal))
                        {
                            continue;
                        }

                        Type fieldType = reader.GetFieldType(ordinal);
                        if (fieldType == typeof(float))
                        {
                            value = NumberParser2.ParseFloat(reader.GetFloat(ordinal).ToString());
                        }
                        else if (fieldType == typeof(double))
                        {
                            value = NumberParser2.ParseDouble(reader.GetDouble(ordinal).ToString());
                        }
                    }
                }
            }

            }
            finally
            {
                reader.Close();
            }
            // The OLE DB path returns here, so the adapter disposal below runs only for the other
            // two providers.
            return true;
        }

        DataTable table = new DataTable();
        if (ProviderName2 == StringTable.GetString(313993))
        {
            sqliteAdapter = new SQLiteDataAdapter(sqlStr, sqliteConnection);
            sqliteAdapter.Fill(table);
        }
        else
        {
            sqlCeAdapter = new SqlCeDataAdapter(sqlStr, sqlCeConnection);
            sqlCeAdapter.Fill(table);
        }

        for (int i = 0; i < table.Rows.Count; i++)
        {
            DataRow row = table.Rows[i];
            if (table.Columns.Count <= 0)
            {
                continue;
            }

            columnName = table.Columns[0].ColumnName;
            // As in ReadIntSetting, the first column of the last row determines the result.
            value = NumberParser2.ParseDouble(Convert.ToString(row[columnName]));
        }

        table.Dispose();
        if (sqlCeAdapter != null)
        {
            sqlCeAdapter.Dispose();
        }

        if (sqliteAdapter != null)
        {
            sqliteAdapter.Dispose();
        }

        return true;
    }

    /// <summary>
    /// Reloads the six shared tables with one query each. There is no OLE DB branch: any provider
    /// name other than the SQLite one uses the SQL Server Compact connection.
    /// </summary>
    internal void FillTables()
    {
        string sqlStr;
        // Fill keeps rows a table already holds, so clearing first stops a reload from stacking
        // copies of the same rows.
        KeyTable.Clear();
        PageTable.Clear();
        StatusTable.Clear();
        IndexTable.Clear();
        ItemTable.Clear();
        LogTable.Clear();

        sqlStr = StringTable.GetString(315005);
        if (ProviderName2 == StringTable.GetString(314973))
        {
            // Each query replaces the adapter field with a new adapter; the previous adapter is
            // not disposed in this method.
            sqliteAdapter = new SQLiteDataAdapter(sqlStr, sqliteConnection);
            sqliteAdapter.Fill(PageTable);
        }
        else
        {
            sqlCeAdapter = new SqlCeDataAdapter(sqlStr, sqlCeConnection);
            sqlCeAdapter.Fill(PageTable);
        }

        sqlStr = StringTable.GetString(314966);
        if (ProviderName2 == StringTable.GetString(314973))
        {
            sqliteAdapter = new SQLiteDataAdapter(sqlStr, sqliteConnection);
            sqliteAdapter.Fill(ItemTable);
        }
        else
        {
            sqlCeAdapter = new SqlCeDataAdapter(sqlStr, sqlCeConnection);
            sqlCeAdapter.Fill(ItemTable);
        }

        sqlStr = StringTable.GetString(314932);
        // The KeyTable query gets one of two suffixes depending on this setting; any other value
        // leaves the base query unchanged.
        string orderSetting = Convert.ToString(Options.Settings[StringTable.GetString(314851)]);
        if (orderSetting == StringTable.GetString(314835))
        {
            sqlStr = sqlStr + StringTable.GetString(314828);
        }
        else if (orderSetting == StringTable.GetString(316198))
        {
            sqlStr = sqlStr + StringTable.GetString(316196);
        }

        if (ProviderName2 == StringTable.GetString(314973))
        {
            sqliteAdapter = new SQLiteDataAdapter(sqlStr, sqliteConnection);
            sqliteAdapter.Fill(KeyTable);
        }
        else
        {
            sqlCeAdapter = new SqlCeDataAdapter(sqlStr, sqlCeConnection);
            sqlCeAdapter.Fill(KeyTable);
        }

        sqlStr = StringTable.GetString(316174);
        if (ProviderName2 == StringTable.GetString(314973))
        {
            sqliteAdapter = new SQLiteDataAdapter(sqlStr, sqliteConnection);
            sqliteAdapter.Fill(IndexTable);
        }
        else
        {
            sqlCeAdapter = new SqlCeDataAdapter(sqlStr, sqlCeConnection);
            sqlCeAdapter.Fill(IndexTable);
        }

        sqlStr = StringTable.GetString(316137);
        if (ProviderName2 == StringTable.GetString(314973))
        {
            sqliteAdapter = new SQLiteDataAdapter(sqlStr, sqliteConnection);
            sqliteAdapter.Fill(StatusTable);
        }
        else
        {
            sqlCeAdapter = new SqlCeDataAdapter(sqlStr, sqlCeConnection);
            sqlCeAdapter.Fill(StatusTable);
        }

        sqlStr = StringTable.GetString(315694);
        if (ProviderName2 == StringTable.GetString(314973))
        {
            sqliteAdapter = new SQLiteDataAdapter(sqlStr, sqliteConnection);
            sqliteAdapter.Fill(LogTable);
            // The SQLite path returns here, so only the SQL Server Compact path reaches the last
            // fill.
            return;
        }

        sqlCeAdapter = new SqlCeDataAdapter(sqlStr, sqlCeConnection);
        sqlCeAdapter.Fill(LogTable);
    }

    /// <summary>
    /// Copies the PageTable rows that match filter into items, one Hashtable per row. Rows come in
    /// the order given by sort when it is non-empty.
    /// </summary>
    internal bool LoadItems(ref ArrayList items, string filter = "", string sort = "")
    {
        string columnName = "";
        Hashtable rowValues = new Hashtable();
        // items is cleared first, so after a failure it may still hold the rows added before the
        // exception.
        items.Clear();
        try
        {
            DataRow[] rows;
            if (sort != "")
            {
                // filter and sort use DataTable expression syntax. An empty filter matches every
                // row, and a malformed expression throws, which the catch below turns into a
                // message box and false.
                rows = PageTable.Select(filter, sort);
            }
            else
            {
                rows = PageTable.Select(filter);
            }

            for (int i = 0; i < rows.Length; i++)
            {
                DataRow row = rows[i];
                rowValues = new Hashtable();
                for (int k = 0; k < row.Table.Columns.Count; k++)
                {
                    columnName = row.Table.Columns[k].ColumnName;
                    // Convert.ToString turns a DBNull field into an empty string, so every stored
                    // value is a string.
                    rowValues[columnName] = Convert.ToString(row[columnName]);
                }

                items.Add(rowValues);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, StringTable.GetString(316975), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Does the same copy as LoadItems, over ItemTable and without a sort order.
    /// </summary>
    internal bool LoadHistory(ref ArrayList items, string filter = "")
    {
        string columnName = "";
        Hashtable rowValues = new Hashtable();
        items.Clear();
        try
        {
            DataRow[] rows = ItemTable.Select(filter);
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow row = rows[i];
                rowValues = new Hashtable();
                for (int k = 0; k < row.Table.Columns.Count; k++)
                {
                    columnName = row.Table.Columns[k].ColumnName;
                    rowValues[columnName] = Convert.ToString(row[columnName]);
                }

                items.Add(rowValues);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, StringTable.GetString(322517), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Copies matching KeyTable rows into items like LoadItems does, but one column gets special
    /// handling driven by four option flags. specialColumnOnly can restrict each row's output to
    /// that column alone.
    /// </summary>
    internal bool LoadOrders(ref ArrayList items, string filter = "", string sort = "", bool specialColumnOnly = false)
    {
        string columnName = "";
        Hashtable rowValues = new Hashtable();
        items.Clear();
        try
        {
            DataRow[] rows;
            if (sort != "")
            {
                // The DataView sorts the rows, and ToTable copies them in that order into a new
                // table, so the Select on the copy returns them sorted. The selected rows belong
                // to the copy, not to KeyTable.
                DataView view = new DataView(KeyTable);
                view.Sort = sort;
                rows = view.ToTable().Select(filter);
            }
            else
            {
                rows = KeyTable.Select(filter);
            }

            for (int i = 0; i < rows.Length; i++)
            {
                DataRow row = rows[i];
                rowValues = new Hashtable();
                for (int k = 0; k < row.Table.Columns.Count; k++)
                {
                    columnName = row.Table.Columns[k].ColumnName;
                    // Only the column with this name goes through the validator and culture
                    // normalization below.
                    if (columnName == StringTable.GetString(322477))
                    {
                        string flagOn = StringTable.GetString(322397);
                        bool firstFlag = Convert.ToString(Options.Flags[StringTable.GetString(322465)]) == flagOn;
                        bool secondFlag = Convert.ToString(Options.Flags[StringTable.GetString(322382)]) == flagOn;
                        bool thirdFlag = Convert.ToString(Options.Flags[StringTable.GetString(322353)]) == flagOn;
                        bool fourthFlag = Convert.ToString(Options.Flags[StringTable.GetString(322332)]) == flagOn;
                        // The trimmed value is validated only when at least one of the four flags
                        // is on.
                        if (firstFlag || secondFlag || thirdFlag || fourthFlag)
                        {
                            string value = Convert.ToString(row[columnName]).Trim();
                            // The checks run in the order first, third, second, fourth. The first
                            // enabled flag whose expected result matches stores the validator
                            // output, and Validate runs a second time to produce it.
                            if (firstFlag && InputValidator.Validate(value) == StringTable.GetString(322311))
                            {
                                rowValues[columnName] = InputValidator.Validate(value);
                                continue;
                            }

                            if (thirdFlag && InputValidator.Validate(value) == StringTable.GetString(322308))
                            {
                                rowValues[columnName] = InputValidator.Validate(value);
                                continue;
                            }

                            if (secondFlag && InputValidator.Validate(value) == StringTable.GetString(322305))
                            {
                                rowValues[columnName] = InputValidator.Validate(value);
                                continue;
                            }

                            if (fourthFlag && InputValidator.Validate(value) == StringTable.GetString(322290))
                            {
                                rowValues[columnName] = InputValidator.Validate(value);
                                continue;
                            }
                        }

                        // Reached when no flag is on or no check matched; the untrimmed value is
                        // normalized instead.
                        rowValues[columnName] = CultureTags.NormalizeCulture(Convert.ToString(row[columnName]));
                    }
                    else if (!specialColumnOnly)
                    {
                        // With specialColumnOnly set, every other column is left out, so each
                        // Hashtable holds at most the special column.
                        rowValues[columnName] = Convert.ToString(row[columnName]);
                    }
                }

                items.Add(rowValues);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, StringTable.GetString(322287), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Does the same copy as LoadHistory, over IndexTable, with the same clearing and the same
    /// error handling.
    /// </summary>
    internal bool LoadDetails(ref ArrayList items, string filter = "")
    {
        string columnName = "";
        Hashtable rowValues = new Hashtable();
        items.Clear();
        try
        {
            DataRow[] rows = IndexTable.Select(filter);
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow row = rows[i];
                rowValues = new Hashtable();
                for (int k = 0; k < row.Table.Columns.Count; k++)
                {
                    columnName = row.Table.Columns[k].ColumnName;
                    rowValues[columnName] = Convert.ToString(row[columnName]);
                }

                items.Add(rowValues);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, StringTable.GetString(322059), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        return true;
    }
}
