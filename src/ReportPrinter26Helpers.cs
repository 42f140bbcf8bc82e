/*
 * Holds the state that PrintPage, DrawHeader, DrawBody and PrepareSection pass between calls, plus
 * the constructor that creates it. Collections start empty so the first PrintPage call builds the
 * product and column lists, and counters not set here keep their default of zero.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;

/// <summary>
/// Fields and initialization of the per-product summary report printer.
/// </summary>
sealed partial class ReportPrinter26
{
    #region Fields

    internal Font TitleFont;
    internal Font HeaderFont;
    internal Font BodyFont;
    private List<string> productKeys;
    /// <summary>
    /// pageData is rebuilt by PrepareSection for each page, or replaced by a recorded entry in
    /// replay.
    /// </summary>
    private Hashtable pageData;
    private Hashtable currentRow;
    private Hashtable detailRow;
    private Hashtable extraData;
    private ArrayList columnKeys;
    private ArrayList splitValues;
    private ArrayList splitLabels;
    private OrderedDictionary columnMap;
    private SortedDictionary<string, SortedDictionary<string, Hashtable>> groupedData;
    /// <summary>
    /// pageSections maps rowIndex to the pageData recorded for that page, and replay reads it back
    /// by the same key.
    /// </summary>
    internal Dictionary<int, Hashtable> pageSections;
    private int itemCount;
    /// <summary>
    /// splitIndex starts at the default 0, which PrepareSection treats as the first step of the
    /// first product.
    /// </summary>
    private int splitIndex;
    internal bool isLastPage;
    private string currentText;
    private string currentKey;
    private float leftMargin;
    internal float yPosition;
    private float rowHeight;
    private float labelWidth1;
    private float labelWidth2;
    private float labelWidth3;
    private float labelWidth4;
    private float headerHeight;
    private float headerBottom;
    private float tableTop;
    internal int sectionIndex;
    internal int columnCount;
    internal int rowIndex;
    private bool isFirstRow;
    internal Pen borderPen;
    internal Pen headerPen;
    internal Pen linePen;
    internal Color accentColor;
    internal ReportModel reportData;
    internal RecordLoader reportReader;
    private SolidBrush headerBrush;
    private SolidBrush shadeBrush;

    #endregion

    #region Initialization

    /// <summary>
    /// Creates the working collections and the colour and brushes used while printing.
    /// </summary>
    internal ReportPrinter26()
    {
        productKeys = new List<string>();
        pageData = new Hashtable();
        currentRow = new Hashtable();
        detailRow = new Hashtable();
        extraData = new Hashtable();
        columnKeys = new ArrayList();
        splitValues = new ArrayList();
        splitLabels = new ArrayList();
        columnMap = new OrderedDictionary();
        groupedData = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
        pageSections = new Dictionary<int, Hashtable>();
        columnCount = ConstantProvider.ohc(15);
        isFirstRow = ConstantProvider.ohc(3) != 0;

        // Initialize colour and brushes
        accentColor = SelfInstanceHolder471.rxb();
        headerBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder486.ryf());
        shadeBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder458.rwb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
    }

    #endregion

    /// <summary>
    /// PrepareSection calls kda twice per section, once for amounts and once for baseAmounts.
    /// </summary>
    private SortedDictionary<int, Hashtable> kda() => ReportPrinter.BuildBucketTable(339, 0);
}
