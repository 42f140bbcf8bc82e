/*
 * Builds and prints a paginated totals report. For each entry key it loads items, their history
 * records and per-point measurements, sums shares, amounts and sizes into numbered bucket rows,
 * and draws a header block and a table per page. PrintPage drives the work through shared fields:
 * it collects rowKeys once, calls CalculateTotals to fill pageValues, then calls DrawHeader and
 * DrawTable to render them, and caches a copy of pageValues for each page number. A second pass
 * with model.UseStoredPages on redraws pages from that cache without loading anything. Entries
 * with group presets span several pages, tracked by splitIndex, splitValues and splitKeys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class TotalsCalculator
{
	/// <summary>
	/// The three fonts are never assigned in this class. bodyFont must be set before PrintPage
	/// runs, because the first thing PrintPage does is measure column widths with it.
	/// </summary>
	internal System.Drawing.Font bodyFont;
	internal System.Drawing.Font headerFont;
	internal System.Drawing.Font captionFont;
	/// <summary>
	/// Entry keys, each joined from two record fields with a separator. They are collected only
	/// while the list is empty, so later print runs reuse them. DrawHeader and CalculateTotals
	/// split each key on a single character and give up when fewer than two parts come back.
	/// </summary>
	private List<string> rowKeys;
	/// <summary>
	/// Per-page values. CalculateTotals clears and refills this table, and DrawHeader adds the
	/// header texts. PrintPage then stores a copy in pageCache. In the stored-page pass the field
	/// is replaced by the cached table for the page being drawn.
	/// </summary>
	private Hashtable pageValues;
	/// <summary>
	/// Scratch row reused by several loops. It holds the current record in PrintPage and the
	/// current item in CalculateTotals, so it carries no meaning between calls.
	/// </summary>
	private Hashtable recordRow;
	/// <summary>
	/// Scratch row for the current detail or history record. It is overwritten inside loops and
	/// never read across pages.
	/// </summary>
	private Hashtable detailRow;
	private Hashtable spareRow;
	/// <summary>
	/// Labels for the lower table section, looked up by the string form of a bucket key. DrawTable
	/// reads them only for keys at or above its split threshold.
	/// </summary>
	private Hashtable rowLabels;
	/// <summary>
	/// Holds loaded order rows while PrintPage collects keys. It is then cleared and refilled with
	/// the ordered column keys that DrawTable uses by position, so its order must match the headers
	/// array there.
	/// </summary>
	private ArrayList columns;
	/// <summary>
	/// Parallel to splitKeys: element i holds the share text for key i of the current entry's
	/// preset. Both lists are filled together and cleared together when PrintPage moves to the next
	/// key.
	/// </summary>
	private ArrayList splitValues;
	private ArrayList splitKeys;
	private SortedDictionary<string, string> sortedLabels;
	private SortedDictionary<string, SortedDictionary<string, Hashtable>> groupedRows;
	/// <summary>
	/// Copies of pageValues keyed by page number, starting at 1. The second pass walks these
	/// entries in page order.
	/// </summary>
	internal Dictionary<int, Hashtable> pageCache;
	/// <summary>
	/// Total number of items loaded for the last entry: those in the pass state plus all others.
	/// </summary>
	private int itemCount;
	/// <summary>
	/// Split-page cursor for the current entry. CalculateTotals advances it after reading a split
	/// key, so between calls it sits one past the page just built. PrintPage resets it to 1 when
	/// the key changes.
	/// </summary>
	private int splitIndex;
	/// <summary>
	/// Counters shown in the header. CalculateTotals resets them to zero and DrawHeader formats
	/// them. Primary and secondary counts are items; accepted and rejected counts are measurement
	/// points or order rows.
	/// </summary>
	private int primaryCount;
	private int secondaryCount;
	private int rejectedCount;
	private int acceptedCount;
	private string filterText;
	private string statusText;
	/// <summary>
	/// Set when a pass reaches its last page and cleared on page 1 of the stored pass. IsComplete
	/// exposes it so the caller can tell a pass has ended.
	/// </summary>
	internal bool finished;
	private string text;
	private string currentKey;
	private float leftMargin;
	/// <summary>
	/// Vertical drawing position on the current page. PrintPage starts it from the page bounds, the
	/// draw methods move it down, and Position exposes it.
	/// </summary>
	internal float currentY;
	private float rowHeight;
	private float firstColumnWidth;
	private float secondColumnWidth;
	private float thirdColumnWidth;
	private float fourthColumnWidth;
	private float titleHeight;
	private float sectionTop;
	private float previousY;
	/// <summary>
	/// Index into rowKeys of the entry being printed. It stays put while an entry still has split
	/// pages left.
	/// </summary>
	internal int keyIndex;
	internal int rowsPerPage;
	/// <summary>
	/// Page counter within one pass. It is incremented at the start of every PrintPage call and
	/// reset to 0 when the pass ends.
	/// </summary>
	internal int pageNumber;
	private bool drawn;
	internal Pen gridPen;
	internal Pen highlightPen;
	internal Pen borderPen;
	internal Color backgroundColor;
	/// <summary>
	/// Report settings and lookup tables: presets, item lines, thresholds, key lists, layout and
	/// mode switches. Many branches in this class read it.
	/// </summary>
	internal ReportModel model;
	/// <summary>
	/// Data access used for records, orders, items and history. Each Load or Fill call returns
	/// false on failure, and callers skip or stop on that.
	/// </summary>
	internal RecordLoader loader;
	private SolidBrush headerBrush;
	private SolidBrush shadeBrush;

	/// <summary>
	/// Creates every collection up front, so no method needs null checks on these fields.
	/// splitIndex starts at 1, the same value PrintPage restores when it moves to a new key.
	/// </summary>
	internal TotalsCalculator()
	{
		this.rowKeys = ListFactory3.qdf();
		this.pageValues = HashtableFactory.qer();
		this.recordRow = HashtableFactory.qer();
		this.detailRow = HashtableFactory.qer();
		this.spareRow = HashtableFactory.qer();
		this.rowLabels = HashtableFactory.qer();
		this.columns = ListFactory2.qcv();
		this.splitValues = ListFactory2.qcv();
		this.splitKeys = ListFactory2.qcv();
		this.sortedLabels = SortedDictionaryFactory2.svv();
		this.groupedRows = NestedDictionaryFactory.qfz();
		this.pageCache = SelfInstanceHolder540.scj();
		this.splitIndex = 1;
		this.filterText = "";
		this.statusText = "";
		this.rowsPerPage = 8;
		this.drawn = true;
		this.backgroundColor = SelfInstanceHolder471.rxb();
		this.headerBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder486.ryf());
		// The shading brush uses a colour built from three equal components, so any change should
		// update all three together.
		this.shadeBrush = SelfInstanceHolder485.ryd(SelfInstanceHolder458.rwb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
	}

	/// <summary>
	/// Prints one page per call and sets e.HasMorePages. In the first pass (model.UseStoredPages off) it walks
	/// rowKeys, builds each entry and caches a copy of its page values by page number; in the
	/// second pass (UseStoredPages on) it redraws pages from pageCache without reloading.
	/// </summary>
	internal void PrintPage(ref PrintPageEventArgs e)
	{
		// Reused first for the entry records and then passed nowhere else. It only matters while
		// rowKeys is being filled.
		ArrayList records = ListFactory2.qcv();
		// Four sample strings are measured with bodyFont, and their widths are kept as the first
		// to fourth column widths.
		SizeF size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(164632), this.bodyFont);
		this.firstColumnWidth = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(94615), this.bodyFont);
		this.secondColumnWidth = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(164641), this.bodyFont);
		this.thirdColumnWidth = SizeReader.sje(ref size);
		size = TextMeasurer.qmf(SelfInstanceHolder507.rzv(e), StringTable.GetString(164673), this.bodyFont);
		this.fourthColumnWidth = SizeReader.sje(ref size);
		// The starting Y position is derived from the page's margin bounds.
		Rectangle bounds = MarginCalculator.sub(e);
		this.currentY = HeightCalculator.sni(ref bounds);

		// Keys are collected only on the first call, when rowKeys is empty. Later calls and the
		// stored pass reuse the same list.
		if (ListCounter2.qel(this.rowKeys) == 0)
		{
			// If the records cannot be loaded, a message box is shown and the print ends at once
			// through PageEndMarker.
			if (!this.loader.FillRecordMaps(ref records, StringTable.GetString(164629), StringTable.GetString(164621), "", false))
			{
				MessageDisplay.qef(StringTable.GetString(164571), StringTable.GetString(164551), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
				PageEndMarker.sud(e, true);
				return;
			}
			for (int index = 0; index < ListCounter.qdr(records); index++)
			{
				this.recordRow = (Hashtable)ListAccess.qdb(records, index);
				// Records lacking the first key field are skipped, since they could not form a
				// key.
				if (!KeyChecker.ppa(this.recordRow, StringTable.GetString(164610)))
				{
					continue;
				}
				// The order query is built from the text of a second field of the same record.
				string query = StringAppender.ovq(StringTable.GetString(164605), ObjectToString.ovo(HashtableReader.ppc(this.recordRow, StringTable.GetString(164590))));
				// When the orders for a record fail to load, only that record is skipped.
				if (!this.loader.LoadOrders(ref this.columns, query, StringTable.GetString(164578), false))
				{
					continue;
				}
				for (int order = 0; order < ListCounter.qdr(this.columns); order++)
				{
					this.detailRow = (Hashtable)ListAccess.qdb(this.columns, order);
					if (KeyChecker.ppa(this.detailRow, StringTable.GetString(164578)))
					{
						// The key is the record field, a separator and the order field, for
						// example "A" + separator + "x". Only orders with that field contribute,
						// and duplicate keys are added once.
						string rowKey = StringJoiner.ConcatThree(ObjectToString.ovo(HashtableReader.ppc(this.recordRow, StringTable.GetString(164610))), StringTable.GetString(164573), ObjectToString.ovo(HashtableReader.ppc(this.detailRow, StringTable.GetString(164578))));
						if (!ListContains.qdl(this.rowKeys, rowKey))
						{
							ListAdder.qdh(this.rowKeys, rowKey);
						}
					}
				}
			}
		}

		// Cleared and refilled so the column list holds the fixed eleven column keys in drawing
		// order; the order rows held here before are no longer needed.
		ListClearer.qet(this.columns);
		if (ListCounter.qdr(this.columns) == 0)
		{
			ListAppender.qex(this.columns, StringTable.GetString(164545));
			ListAppender.qex(this.columns, StringTable.GetString(164538));
			ListAppender.qex(this.columns, StringTable.GetString(164520));
			ListAppender.qex(this.columns, StringTable.GetString(164507));
			ListAppender.qex(this.columns, StringTable.GetString(164513));
			ListAppender.qex(this.columns, StringTable.GetString(164532));
			ListAppender.qex(this.columns, StringTable.GetString(164498));
			ListAppender.qex(this.columns, StringTable.GetString(164526));
			ListAppender.qex(this.columns, StringTable.GetString(164516));
			ListAppender.qex(this.columns, StringTable.GetString(164501));
			ListAppender.qex(this.columns, StringTable.GetString(164495));
		}

		// pageNumber is bumped before any drawing, so the first page of each pass is 1, matching
		// the pageCache keys.
		this.pageNumber += 1;
		// model.PageCounter counts pages across every print run, unlike pageNumber, which resets at the
		// end of each pass.
		this.model.PageCounter += 1;

		if (!this.model.UseStoredPages)
		{
			// Builds one page for the current key. Once keyIndex reaches rowKeys.Count this block
			// is skipped and only the end-of-pass check below runs.
			if (this.keyIndex < ListCounter2.qel(this.rowKeys))
			{
				this.currentKey = ObjectToString.ovo(ListIndexer.qep(this.rowKeys, this.keyIndex));
				this.itemCount = 0;
				// CalculateTotals must run before DrawHeader. It fills pageValues and the
				// counters, and it advances splitIndex, which DrawHeader then reads with an
				// offset.
				this.CalculateTotals(this.currentKey);
				this.DrawHeader(e);
				this.drawn = true;
				// The table is drawn only if e does not already report more pages after the header
				// has been drawn.
				if (!PageHasMore.suh(e))
				{
					this.DrawTable(e);
				}
				// A copy is stored because CalculateTotals clears pageValues on the next page.
				// Storing the live table would leave every cache entry sharing the same data.
				DictionaryPut.suj(this.pageCache, this.pageNumber, HashtableCopier.qhj(this.pageValues));
				// Decides whether the current key is done. With no preset, both lists are empty
				// and splitIndex stays 1, so 0 == 1 - 1 and the key advances. With three split
				// values the checks give 2-1, 3-1 and then 4-1 == 3, so the key yields three pages
				// before the lists are cleared.
				if (ListCounter.qdr(this.splitValues) == 1 || ListCounter.qdr(this.splitValues) == this.splitIndex - 1)
				{
					this.keyIndex += 1;
					this.splitIndex = 1;
					ListClearer.qet(this.splitValues);
					ListClearer.qet(this.splitKeys);
				}
				// More pages are always requested after a page is built. The pass ends through
				// finished rather than through HasMorePages.
				PageAdvancer.sul(e, true);
			}
			// The pass ends only when every key has been consumed. Resetting keyIndex and
			// pageNumber lets the next run start again from the first key.
			if (this.keyIndex != ListCounter2.qel(this.rowKeys))
			{
				return;
			}
			this.keyIndex = 0;
			this.pageNumber = 0;
			this.finished = true;
			return;
		}

		// In the stored pass, page 1 clears finished, so a stale true from the first pass is not
		// seen while redrawing.
		if (this.pageNumber == 1)
		{
			this.finished = false;
		}
		// Pages are redrawn from the cache while pageNumber - 1 is below the value qvd gives for
		// pageCache. HasMorePages is requested unless pageNumber equals that value, and that same
		// equality ends the pass.
		if (this.pageNumber - 1 < SelfInstanceHolder110.qvd(this.pageCache))
		{
			// The cached table replaces pageValues directly. DrawHeader and DrawTable then read
			// every value from it instead of recomputing.
			this.pageValues = SelfInstanceHolder111.qvf(this.pageCache, this.pageNumber);
			this.DrawHeader(e);
			this.drawn = true;
			if (!PageHasMore.suh(e))
			{
				this.DrawTable(e);
			}
			if (this.pageNumber != SelfInstanceHolder110.qvd(this.pageCache))
			{
				PageAdvancer.sul(e, true);
			}
		}
		if (this.pageNumber != SelfInstanceHolder110.qvd(this.pageCache))
		{
			return;
		}
		this.keyIndex = 0;
		this.pageNumber = 0;
		this.finished = true;
	}

	/// <summary>
	/// Draws the title and one line of label and value cells: item name, description, type, split
	/// text and the two count pairs. In the first pass it computes these texts and writes them into
	/// pageValues; in the stored pass it reads them back. It ends by setting sectionTop two text
	/// lines below the cells.
	/// </summary>
	private void DrawHeader(PrintPageEventArgs e)
	{
		// The shared GraphicsWriter is pointed at this page's Graphics before any measuring or
		// drawing. Otherwise it would draw onto the previous page's surface.
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
		GraphicsWriter writer = PrintContext.muj;
		System.Drawing.Printing.Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
		float x = MarginMath.sur(margins);
		StringFormat format = StringFormatFactory.suz();
		AlignmentSetter.svb(format, StringAlignment.Center);
		this.leftMargin = MarginMath.sur(margins);
		this.previousY = this.currentY;
		this.text = StringTable.GetString(164222);
		// One sample string sets both titleHeight and the line height used for the gap after the
		// cells.
		SizeF size = writer.ebf(this.text, this.bodyFont);
		this.titleHeight = SizeHelper.qmh(ref size);
		float lineHeight = SizeHelper.qmh(ref size);
		// TitlePrinter draws the title block and returns the new Y position, which the cell row
		// then uses.
		this.currentY = this.model.TitlePrinter.gqc(StringTable.GetString(164365), e, this.bodyFont, this.headerFont, this.headerBrush, this.shadeBrush, this.gridPen, this.currentY, this.pageNumber, false);
		AlignmentSetter.svb(format, StringAlignment.Near);

		// The entry key goes through pageValues, so the stored pass can rebuild the same header
		// without rowKeys.
		if (!this.model.UseStoredPages)
		{
			HashtableWriter.qbp(this.pageValues, StringTable.GetString(164124), this.currentKey);
		}
		else
		{
			this.currentKey = ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(164124)));
		}
		// Splitting the key gives the item name and the extension. With fewer than two parts the
		// method returns after the title, leaving currentY and sectionTop unchanged from the title
		// step.
		string[] parts = StringSplitter.qgj(this.currentKey, new char[] { (char)ConstantProvider.ohc(109) });
		if (parts.Length < 2)
		{
			return;
		}
		string itemName = parts[0];
		string extension = parts[1];
		ArrayList records = ListFactory2.qcv();
		string description = "";
		// Looks up a description for the item. It stays empty if the lookup fails or returns no
		// rows, and only the first row is used.
		string filter = StringJoiner.ConcatThree(StringTable.GetString(164115), itemName, StringTable.GetString(164103));
		if (this.loader.FillRecordMaps(ref records, StringTable.GetString(164101), StringTable.GetString(164090), filter, false) && ListCounter.qdr(records) > 0)
		{
			Hashtable record = (Hashtable)ListAccess.qdb(records, 0);
			description = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(164080)));
		}

		this.text = StringTable.GetString(164065);
		// Each label cell advances x by its text width. Value cells add an extra constant gap, so
		// the cells sit left to right in call order.
		this.DrawLabelCell(writer, this.headerBrush, ref x, format);
		this.text = StringTable.GetString(164055);
		this.DrawLabelCell(writer, this.shadeBrush, ref x, format);
		this.text = StringAppender.ovq(itemName, StringTable.GetString(165848));
		this.DrawValueCell(writer, ref x, format);
		this.text = StringTable.GetString(164048);
		this.DrawLabelCell(writer, this.shadeBrush, ref x, format);
		this.text = description;
		this.DrawValueCell(writer, ref x, format);
		this.text = StringTable.GetString(165814);
		this.DrawLabelCell(writer, this.shadeBrush, ref x, format);
		// The extension part of the key is shown as the value PathResolver maps it to.
		this.text = PathResolver.MapExtensionToMime(extension);
		this.DrawValueCell(writer, ref x, format);
		this.text = StringTable.GetString(164035);
		this.DrawLabelCell(writer, this.shadeBrush, ref x, format);

		if (!this.model.UseStoredPages)
		{
			// Sums the preset shares for the item, parsed as floats and rounded to one decimal.
			// The branch is used only while splitIndex is still 1.
			if (KeyChecker.ppa(this.model.GroupPresets, ObjectToString.ovo(itemName)) && this.splitIndex == 1)
			{
				float sum = 0f;
				Hashtable shares = (Hashtable)HashtableReader.ppc(this.model.GroupPresets, ObjectToString.ovo(itemName));
				IEnumerator enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(shares));
				try
				{
					while (EnumeratorMover.opj(enumerator))
					{
						string shareKey = (string)EnumeratorCurrent2.pei(enumerator);
						sum += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(shares, shareKey)));
					}
				}
				finally
				{
					IDisposable disposable = (object)enumerator as IDisposable;
					if (disposable != null)
					{
						DisposeHelper.ont(disposable);
					}
				}
				sum = (float)Rounder.qih(sum, 1);
				this.text = StringAppender.ovq(StringTable.GetString(165745), SelfInstanceHolder082.qsz(ref sum));
			}
			else if (this.splitIndex > 1 && ListCounter.qdr(this.splitKeys) > this.splitIndex - 2)
			{
				string[] pieces = new string[5];
				pieces[0] = ObjectToString.ovo(ListAccess.qdb(this.splitKeys, this.splitIndex - 2));
				pieces[1] = StringTable.GetString(165667);
				pieces[2] = CultureTags.GetGroupLabel(this.model, ObjectToString.ovo(ListAccess.qdb(this.splitKeys, this.splitIndex - 2)));
				pieces[3] = StringTable.GetString(165660);
				pieces[4] = ObjectToString.ovo(ListAccess.qdb(this.splitValues, this.splitIndex - 2));
				this.text = StringJoiner2.pke(pieces);
			}
			HashtableWriter.qbp(this.pageValues, StringTable.GetString(165654), this.text);
		}
		else
		{
			this.text = ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(165654)));
		}
		this.DrawValueCell(writer, ref x, format);

		this.text = StringTable.GetString(165641);
		this.DrawLabelCell(writer, this.shadeBrush, ref x, format);
		if (!this.model.UseStoredPages)
		{
			// Shows the primary and secondary item counts from CalculateTotals, joined with fixed
			// separator texts.
			this.text = FormatJoiner.phc(IntToString.pvz(ref this.primaryCount), StringTable.GetString(165579), IntToString.pvz(ref this.secondaryCount), StringTable.GetString(165571));
			HashtableWriter.qbp(this.pageValues, StringTable.GetString(165566), this.text);
		}
		else
		{
			this.text = ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(165566)));
		}
		this.DrawValueCell(writer, ref x, format);

		this.text = StringTable.GetString(165554);
		this.DrawLabelCell(writer, this.shadeBrush, ref x, format);
		if (!this.model.UseStoredPages)
		{
			this.text = FormatJoiner.phc(IntToString.pvz(ref this.acceptedCount), StringTable.GetString(165539), IntToString.pvz(ref this.rejectedCount), StringTable.GetString(165531));
			HashtableWriter.qbp(this.pageValues, StringTable.GetString(165526), this.text);
		}
		else
		{
			this.text = ObjectToString.ovo(HashtableReader.ppc(this.pageValues, StringTable.GetString(165526)));
		}
		this.DrawValueCell(writer, ref x, format);

		// Two line heights of space are left below the cell row, and sectionTop records where the
		// table begins.
		this.currentY += lineHeight;
		this.currentY += lineHeight;
		this.sectionTop = this.currentY;
	}

	/// <summary>
	/// Draws a filled and outlined cell sized to this.text, so the caller must set text first. It
	/// then moves x to the cell's right edge.
	/// </summary>
	private void DrawLabelCell(GraphicsWriter writer, SolidBrush brush, ref float x, StringFormat format)
	{
		SizeF size = writer.ebf(this.text, this.bodyFont);
		writer.ebc(brush, x, this.currentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebd(this.gridPen, x, this.currentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(this.text, this.bodyFont, BrushProvider.qmb(), x, this.currentY, format);
		x += SizeReader.sje(ref size);
	}

	/// <summary>
	/// Like DrawLabelCell but without the fill. It adds a constant gap after the cell so the next
	/// label does not touch it.
	/// </summary>
	private void DrawValueCell(GraphicsWriter writer, ref float x, StringFormat format)
	{
		SizeF size = writer.ebf(this.text, this.bodyFont);
		writer.ebd(this.gridPen, x, this.currentY, SizeReader.sje(ref size), SizeHelper.qmh(ref size));
		writer.ebe(this.text, this.bodyFont, BrushProvider.qmb(), x, this.currentY, format);
		x = x + SizeReader.sje(ref size) + ConstantProvider.ohe(11);
	}

	/// <summary>
	/// Draws the bucket table from pageValues. It draws a header band, a column header row, one row
	/// per bucket key up to a threshold, a totals row and a row of totals relative to one column,
	/// then a section band and the rows for keys at or above the threshold.
	/// </summary>
	private void DrawTable(PrintPageEventArgs e)
	{
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
		GraphicsWriter writer = PrintContext.muj;
		System.Drawing.Printing.Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
		float x = MarginMath.sur(margins);
		float keyWidth = 0f;
		float columnWidth = 0f;
		float total = 0f;
		StringFormat centerFormat = StringFormatFactory.suz();
		StringFormat farFormat = StringFormatFactory.suz();
		StringFormat nearFormat = StringFormatFactory.suz();
		AlignmentSetter.svb(centerFormat, StringAlignment.Center);
		AlignmentSetter.svb(farFormat, StringAlignment.Far);
		AlignmentSetter.svb(nearFormat, StringAlignment.Near);
		Hashtable row = null;
		Hashtable totals = HashtableFactory.qer();
		// Header texts are indexed by column position. The column loop depends on the column list
		// holding no more than these eleven entries.
		string[] headers = new string[11];
		headers[0] = StringTable.GetString(180862);
		headers[1] = StringTable.GetString(180846);
		headers[2] = StringTable.GetString(180244);
		headers[3] = StringTable.GetString(182246);
		headers[4] = StringTable.GetString(182211);
		headers[5] = StringTable.GetString(182192);
		headers[6] = StringTable.GetString(182178);
		headers[7] = StringTable.GetString(187448);
		headers[8] = StringTable.GetString(184608);
		headers[9] = StringTable.GetString(184579);
		headers[10] = StringTable.GetString(188914);

		this.text = StringTable.GetString(180879);
		SizeF size = writer.ebf(this.text, this.bodyFont);
		// All columns share one width: a measured sample width times a constant. rowHeight comes
		// from the same measurement.
		keyWidth = SizeReader.sje(ref size) * ConstantProvider.ohe(157);
		this.rowHeight = SizeHelper.qmh(ref size);
		columnWidth = keyWidth;
		x += keyWidth;

		// The header band has three spans of constant multiples of the column width, each outlined
		// and titled. x moves across by the same multiples.
		writer.ebc(this.headerBrush, x, this.currentY, columnWidth * ConstantProvider.ohe(11), this.rowHeight);
		writer.ebd(this.gridPen, x, this.currentY, columnWidth * ConstantProvider.ohe(11), this.rowHeight);
		writer.ebe(StringTable.GetString(164891), this.headerFont, BrushProvider.qmb(), x + columnWidth * ConstantProvider.ohe(11) / ConstantProvider.ohe(3), this.currentY, centerFormat);
		x += keyWidth * ConstantProvider.ohe(11);
		writer.ebc(this.headerBrush, x, this.currentY, columnWidth * ConstantProvider.ohe(11), this.rowHeight);
		writer.ebd(this.gridPen, x, this.currentY, columnWidth * ConstantProvider.ohe(11), this.rowHeight);
		writer.ebe(StringTable.GetString(169359), this.headerFont, BrushProvider.qmb(), x + columnWidth * ConstantProvider.ohe(11) / ConstantProvider.ohe(3), this.currentY, centerFormat);
		x += columnWidth * ConstantProvider.ohe(11);
		writer.ebc(this.headerBrush, x, this.currentY, columnWidth * ConstantProvider.ohe(1), this.rowHeight);
		writer.ebd(this.gridPen, x, this.currentY, columnWidth * ConstantProvider.ohe(1), this.rowHeight);
		writer.ebe("", this.headerFont, BrushProvider.qmb(), x + columnWidth * ConstantProvider.ohe(1) / ConstantProvider.ohe(3), this.currentY, centerFormat);
		this.currentY += this.rowHeight;

		x = MarginMath.sur(margins);
		// The column header row is a constant number of rowHeights tall. Each of its cells is
		// filled, outlined and centred.
		writer.ebc(this.shadeBrush, x, this.currentY, columnWidth, this.rowHeight * ConstantProvider.ohe(20));
		writer.ebd(this.gridPen, x, this.currentY, columnWidth, this.rowHeight * ConstantProvider.ohe(20));
		writer.ebe(StringTable.GetString(164934), this.headerFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(3), this.currentY, centerFormat);
		x += keyWidth;
		for (int column = 0; column < ListCounter.qdr(this.columns); column++)
		{
			writer.ebc(this.shadeBrush, x, this.currentY, columnWidth, this.rowHeight * ConstantProvider.ohe(20));
			writer.ebd(this.gridPen, x, this.currentY, columnWidth, this.rowHeight * ConstantProvider.ohe(20));
			writer.ebe(ObjectToString.ovo(headers[column]), this.headerFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(3), this.currentY, centerFormat);
			x += columnWidth;
		}
		this.currentY += this.rowHeight * ConstantProvider.ohe(20);

		// Bucket rows are read as a SortedDictionary, so keys come out in ascending order. This is
		// what lets the first loop stop at the first key above the threshold.
		SortedDictionary<int, Hashtable> rows = (SortedDictionary<int, Hashtable>)HashtableReader.ppc(this.pageValues, StringTable.GetString(188904));
		SortedDictionary<int, Hashtable>.KeyCollection.Enumerator keys = SortedEnumeratorFactory.svh(KeyCollectionFactory.svf(rows));
		try
		{
			while (EnumeratorMoveNextRef.svl(ref keys))
			{
				int rowKey = EnumeratorCurrentRef.svj(ref keys);
				// The break relies on ascending keys: once one key passes the threshold, every
				// later key does too.
				if (rowKey > ConstantProvider.ohc(331))
				{
					break;
				}
				x = MarginMath.sur(margins);
				this.text = IntToString.pvz(ref rowKey);
				writer.ebd(this.gridPen, x, this.currentY, keyWidth, this.rowHeight);
				writer.ebe(this.text, this.bodyFont, BrushProvider.qmb(), x, this.currentY, nearFormat);
				x += keyWidth;
				row = SelfInstanceHolder113.qvj(rows, rowKey);
				for (int column = 0; column < ListCounter.qdr(this.columns); column++)
				{
					this.text = "";
					string columnKey = ObjectToString.ovo(ListAccess.qdb(this.columns, column));
					if (KeyChecker.ppa(row, columnKey))
					{
						this.text = ObjectToString.ovo(HashtableReader.ppc(row, columnKey));
						// Column totals accumulate the raw parsed value before it is formatted for
						// display.
						this.AddValue(ref totals, columnKey, NumberParser2.ParseDouble(this.text));
						// Two column keys use one number format, a third uses another, and all the
						// rest use a default format. Values that parse back to zero are shown as
						// blank.
						if (StringEquality.pmg(columnKey, StringTable.GetString(188656)) || StringEquality.pmg(columnKey, StringTable.GetString(188650)))
						{
							this.text = NumberParser2.FormatFloat(NumberParser2.ParseFloat(this.text), StringTable.GetString(195668));
						}
						else if (StringEquality.pmg(columnKey, StringTable.GetString(132040)))
						{
							this.text = NumberParser2.FormatFloat(NumberParser2.ParseFloat(this.text), StringTable.GetString(138950));
						}
						else
						{
							this.text = NumberParser2.FormatFloat(NumberParser2.ParseFloat(this.text), StringTable.GetString(138936));
						}
						if (NumberParser2.ParseFloat(this.text) == 0f)
						{
							this.text = "";
						}
					}
					// Columns after the first three are shaded. The text is far-aligned at the
					// right edge of the cell.
					if (column > 2)
					{
						writer.ebc(this.shadeBrush, x, this.currentY, columnWidth, this.rowHeight);
					}
					writer.ebd(this.gridPen, x, this.currentY, columnWidth, this.rowHeight);
					writer.ebe(this.text, this.bodyFont, BrushProvider.qmb(), x + columnWidth, this.currentY, farFormat);
					x += columnWidth;
				}
				this.currentY += this.rowHeight;
			}
		}
		finally
		{
			keys.Dispose();
		}

		// Totals row: a wide label cell, then totals for columns 3 and up only. The first three
		// columns have no total cell.
		x = MarginMath.sur(margins);
		writer.ebd(this.gridPen, x, this.currentY, columnWidth * ConstantProvider.ohe(20), this.rowHeight);
		writer.ebe(StringTable.GetString(138933), this.bodyFont, BrushProvider.qmb(), x + columnWidth * ConstantProvider.ohe(20), this.currentY, farFormat);
		x = MarginMath.sur(margins) + columnWidth * ConstantProvider.ohe(20);
		for (int column = 3; column < ListCounter.qdr(this.columns); column++)
		{
			this.text = "";
			string columnKey = ObjectToString.ovo(ListAccess.qdb(this.columns, column));
			if (KeyChecker.ppa(totals, columnKey))
			{
				this.text = NumberParser2.FormatFloat(NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(totals, columnKey))), StringTable.GetString(138936));
				// The total of one specific column is captured here to serve as the divisor for
				// the next row.
				if (StringEquality.pmg(columnKey, StringTable.GetString(165026)))
				{
					total = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(totals, columnKey)));
				}
			}
			if (column > 2)
			{
				writer.ebc(this.shadeBrush, x, this.currentY, columnWidth, this.rowHeight);
			}
			writer.ebd(this.gridPen, x, this.currentY, columnWidth, this.rowHeight);
			writer.ebe(this.text, this.bodyFont, BrushProvider.qmb(), x + columnWidth, this.currentY, farFormat);
			x += columnWidth;
		}
		this.currentY += this.rowHeight;

		x = MarginMath.sur(margins);
		writer.ebd(this.gridPen, x, this.currentY, columnWidth * ConstantProvider.ohe(20), this.rowHeight);
		writer.ebe(StringTable.GetString(138900), this.bodyFont, BrushProvider.qmb(), x + columnWidth * ConstantProvider.ohe(20), this.currentY, farFormat);
		x = MarginMath.sur(margins) + columnWidth * ConstantProvider.ohe(20);
		for (int column = 3; column < ListCounter.qdr(this.columns); column++)
		{
			this.text = "";
			string columnKey = ObjectToString.ovo(ListAccess.qdb(this.columns, column));
			if (KeyChecker.ppa(totals, columnKey))
			{
				// Each column total is divided by that captured total and scaled by a constant.
				// For example, a column total of 20 against a captured total of 80 gives 0.25
				// times the constant.
				this.text = NumberParser2.FormatFloat(NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(totals, columnKey))) / total * ConstantProvider.ohe(34), StringTable.GetString(138936));
			}
			if (column > 2)
			{
				writer.ebc(this.shadeBrush, x, this.currentY, columnWidth, this.rowHeight);
			}
			writer.ebd(this.gridPen, x, this.currentY, columnWidth, this.rowHeight);
			writer.ebe(this.text, this.bodyFont, BrushProvider.qmb(), x + columnWidth, this.currentY, farFormat);
			x += columnWidth;
		}
		this.currentY += this.rowHeight;

		x = MarginMath.sur(margins);
		// The section band spans a constant multiple of the column width and starts the lower part
		// of the table.
		writer.ebc(this.headerBrush, x, this.currentY, columnWidth * ConstantProvider.ohe(28), this.rowHeight);
		writer.ebd(this.gridPen, x, this.currentY, columnWidth * ConstantProvider.ohe(28), this.rowHeight);
		writer.ebe(StringTable.GetString(138818), this.headerFont, BrushProvider.qmb(), x + columnWidth * ConstantProvider.ohe(28) / ConstantProvider.ohe(3), this.currentY, centerFormat);
		this.currentY += this.rowHeight;

		keys = SortedEnumeratorFactory.svh(KeyCollectionFactory.svf(rows));
		try
		{
			while (EnumeratorMoveNextRef.svl(ref keys))
			{
				int rowKey = EnumeratorCurrentRef.svj(ref keys);
				// Keys below the threshold are skipped here. A key exactly equal to the threshold
				// passes both loops' filters, so it appears in both sections.
				if (rowKey < ConstantProvider.ohc(331))
				{
					continue;
				}
				x = MarginMath.sur(margins);
				// The lower rows are labelled from rowLabels rather than by their bucket number.
				// They show columns 3 and up with no shading and no zero blanking.
				this.text = ObjectToString.ovo(HashtableReader.ppc(this.rowLabels, IntToString.pvz(ref rowKey)));
				writer.ebd(this.gridPen, x, this.currentY, columnWidth * ConstantProvider.ohe(20), this.rowHeight);
				writer.ebe(this.text, this.bodyFont, BrushProvider.qmb(), x + columnWidth * ConstantProvider.ohe(20), this.currentY, farFormat);
				x += columnWidth * ConstantProvider.ohe(20);
				row = SelfInstanceHolder113.qvj(rows, rowKey);
				for (int column = 3; column < ListCounter.qdr(this.columns); column++)
				{
					this.text = "";
					string columnKey = ObjectToString.ovo(ListAccess.qdb(this.columns, column));
					if (KeyChecker.ppa(row, columnKey))
					{
						this.text = ObjectToString.ovo(HashtableReader.ppc(row, columnKey));
						this.text = NumberParser2.FormatFloat(NumberParser2.ParseFloat(this.text), StringTable.GetString(138936));
					}
					writer.ebd(this.gridPen, x, this.currentY, columnWidth, this.rowHeight);
					writer.ebe(this.text, this.bodyFont, BrushProvider.qmb(), x + columnWidth, this.currentY, farFormat);
					x += columnWidth;
				}
				this.currentY += this.rowHeight;
			}
		}
		finally
		{
			keys.Dispose();
		}
	}

	/// <summary>
	/// Computes one page's bucket rows for an entry key. It loads the entry's items and, for items
	/// listed in model.ItemLines and in the pass state, walks their measurement points and adds
	/// values into count and size buckets. The buckets are then turned into per-bucket averages
	/// stored in pageValues. It also sets the header counters and advances the split state.
	/// </summary>
	private void CalculateTotals(string entry)
	{
		ArrayList items = ListFactory2.qcv();
		ArrayList records = ListFactory2.qcv();
		ArrayList measurement = null;
		Hashtable bucketCounts = HashtableFactory.qer();
		SortedDictionary<int, Hashtable> results = SortedDictionaryFactory.svd();
		string status = "";
		string historyState = "";
		string itemState = "";
		string itemCategory = "";
		string splitKey = "";
		int passCount = 0;
		int otherCount = 0;
		double baseSize = 0.0;
		float radius = 0f;
		StatusResolver statusResolver = new StatusResolver();
		CultureTags cultureTags = new CultureTags();
		cultureTags.Context = this.model;
		cultureTags.Helper = this.loader;
		// Two fresh bucket tables are built per call. The final loop reads sizeBuckets with each
		// key of countBuckets, so both must hold the same keys.
		SortedDictionary<int, Hashtable> countBuckets = this.gjh();
		SortedDictionary<int, Hashtable> sizeBuckets = this.gjh();
		// pageValues is cleared first. PrintPage has already cached a copy of the previous page,
		// so nothing is lost.
		HashtableClearer.qev(this.pageValues);

		string[] parts = StringSplitter.qgj(entry, new char[] { (char)ConstantProvider.ohc(109) });
		if (parts.Length < 2)
		{
			return;
		}
		entry = parts[0];
		// The code is normalised through NormalizeCulture unless KeepsCode reports it as one of
		// the flagged codes, which stay as given.
		string code = InputValidator.opf(parts[1]);
		if (!this.KeepsCode(code))
		{
			code = CultureTags.NormalizeCulture(code);
		}

		this.primaryCount = 0;
		this.secondaryCount = 0;
		this.acceptedCount = 0;
		this.rejectedCount = 0;
		// The split lists are filled from the entry's preset only while they are empty. The later
		// pages of the same entry reuse them until PrintPage clears them.
		if (ListCounter.qdr(this.splitValues) == 0 && KeyChecker.ppa(this.model.GroupPresets, entry))
		{
			Hashtable shares = (Hashtable)HashtableReader.ppc(this.model.GroupPresets, entry);
			IEnumerator enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(shares));
			try
			{
				while (EnumeratorMover.opj(enumerator))
				{
					string shareKey = (string)EnumeratorCurrent2.pei(enumerator);
					ListAppender.qex(this.splitValues, ObjectToString.ovo(HashtableReader.ppc(shares, shareKey)));
					ListAppender.qex(this.splitKeys, shareKey);
				}
			}
			finally
			{
				IDisposable disposable = (object)enumerator as IDisposable;
				if (disposable != null)
				{
					DisposeHelper.ont(disposable);
				}
			}
		}
		if (ListCounter.qdr(this.splitValues) > 1 && this.splitIndex == 0)
		{
			this.splitIndex += 1;
		}
		// splitKey is the split key for this page: with splitIndex 1 it reads element 0, with 2
		// element 1. Nothing is read when splitKeys is empty.
		if (this.splitIndex != 0 && ListCounter.qdr(this.splitKeys) > 0)
		{
			splitKey = ObjectToString.ovo(ListAccess.qdb(this.splitKeys, this.splitIndex - 1));
		}
		// Advanced after use when the entry has split keys, so after this call splitIndex is one
		// past the page just built; PrintPage and DrawHeader read it with that offset
		// (splitIndex - 1, splitIndex - 2).
		if (ListCounter.qdr(this.splitKeys) > 0)
		{
			this.splitIndex += 1;
		}

		// If the items fail to load, itemCount is left unchanged and an empty result set is stored
		// for the page.
		string query = StringJoiner.ConcatThree(StringTable.GetString(146577), entry, StringTable.GetString(146568));
		if (this.loader.LoadItems(ref items, query, ""))
		{
			for (int itemIndex = 0; itemIndex < ListCounter.qdr(items); itemIndex++)
			{
				this.recordRow = (Hashtable)ListAccess.qdb(items, itemIndex);
				string itemId = ObjectToString.ovo(HashtableReader.ppc(this.recordRow, StringTable.GetString(146566)));
				// itemState and itemCategory are not reset per item. An item lacking either field
				// keeps the previous item's value.
				if (KeyChecker.ppa(this.recordRow, StringTable.GetString(146554)))
				{
					itemState = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(this.recordRow, StringTable.GetString(146554))));
				}
				if (KeyChecker.ppa(this.recordRow, StringTable.GetString(149747)))
				{
					itemCategory = ObjectToString.ovo(HashtableReader.ppc(this.recordRow, StringTable.GetString(149747)));
				}
				// Items whose state equals the pass state are counted in passCount, which later
				// divides some bucket columns. All others go to otherCount.
				if (StringEquality.pmg(itemState, StringTable.GetString(149709)))
				{
					passCount += 1;
				}
				else
				{
					otherCount += 1;
				}
				string scanType = ObjectToString.ovo(HashtableReader.ppc(this.recordRow, StringTable.GetString(149705)));

				query = StringJoiner.ConcatThree(StringTable.GetString(151269), itemId, StringTable.GetString(146568));
				// Only the first history record is read. historyState, baseSize and radius are reset
				// for each item, so they do not carry over from earlier items when absent.
				historyState = "";
				baseSize = 0.0;
				radius = 0f;
				if (this.loader.LoadHistory(ref records, query) && ListCounter.qdr(records) > 0)
				{
					this.detailRow = (Hashtable)ListAccess.qdb(records, 0);
					if (KeyChecker.ppa(this.detailRow, StringTable.GetString(149705)))
					{
						historyState = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(this.detailRow, StringTable.GetString(149705))));
					}
					if (KeyChecker.ppa(this.detailRow, StringTable.GetString(151221)))
					{
						baseSize = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(this.detailRow, StringTable.GetString(151221))));
					}
					if (KeyChecker.ppa(this.detailRow, StringTable.GetString(151199)) && this.model.UseFixedRates)
					{
						// radius is set only when model.UseFixedRates is on; once set above zero it switches
						// share and size to the radius formulas for this item.
						radius = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(this.detailRow, StringTable.GetString(151199)))) * ConstantProvider.ohe(108);
					}
				}

				// Items present in model.ItemLines are handled here and skip the secondary branch below
				// through the continue; measurements are only bucketed when the item state matches
				// the pass state.
				if (KeyChecker.ppa(this.model.ItemLines, itemId))
				{
					if (StringEquality.pmg(itemState, StringTable.GetString(149709)))
					{
						this.primaryCount += 1;
						// Each measurement is a list. Position 0 holds the point id, 1 the value
						// to sum, 2 the code, 3 the measured value, 4 the status, and the last
						// element the amount. Lists with four or fewer entries are skipped.
						ArrayList measurements = (ArrayList)HashtableReader.ppc(this.model.ItemLines, itemId);
						for (int pointIndex = 0; pointIndex < ListCounter.qdr(measurements); pointIndex++)
						{
							measurement = (ArrayList)ListAccess.qdb(measurements, pointIndex);
							if (ListCounter.qdr(measurement) <= 4)
							{
								continue;
							}
							string pointId = ObjectToString.ovo(ListAccess.qdb(measurement, 0));
							string pointValue = ObjectToString.ovo(ListAccess.qdb(measurement, 1));
							string pointCode = InputValidator.opf(ObjectToString.ovo(ListAccess.qdb(measurement, 2)));
							if (!this.KeepsCode(pointCode))
							{
								pointCode = CultureTags.NormalizeCulture(pointCode);
							}
							// The point's code goes through the same KeepsCode and
							// NormalizeCulture step as the entry code, so both are compared in the
							// same form. Points are skipped when pho holds for the pair.
							if (StringComparer2.pho(code, pointCode))
							{
								continue;
							}
							status = ObjectToString.ovo(ListAccess.qdb(measurement, 4));
							string value = ObjectToString.ovo(ListAccess.qdb(measurement, 3));
							// Points below the limit are dropped before any counting. Zero or
							// negative values can count as below here, because positiveOnly is
							// false.
							if (this.IsBelowLimit(scanType, code, value, false))
							{
								continue;
							}

							// The item key, the point id joined by a separator, is what the
							// MappedKeys, PrimaryKeys and SecondaryKeys lists are checked against.
							string itemKey = StringJoiner.ConcatThree(itemId, StringTable.GetString(151370), pointId);
							// For points listed in model.MappedKeys, status is forced to one of two fixed
							// states: major statuses and the first state map to that state,
							// everything else maps to the other.
							if (KeyChecker.ppa(this.model.MappedKeys, itemKey))
							{
								if (IsMajorStatus(status) || StringEquality.pmg(status, StringTable.GetString(154602)))
								{
									status = StringTable.GetString(154602);
								}
								else
								{
									status = StringTable.GetString(151557);
								}
							}
							// Every point that survives the filters counts as either accepted or
							// rejected, whether or not IsCounted later lets it into the buckets.
							if (IsAcceptedStatus(status))
							{
								this.acceptedCount += 1;
							}
							else
							{
								this.rejectedCount += 1;
							}

							// model.dtx.ecc chooses which CultureTags mapping turns the measured
							// value into a bucket key.
							int bucket = this.model.dtx.ecc ? CultureTags.MapLowerRangeCode(value) : CultureTags.GetBucketIndex(value);
							string flags = "";
							string resolved = "";
							string category = "";
							// flags gets one fixed fragment appended for each of four order fields
							// that pass the pho test against an empty trimmed string. category and
							// resolved are set only when the order loads; otherwise they stay
							// empty and no resolved-based column receives anything.
							query = FormatJoiner.phc(StringTable.GetString(153221), itemId, StringTable.GetString(158424), pointId);
							if (this.loader.LoadOrders(ref records, query, "", false))
							{
								Hashtable order = (Hashtable)ListAccess.qdb(records, 0);
								if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(158318)))), ""))
								{
									flags = StringAppender.ovq(flags, StringTable.GetString(159735));
								}
								if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(159730)))), ""))
								{
									flags = StringAppender.ovq(flags, StringTable.GetString(159722));
								}
								if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(159711)))), ""))
								{
									flags = StringAppender.ovq(flags, StringTable.GetString(159705));
								}
								if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(159702)))), ""))
								{
									flags = StringAppender.ovq(flags, StringTable.GetString(159696));
								}
								category = CultureTags.GetCategoryLabel(code, status, itemCategory, this.model.Culture);
								resolved = statusResolver.ResolveStatus(order, itemCategory, this.model, category);
							}

							double factor = ConstantProvider.ohf(1);
							double diameter = NumberParser2.ParseDouble(value);
							double multiplier = CultureTags.GetFactor(code, entry, status, this.model);
							double amount;
							double radiusSize;
							double share;
							string groupLabel = StringTable.GetString(151020);
							if (IsMajorStatus(status))
							{
								groupLabel = StringTable.GetString(148536);
							}
							Dictionary<string, double> breakdown = DictionaryFactory2.qff();
							ScenarioCalculator scenario = new ScenarioCalculator();
							// Layouts 1 and 2 take amount, sizes, share and factor from
							// ScenarioCalculator. splitIndex has already been advanced whenever
							// split keys exist, so isFirst is true here only for entries without
							// split keys.
							if (this.model.LayoutType == 1 || this.model.LayoutType == 2)
							{
								bool isFirst = false;
								if (this.splitIndex == 1)
								{
									isFirst = true;
								}
								amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(measurement, ListCounter.qdr(measurement) - 1)));
								CacheClearer.qgf(breakdown);
								breakdown = scenario.BuildPrimaryBreakdown(this.model, isFirst, amount, baseSize, multiplier, code, entry, resolved, splitKey, scanType, flags, category, groupLabel, value, status, radius);
								amount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(159687));
								radiusSize = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(159678)) * multiplier;
								share = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(159673)) * multiplier;
								factor = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(159653));
							}
							else
							{
								// The default layout derives share from baseSize over the squared
								// diameter, scaled by factor and multiplier. A positive radius
								// replaces both share and radiusSize with the radius formulas.
								amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(measurement, ListCounter.qdr(measurement) - 1)));
								radiusSize = baseSize * multiplier;
								share = baseSize * ConstantProvider.ohf(127) / (diameter * diameter) * factor * multiplier;
								if (radius > 0f)
								{
									share = ConstantProvider.ohe(108) / radius;
									radiusSize = ConstantProvider.ohf(77) * NumberParser2.Square(diameter / ConstantProvider.ohf(204)) / (radius / ConstantProvider.ohe(108)) * factor;
								}
							}
							// sizeShare uses the same base formula without factor or multiplier.
							// It feeds only the size-class buckets.
							double sizeShare = baseSize * ConstantProvider.ohf(127) / (diameter * diameter);
							if (radius > 0f)
							{
								sizeShare = ConstantProvider.ohe(108) / radius;
							}

							Hashtable rates = cultureTags.GetShareTable(itemId, pointId, code, value, status, itemCategory);
							double firstRate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rates, StringTable.GetString(159639))));
							double secondRate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rates, StringTable.GetString(159626))));
							double thirdRate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rates, StringTable.GetString(159610))));

							// AddValue and AddWithTotal never replace the table they are given.
							// Writes through row therefore land in the Hashtable held by
							// countBuckets.
							Hashtable row = SelfInstanceHolder113.qvj(countBuckets, bucket);
							if (this.IsCounted(status, itemKey))
							{
								this.AddValue(ref row, StringTable.GetString(159595), NumberParser2.ParseFloat(pointValue));
								this.AddValue(ref row, StringTable.GetString(159588), share);
								// bucketCounts counts counted points per bucket under the bucket's
								// string key. The final loop uses it as a divisor.
								this.AddValue(ref bucketCounts, IntToString.pvz(ref bucket), ConstantProvider.ohf(1));
							}
							// amount becomes amount times share before it is stored. The three
							// rate parts are then taken from that product.
							amount *= share;
							if (this.IsCounted(status, itemKey))
							{
								this.AddValue(ref row, StringTable.GetString(159572), amount);
							}
							// Each rate is divided by the same constant D and the three parts are
							// subtracted. With amount 100, the stored remainder is 100 × (1 − (r1
							// + r2 + r3) / D).
							double firstPart = amount * (firstRate / ConstantProvider.ohf(6));
							double secondPart = amount * (secondRate / ConstantProvider.ohf(6));
							double thirdPart = amount * (thirdRate / ConstantProvider.ohf(6));
							amount = amount - thirdPart - secondPart - firstPart;
							if (this.IsCounted(status, itemKey))
							{
								this.AddValue(ref row, StringTable.GetString(159566), amount);
							}

							// Graded statuses add share to a column picked by the resolved value.
							// Major statuses add to their own column. AddWithTotal also raises the
							// running total column, while the AddValue columns below do not.
							if (StringEquality.pmg(resolved, StringTable.GetString(135403)) && IsGradedStatus(status))
							{
								this.AddWithTotal(ref row, StringTable.GetString(159562), share);
							}
							if (StringEquality.pmg(resolved, StringTable.GetString(153595)) && IsGradedStatus(status))
							{
								this.AddWithTotal(ref row, StringTable.GetString(159520), share);
							}
							if (StringEquality.pmg(resolved, StringTable.GetString(151018)) && IsGradedStatus(status))
							{
								this.AddWithTotal(ref row, StringTable.GetString(159508), share);
							}
							if (IsMajorStatus(status))
							{
								this.AddWithTotal(ref row, StringTable.GetString(159487), share);
							}
							if (StringEquality.pmg(status, StringTable.GetString(154602)) && !ListContains.qdl(this.model.PrimaryKeys, itemKey))
							{
								this.AddValue(ref row, StringTable.GetString(156913), share);
							}
							if (StringEquality.pmg(status, StringTable.GetString(151557)) && !ListContains.qdl(this.model.SecondaryKeys, itemKey))
							{
								this.AddValue(ref row, StringTable.GetString(156851), share);
							}
							if (StringEquality.pmg(status, StringTable.GetString(153419)))
							{
								this.AddValue(ref row, StringTable.GetString(162434), share);
							}

							// Size classes use radiusSize when a radius was found and baseSize
							// otherwise.
							double size = radius > 0f ? radiusSize : baseSize;
							// Five size classes, each with its own bucket key and diameter
							// threshold. A point is added to every class whose threshold its
							// diameter exceeds, so one point can land in several classes.
							this.AddSizeClass(countBuckets, sizeBuckets, ConstantProvider.ohc(330), ConstantProvider.ohf(206), diameter, status, resolved, itemKey, sizeShare, size);
							this.AddSizeClass(countBuckets, sizeBuckets, ConstantProvider.ohc(335), ConstantProvider.ohf(207), diameter, status, resolved, itemKey, sizeShare, size);
							this.AddSizeClass(countBuckets, sizeBuckets, ConstantProvider.ohc(336), ConstantProvider.ohf(193), diameter, status, resolved, itemKey, sizeShare, size);
							this.AddSizeClass(countBuckets, sizeBuckets, ConstantProvider.ohc(337), ConstantProvider.ohf(208), diameter, status, resolved, itemKey, sizeShare, size);
							this.AddSizeClass(countBuckets, sizeBuckets, ConstantProvider.ohc(338), ConstantProvider.ohf(209), diameter, status, resolved, itemKey, sizeShare, size);
						}
					}
					// Items in model.ItemLines never reach the secondary-state branch, even when
					// they are not in the pass state.
					continue;
				}

				// Items in the secondary state count every order row that is not below its limit.
				// Here positiveOnly excludes zero and negative values from the below-limit skip.
				if (StringEquality.pmg(itemState, StringTable.GetString(160856)))
				{
					this.secondaryCount += 1;
					query = StringJoiner.ConcatThree(StringTable.GetString(151269), itemId, StringTable.GetString(146568));
					if (this.loader.LoadOrders(ref records, query, "", false))
					{
						for (int orderIndex = 0; orderIndex < ListCounter.qdr(records); orderIndex++)
						{
							Hashtable order = (Hashtable)ListAccess.qdb(records, orderIndex);
							string value = ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(151540)));
							string orderCode = ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(149705)));
							if (this.IsBelowLimit(scanType, orderCode, value, true))
							{
								continue;
							}
							if (IsAcceptedStatus(status))
							{
								this.acceptedCount += 1;
							}
							else
							{
								this.rejectedCount += 1;
							}
						}
					}
				}
			}

			// shareRow is cleared for each bucket and copied into results. Storing it directly
			// would make every bucket share the last bucket's values.
			Hashtable shareRow = HashtableFactory.qer();
			ListReset.svr(results);
			SortedDictionary<int, Hashtable>.KeyCollection.Enumerator bucketKeys = SortedEnumeratorFactory.svh(KeyCollectionFactory.svf(countBuckets));
			try
			{
				while (EnumeratorMoveNextRef.svl(ref bucketKeys))
				{
					int bucketKey = EnumeratorCurrentRef.svj(ref bucketKeys);
					Hashtable countRow = SelfInstanceHolder113.qvj(countBuckets, bucketKey);
					Hashtable sizeRow = SelfInstanceHolder113.qvj(sizeBuckets, bucketKey);
					HashtableClearer.qev(shareRow);
					IEnumerator enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(countRow));
					try
					{
						while (EnumeratorMover.opj(enumerator))
						{
							string column = (string)EnumeratorCurrent2.pei(enumerator);
							double result = 0.0;
							// Bucket keys above a constant are the size classes. Each column
							// becomes a constant times oxo of the size sum over a constant times
							// the count sum.
							if (bucketKey > ConstantProvider.ohc(334))
							{
								result = ConstantProvider.ohf(204) * MathFunctions.oxo(NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(sizeRow, column))) / (ConstantProvider.ohf(77) * NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(countRow, column)))));
							}
							else if (StringComparer2.pho(column, StringTable.GetString(159595)) && StringComparer2.pho(column, StringTable.GetString(159572)) && StringComparer2.pho(column, StringTable.GetString(159566)))
							{
								result = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(countRow, column))) / passCount;
							}
							else if (!StringEquality.pmg(column, StringTable.GetString(159588)))
							{
								// The amount and remainder columns are divided by the bucket's
								// share sum, which gives averages weighted by share.
								if (StringEquality.pmg(column, StringTable.GetString(159572)) || StringEquality.pmg(column, StringTable.GetString(159566)))
								{
									result = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(countRow, column))) / NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(countRow, StringTable.GetString(159588))));
								}
								else if (KeyChecker.ppa(bucketCounts, IntToString.pvz(ref bucketKey)))
								{
									result = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(countRow, column))) / NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(bucketCounts, IntToString.pvz(ref bucketKey))));
								}
							}
							// Results flagged by either check, one being InfinityChecker, are
							// stored as 0. This covers divisions where passCount, the share sum or
							// a count is zero.
							if (SelfInstanceHolder018.qob(result) || InfinityChecker.pur(result))
							{
								result = 0.0;
							}
							HashtableWriter.qbp(shareRow, column, SelfInstanceHolder020.qof(ref result));
						}
					}
					finally
					{
						IDisposable disposable = (object)enumerator as IDisposable;
						if (disposable != null)
						{
							DisposeHelper.ont(disposable);
						}
					}
					DictionaryValueSetter.svp(results, bucketKey, HashtableCopier.qhj(shareRow));
				}
			}
			finally
			{
				bucketKeys.Dispose();
			}
			this.itemCount = passCount + otherCount;
		}
		// The result set is stored even when items failed to load, in which case it stays empty.
		HashtableWriter.qbp(this.pageValues, StringTable.GetString(232167), ValueCollector.svt(results));
	}

	/// <summary>
	/// A setting counts as flagged when its text in model.dpk equals one fixed string. The same
	/// string also appears elsewhere as a status and a resolved value.
	/// </summary>
	private bool IsFlagged(int settingKey)
	{
		return StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(this.model.dpk, StringTable.GetString(settingKey))), StringTable.GetString(135403));
	}

	/// <summary>
	/// Pairs four settings with four codes. The result is true when any flagged setting's code
	/// equals the validated input, and such codes skip NormalizeCulture.
	/// </summary>
	private bool KeepsCode(string code)
	{
		return (this.IsFlagged(135433) && StringEquality.pmg(InputValidator.opf(code), StringTable.GetString(141117)))
			|| (this.IsFlagged(141114) && StringEquality.pmg(InputValidator.opf(code), StringTable.GetString(141099)))
			|| (this.IsFlagged(141081) && StringEquality.pmg(InputValidator.opf(code), StringTable.GetString(141053)))
			|| (this.IsFlagged(146651) && StringEquality.pmg(InputValidator.opf(code), StringTable.GetString(146580)));
	}

	/// <summary>
	/// True when the measured value is below the configured limit for the normalised code. The
	/// limit table depends on the scan type and model.ReportMode. Codes with no limit entry never count as
	/// below. With positiveOnly, zero and negative values are not below.
	/// </summary>
	private bool IsBelowLimit(string scanType, string code, string value, bool positiveOnly)
	{
		Hashtable limits;
		// The alternate threshold table is used only when the scan type's setting and
		// model.ReportMode both match fixed values; otherwise the normal table is used.
		if (StringEquality.pmg(ConfigReader.qhb(this.model.Settings, scanType), StringTable.GetString(148534)) && StringEquality.pmg(this.model.ReportMode, StringTable.GetString(148519)))
		{
			if (!KeyChecker.ppa(this.model.AlternateThresholds, CultureTags.NormalizeCulture(code)))
			{
				return false;
			}
			limits = (Hashtable)HashtableReader.ppc(this.model.AlternateThresholds, CultureTags.NormalizeCulture(code));
		}
		else
		{
			if (!KeyChecker.ppa(this.model.Thresholds, CultureTags.NormalizeCulture(code)))
			{
				return false;
			}
			limits = (Hashtable)HashtableReader.ppc(this.model.Thresholds, CultureTags.NormalizeCulture(code));
		}
		string limit = ObjectToString.ovo(HashtableReader.ppc(limits, StringTable.GetString(148516)));
		float measured = NumberParser2.ParseFloat(value);
		// With value "3" and limit "5" the result is true. Value "0" gives true when positiveOnly
		// is false and false when it is true.
		return measured < NumberParser2.ParseFloat(limit) && (!positiveOnly || measured > 0f);
	}

	/// <summary>
	/// Four statuses count as graded. Only graded statuses feed the resolved-based columns.
	/// </summary>
	private static bool IsGradedStatus(string status)
	{
		return StringEquality.pmg(status, StringTable.GetString(135403))
			|| StringEquality.pmg(status, StringTable.GetString(153595))
			|| StringEquality.pmg(status, StringTable.GetString(153419))
			|| StringEquality.pmg(status, StringTable.GetString(153397));
	}

	/// <summary>
	/// Accepted covers the four graded statuses plus one more, five in all. Everything else,
	/// including an empty status, counts as rejected.
	/// </summary>
	private static bool IsAcceptedStatus(string status)
	{
		return StringEquality.pmg(status, StringTable.GetString(135403))
			|| StringEquality.pmg(status, StringTable.GetString(153595))
			|| StringEquality.pmg(status, StringTable.GetString(153419))
			|| StringEquality.pmg(status, StringTable.GetString(151557))
			|| StringEquality.pmg(status, StringTable.GetString(153397));
	}

	/// <summary>
	/// Three statuses count as major. They set the group label, map to the first fixed state in
	/// MappedKeys handling, and feed their own column.
	/// </summary>
	private static bool IsMajorStatus(string status)
	{
		return StringEquality.pmg(status, StringTable.GetString(151018))
			|| StringEquality.pmg(status, StringTable.GetString(150982))
			|| StringEquality.pmg(status, StringTable.GetString(148538));
	}

	/// <summary>
	/// True only when status equals the second state and the key is in model.SecondaryKeys; every other
	/// status returns false, which differs from what the first check alone suggests.
	/// </summary>
	private bool IsCounted(string status, string itemKey)
	{
		if (!StringComparer2.pho(status, StringTable.GetString(154602)) && !ListContains.qdl(this.model.PrimaryKeys, itemKey))
		{
			return false;
		}
		if (!StringComparer2.pho(status, StringTable.GetString(151557)))
		{
			if (!StringEquality.pmg(status, StringTable.GetString(151557)) || !ListContains.qdl(this.model.SecondaryKeys, itemKey))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Both bucket rows are fetched before the threshold test. The test is written as not-greater,
	/// so a NaN diameter also returns without adding anything.
	/// </summary>
	private void AddSizeClass(SortedDictionary<int, Hashtable> countBuckets, SortedDictionary<int, Hashtable> sizeBuckets, int bucket, double threshold, double diameter, string status, string resolved, string itemKey, double sizeShare, double size)
	{
		Hashtable countRow = SelfInstanceHolder113.qvj(countBuckets, bucket);
		Hashtable sizeRow = SelfInstanceHolder113.qvj(sizeBuckets, bucket);
		if (!(diameter > threshold))
		{
			return;
		}
		if (StringEquality.pmg(resolved, StringTable.GetString(135403)) && IsGradedStatus(status))
		{
			this.AddSizePair(ref countRow, ref sizeRow, StringTable.GetString(159562), sizeShare, size);
		}
		if (StringEquality.pmg(resolved, StringTable.GetString(153595)) && IsGradedStatus(status))
		{
			this.AddSizePair(ref countRow, ref sizeRow, StringTable.GetString(159520), sizeShare, size);
		}
		if (StringEquality.pmg(resolved, StringTable.GetString(151018)) && IsGradedStatus(status))
		{
			this.AddSizePair(ref countRow, ref sizeRow, StringTable.GetString(159508), sizeShare, size);
		}
		if (IsMajorStatus(status))
		{
			this.AddSizePair(ref countRow, ref sizeRow, StringTable.GetString(159487), sizeShare, size);
		}
		if (StringEquality.pmg(status, StringTable.GetString(154602)) && !ListContains.qdl(this.model.PrimaryKeys, itemKey))
		{
			this.AddSizePair(ref countRow, ref sizeRow, StringTable.GetString(156913), sizeShare, size);
		}
		if (StringEquality.pmg(status, StringTable.GetString(153419)))
		{
			this.AddSizePair(ref countRow, ref sizeRow, StringTable.GetString(162434), sizeShare, size);
		}
		if (StringEquality.pmg(status, StringTable.GetString(151557)) && !ListContains.qdl(this.model.SecondaryKeys, itemKey))
		{
			this.AddSizePair(ref countRow, ref sizeRow, StringTable.GetString(156851), sizeShare, size);
		}
	}

	/// <summary>
	/// One column is added to both tables: the count table gets sizeShare and the size table gets
	/// size. The final loop in CalculateTotals combines them per size bucket.
	/// </summary>
	private void AddSizePair(ref Hashtable countRow, ref Hashtable sizeRow, string column, double sizeShare, double size)
	{
		this.AddWithTotal(ref countRow, column, sizeShare);
		this.AddWithTotal(ref sizeRow, column, size);
	}

	/// <summary>
	/// Adds e to column d and also to the running total column. A direct add to the total column
	/// itself is ignored. Starting empty, adding ("A", 2) gives A = 2 and total = 2, then ("B", 3)
	/// gives B = 3 and total = 5.
	/// </summary>
	private void AddWithTotal(ref Hashtable b, string d, double e)
	{
		double g = 0.0;
		if (StringEquality.pmg(d, StringTable.GetString(197428)))
		{
			return;
		}
		if (KeyChecker.ppa(b, d))
		{
			g = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(b, d)));
			g += e;
			HashtableWriter2.pfw(b, d, SelfInstanceHolder020.qof(ref g));
		}
		else
		{
			HashtableWriter.qbp(b, d, SelfInstanceHolder020.qof(ref e));
		}
		if (KeyChecker.ppa(b, StringTable.GetString(197428)))
		{
			g = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(197428))));
			g += e;
			HashtableWriter2.pfw(b, StringTable.GetString(197428), SelfInstanceHolder020.qof(ref g));
			return;
		}
		HashtableWriter.qbp(b, StringTable.GetString(197428), SelfInstanceHolder020.qof(ref e));
	}

	/// <summary>
	/// Adds e to column d, or creates the column with e. Values are written through qof and read
	/// back by parsing their text, so each add re-parses the stored value.
	/// </summary>
	private void AddValue(ref Hashtable b, string d, double e)
	{
		double g = 0.0;
		if (KeyChecker.ppa(b, d))
		{
			g = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(b, d)));
			g += e;
			HashtableWriter2.pfw(b, d, SelfInstanceHolder020.qof(ref g));
			return;
		}
		HashtableWriter.qbp(b, d, SelfInstanceHolder020.qof(ref e));
	}

	/// <summary>
	/// Public entry for printing. It forwards the same event args by reference to PrintPage.
	/// </summary>
	internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
	internal bool IsComplete => this.finished;
	internal float Position => this.currentY;
	/// <summary>
	/// Exposes pageNumber for reading and writing. Setting it changes which cache entry the stored
	/// pass draws next.
	/// </summary>
	internal int gir { get => this.pageNumber; set => this.pageNumber = value; }
	/// <summary>
	/// Each call builds a new bucket table. CalculateTotals calls it twice so the count and size
	/// tables are separate objects.
	/// </summary>
	private SortedDictionary<int, Hashtable> gjh() => ReportPrinter.BuildBucketTable();
}
