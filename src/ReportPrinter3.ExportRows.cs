/*
 * Writes rows into Layout.ExportRows for a report. RunBackup walks a fixed table of column names
 * and, for each one, walks PendingLines, writing one row per column and line with a cell value
 * taken from a per-column Hashtable. One particular column takes its table from Layout.drx under a
 * key built from CurrentKey and, unless b is set, GroupValue; every other column takes its table
 * from CellValues. Lines that pass a filter are also handed to ReportItem, which adds a row built
 * from the line's normalized culture tag and URL prefix. CurrentText is shared scratch state,
 * overwritten with the column name, then the line, then the cell value.
 */
using System.Collections;

internal sealed partial class ReportPrinter3
{
    /// <summary>
    /// Adds one ExportRows row for b holding the normalized culture tag, the normalized URL prefix
    /// and one of two StringTable labels. The second label is used only when the normalized tag is
    /// a known alias. The tag is normalized twice, once for the check and once for the row.
    /// </summary>
    private void ReportItem(string b)
    {
        string text = StringTable.GetString(246133);
        if (CultureTags.IsKnownAlias(CultureTags.NormalizeCulture(b)))
        {
            text = StringTable.GetString(252163);
        }
        Layout.ExportRows.AddRow(CultureTags.NormalizeCulture(b), PathResolver.NormalizeUrlPrefix(b), text);
    }

