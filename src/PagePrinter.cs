/*
 * Prints one page of a report each time a print-page event arrives. It draws a title block through
 * Report.TitlePrinter, then a shaded header row, then records from Report.Loader starting at the
 * row where the previous page stopped. If rows remain when the page fills, it requests another
 * page and returns. Otherwise it resets its row counters and sets IsLastPage. YPosition is the
 * shared drawing cursor: each step draws at it and then moves it down, so PrintHeader must run
 * before PrintRows.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

#nullable disable
internal sealed class PagePrinter
{
  /// <summary>
  /// Fonts, pens and Report are never set by the constructor, so the caller must assign them before
  /// printing.
  /// </summary>
  internal Font BodyFont;
  internal Font HeaderFont;
  internal Font AccentFont;
  private Font noteFont;
  /// <summary>
  /// Nothing shown in this class reads or writes this map.
  /// </summary>
  internal Dictionary<int, Hashtable> PagesByNumber;
  /// <summary>
  /// Index of the next record to print. It keeps its value between PrintPage calls, which lets a
  /// new page continue where the last one broke off.
  /// </summary>
  private int rowIndex;
  /// <summary>
  /// Set to -1 at the start of each page and then filled from the first load. If that load fails it
  /// stays -1, and the page is treated as the last one.
  /// </summary>
  private int rowCount;
  internal bool IsLastPage;
  private string cellText;
  private float leftMargin;
  internal float YPosition;
  private float firstLabelWidth;
  private float secondLabelWidth;
  private float thirdLabelWidth;
  private float fourthLabelWidth;
  private float xPosition;
  private float headerBottom;
  private float headerTop;
  internal int LineHeight;
  internal int PageNumber;
  internal Pen BorderPen;
  internal Pen SecondaryPen;
  internal Pen TertiaryPen;
  internal Color BackgroundColor;
  internal ReportModel Report;
  internal RecordLoader Loader;
  private SolidBrush textBrush;
  private SolidBrush fillBrush;

  /// <summary>
  /// Only the collection, line height, background and the two brushes get values here.
  /// </summary>
  internal PagePrinter()
  {
    this.PagesByNumber = new Dictionary<int, Hashtable>();
    this.LineHeight = ConstantProvider.ohc(15);
    this.BackgroundColor = Color.White;
    this.textBrush = new SolidBrush(Color.Black);
    this.fillBrush = new SolidBrush(Color.LightGray);
  }

  internal void PrintPage(ref PrintPageEventArgs e)
  {
    SizeF size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(211701), this.BodyFont);
    this.firstLabelWidth = SizeReader.sje(ref size);
    size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(211722), this.BodyFont);
    this.secondLabelWidth = SizeReader.sje(ref size);
    size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(211774), this.BodyFont);
    this.thirdLabelWidth = SizeReader.sje(ref size);
    size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(211768), this.BodyFont);
    this.fourthLabelWidth = SizeReader.sje(ref size);
    this.xPosition = SizeHelper.qmh(ref size);
    Rectangle bounds = MarginCalculator.sub(e);
    this.YPosition = HeightCalculator.sni(ref bounds);
    ++this.PageNumber;
    this.Report.PageCounter += 1;
    // The -1 marker makes PrintRows take the row count again on this page.
    this.rowCount = -1;
    this.PrintHeader(e);
    this.PrintRows(e);
    // If rows remain, for example 50 rows with 30 printed so far (30 < 50), another page is
    // requested and the counters are kept, so the next call starts at row 30.
    if (this.rowIndex < this.rowCount)
    {
      PageAdvancer.sul(e, true);
      return;
    }
    // Clearing the counters lets a later print run start again from the first row.
    this.rowIndex = 0;
    this.rowCount = 0;
    this.IsLastPage = true;
  }

  private void PrintHeader(PrintPageEventArgs e)
  {
    // Stores a value taken from e into the writer held statically in PrintContext.muj before
    // drawing with it. PrintRows does the same because the writer is shared.
    PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
    GraphicsWriter writer = PrintContext.muj;
    Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
    this.leftMargin = MarginMath.sur(margins);
    this.headerTop = this.YPosition;
    this.cellText = StringTable.GetString(211229);
    SizeF size = writer.ebf(this.cellText, this.BodyFont);
    this.xPosition = SizeHelper.qmh(ref size);
    float spacing = SizeHelper.qmh(ref size);
    // TitlePrinter returns the cursor position below the title block. That value replaces
    // YPosition, and the height measured from cellText is then added as a gap.
    this.YPosition = this.Report.TitlePrinter.gqc(StringTable.GetString(211207), e, this.BodyFont, this.HeaderFont, this.textBrush, this.fillBrush, this.BorderPen, this.YPosition, this.PageNumber, false);
    this.YPosition += spacing;
    this.headerBottom = this.YPosition;
  }

  private void PrintRows(PrintPageEventArgs e)
  {
    PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
    GraphicsWriter writer = PrintContext.muj;
    Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
    float x = MarginMath.sur(margins);
    StringFormat cellFormat = StringFormatFactory.suz();
    AlignmentSetter.svb(cellFormat, StringAlignment.Center);
    StringFormat noteFormat = StringFormatFactory.suz();
    AlignmentSetter.svb(noteFormat, StringAlignment.Near);
    this.cellText = StringTable.GetString(212540);
    SizeF rowSize = writer.ebf(this.cellText, this.BodyFont);
    Rectangle bounds = MarginCalculator.sub(e);
    // Every column gets the same width: a value read from the page bounds divided by a constant.
    float columnWidth = SelfInstanceHolder515.sal(ref bounds) / ConstantProvider.ohc(16);

    // Six header labels, drawn left to right. Each cell is filled, outlined and then given centred
    // text.
    int[] headerIds = new int[] { 212410, 212375, 212417, 212405, 212435, 212392 };
    foreach (int headerId in headerIds)
    {
      this.cellText = StringTable.GetString(headerId);
      writer.ebc(this.fillBrush, x, this.YPosition, columnWidth, SizeHelper.qmh(ref rowSize));
      writer.ebd(this.BorderPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref rowSize));
      writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(3), this.YPosition, cellFormat);
      x += columnWidth;
    }
    x = MarginMath.sur(margins);
    this.YPosition += SizeHelper.qmh(ref rowSize);

    ArrayList rows = ListFactory2.qcv();
    int[] columnIds = new int[] { 212336, 213976, 216131, 214010, 212370, 216096 };
    bool pageFull = false;
    // The loader fills the whole record list on every page. The loop below skips the rows that
    // earlier pages have already printed.
    if (this.Report.Loader.FillRecordMaps(ref rows, StringTable.GetString(212515), StringTable.GetString(212496), "", false))
    {
      if (this.rowCount == -1)
        this.rowCount = ListCounter.qdr(rows);
      for (int index = this.rowIndex; index < ListCounter.qdr(rows); index++)
      {
        Hashtable row = (Hashtable) ListAccess.qdb(rows, index);
        foreach (int columnId in columnIds)
        {
          this.cellText = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(columnId)));
          writer.ebd(this.BorderPen, x, this.YPosition, columnWidth, SizeHelper.qmh(ref rowSize));
          writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(3), this.YPosition, cellFormat);
          x += columnWidth;
        }
        x = MarginMath.sur(margins);
        this.YPosition += SizeHelper.qmh(ref rowSize);
        ++this.rowIndex;
        // After each row, the next position plus a margin is checked against the page bounds. When
        // it is reached, the loop stops and the note block is skipped.
        float nextY = this.YPosition + ConstantProvider.ohe(7);
        bounds = MarginCalculator.sub(e);
        if (nextY >= RectRightEdgeReader.soa(ref bounds))
        {
          pageFull = true;
          break;
        }
      }
    }

    // The note and the italic footer are drawn only on a page whose row loop did not fill up.
    if (!pageFull)
    {
      x = MarginMath.sur(margins);
      if (this.Report.Loader.FillRecordMaps(ref rows, StringTable.GetString(213948), StringTable.GetString(213924), "", false) && ListCounter.qdr(rows) > 0)
      {
        string note = ObjectToString.ovo(HashtableReader.ppc((Hashtable) ListAccess.qdb(rows, 0), StringTable.GetString(213914)));
        note = StringTrimmer.pmy(StringReplacer.plo(note, StringTable.GetString(213829), ""));
        int lineCount = 1;
        SizeF noteSize = writer.ebf(note, this.BodyFont);
        // A note wider than the limit is rebuilt one character at a time. The line is measured
        // before the next character is added, so when it is already too wide a separator is
        // inserted and that character starts a new line.
        if (SizeReader.sje(ref noteSize) > columnWidth * ConstantProvider.ohe(40))
        {
          string wrapped = "";
          string line = "";
          lineCount = 1;
          for (int position = 0; position < StringLength.oox(note); position++)
          {
            noteSize = writer.ebf(line, this.BodyFont);
            if (SizeReader.sje(ref noteSize) > columnWidth * ConstantProvider.ohe(40))
            {
              wrapped = StringAppender.ovq(wrapped, StringTable.GetString(213824));
              line = "";
              ++lineCount;
            }
            char character = CharAccessor.oor(note, position);
            line = StringAppender.ovq(line, CharToString.pnc(ref character));
            character = CharAccessor.oor(note, position);
            wrapped = StringAppender.ovq(wrapped, CharToString.pnc(ref character));
          }
          note = wrapped;
        }
        this.cellText = note;
        writer.ebe(this.cellText, this.BodyFont, BrushProvider.qmb(), x, this.YPosition, noteFormat);
        // The final line count is the larger of the counted breaks and the number of
        // newline-separated pieces. With 3 lines, the cursor moves down three row heights.
        string[] lines = StringSplitter.qgj(note, new char[] { '\n' });
        lineCount = System.Math.Max(lineCount, lines.Length);
        x = MarginMath.sur(margins);
        this.YPosition += SizeHelper.qmh(ref rowSize) * lineCount;
      }
      // The footer font is rebuilt on each call, a constant smaller than the body font's size. The
      // footer text is drawn even when no note was loaded.
      this.noteFont = FontStyleFactory.shu(StringTable.GetString(213822), FontMetrics.qlj(this.BodyFont) - ConstantProvider.ohe(15), FontStyle.Italic);
      this.cellText = StringTable.GetString(213813);
      writer.ebe(this.cellText, this.noteFont, BrushProvider.qmb(), x, this.YPosition, noteFormat);
    }

    // One more row height is added, so the cursor ends below whatever was drawn last.
    this.YPosition += SizeHelper.qmh(ref rowSize);
  }

  /// <summary>
  /// These members only forward to PrintPage, IsLastPage and YPosition.
  /// </summary>
  internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
  internal bool IsComplete => IsLastPage;
  internal float Position => YPosition;
}
