/*
 * Builds report rows for every record returned by a first Resolver query. Each record drives three
 * single-entry lookups and one multi-entry lookup keyed by its operation id. Each usable detail
 * entry is enriched with per-category values from ActiveRecords and Options, then expanded by
 * BuildRows into delimited lines. Each line's scaled amount is added into the Weights and
 * WeightsBackup totals and either becomes a new row in entries or is merged into an existing one.
 * These fields persist between calls. Any exception raised along the way is reported in a message
 * box and makes BuildReport return false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

internal sealed partial class ReportBuilder2
{
    /// <summary>
    /// Supplies OrderCodes, UseFixedRates, MeasurementSets, SectionCounts and ExtraCounts to
    /// BuildReport, and is passed as Record to the ReportBuilder3 built by BuildDetailRows.
    /// </summary>
    internal ReportModel Options;
    /// <summary>
    /// Source of every query: FillRecordMaps fills a list of Hashtables by ref and returns whether
    /// it succeeded. It is also handed to ReportBuilder3 as Context in BuildDetailRows.
    /// </summary>
    internal RecordLoader Resolver;
    /// <summary>
    /// Scanned once per detail entry. Only records whose field read with string 20715 equals the
    /// current orderId contribute values. When this is null the scan is skipped, and baseCount,
    /// totalCount, factor and the per-category texts keep their reset values.
    /// </summary>
    internal Dictionary<int, Hashtable> ActiveRecords;
    internal Dictionary<int, Hashtable> PendingRecords;
    /// <summary>
    /// Nested totals: orderId, then item code, then a key to a float. Each item dictionary starts
    /// with three fixed keys (strings 66364, 66439, 66087) and gains one key per category seen.
    /// BuildReport adds to it and does not clear it, so totals from earlier calls remain.
    /// </summary>
    internal Dictionary<string, Dictionary<string, Dictionary<string, float>>> Weights = new Dictionary<string, Dictionary<string, Dictionary<string, float>>>();
    /// <summary>
    /// Nested totals: orderId, then a column name from names, then item code to a float. When an
    /// order first appears, it gets one empty dictionary for every entry in names. BuildReport does
    /// not clear it.
    /// </summary>
    internal Dictionary<string, Dictionary<string, Dictionary<string, float>>> WeightsBackup = new Dictionary<string, Dictionary<string, Dictionary<string, float>>>();
    /// <summary>
    /// Optional. When null, BuildReport skips every progress call and runs the same otherwise.
    /// </summary>
    private ProgressBar progressBar;
    /// <summary>
    /// Report rows built so far, each an ArrayList of cell strings. A row is identified by orderId
    /// in cell 6 plus the category name and item code in two cells chosen by ConstantProvider.
    /// BuildReport appends and updates rows here but does not clear the list.
    /// </summary>
    private ArrayList entries = new ArrayList();
    /// <summary>
    /// Grows by one appended description for each BuildRows line whose item code is shorter than
    /// two characters. BuildReport only ever appends to it.
    /// </summary>
    private string lastHeader = "";
    /// <summary>
    /// Set to true by BuildReport when a record's trimmed drawing code matches one of three
    /// strings. BuildReport does not reset it.
    /// </summary>
    private bool isExtended;

    // ReportBuilder3 is the fuller twin of this class (same method shapes, see the notes): its
    // category column names, classifier and detail-row builder serve here.
    private string[] names = new ReportBuilder3().ColumnNames;
    /// <summary>
    /// Builds a new ReportBuilder3 on every call. BuildReport adds a ConstantProvider offset to the
    /// result to get the row cell that receives a line's amount.
    /// </summary>
    private int Classify(string text) => new ReportBuilder3().Classify(text);
    /// <summary>
    /// Forwards all arguments unchanged to a new ReportBuilder3 whose Record and Context are set
    /// from Options and Resolver first, and returns that list.
    /// </summary>
    private ArrayList BuildDetailRows(string b, string d, string e, string g, string l, string m, string n, string p, double r, int t = -1, float x = 0f) => new ReportBuilder3 { Record = Options, Context = Resolver }.BuildDetailRows(b, d, e, g, l, m, n, p, r, t, x);

    /// <summary>
    /// Returns true when the loop finishes, including when the first query fails and no row is
    /// processed. Returns false after showing a message for any exception. Rows, Weights and
    /// WeightsBackup entries added before a failure stay in place.
    /// </summary>
    private bool BuildReport()
    {
        // All working values live at method scope. Most are reset per record or per entry, but any
        // value read only when its key is present keeps the previous record's or entry's value
        // when that key is missing. This applies to materials, typeText, entryId, entryType,
        // itemCode, itemKey, extraText, drawingName, drawingType and drawingWeight.
        string whereClause = "";
        string operationId = "";
        string orderId = "";
        string entryName = "";
        string entryVersion = "";
        string category = "";
        string entryType = "";
        string itemCode = "";
        string drawingCode = "";
        string className = "";
        string current = "";
        string recordVersion = "";
        string recordType = "";
        string entryId = "";
        string recordGroup = "";
        string recordDelivery = "";
        string defectText = "";
        string documentCode = "";
        string drawingName = "";
        string materials = "";
        string stateText = "";
        string sizeText = "";
        string typeText = "";
        string measuredText = "";
        string scoreText = "";
        string operatorText = "";
        string ewnText = "";
        string eldText = "";
        string stockCodeText = "";
        string stockNameText = "";
        string inspectorText = "";
        string przText = "";
        string sizeA = "";
        string sizeB = "";
        string sizeC = "";
        string extraText = "";
        string factorText = "";
        string messageText = "";
        string appliedText = "";
        string itemKey = "";
        string drawingType = "";
        string recordUnit = "";
        string[] fields = null;
        int column = 0;
        int totalCount = 0;
        // Numeric accumulators start from ConstantProvider values. runningTotal is never reset
        // inside the loops, so it carries across every record of the call.
        double amount = ConstantProvider.GetDouble(0);
        double measuredSum = ConstantProvider.GetDouble(0);
        double factor = ConstantProvider.GetDouble(0);
        double drawingValue = ConstantProvider.GetDouble(0);
        double baseCount = ConstantProvider.GetDouble(0);
        double runningTotal = ConstantProvider.GetDouble(0);
        float drawingWeight = ConstantProvider.GetFloat(0);
        bool found = false;
        ArrayList rows = ListFactory2.Create();
        ArrayList lookup = ListFactory2.Create();
        ArrayList builtRows = ListFactory2.Create();
        ArrayList existingRow = ListFactory2.Create();
        ArrayList newRow = ListFactory2.Create();
        Hashtable entry = HashtableFactory.Create();
        Hashtable record = HashtableFactory.Create();
        // Scratch variables passed by ref to the helper calls below and reused for many unrelated
        // values.
        DateTime now;
        int number;
        double rounded;
        try
        {
            // Builds the default documentCode from three date parts joined with string 48033
            // between them. Each part comes from its own Clock.Now call, and the last part is
            // sliced with StringSlicer before joining.
            string[] dateParts = new string[5];
            now = Clock.Now();
            number = DateMonthPart.Get(ref now);
            dateParts[0] = IntToString.Convert(ref number);
            dateParts[1] = StringTable.GetString(48033);
            now = Clock.Now();
            number = DateSlotReader.Get(ref now);
            dateParts[2] = IntToString.Convert(ref number);
            dateParts[3] = StringTable.GetString(48033);
            now = Clock.Now();
            number = DateDayPart.Get(ref now);
            dateParts[4] = StringSlicer.Slice(IntToString.Convert(ref number), 2, 2);
            // This default applies only until a record overrides it at the steps below. An
            // override then carries into later records that don't override it again.
            documentCode = StringJoiner2.Join(dateParts);
            // First query, with an empty where clause, yields the records to report on. If it
            // fails, the method skips everything and still returns true.
            if (Resolver.FillRecordMaps(ref rows, StringTable.GetString(47994), StringTable.GetString(47938), "", false))
            {
                // Prepares the progress bar with 0, the record count and 1 before the per-record
                // steps.
                if (progressBar != null)
                {
                    ActionRunnerC.Apply(progressBar, 0);
                    ProgressHelper.Apply(progressBar, ListCounter.Count(rows));
                    ActionRunnerD.Apply(progressBar, 1);
                }

                // One pass per record; the checked increment throws on overflow, which the catch
                // turns into a false result.
                for (int i = 0; i < ListCounter.Count(rows); i = checked(i + 1))
                {
                    if (progressBar != null)
                    {
                        ProgressReset.Apply(progressBar);
                        SelfInstanceHolder175.Apply(progressBar);
                    }

                    UiPump.Pump();
                    // Pulls the record's identifying fields. orderId groups Weights and the report
                    // rows, recordGroup selects measurement values and counts, recordDelivery
                    // gates every entry, and operationId keys the lookups below.
                    record = (Hashtable)ListAccess.Get(rows, i);
                    orderId = ObjectToString.Convert(HashtableReader.Read(record, StringTable.GetString(47938)));
                    recordType = ObjectToString.Convert(HashtableReader.Read(record, StringTable.GetString(47933)));
                    recordVersion = ObjectToString.Convert(HashtableReader.Read(record, StringTable.GetString(52985)));
                    recordGroup = ObjectToString.Convert(HashtableReader.Read(record, StringTable.GetString(52949)));
                    recordDelivery = ObjectToString.Convert(HashtableReader.Read(record, StringTable.GetString(52944)));
                    recordUnit = ObjectToString.Convert(HashtableReader.Read(record, StringTable.GetString(57108)));
                    operationId = ObjectToString.Convert(HashtableReader.Read(record, StringTable.GetString(57100)));
                    // Cleared per record so the second lookup supplies this record's drawing code.
                    drawingCode = "";
                    // The same where clause, made from a fixed prefix and operationId, is rebuilt
                    // before the first, third and fourth lookups.
                    whereClause = StringAppender.Concat(StringTable.GetString(57084), operationId);
                    // Only the first returned Hashtable is used. A failed query throws, which ends
                    // the whole report through the catch.
                    if (Resolver.FillRecordMaps(ref lookup, StringTable.GetString(57049), StringTable.GetString(57041), whereClause, false))
                    {
                        entry = (Hashtable)ListAccess.Get(lookup, 0);
                        current = "";
                        if (KeyChecker.Contains(entry, StringTable.GetString(57027)))
                        {
                            current = ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(57027)));
                        }

                        // documentCode priority: Options.OrderCodes for this orderId wins, then a
                        // non-empty value from the lookup entry, then the value left from earlier.
                        if (StringComparer2.Differs(current, ""))
                        {
                            documentCode = current;
                        }

                        if (SelfInstanceHolder176.ContainsKey(Options.OrderCodes, orderId))
                        {
                            documentCode = ConfigReader.Read(Options.OrderCodes, orderId);
                        }

                        // Materials text has every occurrence of string 57004 removed; the same
                        // string is later replaced rather than removed in the state and materials
                        // cells.
                        if (KeyChecker.Contains(entry, StringTable.GetString(57017)))
                        {
                            materials = ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(57017)));
                            materials = StringReplacer.Replace(materials, StringTable.GetString(57004), "");
                        }

                        // typeText is assigned from the first key and then extended by the other
                        // two when present. If the first key is missing, the second and third are
                        // appended to the previous record's text.
                        if (KeyChecker.Contains(entry, StringTable.GetString(57002)))
                        {
                            typeText = ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(57002)));
                        }

                        if (KeyChecker.Contains(entry, StringTable.GetString(56992)))
                        {
                            typeText = StringAppender.Concat(typeText, ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(56992))));
                        }

                        if (KeyChecker.Contains(entry, StringTable.GetString(56451)))
                        {
                            typeText = StringAppender.Concat(typeText, ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(56451))));
                        }
                    }
                    else
                    {
                        throw ExceptionFactory.Create(StringTable.GetString(56438));
                    }

                    // Second lookup runs without a where clause and only its first entry is read.
                    // drawingCode is still empty at this point because it was cleared above, so it
                    // is taken from this entry whenever the key is present.
                    if (Resolver.FillRecordMaps(ref lookup, StringTable.GetString(56400), StringTable.GetString(57041), "", false))
                    {
                        entry = (Hashtable)ListAccess.Get(lookup, 0);
                        if (StringEquality.AreEqual(drawingCode, ""))
                        {
                            if (KeyChecker.Contains(entry, StringTable.GetString(56363)))
                            {
                                drawingCode = ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(56363)));
                            }
                        }

                        // Size and state are read only for the first record and reused in the rows
                        // of every later record.
                        if (i == 0)
                        {
                            if (KeyChecker.Contains(entry, StringTable.GetString(64222)))
                            {
                                sizeText = ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(64222)));
                            }

                            if (KeyChecker.Contains(entry, StringTable.GetString(61441)))
                            {
                                stateText = ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(61441)));
                            }
                        }
                    }
                    else
                    {
                        throw ExceptionFactory.Create(StringTable.GetString(5830));
                    }

                    // Three trimmed drawing codes switch the isExtended field on; BuildReport does
                    // not switch it back off.
                    if (StringEquality.AreEqual(StringTrimmer2.Trim(drawingCode), StringTable.GetString(5784)) || StringEquality.AreEqual(StringTrimmer2.Trim(drawingCode), StringTable.GetString(5754)) || StringEquality.AreEqual(StringTrimmer2.Trim(drawingCode), StringTable.GetString(5745)))
                    {
                        isExtended = true;
                    }

                    whereClause = StringAppender.Concat(StringTable.GetString(57084), operationId);
                    // Third lookup gives the drawing name, parsed to drawingValue even when the
                    // key was missing, the trimmed drawing type used to clear a cell later, and an
                    // optional weight.
                    if (Resolver.FillRecordMaps(ref lookup, StringTable.GetString(5643), StringTable.GetString(57041), whereClause, false))
                    {
                        entry = (Hashtable)ListAccess.Get(lookup, 0);
                        if (KeyChecker.Contains(entry, StringTable.GetString(19024)))
                        {
                            drawingName = ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(19024)));
                        }

                        drawingValue = NumberParser2.ParseDouble(drawingName);
                        if (KeyChecker.Contains(entry, StringTable.GetString(47933)))
                        {
                            drawingType = StringTrimmer.Trim(ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(47933))));
                        }

                        // drawingWeight is set only when the key exists and Options.UseFixedRates
                        // is on, scaled by a ConstantProvider float. Otherwise it keeps its
                        // initial or previous value.
                        if (KeyChecker.Contains(entry, StringTable.GetString(19014)) && Options.UseFixedRates)
                        {
                            drawingWeight = NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(19014)))) * ConstantProvider.GetFloat(108);
                        }
                    }
                    else
                    {
                        throw ExceptionFactory.Create(StringTable.GetString(19007));
                    }

                    whereClause = StringAppender.Concat(StringTable.GetString(57084), operationId);
                    // Fourth lookup returns the detail entries of this operation; each surviving
                    // entry is expanded into report lines.
                    if (Resolver.FillRecordMaps(ref lookup, StringTable.GetString(18966), StringTable.GetString(18918), whereClause, false))
                    {
                        for (int j = 0; j < ListCounter.Count(lookup); j = checked(j + 1))
                        {
                            entry = (Hashtable)ListAccess.Get(lookup, j);
                            // Skips entries whose trimmed field (string 18906) contains a
                            // ConstantProvider character.
                            if (SelfInstanceHolder115.IndexOf(StringTrimmer2.Trim(ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(18906)))), (char)ConstantProvider.GetInt(23)) > -1)
                            {
                                continue;
                            }

                            // Only name, category and version are reset per entry; the other entry
                            // fields are overwritten only when their keys exist.
                            entryName = "";
                            category = "";
                            entryVersion = "";
                            if (KeyChecker.Contains(entry, StringTable.GetString(18918)))
                            {
                                entryId = ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(18918)));
                            }

                            if (KeyChecker.Contains(entry, StringTable.GetString(19024)))
                            {
                                entryName = ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(19024)));
                            }

                            if (KeyChecker.Contains(entry, StringTable.GetString(47938)))
                            {
                                category = ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(47938)));
                            }

                            if (KeyChecker.Contains(entry, StringTable.GetString(52985)))
                            {
                                entryVersion = ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(52985)));
                            }

                            if (KeyChecker.Contains(entry, StringTable.GetString(47933)))
                            {
                                entryType = ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(47933)));
                            }

                            if (KeyChecker.Contains(entry, StringTable.GetString(19720)))
                            {
                                itemCode = ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(19720)));
                            }

                            if (KeyChecker.Contains(entry, StringTable.GetString(19657)))
                            {
                                itemKey = ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(19657)));
                            }

                            // Skips entries missing any of version, name or category, since these
                            // are passed to BuildRows and category keys every bucket below.
                            if (!StringComparer2.Differs(entryVersion, "") || !StringComparer2.Differs(entryName, "") || !StringComparer2.Differs(category, ""))
                            {
                                continue;
                            }

                            // This test depends only on the record, so either every entry of a
                            // record passes it or none does.
                            if (!StringEquality.AreEqual(recordDelivery, StringTable.GetString(19641)) && !StringEquality.AreEqual(recordDelivery, StringTable.GetString(20721)))
                            {
                                continue;
                            }

                            // Skips the entry when its type equals either of two strings, since
                            // Differs returning false means the values match.
                            if (!StringComparer2.Differs(entryType, StringTable.GetString(20719)) || !StringComparer2.Differs(entryType, StringTable.GetString(20717)))
                            {
                                continue;
                            }

                            // Resets per-entry values so a missing ActiveRecords match leaves them
                            // empty rather than carrying the previous entry's data.
                            baseCount = ConstantProvider.GetDouble(0);
                            totalCount = 0;
                            measuredSum = ConstantProvider.GetDouble(0);
                            factor = ConstantProvider.GetDouble(0);
                            measuredText = "";
                            messageText = "";
                            scoreText = "";
                            defectText = "";
                            operatorText = "";
                            ewnText = "";
                            eldText = "";
                            stockCodeText = "";
                            stockNameText = "";
                            inspectorText = "";
                            przText = "";
                            appliedText = "";
                            sizeA = "";
                            sizeB = "";
                            sizeC = "";
                            factorText = "";
                            // Every ActiveRecords entry matching orderId overwrites the values
                            // below, so the last matching key in enumeration order decides them.
                            if (ActiveRecords != null)
                            {
                                Dictionary<int, Hashtable>.KeyCollection.Enumerator recordKeys = SelfInstanceHolder117.GetEnumerator(SelfInstanceHolder116.Keys(ActiveRecords));
                                try
                                {
                                    while (SelfInstanceHolder119.MoveNext(ref recordKeys))
                                    {
                                        int recordKey = SelfInstanceHolder118.Current(ref recordKeys);
                                        Hashtable activeRecord = SelfInstanceHolder111.Get(ActiveRecords, recordKey);
                                        if (StringComparer2.Differs(ObjectToString.Convert(HashtableReader.Read(activeRecord, StringTable.GetString(20715))), orderId))
                                        {
                                            continue;
                                        }

                                        // measuredSum restarts for each matching active record, so
                                        // only the last match's sum survives.
                                        measuredSum = ConstantProvider.GetDouble(0);
                                        // Adds, over every set for this order, each value stored
                                        // under recordGroup. For example, two sets holding 2.5 and
                                        // 1.5 for the group add 4.0 to the reset value.
                                        if (KeyChecker.Contains(Options.MeasurementSets, orderId))
                                        {
                                            SortedDictionary<string, Hashtable> measurementSet = (SortedDictionary<string, Hashtable>)HashtableReader.Read(Options.MeasurementSets, orderId);
                                            SortedDictionary<string, Hashtable>.KeyCollection.Enumerator setKeys = SelfInstanceHolder029.GetEnumerator(SelfInstanceHolder028.Keys(measurementSet));
                                            try
                                            {
                                                while (SelfInstanceHolder031.MoveNext(ref setKeys))
                                                {
                                                    string setKey = SelfInstanceHolder030.Current(ref setKeys);
                                                    Hashtable setValues = DictionaryGetter2.Get(measurementSet, setKey);
                                                    IEnumerator valueKeys = EnumeratorFactory.GetEnumerator(EnumerableSource.Keys(setValues));
                                                    try
                                                    {
                                                        while (EnumeratorMover.MoveNext(valueKeys))
                                                        {
                                                            string valueKey = (string)EnumeratorCurrent2.Current(valueKeys);
                                                            if (StringEquality.AreEqual(valueKey, recordGroup))
                                                            {
                                                                measuredSum += NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Read(setValues, valueKey)));
                                                            }
                                                        }
                                                    }
                                                    finally
                                                    {
                                                        // The non-generic enumerator is disposed only if it
                                                        // implements IDisposable; the generic ones below are
                                                        // disposed directly.
                                                        IDisposable disposable = valueKeys as IDisposable;
                                                        if (disposable != null)
                                                        {
                                                            DisposeHelper.Dispose(disposable);
                                                        }
                                                    }
                                                }
                                            }
                                            finally
                                            {
                                                setKeys.Dispose();
                                            }
                                        }

                                        // Values are taken only from records whose field 20706
                                        // contains string 20689. factor is parsed from that field
                                        // after removing string 20667.
                                        if (KeyChecker.Contains(activeRecord, StringTable.GetString(20715)) && StringIndexOf.IndexOf(ObjectToString.Convert(HashtableReader.Read(activeRecord, StringTable.GetString(20706))), StringTable.GetString(20689)) > -1)
                                        {
                                            if (KeyChecker.Contains(activeRecord, StringTable.GetString(20706)))
                                            {
                                                factor = NumberParser2.ParseDouble(StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Read(activeRecord, StringTable.GetString(20706))), StringTable.GetString(20667), ""));
                                            }

                                            if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Read(activeRecord, StringTable.GetString(20715))), orderId))
                                            {
                                                Hashtable values = (Hashtable)HashtableReader.Read(activeRecord, StringTable.GetString(20642));
                                                // Each value table is keyed by the normalized
                                                // category. A missing table or key leaves that text
                                                // at the empty value set when the entry's values
                                                // were reset.
                                                if (values != null && KeyChecker.Contains(values, CultureTags.NormalizeCulture(category)))
                                                {
                                                    measuredText = ObjectToString.Convert(HashtableReader.Read(values, CultureTags.NormalizeCulture(category)));
                                                }

                                                values = (Hashtable)HashtableReader.Read(activeRecord, StringTable.GetString(20625));
                                                if (values != null && KeyChecker.Contains(values, CultureTags.NormalizeCulture(category)))
                                                {
                                                    scoreText = ObjectToString.Convert(HashtableReader.Read(values, CultureTags.NormalizeCulture(category)));
                                                }

                                                values = (Hashtable)HashtableReader.Read(activeRecord, StringTable.GetString(20559));
                                                if (values != null && KeyChecker.Contains(values, CultureTags.NormalizeCulture(category)))
                                                {
                                                    defectText = ObjectToString.Convert(HashtableReader.Read(values, CultureTags.NormalizeCulture(category)));
                                                }

                                                values = (Hashtable)HashtableReader.Read(activeRecord, StringTable.GetString(20534));
                                                if (values != null && KeyChecker.Contains(values, CultureTags.NormalizeCulture(category)))
                                                {
                                                    messageText = ObjectToString.Convert(HashtableReader.Read(values, CultureTags.NormalizeCulture(category)));
                                                }

                                                values = (Hashtable)HashtableReader.Read(activeRecord, StringTable.GetString(126652));
                                                if (values != null && KeyChecker.Contains(values, CultureTags.NormalizeCulture(category)))
                                                {
                                                    operatorText = ObjectToString.Convert(HashtableReader.Read(values, CultureTags.NormalizeCulture(category)));
                                                }

                                                values = (Hashtable)HashtableReader.Read(activeRecord, StringTable.GetString(67769));
                                                if (values != null && KeyChecker.Contains(values, CultureTags.NormalizeCulture(category)))
                                                {
                                                    ewnText = ObjectToString.Convert(HashtableReader.Read(values, CultureTags.NormalizeCulture(category)));
                                                }

                                                values = (Hashtable)HashtableReader.Read(activeRecord, StringTable.GetString(67635));
                                                if (values != null && KeyChecker.Contains(values, CultureTags.NormalizeCulture(category)))
                                                {
                                                    eldText = ObjectToString.Convert(HashtableReader.Read(values, CultureTags.NormalizeCulture(category)));
                                                }

                                                values = (Hashtable)HashtableReader.Read(activeRecord, StringTable.GetString(67604));
                                                if (values != null && KeyChecker.Contains(values, CultureTags.NormalizeCulture(category)))
                                                {
                                                    stockCodeText = ObjectToString.Convert(HashtableReader.Read(values, CultureTags.NormalizeCulture(category)));
                                                }

                                                values = (Hashtable)HashtableReader.Read(activeRecord, StringTable.GetString(69576));
                                                if (values != null && KeyChecker.Contains(values, CultureTags.NormalizeCulture(category)))
                                                {
                                                    stockNameText = ObjectToString.Convert(HashtableReader.Read(values, CultureTags.NormalizeCulture(category)));
                                                }

                                                values = (Hashtable)HashtableReader.Read(activeRecord, StringTable.GetString(69543));
                                                if (values != null && KeyChecker.Contains(values, CultureTags.NormalizeCulture(category)))
                                                {
                                                    inspectorText = ObjectToString.Convert(HashtableReader.Read(values, CultureTags.NormalizeCulture(category)));
                                                }

                                                values = (Hashtable)HashtableReader.Read(activeRecord, StringTable.GetString(69485));
                                                if (values != null && KeyChecker.Contains(values, CultureTags.NormalizeCulture(category)))
                                                {
                                                    przText = ObjectToString.Convert(HashtableReader.Read(values, CultureTags.NormalizeCulture(category)));
                                                }

                                                values = (Hashtable)HashtableReader.Read(activeRecord, StringTable.GetString(68891));
                                                if (values != null && KeyChecker.Contains(values, CultureTags.NormalizeCulture(category)))
                                                {
                                                    appliedText = ObjectToString.Convert(HashtableReader.Read(values, CultureTags.NormalizeCulture(category)));
                                                }

                                                values = (Hashtable)HashtableReader.Read(activeRecord, StringTable.GetString(68731));
                                                if (values != null && KeyChecker.Contains(values, CultureTags.NormalizeCulture(category)))
                                                {
                                                    sizeA = ObjectToString.Convert(HashtableReader.Read(values, CultureTags.NormalizeCulture(category)));
                                                }

                                                values = (Hashtable)HashtableReader.Read(activeRecord, StringTable.GetString(66533));
                                                if (values != null && KeyChecker.Contains(values, CultureTags.NormalizeCulture(category)))
                                                {
                                                    sizeB = ObjectToString.Convert(HashtableReader.Read(values, CultureTags.NormalizeCulture(category)));
                                                }

                                                // Unlike the other tables, this one is read only for
                                                // one normalized category and through a fixed key.
                                                // extraText is not reset per entry, so other entries
                                                // reuse the last value read.
                                                values = (Hashtable)HashtableReader.Read(activeRecord, StringTable.GetString(66500));
                                                if (values != null && StringEquality.AreEqual(CultureTags.NormalizeCulture(category), StringTable.GetString(66458)))
                                                {
                                                    if (KeyChecker.Contains(values, StringTable.GetString(66439)))
                                                    {
                                                        extraText = ObjectToString.Convert(HashtableReader.Read(values, StringTable.GetString(66439)));
                                                    }
                                                }

                                                values = (Hashtable)HashtableReader.Read(activeRecord, StringTable.GetString(66412));
                                                if (values != null && KeyChecker.Contains(values, CultureTags.NormalizeCulture(category)))
                                                {
                                                    sizeC = ObjectToString.Convert(HashtableReader.Read(values, CultureTags.NormalizeCulture(category)));
                                                }

                                                // factorText reads a fixed key and reformats it with
                                                // the float format string 66322, the same format
                                                // used for the three size cells.
                                                values = (Hashtable)HashtableReader.Read(activeRecord, StringTable.GetString(66388));
                                                if (values != null && KeyChecker.Contains(values, StringTable.GetString(66364)))
                                                {
                                                    factorText = NumberParser2.FormatFloat(NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Read(values, StringTable.GetString(66364)))), StringTable.GetString(66322));
                                                }

                                                // The unboxing casts throw if recordGroup is absent
                                                // or its value is not a boxed int, ending the report
                                                // through the catch.
                                                baseCount = (int)HashtableReader.Read(Options.SectionCounts, recordGroup);
                                                // totalCount is the section count plus the extra
                                                // count for the group. The checked addition throws
                                                // on int overflow.
                                                totalCount = checked((int)baseCount + (int)HashtableReader.Read(Options.ExtraCounts, recordGroup));
                                            }
                                        }
                                    }
                                }
                                finally
                                {
                                    recordKeys.Dispose();
                                }
                            }

                            // BuildRows turns the entry and the collected record values into
                            // delimited text lines; the literal 92 and the ConstantProvider zero
                            // are fixed arguments.
                            builtRows = BuildRows(entry, category, drawingCode, SelfInstanceHolder177.ToDouble(entryVersion), SelfInstanceHolder177.ToDouble(entryName), ConstantProvider.GetDouble(0), ConstantProvider.GetDouble(92), orderId, recordType, recordGroup, recordVersion, operationId, recordUnit, drawingValue, drawingWeight);
                            for (int k = 0; k < ListCounter.Count(builtRows); k = checked(k + 1))
                            {
                                // Splits each line on a single ConstantProvider character. Field 1
                                // is the class name, field 2 the item code and field 3 the raw
                                // amount.
                                current = ObjectToString.Convert(ListAccess.Get(builtRows, k));
                                char[] separator = new char[1];
                                separator[0] = (char)ConstantProvider.GetInt(115);
                                fields = StringSplitter.Split(current, separator);
                                // Lines with fewer than four fields are skipped, since
                                // fields[3] is read below.
                                if (fields.Length <= 3)
                                {
                                    continue;
                                }

                                className = fields[1];
                                amount = NumberParser2.ParseDouble(fields[3]);
                                itemCode = fields[2];
                                // The item code is normalized with the entry's item key and type
                                // before it is used as a key in Weights, WeightsBackup and the row
                                // match.
                                itemCode = NormalizeLocale(itemCode, itemKey, entryType);
                                // Item codes shorter than two characters append operationId,
                                // entryId and the line index k to lastHeader, but the line is
                                // still processed.
                                if (StringLength.Length(itemCode) < 2)
                                {
                                    string[] headerParts = new string[8];
                                    headerParts[0] = lastHeader;
                                    headerParts[1] = StringTable.GetString(66313);
                                    headerParts[2] = operationId;
                                    headerParts[3] = StringTable.GetString(66157);
                                    headerParts[4] = entryId;
                                    headerParts[5] = StringTable.GetString(66149);
                                    headerParts[6] = IntToString.Convert(ref k);
                                    headerParts[7] = StringTable.GetString(66127);
                                    lastHeader = StringJoiner2.Join(headerParts);
                                }

                                // The classified column is both the row cell that receives the
                                // amount and, after subtracting another offset, the index into
                                // names.
                                column = checked(Classify(className) + ConstantProvider.GetInt(127));
                                // Scales the line amount by measuredSum per baseCount. For
                                // example, amount 10, baseCount 4 and measuredSum 6 give 15.
                                amount = amount / baseCount * measuredSum;
                                // Alias categories are still booked, but with the ConstantProvider
                                // value in place of the scaled amount.
                                if (CultureTags.IsKnownAlias(category))
                                {
                                    amount = ConstantProvider.GetDouble(0);
                                }

                                // Creates the order dictionary and the item dictionary on first
                                // use, seeding the item with three fixed keys so the additions
                                // below can read them.
                                if (!SelfInstanceHolder178.ContainsKey(Weights, orderId))
                                {
                                    Weights.Add(orderId, SelfInstanceHolder179.Create());
                                }

                                if (!SelfInstanceHolder166.ContainsKey(Weights[orderId], itemCode))
                                {
                                    Weights[orderId].Add(itemCode, DictionaryFactory.Create());
                                    DictionarySetter.Set(Weights[orderId][itemCode], StringTable.GetString(66364), ConstantProvider.GetFloat(0));
                                    DictionarySetter.Set(Weights[orderId][itemCode], StringTable.GetString(66439), ConstantProvider.GetFloat(0));
                                    DictionarySetter.Set(Weights[orderId][itemCode], StringTable.GetString(66087), ConstantProvider.GetFloat(0));
                                }

                                // The category key is added on first use for the same reason,
                                // because DictionaryGetter reads before each addition.
                                if (!ContainsCheck.Contains(Weights[orderId][itemCode], category))
                                {
                                    DictionarySetter.Set(Weights[orderId][itemCode], category, ConstantProvider.GetFloat(0));
                                }

                                // Each line's amount goes to its category key and to the key 66364
                                // total.
                                Dictionary<string, float> bucket = Weights[orderId][itemCode];
                                string bucketKey = category;
                                DictionarySetValue.Set(bucket, bucketKey, DictionaryGetter.Get(bucket, bucketKey) + (float)amount);
                                bucket = Weights[orderId][itemCode];
                                DictionarySetValue.Set(bucket, StringTable.GetString(66364), DictionaryGetter.Get(bucket, StringTable.GetString(66364)) + (float)amount);
                                // Alias categories also add to key 66087, and all others to key
                                // 66439. A non-alias amount of 15 therefore raises the category,
                                // 66364 and 66439 by 15 each.
                                if (CultureTags.IsKnownAlias(category))
                                {
                                    bucket = Weights[orderId][itemCode];
                                    DictionarySetValue.Set(bucket, StringTable.GetString(66087), DictionaryGetter.Get(bucket, StringTable.GetString(66087)) + (float)amount);
                                }
                                else
                                {
                                    bucket = Weights[orderId][itemCode];
                                    DictionarySetValue.Set(bucket, StringTable.GetString(66439), DictionaryGetter.Get(bucket, StringTable.GetString(66439)) + (float)amount);
                                }

                                // First sight of an order creates one dictionary per column name,
                                // so the lookup by names below finds its dictionary.
                                if (!SelfInstanceHolder178.ContainsKey(WeightsBackup, orderId))
                                {
                                    WeightsBackup.Add(orderId, SelfInstanceHolder179.Create());
                                    for (int n = 0; n < names.Length; n = checked(n + 1))
                                    {
                                        WeightsBackup[orderId].Add(names[n], DictionaryFactory.Create());
                                    }
                                }

                                // Seeds the item code in the column's dictionary before adding,
                                // because the addition reads the current value.
                                if (!ContainsCheck.Contains(WeightsBackup[orderId][names[checked(column - ConstantProvider.GetInt(42))]], itemCode))
                                {
                                    DictionarySetter.Set(WeightsBackup[orderId][names[checked(column - ConstantProvider.GetInt(42))]], itemCode, ConstantProvider.GetFloat(0));
                                }

                                bucket = WeightsBackup[orderId][names[checked(column - ConstantProvider.GetInt(42))]];
                                bucketKey = itemCode;
                                DictionarySetValue.Set(bucket, bucketKey, DictionaryGetter.Get(bucket, bucketKey) + (float)amount);
                                // Linear search for a row with the same orderId, resolved category
                                // name and item code. The break leaves existingRow pointing at the
                                // match, which the merge branch relies on.
                                found = false;
                                for (int m = 0; m < ListCounter.Count(entries); m = checked(m + 1))
                                {
                                    existingRow = (ArrayList)ListAccess.Get(entries, m);
                                    if (StringEquality.AreEqual(ObjectToString.Convert(ListAccess.Get(existingRow, 6)), orderId) && StringEquality.AreEqual(ObjectToString.Convert(ListAccess.Get(existingRow, ConstantProvider.GetInt(40))), ResolveCategoryName(category)) && StringEquality.AreEqual(ObjectToString.Convert(ListAccess.Get(existingRow, ConstantProvider.GetInt(126))), itemCode))
                                    {
                                        found = true;
                                        break;
                                    }
                                }

                                // A new row starts as a ConstantProvider-sized list of empty
                                // strings, so every cell index set below must be smaller than that
                                // size.
                                if (!found)
                                {
                                    newRow = ListFactory2.Create();
                                    for (int c = 0; c < ConstantProvider.GetInt(175); c = checked(c + 1))
                                    {
                                        ListAppender.Add(newRow, "");
                                    }

                                    // With at least three parts, documentCode is rewritten as part
                                    // 1, part 0, part 2 joined by string 48033; otherwise it is
                                    // used as is.
                                    char[] dateSeparator = new char[1];
                                    dateSeparator[0] = (char)ConstantProvider.GetInt(129);
                                    string[] dateFields = StringSplitter.Split(documentCode, dateSeparator);
                                    if (dateFields.Length > 2)
                                    {
                                        string[] dateText = new string[5];
                                        dateText[0] = dateFields[1];
                                        dateText[1] = StringTable.GetString(48033);
                                        dateText[2] = dateFields[0];
                                        dateText[3] = StringTable.GetString(48033);
                                        dateText[4] = dateFields[2];
                                        current = StringJoiner2.Join(dateText);
                                    }
                                    else
                                    {
                                        current = documentCode;
                                    }

                                    // The leading cells hold the date, the first record's size and
                                    // state, materials, two record fields and orderId.
                                    ListItemSetter.Set(newRow, 0, current);
                                    ListItemSetter.Set(newRow, 1, sizeText);
                                    ListItemSetter.Set(newRow, 2, StringReplacer.Replace(stateText, StringTable.GetString(57004), StringTable.GetString(65993)));
                                    ListItemSetter.Set(newRow, 3, StringReplacer.Replace(materials, StringTable.GetString(57004), StringTable.GetString(65993)));
                                    ListItemSetter.Set(newRow, 4, ObjectToString.Convert(HashtableReader.Read(record, StringTable.GetString(19014))));
                                    ListItemSetter.Set(newRow, 5, ObjectToString.Convert(HashtableReader.Read(record, StringTable.GetString(19024))));
                                    ListItemSetter.Set(newRow, 6, orderId);
                                    ListItemSetter.Set(newRow, 7, "");
                                    ListItemSetter.Set(newRow, 8, "");
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(16), "");
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(4), typeText);
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(35), factorText);
                                    // Derived counts: totalCount/factor, totalCount−baseCount,
                                    // baseCount, (totalCount−baseCount)/baseCount and totalCount.
                                    // With base 40, total 50 and factor 25, these give 2, 10, 40,
                                    // 0.25 and 50.
                                    rounded = Rounder.Round(totalCount / factor, 2);
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(22), SelfInstanceHolder020.Format(ref rounded));
                                    number = checked(totalCount - (int)baseCount);
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(21), IntToString.Convert(ref number));
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(41), SelfInstanceHolder020.Format(ref baseCount));
                                    // The growth ratio is computed in float arithmetic, then
                                    // rounded to two places.
                                    rounded = Rounder.Round((totalCount - (float)baseCount) / (float)baseCount, 2);
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(52), SelfInstanceHolder020.Format(ref rounded));
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(14), IntToString.Convert(ref totalCount));
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(117), SelfInstanceHolder020.Format(ref factor));
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(40), ResolveCategoryName(category));
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(94), "");
                                    // Measured and score values are rounded to whole numbers, and
                                    // measured is divided by factor before rounding.
                                    rounded = Rounder.Round(NumberParser2.ParseFloat(measuredText), 0);
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(51), SelfInstanceHolder020.Format(ref rounded));
                                    rounded = Rounder.Round(NumberParser2.ParseFloat(scoreText), 0);
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(20), SelfInstanceHolder020.Format(ref rounded));
                                    rounded = Rounder.Round(NumberParser2.ParseFloat(measuredText) / factor, 0);
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(30), SelfInstanceHolder020.Format(ref rounded));
                                    // This quotient is stored unrounded first. It is re-parsed and
                                    // rounded to a whole number below, after the applied-ratio
                                    // cell has been computed.
                                    rounded = NumberParser2.ParseFloat(scoreText) / factor;
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(95), SelfInstanceHolder020.Format(ref rounded));
                                    // Must follow the score cell: appliedText is divided by that
                                    // cell's parsed text and scaled by a ConstantProvider float,
                                    // then rounded to one place.
                                    rounded = Rounder.Round(NumberParser2.ParseFloat(appliedText) / NumberParser2.ParseFloat(ObjectToString.Convert(ListAccess.Get(newRow, ConstantProvider.GetInt(20)))) * ConstantProvider.GetFloat(34), 1);
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(54), SelfInstanceHolder020.Format(ref rounded));
                                    // A result equal to string 65930 is replaced with string
                                    // 65923.
                                    if (StringEquality.AreEqual(ObjectToString.Convert(ListAccess.Get(newRow, ConstantProvider.GetInt(54))), StringTable.GetString(65930)))
                                    {
                                        ListItemSetter.Set(newRow, ConstantProvider.GetInt(54), StringTable.GetString(65923));
                                    }

                                    // Rereads the unrounded score quotient and stores it rounded
                                    // to a whole number.
                                    rounded = Rounder.Round(NumberParser2.ParseFloat(ObjectToString.Convert(ListAccess.Get(newRow, ConstantProvider.GetInt(95)))), 0);
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(95), SelfInstanceHolder020.Format(ref rounded));
                                    // runningTotal is written as it currently stands; it changes
                                    // only when a row is merged below.
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(97), SelfInstanceHolder020.Format(ref runningTotal));
                                    // Message and defect values are rounded to two places and
                                    // formatted with string 65896.
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(31), NumberParser2.FormatDouble(Rounder.Round(NumberParser2.ParseFloat(messageText), 2), StringTable.GetString(65896)));
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(96), NumberParser2.FormatDouble(Rounder.Round(NumberParser2.ParseFloat(defectText), 2), StringTable.GetString(65896)));
                                    rounded = Rounder.Round(NumberParser2.ParseFloat(operatorText), 0);
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(53), SelfInstanceHolder020.Format(ref rounded));
                                    rounded = Rounder.Round(NumberParser2.ParseFloat(ewnText), 1);
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(34), SelfInstanceHolder020.Format(ref rounded));
                                    rounded = Rounder.Round(NumberParser2.ParseFloat(eldText), 1);
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(111), SelfInstanceHolder020.Format(ref rounded));
                                    rounded = Rounder.Round(NumberParser2.ParseFloat(stockCodeText), 1);
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(121), SelfInstanceHolder020.Format(ref rounded));
                                    rounded = Rounder.Round(NumberParser2.ParseFloat(stockNameText), 1);
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(32), SelfInstanceHolder020.Format(ref rounded));
                                    rounded = Rounder.Round(NumberParser2.ParseFloat(inspectorText), 1);
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(122), SelfInstanceHolder020.Format(ref rounded));
                                    rounded = Rounder.Round(NumberParser2.ParseFloat(przText), 1);
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(123), SelfInstanceHolder020.Format(ref rounded));
                                    // The integer sum of the three sizes is checked for overflow.
                                    // Each size is also stored as a float formatted with string
                                    // 66322.
                                    number = checked(NumberParser2.ParseInt(sizeA) + NumberParser2.ParseInt(sizeB) + NumberParser2.ParseInt(sizeC));
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(112), IntToString.Convert(ref number));
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(55), NumberParser2.FormatFloat(NumberParser2.ParseFloat(sizeA), StringTable.GetString(66322)));
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(124), NumberParser2.FormatFloat(NumberParser2.ParseFloat(sizeB), StringTable.GetString(66322)));
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(113), NumberParser2.FormatFloat(NumberParser2.ParseFloat(sizeC), StringTable.GetString(66322)));
                                    // extraText may still hold a value from an earlier entry
                                    // because it is not reset per entry.
                                    rounded = Rounder.Round(NumberParser2.ParseFloat(extraText), 1);
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(125), SelfInstanceHolder020.Format(ref rounded));
                                    ListItemSetter.Set(newRow, ConstantProvider.GetInt(126), itemCode);
                                    ListItemSetter.Set(newRow, column, SelfInstanceHolder020.Format(ref amount));
                                    // Two drawing types blank one cell. The merge branch below
                                    // does the same for an existing row.
                                    if (StringEquality.AreEqual(drawingType, StringTable.GetString(65905)) || StringEquality.AreEqual(drawingType, StringTable.GetString(65863)))
                                    {
                                        ListItemSetter.Set(newRow, ConstantProvider.GetInt(37), "");
                                    }

                                    // The list built by SelfInstanceHolder043.Copy is appended,
                                    // and newRow is replaced by a fresh list before the next new
                                    // row is filled.
                                    ListAppender.Add(entries, SelfInstanceHolder043.Copy(newRow));
                                }
                                else
                                {
                                    // Merging touches only the blanked cell, the amount column and
                                    // the running total; every other cell keeps the values of the
                                    // row's first line.
                                    if (StringEquality.AreEqual(drawingType, StringTable.GetString(65905)) || StringEquality.AreEqual(drawingType, StringTable.GetString(65863)))
                                    {
                                        ListItemSetter.Set(existingRow, ConstantProvider.GetInt(37), "");
                                    }

                                    // Adds the line amount to the cell's parsed value. For
                                    // example, a cell holding 12.5 plus an amount of 15 becomes
                                    // 27.5.
                                    amount = NumberParser2.ParseDouble(ObjectToString.Convert(ListAccess.Get(existingRow, column))) + amount;
                                    ListItemSetter.Set(existingRow, column, SelfInstanceHolder020.Format(ref amount));
                                    // runningTotal becomes the row's stored total plus its own
                                    // previous value, and that sum carries into later new rows and
                                    // merges.
                                    runningTotal = NumberParser2.ParseDouble(ObjectToString.Convert(ListAccess.Get(existingRow, ConstantProvider.GetInt(97)))) + runningTotal;
                                    ListItemSetter.Set(existingRow, ConstantProvider.GetInt(97), SelfInstanceHolder020.Format(ref runningTotal));
                                }
                            }
                        }
                    }
                }
            }

            // Reached only when no exception occurred, whether or not any row was added.
            return true;
        }
        catch (Exception ex)
        {
            // Shows the formatted exception after a fixed prefix with an OK button, then reports
            // failure. Totals and rows added before the error stay in the fields.
            MessageDisplay.Show(StringAppender.Concat(StringTable.GetString(70101), ExceptionFormatter.Format(ex)), StringTable.GetString(69753), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.GetInt(14));
            return false;
        }
    }
}
