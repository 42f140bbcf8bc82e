/*
 * Builds text script lines from records read through one RecordLoader and hands each line to
 * another loader's OpenConnection, reporting any exception in a message box and returning false.
 * WriteInsertScript numbers rows with the form's rowsWritten counter, which persists across calls.
 * WriteDatabaseScript makes several passes: it scans the target for its highest id and per-kind
 * numeric bounds, then writes source items, group rows, a further record set and unit rows,
 * numbering items and groups after the target's highest id. BuildItemLine, FieldText and
 * TextEquals are shared helpers, and the four sort handlers route each grid to CompareRowValues
 * with that grid's own state fields.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Windows.Forms;

internal sealed partial class BackupForm : Form
{
    /// <summary>
    /// Each record from the source query adds one to rowsWritten, and every key of that record
    /// produces its own line. All lines from one record therefore carry the same number: a record
    /// with three keys after rowsWritten was 7 yields three lines numbered 8.
    /// </summary>
    internal bool WriteInsertScript(ref RecordLoader target, ref RecordLoader source)
    {
        string value = "";
        ArrayList records = null;
        Hashtable record = new Hashtable();
        string line = "";
        try
        {
            if (!exportCancelled)
            {
                // The counter is seeded from target.MeasureLongestValue() only when export has not
                // been cancelled and nothing has been counted yet. Later calls keep counting from
                // where earlier ones stopped.
                if (rowsWritten == 0)
                {
                    rowsWritten = target.MeasureLongestValue();
                }
            }
            if (source.QueryRecords(StringTable.GetString(546499), ref records))
            {
                for (int i = 0; i < records.Count; i = checked(i + 1))
                {
                    rowsWritten = checked(rowsWritten + 1);
                    record = (Hashtable)records[i];
                    foreach (string key in record.Keys)
                    {
                        // Every occurrence of one table string in the value is replaced with
                        // another before the value is placed into the line.
                        value = Strings.Replace(Conversions.ToString(record[key]), StringTable.GetString(642680), StringTable.GetString(642184));
                        line = string.Concat(new string[]
                        {
                            StringTable.GetString(546406),
                            rowsWritten.ToString(),
                            StringTable.GetString(546325),
                            key,
                            StringTable.GetString(546322),
                            value,
                            StringTable.GetString(546318)
                        });
                        target.OpenConnection(line);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure, including checked overflow of rowsWritten, stops the whole pass. Lines
            // already handed to the target stay handed.
            MessageBox.Show(ex.Message, StringTable.GetString(546315), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns false only if an exception escapes; a query that finds nothing just skips that pass.
    /// The first target query gates the item and group passes but not the two later source passes.
    /// </summary>
    internal bool WriteDatabaseScript(ref RecordLoader target, ref RecordLoader source)
    {
        ArrayList sourceRecords = new ArrayList();
        Hashtable record = new Hashtable();
        ArrayList targetRecords = new ArrayList();
        Hashtable targetRecord = new Hashtable();
        bool secondUnitMixed = false;
        bool firstUnitMixed = false;
        bool writeGroups = true;
        string line = "";
        string secondUnit = "";
        string firstUnit = "";
        string firstLowest = "";
        string firstHighest = "";
        string secondLowest = "";
        string secondHighest = "";
        // Starts below any real id so that an empty target yields highestId -1 and numbering
        // begins at 0.
        int highestId = -1;
        try
        {
            if (target.FillRecordMaps(ref targetRecords, StringTable.GetString(546266), StringTable.GetString(546253), "", false))
            {
                for (int i = 0; i < targetRecords.Count; i = checked(i + 1))
                {
                    targetRecord = (Hashtable)targetRecords[i];
                    string kind = FieldText(targetRecord, 546230);
                    if (TextEquals(kind, StringTable.GetString(546207)))
                    {
                        // The empty-string test lets the first record of this kind set the bound
                        // whatever ParseFloat returns for an empty string. After that, a record
                        // replaces the bound only when its parsed value is lower. The three blocks
                        // below do the same for the other kinds, two keeping the highest value
                        // instead.
                        if (NumberParser2.ParseFloat(FieldText(targetRecord, 546195)) < NumberParser2.ParseFloat(firstLowest) || TextEquals(firstLowest, ""))
                        {
                            firstLowest = FieldText(targetRecord, 546195);
                        }
                    }
                    if (TextEquals(kind, StringTable.GetString(546165)))
                    {
                        if (NumberParser2.ParseFloat(FieldText(targetRecord, 546195)) > NumberParser2.ParseFloat(firstHighest) || TextEquals(firstHighest, ""))
                        {
                            firstHighest = FieldText(targetRecord, 546195);
                        }
                    }
                    if (TextEquals(kind, StringTable.GetString(546110)))
                    {
                        if (NumberParser2.ParseFloat(FieldText(targetRecord, 546195)) < NumberParser2.ParseFloat(secondLowest) || TextEquals(secondLowest, ""))
                        {
                            secondLowest = FieldText(targetRecord, 546195);
                        }
                    }
                    if (TextEquals(kind, StringTable.GetString(546071)))
                    {
                        if (NumberParser2.ParseFloat(FieldText(targetRecord, 546195)) > NumberParser2.ParseFloat(secondHighest) || TextEquals(secondHighest, ""))
                        {
                            secondHighest = FieldText(targetRecord, 546195);
                        }
                    }
                    // Tracks the largest id in the target so that source items and groups can be
                    // numbered after it without reusing an id.
                    if (NumberParser2.ParseInt(FieldText(targetRecord, 546045)) > highestId)
                    {
                        highestId = NumberParser2.ParseInt(FieldText(targetRecord, 546045));
                    }
                }

                if (source.FillRecordMaps(ref sourceRecords, StringTable.GetString(546266), StringTable.GetString(546253), "", false))
                {
                    // Each item line written below takes the next id in turn. For example, target
                    // ids up to 41 give source items the ids 42, 43 and so on, in source order.
                    int nextId = checked(highestId + 1);
                    for (int j = 0; j < sourceRecords.Count; j = checked(j + 1))
                    {
                        record = (Hashtable)sourceRecords[j];
                        string kind = FieldText(record, 546230);
                        if (TextEquals(kind, StringTable.GetString(546207)))
                        {
                            // A bound is filled from the source only if the target had no record
                            // of this kind. Each of the four kinds writes its own fixed lead line
                            // before the item line.
                            if (TextEquals(firstLowest, ""))
                            {
                                firstLowest = FieldText(record, 546195);
                            }
                            line = StringTable.GetString(546009);
                            target.OpenConnection(line);
                            line = BuildItemLine(record, nextId);
                            target.OpenConnection(line);
                            nextId = checked(nextId + 1);
                            continue;
                        }
                        if (TextEquals(kind, StringTable.GetString(546165)))
                        {
                            if (TextEquals(firstHighest, ""))
                            {
                                firstHighest = FieldText(record, 546195);
                            }
                            line = StringTable.GetString(641094);
                            target.OpenConnection(line);
                            line = BuildItemLine(record, nextId);
                            target.OpenConnection(line);
                            nextId = checked(nextId + 1);
                        }
                        else if (TextEquals(kind, StringTable.GetString(546110)))
                        {
                            if (TextEquals(secondLowest, ""))
                            {
                                secondLowest = FieldText(record, 546195);
                            }
                            line = StringTable.GetString(643038);
                            target.OpenConnection(line);
                            line = BuildItemLine(record, nextId);
                            target.OpenConnection(line);
                            nextId = checked(nextId + 1);
                        }
                        else if (TextEquals(kind, StringTable.GetString(546071)))
                        {
                            if (TextEquals(secondHighest, ""))
                            {
                                secondHighest = FieldText(record, 546195);
                            }
                            line = StringTable.GetString(642944);
                            target.OpenConnection(line);
                            line = BuildItemLine(record, nextId);
                            target.OpenConnection(line);
                            nextId = checked(nextId + 1);
                        }
                        else
                        {
                            // For any other kind, a filter is built from three fields, each passed
                            // through the same replacement, and the target is queried with it.
                            // This query overwrites targetRecords, which the first pass had
                            // filled.
                            line = string.Concat(new string[]
                            {
                                StringTable.GetString(642858),
                                Strings.Replace(FieldText(record, 546195), StringTable.GetString(642680), StringTable.GetString(642184)),
                                StringTable.GetString(642781),
                                Strings.Replace(FieldText(record, 545849), StringTable.GetString(642680), StringTable.GetString(642184)),
                                StringTable.GetString(642712),
                                Strings.Replace(FieldText(record, 546230), StringTable.GetString(642680), StringTable.GetString(642184)),
                                StringTable.GetString(642680)
                            });
                            if (target.FillRecordMaps(ref targetRecords, StringTable.GetString(546266), StringTable.GetString(546253), line, false))
                            {
                                // A match in the target skips the record only for one particular
                                // kind. That skip also turns off the group pass below. For other
                                // kinds, a match does not prevent the item from being written.
                                if (targetRecords.Count > 0 && TextEquals(kind, StringTable.GetString(642575)))
                                {
                                    writeGroups = false;
                                    continue;
                                }
                            }
                            line = BuildItemLine(record, nextId);
                            target.OpenConnection(line);
                            nextId = checked(nextId + 1);
                        }
                    }
                }

                // Both the current record map and the list are emptied before the next query
                // reuses them.
                record.Clear();
                sourceRecords.Clear();
                if (source.FillRecordMaps(ref sourceRecords, StringTable.GetString(642500), StringTable.GetString(642469), "", false))
                {
                    // Groups are written when no record was skipped above, or when the target's
                    // highest id was exactly 0.
                    if (writeGroups || highestId == 0)
                    {
                        int groupId = checked(highestId + 1);
                        string groupName = "";
                        for (int k = 0; k < sourceRecords.Count; k = checked(k + 1))
                        {
                            record = (Hashtable)sourceRecords[k];
                            if (k == 0)
                            {
                                groupName = FieldText(record, 642469);
                            }
                            // The group id advances whenever the name differs from the previous
                            // record's name, so only adjacent records share an id. For names A, A,
                            // B, A after highestId 4, the ids are 5, 5, 6, 7.
                            if (!TextEquals(groupName, FieldText(record, 642469)))
                            {
                                groupId = checked(groupId + 1);
                                groupName = FieldText(record, 642469);
                            }
                            line = StringTable.GetString(642437);
                            line = string.Concat(new string[]
                            {
                                line,
                                StringTable.GetString(545927),
                                FieldText(record, 642278),
                                StringTable.GetString(545883),
                                groupId.ToString(),
                                StringTable.GetString(545883),
                                FieldText(record, 642251),
                                StringTable.GetString(545856),
                                FieldText(record, 642224),
                                StringTable.GetString(545853),
                                Strings.Replace(FieldText(record, 642204), StringTable.GetString(642680), StringTable.GetString(642184)),
                                StringTable.GetString(551683)
                            });
                            target.OpenConnection(line);
                        }
                    }
                }
            }

            record.Clear();
            sourceRecords.Clear();
            // This pass reads from the source into targetRecords and runs even when the first
            // target query failed.
            if (source.FillRecordMaps(ref targetRecords, StringTable.GetString(642154), StringTable.GetString(642088), "", false))
            {
                for (int i = 0; i < targetRecords.Count; i = checked(i + 1))
                {
                    record = (Hashtable)targetRecords[i];
                    line = StringTable.GetString(642068);
                    line = string.Concat(new string[]
                    {
                        line,
                        StringTable.GetString(639926),
                        FieldText(record, 642088),
                        StringTable.GetString(545856),
                        FieldText(record, 639913),
                        StringTable.GetString(545853),
                        Strings.Replace(FieldText(record, 639892), StringTable.GetString(642680), StringTable.GetString(642184)),
                        StringTable.GetString(551683)
                    });
                    target.OpenConnection(line);
                }
            }

            // The mixed flags record whether records of either of two types disagree on one field.
            // The first value seen is kept, and any later different value sets the flag.
            if (source.FillRecordMaps(ref sourceRecords, StringTable.GetString(639864), StringTable.GetString(546253), StringTable.GetString(639464), false))
            {
                for (int i = 0; i < sourceRecords.Count; i = checked(i + 1))
                {
                    record = (Hashtable)sourceRecords[i];
                    if (TextEquals(FieldText(record, 639913), StringTable.GetString(639383)))
                    {
                        if (TextEquals(firstUnit, ""))
                        {
                            firstUnit = FieldText(record, 639892);
                        }
                        else if (!TextEquals(firstUnit, FieldText(record, 639892)))
                        {
                            firstUnitMixed = true;
                        }
                    }
                    if (TextEquals(FieldText(record, 639913), StringTable.GetString(639320)))
                    {
                        if (TextEquals(secondUnit, ""))
                        {
                            secondUnit = FieldText(record, 639892);
                        }
                        else if (!TextEquals(secondUnit, FieldText(record, 639892)))
                        {
                            secondUnitMixed = true;
                        }
                    }
                    // Each record writes two lines: a first line built from two of its fields,
                    // then a row line whose last field gets the usual replacement.
                    line = string.Concat(new string[]
                    {
                        StringTable.GetString(639267),
                        FieldText(record, 639203),
                        StringTable.GetString(639168),
                        FieldText(record, 639913),
                        StringTable.GetString(642680)
                    });
                    target.OpenConnection(line);
                    line = StringTable.GetString(639116);
                    line = string.Concat(new string[]
                    {
                        line,
                        StringTable.GetString(545927),
                        FieldText(record, 639128),
                        StringTable.GetString(545883),
                        FieldText(record, 639203),
                        StringTable.GetString(545856),
                        FieldText(record, 639913),
                        StringTable.GetString(545853),
                        Strings.Replace(FieldText(record, 639892), StringTable.GetString(642680), StringTable.GetString(642184)),
                        StringTable.GetString(551683)
                    });
                    target.OpenConnection(line);
                }
            }

            // The warnings are shown once each, after every line has been written. They do not
            // change the return value.
            if (firstUnitMixed)
            {
                MessageBox.Show(StringTable.GetString(639038));
            }
            if (secondUnitMixed)
            {
                MessageBox.Show(StringTable.GetString(640958));
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, StringTable.GetString(640848), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Joins fixed table strings with seven values into one line. Two record fields and itemId go
    /// in as they are, and four fields pass through the same replacement used elsewhere. Callers
    /// supply itemId and advance their own counter.
    /// </summary>
    private static string BuildItemLine(Hashtable record, int itemId)
    {
        return string.Concat(new string[]
        {
            StringTable.GetString(641297),
            StringTable.GetString(545927),
            FieldText(record, 545917),
            StringTable.GetString(545883),
            FieldText(record, 545881),
            StringTable.GetString(545883),
            itemId.ToString(),
            StringTable.GetString(545856),
            Strings.Replace(FieldText(record, 546195), StringTable.GetString(642680), StringTable.GetString(642184)),
            StringTable.GetString(545853),
            Strings.Replace(FieldText(record, 545849), StringTable.GetString(642680), StringTable.GetString(642184)),
            StringTable.GetString(545853),
            Strings.Replace(FieldText(record, 546230), StringTable.GetString(642680), StringTable.GetString(642184)),
            StringTable.GetString(545853),
            Strings.Replace(FieldText(record, 545829), StringTable.GetString(642680), StringTable.GetString(642184)),
            StringTable.GetString(551683)
        });
    }

    /// <summary>
    /// The key name comes from the string table, and the stored value is converted with
    /// Conversions.ToString.
    /// </summary>
    private static string FieldText(Hashtable record, int keyId)
    {
        return Conversions.ToString(record[StringTable.GetString(keyId)]);
    }

    /// <summary>
    /// Uses binary, case-sensitive comparison; Visual Basic's CompareString treats null and the
    /// empty string as equal, so null fields pass the empty tests above.
    /// </summary>
    private static bool TextEquals(string left, string right)
    {
        return Operators.CompareString(left, right, false) == 0;
    }

    private void OnCellClick(object sender, DataGridViewCellEventArgs e)
    {
    }

    private void OnIdle(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Each sort handler passes its own grid and that grid's four position fields by reference.
    /// Whatever CompareRowValues writes to them is kept for that grid alone.
    /// </summary>
    private void SortPrimaryGridByColumn(object sender, DataGridViewSortCompareEventArgs e)
    {
        CompareRowValues(ref gridOne, ref e, ref gridOneFirstX, ref gridOneFirstY, ref gridOneSecondX, ref gridOneSecondY);
    }

    private void SortSecondaryGridByColumn(object sender, DataGridViewSortCompareEventArgs e)
    {
        CompareRowValues(ref gridTwo, ref e, ref gridTwoFirstX, ref gridTwoFirstY, ref gridTwoSecondX, ref gridTwoSecondY);
    }

    private void SortTertiaryGridByColumn(object sender, DataGridViewSortCompareEventArgs e)
    {
        CompareRowValues(ref gridThree, ref e, ref gridThreeFirstX, ref gridThreeFirstY, ref gridThreeSecondX, ref gridThreeSecondY);
    }

    private void SortQuaternaryGridByColumn(object sender, DataGridViewSortCompareEventArgs e)
    {
        CompareRowValues(ref gridFour, ref e, ref gridFourFirstX, ref gridFourFirstY, ref gridFourSecondX, ref gridFourSecondY);
    }
}
