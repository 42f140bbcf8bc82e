/*
 * Copies the records of a source store into a target store in a fixed series of stages, one per
 * record kind. Each stage reads rows with source.FillRecordMaps into a list of Hashtables keyed by
 * column name. It then builds a text from string-table fragments and column values and hands that
 * text to target.OpenConnection. The indexes the target reports through LastIndex are kept in
 * dictionaries keyed by source ids, so later stages can translate references; this makes the stage
 * order binding. The progress bar is stepped between stages, and the method returns false only
 * when the interactive connection or database checks fail.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

internal sealed partial class BackupJob2
{
    /// <summary>
    /// Runs the whole copy from the source into the target and returns true once every stage has
    /// run. When isAutomated is false, the method opens, prepares, saves and disconnects the target
    /// itself. When isAutomated is true, it writes through settings.Loader and leaves that loader
    /// open for its owner. progressBar is passed by reference, but it is only stepped here and
    /// never reassigned.
    /// </summary>
    internal bool Export3(string targetConnection, string sourceConnection, ref ProgressBar progressBar)
    {
        // text is the single working buffer, reused for every text sent to the target. text2 and
        // text3 are filled while walking the rows of the fourth stage and keep the values from the
        // last row visited. The eighth stage writes them into every parent row it creates, so they
        // stay empty if the fourth stage found no rows.
        string text = "";
        string text2 = "";
        string text3 = "";
        // array holds the target-side names and array2 the matching source column names. Each
        // stage reassigns both, and each loop is bounded by array2.Length while indexing array
        // with the same counter. The two arrays must therefore stay equal in length and aligned in
        // order.
        string[] array;
        string[] array2;
        // arrayList is refilled by every top-level FillRecordMaps call. arrayList2 holds the child
        // rows of each parent in the eighth stage and the rows of the tenth stage.
        ArrayList arrayList = ListFactory2.Create();
        ArrayList arrayList2 = ListFactory2.Create();
        Hashtable hashtable = null;
        Hashtable hashtable2 = null;
        List<string> list = ListFactory3.Create();
        // query maps a source key read in the seventh stage to the target's LastIndex for that
        // row. query2 does the same for the second stage and query3 for the first. The tenth stage
        // reads all three to rewrite references, so these stages must run before it.
        Dictionary<int, int> query = SelfInstanceHolder210.Create();
        Dictionary<int, int> query2 = SelfInstanceHolder210.Create();
        Dictionary<int, int> query3 = SelfInstanceHolder210.Create();
        // Maps keys read in the ninth stage to the raw, uncleaned value of one column; the tenth
        // stage looks values up here.
        Dictionary<int, string> dictionary = SelfInstanceHolder245.Create();
        // Filled in the fifth stage and consulted in the seventh. Its keys are a string-table
        // prefix followed by a one-based number, and its values are names with one fragment
        // replaced.
        Dictionary<string, string> dictionary2 = DictionaryFactory4.Create();
        SessionContext session = new SessionContext();
        // target receives every assembled text. source is only read, through FillRecordMaps, and
        // is disconnected after the last stage.
        RecordLoader target = new RecordLoader();
        RecordLoader source = new RecordLoader();
        PathResolver resolver = new PathResolver();
        // Scratch integer: IntToString.Convert takes its argument by reference, so a computed
        // number must be stored in a variable before it can be formatted.
        int temp;
        target.ConnectionString = targetConnection;
        target.ProviderName2 = settings.ProviderName;
        source.ConnectionString = sourceConnection;
        // The source provider name comes from the string table rather than from settings, so only
        // the target follows the configured provider.
        source.ProviderName2 = StringTable.GetString(766997);
        // The source is connected first and stays connected through every stage until the
        // Disconnect call after the last one.
        source.Connect();
        // Prepares the progress bar before any stage runs. After each stage the same pair,
        // ProgressReset.Apply and UiPump.Run, is repeated; a new stage should follow that pattern
        // so the bar keeps advancing between stages.
        ActionRunnerC.Run(progressBar, 0);
        ProgressHelper.Apply(progressBar, 11);
        ActionRunnerA.Run(progressBar, 0);
        ActionRunnerD.Run(progressBar, 1);
        // Interactive mode: the method owns the target connection, so it checks, connects and
        // prepares the target here and saves and disconnects it at the end.
        if (!isAutomated)
        {
            // Checks the target connection string and provider through session before the loader
            // connects. On failure an error box is shown, and nothing has been read or written
            // yet.
            if (!session.CanConnect(targetConnection, settings.ProviderName))
            {
                MessageDisplay.Show(StringTable.GetString(773007), StringTable.GetString(772969), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The loader gets the settings and connects only after the check passes. session is
            // then given this same loader, so EnsureDatabase works through the open connection.
            target.Options = settings;
            target.Connect();
            session.Loader = target;
            // If the database named in settings cannot be ensured, the same error box as above is
            // shown and the method stops before any record is read.
            if (!session.EnsureDatabase(settings.DatabaseName))
            {
                MessageDisplay.Show(StringTable.GetString(773007), StringTable.GetString(772969), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // target is passed by reference, so from here on the loader used is whatever the
            // variable holds after RegisterLoader returns.
            settings.RegisterLoader(StringTable.GetString(772963), ref target);
            // Two texts are sent in order, first one built around settings.SourceName and then one
            // around settings.DatabaseName. Both pass through OpenConnection exactly like the
            // record texts sent later.
            text = StringJoiner.ConcatThree(StringTable.GetString(772956), settings.SourceName, StringTable.GetString(772898));
            target.OpenConnection(text);
            text = StringJoiner.ConcatThree(StringTable.GetString(772871), settings.DatabaseName, StringTable.GetString(772898));
            target.OpenConnection(text);
        }
        else
        {
            // Automated mode uses the loader already held by settings. The connection string and
            // provider assigned to the new RecordLoader above are therefore not used, and
            // targetConnection has no effect in this branch.
            target = settings.Loader;
        }
        // End-of-stage pair, repeated after every stage below.
        ProgressReset.Apply(progressBar);
        UiPump.Run();
        // This provider-specific text is sent only when the target provider equals one
        // string-table name. The closing text near the end is sent under the same test, so the two
        // checks must stay in step.
        text = StringTable.GetString(772788);
        if (StringEquality.AreEqual(settings.ProviderName, StringTable.GetString(772760)))
        {
            target.OpenConnection(text);
        }
        // First stage. FillRecordMaps fills arrayList with one Hashtable per row and reports
        // whether anything was read. When it reports false, the whole stage is skipped, including
        // the text sent before its loop.
        if (source.FillRecordMaps(ref arrayList, StringTable.GetString(772753), StringTable.GetString(772735), "", false))
        {
            // Sent once per run, and only when this stage read at least one row.
            text = StringTable.GetString(772716);
            target.OpenConnection(text);
            for (int i = 0; i < ListCounter.Count(arrayList); i++)
            {
                hashtable = (Hashtable)ListAccess.Get(arrayList, i);
                // The row's source key, which becomes the key in query3.
                int num = NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(772735))));
                // Each row gets a single character equal to its position plus a fixed offset, so
                // rows 0, 1 and 2 receive consecutive characters. The checked cast throws
                // OverflowException if the sum leaves the char range. The eleventh stage adds the
                // same offset to a stored column value.
                char c = checked((char)(i + ConstantProvider.GetValue(140)));
                text = StringJoiner2.Join(new string[]
                {
                    StringTable.GetString(772683),
                    InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(772599)))),
                    StringTable.GetString(772584),
                    CharToString.Convert(ref c),
                    StringTable.GetString(772581),
                    InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(772577)))),
                    StringTable.GetString(772565)
                });
                target.OpenConnection(text);
                // LastIndex is read right after this row's send, so it refers to this row; no
                // other OpenConnection call may come in between. For example, if source key 7
                // yields index 12, query3[7] becomes 12, and the tenth stage writes 12 wherever it
                // finds 7 in the matching column.
                int eia = target.LastIndex;
                SelfInstanceHolder211.Put(query3, num, eia);
            }
        }
        ProgressReset.Apply(progressBar);
        UiPump.Run();
        // Second stage. It is built like the first, except that a one-based row number replaces
        // the character code.
        if (source.FillRecordMaps(ref arrayList, StringTable.GetString(772562), StringTable.GetString(772553), "", false))
        {
            for (int j = 0; j < ListCounter.Count(arrayList); j++)
            {
                hashtable = (Hashtable)ListAccess.Get(arrayList, j);
                int num2 = NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(772553))));
                // One-based position: the first row gets 1 and the fifth gets 5. checked makes an
                // overflow throw instead of wrapping.
                temp = checked(j + 1);
                text = StringJoiner2.Join(new string[]
                {
                    StringTable.GetString(772544),
                    IntToString.Convert(ref temp),
                    StringTable.GetString(772584),
                    InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(772477)))),
                    StringTable.GetString(772581),
                    InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(772577)))),
                    StringTable.GetString(772565)
                });
                target.OpenConnection(text);
                int eia2 = target.LastIndex;
                // Records source key to target index in query2, which the tenth stage reads.
                SelfInstanceHolder211.Put(query2, num2, eia2);
            }
        }
        ProgressReset.Apply(progressBar);
        UiPump.Run();
        // Third stage: four target names, paired by position with four source columns.
        array = new string[]
        {
            StringTable.GetString(772472),
            StringTable.GetString(772459),
            StringTable.GetString(772440),
            StringTable.GetString(772423)
        };
        array2 = new string[]
        {
            StringTable.GetString(772406),
            StringTable.GetString(772398),
            StringTable.GetString(772388),
            StringTable.GetString(772375)
        };
        // Sent unconditionally, even when this stage then reads no rows.
        text = StringTable.GetString(772362);
        target.OpenConnection(text);
        if (source.FillRecordMaps(ref arrayList, StringTable.GetString(772309), StringTable.GetString(772406), "", false))
        {
            for (int k = 0; k < ListCounter.Count(arrayList); k++)
            {
                hashtable = (Hashtable)ListAccess.Get(arrayList, k);
                // Each row is sent as two lists. text collects the target names, each followed by
                // a separator fragment. text4 collects the values, each cleaned and wrapped
                // between two fragments.
                text = StringTable.GetString(772291);
                string text4 = StringTable.GetString(772236);
                for (int l = 0; l < array2.Length; l++)
                {
                    text = StringJoiner.ConcatThree(text, array[l], StringTable.GetString(772225));
                    text4 = FormatJoiner.Concat(text4, StringTable.GetString(772898), InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable, array2[l]))), StringTable.GetString(772183));
                }
                // Drops the last character of both lists, which is the tail of the fragment added
                // after the final item, then joins prefix and names, the values, and a closing
                // fragment. Trimming one character relies on the loop having added at least one
                // item.
                text4 = StringSlicer.Slice(text4, 0, StringLength.Of(text4) - 1);
                text = StringSlicer.Slice(text, 0, StringLength.Of(text) - 1);
                text = StringJoiner.ConcatThree(text, text4, StringTable.GetString(772146));
                target.OpenConnection(text);
            }
        }
        ProgressReset.Apply(progressBar);
        UiPump.Run();
        // Fourth stage: 24 target names and 24 source columns. Each row here is sent as one run of
        // name, fragment, value, fragment groups rather than as separate name and value lists.
        array = new string[]
        {
            StringTable.GetString(774129),
            StringTable.GetString(774116),
            StringTable.GetString(774102),
            StringTable.GetString(774084),
            StringTable.GetString(774072),
            StringTable.GetString(774061),
            StringTable.GetString(774050),
            StringTable.GetString(774039),
            StringTable.GetString(774026),
            StringTable.GetString(774018),
            StringTable.GetString(774003),
            StringTable.GetString(773986),
            StringTable.GetString(773972),
            StringTable.GetString(773961),
            StringTable.GetString(773951),
            StringTable.GetString(773938),
            StringTable.GetString(773929),
            StringTable.GetString(773892),
            StringTable.GetString(773879),
            StringTable.GetString(773844),
            StringTable.GetString(773830),
            StringTable.GetString(773795),
            StringTable.GetString(773760),
            StringTable.GetString(773722)
        };
        array2 = new string[]
        {
            StringTable.GetString(772108),
            StringTable.GetString(773683),
            StringTable.GetString(773649),
            StringTable.GetString(773632),
            StringTable.GetString(773624),
            StringTable.GetString(773578),
            StringTable.GetString(773556),
            StringTable.GetString(773542),
            StringTable.GetString(773526),
            StringTable.GetString(773504),
            StringTable.GetString(773485),
            StringTable.GetString(773464),
            StringTable.GetString(773454),
            StringTable.GetString(773447),
            StringTable.GetString(773441),
            StringTable.GetString(773431),
            StringTable.GetString(773420),
            StringTable.GetString(773408),
            StringTable.GetString(773399),
            StringTable.GetString(773390),
            StringTable.GetString(773380),
            StringTable.GetString(773368),
            StringTable.GetString(773335),
            StringTable.GetString(773309)
        };
        if (source.FillRecordMaps(ref arrayList, StringTable.GetString(772125), StringTable.GetString(772108), "", false))
        {
            for (int m = 0; m < ListCounter.Count(arrayList); m++)
            {
                hashtable = (Hashtable)ListAccess.Get(arrayList, m);
                // Each row starts from a fixed prefix, and every column adds one group to it.
                text = StringTable.GetString(773297);
                for (int n = 0; n < array2.Length; n++)
                {
                    // Two columns are also copied into text2 and text3 before their group is
                    // built. These assignments run on every row, so the last row read wins.
                    if (StringEquality.AreEqual(array[n], StringTable.GetString(774084)))
                    {
                        text2 = ObjectToString.Convert(HashtableReader.Get(hashtable, array2[n]));
                    }
                    if (StringEquality.AreEqual(array[n], StringTable.GetString(774072)))
                    {
                        text3 = ObjectToString.Convert(HashtableReader.Get(hashtable, array2[n]));
                    }
                    // This column's value is taken from column 773556 rather than from its own
                    // column. One fragment is removed from that value, and the result is passed
                    // through ApplyPathSuffix with the target name.
                    if (StringEquality.AreEqual(array[n], StringTable.GetString(774050)))
                    {
                        text = StringJoiner2.Join(new string[]
                        {
                            text,
                            array[n],
                            StringTable.GetString(773264),
                            PathResolver.ApplyPathSuffix(array[n], StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(773556))), StringTable.GetString(773236), "")),
                            StringTable.GetString(772183)
                        });
                    }
                    else if (StringEquality.AreEqual(array[n], StringTable.GetString(774039)))
                    {
                        // If shared column 773556 equals one fragment, its value in this row's
                        // Hashtable is overwritten with another. This branch sits at array
                        // position 7, after the position-6 branch has already read that column for
                        // the same row. Only this branch and later readers of the row see the
                        // replacement.
                        if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(773556))), StringTable.GetString(773234)))
                        {
                            HashtableWriter2.Set(hashtable, StringTable.GetString(773556), StringTable.GetString(773232));
                        }
                        // The value is shared column 773556 and this column's own value, each with
                        // the same fragment removed, joined by a separator fragment, then passed
                        // through ApplyPathSuffix.
                        text = StringJoiner2.Join(new string[]
                        {
                            text,
                            array[n],
                            StringTable.GetString(773264),
                            PathResolver.ApplyPathSuffix(array[n], StringJoiner.ConcatThree(StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(773556))), StringTable.GetString(773236), ""), StringTable.GetString(773228), StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(hashtable, array2[n])), StringTable.GetString(773236), ""))),
                            StringTable.GetString(772183)
                        });
                    }
                    else if (StringEquality.AreEqual(array[n], StringTable.GetString(774003)))
                    {
                        // Joins column 773504, with fragment 773236 removed, directly to this
                        // column's own value. The own value has a different fragment, 773228,
                        // removed instead.
                        text = StringJoiner2.Join(new string[]
                        {
                            text,
                            array[n],
                            StringTable.GetString(773264),
                            PathResolver.ApplyPathSuffix(array[n], StringAppender.Append(StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(773504))), StringTable.GetString(773236), ""), StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(hashtable, array2[n])), StringTable.GetString(773228), ""))),
                            StringTable.GetString(772183)
                        });
                    }
                    else if (StringEquality.AreEqual(array[n], StringTable.GetString(773760)))
                    {
                        // Removes the same fragment from column 773368 and from this column, joins
                        // the two with a separator fragment, and passes the result through
                        // ApplyPathSuffix with the target name.
                        string text5 = PathResolver.ApplyPathSuffix(array[n], StringJoiner.ConcatThree(StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(773368))), StringTable.GetString(773236), ""), StringTable.GetString(773217), StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(hashtable, array2[n])), StringTable.GetString(773236), "")));
                        string text6 = text5;
                        char[] array5 = new char[]
                        {
                            (char)ConstantProvider.GetValue(139)
                        };
                        // Splits on one character taken from ConstantProvider. When there are at
                        // least two pieces, only the second is kept, so text before the first
                        // split character and after the second is dropped. For example, pieces a,
                        // b, c leave b. A value without the character is used whole.
                        string[] array6 = StringSplitter.Split(text6, array5);
                        if (array6.Length > 1)
                        {
                            text5 = array6[1];
                        }
                        text = StringJoiner2.Join(new string[]
                        {
                            text,
                            array[n],
                            StringTable.GetString(773264),
                            text5,
                            StringTable.GetString(772183)
                        });
                    }
                    else
                    {
                        // All remaining columns: the column's own value with one fragment removed,
                        // passed through ApplyPathSuffix with its target name.
                        text = StringJoiner2.Join(new string[]
                        {
                            text,
                            array[n],
                            StringTable.GetString(773264),
                            PathResolver.ApplyPathSuffix(array[n], StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(hashtable, array2[n])), StringTable.GetString(773236), "")),
                            StringTable.GetString(772183)
                        });
                    }
                }
                // Removes the final character left by the last group's closing fragment before the
                // row is sent.
                text = StringSlicer.Slice(text, 0, StringLength.Of(text) - 1);
                target.OpenConnection(text);
            }
        }
        ProgressReset.Apply(progressBar);
        UiPump.Run();
        // Fifth stage. It reads rows keyed by column 771038 and acts only on those whose column
        // 773157 passes StringComparer2.Compare against fragment 771017. Later stages replace that
        // same fragment with an empty value.
        array2 = new string[]
        {
            StringTable.GetString(773157),
            StringTable.GetString(772577)
        };
        if (source.FillRecordMaps(ref arrayList, StringTable.GetString(773136), StringTable.GetString(771038), "", false))
        {
            for (int num3 = 0; num3 < ListCounter.Count(arrayList); num3++)
            {
                hashtable = (Hashtable)ListAccess.Get(arrayList, num3);
                if (StringComparer2.Compare(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(773157))), StringTable.GetString(771017)))
                {
                    ListAdder.Add(list, ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(772577))));
                    // Sends a text built around the name, with every occurrence of one fragment
                    // replaced by another. The same replaced name is stored in dictionary2 below.
                    text = StringJoiner.ConcatThree(StringTable.GetString(770998), StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(772577))), StringTable.GetString(772898), StringTable.GetString(770859)), StringTable.GetString(770850));
                    target.OpenConnection(text);
                    // The key is a fixed prefix plus the stored number plus one. For example, a
                    // row whose column 773157 holds 2 is stored under the prefix followed by 3.
                    // Two rows holding the same number produce the same key.
                    temp = checked(NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(773157)))) + 1);
                    ColumnDictionaryAdder.Add(dictionary2, StringAppender.Append(StringTable.GetString(770844), IntToString.Convert(ref temp)), StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(772577))), StringTable.GetString(772898), StringTable.GetString(770859)));
                }
            }
        }
        ProgressReset.Apply(progressBar);
        UiPump.Run();
        // Sixth stage: 18 names paired with 18 columns, sent as name and value groups as in the
        // fourth stage. There are no special columns, and every value is cleaned before
        // ApplyPathSuffix.
        array = new string[]
        {
            StringTable.GetString(770836),
            StringTable.GetString(770819),
            StringTable.GetString(770778),
            StringTable.GetString(770744),
            StringTable.GetString(770720),
            StringTable.GetString(770698),
            StringTable.GetString(770663),
            StringTable.GetString(770630),
            StringTable.GetString(770597),
            StringTable.GetString(770558),
            StringTable.GetString(770212),
            StringTable.GetString(770177),
            StringTable.GetString(770163),
            StringTable.GetString(770135),
            StringTable.GetString(771911),
            StringTable.GetString(771877),
            StringTable.GetString(771859),
            StringTable.GetString(771838)
        };
        array2 = new string[]
        {
            StringTable.GetString(771826),
            StringTable.GetString(771812),
            StringTable.GetString(771792),
            StringTable.GetString(771770),
            StringTable.GetString(771754),
            StringTable.GetString(771734),
            StringTable.GetString(771717),
            StringTable.GetString(771697),
            StringTable.GetString(771578),
            StringTable.GetString(771559),
            StringTable.GetString(771537),
            StringTable.GetString(771515),
            StringTable.GetString(771504),
            StringTable.GetString(771489),
            StringTable.GetString(771469),
            StringTable.GetString(771446),
            StringTable.GetString(771426),
            StringTable.GetString(771414)
        };
        if (source.FillRecordMaps(ref arrayList, StringTable.GetString(771399), StringTable.GetString(771826), "", false))
        {
            for (int num4 = 0; num4 < ListCounter.Count(arrayList); num4++)
            {
                hashtable = (Hashtable)ListAccess.Get(arrayList, num4);
                text = StringTable.GetString(771382);
                for (int num5 = 0; num5 < array2.Length; num5++)
                {
                    text = StringJoiner2.Join(new string[]
                    {
                        text,
                        array[num5],
                        StringTable.GetString(773264),
                        PathResolver.ApplyPathSuffix(array[num5], InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable, array2[num5])))),
                        StringTable.GetString(772183)
                    });
                }
                // Drops the tail of the last group's closing fragment before sending.
                text = StringSlicer.Slice(text, 0, StringLength.Of(text) - 1);
                target.OpenConnection(text);
            }
        }
        ProgressReset.Apply(progressBar);
        UiPump.Run();
        // Seventh stage: six names and six columns. The first column holds the row's source key
        // and the last holds a number.
        array = new string[]
        {
            StringTable.GetString(771344),
            StringTable.GetString(771334),
            StringTable.GetString(771325),
            StringTable.GetString(771313),
            StringTable.GetString(771298),
            StringTable.GetString(771284)
        };
        array2 = new string[]
        {
            StringTable.GetString(771271),
            StringTable.GetString(771261),
            StringTable.GetString(771204),
            StringTable.GetString(772577),
            StringTable.GetString(771130),
            StringTable.GetString(771119)
        };
        if (source.FillRecordMaps(ref arrayList, StringTable.GetString(771110), StringTable.GetString(771271), "", false))
        {
            for (int num6 = 0; num6 < ListCounter.Count(arrayList); num6++)
            {
                // Reset for each row; it receives the source key when the first column is
                // processed.
                int num7 = 0;
                hashtable = (Hashtable)ListAccess.Get(arrayList, num6);
                text = StringTable.GetString(771100);
                string text7 = StringTable.GetString(772236);
                for (int num8 = 0; num8 < array2.Length; num8++)
                {
                    text = StringJoiner.ConcatThree(text, array[num8], StringTable.GetString(772225));
                    if (num8 == 0)
                    {
                        // The source key is first registered in query with 0. The Hashtable value
                        // for this column is then overwritten with the loop index, which is 0
                        // here. The target therefore receives 0 for this column rather than the
                        // source key.
                        num7 = NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(hashtable, array2[num8])));
                        SelfInstanceHolder211.Put(query, num7, 0);
                        HashtableWriter2.Set(hashtable, array2[num8], IntToString.Convert(ref num8));
                    }
                    // The last column is parsed as a float and written back through FloatFormatter
                    // with a fixed string-table pattern. The value sent is that re-rendered
                    // number, not the source text.
                    if (num8 == array2.Length - 1)
                    {
                        float ppc = NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(hashtable, array2[num8])));
                        HashtableWriter2.Set(hashtable, array2[num8], FloatFormatter.Format(ref ppc, StringTable.GetString(777159)));
                    }
                    text7 = FormatJoiner.Concat(text7, StringTable.GetString(772898), InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable, array2[num8]))), StringTable.GetString(772183));
                }
                text7 = StringSlicer.Slice(text7, 0, StringLength.Of(text7) - 1);
                text = StringSlicer.Slice(text, 0, StringLength.Of(text) - 1);
                text = StringJoiner.ConcatThree(text, text7, StringTable.GetString(772146));
                target.OpenConnection(text);
                // max is this row's target index. It replaces the 0 placeholder stored under the
                // source key, and the tenth stage later reads it from query.
                int max = target.LastIndex;
                SelfInstanceHolder246.Set(query, num7, max);
                // Six keys are tried against dictionary2; each key is also read as a column name
                // of the current row.
                string[] array7 = new string[]
                {
                    StringTable.GetString(776948),
                    StringTable.GetString(776893),
                    StringTable.GetString(776884),
                    StringTable.GetString(776875),
                    StringTable.GetString(776866),
                    StringTable.GetString(776857)
                };
                for (int num9 = 0; num9 < array7.Length; num9++)
                {
                    // Only keys that the fifth stage added produce a text; any other key is
                    // skipped silently.
                    if (DictionaryChecker.Contains(dictionary2, array7[num9]))
                    {
                        // Each text carries the row's target index and the name stored in
                        // dictionary2 for that key.
                        text = StringJoiner2.Join(new string[]
                        {
                            StringTable.GetString(776848),
                            IntToString.Convert(ref max),
                            StringTable.GetString(772584),
                            ConfigReader.Read(dictionary2, array7[num9]),
                            StringTable.GetString(772581)
                        });
                        // The row's value under the same key is parsed as a float. If it equals
                        // ConstantProvider.GetFloat(0), the text is closed without a number;
                        // otherwise the formatted number goes before the closing fragment.
                        float ppc2 = NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(hashtable, array7[num9])));
                        if (ppc2 == ConstantProvider.GetFloat(0))
                        {
                            text = StringAppender.Append(text, StringTable.GetString(772565));
                        }
                        else
                        {
                            text = StringJoiner.ConcatThree(text, FloatFormatter.Format(ref ppc2, StringTable.GetString(777159)), StringTable.GetString(772565));
                        }
                        target.OpenConnection(text);
                    }
                }
            }
        }
        ProgressReset.Apply(progressBar);
        UiPump.Run();
        // Eighth stage. For each parent row it sends three texts, then one text per child and its
        // two extra columns, then texts per grandchild. All of them carry the same generated
        // number, num10.
        array = new string[]
        {
            StringTable.GetString(776745),
            StringTable.GetString(776740),
            StringTable.GetString(776735),
            StringTable.GetString(776730),
            StringTable.GetString(776725),
            StringTable.GetString(776720),
            StringTable.GetString(776715),
            StringTable.GetString(776710)
        };
        array2 = new string[]
        {
            StringTable.GetString(772477),
            StringTable.GetString(771261),
            StringTable.GetString(776705),
            StringTable.GetString(776699),
            StringTable.GetString(776694),
            StringTable.GetString(776672),
            StringTable.GetString(776660),
            StringTable.GetString(776653)
        };
        if (source.FillRecordMaps(ref arrayList, StringTable.GetString(776643), StringTable.GetString(776562), "", false))
        {
            // Numbers continue after pageCount: with pageCount 10, the rows read here get 11, 12,
            // 13 in read order. The increment sits at the end of the loop body, so every parent
            // row uses up a number whether or not it has children.
            int num10 = checked(pageCount + 1);
            int num11 = 0;
            for (int num12 = 0; num12 < ListCounter.Count(arrayList); num12++)
            {
                hashtable = (Hashtable)ListAccess.Get(arrayList, num12);
                // The parent's source key, which selects its child and grandchild rows below.
                num11 = NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(776562))));
                text = StringTable.GetString(776538);
                // The value list starts with num10 and then text2 and text3 from the fourth stage,
                // before the eight columns are added.
                string text8 = StringJoiner2.Join(new string[]
                {
                    StringTable.GetString(772236),
                    IntToString.Convert(ref num10),
                    StringTable.GetString(772584),
                    InputValidator.Clean(text2),
                    StringTable.GetString(772581),
                    InputValidator.Clean(text3),
                    StringTable.GetString(772183)
                });
                for (int num13 = 0; num13 < array2.Length; num13++)
                {
                    text = StringJoiner.ConcatThree(text, array[num13], StringTable.GetString(772225));
                    text8 = FormatJoiner.Concat(text8, StringTable.GetString(772898), InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable, array2[num13]))), StringTable.GetString(772183));
                }
                text8 = StringSlicer.Slice(text8, 0, StringLength.Of(text8) - 1);
                text = StringSlicer.Slice(text, 0, StringLength.Of(text) - 1);
                text = StringJoiner.ConcatThree(text, text8, StringTable.GetString(772146));
                target.OpenConnection(text);
                // Second text for the same parent: six names and six source columns, with values
                // starting from num10.
                string[] array3 = new string[]
                {
                    StringTable.GetString(776494),
                    StringTable.GetString(776489),
                    StringTable.GetString(776740),
                    StringTable.GetString(776735),
                    StringTable.GetString(776730),
                    StringTable.GetString(776725)
                };
                string[] array4 = new string[]
                {
                    StringTable.GetString(776484),
                    StringTable.GetString(776470),
                    StringTable.GetString(776461),
                    StringTable.GetString(776425),
                    StringTable.GetString(776410),
                    StringTable.GetString(776395)
                };
                text = StringTable.GetString(776381);
                text8 = StringJoiner.ConcatThree(StringTable.GetString(772236), IntToString.Convert(ref num10), StringTable.GetString(772225));
                for (int num14 = 0; num14 < array4.Length; num14++)
                {
                    string text9 = ObjectToString.Convert(HashtableReader.Get(hashtable, array4[num14]));
                    // For column 776470, ApplyPlaceholder receives the value by reference together
                    // with settings. Whatever it leaves in text9 is what gets cleaned and
                    // appended.
                    if (StringEquality.AreEqual(ObjectToString.Convert(array4[num14]), StringTable.GetString(776470)))
                    {
                        ApplyPlaceholder.Apply(settings, ref text9, StringTable.GetString(776347), 1);
                    }
                    text = StringJoiner.ConcatThree(text, array3[num14], StringTable.GetString(772225));
                    text8 = FormatJoiner.Concat(text8, StringTable.GetString(772898), InputValidator.Clean(text9), StringTable.GetString(772183));
                }
                text8 = StringSlicer.Slice(text8, 0, StringLength.Of(text8) - 1);
                text = StringSlicer.Slice(text, 0, StringLength.Of(text) - 1);
                text = StringJoiner.ConcatThree(text, text8, StringTable.GetString(772146));
                target.OpenConnection(text);
                // Third text for the parent: 15 names paired with 15 columns.
                array3 = new string[]
                {
                    StringTable.GetString(776317),
                    StringTable.GetString(776307),
                    StringTable.GetString(776291),
                    StringTable.GetString(776260),
                    StringTable.GetString(776248),
                    StringTable.GetString(776236),
                    StringTable.GetString(776226),
                    StringTable.GetString(776212),
                    StringTable.GetString(776199),
                    StringTable.GetString(778218),
                    StringTable.GetString(778204),
                    StringTable.GetString(778170),
                    StringTable.GetString(778157),
                    StringTable.GetString(778147),
                    StringTable.GetString(778132)
                };
                array4 = new string[]
                {
                    StringTable.GetString(778115),
                    StringTable.GetString(778103),
                    StringTable.GetString(778092),
                    StringTable.GetString(778068),
                    StringTable.GetString(778060),
                    StringTable.GetString(773368),
                    StringTable.GetString(773335),
                    StringTable.GetString(773309),
                    StringTable.GetString(773526),
                    StringTable.GetString(773504),
                    StringTable.GetString(773485),
                    StringTable.GetString(778029),
                    StringTable.GetString(778016),
                    StringTable.GetString(778011),
                    StringTable.GetString(777994)
                };
                text = StringTable.GetString(777967);
                text8 = StringJoiner.ConcatThree(StringTable.GetString(772236), IntToString.Convert(ref num10), StringTable.GetString(772225));
                for (int num15 = 0; num15 < array4.Length; num15++)
                {
                    text = StringJoiner.ConcatThree(text, array3[num15], StringTable.GetString(772225));
                    // For column 778115, a value longer than three characters is rewritten.
                    // StringSlicer.Slice is used here, as elsewhere, as start and length.
                    // Characters three and four come first, then a fragment, then characters one
                    // and two, and anything past the fourth is dropped. For example, ABCDE becomes
                    // CD, the fragment, AB. Shorter values pass unchanged.
                    if (StringEquality.AreEqual(array4[num15], StringTable.GetString(778115)) && StringLength.Of(ObjectToString.Convert(HashtableReader.Get(hashtable, array4[num15]))) > 3)
                    {
                        HashtableWriter2.Set(hashtable, array4[num15], StringJoiner.ConcatThree(StringSlicer.Slice(ObjectToString.Convert(HashtableReader.Get(hashtable, array4[num15])), 2, 2), StringTable.GetString(777911), StringSlicer.Slice(ObjectToString.Convert(HashtableReader.Get(hashtable, array4[num15])), 0, 2)));
                    }
                    text8 = FormatJoiner.Concat(text8, StringTable.GetString(772898), InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable, array4[num15]))), StringTable.GetString(772183));
                }
                text8 = StringSlicer.Slice(text8, 0, StringLength.Of(text8) - 1);
                text = StringSlicer.Slice(text, 0, StringLength.Of(text) - 1);
                text = StringJoiner.ConcatThree(text, text8, StringTable.GetString(772146));
                target.OpenConnection(text);
                // Child rows: array3 has 27 names for the first 27 of array4's 29 columns. The
                // last two columns are sent as separate texts and never index array3. They must
                // stay at the end, or array3 would be read out of step or out of range.
                array3 = new string[]
                {
                    StringTable.GetString(777554),
                    StringTable.GetString(776489),
                    StringTable.GetString(776740),
                    StringTable.GetString(776735),
                    StringTable.GetString(776730),
                    StringTable.GetString(776725),
                    StringTable.GetString(776745),
                    StringTable.GetString(776720),
                    StringTable.GetString(776715),
                    StringTable.GetString(776710),
                    StringTable.GetString(777515),
                    StringTable.GetString(777480),
                    StringTable.GetString(777459),
                    StringTable.GetString(777431),
                    StringTable.GetString(777419),
                    StringTable.GetString(777401),
                    StringTable.GetString(777375),
                    StringTable.GetString(777369),
                    StringTable.GetString(777343),
                    StringTable.GetString(777337),
                    StringTable.GetString(777331),
                    StringTable.GetString(777325),
                    StringTable.GetString(777259),
                    StringTable.GetString(777250),
                    StringTable.GetString(777233),
                    StringTable.GetString(775158),
                    StringTable.GetString(775146)
                };
                array4 = new string[]
                {
                    StringTable.GetString(777906),
                    StringTable.GetString(777901),
                    StringTable.GetString(772406),
                    StringTable.GetString(777886),
                    StringTable.GetString(777869),
                    StringTable.GetString(777858),
                    StringTable.GetString(777853),
                    StringTable.GetString(777818),
                    StringTable.GetString(777813),
                    StringTable.GetString(777802),
                    StringTable.GetString(777790),
                    StringTable.GetString(777780),
                    StringTable.GetString(777766),
                    StringTable.GetString(777755),
                    StringTable.GetString(777735),
                    StringTable.GetString(777726),
                    StringTable.GetString(777719),
                    StringTable.GetString(777710),
                    StringTable.GetString(777701),
                    StringTable.GetString(777697),
                    StringTable.GetString(777684),
                    StringTable.GetString(777678),
                    StringTable.GetString(777673),
                    StringTable.GetString(777646),
                    StringTable.GetString(777641),
                    StringTable.GetString(777628),
                    StringTable.GetString(777615),
                    StringTable.GetString(777583),
                    StringTable.GetString(777573)
                };
                // Child rows are selected by a filter made of a fragment plus the parent's source
                // key, and arrayList2 is refilled for each parent.
                text = StringAppender.Append(StringTable.GetString(775135), IntToString.Convert(ref num11));
                if (source.FillRecordMaps(ref arrayList2, StringTable.GetString(777563), StringTable.GetString(777906), text, false))
                {
                    // Holds the child's key, read from its first column. It is declared outside
                    // the child loop but is set again at index 0 before any use in each child.
                    int num16 = 0;
                    for (int num17 = 0; num17 < ListCounter.Count(arrayList2); num17++)
                    {
                        hashtable2 = (Hashtable)ListAccess.Get(arrayList2, num17);
                        text = StringTable.GetString(775124);
                        text8 = StringJoiner.ConcatThree(StringTable.GetString(772236), IntToString.Convert(ref num10), StringTable.GetString(772225));
                        for (int num19 = 0; num19 < array4.Length; num19++)
                        {
                            if (num19 == 0)
                            {
                                num16 = NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(hashtable2, array4[num19])));
                            }
                            // The two last columns each become their own text carrying num10,
                            // num16 and the cleaned value, and each is sent at once. For each
                            // child they reach the target before the child's own row text, which
                            // is sent after this loop.
                            if (StringEquality.AreEqual(array4[num19], StringTable.GetString(777583)))
                            {
                                string text11 = StringJoiner2.Join(new string[]
                                {
                                    StringTable.GetString(775066),
                                    IntToString.Convert(ref num10),
                                    StringTable.GetString(772225),
                                    IntToString.Convert(ref num16),
                                    StringTable.GetString(774979),
                                    InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable2, array4[num19]))),
                                    StringTable.GetString(772565)
                                });
                                target.OpenConnection(text11);
                            }
                            else if (StringEquality.AreEqual(array4[num19], StringTable.GetString(777573)))
                            {
                                string text12 = StringJoiner2.Join(new string[]
                                {
                                    StringTable.GetString(775066),
                                    IntToString.Convert(ref num10),
                                    StringTable.GetString(772225),
                                    IntToString.Convert(ref num16),
                                    StringTable.GetString(774945),
                                    InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable2, array4[num19]))),
                                    StringTable.GetString(772565)
                                });
                                target.OpenConnection(text12);
                            }
                            else
                            {
                                text = StringJoiner.ConcatThree(text, array3[num19], StringTable.GetString(772225));
                                string text10 = ObjectToString.Convert(HashtableReader.Get(hashtable2, array4[num19]));
                                // Fragment 771017 stands for an empty value, here and in the
                                // eleventh stage, and is replaced by an empty string.
                                if (StringEquality.AreEqual(text10, StringTable.GetString(771017)))
                                {
                                    text10 = "";
                                }
                                // For columns 777901 and 777886, a value that passes
                                // StringComparer2.Compare against the empty string and lacks one
                                // ConstantProvider character gets a fragment appended. A value
                                // already containing that character is left as it is.
                                if (StringEquality.AreEqual(array4[num19], StringTable.GetString(777901)) || StringEquality.AreEqual(array4[num19], StringTable.GetString(777886)))
                                {
                                    if (StringComparer2.Compare(text10, "") && SelfInstanceHolder115.IndexOf(text10, (char)ConstantProvider.GetValue(110)) == -1)
                                    {
                                        text10 = StringAppender.Append(text10, StringTable.GetString(774898));
                                    }
                                }
                                text8 = FormatJoiner.Concat(text8, StringTable.GetString(772898), InputValidator.Clean(text10), StringTable.GetString(772183));
                            }
                        }
                        text8 = StringSlicer.Slice(text8, 0, StringLength.Of(text8) - 1);
                        text = StringSlicer.Slice(text, 0, StringLength.Of(text) - 1);
                        text = StringJoiner.ConcatThree(text, text8, StringTable.GetString(772146));
                        // Sends the child row once all its regular columns are in place.
                        target.OpenConnection(text);
                        ArrayList arrayList3 = ListFactory2.Create();
                        Hashtable hashtable3 = null;
                        // The grandchild filter combines the parent key num11 and the child key
                        // num16, so only this child's rows are read into a fresh arrayList3.
                        text = FormatJoiner.Concat(StringTable.GetString(775135), IntToString.Convert(ref num11), StringTable.GetString(774873), IntToString.Convert(ref num16));
                        if (source.FillRecordMaps(ref arrayList3, StringTable.GetString(774851), StringTable.GetString(774843), text, false))
                        {
                            for (int num20 = 0; num20 < ListCounter.Count(arrayList3); num20++)
                            {
                                hashtable3 = (Hashtable)ListAccess.Get(arrayList3, num20);
                                int num21 = NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(hashtable3, StringTable.GetString(774843))));
                                // A grandchild whose key is above 6 sends three texts, one each
                                // for columns 774558, 774479 and 774449, all carrying num10, num16
                                // and num21. Keys of 6 and below go through the type-specific
                                // branches and a single combined text instead.
                                if (num21 > 6)
                                {
                                    string text13 = StringTable.GetString(774827);
                                    // text13 holds a default fragment, which is switched to
                                    // another when the type column equals 774757.
                                    if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(hashtable3, StringTable.GetString(774791))), StringTable.GetString(774757)))
                                    {
                                        text13 = StringTable.GetString(774735);
                                    }
                                    // A missing value puts null into the join instead of a cleaned
                                    // string; the same applies to the next two texts.
                                    object value = HashtableReader.Get(hashtable3, StringTable.GetString(774558));
                                    text = StringJoiner2.Join(new string[]
                                    {
                                        StringTable.GetString(774685),
                                        IntToString.Convert(ref num10),
                                        StringTable.GetString(772225),
                                        IntToString.Convert(ref num16),
                                        StringTable.GetString(772584),
                                        IntToString.Convert(ref num21),
                                        text13,
                                        StringTable.GetString(772581),
                                        value == null ? null : InputValidator.Clean(ObjectToString.Convert(value)),
                                        StringTable.GetString(772565)
                                    });
                                    target.OpenConnection(text);
                                    object value2 = HashtableReader.Get(hashtable3, StringTable.GetString(774479));
                                    text = StringJoiner2.Join(new string[]
                                    {
                                        StringTable.GetString(774685),
                                        IntToString.Convert(ref num10),
                                        StringTable.GetString(772225),
                                        IntToString.Convert(ref num16),
                                        StringTable.GetString(772584),
                                        IntToString.Convert(ref num21),
                                        StringTable.GetString(774484),
                                        value2 == null ? null : InputValidator.Clean(ObjectToString.Convert(value2)),
                                        StringTable.GetString(772565)
                                    });
                                    target.OpenConnection(text);
                                    object value3 = HashtableReader.Get(hashtable3, StringTable.GetString(774449));
                                    text = StringJoiner2.Join(new string[]
                                    {
                                        StringTable.GetString(774685),
                                        IntToString.Convert(ref num10),
                                        StringTable.GetString(772225),
                                        IntToString.Convert(ref num16),
                                        StringTable.GetString(772584),
                                        IntToString.Convert(ref num21),
                                        StringTable.GetString(774454),
                                        value3 == null ? null : InputValidator.Clean(ObjectToString.Convert(value3)),
                                        StringTable.GetString(772565)
                                    });
                                    target.OpenConnection(text);
                                }
                                else if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(hashtable3, StringTable.GetString(774791))), StringTable.GetString(773234)))
                                {
                                    // Type 773234 sets one position: a ConstantProvider offset
                                    // plus the key. For example, key 3 gives offset + 3.
                                    temp = checked(ConstantProvider.GetValue(55) + num21);
                                    text = StringJoiner2.Join(new string[]
                                    {
                                        StringTable.GetString(774415),
                                        IntToString.Convert(ref temp),
                                        StringTable.GetString(773264),
                                        InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable3, StringTable.GetString(774558)))),
                                        StringTable.GetString(772898)
                                    });
                                }
                                else if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(hashtable3, StringTable.GetString(774791))), StringTable.GetString(773232)) || StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(hashtable3, StringTable.GetString(774791))), StringTable.GetString(774360)))
                                {
                                    // Types 773232 and 774360 set three positions inside a block
                                    // of four per key: offset + 4·key, then +2 and +3. For
                                    // example, key 2 gives offset + 8, offset + 10 and offset +
                                    // 11, with offset + 9 unused. checked makes an overflow throw.
                                    temp = checked(ConstantProvider.GetValue(113) + num21 * 4);
                                    string first = IntToString.Convert(ref temp);
                                    temp = checked(ConstantProvider.GetValue(113) + num21 * 4 + 2);
                                    string second = IntToString.Convert(ref temp);
                                    temp = checked(ConstantProvider.GetValue(113) + num21 * 4 + 3);
                                    string third = IntToString.Convert(ref temp);
                                    text = StringJoiner2.Join(new string[]
                                    {
                                        StringTable.GetString(774415),
                                        first,
                                        StringTable.GetString(773264),
                                        InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable3, StringTable.GetString(774558)))),
                                        StringTable.GetString(774326),
                                        second,
                                        StringTable.GetString(773264),
                                        InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable3, StringTable.GetString(774449)))),
                                        StringTable.GetString(774326),
                                        third,
                                        StringTable.GetString(773264),
                                        InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable3, StringTable.GetString(774479)))),
                                        StringTable.GetString(772898)
                                    });
                                }
                                else if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(hashtable3, StringTable.GetString(774791))), StringTable.GetString(774757)))
                                {
                                    // Type 774757 takes the first position from a different
                                    // ConstantProvider base, while the second and third positions
                                    // use the same base as the branch above.
                                    temp = checked(ConstantProvider.GetValue(125) + num21 * 4);
                                    string first = IntToString.Convert(ref temp);
                                    temp = checked(ConstantProvider.GetValue(113) + num21 * 4 + 2);
                                    string second = IntToString.Convert(ref temp);
                                    temp = checked(ConstantProvider.GetValue(113) + num21 * 4 + 3);
                                    string third = IntToString.Convert(ref temp);
                                    text = StringJoiner2.Join(new string[]
                                    {
                                        StringTable.GetString(774415),
                                        first,
                                        StringTable.GetString(773264),
                                        InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable3, StringTable.GetString(774558)))),
                                        StringTable.GetString(774326),
                                        second,
                                        StringTable.GetString(773264),
                                        InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable3, StringTable.GetString(774449)))),
                                        StringTable.GetString(774326),
                                        third,
                                        StringTable.GetString(773264),
                                        InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable3, StringTable.GetString(774479)))),
                                        StringTable.GetString(772898)
                                    });
                                }
                                // Only for keys up to 6: appends num10 and num16, after their
                                // fragments, to the text built by the matching branch above, and
                                // sends it as one text.
                                if (num21 < 7)
                                {
                                    text = StringJoiner2.Join(new string[]
                                    {
                                        text,
                                        StringTable.GetString(774179),
                                        IntToString.Convert(ref num10),
                                        StringTable.GetString(776183),
                                        IntToString.Convert(ref num16)
                                    });
                                    target.OpenConnection(text);
                                }
                            }
                        }
                    }
                }
                // Advances the generated number for the next parent row.
                num10 = checked(num10 + 1);
            }
        }
        ProgressReset.Apply(progressBar);
        UiPump.Run();
        // Ninth stage: builds a lookup list that the tenth stage reads.
        if (source.FillRecordMaps(ref arrayList, StringTable.GetString(776134), StringTable.GetString(776088), "", false))
        {
            for (int num22 = 0; num22 < ListCounter.Count(arrayList); num22++)
            {
                hashtable = (Hashtable)ListAccess.Get(arrayList, num22);
                int key = NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(776088))));
                // Each row sends a text built around its cleaned column 776410 value.
                text = StringJoiner.ConcatThree(StringTable.GetString(775943), InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(776410)))), StringTable.GetString(775847));
                target.OpenConnection(text);
                int eia3 = target.LastIndex;
                // The raw value, not the cleaned one, is stored under the source key; the tenth
                // stage cleans it when it uses it.
                SelfInstanceHolder247.Set(dictionary, key, ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(776410))));
            }
        }
        ProgressReset.Apply(progressBar);
        UiPump.Run();
        // Tenth stage. Each row's references are rewritten with target indexes from query2, query
        // and query3, and the row is sent as one of three kinds of text.
        if (source.FillRecordMaps(ref arrayList2, StringTable.GetString(775820), StringTable.GetString(775737), "", false))
        {
            // Two independent one-based counters, each advanced only by its own branch below.
            int num23 = 1;
            int num24 = 1;
            for (int num25 = 0; num25 < ListCounter.Count(arrayList2); num25++)
            {
                hashtable2 = (Hashtable)ListAccess.Get(arrayList2, num25);
                // The row's amount is parsed as a float and rendered with the same pattern the
                // seventh stage uses.
                float ppc3 = NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(hashtable2, StringTable.GetString(775676))));
                string text14 = FloatFormatter.Format(ref ppc3, StringTable.GetString(777159));
                int num26 = 0;
                int num27 = 0;
                int num28 = 0;
                // Each reference is translated only when its map holds the source key; otherwise 0
                // is written. For example, if column 775623 holds 7 and the second stage stored
                // query2[7] = 12, num26 becomes 12. If 7 was never stored, num26 stays 0.
                if (SelfInstanceHolder248.ContainsKey(query2, NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(hashtable2, StringTable.GetString(775623))))))
                {
                    num26 = SelfInstanceHolder212.Get(query2, NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(hashtable2, StringTable.GetString(775623)))));
                }
                if (SelfInstanceHolder248.ContainsKey(query, NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(hashtable2, StringTable.GetString(775578))))))
                {
                    num27 = SelfInstanceHolder212.Get(query, NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(hashtable2, StringTable.GetString(775578)))));
                }
                if (SelfInstanceHolder248.ContainsKey(query3, NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(hashtable2, StringTable.GetString(775537))))))
                {
                    num28 = SelfInstanceHolder212.Get(query3, NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(hashtable2, StringTable.GetString(775537)))));
                }
                // Choosing the branch: a value above -1 in column 775481 wins first, then a value
                // above -1 in column 775578, and otherwise the third form is used. A value of -1
                // or less thus counts as no value.
                if (NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(hashtable2, StringTable.GetString(775481)))) > -1)
                {
                    // First form: it uses the name stored by the ninth stage under the same column
                    // value and takes no counter.
                    text = StringJoiner2.Join(new string[]
                    {
                        StringTable.GetString(785708),
                        IntToString.Convert(ref num26),
                        StringTable.GetString(785576),
                        IntToString.Convert(ref num28),
                        StringTable.GetString(785549),
                        InputValidator.Clean(SelfInstanceHolder249.Get(dictionary, NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(hashtable2, StringTable.GetString(775481)))))),
                        StringTable.GetString(785485),
                        text14,
                        StringTable.GetString(772565)
                    });
                }
                else if (NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(hashtable2, StringTable.GetString(775578)))) > -1)
                {
                    // Second form: it numbers its rows with num23 and includes num27, the seventh
                    // stage's target index.
                    text = StringJoiner2.Join(new string[]
                    {
                        StringTable.GetString(783270),
                        IntToString.Convert(ref num23),
                        StringTable.GetString(772225),
                        IntToString.Convert(ref num27),
                        StringTable.GetString(772225),
                        IntToString.Convert(ref num26),
                        StringTable.GetString(785576),
                        IntToString.Convert(ref num28),
                        StringTable.GetString(785549),
                        text14,
                        StringTable.GetString(772565)
                    });
                    num23 = checked(num23 + 1);
                }
                else
                {
                    // Third form: it numbers its rows with num24 and carries only the second and
                    // first stage indexes.
                    text = StringJoiner2.Join(new string[]
                    {
                        StringTable.GetString(783094),
                        IntToString.Convert(ref num24),
                        StringTable.GetString(772225),
                        IntToString.Convert(ref num26),
                        StringTable.GetString(785576),
                        IntToString.Convert(ref num28),
                        StringTable.GetString(785549),
                        text14,
                        StringTable.GetString(772565)
                    });
                    num24 = checked(num24 + 1);
                }
                target.OpenConnection(text);
            }
        }
        ProgressReset.Apply(progressBar);
        UiPump.Run();
        // Eleventh stage. After each row text, every one of these 34 columns is sent as a separate
        // text tied to that row.
        array2 = new string[]
        {
            StringTable.GetString(782875),
            StringTable.GetString(782859),
            StringTable.GetString(782848),
            StringTable.GetString(782826),
            StringTable.GetString(782779),
            StringTable.GetString(782752),
            StringTable.GetString(782729),
            StringTable.GetString(782718),
            StringTable.GetString(782688),
            StringTable.GetString(782677),
            StringTable.GetString(782671),
            StringTable.GetString(782653),
            StringTable.GetString(782614),
            StringTable.GetString(782594),
            StringTable.GetString(729076),
            StringTable.GetString(729052),
            StringTable.GetString(729030),
            StringTable.GetString(729008),
            StringTable.GetString(728939),
            StringTable.GetString(728916),
            StringTable.GetString(728895),
            StringTable.GetString(728872),
            StringTable.GetString(728849),
            StringTable.GetString(728826),
            StringTable.GetString(728813),
            StringTable.GetString(728784),
            StringTable.GetString(728763),
            StringTable.GetString(728740),
            StringTable.GetString(728719),
            StringTable.GetString(728704),
            StringTable.GetString(728681),
            StringTable.GetString(728265),
            StringTable.GetString(728187),
            StringTable.GetString(728108)
        };
        if (source.FillRecordMaps(ref arrayList, StringTable.GetString(728101), StringTable.GetString(772477), "", false))
        {
            for (int num29 = 0; num29 < ListCounter.Count(arrayList); num29++)
            {
                hashtable = (Hashtable)ListAccess.Get(arrayList, num29);
                string text15 = "";
                // A negative value gives an empty code. Otherwise the code is the value plus the
                // same offset the first stage adds to row positions, so a value of 2 yields the
                // character the first stage gave its third row. The checked cast throws if the sum
                // leaves the char range.
                int num30 = NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(772599))));
                if (num30 < 0)
                {
                    text15 = "";
                    num30 = 0;
                }
                else
                {
                    char c2 = checked((char)(num30 + ConstantProvider.GetValue(140)));
                    text15 = CharToString.Convert(ref c2);
                }
                string text16 = ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(772477)));
                // The empty-value fragment is turned into an empty string before cleaning.
                if (StringEquality.AreEqual(text16, StringTable.GetString(771017)))
                {
                    text16 = "";
                }
                text = StringJoiner2.Join(new string[]
                {
                    StringTable.GetString(725899),
                    InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(772406)))),
                    StringTable.GetString(772581),
                    InputValidator.Clean(text16),
                    StringTable.GetString(772581),
                    InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(725660)))),
                    StringTable.GetString(772581),
                    text15,
                    StringTable.GetString(772581),
                    InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(771261)))),
                    StringTable.GetString(772581),
                    InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(725479)))),
                    StringTable.GetString(772581),
                    InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(771204)))),
                    StringTable.GetString(772581),
                    InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable, StringTable.GetString(777583)))),
                    StringTable.GetString(772565)
                });
                target.OpenConnection(text);
                // The row's target index; every per-column text below carries it, so it must be
                // read before any further send.
                int eia4 = target.LastIndex;
                for (int num31 = 0; num31 < array2.Length; num31++)
                {
                    string text12 = InputValidator.Clean(ObjectToString.Convert(HashtableReader.Get(hashtable, array2[num31])));
                    // The column name, with fragment 725235 removed, is the name in the per-column
                    // text, and the cleaned column value is its value.
                    string text13 = StringReplacer.Replace(array2[num31], StringTable.GetString(725235), "");
                    text = StringJoiner2.Join(new string[]
                    {
                        StringTable.GetString(726848),
                        IntToString.Convert(ref eia4),
                        StringTable.GetString(772584),
                        text13,
                        StringTable.GetString(772581),
                        text12,
                        StringTable.GetString(772565)
                    });
                    target.OpenConnection(text);
                }
            }
        }
        ProgressReset.Apply(progressBar);
        UiPump.Run();
        // All stages have read their rows, so the source connection is closed here.
        source.Disconnect();
        // Closing counterpart to the provider-specific text sent before the first stage, under the
        // same provider test.
        text = StringTable.GetString(726599);
        if (StringEquality.AreEqual(settings.ProviderName, StringTable.GetString(772760)))
        {
            target.OpenConnection(text);
        }
        // Only interactive mode saves and disconnects. In automated mode the loader belongs to
        // settings and stays open.
        if (!isAutomated)
        {
            target.Save("");
            target.Disconnect();
        }
        // true means every stage ran. A stage that reads no rows is simply skipped and does not
        // change the result.
        return true;
    }
}
