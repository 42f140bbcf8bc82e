/*
 * Reads rows from the configured database with a fixed query from StringTable and turns each row
 * into one delimited text record, keyed by its 1-based row number. ProviderName2 picks the access
 * path: either an OleDb reader driven by the shared oleDbCommand, or a data adapter that fills a
 * DataTable over the shared SQLite or SQL CE connection. FillHashtable builds five column values
 * per row and hands each record to HashtableWriter.qbp. FillOrderedDictionary builds seven column
 * values per row and adds them to an OrderedDictionary, which keeps insertion order. Both rely on
 * the command and connection fields being set up beforehand, and both report read failures in a
 * warning message box.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using System.Windows.Forms;

internal sealed partial class RecordLoader
{
    /// <summary>
    /// Appends one entry per result row to the caller's table and never clears it first. Keys are
    /// "1", "2", and so on. Each value is the key, then the separator (StringTable entry 11769),
    /// then five column values, each followed by the separator. Returns false when an adapter path
    /// throws. An OleDb failure is reported but the method still reaches return true.
    /// </summary>
    internal bool FillHashtable(ref Hashtable items)
    {
        string record, query;
        int ordinal;
        // Only the OleDb path uses counter; the adapter paths take their row numbers from the loop
        // index n + 1 instead.
        var counter = 1;
        // With an empty ConnectionString nothing is read, items is left unchanged, and the method
        // returns true.
        if (ConnectionString != "")
        {
            // The same query text serves every provider path of this method.
            query = StringTable.GetString(11819);
            // ExecuteReader needs the shared oleDbCommand to already have an open connection.
            if (ProviderName2 == StringTable.GetString(11776))
            {
                try
                {
                    // This overwrites CommandText on the shared command, so any text set earlier
                    // on oleDbCommand is replaced by this query.
                    oleDbCommand.CommandText = query;
                    // The reader is closed also when an exception ends the loop early.
                    var reader = oleDbCommand.ExecuteReader(CommandBehavior.Default);
                    try
                    {

                    // leggo i valori
                    if (reader.HasRows)
                    {
                        // Read advances one row at a time, and counter is incremented after each
                        // stored record, so keys follow read order: the first row gets 1, the
                        // second 2, and so on.
                        while (reader.Read())
                        {
                            // Example: on the second row the record starts as "2" followed by the
                            // separator.
                            record = counter.ToString() + StringTable.GetString(11769);
                            // Columns are looked up by name on every row. A missing column makes
                            // GetOrdinal throw, which ends the loop and lands in the catch below.
                            ordinal = reader.GetOrdinal(StringTable.GetString(11694));
                            if (reader.IsDBNull(ordinal))
                            {
                                // For a null value, StringTable entry 11682 is appended in place
                                // of both the value and its trailing separator.
                                record += StringTable.GetString(11682);
                            }
                            else
                            {
                                // The first column is read with GetInt32, so it must hold a 32-bit
                                // integer; any other type throws InvalidCastException, which the
                                // catch below reports.
                                record += reader.GetInt32(ordinal).ToString() + StringTable.GetString(11769);
                            }

                            // The remaining four columns are read with GetString, so they must
                            // hold text, and each follows the same null rule as the first column.
                            ordinal = reader.GetOrdinal(StringTable.GetString(11679));
                            if (reader.IsDBNull(ordinal))
                            {
                                record += StringTable.GetString(11682);
                            }
                            else
                            {
                                record += reader.GetString(ordinal) + StringTable.GetString(11769);
                            }

                            ordinal = reader.GetOrdinal(StringTable.GetString(16728));
                            if (reader.IsDBNull(ordinal))
                            {
                                record += StringTable.GetString(11682);
                            }
                            else
                            {
                                record += reader.GetString(ordinal) + StringTable.GetString(11769);
                            }

                            ordinal = reader.GetOrdinal(StringTable.GetString(16723));
                            if (reader.IsDBNull(ordinal))
                            {
                                record += StringTable.GetString(11682);
                            }
                            else
                            {
                                record += reader.GetString(ordinal) + StringTable.GetString(11769);
                            }

                            ordinal = reader.GetOrdinal(StringTable.GetString(16690));
                            if (reader.IsDBNull(ordinal))
                            {
                                record += StringTable.GetString(11682);
                            }
                            else
                            {
                                record += reader.GetString(ordinal) + StringTable.GetString(11769);
                            }

                            // Receives the target table, the row number as the key and the
                            // finished record.
                            HashtableWriter.qbp(items, counter.ToString(), record);
                            counter += 1;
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
                    // This branch shows the full exception text but does not return false.
                    // Execution continues to return true, and records added before the failure
                    // stay in items.
                    MessageBox.Show(ex.ToString(), StringTable.GetString(16592), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else if (ProviderName2 == StringTable.GetString(16578))
            {
                try
                {
                    var dt = new DataTable();
                    DataRow dr = default;

                    // ASSEGNO IL COMMAND AL DATA ADAPTER
                    if (ProviderName2 == StringTable.GetString(16578))
                        sqliteAdapter = new SQLiteDataAdapter(query, sqliteConnection);
                    else
                        sqlCeAdapter = new SqlCeDataAdapter(query, sqlCeConnection);

                    // RIEMPIO LA DATA TABLE CON I DATI
                    if (ProviderName2 == StringTable.GetString(16578))
                        sqliteAdapter.Fill(dt);
                    else
                        sqlCeAdapter.Fill(dt);
                    // n runs from 0 to Count - 1 and each record uses n + 1, so an empty result
                    // adds nothing and the method returns true.
                    for (int n = 0, loopTo = dt.Rows.Count - 1; n <= loopTo; n++)
                    {
                        record = (n + 1) + StringTable.GetString(11769);

                        dr = dt.Rows[n];
                        // Convert.ToString turns DBNull into an empty string, so a null column
                        // becomes an empty field followed by the separator. Every column, the
                        // first included, is read as text here. A column name missing from the
                        // table makes the DataRow indexer throw ArgumentException.
                        record += Convert.ToString(dr[StringTable.GetString(11694)]) + StringTable.GetString(11769);
                        record += Convert.ToString(dr[StringTable.GetString(11679)]) + StringTable.GetString(11769);
                        record += Convert.ToString(dr[StringTable.GetString(16728)]) + StringTable.GetString(11769);
                        record += Convert.ToString(dr[StringTable.GetString(16723)]) + StringTable.GetString(11769);
                        record += Convert.ToString(dr[StringTable.GetString(16690)]) + StringTable.GetString(11769);

                        // AGGIUNGO LE QUERY ALL'ARRAY
                        HashtableWriter.qbp(items, (n + 1).ToString(), record);
                    } // ciclo per copiare le query

                    // The null checks let this step run even when an adapter field has never been
                    // assigned.
                    dt.Dispose();
                    if ((object)sqlCeAdapter != null)
                        sqlCeAdapter.Dispose();
                    if ((object)sqliteAdapter != null)
                        sqliteAdapter.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), StringTable.GetString(16592), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Unlike the OleDb branch, an adapter failure makes the method return false.
                    return false;
                }
            }
            else
            {
                // Any ProviderName2 value that matches neither entry above takes this DataTable
                // route.
                try
                {
                    var dt = new DataTable();
                    DataRow dr = default;

                    // ASSEGNO IL COMMAND AL DATA ADAPTER
                    if (ProviderName2 == StringTable.GetString(16578))
                    {
                        sqliteAdapter = new SQLiteDataAdapter(query, sqliteConnection);
                        sqliteAdapter.Fill(dt);
                    }
                    else
                    {
                        // Fill opens sqlCeConnection itself when it is closed and returns it to
                        // its previous state afterwards.
                        sqlCeAdapter = new SqlCeDataAdapter(query, sqlCeConnection);
                        sqlCeAdapter.Fill(dt);
                    }

                    // Builds records in the same layout as the previous branch: n + 1, then five
                    // separator-terminated fields.
                    for (int n = 0, loopTo2 = dt.Rows.Count - 1; n <= loopTo2; n++)
                    {
                        record = (n + 1) + StringTable.GetString(11769);

                        dr = dt.Rows[n];
                        record += Convert.ToString(dr[StringTable.GetString(11694)]) + StringTable.GetString(11769);
                        record += Convert.ToString(dr[StringTable.GetString(11679)]) + StringTable.GetString(11769);
                        record += Convert.ToString(dr[StringTable.GetString(16728)]) + StringTable.GetString(11769);
                        record += Convert.ToString(dr[StringTable.GetString(16723)]) + StringTable.GetString(11769);
                        record += Convert.ToString(dr[StringTable.GetString(16690)]) + StringTable.GetString(11769);

                        // AGGIUNGO LE QUERY ALL'ARRAY
                        HashtableWriter.qbp(items, (n + 1).ToString(), record);
                    } // ciclo per copiare le query

                    dt.Dispose();
                    if ((object)sqlCeAdapter != null)
                        sqlCeAdapter.Dispose();
                    if ((object)sqliteAdapter != null)
                        sqliteAdapter.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), StringTable.GetString(16592), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // A failure here also returns false after showing the exception text.
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Works like FillHashtable but with its own query and seven columns per row, and it adds
    /// entries directly with OrderedDictionary.Add. Add throws ArgumentException on a key that is
    /// already present, so calling this twice on the same dictionary fails on key "1". That failure
    /// is reported, and the method returns true on the OleDb path or false on the adapter paths.
    /// </summary>
    internal bool FillOrderedDictionary(ref OrderedDictionary items)
    {
        // Only the last provider branch uses table.
        DataTable table = default;
        string record, query;
        int ordinal;
        var counter = 1;

        if (ConnectionString != "")
        {
            // The query, the column names and the separator (entry 129714) all come from
            // StringTable entries that differ from those in FillHashtable.
            query = StringTable.GetString(122942);
            if (ProviderName2 == StringTable.GetString(124641))
            {
                try
                {
                    oleDbCommand.CommandText = query;
                    var reader = oleDbCommand.ExecuteReader(CommandBehavior.Default);
                    try
                    {
                    if (reader.HasRows)
                    {
                        // leggo i valori
                        while (reader.Read())
                        {
                            // Example: the first row's record starts as "1" plus the separator,
                            // followed by seven separator-terminated fields.
                            record = counter.ToString() + StringTable.GetString(129714);
                            ordinal = reader.GetOrdinal(StringTable.GetString(129712));
                            if (reader.IsDBNull(ordinal))
                            {
                                // For a null value, entry 129675 is appended instead of the value
                                // and its separator.
                                record += StringTable.GetString(129675);
                            }
                            else
                            {
                                // The first column must be a 32-bit integer. The other six columns
                                // are read with GetString and must hold text.
                                record += reader.GetInt32(ordinal).ToString() + StringTable.GetString(129714);
                            }

                            ordinal = reader.GetOrdinal(StringTable.GetString(129657));
                            if (reader.IsDBNull(ordinal))
                            {
                                record += StringTable.GetString(129675);
                            }
                            else
                            {
                                record += reader.GetString(ordinal) + StringTable.GetString(129714);
                            }

                            ordinal = reader.GetOrdinal(StringTable.GetString(129614));
                            if (reader.IsDBNull(ordinal))
                            {
                                record += StringTable.GetString(129675);
                            }
                            else
                            {
                                record += reader.GetString(ordinal) + StringTable.GetString(129714);
                            }

                            ordinal = reader.GetOrdinal(StringTable.GetString(129559));
                            if (reader.IsDBNull(ordinal))
                            {
                                record += StringTable.GetString(129675);
                            }
                            else
                            {
                                record += reader.GetString(ordinal) + StringTable.GetString(129714);
                            }

                            ordinal = reader.GetOrdinal(StringTable.GetString(129510));
                            if (reader.IsDBNull(ordinal))
                            {
                                record += StringTable.GetString(129675);
                            }
                            else
                            {
                                record += reader.GetString(ordinal) + StringTable.GetString(129714);
                            }

                            // The sixth and seventh columns use the same null rule as the first
                            // five.
                            ordinal = reader.GetOrdinal(StringTable.GetString(68003));
                            if (reader.IsDBNull(ordinal))
                            {
                                record += StringTable.GetString(129675);
                            }
                            else
                            {
                                record += reader.GetString(ordinal) + StringTable.GetString(129714);
                            }

                            ordinal = reader.GetOrdinal(StringTable.GetString(76082));
                            if (reader.IsDBNull(ordinal))
                            {
                                record += StringTable.GetString(129675);
                            }
                            else
                            {
                                record += reader.GetString(ordinal) + StringTable.GetString(129714);
                            }

                            // Add throws if items already holds this key, which stops reading at
                            // that row; records added before it stay in items.
                            items.Add(counter.ToString(), record);
                            counter += 1;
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
                    // The OleDb failure is shown but not signalled to the caller, so the method
                    // falls through to return true.
                    MessageBox.Show(ex.ToString(), StringTable.GetString(76066), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // SQL-CE O SQLITE
            else if (ProviderName2 == StringTable.GetString(92941))
            {
                try
                {
                    var dt = new DataTable();
                    DataRow dr = default;

                    // ASSEGNO IL COMMAND AL DATA ADAPTER
                    if (ProviderName2 == StringTable.GetString(92941))
                        sqliteAdapter = new SQLiteDataAdapter(query, sqliteConnection);
                    else
                        sqlCeAdapter = new SqlCeDataAdapter(query, sqlCeConnection);

                    // RIEMPIO LA DATA TABLE CON I DATI
                    if (ProviderName2 == StringTable.GetString(92941))
                        sqliteAdapter.Fill(dt);
                    else
                        sqlCeAdapter.Fill(dt);

                    // Example: with three rows in dt, the keys "1", "2" and "3" are added in row
                    // order.
                    for (int n = 0, loopTo = dt.Rows.Count - 1; n <= loopTo; n++)
                    {
                        record = (n + 1) + StringTable.GetString(129714);

                        dr = dt.Rows[n];
                        // The seven DataRow column names used here differ from the ones the OleDb
                        // branch reads. A null becomes an empty field because Convert.ToString
                        // maps DBNull to an empty string.
                        record += Convert.ToString(dr[StringTable.GetString(92578)]) + StringTable.GetString(129714);
                        record += Convert.ToString(dr[StringTable.GetString(91479)]) + StringTable.GetString(129714);
                        record += Convert.ToString(dr[StringTable.GetString(91474)]) + StringTable.GetString(129714);
                        record += Convert.ToString(dr[StringTable.GetString(91469)]) + StringTable.GetString(129714);
                        record += Convert.ToString(dr[StringTable.GetString(91464)]) + StringTable.GetString(129714);
                        record += Convert.ToString(dr[StringTable.GetString(91459)]) + StringTable.GetString(129714);
                        record += Convert.ToString(dr[StringTable.GetString(91453)]) + StringTable.GetString(129714);

                        // AGGIUNGO LE QUERY ALL'ARRAY
                        items.Add((n + 1).ToString(), record);
                    } // ciclo per copiare le query

                    // Disposal runs only after every row has been added.
                    dt.Dispose();
                    if ((object)sqlCeAdapter != null)
                        sqlCeAdapter.Dispose();
                    if ((object)sqliteAdapter != null)
                        sqliteAdapter.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), StringTable.GetString(76066), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            else
            {
                try
                {
                    // This path creates a local SqlCeDataAdapter instead of using the shared
                    // adapter fields, so it leaves sqlCeAdapter untouched.
                    var adapter = new SqlCeDataAdapter(query, sqlCeConnection);
                    table = new DataTable();
                    adapter.Fill(table);
                    DataRow row = null;
                    // This path writes the same seven data fields after the row number as the
                    // other paths.
                    for (int n = 0, loopTo4 = table.Rows.Count - 1; n <= loopTo4; n++)
                    {
                        record = (n + 1) + StringTable.GetString(129714);

                        // Each row is turned into text with the same per-field rule as the SQLite
                        // path.
                        row = table.Rows[n];
                        record += Convert.ToString(row[StringTable.GetString(92578)]) + StringTable.GetString(129714);
                        record += Convert.ToString(row[StringTable.GetString(91479)]) + StringTable.GetString(129714);
                        record += Convert.ToString(row[StringTable.GetString(91474)]) + StringTable.GetString(129714);
                        record += Convert.ToString(row[StringTable.GetString(91469)]) + StringTable.GetString(129714);
                        record += Convert.ToString(row[StringTable.GetString(91464)]) + StringTable.GetString(129714);
                        record += Convert.ToString(row[StringTable.GetString(91459)]) + StringTable.GetString(129714);
                        record += Convert.ToString(row[StringTable.GetString(91453)]) + StringTable.GetString(129714);

                        // AGGIUNGO LE QUERY ALL'ARRAY
                        items.Add((n + 1).ToString(), record);
                    }

                    // Both the table and the local adapter are released once the loop has
                    // finished.
                    table.Dispose();
                    adapter.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), StringTable.GetString(76066), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
        }

        // Reached on success, when ConnectionString is empty, and after an OleDb failure has been
        // reported.
        return true;
    }
}
