/*
 * Writes grouped report data to a delimited text file. Export picks one of two header and column
 * layouts from the report mode in Settings and writes the header row. It then scans the order
 * records from Filter for distinct values of one field and inserts them into a list of row fields
 * that follows three fixed entries. Each group in Groups then yields one line per row field: the
 * group's code and name, the field, then one cell per column. Filter, Settings and Groups must all
 * be set before Export runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;

internal sealed class CsvExporter
{
    /// <summary>
    /// Source of the order records scanned for extra row fields; LoadOrders is called on it every
    /// time, so it must not be null.
    /// </summary>
    internal RecordLoader Filter;
    /// <summary>
    /// Supplies the segment length, report mode, alternate flag and column order that shape the
    /// layout and the row-field positions.
    /// </summary>
    internal ReportModel Settings;
    /// <summary>
    /// Maps group keys to per-group tables that hold a code and a name entry and, under each column
    /// name, a nested Hashtable from row field to cell value.
    /// </summary>
    internal Dictionary<int, Hashtable> Groups;

    /// <summary>
    /// Any exception during writing, including IO failures, is passed on to the caller, so callers
    /// see that the export failed; progressBar and canOpen are not used in this method.
    /// </summary>
    internal void Export(ref ProgressBar progressBar, string path, bool canOpen = true)
    {
        string[] headers;
        string[] columns;
        ArrayList contentHeader = new ArrayList();
        ArrayList contentFooter = new ArrayList();
        OrderedDictionary arybarcode = new OrderedDictionary();
        // The prefix is SegmentLength followed by a fixed string, and it is spliced into three
        // header labels of the first layout only.
        string prefix = Settings.SegmentLength.ToString();
        prefix = prefix + StringTable.GetString(2252);
        // Only this exact mode selects the first layout; any other value, including an empty one,
        // falls through to the second.
        if (Settings.ReportMode == StringTable.GetString(3184))
        {
            if (Settings.UseAlternate)
            {
                // With UseAlternate set, those three header labels are built without the
                // segment-length part.
                prefix = "";
            }
            // This layout has 28 header labels and 25 column names. Each data line has three
            // leading cells plus one per column, also 28, so header and data cells line up. Keep
            // both arrays in step when editing.
            headers = new string[]
            {
                StringTable.GetString(1797), StringTable.GetString(1778), StringTable.GetString(1766), StringTable.GetString(1616), StringTable.GetString(1606),
                StringTable.GetString(1542), StringTable.GetString(17230), StringTable.GetString(17209), StringTable.GetString(126608), StringTable.GetString(126594),
                StringTable.GetString(129290), StringTable.GetString(129281), StringTable.GetString(129251), StringTable.GetString(69394), StringTable.GetString(77773),
                StringTable.GetString(77738), StringTable.GetString(77724), StringTable.GetString(77711), StringTable.GetString(77690), StringTable.GetString(77671),
                StringTable.GetString(77651),
                StringTable.GetString(77619) + prefix + StringTable.GetString(77611),
                StringTable.GetString(77619) + prefix + StringTable.GetString(77598),
                StringTable.GetString(85513) + prefix + StringTable.GetString(85503),
                StringTable.GetString(85491), StringTable.GetString(85469), StringTable.GetString(85444), StringTable.GetString(85424)
            };
            columns = new string[]
            {
                StringTable.GetString(85360), StringTable.GetString(85319), StringTable.GetString(85310), StringTable.GetString(85297), StringTable.GetString(17209),
                StringTable.GetString(85288), StringTable.GetString(85258), StringTable.GetString(85240), StringTable.GetString(85219), StringTable.GetString(85203),
                StringTable.GetString(85135), StringTable.GetString(93388), StringTable.GetString(93347), StringTable.GetString(93334), StringTable.GetString(93309),
                StringTable.GetString(97609), StringTable.GetString(166118), StringTable.GetString(166090), StringTable.GetString(166056), StringTable.GetString(166030),
                StringTable.GetString(166981), StringTable.GetString(166928), StringTable.GetString(164859), StringTable.GetString(164805), StringTable.GetString(164757)
            };
        }
        else
        {
            // Here there are 29 header labels against 26 column names, again three leading cells
            // plus one per column.
            headers = new string[]
            {
                StringTable.GetString(1797), StringTable.GetString(1778), StringTable.GetString(1766), StringTable.GetString(1616), StringTable.GetString(1606),
                StringTable.GetString(1542), StringTable.GetString(17230), StringTable.GetString(17209), StringTable.GetString(126608), StringTable.GetString(129281),
                StringTable.GetString(69394), StringTable.GetString(77773), StringTable.GetString(129251), StringTable.GetString(77738), StringTable.GetString(77724),
                StringTable.GetString(77711), StringTable.GetString(77690), StringTable.GetString(77671), StringTable.GetString(77651), StringTable.GetString(164273),
                StringTable.GetString(164253), StringTable.GetString(168649), StringTable.GetString(85491), StringTable.GetString(168624), StringTable.GetString(168601),
                StringTable.GetString(168571), StringTable.GetString(168549), StringTable.GetString(85444), StringTable.GetString(85424)
            };
            columns = new string[]
            {
                StringTable.GetString(85360), StringTable.GetString(85319), StringTable.GetString(85310), StringTable.GetString(85297), StringTable.GetString(17209),
                StringTable.GetString(85288), StringTable.GetString(85219), StringTable.GetString(85135), StringTable.GetString(93388), StringTable.GetString(85203),
                StringTable.GetString(93347), StringTable.GetString(93334), StringTable.GetString(93309), StringTable.GetString(97609), StringTable.GetString(166118),
                StringTable.GetString(166090), StringTable.GetString(166056), StringTable.GetString(166030), StringTable.GetString(166981), StringTable.GetString(166928),
                StringTable.GetString(168483), StringTable.GetString(168476), StringTable.GetString(168449), StringTable.GetString(168443), StringTable.GetString(164805),
                StringTable.GetString(164757)
            };
        }
        try
        {
            // Passing false for append overwrites any existing file at path rather than adding to
            // it.
            using (StreamWriter streamWriter = new StreamWriter(path, false, EncodingProvider.ppn()))
            {
                // This separator joins the header labels and follows every data cell, so data
                // lines end with a trailing separator while the header line does not.
                string tab = StringTable.GetString(168171);
                streamWriter.WriteLine(string.Join(tab, headers));
                // LoadOrders fills contentHeader through ref. If it returns false, no extra row
                // fields are gathered, but the export still runs with the three fixed fields.
                if (Filter.LoadOrders(ref contentHeader, "", "", false))
                {
                    for (int i = 0; i < contentHeader.Count; i++)
                    {
                        Hashtable hashmake = (Hashtable)contentHeader[i];
                        // Records without this key add nothing.
                        if (hashmake.ContainsKey(StringTable.GetString(168166)))
                        {
                            string key = Convert.ToString(hashmake[StringTable.GetString(168166)]);
                            // OrderedDictionary keeps keys in first-seen order, and this check
                            // avoids the exception that Add throws on a duplicate key.
                            if (!arybarcode.Contains(key))
                            {
                                arybarcode.Add(key, StringTable.GetString(168048));
                            }
                        }
                    }
                }
                // These three fixed row fields always come first in each group's block of lines.
                contentFooter.Add(StringTable.GetString(172388));
                contentFooter.Add(StringTable.GetString(172377));
                contentFooter.Add(StringTable.GetString(172173));
                ArrayList extraFields = new ArrayList();
                foreach (string key in arybarcode.Keys)
                {
                    // Each distinct key is placed into extraFields by CultureTags.InsertColumn at
                    // an index computed by SelfInstanceHolder405.rrz from Settings.ColumnOrder and
                    // the key, plus 3.
                    CultureTags.InsertColumn(ref extraFields, SelfInstanceHolder405.rrz(Settings.ColumnOrder, key) + 3, key, Settings);
                }
                for (int i = 0; i < extraFields.Count; i++)
                {
                    // Null or empty entries in extraFields are skipped, so only filled positions
                    // become row fields.
                    if (!string.IsNullOrEmpty(Convert.ToString(extraFields[i])))
                    {
                        contentFooter.Add(extraFields[i]);
                    }
                }
                // Groups is read by consecutive int keys from 1 up to Groups.Count, so the keys
                // must run 1..Count with no gaps; a missing key throws KeyNotFoundException, which
                // is passed on to the caller and leaves a partly written file.
                for (int groupKey = 1; groupKey <= Groups.Count; groupKey++)
                {
                    Hashtable group = Groups[groupKey];
                    // A missing code or name entry gives null from the Hashtable indexer, which
                    // Convert.ToString turns into an empty cell.
                    string groupCode = Convert.ToString(group[StringTable.GetString(172128)]);
                    string groupName = Convert.ToString(group[StringTable.GetString(172119)]);
                    foreach (string field in contentFooter)
                    {
                        // For example, group code A, name B and field F start the line as A, B, F,
                        // each followed by the separator.
                        string text = string.Concat(new string[] { groupCode, tab, groupName, tab, field, tab });
                        for (int j = 0; j < columns.Length; j++)
                        {
                            string column = columns[j];
                            // A missing column, or a column without this field, still adds a
                            // separator. Later cells therefore keep their positions under the
                            // headers.
                            if (group.ContainsKey(column))
                            {
                                Hashtable hashtable = (Hashtable)group[column];
                                if (hashtable.ContainsKey(field))
                                {
                                    string value = Convert.ToString(hashtable[field]);
                                    // Cells whose value equals this particular string are written
                                    // out as empty.
                                    if (value == StringTable.GetString(172098))
                                    {
                                        value = "";
                                    }
                                    text = text + value + tab;
                                }
                                else
                                {
                                    text = text + tab;
                                }
                            }
                            else
                            {
                                text = text + tab;
                            }
                        }
                        // Each group writes one line per row field, so with three fixed fields and
                        // two extra ones a group produces five lines.
                        streamWriter.WriteLine(text);
                    }
                }
                streamWriter.Close();
            }
        }
        catch (Exception)
        {
            throw;
        }
    }
}
