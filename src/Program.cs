/*
 * Copies catalog data between two connections held by RecordLoader objects. ExportBackup reads
 * each table through a source loader and replays its contents as generated sql strings on a target
 * loader, while ImportBackup splits a delimited backup text into lines and turns them into sql
 * strings for the target. Both start the same way: unless isAutomated is set, they check the
 * target through a SessionContext, connect, ensure the configured database, register the loader on
 * settings and send two strings built from SourceName and DatabaseName; in automated mode they
 * reuse settings.Loader instead. Both wrap their work in an opening and a closing string that are
 * sent only when settings.ProviderName matches one fixed name, and both save and disconnect the
 * target at the end only when not automated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class BackupJob2
{
    /// <summary>
    /// Returns true only if every table is processed without an exception and no early check fails.
    /// For each table it builds a one-based key, has LoadCatalog fill the shared buffers for that
    /// key, sends a fixed series of strings, then one string per column line, one for the field
    /// values, and one per relation line, all on the target.
    /// </summary>
    internal bool ExportBackup(string targetConnection, string sourceConnection, ref System.Windows.Forms.ProgressBar progressBar)
    {
        // One-based number of the table being written; set from tableIndex + 1 and embedded in
        // most strings of that table.
        int recordNumber = 0;
        Bitmap image1 = null;
        Bitmap image2 = null;
        // These lists and hashtables are created once and passed by ref to LoadCatalog, which
        // fills them again for every table.
        ArrayList columns = ListFactory2.qcv();
        ArrayList list2 = ListFactory2.qcv();
        ArrayList relations = ListFactory2.qcv();
        Hashtable recordValues = HashtableFactory.qer();
        Hashtable table2 = HashtableFactory.qer();
        Hashtable fieldValues = HashtableFactory.qer();
        Hashtable tables = HashtableFactory.qer();
        ArrayList list4 = ListFactory2.qcv();
        ArrayList list5 = ListFactory2.qcv();
        ArrayList list3 = ListFactory2.qcv();
        ArrayList list6 = ListFactory2.qcv();
        ArrayList usedKeys = ListFactory2.qcv();
        ListFactory2.qcv();
        string columnsText = "";
        string valuesText = "";
        string sql = "";
        string caption = "";
        string[] parts = null;
        ArrayList rows = ListFactory2.qcv();
        // Starting scale; because it is passed by ref to LoadCatalog, the value after the first
        // table is whatever that call leaves in it.
        float scale = ConstantProvider.ohe(142);
        // Highest value found in the first tab field of the column lines; it is reset to zero at
        // the start of each table.
        int maxLevel = 0;
        SessionContext session = new SessionContext();
        RecordLoader target = new RecordLoader();
        RecordLoader source = new RecordLoader();
        new PathResolver();
        target.ConnectionString = targetConnection;
        target.ProviderName2 = settings.ProviderName;
        source.ConnectionString = sourceConnection;
        // The source provider always comes from the string table, whereas the target provider
        // comes from settings.
        source.ProviderName2 = StringTable.GetString(735184);
        // The source is connected before the try block, so an exception from this call is not
        // handled by the catch below.
        source.Connect();
        ActionRunnerC.qhl(progressBar, 0);
        ProgressHelper.qdv(progressBar, 11);
        ActionRunnerA.qhn(progressBar, 0);
        ActionRunnerD.qhp(progressBar, 1);
        try
        {
            // FillHashtable fills tables; its entry count sets both the progress maximum and the
            // number of loop passes.
            if (!source.FillHashtable(ref tables))
            {
                return false;
            }
            // Gives the progress bar one step per table now that the count is known.
            ProgressHelper.qdv(progressBar, CollectionCounter.qhv(tables));
            // Interactive mode connects and prepares the target itself; automated mode takes the
            // already prepared loader from settings.
            if (!isAutomated)
            {
                // The same error message is shown whether CanConnect fails here or EnsureDatabase
                // fails below, and both cases return false before any data is written.
                if (session.CanConnect(targetConnection, settings.ProviderName))
                {
                    // Options are set before Connect so the connection can use the settings.
                    target.Options = settings;
                    target.Connect();
                    session.Loader = target;
                    if (!session.EnsureDatabase(settings.DatabaseName))
                    {
                        MessageDisplay.qef(StringTable.GetString(735177), StringTable.GetString(735128), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
                        return false;
                    }
                    // RegisterLoader takes target by ref, so later calls use whatever loader it
                    // leaves in that variable.
                    settings.RegisterLoader(StringTable.GetString(735122), ref target);
                    // The string built from SourceName is sent before the one built from
                    // DatabaseName; both use the same suffix as the value-wrapping delimiter
                    // below.
                    sql = StringJoiner.ConcatThree(StringTable.GetString(735115), settings.SourceName, StringTable.GetString(735057));
                    target.OpenConnection(sql);
                    sql = StringJoiner.ConcatThree(StringTable.GetString(735055), settings.DatabaseName, StringTable.GetString(735057));
                    target.OpenConnection(sql);
                }
                else
                {
                    MessageDisplay.qef(StringTable.GetString(735177), StringTable.GetString(735128), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
                    return false;
                }
            }
            else
            {
                // The automated loader is neither connected here nor saved or disconnected at the
                // end of the method.
                target = settings.Loader;
            }
            ProgressReset.qdz(progressBar);
            UiPump.qeb();
            // Opening string for the matching provider only; its closing partner is sent both on
            // success and in the catch block.
            sql = StringTable.GetString(734978);
            if (StringEquality.pmg(settings.ProviderName, StringTable.GetString(734960)))
            {
                target.OpenConnection(sql);
            }
            for (int tableIndex = 0; tableIndex < CollectionCounter.qhv(tables); tableIndex = checked(tableIndex + 1))
            {
                // Converts the zero-based index into the key string LoadCatalog expects; for
                // example, tableIndex 0 gives key "1".
                int keyNumber = checked(tableIndex + 1);
                string recordKey = IntToString.pvz(ref keyNumber);
                // Cleared for each table so that an error flag from one table does not carry over
                // to the next.
                target.HasError = false;
                ProgressReset.qdz(progressBar);
                UiPump.qeb();
                // The final true flag and recordKey choose what LoadCatalog reads; any failure
                // shows a message and stops the whole export.
                if (!source.LoadCatalog(ref fieldValues, ref recordValues, ref table2, ref columns, ref list2, ref list4, ref list5, ref list6, ref list3, recordKey, ref image1, ref image2, ref caption, ref scale, true, ref relations))
                {
                    MessageDisplay.qef(StringTable.GetString(734935), StringTable.GetString(735128), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
                    return false;
                }
                _ = target.LastQuery;
                _ = target.ErrorMessage;
                // Same value as keyNumber; both are tableIndex + 1.
                recordNumber = checked(tableIndex + 1);
                // Two strings that differ only in their prefix, each closed with the same suffix
                // used for the end of every generated statement.
                sql = StringJoiner.ConcatThree(StringTable.GetString(734704), IntToString.pvz(ref recordNumber), StringTable.GetString(734656));
                target.OpenConnection(sql);
                sql = StringJoiner.ConcatThree(StringTable.GetString(740061), IntToString.pvz(ref recordNumber), StringTable.GetString(734656));
                target.OpenConnection(sql);
                // Values from recordValues are looked up under fixed keys and placed between a
                // prefix and the wrapping delimiter.
                sql = StringJoiner.ConcatThree(StringTable.GetString(734856), ObjectToString.ovo(HashtableReader.ppc(recordValues, StringTable.GetString(734811))), StringTable.GetString(735057));
                target.OpenConnection(sql);
                sql = StringTable.GetString(740093);
                target.OpenConnection(sql);
                sql = StringTable.GetString(734774);
                target.OpenConnection(sql);
                sql = StringTable.GetString(734401);
                target.OpenConnection(sql);
                sql = StringJoiner.ConcatThree(StringTable.GetString(739913), ObjectToString.ovo(HashtableReader.ppc(recordValues, StringTable.GetString(739590))), StringTable.GetString(735057));
                target.OpenConnection(sql);
                sql = StringTable.GetString(734620);
                target.OpenConnection(sql);
                sql = StringTable.GetString(734806);
                target.OpenConnection(sql);
                sql = StringTable.GetString(734371);
                target.OpenConnection(sql);
                sql = StringTable.GetString(734891);
                target.OpenConnection(sql);

                // If the entry is empty after trimming, a default value is written into
                // recordValues itself, so the string on the next lines never carries an empty
                // value.
                if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(recordValues, StringTable.GetString(739585)))), ""))
                {
                    HashtableWriter2.pfw(recordValues, StringTable.GetString(739585), StringTable.GetString(739580));
                }
                sql = StringJoiner.ConcatThree(StringTable.GetString(739560), ObjectToString.ovo(HashtableReader.ppc(recordValues, StringTable.GetString(739585))), StringTable.GetString(735057));
                target.OpenConnection(sql);
                sql = StringJoiner.ConcatThree(StringTable.GetString(740608), ObjectToString.ovo(HashtableReader.ppc(recordValues, StringTable.GetString(740575))), StringTable.GetString(735057));
                target.OpenConnection(sql);
                sql = StringJoiner.ConcatThree(StringTable.GetString(740570), ObjectToString.ovo(HashtableReader.ppc(recordValues, StringTable.GetString(740542))), StringTable.GetString(735057));
                target.OpenConnection(sql);
                sql = StringTable.GetString(740537);
                target.OpenConnection(sql);
                sql = StringTable.GetString(740506);
                target.OpenConnection(sql);
                // Per-table state is reset here, before the column lines of this table are read.
                maxLevel = 0;
                ListClearer.qet(usedKeys);
                // Each column entry is a tab-separated line whose first part is the group key that
                // every value in the row is paired with.
                for (int columnIndex = 0; columnIndex < ListCounter.qdr(columns); columnIndex = checked(columnIndex + 1))
                {
                    string columnLine = (string)ListAccess.qdb(columns, columnIndex);
                    char[] separators = new char[] { '\t' };
                    parts = StringSplitter.qgj(columnLine, separators);
                    // Keeps the largest first part; for lines starting 1, 3 and 2, maxLevel ends
                    // at 3.
                    if (NumberParser2.ParseInt(ObjectToString.ovo(parts[0])) > maxLevel)
                    {
                        maxLevel = NumberParser2.ParseInt(ObjectToString.ovo(parts[0]));
                    }
                    // Each column line starts a new row: the column list starts with a fixed
                    // prefix, and the value list starts with recordNumber and the group key.
                    columnsText = StringTable.GetString(740469);
                    valuesText = StringJoiner2.pke(new string[]
                    {
                        StringTable.GetString(740423),
                        IntToString.pvz(ref recordNumber),
                        StringTable.GetString(740419),
                        ObjectToString.ovo(parts[0]),
                        StringTable.GetString(740419)
                    });
                    ListAppender.qex(rows, valuesText);
                    // Walks parts 1 through Length - 2, so the last part is never written; a line
                    // with 6 parts copies indices 1 to 4.
                    for (int partIndex = 1; partIndex < checked(parts.Length - 1); partIndex = checked(partIndex + 1))
                    {
                        // The output column defaults to the part index and is remapped below: 1
                        // goes to 2, 2 goes to 4, 4 goes to 1, index 3 keeps 3, and 10 up to
                        // ConstantProvider.ohc(117) moves down by five (10 becomes 5).
                        int columnNumber = partIndex;
                        string groupKey = ObjectToString.ovo(parts[0]);
                        if (partIndex == 1)
                        {
                            columnNumber = 2;
                        }
                        else if (partIndex == 2)
                        {
                            columnNumber = 4;
                            // Part 2 is compared after InputValidator.opf against four fixed
                            // values; a match replaces the part with a fixed value and sends an
                            // extra string keyed by recordKey and the group key.
                            if (StringEquality.pmg(InputValidator.opf(ObjectToString.ovo(parts[partIndex])), StringTable.GetString(740415)))
                            {
                                parts[partIndex] = StringTable.GetString(740411);
                                // The first, second and fourth branches use the same closing; only
                                // the third branch below closes with a different string.
                                sql = StringJoiner2.pke(new string[]
                                {
                                    StringTable.GetString(740407),
                                    recordKey,
                                    StringTable.GetString(740419),
                                    groupKey,
                                    StringTable.GetString(738277)
                                });
                                target.OpenConnection(sql);
                            }
                            else if (StringEquality.pmg(InputValidator.opf(ObjectToString.ovo(parts[partIndex])), StringTable.GetString(738264)))
                            {
                                parts[partIndex] = StringTable.GetString(738262);
                                sql = StringJoiner2.pke(new string[]
                                {
                                    StringTable.GetString(740407),
                                    recordKey,
                                    StringTable.GetString(740419),
                                    groupKey,
                                    StringTable.GetString(738277)
                                });
                                target.OpenConnection(sql);
                            }
                            else if (StringEquality.pmg(InputValidator.opf(ObjectToString.ovo(parts[partIndex])), StringTable.GetString(738258)))
                            {
                                parts[partIndex] = StringTable.GetString(738254);
                                sql = StringJoiner2.pke(new string[]
                                {
                                    StringTable.GetString(740407),
                                    recordKey,
                                    StringTable.GetString(740419),
                                    groupKey,
                                    StringTable.GetString(738217)
                                });
                                target.OpenConnection(sql);
                            }
                            else if (StringEquality.pmg(InputValidator.opf(ObjectToString.ovo(parts[partIndex])), StringTable.GetString(738206)))
                            {
                                parts[partIndex] = StringTable.GetString(738262);
                                // Also overwrites the part at index ConstantProvider.ohc(117); the
                                // loop reaches that index later, so the replaced value is what
                                // gets written for it.
                                parts[ConstantProvider.ohc(117)] = StringTable.GetString(738204);
                                sql = StringJoiner2.pke(new string[]
                                {
                                    StringTable.GetString(740407),
                                    recordKey,
                                    StringTable.GetString(740419),
                                    groupKey,
                                    StringTable.GetString(738277)
                                });
                                target.OpenConnection(sql);
                            }
                        }
                        else if (partIndex == 4)
                        {
                            columnNumber = 1;
                        }
                        else
                        {
                            // Parts 5 to 9 are skipped and add nothing to the row.
                            if (partIndex >= 5 && partIndex <= 9)
                            {
                                continue;
                            }
                            if (partIndex >= 10 && partIndex <= ConstantProvider.ohc(117))
                            {
                                columnNumber = checked(partIndex - 5);
                            }
                            else
                            {
                                // A further range of indices is skipped, and any index above
                                // ConstantProvider.ohc(173) ends the walk over this line.
                                if (partIndex >= ConstantProvider.ohc(111) && partIndex <= ConstantProvider.ohc(127))
                                {
                                    continue;
                                }
                                if (partIndex > ConstantProvider.ohc(173))
                                {
                                    break;
                                }
                            }
                        }
                        // This string is built for every part but sent only when partIndex is 1,
                        // which means once per column line.
                        sql = StringJoiner2.pke(new string[]
                        {
                            StringTable.GetString(740407),
                            recordKey,
                            StringTable.GetString(740419),
                            groupKey,
                            StringTable.GetString(738202)
                        });
                        if (partIndex == 1)
                        {
                            target.OpenConnection(sql);
                        }
                        // Each kept part adds its column number and its value, and each addition
                        // ends with a trailing separator.
                        columnsText = FormatJoiner.phc(columnsText, StringTable.GetString(738185), IntToString.pvz(ref columnNumber), StringTable.GetString(740419));
                        // Values are validated, trimmed and then wrapped by the same delimiter
                        // used in the fixed strings above.
                        valuesText = FormatJoiner.phc(valuesText, StringTable.GetString(735057), StringTrimmer.pmy(InputValidator.opf(ObjectToString.ovo(parts[partIndex]))), StringTable.GetString(738178));
                    }
                    // Removes the last character, meaning the trailing separator added by the
                    // final part; this relies on that separator being a single character.
                    columnsText = StringSlicer.opn(columnsText, 0, checked(StringLength.oox(columnsText) - 1));
                    valuesText = StringSlicer.opn(valuesText, 0, checked(StringLength.oox(valuesText) - 1));
                    // Joins the column list and the value list with a fixed middle string and the
                    // usual closing, then sends the row.
                    sql = FormatJoiner.phc(columnsText, StringTable.GetString(738169), valuesText, StringTable.GetString(734656));
                    target.OpenConnection(sql);
                    columnsText = "";
                    valuesText = "";
                    sql = "";
                }
                // After the column lines, one more row pairs names from target.Queries with their
                // values in fieldValues.
                columnsText = StringTable.GetString(738159);
                valuesText = StringJoiner.ConcatThree(StringTable.GetString(740423), IntToString.pvz(ref recordNumber), StringTable.GetString(740419));
                // The loop runs for the smaller of the two counts: with rgb returning 10 and 5
                // fields, it loops 5 times; with rgb returning 6 and 5 fields, 6 - 2 = 4 is not
                // greater than 5, so it loops 4 times.
                if (checked(SelfInstanceHolder251.rgb(target.Queries, 0) - 2) > CollectionCounter.qhv(fieldValues))
                {
                    for (int fieldIndex = 0; fieldIndex < CollectionCounter.qhv(fieldValues); fieldIndex = checked(fieldIndex + 1))
                    {
                        // target.Queries is read from index 1, so entry 0 is never used as a
                        // column name.
                        columnsText = StringJoiner.ConcatThree(columnsText, target.Queries[checked(fieldIndex + 1)], StringTable.GetString(740419));
                        // Any occurrence of the wrapping delimiter inside a value is replaced
                        // before the value is wrapped, so the delimiter only marks value
                        // boundaries.
                        valuesText = FormatJoiner.phc(valuesText, StringTable.GetString(735057), StringReplacer.plo(ObjectToString.ovo(HashtableReader.ppc(fieldValues, target.Queries[checked(fieldIndex + 1)])), StringTable.GetString(735057), StringTable.GetString(738116)), StringTable.GetString(738178));
                    }
                }
                else
                {
                    for (int fieldIndex = 0; fieldIndex < checked(SelfInstanceHolder251.rgb(target.Queries, 0) - 2); fieldIndex = checked(fieldIndex + 1))
                    {
                        columnsText = StringJoiner.ConcatThree(columnsText, target.Queries[checked(fieldIndex + 1)], StringTable.GetString(740419));
                        valuesText = FormatJoiner.phc(valuesText, StringTable.GetString(735057), StringReplacer.plo(ObjectToString.ovo(HashtableReader.ppc(fieldValues, target.Queries[checked(fieldIndex + 1)])), StringTable.GetString(735057), StringTable.GetString(738116)), StringTable.GetString(738178));
                    }
                }
                // Drops the trailing separator from both lists before the field row is sent.
                columnsText = StringSlicer.opn(columnsText, 0, checked(StringLength.oox(columnsText) - 1));
                valuesText = StringSlicer.opn(valuesText, 0, checked(StringLength.oox(valuesText) - 1));
                sql = FormatJoiner.phc(columnsText, StringTable.GetString(738169), valuesText, StringTable.GetString(734656));
                target.OpenConnection(sql);
                columnsText = "";
                valuesText = "";
                sql = "";
                // Each relation is a tab-separated line whose first three parts go, with
                // recordNumber, into one string per relation.
                for (int relationIndex = 0; relationIndex < ListCounter.qdr(relations); relationIndex = checked(relationIndex + 1))
                {
                    string relationLine = (string)ListAccess.qdb(relations, relationIndex);
                    char[] relationSeparators = new char[] { '\t' };
                    parts = StringSplitter.qgj(relationLine, relationSeparators);
                    columnsText = StringJoiner2.pke(new string[]
                    {
                        StringTable.GetString(738087),
                        IntToString.pvz(ref recordNumber),
                        StringTable.GetString(740419),
                        ObjectToString.ovo(parts[0]),
                        StringTable.GetString(738010),
                        ObjectToString.ovo(parts[1]),
                        StringTable.GetString(738007),
                        ObjectToString.ovo(parts[2]),
                        StringTable.GetString(738003)
                    });
                    sql = columnsText;
                    target.OpenConnection(sql);
                    columnsText = "";
                    valuesText = "";
                    sql = "";
                }
            }
        }
        catch (System.Exception ex)
        {
            // Any exception ends the export: the source is disconnected, the provider-specific
            // closing string is sent, and an interactive target is saved and disconnected; strings
            // already sent for earlier tables stay sent.
            ExceptionFormatter.qbt(ex);
            ProgressReset.qdz(progressBar);
            UiPump.qeb();
            source.Disconnect();
            sql = StringTable.GetString(738000);
            if (StringEquality.pmg(settings.ProviderName, StringTable.GetString(734960)))
            {
                target.OpenConnection(sql);
            }
            if (!isAutomated)
            {
                target.Save("");
                target.Disconnect();
            }
            return false;
        }
        // Cleanup on the success path, run in the same order as in the catch block, after which
        // the method returns true.
        ProgressReset.qdz(progressBar);
        UiPump.qeb();
        source.Disconnect();
        sql = StringTable.GetString(738000);
        if (StringEquality.pmg(settings.ProviderName, StringTable.GetString(734960)))
        {
            target.OpenConnection(sql);
        }
        if (!isAutomated)
        {
            target.Save("");
            target.Disconnect();
        }
        return true;
    }

    /// <summary>
    /// Returns false if setup fails or if any generated string is rejected by the target. Failed
    /// strings are recorded but do not stop processing, so later lines are still written. Unlike
    /// ExportBackup, nothing here catches exceptions, so one thrown during parsing or by a call
    /// reaches the caller.
    /// </summary>
    internal bool ImportBackup(string backupText, string targetConnection, ref ProgressBar progressBar)
    {
        int recordNumber = 0;
        string[] lines = null;
        string[] fields = null;
        // Gathers one message for each string that target.OpenConnection reports as failed.
        string errors = "";
        string sql = "";
        // Detail keys already written for the current group, used so that repeated keys within a
        // group are not written twice.
        List<string> writtenKeys = ListFactory3.qdf();
        bool succeeded = true;
        SessionContext session = new SessionContext();
        RecordLoader target = new RecordLoader();
        target.ConnectionString = targetConnection;
        target.ProviderName2 = settings.ProviderName;
        // Setup follows the same steps and order as in ExportBackup, but with its own message and
        // statement strings.
        if (!isAutomated)
        {
            if (session.CanConnect(targetConnection, settings.ProviderName))
            {
                target.Options = settings;
                target.Connect();
                session.Loader = target;
                if (!session.EnsureDatabase(settings.DatabaseName))
                {
                    MessageDisplay.qef(StringTable.GetString(738996), StringTable.GetString(738956), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
                    return false;
                }
                settings.RegisterLoader(StringTable.GetString(738950), ref target);
                sql = StringJoiner.ConcatThree(StringTable.GetString(738943), settings.SourceName, StringTable.GetString(738885));
                target.OpenConnection(sql);
                sql = StringJoiner.ConcatThree(StringTable.GetString(738813), settings.DatabaseName, StringTable.GetString(738885));
                target.OpenConnection(sql);
            }
            else
            {
                MessageDisplay.qef(StringTable.GetString(738996), StringTable.GetString(738956), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
                return false;
            }
        }
        else
        {
            target = settings.Loader;
        }
        // Opening string for the matching provider; its closing partner is sent after all lines
        // are processed.
        sql = StringTable.GetString(738736);
        if (StringEquality.pmg(settings.ProviderName, StringTable.GetString(738718)))
        {
            target.OpenConnection(sql);
        }
        // Starts empty, so the first data line is checked against an empty previous key.
        string previousKey = "";
        // Numbering continues after pageCount: the first group gets pageCount + 1, for example 5
        // when pageCount is 4.
        recordNumber = pageCount;
        lines = SelfInstanceHolder252.rgd(backupText);
        ProgressHelper.qdv(progressBar, lines.Length);
        // Starts at index 1, so the first line of the backup text is skipped.
        for (int lineIndex = 1; lineIndex < lines.Length; lineIndex = checked(lineIndex + 1))
        {
            string line = StringTrimmer.pmy(lines[lineIndex]);
            // Fields are split on a single separator character taken from
            // ConstantProvider.ohc(115).
            char[] separators = new char[] { (char)ConstantProvider.ohc(115) };
            fields = StringSplitter.qgj(line, separators);
            ProgressReset.qdz(progressBar);
            UiPump.qeb();
            // Lines with 7 fields or fewer, including blank lines, are ignored.
            if (fields.Length > 7)
            {
                // The group key is the first field with one fixed string removed; unlike the other
                // fields, it is not trimmed.
                string groupKey = StringReplacer.plo(fields[0], StringTable.GetString(738885), "");
                // A new group block runs when pho returns true; lines for which it returns false
                // reuse the recordNumber of the last block.
                if (StringComparer2.pho(groupKey, previousKey))
                {
                    recordNumber = checked(recordNumber + 1);
                    // writtenKeys is passed to GroupHelper.qgh at the start of every group.
                    GroupHelper.qgh(writtenKeys);
                    // Lines with more than 13 fields also carry fields 12 and 13; shorter lines
                    // use a form with only field 1 and the group key.
                    if (fields.Length > 13)
                    {
                        sql = StringJoiner2.pke(new string[]
                        {
                            StringTable.GetString(738651),
                            IntToString.pvz(ref recordNumber),
                            StringTable.GetString(738588),
                            StringTrimmer.pmy(StringReplacer.plo(fields[1], StringTable.GetString(738885), "")),
                            StringTable.GetString(738585),
                            groupKey,
                            StringTable.GetString(738585),
                            StringTrimmer.pmy(StringReplacer.plo(fields[12], StringTable.GetString(738885), "")),
                            StringTable.GetString(738585),
                            StringTrimmer.pmy(StringReplacer.plo(fields[13], StringTable.GetString(738885), "")),
                            StringTable.GetString(738569)
                        });
                    }
                    else
                    {
                        sql = StringJoiner2.pke(new string[]
                        {
                            StringTable.GetString(738566),
                            IntToString.pvz(ref recordNumber),
                            StringTable.GetString(738588),
                            StringTrimmer.pmy(StringReplacer.plo(fields[1], StringTable.GetString(738885), "")),
                            StringTable.GetString(738585),
                            groupKey,
                            StringTable.GetString(738569)
                        });
                    }
                    // Each failure appends a message and clears succeeded, and the loop then goes
                    // on with the next string.
                    if (!target.OpenConnection(sql))
                    {
                        errors = StringAppender.ovq(errors, StringTable.GetString(738509));
                        succeeded = false;
                    }
                    // With more than 11 fields, field 10 is parsed as a float and formatted with a
                    // fixed format string, and field 11 is added; otherwise a form carrying only
                    // recordNumber is sent.
                    if (fields.Length > 11)
                    {
                        string[] values = new string[7];
                        values[0] = StringTable.GetString(738476);
                        values[1] = IntToString.pvz(ref recordNumber);
                        values[2] = StringTable.GetString(738588);
                        float amount = NumberParser2.ParseFloat(StringTrimmer.pmy(StringReplacer.plo(fields[10], StringTable.GetString(738885), "")));
                        values[3] = FloatFormatter.qen(ref amount, StringTable.GetString(738423));
                        values[4] = StringTable.GetString(738585);
                        values[5] = StringTrimmer.pmy(StringReplacer.plo(fields[11], StringTable.GetString(738885), ""));
                        values[6] = StringTable.GetString(738569);
                        sql = StringJoiner2.pke(values);
                    }
                    else
                    {
                        sql = StringJoiner.ConcatThree(StringTable.GetString(738420), IntToString.pvz(ref recordNumber), StringTable.GetString(738377));
                    }
                    if (!target.OpenConnection(sql))
                    {
                        errors = StringAppender.ovq(errors, StringTable.GetString(738375));
                        succeeded = false;
                    }
                    // Three more strings for each group, all keyed only by recordNumber; a failure
                    // in any of them adds the same message.
                    sql = StringJoiner.ConcatThree(StringTable.GetString(738344), IntToString.pvz(ref recordNumber), StringTable.GetString(738377));
                    if (!target.OpenConnection(sql))
                    {
                        errors = StringAppender.ovq(errors, StringTable.GetString(744446));
                        succeeded = false;
                    }
                    sql = StringJoiner.ConcatThree(StringTable.GetString(744414), IntToString.pvz(ref recordNumber), StringTable.GetString(738377));
                    if (!target.OpenConnection(sql))
                    {
                        errors = StringAppender.ovq(errors, StringTable.GetString(744446));
                        succeeded = false;
                    }
                    sql = StringJoiner.ConcatThree(StringTable.GetString(744364), IntToString.pvz(ref recordNumber), StringTable.GetString(738377));
                    if (!target.OpenConnection(sql))
                    {
                        errors = StringAppender.ovq(errors, StringTable.GetString(744446));
                        succeeded = false;
                    }
                    // Stored only when a group block runs, so the next line is checked against the
                    // key of the last group.
                    previousKey = groupKey;
                }
                // A detail row is written only if field 2 has not been seen in this group and
                // parses to a positive integer; for example, "0" or a repeated key is skipped.
                if (!ListContains.qdl(writtenKeys, StringReplacer.plo(fields[2], StringTable.GetString(738885), "")) && NumberParser2.ParseInt(StringTrimmer.pmy(StringReplacer.plo(fields[2], StringTable.GetString(738885), ""))) > 0)
                {
                    sql = StringJoiner2.pke(new string[]
                    {
                        StringTable.GetString(744318),
                        IntToString.pvz(ref recordNumber),
                        StringTable.GetString(744233),
                        StringTrimmer.pmy(StringReplacer.plo(fields[2], StringTable.GetString(738885), "")),
                        StringTable.GetString(738588),
                        StringTrimmer.pmy(StringReplacer.plo(fields[3], StringTable.GetString(738885), "")),
                        StringTable.GetString(738585),
                        StringTrimmer.pmy(StringReplacer.plo(fields[4], StringTable.GetString(738885), "")),
                        StringTable.GetString(738585),
                        StringTrimmer.pmy(StringReplacer.plo(fields[5], StringTable.GetString(738885), "")),
                        StringTable.GetString(738585),
                        StringTrimmer.pmy(StringReplacer.plo(fields[6], StringTable.GetString(738885), "")),
                        StringTable.GetString(738585),
                        StringTrimmer.pmy(StringReplacer.plo(fields[7], StringTable.GetString(738885), "")),
                        StringTable.GetString(738569)
                    });
                    if (!target.OpenConnection(sql))
                    {
                        errors = StringAppender.ovq(errors, StringTable.GetString(744229));
                        succeeded = false;
                    }
                    // Recorded in the same untrimmed form used by the contains check above, so the
                    // check matches later lines of the group.
                    ListAdder.qdh(writtenKeys, StringReplacer.plo(fields[2], StringTable.GetString(738885), ""));
                }
            }
        }
        // Closing string for the matching provider, sent whether or not earlier strings failed.
        sql = StringTable.GetString(744196);
        if (StringEquality.pmg(settings.ProviderName, StringTable.GetString(738718)))
        {
            target.OpenConnection(sql);
        }
        if (!isAutomated)
        {
            target.Save("");
            target.Disconnect();
        }
        // The result reflects every failure in the run; strings that succeeded before a failure
        // remain written.
        if (!succeeded)
        {
            return false;
        }
        return true;
    }
}
