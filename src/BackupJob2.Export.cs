/*
 * Copies records from a source store into an output store in a fixed series of sections. Each
 * section reads one table or query through source.FillRecordMaps and passes one or more built
 * texts per row to output.OpenConnection. Before any copying, two probe reads decide whether the
 * whole job goes to Export2 or Export3 instead. The sections share state through local maps and
 * strings: index-to-LastIndex maps for groups, materials and samples, a key map of extra values, a
 * number map and two captured values, so each section must run after the sections that fill what
 * it reads. The progress bar is reset and the UI pumped between sections, and output is saved and
 * disconnected only outside automated mode.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

internal sealed partial class BackupJob2
{
    /// <summary>
    /// Returns true once every section has run. Returns false when interactive mode can't reach or
    /// ensure the output database, and returns whatever Export2 or Export3 returns when a probe
    /// redirects. progressBar is never assigned here; it is only handed on to the progress helpers
    /// and to Export2 and Export3. The instance members isAutomated, settings and pageCount decide
    /// which output loader is used and where page numbering starts.
    /// </summary>
    internal bool Export(string targetConnection, string sourceConnection, ref ProgressBar progressBar)
    {
        #region 主要的資料容器
        // text is the scratch buffer for every built text and filter in the method, so each
        // section sets it afresh before appending; a section that skipped the reset would carry
        // the previous row's text into its first send.
        string text = "";
        // capturedValue1 and capturedValue2 are overwritten on every row of the 24-column section
        // and read only when the page rows are built, so every page gets the values from that
        // section's last row; both stay "" when that section finds no rows.
        string capturedValue1 = "";
        string capturedValue2 = "";
        // labels and fields are reassigned for each section and read pairwise by the same index k
        // over fields.Length, so in every section labels needs at least as many entries as fields,
        // in matching order.
        string[] labels, fields;
        // records serves the single-level sections, while subRecords serves the nested group reads
        // and the link section, so a nested read never replaces the outer list that the page loop
        // is still walking.
        ArrayList records = ListFactory2.qcv();
        ArrayList subRecords = ListFactory2.qcv();
        Hashtable record = null;
        Hashtable subRecord = null;
        List<string> addedItems = ListFactory3.qdf();
        Dictionary<int, int> sampleLines = SelfInstanceHolder210.rcw();
        Dictionary<int, int> materialLines = SelfInstanceHolder210.rcw();
        Dictionary<int, int> groupLines = SelfInstanceHolder210.rcw();
        #endregion

        // itemNumbers maps a source index (443697) to that row's 529338 value; the number section
        // fills it and the link section reads it by the 703737 value.
        Dictionary<int, string> itemNumbers = SelfInstanceHolder245.rfp();
        // extraValues is filled by the section filtered on 473494, with keys of the form 473170
        // plus a 1-based number, and is looked up by the six fixed keys in the sample section.
        Dictionary<string, string> extraValues = DictionaryFactory4.qfj();
        // session only checks and prepares the target, output receives every built text, and
        // source supplies every read.
        SessionContext session = new SessionContext();
        RecordLoader output = new RecordLoader();
        RecordLoader source = new RecordLoader();
        new PathResolver();

        // These output settings matter only in interactive mode; in automated mode output is
        // replaced wholesale by settings.Loader, so they are discarded.
        output.ConnectionString = targetConnection;
        output.ProviderName2 = settings.ProviderName;
        source.ConnectionString = sourceConnection;
        // source is connected at once because the probe reads need it, and it stays connected
        // until the Disconnect call near the end of the method.
        source.ProviderName2 = StringTable.GetString(444442);
        source.Connect();

        #region fm.progressBar1
        // The bar is prepared by these four helper calls before any section runs; between sections
        // only ProgressReset.qdz and UiPump.qeb are called on it.
        ActionRunnerC.qhl(progressBar, 0);
        ProgressHelper.qdv(progressBar, 11);
        ActionRunnerA.qhn(progressBar, 0);
        ActionRunnerD.qhp(progressBar, 1);
        #endregion

        // Both probe reads pass true as the last argument, unlike every later read. If the first
        // returns false the job goes to Export2, and if the second returns true it goes to
        // Export3, so this method continues only when the first succeeds and the second fails.
        // Both probes also fill records, which each later section refills before reading it.
        if (!source.FillRecordMaps(ref records, StringTable.GetString(443968), StringTable.GetString(443950), "", true))
        {
            return this.Export2(targetConnection, sourceConnection, ref progressBar);
        }
        if (source.FillRecordMaps(ref records, StringTable.GetString(443935), StringTable.GetString(443929), "", true))
        {
            return this.Export3(targetConnection, sourceConnection, ref progressBar);
        }

        // In interactive mode the method connects and owns its output; in automated mode it
        // borrows settings.Loader, which the final block leaves unsaved and connected.
        if (!this.isAutomated)
        {
            // When CanConnect fails, the method shows the message and returns false without ever
            // calling Connect on output.
            if (session.CanConnect(targetConnection, settings.ProviderName))
            {
                output.Options = settings;
                output.Connect();
                session.Loader = output;

                // Failing to ensure settings.DatabaseName shows the same hand-icon message as an
                // unreachable target and returns false; no section has written anything yet.
                if (!session.EnsureDatabase(settings.DatabaseName))
                {
                    MessageDisplay.qef(StringTable.GetString(443916), StringTable.GetString(443878), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                // output goes in by reference, so this registration may replace the loader object
                // that every later section writes to.
                settings.RegisterLoader(StringTable.GetString(443872), ref output);

                // Two preparatory texts are sent in this order before any data: one wraps
                // settings.SourceName between fixed strings, the next wraps settings.DatabaseName.
                text = StringJoiner.ConcatThree(StringTable.GetString(443865), settings.SourceName, StringTable.GetString(443807));
                output.OpenConnection(text);

                text = StringJoiner.ConcatThree(StringTable.GetString(443805), settings.DatabaseName, StringTable.GetString(443807));
                output.OpenConnection(text);
            }
            else
            {
                MessageDisplay.qef(StringTable.GetString(443916), StringTable.GetString(443878), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }
        else
        {
            // The loader built in the constructor call, with its connection string and provider,
            // is dropped here in favour of the shared one.
            output = settings.Loader;
        }

        #region fm.progressBar1
        ProgressReset.qdz(progressBar);
        UiPump.qeb();
        #endregion

        // This text and the closing text near the end are both sent only when
        // settings.ProviderName equals 443707, so the pair always goes out together or not at all.
        text = StringTable.GetString(443728);
        if (StringEquality.pmg(settings.ProviderName, StringTable.GetString(443707)))
        {
            output.OpenConnection(text);
        }

        // Group section: text 443688 is sent once before the rows, and only when the read
        // succeeds.
        if (source.FillRecordMaps(ref records, StringTable.GetString(443968), StringTable.GetString(443697), "", false))
        {
            text = StringTable.GetString(443688);
            output.OpenConnection(text);
            for (int i = 0; i < ListCounter.qdr(records); i++)
            {
                record = (Hashtable)ListAccess.qdb(records, i);
                int index = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(443697))));
                // The column char is the loop position i plus ConstantProvider.ohc(140), so it
                // follows read order, not the stored index: row 0 gets the base char and row 2 the
                // char two code points above it. The checked cast throws OverflowException if the
                // sum leaves the char range.
                char column = checked((char)(i + ConstantProvider.ohc(140)));
                text = StringJoiner2.pke(new string[]
                {
                    StringTable.GetString(443652),
                    InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(443950)))),
                    StringTable.GetString(443563),
                    CharToString.pnc(ref column),
                    StringTable.GetString(443560),
                    InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(443556)))),
                    StringTable.GetString(443541)
                });
                output.OpenConnection(text);
                // groupLines links the stored 443697 index to output.LastIndex as read after this
                // row's send, for the link section to use.
                int line = output.LastIndex;
                SelfInstanceHolder211.rcy(groupLines, index, line);
            }
        }

        #region fm.progressBar1
        ProgressReset.qdz(progressBar);
        UiPump.qeb();
        #endregion

        // Material section: output rows are numbered from 1 by position (itemIndex = i + 1), while
        // materialLines still keys on the stored 443697 index.
        if (source.FillRecordMaps(ref records, StringTable.GetString(443538), StringTable.GetString(443697), "", false))
        {
            for (int i = 0; i < ListCounter.qdr(records); i++)
            {
                record = (Hashtable)ListAccess.qdb(records, i);
                int index = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(443697))));
                int itemIndex = i + 1;
                text = StringJoiner2.pke(new string[]
                {
                    StringTable.GetString(443526),
                    IntToString.pvz(ref itemIndex),
                    StringTable.GetString(443563),
                    InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(455469)))),
                    StringTable.GetString(443560),
                    InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(443556)))),
                    StringTable.GetString(443541)
                });
                output.OpenConnection(text);
                int line = output.LastIndex;
                SelfInstanceHolder211.rcy(materialLines, index, line);
            }
        }

        #region fm.progressBar1
        ProgressReset.qdz(progressBar);
        UiPump.qeb();
        #endregion

        // Four label/field pairs give one row per record; text 397268 is sent before the read, so
        // it goes out even when the read finds nothing.
        labels = new string[]
        {
            StringTable.GetString(455444),
            StringTable.GetString(455431),
            StringTable.GetString(455409),
            StringTable.GetString(455389)
        };
        fields = new string[]
        {
            StringTable.GetString(395309),
            StringTable.GetString(395279),
            StringTable.GetString(397298),
            StringTable.GetString(397283)
        };
        text = StringTable.GetString(397268);
        output.OpenConnection(text);
        if (source.FillRecordMaps(ref records, StringTable.GetString(396400), StringTable.GetString(395309), "", false))
        {
            for (int i = 0; i < ListCounter.qdr(records); i++)
            {
                record = (Hashtable)ListAccess.qdb(records, i);
                text = StringTable.GetString(414304);
                string values = StringTable.GetString(414217);
                // Builds a label list in text and a value list in values side by side: each pass
                // appends a label plus 414203 to text, and a value run through InputValidator.opf
                // to values via FormatJoiner.phc.
                for (int k = 0; k < fields.Length; k++)
                {
                    text = StringJoiner.ConcatThree(text, labels[k], StringTable.GetString(414203));
                    values = FormatJoiner.phc(values, StringTable.GetString(443807), InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(record, fields[k]))), StringTable.GetString(414172));
                }
                // Each list still holds what the last pass appended, so StringSlicer.opn with
                // length minus one cuts the final character of each before they are joined with
                // 503413.
                values = StringSlicer.opn(values, 0, StringLength.oox(values) - 1);
                text = StringSlicer.opn(text, 0, StringLength.oox(text) - 1);
                text = StringJoiner.ConcatThree(text, values, StringTable.GetString(503413));
                output.OpenConnection(text);
            }
        }

        #region fm.progressBar1
        ProgressReset.qdz(progressBar);
        UiPump.qeb();
        #endregion

        // Twenty-four label/field pairs give one wide row per record; several labels below take
        // their value from other fields than fields[k].
        labels = new string[]
        {
            StringTable.GetString(523190),
            StringTable.GetString(523177),
            StringTable.GetString(523163),
            StringTable.GetString(523145),
            StringTable.GetString(523133),
            StringTable.GetString(523122),
            StringTable.GetString(523111),
            StringTable.GetString(523100),
            StringTable.GetString(523082),
            StringTable.GetString(523074),
            StringTable.GetString(523059),
            StringTable.GetString(523042),
            StringTable.GetString(523019),
            StringTable.GetString(459590),
            StringTable.GetString(459575),
            StringTable.GetString(459562),
            StringTable.GetString(459547),
            StringTable.GetString(459532),
            StringTable.GetString(459513),
            StringTable.GetString(459500),
            StringTable.GetString(459477),
            StringTable.GetString(459383),
            StringTable.GetString(459342),
            StringTable.GetString(459251)
        };
        fields = new string[]
        {
            StringTable.GetString(500849),
            StringTable.GetString(500818),
            StringTable.GetString(500807),
            StringTable.GetString(500792),
            StringTable.GetString(500784),
            StringTable.GetString(500759),
            StringTable.GetString(506756),
            StringTable.GetString(506731),
            StringTable.GetString(506715),
            StringTable.GetString(506689),
            StringTable.GetString(506415),
            StringTable.GetString(506394),
            StringTable.GetString(506384),
            StringTable.GetString(506345),
            StringTable.GetString(506323),
            StringTable.GetString(506313),
            StringTable.GetString(505902),
            StringTable.GetString(505878),
            StringTable.GetString(505869),
            StringTable.GetString(505860),
            StringTable.GetString(507891),
            StringTable.GetString(507870),
            StringTable.GetString(507844),
            StringTable.GetString(523202)
        };
        if (source.FillRecordMaps(ref records, StringTable.GetString(459229), StringTable.GetString(500849), "", false))
        {
            for (int i = 0; i < ListCounter.qdr(records); i++)
            {
                record = (Hashtable)ListAccess.qdb(records, i);
                // text is reset for each record and grows by label, 459170, value and 414172 for
                // every pair.
                text = StringTable.GetString(459206);
                for (int k = 0; k < fields.Length; k++)
                {
                    // The two capture checks sit ahead of the branch chain, so these two labels
                    // are also written through the final else branch like any other column.
                    if (StringEquality.pmg(labels[k], StringTable.GetString(523145)))
                    {
                        capturedValue1 = ObjectToString.ovo(HashtableReader.ppc(record, fields[k]));
                    }
                    if (StringEquality.pmg(labels[k], StringTable.GetString(523133)))
                    {
                        capturedValue2 = ObjectToString.ovo(HashtableReader.ppc(record, fields[k]));
                    }

                    // This label sits at index 6 and takes its value from 506756, which is also
                    // fields[6]. That value goes through StringReplacer.plo with 459120, then
                    // ApplyPathSuffix. Because index 6 runs before index 7, it sees the stored
                    // value before the rewrite in the next branch.
                    if (StringEquality.pmg(labels[k], StringTable.GetString(523111)))
                    {
                        text = StringJoiner2.pke(new string[]
                        {
                            text,
                            labels[k],
                            StringTable.GetString(459170),
                            InputValidator.opf(PathResolver.ApplyPathSuffix(labels[k], StringReplacer.plo(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(506756))), StringTable.GetString(459120), ""))),
                            StringTable.GetString(414172)
                        });
                    }
                    else if (StringEquality.pmg(labels[k], StringTable.GetString(523100)))
                    {
                        // At index 7, a stored 506756 value equal to 459093 is rewritten in the
                        // record to 473799. The record changes in place, so this branch and any
                        // later read of that key see the new value, but index 6 has already
                        // written the old one.
                        if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(506756))), StringTable.GetString(459093)))
                        {
                            HashtableWriter2.pfw(record, StringTable.GetString(506756), StringTable.GetString(473799));
                        }
                        // The value here is the 506756 value, then 473778, then the fields[k]
                        // value (506731); both parts pass through the same 459120 replace before
                        // ApplyPathSuffix.
                        text = StringJoiner2.pke(new string[]
                        {
                            text,
                            labels[k],
                            StringTable.GetString(459170),
                            InputValidator.opf(PathResolver.ApplyPathSuffix(labels[k], StringJoiner.ConcatThree(
                                StringReplacer.plo(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(506756))), StringTable.GetString(459120), ""),
                                StringTable.GetString(473778),
                                StringReplacer.plo(ObjectToString.ovo(HashtableReader.ppc(record, fields[k])), StringTable.GetString(459120), "")))),
                            StringTable.GetString(414172)
                        });
                    }
                    else if (StringEquality.pmg(labels[k], StringTable.GetString(523059)))
                    {
                        // At index 10 the value joins the 506689 value, after the 459120 replace,
                        // directly to the fields[k] value, after a 473778 replace, with nothing
                        // between them.
                        text = StringJoiner2.pke(new string[]
                        {
                            text,
                            labels[k],
                            StringTable.GetString(459170),
                            InputValidator.opf(PathResolver.ApplyPathSuffix(labels[k], StringAppender.ovq(
                                StringReplacer.plo(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(506689))), StringTable.GetString(459120), ""),
                                StringReplacer.plo(ObjectToString.ovo(HashtableReader.ppc(record, fields[k])), StringTable.GetString(473778), "")))),
                            StringTable.GetString(414172)
                        });
                    }
                    else if (StringEquality.pmg(labels[k], StringTable.GetString(459342)))
                    {
                        // At index 22 the value is built from the 507870 value, 473571 and the
                        // fields[k] value, then run through ApplyPathSuffix and split on the char
                        // from ConstantProvider.ohc(139). With two or more pieces only the second
                        // is written, so pieces a, b, c give b. With one piece the whole string is
                        // kept.
                        string suffixed = PathResolver.ApplyPathSuffix(labels[k], StringJoiner.ConcatThree(
                            StringReplacer.plo(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(507870))), StringTable.GetString(459120), ""),
                            StringTable.GetString(473571),
                            StringReplacer.plo(ObjectToString.ovo(HashtableReader.ppc(record, fields[k])), StringTable.GetString(459120), "")));
                        string[] parts = StringSplitter.qgj(suffixed, new char[]
                        {
                            (char)ConstantProvider.ohc(139)
                        });
                        if (parts.Length > 1)
                        {
                            suffixed = parts[1];
                        }
                        text = StringJoiner2.pke(new string[]
                        {
                            text,
                            labels[k],
                            StringTable.GetString(459170),
                            InputValidator.opf(suffixed),
                            StringTable.GetString(414172)
                        });
                    }
                    else
                    {
                        text = StringJoiner2.pke(new string[]
                        {
                            text,
                            labels[k],
                            StringTable.GetString(459170),
                            InputValidator.opf(PathResolver.ApplyPathSuffix(labels[k], StringReplacer.plo(ObjectToString.ovo(HashtableReader.ppc(record, fields[k])), StringTable.GetString(459120), ""))),
                            StringTable.GetString(414172)
                        });
                    }
                }
                // The last character of the accumulated text is cut before sending, so there is
                // exactly one send per record.
                text = StringSlicer.opn(text, 0, StringLength.oox(text) - 1);
                output.OpenConnection(text);
            }
        }

        #region fm.progressBar1
        ProgressReset.qdz(progressBar);
        UiPump.qeb();
        #endregion

        fields = new string[]
        {
            StringTable.GetString(473494),
            StringTable.GetString(443556)
        };
        // A text is sent, and an extra-value key recorded, only for rows where StringComparer2.pho
        // holds for the 473494 value against 473402; all other rows are skipped.
        if (source.FillRecordMaps(ref records, StringTable.GetString(473471), StringTable.GetString(473419), "", false))
        {
            for (int i = 0; i < ListCounter.qdr(records); i++)
            {
                record = (Hashtable)ListAccess.qdb(records, i);
                if (StringComparer2.pho(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(473494))), StringTable.GetString(473402)))
                {
                    ListAdder.qdh(addedItems, ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(443556))));
                    // The 443556 name has 443807 replaced by 473242 before it is embedded, and the
                    // same replaced name is stored in extraValues, so both uses agree.
                    text = StringJoiner.ConcatThree(
                        StringTable.GetString(473367),
                        StringReplacer.plo(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(443556))), StringTable.GetString(443807), StringTable.GetString(473242)),
                        StringTable.GetString(473200));
                    output.OpenConnection(text);
                    // The key number is the 473494 value plus one, so a stored 0 gives key 473170
                    // followed by 1, and a stored 2 gives 473170 followed by 3.
                    int sampleIndex = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(473494)))) + 1;
                    ColumnDictionaryAdder.qgn(
                        extraValues,
                        StringAppender.ovq(StringTable.GetString(473170), IntToString.pvz(ref sampleIndex)),
                        StringReplacer.plo(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(443556))), StringTable.GetString(443807), StringTable.GetString(473242)));
                }
            }
        }

        #region fm.progressBar1
        ProgressReset.qdz(progressBar);
        UiPump.qeb();
        #endregion

        labels = new string[]
        {
            StringTable.GetString(473118),
            StringTable.GetString(475123),
            StringTable.GetString(481922),
            StringTable.GetString(481877),
            StringTable.GetString(481850),
            StringTable.GetString(481828),
            StringTable.GetString(481793),
            StringTable.GetString(482823),
            StringTable.GetString(482790),
            StringTable.GetString(482735),
            StringTable.GetString(482682),
            StringTable.GetString(482563),
            StringTable.GetString(482540),
            StringTable.GetString(482480),
            StringTable.GetString(482445),
            StringTable.GetString(482385),
            StringTable.GetString(482367),
            StringTable.GetString(482346)
        };
        fields = new string[]
        {
            StringTable.GetString(482332),
            StringTable.GetString(482318),
            StringTable.GetString(480252),
            StringTable.GetString(480235),
            StringTable.GetString(480219),
            StringTable.GetString(479413),
            StringTable.GetString(479396),
            StringTable.GetString(479376),
            StringTable.GetString(479328),
            StringTable.GetString(479309),
            StringTable.GetString(479287),
            StringTable.GetString(479237),
            StringTable.GetString(481274),
            StringTable.GetString(481259),
            StringTable.GetString(481212),
            StringTable.GetString(481189),
            StringTable.GetString(481169),
            StringTable.GetString(481157)
        };
        // Eighteen label/field pairs give one row per record, with every value passed through
        // ApplyPathSuffix with its label and no replace step.
        if (source.FillRecordMaps(ref records, StringTable.GetString(481142), StringTable.GetString(482332), "", false))
        {
            for (int i = 0; i < ListCounter.qdr(records); i++)
            {
                record = (Hashtable)ListAccess.qdb(records, i);
                text = StringTable.GetString(481125);
                for (int k = 0; k < fields.Length; k++)
                {
                    text = StringJoiner2.pke(new string[]
                    {
                        text,
                        labels[k],
                        StringTable.GetString(459170),
                        InputValidator.opf(PathResolver.ApplyPathSuffix(labels[k], ObjectToString.ovo(HashtableReader.ppc(record, fields[k])))),
                        StringTable.GetString(414172)
                    });
                }
                text = StringSlicer.opn(text, 0, StringLength.oox(text) - 1);
                output.OpenConnection(text);
            }
        }

        #region fm.progressBar1
        ProgressReset.qdz(progressBar);
        UiPump.qeb();
        #endregion

        // Sample section: six label/field pairs, of which the first and last are rewritten in the
        // record before they are written.
        labels = new string[]
        {
            StringTable.GetString(481084),
            StringTable.GetString(481060),
            StringTable.GetString(480973),
            StringTable.GetString(480929),
            StringTable.GetString(480911),
            StringTable.GetString(480847)
        };
        fields = new string[]
        {
            StringTable.GetString(443697),
            StringTable.GetString(480813),
            StringTable.GetString(486440),
            StringTable.GetString(443556),
            StringTable.GetString(484655),
            StringTable.GetString(491510)
        };
        if (source.FillRecordMaps(ref records, StringTable.GetString(572127), StringTable.GetString(443697), "", false))
        {
            for (int i = 0; i < ListCounter.qdr(records); i++)
            {
                // sampleIndex is reset for each record and set on the first pass; after the send
                // it keys sampleLines for this row.
                int sampleIndex = 0;
                record = (Hashtable)ListAccess.qdb(records, i);
                text = StringTable.GetString(572117);
                string values = StringTable.GetString(414217);
                for (int k = 0; k < fields.Length; k++)
                {
                    text = StringJoiner.ConcatThree(text, labels[k], StringTable.GetString(414203));
                    // On the first pass the stored index is read into sampleIndex and given a
                    // provisional sampleLines entry of 0. The record value is then overwritten
                    // with the string of k, which is 0 on this pass, so every row writes that
                    // value in the first column.
                    if (k == 0)
                    {
                        sampleIndex = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(record, fields[k])));
                        SelfInstanceHolder211.rcy(sampleLines, sampleIndex, 0);
                        HashtableWriter2.pfw(record, fields[k], IntToString.pvz(ref k));
                    }
                    // The last field is parsed as a float and reformatted with 572091 before
                    // quoting, so the written amount takes that format whatever the source stored.
                    if (k == fields.Length - 1)
                    {
                        float amount = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(record, fields[k])));
                        HashtableWriter2.pfw(record, fields[k], FloatFormatter.qen(ref amount, StringTable.GetString(572091)));
                    }
                    values = FormatJoiner.phc(values, StringTable.GetString(443807), InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(record, fields[k]))), StringTable.GetString(414172));
                }
                values = StringSlicer.opn(values, 0, StringLength.oox(values) - 1);
                text = StringSlicer.opn(text, 0, StringLength.oox(text) - 1);
                text = StringJoiner.ConcatThree(text, values, StringTable.GetString(503413));
                output.OpenConnection(text);

                // rfr puts this row's LastIndex into sampleLines, replacing the 0 placed before
                // the send; the link section finds the row's output position through it.
                int line = output.LastIndex;
                SelfInstanceHolder246.rfr(sampleLines, sampleIndex, line);

                // Six fixed keys are checked against extraValues; only keys added by the preceding
                // section produce texts, each tied to this row through line.
                string[] keys = new string[]
                {
                    StringTable.GetString(572079),
                    StringTable.GetString(572048),
                    StringTable.GetString(572039),
                    StringTable.GetString(575659),
                    StringTable.GetString(577802),
                    StringTable.GetString(577751)
                };
                for (int k = 0; k < keys.Length; k++)
                {
                    if (DictionaryChecker.qgv(extraValues, keys[k]))
                    {
                        text = StringJoiner2.pke(new string[]
                        {
                            StringTable.GetString(577733),
                            IntToString.pvz(ref line),
                            StringTable.GetString(443563),
                            ConfigReader.qhb(extraValues, keys[k]),
                            StringTable.GetString(443560)
                        });
                        // The record's amount under the same key is read. When it equals
                        // ConstantProvider.ohe(0) the text is closed with 443541 alone; otherwise
                        // the amount, formatted with 572091, goes in before the close.
                        float keyAmount = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(record, keys[k])));
                        if (keyAmount == ConstantProvider.ohe(0))
                        {
                            text = StringAppender.ovq(text, StringTable.GetString(443541));
                        }
                        else
                        {
                            text = StringJoiner.ConcatThree(text, FloatFormatter.qen(ref keyAmount, StringTable.GetString(572091)), StringTable.GetString(443541));
                        }
                        output.OpenConnection(text);
                    }
                }
            }
        }

        #region fm.progressBar1
        ProgressReset.qdz(progressBar);
        UiPump.qeb();
        #endregion

        // Page section: each record gives a page row, two more page-level rows, and then detail
        // and list rows from nested reads filtered by its group number.
        labels = new string[]
        {
            StringTable.GetString(585381),
            StringTable.GetString(581991),
            StringTable.GetString(589181),
            StringTable.GetString(526317),
            StringTable.GetString(526300),
            StringTable.GetString(526293),
            StringTable.GetString(526288),
            StringTable.GetString(531202)
        };
        fields = new string[]
        {
            StringTable.GetString(455469),
            StringTable.GetString(480813),
            StringTable.GetString(531187),
            StringTable.GetString(531105),
            StringTable.GetString(531010),
            StringTable.GetString(530880),
            StringTable.GetString(530715),
            StringTable.GetString(532197)
        };
        if (source.FillRecordMaps(ref records, StringTable.GetString(532063), StringTable.GetString(531976), "", false))
        {
            // page starts one above this.pageCount and rises by one after each record, so with
            // pageCount 4 the records get pages 5, 6, 7 in read order; every nested text uses the
            // current page.
            int page = this.pageCount + 1;
            int groupNo = 0;
            for (int i = 0; i < ListCounter.qdr(records); i++)
            {
                record = (Hashtable)ListAccess.qdb(records, i);
                // groupNo comes from 531658 and is the filter value for both nested reads of this
                // record.
                groupNo = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(531658))));
                text = StringTable.GetString(531615);
                // The page row starts with page and the two captured values, then the eight
                // fields.
                string values = StringJoiner2.pke(new string[]
                {
                    StringTable.GetString(414217),
                    IntToString.pvz(ref page),
                    StringTable.GetString(443563),
                    InputValidator.opf(capturedValue1),
                    StringTable.GetString(443560),
                    InputValidator.opf(capturedValue2),
                    StringTable.GetString(414172)
                });
                for (int k = 0; k < fields.Length; k++)
                {
                    text = StringJoiner.ConcatThree(text, labels[k], StringTable.GetString(414203));
                    values = FormatJoiner.phc(values, StringTable.GetString(443807), InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(record, fields[k]))), StringTable.GetString(414172));
                }
                values = StringSlicer.opn(values, 0, StringLength.oox(values) - 1);
                text = StringSlicer.opn(text, 0, StringLength.oox(text) - 1);
                text = StringJoiner.ConcatThree(text, values, StringTable.GetString(503413));
                output.OpenConnection(text);

                // Second page row: headers and columns both have six entries and are indexed by
                // the same k, so they must stay the same length.
                string[] headers = new string[]
                {
                    StringTable.GetString(531512),
                    StringTable.GetString(531482),
                    StringTable.GetString(581991),
                    StringTable.GetString(589181),
                    StringTable.GetString(526317),
                    StringTable.GetString(526300)
                };
                string[] columns = new string[]
                {
                    StringTable.GetString(531475),
                    StringTable.GetString(531456),
                    StringTable.GetString(529394),
                    StringTable.GetString(529355),
                    StringTable.GetString(529338),
                    StringTable.GetString(528970)
                };
                text = StringTable.GetString(529817);
                // values is seeded with page so that each page-level row carries its page number
                // first.
                values = StringJoiner.ConcatThree(StringTable.GetString(414217), IntToString.pvz(ref page), StringTable.GetString(414203));
                for (int k = 0; k < columns.Length; k++)
                {
                    string cell = ObjectToString.ovo(HashtableReader.ppc(record, columns[k]));
                    // Only the 531456 column goes through ApplyPlaceholder.epi, which receives
                    // cell by reference together with settings, 534799 and 1 before the cell is
                    // quoted.
                    if (StringEquality.pmg(ObjectToString.ovo(columns[k]), StringTable.GetString(531456)))
                    {
                        ApplyPlaceholder.epi(settings, ref cell, StringTable.GetString(534799), 1);
                    }
                    text = StringJoiner.ConcatThree(text, headers[k], StringTable.GetString(414203));
                    values = FormatJoiner.phc(values, StringTable.GetString(443807), InputValidator.opf(cell), StringTable.GetString(414172));
                }
                values = StringSlicer.opn(values, 0, StringLength.oox(values) - 1);
                text = StringSlicer.opn(text, 0, StringLength.oox(text) - 1);
                text = StringJoiner.ConcatThree(text, values, StringTable.GetString(503413));
                output.OpenConnection(text);

                headers = new string[]
                {
                    StringTable.GetString(534623),
                    StringTable.GetString(534600),
                    StringTable.GetString(534550),
                    StringTable.GetString(536557),
                    StringTable.GetString(536533),
                    StringTable.GetString(535992),
                    StringTable.GetString(535973),
                    StringTable.GetString(535897),
                    StringTable.GetString(535861),
                    StringTable.GetString(535649),
                    StringTable.GetString(546282),
                    StringTable.GetString(546243),
                    StringTable.GetString(546175),
                    StringTable.GetString(546141),
                    StringTable.GetString(546088)
                };
                columns = new string[]
                {
                    StringTable.GetString(546057),
                    StringTable.GetString(546020),
                    StringTable.GetString(545939),
                    StringTable.GetString(545925),
                    StringTable.GetString(545892),
                    StringTable.GetString(507870),
                    StringTable.GetString(507844),
                    StringTable.GetString(523202),
                    StringTable.GetString(506715),
                    StringTable.GetString(506689),
                    StringTable.GetString(506415),
                    StringTable.GetString(551919),
                    StringTable.GetString(551903),
                    StringTable.GetString(551884),
                    StringTable.GetString(551864)
                };
                text = StringTable.GetString(551837);
                values = StringJoiner.ConcatThree(StringTable.GetString(414217), IntToString.pvz(ref page), StringTable.GetString(414203));
                for (int k = 0; k < columns.Length; k++)
                {
                    text = StringJoiner.ConcatThree(text, headers[k], StringTable.GetString(414203));
                    // A 546057 value longer than three characters is rewritten in the record as
                    // the two characters from position 2, then 551755, then the first two
                    // characters; anything past position 3 is dropped. "1230" becomes "30" +
                    // 551755 + "12", and "12345" becomes "34" + 551755 + "12". Shorter values are
                    // written unchanged.
                    if (StringEquality.pmg(columns[k], StringTable.GetString(546057)) && StringLength.oox(ObjectToString.ovo(HashtableReader.ppc(record, columns[k]))) > 3)
                    {
                        HashtableWriter2.pfw(record, columns[k], StringJoiner.ConcatThree(
                            StringSlicer.opn(ObjectToString.ovo(HashtableReader.ppc(record, columns[k])), 2, 2),
                            StringTable.GetString(551755),
                            StringSlicer.opn(ObjectToString.ovo(HashtableReader.ppc(record, columns[k])), 0, 2)));
                    }
                    values = FormatJoiner.phc(values, StringTable.GetString(443807), InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(record, columns[k]))), StringTable.GetString(414172));
                }
                values = StringSlicer.opn(values, 0, StringLength.oox(values) - 1);
                text = StringSlicer.opn(text, 0, StringLength.oox(text) - 1);
                text = StringJoiner.ConcatThree(text, values, StringTable.GetString(503413));
                output.OpenConnection(text);

                headers = new string[]
                {
                    StringTable.GetString(551741),
                    StringTable.GetString(531482),
                    StringTable.GetString(581991),
                    StringTable.GetString(589181),
                    StringTable.GetString(526317),
                    StringTable.GetString(526300),
                    StringTable.GetString(585381),
                    StringTable.GetString(526293),
                    StringTable.GetString(526288),
                    StringTable.GetString(531202),
                    StringTable.GetString(551623),
                    StringTable.GetString(552415),
                    StringTable.GetString(552401),
                    StringTable.GetString(552384),
                    StringTable.GetString(552359),
                    StringTable.GetString(552350),
                    StringTable.GetString(552335),
                    StringTable.GetString(552315),
                    StringTable.GetString(642643),
                    StringTable.GetString(642627),
                    StringTable.GetString(590040),
                    StringTable.GetString(608346),
                    StringTable.GetString(608334),
                    StringTable.GetString(612759),
                    StringTable.GetString(613569),
                    StringTable.GetString(613558),
                    StringTable.GetString(612327),
                    StringTable.GetString(612316)
                };
                // There are 30 columns against 28 headers. The last three columns (621296, 621239,
                // 397298) take their own branches and never read headers, so every other index
                // stays within headers; a column added before them needs a matching header.
                columns = new string[]
                {
                    StringTable.GetString(617191),
                    StringTable.GetString(617178),
                    StringTable.GetString(395309),
                    StringTable.GetString(617158),
                    StringTable.GetString(617977),
                    StringTable.GetString(617961),
                    StringTable.GetString(617956),
                    StringTable.GetString(617840),
                    StringTable.GetString(617835),
                    StringTable.GetString(617804),
                    StringTable.GetString(617792),
                    StringTable.GetString(617782),
                    StringTable.GetString(615235),
                    StringTable.GetString(615128),
                    StringTable.GetString(615103),
                    StringTable.GetString(615079),
                    StringTable.GetString(615057),
                    StringTable.GetString(615004),
                    StringTable.GetString(614946),
                    StringTable.GetString(614889),
                    StringTable.GetString(614849),
                    StringTable.GetString(614776),
                    StringTable.GetString(614744),
                    StringTable.GetString(614688),
                    StringTable.GetString(614633),
                    StringTable.GetString(621426),
                    StringTable.GetString(621308),
                    StringTable.GetString(621296),
                    StringTable.GetString(621239),
                    StringTable.GetString(397298)
                };
                // The filter is 617210 followed by groupNo; the nested reads are the only
                // FillRecordMaps calls that pass a non-empty fourth argument.
                text = StringAppender.ovq(StringTable.GetString(617210), IntToString.pvz(ref groupNo));
                if (source.FillRecordMaps(ref subRecords, StringTable.GetString(621077), StringTable.GetString(617191), text, false))
                {
                    // detailNo is set from the first column of each sub-record, so the branches
                    // for the last three columns, which come later in the same loop, use this
                    // row's number.
                    int detailNo = 0;
                    for (int j = 0; j < ListCounter.qdr(subRecords); j++)
                    {
                        subRecord = (Hashtable)ListAccess.qdb(subRecords, j);
                        text = StringTable.GetString(621018);
                        values = StringJoiner.ConcatThree(StringTable.GetString(414217), IntToString.pvz(ref page), StringTable.GetString(414203));
                        for (int k = 0; k < columns.Length; k++)
                        {
                            if (k == 0)
                            {
                                detailNo = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(subRecord, columns[k])));
                            }

                            // These three columns each send their own text at once, before the
                            // main row text of the same sub-record, and are left out of the main
                            // row's label and value lists.
                            if (StringEquality.pmg(columns[k], StringTable.GetString(621296)))
                            {
                                string extra = StringJoiner2.pke(new string[]
                                {
                                    StringTable.GetString(620986),
                                    IntToString.pvz(ref page),
                                    StringTable.GetString(414203),
                                    IntToString.pvz(ref detailNo),
                                    StringTable.GetString(620904),
                                    InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(subRecord, columns[k]))),
                                    StringTable.GetString(443541)
                                });
                                output.OpenConnection(extra);
                            }
                            else if (StringEquality.pmg(columns[k], StringTable.GetString(621239)))
                            {
                                string extra = StringJoiner2.pke(new string[]
                                {
                                    StringTable.GetString(620986),
                                    IntToString.pvz(ref page),
                                    StringTable.GetString(414203),
                                    IntToString.pvz(ref detailNo),
                                    StringTable.GetString(621699),
                                    InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(subRecord, columns[k]))),
                                    StringTable.GetString(443541)
                                });
                                output.OpenConnection(extra);
                            }
                            else if (StringEquality.pmg(columns[k], StringTable.GetString(397298)))
                            {
                                // This text takes both 397298 and 620334 from the sub-record
                                // rather than columns[k] alone.
                                string extra = StringJoiner2.pke(new string[]
                                {
                                    StringTable.GetString(620461),
                                    IntToString.pvz(ref page),
                                    StringTable.GetString(414203),
                                    IntToString.pvz(ref detailNo),
                                    StringTable.GetString(443563),
                                    InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(subRecord, StringTable.GetString(397298)))),
                                    StringTable.GetString(443560),
                                    InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(subRecord, StringTable.GetString(620334)))),
                                    StringTable.GetString(443541)
                                });
                                output.OpenConnection(extra);
                            }
                            else
                            {
                                text = StringJoiner.ConcatThree(text, headers[k], StringTable.GetString(414203));
                                string cell = ObjectToString.ovo(HashtableReader.ppc(subRecord, columns[k]));
                                // Values equal to 473402 or 620317 are written as empty strings.
                                if (StringEquality.pmg(cell, StringTable.GetString(473402)) || StringEquality.pmg(cell, StringTable.GetString(620317)))
                                {
                                    cell = "";
                                }
                                // For 617178 and 617158, a cell gets 620300 appended when
                                // StringComparer2.pho holds against "" and
                                // SelfInstanceHolder115.qvn returns -1 for the char from
                                // ConstantProvider.ohc(110).
                                if (StringEquality.pmg(columns[k], StringTable.GetString(617178)) || StringEquality.pmg(columns[k], StringTable.GetString(617158)))
                                {
                                    if (StringComparer2.pho(cell, "") && SelfInstanceHolder115.qvn(cell, (char)ConstantProvider.ohc(110)) == -1)
                                    {
                                        cell = StringAppender.ovq(cell, StringTable.GetString(620300));
                                    }
                                }
                                values = FormatJoiner.phc(values, StringTable.GetString(443807), InputValidator.opf(cell), StringTable.GetString(414172));
                            }
                        }
                        values = StringSlicer.opn(values, 0, StringLength.oox(values) - 1);
                        text = StringSlicer.opn(text, 0, StringLength.oox(text) - 1);
                        text = StringJoiner.ConcatThree(text, values, StringTable.GetString(503413));
                        output.OpenConnection(text);

                        // details is a new list for each sub-record, so the detail rows of one
                        // detailNo never mix with another's.
                        ArrayList details = ListFactory2.qcv();
                        Hashtable detail = null;
                        // This filter joins groupNo and detailNo with 620287, narrowing the detail
                        // read to this one sub-record.
                        text = FormatJoiner.phc(StringTable.GetString(617210), IntToString.pvz(ref groupNo), StringTable.GetString(620287), IntToString.pvz(ref detailNo));
                        if (source.FillRecordMaps(ref details, StringTable.GetString(620268), StringTable.GetString(620236), text, false))
                        {
                            for (int d = 0; d < ListCounter.qdr(details); d++)
                            {
                                detail = (Hashtable)ListAccess.qdb(details, d);
                                int position = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(620236))));
                                string kind = ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(620219)));
                                // A position above 6 sends three texts at once, one for each value
                                // key (690568, 690557, 691349), each carrying page, detailNo,
                                // position and a tag. A position of 6 or below instead builds one
                                // combined text, which the block after the branch chain sends.
                                if (position > 6)
                                {
                                    // The first value's tag is 620221, or 620202 when kind equals
                                    // 620209; the second and third values use the fixed tags
                                    // 690562 and 691354.
                                    string suffix = StringTable.GetString(620221);
                                    if (StringEquality.pmg(kind, StringTable.GetString(620209)))
                                    {
                                        suffix = StringTable.GetString(620202);
                                    }

                                    object firstValue = HashtableReader.ppc(detail, StringTable.GetString(690568));
                                    // When HashtableReader.ppc returns null, null goes into the
                                    // array for StringJoiner2.pke instead of a value passed
                                    // through InputValidator.opf.
                                    string firstText = firstValue == null ? null : InputValidator.opf(ObjectToString.ovo(firstValue));
                                    text = StringJoiner2.pke(new string[]
                                    {
                                        StringTable.GetString(690655),
                                        IntToString.pvz(ref page),
                                        StringTable.GetString(414203),
                                        IntToString.pvz(ref detailNo),
                                        StringTable.GetString(443563),
                                        IntToString.pvz(ref position),
                                        suffix,
                                        StringTable.GetString(443560),
                                        firstText,
                                        StringTable.GetString(443541)
                                    });
                                    output.OpenConnection(text);

                                    object secondValue = HashtableReader.ppc(detail, StringTable.GetString(690557));
                                    string secondText = secondValue == null ? null : InputValidator.opf(ObjectToString.ovo(secondValue));
                                    text = StringJoiner2.pke(new string[]
                                    {
                                        StringTable.GetString(690655),
                                        IntToString.pvz(ref page),
                                        StringTable.GetString(414203),
                                        IntToString.pvz(ref detailNo),
                                        StringTable.GetString(443563),
                                        IntToString.pvz(ref position),
                                        StringTable.GetString(690562),
                                        secondText,
                                        StringTable.GetString(443541)
                                    });
                                    output.OpenConnection(text);

                                    object thirdValue = HashtableReader.ppc(detail, StringTable.GetString(691349));
                                    string thirdText = thirdValue == null ? null : InputValidator.opf(ObjectToString.ovo(thirdValue));
                                    text = StringJoiner2.pke(new string[]
                                    {
                                        StringTable.GetString(690655),
                                        IntToString.pvz(ref page),
                                        StringTable.GetString(414203),
                                        IntToString.pvz(ref detailNo),
                                        StringTable.GetString(443563),
                                        IntToString.pvz(ref position),
                                        StringTable.GetString(691354),
                                        thirdText,
                                        StringTable.GetString(443541)
                                    });
                                    output.OpenConnection(text);
                                }
                                else if (StringEquality.pmg(kind, StringTable.GetString(459093)))
                                {
                                    // Kind 459093 writes one slot, ConstantProvider.ohc(55) plus
                                    // position, so position 3 gives that base plus 3.
                                    int slot = ConstantProvider.ohc(55) + position;
                                    text = StringJoiner2.pke(new string[]
                                    {
                                        StringTable.GetString(691342),
                                        IntToString.pvz(ref slot),
                                        StringTable.GetString(459170),
                                        InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(690568)))),
                                        StringTable.GetString(443807)
                                    });
                                }
                                else if (StringEquality.pmg(kind, StringTable.GetString(473799)) || StringEquality.pmg(kind, StringTable.GetString(691289)))
                                {
                                    // Kinds 473799 and 691289 write three slots in a block of four
                                    // per position: base ohc(113) plus position*4, then plus 2 and
                                    // plus 3. Position 2 gives base+8, base+10 and base+11; offset
                                    // 1 in each block is not used here.
                                    int firstSlot = ConstantProvider.ohc(113) + position * 4;
                                    int secondSlot = ConstantProvider.ohc(113) + position * 4 + 2;
                                    int thirdSlot = ConstantProvider.ohc(113) + position * 4 + 3;
                                    text = StringJoiner2.pke(new string[]
                                    {
                                        StringTable.GetString(691342),
                                        IntToString.pvz(ref firstSlot),
                                        StringTable.GetString(459170),
                                        InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(690568)))),
                                        StringTable.GetString(691229),
                                        IntToString.pvz(ref secondSlot),
                                        StringTable.GetString(459170),
                                        InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(691349)))),
                                        StringTable.GetString(691229),
                                        IntToString.pvz(ref thirdSlot),
                                        StringTable.GetString(459170),
                                        InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(690557)))),
                                        StringTable.GetString(443807)
                                    });
                                }
                                else if (StringEquality.pmg(kind, StringTable.GetString(620209)))
                                {
                                    // Kind 620209 takes its first slot from the ohc(125) base plus
                                    // position*4, while its second and third slots use the
                                    // ohc(113) base like the branch above.
                                    int firstSlot = ConstantProvider.ohc(125) + position * 4;
                                    int secondSlot = ConstantProvider.ohc(113) + position * 4 + 2;
                                    int thirdSlot = ConstantProvider.ohc(113) + position * 4 + 3;
                                    text = StringJoiner2.pke(new string[]
                                    {
                                        StringTable.GetString(691342),
                                        IntToString.pvz(ref firstSlot),
                                        StringTable.GetString(459170),
                                        InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(690568)))),
                                        StringTable.GetString(691229),
                                        IntToString.pvz(ref secondSlot),
                                        StringTable.GetString(459170),
                                        InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(691349)))),
                                        StringTable.GetString(691229),
                                        IntToString.pvz(ref thirdSlot),
                                        StringTable.GetString(459170),
                                        InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(690557)))),
                                        StringTable.GetString(443807)
                                    });
                                }

                                // A position below 7 gets 688486, page, 688440 and detailNo
                                // appended to its combined text before the send; higher positions
                                // have already sent their three texts.
                                if (position < 7)
                                {
                                    text = StringJoiner2.pke(new string[]
                                    {
                                        text,
                                        StringTable.GetString(688486),
                                        IntToString.pvz(ref page),
                                        StringTable.GetString(688440),
                                        IntToString.pvz(ref detailNo)
                                    });
                                    output.OpenConnection(text);
                                }
                            }
                        }
                    }
                }

                // List section: ten headers and columns, with every value sent as its own text
                // rather than as one row.
                headers = new string[]
                {
                    StringTable.GetString(688420),
                    StringTable.GetString(688418),
                    StringTable.GetString(688386),
                    StringTable.GetString(617158),
                    StringTable.GetString(688383),
                    StringTable.GetString(688380),
                    StringTable.GetString(688377),
                    StringTable.GetString(688373),
                    StringTable.GetString(688330),
                    StringTable.GetString(688327)
                };
                columns = new string[]
                {
                    StringTable.GetString(617191),
                    StringTable.GetString(617178),
                    StringTable.GetString(395309),
                    StringTable.GetString(617158),
                    StringTable.GetString(621308),
                    StringTable.GetString(690159),
                    StringTable.GetString(690017),
                    StringTable.GetString(614946),
                    StringTable.GetString(689962),
                    StringTable.GetString(689944)
                };
                text = StringAppender.ovq(StringTable.GetString(617210), IntToString.pvz(ref groupNo));
                if (source.FillRecordMaps(ref subRecords, StringTable.GetString(689896), StringTable.GetString(617191), text, false))
                {
                    // rowNo starts at 0 for each page record and counts every sub-record, so the
                    // rows of each group are numbered 1, 2, 3 whatever the source stored in its
                    // first column.
                    int rowNo = 0;
                    for (int j = 0; j < ListCounter.qdr(subRecords); j++)
                    {
                        subRecord = (Hashtable)ListAccess.qdb(subRecords, j);
                        rowNo++;
                        for (int k = 0; k < columns.Length; k++)
                        {
                            if (k == 0)
                            {
                                // The first column's stored value is replaced by rowNo, so the
                                // first text of each row carries the running number.
                                HashtableWriter2.pfw(subRecord, columns[k], IntToString.pvz(ref rowNo));
                            }
                            // Each text carries page, rowNo, the header and one quoted value, so
                            // one sub-record gives ten sends.
                            string rowText = StringJoiner2.pke(new string[]
                            {
                                StringTable.GetString(620986),
                                IntToString.pvz(ref page),
                                StringTable.GetString(414203),
                                IntToString.pvz(ref rowNo),
                                StringTable.GetString(689875),
                                headers[k],
                                StringTable.GetString(443560),
                                InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(subRecord, columns[k]))),
                                StringTable.GetString(443541)
                            });
                            output.OpenConnection(rowText);
                        }
                    }
                }
                // page advances only after all nested rows of this record, so every text from one
                // record shares a page.
                page++;
            }
        }

        #region fm.progressBar1
        ProgressReset.qdz(progressBar);
        UiPump.qeb();
        #endregion

        // Number section: each row's 529338 value is sent and also stored in itemNumbers under its
        // 443697 index for the link section that follows.
        if (source.FillRecordMaps(ref records, StringTable.GetString(689814), StringTable.GetString(443697), "", false))
        {
            for (int i = 0; i < ListCounter.qdr(records); i++)
            {
                record = (Hashtable)ListAccess.qdb(records, i);
                int index = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(443697))));
                text = StringJoiner.ConcatThree(
                    StringTable.GetString(689748),
                    InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(529338)))),
                    StringTable.GetString(689665));
                output.OpenConnection(text);
                SelfInstanceHolder247.rft(itemNumbers, index, ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(529338))));
            }
        }

        #region fm.progressBar1
        ProgressReset.qdz(progressBar);
        UiPump.qeb();
        #endregion

        // Link section: it must run after the group, material, sample and number sections because
        // it reads all four of their maps.
        if (source.FillRecordMaps(ref subRecords, StringTable.GetString(689632), StringTable.GetString(689582), "", false))
        {
            // sampleRow and otherRow start at 1 and each rises only in its own branch, so rows
            // falling into sample, other, sample get sampleRow 1, otherRow 1, sampleRow 2.
            int sampleRow = 1;
            int otherRow = 1;
            for (int i = 0; i < ListCounter.qdr(subRecords); i++)
            {
                subRecord = (Hashtable)ListAccess.qdb(subRecords, i);
                // The weight is parsed and formatted with 572091 once, then used by whichever
                // branch runs.
                float weight = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(subRecord, StringTable.GetString(704134))));
                string weightText = FloatFormatter.qen(ref weight, StringTable.GetString(572091));
                int materialLine = 0;
                int sampleLine = 0;
                int groupLine = 0;
                // Each map is read with rda only when rfv returns true for the parsed key;
                // otherwise that line stays 0 in the text.
                if (SelfInstanceHolder248.rfv(materialLines, NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(subRecord, StringTable.GetString(704043))))))
                {
                    materialLine = SelfInstanceHolder212.rda(materialLines, NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(subRecord, StringTable.GetString(704043)))));
                }
                if (SelfInstanceHolder248.rfv(sampleLines, NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(subRecord, StringTable.GetString(703949))))))
                {
                    sampleLine = SelfInstanceHolder212.rda(sampleLines, NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(subRecord, StringTable.GetString(703949)))));
                }
                if (SelfInstanceHolder248.rfv(groupLines, NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(subRecord, StringTable.GetString(703854))))))
                {
                    groupLine = SelfInstanceHolder212.rda(groupLines, NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(subRecord, StringTable.GetString(703854)))));
                }

                // The branch is chosen by priority. A 703737 value above -1 writes the item from
                // itemNumbers for that number. Otherwise a 703949 value above -1 writes a numbered
                // sample link using sampleLine, and otherwise a numbered other link is written. A
                // row with both values set takes only the first branch.
                if (NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(subRecord, StringTable.GetString(703737)))) > -1)
                {
                    text = StringJoiner2.pke(new string[]
                    {
                        StringTable.GetString(703570),
                        IntToString.pvz(ref materialLine),
                        StringTable.GetString(701336),
                        IntToString.pvz(ref groupLine),
                        StringTable.GetString(701248),
                        InputValidator.opf(SelfInstanceHolder249.rfx(itemNumbers, NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(subRecord, StringTable.GetString(703737)))))),
                        StringTable.GetString(701153),
                        weightText,
                        StringTable.GetString(443541)
                    });
                }
                else if (NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(subRecord, StringTable.GetString(703949)))) > -1)
                {
                    text = StringJoiner2.pke(new string[]
                    {
                        StringTable.GetString(700721),
                        IntToString.pvz(ref sampleRow),
                        StringTable.GetString(414203),
                        IntToString.pvz(ref sampleLine),
                        StringTable.GetString(414203),
                        IntToString.pvz(ref materialLine),
                        StringTable.GetString(701336),
                        IntToString.pvz(ref groupLine),
                        StringTable.GetString(701248),
                        weightText,
                        StringTable.GetString(443541)
                    });
                    sampleRow++;
                }
                else
                {
                    text = StringJoiner2.pke(new string[]
                    {
                        StringTable.GetString(702314),
                        IntToString.pvz(ref otherRow),
                        StringTable.GetString(414203),
                        IntToString.pvz(ref materialLine),
                        StringTable.GetString(701336),
                        IntToString.pvz(ref groupLine),
                        StringTable.GetString(701248),
                        weightText,
                        StringTable.GetString(443541)
                    });
                    otherRow++;
                }
                output.OpenConnection(text);
            }
        }

        #region fm.progressBar1
        ProgressReset.qdz(progressBar);
        UiPump.qeb();
        #endregion

        // Thirty-four fields, each written as its own key/value text tied to the record's output
        // line.
        fields = new string[]
        {
            StringTable.GetString(701955),
            StringTable.GetString(701855),
            StringTable.GetString(701760),
            StringTable.GetString(701649),
            StringTable.GetString(701442),
            StringTable.GetString(707464),
            StringTable.GetString(707256),
            StringTable.GetString(707198),
            StringTable.GetString(707192),
            StringTable.GetString(706678),
            StringTable.GetString(706595),
            StringTable.GetString(708487),
            StringTable.GetString(708423),
            StringTable.GetString(708299),
            StringTable.GetString(711932),
            StringTable.GetString(711882),
            StringTable.GetString(711876),
            StringTable.GetString(711862),
            StringTable.GetString(711849),
            StringTable.GetString(711840),
            StringTable.GetString(711827),
            StringTable.GetString(711809),
            StringTable.GetString(711802),
            StringTable.GetString(711754),
            StringTable.GetString(711712),
            StringTable.GetString(711694),
            StringTable.GetString(709631),
            StringTable.GetString(709624),
            StringTable.GetString(709617),
            StringTable.GetString(709610),
            StringTable.GetString(709603),
            StringTable.GetString(709596),
            StringTable.GetString(709589),
            StringTable.GetString(709582)
        };
        if (source.FillRecordMaps(ref records, StringTable.GetString(709546), StringTable.GetString(455469), "", false))
        {
            for (int i = 0; i < ListCounter.qdr(records); i++)
            {
                record = (Hashtable)ListAccess.qdb(records, i);
                string column = "";
                // columnNo from 443950 becomes one char, ConstantProvider.ohc(140) plus columnNo,
                // as in the group section. A negative number leaves column empty, and the checked
                // cast throws OverflowException when the sum leaves the char range.
                int columnNo = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(443950))));
                if (columnNo >= 0)
                {
                    char columnChar = checked((char)(columnNo + ConstantProvider.ohc(140)));
                    column = CharToString.pnc(ref columnChar);
                }

                string name = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(455469)));
                // A name equal to 473402 is written as empty.
                if (StringEquality.pmg(name, StringTable.GetString(473402)))
                {
                    name = "";
                }

                // column goes into the text without InputValidator.opf, unlike every other value
                // in this row.
                text = StringJoiner2.pke(new string[]
                {
                    StringTable.GetString(709383),
                    InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(395309)))),
                    StringTable.GetString(443560),
                    InputValidator.opf(name),
                    StringTable.GetString(443560),
                    InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(709161)))),
                    StringTable.GetString(443560),
                    column,
                    StringTable.GetString(443560),
                    InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(480813)))),
                    StringTable.GetString(443560),
                    InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(709120)))),
                    StringTable.GetString(443560),
                    InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(486440)))),
                    StringTable.GetString(443560),
                    InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(621296)))),
                    StringTable.GetString(443541)
                });
                output.OpenConnection(text);

                // The LastIndex read right after the main text ties every field text of this
                // record to that output line.
                int line = output.LastIndex;
                for (int k = 0; k < fields.Length; k++)
                {
                    string cell = ObjectToString.ovo(HashtableReader.ppc(record, fields[k]));
                    // The key is the field name with 709082 replaced by "", and it goes into the
                    // text without InputValidator.opf.
                    string key = StringReplacer.plo(fields[k], StringTable.GetString(709082), "");
                    text = StringJoiner2.pke(new string[]
                    {
                        StringTable.GetString(709013),
                        IntToString.pvz(ref line),
                        StringTable.GetString(443563),
                        key,
                        StringTable.GetString(443560),
                        InputValidator.opf(cell),
                        StringTable.GetString(443541)
                    });
                    output.OpenConnection(text);
                }
            }
        }

        #region fm.progressBar1
        ProgressReset.qdz(progressBar);
        UiPump.qeb();
        #endregion

        // source is disconnected before the closing provider text, which goes only to output.
        source.Disconnect();
        text = StringTable.GetString(708859);
        if (StringEquality.pmg(settings.ProviderName, StringTable.GetString(443707)))
        {
            output.OpenConnection(text);
        }
        // Save and Disconnect run only when this method connected output itself; in automated mode
        // the borrowed settings.Loader is left connected.
        if (!this.isAutomated)
        {
            output.Save("");
            output.Disconnect();
        }
        return true;
    }
}
