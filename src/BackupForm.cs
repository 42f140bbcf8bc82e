/*
 * Orders the rows of a DataGridView by up to four key columns that the user picks through buttons,
 * and renumbers the rows after each sort. RefreshSortState and ApplyGridSort keep the key state in
 * four column slots plus a counter for the next key number. These are all passed by ref, so the
 * caller's variables change. A slot holding ohc(142) or more is unused. CompareRowValues reads
 * those same slots to order two rows: it turns each key cell into a float and compares the rows
 * key by key. ApplyGridSort, CompareRowValues and RefreshSortState each catch any exception and
 * show it in a message box instead of letting it escape.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

internal sealed partial class BackupForm : Form
{
    /// <summary>
    /// Clears all four key slots and their buttons, then re-sorts and renumbers the grid. On
    /// return, firstKey to fourthKey hold ohc(142), which CompareRowValues treats as unused, and
    /// nextKeyNumber is back at ohc(3), so the next key chosen in RefreshSortState lands in the
    /// firstKey slot.
    /// </summary>
    private void ApplyGridSort(
        ref DataGridView grid,
        ref Button firstButton,
        ref Button secondButton,
        ref Button thirdButton,
        ref Button fourthButton,
        ref int firstKey,
        ref int secondKey,
        ref int thirdKey,
        ref int fourthKey,
        ref int nextKeyNumber)
    {
        int row = 0;
        try
        {
            // Guard: when the value ColumnEnd.ten derives from the grid's rows is at most ohc(3),
            // the method returns before touching any button or key slot.
            if (ColumnEnd.ten(GridRows.qjt(grid)) <= ConstantProvider.ohc(3))
                return;

            // RefreshSortState tests the clicked button against entry 503510 and resets with that
            // entry. The entry written here therefore decides whether a later click on these
            // buttons counts as choosing a new key or as a reset.
            SelfInstanceHolder302.rka(firstButton, StringTable.GetString(443454));
            SelfInstanceHolder302.rka(secondButton, StringTable.GetString(443454));
            SelfInstanceHolder302.rka(thirdButton, StringTable.GetString(443454));
            SelfInstanceHolder302.rka(fourthButton, StringTable.GetString(443454));
            // ohc(142) marks a slot as unused. CompareRowValues reads a key column only when its
            // slot is below ohc(142), and a skipped slot leaves both compared values at ohe(0), so
            // it never decides the order.
            firstKey = ConstantProvider.ohc(142);
            secondKey = ConstantProvider.ohc(142);
            thirdKey = ConstantProvider.ohc(142);
            fourthKey = ConstantProvider.ohc(142);
            // RefreshSortState subtracts ohc(3) before its switch, and case 0 is firstKey, so
            // restarting the counter here sends the next key to the first slot.
            nextKeyNumber = ConstantProvider.ohc(3);
            // Sorts on the column ColumnAccessor.shk returns for index ohc(3), in the direction
            // cast from ohc(1). The slots were reset just before, so any comparison that reads
            // these same variables during the sort sees every slot as unused.
            GridSorter.tgp(grid, ColumnAccessor.shk(ColumnAccess.ssi(grid), ConstantProvider.ohc(3)), (ListSortDirection)ConstantProvider.ohc(1));
            // Renumbering pass: row starts at ohc(3) and grows by ohc(3) while it stays below the
            // same row value the guard used, and each step writes row's text into column ohc(1).
            row = ConstantProvider.ohc(3);
            while (row < ColumnEnd.ten(GridRows.qjt(grid)))
            {
                // The target row depends on pho's verdict between the text of the fixed cell
                // (ohc(3), ohc(1)) and the empty string. When it holds, the number goes one step
                // up at row - ohc(3); otherwise it goes at row. Because the test cell never
                // changes, one offset applies to the whole pass.
                if (StringComparer2.pho(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, ConstantProvider.ohc(3), ConstantProvider.ohc(1)))), ""))
                    CellWriter.sga(GridCellAccessor.qkb(grid, ConstantProvider.ohc(1), checked(row - ConstantProvider.ohc(3))), IntToString.pvz(ref row));
                else
                    CellWriter.sga(GridCellAccessor.qkb(grid, ConstantProvider.ohc(1), row), IntToString.pvz(ref row));

                // checked addition: an overflowing counter throws and ends the pass through the
                // message box instead of wrapping to a negative row.
                row = checked(row + ConstantProvider.ohc(3));
            }
        }
        catch (Exception ex)
        {
            // Any failure, including overflow in the loop, is shown and swallowed. Buttons and
            // slots reset before the failure stay reset, because ref writes are not undone.
            _ = MessageDisplay.qef(ExceptionFormatter.qbt(ex), StringTable.GetString(449532), (MessageBoxButtons)ConstantProvider.ohc(1),
                (MessageBoxIcon)ConstantProvider.ohc(14));
        }
    }

    /// <summary>
    /// Decides the order of two rows. The result goes to SortIndicatorSetter.qkh: ohc(3) when the
    /// first row's value is greater, -1 when it is smaller, ohc(1) on a full tie. CellPaintEnd.tin
    /// is then called. firstKey to fourthKey are the column slots filled by RefreshSortState, and a
    /// slot at ohc(142) or above is skipped.
    /// </summary>
    private void CompareRowValues(
        ref DataGridView grid,
        ref DataGridViewSortCompareEventArgs args,
        ref int firstKey,
        ref int secondKey,
        ref int thirdKey,
        ref int fourthKey)
    {
        // These two values from args are the row arguments of every cell lookup below: firstRow
        // gives each left-hand value and secondRow each right-hand one.
        int firstRow = SortIndexReader.qkd(args);
        int secondRow = SortColumnReader.qkf(args);
        // Every key value starts at ohe(0), so a skipped key leaves its pair equal and passes the
        // decision to the next key.
        float firstKeyValue1 = ConstantProvider.ohe(0);
        float firstKeyValue2 = ConstantProvider.ohe(0);
        float secondKeyValue1 = ConstantProvider.ohe(0);
        float secondKeyValue2 = ConstantProvider.ohe(0);
        float thirdKeyValue1 = ConstantProvider.ohe(0);
        float thirdKeyValue2 = ConstantProvider.ohe(0);
        float fourthKeyValue1 = ConstantProvider.ohe(0);
        float fourthKeyValue2 = ConstantProvider.ohe(0);
        // Filled from one of four fixed groups of form buttons, chosen by the grid's rzd value.
        Button sortButton1 = null;
        Button sortButton2 = null;
        Button sortButton3 = null;
        Button sortButton4 = null;
        Hashtable replacements = null;
        try
        {
            // Scratch text shared by all eight non-numeric cell paths. Each path reassigns it
            // before use, so nothing carries over from one cell to the next.
            string text = "";
            // Rebuilt on every comparison from 26 StringTable pairs. It is used only to rewrite
            // non-numeric cell text before NumberParser.qez parses it.
            replacements = HashtableFactory.qer();
            // Each pair is a key string and its substitute; during the rewrite every occurrence of
            // a key in the text is replaced by its substitute.
            HashtableWriter.qbp(replacements, StringTable.GetString(456667), StringTable.GetString(456665));
            HashtableWriter.qbp(replacements, StringTable.GetString(421873), StringTable.GetString(421868));
            HashtableWriter.qbp(replacements, StringTable.GetString(421859), StringTable.GetString(418584));
            HashtableWriter.qbp(replacements, StringTable.GetString(456596), StringTable.GetString(456445));
            HashtableWriter.qbp(replacements, StringTable.GetString(456442), StringTable.GetString(395353));
            HashtableWriter.qbp(replacements, StringTable.GetString(414194), StringTable.GetString(419858));
            HashtableWriter.qbp(replacements, StringTable.GetString(419855), StringTable.GetString(421882));
            HashtableWriter.qbp(replacements, StringTable.GetString(396785), StringTable.GetString(414206));
            HashtableWriter.qbp(replacements, StringTable.GetString(414201), StringTable.GetString(414199));
            HashtableWriter.qbp(replacements, StringTable.GetString(449450), StringTable.GetString(449440));
            HashtableWriter.qbp(replacements, StringTable.GetString(454675), StringTable.GetString(454673));
            HashtableWriter.qbp(replacements, StringTable.GetString(395319), StringTable.GetString(395317));
            HashtableWriter.qbp(replacements, StringTable.GetString(395314), StringTable.GetString(395312));
            HashtableWriter.qbp(replacements, StringTable.GetString(449489), StringTable.GetString(449485));
            HashtableWriter.qbp(replacements, StringTable.GetString(449469), StringTable.GetString(449467));
            HashtableWriter.qbp(replacements, StringTable.GetString(456662), StringTable.GetString(456630));
            HashtableWriter.qbp(replacements, StringTable.GetString(456621), StringTable.GetString(456619));
            HashtableWriter.qbp(replacements, StringTable.GetString(397215), StringTable.GetString(397213));
            HashtableWriter.qbp(replacements, StringTable.GetString(397210), StringTable.GetString(397208));
            HashtableWriter.qbp(replacements, StringTable.GetString(422744), StringTable.GetString(422742));
            HashtableWriter.qbp(replacements, StringTable.GetString(422715), StringTable.GetString(422684));
            HashtableWriter.qbp(replacements, StringTable.GetString(397066), StringTable.GetString(397005));
            HashtableWriter.qbp(replacements, StringTable.GetString(397002), StringTable.GetString(396788));
            HashtableWriter.qbp(replacements, StringTable.GetString(454670), StringTable.GetString(454668));
            HashtableWriter.qbp(replacements, StringTable.GetString(454665), StringTable.GetString(454663));
            HashtableWriter.qbp(replacements, StringTable.GetString(456686), StringTable.GetString(456684));
            // The grid's rzd value picks the four buttons. In the first two groups the buttons are
            // listed in key order. In the last two the higher-named key comes first: sixth before
            // fifth, eighth before seventh.
            if (StringEquality.pmg(SelfInstanceHolder498.rzd(grid), StringTable.GetString(456681)))
            {
                sortButton1 = FirstKeyAscendingButton;
                sortButton2 = FirstKeyDescendingButton;
                sortButton3 = SecondKeyAscendingButton;
                sortButton4 = SecondKeyDescendingButton;
            }
            else
            {
                if (StringEquality.pmg(SelfInstanceHolder498.rzd(grid), StringTable.GetString(422670)))
                {
                    sortButton1 = ThirdKeyAscendingButton;
                    sortButton2 = ThirdKeyDescendingButton;
                    sortButton3 = FourthKeyAscendingButton;
                    sortButton4 = FourthKeyDescendingButton;
                }
                else
                {
                    if (StringEquality.pmg(SelfInstanceHolder498.rzd(grid), StringTable.GetString(422656)))
                    {
                        sortButton1 = SixthKeyAscendingButton;
                        sortButton2 = SixthKeyDescendingButton;
                        sortButton3 = FifthKeyAscendingButton;
                        sortButton4 = FifthKeyDescendingButton;
                    }
                    else if (StringEquality.pmg(SelfInstanceHolder498.rzd(grid), StringTable.GetString(422617)))
                    {
                        sortButton1 = EighthKeyAscendingButton;
                        sortButton2 = EighthKeyDescendingButton;
                        sortButton3 = SeventhKeyAscendingButton;
                        sortButton4 = SeventhKeyDescendingButton;
                    }
                }
            }

            // When all four chosen buttons show entry 422574's text, the key slots are ignored and
            // the rows are compared only by the number in column ohc(3).
            if (StringEquality.pmg(SelfInstanceHolder324.rls(sortButton1), StringTable.GetString(422574)) && StringEquality.pmg(SelfInstanceHolder324.rls(sortButton2), StringTable.GetString(422574)) && StringEquality.pmg(SelfInstanceHolder324.rls(sortButton3), StringTable.GetString(422574)) && StringEquality.pmg(SelfInstanceHolder324.rls(sortButton4), StringTable.GetString(422574)))
            {
                string firstText = "";
                string secondText = "";
                // An empty cell is swapped for entry 422546's text before parsing, so blanks
                // compare as that value instead of reaching NumberParser.qez as empty text.
                firstText = ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, ConstantProvider.ohc(3), firstRow)));
                secondText = ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, ConstantProvider.ohc(3), secondRow)));
                if (StringEquality.pmg(firstText, ""))
                    firstText = StringTable.GetString(422546);

                if (StringEquality.pmg(secondText, ""))
                    secondText = StringTable.GetString(422546);

                // No ParseKeyText fallback is used here. An exception from qez on either text
                // skips the result and goes to the catch at the end.
                if (NumberParser.qez(firstText) > NumberParser.qez(secondText))
                    SortIndicatorSetter.qkh(args, ConstantProvider.ohc(3));
                else if (NumberParser.qez(firstText) < NumberParser.qez(secondText))
                    SortIndicatorSetter.qkh(args, -1);
                else
                    SortIndicatorSetter.qkh(args, ConstantProvider.ohc(1));

                // tin gets the result of ohc(3) != 0, as on the key path. Returning here keeps the
                // key comparison below from overwriting this result.
                CellPaintEnd.tin(args, ConstantProvider.ohc(3) != 0);
                return;
            }

            // First key, read only when its slot is below ohc(142). Each of its two cells becomes
            // a float in one of three ways. Text IsNumericText accepts is parsed directly. Longer
            // text is trimmed, rewritten with the table and parsed through ParseKeyText. Anything
            // of at most ohc(1) characters gets ohe(195).
            if (firstKey < ConstantProvider.ohc(142))
            {
                // The cell is looked up again for the parse, so the text tested and the text
                // parsed come from two separate reads of the same cell.
                if (NumberParser2.IsNumericText(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, firstKey, firstRow)))))
                {
                    firstKeyValue1 = NumberParser.qez(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, firstKey, firstRow))));
                }
                else
                {
                    text = ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, firstKey, firstRow)));
                    // Length is measured before trimming, so a short value padded with spaces
                    // still takes the replacement path.
                    if (StringLength.oox(text) > ConstantProvider.ohc(1))
                    {
                        text = StringTrimmer2.psr(text);
                        // Replacements apply one key at a time, each to the output of the one
                        // before. A substitute that contains another key can be rewritten again,
                        // so the result can depend on the order the enumerator yields the keys.
                        IEnumerator enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(replacements));
                        try
                        {
                            while (EnumeratorMover.opj(enumerator))
                            {
                                string key = (string)EnumeratorCurrent2.pei(enumerator);
                                text = StringReplacer.plo(text, key, ObjectToString.ovo(HashtableReader.ppc(replacements, key)));
                            }
                        }
                        finally
                        {
                            // Disposed only if the enumerator implements IDisposable. The finally
                            // runs even when a replacement throws, before the exception reaches
                            // the outer catch.
                            IDisposable disposable = enumerator as IDisposable;
                            if (disposable != null)
                                DisposeHelper.ont(disposable);
                        }

                        // Whatever remains after replacement is parsed as a number. Text that
                        // still does not parse gets the fixed value ohe(195), like short text.
                        firstKeyValue1 = ParseKeyText(text);
                    }
                    else
                        firstKeyValue1 = ConstantProvider.ohe(195);
                }

                // Same three-way conversion for the second row's cell. The two values are compared
                // only after all four keys have been converted.
                if (NumberParser2.IsNumericText(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, firstKey, secondRow)))))
                {
                    firstKeyValue2 = NumberParser.qez(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, firstKey, secondRow))));
                }
                else
                {
                    text = ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, firstKey, secondRow)));
                    if (StringLength.oox(text) > ConstantProvider.ohc(1))
                    {
                        text = StringTrimmer2.psr(text);
                        IEnumerator enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(replacements));
                        try
                        {
                            while (EnumeratorMover.opj(enumerator))
                            {
                                string key = (string)EnumeratorCurrent2.pei(enumerator);
                                text = StringReplacer.plo(text, key, ObjectToString.ovo(HashtableReader.ppc(replacements, key)));
                            }
                        }
                        finally
                        {
                            IDisposable disposable = enumerator as IDisposable;
                            if (disposable != null)
                                DisposeHelper.ont(disposable);
                        }

                        firstKeyValue2 = ParseKeyText(text);
                    }
                    else
                        firstKeyValue2 = ConstantProvider.ohe(195);
                }
            }

            // Second key: the same conversion on its own column under its own slot check, so any
            // mix of used and unused slots works.
            if (secondKey < ConstantProvider.ohc(142))
            {
                if (NumberParser2.IsNumericText(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, secondKey, firstRow)))))
                {
                    secondKeyValue1 = NumberParser.qez(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, secondKey, firstRow))));
                }
                else
                {
                    text = ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, secondKey, firstRow)));
                    if (StringLength.oox(text) > ConstantProvider.ohc(1))
                    {
                        text = StringTrimmer2.psr(text);
                        IEnumerator enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(replacements));
                        try
                        {
                            while (EnumeratorMover.opj(enumerator))
                            {
                                string key = (string)EnumeratorCurrent2.pei(enumerator);
                                text = StringReplacer.plo(text, key, ObjectToString.ovo(HashtableReader.ppc(replacements, key)));
                            }
                        }
                        finally
                        {
                            IDisposable disposable = enumerator as IDisposable;
                            if (disposable != null)
                                DisposeHelper.ont(disposable);
                        }

                        secondKeyValue1 = ParseKeyText(text);
                    }
                    else
                        secondKeyValue1 = ConstantProvider.ohe(195);
                }

                if (NumberParser2.IsNumericText(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, secondKey, secondRow)))))
                {
                    secondKeyValue2 = NumberParser.qez(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, secondKey, secondRow))));
                }
                else
                {
                    text = ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, secondKey, secondRow)));
                    if (StringLength.oox(text) > ConstantProvider.ohc(1))
                    {
                        text = StringTrimmer2.psr(text);
                        IEnumerator enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(replacements));
                        try
                        {
                            while (EnumeratorMover.opj(enumerator))
                            {
                                string key = (string)EnumeratorCurrent2.pei(enumerator);
                                text = StringReplacer.plo(text, key, ObjectToString.ovo(HashtableReader.ppc(replacements, key)));
                            }
                        }
                        finally
                        {
                            IDisposable disposable = enumerator as IDisposable;
                            if (disposable != null)
                                DisposeHelper.ont(disposable);
                        }

                        secondKeyValue2 = ParseKeyText(text);
                    }
                    else
                        secondKeyValue2 = ConstantProvider.ohe(195);
                }
            }

            // Third key, converted the same way; when its slot is unused both values stay at
            // ohe(0) and tie.
            if (thirdKey < ConstantProvider.ohc(142))
            {
                if (NumberParser2.IsNumericText(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, thirdKey, firstRow)))))
                {
                    thirdKeyValue1 = NumberParser.qez(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, thirdKey, firstRow))));
                }
                else
                {
                    text = ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, thirdKey, firstRow)));
                    if (StringLength.oox(text) > ConstantProvider.ohc(1))
                    {
                        text = StringTrimmer2.psr(text);
                        IEnumerator enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(replacements));
                        try
                        {
                            while (EnumeratorMover.opj(enumerator))
                            {
                                string key = (string)EnumeratorCurrent2.pei(enumerator);
                                text = StringReplacer.plo(text, key, ObjectToString.ovo(HashtableReader.ppc(replacements, key)));
                            }
                        }
                        finally
                        {
                            IDisposable disposable = enumerator as IDisposable;
                            if (disposable != null)
                                DisposeHelper.ont(disposable);
                        }

                        thirdKeyValue1 = ParseKeyText(text);
                    }
                    else
                        thirdKeyValue1 = ConstantProvider.ohe(195);
                }

                if (NumberParser2.IsNumericText(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, thirdKey, secondRow)))))
                {
                    thirdKeyValue2 = NumberParser.qez(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, thirdKey, secondRow))));
                }
                else
                {
                    text = ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, thirdKey, secondRow)));
                    if (StringLength.oox(text) > ConstantProvider.ohc(1))
                    {
                        text = StringTrimmer2.psr(text);
                        IEnumerator enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(replacements));
                        try
                        {
                            while (EnumeratorMover.opj(enumerator))
                            {
                                string key = (string)EnumeratorCurrent2.pei(enumerator);
                                text = StringReplacer.plo(text, key, ObjectToString.ovo(HashtableReader.ppc(replacements, key)));
                            }
                        }
                        finally
                        {
                            IDisposable disposable = enumerator as IDisposable;
                            if (disposable != null)
                                DisposeHelper.ont(disposable);
                        }

                        thirdKeyValue2 = ParseKeyText(text);
                    }
                    else
                        thirdKeyValue2 = ConstantProvider.ohe(195);
                }
            }

            // Fourth key, the last tie-breaker; if it also ties, the rows count as equal.
            if (fourthKey < ConstantProvider.ohc(142))
            {
                if (NumberParser2.IsNumericText(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, fourthKey, firstRow)))))
                {
                    fourthKeyValue1 = NumberParser.qez(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, fourthKey, firstRow))));
                }
                else
                {
                    text = ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, fourthKey, firstRow)));
                    if (StringLength.oox(text) > ConstantProvider.ohc(1))
                    {
                        text = StringTrimmer2.psr(text);
                        IEnumerator enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(replacements));
                        try
                        {
                            while (EnumeratorMover.opj(enumerator))
                            {
                                string key = (string)EnumeratorCurrent2.pei(enumerator);
                                text = StringReplacer.plo(text, key, ObjectToString.ovo(HashtableReader.ppc(replacements, key)));
                            }
                        }
                        finally
                        {
                            IDisposable disposable = enumerator as IDisposable;
                            if (disposable != null)
                                DisposeHelper.ont(disposable);
                        }

                        fourthKeyValue1 = ParseKeyText(text);
                    }
                    else
                        fourthKeyValue1 = ConstantProvider.ohe(195);
                }

                if (NumberParser2.IsNumericText(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, fourthKey, secondRow)))))
                {
                    fourthKeyValue2 = NumberParser.qez(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, fourthKey, secondRow))));
                }
                else
                {
                    text = ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, fourthKey, secondRow)));
                    if (StringLength.oox(text) > ConstantProvider.ohc(1))
                    {
                        text = StringTrimmer2.psr(text);
                        IEnumerator enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(replacements));
                        try
                        {
                            while (EnumeratorMover.opj(enumerator))
                            {
                                string key = (string)EnumeratorCurrent2.pei(enumerator);
                                text = StringReplacer.plo(text, key, ObjectToString.ovo(HashtableReader.ppc(replacements, key)));
                            }
                        }
                        finally
                        {
                            IDisposable disposable = enumerator as IDisposable;
                            if (disposable != null)
                                DisposeHelper.ont(disposable);
                        }

                        fourthKeyValue2 = ParseKeyText(text);
                    }
                    else
                        fourthKeyValue2 = ConstantProvider.ohe(195);
                }
            }

            // Compares key by key: the first key decides unless its pair is equal, then the
            // second, and so on. Example: first-key values 3 and 3 tie, and second-key values 2
            // and 5 give -1 because 2 < 5, so the third and fourth keys are never checked. If a
            // pair holds NaN, none of >, < or == holds, so that level sets no result and the later
            // keys are skipped.
            if (firstKeyValue1 > firstKeyValue2)
                SortIndicatorSetter.qkh(args, ConstantProvider.ohc(3));
            else if (firstKeyValue1 < firstKeyValue2)
                SortIndicatorSetter.qkh(args, -1);
            else if (firstKeyValue1 == firstKeyValue2)
                if (secondKeyValue1 > secondKeyValue2)
                    SortIndicatorSetter.qkh(args, ConstantProvider.ohc(3));
                else if (secondKeyValue1 < secondKeyValue2)
                    SortIndicatorSetter.qkh(args, -1);
                else if (secondKeyValue1 == secondKeyValue2)
                    if (thirdKeyValue1 > thirdKeyValue2)
                        SortIndicatorSetter.qkh(args, ConstantProvider.ohc(3));
                    else if (thirdKeyValue1 < thirdKeyValue2)
                        SortIndicatorSetter.qkh(args, -1);
                    else if (thirdKeyValue1 == thirdKeyValue2)
                        if (fourthKeyValue1 > fourthKeyValue2)
                            SortIndicatorSetter.qkh(args, ConstantProvider.ohc(3));
                        else if (fourthKeyValue1 < fourthKeyValue2)
                            SortIndicatorSetter.qkh(args, -1);
                        else if (fourthKeyValue1 == fourthKeyValue2)
                            SortIndicatorSetter.qkh(args, ConstantProvider.ohc(1));

            // Runs after the chain whether or not a result was set above.
            CellPaintEnd.tin(args, ConstantProvider.ohc(3) != 0);
        }
        catch (Exception ex)
        {
            // Failures from any cell read, from the fallback parse or from the table are shown and
            // swallowed. args keeps any result set before the exception.
            _ = MessageDisplay.qef(ExceptionFormatter.qbt(ex), StringTable.GetString(422524), (MessageBoxButtons)ConstantProvider.ohc(1),
                (MessageBoxIcon)ConstantProvider.ohc(14));
        }
    }

    /// <summary>
    /// Parses rewritten key text with NumberParser.qez and turns any exception into ohe(195), so
    /// text that cannot be parsed gets the same value as text too short for the replacement path.
    /// </summary>
    private static float ParseKeyText(string text)
    {
        try
        {
            return NumberParser.qez(text);
        }
        catch (Exception)
        {
            return ConstantProvider.ohe(195);
        }
    }

    /// <summary>
    /// Handles a click on one of four key buttons for a column. If the clicked button shows entry
    /// 503510's text, the button gets the next key number as its label and the column goes into the
    /// matching slot. Any other text resets all four buttons and slots. Either way the grid is then
    /// re-sorted and renumbered, so a CompareRowValues call given these same variables sees the new
    /// slots.
    /// </summary>
    private void RefreshSortState(
        ref DataGridView grid,
        ref Button clickedButton,
        ref Button firstButton,
        ref Button secondButton,
        ref Button thirdButton,
        ref Button fourthButton,
        int column,
        ref int firstKey,
        ref int secondKey,
        ref int thirdKey,
        ref int fourthKey,
        ref int nextKeyNumber)
    {
        // Copy of the number just assigned; only the switch reads it.
        int keyNumber = 0;
        int row = 0;
        try
        {
            // Same guard as ApplyGridSort: below the threshold, neither buttons nor slots change.
            if (ColumnEnd.ten(GridRows.qjt(grid)) <= ConstantProvider.ohc(3))
                return;

            // A button whose label is no longer entry 503510's text, for example one that already
            // shows a key number, sends the click to the reset branch, not to a second key choice.
            if (StringEquality.pmg(SelfInstanceHolder324.rls(clickedButton), StringTable.GetString(503510)))
            {
                // The label is nextKeyNumber's value before it advances, so each label shows the
                // order in which keys were chosen.
                SelfInstanceHolder302.rka(clickedButton, IntToString.pvz(ref nextKeyNumber));
                keyNumber = nextKeyNumber;
                // The slot is picked by the distance from ohc(3): if nextKeyNumber is ohc(3) + 2,
                // the column goes to thirdKey. A distance other than 0 to 3 matches no case, so no
                // slot changes, though the label is still written and the counter still advances.
                switch (keyNumber - ConstantProvider.ohc(3))
                {
                    case 0:
                        firstKey = column;
                        break;
                    case 1:
                        secondKey = column;
                        break;
                    case 2:
                        thirdKey = column;
                        break;
                    case 3:
                        fourthKey = column;
                        break;
                }

                // checked: overflow throws and reaches the message box instead of wrapping.
                nextKeyNumber = checked(nextKeyNumber + ConstantProvider.ohc(3));
            }
            else
            {
                // Reset branch: writes entry 503510, the text the branch above tests, so after a
                // reset each button again accepts a key click.
                SelfInstanceHolder302.rka(firstButton, StringTable.GetString(503510));
                SelfInstanceHolder302.rka(secondButton, StringTable.GetString(503510));
                SelfInstanceHolder302.rka(thirdButton, StringTable.GetString(503510));
                SelfInstanceHolder302.rka(fourthButton, StringTable.GetString(503510));
                // Puts every slot back to the ohc(142) marker that CompareRowValues skips.
                firstKey = ConstantProvider.ohc(142);
                secondKey = ConstantProvider.ohc(142);
                thirdKey = ConstantProvider.ohc(142);
                fourthKey = ConstantProvider.ohc(142);
                nextKeyNumber = ConstantProvider.ohc(3);
            }

            // Same sort call and renumbering pass as ApplyGridSort, run after the slots change so
            // the new key set is applied.
            GridSorter.tgp(grid, ColumnAccessor.shk(ColumnAccess.ssi(grid), ConstantProvider.ohc(3)), (ListSortDirection)ConstantProvider.ohc(1));
            row = ConstantProvider.ohc(3);
            while (row < ColumnEnd.ten(GridRows.qjt(grid)))
            {
                // Same fixed-cell test as ApplyGridSort: it picks a one-step-up offset or none for
                // the whole pass.
                if (StringComparer2.pho(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(grid, ConstantProvider.ohc(3), ConstantProvider.ohc(1)))), ""))
                    CellWriter.sga(GridCellAccessor.qkb(grid, ConstantProvider.ohc(1), checked(row - ConstantProvider.ohc(3))), IntToString.pvz(ref row));
                else
                    CellWriter.sga(GridCellAccessor.qkb(grid, ConstantProvider.ohc(1), row), IntToString.pvz(ref row));

                // checked increment: overflow throws into the catch instead of wrapping.
                checked { row += ConstantProvider.ohc(3); }
            }
        }
        catch (Exception ex)
        {
            // Errors, including overflow from either counter, are shown and swallowed; slots and
            // labels written before the failure keep their new values.
            _ = MessageDisplay.qef(ExceptionFormatter.qbt(ex), StringTable.GetString(503492), (MessageBoxButtons)ConstantProvider.ohc(1),
                (MessageBoxIcon)ConstantProvider.ohc(14));
        }
    }
}
