/*
 * Builds and prints a report page by page, using a PrintPageEventArgs handler. RenderPage first
 * loads item names, group names and column keys through dataQuery. For each page, CalculateGroup
 * fills currentPage with per-bucket totals, DrawHeader writes the header text into it, and
 * DrawTable reads the summary rows and bucket rows back out. The page table is kept in pageStore
 * so a later run can replay it. The order matters: CalculateGroup clears and refills currentPage
 * and increments passCount, and DrawHeader and RenderPage both branch on that count afterwards.
 * CursorY is the shared vertical position that each drawing step advances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class ReportPrinter {
    internal Font TitleFont;
    internal Font SubtitleFont;
    internal Font DetailFont;
    /// <summary>
    /// Filled once, the first time RenderPage runs with an empty list. RenderPage indexes it by
    /// CurrentIndex, and DrawHeader indexes it by passCount minus 2.
    /// </summary>
    private List<string> itemNames;
    /// <summary>
    /// Holds distinct trimmed group names. CalculateGroup walks them in list order, and each name
    /// takes part in the running total and the bucket sums.
    /// </summary>
    private List<string> groupNames;
    /// <summary>
    /// The table for the page being built or replayed. CalculateGroup clears and refills it,
    /// DrawHeader adds its header text, and DrawTable reads it. In replay mode it is replaced by
    /// the stored table for the page number.
    /// </summary>
    private Hashtable currentPage;
    /// <summary>
    /// Scratch slot that each record-loading loop reuses, so it only holds the most recent row.
    /// </summary>
    private Hashtable currentRecord;
    private Hashtable historyRecord;
    private Hashtable extraValues;
    /// <summary>
    /// Ordered column list that DrawTable walks for every row. Once built it ends with four fixed
    /// keys, so it is never empty again and the build block in RenderPage runs only once.
    /// </summary>
    private ArrayList columnKeys;
    private ArrayList spareColumns;
    private ArrayList scenarioList;
    /// <summary>
    /// Used as an ordered set of keys, since every value stored in it is the same string.
    /// RenderPage clears it before each computed page, and CalculateGroup adds every measureKey it
    /// meets.
    /// </summary>
    private OrderedDictionary categoryMap;
    private SortedDictionary<string, SortedDictionary<string, Hashtable>> nestedGroups;
    /// <summary>
    /// Maps a page number from the computing run to that page's table. The replay branch reads
    /// pages back by number and compares PageNumber with its count to detect the last page.
    /// </summary>
    internal Dictionary<int, Hashtable> pageStore;
    private int recordTotal;
    /// <summary>
    /// Number of finished CalculateGroup calls. A value of 0 selects the first-pass totals. After
    /// the call, 1 selects the plain header text and values above 1 let RenderPage advance
    /// CurrentIndex.
    /// </summary>
    private int passCount;
    /// <summary>
    /// Sum of every group's groupSum from the last CalculateGroup call. DrawHeader formats it into
    /// the header value cell.
    /// </summary>
    private float runningTotal;
    /// <summary>
    /// Set to true when a computing or replay run reaches its last page. Set to false when replay
    /// starts at page 1.
    /// </summary>
    internal bool HasMorePages;
    private ArrayList sortedCategories;
    private string currentText;
    private string currentItem;
    private string spareTextA;
    private string spareTextB;
    private string spareTextC;
    internal string ReportTitle;
    internal string ReportSubtitle;
    internal string ReportFooter;
    private float leftMargin;
    /// <summary>
    /// Vertical drawing position. RenderPage resets it from the margin rectangle, and DrawHeader,
    /// the title printer calls and each table row move it down.
    /// </summary>
    internal float CursorY;
    private float rowHeight;
    internal RecordLoader dataQuery;
    private float measureWidthA;
    private float measureWidthB;
    private float measureWidthC;
    private float measureWidthD;
    private float headerHeight;
    private float bodyTop;
    private bool pageStarted;
    private float headerTop;
    internal Pen borderPen;
    internal Pen gridPen;
    internal Pen accentPen;
    /// <summary>
    /// Index into itemNames of the item the next computed page belongs to. It is reset to 0 when a
    /// run finishes.
    /// </summary>
    internal int CurrentIndex;
    internal int GapSmall;
    internal int GapMedium;
    internal int GapLarge;
    internal int Columns;
    /// <summary>
    /// Counts pages within one run. It is reset to 0 at the end of each run, so the next run
    /// numbers from 1 again.
    /// </summary>
    internal int PageNumber;
    internal Color HighlightColor;
    internal Hashtable ReportTotals;
    private Hashtable spareTableA;
    private Hashtable spareTableB;
    internal string DateFormat;
    private ArrayList spareList;
    internal ReportModel DataSource;
    private SolidBrush headerBrush;
    private SolidBrush shadeBrush;

    /// <summary>
    /// Builds empty collections through factory helpers and fills the text fields from StringTable.
    /// Fonts, pens, dataQuery and DataSource are not assigned here, but RenderPage and the drawing
    /// methods use them, so they must be set before printing starts.
    /// </summary>
    internal ReportPrinter() {
        this.itemNames = ListFactory3.qdf();
        this.groupNames = ListFactory3.qdf();
        this.currentPage = HashtableFactory.qer();
        this.currentRecord = HashtableFactory.qer();
        this.historyRecord = HashtableFactory.qer();
        this.extraValues = HashtableFactory.qer();
        this.columnKeys = ListFactory2.qcv();
        this.spareColumns = ListFactory2.qcv();
        this.scenarioList = ListFactory2.qcv();
        this.categoryMap = SelfInstanceHolder193.rbo();
        this.nestedGroups = NestedDictionaryFactory.qfz();
        this.pageStore = SelfInstanceHolder540.scj();
        this.sortedCategories = ListFactory2.qcv();
        this.spareTextA = StringTable.GetString( 0 );
        this.spareTextB = StringTable.GetString( 0 );
        this.spareTextC = StringTable.GetString( 0 );
        this.ReportTitle = StringTable.GetString( 0 );
        this.ReportSubtitle = StringTable.GetString( 0 );
        this.ReportFooter = StringTable.GetString( 0 );
        this.pageStarted = true;
        // The three gap sizes all start at the same value from ConstantProvider.
        this.GapSmall = ConstantProvider.ohc( 15 );
        this.GapMedium = ConstantProvider.ohc( 15 );
        this.GapLarge = ConstantProvider.ohc( 15 );
        this.Columns = 2;
        this.HighlightColor = SelfInstanceHolder471.rxb();
        this.ReportTotals = HashtableFactory.qer();
        this.spareTableA = HashtableFactory.qer();
        this.spareTableB = HashtableFactory.qer();
        this.DateFormat = StringTable.GetString( 92183 );
        this.spareList = ListFactory2.qcv();
        this.headerBrush = SelfInstanceHolder485.ryd( SelfInstanceHolder486.ryf() );
        // The shade brush colour is built from the same ConstantProvider value for all three
        // components.
        this.shadeBrush = SelfInstanceHolder485.ryd( SelfInstanceHolder458.rwb( ConstantProvider.ohc( 329 ), ConstantProvider.ohc( 329 ), ConstantProvider.ohc( 329 ) ) );
    }

    /// <summary>
    /// Print handler for one page. The first page of a run lazily loads item names, group names and
    /// column keys, and later pages reuse them. While DataSource.UseStoredPages is false, each call computes
    /// one item's page and stores it in pageStore under the page number. While it is true, pages
    /// are replayed from pageStore.
    /// </summary>
    internal void RenderPage( ref PrintPageEventArgs b ) {
        // Takes the printable rectangle from the event's margins, then lets
        // SelfInstanceHolder516.san adjust it in place.
        Rectangle l = MarginCalculator.sub( b );
        SelfInstanceHolder516.san( ref l );
        // One scratch list is filled by reference by each of the three loads below, so every load
        // overwrites the rows of the one before.
        ArrayList g = ListFactory2.qcv();
        // Measures four fixed strings in TitleFont on every page, so the widths follow the current
        // font and Graphics.
        SizeF d = TextMeasurer.qmf( SelfInstanceHolder507.rzv( b ), StringTable.GetString( 93323 ), this.TitleFont );
        this.measureWidthA = SizeReader.sje( ref d );
        d = TextMeasurer.qmf( SelfInstanceHolder507.rzv( b ), StringTable.GetString( 93290 ), this.TitleFont );
        this.measureWidthB = SizeReader.sje( ref d );
        d = TextMeasurer.qmf( SelfInstanceHolder507.rzv( b ), StringTable.GetString( 94202 ), this.TitleFont );
        this.measureWidthC = SizeReader.sje( ref d );
        d = TextMeasurer.qmf( SelfInstanceHolder507.rzv( b ), StringTable.GetString( 93320 ), this.TitleFont );
        this.measureWidthD = SizeReader.sje( ref d );
        l = MarginCalculator.sub( b );
        // Recomputes CursorY from a fresh margin rectangle at the start of every page, so the
        // position from the previous page does not carry over.
        this.CursorY = HeightCalculator.sni( ref l );

        // The item load runs only while itemNames is empty. A failed load shows a message box,
        // calls PageEndMarker.sud with true and returns without drawing, so the next page call
        // tries again.
        if ( ListCounter2.qel( this.itemNames ) == 0 ) {
            if ( this.dataQuery.FillRecordMaps( ref g, StringTable.GetString( 93285 ), StringTable.GetString( 93264 ), "", false ) ) {
                for ( int e = 0; e < ListCounter.qdr( g ); e++ ) {
                    this.currentRecord = ( Hashtable )ListAccess.qdb( g, e );
                    ListAdder.qdh( this.itemNames, ObjectToString.ovo( HashtableReader.ppc( this.currentRecord, StringTable.GetString( 93252 ) ) ) );
                }
            } else {
                MessageDisplay.qef( StringTable.GetString( 93238 ), StringTable.GetString( 93199 ), MessageBoxButtons.OK, ( MessageBoxIcon )ConstantProvider.ohc( 14 ) );
                PageEndMarker.sud( b, true );
                return;
            }
        }

        // Group names are collected once from records that carry the key field. A name is skipped
        // when its trimmed value is already present.
        if ( ListCounter2.qel( this.groupNames ) == 0 ) {
            if ( this.dataQuery.LoadItems( ref g, StringTable.GetString( 138265 ), StringTable.GetString( 138265 ) ) ) {
                for ( int e = 0; e < ListCounter.qdr( g ); e++ ) {
                    this.currentRecord = ( Hashtable )ListAccess.qdb( g, e );
                    if ( KeyChecker.ppa( this.currentRecord, StringTable.GetString( 93193 ) ) ) {
                        // The presence check at the line above uses a different field key from the
                        // value that is trimmed and stored here. Records that have the checked
                        // field but an empty value add a trimmed empty name once.
                        if ( !ListContains.qdl( this.groupNames, ObjectToString.ovo( StringTrimmer.pmy( ObjectToString.ovo( HashtableReader.ppc( this.currentRecord, StringTable.GetString( 91124 ) ) ) ) ) ) ) {
                            ListAdder.qdh( this.groupNames, ObjectToString.ovo( StringTrimmer.pmy( ObjectToString.ovo( HashtableReader.ppc( this.currentRecord, StringTable.GetString( 91124 ) ) ) ) ) );
                        }
                    }
                }
            } else {
                MessageDisplay.qef( StringTable.GetString( 93238 ), StringTable.GetString( 93199 ), MessageBoxButtons.OK, ( MessageBoxIcon )ConstantProvider.ohc( 14 ) );
                PageEndMarker.sud( b, true );
                return;
            }
        }

        if ( ListCounter.qdr( this.columnKeys ) == 0 ) {
            // categoryMap is emptied first so the column build starts only from the distinct
            // values of this load.
            DictClearer.suf( this.categoryMap );
            // A failed load here shows no message. The loop is skipped, but the four fixed keys
            // are still appended below, so columnKeys stops being empty and this block is not run
            // again.
            if ( this.dataQuery.LoadOrders( ref g, StringTable.GetString( 141290 ), StringTable.GetString( 93199 ), false ) ) {
                for ( int e = 0; e < ListCounter.qdr( g ); e++ ) {
                    this.currentRecord = ( Hashtable )ListAccess.qdb( g, e );
                    if ( KeyChecker.ppa( this.currentRecord, StringTable.GetString( 93193 ) ) ) {
                        if ( !SelfInstanceHolder403.rrv( this.categoryMap, ObjectToString.ovo( HashtableReader.ppc( this.currentRecord, StringTable.GetString( 93193 ) ) ) ) ) {
                            SelfInstanceHolder073.qsh( this.categoryMap, ObjectToString.ovo( HashtableReader.ppc( this.currentRecord, StringTable.GetString( 93193 ) ) ), StringTable.GetString( 91113 ) );
                        }
                    }
                }
            }
            ListClearer.qet( this.columnKeys );
            ArrayList categories = ListFactory2.qcv();
            IEnumerator keys = EnumeratorFactory.qbz( SelfInstanceHolder404.rrx( this.categoryMap ) );
            try {
                while ( EnumeratorMover.opj( keys ) ) {
                    string key = ( string )EnumeratorCurrent2.pei( keys );
                    // Each category is placed in the scratch list by CultureTags.InsertColumn at
                    // its position from DataSource.ColumnOrder plus a constant offset. The checked
                    // addition throws OverflowException instead of wrapping.
                    CultureTags.InsertColumn( ref categories, checked( SelfInstanceHolder405.rrz( this.DataSource.ColumnOrder, key ) + ConstantProvider.ohc( 12 ) ), key, this.DataSource );
                }
            } finally {
                IDisposable disposable = keys as IDisposable;
                if ( disposable != null ) {
                    DisposeHelper.ont( disposable );
                }
            }
            // Copies the placed categories in list order and leaves out entries that
            // NullChecker.pgy flags.
            for ( int t = 0; t < ListCounter.qdr( categories ); t++ ) {
                if ( !NullChecker.pgy( ObjectToString.ovo( ListAccess.qdb( categories, t ) ) ) ) {
                    ListAppender.qex( this.columnKeys, ListAccess.qdb( categories, t ) );
                }
            }
            // Four fixed column keys always come last, after the category columns.
            ListAppender.qex( this.columnKeys, StringTable.GetString( 91050 ) );
            ListAppender.qex( this.columnKeys, StringTable.GetString( 91042 ) );
            ListAppender.qex( this.columnKeys, StringTable.GetString( 91039 ) );
            ListAppender.qex( this.columnKeys, StringTable.GetString( 91036 ) );
        }

        // PageNumber counts the pages printed in the current pass, and DataSource.PageCounter counts them
        // across passes. Both increments are checked against overflow.
        this.PageNumber = checked( this.PageNumber + 1 );
        this.DataSource.PageCounter = checked( this.DataSource.PageCounter + 1 );

        if ( !this.DataSource.UseStoredPages ) {
            if ( this.CurrentIndex < ListCounter2.qel( this.itemNames ) ) {
                this.currentItem = ListIndexer.qep( this.itemNames, this.CurrentIndex );
                // categoryMap is cleared for every computed page, so it only gathers the measure
                // keys of the current item.
                DictClearer.suf( this.categoryMap );
                this.recordTotal = 0;
                // CalculateGroup must run before DrawHeader. It clears and fills currentPage and
                // increments passCount, and DrawHeader picks its text from both.
                this.CalculateGroup( this.currentItem );
                this.DrawHeader( b );
                this.pageStarted = true;
                // DrawTable is skipped when PageHasMore.suh reports true for this event. The
                // header and the pageStore entry are still produced.
                if ( !PageHasMore.suh( b ) ) {
                    this.DrawTable( b );
                }
                // Stores the page under its PageNumber, so the replay branch can draw it again
                // without calling CalculateGroup.
                DictionaryPut.suj( this.pageStore, this.PageNumber, HashtableCopier.qhj( this.currentPage ) );
                // passCount has already been incremented by CalculateGroup at this point. With
                // items A and B: page 1 computes A with passCount going 0 to 1, and the index
                // stays 0. Page 2 computes A again, passCount becomes 2 and the index moves to 1.
                // Page 3 computes B and the index reaches 2. With one item the index moves on the
                // first page.
                if ( this.passCount > 1 || ListCounter2.qel( this.itemNames ) == 1 ) {
                    this.CurrentIndex = checked( this.CurrentIndex + 1 );
                }
                PageAdvancer.sul( b, true );
            }
            // The run only ends once CurrentIndex equals the item count. Any other value returns,
            // leaving the counters as they are for the next page call.
            if ( this.CurrentIndex != ListCounter2.qel( this.itemNames ) ) {
                return;
            }
            // Resetting CurrentIndex and PageNumber lets a new run start again from the first item
            // and page 1. DataSource.PageCounter is not reset.
            this.CurrentIndex = 0;
            this.PageNumber = 0;
            this.HasMorePages = true;
            return;
        }

        // Replay mode. The stored tables are drawn in page-number order, starting from the
        // PageNumber that was just incremented.
        if ( this.PageNumber == 1 ) {
            this.HasMorePages = false;
        }
        // The test PageNumber - 1 < count is the same as PageNumber <= count, so page numbers past
        // the stored count draw nothing.
        if ( checked( this.PageNumber - 1 ) < SelfInstanceHolder110.qvd( this.pageStore ) ) {
            this.currentPage = SelfInstanceHolder111.qvf( this.pageStore, this.PageNumber );
            this.DrawHeader( b );
            this.pageStarted = true;
            if ( !PageHasMore.suh( b ) ) {
                this.DrawTable( b );
            }
            // PageAdvancer.sul is only called while stored pages remain, so the last stored page
            // gets no call.
            if ( this.PageNumber != SelfInstanceHolder110.qvd( this.pageStore ) ) {
                PageAdvancer.sul( b, true );
            }
        }
        // After the last stored page, the counters reset the same way as at the end of a computing
        // run.
        if ( this.PageNumber != SelfInstanceHolder110.qvd( this.pageStore ) ) {
            return;
        }
        this.CurrentIndex = 0;
        this.PageNumber = 0;
        this.HasMorePages = true;
    }

    private void DrawHeader( PrintPageEventArgs b ) {
        // DrawHeader and DrawTable both draw through the shared PrintContext.muj writer. It is
        // pointed at this page's Graphics first, so the drawing lands on the current page.
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv( b );
        GraphicsWriter d = PrintContext.muj;
        System.Drawing.Printing.Margins e = MarginReader.sup( PageBoundsProvider.sun( b ) );
        // g and l both start at the same margin value. l keeps it so the row cells can restart
        // from the left edge after the title block.
        float g = MarginMath.sur( e );
        float l = MarginMath.sur( e );
        StringFormat p = StringFormatFactory.suz();
        AlignmentSetter.svb( p, StringAlignment.Center );
        this.leftMargin = MarginMath.sur( e );
        this.headerTop = this.CursorY;
        this.currentText = StringTable.GetString( 91954 );
        // The height of one line in TitleFont is kept in n and used twice at the end to move
        // CursorY below the header rows.
        SizeF m = d.ebf( this.currentText, this.TitleFont );
        this.headerHeight = SizeHelper.qmh( ref m );
        float n = SizeHelper.qmh( ref m );
        // The outer title block is drawn by DataSource.TitlePrinter, which returns the new cursor position.
        // The row cells below start at that value.
        this.CursorY = this.DataSource.TitlePrinter.gqc( StringTable.GetString( 97358 ), b, this.TitleFont, this.SubtitleFont, this.headerBrush, this.shadeBrush, this.borderPen, this.CursorY, this.PageNumber, false );
        // Switches to near alignment for the row cells. The centred format is not passed to any
        // drawing call in the shown code.
        AlignmentSetter.svb( p, StringAlignment.Near );
        g = l;
        this.currentText = StringTable.GetString( 92024 );
        m = d.ebf( this.currentText, this.TitleFont );
        // Each header cell is filled, outlined and then written, all using the text's own measured
        // size. g then moves right by that width, so the cells sit side by side.
        d.ebc( this.headerBrush, g, this.CursorY, SizeReader.sje( ref m ), SizeHelper.qmh( ref m ) );
        d.ebd( this.borderPen, g, this.CursorY, SizeReader.sje( ref m ), SizeHelper.qmh( ref m ) );
        d.ebe( this.currentText, this.TitleFont, BrushProvider.qmb(), g, this.CursorY, p );
        g += SizeReader.sje( ref m );
        this.currentText = StringTable.GetString( 97303 );
        m = d.ebf( this.currentText, this.TitleFont );
        d.ebc( this.shadeBrush, g, this.CursorY, SizeReader.sje( ref m ), SizeHelper.qmh( ref m ) );
        d.ebd( this.borderPen, g, this.CursorY, SizeReader.sje( ref m ), SizeHelper.qmh( ref m ) );
        d.ebe( this.currentText, this.TitleFont, BrushProvider.qmb(), g, this.CursorY, p );
        g += SizeReader.sje( ref m );

        // While computing, the value text is stored in currentPage under a fixed key. In replay
        // mode the same key is read back, so a replayed header shows the text from when the page
        // was computed.
        if ( !this.DataSource.UseStoredPages ) {
            // With passCount 1, the first computed page shows only the formatted running total.
            // Later pages put the item name and its group label before the total.
            if ( this.passCount == 1 ) {
                this.currentText = StringAppender.ovq( StringTable.GetString( 95439 ), NumberParser2.FormatFloat( this.runningTotal, StringTable.GetString( 95432 ) ) );
            } else if ( this.passCount > 1 && ListCounter2.qel( this.itemNames ) > checked( this.passCount - 2 ) ) {
                string[] parts = new string[ConstantProvider.ohc( 17 )];
                // passCount - 2 is the index of the item whose page is being computed. For
                // example, on page 3 of a two-item run, passCount is 3, so index 1 is item B.
                parts[0] = ObjectToString.ovo( ListIndexer.qep( this.itemNames, checked( this.passCount - 2 ) ) );
                parts[1] = StringTable.GetString( 95419 );
                parts[2] = CultureTags.GetGroupLabel( this.DataSource, ObjectToString.ovo( ListIndexer.qep( this.itemNames, checked( this.passCount - 2 ) ) ) );
                parts[ConstantProvider.ohc( 12 )] = StringTable.GetString( 95402 );
                parts[ConstantProvider.ohc( 13 )] = NumberParser2.FormatFloat( this.runningTotal, StringTable.GetString( 95432 ) );
                this.currentText = StringJoiner2.pke( parts );
            }
            HashtableWriter.qbp( this.currentPage, StringTable.GetString( 95345 ), this.currentText );
        } else {
            this.currentText = ObjectToString.ovo( HashtableReader.ppc( this.currentPage, StringTable.GetString( 95345 ) ) );
        }

        // The value cell is outlined but not filled, unlike the two label cells.
        m = d.ebf( this.currentText, this.TitleFont );
        d.ebd( this.borderPen, g, this.CursorY, SizeReader.sje( ref m ), SizeHelper.qmh( ref m ) );
        d.ebe( this.currentText, this.TitleFont, BrushProvider.qmb(), g, this.CursorY, p );
        this.CursorY += n;
        this.CursorY += n;
        // bodyTop records where the table begins, two title-line heights below the header row.
        this.bodyTop = this.CursorY;
    }

    /// <summary>
    /// Draws the column header block through DataSource.TitlePrinter, then fixed summary rows from
    /// currentPage, then one row per size bucket. The bucket rows come in ascending key order
    /// because they are stored in a SortedDictionary. Each cell is outlined and its text is
    /// right-aligned at the cell's right edge.
    /// </summary>
    private void DrawTable( PrintPageEventArgs b ) {
        // Points the shared writer at this page's Graphics, as DrawHeader does.
        PrintContext.muj.eaq = SelfInstanceHolder507.rzv( b );
        GraphicsWriter d = PrintContext.muj;
        System.Drawing.Printing.Margins e = MarginReader.sup( PageBoundsProvider.sun( b ) );
        float g = MarginMath.sur( e );
        StringFormat p = StringFormatFactory.suz();
        StringFormat r = StringFormatFactory.suz();
        // p aligns right and is used for numbers, with text drawn from the right edge of each
        // cell. r aligns left and is used for row labels.
        AlignmentSetter.svb( p, StringAlignment.Far );
        AlignmentSetter.svb( r, StringAlignment.Near );
        Hashtable t = null;

        // x holds the row labels and z the currentPage keys for those rows, both indexed by row. y
        // holds the labels for the shaded bucket rows.
        string[] x = new string[ConstantProvider.ohc( 18 )];
        x[0] = StringTable.GetString( 166678 );
        x[1] = StringTable.GetString( 166659 );
        x[2] = StringTable.GetString( 166651 );
        x[ConstantProvider.ohc( 12 )] = StringTable.GetString( 166642 );
        x[ConstantProvider.ohc( 13 )] = StringTable.GetString( 166634 );
        x[ConstantProvider.ohc( 17 )] = StringTable.GetString( 166623 );

        string[] y = new string[ConstantProvider.ohc( 16 )];
        y[0] = StringTable.GetString( 166791 );
        y[1] = StringTable.GetString( 166782 );
        y[2] = StringTable.GetString( 166775 );
        y[ConstantProvider.ohc( 12 )] = StringTable.GetString( 166748 );
        y[ConstantProvider.ohc( 13 )] = StringTable.GetString( 166741 );
        y[ConstantProvider.ohc( 17 )] = StringTable.GetString( 166735 );
        y[ConstantProvider.ohc( 18 )] = StringTable.GetString( 166729 );
        y[ConstantProvider.ohc( 19 )] = StringTable.GetString( 166690 );
        y[ConstantProvider.ohc( 15 )] = StringTable.GetString( 166684 );

        string[] z = new string[ConstantProvider.ohc( 18 )];
        z[0] = "";
        z[1] = StringTable.GetString( 166879 );
        z[2] = StringTable.GetString( 166868 );
        z[ConstantProvider.ohc( 12 )] = StringTable.GetString( 166860 );
        z[ConstantProvider.ohc( 13 )] = StringTable.GetString( 166849 );
        z[ConstantProvider.ohc( 17 )] = "";

        this.currentText = StringTable.GetString( 166833 );
        // A fixed sample string in DetailFont sets the layout. Its width is the label column width
        // l, and its height is the height of every table row.
        SizeF n = d.ebf( this.currentText, this.DetailFont );
        float l = SizeReader.sje( ref n );
        this.rowHeight = SizeHelper.qmh( ref n );
        // m is the width of one value column, a fixed fraction of l. g is where the value columns
        // start, handed to the title printer as the column origin.
        float m = l / ConstantProvider.ohe( 163 );
        g = g + l + m / ConstantProvider.ohe( 157 );

        string caption = StringTable.GetString( 166802 );
        // The caption depends on two settings in DataSource.Settings. The default caption is kept only
        // when the first setting is absent.
        if ( SelfInstanceHolder176.rag( this.DataSource.Settings, StringTable.GetString( 166839 ) ) ) {
            if ( !SelfInstanceHolder176.rag( this.DataSource.Settings, StringTable.GetString( 166481 ) ) ) {
                caption = StringTable.GetString( 166479 );
            } else {
                caption = StringTable.GetString( 166473 );
            }
        }
        // The title printer draws the column headings from columnKeys and currentPage and returns
        // the new CursorY, so the rows below start under them.
        this.CursorY = this.DataSource.TitlePrinter.gqb( b, this.TitleFont, this.SubtitleFont, this.headerBrush, this.borderPen, this.currentPage, this.columnKeys, this.CursorY, 0, m, l, g, caption );

        for ( int row = ConstantProvider.ohc( 17 ); row < x.Length; row++ ) {
            g = MarginMath.sur( e );
            this.currentText = x[row];
            // A row with an empty z entry is a heading row. Its label cell is filled with the
            // header brush, and it gets no value cells.
            if ( StringEquality.pmg( z[row], "" ) ) {
                d.ebc( this.headerBrush, g, this.CursorY, l + m / ConstantProvider.ohe( 157 ), this.rowHeight );
            }
            d.ebd( this.borderPen, g, this.CursorY, l + m / ConstantProvider.ohe( 157 ), this.rowHeight );
            d.ebe( this.currentText, this.DetailFont, BrushProvider.qmb(), g, this.CursorY, r );
            g += l;
            // A row with a z entry takes its values from the sub-table stored in currentPage under
            // that key.
            if ( StringComparer2.pho( z[row], "" ) ) {
                this.currentText = z[row];
                t = ( Hashtable )HashtableReader.ppc( this.currentPage, this.currentText );
                for ( int column = 0; column < ListCounter.qdr( this.columnKeys ); column++ ) {
                    this.currentText = ObjectToString.ovo( ListAccess.qdb( this.columnKeys, column ) );
                    if ( row > 0 && row < ConstantProvider.ohc( 17 ) && column > 2 ) {
                        this.currentText = CultureTags.NormalizeCulture( this.currentText );
                    }
                    // Columns that are missing from the sub-table show an empty cell instead of
                    // failing.
                    if ( KeyChecker.ppa( t, this.currentText ) ) {
                        this.currentText = ObjectToString.ovo( HashtableReader.ppc( t, this.currentText ) );
                    } else {
                        this.currentText = "";
                    }
                    // Cell outlines are drawn only for rows below a fixed index, but the text is
                    // drawn for every row.
                    if ( row < ConstantProvider.ohc( 121 ) ) {
                        d.ebd( this.borderPen, g, this.CursorY, m, this.rowHeight );
                    }
                    d.ebe( this.currentText, this.DetailFont, BrushProvider.qmb(), g + m, this.CursorY, p );
                    g += m;
                }
            }
            this.CursorY += this.rowHeight;
        }

        // The entry under this key must be a SortedDictionary<int, Hashtable>, or the cast throws
        // InvalidCastException.
        SortedDictionary<int, Hashtable> buckets = ( SortedDictionary<int, Hashtable> )HashtableReader.ppc( this.currentPage, StringTable.GetString( 166456 ) );
        SortedDictionary<int, Hashtable>.KeyCollection.Enumerator keys = SortedEnumeratorFactory.svh( KeyCollectionFactory.svf( buckets ) );
        try {
            while ( EnumeratorMoveNextRef.svl( ref keys ) ) {
                int bucket = EnumeratorCurrentRef.svj( ref keys );
                g = MarginMath.sur( e );
                this.currentText = IntToString.pvz( ref bucket );
                // Before the bucket with this key, a caption line is drawn. It is indented to the
                // value columns and takes one extra row height.
                if ( bucket == ConstantProvider.ohc( 330 ) ) {
                    g = g + l + m / ConstantProvider.ohe( 157 );
                    d.ebe( StringTable.GetString( 166439 ), this.DetailFont, BrushProvider.qmb(), g, this.CursorY, r );
                    this.CursorY += this.rowHeight;
                    g = MarginMath.sur( e );
                }
                // Buckets above this key show a label from y at index bucket - ohc(172) and a
                // shaded row. Other buckets show their own number. That index must fall inside y.
                if ( bucket > ConstantProvider.ohc( 331 ) ) {
                    this.currentText = y[checked( bucket - ConstantProvider.ohc( 172 ) )];
                    d.ebc( this.shadeBrush, g, this.CursorY, l + m / ConstantProvider.ohe( 157 ), this.rowHeight );
                }
                d.ebd( this.borderPen, g, this.CursorY, l + m / ConstantProvider.ohe( 157 ), this.rowHeight );
                d.ebe( this.currentText, this.DetailFont, BrushProvider.qmb(), g, this.CursorY, r );
                g = g + l + m / ConstantProvider.ohe( 157 );
                t = SelfInstanceHolder113.qvj( buckets, bucket );
                for ( int column = 0; column < ListCounter.qdr( this.columnKeys ); column++ ) {
                    this.currentText = "";
                    string columnKey = ObjectToString.ovo( ListAccess.qdb( this.columnKeys, column ) );
                    // Before the lookup, one column key is swapped for another, so that column
                    // reads its value from a different entry of the bucket table.
                    if ( StringEquality.pmg( columnKey, StringTable.GetString( 166376 ) ) ) {
                        columnKey = StringTable.GetString( 166791 );
                    }
                    if ( KeyChecker.ppa( t, columnKey ) ) {
                        this.currentText = ObjectToString.ovo( HashtableReader.ppc( t, columnKey ) );
                        // Five specific stored values are shown as empty cells instead of their
                        // text.
                        if ( StringEquality.pmg( this.currentText, StringTable.GetString( 166335 ) )
                            || StringEquality.pmg( this.currentText, StringTable.GetString( 166321 ) )
                            || StringEquality.pmg( this.currentText, StringTable.GetString( 166305 ) )
                            || StringEquality.pmg( this.currentText, StringTable.GetString( 166303 ) )
                            || StringEquality.pmg( this.currentText, StringTable.GetString( 166299 ) ) ) {
                            this.currentText = "";
                        }
                    }
                    if ( bucket > ConstantProvider.ohc( 331 ) ) {
                        d.ebc( this.shadeBrush, g, this.CursorY, m, this.rowHeight );
                    }
                    d.ebd( this.borderPen, g, this.CursorY, m, this.rowHeight );
                    d.ebe( this.currentText, this.DetailFont, BrushProvider.qmb(), g + m, this.CursorY, p );
                    g += m;
                }
                this.CursorY += this.rowHeight;
            }
        } finally {
            // The key enumerator is a struct and is disposed explicitly, because it is driven
            // through ref helper calls instead of a foreach.
            keys.Dispose();
        }
    }

    private void CalculateGroup( string valueKey ) {
        ArrayList itemRows = ListFactory2.qcv();
        ArrayList queryRows = ListFactory2.qcv();
        ArrayList measureList = null;
        ArrayList measureRow = null;
        Hashtable groupValues = null;
        Hashtable bucket = null;
        Hashtable largeBucket = null;
        Hashtable orderRow = HashtableFactory.qer();
        SortedDictionary<int, Hashtable> totalsByBucket = SortedDictionaryFactory.svd();
        SortedDictionary<int, Hashtable> resultBuckets = SortedDictionaryFactory.svd();
        Dictionary<string, double> breakdown = DictionaryFactory2.qff();
        string query = "";
        string gradeCode = "";
        string partCode = "";
        string historyType = "";
        string itemKind = "";
        string measureKey = "";
        string measureValue = "";
        string groupName = "";
        string itemId = "";
        string itemCategory = "";
        string lineId = "";
        string statusText = "";
        string flagsText = "";
        string categoryLabel = "";
        string modeText = "";
        int matchCount = 0;
        int primaryCount = 0;
        int secondaryCount = 0;
        int primaryTotal = 0;
        int secondaryTotal = 0;
        double baseValue = ConstantProvider.ohf( 0 );
        double measureNumber = ConstantProvider.ohf( 0 );
        double factor = ConstantProvider.ohf( 0 );
        double lastValue = ConstantProvider.ohf( 0 );
        double amount = ConstantProvider.ohf( 0 );
        double share = ConstantProvider.ohf( 0 );
        double multiplier = ConstantProvider.ohf( 1 );
        double unitValue;
        float groupSum = ConstantProvider.ohe( 0 );
        float groupShare = ConstantProvider.ohe( 0 );
        float grandTotal = ConstantProvider.ohe( 0 );
        float density = ConstantProvider.ohe( 0 );
        StatusResolver statusResolver = new StatusResolver();
        CultureTags tags = new CultureTags();
        ScenarioCalculator scenario = new ScenarioCalculator();
        new MeasurementSet().ScanModel = this.DataSource;
        tags.Context = this.DataSource;
        tags.Helper = this.dataQuery;
        // Two fresh tables from BuildBucketTable hold the current group's sums. They are rebuilt
        // after each group so amounts never carry from one group to the next.
        SortedDictionary<int, Hashtable> buckets = this.ftl();
        SortedDictionary<int, Hashtable> largeBuckets = this.ftl();
        // Clearing currentPage here is why RenderPage stores a page in pageStore before the next
        // CalculateGroup call.
        HashtableClearer.qev( this.currentPage );
        this.runningTotal = ConstantProvider.ohe( 0 );

        if ( this.passCount == 0 ) {
            ListClearer.qet( this.scenarioList );
        }
        // The divisor for the final shares comes from DataSource.dnv on the first pass. On later
        // passes it is the sum of the valueKey entry over all GroupPresets. For example, presets
        // G1 {A:2, B:3} and G2 {A:5} with valueKey A give 7.
        if ( this.passCount == 0 ) {
            grandTotal = this.DataSource.dnv;
        } else {
            IEnumerator groupKeys = EnumeratorFactory.qbz( EnumerableSource.qbx( this.DataSource.GroupPresets ) );
            try {
                while ( EnumeratorMover.opj( groupKeys ) ) {
                    string key = ( string )EnumeratorCurrent2.pei( groupKeys );
                    groupValues = ( Hashtable )HashtableReader.ppc( this.DataSource.GroupPresets, key );
                    if ( KeyChecker.ppa( groupValues, valueKey ) ) {
                        grandTotal += NumberParser2.ParseFloat( ObjectToString.ovo( HashtableReader.ppc( groupValues, valueKey ) ) );
                    }
                }
            } finally {
                IDisposable disposable = groupKeys as IDisposable;
                if ( disposable != null ) {
                    DisposeHelper.ont( disposable );
                }
            }
        }

        // Each group gets its preset sum. The first pass adds every value of the group's preset,
        // and later passes add only the valueKey entry. With the presets above, G1 gives 5 on the
        // first pass and 2 later.
        for ( int row = 0; row < ListCounter2.qel( this.groupNames ); row++ ) {
            groupName = ObjectToString.ovo( ListIndexer.qep( this.groupNames, row ) );
            groupSum = ConstantProvider.ohe( 0 );
            if ( KeyChecker.ppa( this.DataSource.GroupPresets, groupName ) ) {
                groupValues = ( Hashtable )HashtableReader.ppc( this.DataSource.GroupPresets, groupName );
                if ( this.passCount == 0 ) {
                    IEnumerator valueKeys = EnumeratorFactory.qbz( EnumerableSource.qbx( groupValues ) );
                    try {
                        while ( EnumeratorMover.opj( valueKeys ) ) {
                            string key = ( string )EnumeratorCurrent2.pei( valueKeys );
                            groupSum += NumberParser2.ParseFloat( ObjectToString.ovo( HashtableReader.ppc( groupValues, key ) ) );
                        }
                    } finally {
                        IDisposable disposable = valueKeys as IDisposable;
                        if ( disposable != null ) {
                            DisposeHelper.ont( disposable );
                        }
                    }
                } else if ( KeyChecker.ppa( groupValues, valueKey ) ) {
                    groupSum += NumberParser2.ParseFloat( ObjectToString.ovo( HashtableReader.ppc( groupValues, valueKey ) ) );
                }
            }
            // groupShare is the weight for this group's bucket values below. runningTotal collects
            // the same sums for the header.
            groupShare = groupSum;
            this.runningTotal += groupSum;

            // The group name is quoted with QuoteValue before it is placed in the query text. If
            // the load fails, the group adds nothing to the buckets, but its sum is already in
            // runningTotal.
            query = StringJoiner.ConcatThree( StringTable.GetString( 165922 ), QuoteValue( groupName ), StringTable.GetString( 177845 ) );
            if ( this.dataQuery.LoadItems( ref itemRows, query, "" ) ) {
                // The per-group counters reset for each group, while primaryTotal and
                // secondaryTotal keep adding up across groups to give recordTotal.
                primaryCount = 0;
                secondaryCount = 0;
                for ( int item = 0; item < ListCounter.qdr( itemRows ); item++ ) {
                    this.currentRecord = ( Hashtable )ListAccess.qdb( itemRows, item );
                    partCode = ObjectToString.ovo( HashtableReader.ppc( this.currentRecord, StringTable.GetString( 177827 ) ) );
                    itemKind = "";
                    if ( KeyChecker.ppa( this.currentRecord, StringTable.GetString( 177807 ) ) ) {
                        itemKind = InputValidator.opf( ObjectToString.ovo( HashtableReader.ppc( this.currentRecord, StringTable.GetString( 177807 ) ) ) );
                    }
                    // itemCategory is not reset per item, so when this field is missing the
                    // previous item's category stays in effect.
                    if ( KeyChecker.ppa( this.currentRecord, StringTable.GetString( 177802 ) ) ) {
                        itemCategory = ObjectToString.ovo( HashtableReader.ppc( this.currentRecord, StringTable.GetString( 177802 ) ) );
                    }
                    // Every item is counted as primary or secondary before any filtering. Items
                    // skipped below still count towards primaryCount, which divides the bucket
                    // values later.
                    if ( StringEquality.pmg( itemKind, StringTable.GetString( 177773 ) ) ) {
                        primaryCount = checked( primaryCount + 1 );
                        primaryTotal = checked( primaryTotal + 1 );
                    } else {
                        secondaryCount = checked( secondaryCount + 1 );
                        secondaryTotal = checked( secondaryTotal + 1 );
                    }
                    itemId = ObjectToString.ovo( HashtableReader.ppc( this.currentRecord, StringTable.GetString( 177758 ) ) );

                    query = StringJoiner.ConcatThree( StringTable.GetString( 180579 ), QuoteValue( partCode ), StringTable.GetString( 177845 ) );
                    // Only the first history row is used. baseValue, density and historyType are
                    // reset per item, so a row lacking those fields or a failed load leaves them empty.
                    historyType = "";
                    baseValue = ConstantProvider.ohf( 0 );
                    density = ConstantProvider.ohe( 0 );
                    if ( this.dataQuery.LoadHistory( ref queryRows, query ) ) {
                        this.historyRecord = ( Hashtable )ListAccess.qdb( queryRows, 0 );
                        if ( KeyChecker.ppa( this.historyRecord, StringTable.GetString( 177758 ) ) ) {
                            historyType = InputValidator.opf( ObjectToString.ovo( HashtableReader.ppc( this.historyRecord, StringTable.GetString( 177758 ) ) ) );
                        }
                        if ( KeyChecker.ppa( this.historyRecord, StringTable.GetString( 180558 ) ) ) {
                            baseValue = NumberParser2.ParseDouble( ObjectToString.ovo( HashtableReader.ppc( this.historyRecord, StringTable.GetString( 180558 ) ) ) );
                        }
                        if ( KeyChecker.ppa( this.historyRecord, StringTable.GetString( 180549 ) ) ) {
                            // density is only set when UseFixedRates is on, scaled by a constant.
                            // A positive density switches the amount formulas below.
                            if ( this.DataSource.UseFixedRates ) {
                                density = NumberParser2.ParseFloat( ObjectToString.ovo( HashtableReader.ppc( this.historyRecord, StringTable.GetString( 180549 ) ) ) ) * ConstantProvider.ohe( 108 );
                            }
                        }
                    }

                    // Parts with no measurement list in DataSource.ItemLines, and items not of the
                    // primary kind, stop here after being counted.
                    if ( !KeyChecker.ppa( this.DataSource.ItemLines, partCode ) ) {
                        continue;
                    }
                    if ( !StringEquality.pmg( itemKind, StringTable.GetString( 177773 ) ) ) {
                        continue;
                    }
                    measureList = ( ArrayList )HashtableReader.ppc( this.DataSource.ItemLines, partCode );
                    for ( int line = 0; line < ListCounter.qdr( measureList ); line++ ) {
                        measureRow = ( ArrayList )ListAccess.qdb( measureList, line );
                        // Rows are read up to index ohc(13), so rows with no more entries than
                        // that are skipped instead of throwing when indexed.
                        if ( ListCounter.qdr( measureRow ) <= ConstantProvider.ohc( 13 ) ) {
                            continue;
                        }
                        lastValue = ConstantProvider.ohf( 0 );
                        // The row positions hold the line id at 0, the measure key at 2, the value
                        // at ohc(12) and the grade at ohc(13). The last element is read separately
                        // as lastValue.
                        lineId = ObjectToString.ovo( ListAccess.qdb( measureRow, 0 ) );
                        measureKey = ObjectToString.ovo( ListAccess.qdb( measureRow, 2 ) );
                        gradeCode = ObjectToString.ovo( ListAccess.qdb( measureRow, ConstantProvider.ohc( 13 ) ) );
                        measureValue = ObjectToString.ovo( ListAccess.qdb( measureRow, ConstantProvider.ohc( 12 ) ) );

                        // A line is dropped when its measured value is below the limit for its
                        // normalised key. The limit table is chosen from the item's setting and
                        // DataSource.ReportMode; otherwise the default limit table is used.
                        if ( StringEquality.pmg( ConfigReader.qhb( this.DataSource.Settings, itemId ), StringTable.GetString( 187854 ) )
                            && StringEquality.pmg( this.DataSource.ReportMode, StringTable.GetString( 187847 ) ) ) {
                            if ( KeyChecker.ppa( this.DataSource.AlternateThresholds, CultureTags.NormalizeCulture( measureKey ) ) ) {
                                string limit = ObjectToString.ovo( HashtableReader.ppc( ( Hashtable )HashtableReader.ppc( this.DataSource.AlternateThresholds, CultureTags.NormalizeCulture( measureKey ) ), StringTable.GetString( 187840 ) ) );
                                if ( NumberParser2.ParseFloat( measureValue ) < NumberParser2.ParseFloat( limit ) ) {
                                    continue;
                                }
                            }
                        } else if ( KeyChecker.ppa( this.DataSource.Thresholds, CultureTags.NormalizeCulture( measureKey ) ) ) {
                            string limit = ObjectToString.ovo( HashtableReader.ppc( ( Hashtable )HashtableReader.ppc( this.DataSource.Thresholds, CultureTags.NormalizeCulture( measureKey ) ), StringTable.GetString( 187840 ) ) );
                            if ( NumberParser2.ParseFloat( measureValue ) < NumberParser2.ParseFloat( limit ) ) {
                                continue;
                            }
                        }

                        // lineKey joins the part code and line id with a separator. It is the key
                        // checked against MappedKeys, PrimaryKeys and SecondaryKeys.
                        string lineKey = StringJoiner.ConcatThree( partCode, StringTable.GetString( 177680 ), lineId );
                        // Lines listed in DataSource.MappedKeys are regraded into one of two codes, which
                        // decides which columns they count under below.
                        if ( KeyChecker.ppa( this.DataSource.MappedKeys, lineKey ) ) {
                            if ( StringEquality.pmg( gradeCode, StringTable.GetString( 187825 ) )
                                || StringEquality.pmg( gradeCode, StringTable.GetString( 187814 ) )
                                || StringEquality.pmg( gradeCode, StringTable.GetString( 187768 ) )
                                || StringEquality.pmg( gradeCode, StringTable.GetString( 187758 ) ) ) {
                                gradeCode = StringTable.GetString( 187758 );
                            } else {
                                gradeCode = StringTable.GetString( 187756 );
                            }
                        }

                        // matchCount is raised only for groups found in DataSource.dpr and lines
                        // that pass the grade and key-list checks. A line whose historyType equals
                        // a given code counts twice.
                        if ( KeyChecker.ppa( this.DataSource.dpr, groupName ) ) {
                            bool counted = true;
                            if ( !StringComparer2.pho( gradeCode, StringTable.GetString( 187758 ) ) && !ListContains.qdl( this.DataSource.PrimaryKeys, lineKey ) ) {
                                counted = false;
                            }
                            if ( counted && !StringComparer2.pho( gradeCode, StringTable.GetString( 187756 ) ) ) {
                                if ( !StringEquality.pmg( gradeCode, StringTable.GetString( 187756 ) ) || !ListContains.qdl( this.DataSource.SecondaryKeys, lineKey ) ) {
                                    counted = false;
                                }
                            }
                            if ( counted ) {
                                matchCount = checked( matchCount + 1 );
                                if ( StringEquality.pmg( historyType, StringTable.GetString( 187746 ) ) ) {
                                    matchCount = checked( matchCount + 1 );
                                }
                            }
                        }

                        // Each new measure key is added to categoryMap once. Duplicates are
                        // skipped by the presence check.
                        if ( !SelfInstanceHolder403.rrv( this.categoryMap, measureKey ) ) {
                            SelfInstanceHolder073.qsh( this.categoryMap, measureKey, StringTable.GetString( 187744 ) );
                        }
                        // modeText has a default value, switched to a second value for three of
                        // the grade codes. It is only passed on to the scenario breakdown.
                        modeText = StringTable.GetString( 187742 );
                        if ( StringEquality.pmg( gradeCode, StringTable.GetString( 187825 ) )
                            || StringEquality.pmg( gradeCode, StringTable.GetString( 187814 ) )
                            || StringEquality.pmg( gradeCode, StringTable.GetString( 187768 ) ) ) {
                            modeText = StringTable.GetString( 187740 );
                        }

                        flagsText = "";
                        statusText = "";
                        categoryLabel = "";
                        // The order lookup is built from the part code and line id, both quoted.
                        // If the load fails, flags, category label and status stay empty for this
                        // line.
                        query = FormatJoiner.phc( StringTable.GetString( 187738 ), QuoteValue( partCode ), StringTable.GetString( 134336 ), QuoteValue( lineId ) );
                        if ( this.dataQuery.LoadOrders( ref queryRows, query, "", false ) ) {
                            orderRow = ( Hashtable )ListAccess.qdb( queryRows, 0 );
                            // Each of four order fields adds a fixed piece to flagsText when its
                            // trimmed value is not empty, in a fixed order.
                            if ( StringComparer2.pho( StringTrimmer.pmy( ObjectToString.ovo( HashtableReader.ppc( orderRow, StringTable.GetString( 134308 ) ) ) ), "" ) ) {
                                flagsText = StringAppender.ovq( flagsText, StringTable.GetString( 134240 ) );
                            }
                            if ( StringComparer2.pho( StringTrimmer.pmy( ObjectToString.ovo( HashtableReader.ppc( orderRow, StringTable.GetString( 131196 ) ) ) ), "" ) ) {
                                flagsText = StringAppender.ovq( flagsText, StringTable.GetString( 131190 ) );
                            }
                            if ( StringComparer2.pho( StringTrimmer.pmy( ObjectToString.ovo( HashtableReader.ppc( orderRow, StringTable.GetString( 131187 ) ) ) ), "" ) ) {
                                flagsText = StringAppender.ovq( flagsText, StringTable.GetString( 132143 ) );
                            }
                            if ( StringComparer2.pho( StringTrimmer.pmy( ObjectToString.ovo( HashtableReader.ppc( orderRow, StringTable.GetString( 132133 ) ) ) ), "" ) ) {
                                flagsText = StringAppender.ovq( flagsText, StringTable.GetString( 132108 ) );
                            }
                            categoryLabel = CultureTags.GetCategoryLabel( measureKey, gradeCode, itemCategory, this.DataSource.Culture );
                            statusText = statusResolver.ResolveStatus( orderRow, itemCategory, this.DataSource, categoryLabel );
                        }

                        measureNumber = NumberParser2.ParseDouble( measureValue );
                        multiplier = CultureTags.GetFactor( measureKey, groupName, gradeCode, this.DataSource );
                        lastValue = ConstantProvider.ohf( 0 );
                        factor = ConstantProvider.ohf( 1 );
                        amount = ConstantProvider.ohf( 0 );
                        unitValue = ConstantProvider.ohf( 0 );
                        // Layouts 1 and 2 take amount and factor from ScenarioCalculator's
                        // breakdown, with amount scaled by the multiplier. firstPass tells the
                        // calculator whether this is the first CalculateGroup call.
                        if ( this.DataSource.LayoutType == 1 || this.DataSource.LayoutType == 2 ) {
                            bool firstPass = false;
                            if ( this.passCount == 0 ) {
                                firstPass = true;
                            }
                            lastValue = NumberParser2.ParseDouble( ObjectToString.ovo( ListAccess.qdb( measureRow, checked( ListCounter.qdr( measureRow ) - 1 ) ) ) );
                            // The old breakdown is cleared before it is replaced by the dictionary
                            // returned from BuildPrimaryBreakdown.
                            CacheClearer.qgf( breakdown );
                            breakdown = scenario.BuildPrimaryBreakdown( this.DataSource, firstPass, lastValue, baseValue, multiplier, measureKey, groupName, statusText, valueKey, itemId, flagsText, categoryLabel, modeText, measureValue, gradeCode, density );
                            lastValue = SelfInstanceHolder022.qoj( breakdown, StringTable.GetString( 138230 ) );
                            amount = SelfInstanceHolder022.qoj( breakdown, StringTable.GetString( 138204 ) ) * multiplier;
                            unitValue = SelfInstanceHolder022.qoj( breakdown, StringTable.GetString( 231366 ) ) * multiplier;
                            factor = SelfInstanceHolder022.qoj( breakdown, StringTable.GetString( 231286 ) );
                            if ( density > ConstantProvider.ohe( 0 ) ) {
                                unitValue = ConstantProvider.ohe( 108 ) / density * factor;
                            }
                        } else {
                            lastValue = NumberParser2.ParseDouble( ObjectToString.ovo( ListAccess.qdb( measureRow, checked( ListCounter.qdr( measureRow ) - 1 ) ) ) );
                            // In other layouts the amount is baseValue scaled by the multiplier,
                            // for example 10 × 1.5 = 15. A positive density replaces it with a
                            // formula based on the square of the measured value.
                            amount = baseValue * multiplier;
                            unitValue = baseValue * ConstantProvider.ohf( 127 ) / ( measureNumber * measureNumber ) * factor * multiplier;
                            if ( density > ConstantProvider.ohe( 0 ) ) {
                                unitValue = ConstantProvider.ohe( 108 ) / density;
                                amount = ConstantProvider.ohf( 77 ) * NumberParser2.Square( measureNumber / ConstantProvider.ohf( 204 ) ) / ( density / ConstantProvider.ohe( 108 ) ) * factor;
                            }
                        }

                        // The four flags are tested separately, so one line can add its amount
                        // under more than one key in the same bucket.
                        bool isPrimary = StringEquality.pmg( gradeCode, StringTable.GetString( 187744 ) )
                            || StringEquality.pmg( gradeCode, StringTable.GetString( 236846 ) )
                            || StringEquality.pmg( gradeCode, StringTable.GetString( 236844 ) )
                            || StringEquality.pmg( gradeCode, StringTable.GetString( 236835 ) )
                            || ListContains.qdl( this.DataSource.SecondaryKeys, lineKey );
                        bool isSecondary = StringEquality.pmg( gradeCode, StringTable.GetString( 187825 ) )
                            || StringEquality.pmg( gradeCode, StringTable.GetString( 187814 ) )
                            || StringEquality.pmg( gradeCode, StringTable.GetString( 187768 ) )
                            || ListContains.qdl( this.DataSource.PrimaryKeys, lineKey );
                        bool isExtraA = StringEquality.pmg( gradeCode, StringTable.GetString( 187758 ) ) && !ListContains.qdl( this.DataSource.PrimaryKeys, lineKey );
                        bool isExtraB = StringEquality.pmg( gradeCode, StringTable.GetString( 187756 ) ) && !ListContains.qdl( this.DataSource.SecondaryKeys, lineKey );

                        // The size-class bucket for this line is chosen from its measured value
                        // text by CultureTags.GetBucketIndex.
                        bucket = SelfInstanceHolder113.qvj( buckets, CultureTags.GetBucketIndex( measureValue ) );
                        if ( isPrimary ) {
                            this.AddValue( ref bucket, measureKey, amount );
                        }
                        if ( isSecondary ) {
                            this.AddValue( ref bucket, StringTable.GetString( 236805 ), amount );
                        }
                        if ( isExtraA ) {
                            this.AddValue( ref bucket, StringTable.GetString( 236767 ), amount );
                        }
                        if ( isExtraB ) {
                            this.AddValue( ref bucket, StringTable.GetString( 236726 ), amount );
                        }

                        // This summary row only collects primary amounts, under their measure key.
                        bucket = SelfInstanceHolder113.qvj( buckets, ConstantProvider.ohc( 172 ) );
                        if ( isPrimary ) {
                            this.AddValue( ref bucket, measureKey, amount );
                        }

                        // Each of the next three summary rows takes one class's amounts under both
                        // the measure key and the class key, then calls bkj.soo on the row with a
                        // fixed key.
                        bucket = SelfInstanceHolder113.qvj( buckets, ConstantProvider.ohc( 332 ) );
                        if ( isSecondary ) {
                            this.AddValue( ref bucket, measureKey, amount );
                            this.AddValue( ref bucket, StringTable.GetString( 236805 ), amount );
                            bkj.soo( bucket, StringTable.GetString( 236682 ) );
                        }

                        bucket = SelfInstanceHolder113.qvj( buckets, ConstantProvider.ohc( 333 ) );
                        if ( isExtraA ) {
                            this.AddValue( ref bucket, measureKey, amount );
                            this.AddValue( ref bucket, StringTable.GetString( 236767 ), amount );
                            bkj.soo( bucket, StringTable.GetString( 236682 ) );
                        }

                        bucket = SelfInstanceHolder113.qvj( buckets, ConstantProvider.ohc( 334 ) );
                        if ( isExtraB ) {
                            this.AddValue( ref bucket, measureKey, amount );
                            this.AddValue( ref bucket, StringTable.GetString( 236726 ), amount );
                            bkj.soo( bucket, StringTable.GetString( 236682 ) );
                        }

                        // sizeBuckets and sizeLimits are paired by position. A line adds to every
                        // threshold row whose limit its measured value exceeds, so the same amount
                        // can show up in several of these rows.
                        int[] sizeBuckets = { ConstantProvider.ohc( 330 ), ConstantProvider.ohc( 335 ), ConstantProvider.ohc( 336 ), ConstantProvider.ohc( 337 ), ConstantProvider.ohc( 338 ) };
                        double[] sizeLimits = { ConstantProvider.ohf( 206 ), ConstantProvider.ohf( 207 ), ConstantProvider.ohf( 193 ), ConstantProvider.ohf( 208 ), ConstantProvider.ohf( 209 ) };
                        for ( int k = 0; k < sizeBuckets.Length; k++ ) {
                            bucket = SelfInstanceHolder113.qvj( buckets, sizeBuckets[k] );
                            largeBucket = SelfInstanceHolder113.qvj( largeBuckets, sizeBuckets[k] );
                            if ( measureNumber > sizeLimits[k] ) {
                                if ( isPrimary ) {
                                    this.AddValue( ref bucket, measureKey, amount );
                                    this.AddValue( ref largeBucket, measureKey, amount );
                                }
                                if ( isSecondary ) {
                                    this.AddValue( ref bucket, StringTable.GetString( 236805 ), amount );
                                    this.AddValue( ref largeBucket, StringTable.GetString( 236805 ), amount );
                                }
                                if ( isExtraA ) {
                                    this.AddValue( ref bucket, StringTable.GetString( 236767 ), amount );
                                    this.AddValue( ref largeBucket, StringTable.GetString( 236767 ), amount );
                                }
                                if ( isExtraB ) {
                                    this.AddValue( ref bucket, StringTable.GetString( 236726 ), amount );
                                    this.AddValue( ref largeBucket, StringTable.GetString( 236726 ), amount );
                                }
                            }
                        }
                    }
                }
            }

            // When the group is done, each bucket value is divided by the group's primaryCount and
            // weighted by groupShare, then added into totalsByBucket. For example, 12 ÷ 3 × 5 =
            // 20.
            SortedDictionary<int, Hashtable>.KeyCollection.Enumerator bucketKeys = SortedEnumeratorFactory.svh( KeyCollectionFactory.svf( buckets ) );
            try {
                while ( EnumeratorMoveNextRef.svl( ref bucketKeys ) ) {
                    int bucketKey = EnumeratorCurrentRef.svj( ref bucketKeys );
                    Hashtable source = SelfInstanceHolder113.qvj( buckets, bucketKey );
                    // The first group to reach a bucket key creates its target table. Later groups
                    // add into the same one.
                    if ( !bnv.svn( totalsByBucket, bucketKey ) ) {
                        DictionaryValueSetter.svp( totalsByBucket, bucketKey, HashtableFactory.qer() );
                    }
                    Hashtable target = SelfInstanceHolder113.qvj( totalsByBucket, bucketKey );
                    IEnumerator names = EnumeratorFactory.qbz( EnumerableSource.qbx( source ) );
                    try {
                        while ( EnumeratorMover.opj( names ) ) {
                            string name = ( string )EnumeratorCurrent2.pei( names );
                            // Both branches compute the same share. The bucket key does not change
                            // the result.
                            if ( bucketKey > ConstantProvider.ohc( 334 ) ) {
                                share = NumberParser2.ParseDouble( ObjectToString.ovo( HashtableReader.ppc( source, name ) ) ) / primaryCount;
                                share *= groupShare;
                            } else {
                                share = NumberParser2.ParseDouble( ObjectToString.ovo( HashtableReader.ppc( source, name ) ) ) / primaryCount;
                                share *= groupShare;
                            }
                            this.AddValue( ref target, name, share );
                        }
                    } finally {
                        IDisposable disposable = names as IDisposable;
                        if ( disposable != null ) {
                            DisposeHelper.ont( disposable );
                        }
                    }
                }
            } finally {
                bucketKeys.Dispose();
            }
            ListReset.svr( buckets );
            ListReset.svr( largeBuckets );
            // Fresh tables replace the used ones, so the next group's sums start from empty rows.
            buckets = this.ftl();
            largeBuckets = this.ftl();
        }

        // currentPage is prepared by DataSource.TitlePrinter before the formatted buckets are added, so the
        // bucket entry is not overwritten by that step.
        this.DataSource.TitlePrinter.gqa( ref this.currentPage );
        // One scratch table is cleared and filled for each bucket, and the result of
        // HashtableCopier.qhj is what gets stored for that bucket.
        Hashtable formatted = HashtableFactory.qer();
        ListReset.svr( resultBuckets );
        SortedDictionary<int, Hashtable>.KeyCollection.Enumerator totalKeys = SortedEnumeratorFactory.svh( KeyCollectionFactory.svf( totalsByBucket ) );
        try {
            while ( EnumeratorMoveNextRef.svl( ref totalKeys ) ) {
                int bucketKey = EnumeratorCurrentRef.svj( ref totalKeys );
                Hashtable source = SelfInstanceHolder113.qvj( totalsByBucket, bucketKey );
                HashtableClearer.qev( formatted );
                IEnumerator names = EnumeratorFactory.qbz( EnumerableSource.qbx( source ) );
                try {
                    while ( EnumeratorMover.opj( names ) ) {
                        string name = ( string )EnumeratorCurrent2.pei( names );
                        // The final value is the weighted total divided by grandTotal, rounded by
                        // Rounder.qih with 1, and formatted. For example, 20 ÷ 8 = 2.5.
                        share = NumberParser2.ParseDouble( ObjectToString.ovo( HashtableReader.ppc( source, name ) ) ) / grandTotal;
                        share = Rounder.qih( share, 1 );
                        HashtableWriter.qbp( formatted, name, NumberParser2.FormatDouble( share, StringTable.GetString( 234229 ) ) );
                    }
                } finally {
                    IDisposable disposable = names as IDisposable;
                    if ( disposable != null ) {
                        DisposeHelper.ont( disposable );
                    }
                }
                DictionaryValueSetter.svp( resultBuckets, bucketKey, HashtableCopier.qhj( formatted ) );
            }
        } finally {
            totalKeys.Dispose();
        }
        // recordTotal counts every item of every group, whatever kind it is.
        this.recordTotal = checked( primaryTotal + secondaryTotal );
        // The formatted buckets go into currentPage, where DrawTable later reads a bucket table.
        HashtableWriter.qbp( this.currentPage, StringTable.GetString( 234226 ), ValueCollector.svt( resultBuckets ) );
        // passCount goes up only after the page is complete, so DrawHeader and RenderPage see the
        // new value for this page.
        this.passCount = checked( this.passCount + 1 );
    }

    /// <summary>
    /// Adds an amount to a key and, for most keys, to a running-total key in the same table. Adding
    /// straight to the total key does nothing. With an empty table, adding k 4, k 3 and j 2 gives k
    /// = 7, j = 2 and total = 9.
    /// </summary>
    private void AddValue( ref Hashtable table, string key, double amount ) {
        double total = ConstantProvider.ohf( 0 );
        if ( StringEquality.pmg( key, StringTable.GetString( 250821 ) ) ) {
            return;
        }
        // Stored values are boxed by SelfInstanceHolder020.qof and read back by parsing their
        // text, so every entry must stay in a form NumberParser2.ParseDouble accepts.
        if ( KeyChecker.ppa( table, key ) ) {
            total = NumberParser2.ParseDouble( ObjectToString.ovo( HashtableReader.ppc( table, key ) ) );
            total += amount;
            HashtableWriter2.pfw( table, key, SelfInstanceHolder020.qof( ref total ) );
        } else {
            HashtableWriter.qbp( table, key, SelfInstanceHolder020.qof( ref amount ) );
        }
        // These three keys get their own sums but are left out of the running total.
        if ( StringEquality.pmg( key, StringTable.GetString( 250815 ) )
            || StringEquality.pmg( key, StringTable.GetString( 250812 ) )
            || StringEquality.pmg( key, StringTable.GetString( 250809 ) ) ) {
            return;
        }
        if ( KeyChecker.ppa( table, StringTable.GetString( 250821 ) ) ) {
            total = NumberParser2.ParseDouble( ObjectToString.ovo( HashtableReader.ppc( table, StringTable.GetString( 250821 ) ) ) );
            total += amount;
            HashtableWriter2.pfw( table, StringTable.GetString( 250821 ), SelfInstanceHolder020.qof( ref total ) );
            return;
        }
        HashtableWriter.qbp( table, StringTable.GetString( 250821 ), SelfInstanceHolder020.qof( ref amount ) );
    }

    private static string QuoteValue( string value ) {
        // Doubles every single quote so the value can sit inside a quoted literal in the query
        // text. For example, a'b becomes a''b. Null passes through as null.
        return value == null ? null : value.Replace( "'", "''" );
    }

    /// <summary>
    /// Print forwards to RenderPage with the same event reference, and IsComplete simply returns
    /// HasMorePages.
    /// </summary>
    internal void Print( ref PrintPageEventArgs e ) => this.RenderPage( ref e );
    internal bool IsComplete => this.HasMorePages;
    internal float Position => this.CursorY;
    /// <summary>
    /// Gives CalculateGroup a fresh bucket table with no extra rows.
    /// </summary>
    private SortedDictionary<int, Hashtable> ftl() => BuildBucketTable();

    /// <summary>
    /// A fresh bucket table, as CalculateGroup and its twins index it without checking: an empty
    /// row for every size class CultureTags.GetBucketIndex returns, for the summary rows ohc(172),
    /// ohc(332)–ohc(334) and the threshold rows ohc(330), ohc(335)–ohc(338), plus the further
    /// summary rows a caller names.
    /// </summary>
    internal static SortedDictionary<int, Hashtable> BuildBucketTable( params int[] extraRows ) {
        // SortedDictionary keeps the rows in ascending key order, which DrawTable relies on when
        // it lists the buckets.
        SortedDictionary<int, Hashtable> buckets = new SortedDictionary<int, Hashtable>();
        // Each entry is an id passed through ConstantProvider.ohc, and the result is used as the
        // key.
        int[] rows = { 4, 52, 51, 97, 111, 112, 126, 109, 7, 132, 120, 140, 37, 144, 145, 138, 146, 108, 49, 24, 147, 148, 149, 150, 151, 152, 153, 154, 155, 156, 56, 157, 158, 159, 172, 332, 333, 334, 330, 335, 336, 337, 338 };
        foreach ( int id in rows ) {
            // The indexer assignment overwrites instead of throwing. If two ids give the same key,
            // the table keeps one row, and a matching extra row replaces it with a new empty
            // table.
            buckets[ConstantProvider.ohc( id )] = new Hashtable();
        }
        foreach ( int id in extraRows ) {
            buckets[ConstantProvider.ohc( id )] = new Hashtable();
        }
        return buckets;
    }
}
