/*
 * Reads rows from in-memory tables or from the active database provider and turns them into simple
 * collections for callers: per-row hashtables of column text, numbered groups of prefixed
 * name/value pairs, a single integer, or numbered delimited text lines. Each database method
 * branches on ProviderName2. For one provider it reads through the shared oleDbCommand with a data
 * reader. Otherwise it fills a DataTable through the sqliteAdapter or sqlCeAdapter fields, which
 * these methods reassign and dispose. QueryRecords and MeasureLongestValue call LoadSetting first
 * and query nothing when that setting is below a threshold, and failures inside the try blocks are
 * shown in a message box instead of being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Collections.Specialized;
using System.Data.SqlServerCe;
using System.Linq;

sealed partial class RecordLoader
{
    /// <summary>
    /// Replaces the contents of objculist with one Hashtable per StatusTable row matching
    /// strFilter, mapping every column name to its value's ToString text, so DBNull columns become
    /// empty strings. The filter uses DataTable.Select expression syntax, and the default empty
    /// filter selects all rows. Column names are unique within a DataTable, so Hashtable.Add cannot
    /// collide. If Select rejects the filter or a read fails, the error is shown and false
    /// returned, with objculist holding only the rows added before the failure.
    /// </summary>
    internal bool LoadPrimaryRows(ref ArrayList objculist, string strFilter = "")
    {
        int j;
        string Key1 = "";
        Hashtable C = new Hashtable();
        // Clearing happens before the try, so even a failed call leaves the list without its
        // earlier contents.
        objculist.Clear();

        try
        {
            var filterObjects = StatusTable.Select(strFilter);

            for (int i = 0; i <= filterObjects.Length - 1; i++)
            {
                var dr = filterObjects[i];
                // A fresh table per row is required because the list stores references; reusing
                // one instance would make every entry the same row.
                C = new Hashtable();

                for (j = 0; j < dr.Table.Columns.Count; j++)
                {
                    Key1 = dr.Table.Columns[j].ColumnName.ToString();
                    C.Add(Key1, dr[Key1].ToString());
                }
                objculist.Add(C);
            }
            return true;
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, StringTable.GetString(322032), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }
    }
    /// <summary>
    /// Same conversion as LoadPrimaryRows, applied to LogTable and reported under its own
    /// message-box caption on failure.
    /// </summary>
    internal bool LoadSecondaryRows(ref ArrayList objculist, string strFilter = "")
    {
        int j;
        string Key1 = "";
        Hashtable C = new Hashtable();
        objculist.Clear();

        try
        {
            var filterObjects = LogTable.Select(strFilter);

            for (int i = 0; i <= filterObjects.Length - 1; i++)
            {
                var dr = filterObjects[i];
                C = new Hashtable();

                for (j = 0; j < dr.Table.Columns.Count; j++)
                {
                    Key1 = dr.Table.Columns[j].ColumnName.ToString();
                    C.Add(Key1, dr[Key1].ToString());
                }
                objculist.Add(C);
            }
            return true;
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, StringTable.GetString(321992), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }
    }
    /// <summary>
    /// Groups prefixed name/value pairs by a 1-based integer group number read from each result
    /// row, so position n-1 of the result holds the Hashtable for group n. The list is padded with
    /// empty Hashtables up to the highest group seen, so gaps stay as empty groups; rows in group 3
    /// and then group 1 give three entries with the second one empty. Within a group only the first
    /// value seen for a name is kept. records is replaced only when the whole read succeeds, and
    /// the return value only says whether records is non-null.
    /// </summary>
    public bool QueryRecords(string filter, ref ArrayList records)
    {
        string value = "";
        string name = "";
        string setting = "";
        string prefix = StringTable.GetString(321964);
        int prefixLength = ConstantProvider.ohc(4);
        Hashtable group = new Hashtable();
        ArrayList groups = new ArrayList();
        string select = "";
        string key = "";
        int i = 0;
        int index = 0;

        LoadSetting(ref setting);
        try
        {
            if (Convert.ToDouble(setting) >= ConstantProvider.ohe(0))
            {
                // The query text is built around prefix, so the same stored text both selects rows
                // and filters names below.
                select = StringTable.GetString(321953) + prefix + StringTable.GetString(321893);

                if (ProviderName2 == StringTable.GetString(321855))
                {
                    oleDbCommand.CommandText = select;
                    OleDbDataReader reader = oleDbCommand.ExecuteReader(CommandBehavior.Default);
                    try
                    {

                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            value = "";
                            key = "";
                            group = null;
                            // A NULL group number becomes the sentinel text checked next, so such
                            // rows are skipped rather than reaching Convert.ToInt32.
                            i = reader.GetOrdinal(StringTable.GetString(321848));
                            if (!reader.IsDBNull(i))
                            {
                                key = reader.GetInt32(i).ToString();
                            }
                            else
                            {
                                key = StringTable.GetString(321836);
                            }

                            if (key != StringTable.GetString(321836))
                            {
                                // Padding first makes key - 1 a valid index even when group
                                // numbers arrive out of order.
                                while (groups.Count < Convert.ToInt32(key))
                                {
                                    groups.Add(new Hashtable());
                                }
                                group = (Hashtable)groups[Convert.ToInt32(key) - 1];

                                i = reader.GetOrdinal(StringTable.GetString(321834));
                                if (!reader.IsDBNull(i))
                                {
                                    name = reader.GetString(i);
                                }
                                i = reader.GetOrdinal(StringTable.GetString(321824));
                                if (!reader.IsDBNull(i))
                                {
                                    value = reader.GetString(i);
                                }

                                // Names shorter than the prefix are skipped before Substring can
                                // throw. A name exactly equal to the prefix passes here (>=) but
                                // not in the adapter branch, which requires a strictly longer
                                // name.
                                if (name.Length >= prefixLength && name.Substring(0, prefixLength) == prefix)
                                {
                                    if (!group.ContainsKey(name))
                                    {
                                        group.Add(name, value);
                                    }
                                }
                                // group is the same instance already in the list, so this store
                                // only restates it.
                                groups[Convert.ToInt32(key) - 1] = group;
                            }
                        }
                    }
                    }
                    finally
                    {
                        // An open reader keeps its connection busy, so closing it in finally lets
                        // later commands on oleDbCommand run even after a read error.
                        reader.Close();
                    }
                }
                else
                {
                    DataTable sTblDatabaseIdentifier = new DataTable();
                    DataRow row = null;

                    // Any provider other than the OLE DB and SQLite names falls through to SQL
                    // Server Compact.
                    if (ProviderName2 == StringTable.GetString(321802))
                    {
                        sqliteAdapter = new SQLiteDataAdapter(select, sqliteConnection);
                        sqliteAdapter.Fill(sTblDatabaseIdentifier);
                    }
                    else
                    {
                        sqlCeAdapter = new SqlCeDataAdapter(select, sqlCeConnection);
                        sqlCeAdapter.Fill(sTblDatabaseIdentifier);
                    }

                    for (index = 0; index < sTblDatabaseIdentifier.Rows.Count; index++)
                    {
                        row = sTblDatabaseIdentifier.Rows[index];
                        value = "";
                        key = "";
                        group = null;
                        // A NULL group number becomes an empty string here, which Convert.ToInt32
                        // rejects, sending the call to the catch block.
                        key = row[StringTable.GetString(321848)].ToString();

                        // Only positive group numbers are used, so groups[key - 1] never indexes
                        // below zero.
                        if (Convert.ToInt32(key) > 0)
                        {
                            while (groups.Count < Convert.ToInt32(key))
                            {
                                groups.Add(new Hashtable());
                            }
                            // The existing group is cloned, extended and stored back, which gives
                            // the same contents as the in-place update in the OLE DB branch.
                            group = (Hashtable)((Hashtable)groups[Convert.ToInt32(key) - 1]).Clone();

                            name = row[StringTable.GetString(321834)].ToString();
                            value = row[StringTable.GetString(321824)].ToString();

                            if (name.Length > prefixLength)
                            {
                                if (name.Substring(0, prefixLength) == prefix)
                                {
                                    if (!group.ContainsKey(name))
                                    {
                                        group.Add(name, value);
                                    }
                                }
                                groups[Convert.ToInt32(key) - 1] = group;
                            }
                            group = null;
                        }
                    }

                    // The adapters are fields that MeasureLongestValue also assigns, so each is
                    // disposed here if set.
                    sTblDatabaseIdentifier.Dispose();
                    if (sqlCeAdapter != null)
                    {
                        sqlCeAdapter.Dispose();
                    }
                    if (sqliteAdapter != null)
                    {
                        sqliteAdapter.Dispose();
                    }
                }
                records = groups;
            }
        }
        catch (Exception ex)
        {
            // Messages are filtered by length. In each of the first two length bands, a message
            // whose opening characters match a stored text is not shown, and every other message
            // is shown.
            string message = ex.Message;
            if (message.Length > ConstantProvider.ohc(105))
            {
                if (message.Substring(0, ConstantProvider.ohc(37)) != StringTable.GetString(321780))
                {
                    MessageBox.Show(message, StringTable.GetString(321703), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else if (message.Length > ConstantProvider.ohc(123))
            {
                if (message.Substring(0, ConstantProvider.ohc(112)) != StringTable.GetString(321697))
                {
                    MessageBox.Show(message, StringTable.GetString(321703), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                MessageBox.Show(message, StringTable.GetString(321703), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        return records != null;
    }

    /// <summary>
    /// Returns an integer read from one column of a query over a stored table name, or 0 when the
    /// loaded setting is under the threshold. In the adapter branch it keeps the largest value
    /// above the starting default, so an empty result returns the default. In the OLE DB branch key
    /// ends as the final row's value, and NULL rows take the default. Any error resets key to the
    /// default and shows a message. The method ends with Convert.ToInt32(key), so the default
    /// string must parse as an integer.
    /// </summary>
    public int MeasureLongestValue()
    {
        OleDbDataReader reader;
        string key = StringTable.GetString(323412);
        string SQL = "";
        string table = StringTable.GetString(323433);
        string setting = StringTable.GetString(323412);
        int i = 0;
        int index = 0;

        LoadSetting(ref setting);
        if (Convert.ToDouble(setting) < ConstantProvider.ohe(0))
        {
            return 0;
        }

        try
        {
            SQL = StringTable.GetString(323406) + table + StringTable.GetString(323358);

            if (ProviderName2 == StringTable.GetString(323328))
            {
                oleDbCommand.CommandText = SQL;
                reader = oleDbCommand.ExecuteReader(CommandBehavior.Default);
                try
                {

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        key = "";
                        i = reader.GetOrdinal(StringTable.GetString(323321));
                        if (!reader.IsDBNull(i))
                        {
                            key = reader.GetInt32(i).ToString();
                        }
                        else
                        {
                            key = StringTable.GetString(323412);
                        }
                    }
                }
                }
                finally
                {
                    reader.Close();
                }
            }
            else
            {
                DataTable sTblDatabaseIdentifier = new DataTable();
                DataRow row = null;

                if (ProviderName2 == StringTable.GetString(323309))
                {
                    sqliteAdapter = new SQLiteDataAdapter(SQL, sqliteConnection);
                    sqliteAdapter.Fill(sTblDatabaseIdentifier);
                }
                else
                {
                    sqlCeAdapter = new SqlCeDataAdapter(SQL, sqlCeConnection);
                    sqlCeAdapter.Fill(sTblDatabaseIdentifier);
                }

                for (index = 0; index < sTblDatabaseIdentifier.Rows.Count; index++)
                {
                    row = sTblDatabaseIdentifier.Rows[index];
                    // For rows 5, 12 and 7 and a smaller default, key becomes 5, then 12, and
                    // stays 12.
                    if (Convert.ToInt32(row[StringTable.GetString(323321)].ToString()) > Convert.ToInt32(key))
                    {
                        key = row[StringTable.GetString(323321)].ToString();
                    }
                }

                sTblDatabaseIdentifier.Dispose();
                if (sqlCeAdapter != null)
                {
                    sqlCeAdapter.Dispose();
                }
                if (sqliteAdapter != null)
                {
                    sqliteAdapter.Dispose();
                }
            }
        }
        catch (Exception ex)
        {
            // Resetting key discards any partial maximum, so the return matches the no-data case.
            key = StringTable.GetString(323412);
            string message = ex.Message;
            if (message.Length > ConstantProvider.ohc(105))
            {
                if (message.Substring(0, ConstantProvider.ohc(37)) != StringTable.GetString(323302))
                {
                    MessageBox.Show(message, StringTable.GetString(323231), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else if (message.Length > ConstantProvider.ohc(123))
            {
                if (message.Substring(0, ConstantProvider.ohc(112)) != StringTable.GetString(323225))
                {
                    MessageBox.Show(message, StringTable.GetString(323231), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                MessageBox.Show(message, StringTable.GetString(323231), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        return Convert.ToInt32(key);
    }

    /// <summary>
    /// Appends one delimited text line per row of a stored query to rows, keyed by its 1-based row
    /// number as a string. Each line starts with that number and separator, then each column value
    /// followed by a separator; row 1 with values 42 and A gives 1, sep, 42, sep, A, sep. The OLE
    /// DB branch reads eight columns (one integer, then seven text), SQLite reads eight and SQL
    /// Server Compact five. rows is not cleared, so a key already present makes
    /// OrderedDictionary.Add throw, and an empty ConnectionString adds nothing and returns true.
    /// </summary>
    internal bool FillOrderedRows(ref OrderedDictionary rows)
    {
        string line;
        string SQL;
        int i;
        int number = 1;
        string separator;

        if (ConnectionString != "")
        {
            SQL = StringTable.GetString(323100);
            separator = StringTable.GetString(322917);

            if (ProviderName2 == StringTable.GetString(322924))
            {
                try
                {
                    oleDbCommand.CommandText = SQL;
                    OleDbDataReader reader = oleDbCommand.ExecuteReader(CommandBehavior.Default);
                    try
                    {

                    if (reader.HasRows)
                    {
                        // Each entry is a string-table id for a text column, read in this order
                        // after the integer column; the order fixes the field positions in the
                        // line.
                        int[] textColumns = { 322776, 322763, 322747, 322734, 320184, 321322, 321309 };

                        while (reader.Read())
                        {
                            line = number.ToString() + separator;

                            i = reader.GetOrdinal(StringTable.GetString(322802));
                            if (!reader.IsDBNull(i))
                            {
                                line = line + reader.GetInt32(i).ToString() + separator;
                            }
                            else
                            {
                                // A NULL appends the stored placeholder text in place of both the
                                // value and its separator.
                                line = line + StringTable.GetString(322779);
                            }

                            foreach (int column in textColumns)
                            {
                                i = reader.GetOrdinal(StringTable.GetString(column));
                                if (!reader.IsDBNull(i))
                                {
                                    line = line + reader.GetString(i) + separator;
                                }
                                else
                                {
                                    line = line + StringTable.GetString(322779);
                                }
                            }

                            // number counts only within this call, so keys restart at 1 on every
                            // call.
                            rows.Add(number.ToString(), line);
                            number++;
                        }
                    }
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    // This branch does not return false after showing the error, so the method
                    // still returns true with whatever lines were added.
                    MessageBox.Show(ex.Message, StringTable.GetString(321254), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else if (ProviderName2 == StringTable.GetString(321248))
            {
                try
                {
                    DataTable sTblRows = new DataTable();
                    DataRow row = null;
                    int[] columns = { 321241, 321229, 321224, 321217, 321212, 321207, 321201, 320703 };

                    sqliteAdapter = new SQLiteDataAdapter(SQL, sqliteConnection);
                    sqliteAdapter.Fill(sTblRows);

                    for (int index = 0; index < sTblRows.Rows.Count; index++)
                    {
                        line = (index + 1).ToString() + separator;
                        row = sTblRows.Rows[index];

                        foreach (int column in columns)
                        {
                            // A NULL field arrives as DBNull, whose ToString is empty, so the
                            // field is blank but its separator is still written and later
                            // positions stay aligned.
                            line = line + row[StringTable.GetString(column)]?.ToString() + separator;
                        }

                        // index + 1 matches the OLE DB numbering, so keys and line prefixes agree
                        // across providers.
                        rows.Add((index + 1).ToString(), line);
                    }

                    sTblRows.Dispose();
                    if (sqlCeAdapter != null)
                    {
                        sqlCeAdapter.Dispose();
                    }
                    if (sqliteAdapter != null)
                    {
                        sqliteAdapter.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, StringTable.GetString(321254), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            else
            {
                try
                {
                    // A local adapter is used here instead of the sqlCeAdapter field, so it is
                    // disposed directly after the loop.
                    SqlCeDataAdapter adapter = new SqlCeDataAdapter(SQL, sqlCeConnection);
                    DataTable sTblRows = new DataTable();
                    DataRow row = null;
                    int[] columns = { 321241, 321229, 321224, 321217, 321212 };

                    adapter.Fill(sTblRows);

                    for (int index = 0; index < sTblRows.Rows.Count; index++)
                    {
                        line = (index + 1).ToString() + separator;
                        row = sTblRows.Rows[index];

                        foreach (int column in columns)
                        {
                            line = line + row[StringTable.GetString(column)]?.ToString() + separator;
                        }

                        rows.Add((index + 1).ToString(), line);
                    }

                    sTblRows.Dispose();
                    adapter.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, StringTable.GetString(321254), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
        }
        return true;
    }
}
