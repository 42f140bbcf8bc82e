/*
 * Reads database rows into ArrayLists of Hashtables and loads one encoded image, each method
 * picking among an OleDb data reader, a SQLite adapter and a SQL Server CE adapter by comparing
 * ProviderName2 with StringTable texts. LoadRecords groups name/value rows into one hashtable per
 * positive index, padding the list with empty hashtables so index n lands at position n-1.
 * FillRecordMaps and FillRecordMapsFiltered build one hashtable per row keyed by column name. All
 * four methods share the oleDbCommand, connection and adapter fields of the class. Errors are
 * caught, usually shown in a message box, and reported as a false return.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

internal sealed partial class RecordLoader
{
    #region Load Records Method - LoadRecords
    ///<summary>
    ///Function Type:Internal
    ///Function Name: LoadRecords
    ///Function Description: load name/value settings grouped by their index into a list of hashtables
    ///</summary>
    ///<param name='strTableName'> Table Name </param>
    ///<param name='alistDataPrm'> ArrayList containing the retrived data </param>
    ///<param name='strFilterText'> filter text; when set, the alternative settings query is used </param>
    internal bool LoadRecords(string strTableName, ref ArrayList alistDataPrm, string strFilterText = "")
    {
        // alist collects one hashtable per index and is handed to the caller only after every row
        // has been read.
        ArrayList alist = new ArrayList();
        Hashtable hstb = new Hashtable();
        string mstrSQLSelect = "";
        string strIndex = "";
        string strName = "";
        string strValue = "";
        string strVersion = "";
        // strPrefix and intPrefixLength give the start a setting name must have to be kept; the
        // filtered query below swaps both for another pair.
        string strPrefix = StringTable.GetString(303975);
        int intPrefixLength = ConstantProvider.ohc(35);
        int ColumnIndex = 0;
        OleDbDataReader objReader = null;
        DataTable myDataTable;
        DataRow myDataRow;

        // LoadSetting fills strVersion before the version check reads it.
        LoadSetting(ref strVersion);
        try
        {
            // Only a version whose NumberParser.qez value is below the ConstantProvider.ohf(191)
            // value loads anything; otherwise alistDataPrm keeps what the caller passed, and the
            // method returns true unless that is null.
            if (NumberParser.qez(strVersion) < ConstantProvider.ohf(191))
            {
                // A non-empty filter text picks a fixed query and prefix in place of the table
                // name; the filter text itself is not put into the query.
                if (strFilterText != "")
                {
                    strPrefix = StringTable.GetString(303852);
                    mstrSQLSelect = StringTable.GetString(303826) + strPrefix + StringTable.GetString(303760);
                    intPrefixLength = ConstantProvider.ohc(97);
                }
                else
                {
                    mstrSQLSelect = StringTable.GetString(303658) + strTableName + StringTable.GetString(303612);
                }
                // One provider name reads through oleDbCommand with a forward-only reader; any
                // other name goes through a DataTable filled by a SQLite or SQL Server CE adapter.
                if (ProviderName2 == StringTable.GetString(303555))
                {
                    oleDbCommand.CommandText = mstrSQLSelect;
                    objReader = oleDbCommand.ExecuteReader(CommandBehavior.Default);
                    if (objReader.HasRows)
                    {
                        while (objReader.Read())
                        {
                            // strValue and strIndex are reset for each row, so a null value column
                            // stores an empty string.
                            strValue = "";
                            strIndex = "";
                            hstb = new Hashtable();
                            // A null index column maps to the StringTable 303523 marker, which the
                            // next test uses to skip the row.
                            ColumnIndex = objReader.GetOrdinal(StringTable.GetString(303543));
                            if (objReader.IsDBNull(ColumnIndex) == false)
                            {
                                strIndex = objReader.GetInt32(ColumnIndex).ToString();
                            }
                            else
                            {
                                strIndex = StringTable.GetString(303523);
                            }
                            if (strIndex != StringTable.GetString(303523))
                            {
                                // Pads the list with empty hashtables until it holds index
                                // entries, so rows need not come in index order; for example index
                                // 3 on an empty list adds three hashtables and fills alist[2]. An
                                // index of zero or below makes alist[index - 1] throw, which lands
                                // in the catch block.
                                while (alist.Count < Convert.ToInt32(strIndex))
                                {
                                    alist.Add(new Hashtable());
                                }
                                // Takes the hashtable already stored at that position, so several
                                // rows with the same index collect into one map.
                                hstb = (Hashtable)alist[Convert.ToInt32(strIndex) - 1];
                                ColumnIndex = objReader.GetOrdinal(StringTable.GetString(303515));
                                if (objReader.IsDBNull(ColumnIndex) == false)
                                {
                                    strName = objReader.GetString(ColumnIndex);
                                }
                                ColumnIndex = objReader.GetOrdinal(StringTable.GetString(303505));
                                if (objReader.IsDBNull(ColumnIndex) == false)
                                {
                                    strValue = objReader.GetString(ColumnIndex);
                                }
                                // Keeps only names that start with the prefix; the first value
                                // seen for a name wins because later duplicates are skipped.
                                if (strName.Length >= intPrefixLength && strName.Substring(0, intPrefixLength) == strPrefix)
                                {
                                    if (hstb.ContainsKey(strName) == false)
                                    {
                                        hstb.Add(strName, strValue);
                                    }
                                }
                                alist[Convert.ToInt32(strIndex) - 1] = hstb;
                            }
                        }
                    }
                    // Closed here on success; the catch block closes it if an exception came
                    // first.
                    objReader.Close();
                }
                else
                {
                    // The DataTable path reads the same columns by name from the filled rows.
                    myDataTable = new DataTable();
                    if (ProviderName2 == StringTable.GetString(303494))
                    {
                        sqliteAdapter = new SQLiteDataAdapter(mstrSQLSelect, sqliteConnection);
                        sqliteAdapter.Fill(myDataTable);
                    }
                    else
                    {
                        sqlCeAdapter = new SqlCeDataAdapter(mstrSQLSelect, sqlCeConnection);
                        sqlCeAdapter.Fill(myDataTable);
                    }

                    for (int i = 0; i < myDataTable.Rows.Count; i++)
                    {
                        myDataRow = myDataTable.Rows[i];
                        strValue = "";
                        strIndex = "";
                        // With a filter text and both columns positive, the index is the two
                        // column values joined as text, not added: 2 and 5 give "25", so the list
                        // grows to 25 entries.
                        if (strFilterText != "" &&
                            Convert.ToInt32(Convert.ToString(myDataRow[StringTable.GetString(303487)])) > 0 &&
                            Convert.ToInt32(Convert.ToString(myDataRow[StringTable.GetString(303543)])) > 0)
                        {
                            strIndex = Convert.ToString(myDataRow[StringTable.GetString(303487)]) + Convert.ToString(myDataRow[StringTable.GetString(303543)]);
                        }
                        else
                        {
                            strIndex = Convert.ToString(myDataRow[StringTable.GetString(303543)]);
                        }
                        // Rows whose index is zero or below are skipped; a non-numeric index makes
                        // Convert.ToInt32 throw into the catch block.
                        if (Convert.ToInt32(strIndex) > 0)
                        {
                            while (alist.Count < Convert.ToInt32(strIndex))
                            {
                                alist.Add(new Hashtable());
                            }
                            // Works on a clone of the stored hashtable and writes it back, so the
                            // list entry is replaced rather than changed in place.
                            hstb = (Hashtable)((Hashtable)alist[Convert.ToInt32(strIndex) - 1]).Clone();
                            strName = Convert.ToString(myDataRow[StringTable.GetString(303515)]);
                            strValue = Convert.ToString(myDataRow[StringTable.GetString(303505)]);
                            // Here the name must be strictly longer than the prefix, so a name
                            // exactly equal to the prefix is not stored.
                            if (strName.Length > intPrefixLength)
                            {
                                if (strName.Substring(0, intPrefixLength) == strPrefix)
                                {
                                    if (hstb.ContainsKey(strName) == false)
                                    {
                                        hstb.Add(strName, strValue);
                                    }
                                }
                                alist[Convert.ToInt32(strIndex) - 1] = hstb;
                            }
                            // A row whose name equals the StringTable 303465 text also stores its
                            // 303487 column under a second fixed name, provided that name carries
                            // the prefix.
                            if (strName.Length > intPrefixLength)
                            {
                                if (strName == StringTable.GetString(303465))
                                {
                                    if (strName.Substring(0, intPrefixLength) == strPrefix)
                                    {
                                        strValue = Convert.ToString(myDataRow[StringTable.GetString(303487)]);
                                        strName = StringTable.GetString(303430);
                                        if (hstb.ContainsKey(strName) == false)
                                        {
                                            hstb.Add(strName, strValue);
                                        }
                                    }
                                    alist[Convert.ToInt32(strIndex) - 1] = hstb;
                                }
                            }
                        }
                    }
                    // Disposes the table and whichever adapter fields are non-null.
                    myDataTable.Dispose();
                    if (sqlCeAdapter != null) sqlCeAdapter.Dispose();
                    if (sqliteAdapter != null) sqliteAdapter.Dispose();
                }
                // alistDataPrm is replaced only after all rows are read, so an exception leaves
                // the caller's list untouched.
                alistDataPrm = alist;
            }
        }
        catch (Exception ex)
        {
            // Closes a reader left open by an exception so it does not stay open on the command's
            // connection.
            if (objReader != null && !objReader.IsClosed)
            {
                objReader.Close();
            }
            // A message longer than one of two ConstantProvider lengths is shown only when its
            // start differs from a fixed StringTable text; a message not longer than either length
            // is always shown.
            if (ex.Message.Length > ConstantProvider.ohc(105))
            {
                if (ex.Message.Substring(0, ConstantProvider.ohc(37)) != StringTable.GetString(304148))
                {
                    MessageBox.Show(ex.Message, StringTable.GetString(310221), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (ex.Message.Length > ConstantProvider.ohc(123))
            {
                if (ex.Message.Substring(0, ConstantProvider.ohc(112)) != StringTable.GetString(310215))
                {
                    MessageBox.Show(ex.Message, StringTable.GetString(310221), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(ex.Message, StringTable.GetString(310221), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return false;
        }
        // Success means alistDataPrm ended up non-null, which includes the case where the version
        // check skipped loading.
        if (alistDataPrm == null)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    #endregion

    #region Load Image Method - LoadImage
    ///<summary>
    ///Function Type:Internal
    ///Function Name: LoadImage
    ///Function Description: load an encoded image from table and optionally save it to a file
    ///</summary>
    ///<param name='strImageID'> Image ID </param>
    ///<param name='bmpImage'> Bitmap to be retrived </param>
    internal bool LoadImage(string strImageID, ref Bitmap bmpImage)
    {
        MemoryStream myMemoryStream = null;
        int mOcoumnIndex;
        string strMySQLSelect = "";
        string strImageData = "";
        string strImageFileName = "";
        OleDbDataReader objReader = null;
        DataTable myDataTable;
        try
        {
            // The output file name is the qsn value as text followed by a fixed suffix.
            strImageFileName = Convert.ToString(SelfInstanceHolder076.qsn()) + StringTable.GetString(309777);
            strImageData = "";
            // LastQuery is cleared first so it stays empty when no image data is found or an
            // exception comes before it is set.
            LastQuery = "";
            // strImageID is appended to the query text as given.
            strMySQLSelect = StringTable.GetString(309761) + strImageID;
            if (ProviderName2 == StringTable.GetString(309664))
            {
                oleDbCommand.CommandText = strMySQLSelect;
                objReader = oleDbCommand.ExecuteReader(CommandBehavior.Default);
                if (objReader.HasRows)
                {
                    // If several rows match, the last non-null value is kept.
                    while (objReader.Read())
                    {
                        mOcoumnIndex = objReader.GetOrdinal(StringTable.GetString(309657));
                        if (objReader.IsDBNull(mOcoumnIndex) == false)
                        {
                            strImageData = objReader.GetString(mOcoumnIndex);
                        }
                    }
                }
                objReader.Close();
            }
            else
            {
                myDataTable = new DataTable();
                if (ProviderName2 == StringTable.GetString(309644))
                {
                    sqliteAdapter = new SQLiteDataAdapter(strMySQLSelect, sqliteConnection);
                    sqliteAdapter.Fill(myDataTable);
                }
                else
                {
                    sqlCeAdapter = new SqlCeDataAdapter(strMySQLSelect, sqlCeConnection);
                    sqlCeAdapter.Fill(myDataTable);
                }
                for (int i = 0; i < myDataTable.Rows.Count; i++)
                {
                    // Same rule on the adapter path: the last row's value wins, and a null value
                    // becomes an empty string through Convert.ToString.
                    strImageData = Convert.ToString(myDataTable.Rows[i][StringTable.GetString(309657)]);
                }
                myDataTable.Dispose();
                if (sqlCeAdapter != null)
                    sqlCeAdapter.Dispose();
                if (sqliteAdapter != null)
                    sqliteAdapter.Dispose();
            }
            // Empty data leaves bmpImage as passed in and still returns true.
            if (strImageData.Length > 0)
            {
                // LastQuery receives the raw encoded text rather than the query.
                LastQuery = strImageData;
                // The text goes through NormalizeName before Base64 decoding; text that is not
                // valid Base64 throws FormatException, caught below.
                myMemoryStream = new MemoryStream(Convert.FromBase64String(NormalizeName(strImageData)));
                // The stream is not disposed here; GDI+ needs the stream behind an Image from
                // Image.FromStream to stay open while the image is used.
                bmpImage = (Bitmap)Image.FromStream(myMemoryStream);
                // The decoded bitmap is written to the file only when IsReady is set.
                if (IsReady)
                {
                    bmpImage.Save(strImageFileName);
                }
            }
        }
        catch (Exception ex)
        {
            // Closes a reader left open by an exception before the message is shown.
            if (objReader != null && !objReader.IsClosed)
            {
                objReader.Close();
            }
            MessageBox.Show(ex.Message, StringTable.GetString(309609), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }
        return true;
    }
    #endregion

    #region Fill Record Maps Method - FillRecordMaps
    ///<summary>
    ///Function Type:Internal
    ///Function Name: FillRecordMaps
    ///Function Description: read all columns of a table into a list of hashtables, one per row
    ///</summary>
    ///<param name='alistDataPrm'> ArrayList containing the retrived data </param>
    ///<param name='strTableName'> Table Name </param>
    ///<param name='strOrderBy'> sort order of the rows </param>
    ///<param name='strFilterText'> condition to filter table </param>
    ///<param name='blnSilent'> true to suppress the error message </param>
    internal bool FillRecordMaps(ref ArrayList alistDataPrm, string strTableName, string strOrderBy, string strFilterText = "", bool blnSilent = false)
    {
        Hashtable hstb;
        string strSQLSelect = "";
        string strFieldName = "";
        string strColumnName = "";
        int ColumnIndex;
        OleDbDataReader objReader = null;
        DataTable myDataTable;
        DataRow myDataRow;

        // The list is cleared before the query, so on failure the caller holds an empty or partly
        // filled list.
        alistDataPrm.Clear();
        try
        {
            // The query is built as fixed text plus the table name, then an optional filter
            // clause, then the order clause; strOrderBy is appended every time.
            strSQLSelect = StringTable.GetString(310513) + strTableName;
            if (strFilterText != "")
            {
                strSQLSelect = strSQLSelect + StringTable.GetString(310462) + strFilterText;
            }
            strSQLSelect = strSQLSelect + StringTable.GetString(310454) + strOrderBy;
            if (ProviderName2 == StringTable.GetString(310443))
            {
                oleDbCommand.CommandText = strSQLSelect;
                objReader = oleDbCommand.ExecuteReader(CommandBehavior.Default);
                if (objReader.HasRows)
                {
                    while (objReader.Read())
                    {
                        hstb = new Hashtable();
                        for (int i = 0; i < objReader.FieldCount; i++)
                        {
                            // Every column becomes a key; Hashtable.Add throws on a repeated
                            // column name, which ends the load through the catch block.
                            strFieldName = objReader.GetName(i);
                            ColumnIndex = objReader.GetOrdinal(strFieldName);
                            if (objReader.IsDBNull(ColumnIndex) == false)
                            {
                                // Non-null values of string and the listed numeric types are
                                // stored as text; a non-null column of any other type, such as a
                                // date, adds no key to the row's map.
                                if (objReader.GetFieldType(ColumnIndex) == typeof(string))
                                {
                                    hstb.Add(strFieldName, objReader.GetString(ColumnIndex));
                                }
                                else if (objReader.GetFieldType(ColumnIndex) == typeof(short))
                                {
                                    hstb.Add(strFieldName, objReader.GetInt16(ColumnIndex).ToString());
                                }
                                else if (objReader.GetFieldType(ColumnIndex) == typeof(int))
                                {
                                    hstb.Add(strFieldName, objReader.GetInt32(ColumnIndex).ToString());
                                }
                                else if (objReader.GetFieldType(ColumnIndex) == typeof(long))
                                {
                                    hstb.Add(strFieldName, objReader.GetInt64(ColumnIndex).ToString());
                                }
                                else if (objReader.GetFieldType(ColumnIndex) == typeof(float))
                                {
                                    hstb.Add(strFieldName, objReader.GetFloat(ColumnIndex).ToString());
                                }
                                else if (objReader.GetFieldType(ColumnIndex) == typeof(double))
                                {
                                    hstb.Add(strFieldName, objReader.GetDouble(ColumnIndex).ToString());
                                }
                                else if (objReader.GetFieldType(ColumnIndex) == typeof(decimal))
                                {
                                    hstb.Add(strFieldName, objReader.GetDecimal(ColumnIndex).ToString());
                                }
                            }
                            else
                            {
                                // Null columns are stored as an empty string, so the key is still
                                // present.
                                hstb.Add(strFieldName, "");
                            }
                        }
                        alistDataPrm.Add(hstb);
                    }
                }
                objReader.Close();
            }
            else
            {
                myDataTable = new DataTable();
                if (ProviderName2 == StringTable.GetString(310403))
                {
                    sqliteAdapter = new SQLiteDataAdapter(strSQLSelect, sqliteConnection);
                    sqliteAdapter.Fill(myDataTable);
                }
                else
                {
                    sqlCeAdapter = new SqlCeDataAdapter(strSQLSelect, sqlCeConnection);
                    sqlCeAdapter.Fill(myDataTable);
                }
                // The adapter path stores each value as its own object type, not as text, so
                // callers get typed values here but strings from the reader path.
                for (int i = 0; i < myDataTable.Rows.Count; i++)
                {
                    myDataRow = myDataTable.Rows[i];
                    hstb = new Hashtable();
                    for (int j = 0; j < myDataTable.Columns.Count; j++)
                    {
                        strColumnName = myDataTable.Columns[j].ColumnName;
                        if (myDataRow[strColumnName].GetType() != typeof(DBNull))
                        {
                            hstb.Add(strColumnName, myDataRow[strColumnName]);
                        }
                        else
                        {
                            hstb.Add(strColumnName, "");
                        }
                    }
                    alistDataPrm.Add(hstb);
                }
                myDataTable.Dispose();
                if (sqlCeAdapter != null) sqlCeAdapter.Dispose();
                if (sqliteAdapter != null) sqliteAdapter.Dispose();
            }
        }
        catch (Exception ex)
        {
            if (objReader != null && !objReader.IsClosed)
            {
                objReader.Close();
            }
            // An exception whose message contains a fixed StringTable text counts as success,
            // keeping whatever rows were already added.
            if (ex.Message.IndexOf(StringTable.GetString(310396)) > -1)
            {
                return true;
            }
            // blnSilent suppresses only the message box; the result is still false.
            if (blnSilent == false)
            {
                MessageBox.Show(ex.Message, StringTable.GetString(308930), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return false;
        }
        return true;
    }
    #endregion

    #region Fill Record Maps Filtered Method - FillRecordMapsFiltered
    ///<summary>
    ///Function Type:Internal
    ///Function Name: FillRecordMapsFiltered
    ///Function Description: read the given columns of a table into a list of hashtables, one per row
    ///</summary>
    ///<param name='alistDataPrm'> ArrayList containing the retrived data </param>
    ///<param name='strTableName'> Table Name </param>
    ///<param name='strOrderBy'> sort order of the rows </param>
    ///<param name='strColumns'> columns to read </param>
    ///<param name='strFilterText'> condition to filter table </param>
    ///<param name='blnDistinct'> selects the alternative query form </param>
    internal bool FillRecordMapsFiltered(ref ArrayList alistDataPrm, string strTableName, string strOrderBy, string strColumns, string strFilterText = "", bool blnDistinct = false)
    {
        Hashtable hstb;
        string strSQLSelect = "";
        string strFieldName = "";
        string strColumnName = "";
        int ColumnIndex;
        OleDbDataReader objReader = null;
        DataTable myDataTable;
        DataRow myDataRow;

        // Cleared first, as in FillRecordMaps, so a failure leaves an empty or partial list.
        alistDataPrm.Clear();
        try
        {
            // blnDistinct chooses between two query openings; both are followed by strColumns, a
            // fixed separator and the table name.
            if (blnDistinct)
            {
                strSQLSelect = StringTable.GetString(308659) + strColumns + StringTable.GetString(308629) + strTableName;
            }
            else
            {
                strSQLSelect = StringTable.GetString(308600) + strColumns + StringTable.GetString(308629) + strTableName;
            }
            // The filter clause is optional, while the order clause and strOrderBy are always
            // appended.
            if (strFilterText != "")
            {
                strSQLSelect = strSQLSelect + StringTable.GetString(308503) + strFilterText;
            }
            strSQLSelect = strSQLSelect + StringTable.GetString(308495) + strOrderBy;
            if (ProviderName2 == StringTable.GetString(308479))
            {
                oleDbCommand.CommandText = strSQLSelect;
                objReader = oleDbCommand.ExecuteReader(CommandBehavior.Default);
                if (objReader.HasRows)
                {
                    while (objReader.Read())
                    {
                        hstb = new Hashtable();
                        // Keys are the column names the reader reports for the selected columns.
                        for (int i = 0; i < objReader.FieldCount; i++)
                        {
                            strFieldName = objReader.GetName(i);
                            ColumnIndex = objReader.GetOrdinal(strFieldName);
                            if (objReader.IsDBNull(ColumnIndex) == false)
                            {
                                // Same conversion as FillRecordMaps: listed types become text,
                                // nulls become empty strings, and non-null values of other types
                                // are left out.
                                if (objReader.GetFieldType(ColumnIndex) == typeof(string))
                                {
                                    hstb.Add(strFieldName, objReader.GetString(ColumnIndex));
                                }
                                else if (objReader.GetFieldType(ColumnIndex) == typeof(short))
                                {
                                    hstb.Add(strFieldName, objReader.GetInt16(ColumnIndex).ToString());
                                }
                                else if (objReader.GetFieldType(ColumnIndex) == typeof(int))
                                {
                                    hstb.Add(strFieldName, objReader.GetInt32(ColumnIndex).ToString());
                                }
                                else if (objReader.GetFieldType(ColumnIndex) == typeof(long))
                                {
                                    hstb.Add(strFieldName, objReader.GetInt64(ColumnIndex).ToString());
                                }
                                else if (objReader.GetFieldType(ColumnIndex) == typeof(float))
                                {
                                    hstb.Add(strFieldName, objReader.GetFloat(ColumnIndex).ToString());
                                }
                                else if (objReader.GetFieldType(ColumnIndex) == typeof(double))
                                {
                                    hstb.Add(strFieldName, objReader.GetDouble(ColumnIndex).ToString());
                                }
                                else if (objReader.GetFieldType(ColumnIndex) == typeof(decimal))
                                {
                                    hstb.Add(strFieldName, objReader.GetDecimal(ColumnIndex).ToString());
                                }
                            }
                            else
                            {
                                hstb.Add(strFieldName, "");
                            }
                        }
                        alistDataPrm.Add(hstb);
                    }
                }
                objReader.Close();
            }
            else
            {
                myDataTable = new DataTable();
                if (ProviderName2 == StringTable.GetString(308459))
                {
                    sqliteAdapter = new SQLiteDataAdapter(strSQLSelect, sqliteConnection);
                    sqliteAdapter.Fill(myDataTable);
                }
                else
                {
                    sqlCeAdapter = new SqlCeDataAdapter(strSQLSelect, sqlCeConnection);
                    sqlCeAdapter.Fill(myDataTable);
                }
                // The adapter path keeps typed values, and nulls become empty strings.
                for (int i = 0; i < myDataTable.Rows.Count; i++)
                {
                    myDataRow = myDataTable.Rows[i];
                    hstb = new Hashtable();
                    for (int j = 0; j < myDataTable.Columns.Count; j++)
                    {
                        strColumnName = myDataTable.Columns[j].ColumnName;
                        if (myDataRow[strColumnName].GetType() != typeof(DBNull))
                        {
                            hstb.Add(strColumnName, myDataRow[strColumnName]);
                        }
                        else
                        {
                            hstb.Add(strColumnName, "");
                        }
                    }
                    alistDataPrm.Add(hstb);
                }
                myDataTable.Dispose();
                if (sqlCeAdapter != null) sqlCeAdapter.Dispose();
                if (sqliteAdapter != null) sqliteAdapter.Dispose();
            }
        }
        catch (Exception ex)
        {
            // Closes a reader left open by an exception.
            if (objReader != null && !objReader.IsClosed)
            {
                objReader.Close();
            }
            // Unlike FillRecordMaps, every error is shown and returns false, with no silent option
            // and no message that counts as success.
            MessageBox.Show(ex.Message, StringTable.GetString(308446), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }
        return true;
    }
    #endregion
}
