/*
 * Exports report rows to a file. Export first runs LoadGroups, then WriteOutput, which sends
 * rowsTwo through WriteRows into an in-memory buffer and copies that buffer to the target path.
 * WriteRows emits one separated line for each row and column key, and prefixes each line with a
 * version that NextVersion looks up. One output field is a ratio whose divisor comes from
 * ComputeAmount, and ComputeAmount prices each item column through BuildLines. The writer, the
 * buffer and the row dictionaries are instance state shared by these steps, and dataAccess,
 * exportOptions, rowsTwo and rowsThree must be assigned before Export runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Holds the inputs and working state of one export. The constructor fills columnKeys, the caches,
/// the buffer and the names, but it does not set dataAccess, exportOptions or the row dictionaries,
/// so those must be assigned before Export reads them.
/// </summary>
sealed internal class ReportExporter
{

    /// <summary>
    /// Record source for LoadHistory, FillRecordMaps and LoadOrders. Each caller checks the boolean
    /// it returns before reading the list that was filled by ref.
    /// </summary>
    internal RecordLoader dataAccess;
    /// <summary>
    /// Options read throughout the export: LayoutType, the date text dmw, settings lookups,
    /// thresholds, mapped keys, per-line column tables, group totals and section counts.
    /// </summary>
    internal ReportModel exportOptions;
    private DataGridView gridView;
    private ProgressBar progressBar;
    /// <summary>
    /// WriteRows skips the first two keys and writes at most one line for each remaining key. With
    /// the 19 keys set in the constructor, that is up to 17 lines per row. ComputeAmount receives
    /// the same key and matches detail cultures against it.
    /// </summary>
    private string[] columnKeys;
    internal Dictionary<int, Hashtable> rowsOne;
    /// <summary>
    /// Rows written by WriteOutput. WriteRows reads them as rows[1] to rows[Count], so the keys
    /// must run from 1 without gaps or a KeyNotFoundException is thrown. ComputeAmount also scans
    /// these rows by projectKey. When this is null, WriteRows writes nothing.
    /// </summary>
    internal Dictionary<int, Hashtable> rowsTwo;
    /// <summary>
    /// Detail rows, also read by the keys 1 to Count. These are read only while the field at fields
    /// index 15 is being filled, and that happens for every row that passes the filters, so this
    /// must not be null by then.
    /// </summary>
    internal Dictionary<int, Hashtable> rowsThree;
    /// <summary>
    /// Cleared by NextVersion at the start of every WriteRows call.
    /// </summary>
    internal Dictionary<string, string> textCache;
    internal Dictionary<string, string> valueMap;
    internal Dictionary<string, Dictionary<string, Dictionary<int, Hashtable>>> nestedIndex;
    /// <summary>
    /// Created in WriteOutput over buffer. Closing it also closes buffer, because
    /// StreamWriter.Close closes its underlying stream.
    /// </summary>
    private StreamWriter writer;
    /// <summary>
    /// Holds the whole output text until WriteOutput copies it byte by byte to the file.
    /// </summary>
    private MemoryStream buffer;
    private string prefix;
    internal string reportTitle;
    /// <summary>
    /// sourceName and targetName are set from the string table in the constructor and are spliced
    /// into the query in NextVersion.
    /// </summary>
    internal string sourceName;
    internal string targetName;

    /// <summary>
    /// Stores bar in progressBar and then runs LoadGroups and WriteOutput in that order. An
    /// exception from either one reaches the caller, so when LoadGroups fails, no file is created.
    /// </summary>
    internal void Export(ref ProgressBar bar, string path)
    {
        progressBar = bar;
        try
        {
            LoadGroups();
            WriteOutput(path);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Loads history with an empty filter and collects the distinct values of one field as keys in
    /// a local dictionary, each with an empty list. A repeated value is added once. A null field
    /// value becomes the key "", because Convert.ToString of a null object returns an empty string.
    /// </summary>
    private void LoadGroups()
    {
        Dictionary<string, List<string>> groups = default;
        var history = new ArrayList();

        groups = new Dictionary<string, List<string>>();
        if (dataAccess.LoadHistory(ref history, ""))
        {
            for (var i = 0; i < history.Count; i += 1)
            {
                string key = Convert.ToString(((Hashtable)history[i])[StringTable.GetString(42918)]);
                if (!groups.ContainsKey(key))
                    groups.Add(key, new List<string>());
            }
        }
    }

    /// <summary>
    /// Writes rowsTwo into buffer, copies the buffer to path and returns true. Any failure closes
    /// the writer and is rethrown.
    /// </summary>
    private bool WriteOutput(string path)
    {
        writer = new StreamWriter(buffer, EncodingProvider.ppn());

        // The prefix is set only when LayoutType is 1 and is otherwise left as the empty string from the
        // constructor. Nothing else in this class reads it.
        if (exportOptions.LayoutType == 1)
            prefix = StringTable.GetString(42892);

        try
        {
            // Only rowsTwo is written, with mode 42875. The comparisons inside WriteRows against
            // that mode choose the row filter and the number of fields.
            WriteRows(StringTable.GetString(42875), rowsTwo);
            // The flush is required before copying. StreamWriter holds text in its own buffer, and
            // without the flush the end of the output would not yet be in buffer.
            writer.Flush();

            // FileMode.Create creates the file or truncates an existing one.
            var os = new FileStream(path, FileMode.Create);
            // The writer left the position at the end of the stream, so it must be rewound or
            // ReadByte would return -1 at once and the file would be empty.
            buffer.Position = 0;

            int ch;

            // ReadByte returns -1 only at the end of the stream. Every other value is a byte from
            // 0 to 255, so the cast keeps it unchanged.
            while ((ch = buffer.ReadByte()) != -1)
                os.WriteByte((byte)ch);

            os.Flush();
            os.Close();
            writer.Close();
        }
        catch (Exception ex)
        {
            writer.Close();
            throw ex;
        }

        return true;
    }

    /// <summary>
    /// Builds one delimited line for each row and each column key from index 2 on, and writes the
    /// line only when hasData ends as true. Each line holds the version, four header values and one
    /// value per field. Always returns true.
    /// </summary>
    private bool WriteRows(string mode, Dictionary<int, Hashtable> rows)
    {
        // The output order of fields matters. The field at index 1 sets the active flag of a
        // column that later fields read, and the field at index 2 sets amount, which the field at
        // index 26 divides. When fieldCount is 31, the last four entries, indices 31 to 34, are
        // left out.
        var fields = new[]
        {
            StringTable.GetString(19781), StringTable.GetString(19758), StringTable.GetString(20745), StringTable.GetString(20730),
            StringTable.GetString(119893), StringTable.GetString(125892), StringTable.GetString(128404), StringTable.GetString(128362),
            StringTable.GetString(70125), StringTable.GetString(70109), StringTable.GetString(69973), StringTable.GetString(69962),
            StringTable.GetString(69954), StringTable.GetString(69935), StringTable.GetString(69918), StringTable.GetString(69854),
            StringTable.GetString(69827), StringTable.GetString(69816), StringTable.GetString(69791), StringTable.GetString(69765),
            StringTable.GetString(69759), StringTable.GetString(69747), StringTable.GetString(79612), StringTable.GetString(79597),
            StringTable.GetString(79584), StringTable.GetString(79570), StringTable.GetString(79565), StringTable.GetString(79560),
            StringTable.GetString(79543), StringTable.GetString(79441), StringTable.GetString(79422), StringTable.GetString(53906),
            StringTable.GetString(53886), StringTable.GetString(53824), StringTable.GetString(87831)
        };
        // There are 53 entries but only fieldIndex values 0 to 34 are used. Every entry holds the
        // same format string.
        var formats = new string[53];
        for (int i = 0; i < formats.Length; i += 1)
            formats[i] = StringTable.GetString(87712);

        string line = "";
        string value = "";
        string projectKey = "";
        string version = "";
        string field;
        string shared;
        int fieldCount;
        bool hasData = false;
        // amount and divisor are the inputs of the ratio field. amount comes from the field at
        // index 2 and divisor from ComputeAmount.
        double amount = ConstantProvider.ohf(0);
        double divisor = ConstantProvider.ohf(0);
        Hashtable row;
        Hashtable cells;
        Dictionary<string, bool> activeColumns;
        Hashtable detail;
        Hashtable detailRow;
        string[] parts;

        // Looked up once per call and placed before every line this call writes.
        version = NextVersion();

        // Mode 19793 writes all 35 fields. Any other mode writes 31.
        if (mode == StringTable.GetString(19793))
            fieldCount = fields.Length;
        else
            fieldCount = fields.Length - 4;

        if (rows is not null)
        {
            for (int rowIndex = 0; rowIndex < rows.Count; rowIndex += 1)
            {
                // Rows are read by the keys 1 to Count, not by enumeration.
                row = rows[rowIndex + 1];
                // Mode 87614 keeps only rows whose field 87463 contains 87455, and mode 19793
                // keeps only rows whose field 92436 contains 92369. Any other mode keeps every
                // row.
                if (mode == StringTable.GetString(87614))
                {
                    if (Convert.ToString(row[StringTable.GetString(87463)]).IndexOf(StringTable.GetString(87455)) == -1)
                        continue;
                }
                else if (mode == StringTable.GetString(19793) && Convert.ToString(row[StringTable.GetString(92436)]).IndexOf(StringTable.GetString(92369)) == -1)
                {
                    continue;
                }

                // Every column starts inactive for each row. A column becomes active only when the
                // field checked further down holds a non-blank value that is not the blank marker.
                activeColumns = new Dictionary<string, bool>();
                for (int c = 0; c < columnKeys.Length; c += 1)
                    activeColumns.Add(columnKeys[c], false);
                amount = ConstantProvider.ohf(0);
                divisor = ConstantProvider.ohf(0);

                // Column keys 0 and 1 never get a line of their own.
                for (int column = 2; column < columnKeys.Length; column += 1)
                {
                    hasData = false;
                    projectKey = Convert.ToString(row[StringTable.GetString(92295)]);
                    // Header part of the line: four values, each followed by the separator 92319.
                    // Every field branch below appends its value followed by the same separator,
                    // except the last else branch.
                    line = string.Concat(new[]
                    {
                        Convert.ToString(exportOptions.dpk[StringTable.GetString(92353)]), StringTable.GetString(92319),
                        reportTitle, StringTable.GetString(92319),
                        projectKey, StringTable.GetString(92319),
                        NormalizeUnit(columnKeys[column]), StringTable.GetString(92319)
                    });

                    for (int fieldIndex = 0; fieldIndex < fieldCount; fieldIndex += 1)
                    {
                        field = fields[fieldIndex];
                        shared = "";
                        if (field == StringTable.GetString(69854))
                        {
                            // Defaults to the blank marker 92240. Every entry in rowsThree with
                            // the same project key and a matching field 92436 is checked, and a
                            // later match overwrites an earlier one.
                            shared = StringTable.GetString(92240);
                            for (int other = 0; other < rowsThree.Count; other += 1)
                            {
                                detail = rowsThree[other + 1];
                                if (detail.ContainsKey(StringTable.GetString(92295)))
                                {
                                    if (Convert.ToString(detail[StringTable.GetString(92295)]) == projectKey && Convert.ToString(detail[StringTable.GetString(92436)]).IndexOf(StringTable.GetString(92223)) > -1)
                                    {
                                        // A matching entry must hold a SortedDictionary<int,
                                        // Hashtable> under key 92217, and that dictionary must
                                        // contain the key ohc(172), or a cast or key exception is
                                        // thrown.
                                        detailRow = ((SortedDictionary<int, Hashtable>)detail[StringTable.GetString(92217)])[ConstantProvider.ohc(172)];
                                        if (detailRow.ContainsKey(InputValidator.opf(columnKeys[column])))
                                            shared = Convert.ToString(detailRow[InputValidator.opf(columnKeys[column])]);
                                    }
                                }
                            }

                            line = line + shared + StringTable.GetString(92319);
                        }
                        else if (field == StringTable.GetString(92208))
                        {
                            // dmw must split on '-' into at least three parts, or an
                            // IndexOutOfRangeException is thrown. Parts 0 and 1 get the marker put
                            // in front once when they are shorter than two characters, and then
                            // the parts are joined in reverse. For example, "7-12-AB" becomes
                            // "AB", then "12", then the marker followed by "7".
                            value = exportOptions.dmw;
                            parts = value.Split('-');
                            if (parts[0].Length < 2)
                                parts[0] = StringTable.GetString(92240) + parts[0];
                            if (parts[1].Length < 2)
                                parts[1] = StringTable.GetString(92240) + parts[1];
                            value = parts[2] + parts[1] + parts[0];
                            line = line + value + StringTable.GetString(92319);
                        }
                        else if (field == StringTable.GetString(92193))
                        {
                            value = ConfigReader.qhb(exportOptions.dse, projectKey);
                            line = line + value + StringTable.GetString(92319);
                        }
                        else if (field == StringTable.GetString(79565) && amount > ConstantProvider.ohf(0))
                        {
                            divisor = ComputeAmount(projectKey, columnKeys[column]);
                            // When the divisor is zero or negative, an empty value is written. For
                            // example, amount 120 and divisor 40 give "3" in the configured
                            // format.
                            value = "";
                            if (divisor > ConstantProvider.ohf(0))
                            {
                                value = (amount / divisor).ToString(StringTable.GetString(87712));
                            }

                            line = line + value + StringTable.GetString(92319);
                            amount = ConstantProvider.ohf(0);
                            divisor = ConstantProvider.ohf(0);
                        }
                        else if (row.ContainsKey(field))
                        {
                            // The row value for a field must be a Hashtable of cells keyed by
                            // InputValidator.opf of the column key.
                            cells = (Hashtable)row[field];
                            value = columnKeys[column];
                            // Field 94207 takes a whole-row value instead of a cell, and only for
                            // column 94170 in mode 87614 or mode 19793. Otherwise its value is an
                            // empty string. This branch never changes hasData.
                            if (fields[fieldIndex] == StringTable.GetString(94207))
                            {
                                if (mode == StringTable.GetString(87614) && columnKeys[column] == StringTable.GetString(94170))
                                {
                                    value = Convert.ToString(exportOptions.SavedValues[StringTable.GetString(94114)]).Replace(StringTable.GetString(94104), "");
                                }
                                else if (mode == StringTable.GetString(19793) && columnKeys[column] == StringTable.GetString(94170))
                                {
                                    value = ConfigReader.qhb(exportOptions.dse, projectKey);
                                }
                                else
                                {
                                    value = "";
                                }
                            }
                            else if (cells.ContainsKey(InputValidator.opf(value)))
                            {
                                hasData = true;
                                value = Convert.ToString(cells[InputValidator.opf(value)]);
                                // This amount is kept until the ratio field at index 26 reads it.
                                if (fields[fieldIndex] == StringTable.GetString(20745))
                                    amount = NumberParser2.ParseDouble(value);
                                if (fields[fieldIndex] == StringTable.GetString(19758))
                                {
                                    if (value.Trim() == "" || value == StringTable.GetString(92240))
                                        activeColumns[columnKeys[column]] = false;
                                    else
                                        activeColumns[columnKeys[column]] = true;
                                }
                                // Until the field at index 1 marks the column active, every cell
                                // found is written as the blank marker and clears hasData. So the
                                // field at index 0 is always blanked, because it is read before
                                // the active flag is set.
                                if (!activeColumns[columnKeys[column]])
                                {
                                    value = StringTable.GetString(92240);
                                    hasData = false;
                                }
                                // The value is parsed as a number and reformatted, including the
                                // blank marker set just above. What text that is not a number
                                // turns into depends on NumberParser2.
                                if (formats[fieldIndex] != "")
                                    value = NumberParser2.FormatDouble(NumberParser2.ParseDouble(value), formats[fieldIndex]);
                                // Any of five marker results is collapsed to the blank marker
                                // 92240.
                                if (value == StringTable.GetString(94064) || value == StringTable.GetString(94056) || value == StringTable.GetString(92240) || value == StringTable.GetString(94031) || value == StringTable.GetString(94025))
                                    value = StringTable.GetString(92240);
                            }
                            else
                            {
                                value = StringTable.GetString(92240);
                            }

                            line = line + value + StringTable.GetString(92319);
                        }
                        else
                        {
                            // Appends 94003 by itself, without the separator that the other
                            // branches add.
                            line = line + StringTable.GetString(94003);
                        }
                    }

                    // hasData is true only when a cell was found while the column was active. A
                    // column whose field at index 1 is blank or holds the marker therefore writes
                    // no line.
                    if (hasData)
                    {
                        // Drops the last character of the built line and puts the version and a
                        // separator in front of it.
                        line = version + StringTable.GetString(92319) + ShapeSerialization.SubstringFromStart(line, line.Length - 1);
                        writer.WriteLine(line);
                    }

                    line = "";
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Returns the trimmed text after the first ohc(173) separator in field 182156 of the first
    /// matching record. For example, "A&lt;sep&gt;B&lt;sep&gt;C" gives "B". Returns "" when the
    /// lookup fails, finds no records, or the text has no separator.
    /// </summary>
    private string NextVersion()
    {
        string query = default;
        string version = default;
        string[] parts = default;
        var records = new ArrayList();

        query = "";
        textCache.Clear();
        query = string.Concat(new[] { StringTable.GetString(90901), sourceName, StringTable.GetString(90876), targetName, StringTable.GetString(90842) });
        version = "";

        if (dataAccess.FillRecordMaps(ref records, StringTable.GetString(165006), StringTable.GetString(164995), query, false) && records.Count > 0)
        {
            version = Convert.ToString(((Hashtable)records[0])[StringTable.GetString(182156)]);
            parts = version.Split((char)ConstantProvider.ohc(173));
            if (parts.Length > 1)
                version = parts[1].Trim();
            else
                version = "";
        }

        return version;
    }

    /// <summary>
    /// Sums a weighted amount for one project and column key over every header and detail that
    /// passes the checks. Any exception shows an error dialog and returns ohf(0), so WriteRows then
    /// writes an empty ratio for that column.
    /// </summary>
    private double ComputeAmount(string projectKey, string columnKey)
    {
        string detailSource = "";
        string detailKey = "";
        string rateText = "";
        string detailRate = "";
        string detailStage = "";
        string detailCulture = "";
        string headerStage = "";
        string headerSource = "";
        string unitKey = "";
        string statusCode = "";
        string categoryKey = "";
        string groupKey = "";
        string[] parts = null;
        double total = 0.0;
        float share = 0f;
        float rateFactor = ConstantProvider.ohe(0);
        float lineTotal = 0f;
        double unitSum = ConstantProvider.ohf(0);
        double baseAmount = ConstantProvider.ohf(0);
        double unitCount = ConstantProvider.ohf(0);
        var headers = new ArrayList();
        var details = new ArrayList();
        var lines = new ArrayList();
        var record = new Hashtable();
        string query = "";

        try
        {
            query = StringTable.GetString(182096) + projectKey + StringTable.GetString(182075);
            if (dataAccess.FillRecordMaps(ref headers, StringTable.GetString(182071), StringTable.GetString(182056), query, false))
            {
                for (int headerIndex = 0; headerIndex < headers.Count; headerIndex += 1)
                {
                    // All of these values are per header, and each one is passed to BuildLines for
                    // every detail that passes.
                    var header = (Hashtable)headers[headerIndex];
                    headerSource = Convert.ToString(header[StringTable.GetString(182047)]);
                    headerStage = Convert.ToString(header[StringTable.GetString(182042)]);
                    unitKey = Convert.ToString(header[StringTable.GetString(182035)]);
                    statusCode = Convert.ToString(header[StringTable.GetString(182030)]);
                    categoryKey = Convert.ToString(header[StringTable.GetString(182025)]);
                    groupKey = Convert.ToString(header[StringTable.GetString(182020)]);

                    query = StringTable.GetString(182006) + groupKey;
                    // If either of the first two lookups fails, an exception is thrown. The catch
                    // below turns it into a result of ohf(0) for the whole project, not only for
                    // this header.
                    if (dataAccess.FillRecordMaps(ref details, StringTable.GetString(181991), StringTable.GetString(181986), query, false))
                        record = (Hashtable)details[0];
                    else
                        throw new Exception(StringTable.GetString(181976));

                    if (dataAccess.FillRecordMaps(ref details, StringTable.GetString(181940), StringTable.GetString(181986), "", false))
                        record = (Hashtable)details[0];
                    else
                        throw new Exception(StringTable.GetString(181897));

                    query = StringTable.GetString(182006) + groupKey;
                    // When the record lacks field 181349, rateText keeps the value from the
                    // previous header. rateFactor is replaced only when UseFixedRates is set and
                    // the field exists, so otherwise it keeps its earlier value.
                    if (dataAccess.FillRecordMaps(ref details, StringTable.GetString(181829), StringTable.GetString(181986), query, false))
                    {
                        record = (Hashtable)details[0];
                        if (record.ContainsKey(StringTable.GetString(181349)))
                            rateText = Convert.ToString(record[StringTable.GetString(181349)]);
                        baseAmount = NumberParser2.ParseDouble(rateText);
                        if (record.ContainsKey(StringTable.GetString(181344)) && exportOptions.UseFixedRates)
                            rateFactor = NumberParser2.ParseFloat(Convert.ToString(record[StringTable.GetString(181344)])) * ConstantProvider.ohe(108);
                    }
                    else
                    {
                        throw new Exception(StringTable.GetString(181327));
                    }

                    query = StringTable.GetString(182006) + groupKey;
                    // When no details load, the header is skipped instead of failing.
                    if (!dataAccess.FillRecordMaps(ref details, StringTable.GetString(184889), StringTable.GetString(184875), query, false))
                        continue;

                    for (int detailIndex = 0; detailIndex < details.Count; detailIndex += 1)
                    {
                        record = (Hashtable)details[detailIndex];
                        // Details whose trimmed field 196464 contains the character ohc(23) are
                        // skipped.
                        if (Convert.ToString(record[StringTable.GetString(196464)]).Trim().IndexOf((char)ConstantProvider.ohc(23)) > -1)
                            continue;

                        // Only these three values are reset for each detail. detailKey and
                        // detailSource keep the previous detail's values when a record lacks those
                        // keys.
                        detailRate = "";
                        detailCulture = "";
                        detailStage = "";
                        if (record.ContainsKey(StringTable.GetString(184875)))
                            detailKey = Convert.ToString(record[StringTable.GetString(184875)]);
                        if (record.ContainsKey(StringTable.GetString(181349)))
                            detailRate = Convert.ToString(record[StringTable.GetString(181349)]);
                        if (record.ContainsKey(StringTable.GetString(193952)))
                            detailCulture = Convert.ToString(record[StringTable.GetString(193952)]);
                        if (record.ContainsKey(StringTable.GetString(182042)))
                            detailStage = Convert.ToString(record[StringTable.GetString(182042)]);
                        if (record.ContainsKey(StringTable.GetString(182047)))
                            detailSource = Convert.ToString(record[StringTable.GetString(182047)]);

                        // A detail counts only when its culture, normalized, matches the column
                        // key. It also needs a non-empty stage, rate and culture, one of two
                        // header status codes, and a source that is not one of two excluded
                        // values.
                        if (CultureTags.NormalizeCulture(detailCulture) != CultureTags.NormalizeCulture(columnKey))
                            continue;
                        if (detailStage == "" || detailRate == "" || detailCulture == "")
                            continue;
                        if (statusCode != StringTable.GetString(193802) && statusCode != StringTable.GetString(193800))
                            continue;
                        if (detailSource == StringTable.GetString(193791) || detailSource == StringTable.GetString(193789))
                            continue;

                        unitCount = ConstantProvider.ohf(0);
                        unitSum = ConstantProvider.ohf(0);
                        if (rowsTwo != null)
                        {
                            // Each row with this project key recomputes unitSum, so the last
                            // matching row decides it. unitSum adds every entry named unitKey
                            // across all groups of the project. For example, groups holding 3 and
                            // 7 give 10. unitCount is not reset between rows.
                            foreach (int key in rowsTwo.Keys)
                            {
                                var other = rowsTwo[key];
                                if (Convert.ToString(other[StringTable.GetString(193787)]) != projectKey)
                                    continue;

                                unitSum = ConstantProvider.ohf(0);
                                if (exportOptions.GroupTotals.ContainsKey(projectKey))
                                {
                                    var groups = (SortedDictionary<string, Hashtable>)exportOptions.GroupTotals[projectKey];
                                    foreach (string groupName in groups.Keys)
                                    {
                                        var entry = groups[groupName];
                                        foreach (string entryKey in entry.Keys)
                                        {
                                            if (entryKey == unitKey)
                                                unitSum += NumberParser2.ParseFloat(Convert.ToString(entry[entryKey]));
                                        }
                                    }
                                }

                                if (other.ContainsKey(StringTable.GetString(193787)) && Convert.ToString(other[StringTable.GetString(193675)]).IndexOf(StringTable.GetString(193649)) > -1)
                                {
                                    // SectionCounts must hold a boxed int under unitKey. A missing
                                    // entry makes the unboxing throw, and the catch below returns
                                    // ohf(0).
                                    unitCount = (int)exportOptions.SectionCounts[unitKey];
                                }
                            }
                        }

                        // With onlyIndex -1, BuildLines returns a line for every item column.
                        // rateFactor is passed as the fixed rate.
                        lines = BuildLines(groupKey, detailKey, projectKey, headerStage, headerSource, unitKey, categoryKey, "", baseAmount, -1, rateFactor);
                        for (int lineIndex = 0; lineIndex < lines.Count; lineIndex += 1)
                        {
                            // This split works only when the separator used in BuildLines yields
                            // commas. In that field order, index 5 is the span and index 9 the
                            // adjusted price.
                            parts = Convert.ToString(lines[lineIndex]).Split(',');
                            if (parts.Length > 5)
                            {
                                share = NumberParser2.ParseFloat(parts[5]);
                                lineTotal = NumberParser2.ParseFloat(parts[9]);
                                // If unitCount stays 0, the line adds nothing to the total. For
                                // example, share 0.5, line total 200,
                                // unitCount 4 and unitSum 10 add 0.5 × 500 = 250.
                                if (unitCount > ConstantProvider.ohf(0))
                                    total += share * (float)(lineTotal / unitCount * unitSum);
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(StringTable.GetString(193588) + ExceptionFormatter.qbt(ex), StringTable.GetString(134137), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return ConstantProvider.ohf(0);
        }

        return total;
    }

    /// <summary>
    /// For each item row of groupKey that matches itemKey and passes the quantity and kind checks,
    /// returns one delimited line per amount column. Each line holds the labels, note, net and
    /// gross values, span, three shares and the adjusted price. Returns an empty list when
    /// ItemLines has no entry for the group.
    /// </summary>
    private ArrayList BuildLines(string groupKey, string itemKey, string projectKey, string stage, string source, string unit, string category, string note, double baseAmount, int onlyIndex = -1, float fixedRate = 0f)
    {
        double amount = default, rawAmount = default;
        string[] range = default;
        float span = default;
        double deductionB = default, deductionC = default, net = default, gross = default;
        string labelB = default, labelA = default;
        string line = "";
        string unitMode = StringTable.GetString(134847);
        var groupRows = new ArrayList();
        var rowData = new ArrayList();
        var result = new ArrayList();
        var orderRows = new ArrayList();
        var orderRecord = new Hashtable();
        var breakdown = new Dictionary<string, double>();
        var statusResolver = new StatusResolver();
        var calculator = new ScenarioCalculator();
        var tags = new CultureTags();
        tags.Context = exportOptions;
        tags.Helper = dataAccess;

        if (!exportOptions.ItemLines.ContainsKey(groupKey))
            return result;

        groupRows = (ArrayList)exportOptions.ItemLines[groupKey];
        for (int rowIndex = 0; rowIndex < groupRows.Count; rowIndex += 1)
        {
            rowData = (ArrayList)groupRows[rowIndex];
            // Rows need more than four entries: 0 is the item key, 2 the culture, 3 the quantity
            // text and 4 the kind. The entries from 7 up to the second-to-last are column amounts.
            if (rowData.Count <= 4)
                continue;
            if (itemKey != Convert.ToString(rowData[0]))
                continue;

            string cultureKey = Convert.ToString(rowData[2]);
            string kind = Convert.ToString(rowData[4]);
            string quantityText = Convert.ToString(rowData[3]);

            // The minimum quantity comes from table AlternateThresholds only for that setting pair, and from Thresholds
            // otherwise. A quantity under the minimum drops the row.
            if (ConfigReader.qhb(exportOptions.Settings, projectKey) == StringTable.GetString(131769) && exportOptions.ReportMode == StringTable.GetString(131747))
            {
                if (exportOptions.AlternateThresholds.ContainsKey(CultureTags.NormalizeCulture(cultureKey)))
                {
                    string minimum = Convert.ToString(((Hashtable)exportOptions.AlternateThresholds[CultureTags.NormalizeCulture(cultureKey)])[StringTable.GetString(132839)]);
                    if (NumberParser2.ParseFloat(quantityText) < NumberParser2.ParseFloat(minimum))
                        continue;
                }
            }
            else if (exportOptions.Thresholds.ContainsKey(CultureTags.NormalizeCulture(cultureKey)))
            {
                string minimum = Convert.ToString(((Hashtable)exportOptions.Thresholds[CultureTags.NormalizeCulture(cultureKey)])[StringTable.GetString(132839)]);
                if (NumberParser2.ParseFloat(quantityText) < NumberParser2.ParseFloat(minimum))
                    continue;
            }

            // Uses the same separator 132829 as the per-column line keys built below.
            string lookupKey = groupKey + StringTable.GetString(132829) + itemKey;
            // For rows listed in MappedKeys, kind is collapsed to one of two values, and both values are
            // skipped just below. Listed rows therefore never produce output.
            if (exportOptions.MappedKeys.ContainsKey(lookupKey))
            {
                if (kind == StringTable.GetString(132824) || kind == StringTable.GetString(132819) || kind == StringTable.GetString(132817) || kind == StringTable.GetString(132791))
                    kind = StringTable.GetString(132791);
                else
                    kind = StringTable.GetString(141593);
            }

            // priceMode is only passed to BuildPrimaryBreakdown, which happens only when
            // LayoutType is 1 or 2.
            string priceMode = StringTable.GetString(141534);
            if (kind == StringTable.GetString(132824) || kind == StringTable.GetString(132819) || kind == StringTable.GetString(132817))
                priceMode = StringTable.GetString(141485);

            string flags = "";
            string status = "";
            string categoryLabel = "";
            if (kind == StringTable.GetString(132791) || kind == StringTable.GetString(141593))
                continue;

            // Only the first order record is used. When LoadOrders fails, flags, status and
            // categoryLabel stay empty for this row.
            string orderQuery = string.Concat(StringTable.GetString(141432), groupKey, StringTable.GetString(141364), itemKey);
            if (dataAccess.LoadOrders(ref orderRows, orderQuery, "", false))
            {
                orderRecord = (Hashtable)orderRows[0];
                // Each non-empty order field adds its own flag text, always in this fixed order.
                if (Convert.ToString(orderRecord[StringTable.GetString(146897)]).Trim() != "")
                    flags = flags + StringTable.GetString(146891);
                if (Convert.ToString(orderRecord[StringTable.GetString(146903)]).Trim() != "")
                    flags = flags + StringTable.GetString(146888);
                if (Convert.ToString(orderRecord[StringTable.GetString(143241)]).Trim() != "")
                    flags = flags + StringTable.GetString(146885);
                if (Convert.ToString(orderRecord[StringTable.GetString(143345)]).Trim() != "")
                    flags = flags + StringTable.GetString(146882);
                categoryLabel = CultureTags.GetCategoryLabel(cultureKey, kind, category, exportOptions.Culture);
                status = statusResolver.ResolveStatus(orderRecord, category, exportOptions, categoryLabel);
            }

            double factor = ConstantProvider.ohf(1);
            double quantity = NumberParser2.ParseDouble(quantityText);
            double scale = CultureTags.GetFactor(cultureKey, unit, kind, exportOptions);
            // Divides by the square of the quantity, so a quantity of 2 divides by 4. A quantity
            // of 0 divides by zero, which for doubles gives Infinity or NaN instead of an
            // exception.
            double unitPrice = baseAmount * ConstantProvider.ohf(127) / (quantity * quantity) * factor * scale;
            // From ComputeAmount, fixedRate is the parsed rate times ohe(108). When ohe(108) is
            // not zero, this reduces to 1 divided by the parsed rate, for example 0.25 for a rate
            // of 4, apart from float rounding.
            if (fixedRate > ConstantProvider.ohe(0))
                unitPrice = ConstantProvider.ohe(108) / fixedRate;

            Hashtable shares = tags.GetShareTable(groupKey, itemKey, cultureKey, quantityText, kind, category);
            double shareA = NumberParser2.ParseDouble(Convert.ToString(shares[StringTable.GetString(146787)]));
            double shareB = NumberParser2.ParseDouble(Convert.ToString(shares[StringTable.GetString(146764)]));
            double shareC = NumberParser2.ParseDouble(Convert.ToString(shares[StringTable.GetString(146748)]));

            // A row of 12 entries gives columns 7 to 10, which are line indices 0 to 3. The last
            // entry is never used as an amount.
            for (int column = 7; column < rowData.Count - 1; column += 1)
            {
                // This key must be present in ColumnSources, ColumnValues and dpe.
                line = string.Concat(new[] { groupKey, StringTable.GetString(132829), itemKey, StringTable.GetString(132829), (column - 7).ToString() });

                amount = NumberParser2.ParseDouble(Convert.ToString(rowData[column]));
                // rawAmount keeps the parsed column value, so gross ignores any change the layout
                // breakdown makes to amount.
                rawAmount = NumberParser2.ParseDouble(Convert.ToString(rowData[column]));
                // ColumnSources must hold an entry for every line key. The span is upper bound minus lower
                // bound, for example "2,5" gives 3.
                range = Convert.ToString(exportOptions.ColumnSources[line]).Split(',');
                span = ConstantProvider.ohe(0);
                if (range.Length > 1)
                    span = NumberParser2.ParseFloat(range[1]) - NumberParser2.ParseFloat(range[0]);

                // adjusted is only reported in the line. net and gross always use unitPrice, even
                // when the breakdown supplies another price.
                double adjusted = unitPrice;
                if (exportOptions.LayoutType == 1 || exportOptions.LayoutType == 2)
                {
                    bool primary = true;
                    if (unitMode == StringTable.GetString(146735))
                        amount *= ConstantProvider.ohf(8);
                    breakdown.Clear();
                    breakdown = calculator.BuildPrimaryBreakdown(exportOptions, primary, amount, baseAmount, scale, cultureKey, unit, status, "", projectKey, flags, categoryLabel, priceMode, quantityText, kind, fixedRate);
                    // The breakdown must contain both keys, or a KeyNotFoundException is thrown.
                    amount = breakdown[StringTable.GetString(146733)];
                    adjusted = breakdown[StringTable.GetString(146693)] * scale;
                }

                // Each share is divided by ohf(6) to get a deduction. net is the amount left after
                // all three deductions, times unitPrice.
                double deductionA = amount * (shareA / ConstantProvider.ohf(6));
                deductionB = amount * (shareB / ConstantProvider.ohf(6));
                deductionC = amount * (shareC / ConstantProvider.ohf(6));
                net = (amount - deductionB - deductionA - deductionC) * unitPrice;
                gross = rawAmount * unitPrice;
                labelB = Convert.ToString(exportOptions.ColumnValues[line]);
                labelA = Convert.ToString(exportOptions.dpe[line]);
                // Ten fields, always in this order: labelA, labelB, note, net, gross, span,
                // shareA, shareB, shareC and adjusted.
                line = string.Concat(new[]
                {
                    labelA, StringTable.GetString(146655),
                    labelB, StringTable.GetString(146655),
                    note, StringTable.GetString(146655),
                    SelfInstanceHolder020.qof(ref net), StringTable.GetString(146655),
                    SelfInstanceHolder020.qof(ref gross), StringTable.GetString(146655),
                    SelfInstanceHolder082.qsz(ref span), StringTable.GetString(146655),
                    SelfInstanceHolder020.qof(ref shareA), StringTable.GetString(146655),
                    SelfInstanceHolder020.qof(ref shareB), StringTable.GetString(146655),
                    SelfInstanceHolder020.qof(ref shareC), StringTable.GetString(146655),
                    SelfInstanceHolder020.qof(ref adjusted)
                });

                // The line is built before the onlyIndex filter, so skipped columns still pay for
                // the ColumnSources, ColumnValues and dpe lookups.
                if (column - 7 != onlyIndex && onlyIndex != -1)
                    continue;

                result.Add(line);
            }
        }

        return result;
    }

    /// <summary>
    /// Maps nine specific unit keys to their output form, and three of them map to the same value
    /// 145402. Any other value, including null, is returned unchanged.
    /// </summary>
    internal static string NormalizeUnit(string unit)
    {
        if (unit == StringTable.GetString(143383))
            unit = StringTable.GetString(143365);
        else if (unit == StringTable.GetString(143362))
            unit = StringTable.GetString(145407);
        else if (unit == StringTable.GetString(145404))
            unit = StringTable.GetString(145402);
        else if (unit == StringTable.GetString(145386))
            unit = StringTable.GetString(145402);
        else if (unit == StringTable.GetString(145210))
            unit = StringTable.GetString(145402);
        else if (unit == StringTable.GetString(145121))
            unit = StringTable.GetString(145031);
        else if (unit == StringTable.GetString(144739))
            unit = StringTable.GetString(144726);
        else if (unit == StringTable.GetString(144704))
            unit = StringTable.GetString(144701);
        else if (unit == StringTable.GetString(144698))
            unit = StringTable.GetString(144695);

        return unit;
    }

    /// <summary>
    /// Sets the fixed column keys, empty caches, a fresh buffer and the default source and target
    /// names. The writer is created later, in WriteOutput.
    /// </summary>
    public ReportExporter()
    {
        gridView = new DataGridView();
        // 19 keys. WriteRows uses only keys 2 to 18.
        columnKeys = new[]
        {
            StringTable.GetString(144677), StringTable.GetString(144665), StringTable.GetString(144657), StringTable.GetString(144655),
            StringTable.GetString(144623), StringTable.GetString(144621), StringTable.GetString(144619), StringTable.GetString(144616),
            StringTable.GetString(144613), StringTable.GetString(144610), StringTable.GetString(144608), StringTable.GetString(144606),
            StringTable.GetString(144604), StringTable.GetString(144601), StringTable.GetString(144599), StringTable.GetString(144596),
            StringTable.GetString(144594), StringTable.GetString(144591), StringTable.GetString(144588)
        };
        textCache = new Dictionary<string, string>();
        valueMap = new Dictionary<string, string>();
        nestedIndex = new Dictionary<string, Dictionary<string, Dictionary<int, Hashtable>>>();
        buffer = new MemoryStream();
        prefix = "";
        reportTitle = "";
        sourceName = StringTable.GetString(144585);
        targetName = StringTable.GetString(144580);
    }
}
