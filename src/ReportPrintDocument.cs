internal sealed partial class ReportPrintDocument : System.Drawing.Printing.PrintDocument
{
	/// <summary>
	/// Each entry is a key that ConstantProvider turns into an array index, and the entry at
	/// position i picks the slot for the i-th text key given to BuildLabels. With 53 entries, a
	/// BuildLabels call can take at most 53 text keys before indexing past the end.
	/// </summary>
	private static readonly int[] SlotKeys = new int[]
	{
		1, 3, 2, 12, 13, 17, 18, 19, 15, 16, 4, 35, 22, 21, 41, 52, 14, 117, 40, 94,
		51, 20, 30, 95, 54, 97, 31, 96, 53, 34, 111, 121, 32, 122, 123, 112, 55, 124, 113, 125,
		126, 127, 42, 128, 115, 109, 110, 129, 8, 27, 7, 28, 130
	};

	/// <summary>
	/// Set in OnBeginPrint as the title-size font, and its size is the base from which both header
	/// fonts are derived. It differs from BodyFont only by the case of its first letter.
	/// </summary>
	private System.Drawing.Font bodyFont;
	private System.Drawing.Font HeaderFont;
	private System.Drawing.Font HeaderFont2;
	private System.Drawing.Font BodyFont;
	private System.Drawing.Bitmap LogoBitmap;
	private System.Drawing.Bitmap StampBitmap;
	public System.Drawing.Image Logo;
	private System.Drawing.Image Background;
	private System.Drawing.Image StampImage;
	private System.Collections.ArrayList PageImages;
	private System.Collections.ArrayList Lines;
	private System.Collections.Hashtable FontCache;
	private System.Collections.Hashtable ColorCache;
	private System.Collections.Hashtable ImageCache;
	private System.Collections.Hashtable ColumnAliases;
	private System.Collections.ArrayList Columns;
	private System.Collections.ArrayList Rows;
	private System.Collections.ArrayList Cells;
	private System.Collections.ArrayList Headers;
	private System.Collections.ArrayList Footers;
	private System.Collections.ArrayList ColumnWidths;
	private string[] ColumnTitles;
	private string[] ColumnFormats;
	private string currentText;
	private string Subtitle;
	private string Caption;
	public string Author;
	public string Company;
	public string Notes;
	private float LeftMargin;
	private float CursorY;
	private float RightMargin;
	private float BottomMargin;
	public RecordLoader Layout;
	private float columnWidth;
	private float HeaderHeight;
	private float FooterHeight;
	private float LineSpacing;
	private float ColumnSpacing;
	private float GroupSpacing;
	private string[] HeaderLabels;
	private string[] PageLabels;
	private string[] BodyLabels;
	private string[] SummaryLabels;
	private string[] DetailLabels;
	private string[] NoteLabels;
	private string[] TotalLabels;
	private int PageNumber;
	private float Scale;
	private bool IsLandscape;
	public bool ShowHeader;
	private bool WrapText;
	public bool ShowGrid;
	private float LineWidth;
	/// <summary>
	/// Holds a clone of the first pen built in OnBeginPrint, recoloured to HighlightColor. GridPen
	/// holds the clone of the second pen and keeps the colour from SelfInstanceHolder471.
	/// </summary>
	private System.Drawing.Pen gridPen;
	private System.Drawing.Pen GridPen;
	public int RowsPerPage;
	public int ColumnsPerPage;
	public int FirstPage;
	public int LastPage;
	public int TitleSize;
	public int FontSize;
	public int BodySize;
	public bool ShowTitle;
	public bool ShowFooter;
	public bool ShowPageNumbers;
	public bool IsHeaderVisible;
	public bool ShowBorders;
	public bool ShowSummary;
	public bool HasMorePages;
	public bool ShowColumnHeaders;
	public bool ShowGroupHeaders;
	public bool AlternateRows;
	public bool FitToWidth;
	public bool RepeatHeaders;
	private bool IsPrinting;
	public int ReportKind;
	public int Copies;
	public System.Drawing.Color HighlightColor;
	public System.Collections.Hashtable Bookmarks;
	private bool IsDirty;
	private System.Collections.Hashtable Tags;
	private System.Collections.Hashtable Aliases;
	public string ReportName;
	public bool Landscape;
	public bool ShowSubtotals;
	public bool ShowGroups;
	private bool IsPaginated;
	private bool IsCanceled;
	public bool AutoFit;
	private System.Collections.ArrayList DetailRecords;
	private int DetailIndex;
	public System.Windows.Forms.DataGridView Grid;
	public bool Preview;
	private bool IsBuilt;
	private System.Collections.ArrayList Sorts;
	private int Depth;

	/// <summary>
	/// The name argument is not used by the constructor; ReportName comes from the string table
	/// instead. Only the shown lists and tables are created here; fonts and pens wait for
	/// OnBeginPrint.
	/// </summary>
	public ReportPrintDocument(string name)
	{
		this.PageImages = ListFactory2.Create();
		this.Lines = ListFactory2.Create();
		this.FontCache = HashtableFactory.Create();
		this.ColorCache = HashtableFactory.Create();
		this.ImageCache = HashtableFactory.Create();
		this.ColumnAliases = HashtableFactory.Create();
		this.Rows = ListFactory2.Create();
		this.Cells = ListFactory2.Create();
		this.Headers = ListFactory2.Create();
		this.Footers = ListFactory2.Create();
		this.ColumnWidths = ListFactory2.Create();
		this.Author = "";
		this.Company = "";
		this.Notes = "";
		// Each label array has a length taken from the first key, and its text keys fill the slots
		// named by SlotKeys in order. HeaderLabels, for example, fills the slots for the first 35
		// SlotKeys entries, and its other slots stay null.
		this.HeaderLabels = BuildLabels(112,
			278238, 278226, 278219, 278211, 278207, 278192, 278180, 278164, 278159, 278136,
			278125, 278115, 278105, 278097, 278082, 278073, 278061, 278056, 278027, 278019,
			278008, 278002, 277983, 275126, 275112, 275108, 275080, 275069, 274919, 274847,
			274842, 274832, 274827, 274823, 282861);
		this.PageLabels = BuildLabels(2,
			289927, 289903);
		this.BodyLabels = BuildLabels(131,
			289895, 289878, 289876, 289859, 289853, 289831, 289810, 289798, 287742, 287730,
			287723, 287717, 287709, 287701, 287694, 287688, 287680, 287672, 287665, 287650,
			287612, 287593, 287582, 287570, 287553, 287498, 287491, 287485, 287477, 287469,
			287462, 287456, 287448, 287440, 287433, 287427, 287419, 287411, 287404, 287341,
			287333, 287323, 287313, 287306, 287295, 287286, 287276, 287269, 287260, 287251,
			287243, 287236, 287227);
		this.SummaryLabels = BuildLabels(54,
			287218, 287210, 287203, 287190, 287183, 287175, 287168, 287160, 287153, 287145,
			287138, 287119, 287102, 291036, 291029, 291021, 291006, 290967, 290958, 290949,
			290941, 290932, 290924, 290915);
		this.DetailLabels = BuildLabels(124,
			290897, 287218, 290891, 361854, 287203, 361851, 361838, 287183, 361756, 361748,
			287168, 361745, 361737, 287153, 361734, 361726, 287138, 361723, 361715, 287102,
			361666, 361658, 291029, 361655, 361647, 291006, 361639, 361631, 290958, 361614,
			361605, 290941, 361599, 367611, 290924, 367562, 367553);
		this.NoteLabels = BuildLabels(2,
			278002, 367484);
		this.TotalLabels = BuildLabels(4,
			367471, 367469, 367466, 278211, 367461, 367458, 367436, 367346, 367329, 367326);
		// All three sizes are read from the same constant key, so they start equal until a caller
		// changes one.
		this.TitleSize = ConstantProvider.GetInt(15);
		this.FontSize = ConstantProvider.GetInt(15);
		this.BodySize = ConstantProvider.GetInt(15);
		this.Copies = ConstantProvider.GetInt(2);
		this.HighlightColor = SelfInstanceHolder471.GetColor();
		this.Bookmarks = HashtableFactory.Create();
		this.Tags = HashtableFactory.Create();
		this.Aliases = HashtableFactory.Create();
		this.ReportName = StringTable.GetString(370866);
		this.DetailRecords = ListFactory2.Create();
		this.Sorts = ListFactory2.Create();
	}

	/// <summary>
	/// Builds a sparse lookup array rather than a packed list. For example, textKeys[0] goes to
	/// index GetInt(1), textKeys[1] to GetInt(3) and textKeys[2] to GetInt(2), following SlotKeys.
	/// </summary>
	private static string[] BuildLabels(int lengthKey, params int[] textKeys)
	{
		// Every mapped slot must be below this length, or the store in the loop throws
		// IndexOutOfRangeException.
		string[] labels = new string[ConstantProvider.GetInt(lengthKey)];
		for (int i = 0; i < textKeys.Length; i++)
		{
			// If two SlotKeys entries resolve to the same index, the later text overwrites the
			// earlier one.
			labels[ConstantProvider.GetInt(SlotKeys[i])] = StringTable.GetString(textKeys[i]);
		}
		return labels;
	}

	/// <summary>
	/// Rebuilds fonts, pens and column aliases at the start of every print run, so state left over
	/// from an earlier run is replaced.
	/// </summary>
	protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs b)
	{
		System.Drawing.Pen pen;
		System.Drawing.Pen pen2;
		// The external handler runs before any font or pen is created, so it sees the fonts and
		// pens left over from any earlier run, or nulls on the first run.
		PrintBeginHandler.Handle(this, b);
		// This must come before the next two lines, because both read this font's size. All three
		// fonts share one family name.
		this.bodyFont = FontFactory.Create(StringTable.GetString(370785), this.TitleSize);
		// This header font is smaller than bodyFont by a constant offset, and HeaderFont below
		// keeps the full size but applies a style.
		this.HeaderFont2 = FontFactory.Create(StringTable.GetString(370785), FontMetrics.GetSize(this.bodyFont) - ConstantProvider.GetFloat(15));
		this.HeaderFont = FontStyleFactory.Create(StringTable.GetString(370785), FontMetrics.GetSize(this.bodyFont), (System.Drawing.FontStyle)ConstantProvider.GetInt(3));
		pen = PenFactory.Create(SelfInstanceHolder471.GetColor(), ConstantProvider.GetFloat(15));
		pen2 = PenFactory.Create(SelfInstanceHolder471.GetColor(), ConstantProvider.GetFloat(3));
		// The stored pens come from PenCaster.Clone instead of the pens built just above, and
		// later changes go to the stored ones.
		this.gridPen = (System.Drawing.Pen)PenCaster.Clone(pen);
		this.GridPen = (System.Drawing.Pen)PenCaster.Clone(pen2);
		// Only gridPen takes HighlightColor; GridPen keeps its original colour.
		PenColorSetter.SetColor(this.gridPen, this.HighlightColor);
		// Clearing first means aliases from an earlier print run do not mix with those that
		// LoadColumnAliases adds now.
		HashtableClearer.Clear(this.ColumnAliases);
		this.LoadColumnAliases();
	}
}
