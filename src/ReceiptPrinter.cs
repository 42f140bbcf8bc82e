/*
 * Sets up fonts, pens and brushes for a receipt page and prints that page's title block. The
 * constructor sizes every font from BaseFontSize and one shared family name. Print advances the
 * page count on Data and hands the page event, these styles and the top margin to
 * Data.TitlePrinter. It keeps the vertical position returned by that call in YPosition. Data must
 * be assigned before Print runs, because the constructor leaves it unset.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

internal sealed class ReceiptPrinter
{
    internal Font BodyFont;

    internal Font TitleFont;

    internal Font HeaderFont;

    internal Font LabelFont;

    internal Font BoldFont;

    internal Font SmallFont;

    internal Font FooterFont;

    private List<string> textLines;

    private Hashtable headerValues;

    private Hashtable detailValues;

    private Hashtable rowValues;

    private Hashtable columnValues;

    private Hashtable footerValues;

    private Hashtable extraValues;

    private ArrayList headerRows;

    private ArrayList detailRows;

    private ArrayList footerRows;

    private ArrayList extraRows;

    private SortedDictionary<string, string> sortedValues;

    private SortedDictionary<string, SortedDictionary<string, Hashtable>> groupedValues;

    internal Dictionary<string, Hashtable> ValuesByKey;

    private string firstText;

    private string secondText;

    private bool showDetails;

    internal bool IsRightAligned;

    private string caption;

    private float lineHeight;

    /// <summary>
    /// Holds the y coordinate returned by the title printer in Print, so drawing that follows can
    /// continue below the title block.
    /// </summary>
    internal float YPosition;

    private float titleHeight;

    private float textHeight;

    private float rowHeight;

    private float columnWidth;

    private float startY;

    /// <summary>
    /// Margin and IndentOffset are not set by the constructor, so they stay at zero until assigned
    /// elsewhere.
    /// </summary>
    internal int Margin;

    internal int BaseFontSize;

    internal int IndentOffset;

    private bool drawBorder;

    internal Pen BorderPen;

    internal Pen HighlightPen;

    internal Pen SeparatorPen;

    internal Color AccentColor;

    internal ReportModel Data;

    internal RecordLoader Template;

    private SolidBrush textBrush;

    private SolidBrush shadeBrush;

    /// <summary>
    /// Order matters here: BaseFontSize is set before any font is built, and BodyFont is built
    /// before BoldFont, SmallFont and FooterFont, which take their size from BodyFont minus a
    /// constant.
    /// </summary>
    internal ReceiptPrinter()
    {
        Pen pen;
        Pen pen2;
        this.textLines = ListFactory3.qdf();
        this.headerValues = HashtableFactory.qer();
        this.detailValues = HashtableFactory.qer();
        this.rowValues = HashtableFactory.qer();
        this.columnValues = HashtableFactory.qer();
        this.footerValues = HashtableFactory.qer();
        this.extraValues = HashtableFactory.qer();
        this.headerRows = ListFactory2.qcv();
        this.detailRows = ListFactory2.qcv();
        this.footerRows = ListFactory2.qcv();
        this.extraRows = ListFactory2.qcv();
        this.sortedValues = SortedDictionaryFactory2.svv();
        this.groupedValues = NestedDictionaryFactory.qfz();
        this.ValuesByKey = DictionaryFactory3.qfh();
        this.firstText = "";
        this.secondText = "";
        this.showDetails = ConstantProvider.ohc(3) != 0;
        this.BaseFontSize = ConstantProvider.ohc(15);
        this.drawBorder = ConstantProvider.ohc(3) != 0;
        // AccentColor comes from the same call that gives both pens their starting color below,
        // and BorderPen is later set to it explicitly.
        this.AccentColor = SelfInstanceHolder471.rxb();
        this.textBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder486.ryf());
        this.shadeBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder458.rwb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
        this.BodyFont = FontFactory.szd(StringTable.GetString(298269), this.BaseFontSize);
        this.TitleFont = FontStyleFactory.shu(StringTable.GetString(298269), this.BaseFontSize, (FontStyle)ConstantProvider.ohc(2));
        // The checked addition throws OverflowException instead of wrapping if the sum exceeds the
        // int range.
        this.HeaderFont = FontFactory.szd(StringTable.GetString(298269), checked(this.BaseFontSize + ConstantProvider.ohc(52)));
        this.LabelFont = FontFactory.szd(StringTable.GetString(298269), checked(this.BaseFontSize + ConstantProvider.ohc(4)));
        this.BoldFont = FontStyleFactory.shu(StringTable.GetString(298269), FontMetrics.qlj(this.BodyFont) - ConstantProvider.ohe(15), (FontStyle)ConstantProvider.ohc(3));
        this.SmallFont = FontFactory.szd(StringTable.GetString(298269), FontMetrics.qlj(this.BodyFont) - ConstantProvider.ohe(15));
        this.FooterFont = FontStyleFactory.shu(StringTable.GetString(298269), FontMetrics.qlj(this.BodyFont) - ConstantProvider.ohe(15), (FontStyle)ConstantProvider.ohc(3));
        // Two source pens differ only in the width argument. BorderPen and SeparatorPen are built
        // from the first and HighlightPen from the second.
        pen = PenFactory.snw(SelfInstanceHolder471.rxb(), ConstantProvider.ohe(15));
        pen2 = PenFactory.snw(SelfInstanceHolder471.rxb(), ConstantProvider.ohe(3));
        this.BorderPen = (Pen)PenCaster.szf(pen);
        this.SeparatorPen = (Pen)PenCaster.szf(pen);
        this.HighlightPen = (Pen)PenCaster.szf(pen2);
        // Colors are set after the pens are created, so SeparatorPen ends with the text brush's
        // color source and BorderPen with AccentColor.
        PenColorSetter.szh(this.SeparatorPen, SelfInstanceHolder486.ryf());
        PenColorSetter.szh(this.BorderPen, this.AccentColor);
    }

    /// <summary>No drawing code survives: the one page this section takes (MainForm.OnPrintPage) shows its title block.</summary>
    internal void Print(ref PrintPageEventArgs e)
    {
        // The counter is raised before the call, so the title block receives the new count. For
        // example, a counter at 4 is passed as 5.
        this.Data.PageCounter++;
        // Drawing starts at the top of the page's margin bounds. The fonts, brushes and border pen
        // come straight from the constructor's setup.
        this.YPosition = this.Data.TitlePrinter.gqc(StringTable.GetString(774886), e, this.BodyFont, this.TitleFont, this.textBrush, this.shadeBrush, this.BorderPen, e.MarginBounds.Top, this.Data.PageCounter, false);
    }
}
