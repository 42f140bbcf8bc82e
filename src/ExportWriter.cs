/*
 * Turns a report model and three record dictionaries into delimited text lines, each passed with a
 * shared StreamWriter to qvl. Export calls WriteFile, which obtains the writer and sets
 * extraField. It then writes an opening line and WriteHeader's three lines, the yearly and monthly
 * sets through WriteRecords, and the weekly set through WriteWeeklyRecords, in that order. Both
 * record methods pick parallel key, label and format arrays by report mode. For each record they
 * emit group summary lines, then one line per row key: fixed leading fields, the row label and one
 * cell per valueKeys entry. reportModel must be assigned before Export runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Callers fill the internal fields reportModel, recordLoader and the three record dictionaries,
/// then call Export. The private arrays come from the constructor, and the writer and extraField
/// from WriteFile. The write helpers therefore depend on WriteFile having run first in the same
/// export.
/// </summary>
internal sealed class ExportWriter {
    /// <summary>
    /// Not read directly here. Each WriteRecords call places it in a CultureTags as Helper, and
    /// that object's TotalByKey supplies the third addend of both kinds of group total in the
    /// yearly and monthly summaries.
    /// </summary>
    internal RecordLoader recordLoader;
    /// <summary>
    /// Read by every write method for LayoutType, ReportMode, UseAlternate, the dpk lookups behind
    /// the leading fields, the totals dnv, dnw, drt and drs, Settings and ScenarioResults.
    /// WriteFile reads LayoutType before its try block, so the model must be non-null when Export
    /// is called.
    /// </summary>
    internal ReportModel reportModel;
    private DataGridView grid;
    private ProgressBar progressBar;
    /// <summary>
    /// Sixteen names that make up WriteHeader's first line, in this order, each followed by
    /// separator entry 62888.
    /// </summary>
    private string[] headerColumns;
    /// <summary>
    /// Twenty-seven names for WriteHeader's third line. valueKeys supplies 20 cells per data line,
    /// which leaves seven for the leading fields of each data line: two dpk values, extraField, the
    /// field between extraField and the group name that stays empty unless alternate text is added,
    /// the group name, the group value and the row label.
    /// </summary>
    private string[] detailColumns;
    /// <summary>
    /// Twenty keys, and each data line has one cell per key in this order. They also seed the
    /// per-record visible map. On rows 0 to 3, columns 2 through 18 (every column except the first
    /// two and the last) are looked up under the key as normalized by CultureTags.NormalizeCulture.
    /// </summary>
    private string[] valueKeys;
    /// <summary>
    /// Indexed by row, in parallel with the key lists. It holds 66 entries: empty strings at
    /// indexes 0 to 3 and 62 to 65, and entry 278301 everywhere else. The longest key list used
    /// with it has 65 rows. After the two inserts that becomes 67 rows, which then read a 68-entry
    /// local copy, so formats[row] stays in range in both record methods.
    /// </summary>
    private string[] formats;
    /// <summary>
    /// Record sets for the yearly, monthly and weekly passes. Each is read by integer keys 1 up to
    /// the count that qvd returns, not by enumeration. A record is a Hashtable whose entries under
    /// row keys are nested hashtables keyed by valueKeys. A null dictionary writes nothing for its
    /// pass.
    /// </summary>
    internal Dictionary<int, System.Collections.Hashtable> yearlyRecords;
    internal Dictionary<int, System.Collections.Hashtable> monthlyRecords;
    internal Dictionary<int, System.Collections.Hashtable> weeklyRecords;
    /// <summary>
    /// Set at the start of WriteFile and read by WriteHeader, WriteRecords and WriteWeeklyRecords.
    /// None of them checks it, so they rely on being called from WriteFile.
    /// </summary>
    private StreamWriter writer;
    /// <summary>
    /// Besides data rows, it is also the third field of WriteHeader's value line and of every group
    /// summary line. The constructor starts it as an empty string.
    /// </summary>
    private string extraField;

    /// <summary>
    /// Keeps the bar in a field and runs WriteFile, dropping WriteFile's true result. Success
    /// therefore shows as a normal return. A failure inside the writing stages reaches the caller
    /// as the exception rethrown here, after WriteFile has passed the writer to qvb.
    /// </summary>
    internal void Export(ref ProgressBar progressBar, string path) {
        this.progressBar = progressBar;
        try {
            this.WriteFile(path);
        }
        catch (Exception ex) {
            throw ex;
        }
    }

    /// <summary>
    /// Runs the stages in a fixed order: opening line, header, yearly, monthly, weekly. Every stage
    /// hands its lines to the same writer, so reordering these calls reorders the output. It
    /// returns true whenever no stage throws. A throw inside the try still reaches qvb before it is
    /// rethrown.
    /// </summary>
    private bool WriteFile(string path) {
        // The writer is created before the try. If this call, or the LayoutType read below,
        // throws, the exception leaves WriteFile without qvb receiving a writer.
        this.writer = SelfInstanceHolder161.qzb(path, false, EncodingProvider.ppn());
        // extraField goes into the third column of every data row. It stays empty unless LayoutType is 1,
        // so that column is blank in the other modes.
        if (this.reportModel.LayoutType == 1) {
            this.extraField = StringTable.GetString(42308);
        }

        try {
            // A single fixed entry, 42302, is handed to the writer ahead of every header line.
            SelfInstanceHolder114.qvl(this.writer, StringTable.GetString(42302));
            // extraField must already be settled before this call, because the header's value line
            // includes it.
            this.WriteHeader();
            // Yearly and monthly share one method and differ only in the recordType text and the
            // dictionary. WriteRecords chooses its filtering and grouping by comparing recordType
            // with entries 177705 and 177712.
            this.WriteRecords(StringTable.GetString(62902), this.yearlyRecords);
            this.WriteRecords(StringTable.GetString(61166), this.monthlyRecords);
            // The weekly pass uses its own key lists, a filter applied to every record and one
            // summary line per record.
            this.WriteWeeklyRecords(StringTable.GetString(62906), this.weeklyRecords);
            // Reached only when every stage has returned. The catch below makes the same call, so
            // the writer reaches qvb whether or not a stage throws.
            SelfInstanceHolder109.qvb(this.writer);
        }
        catch (Exception ex) {
            // Rethrows after qvb so Export can pass the exception on to its caller.
            SelfInstanceHolder109.qvb(this.writer);
            throw ex;
        }
        return true;
    }

    /// <summary>
    /// Writes three lines: the 16 header column names, one line of model values, and the 27 detail
    /// column names. Each field is followed by separator entry 62888, the last one included, and
    /// each line is handed to qvl once it is complete. It returns true; any exception goes up to
    /// WriteFile.
    /// </summary>
    private bool WriteHeader() {
        string line = "";
        for (int index = 0; index < this.headerColumns.Length; ++index) {
            line = StringJoiner.ConcatThree(line, this.headerColumns[index], StringTable.GetString(62888));
        }

        SelfInstanceHolder114.qvl(this.writer, line);
        // The value line opens with the dpk entries under keys 62883 and 62853, then extraField,
        // each followed by the separator. This mirrors the leading fields of record lines,
        // although those use their own dpk keys and separator entry 159120.
        line = StringJoiner2.pke(new string[] {
            ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(62883))),
            StringTable.GetString(62888),
            ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(62853))),
            StringTable.GetString(62888),
            this.extraField,
            StringTable.GetString(62888)
        });
        // Entry 11857 is added only when ReportMode equals entry 1800 and UseAlternate is set.
        // Entry 11853, added next, is passed to ovq in every case.
        if (this.reportModel.ReportMode == StringTable.GetString(1800) && this.reportModel.UseAlternate) {
            line = StringAppender.ovq(line, StringTable.GetString(11857));
        }

        line = StringAppender.ovq(line, StringTable.GetString(11853));
        // From here each value is joined with a trailing separator, in order: dmw, dmv, the dpk
        // value under 17379, then Culture.
        line = StringJoiner.ConcatThree(line, this.reportModel.dmw, StringTable.GetString(62888));
        line = StringJoiner.ConcatThree(line, this.reportModel.dmv, StringTable.GetString(62888));
        line = StringJoiner.ConcatThree(line,
            ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(17379))),
            StringTable.GetString(62888));
        line = StringJoiner.ConcatThree(line, this.reportModel.Culture, StringTable.GetString(62888));
        // These three dpk values pass through PathResolver before joining. The dpk value under
        // 17379 follows them, so the same value appears twice on this line: once before Culture
        // and once after these three.
        line = StringJoiner.ConcatThree(line,
            PathResolver.TrimTrailingSeparators(
                ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(17354))), true),
            StringTable.GetString(62888));
        line = StringJoiner.ConcatThree(line,
            PathResolver.ResolveCachedValue(
                ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(17337)))),
            StringTable.GetString(62888));
        line = StringJoiner.ConcatThree(line,
            PathResolver.ResolveCachedAlias(
                ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(17318)))),
            StringTable.GetString(62888));
        line = StringJoiner.ConcatThree(line,
            ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(17379))),
            StringTable.GetString(62888));
        // phc receives the line, entry 17359, dnb and the separator, and its result becomes the
        // line. DefaultPath and its separator then close the value line.
        line = FormatJoiner.phc(line, StringTable.GetString(17359), this.reportModel.dnb, StringTable.GetString(62888));
        line = StringJoiner.ConcatThree(line, this.reportModel.DefaultPath, StringTable.GetString(62888));
        SelfInstanceHolder114.qvl(this.writer, line);

        // Reset so the detail names start a fresh line instead of extending the value line already
        // handed to qvl.
        line = "";
        for (int index = 0; index < this.detailColumns.Length; ++index) {
            line = StringJoiner.ConcatThree(line, this.detailColumns[index], StringTable.GetString(62888));
        }

        SelfInstanceHolder114.qvl(this.writer, line);
        return true;
    }

    /// <summary>
    /// Writes one record set. It picks parallel labels, keys and formats and may insert two rows.
    /// For each record that passes the recordType filter, it does a group check and writes two
    /// summary lines on row 0, then one line per row key. Lines are built in the local line and
    /// handed to qvl one at a time. It returns true. An exception while filling cells ends that
    /// row's cells but not the method.
    /// </summary>
    private bool WriteRecords(string                                recordType,
                              Dictionary<int, System.Collections.Hashtable> records) {
        string[] labels;
        string[] keys;
        // Starts as a reference to the field. Only the insert step below replaces it, with a
        // longer copy, so this method leaves the field itself unchanged.
        string[] formats = this.formats;
        // Mode entry 17212 selects a 61-row layout; any other mode selects a 65-row one.
        // labels[row], keys[row] and formats[row] describe the same row, so an edit to one list
        // needs the matching edit in the other two. The first five keys, 87415, 87382, 92054,
        // 92043 and 95209, sit at the same indexes in both layouts, and the fixed-text and
        // visibility steps below rely on those positions.
        if (this.reportModel.ReportMode == StringTable.GetString(17212)) {
            labels = new string[] {
                StringTable.GetString(17196), StringTable.GetString(17182),
                StringTable.GetString(17154), StringTable.GetString(17141),
                StringTable.GetString(17130), StringTable.GetString(17121),
                StringTable.GetString(17114), StringTable.GetString(17102),
                StringTable.GetString(17090), StringTable.GetString(17072),
                StringTable.GetString(17057), StringTable.GetString(17049),
                StringTable.GetString(17041), StringTable.GetString(17023),
                StringTable.GetString(17012), StringTable.GetString(22340),
                StringTable.GetString(22319), StringTable.GetString(22299),
                StringTable.GetString(22290), StringTable.GetString(124876),
                StringTable.GetString(123947), StringTable.GetString(129756),
                StringTable.GetString(129734), StringTable.GetString(129692),
                StringTable.GetString(129672), StringTable.GetString(129644),
                StringTable.GetString(129629), StringTable.GetString(129440),
                StringTable.GetString(129417), StringTable.GetString(129409),
                StringTable.GetString(129389), StringTable.GetString(129357),
                StringTable.GetString(129216), StringTable.GetString(129152),
                StringTable.GetString(129132), StringTable.GetString(131037),
                StringTable.GetString(131020), StringTable.GetString(130997),
                StringTable.GetString(130986), StringTable.GetString(130959),
                StringTable.GetString(130948), StringTable.GetString(130801),
                StringTable.GetString(128837), StringTable.GetString(128826),
                StringTable.GetString(128781), StringTable.GetString(128770),
                StringTable.GetString(128732), StringTable.GetString(128721),
                StringTable.GetString(128543), StringTable.GetString(128507),
                StringTable.GetString(69743), StringTable.GetString(79528),
                StringTable.GetString(79515), StringTable.GetString(79502),
                StringTable.GetString(79487), StringTable.GetString(87867),
                StringTable.GetString(87785), StringTable.GetString(87775),
                StringTable.GetString(87765), StringTable.GetString(87480),
                StringTable.GetString(87450)
            };
            // Key 186211 is at index 56 of this list. For recordType 177705 the row loop stops
            // when it reaches that key, so that record writes rows 0 to 55 in this mode, or rows 0
            // to 57 after the two inserts have shifted it.
            keys = new string[] {
                StringTable.GetString(87415), StringTable.GetString(87382),
                StringTable.GetString(92054), StringTable.GetString(92043),
                StringTable.GetString(95209), StringTable.GetString(95200),
                StringTable.GetString(95191), StringTable.GetString(167746),
                StringTable.GetString(167732), StringTable.GetString(167719),
                StringTable.GetString(167703), StringTable.GetString(167577),
                StringTable.GetString(167535), StringTable.GetString(167507),
                StringTable.GetString(167463), StringTable.GetString(167442),
                StringTable.GetString(167411), StringTable.GetString(167398),
                StringTable.GetString(167366), StringTable.GetString(171993),
                StringTable.GetString(171974), StringTable.GetString(171957),
                StringTable.GetString(171942), StringTable.GetString(171927),
                StringTable.GetString(171915), StringTable.GetString(171851),
                StringTable.GetString(171836), StringTable.GetString(171789),
                StringTable.GetString(174604), StringTable.GetString(177797),
                StringTable.GetString(177792), StringTable.GetString(177782),
                StringTable.GetString(177771), StringTable.GetString(177712),
                StringTable.GetString(177705), StringTable.GetString(177628),
                StringTable.GetString(177553), StringTable.GetString(177531),
                StringTable.GetString(177506), StringTable.GetString(177469),
                StringTable.GetString(177440), StringTable.GetString(177267),
                StringTable.GetString(177254), StringTable.GetString(184136),
                StringTable.GetString(184056), StringTable.GetString(184049),
                StringTable.GetString(184023), StringTable.GetString(183984),
                StringTable.GetString(183957), StringTable.GetString(183953),
                StringTable.GetString(183942), StringTable.GetString(183820),
                StringTable.GetString(186985), StringTable.GetString(184438),
                StringTable.GetString(186305), StringTable.GetString(186244),
                StringTable.GetString(186211), StringTable.GetString(186164),
                StringTable.GetString(189044), StringTable.GetString(189036),
                StringTable.GetString(190133)
            };
        }
        else {
            // Sixty-five labels for every mode other than 17212. They share their first 27 entries
            // with the 17212 list and then diverge.
            labels = new string[] {
                StringTable.GetString(17196), StringTable.GetString(17182),
                StringTable.GetString(17154), StringTable.GetString(17141),
                StringTable.GetString(17130), StringTable.GetString(17121),
                StringTable.GetString(17114), StringTable.GetString(17102),
                StringTable.GetString(17090), StringTable.GetString(17072),
                StringTable.GetString(17057), StringTable.GetString(17049),
                StringTable.GetString(17041), StringTable.GetString(17023),
                StringTable.GetString(17012), StringTable.GetString(22340),
                StringTable.GetString(22319), StringTable.GetString(22299),
                StringTable.GetString(22290), StringTable.GetString(124876),
                StringTable.GetString(123947), StringTable.GetString(129756),
                StringTable.GetString(129734), StringTable.GetString(129692),
                StringTable.GetString(129672), StringTable.GetString(129644),
                StringTable.GetString(129629), StringTable.GetString(129417),
                StringTable.GetString(129409), StringTable.GetString(129389),
                StringTable.GetString(129357), StringTable.GetString(190044),
                StringTable.GetString(190011), StringTable.GetString(189509),
                StringTable.GetString(189471), StringTable.GetString(195577),
                StringTable.GetString(195537), StringTable.GetString(195504),
                StringTable.GetString(195453), StringTable.GetString(134125),
                StringTable.GetString(134102), StringTable.GetString(134064),
                StringTable.GetString(133948), StringTable.GetString(132815),
                StringTable.GetString(132789), StringTable.GetString(132757),
                StringTable.GetString(132727), StringTable.GetString(132691),
                StringTable.GetString(132661), StringTable.GetString(132632),
                StringTable.GetString(132609), StringTable.GetString(132587),
                StringTable.GetString(132559), StringTable.GetString(132531),
                StringTable.GetString(132512), StringTable.GetString(132488),
                StringTable.GetString(132423), StringTable.GetString(128543),
                StringTable.GetString(128507), StringTable.GetString(69743),
                StringTable.GetString(79528), StringTable.GetString(79515),
                StringTable.GetString(79502), StringTable.GetString(79487),
                StringTable.GetString(87867)
            };
            // Sixty-five keys, matched one to one with the labels above, and sharing their first
            // 27 entries with the 17212 keys. The early stop for 177705 is tied to entry 186211,
            // which this list does not include.
            keys = new string[] {
                StringTable.GetString(87415), StringTable.GetString(87382),
                StringTable.GetString(92054), StringTable.GetString(92043),
                StringTable.GetString(95209), StringTable.GetString(95200),
                StringTable.GetString(95191), StringTable.GetString(167746),
                StringTable.GetString(167732), StringTable.GetString(167719),
                StringTable.GetString(167703), StringTable.GetString(167577),
                StringTable.GetString(167535), StringTable.GetString(167507),
                StringTable.GetString(167463), StringTable.GetString(167442),
                StringTable.GetString(167411), StringTable.GetString(167398),
                StringTable.GetString(167366), StringTable.GetString(171993),
                StringTable.GetString(171974), StringTable.GetString(171957),
                StringTable.GetString(171942), StringTable.GetString(171927),
                StringTable.GetString(171915), StringTable.GetString(171851),
                StringTable.GetString(171836), StringTable.GetString(174604),
                StringTable.GetString(177797), StringTable.GetString(177792),
                StringTable.GetString(177782), StringTable.GetString(132275),
                StringTable.GetString(138143), StringTable.GetString(138962),
                StringTable.GetString(139804), StringTable.GetString(139750),
                StringTable.GetString(139738), StringTable.GetString(144736),
                StringTable.GetString(144687), StringTable.GetString(144653),
                StringTable.GetString(144643), StringTable.GetString(144633),
                StringTable.GetString(144406), StringTable.GetString(144395),
                StringTable.GetString(150527), StringTable.GetString(150517),
                StringTable.GetString(150506), StringTable.GetString(150498),
                StringTable.GetString(150490), StringTable.GetString(150482),
                StringTable.GetString(150474), StringTable.GetString(150466),
                StringTable.GetString(150458), StringTable.GetString(150432),
                StringTable.GetString(150423), StringTable.GetString(150415),
                StringTable.GetString(150409), StringTable.GetString(183957),
                StringTable.GetString(183953), StringTable.GetString(183942),
                StringTable.GetString(183820), StringTable.GetString(186985),
                StringTable.GetString(184438), StringTable.GetString(186305),
                StringTable.GetString(186244)
            };
        }

        // When this option is on, two extra rows are inserted at index 6 into labels, keys and
        // formats alike, which keeps the three arrays aligned. Because each insert goes at index
        // 6, the second one lands before the first. The inserted formats go into a local copy, so
        // the field keeps its original entries for later calls on this instance.
        if (this.reportModel.dus(StringTable.GetString(150396)) && this.reportModel.InsertExtraRows) {
            // Both inserts go at index 6, so rows 0 to 5 keep their indexes, including the four
            // fixed-text rows and the visibility row, while every later row moves down two. In
            // mode 17212 the 61 keys become 63. The formats copy grows from 66 to 68, and both new
            // rows get entry 150081, the same format mode 17212 applies to multi-character keys.
            List<string> stringList = SelfInstanceHolder162.qzd(labels);
            SelfInstanceHolder163.qzf(stringList, 6, StringTable.GetString(150346));
            SelfInstanceHolder163.qzf(stringList, 6, StringTable.GetString(150293));
            labels = SelfInstanceHolder164.qzh(stringList);
            stringList = SelfInstanceHolder162.qzd(keys);
            SelfInstanceHolder163.qzf(stringList, 6, StringTable.GetString(150156));
            SelfInstanceHolder163.qzf(stringList, 6, StringTable.GetString(150093));
            keys = SelfInstanceHolder164.qzh(stringList);
            stringList = SelfInstanceHolder162.qzd(this.formats);
            SelfInstanceHolder163.qzf(stringList, 6, StringTable.GetString(150081));
            SelfInstanceHolder163.qzf(stringList, 6, StringTable.GetString(150081));
            formats = SelfInstanceHolder164.qzh(stringList);
        }

        // These locals live across all records and rows. groupName and groupValue change only on
        // row 0 of a 177705 or 177712 record, so for any other recordType they stay empty for the
        // whole call.
        System.Collections.Hashtable record = null;
        System.Collections.Hashtable values = null;
        string line = "";
        string value = "";
        string key = "";
        string groupName = "";
        string groupValue = "";
        // Markers of groups already written in this call. The check happens on row 0 before any
        // output, so a duplicate record writes nothing: the break leaves its row loop and the next
        // record is read.
        List<string> written = ListFactory3.qdf();
        // Built once per call and shared by every summary line, with the recordLoader field as its
        // Helper.
        CultureTags cultureTags = new CultureTags {
            Helper = this.recordLoader
        };
        // Declared outside the record loop and starts false. A value set for one 177712 record
        // carries over to later rows and records until the next assignment.
        bool hasStatus = false;

        // A null dictionary skips the whole body. The method still returns true, and the pass
        // contributes no lines.
        if (records != null) {
            for (int index = 0; index < SelfInstanceHolder110.qvd(records); ++index) {
                // Records are addressed by keys 1 through the count, so the dictionary is read as
                // holding consecutive keys from 1. For example, with a count of 3 the keys read
                // are 1, 2 and 3.
                record = SelfInstanceHolder111.qvf(records, index + 1);
                // Filter by recordType. A 177705 record is skipped when qgl returns -1 for its
                // field 150078 and entry 150070. A 177712 record is skipped when qgl returns -1
                // for field 150040 and entry 150036. Records of any other recordType are not
                // filtered.
                if (recordType == StringTable.GetString(177705)) {
                    if (StringIndexOf.qgl(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(150078))),
                            StringTable.GetString(150070)) == -1)
                        continue;
                }
                else if (recordType == StringTable.GetString(177712) &&
                         StringIndexOf.qgl(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(150040))),
                             StringTable.GetString(150036)) == -1)
                    continue;

                // Fresh for each record: every value key starts hidden, and the row with key 95209
                // decides which columns later rows may fill.
                Dictionary<string, bool> visible = BoolMapFactory.qfv();
                for (int column = 0; column < this.valueKeys.Length; ++column)
                    SelfInstanceHolder112.qvh(visible, this.valueKeys[column], false);

                for (int row = 0; row < keys.Length; ++row) {
                    key = keys[row];
                    // For recordType 177705 the row loop ends at key 186211, so no rows from that
                    // key onward are written for that record.
                    if (key == StringTable.GetString(186211) && recordType == StringTable.GetString(177705))
                        break;

                    values = (System.Collections.Hashtable)HashtableReader.ppc(record, key);
                    // For a one-character key, values is taken from the record's entry 95209
                    // instead. Its cells are later filled from the totals table under field
                    // 156529, and the branch condition holds for it whatever values contains.
                    if (StringLength.oox(keys[row]) == 1)
                        values = (System.Collections.Hashtable)HashtableReader.ppc(record, StringTable.GetString(95209));

                    // Row 0 sets the group fields and checks for duplicates. For 177705 the group
                    // name and value are fixed entries and the marker is entry 149111, so only the
                    // first such record that passes the filter is written in a call.
                    if (row == 0) {
                        if (recordType == StringTable.GetString(177705)) {
                            groupName = StringTable.GetString(177705);
                            groupValue = StringTable.GetString(149124);
                            if (ListContains.qdl(written, StringTable.GetString(149111)))
                                break;

                            ListAdder.qdh(written, StringTable.GetString(149111));
                        }
                        else if (recordType == StringTable.GetString(177712)) {
                            // For 177712 the group value is the record's field 154653, and the
                            // duplicate marker combines it with entry 154642. Records sharing that
                            // field value are therefore written once, by the first one reached.
                            string groupKey = StringAppender.ovq(
                                ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(154653))),
                                StringTable.GetString(154642));
                            groupName = StringTable.GetString(177712);
                            groupValue = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(154653)));
                            if (ListContains.qdl(written, groupKey))
                                break;

                            ListAdder.qdh(written, groupKey);
                        }
                    }

                    // Two summary lines precede the data rows of a group. They reuse the data
                    // lines' leading fields, then carry the group name, the group value, a caption
                    // entry and a formatted total.
                    if (row == 0) {
                        if (recordType == StringTable.GetString(177705)) {
                            line = StringJoiner2.pke(new string[] {
                                ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(152535))),
                                StringTable.GetString(159120),
                                ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(159045))),
                                StringTable.GetString(159120),
                                this.extraField,
                                StringTable.GetString(159120)
                            });
                            if (this.reportModel.ReportMode == StringTable.GetString(17212) && this.reportModel.UseAlternate)
                                line = StringAppender.ovq(line, StringTable.GetString(183984));

                            // The overall total is dnv plus dnw plus the CultureTags total for an
                            // empty key. For example, dnv 10, dnw 5 and TotalByKey returning 2.5
                            // give 17.5, formatted with entry 159001; the second line then shows
                            // dnv alone, 10.
                            float headerTotal = this.reportModel.dnv + this.reportModel.dnw + cultureTags.TotalByKey("");
                            line = StringJoiner2.pke(new string[] {
                                line, StringTable.GetString(159120), groupName, StringTable.GetString(159120), groupValue,
                                StringTable.GetString(159026),
                                FloatFormatter.qen(ref headerTotal, StringTable.GetString(159001)),
                                StringTable.GetString(159120)
                            });
                            SelfInstanceHolder114.qvl(this.writer, line);

                            line = StringJoiner2.pke(new string[] {
                                ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(152535))),
                                StringTable.GetString(159120),
                                ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(159045))),
                                StringTable.GetString(159120),
                                this.extraField,
                                StringTable.GetString(159120)
                            });
                            if (this.reportModel.ReportMode == StringTable.GetString(17212) && this.reportModel.UseAlternate)
                                line = StringAppender.ovq(line, StringTable.GetString(183984));

                            // The second summary line, with caption entry 158929, holds dnv alone.
                            // dnv is passed to qen by ref, like the local total above.
                            line = StringJoiner2.pke(new string[] {
                                line, StringTable.GetString(159120), groupName, StringTable.GetString(159120), groupValue,
                                StringTable.GetString(158929),
                                FloatFormatter.qen(ref this.reportModel.dnv, StringTable.GetString(159001)),
                                StringTable.GetString(159120)
                            });
                            SelfInstanceHolder114.qvl(this.writer, line);
                        }
                        else if (recordType == StringTable.GetString(177712)) {
                            // The group's key into drt and drs is the record's field 154653, the
                            // same text that became groupValue.
                            string totalKey = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(154653)));
                            line = StringJoiner2.pke(new string[] {
                                ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(152535))),
                                StringTable.GetString(159120),
                                ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(159045))),
                                StringTable.GetString(159120),
                                this.extraField,
                                StringTable.GetString(159120)
                            });
                            if (this.reportModel.ReportMode == StringTable.GetString(17212) && this.reportModel.UseAlternate)
                                line = StringAppender.ovq(line, StringTable.GetString(183984));

                            // The group total is drt and drs under the group's key plus the
                            // CultureTags total for that key. For example, drt 4, drs 1 and
                            // TotalByKey 0.5 give 5.5, formatted by qsz; the second line then
                            // shows drt alone, 4.
                            float groupTotal = DictionaryGetter.qdn(this.reportModel.drt, totalKey) +
                                               DictionaryGetter.qdn(this.reportModel.drs, totalKey) +
                                               cultureTags.TotalByKey(totalKey);
                            line = StringJoiner2.pke(new string[] {
                                line, StringTable.GetString(159120), groupName, StringTable.GetString(159120), groupValue,
                                StringTable.GetString(159026),
                                SelfInstanceHolder082.qsz(ref groupTotal),
                                StringTable.GetString(159120)
                            });
                            SelfInstanceHolder114.qvl(this.writer, line);

                            line = StringJoiner2.pke(new string[] {
                                ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(152535))),
                                StringTable.GetString(159120),
                                ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(159045))),
                                StringTable.GetString(159120),
                                this.extraField,
                                StringTable.GetString(159120)
                            });
                            if (this.reportModel.ReportMode == StringTable.GetString(17212) && this.reportModel.UseAlternate)
                                line = StringAppender.ovq(line, StringTable.GetString(183984));

                            // groupTotal is reused for drt alone because qsz takes its argument by
                            // ref and needs a variable.
                            groupTotal = DictionaryGetter.qdn(this.reportModel.drt, totalKey);
                            line = StringJoiner2.pke(new string[] {
                                line, StringTable.GetString(159120), groupName, StringTable.GetString(159120), groupValue,
                                StringTable.GetString(158929),
                                SelfInstanceHolder082.qsz(ref groupTotal),
                                StringTable.GetString(159120)
                            });
                            SelfInstanceHolder114.qvl(this.writer, line);
                        }
                    }

                    // Leading fields of this row's data line, built the same way as on the summary
                    // lines: two dpk values, extraField and the optional alternate entry 183984.
                    line = StringJoiner2.pke(new string[] {
                        ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(152535))),
                        StringTable.GetString(159120),
                        ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(159045))),
                        StringTable.GetString(159120),
                        this.extraField,
                        StringTable.GetString(159120)
                    });
                    if (this.reportModel.ReportMode == StringTable.GetString(17212) && this.reportModel.UseAlternate)
                        line = StringAppender.ovq(line, StringTable.GetString(183984));

                    // Adds the group name, the group value and the row's label. Label and key
                    // share an index, so a misaligned edit to either list would put a wrong
                    // caption on the cells.
                    line = StringJoiner2.pke(new string[] {
                        line, StringTable.GetString(159120), groupName, StringTable.GetString(159120), groupValue,
                        StringTable.GetString(159120), labels[row], StringTable.GetString(159120)
                    });
                    // In mode 17212, for 177712 records, hasStatus records whether qhb, given
                    // Settings and the group value, returns entry 177440. It selects the fixed
                    // texts for rows 0 and 2 below.
                    if (this.reportModel.ReportMode == StringTable.GetString(17212) &&
                        recordType == StringTable.GetString(177712))
                        hasStatus = ConfigReader.qhb(this.reportModel.Settings, groupValue) == StringTable.GetString(177440);

                    // One try covers the whole cell loop. An exception stops the remaining cells
                    // of this row and qbt receives it. The partly built line is still handed to
                    // qvl below before the next row starts.
                    try {
                        // The increment clause appends value and separator 159120 after each body
                        // runs. Each cell is therefore the final value its body left, and every
                        // cell, the last included, ends with a separator. value starts as the
                        // column's key and is then replaced.
                        for (int column = 0;
                             column < this.valueKeys.Length;
                             line = StringJoiner.ConcatThree(line, value, StringTable.GetString(159120)),
                             ++column) {
                            value = this.valueKeys[column];
                            // On rows 0 to 3, columns 2 to Length minus 2 use the normalized key.
                            // With 20 keys that is columns 2 through 18, while columns 0, 1 and 19
                            // keep the raw key.
                            if (row < 4 && column > 1 && column < this.valueKeys.Length - 1)
                                value = CultureTags.NormalizeCulture(value);

                            // A multi-character key enters only when its nested table holds the
                            // column key. A one-character key always enters, because its cells
                            // come from the totals table.
                            if (KeyChecker.ppa(values, value) || StringLength.oox(keys[row]) == 1) {
                                if (StringLength.oox(keys[row]) > 1) {
                                    value = ObjectToString.ovo(HashtableReader.ppc(values, value));
                                    // Row key 95209, at index 4, decides visibility. A cell whose
                                    // pmy result is empty, or one equal to entry 156605, hides the
                                    // column; any other value shows it.
                                    if (ObjectToString.ovo(keys[row]) == StringTable.GetString(95209) &&
                                        (StringTrimmer.pmy(value) == "" || value == StringTable.GetString(156605)))
                                        SelfInstanceHolder039.qpr(visible, ObjectToString.ovo(this.valueKeys[column]), false);
                                    else if (ObjectToString.ovo(keys[row]) == StringTable.GetString(95209))
                                        SelfInstanceHolder039.qpr(visible, ObjectToString.ovo(this.valueKeys[column]), true);

                                    // From row 5 on, hidden columns are blanked. For example, if
                                    // column 7 was empty in the 95209 row, every later row of that
                                    // record sets column 7 to an empty string before the
                                    // formatting steps below.
                                    if (row > 4 && !SelfInstanceHolder034.qph(visible, ObjectToString.ovo(this.valueKeys[column])))
                                        value = "";

                                    if (ObjectToString.ovo(keys[row]) == StringTable.GetString(95200))
                                        NumberParser2.ParseFloat(value);
                                }

                                // One-character keys take their cell from the record's field
                                // 156529, a table keyed first by row key and then by column key.
                                // The column key is normalized by the same rule as above, so both
                                // lookups agree. A missing row or column key leaves the cell
                                // empty. A found total is formatted with entry 156503.
                                if (StringLength.oox(keys[row]) == 1) {
                                    value = "";
                                    Dictionary<string, Dictionary<string, float>> totals =
                                        (Dictionary<string, Dictionary<string, float>>)HashtableReader.ppc(
                                            record, StringTable.GetString(156529));
                                    if (SelfInstanceHolder165.qzj(totals) > 0) {
                                        string totalsKey = keys[row];
                                        if (SelfInstanceHolder166.qzl(totals, totalsKey)) {
                                            Dictionary<string, float> columnTotals = totals[totalsKey];
                                            string columnKey = ObjectToString.ovo(this.valueKeys[column]);
                                            if (row < 4 && column > 1 && column < this.valueKeys.Length - 1)
                                                columnKey = CultureTags.NormalizeCulture(columnKey);
                                            if (ContainsCheck.qhr(columnTotals, columnKey)) {
                                                float columnTotal = DictionaryGetter.qdn(columnTotals, columnKey);
                                                value = FloatFormatter.qen(ref columnTotal, StringTable.GetString(156503));
                                            }
                                        }
                                    }
                                }

                                // Mode 17212 reformats every multi-character cell with entry
                                // 150081 and ignores formats. Otherwise formats[row] is applied
                                // when pho, given formats[row] and the empty string, returns true;
                                // formats holds empty strings at indexes 0 to 3 and 62 to 65.
                                if (this.reportModel.ReportMode == StringTable.GetString(17212) && StringLength.oox(keys[row]) > 1)
                                    value = NumberParser2.FormatDouble(NumberParser2.ParseDouble(value), StringTable.GetString(150081));
                                else if (StringComparer2.pho(formats[row], ""))
                                    value = NumberParser2.FormatDouble(NumberParser2.ParseDouble(value), formats[row]);

                                // Five entries, 156449, 156392, 156605, 156384 and 156370, all end
                                // as entry 156605, so the output shows one form for all five.
                                if (value == StringTable.GetString(156449) || value == StringTable.GetString(156392) ||
                                    value == StringTable.GetString(156605) || value == StringTable.GetString(156384) ||
                                    value == StringTable.GetString(156370))
                                    value = StringTable.GetString(156605);

                                // Rows with keys 87415, 87382, 92054 and 92043, the first four
                                // rows, get fixed texts instead of cell data. Any other row keeps
                                // the value computed above.
                                string rowKey = ObjectToString.ovo(keys[row]);
                                if (this.reportModel.ReportMode == StringTable.GetString(17212)) {
                                    if (recordType == StringTable.GetString(177705)) {
                                        bool hasFirst = false;
                                        bool hasSecond = false;
                                        // In mode 17212 for 177705 records, the texts for rows 0
                                        // and 2 depend on which of entries 177440 and 184056 occur
                                        // among the Settings values. Only 184056 gives 232749 and
                                        // 232709; only 177440 gives 232704 and 232647; both or
                                        // neither keep the defaults 156331 and 233052. The scan
                                        // runs again for each cell.
                                        string firstText = StringTable.GetString(156331);
                                        string secondText = StringTable.GetString(233052);
                                        Dictionary<string, string>.ValueCollection.Enumerator settings =
                                            SelfInstanceHolder168.qzp(SelfInstanceHolder167.qzn(this.reportModel.Settings));
                                        try {
                                            while (SelfInstanceHolder170.qzt(ref settings)) {
                                                string setting = SelfInstanceHolder169.qzr(ref settings);
                                                if (setting == StringTable.GetString(184056))
                                                    hasSecond = true;
                                                if (setting == StringTable.GetString(177440))
                                                    hasFirst = true;
                                            }
                                        }
                                        finally {
                                            settings.Dispose();
                                        }

                                        if (hasSecond && !hasFirst) {
                                            firstText = StringTable.GetString(232749);
                                            secondText = StringTable.GetString(232709);
                                        }

                                        if (!hasSecond && hasFirst) {
                                            firstText = StringTable.GetString(232704);
                                            secondText = StringTable.GetString(232647);
                                        }

                                        // In this mode row 1 is set to entry 232587 and row 3
                                        // follows UseAlternate, whatever the scan found.
                                        if (rowKey == StringTable.GetString(87415))
                                            value = firstText;
                                        else if (rowKey == StringTable.GetString(87382))
                                            value = StringTable.GetString(232587);
                                        else if (rowKey == StringTable.GetString(92054))
                                            value = secondText;
                                        else if (rowKey == StringTable.GetString(92043))
                                            value = this.reportModel.UseAlternate
                                                ? StringTable.GetString(232489)
                                                : StringTable.GetString(235659);
                                    }
                                    else if (rowKey == StringTable.GetString(87415))
                                        value = hasStatus ? StringTable.GetString(232704) : StringTable.GetString(232749);
                                    else if (rowKey == StringTable.GetString(87382))
                                        value = StringTable.GetString(232587);
                                    else if (rowKey == StringTable.GetString(92054))
                                        value = hasStatus ? StringTable.GetString(232647) : StringTable.GetString(232709);
                                    else if (rowKey == StringTable.GetString(92043))
                                        value = this.reportModel.UseAlternate
                                            ? StringTable.GetString(232489)
                                            : StringTable.GetString(235659);
                                }
                                else if (rowKey == StringTable.GetString(87415))
                                    value = StringTable.GetString(232749);
                                else if (rowKey == StringTable.GetString(87382) && StringTrimmer.pmy(value) == "")
                                    value = StringTable.GetString(232587);
                                else if (rowKey == StringTable.GetString(92054) && StringTrimmer.pmy(value) == "")
                                    value = StringTable.GetString(235659);
                                else if (rowKey == StringTable.GetString(92043) && StringTrimmer.pmy(value) == "")
                                    value = StringTable.GetString(235602);
                            }
                            else {
                                // The column key is not in this row's table. The fixed-text rows
                                // get the same texts as in the branch above, except that outside
                                // mode 17212 they replace the cell whatever it held. Every other
                                // row writes entry 156605.
                                string rowKey = ObjectToString.ovo(keys[row]);
                                if (this.reportModel.ReportMode == StringTable.GetString(17212)) {
                                    if (recordType == StringTable.GetString(177705)) {
                                        bool hasFirst = false;
                                        bool hasSecond = false;
                                        string firstText = StringTable.GetString(156331);
                                        string secondText = StringTable.GetString(233052);
                                        Dictionary<string, string>.ValueCollection.Enumerator settings =
                                            SelfInstanceHolder168.qzp(SelfInstanceHolder167.qzn(this.reportModel.Settings));
                                        try {
                                            while (SelfInstanceHolder170.qzt(ref settings)) {
                                                string setting = SelfInstanceHolder169.qzr(ref settings);
                                                if (setting == StringTable.GetString(184056))
                                                    hasSecond = true;
                                                if (setting == StringTable.GetString(177440))
                                                    hasFirst = true;
                                            }
                                        }
                                        finally {
                                            settings.Dispose();
                                        }

                                        if (hasSecond && !hasFirst) {
                                            firstText = StringTable.GetString(232749);
                                            secondText = StringTable.GetString(232709);
                                        }

                                        if (!hasSecond && hasFirst) {
                                            firstText = StringTable.GetString(232704);
                                            secondText = StringTable.GetString(232647);
                                        }

                                        if (rowKey == StringTable.GetString(87415))
                                            value = firstText;
                                        else if (rowKey == StringTable.GetString(87382))
                                            value = StringTable.GetString(232587);
                                        else if (rowKey == StringTable.GetString(92054))
                                            value = secondText;
                                        else if (rowKey == StringTable.GetString(92043))
                                            value = this.reportModel.UseAlternate
                                                ? StringTable.GetString(232489)
                                                : StringTable.GetString(235659);
                                        else
                                            value = StringTable.GetString(156605);
                                    }
                                    else if (rowKey == StringTable.GetString(87415))
                                        value = hasStatus ? StringTable.GetString(232704) : StringTable.GetString(232749);
                                    else if (rowKey == StringTable.GetString(87382))
                                        value = StringTable.GetString(232587);
                                    else if (rowKey == StringTable.GetString(92054))
                                        value = hasStatus ? StringTable.GetString(232647) : StringTable.GetString(232709);
                                    else if (rowKey == StringTable.GetString(92043))
                                        value = this.reportModel.UseAlternate
                                            ? StringTable.GetString(232489)
                                            : StringTable.GetString(235659);
                                    else
                                        value = StringTable.GetString(156605);
                                }
                                else if (rowKey == StringTable.GetString(87415))
                                    value = StringTable.GetString(232749);
                                else if (rowKey == StringTable.GetString(87382))
                                    value = StringTable.GetString(232587);
                                else if (rowKey == StringTable.GetString(92054))
                                    value = StringTable.GetString(235659);
                                else if (rowKey == StringTable.GetString(92043))
                                    value = StringTable.GetString(235602);
                                else
                                    value = StringTable.GetString(156605);
                            }
                        }
                    }
                    catch (Exception ex) {
                        // Only this row's remaining cells are lost; the record and row loops
                        // continue.
                        ExceptionFormatter.qbt(ex);
                    }

                    // The row line is handed on and cleared, so the next row or the next record's
                    // summary starts from empty.
                    SelfInstanceHolder114.qvl(this.writer, line);
                    line = "";
                }
            }
        }

        // Returns true once all records are processed, including when the dictionary is null or
        // every record was filtered out.
        return true;
    }

    /// <summary>
    /// Writes the weekly record set. Unlike WriteRecords, it filters every record the same way and
    /// writes one summary line per record, with a total summed from ScenarioResults. It uses the
    /// formats field without inserts and has no try around the cells, so a cell exception
    /// propagates to WriteFile.
    /// </summary>
    private bool WriteWeeklyRecords(string                                recordType,
                                    Dictionary<int, System.Collections.Hashtable> records) {
        string[] labels;
        string[] keys;
        // Mode entry 238155 selects 36 parallel labels and keys; any other mode selects 26. The
        // first five keys, 257911, 257662, 257593, 261777 and 261750, are the same in both lists.
        // They act as the four fixed-text rows and the visibility row, as keys 87415 to 95209 do
        // in WriteRecords.
        if (this.reportModel.ReportMode == StringTable.GetString(238155))
        {
            labels = new string[]
            {
                StringTable.GetString(245832), StringTable.GetString(245820),
                StringTable.GetString(245775), StringTable.GetString(247759),
                StringTable.GetString(253590), StringTable.GetString(253558),
                StringTable.GetString(253551), StringTable.GetString(253539),
                StringTable.GetString(253527), StringTable.GetString(253501),
                StringTable.GetString(253490), StringTable.GetString(253472),
                StringTable.GetString(253466), StringTable.GetString(253452),
                StringTable.GetString(253431), StringTable.GetString(253407),
                StringTable.GetString(253387), StringTable.GetString(253369),
                StringTable.GetString(253349), StringTable.GetString(253331),
                StringTable.GetString(253315), StringTable.GetString(253307),
                StringTable.GetString(253296), StringTable.GetString(253279),
                StringTable.GetString(253222), StringTable.GetString(253191),
                StringTable.GetString(253174), StringTable.GetString(253161),
                StringTable.GetString(253150), StringTable.GetString(253123),
                StringTable.GetString(253112), StringTable.GetString(253101),
                StringTable.GetString(253085), StringTable.GetString(256308),
                StringTable.GetString(256297), StringTable.GetString(256277)
            };
            keys = new string[]
            {
                StringTable.GetString(257911), StringTable.GetString(257662),
                StringTable.GetString(257593), StringTable.GetString(261777),
                StringTable.GetString(261750), StringTable.GetString(261741),
                StringTable.GetString(261262), StringTable.GetString(261248),
                StringTable.GetString(261223), StringTable.GetString(261175),
                StringTable.GetString(261140), StringTable.GetString(259065),
                StringTable.GetString(258967), StringTable.GetString(258931),
                StringTable.GetString(258921), StringTable.GetString(258913),
                StringTable.GetString(258845), StringTable.GetString(258774),
                StringTable.GetString(258762), StringTable.GetString(199733),
                StringTable.GetString(199706), StringTable.GetString(197816),
                StringTable.GetString(197814), StringTable.GetString(197712),
                StringTable.GetString(203685), StringTable.GetString(203571),
                StringTable.GetString(203400), StringTable.GetString(203326),
                StringTable.GetString(203324), StringTable.GetString(204669),
                StringTable.GetString(204662), StringTable.GetString(204660),
                StringTable.GetString(204636), StringTable.GetString(204340),
                StringTable.GetString(204319), StringTable.GetString(211511)
            };
        }
        else
        {
            // Twenty-six labels. The first 20 match the 238155 list, and the keys below share
            // their first 20 entries in the same way.
            labels = new string[]
            {
                StringTable.GetString(245832), StringTable.GetString(245820),
                StringTable.GetString(245775), StringTable.GetString(247759),
                StringTable.GetString(253590), StringTable.GetString(253558),
                StringTable.GetString(253551), StringTable.GetString(253539),
                StringTable.GetString(253527), StringTable.GetString(253501),
                StringTable.GetString(253490), StringTable.GetString(253472),
                StringTable.GetString(253466), StringTable.GetString(253452),
                StringTable.GetString(253431), StringTable.GetString(253407),
                StringTable.GetString(253387), StringTable.GetString(253369),
                StringTable.GetString(253349), StringTable.GetString(253331),
                StringTable.GetString(211438), StringTable.GetString(253315),
                StringTable.GetString(221557), StringTable.GetString(221538),
                StringTable.GetString(221514), StringTable.GetString(221487)
            };
            keys = new string[]
            {
                StringTable.GetString(257911), StringTable.GetString(257662),
                StringTable.GetString(257593), StringTable.GetString(261777),
                StringTable.GetString(261750), StringTable.GetString(261741),
                StringTable.GetString(261262), StringTable.GetString(261248),
                StringTable.GetString(261223), StringTable.GetString(261175),
                StringTable.GetString(261140), StringTable.GetString(259065),
                StringTable.GetString(258967), StringTable.GetString(258931),
                StringTable.GetString(258921), StringTable.GetString(258913),
                StringTable.GetString(258845), StringTable.GetString(258774),
                StringTable.GetString(258762), StringTable.GetString(199733),
                StringTable.GetString(221413), StringTable.GetString(199706),
                StringTable.GetString(221369), StringTable.GetString(228713),
                StringTable.GetString(228707), StringTable.GetString(228698)
            };
        }

        System.Collections.Hashtable record = null;
        System.Collections.Hashtable values = null;
        string line = "";
        string value = "";
        string key = "";
        string groupName = "";
        string groupValue = "";
        // Duplicate markers, consulted only when recordType equals entry 203326.
        List<string> written = ListFactory3.qdf();

        if (records != null)
        {
            for (int index = 0; index < SelfInstanceHolder110.qvd(records); ++index)
            {
                // Records again come from keys 1 through the count. Whatever the recordType, a
                // record is skipped when qgl returns -1 for its field 303068 and entry 303064.
                record = SelfInstanceHolder111.qvf(records, index + 1);
                if (StringIndexOf.qgl(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(303068))),
                        StringTable.GetString(303064)) == -1)
                    continue;

                // Fresh visibility per record. Each value key starts hidden until the row with key
                // 261750 shows it.
                Dictionary<string, bool> visible = BoolMapFactory.qfv();
                for (int column = 0; column < this.valueKeys.Length; ++column)
                    SelfInstanceHolder112.qvh(visible, this.valueKeys[column], false);

                for (int row = 0; row < keys.Length; ++row)
                {
                    key = keys[row];
                    values = (System.Collections.Hashtable)HashtableReader.ppc(record, key);
                    // Grouping applies only when recordType equals entry 203326. The group value
                    // is then field 303047 and the marker appends entry 303007, so a repeated
                    // group skips the whole record. For any other recordType, groupName and
                    // groupValue stay empty and no record counts as a duplicate.
                    if (row == 0 && recordType == StringTable.GetString(203326))
                    {
                        string groupKey = StringAppender.ovq(
                            ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(303047))),
                            StringTable.GetString(303007));
                        groupName = StringTable.GetString(203326);
                        groupValue = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(303047)));
                        if (ListContains.qdl(written, groupKey))
                            break;

                        ListAdder.qdh(written, groupKey);
                    }

                    if (row == 0) {
                        // A summary line opens each written record, whatever the recordType. Its
                        // key into ScenarioResults is field 303047 even when grouping is off.
                        string totalKey = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(303047)));
                        // The group total starts at zero and is the sum of every value in every
                        // entry stored under this group in ScenarioResults. For example, entries {2, 3} and
                        // {1.5} give 6.5. A group missing from ScenarioResults writes 0.
                        float groupTotal = ConstantProvider.ohe(0);
                        if (KeyChecker.ppa(this.reportModel.ScenarioResults, totalKey)) {
                            SortedDictionary<string, System.Collections.Hashtable> groups =
                                (SortedDictionary<string, System.Collections.Hashtable>)HashtableReader.ppc(
                                    this.reportModel.ScenarioResults, totalKey);
                            SortedDictionary<string, System.Collections.Hashtable>.KeyCollection.Enumerator groupKeys =
                                SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(groups));
                            try {
                                while (SelfInstanceHolder031.qpb(ref groupKeys))
                                {
                                    string groupKey = SelfInstanceHolder030.qoz(ref groupKeys);
                                    // values is reused for each group's table here, which is why
                                    // the row's own table is looked up again before the cells are
                                    // filled.
                                    values = DictionaryGetter2.qgt(groups, groupKey);
                                    System.Collections.IEnumerator valueKeyEnumerator =
                                        EnumeratorFactory.qbz(EnumerableSource.qbx(values));
                                    try {
                                        while (EnumeratorMover.opj(valueKeyEnumerator)) {
                                            string valueKey = (string)EnumeratorCurrent2.pei(valueKeyEnumerator);
                                            // Each stored value is turned to text by ovo and
                                            // parsed by ParseFloat before it is added, so entries
                                            // are read as numbers whatever their stored type.
                                            groupTotal += NumberParser2.ParseFloat(
                                                ObjectToString.ovo(HashtableReader.ppc(values, valueKey)));
                                        }
                                    }
                                    finally {
                                        IDisposable disposable = valueKeyEnumerator as IDisposable;
                                        if (disposable != null)
                                            DisposeHelper.ont(disposable);
                                    }
                                }
                            }
                            finally {
                                groupKeys.Dispose();
                            }
                        }

                        // Summary line: the same leading fields as the data lines, with separator
                        // 302955, then the group name, the group value, caption entry 307199 and
                        // the total formatted with entry 307183.
                        line = StringJoiner2.pke(new string[] {
                            ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(302982))),
                            StringTable.GetString(302955),
                            ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(302924))),
                            StringTable.GetString(302955),
                            this.extraField,
                            StringTable.GetString(302955)
                        });
                        if (this.reportModel.ReportMode == StringTable.GetString(238155) && this.reportModel.UseAlternate)
                            line = StringAppender.ovq(line, StringTable.GetString(211511));
                        line = StringJoiner2.pke(new string[] {
                            line, StringTable.GetString(302955), groupName, StringTable.GetString(302955), groupValue,
                            StringTable.GetString(307199),
                            FloatFormatter.qen(ref groupTotal, StringTable.GetString(307183)),
                            StringTable.GetString(302955)
                        });
                        SelfInstanceHolder114.qvl(this.writer, line);
                    }

                    // Leading fields of this row's data line, including the optional alternate
                    // entry 211511 in mode 238155 with UseAlternate set.
                    line = StringJoiner2.pke(new string[] {
                        ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(302982))),
                        StringTable.GetString(302955),
                        ObjectToString.ovo(HashtableReader.ppc(this.reportModel.dpk, StringTable.GetString(302924))),
                        StringTable.GetString(302955),
                        this.extraField,
                        StringTable.GetString(302955)
                    });
                    if (this.reportModel.ReportMode == StringTable.GetString(238155) && this.reportModel.UseAlternate)
                        line = StringAppender.ovq(line, StringTable.GetString(211511));
                    line = StringJoiner2.pke(new string[] {
                        line, StringTable.GetString(302955), groupName, StringTable.GetString(302955), groupValue,
                        StringTable.GetString(302955), labels[row], StringTable.GetString(302955)
                    });

                    // The summation above may have left values pointing at a scenario table, so
                    // the row's table is read again here. One-character keys take the table under
                    // entry 261750, the visibility row.
                    values = (System.Collections.Hashtable)HashtableReader.ppc(record, key);
                    if (StringLength.oox(keys[row]) == 1)
                        values = (System.Collections.Hashtable)HashtableReader.ppc(record, StringTable.GetString(261750));

                    // No try surrounds these cells. An exception here leaves WriteWeeklyRecords
                    // and reaches WriteFile's catch, which passes the writer to qvb and rethrows;
                    // the remaining rows and records are not written. As in WriteRecords, each
                    // cell is appended with separator 302955 by the increment clause.
                    for (int column = 0;
                         column < this.valueKeys.Length;
                         line = StringJoiner.ConcatThree(line, value, StringTable.GetString(302955)),
                         ++column)
                    {
                        value = this.valueKeys[column];
                        // The same normalization window as in WriteRecords: rows 0 to 3, columns 2
                        // through Length minus 2.
                        if (row < 4 && column > 1 && column < this.valueKeys.Length - 1)
                            value = CultureTags.NormalizeCulture(value);

                        if (KeyChecker.ppa(values, value) || StringLength.oox(keys[row]) == 1)
                        {
                            if (StringLength.oox(keys[row]) > 1)
                            {
                                value = ObjectToString.ovo(HashtableReader.ppc(values, value));
                                // Key 261750, at index 4, sets visibility, and from row 5 on
                                // hidden columns are blanked, as in WriteRecords.
                                if (ObjectToString.ovo(keys[row]) == StringTable.GetString(261750) &&
                                    (StringTrimmer.pmy(value) == "" || value == StringTable.GetString(307044)))
                                    SelfInstanceHolder039.qpr(visible, ObjectToString.ovo(this.valueKeys[column]), false);
                                else if (ObjectToString.ovo(keys[row]) == StringTable.GetString(261750))
                                    SelfInstanceHolder039.qpr(visible, ObjectToString.ovo(this.valueKeys[column]), true);

                                if (row > 4 && !SelfInstanceHolder034.qph(visible, ObjectToString.ovo(this.valueKeys[column])))
                                    value = "";
                            }

                            // One-character keys read their cell from the record's field 306904,
                            // keyed by row key and then by column key. A found total is formatted
                            // with entry 306846; otherwise the cell stays empty.
                            if (StringLength.oox(keys[row]) == 1)
                            {
                                value = "";
                                Dictionary<string, Dictionary<string, float>> totals =
                                    (Dictionary<string, Dictionary<string, float>>)
                                    HashtableReader.ppc(record, StringTable.GetString(306904));
                                if (SelfInstanceHolder165.qzj(totals) > 0)
                                {
                                    string totalsKey = keys[row];
                                    if (SelfInstanceHolder166.qzl(totals, totalsKey))
                                    {
                                        Dictionary<string, float> columnTotals = totals[totalsKey];
                                        string columnKey = ObjectToString.ovo(this.valueKeys[column]);
                                        if (row < 4 && column > 1 && column < this.valueKeys.Length - 1)
                                            columnKey = CultureTags.NormalizeCulture(columnKey);
                                        if (ContainsCheck.qhr(columnTotals, columnKey)) {
                                            float columnTotal = DictionaryGetter.qdn(columnTotals, columnKey);
                                            value = FloatFormatter.qen(ref columnTotal, StringTable.GetString(306846));
                                        }
                                    }
                                }
                            }

                            // Mode 238155 formats multi-character cells with entry 306843.
                            // Otherwise formats is indexed by row directly; with at most 36 rows
                            // it reads entries 0 to 35, of which 0 to 3 are empty strings.
                            if (this.reportModel.ReportMode == StringTable.GetString(238155) &&
                                StringLength.oox(keys[row]) > 1)
                                value = NumberParser2.FormatDouble(NumberParser2.ParseDouble(value),
                                    StringTable.GetString(306843));
                            else if (StringComparer2.pho(this.formats[row], ""))
                                value = NumberParser2.FormatDouble(NumberParser2.ParseDouble(value), this.formats[row]);

                            // Entries 306816, 306809, 307044, 306645 and 306639 all end as entry
                            // 307044.
                            if (value == StringTable.GetString(306816) ||
                                value == StringTable.GetString(306809) ||
                                value == StringTable.GetString(307044) ||
                                value == StringTable.GetString(306645) ||
                                value == StringTable.GetString(306639))
                                value = StringTable.GetString(307044);

                            string rowKey = ObjectToString.ovo(keys[row]);
                            // Mode 238155 scans the Settings values for entries 204636 and 203324
                            // for each cell; there is no per-record status as in WriteRecords.
                            // Only 204636 gives 306600 and 306581; only 203324 gives 306561 and
                            // 311275; both or neither keep 306630 and 306615.
                            if (this.reportModel.ReportMode == StringTable.GetString(238155))
                            {
                                bool hasFirst = false;
                                bool hasSecond = false;
                                string firstText = StringTable.GetString(306630);
                                string secondText = StringTable.GetString(306615);
                                Dictionary<string, string>.ValueCollection.Enumerator settings =
                                    SelfInstanceHolder168.qzp(SelfInstanceHolder167.qzn(this.reportModel.Settings));
                                try
                                {
                                    while (SelfInstanceHolder170.qzt(ref settings))
                                    {
                                        string setting = SelfInstanceHolder169.qzr(ref settings);
                                        if (setting == StringTable.GetString(204636))
                                            hasSecond = true;
                                        if (setting == StringTable.GetString(203324))
                                            hasFirst = true;
                                    }
                                }
                                finally
                                {
                                    settings.Dispose();
                                }

                                if (hasSecond && !hasFirst) {
                                    firstText = StringTable.GetString(306600);
                                    secondText = StringTable.GetString(306581);
                                }

                                if (!hasSecond && hasFirst) {
                                    firstText = StringTable.GetString(306561);
                                    secondText = StringTable.GetString(311275);
                                }

                                // Row 1 becomes entry 318794 and row 3 follows UseAlternate. Rows
                                // other than the first four keep the cell value.
                                if (rowKey == StringTable.GetString(257911))
                                    value = firstText;
                                else if (rowKey == StringTable.GetString(257662))
                                    value = StringTable.GetString(318794);
                                else if (rowKey == StringTable.GetString(257593))
                                    value = secondText;
                                else if (rowKey == StringTable.GetString(261777))
                                    value = this.reportModel.UseAlternate
                                        ? StringTable.GetString(318754)
                                        : StringTable.GetString(322035);
                            }
                            else if (rowKey == StringTable.GetString(257911))
                                value = StringTable.GetString(306600);
                            else if (rowKey == StringTable.GetString(257662) && StringTrimmer.pmy(value) == "")
                                value = StringTable.GetString(318794);
                            else if (rowKey == StringTable.GetString(257593) && StringTrimmer.pmy(value) == "")
                                value = StringTable.GetString(322035);
                            else if (rowKey == StringTable.GetString(261777) && StringTrimmer.pmy(value) == "")
                                value = StringTable.GetString(322000);
                        }
                        else if (this.reportModel.ReportMode == StringTable.GetString(238155))
                        {
                            // The column key is not in this row's table. In mode 238155 the
                            // fixed-text rows use the scan result, and every other row writes
                            // entry 307044.
                            string rowKey = ObjectToString.ovo(keys[row]);
                            bool hasFirst = false;
                            bool hasSecond = false;
                            string firstText = StringTable.GetString(306630);
                            string secondText = StringTable.GetString(306615);
                            Dictionary<string, string>.ValueCollection.Enumerator settings =
                                SelfInstanceHolder168.qzp(SelfInstanceHolder167.qzn(this.reportModel.Settings));
                            try
                            {
                                while (SelfInstanceHolder170.qzt(ref settings))
                                {
                                    string setting = SelfInstanceHolder169.qzr(ref settings);
                                    if (setting == StringTable.GetString(204636))
                                        hasSecond = true;
                                    if (setting == StringTable.GetString(203324))
                                        hasFirst = true;
                                }
                            }
                            finally
                            {
                                settings.Dispose();
                            }

                            if (hasSecond && !hasFirst)
                            {
                                firstText = StringTable.GetString(306600);
                                secondText = StringTable.GetString(306581);
                            }

                            if (!hasSecond && hasFirst)
                            {
                                firstText = StringTable.GetString(306561);
                                secondText = StringTable.GetString(311275);
                            }

                            if (rowKey == StringTable.GetString(257911))
                                value = firstText;
                            else if (rowKey == StringTable.GetString(257662))
                                value = StringTable.GetString(318794);
                            else if (rowKey == StringTable.GetString(257593))
                                value = secondText;
                            else if (rowKey == StringTable.GetString(261777))
                                value = this.reportModel.UseAlternate
                                    ? StringTable.GetString(318754)
                                    : StringTable.GetString(322035);
                            else
                                value = StringTable.GetString(307044);
                        }
                        else
                        {
                            string rowKey = ObjectToString.ovo(keys[row]);
                            // Outside mode 238155, the four fixed-text rows get their texts
                            // unconditionally and other rows get entry 307044.
                            if (rowKey == StringTable.GetString(257911))
                                value = StringTable.GetString(306600);
                            else if (rowKey == StringTable.GetString(257662))
                                value = StringTable.GetString(318794);
                            else if (rowKey == StringTable.GetString(257593))
                                value = StringTable.GetString(322035);
                            else if (rowKey == StringTable.GetString(261777))
                                value = StringTable.GetString(322000);
                            else
                                value = StringTable.GetString(307044);
                        }
                    }

                    // The row line is handed on and cleared before the next row.
                    SelfInstanceHolder114.qvl(this.writer, line);
                    line = "";
                }
            }
        }

        // Returns true after all records, including when the dictionary is null or nothing passed
        // the filter.
        return true;
    }

    /// <summary>
    /// Fills the column arrays read by WriteHeader and both record methods and starts extraField
    /// empty. The record dictionaries, reportModel and recordLoader are left for the caller to
    /// assign.
    /// </summary>
    public ExportWriter() {
        this.grid = SelfInstanceHolder120.qvx();
        // Sixteen names; the first six are also the first six entries of detailColumns.
        this.headerColumns = new string[]
        {
            StringTable.GetString(320980), StringTable.GetString(320954),
            StringTable.GetString(320932), StringTable.GetString(320916),
            StringTable.GetString(320826), StringTable.GetString(320818),
            StringTable.GetString(320666), StringTable.GetString(320657),
            StringTable.GetString(320648), StringTable.GetString(326522),
            StringTable.GetString(326509), StringTable.GetString(326493),
            StringTable.GetString(326486), StringTable.GetString(325768),
            StringTable.GetString(325763), StringTable.GetString(265872)
        };
        // Twenty-seven names, seven more than valueKeys, matching the seven leading fields of each
        // data line. Several later names, such as entries 262217 to 262211, are the same entries
        // found among valueKeys.
        this.detailColumns = new string[]
        {
            StringTable.GetString(320980), StringTable.GetString(320954),
            StringTable.GetString(320932), StringTable.GetString(320916),
            StringTable.GetString(320826), StringTable.GetString(320818),
            StringTable.GetString(265863), StringTable.GetString(265851),
            StringTable.GetString(262541), StringTable.GetString(262217),
            StringTable.GetString(262215), StringTable.GetString(262213),
            StringTable.GetString(262211), StringTable.GetString(271072),
            StringTable.GetString(271068), StringTable.GetString(271058),
            StringTable.GetString(271055), StringTable.GetString(271027),
            StringTable.GetString(271022), StringTable.GetString(271020),
            StringTable.GetString(270989), StringTable.GetString(270982),
            StringTable.GetString(271463), StringTable.GetString(271461),
            StringTable.GetString(271458), StringTable.GetString(271455),
            StringTable.GetString(271452)
        };
        // Twenty keys, read in this order for every data line's cells and used as the keys of the
        // visible map.
        this.valueKeys = new string[]
        {
            StringTable.GetString(271440), StringTable.GetString(277501),
            StringTable.GetString(262217), StringTable.GetString(262215),
            StringTable.GetString(262213), StringTable.GetString(262211),
            StringTable.GetString(271072), StringTable.GetString(271068),
            StringTable.GetString(277441), StringTable.GetString(278379),
            StringTable.GetString(278371), StringTable.GetString(271022),
            StringTable.GetString(278368), StringTable.GetString(270989),
            StringTable.GetString(278351), StringTable.GetString(271463),
            StringTable.GetString(278348), StringTable.GetString(278345),
            StringTable.GetString(271455), StringTable.GetString(278308)
        };
        // Sixty-six entries, indexed by row. WriteRecords copies and extends them when it inserts
        // rows; WriteWeeklyRecords reads them as they are.
        this.formats = new string[]
        {
            "", "", "", "",
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            StringTable.GetString(278301), StringTable.GetString(278301),
            "", "", "", "",
            StringTable.GetString(278301), StringTable.GetString(278301)
        };
        // Empty until WriteFile sees LayoutType 1.
        this.extraField = "";
    }
}
