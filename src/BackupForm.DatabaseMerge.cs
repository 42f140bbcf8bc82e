/*
 * Moves rows between two RecordLoader connections by building SQL text from StringTable fragments
 * and running it through OpenConnection. MergeDatabases reads the source tables in a fixed order
 * and inserts their rows into the target under fresh numbers. It records old-to-new keys in
 * hashtables so that later tables can rewrite their references. ImportRecords instead reads rows
 * from the target and writes one statement per usable row back to the target. Both methods catch
 * any exception, show its message in an error box and return false, and return true otherwise.
 * FieldText and EscapeSql are the shared helpers for reading row values and quoting them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

internal sealed partial class BackupForm : Form
{
    /// <summary>
    /// Runs one statement against target for each target row whose values read into filePath and
    /// fileExt are both non-empty; displayName may be empty. The three values are escaped and
    /// placed between fixed fragments. The result of each statement is ignored, so only an
    /// exception stops the loop. The method also returns true when FillRecordMaps returns false and
    /// nothing is written.
    /// </summary>
    internal bool ImportRecords(ref RecordLoader target, ref RecordLoader source, string extra)
    {
        ArrayList array = new ArrayList();
        string displayName = "";
        string filePath = "";
        string sql = "";
        string fileExt = "";
        try
        {
            // The rows come from target, not from source. Each element is cast to a Hashtable and
            // read by key through FieldText.
            if (target.FillRecordMaps(ref array, StringTable.GetString(655355), StringTable.GetString(596926), "", false))
            {
                for (int num = 0; num < array.Count; num = checked(num + 1))
                {
                    Hashtable hashtable5 = (Hashtable)array[num];
                    filePath = FieldText(hashtable5, StringTable.GetString(596916));
                    fileExt = FieldText(hashtable5, StringTable.GetString(596904));
                    displayName = FieldText(hashtable5, StringTable.GetString(596892));
                    sql = "";
                    if (filePath != "" && fileExt != "")
                    {
                        sql = string.Concat(new string[]
                        {
                            StringTable.GetString(596859),
                            EscapeSql(displayName),
                            StringTable.GetString(596823),
                            EscapeSql(filePath),
                            StringTable.GetString(596688),
                            EscapeSql(fileExt),
                            StringTable.GetString(596574)
                        });
                        target.OpenConnection(sql);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception ends the loop, including an OverflowException from the checked
            // counter. Statements already run are not undone by this method.
            MessageBox.Show(ex.Message, StringTable.GetString(596572), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Stages run in a fixed order because later stages read keys recorded by earlier ones.
    /// firstIdMap is filled before the second table's children use it. secondIdMap is filled before
    /// the later children and link rows use it. nameIdMap and renamedNames are filled before the
    /// name rows tied to the third copied table, and thirdIdMap before the last table. For most
    /// tables nextId is seeded from the first target row of that table and advanced once per source
    /// row. The key target reports after an insert becomes the mapped new key.
    /// </summary>
    internal bool MergeDatabases(ref RecordLoader target, ref RecordLoader source)
    {
        ArrayList childRows = new ArrayList();
        // Each map holds old source key text mapped to new target key text. firstIdMap covers the
        // first copied table, secondIdMap the second, and thirdIdMap the table copied after the
        // names.
        Hashtable firstIdMap = new Hashtable();
        Hashtable secondIdMap = new Hashtable();
        Hashtable thirdIdMap = new Hashtable();
        // Seventeen column names, checked on every row in the flag stage near the end. Each
        // matching column triggers its own statement.
        string[] flagColumns = new string[]
        {
            StringTable.GetString(596516),
            StringTable.GetString(595111),
            StringTable.GetString(595058),
            StringTable.GetString(595051),
            StringTable.GetString(595044),
            StringTable.GetString(595037),
            StringTable.GetString(595030),
            StringTable.GetString(595023),
            StringTable.GetString(605737),
            StringTable.GetString(602457),
            StringTable.GetString(602450),
            StringTable.GetString(602443),
            StringTable.GetString(602436),
            StringTable.GetString(602429),
            StringTable.GetString(602422),
            StringTable.GetString(602415),
            StringTable.GetString(602408)
        };
        // Holds the target key of the first target row that passes the value test below. It stays
        // empty if no row passes, and source rows of that kind then map to an empty key.
        string defaultId = "";
        ArrayList rows = new ArrayList();
        Hashtable row;
        Hashtable childRow;
        string sql = "";
        // Running number written into each inserted row. It is reset and seeded again for each
        // table.
        int nextId = 0;
        try
        {
            if (target.FillRecordMaps(ref rows, StringTable.GetString(602401), StringTable.GetString(602380), "", false))
            {
                if (rows.Count > 0)
                {
                    row = (Hashtable)rows[0];
                    // The seed comes from one field of the first returned row only. With no rows
                    // nextId stays 0, so the first copied row gets 1.
                    nextId = NumberParser2.ParseInt(FieldText(row, StringTable.GetString(602365)));
                }
                for (int i = 0; i < rows.Count; i = checked(i + 1))
                {
                    row = (Hashtable)rows[i];
                    // The loop stops at the first match, so later matching target rows are
                    // ignored.
                    if (InputValidator.opf(FieldText(row, StringTable.GetString(602355))) == StringTable.GetString(602341))
                    {
                        defaultId = FieldText(row, StringTable.GetString(602339));
                        break;
                    }
                }
            }

            // Reads the same table from source into the reused rows list.
            if (source.FillRecordMaps(ref rows, StringTable.GetString(602401), StringTable.GetString(602339), "", false))
            {
                for (int i = 0; i < rows.Count; i = checked(i + 1))
                {
                    row = (Hashtable)rows[i];
                    int oldId = NumberParser2.ParseInt(FieldText(row, StringTable.GetString(602339)));
                    // Rows that fail the test are inserted as new rows. Rows that pass it are not
                    // copied; their old key maps to defaultId, so references to them resolve to
                    // the matching target row.
                    if (InputValidator.opf(FieldText(row, StringTable.GetString(602355))) != StringTable.GetString(602341))
                    {
                        nextId = checked(nextId + 1);
                        // The code is one character computed from nextId plus the value returned
                        // by ConstantProvider.ohc(140), so each increment of nextId gives the next
                        // character code. The checked cast throws an OverflowException when the
                        // sum falls outside the char range, and that ends the whole merge through
                        // the catch below.
                        char letter = checked((char)(nextId + ConstantProvider.ohc(140)));
                        string code = letter.ToString();
                        sql = string.Concat(new string[]
                        {
                            StringTable.GetString(602329),
                            nextId.ToString(),
                            StringTable.GetString(602245),
                            code,
                            StringTable.GetString(602242),
                            EscapeSql(FieldText(row, StringTable.GetString(602238))),
                            StringTable.GetString(602175)
                        });
                        // A new key is recorded only when the statement reports success, and it is
                        // read from target.LastIndex straight after that statement. If the insert
                        // fails, the old key gets no entry.
                        if (target.OpenConnection(sql))
                        {
                            firstIdMap[oldId.ToString()] = target.LastIndex.ToString();
                        }
                    }
                    else
                    {
                        firstIdMap[oldId.ToString()] = defaultId;
                    }
                }
            }

            // The second table gets its own counter, seeded the same way from its first target
            // row.
            nextId = 0;
            if (target.FillRecordMaps(ref rows, StringTable.GetString(602156), StringTable.GetString(602380), "", false) && rows.Count > 0)
            {
                row = (Hashtable)rows[0];
                nextId = NumberParser2.ParseInt(FieldText(row, StringTable.GetString(602365)));
            }
            if (source.FillRecordMaps(ref rows, StringTable.GetString(602156), StringTable.GetString(602339), "", false))
            {
                for (int i = 0; i < rows.Count; i = checked(i + 1))
                {
                    row = (Hashtable)rows[i];
                    int oldId = NumberParser2.ParseInt(FieldText(row, StringTable.GetString(602339)));
                    nextId = checked(nextId + 1);
                    // Left-pads the field in place with a fixed fragment until it is at least four
                    // characters long, so the FieldText call in the statement below reads the
                    // padded value. A value that is already four or more characters long is left
                    // as it is.
                    while (FieldText(row, StringTable.GetString(602137)).Length < 4)
                    {
                        row[StringTable.GetString(602137)] = StringTable.GetString(602127) + FieldText(row, StringTable.GetString(602137));
                    }
                    sql = string.Concat(new string[]
                    {
                        StringTable.GetString(602125),
                        nextId.ToString(),
                        StringTable.GetString(602245),
                        EscapeSql(FieldText(row, StringTable.GetString(602137))),
                        StringTable.GetString(602242),
                        EscapeSql(FieldText(row, StringTable.GetString(604106))),
                        StringTable.GetString(602175)
                    });
                    if (target.OpenConnection(sql))
                    {
                        // newId is the target key of the parent just inserted. Its children are
                        // written with this key.
                        int newId = target.LastIndex;
                        secondIdMap[oldId.ToString()] = target.LastIndex.ToString();
                        sql = StringTable.GetString(604077) + oldId.ToString();
                        // The children are source rows of another table, matched by a filter built
                        // from the parent's old key. They are read only when the parent insert
                        // succeeded.
                        if (source.FillRecordMaps(ref childRows, StringTable.GetString(604053), StringTable.GetString(602339), sql, false))
                        {
                            for (int j = 0; j < childRows.Count; j = checked(j + 1))
                            {
                                childRow = (Hashtable)childRows[j];
                                // Each child reuses the parent's nextId rather than a number of
                                // its own. Its reference into the first table is rewritten through
                                // firstIdMap, and an old key with no entry there yields an empty
                                // string in the SQL.
                                sql = string.Concat(new string[]
                                {
                                    StringTable.GetString(604034),
                                    nextId.ToString(),
                                    StringTable.GetString(602245),
                                    newId.ToString(),
                                    StringTable.GetString(602242),
                                    FieldText(firstIdMap, FieldText(childRow, StringTable.GetString(603921))),
                                    StringTable.GetString(602242),
                                    EscapeSql(FieldText(childRow, StringTable.GetString(603890))),
                                    StringTable.GetString(602175)
                                });
                                target.OpenConnection(sql);
                            }
                        }
                    }
                }
            }

            // The counter for the table copied after the names is seeded here, before the name
            // rows are read. It is advanced only when that table's source rows are walked.
            nextId = 0;
            if (target.FillRecordMaps(ref rows, StringTable.GetString(603881), StringTable.GetString(602380), "", false) && rows.Count > 0)
            {
                row = (Hashtable)rows[0];
                nextId = NumberParser2.ParseInt(FieldText(row, StringTable.GetString(602365)));
            }
            // Trimmed target names, used to detect clashes. Renamed source names are added to this
            // list so that later source rows clash with them too.
            List<string> existingNames = new List<string>();
            sql = StringTable.GetString(603869);
            if (target.FillRecordMaps(ref rows, StringTable.GetString(603843), StringTable.GetString(602339), sql, false))
            {
                for (int i = 0; i < rows.Count; i = checked(i + 1))
                {
                    row = (Hashtable)rows[i];
                    existingNames.Add(FieldText(row, StringTable.GetString(603815)).Trim());
                }
            }
            Dictionary<int, int> nameIdMap = new Dictionary<int, int>();
            Dictionary<int, string> renamedNames = new Dictionary<int, string>();
            sql = StringTable.GetString(603869);
            if (source.FillRecordMaps(ref rows, StringTable.GetString(603843), StringTable.GetString(602339), sql, false))
            {
                for (int i = 0; i < rows.Count; i = checked(i + 1))
                {
                    row = (Hashtable)rows[i];
                    int oldId = NumberParser2.ParseInt(FieldText(row, StringTable.GetString(602339)));
                    string name = FieldText(row, StringTable.GetString(603815)).Trim();
                    // A clashing name gets the first suffix once, then the second suffix
                    // repeatedly until the result is not in the list. For example, if both sides
                    // hold the same name and the name with both suffixes is also taken, the second
                    // suffix is appended once more.
                    if (existingNames.Contains(name))
                    {
                        string newName = name + StringTable.GetString(603741);
                        do
                        {
                            newName = newName + StringTable.GetString(603736);
                        }
                        while (existingNames.Contains(newName));
                        name = newName;
                        existingNames.Add(name);
                        // renamedNames keeps the new text by old key, so the link rows written
                        // later carry the renamed text and not the source text.
                        renamedNames[oldId] = name;
                    }
                    // Every name is inserted, renamed or not. Names whose insert fails get no
                    // nameIdMap entry, so their link rows are skipped later.
                    sql = string.Concat(StringTable.GetString(603719), EscapeSql(name), StringTable.GetString(603600));
                    if (target.OpenConnection(sql))
                    {
                        int newId = target.LastIndex;
                        nameIdMap[oldId] = newId;
                    }
                }
            }

            // Copies the third main table. The source rows are walked with the counter seeded
            // before the name stage.
            if (source.FillRecordMaps(ref rows, StringTable.GetString(603881), StringTable.GetString(602339), "", false))
            {
                for (int i = 0; i < rows.Count; i = checked(i + 1))
                {
                    row = (Hashtable)rows[i];
                    int oldId = NumberParser2.ParseInt(FieldText(row, StringTable.GetString(602339)));
                    nextId = checked(nextId + 1);
                    // Six fields are copied with escaping. Unlike the child rows, these rows carry
                    // no translated keys.
                    sql = string.Concat(new string[]
                    {
                        StringTable.GetString(603589),
                        nextId.ToString(),
                        StringTable.GetString(602245),
                        EscapeSql(FieldText(row, StringTable.GetString(603457))),
                        StringTable.GetString(602242),
                        EscapeSql(FieldText(row, StringTable.GetString(603408))),
                        StringTable.GetString(602242),
                        EscapeSql(FieldText(row, StringTable.GetString(603391))),
                        StringTable.GetString(602242),
                        EscapeSql(FieldText(row, StringTable.GetString(603372))),
                        StringTable.GetString(602242),
                        EscapeSql(FieldText(row, StringTable.GetString(603343))),
                        StringTable.GetString(602242),
                        EscapeSql(FieldText(row, StringTable.GetString(603330))),
                        StringTable.GetString(602175)
                    });
                    if (target.OpenConnection(sql))
                    {
                        int newId = target.LastIndex;
                        // thirdIdMap is filled only for successful inserts, and the last stage
                        // reads it to find parents.
                        thirdIdMap[oldId.ToString()] = newId.ToString();
                        sql = StringTable.GetString(603312) + oldId.ToString();
                        if (source.FillRecordMaps(ref childRows, StringTable.GetString(603287), StringTable.GetString(602339), sql, false))
                        {
                            for (int j = 0; j < childRows.Count; j = checked(j + 1))
                            {
                                childRow = (Hashtable)childRows[j];
                                // Each child again takes the parent's nextId and has two
                                // references rewritten, one through secondIdMap and one through
                                // firstIdMap.
                                sql = string.Concat(new string[]
                                {
                                    StringTable.GetString(603270),
                                    nextId.ToString(),
                                    StringTable.GetString(602245),
                                    newId.ToString(),
                                    StringTable.GetString(602242),
                                    FieldText(secondIdMap, FieldText(childRow, StringTable.GetString(603143))),
                                    StringTable.GetString(602242),
                                    FieldText(firstIdMap, FieldText(childRow, StringTable.GetString(609266))),
                                    StringTable.GetString(602242),
                                    EscapeSql(FieldText(childRow, StringTable.GetString(609242))),
                                    StringTable.GetString(602175)
                                });
                                target.OpenConnection(sql);
                            }
                        }
                        // The same filter on the parent's old key is applied to the names table,
                        // so its rows tied to this parent are reached here.
                        sql = StringTable.GetString(603312) + oldId.ToString();
                        if (source.FillRecordMaps(ref childRows, StringTable.GetString(603843), StringTable.GetString(602339), sql, false))
                        {
                            for (int j = 0; j < childRows.Count; j = checked(j + 1))
                            {
                                childRow = (Hashtable)childRows[j];
                                // The key is read from a different field than in the name stage.
                                // It is looked up among the old keys that stage stored in
                                // nameIdMap.
                                int nameId = NumberParser2.ParseInt(FieldText(childRow, StringTable.GetString(602365)));
                                string name = FieldText(childRow, StringTable.GetString(603815));
                                if (nameIdMap.ContainsKey(nameId))
                                {
                                    // When the name stage renamed this entry, the new text is
                                    // written instead of the text in the row.
                                    if (renamedNames.ContainsKey(nameId))
                                    {
                                        name = renamedNames[nameId];
                                    }
                                    int newNameId = nameIdMap[nameId];
                                    sql = string.Concat(new string[]
                                    {
                                        StringTable.GetString(609232),
                                        newNameId.ToString(),
                                        StringTable.GetString(602245),
                                        newId.ToString(),
                                        StringTable.GetString(602242),
                                        EscapeSql(name),
                                        StringTable.GetString(602242),
                                        EscapeSql(FieldText(childRow, StringTable.GetString(609106))),
                                        StringTable.GetString(602175)
                                    });
                                    target.OpenConnection(sql);
                                }
                            }
                        }
                    }
                }
            }

            nextId = 0;
            // Flag stage. Each source row is tested against every column in flagColumns.
            if (source.FillRecordMaps(ref rows, StringTable.GetString(609095), StringTable.GetString(602339), "", false))
            {
                for (int i = 0; i < rows.Count; i = checked(i + 1))
                {
                    row = (Hashtable)rows[i];
                    for (int k = 0; k < flagColumns.Length; k = checked(k + 1))
                    {
                        string column = flagColumns[k];
                        // The statement depends only on the column, not on the row. A column that
                        // matches in several source rows therefore runs the same statement once
                        // for each such row.
                        sql = string.Concat(StringTable.GetString(609074), column, StringTable.GetString(609041));
                        if (FieldText(row, column) == StringTable.GetString(609026))
                        {
                            target.OpenConnection(sql);
                        }
                    }
                }
            }

            nextId = 0;
            // Another table, seeded and numbered like the earlier ones.
            if (target.FillRecordMaps(ref rows, StringTable.GetString(609019), StringTable.GetString(602380), "", false) && rows.Count > 0)
            {
                row = (Hashtable)rows[0];
                nextId = NumberParser2.ParseInt(FieldText(row, StringTable.GetString(602365)));
            }
            if (source.FillRecordMaps(ref rows, StringTable.GetString(609019), StringTable.GetString(602339), "", false))
            {
                for (int i = 0; i < rows.Count; i = checked(i + 1))
                {
                    row = (Hashtable)rows[i];
                    nextId = checked(nextId + 1);
                    // Both references are translated through the maps. The insert result is
                    // ignored and no key is recorded, since no later stage refers to these rows.
                    sql = string.Concat(new string[]
                    {
                        StringTable.GetString(608995),
                        nextId.ToString(),
                        StringTable.GetString(602245),
                        FieldText(secondIdMap, FieldText(row, StringTable.GetString(603143))),
                        StringTable.GetString(602242),
                        FieldText(firstIdMap, FieldText(row, StringTable.GetString(608838))),
                        StringTable.GetString(602242),
                        EscapeSql(FieldText(row, StringTable.GetString(608793))),
                        StringTable.GetString(602242),
                        EscapeSql(FieldText(row, StringTable.GetString(608728))),
                        StringTable.GetString(602175)
                    });
                    target.OpenConnection(sql);
                }
            }

            nextId = 0;
            // Last table. Its counter is seeded from its first target row before the parent map is
            // built.
            if (target.FillRecordMaps(ref rows, StringTable.GetString(608701), StringTable.GetString(602380), "", false) && rows.Count > 0)
            {
                row = (Hashtable)rows[0];
                nextId = NumberParser2.ParseInt(FieldText(row, StringTable.GetString(602365)));
            }
            // The rows' parents are found as the third table's other child rows are found: by the
            // filter on the parent's old key. Each child's old key is mapped to its parent's new key.
            Hashtable parentIdMap = new Hashtable();
            foreach (string thirdId in thirdIdMap.Keys)
            {
                // Runs one filtered read for each copied parent. Parents whose insert failed are
                // absent from thirdIdMap, so their children stay unmapped.
                if (source.FillRecordMaps(ref childRows, StringTable.GetString(608701), StringTable.GetString(602339), StringTable.GetString(603312) + thirdId, false))
                {
                    for (int j = 0; j < childRows.Count; j = checked(j + 1))
                    {
                        childRow = (Hashtable)childRows[j];
                        parentIdMap[FieldText(childRow, StringTable.GetString(602339))] = thirdIdMap[thirdId];
                    }
                }
            }
            if (source.FillRecordMaps(ref rows, StringTable.GetString(608701), StringTable.GetString(602339), "", false))
            {
                for (int i = 0; i < rows.Count; i = checked(i + 1))
                {
                    row = (Hashtable)rows[i];
                    int oldId = NumberParser2.ParseInt(FieldText(row, StringTable.GetString(602339)));
                    nextId = checked(nextId + 1);
                    int parentId = 0;
                    // A row is copied only when it is the child of a copied third-table row. Its
                    // parent is that row's new key, recorded in parentIdMap. Rows without a match
                    // are dropped, but nextId has already been advanced for them, which leaves gaps
                    // in the sequence.
                    if (parentIdMap.ContainsKey(oldId.ToString()))
                    {
                        // The mapped parent key is stored as text and parsed back to a number
                        // before it is written.
                        parentId = NumberParser2.ParseInt(FieldText(parentIdMap, oldId.ToString()));
                        sql = string.Concat(new string[]
                        {
                            StringTable.GetString(608677),
                            nextId.ToString(),
                            StringTable.GetString(602245),
                            parentId.ToString(),
                            StringTable.GetString(602242),
                            EscapeSql(FieldText(row, StringTable.GetString(608552))),
                            StringTable.GetString(602242),
                            EscapeSql(FieldText(row, StringTable.GetString(608533))),
                            StringTable.GetString(602242),
                            EscapeSql(FieldText(row, StringTable.GetString(608512))),
                            StringTable.GetString(602175)
                        });
                        target.OpenConnection(sql);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // An exception in any stage ends the merge at that point. Rows inserted by earlier
            // stages are not removed by this method.
            MessageBox.Show(ex.Message, StringTable.GetString(608489), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns row[key] as text. A missing key gives null from the Hashtable, which
    /// Convert.ToString turns into an empty string, so callers test for empty rather than null. It
    /// is also used on the key maps, where an unmapped old key becomes an empty string.
    /// </summary>
    private static string FieldText(Hashtable row, string key)
    {
        return Convert.ToString(row[key]);
    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a single-quoted SQL literal. A null
    /// value is returned unchanged.
    /// </summary>
    private static string EscapeSql(string value)
    {
        return value == null ? value : value.Replace("'", "''");
    }
}