    private void RunBackup(bool b = false)
    {
        Hashtable hashTable = null;
        string text;
        // limit is set here once and changes only when the special cell is parsed, so a value read
        // for one line carries over to every later line and column in this call.
        double limit = ConstantProvider.ohf(0);
        // Slots that are never assigned stay null; the pho test below decides which of the visited
        // entries are processed.
        string[] array = new string[ConstantProvider.ohc(123)];
        array[ConstantProvider.ohc(1)] = StringTable.GetString(252158);
        array[ConstantProvider.ohc(3)] = StringTable.GetString(252149);
        array[ConstantProvider.ohc(2)] = StringTable.GetString(251996);
        array[ConstantProvider.ohc(12)] = StringTable.GetString(251951);
        array[ConstantProvider.ohc(13)] = StringTable.GetString(251920);
        array[ConstantProvider.ohc(17)] = StringTable.GetString(251907);
        array[ConstantProvider.ohc(18)] = StringTable.GetString(253829);
        array[ConstantProvider.ohc(19)] = StringTable.GetString(253794);
        array[ConstantProvider.ohc(15)] = StringTable.GetString(253757);
        array[ConstantProvider.ohc(16)] = StringTable.GetString(253736);
        array[ConstantProvider.ohc(4)] = StringTable.GetString(256867);
        array[ConstantProvider.ohc(35)] = StringTable.GetString(256854);
        array[ConstantProvider.ohc(22)] = StringTable.GetString(256832);
        array[ConstantProvider.ohc(21)] = StringTable.GetString(256465);
        array[ConstantProvider.ohc(41)] = StringTable.GetString(257622);
        array[ConstantProvider.ohc(52)] = StringTable.GetString(257614);
        array[ConstantProvider.ohc(14)] = StringTable.GetString(257527);
        array[ConstantProvider.ohc(117)] = StringTable.GetString(257216);
        array[ConstantProvider.ohc(40)] = StringTable.GetString(257199);
        array[ConstantProvider.ohc(94)] = StringTable.GetString(257181);
        array[ConstantProvider.ohc(51)] = StringTable.GetString(254960);
        array[ConstantProvider.ohc(20)] = StringTable.GetString(254926);
        array[ConstantProvider.ohc(30)] = StringTable.GetString(254892);
        array[ConstantProvider.ohc(95)] = StringTable.GetString(254851);
        array[ConstantProvider.ohc(54)] = StringTable.GetString(254790);
        array[ConstantProvider.ohc(97)] = StringTable.GetString(196608);
        array[ConstantProvider.ohc(31)] = StringTable.GetString(198147);
        array[ConstantProvider.ohc(96)] = StringTable.GetString(198138);
        array[ConstantProvider.ohc(53)] = StringTable.GetString(202781);
        array[ConstantProvider.ohc(34)] = StringTable.GetString(202777);
        array[ConstantProvider.ohc(111)] = StringTable.GetString(204793);
        array[ConstantProvider.ohc(121)] = StringTable.GetString(204769);
        array[ConstantProvider.ohc(32)] = StringTable.GetString(204758);
        array[ConstantProvider.ohc(122)] = StringTable.GetString(204739);
        // checked makes the index additions throw OverflowException instead of wrapping around.
        checked
        {
            // Columns and lines are both walked with the same ohc-derived start and stride, so
            // only those slots of array and PendingLines are read.
            for (int i = ConstantProvider.ohc(1); i < array.Length; i += ConstantProvider.ohc(3))
            {
                if (StringComparer2.pho(array[i], ""))
                {
                    CurrentText = array[i];
                    // Only the column whose name matches this StringTable entry reads its values
                    // from Layout.drx; every other column looks up its table in CellValues by its
                    // name.
                    if (StringEquality.pmg(CurrentText, StringTable.GetString(251951)))
                    {
                        text = StringAppender.ovq(CurrentKey, StringTable.GetString(204719));
                        if (StringComparer2.pho(GroupValue, "") && !b)
                        {
                            // When b is set, GroupValue is left out, so the lookup key is just
                            // CurrentKey followed by the same StringTable entry.
                            text = StringJoiner.ConcatThree(CurrentKey, StringTable.GetString(204719), GroupValue);
                        }
                        // If the database lacks the key, an empty table is used, so every value
                        // of this group prints as an empty cell.
                        if (SelfInstanceHolder538.scf(Layout.drx, text))
                        {
                            hashTable = SelfInstanceHolder539.sch(Layout.drx, text);
                        }
                        else
                        {
                            hashTable = new Hashtable();
                        }
                    }
                    else
                    {
                        hashTable = (Hashtable)CellValues[CurrentText];
                    }
                    for (int j = ConstantProvider.ohc(1); j < PendingLines.Count; j += ConstantProvider.ohc(3))
                    {
                        string item = ObjectToString.ovo(PendingLines[j]);
                        if (!StringEquality.pmg(item, ""))
                        {
                            CurrentText = item;
                            // Lines equal to any of these three StringTable entries skip
                            // ReportItem, but their cell value is still looked up and may still be
                            // written below.
                            if (StringComparer2.pho(CurrentText, StringTable.GetString(204717)) && StringComparer2.pho(CurrentText, StringTable.GetString(204709)) && StringComparer2.pho(CurrentText, StringTable.GetString(201399)))
                            {
                                ReportItem(CurrentText);
                            }
                            // A line missing from the table gets an empty cell instead of a lookup
                            // failure.
                            CurrentText = (hashTable.ContainsKey(CurrentText) ? ObjectToString.ovo(hashTable[CurrentText]) : "");
                            if (StringEquality.pmg(array[i], StringTable.GetString(252158)) && StringEquality.pmg(item, StringTable.GetString(201399)))
                            {
                                // limit is parsed only from the first listed column's cell for
                                // this one line, and it drives the row filter below.
                                limit = NumberParser2.ParseDouble(CurrentText);
                            }
                            // Any of these five values is written as an empty cell.
                            if (StringEquality.pmg(CurrentText, StringTable.GetString(201215)) || StringEquality.pmg(CurrentText, StringTable.GetString(201146)) || StringEquality.pmg(CurrentText, StringTable.GetString(202249)) || StringEquality.pmg(CurrentText, StringTable.GetString(202247)) || StringEquality.pmg(CurrentText, StringTable.GetString(202241)))
                            {
                                CurrentText = "";
                            }
                            // The line matching the limit entry gets a row only when limit exceeds
                            // ohf(0); any other line gets a row only when pho(item, that entry)
                            // holds.
                            if (!(limit > ConstantProvider.ohf(0)) || !StringEquality.pmg(item, StringTable.GetString(201399)))
                            {
                                if (!StringComparer2.pho(item, StringTable.GetString(201399)))
                                {
                                    continue;
                                }
                            }
                            // The row holds CurrentKey, the key-joining entry, GroupValue,
                            // GroupTotalText, the same entry again, the line, the column name, the
                            // cell value and a fixed trailing entry.
                            Layout.ExportRows.AddRow(CurrentKey, StringTable.GetString(204719), GroupValue, GroupTotalText, StringTable.GetString(204719), item, array[i], CurrentText, StringTable.GetString(207666));
                        }
                    }
                }
            }
        }
    }
}
