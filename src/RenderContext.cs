/*
 * Holds the drawing settings for rendering: fonts, pens, colors, brushes, spacing values and a set
 * of string, hashtable and dictionary collections. It has no methods, so all of its setup happens
 * in the field initializers, which run when an instance is constructed; fields without an
 * initializer keep their defaults until other code assigns them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;

internal sealed class RenderContext
{
    /// <summary>
    /// The fonts have no initializer, so they are null until assigned.
    /// </summary>
    internal System.Drawing.Font TitleFont;
    internal System.Drawing.Font BodyFont;
    internal System.Drawing.Font LabelFont;
    /// <summary>
    /// Every collection field is obtained from a factory call at construction.
    /// </summary>
    private List<string> primaryList = ListFactory3.qdf();
    private List<string> secondaryList = ListFactory3.qdf();
    private List<string> tertiaryList = ListFactory3.qdf();
    private List<string> quaternaryList = ListFactory3.qdf();
    private OrderedDictionary orderedEntries = SelfInstanceHolder193.rbo();
    private Hashtable firstTable = HashtableFactory.qer();
    private Hashtable secondTable = HashtableFactory.qer();
    private Hashtable thirdTable = HashtableFactory.qer();
    private Hashtable fourthTable = HashtableFactory.qer();
    private ArrayList firstArray = ListFactory2.qcv();
    private ArrayList secondArray = ListFactory2.qcv();
    private ArrayList thirdArray = ListFactory2.qcv();
    private SortedDictionary<string, string> sortedTexts = SortedDictionaryFactory2.svv();
    private SortedDictionary<string, SortedDictionary<string, Hashtable>> groupedTables = NestedDictionaryFactory.qfz();
    internal Dictionary<int, Hashtable> BucketsById = SelfInstanceHolder540.scj();
    private string firstText = "";
    private string secondText = "";
    /// <summary>
    /// True when ConstantProvider.ohc(3) returns a nonzero value.
    /// </summary>
    private bool firstFlag = ConstantProvider.ohc(3) != 0;
    internal int Padding = ConstantProvider.ohc(15);
    /// <summary>
    /// No initializer, so Spacing starts at 0, unlike Padding.
    /// </summary>
    internal int Spacing;
    private bool secondFlag = ConstantProvider.ohc(3) != 0;
    /// <summary>
    /// The pens, Layout and Style stay null until assigned.
    /// </summary>
    internal Pen BorderPen;
    internal Pen AccentPen;
    internal Pen GridPen;
    internal Color BackColor = SelfInstanceHolder471.rxb();
    internal ReportModel Layout;
    internal RecordLoader Style;
    private SolidBrush primaryBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder486.ryf());
    /// <summary>
    /// Three color components, each read from ConstantProvider.ohc(329).
    /// </summary>
    private SolidBrush secondaryBrush = SelfInstanceHolder485.ryd(
                                SelfInstanceHolder458.rwb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329))
                             );

    /// <summary>
    /// The body is empty because C# runs the field initializers before it.
    /// </summary>
    internal RenderContext()
    {
    }
}
