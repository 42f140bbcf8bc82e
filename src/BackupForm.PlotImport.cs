/*
 * Copies records from a source RecordLoader into a target one and loads stored map shapes into the
 * form's five shape collections. ImportPlots and ImportSummaries first read a key value from the
 * target, then insert each source row with the next key, building each SQL statement from numbered
 * StringTable fragments and values escaped by SqlValue. ImportPlots also copies each inserted
 * row's child rows, linking them to the key the target reports after the insert. Both imports
 * catch any exception, show it in a message box and return false. Rows inserted before a failure
 * stay in the target.
 */
using System;
using System.Collections;
using System.Windows.Forms;

internal sealed partial class BackupForm : Form
{
    /// <summary>
    /// Converts any value to text for a single-quoted SQL literal. Null becomes an empty string,
    /// surrounding spaces are trimmed and each single quote is doubled, so it's becomes it''s.
    /// </summary>
    private static string SqlValue(object value)
    {
        return Convert.ToString(value).Trim().Replace("'", "''");
    }

    /// <summary>
    /// Returns false only when an exception is thrown. A failed parent insert just skips that row's
    /// children, and the loop goes on.
    /// </summary>
    internal bool ImportPlots(ref RecordLoader target, ref RecordLoader source)
    {
        ArrayList rows = new ArrayList();
        ArrayList childRows = new ArrayList();
        Hashtable row = new Hashtable();
        Hashtable childRow = new Hashtable();
        // Maps each source key, as text, to the key the target assigned. Hashtable.Add throws on a
        // repeated source key, which ends the import with false.
        Hashtable idMap = new Hashtable();
        string sql = "";
        int nextId = 0;
        int originalId, newId;
        try
        {
            nextId = 0;
            // If this query fails or returns no rows, nextId stays 0, so the first imported row
            // gets key 1. If the target reports 41, the first imported row gets 42.
            if (target.FillRecordMaps(ref rows, StringTable.GetString(617724), StringTable.GetString(617696), "", false) && rows.Count > 0)
            {
                row = (Hashtable)rows[0];
                nextId = NumberParser2.ParseInt(Convert.ToString(row[StringTable.GetString(617681)]));
            }
            if (source.FillRecordMaps(ref rows, StringTable.GetString(617724), StringTable.GetString(617671), "", false))
            {
                for (int i = 0; i < rows.Count; i = checked(i + 1))
                {
                    row = (Hashtable)rows[i];
                    originalId = NumberParser2.ParseInt(Convert.ToString(row[StringTable.GetString(617671)]));
                    // Checked arithmetic throws OverflowException past int.MaxValue, and the catch
                    // below turns that into a false result.
                    nextId = checked(nextId + 1);
                    // Left-pads the field by prepending the fragment until the trimmed value is at
                    // least four characters long. With a one-character fragment, 7 gains three
                    // copies of it. The padded value is written back into the row, so the SqlValue
                    // call below reads it.
                    while (Convert.ToString(row[StringTable.GetString(617656)]).Trim().Length < 4)
                    {
                        row[StringTable.GetString(617656)] = StringTable.GetString(617647) + Convert.ToString(row[StringTable.GetString(617656)]).Trim();
                    }
                    sql = string.Concat(new string[]
                    {
                        StringTable.GetString(617623),
                        nextId.ToString(),
                        StringTable.GetString(617475),
                        SqlValue(row[StringTable.GetString(615411)]),
                        StringTable.GetString(615386),
                        SqlValue(row[StringTable.GetString(617656)]),
                        StringTable.GetString(615386),
                        SqlValue(row[StringTable.GetString(615297)]),
                        StringTable.GetString(615386),
                        SqlValue(row[StringTable.GetString(694597)]),
                        StringTable.GetString(615386),
                        SqlValue(row[StringTable.GetString(694588)]),
                        StringTable.GetString(615386),
                        SqlValue(row[StringTable.GetString(694551)]),
                        StringTable.GetString(615386),
                        SqlValue(row[StringTable.GetString(694540)]),
                        StringTable.GetString(615386),
                        SqlValue(row[StringTable.GetString(694512)]),
                        StringTable.GetString(694497)
                    });
                    // LastIndex is read only after OpenConnection reports success, so newId is the
                    // key the target assigned, which need not equal nextId.
                    if (target.OpenConnection(sql))
                    {
                        newId = target.LastIndex;
                        idMap.Add(originalId.ToString(), target.LastIndex.ToString());
                        // The child filter uses the original source key, because the child rows in
                        // the source still refer to the old numbering.
                        sql = StringTable.GetString(694455) + originalId.ToString();
                        if (source.FillRecordMaps(ref childRows, StringTable.GetString(694403), StringTable.GetString(617671), sql, false))
                        {
                            for (int j = 0; j < childRows.Count; j = checked(j + 1))
                            {
                                childRow = (Hashtable)childRows[j];
                                // Child rows are inserted under newId, not nextId, so they point
                                // at the parent row as the target stored it.
                                sql = string.Concat(new string[]
                                {
                                    StringTable.GetString(694372),
                                    newId.ToString(),
                                    StringTable.GetString(617475),
                                    SqlValue(childRow[StringTable.GetString(696305)]),
                                    StringTable.GetString(615386),
                                    SqlValue(childRow[StringTable.GetString(696253)]),
                                    StringTable.GetString(694497)
                                });
                                // The result is ignored, so a failed child insert neither stops
                                // the loop nor changes the return value.
                                target.OpenConnection(sql);
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // ErrorRecover supplies the message text. The method returns false, and any statements
            // already run are not undone.
            MessageBox.Show(clsError.clsErrHand.ErrorRecover(ex), StringTable.GetString(696240), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Renumbers and copies one set of rows, then merges a list value held in a second table. No
    /// child rows are copied here. Returns false only on an exception.
    /// </summary>
    internal bool ImportSummaries(ref RecordLoader target, ref RecordLoader source)
    {
        string list = "", sql = "";
        ArrayList rows = new ArrayList();
        Hashtable row = new Hashtable();
        int nextId = 0;
        try
        {
            nextId = 0;
            // As in ImportPlots, nextId stays 0 when the target query fails or is empty, so
            // numbering then starts at 1.
            if (target.FillRecordMaps(ref rows, StringTable.GetString(696047), StringTable.GetString(696026), "", false) && rows.Count > 0)
            {
                row = (Hashtable)rows[0];
                nextId = NumberParser2.ParseInt(Convert.ToString(row[StringTable.GetString(696009)]));
            }
            if (source.FillRecordMaps(ref rows, StringTable.GetString(696047), StringTable.GetString(695997), "", false))
            {
                for (int i = 0; i < rows.Count; i = checked(i + 1))
                {
                    row = (Hashtable)rows[i];
                    nextId = checked(nextId + 1);
                    sql = string.Concat(new string[]
                    {
                        StringTable.GetString(695981),
                        nextId.ToString(),
                        StringTable.GetString(695738),
                        SqlValue(row[StringTable.GetString(695727)]),
                        StringTable.GetString(695618),
                        SqlValue(row[StringTable.GetString(695612)]),
                        StringTable.GetString(695618),
                        SqlValue(row[StringTable.GetString(695584)]),
                        StringTable.GetString(695618),
                        SqlValue(row[StringTable.GetString(695553)]),
                        StringTable.GetString(695618),
                        SqlValue(row[StringTable.GetString(695519)]),
                        StringTable.GetString(695618),
                        SqlValue(row[StringTable.GetString(695433)]),
                        StringTable.GetString(695361)
                    });
                    // The insert result is ignored, so a row that fails to insert still uses up
                    // its key number.
                    target.OpenConnection(sql);
                }
            }
            // The list starts as the value from the target's first row, or stays empty when that
            // query fails or returns nothing.
            if (target.FillRecordMaps(ref rows, StringTable.GetString(695358), StringTable.GetString(695997), "", false) && rows.Count > 0)
            {
                row = (Hashtable)rows[0];
                list = Convert.ToString(row[StringTable.GetString(695334)]);
            }
            // Nothing is written unless the source returns at least one row, so the target's own
            // list then stays as it was.
            if (source.FillRecordMaps(ref rows, StringTable.GetString(695358), StringTable.GetString(695997), "", false) && rows.Count > 0)
            {
                row = (Hashtable)rows[0];
                // The source value is appended after a separator fragment, even when the target
                // list was empty.
                list = string.Concat(list, StringTable.GetString(693111), Convert.ToString(row[StringTable.GetString(695334)]));
                list = list.Replace(StringTable.GetString(693113), StringTable.GetString(692552));
                sql = string.Concat(StringTable.GetString(695301), list, StringTable.GetString(693113));
                target.OpenConnection(sql);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(clsError.clsErrHand.ErrorRecover(ex), StringTable.GetString(692537), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
        return true;
    }

    // The code holds no statement for the layers and tables steps of the import, so they copy
    // nothing and report success.
    internal bool ImportLayers(ref RecordLoader target, ref RecordLoader source) => true;

    internal bool ImportTables(ref RecordLoader target, ref RecordLoader source) => true;

    /// <summary>
    /// Clears all five shape collections first, so a failed query returns false and leaves them
    /// empty. Rows lacking either field are skipped, and a kind matching no branch is ignored.
    /// </summary>
    internal bool LoadMapShapes(ref RecordLoader source, ref RecordLoader target)
    {
        ArrayList rows = new ArrayList();
        Hashtable row = null;
        Boundaries.Clear();
        SecondShape.Clear();
        ThirdShape.Clear();
        FourthShape.Clear();
        FifthShape.Clear();
        string filter = "";
        if (!source.FillRecordMaps(ref rows, StringTable.GetString(692373), StringTable.GetString(692355), filter, false))
        {
            return false;
        }
        for (int i = 0; i < rows.Count; i = checked(i + 1))
        {
            row = (Hashtable)rows[i];
            if (row.ContainsKey(StringTable.GetString(692340)) && row.ContainsKey(StringTable.GetString(692330)))
            {
                string kind = Convert.ToString(row[StringTable.GetString(692340)]);
                string data = Convert.ToString(row[StringTable.GetString(692330)]);
                if (kind == StringTable.GetString(692319))
                {
                    // Each match assigns a new collection instead of adding to the old one, so a
                    // later row of the same kind replaces an earlier one.
                    Boundaries = ShapeSerialization.DeserializeShapes(data);
                }
                else if (kind == StringTable.GetString(692314))
                {
                    SecondShape = ShapeSerialization.DeserializeShapes(data);
                }
                else if (kind == StringTable.GetString(692309))
                {
                    ThirdShape = ShapeSerialization.DeserializeShapes(data);
                }
                else if (kind == StringTable.GetString(692304))
                {
                    FourthShape = ShapeSerialization.DeserializeShapes(data);
                }
                else if (kind == StringTable.GetString(692299))
                {
                    FifthShape = ShapeSerialization.DeserializeShapes(data);
                }
            }
        }
        // Returns true whenever the query succeeded, even if no row matched any kind.
        return true;
    }
}
