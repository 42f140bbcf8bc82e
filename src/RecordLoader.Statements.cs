/*
 * Loads and runs records through one of three ADO.NET providers: an OleDb command, a SQLite
 * connection or a SQL Server Compact connection, chosen by comparing ProviderName2 with fixed
 * strings. LoadTables first calls LoadSetting, which refreshes the Ratio field, and then fills six
 * caller-supplied dictionaries from six fixed queries. Each row becomes a map from column name to
 * string, keyed by its row index. OpenConnection runs one statement and stores the affected-row
 * count in PageSize and, for some statements, a follow-up scalar in LastIndex. Errors caught
 * inside the try blocks are shown in a message box and turned into a false or zero result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using System.Text;
using System.Windows.Forms;

internal sealed partial class RecordLoader
{
    /// <summary>
    /// Fills b, d, e, g, m and l, in that order, each from its own fixed query. Rows are keyed 0,
    /// 1, 2… in table order, and each row holds only the columns named below, with every value
    /// turned into a string through ToString. Any exception, such as a missing column or a key that
    /// is already in a dictionary, shows a message and returns false. Dictionaries filled before
    /// the failure keep their rows.
    /// </summary>
    public bool LoadTables(ref Dictionary<int, Dictionary<string, string>> b, ref Dictionary<int, Dictionary<string, string>> d, ref Dictionary<int, Dictionary<string, string>> e, ref Dictionary<int, Dictionary<string, string>> g, ref Dictionary<int, Dictionary<string, string>> l, ref Dictionary<int, Dictionary<string, string>> m)
    {
        int num = 0;
        int num3 = 0;
        string text = "";
        string text2 = "";
        string text3 = "";
        // Column names copied for the m table, 23 in all. The m loop reads each name from the row,
        // so every name must exist as a column in that query's result.
        string[] array = new string[]
        {
            StringTable.GetString(199892),
            StringTable.GetString(199837),
            StringTable.GetString(199810),
            StringTable.GetString(203923),
            StringTable.GetString(203906),
            StringTable.GetString(203873),
            StringTable.GetString(203851),
            StringTable.GetString(203837),
            StringTable.GetString(203822),
            StringTable.GetString(203812),
            StringTable.GetString(203798),
            StringTable.GetString(201726),
            StringTable.GetString(201705),
            StringTable.GetString(201669),
            StringTable.GetString(201648),
            StringTable.GetString(201623),
            StringTable.GetString(201587),
            StringTable.GetString(201539),
            StringTable.GetString(214723),
            StringTable.GetString(214701),
            StringTable.GetString(214672),
            StringTable.GetString(214646),
            StringTable.GetString(219989)
        };
        try
        {
            // Refreshes Ratio from the settings query before any table is read. Its result and the
            // text it writes back do not decide whether the tables below are loaded.
            LoadSetting(ref text);
            // Each of the six blocks checks HasError again before it runs, so the current value of
            // that property decides block by block whether a table is read.
            if (HasError)
            {
                text2 = StringTable.GetString(219973);
                DataTable dataTable = new DataTable();
                // Only two providers are handled here. Any ProviderName2 that does not match this
                // string takes the SQL Server Compact branch, including an OleDb setup.
                if (ProviderName2 == StringTable.GetString(219897))
                {
                    // The adapter is kept in a shared field and replaced by each block, so only
                    // the most recent adapter is held when the disposal checks below run.
                    sqliteAdapter = new SQLiteDataAdapter(text2, sqliteConnection);
                    sqliteAdapter.Fill(dataTable);
                }
                else
                {
                    sqlCeAdapter = new SqlCeDataAdapter(text2, sqlCeConnection);
                    sqlCeAdapter.Fill(dataTable);
                }
                DataRow dataRow = null;
                for (num3 = 0; num3 < dataTable.Rows.Count; num3++)
                {
                    dataRow = dataTable.Rows[num3];
                    // Dictionary.Add throws if the key already exists, so b must not already hold
                    // keys 0 to the row count minus one. A non-empty dictionary from an earlier
                    // call makes this throw and jumps to the catch.
                    b.Add(num3, new Dictionary<string, string>());
                    b[num3].Add(StringTable.GetString(219875), dataRow[StringTable.GetString(219875)].ToString());
                    b[num3].Add(StringTable.GetString(219863), dataRow[StringTable.GetString(219863)].ToString());
                    // Copies the numbered columns with suffixes 1 through 17, so the row needs
                    // seventeen such columns beyond the two fixed ones. Each key is the shared
                    // prefix plus the number, for example prefix plus "5".
                    for (num = 1; num < 18; num++)
                    {
                        text3 = StringTable.GetString(219843) + num;
                        b[num3].Add(text3, dataRow[text3].ToString());
                    }
                }
                // Frees the table and then whichever adapter fields are non-null, before the next
                // block reuses them.
                dataTable.Dispose();
                if (sqlCeAdapter != null)
                {
                    sqlCeAdapter.Dispose();
                }
                if (sqliteAdapter != null)
                {
                    sqliteAdapter.Dispose();
                }
            }
            if (HasError)
            {
                text2 = StringTable.GetString(219829);
                DataTable dataTable2 = new DataTable();
                if (ProviderName2 == StringTable.GetString(219897))
                {
                    sqliteAdapter = new SQLiteDataAdapter(text2, sqliteConnection);
                    sqliteAdapter.Fill(dataTable2);
                }
                else
                {
                    sqlCeAdapter = new SqlCeDataAdapter(text2, sqlCeConnection);
                    sqlCeAdapter.Fill(dataTable2);
                }
                DataRow dataRow2 = null;
                for (num3 = 0; num3 < dataTable2.Rows.Count; num3++)
                {
                    dataRow2 = dataTable2.Rows[num3];
                    d.Add(num3, new Dictionary<string, string>());
                    d[num3].Add(StringTable.GetString(219875), dataRow2[StringTable.GetString(219875)].ToString());
                    d[num3].Add(StringTable.GetString(219757), dataRow2[StringTable.GetString(219757)].ToString());
                    // Unlike b, the numbering here starts at 0: suffixes 0 through 11, twelve
                    // columns.
                    for (num = 0; num < 12; num++)
                    {
                        text3 = StringTable.GetString(219843) + num;
                        d[num3].Add(text3, dataRow2[text3].ToString());
                    }
                }
                dataTable2.Dispose();
                if (sqlCeAdapter != null)
                {
                    sqlCeAdapter.Dispose();
                }
                if (sqliteAdapter != null)
                {
                    sqliteAdapter.Dispose();
                }
            }
            if (HasError)
            {
                text2 = StringTable.GetString(219741);
                DataTable dataTable3 = new DataTable();
                if (ProviderName2 == StringTable.GetString(219897))
                {
                    sqliteAdapter = new SQLiteDataAdapter(text2, sqliteConnection);
                    sqliteAdapter.Fill(dataTable3);
                }
                else
                {
                    sqlCeAdapter = new SqlCeDataAdapter(text2, sqlCeConnection);
                    sqlCeAdapter.Fill(dataTable3);
                }
                DataRow dataRow3 = null;
                for (num3 = 0; num3 < dataTable3.Rows.Count; num3++)
                {
                    dataRow3 = dataTable3.Rows[num3];
                    e.Add(num3, new Dictionary<string, string>());
                    e[num3].Add(StringTable.GetString(219875), dataRow3[StringTable.GetString(219875)].ToString());
                    e[num3].Add(StringTable.GetString(219587), dataRow3[StringTable.GetString(219587)].ToString());
                    e[num3].Add(StringTable.GetString(219757), dataRow3[StringTable.GetString(219757)].ToString());
                    // Copies eight numbered columns, suffixes 0 through 7, after the three fixed
                    // ones.
                    for (num = 0; num < 8; num++)
                    {
                        text3 = StringTable.GetString(219843) + num;
                        e[num3].Add(text3, dataRow3[text3].ToString());
                    }
                }
                dataTable3.Dispose();
                if (sqlCeAdapter != null)
                {
                    sqlCeAdapter.Dispose();
                }
                if (sqliteAdapter != null)
                {
                    sqliteAdapter.Dispose();
                }
            }
            if (HasError)
            {
                text2 = StringTable.GetString(219566);
                DataTable dataTable4 = new DataTable();
                if (ProviderName2 == StringTable.GetString(219897))
                {
                    sqliteAdapter = new SQLiteDataAdapter(text2, sqliteConnection);
                    sqliteAdapter.Fill(dataTable4);
                }
                else
                {
                    sqlCeAdapter = new SqlCeDataAdapter(text2, sqlCeConnection);
                    sqlCeAdapter.Fill(dataTable4);
                }
                DataRow dataRow4 = null;
                for (num3 = 0; num3 < dataTable4.Rows.Count; num3++)
                {
                    dataRow4 = dataTable4.Rows[num3];
                    g.Add(num3, new Dictionary<string, string>());
                    // g keeps only two named columns per row and no numbered ones.
                    g[num3].Add(StringTable.GetString(219495), dataRow4[StringTable.GetString(219495)].ToString());
                    g[num3].Add(StringTable.GetString(221291), dataRow4[StringTable.GetString(221291)].ToString());
                }
                dataTable4.Dispose();
                if (sqlCeAdapter != null)
                {
                    sqlCeAdapter.Dispose();
                }
                if (sqliteAdapter != null)
                {
                    sqliteAdapter.Dispose();
                }
            }
            if (HasError)
            {
                text2 = StringTable.GetString(221248);
                DataTable dataTable5 = new DataTable();
                if (ProviderName2 == StringTable.GetString(219897))
                {
                    sqliteAdapter = new SQLiteDataAdapter(text2, sqliteConnection);
                    sqliteAdapter.Fill(dataTable5);
                }
                else
                {
                    sqlCeAdapter = new SqlCeDataAdapter(text2, sqlCeConnection);
                    sqlCeAdapter.Fill(dataTable5);
                }
                DataRow dataRow5 = null;
                for (num3 = 0; num3 < dataTable5.Rows.Count; num3++)
                {
                    dataRow5 = dataTable5.Rows[num3];
                    m.Add(num3, new Dictionary<string, string>());
                    // Copies the 23 names from the array in order, so each m row ends up with
                    // exactly 23 keys.
                    for (num = 0; num < array.Length; num++)
                    {
                        text3 = array[num].ToString();
                        m[num3].Add(text3, dataRow5[text3].ToString());
                    }
                }
                dataTable5.Dispose();
                if (sqlCeAdapter != null)
                {
                    sqlCeAdapter.Dispose();
                }
                if (sqliteAdapter != null)
                {
                    sqliteAdapter.Dispose();
                }
            }
            if (HasError)
            {
                text2 = StringTable.GetString(221222);
                DataTable dataTable6 = new DataTable();
                if (ProviderName2 == StringTable.GetString(219897))
                {
                    sqliteAdapter = new SQLiteDataAdapter(text2, sqliteConnection);
                    sqliteAdapter.Fill(dataTable6);
                }
                else
                {
                    sqlCeAdapter = new SqlCeDataAdapter(text2, sqlCeConnection);
                    sqlCeAdapter.Fill(dataTable6);
                }
                DataRow dataRow6 = null;
                for (num3 = 0; num3 < dataTable6.Rows.Count; num3++)
                {
                    dataRow6 = dataTable6.Rows[num3];
                    l.Add(num3, new Dictionary<string, string>());
                    l[num3].Add(StringTable.GetString(219875), dataRow6[StringTable.GetString(219875)].ToString());
                    l[num3].Add(StringTable.GetString(219863), dataRow6[StringTable.GetString(219863)].ToString());
                    l[num3].Add(StringTable.GetString(219757), dataRow6[StringTable.GetString(219757)].ToString());
                    l[num3].Add(StringTable.GetString(223179), dataRow6[StringTable.GetString(223179)].ToString());
                    l[num3].Add(StringTable.GetString(219587), dataRow6[StringTable.GetString(219587)].ToString());
                    // The number of numbered columns follows the result width instead of a fixed
                    // count. With 10 columns, num runs from 0 to 3, so four numbered columns are
                    // read after the five named ones.
                    for (num = 0; num < dataTable6.Columns.Count - 6; num++)
                    {
                        text3 = StringTable.GetString(219843) + num;
                        l[num3].Add(text3, dataRow6[text3].ToString());
                    }
                }
                dataTable6.Dispose();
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
        catch (Exception exception)
        {
            // The message box is the only report of the failure. The caller sees just false.
            MessageBox.Show(exception.Message, StringTable.GetString(223170), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Removes every occurrence of two fixed substrings and returns what remains. The buffer starts
    /// at the input's length, because removal can only shorten it. A null argument throws at
    /// b.Length, since nothing here catches it.
    /// </summary>
    internal string NormalizeName(string b)
    {
        StringBuilder stringBuilder = new StringBuilder(b, b.Length);
        stringBuilder.Replace(StringTable.GetString(222509), string.Empty);
        stringBuilder.Replace(StringTable.GetString(222488), string.Empty);
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Runs the statement text b as a non-query through the active provider and returns whether it
    /// counts as successful. On success, PageSize holds the affected-row count.
    /// </summary>
    internal bool OpenConnection(string b)
    {
        string empty = StringTable.GetString(222486);
        int num = 0;
        // LastIndex is reset first, so it stays 0 unless the follow-up scalar query below runs and
        // succeeds.
        LastIndex = 0;
        // An empty statement counts as success and runs nothing.
        if (b == "")
        {
            return true;
        }
        // Any non-empty b must be at least six characters long. Substring(0, 6) here is outside
        // the try, so a shorter string throws to the caller instead of returning false.
        if (b.Substring(0, 6) != StringTable.GetString(222468))
        {
            // Statements that do not start with that prefix and do not contain a second marker set
            // Options.dnr and Options.dob, when Options exists.
            if (Options != null && b.IndexOf(StringTable.GetString(229358)) < 0)
            {
                Options.dnr = 1;
                Options.dob = true;
            }
        }
        try
        {
            if (b.Length > 0)
            {
                // The OleDb branch reuses the shared oleDbCommand and never runs the follow-up
                // query, so LastIndex stays 0 for that provider.
                if (ProviderName2 == StringTable.GetString(226749))
                {
                    oleDbCommand.CommandText = b;
                    num = oleDbCommand.ExecuteNonQuery();
                }
                else if (ProviderName2 == StringTable.GetString(226737))
                {
                    // With no SQLite connection the method reports failure without touching
                    // PageSize.
                    if (sqliteConnection == null)
                    {
                        return false;
                    }
                    SQLiteCommand sQLiteCommand = new SQLiteCommand(b, sqliteConnection);
                    num = sQLiteCommand.ExecuteNonQuery();
                    // When the trimmed first six characters match this string, a second scalar
                    // query runs on the same command, and its result, converted to int, becomes
                    // LastIndex.
                    if (b.Substring(0, 6).Trim() == StringTable.GetString(226730))
                    {
                        empty = StringTable.GetString(297931);
                        sQLiteCommand.CommandText = empty;
                        LastIndex = Convert.ToInt32(sQLiteCommand.ExecuteScalar());
                    }
                    sQLiteCommand = null;
                }
                else
                {
                    SqlCeCommand sqlCeCommand = new SqlCeCommand(b, sqlCeConnection);
                    num = sqlCeCommand.ExecuteNonQuery();
                    if (b.Substring(0, 6).Trim() == StringTable.GetString(226730))
                    {
                        // The SQL Server Compact branch reuses the text set at the top of the
                        // method as its follow-up query, not the SQLite branch's text.
                        sqlCeCommand.CommandText = empty;
                        LastIndex = Convert.ToInt32(sqlCeCommand.ExecuteScalar());
                    }
                    sqlCeCommand = null;
                }
            }
            else
            {
                return false;
            }
        }
        catch (Exception exception)
        {
            // Failures of statements that contain either of two markers, or equal one of two exact
            // texts, return false without a message box.
            if (b.IndexOf(StringTable.GetString(297884)) == -1 && b.IndexOf(StringTable.GetString(297869)) == -1 && b != StringTable.GetString(297845) && b != StringTable.GetString(297766))
            {
                MessageBox.Show(exception.Message, StringTable.GetString(297673), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return false;
        }
        // Zero affected rows counts as failure unless the statement starts with one of six
        // prefixes (one of them checked on four characters, one on five). So a statement that
        // affects 3 rows sets PageSize to 3 and returns true. A zero-row statement outside those
        // prefixes returns false and leaves PageSize unchanged.
        if (num == 0
            && b.Substring(0, 6) != StringTable.GetString(297661)
            && b.Substring(0, 4) != StringTable.GetString(297654)
            && b.Substring(0, 6) != StringTable.GetString(297649)
            && b.Substring(0, 6) != StringTable.GetString(222468)
            && b.Substring(0, 5) != StringTable.GetString(297642)
            && b.Substring(0, 6) != StringTable.GetString(297636))
        {
            return false;
        }
        PageSize = num;
        return true;
    }

    /// <summary>
    /// Returns the first column of a fixed query as an int, or 0 when there is no connection
    /// string, no usable row or an error. A caller cannot tell a real 0 from a failure.
    /// </summary>
    internal int ReadFirstValue()
    {
        int num = 0;
        string text = "";
        if (ConnectionString == "")
        {
            return 0;
        }
        try
        {
            text = StringTable.GetString(297442);
            if (ProviderName2 == StringTable.GetString(297384))
            {
                oleDbCommand.CommandText = text;
                OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader(CommandBehavior.Default);
                try
                {
                // Skips rows whose first column is DBNull and stops at the first non-null value.
                // GetInt32 throws, and so goes to the catch, if that column is not a 32-bit
                // integer.
                if (oleDbDataReader.HasRows)
                {
                    while (oleDbDataReader.Read())
                    {
                        if (!oleDbDataReader.IsDBNull(0))
                        {
                            num = oleDbDataReader.GetInt32(0);
                            break;
                        }
                    }
                }
                }
                finally
                {
                // Closing in finally releases the reader even when GetInt32 throws, so the shared
                // oleDbCommand can run another command later.
                if (!oleDbDataReader.IsClosed)
                {
                    oleDbDataReader.Close();
                }
                }
            }
            else
            {
                DataTable dataTable = new DataTable();
                if (ProviderName2 == StringTable.GetString(297377))
                {
                    sqliteAdapter = new SQLiteDataAdapter(text, sqliteConnection);
                    sqliteAdapter.Fill(dataTable);
                }
                else
                {
                    sqlCeAdapter = new SqlCeDataAdapter(text, sqlCeConnection);
                    sqlCeAdapter.Fill(dataTable);
                }
                // Only row 0 is read, because of the break. A DBNull there makes Convert.ToInt32
                // throw, which gives 0 through the catch.
                for (int num5 = 0; num5 < dataTable.Rows.Count; num5++)
                {
                    num = Convert.ToInt32(dataTable.Rows[num5][0]);
                    break;
                }
                dataTable.Dispose();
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
        catch (Exception exception)
        {
            MessageBox.Show(exception.Message, StringTable.GetString(297370), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return 0;
        }
        return num;
    }

    /// <summary>
    /// Reads a single float setting into Ratio and writes its text form to b. Returns false only
    /// when the query or the read throws, and in that case b is left unchanged.
    /// </summary>
    internal bool LoadSetting(ref string b)
    {
        string empty = "";
        int num = 0;
        string text = "";
        // Without a connection string no query runs, and b receives the Ratio already held.
        if (ConnectionString != "")
        {
            try
            {
                text = StringTable.GetString(297219);
                if (ProviderName2 == StringTable.GetString(297190))
                {
                    oleDbCommand.CommandText = text;
                    OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader(CommandBehavior.Default);
                    try
                    {
                    if (oleDbDataReader.HasRows)
                    {
                        // HasRows guarantees this first Read succeeds. Only the first row is used,
                        // and GetFloat throws if the column's type is not single.
                        oleDbDataReader.Read();
                        empty = StringTable.GetString(297183);
                        num = oleDbDataReader.GetOrdinal(empty);
                        Ratio = oleDbDataReader.GetFloat(num);
                    }
                    }
                    finally
                    {
                        // The reader is closed in finally so the shared command is released even
                        // if the column lookup or GetFloat throws.
                        oleDbDataReader.Close();
                    }
                }
                else
                {
                    DataTable dataTable = new DataTable();
                    DataRow dataRow = null;
                    if (ProviderName2 == StringTable.GetString(297161))
                    {
                        sqliteAdapter = new SQLiteDataAdapter(text, sqliteConnection);
                        sqliteAdapter.Fill(dataTable);
                    }
                    else
                    {
                        sqlCeAdapter = new SqlCeDataAdapter(text, sqlCeConnection);
                        sqlCeAdapter.Fill(dataTable);
                    }
                    // Every row overwrites Ratio, so the last row's value wins. An empty result
                    // leaves Ratio as it was.
                    for (num = 0; num < dataTable.Rows.Count; num++)
                    {
                        dataRow = dataTable.Rows[num];
                        Ratio = Convert.ToSingle(dataRow[StringTable.GetString(297183)]);
                    }
                    dataTable.Dispose();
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
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, StringTable.GetString(297147), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }
        // Ratio.ToString uses the current culture, so the decimal separator in b depends on the
        // machine's settings.
        b = Ratio.ToString();
        return true;
    }
}
