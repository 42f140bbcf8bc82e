/*
 * Loads one machine's stored inventory, selected by pcName, from a report database into
 * caller-supplied collections. These cover hardware and extended hardware columns, full and short
 * software lists, disk details, two drive-slot lists, a summary table and two bitmaps. Each
 * section builds a query on the name, picks a table family by HasError, and reads it through one
 * of three paths chosen by ProviderName2: an OleDb reader on the shared oleDbCommand, or a
 * DataTable filled by sqliteAdapter or a SqlCe adapter. Parameters and Cache are instance tables
 * keyed by row GUID, so the software section must run before the disk and drive sections that add
 * to its entries. Each section has its own try/catch, so a failing query is reported, ignored or
 * handled, and later sections still run.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

internal sealed partial class RecordLoader
{
    /// <summary>
    /// Returns false only when SelfInstanceHolder074.qsj(pcName, 0) rejects the name, and by then
    /// the outputs have already been passed to the clearers and ratio has been set. Otherwise every
    /// section runs and the method normally reaches the final return true. A section that throws
    /// leaves its outputs partly filled, and the method moves on to the next section.
    /// auxiliaryList1 and auxiliaryList2 are only cleared. smallIcon and largeIcon keep the
    /// caller's values unless an image value is found and decoded.
    /// </summary>
    internal bool LoadCatalog(ref Hashtable summary, ref Hashtable hardware, ref Hashtable extendedHardware, ref ArrayList software, ref ArrayList disks, ref ArrayList auxiliaryList1, ref ArrayList auxiliaryList2, ref ArrayList driveSlots, ref ArrayList secondarySlots, string pcName, ref Bitmap smallIcon, ref Bitmap largeIcon, ref string imageLocation, ref float ratio, bool collectSummary, ref ArrayList shortSoftware)
    {
        // Working variables shared by all sections. line accumulates one output record, column
        // holds a column name or a value just read, and guid and description carry values between
        // the steps of a row. On some reader paths, guid and description are assigned only when
        // their column is non-null. In that case they still hold the previous row's value when the
        // current cell is null.
        string line = "";
        string column = "";
        string folder = "";
        string description = "";
        string driveType = "";
        string guid = "";
        string[] columnNames;
        // slot holds the DRIVELETTER value read as an integer and is used as an index into
        // driveSlots or secondarySlots. A value of zero or less skips the list write for that row.
        int slot = 0;
        int rowIndex;
        int columnIndex;
        int ordinal;
        int number;
        string query = "";

        // columnNames lists the columns copied by the summary section. The array length comes from
        // ConstantProvider.ohc(111), and only the indexes assigned below receive a name from the
        // string table. Any other index stays null, and the summary loops still visit it because
        // they run to columnNames.Length.
        columnNames = new string[ConstantProvider.ohc(111)];
        columnNames[0] = StringTable.GetString(96670);
        columnNames[1] = StringTable.GetString(96658);
        columnNames[ConstantProvider.ohc(2)] = StringTable.GetString(96645);
        columnNames[ConstantProvider.ohc(12)] = StringTable.GetString(96630);
        columnNames[ConstantProvider.ohc(13)] = StringTable.GetString(96603);
        columnNames[ConstantProvider.ohc(17)] = StringTable.GetString(96578);
        columnNames[ConstantProvider.ohc(18)] = StringTable.GetString(96569);
        columnNames[ConstantProvider.ohc(19)] = StringTable.GetString(96560);
        columnNames[ConstantProvider.ohc(15)] = StringTable.GetString(96541);
        columnNames[ConstantProvider.ohc(16)] = StringTable.GetString(96533);
        columnNames[ConstantProvider.ohc(4)] = StringTable.GetString(96523);
        columnNames[ConstantProvider.ohc(35)] = StringTable.GetString(96512);
        columnNames[ConstantProvider.ohc(22)] = StringTable.GetString(96502);
        columnNames[ConstantProvider.ohc(21)] = StringTable.GetString(96491);
        columnNames[ConstantProvider.ohc(41)] = StringTable.GetString(96479);
        columnNames[ConstantProvider.ohc(52)] = StringTable.GetString(96463);
        columnNames[ConstantProvider.ohc(14)] = StringTable.GetString(96448);
        columnNames[ConstantProvider.ohc(117)] = StringTable.GetString(96436);
        columnNames[ConstantProvider.ohc(40)] = StringTable.GetString(96424);
        columnNames[ConstantProvider.ohc(94)] = StringTable.GetString(96409);
        columnNames[ConstantProvider.ohc(51)] = StringTable.GetString(96392);
        columnNames[ConstantProvider.ohc(20)] = StringTable.GetString(96377);
        columnNames[ConstantProvider.ohc(30)] = StringTable.GetString(96349);
        columnNames[ConstantProvider.ohc(95)] = StringTable.GetString(96335);
        columnNames[ConstantProvider.ohc(54)] = StringTable.GetString(98125);
        columnNames[ConstantProvider.ohc(97)] = StringTable.GetString(97798);
        columnNames[ConstantProvider.ohc(31)] = StringTable.GetString(97785);
        columnNames[ConstantProvider.ohc(96)] = StringTable.GetString(97761);
        columnNames[ConstantProvider.ohc(53)] = StringTable.GetString(166164);
        columnNames[ConstantProvider.ohc(34)] = StringTable.GetString(170238);

        // Every output collection except shortSoftware, and the shared Parameters and Cache
        // tables, goes through the clearer helpers before any query runs. This happens even when
        // the name check below then returns false.
        HashtableClearer.qev(summary);
        HashtableClearer.qev(hardware);
        HashtableClearer.qev(extendedHardware);
        ListClearer.qet(software);
        ListClearer.qet(disks);
        ListClearer.qet(auxiliaryList1);
        ListClearer.qet(auxiliaryList2);
        ListClearer.qet(secondarySlots);
        ListClearer.qet(driveSlots);
        HashtableClearer.qev(this.Parameters);
        HashtableClearer.qev(this.Cache);
        // ratio is copied from the Ratio property before the name check, so the caller receives it
        // even on a false return. Later it gates the disk sections. Above ConstantProvider.ohe(0),
        // both disk detail and the slot sections run. At exactly that value, only the slot
        // sections run. Below it, neither runs.
        ratio = this.Ratio;
        // This is the only early exit. When SelfInstanceHolder074.qsj(pcName, 0) is false, nothing
        // is queried and the method returns false.
        if (!SelfInstanceHolder074.qsj(pcName, 0))
        {
            return false;
        }

        // Every query places the name inside a double-quoted literal, so each double quote in the
        // name is doubled first. For example, the name ab"c becomes ab""c inside the query. A null
        // pcName stays null and is passed to the concatenation helpers as null.
        string quotedName = pcName == null ? null : pcName.Replace("\"", "\"\"");

        try
        {
            // HasError chooses the system-prefixed table family instead of the plain report
            // tables. The same switch recurs in every section, each time choosing between two
            // query texts.
            if (this.HasError)
            {
                query = StringJoiner.ConcatThree("SELECT * FROM systemhardwarereport WHERE PcName = \"", quotedName, "\"");
            }
            else
            {
                query = StringJoiner.ConcatThree("SELECT * FROM hardwarereport WHERE PcName = \"", quotedName, "\"");
            }
            // This is the three-way provider dispatch used by every section. When ProviderName2
            // equals string-table entry 170083, the OleDb reader path runs. When it equals 170064,
            // the sqliteAdapter path runs. Any other value takes the SqlCe adapter path. All three
            // fill the same outputs, but null handling and stored value types differ slightly
            // between them.
            if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170083)))
            {
                // The shared oleDbCommand receives the new query text, then qrh opens a reader
                // with CommandBehavior.Default. Sections run strictly one after another, and the
                // finally block hands each reader to SelfInstanceHolder063.qrn even when reading
                // throws, before the next section reuses the command.
                CommandRunner.plg(this.oleDbCommand, query);
                OleDbDataReader reader = SelfInstanceHolder060.qrh(this.oleDbCommand, CommandBehavior.Default);
                try
                {
                // Rows are walked with ReaderAdvancer2.pjy only when
                // SelfInstanceHolder061.qrj(reader) is true for the opened reader.
                if (SelfInstanceHolder061.qrj(reader))
                {
                    while (ReaderAdvancer2.pjy(reader))
                    {
                        // Hardware columns are named NAME0, NAME1 and so on, up to but not
                        // including the index ConstantProvider.ohc(4). Every row writes the same
                        // keys, so when several rows match the name, their values meet on those
                        // keys.
                        for (rowIndex = 0; rowIndex < ConstantProvider.ohc(4); rowIndex++)
                        {
                            // For index 2 the text is NAME2. That same text is both the column
                            // looked up in the reader and the key written into hardware.
                            column = StringAppender.ovq("NAME", IntToString.pvz(ref rowIndex));
                            ordinal = SelfInstanceHolder062.qrl(reader, column);
                            // On the reader path a database null is stored as an empty string, so
                            // each expected key receives a string value for every row read.
                            if (!SelfInstanceHolder070.qsb(reader, ordinal))
                            {
                                HashtableWriter.qbp(hardware, column, SelfInstanceHolder072.qsf(reader, ordinal));
                            }
                            else
                            {
                                HashtableWriter.qbp(hardware, column, "");
                            }
                        }
                    }
                }
                }
                finally
                {
                    SelfInstanceHolder063.qrn(reader);
                }
            }
            else
            {
                if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170064)))
                {
                    // On the adapter path, the whole result is filled into a DataTable and walked
                    // by row index. Values go into hardware exactly as ColumnValueGetter.pky
                    // returns them, without the null-to-empty mapping of the reader path.
                    DataTable table = TableFactory.pow();
                    DataRow row = null;
                    // The adapter is kept in the sqliteAdapter field rather than a local variable.
                    // Later release checks, in this section and in others, therefore see whichever
                    // SQLite adapter was last assigned.
                    this.sqliteAdapter = SelfInstanceHolder064.qrp(query, this.sqliteConnection);
                    SelfInstanceHolder065.qrr(this.sqliteAdapter, table);
                    for (rowIndex = 0; rowIndex < IntWrapper.pik(RowCollectionGetter.pks(table)); rowIndex++)
                    {
                        row = RowAccessor.pgq(RowCollectionGetter.pks(table), rowIndex);
                        for (columnIndex = 0; columnIndex < ConstantProvider.ohc(4); columnIndex++)
                        {
                            column = StringAppender.ovq("NAME", IntToString.pvz(ref columnIndex));
                            HashtableWriter.qbp(hardware, column, ColumnValueGetter.pky(row, column));
                        }
                    }
                    TableDisposer.pns(table);
                    // Both adapter fields are checked and passed to SelfInstanceHolder058.qrd,
                    // including sqlCeAdapter, which this branch did not set. Neither field is set
                    // back to null after qrd, so later sections pass the same object to qrd again
                    // unless a newer adapter has replaced it.
                    if (this.sqlCeAdapter != null)
                    {
                        SelfInstanceHolder058.qrd(this.sqlCeAdapter);
                    }
                    if (this.sqliteAdapter != null)
                    {
                        SelfInstanceHolder058.qrd(this.sqliteAdapter);
                    }
                }
                else
                {
                    // In the two hardware sections, the SqlCe path uses a local adapter rather
                    // than the sqlCeAdapter field, so only this local adapter is passed to qrd
                    // afterwards.
                    SqlCeDataAdapter adapter = SelfInstanceHolder066.qrt(query, this.sqlCeConnection);
                    DataTable table = TableFactory.pow();
                    DataRow row = null;
                    SelfInstanceHolder065.qrr(adapter, table);
                    for (rowIndex = 0; rowIndex < IntWrapper.pik(RowCollectionGetter.pks(table)); rowIndex++)
                    {
                        row = RowAccessor.pgq(RowCollectionGetter.pks(table), rowIndex);
                        for (columnIndex = 0; columnIndex < ConstantProvider.ohc(4); columnIndex++)
                        {
                            column = StringAppender.ovq("NAME", IntToString.pvz(ref columnIndex));
                            HashtableWriter.qbp(hardware, column, ColumnValueGetter.pky(row, column));
                        }
                    }
                    TableDisposer.pns(table);
                    SelfInstanceHolder058.qrd(adapter);
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure in the hardware section is shown in a modal error box with the formatted
            // exception text. The method then continues with extended hardware, and hardware keeps
            // whatever was written before the failure.
            MessageDisplay.qef(ExceptionFormatter.qbt(ex), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        // Extended hardware follows the hardware pattern, but its query text comes from the string
        // table with the quoted name appended at the end. Its NAMEn keys go into extendedHardware
        // instead.
        try
        {
            if (this.HasError)
            {
                query = StringAppender.ovq(StringTable.GetString(174927), quotedName);
            }
            else
            {
                query = StringAppender.ovq(StringTable.GetString(174883), quotedName);
            }
            if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170083)))
            {
                CommandRunner.plg(this.oleDbCommand, query);
                OleDbDataReader reader = SelfInstanceHolder060.qrh(this.oleDbCommand, CommandBehavior.Default);
                try
                {
                if (SelfInstanceHolder061.qrj(reader))
                {
                    while (ReaderAdvancer2.pjy(reader))
                    {
                        // Here indexes run from 0 up to, but not including,
                        // ConstantProvider.ohc(19). The two adapter branches below use the same
                        // bound.
                        for (rowIndex = 0; rowIndex < ConstantProvider.ohc(19); rowIndex++)
                        {
                            column = StringAppender.ovq("NAME", IntToString.pvz(ref rowIndex));
                            ordinal = SelfInstanceHolder062.qrl(reader, column);
                            if (!SelfInstanceHolder070.qsb(reader, ordinal))
                            {
                                HashtableWriter.qbp(extendedHardware, column, SelfInstanceHolder072.qsf(reader, ordinal));
                            }
                            else
                            {
                                HashtableWriter.qbp(extendedHardware, column, "");
                            }
                        }
                    }
                }
                }
                finally
                {
                    SelfInstanceHolder063.qrn(reader);
                }
            }
            else
            {
                if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170064)))
                {
                    DataTable table = TableFactory.pow();
                    DataRow row = null;
                    this.sqliteAdapter = SelfInstanceHolder064.qrp(query, this.sqliteConnection);
                    SelfInstanceHolder065.qrr(this.sqliteAdapter, table);
                    for (rowIndex = 0; rowIndex < IntWrapper.pik(RowCollectionGetter.pks(table)); rowIndex++)
                    {
                        row = RowAccessor.pgq(RowCollectionGetter.pks(table), rowIndex);
                        for (columnIndex = 0; columnIndex < ConstantProvider.ohc(19); columnIndex++)
                        {
                            column = StringAppender.ovq("NAME", IntToString.pvz(ref columnIndex));
                            HashtableWriter.qbp(extendedHardware, column, ColumnValueGetter.pky(row, column));
                        }
                    }
                    TableDisposer.pns(table);
                    if (this.sqlCeAdapter != null)
                    {
                        SelfInstanceHolder058.qrd(this.sqlCeAdapter);
                    }
                    if (this.sqliteAdapter != null)
                    {
                        SelfInstanceHolder058.qrd(this.sqliteAdapter);
                    }
                }
                else
                {
                    SqlCeDataAdapter adapter = SelfInstanceHolder066.qrt(query, this.sqlCeConnection);
                    DataTable table = TableFactory.pow();
                    DataRow row = null;
                    SelfInstanceHolder065.qrr(adapter, table);
                    for (rowIndex = 0; rowIndex < IntWrapper.pik(RowCollectionGetter.pks(table)); rowIndex++)
                    {
                        row = RowAccessor.pgq(RowCollectionGetter.pks(table), rowIndex);
                        for (columnIndex = 0; columnIndex < ConstantProvider.ohc(19); columnIndex++)
                        {
                            column = StringAppender.ovq("NAME", IntToString.pvz(ref columnIndex));
                            HashtableWriter.qbp(extendedHardware, column, ColumnValueGetter.pky(row, column));
                        }
                    }
                    TableDisposer.pns(table);
                    SelfInstanceHolder058.qrd(adapter);
                }
            }
        }
        catch (Exception ex2)
        {
            // As in the hardware section, an error here is shown in a box and the software section
            // still runs.
            MessageDisplay.qef(ExceptionFormatter.qbt(ex2), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        // In the software section, each row becomes one delimited record in software and also sets
        // up this.Parameters[guid], a per-GUID table of selected named fields. The TITLE ordering
        // in the query decides the order of the software records.
        try
        {
            if (this.HasError)
            {
                query = StringJoiner.ConcatThree("SELECT * FROM systemsoftwarereport WHERE PcName = \"", quotedName, "\" ORDER BY TITLE ASC");
            }
            else
            {
                query = StringJoiner.ConcatThree("SELECT * FROM softwarereport WHERE PcName = \"", quotedName, "\" ORDER BY TITLE ASC");
            }
            // fieldMap turns a column index, written as decimal text, into a field name. Only
            // columns whose index text is a key here are copied into the per-GUID entry; all other
            // columns go only into the delimited record. Both keys and names come from the string
            // table.
            Hashtable fieldMap = HashtableFactory.qer();
            HashtableWriter.qbp(fieldMap, StringTable.GetString(188230), StringTable.GetString(188227));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(188224), StringTable.GetString(188221));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(186671), StringTable.GetString(188326));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(188299), StringTable.GetString(188242));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(192503), StringTable.GetString(192500));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(192497), StringTable.GetString(192476));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(192436), StringTable.GetString(192433));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(192356), StringTable.GetString(192353));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(174673), StringTable.GetString(174670));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(174667), StringTable.GetString(174664));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(190814), StringTable.GetString(190809));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(190779), StringTable.GetString(190473));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(174702), StringTable.GetString(174699));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(174696), StringTable.GetString(174676));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(174714), StringTable.GetString(174711));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(174708), StringTable.GetString(174705));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(192470), StringTable.GetString(192465));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(192459), StringTable.GetString(192439));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(174649), StringTable.GetString(174644));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(174619), StringTable.GetString(174614));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(174661), StringTable.GetString(174658));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(174655), StringTable.GetString(174652));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(188205), StringTable.GetString(188189));
            HashtableWriter.qbp(fieldMap, StringTable.GetString(188186), StringTable.GetString(190829));
            if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170083)))
            {
                CommandRunner.plg(this.oleDbCommand, query);
                OleDbDataReader reader = SelfInstanceHolder060.qrh(this.oleDbCommand, CommandBehavior.Default);
                try
                {
                if (SelfInstanceHolder061.qrj(reader))
                {
                    while (ReaderAdvancer2.pjy(reader))
                    {
                        // In the record layout, each value is followed by a quote and a comma. A
                        // row with GUID 42 and values A and B yields 42",A",B",. A null column
                        // contributes "", in place of its value.
                        line = "";
                        ordinal = SelfInstanceHolder062.qrl(reader, "GUID");
                        if (!SelfInstanceHolder070.qsb(reader, ordinal))
                        {
                            // The GUID is read as an integer twice through qsd: once for the
                            // record prefix and once for the guid key. GUID 42 therefore gives the
                            // prefix 42", and the key 42, and a new table from
                            // HashtableFactory.qer is written under that key.
                            number = SelfInstanceHolder071.qsd(reader, ordinal);
                            line = StringJoiner.ConcatThree(line, IntToString.pvz(ref number), "\",");
                            number = SelfInstanceHolder071.qsd(reader, ordinal);
                            guid = IntToString.pvz(ref number);
                            HashtableWriter.qbp(this.Parameters, guid, HashtableFactory.qer());
                        }
                        else
                        {
                            // When GUID is null, guid keeps its value from the previous row, or ""
                            // before any row has set it. The entry lookup and write-back below
                            // then use that earlier key.
                            line = StringAppender.ovq(line, "\"\",");
                        }
                        // The entry is obtained from the current Parameters value through
                        // HashtableCopier.qhj. Mapped fields are added to it during the column
                        // loop, and it is written back through HashtableWriter2.pfw after the row.
                        Hashtable entry = HashtableCopier.qhj((Hashtable)HashtableReader.ppc(this.Parameters, guid));
                        // Software columns start at NAME1, because the GUID already forms the
                        // record's first field, and stop before ConstantProvider.ohc(47). The
                        // disk-detail section starts at that same index.
                        for (rowIndex = 1; rowIndex < ConstantProvider.ohc(47); rowIndex++)
                        {
                            column = StringAppender.ovq("NAME", IntToString.pvz(ref rowIndex));
                            ordinal = SelfInstanceHolder062.qrl(reader, column);
                            if (!SelfInstanceHolder070.qsb(reader, ordinal))
                            {
                                line = StringJoiner.ConcatThree(line, SelfInstanceHolder072.qsf(reader, ordinal), "\",");
                                // The fieldMap lookup uses the loop index as text. For index 3 the
                                // key is "3"; when that key is present, its value names the field
                                // that receives this column's string value in the entry.
                                if (KeyChecker.ppa(fieldMap, IntToString.pvz(ref rowIndex)))
                                {
                                    HashtableWriter.qbp(entry, ObjectToString.ovo(HashtableReader.ppc(fieldMap, IntToString.pvz(ref rowIndex))), SelfInstanceHolder072.qsf(reader, ordinal));
                                }
                            }
                            else
                            {
                                line = StringAppender.ovq(line, "\"\",");
                            }
                        }
                        // The record is appended whether or not any column held a value, so
                        // software receives one item per returned row.
                        ListAppender.qex(software, line);
                        // The write-back happens only when guid is a key of Parameters. The insert
                        // above guarantees this for every row with a non-null GUID.
                        if (KeyChecker.ppa(this.Parameters, guid))
                        {
                            HashtableWriter2.pfw(this.Parameters, guid, entry);
                        }
                    }
                }
                }
                finally
                {
                    SelfInstanceHolder063.qrn(reader);
                }
            }
            else
            {
                // On the adapter path, both providers fill one DataTable and a shared loop builds
                // the records. GUID is converted with ObjectToString.ovo instead of being read as
                // an integer. A new Parameters entry is written for every row, with no null check
                // on the GUID.
                DataTable table = TableFactory.pow();
                DataRow row = null;
                if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170064)))
                {
                    this.sqliteAdapter = SelfInstanceHolder064.qrp(query, this.sqliteConnection);
                    SelfInstanceHolder065.qrr(this.sqliteAdapter, table);
                }
                else
                {
                    this.sqlCeAdapter = SelfInstanceHolder066.qrt(query, this.sqlCeConnection);
                    SelfInstanceHolder065.qrr(this.sqlCeAdapter, table);
                }
                for (rowIndex = 0; rowIndex < IntWrapper.pik(RowCollectionGetter.pks(table)); rowIndex++)
                {
                    row = RowAccessor.pgq(RowCollectionGetter.pks(table), rowIndex);
                    line = "";
                    guid = ObjectToString.ovo(ColumnValueGetter.pky(row, "GUID"));
                    line = StringJoiner.ConcatThree(line, guid, "\",");
                    HashtableWriter.qbp(this.Parameters, guid, HashtableFactory.qer());
                    Hashtable entry = HashtableCopier.qhj((Hashtable)HashtableReader.ppc(this.Parameters, guid));
                    for (columnIndex = 1; columnIndex < ConstantProvider.ohc(47); columnIndex++)
                    {
                        column = StringAppender.ovq("NAME", IntToString.pvz(ref columnIndex));
                        object value = ColumnValueGetter.pky(row, column);
                        line = StringJoiner.ConcatThree(line, value == null ? null : ObjectToString.ovo(value), "\",");
                        if (KeyChecker.ppa(fieldMap, IntToString.pvz(ref columnIndex)))
                        {
                            // Unlike the reader path, the raw cell object is stored in the entry
                            // rather than its string form.
                            HashtableWriter.qbp(entry, ObjectToString.ovo(HashtableReader.ppc(fieldMap, IntToString.pvz(ref columnIndex))), ColumnValueGetter.pky(row, column));
                        }
                    }
                    ListAppender.qex(software, line);
                    if (KeyChecker.ppa(this.Parameters, guid))
                    {
                        HashtableWriter2.pfw(this.Parameters, guid, entry);
                    }
                }
                // Either branch above may have set one of the adapter fields, and the other field
                // may still hold an adapter from an earlier section, so both are checked.
                TableDisposer.pns(table);
                if (this.sqlCeAdapter != null)
                {
                    SelfInstanceHolder058.qrd(this.sqlCeAdapter);
                }
                if (this.sqliteAdapter != null)
                {
                    SelfInstanceHolder058.qrd(this.sqliteAdapter);
                }
            }
        }
        catch (Exception ex3)
        {
            MessageDisplay.qef(ExceptionFormatter.qbt(ex3), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        // The short software list is built only for the adapter providers. Each row becomes its
        // GUID plus two columns named by string-table entries 192099 and 192039, in the same
        // quote-comma layout. On the OleDb path nothing is added, and shortSoftware, which is not
        // cleared at the start, keeps whatever the caller passed in. Errors in this section are
        // discarded without a message.
        try
        {
            if (this.HasError)
            {
                query = StringJoiner.ConcatThree("SELECT * FROM systemsoftwarereportshort WHERE PcName = \"", quotedName, "\" ORDER BY TITLE ASC");
            }
            else
            {
                query = StringJoiner.ConcatThree("SELECT * FROM softwarereportshort WHERE PcName = \"", quotedName, "\" ORDER BY TITLE ASC");
            }
            if (!StringEquality.pmg(this.ProviderName2, StringTable.GetString(170083)))
            {
                DataTable table = TableFactory.pow();
                DataRow row = null;
                if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170064)))
                {
                    this.sqliteAdapter = SelfInstanceHolder064.qrp(query, this.sqliteConnection);
                    SelfInstanceHolder065.qrr(this.sqliteAdapter, table);
                }
                else
                {
                    this.sqlCeAdapter = SelfInstanceHolder066.qrt(query, this.sqlCeConnection);
                    SelfInstanceHolder065.qrr(this.sqlCeAdapter, table);
                }
                for (rowIndex = 0; rowIndex < IntWrapper.pik(RowCollectionGetter.pks(table)); rowIndex++)
                {
                    row = RowAccessor.pgq(RowCollectionGetter.pks(table), rowIndex);
                    line = "";
                    guid = ObjectToString.ovo(ColumnValueGetter.pky(row, "GUID"));
                    line = StringJoiner.ConcatThree(line, guid, "\",");
                    // The two extra fields are read by column names held in the string table. Each
                    // cell is checked for null before ObjectToString.ovo is called.
                    column = StringTable.GetString(192099);
                    object firstValue = ColumnValueGetter.pky(row, column);
                    line = StringJoiner.ConcatThree(line, firstValue == null ? null : ObjectToString.ovo(firstValue), "\",");
                    column = StringTable.GetString(192039);
                    object secondValue = ColumnValueGetter.pky(row, column);
                    line = StringJoiner.ConcatThree(line, secondValue == null ? null : ObjectToString.ovo(secondValue), "\",");
                    // Each row appends exactly one record to shortSoftware, and this section
                    // touches neither Parameters nor Cache.
                    ListAppender.qex(shortSoftware, line);
                }
                TableDisposer.pns(table);
                if (this.sqlCeAdapter != null)
                {
                    SelfInstanceHolder058.qrd(this.sqlCeAdapter);
                }
                if (this.sqliteAdapter != null)
                {
                    SelfInstanceHolder058.qrd(this.sqliteAdapter);
                }
            }
        }
        catch (Exception)
        {
        }
        // Disk detail runs only when ratio is above ConstantProvider.ohe(0). The drive-slot
        // sections below test with >= instead, so at exactly that value only the slot lists are
        // loaded.
        if (ratio > ConstantProvider.ohe(0))
        {
            try
            {
                if (this.HasError)
                {
                    query = StringJoiner.ConcatThree("SELECT * FROM systemdisksreport WHERE PcName = \"", quotedName, "\" ORDER BY TITLE ASC");
                }
                else
                {
                    query = StringJoiner.ConcatThree("SELECT * FROM disksreport WHERE PcName = \"", quotedName, "\" ORDER BY TITLE ASC");
                }
                // diskFieldMap has the same role as fieldMap, but its keys are index texts within
                // the disk column range. It decides which disk columns are copied into the shared
                // per-GUID entry.
                Hashtable diskFieldMap = HashtableFactory.qer();
                HashtableWriter.qbp(diskFieldMap, StringTable.GetString(191874), StringTable.GetString(191866));
                HashtableWriter.qbp(diskFieldMap, StringTable.GetString(191857), StringTable.GetString(191852));
                HashtableWriter.qbp(diskFieldMap, StringTable.GetString(191844), StringTable.GetString(191836));
                HashtableWriter.qbp(diskFieldMap, StringTable.GetString(191828), StringTable.GetString(191823));
                HashtableWriter.qbp(diskFieldMap, StringTable.GetString(191804), StringTable.GetString(194760));
                HashtableWriter.qbp(diskFieldMap, StringTable.GetString(194748), StringTable.GetString(194745));
                HashtableWriter.qbp(diskFieldMap, StringTable.GetString(194737), StringTable.GetString(194724));
                HashtableWriter.qbp(diskFieldMap, StringTable.GetString(194705), StringTable.GetString(194700));
                HashtableWriter.qbp(diskFieldMap, StringTable.GetString(194691), StringTable.GetString(194685));
                HashtableWriter.qbp(diskFieldMap, StringTable.GetString(194682), StringTable.GetString(194679));
                HashtableWriter.qbp(diskFieldMap, StringTable.GetString(194676), StringTable.GetString(194673));
                HashtableWriter.qbp(diskFieldMap, StringTable.GetString(194662), StringTable.GetString(194654));
                HashtableWriter.qbp(diskFieldMap, StringTable.GetString(194651), StringTable.GetString(194648));
                if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170083)))
                {
                    CommandRunner.plg(this.oleDbCommand, query);
                    OleDbDataReader reader = SelfInstanceHolder060.qrh(this.oleDbCommand, CommandBehavior.Default);
                    try
                    {
                    if (SelfInstanceHolder061.qrj(reader))
                    {
                        while (ReaderAdvancer2.pjy(reader))
                        {
                            // A disk row reuses an existing Parameters entry for its GUID and
                            // creates one only when none exists. Disk fields therefore merge into
                            // the entry the software section built for the same GUID instead of
                            // replacing it.
                            line = "";
                            ordinal = SelfInstanceHolder062.qrl(reader, "GUID");
                            if (!SelfInstanceHolder070.qsb(reader, ordinal))
                            {
                                number = SelfInstanceHolder071.qsd(reader, ordinal);
                                guid = IntToString.pvz(ref number);
                                if (!KeyChecker.ppa(this.Parameters, guid))
                                {
                                    HashtableWriter.qbp(this.Parameters, guid, HashtableFactory.qer());
                                }
                            }
                            // With a null GUID, the previous row's guid is reused, because guid is
                            // only assigned when the column holds a value.
                            Hashtable entry = HashtableCopier.qhj((Hashtable)HashtableReader.ppc(this.Parameters, guid));
                            // Disk columns run from ConstantProvider.ohc(47) up to, but not
                            // including, ConstantProvider.ohc(145). On this reader path the record
                            // holds only these column values, with no leading GUID field. The
                            // adapter path below starts each record with the GUID.
                            for (rowIndex = ConstantProvider.ohc(47); rowIndex < ConstantProvider.ohc(145); rowIndex++)
                            {
                                column = StringAppender.ovq("NAME", IntToString.pvz(ref rowIndex));
                                ordinal = SelfInstanceHolder062.qrl(reader, column);
                                if (!SelfInstanceHolder070.qsb(reader, ordinal))
                                {
                                    line = StringJoiner.ConcatThree(line, SelfInstanceHolder072.qsf(reader, ordinal), "\",");
                                    // On the reader path, a mapped disk field is written through
                                    // HashtableWriter.qbp without first checking whether the entry
                                    // already has that key.
                                    if (KeyChecker.ppa(diskFieldMap, IntToString.pvz(ref rowIndex)))
                                    {
                                        HashtableWriter.qbp(entry, ObjectToString.ovo(HashtableReader.ppc(diskFieldMap, IntToString.pvz(ref rowIndex))), SelfInstanceHolder072.qsf(reader, ordinal));
                                    }
                                }
                                else
                                {
                                    line = StringAppender.ovq(line, "\"\",");
                                }
                            }
                            // One record per disk row is appended to disks, including rows whose
                            // GUID was null.
                            ListAppender.qex(disks, line);
                            if (KeyChecker.ppa(this.Parameters, guid))
                            {
                                HashtableWriter2.pfw(this.Parameters, guid, entry);
                            }
                        }
                    }
                    }
                    finally
                    {
                        SelfInstanceHolder063.qrn(reader);
                    }
                }
                else
                {
                    DataTable table = TableFactory.pow();
                    DataRow row = null;
                    if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170064)))
                    {
                        this.sqliteAdapter = SelfInstanceHolder064.qrp(query, this.sqliteConnection);
                        SelfInstanceHolder065.qrr(this.sqliteAdapter, table);
                    }
                    else
                    {
                        this.sqlCeAdapter = SelfInstanceHolder066.qrt(query, this.sqlCeConnection);
                        SelfInstanceHolder065.qrr(this.sqlCeAdapter, table);
                    }
                    for (rowIndex = 0; rowIndex < IntWrapper.pik(RowCollectionGetter.pks(table)); rowIndex++)
                    {
                        row = RowAccessor.pgq(RowCollectionGetter.pks(table), rowIndex);
                        line = "";
                        guid = ObjectToString.ovo(ColumnValueGetter.pky(row, "GUID"));
                        line = StringJoiner.ConcatThree(line, guid, "\",");
                        if (!KeyChecker.ppa(this.Parameters, guid))
                        {
                            HashtableWriter.qbp(this.Parameters, guid, HashtableFactory.qer());
                        }
                        Hashtable entry = HashtableCopier.qhj((Hashtable)HashtableReader.ppc(this.Parameters, guid));
                        for (columnIndex = ConstantProvider.ohc(47); columnIndex < ConstantProvider.ohc(145); columnIndex++)
                        {
                            column = StringAppender.ovq("NAME", IntToString.pvz(ref columnIndex));
                            object value = ColumnValueGetter.pky(row, column);
                            line = StringJoiner.ConcatThree(line, value == null ? null : ObjectToString.ovo(value), "\",");
                            if (KeyChecker.ppa(diskFieldMap, IntToString.pvz(ref columnIndex)))
                            {
                                // On the adapter path, existing keys win. A field name already
                                // present in the entry, for example one set by the software
                                // section, keeps its earlier value.
                                if (!KeyChecker.ppa(entry, ObjectToString.ovo(HashtableReader.ppc(diskFieldMap, IntToString.pvz(ref columnIndex)))))
                                {
                                    HashtableWriter.qbp(entry, ObjectToString.ovo(HashtableReader.ppc(diskFieldMap, IntToString.pvz(ref columnIndex))), ColumnValueGetter.pky(row, column));
                                }
                            }
                        }
                        ListAppender.qex(disks, line);
                        if (KeyChecker.ppa(this.Parameters, guid))
                        {
                            HashtableWriter2.pfw(this.Parameters, guid, entry);
                        }
                    }
                    TableDisposer.pns(table);
                    if (this.sqlCeAdapter != null)
                    {
                        SelfInstanceHolder058.qrd(this.sqlCeAdapter);
                    }
                    if (this.sqliteAdapter != null)
                    {
                        SelfInstanceHolder058.qrd(this.sqliteAdapter);
                    }
                }
            }
            catch (Exception ex4)
            {
                MessageDisplay.qef(ExceptionFormatter.qbt(ex4), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        // In the drive-slot sections, each row of the GUID, PCNAME, DRIVELETTER, DRIVETYPE and
        // DESCRIPTION query becomes a record of the form guid",description",drivetype",. That
        // record is merged into driveSlots at the index given by DRIVELETTER, and the same rows
        // may also feed summary, Parameters or Cache.
        if (ratio >= ConstantProvider.ohe(0))
        {
            try
            {
                if (this.HasError)
                {
                    query = StringJoiner.ConcatThree("SELECT GUID,PCNAME,DRIVELETTER,DRIVETYPE,DESCRIPTION FROM systemdisksreport WHERE PcName = \"", quotedName, "\" ORDER BY PcName, BRANCH ASC");
                }
                else
                {
                    query = StringJoiner.ConcatThree("SELECT GUID,PCNAME,DRIVELETTER,DRIVETYPE,DESCRIPTION FROM disksreport WHERE PcName = \"", quotedName, "\" ORDER BY PcName, BRANCH ASC");
                }
                if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170083)))
                {
                    CommandRunner.plg(this.oleDbCommand, query);
                    OleDbDataReader reader = SelfInstanceHolder060.qrh(this.oleDbCommand, CommandBehavior.Default);
                    try
                    {
                    if (SelfInstanceHolder061.qrj(reader))
                    {
                        while (ReaderAdvancer2.pjy(reader))
                        {
                            // line and slot are reset for each row. description is assigned only
                            // when its column is non-null, so a null DESCRIPTION leaves the
                            // previous row's text in description for the tests below.
                            line = "";
                            slot = 0;
                            // DRIVELETTER is read as an integer. A null value gives slot 0, which
                            // skips the list write at the end of the row.
                            ordinal = SelfInstanceHolder062.qrl(reader, "DRIVELETTER");
                            if (!SelfInstanceHolder070.qsb(reader, ordinal))
                            {
                                slot = SelfInstanceHolder071.qsd(reader, ordinal);
                            }
                            else
                            {
                                slot = 0;
                            }
                            ordinal = SelfInstanceHolder062.qrl(reader, "GUID");
                            if (!SelfInstanceHolder070.qsb(reader, ordinal))
                            {
                                number = SelfInstanceHolder071.qsd(reader, ordinal);
                                // The record starts with the GUID text. A null GUID gives just the
                                // quote-comma pair as the first field and leaves guid unchanged
                                // from the previous row.
                                line = StringAppender.ovq(IntToString.pvz(ref number), "\",");
                                number = SelfInstanceHolder071.qsd(reader, ordinal);
                                guid = IntToString.pvz(ref number);
                            }
                            else
                            {
                                line = "\",";
                            }
                            ordinal = SelfInstanceHolder062.qrl(reader, "DESCRIPTION");
                            if (!SelfInstanceHolder070.qsb(reader, ordinal))
                            {
                                line = StringJoiner.ConcatThree(line, SelfInstanceHolder072.qsf(reader, ordinal), "\",");
                                description = SelfInstanceHolder072.qsf(reader, ordinal);
                            }
                            else
                            {
                                line = StringAppender.ovq(line, "\",");
                            }
                            ordinal = SelfInstanceHolder062.qrl(reader, "DRIVETYPE");
                            if (!SelfInstanceHolder070.qsb(reader, ordinal))
                            {
                                // When collectSummary is set, summary receives a key made of the
                                // record so far, that is GUID and description, mapped to the drive
                                // type text. For GUID 7 and description C the key is 7",C",. On
                                // this path the key is written without checking whether it already
                                // exists.
                                if (collectSummary)
                                {
                                    HashtableWriter.qbp(summary, line, SelfInstanceHolder072.qsf(reader, ordinal));
                                }
                                line = StringJoiner.ConcatThree(line, SelfInstanceHolder072.qsf(reader, ordinal), "\",");
                                driveType = SelfInstanceHolder072.qsf(reader, ordinal);
                            }
                            else
                            {
                                line = StringAppender.ovq(line, "\",");
                                driveType = "";
                            }
                            // Per-drive metadata is stored only when the slot number, as text,
                            // equals pcName and the drive type is non-empty. For example, slot 3
                            // qualifies only when pcName is exactly "3".
                            if (StringEquality.pmg(IntToString.pvz(ref slot), pcName) && StringLength.oox(driveType) > 0)
                            {
                                // A description longer than ConstantProvider.ohc(19), whose prefix
                                // from StringSlicer.opn(description, 0, ConstantProvider.ohc(15))
                                // equals string-table entry 134623, goes into this.Cache after
                                // StringReplacer.plo has processed that entry. Every other
                                // qualifying description, short or long, goes into
                                // this.Parameters. Either way, the entry under guid gains a pair
                                // mapping the description to the drive type.
                                if (StringLength.oox(description) > ConstantProvider.ohc(19))
                                {
                                    if (StringEquality.pmg(StringSlicer.opn(description, 0, ConstantProvider.ohc(15)), StringTable.GetString(134623)))
                                    {
                                        if (!KeyChecker.ppa(this.Cache, guid))
                                        {
                                            HashtableWriter.qbp(this.Cache, guid, HashtableFactory.qer());
                                        }
                                        description = StringReplacer.plo(description, StringTable.GetString(134623), "");
                                        // This uses the same pattern as the software section: the
                                        // entry is taken through HashtableCopier.qhj, given one
                                        // description-to-type pair, and stored back with
                                        // HashtableWriter2.pfw under the same guid.
                                        Hashtable entry = HashtableCopier.qhj((Hashtable)HashtableReader.ppc(this.Cache, guid));
                                        HashtableWriter.qbp(entry, description, driveType);
                                        HashtableWriter2.pfw(this.Cache, guid, entry);
                                    }
                                    else
                                    {
                                        if (!KeyChecker.ppa(this.Parameters, guid))
                                        {
                                            HashtableWriter.qbp(this.Parameters, guid, HashtableFactory.qer());
                                        }
                                        Hashtable entry = HashtableCopier.qhj((Hashtable)HashtableReader.ppc(this.Parameters, guid));
                                        HashtableWriter.qbp(entry, description, driveType);
                                        HashtableWriter2.pfw(this.Parameters, guid, entry);
                                    }
                                }
                                else
                                {
                                    if (!KeyChecker.ppa(this.Parameters, guid))
                                    {
                                        HashtableWriter.qbp(this.Parameters, guid, HashtableFactory.qer());
                                    }
                                    Hashtable entry = HashtableCopier.qhj((Hashtable)HashtableReader.ppc(this.Parameters, guid));
                                    HashtableWriter.qbp(entry, description, driveType);
                                    HashtableWriter2.pfw(this.Parameters, guid, entry);
                                }
                            }
                            // driveSlots is padded with empty strings until its count is at least
                            // slot + 1, then the item at slot gets a quote-comma plus this record
                            // appended. Starting from an empty list, slot 3 pads the list to four
                            // items, and for GUID 9, description Disk and type Fixed, item 3
                            // becomes ",9",Disk",Fixed",. A second row with slot 3 appends another
                            // such piece. checked(slot + 1) throws at int.MaxValue, which ends the
                            // section through the catch.
                            if (slot > 0)
                            {
                                while (ListCounter.qdr(driveSlots) < checked(slot + 1))
                                {
                                    ListAppender.qex(driveSlots, "");
                                }
                                object previous = ListAccess.qdb(driveSlots, slot);
                                ListItemSetter.qhx(driveSlots, slot, StringJoiner.ConcatThree(previous == null ? null : ObjectToString.ovo(previous), "\",", line));
                            }
                        }
                    }
                    }
                    finally
                    {
                        SelfInstanceHolder063.qrn(reader);
                    }
                }
                else
                {
                    // On the adapter path, DRIVELETTER is converted with IntParser.poo, and GUID
                    // and DESCRIPTION are reassigned from each row. Nothing carries over from the
                    // previous row here.
                    DataTable table = TableFactory.pow();
                    DataRow row = null;
                    if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170064)))
                    {
                        this.sqliteAdapter = SelfInstanceHolder064.qrp(query, this.sqliteConnection);
                        SelfInstanceHolder065.qrr(this.sqliteAdapter, table);
                    }
                    else
                    {
                        this.sqlCeAdapter = SelfInstanceHolder066.qrt(query, this.sqlCeConnection);
                        SelfInstanceHolder065.qrr(this.sqlCeAdapter, table);
                    }
                    for (rowIndex = 0; rowIndex < IntWrapper.pik(RowCollectionGetter.pks(table)); rowIndex++)
                    {
                        row = RowAccessor.pgq(RowCollectionGetter.pks(table), rowIndex);
                        line = "";
                        slot = IntParser.poo(ColumnValueGetter.pky(row, "DRIVELETTER"));
                        guid = ObjectToString.ovo(ColumnValueGetter.pky(row, "GUID"));
                        line = StringAppender.ovq(guid, "\",");
                        description = ObjectToString.ovo(ColumnValueGetter.pky(row, "DESCRIPTION"));
                        line = StringJoiner.ConcatThree(line, description, "\",");
                        // Here summary is written only when the key is absent, so the first row
                        // for a given GUID and description pair decides the stored value. That
                        // value is the raw DRIVETYPE cell object.
                        if (collectSummary)
                        {
                            if (!KeyChecker.ppa(summary, line))
                            {
                                HashtableWriter.qbp(summary, line, ColumnValueGetter.pky(row, "DRIVETYPE"));
                            }
                        }
                        driveType = ObjectToString.ovo(ColumnValueGetter.pky(row, "DRIVETYPE"));
                        line = StringJoiner.ConcatThree(line, driveType, "\",");
                        if (StringEquality.pmg(IntToString.pvz(ref slot), pcName) && StringLength.oox(driveType) > 0)
                        {
                            if (StringLength.oox(description) > ConstantProvider.ohc(19))
                            {
                                if (StringEquality.pmg(StringSlicer.opn(description, 0, ConstantProvider.ohc(15)), StringTable.GetString(134623)))
                                {
                                    if (!KeyChecker.ppa(this.Cache, guid))
                                    {
                                        HashtableWriter.qbp(this.Cache, guid, HashtableFactory.qer());
                                    }
                                    description = StringReplacer.plo(description, StringTable.GetString(134623), "");
                                    Hashtable entry = HashtableCopier.qhj((Hashtable)HashtableReader.ppc(this.Cache, guid));
                                    HashtableWriter.qbp(entry, description, driveType);
                                    HashtableWriter2.pfw(this.Cache, guid, entry);
                                }
                                else
                                {
                                    if (!KeyChecker.ppa(this.Parameters, guid))
                                    {
                                        HashtableWriter.qbp(this.Parameters, guid, HashtableFactory.qer());
                                    }
                                    Hashtable entry = HashtableCopier.qhj((Hashtable)HashtableReader.ppc(this.Parameters, guid));
                                    HashtableWriter.qbp(entry, description, driveType);
                                    HashtableWriter2.pfw(this.Parameters, guid, entry);
                                }
                            }
                            else
                            {
                                if (!KeyChecker.ppa(this.Parameters, guid))
                                {
                                    HashtableWriter.qbp(this.Parameters, guid, HashtableFactory.qer());
                                }
                                Hashtable entry = HashtableCopier.qhj((Hashtable)HashtableReader.ppc(this.Parameters, guid));
                                HashtableWriter.qbp(entry, description, driveType);
                                HashtableWriter2.pfw(this.Parameters, guid, entry);
                            }
                        }
                        if (slot > 0)
                        {
                            while (ListCounter.qdr(driveSlots) < checked(slot + 1))
                            {
                                ListAppender.qex(driveSlots, "");
                            }
                            object previous = ListAccess.qdb(driveSlots, slot);
                            ListItemSetter.qhx(driveSlots, slot, StringJoiner.ConcatThree(previous == null ? null : ObjectToString.ovo(previous), "\",", line));
                        }
                    }
                    TableDisposer.pns(table);
                    if (this.sqlCeAdapter != null)
                    {
                        SelfInstanceHolder058.qrd(this.sqlCeAdapter);
                    }
                    if (this.sqliteAdapter != null)
                    {
                        SelfInstanceHolder058.qrd(this.sqliteAdapter);
                    }
                }
            }
            catch (Exception ex5)
            {
                // Messages longer than ConstantProvider.ohc(105) are shown only when
                // StringComparer2.pho accepts their first ConstantProvider.ohc(37) characters
                // against the open DataReader text. Otherwise, messages longer than
                // ConstantProvider.ohc(123) are shown only when their first
                // ConstantProvider.ohc(112) characters pass the check against the longer
                // data-reader text. Any message that exceeds neither threshold is shown, and
                // messages that fail a prefix check are dropped without a box.
                string message = ExceptionFormatter.qbt(ex5);
                if (StringLength.oox(message) > ConstantProvider.ohc(105))
                {
                    if (StringComparer2.pho(StringSlicer.opn(message, 0, ConstantProvider.ohc(37)), "There is already an open DataReader"))
                    {
                        MessageDisplay.qef(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else if (StringLength.oox(message) > ConstantProvider.ohc(123))
                {
                    if (StringComparer2.pho(StringSlicer.opn(message, 0, ConstantProvider.ohc(112)), "There is already an open data reader associated with this Command"))
                    {
                        MessageDisplay.qef(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageDisplay.qef(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Secondary slots use the same record layout and slot-growth rule as driveSlots, fed
            // by a query text from the string table and ordered by PcName and BRANCH. This section
            // makes no Parameters or Cache updates, though summary still gains GUID and
            // description keys when collectSummary is set. It has its own try, so it runs even
            // after the driveSlots section failed.
            try
            {
                if (this.HasError)
                {
                    query = StringJoiner.ConcatThree(StringTable.GetString(137294), quotedName, "\" ORDER BY PcName, BRANCH ASC");
                }
                else
                {
                    query = StringJoiner.ConcatThree(StringTable.GetString(137245), quotedName, "\" ORDER BY PcName, BRANCH ASC");
                }
                if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170083)))
                {
                    CommandRunner.plg(this.oleDbCommand, query);
                    OleDbDataReader reader = SelfInstanceHolder060.qrh(this.oleDbCommand, CommandBehavior.Default);
                    try
                    {
                    if (SelfInstanceHolder061.qrj(reader))
                    {
                        while (ReaderAdvancer2.pjy(reader))
                        {
                            // line, column and slot are reset for each row. GUID and DESCRIPTION
                            // only feed the record here, so the guid and description variables
                            // keep their values from the earlier sections.
                            line = "";
                            column = "";
                            slot = 0;
                            ordinal = SelfInstanceHolder062.qrl(reader, "DRIVELETTER");
                            if (!SelfInstanceHolder070.qsb(reader, ordinal))
                            {
                                slot = SelfInstanceHolder071.qsd(reader, ordinal);
                            }
                            else
                            {
                                slot = 0;
                            }
                            ordinal = SelfInstanceHolder062.qrl(reader, "GUID");
                            if (!SelfInstanceHolder070.qsb(reader, ordinal))
                            {
                                number = SelfInstanceHolder071.qsd(reader, ordinal);
                                line = StringAppender.ovq(IntToString.pvz(ref number), "\",");
                            }
                            else
                            {
                                line = "\",";
                            }
                            ordinal = SelfInstanceHolder062.qrl(reader, "DESCRIPTION");
                            if (!SelfInstanceHolder070.qsb(reader, ordinal))
                            {
                                line = StringJoiner.ConcatThree(line, SelfInstanceHolder072.qsf(reader, ordinal), "\",");
                            }
                            else
                            {
                                line = StringAppender.ovq(line, "\",");
                            }
                            ordinal = SelfInstanceHolder062.qrl(reader, "DRIVETYPE");
                            if (!SelfInstanceHolder070.qsb(reader, ordinal))
                            {
                                if (collectSummary)
                                {
                                    HashtableWriter.qbp(summary, line, SelfInstanceHolder072.qsf(reader, ordinal));
                                }
                                line = StringJoiner.ConcatThree(line, SelfInstanceHolder072.qsf(reader, ordinal), "\",");
                            }
                            else
                            {
                                line = StringAppender.ovq(line, "\",");
                            }
                            // secondarySlots grows exactly as driveSlots does above. Rows with
                            // slot 0 or less are read but not stored in the list.
                            if (slot > 0)
                            {
                                while (ListCounter.qdr(secondarySlots) < checked(slot + 1))
                                {
                                    ListAppender.qex(secondarySlots, "");
                                }
                                object previous = ListAccess.qdb(secondarySlots, slot);
                                ListItemSetter.qhx(secondarySlots, slot, StringJoiner.ConcatThree(previous == null ? null : ObjectToString.ovo(previous), "\",", line));
                            }
                        }
                    }
                    }
                    finally
                    {
                        SelfInstanceHolder063.qrn(reader);
                    }
                }
                else
                {
                    DataTable table = TableFactory.pow();
                    DataRow row = null;
                    if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170064)))
                    {
                        this.sqliteAdapter = SelfInstanceHolder064.qrp(query, this.sqliteConnection);
                        SelfInstanceHolder065.qrr(this.sqliteAdapter, table);
                    }
                    else
                    {
                        this.sqlCeAdapter = SelfInstanceHolder066.qrt(query, this.sqlCeConnection);
                        SelfInstanceHolder065.qrr(this.sqlCeAdapter, table);
                    }
                    for (rowIndex = 0; rowIndex < IntWrapper.pik(RowCollectionGetter.pks(table)); rowIndex++)
                    {
                        row = RowAccessor.pgq(RowCollectionGetter.pks(table), rowIndex);
                        line = "";
                        // Each cell is checked for null before ObjectToString.ovo is called. A
                        // null GUID, description or type passes null to the concatenation helpers
                        // in place of its text.
                        slot = IntParser.poo(ColumnValueGetter.pky(row, "DRIVELETTER"));
                        object guidValue = ColumnValueGetter.pky(row, "GUID");
                        line = StringAppender.ovq(guidValue == null ? null : ObjectToString.ovo(guidValue), "\",");
                        object descriptionValue = ColumnValueGetter.pky(row, "DESCRIPTION");
                        line = StringJoiner.ConcatThree(line, descriptionValue == null ? null : ObjectToString.ovo(descriptionValue), "\",");
                        if (collectSummary)
                        {
                            if (!KeyChecker.ppa(summary, line))
                            {
                                HashtableWriter.qbp(summary, line, ColumnValueGetter.pky(row, "DRIVETYPE"));
                            }
                        }
                        object typeValue = ColumnValueGetter.pky(row, "DRIVETYPE");
                        line = StringJoiner.ConcatThree(line, typeValue == null ? null : ObjectToString.ovo(typeValue), "\",");
                        if (slot > 0)
                        {
                            while (ListCounter.qdr(secondarySlots) < checked(slot + 1))
                            {
                                ListAppender.qex(secondarySlots, "");
                            }
                            object previous = ListAccess.qdb(secondarySlots, slot);
                            ListItemSetter.qhx(secondarySlots, slot, StringJoiner.ConcatThree(previous == null ? null : ObjectToString.ovo(previous), "\",", line));
                        }
                    }
                    TableDisposer.pns(table);
                    if (this.sqlCeAdapter != null)
                    {
                        SelfInstanceHolder058.qrd(this.sqlCeAdapter);
                    }
                    if (this.sqliteAdapter != null)
                    {
                        SelfInstanceHolder058.qrd(this.sqliteAdapter);
                    }
                }
            }
            catch (Exception ex6)
            {
                // This handler applies the same length and prefix filtering as the driveSlots
                // section's handler before showing a message.
                string message = ExceptionFormatter.qbt(ex6);
                if (StringLength.oox(message) > ConstantProvider.ohc(105))
                {
                    if (StringComparer2.pho(StringSlicer.opn(message, 0, ConstantProvider.ohc(37)), "There is already an open DataReader"))
                    {
                        MessageDisplay.qef(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else if (StringLength.oox(message) > ConstantProvider.ohc(123))
                {
                    if (StringComparer2.pho(StringSlicer.opn(message, 0, ConstantProvider.ohc(112)), "There is already an open data reader associated with this Command"))
                    {
                        MessageDisplay.qef(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageDisplay.qef(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        // In the summary section, for each returned row, each name in columnNames becomes a
        // summary key holding that column's value. A null value becomes "" on the reader path and
        // is stored as returned on the adapter paths. These keys sit alongside the GUID and
        // description keys the slot sections may have added earlier.
        try
        {
            if (this.HasError)
            {
                query = StringAppender.ovq(StringTable.GetString(139003), quotedName);
            }
            else
            {
                query = StringAppender.ovq(StringTable.GetString(138263), quotedName);
            }
            if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170083)))
            {
                CommandRunner.plg(this.oleDbCommand, query);
                OleDbDataReader reader = SelfInstanceHolder060.qrh(this.oleDbCommand, CommandBehavior.Default);
                try
                {
                if (SelfInstanceHolder061.qrj(reader))
                {
                    while (ReaderAdvancer2.pjy(reader))
                    {
                        // The loop runs over the full array length, including any index left
                        // unassigned when columnNames was built. Each entry is fetched through
                        // SelfInstanceHolder075.qsl and converted with ObjectToString.ovo.
                        for (rowIndex = 0; rowIndex < columnNames.Length; rowIndex++)
                        {
                            column = ObjectToString.ovo(SelfInstanceHolder075.qsl(columnNames, rowIndex));
                            ordinal = SelfInstanceHolder062.qrl(reader, column);
                            if (!SelfInstanceHolder070.qsb(reader, ordinal))
                            {
                                HashtableWriter.qbp(summary, column, SelfInstanceHolder072.qsf(reader, ordinal));
                            }
                            else
                            {
                                HashtableWriter.qbp(summary, column, "");
                            }
                        }
                    }
                }
                }
                finally
                {
                    SelfInstanceHolder063.qrn(reader);
                }
            }
            else
            {
                DataTable table = TableFactory.pow();
                DataRow row = null;
                if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170064)))
                {
                    this.sqliteAdapter = SelfInstanceHolder064.qrp(query, this.sqliteConnection);
                    SelfInstanceHolder065.qrr(this.sqliteAdapter, table);
                }
                else
                {
                    this.sqlCeAdapter = SelfInstanceHolder066.qrt(query, this.sqlCeConnection);
                    SelfInstanceHolder065.qrr(this.sqlCeAdapter, table);
                }
                for (rowIndex = 0; rowIndex < IntWrapper.pik(RowCollectionGetter.pks(table)); rowIndex++)
                {
                    row = RowAccessor.pgq(RowCollectionGetter.pks(table), rowIndex);
                    for (columnIndex = 0; columnIndex < columnNames.Length; columnIndex++)
                    {
                        column = ObjectToString.ovo(SelfInstanceHolder075.qsl(columnNames, columnIndex));
                        HashtableWriter.qbp(summary, column, ColumnValueGetter.pky(row, column));
                    }
                }
                TableDisposer.pns(table);
                if (this.sqlCeAdapter != null)
                {
                    SelfInstanceHolder058.qrd(this.sqlCeAdapter);
                }
                if (this.sqliteAdapter != null)
                {
                    SelfInstanceHolder058.qrd(this.sqliteAdapter);
                }
            }
        }
        catch (Exception ex7)
        {
            MessageDisplay.qef(ExceptionFormatter.qbt(ex7), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        // For the small image, folder is built from SelfInstanceHolder076.qsn() plus string-table
        // entry 136148. LastQuery is cleared first, so it stays empty when no usable value is
        // found.
        try
        {
            folder = StringAppender.ovq(ObjectToString.ovo(SelfInstanceHolder076.qsn()), StringTable.GetString(136148));
            column = "";
            this.LastQuery = "";
            if (this.HasError)
            {
                query = StringAppender.ovq(StringTable.GetString(136111), quotedName);
            }
            else
            {
                query = StringAppender.ovq(StringTable.GetString(135818), quotedName);
            }
            if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170083)))
            {
                CommandRunner.plg(this.oleDbCommand, query);
                OleDbDataReader reader = SelfInstanceHolder060.qrh(this.oleDbCommand, CommandBehavior.Default);
                try
                {
                if (SelfInstanceHolder061.qrj(reader))
                {
                    while (ReaderAdvancer2.pjy(reader))
                    {
                        // Every row is read, and the last non-null value of the column named by
                        // entry 146814 ends up in column, overwriting earlier rows.
                        ordinal = SelfInstanceHolder062.qrl(reader, StringTable.GetString(146814));
                        if (!SelfInstanceHolder070.qsb(reader, ordinal))
                        {
                            column = SelfInstanceHolder072.qsf(reader, ordinal);
                        }
                    }
                }
                }
                finally
                {
                    SelfInstanceHolder063.qrn(reader);
                }
            }
            else
            {
                DataTable table = TableFactory.pow();
                if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170064)))
                {
                    this.sqliteAdapter = SelfInstanceHolder064.qrp(query, this.sqliteConnection);
                    SelfInstanceHolder065.qrr(this.sqliteAdapter, table);
                }
                else
                {
                    this.sqlCeAdapter = SelfInstanceHolder066.qrt(query, this.sqlCeConnection);
                    SelfInstanceHolder065.qrr(this.sqlCeAdapter, table);
                }
                for (rowIndex = 0; rowIndex < IntWrapper.pik(RowCollectionGetter.pks(table)); rowIndex++)
                {
                    // The adapter path also keeps the last row's value, converting each cell with
                    // ObjectToString.ovo without a null check.
                    column = ObjectToString.ovo(ColumnValueGetter.pky(RowAccessor.pgq(RowCollectionGetter.pks(table), rowIndex), StringTable.GetString(146814)));
                }
                TableDisposer.pns(table);
                if (this.sqlCeAdapter != null)
                {
                    SelfInstanceHolder058.qrd(this.sqlCeAdapter);
                }
                if (this.sqliteAdapter != null)
                {
                    SelfInstanceHolder058.qrd(this.sqliteAdapter);
                }
            }
            // Only values longer than ConstantProvider.ohc(4) characters are decoded. The text is
            // stored in LastQuery, passed through NormalizeName and SelfInstanceHolder004.qmz, and
            // the result is given to MemoryStreamFactory.opv. A shorter value leaves smallIcon as
            // the caller passed it.
            if (StringLength.oox(column) > ConstantProvider.ohc(4))
            {
                this.LastQuery = column;
                MemoryStream memoryStream = MemoryStreamFactory.opv(SelfInstanceHolder004.qmz(this.NormalizeName(column)));
                // The cast throws InvalidCastException when qsp returns an object that is neither
                // null nor a Bitmap. The catch below then treats that like any other failure, and
                // smallIcon is left unchanged.
                smallIcon = (Bitmap)SelfInstanceHolder077.qsp(memoryStream);
                // The bitmap is passed with folder to SelfInstanceHolder003.qmt only when IsReady
                // is set.
                if (this.IsReady)
                {
                    SelfInstanceHolder003.qmt(smallIcon, folder);
                }
            }
        }
        catch (Exception ex8)
        {
            // Failure handling here differs from the other sections. Only when the formatted
            // exception text equals string-table entry 149638 is a follow-up query built, chosen
            // by HasError as usual, and passed to OpenConnection. Any other exception is ignored,
            // and an exception thrown by OpenConnection itself is not caught inside this method.
            if (StringEquality.pmg(ExceptionFormatter.qbt(ex8), StringTable.GetString(149638)))
            {
                if (this.HasError)
                {
                    query = StringAppender.ovq(StringTable.GetString(149564), quotedName);
                }
                else
                {
                    query = StringAppender.ovq(StringTable.GetString(151535), quotedName);
                }
                this.OpenConnection(query);
            }
        }
        // For the large image, ErrorMessage and imageLocation are cleared first, so imageLocation
        // ends as "" when no row supplies it. The folder for saving uses string-table entry
        // 151431.
        try
        {
            folder = StringAppender.ovq(ObjectToString.ovo(SelfInstanceHolder076.qsn()), StringTable.GetString(151431));
            column = "";
            this.ErrorMessage = "";
            imageLocation = "";
            if (this.HasError)
            {
                query = StringAppender.ovq(StringTable.GetString(151417), quotedName);
            }
            else
            {
                query = StringAppender.ovq(StringTable.GetString(151368), quotedName);
            }
            if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170083)))
            {
                CommandRunner.plg(this.oleDbCommand, query);
                OleDbDataReader reader = SelfInstanceHolder060.qrh(this.oleDbCommand, CommandBehavior.Default);
                try
                {
                if (SelfInstanceHolder061.qrj(reader))
                {
                    while (ReaderAdvancer2.pjy(reader))
                    {
                        // Two fields are read from each row: entry 150980 feeds column and entry
                        // 150949 feeds imageLocation. On this reader path a null cell leaves the
                        // earlier value in place, so the last non-null value wins.
                        ordinal = SelfInstanceHolder062.qrl(reader, StringTable.GetString(150980));
                        if (!SelfInstanceHolder070.qsb(reader, ordinal))
                        {
                            column = SelfInstanceHolder072.qsf(reader, ordinal);
                        }
                        ordinal = SelfInstanceHolder062.qrl(reader, StringTable.GetString(150949));
                        if (!SelfInstanceHolder070.qsb(reader, ordinal))
                        {
                            imageLocation = SelfInstanceHolder072.qsf(reader, ordinal);
                        }
                    }
                }
                }
                finally
                {
                    SelfInstanceHolder063.qrn(reader);
                }
            }
            else
            {
                DataTable table = TableFactory.pow();
                DataRow row = null;
                if (StringEquality.pmg(this.ProviderName2, StringTable.GetString(170064)))
                {
                    this.sqliteAdapter = SelfInstanceHolder064.qrp(query, this.sqliteConnection);
                    SelfInstanceHolder065.qrr(this.sqliteAdapter, table);
                }
                else
                {
                    this.sqlCeAdapter = SelfInstanceHolder066.qrt(query, this.sqlCeConnection);
                    SelfInstanceHolder065.qrr(this.sqlCeAdapter, table);
                }
                for (rowIndex = 0; rowIndex < IntWrapper.pik(RowCollectionGetter.pks(table)); rowIndex++)
                {
                    row = RowAccessor.pgq(RowCollectionGetter.pks(table), rowIndex);
                    column = ObjectToString.ovo(ColumnValueGetter.pky(row, StringTable.GetString(150980)));
                    // The adapter path reassigns both variables from every row without null
                    // checks, so the final row's values replace all earlier ones.
                    imageLocation = ObjectToString.ovo(ColumnValueGetter.pky(row, StringTable.GetString(150949)));
                }
                TableDisposer.pns(table);
                if (this.sqlCeAdapter != null)
                {
                    SelfInstanceHolder058.qrd(this.sqlCeAdapter);
                }
                if (this.sqliteAdapter != null)
                {
                    SelfInstanceHolder058.qrd(this.sqliteAdapter);
                }
            }
            // A non-empty value is decoded only when StringComparer2.pho(column, string-table
            // entry 150903) is true. It is then kept in ErrorMessage, decoded into largeIcon the
            // same way as the small image, and passed with folder to qmt when IsReady is set. Any
            // failure here is discarded silently.
            if (StringLength.oox(column) > 0)
            {
                if (StringComparer2.pho(column, StringTable.GetString(150903)))
                {
                    this.ErrorMessage = column;
                    MemoryStream memoryStream2 = MemoryStreamFactory.opv(SelfInstanceHolder004.qmz(this.NormalizeName(column)));
                    largeIcon = (Bitmap)SelfInstanceHolder077.qsp(memoryStream2);
                    if (this.IsReady)
                    {
                        SelfInstanceHolder003.qmt(largeIcon, folder);
                    }
                }
            }
        }
        catch (Exception)
        {
        }
        // This line is reached after every section, however many of them failed. The caller sees
        // failures only through the error boxes some sections showed and through partly filled
        // outputs.
        return true;
    }
}
