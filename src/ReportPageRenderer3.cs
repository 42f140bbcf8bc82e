/*
 * Prints a report with one header and table per distinct program name, one program per print-page
 * call. On its first call RenderPage loads records through itemSource to build a sorted list of
 * program names. It also builds the column captions from three fixed strings plus any returned by
 * FillRecordMaps. Each later call takes the program at pageIndex, records it in sharedValues,
 * draws the header with DrawHeader and may draw the totals grid with DrawTable. yPosition is the
 * shared vertical cursor: RenderPage resets it to the top margin, and DrawHeader then DrawTable
 * move it down. itemSource, renderContext, the fonts, gridPen and columnTotals must be set before
 * the first page, since the constructor leaves them null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed class ReportPageRenderer3
{
    internal Font BodyFont;

    internal Font HeaderFont;

    internal Font FooterFont;

    /// <summary>
    /// Distinct program names, sorted; pageIndex indexes into this list, and an empty list makes
    /// RenderPage load it again.
    /// </summary>
    private List<string> programNames;

    /// <summary>
    /// Values keyed by string-table keys that persist across pages: the current program and the
    /// cached header memo line. Once a key is added, DrawHeader reads it back instead of
    /// recomputing it.
    /// </summary>
    internal Hashtable sharedValues;

    /// <summary>
    /// Scratch slot used only while scanning loaded records for program names.
    /// </summary>
    private Hashtable currentRecord;

    private Hashtable lookupTable;

    private Hashtable cacheTable;

    /// <summary>
    /// Column headings in display order: the three fixed strings first, then captions read from
    /// FillRecordMaps, with duplicates skipped.
    /// </summary>
    private ArrayList captions;

    private ArrayList extraCaptions;

    /// <summary>
    /// DrawHeader reads entry sectionIndex - 2 from this list when sectionIndex is greater than 1.
    /// </summary>
    private ArrayList sectionNames;

    private OrderedDictionary orderedValues;

    private SortedDictionary<string, SortedDictionary<string, Hashtable>> groupedValues;

    internal Dictionary<int, Hashtable> pageRows;

    /// <summary>
    /// Program name, then row label, then caption, then amount. DrawTable draws one row per row
    /// label of the current program and one cell per caption.
    /// </summary>
    internal Dictionary<string, Dictionary<string, Dictionary<string, float>>> columnTotals;

    /// <summary>
    /// Amount formatted into the header memo when a named section (sectionIndex &gt; 1) is shown.
    /// </summary>
    private float sectionAmount;

    /// <summary>
    /// Selects the memo content: 0 gives the program's grand total, values above 1 pick
    /// sectionNames[sectionIndex - 2], and 1 adds nothing after the label.
    /// </summary>
    internal int sectionIndex;

    /// <summary>
    /// Set once the last program has been rendered; exposed through IsComplete.
    /// </summary>
    internal bool pagesFinished;

    internal bool isPrinting;

    private string sectionCaption;

    private string sectionTotalText;

    private ArrayList cashItems;

    private string currentText;

    private string currentProgram;

    private string noteText;

    private string captionText;

    private string memoText;

    internal string reportTitle;

    internal string reportSubtitle;

    internal string reportFooter;

    private float leftEdge;

    /// <summary>
    /// Vertical drawing cursor in page units, advanced by each drawn row.
    /// </summary>
    internal float yPosition;

    private float rowHeight;

    internal RecordLoader itemSource;

    private float firstLabelWidth;

    private float secondLabelWidth;

    private float thirdLabelWidth;

    private float fourthLabelWidth;

    /// <summary>
    /// Height of a measured reference string, also the step DrawHeader uses to move below the info
    /// line.
    /// </summary>
    private float headerHeight;

    /// <summary>
    /// y where the table starts, just below the header block.
    /// </summary>
    private float bodyTop;

    private bool headerDrawn;

    private float headerTop;

    internal Pen gridPen;

    internal Pen accentPen;

    internal Pen borderPen;

    internal int pageIndex;

    internal int maxRowsPerSection;

    internal int maxLinesPerPage;

    internal int maxColumns;

    internal int spacing;

    /// <summary>
    /// Counts RenderPage calls during one pass, is passed to the title printer, and is reset to 0
    /// after the last program.
    /// </summary>
    internal int rowsPrinted;

    internal Color stripeColor;

    internal Hashtable settingsMap;

    private Hashtable extraSettings;

    private Hashtable extraOptions;

    internal string dateFormat;

    private ArrayList pendingItems;

    internal ReportModel renderContext;

    /// <summary>
    /// White fills label cells; shadeBrush is light gray (211, 211, 211) for shaded cells and total
    /// rows.
    /// </summary>
    private SolidBrush whiteBrush;

    private SolidBrush shadeBrush;

    /// <summary>
    /// Allocates every collection and brush so they start non-null, sets the default limits of 8
    /// with spacing 2, and loads dateFormat from the string table.
    /// </summary>
    internal ReportPageRenderer3()
    {
        this.programNames = new List<string>();
        this.sharedValues = new Hashtable();
        this.currentRecord = new Hashtable();
        this.lookupTable = new Hashtable();
        this.cacheTable = new Hashtable();
        this.captions = new ArrayList();
        this.extraCaptions = new ArrayList();
        this.sectionNames = new ArrayList();
        this.orderedValues = new OrderedDictionary();
        this.groupedValues = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
        this.pageRows = new Dictionary<int, Hashtable>();
        this.sectionCaption = "";
        this.sectionTotalText = "";
        this.cashItems = new ArrayList();
        this.noteText = "";
        this.captionText = "";
        this.memoText = "";
        this.reportTitle = "";
        this.reportSubtitle = "";
        this.reportFooter = "";
        this.headerDrawn = true;
        this.maxRowsPerSection = 8;
        this.maxLinesPerPage = 8;
        this.maxColumns = 8;
        this.spacing = 2;
        this.stripeColor = Color.Black;
        this.settingsMap = new Hashtable();
        this.extraSettings = new Hashtable();
        this.extraOptions = new Hashtable();
        this.dateFormat = StringTable.GetString(250214);
        this.pendingItems = new ArrayList();
        this.whiteBrush = new SolidBrush(Color.White);
        this.shadeBrush = new SolidBrush(Color.FromArgb(211, 211, 211));
    }

    /// <summary>
    /// Called once per printed page. The program list and captions are built only while they are
    /// empty, so later pages reuse them. After that, at most one program is handled per call, and
    /// HasMorePages is set to true whenever a program is drawn.
    /// </summary>
    internal void RenderPage(ref PrintPageEventArgs b)
    {
        Rectangle margin_bounds = b.MarginBounds;
        ArrayList list = new ArrayList();
        // The four label widths are measured again on every page with BodyFont and the page's own
        // Graphics.
        SizeF sizeF = b.Graphics.MeasureString(StringTable.GetString(250171), this.BodyFont);
        this.firstLabelWidth = sizeF.Width;
        sizeF = b.Graphics.MeasureString(StringTable.GetString(250168), this.BodyFont);
        this.secondLabelWidth = sizeF.Width;
        sizeF = b.Graphics.MeasureString(StringTable.GetString(250160), this.BodyFont);
        this.thirdLabelWidth = sizeF.Width;
        sizeF = b.Graphics.MeasureString(StringTable.GetString(250154), this.BodyFont);
        this.fourthLabelWidth = sizeF.Width;
        this.yPosition = margin_bounds.Top;
        // If LoadItems fails, a warning is shown and b.Cancel is set, which stops the print job
        // before anything is drawn.
        if (this.programNames.Count == 0)
        {
            if (!this.itemSource.LoadItems(ref list, "", ""))
            {
                MessageBox.Show(StringTable.GetString(250142), StringTable.GetString(250100), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                b.Cancel = true;
                return;
            }
            string programKey = StringTable.GetString(250147);
            for (int i = 0; i < list.Count; i++)
            {
                this.currentRecord = (Hashtable)list[i];
                // Records without the program key are skipped, and a name already in the list is
                // not added twice.
                if (this.currentRecord.ContainsKey(programKey) && !this.programNames.Contains(Convert.ToString(this.currentRecord[programKey])))
                {
                    this.programNames.Add(Convert.ToString(this.currentRecord[programKey]));
                }
            }
            // The default string comparer orders the names, and that order sets the page order.
            this.programNames.Sort();
        }
        if (this.captions.Count == 0)
        {
            string[] array2 = new string[]
            {
                StringTable.GetString(250079),
                StringTable.GetString(250052),
                StringTable.GetString(250030)
            };
            foreach (string item in array2)
            {
                if (!this.captions.Contains(item))
                {
                    this.captions.Add(item);
                }
            }
            // If FillRecordMaps fails, the table keeps only the three fixed captions.
            if (this.itemSource.FillRecordMaps(ref list, StringTable.GetString(250004), StringTable.GetString(249955), "", false))
            {
                string captionKey = StringTable.GetString(249945);
                for (int i = 0; i < list.Count; i++)
                {
                    string item = "";
                    Hashtable hashtable = (Hashtable)list[i];
                    // A record lacking the caption key contributes an empty caption, which is
                    // added at most once.
                    if (hashtable.ContainsKey(captionKey))
                    {
                        item = Convert.ToString(hashtable[captionKey]);
                    }
                    if (!this.captions.Contains(item))
                    {
                        this.captions.Add(item);
                    }
                }
            }
        }
        // Both counters go up before the program check, so rowsPrinted is already 1 when the first
        // header is drawn.
        this.rowsPrinted++;
        this.renderContext.PageCounter++;
        string currentKey = StringTable.GetString(249872);
        // The loop always breaks after one pass, so it acts as an if: one program per call.
        while (this.pageIndex < this.programNames.Count)
        {
            this.currentProgram = this.programNames[this.pageIndex];
            if (this.sharedValues.ContainsKey(currentKey))
            {
                this.sharedValues[currentKey] = this.currentProgram;
            }
            else
            {
                this.sharedValues.Add(currentKey, this.currentProgram);
            }
            this.DrawHeader(b);
            this.headerDrawn = true;
            // The table is drawn only when HasMorePages is false on entry to this page.
            if (!b.HasMorePages)
            {
                this.DrawTable(b);
            }
            this.pageIndex++;
            b.HasMorePages = true;
            break;
        }
        // While programs remain, the method returns here. After the last one, pageIndex and
        // rowsPrinted go back to 0, so a later print pass starts from the first program without
        // reloading names or captions.
        if (this.pageIndex != this.programNames.Count)
        {
            return;
        }
        this.pageIndex = 0;
        this.rowsPrinted = 0;
        this.pagesFinished = true;
    }

    /// <summary>
    /// Draws the title block, then one info line of label and value cells: the program, a value
    /// looked up for it, and a memo cell. It sets headerTop, headerHeight and bodyTop, and leaves
    /// yPosition two reference-line heights below the info line.
    /// </summary>
    private void DrawHeader(PrintPageEventArgs b)
    {
        // The shared writer must be pointed at this page's Graphics before any writer call below.
        PrintContext.muj.eaq = b.Graphics;
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = b.PageSettings.Margins;
        float x = margins.Left;
        float left = margins.Left;
        float num = 0f;
        StringFormat stringFormat = new StringFormat();
        stringFormat.Alignment = StringAlignment.Center;
        this.leftEdge = margins.Left;
        this.headerTop = this.yPosition;
        this.currentText = StringTable.GetString(251539);
        SizeF sizeF = writer.ebf(this.currentText, this.BodyFont);
        this.headerHeight = sizeF.Height;
        num = sizeF.Height;
        // The title printer draws the title and returns the y at which the info line starts.
        this.yPosition = this.renderContext.TitlePrinter.gqc(StringTable.GetString(251565), b, this.BodyFont, this.HeaderFont, this.whiteBrush, this.shadeBrush, this.gridPen, this.yPosition, this.rowsPrinted, false);
        stringFormat.Alignment = StringAlignment.Near;
        x = left;
        string programKey = StringTable.GetString(251517);
        if (!this.renderContext.UseStoredPages && !this.sharedValues.ContainsKey(programKey))
        {
            this.sharedValues.Add(programKey, this.currentProgram);
        }
        else
        {
            // When UseStoredPages is set or the program key is already in sharedValues, the stored name
            // replaces currentProgram. The info line and the table lookup then both use that
            // stored name.
            this.currentProgram = Convert.ToString(this.sharedValues[programKey]);
        }
        ArrayList list = new ArrayList();
        string viewstring = "";
        string suffix = "";
        // The query condition wraps the program name in two string-table pieces. Only the first
        // returned record is used, and a failed query or an empty result leaves viewstring empty.
        string condition = StringTable.GetString(251387) + this.currentProgram + StringTable.GetString(251374);
        if (this.itemSource.FillRecordMaps(ref list, StringTable.GetString(251372), StringTable.GetString(251360), condition, false) && list.Count > 0)
        {
            Hashtable hashtable2 = (Hashtable)list[0];
            viewstring = Convert.ToString(hashtable2[StringTable.GetString(251350)]);
            suffix = "";
        }
        // Cells are laid out left to right: each is measured, drawn at x, and x grows by its
        // width. An extra 11 units separate each value cell from the next label.
        this.currentText = StringTable.GetString(251315);
        sizeF = writer.ebf(this.currentText, this.BodyFont);
        writer.ebc(this.whiteBrush, x, this.yPosition, sizeF.Width, sizeF.Height);
        writer.ebd(this.gridPen, x, this.yPosition, sizeF.Width, sizeF.Height);
        writer.ebe(this.currentText, this.BodyFont, Brushes.Black, x, this.yPosition, stringFormat);
        x += sizeF.Width;
        this.currentText = StringTable.GetString(254088);
        sizeF = writer.ebf(this.currentText, this.BodyFont);
        writer.ebc(this.shadeBrush, x, this.yPosition, sizeF.Width, sizeF.Height);
        writer.ebd(this.gridPen, x, this.yPosition, sizeF.Width, sizeF.Height);
        writer.ebe(this.currentText, this.BodyFont, Brushes.Black, x, this.yPosition, stringFormat);
        x += sizeF.Width;
        this.currentText = this.currentProgram + StringTable.GetString(258684) + suffix;
        sizeF = writer.ebf(this.currentText, this.BodyFont);
        writer.ebd(this.gridPen, x, this.yPosition, sizeF.Width, sizeF.Height);
        writer.ebe(this.currentText, this.BodyFont, Brushes.Black, x, this.yPosition, stringFormat);
        x = x + sizeF.Width + 11f;
        this.currentText = StringTable.GetString(254215);
        sizeF = writer.ebf(this.currentText, this.BodyFont);
        writer.ebc(this.shadeBrush, x, this.yPosition, sizeF.Width, sizeF.Height);
        writer.ebd(this.gridPen, x, this.yPosition, sizeF.Width, sizeF.Height);
        writer.ebe(this.currentText, this.BodyFont, Brushes.Black, x, this.yPosition, stringFormat);
        x += sizeF.Width;
        this.currentText = viewstring;
        sizeF = writer.ebf(this.currentText, this.BodyFont);
        writer.ebd(this.gridPen, x, this.yPosition, sizeF.Width, sizeF.Height);
        writer.ebe(this.currentText, this.BodyFont, Brushes.Black, x, this.yPosition, stringFormat);
        x = x + sizeF.Width + 11f;
        this.currentText = StringTable.GetString(251305);
        sizeF = writer.ebf(this.currentText, this.BodyFont);
        writer.ebc(this.shadeBrush, x, this.yPosition, sizeF.Width, sizeF.Height);
        writer.ebd(this.gridPen, x, this.yPosition, sizeF.Width, sizeF.Height);
        writer.ebe(this.currentText, this.BodyFont, Brushes.Black, x, this.yPosition, stringFormat);
        x += sizeF.Width;
        // The memo text is computed once, stored in sharedValues under memoKey, and read back on
        // later pages or when UseStoredPages is set.
        string memoKey = StringTable.GetString(258670);
        if (!this.renderContext.UseStoredPages && !this.sharedValues.ContainsKey(memoKey))
        {
            string numberFormat = StringTable.GetString(258612);
            // Section 0 shows the program's grand total. Every value in every group of GroupTotals for
            // this program is parsed and summed, so groups holding "1.5", "2" and "3" give 6.5.
            if (this.renderContext.GroupTotals.ContainsKey(this.currentProgram) && this.sectionIndex == 0)
            {
                float num2 = 0f;
                SortedDictionary<string, Hashtable> sortedDictionary = (SortedDictionary<string, Hashtable>)this.renderContext.GroupTotals[this.currentProgram];
                foreach (string text in sortedDictionary.Keys)
                {
                    Hashtable hashtable3 = sortedDictionary[text];
                    foreach (string text2 in hashtable3.Keys)
                    {
                        num2 += NumberParser2.ParseFloat(Convert.ToString(hashtable3[text2]));
                    }
                }
                this.currentText = this.currentText + StringTable.GetString(258666) + NumberParser2.FormatFloat(num2, numberFormat);
                this.sectionTotalText = NumberParser2.FormatFloat(num2, numberFormat);
                this.sectionCaption = "";
            }
            else if (this.sectionIndex > 1 && this.sectionNames.Count > this.sectionIndex - 2)
            {
                this.currentText = string.Concat(new string[]
                {
                    this.currentText,
                    Convert.ToString(this.sectionNames[this.sectionIndex - 2]),
                    StringTable.GetString(199494),
                    CultureTags.GetGroupLabel(this.renderContext, Convert.ToString(this.sectionNames[this.sectionIndex - 2])),
                    StringTable.GetString(199390),
                    NumberParser2.FormatFloat(this.sectionAmount, numberFormat)
                });
                this.sectionCaption = Convert.ToString(this.sectionNames[this.sectionIndex - 2]);
                this.sectionTotalText = NumberParser2.FormatFloat(this.sectionAmount, numberFormat);
            }
            // The guard above ensures memoKey is absent here, so Add does not throw on a duplicate
            // key.
            this.sharedValues.Add(memoKey, this.currentText);
        }
        else
        {
            this.currentText = Convert.ToString(this.sharedValues[memoKey]);
        }
        sizeF = writer.ebf(this.currentText, this.BodyFont);
        writer.ebd(this.gridPen, x, this.yPosition, sizeF.Width, sizeF.Height);
        writer.ebe(this.currentText, this.BodyFont, Brushes.Black, x, this.yPosition, stringFormat);
        // One step moves past the info line and the second leaves a blank line before the table.
        this.yPosition += num;
        this.yPosition += num;
        this.bodyTop = this.yPosition;
    }

    /// <summary>
    /// Draws the caption heading row, then one row of amounts per row label that columnTotals holds
    /// for the current program. The label column width, column width and rowHeight come from
    /// measuring two string-table strings with BodyFont. If there are no totals for this program,
    /// only the heading row is drawn.
    /// </summary>
    private void DrawTable(PrintPageEventArgs b)
    {
        PrintContext.muj.eaq = b.Graphics;
        GraphicsWriter writer = PrintContext.muj;
        Margins margins = b.PageSettings.Margins;
        float left = margins.Left;
        float labelWidth = 0f;
        float columnWidth = 0f;
        StringFormat stringFormat = new StringFormat();
        StringFormat stringFormat2 = new StringFormat();
        StringFormat stringFormat3 = new StringFormat();
        stringFormat.Alignment = StringAlignment.Center;
        stringFormat2.Alignment = StringAlignment.Far;
        stringFormat3.Alignment = StringAlignment.Near;
        this.currentText = StringTable.GetString(219644);
        SizeF sizeF = writer.ebf(this.currentText, this.BodyFont);
        labelWidth = sizeF.Width;
        this.rowHeight = sizeF.Height;
        this.currentText = StringTable.GetString(219634);
        sizeF = writer.ebf(this.currentText, this.BodyFont);
        columnWidth = sizeF.Width;
        left = margins.Left;
        writer.ebc(this.whiteBrush, left, this.yPosition, labelWidth, this.rowHeight);
        writer.ebd(this.gridPen, left, this.yPosition, labelWidth, this.rowHeight);
        writer.ebe(StringTable.GetString(219644), this.BodyFont, Brushes.Black, left, this.yPosition, stringFormat3);
        left += labelWidth;
        for (int i = 0; i < this.captions.Count; i++)
        {
            this.currentText = Convert.ToString(this.captions[i]);
            writer.ebc(this.whiteBrush, left, this.yPosition, columnWidth, this.rowHeight);
            writer.ebd(this.gridPen, left, this.yPosition, columnWidth, this.rowHeight);
            // Center alignment at left + columnWidth / 2 centers each caption over its column.
            writer.ebe(this.currentText, this.HeaderFont, Brushes.Black, left + columnWidth / 2f, this.yPosition, stringFormat);
            left += columnWidth;
        }
        this.yPosition += this.rowHeight;
        // With no totals, or none for this program, only the heading row is drawn, and yPosition
        // stays one row below it.
        if (this.columnTotals.Count == 0)
        {
            return;
        }
        if (!this.columnTotals.ContainsKey(this.currentProgram))
        {
            return;
        }
        string totalKey = StringTable.GetString(219612);
        string amountFormat = StringTable.GetString(219606);
        // Rows follow the dictionary's enumeration order; the row whose label equals totalKey is
        // shaded.
        foreach (string text2 in this.columnTotals[this.currentProgram].Keys)
        {
            left = margins.Left;
            if (text2 == totalKey)
            {
                writer.ebc(this.shadeBrush, left, this.yPosition, labelWidth, this.rowHeight);
            }
            writer.ebd(this.gridPen, left, this.yPosition, labelWidth, this.rowHeight);
            // Far alignment anchored at the cell's right edge right-aligns the label within its
            // cell; amount cells use the same approach.
            writer.ebe(text2, this.BodyFont, Brushes.Black, left + labelWidth, this.yPosition, stringFormat2);
            left += labelWidth;
            for (int i = 0; i < this.captions.Count; i++)
            {
                this.currentText = Convert.ToString(this.captions[i]);
                // A caption with no amount for this row draws an empty bordered cell.
                if (this.columnTotals[this.currentProgram][text2].ContainsKey(this.currentText))
                {
                    this.currentText = NumberParser2.FormatFloat(this.columnTotals[this.currentProgram][text2][this.currentText], amountFormat);
                }
                else
                {
                    this.currentText = "";
                }
                if (text2 == totalKey)
                {
                    writer.ebc(this.shadeBrush, left, this.yPosition, columnWidth, this.rowHeight);
                }
                writer.ebd(this.gridPen, left, this.yPosition, columnWidth, this.rowHeight);
                writer.ebe(this.currentText, this.BodyFont, Brushes.Black, left + columnWidth, this.yPosition, stringFormat2);
                left += columnWidth;
            }
            this.yPosition += this.rowHeight;
        }
    }

    /// <summary>
    /// Forwards a page event to RenderPage; callers check IsComplete to know when every program has
    /// been printed.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => RenderPage(ref e);
    internal bool IsComplete => pagesFinished;
    internal float Position => yPosition;
    /// <summary>
    /// Replaces the totals that DrawTable reads; it must be set before the first page, as the
    /// constructor leaves columnTotals null.
    /// </summary>
    internal Dictionary<string, Dictionary<string, Dictionary<string, float>>> Entries { set => columnTotals = value; }
    internal bool IsLoaded;
}
