/*
 * Draws the summary block of a printed report page through the shared PrintContext.muj writer. It
 * prints a title line through Layout.TitlePrinter, then rows of label/value cells: a label cell is
 * filled, bordered and written, and a value cell is only bordered and written. Each drawn cell
 * moves posX right, and the page's vertical cursor is kept in BottomMargin. Each computed value is
 * written into ReportValues when UseCachedValues is false and read back when it is true, so a
 * repeated call draws the same text. A final totals row is drawn only when group totals exist and
 * a total was stored earlier in ReportValues.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

internal sealed partial class ReportBuilder4
{
    /// <summary>
    /// Reads and writes instance state that other members share (BottomMargin, CurrentText,
    /// ExtraLabel, ActiveName, ReportValues), and records the starting and ending vertical
    /// positions in StartY and FinalY.
    /// </summary>
    private void DrawSummaryPage(PrintPageEventArgs args)
    {
        // This is set on the shared writer before any writer call below, so every measure and draw
        // in this method goes through the same writer once it is prepared from args.
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv(args);
        GraphicsWriter writer = PrintContext.muj;
        // The left edge comes from the margins of the page bounds, and posX goes back to this
        // value at the start of each row.
        Margins margins = MarginReader.sup(PageBoundsProvider.sun(args));
        float leftMargin = MarginMath.sur(margins);
        StringFormat format = StringFormatFactory.suz();
        MaxWidth = MarginMath.sur(margins);
        // StartY keeps the vertical cursor from before this page's summary, because BottomMargin
        // is moved forward row by row below.
        StartY = BottomMargin;

        float posX;
        SizeF size;
        float rowHeight;
        ArrayList records;
        Hashtable record;
        string firstValue, secondValue, filter;
        float matchedSum, groupSum;
        Dictionary<string, float> groupTotals;
        float total;
        SortedDictionary<string, Hashtable> groups;

        // Unless Layout.UseStoredPages is set, FilterValue is stored only on the first print. A later print
        // with the key already present reads the stored value back, so a reprint keeps the
        // original filter.
        if (!Layout.UseStoredPages && !KeyChecker.ppa(ReportValues, StringTable.GetString(798067)))
        {
            HashtableWriter.qbp(ReportValues, StringTable.GetString(798067), FilterValue);
        }
        else
        {
            FilterValue = ObjectToString.ovo(HashtableReader.ppc(ReportValues, StringTable.GetString(798067)));
        }

        CurrentText = StringTable.GetString(798051);
        size = writer.ebf(CurrentText, TitleFont);
        TextWidth = SizeHelper.qmh(ref size);
        // rowHeight is measured once from the first title text, and every row advance below uses
        // it, whatever height later cells measure at.
        rowHeight = SizeHelper.qmh(ref size);
        // The title printer returns the new vertical position, and it replaces BottomMargin so the
        // cell rows start below the title.
        BottomMargin = Layout.TitlePrinter.gqc(StringJoiner.ConcatThree(StringTable.GetString(798029), FilterValue, StringTable.GetString(798005)), args, TitleFont, this.ContentFont, this.FillBrush, this.TextBrush, this.BorderPen, BottomMargin, this.ColumnCount, ConstantProvider.ohc(1) != 0);
        AlignmentSetter.svb(format, StringAlignment.Near);
        posX = leftMargin;
        if (!UseCachedValues)
        {
            HashtableWriter.qbp(ReportValues, StringTable.GetString(798002), CategoryName);
        }
        else
        {
            CategoryName = ObjectToString.ovo(HashtableReader.ppc(ReportValues, StringTable.GetString(798002)));
        }

        records = ListFactory2.qcv();
        firstValue = "";
        secondValue = "";
        filter = StringJoiner.ConcatThree(StringTable.GetString(797993), CategoryName, StringTable.GetString(797966));
        // The count check and the index read use the same ConstantProvider value, so the element
        // read at that index always exists. If the lookup fails or too few records come back,
        // firstValue stays empty and an empty bordered cell is drawn for it.
        if (Finder.FillRecordMaps(ref records, StringTable.GetString(797964), StringTable.GetString(797952), filter, ConstantProvider.ohc(1) != 0) && ListCounter.qdr(records) > ConstantProvider.ohc(1))
        {
            record = (Hashtable)ListAccess.qdb(records, ConstantProvider.ohc(1));
            firstValue = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(797942)));
            // secondValue is never given any value other than the empty string in this method, so
            // the cell built from it below shows only CategoryName and the separator text.
            secondValue = "";
        }

        CurrentText = StringTable.GetString(797927);
        // Each cell follows one pattern: measure the text with ebf, then use that size's width and
        // height for the fill (ebc) and the border (ebd) before writing the text with ebe. The
        // fill is skipped for value cells.
        size = writer.ebf(CurrentText, TitleFont);
        writer.ebc(FillBrush, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(BorderPen, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TitleFont, BrushProvider.qmb(), posX, BottomMargin, format);
        posX += SizeReader.sje(ref size);
        CurrentText = StringTable.GetString(797888);
        size = writer.ebf(CurrentText, TitleFont);
        writer.ebc(TextBrush, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(BorderPen, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TitleFont, BrushProvider.qmb(), posX, BottomMargin, format);
        posX += SizeReader.sje(ref size);
        CurrentText = StringJoiner.ConcatThree(CategoryName, StringTable.GetString(797894), secondValue);
        size = writer.ebf(CurrentText, TitleFont);
        writer.ebd(BorderPen, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TitleFont, BrushProvider.qmb(), posX, BottomMargin, format);
        // After a value cell, a further ConstantProvider offset is added to posX, which leaves a
        // gap between one label/value pair and the next.
        posX = posX + SizeReader.sje(ref size) + ConstantProvider.ohe(11);
        CurrentText = StringTable.GetString(797880);
        size = writer.ebf(CurrentText, TitleFont);
        writer.ebc(TextBrush, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(BorderPen, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TitleFont, BrushProvider.qmb(), posX, BottomMargin, format);
        posX += SizeReader.sje(ref size);
        CurrentText = firstValue;
        size = writer.ebf(CurrentText, TitleFont);
        writer.ebd(BorderPen, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TitleFont, BrushProvider.qmb(), posX, BottomMargin, format);
        posX = posX + SizeReader.sje(ref size) + ConstantProvider.ohe(11);
        CurrentText = StringTable.GetString(797867);
        size = writer.ebf(CurrentText, TitleFont);
        writer.ebc(TextBrush, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(BorderPen, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TitleFont, BrushProvider.qmb(), posX, BottomMargin, format);
        posX += SizeReader.sje(ref size);
        if (!UseCachedValues)
        {
            // On the first pass the current PageNumber is stored as text. On cached passes the
            // stored text is used instead, so a repeated call shows the page number from its first
            // pass.
            CurrentText = IntToString.pvz(ref PageNumber);
            HashtableWriter.qbp(ReportValues, StringTable.GetString(797851), CurrentText);
        }
        else
        {
            CurrentText = ObjectToString.ovo(HashtableReader.ppc(ReportValues, StringTable.GetString(797851)));
        }

        size = writer.ebf(CurrentText, TitleFont);
        writer.ebd(BorderPen, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TitleFont, BrushProvider.qmb(), posX, BottomMargin, format);
        posX = posX + SizeReader.sje(ref size) + ConstantProvider.ohe(11);
        CurrentText = StringTable.GetString(797803);
        size = writer.ebf(CurrentText, TitleFont);
        writer.ebc(TextBrush, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(BorderPen, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TitleFont, BrushProvider.qmb(), posX, BottomMargin, format);
        posX += SizeReader.sje(ref size);
        // At this point CurrentText still holds the label drawn just above. The first branch below
        // appends to it, and if neither branch runs, that label text is stored and drawn again as
        // the value cell.
        if (!UseCachedValues)
        {
            // This branch runs only when Layout.GroupTotals has an entry for CategoryName and ItemCount is
            // 0. It adds the parsed value of every field of every group record, so any non-numeric
            // field goes through ParseFloat too.
            if (KeyChecker.ppa(Layout.GroupTotals, CategoryName) && ItemCount == 0)
            {
                // Example: two groups whose records hold the fields "2", "3" and "5" give total =
                // 10, which is appended to CurrentText after a separator and is also stored under
                // its own key for the totals row further down.
                total = ConstantProvider.ohe(0);
                groups = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(Layout.GroupTotals, CategoryName);
                // The groups are a SortedDictionary, so group keys are visited in sorted key
                // order.
                SortedDictionary<string, Hashtable>.KeyCollection.Enumerator groupKeys = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(groups));
                try
                {
                    while (SelfInstanceHolder031.qpb(ref groupKeys))
                    {
                        string groupKey = SelfInstanceHolder030.qoz(ref groupKeys);
                        record = DictionaryGetter2.qgt(groups, groupKey);
                        IEnumerator fields = EnumeratorFactory.qbz(EnumerableSource.qbx(record));
                        try
                        {
                            while (EnumeratorMover.opj(fields))
                            {
                                string fieldKey = (string)EnumeratorCurrent2.pei(fields);
                                total += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(record, fieldKey)));
                            }
                        }
                        finally
                        {
                            // The field enumerator is disposed only if it implements IDisposable,
                            // which is what a foreach loop over a non-generic enumerator does.
                            IDisposable disposable = fields as IDisposable;
                            if (disposable != null)
                            {
                                DisposeHelper.ont(disposable);
                            }
                        }
                    }
                }
                finally
                {
                    groupKeys.Dispose();
                }

                CurrentText = StringJoiner.ConcatThree(CurrentText, StringTable.GetString(797797), NumberParser2.FormatFloat(total, StringTable.GetString(797790)));
                ExtraLabel = SelfInstanceHolder082.qsz(ref total);
                // ActiveName is cleared here and set to the column value in the other branch, so
                // after this block it matches whichever branch ran.
                ActiveName = "";
                // The key written here is the same key that is checked later to decide whether the
                // totals row is drawn and parsed back into the grand total, so the row depends on
                // this write having happened on some earlier or current pass.
                HashtableWriter.qbp(ReportValues, StringTable.GetString(797787), NumberParser2.FormatFloat(total, StringTable.GetString(797790)));
            }
            else if (ItemCount > ConstantProvider.ohc(1) && ListCounter.qdr(ExtraColumns) > checked(ItemCount - ConstantProvider.ohc(3)))
            {
                // Only some slots of this array are assigned before the join, and the others stay
                // null.
                string[] parts = new string[ConstantProvider.ohc(18)];
                parts[ConstantProvider.ohc(1)] = CurrentText;
                parts[ConstantProvider.ohc(3)] = ObjectToString.ovo(ListAccess.qdb(ExtraColumns, checked(ItemCount - ConstantProvider.ohc(3))));
                parts[ConstantProvider.ohc(2)] = StringTable.GetString(797748);
                parts[ConstantProvider.ohc(12)] = CultureTags.GetGroupLabel(Layout, ObjectToString.ovo(ListAccess.qdb(ExtraColumns, checked(ItemCount - ConstantProvider.ohc(3)))));
                parts[ConstantProvider.ohc(13)] = StringTable.GetString(797744);
                parts[ConstantProvider.ohc(17)] = NumberParser2.FormatFloat(LastTotal, StringTable.GetString(797790));
                CurrentText = StringJoiner2.pke(parts);
                ActiveName = ObjectToString.ovo(ListAccess.qdb(ExtraColumns, checked(ItemCount - ConstantProvider.ohc(3))));
                ExtraLabel = SelfInstanceHolder082.qsz(ref LastTotal);
            }

            // The value cell text is stored under one key whichever branch ran, so the cached path
            // reads back exactly what this pass drew.
            HashtableWriter.qbp(ReportValues, StringTable.GetString(797740), CurrentText);
        }
        else
        {
            CurrentText = ObjectToString.ovo(HashtableReader.ppc(ReportValues, StringTable.GetString(797740)));
        }

        size = writer.ebf(CurrentText, TitleFont);
        writer.ebd(BorderPen, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TitleFont, BrushProvider.qmb(), posX, BottomMargin, format);
        BottomMargin += rowHeight;
        posX = leftMargin;
        CurrentText = StringTable.GetString(797736);
        size = writer.ebf(CurrentText, TitleFont);
        writer.ebc(FillBrush, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebd(BorderPen, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TitleFont, BrushProvider.qmb(), posX, BottomMargin, format);
        posX += SizeReader.sje(ref size);
        // On the first pass both the mapped text and the raw CurrentKey are stored, but the cached
        // path reads back only the mapped text.
        if (!UseCachedValues)
        {
            CurrentText = PathResolver.MapExtensionToMime(CurrentKey);
            HashtableWriter.qbp(ReportValues, StringTable.GetString(797704), CurrentText);
            HashtableWriter.qbp(ReportValues, StringTable.GetString(797696), CurrentKey);
        }
        else
        {
            CurrentText = ObjectToString.ovo(HashtableReader.ppc(ReportValues, StringTable.GetString(797704)));
        }

        size = writer.ebf(CurrentText, TitleFont);
        writer.ebd(BorderPen, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
        writer.ebe(CurrentText, TitleFont, BrushProvider.qmb(), posX, BottomMargin, format);
        BottomMargin += rowHeight;
        // posX starts the totals row again at the left margin value.
        posX = MarginMath.sur(margins);
        // The helper is given the same Finder that supplied the records above, so both sums draw
        // on the same source.
        CultureTags tags = new CultureTags()
        {
            Helper = this.Finder
        };
        matchedSum = ConstantProvider.ohe(0);
        groupSum = ConstantProvider.ohe(0);
        // matchedSum replaces the zero set just above. groupSum stays zero here and is built up
        // only inside the loop over groupTotals.
        matchedSum = tags.SumMatchingAmounts(CategoryName);
        groupTotals = tags.GroupTotalsByKey(CategoryName);
        // The totals row needs both a positive matchedSum or enough group entries, and a group
        // total stored in ReportValues. If either condition fails, nothing in this block is drawn.
        if (matchedSum > ConstantProvider.ohe(0) || DictionaryCount.swp(groupTotals) > ConstantProvider.ohc(1))
        {
            if (KeyChecker.ppa(ReportValues, StringTable.GetString(797787)))
            {
                CurrentText = StringTable.GetString(795635);
                size = writer.ebf(CurrentText, TitleFont);
                writer.ebc(FillBrush, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
                writer.ebd(BorderPen, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
                writer.ebe(CurrentText, TitleFont, BrushProvider.qmb(), posX, BottomMargin, format);
                posX += SizeReader.sje(ref size);
                // The matched-sum pair is drawn only when it is positive. Otherwise the group
                // cells start straight after the row label.
                if (matchedSum > ConstantProvider.ohe(0))
                {
                    CurrentText = StringTable.GetString(795623);
                    size = writer.ebf(CurrentText, TitleFont);
                    writer.ebc(TextBrush, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
                    writer.ebd(BorderPen, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
                    writer.ebe(CurrentText, TitleFont, BrushProvider.qmb(), posX, BottomMargin, format);
                    posX += SizeReader.sje(ref size);
                    CurrentText = NumberParser2.FormatFloat(matchedSum, StringTable.GetString(797790));
                    size = writer.ebf(CurrentText, TitleFont);
                    writer.ebd(BorderPen, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
                    writer.ebe(CurrentText, TitleFont, BrushProvider.qmb(), posX, BottomMargin, format);
                    posX = posX + SizeReader.sje(ref size) + ConstantProvider.ohe(11);
                }

                // Cells appear in the Dictionary's enumeration order, which
                // Dictionary<TKey,TValue> does not define as sorted.
                Dictionary<string, float>.KeyCollection.Enumerator totalKeys = DictionaryKeys.qjn(FloatValuesSource.qjl(groupTotals));
                try
                {
                    while (EnumeratorMove.qjr(ref totalKeys))
                    {
                        string key = EnumeratorCurrentKey.qjp(ref totalKeys);
                        CurrentText = StringAppender.ovq(key, StringTable.GetString(795582));
                        size = writer.ebf(CurrentText, TitleFont);
                        writer.ebc(TextBrush, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
                        writer.ebd(BorderPen, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
                        writer.ebe(CurrentText, TitleFont, BrushProvider.qmb(), posX, BottomMargin, format);
                        posX += SizeReader.sje(ref size);
                        // Each group value is added to groupSum at the same time as it is drawn,
                        // so groupSum covers exactly the cells shown in this row.
                        groupSum += DictionaryGetter.qdn(groupTotals, key);
                        CurrentText = NumberParser2.FormatFloat(DictionaryGetter.qdn(groupTotals, key), StringTable.GetString(797790));
                        size = writer.ebf(CurrentText, TitleFont);
                        writer.ebd(BorderPen, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
                        writer.ebe(CurrentText, TitleFont, BrushProvider.qmb(), posX, BottomMargin, format);
                        posX = posX + SizeReader.sje(ref size) + ConstantProvider.ohe(11);
                    }
                }
                finally
                {
                    totalKeys.Dispose();
                }

                CurrentText = StringTable.GetString(795580);
                size = writer.ebf(CurrentText, TitleFont);
                writer.ebc(TextBrush, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
                writer.ebd(BorderPen, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
                writer.ebe(CurrentText, TitleFont, BrushProvider.qmb(), posX, BottomMargin, format);
                posX += SizeReader.sje(ref size);
                // The grand total adds three parts. Example: matchedSum 4, group values 1.5 and
                // 2.5 (groupSum 4), and a stored total of "10" give 18, which is formatted with
                // the same format string used for the other amounts.
                CurrentText = NumberParser2.FormatFloat(groupSum + matchedSum + NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(ReportValues, StringTable.GetString(797787)))), StringTable.GetString(797790));
                size = writer.ebf(CurrentText, TitleFont);
                writer.ebd(BorderPen, posX, BottomMargin, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
                writer.ebe(CurrentText, TitleFont, BrushProvider.qmb(), posX, BottomMargin, format);
                posX = posX + SizeReader.sje(ref size) + ConstantProvider.ohe(11);
                // This advance applies only when the totals row was drawn. The advance below
                // happens in every case, so a drawn totals row is followed by one extra row
                // height.
                BottomMargin += rowHeight;
            }
        }

        BottomMargin += rowHeight;
        // FinalY records where the summary ends, using the same vertical cursor that every row
        // above moved forward.
        FinalY = BottomMargin;
    }
}
