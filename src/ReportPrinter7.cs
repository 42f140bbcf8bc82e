/*
 * Prints one report page through System.Drawing.Printing, driven by ReportContext and the orders
 * returned by Printer. PrintPage collects the group keys from ReportContext.GroupTotals and the
 * distinct column titles from the loaded orders, each only on the first call that finds its list
 * empty. It then picks the group key at PageNumber and either calls BuildReport and caches
 * pageValues in ReportCache, or reuses the cached table when ReportContext.UseStoredPages is set.
 * DrawTextBlock draws the title and a bordered summary line. YPosition carries the vertical
 * drawing position from one step to the next.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

internal sealed partial class ReportPrinter7
{
	internal Font BodyFont;

	internal Font TitleFont;

	internal Font FooterFont;

	/// <summary>
	/// Group keys from ReportContext.GroupTotals, in enumeration order, filled once while empty.
	/// PageNumber indexes into this list.
	/// </summary>
	private List<string> skippedKeys;

	/// <summary>
	/// Per-page values. PrintPage caches this table in ReportCache under the current key, and
	/// DrawTextBlock stores the summary line in it.
	/// </summary>
	private Hashtable pageValues;

	private Hashtable totals;

	private Hashtable currentRow;

	private Hashtable headerValues;

	private Hashtable footerValues;

	private Hashtable labelValues;

	/// <summary>
	/// Sorted distinct column titles followed by two fixed entries. Once it is non-empty, orders
	/// are not loaded again.
	/// </summary>
	private ArrayList printLines;

	/// <summary>
	/// Its count decides in PrintPage whether PageNumber advances to the next group.
	/// </summary>
	private ArrayList pageBreaks;

	/// <summary>
	/// Read at index groupDepth - 2 to build the summary line when groupDepth is above 1.
	/// </summary>
	private ArrayList columnTexts;

	private ArrayList spareLines;

	private SortedDictionary<string, string> columnTitles;

	private SortedDictionary<string, SortedDictionary<string, Hashtable>> groupedLookups;

	internal Dictionary<string, Hashtable> ReportCache;

	private int pageIndex;

	private int printedRows;

	private int groupDepth;

	private int reservedCount;

	private int blockCount;

	private int rowStep;

	private int colStep;

	private int has;

	private float cellWidth;

	private int lineHeight;

	private float rowHeight;

	private string headerText;

	private string footerText;

	private bool isLandscape;

	internal bool PrintComplete;

	private string currentText;

	private string currentKey;

	private float textWidth;

	/// <summary>
	/// Vertical drawing position in page units. It is reset to the top margin on each PrintPage
	/// call and advanced by the title printer and DrawTextBlock.
	/// </summary>
	internal float YPosition;

	private float marginTop;

	private float marginLeft;

	private float contentTop;

	private float contentLeft;

	private float contentWidth;

	private float contentHeight;

	private float savedY;

	private float savedX;

	internal int PageNumber;

	internal int LinesPerPage;

	/// <summary>
	/// Raised by one on every PrintPage call and passed to the title printer.
	/// </summary>
	internal int RecordIndex;

	private bool isMultiPage;

	internal Pen BorderPen;

	internal Pen GridPen;

	internal Pen HeaderPen;

	internal Color TextColor;

	internal ReportModel ReportContext;

	internal RecordLoader Printer;

	private SolidBrush textBrush;

	private SolidBrush fillBrush;

	private Hashtable cacheTable01;

	private Hashtable cacheTable02;

	private Hashtable cacheTable03;

	private Hashtable cacheTable04;

	private Hashtable cacheTable05;

	private Hashtable cacheTable06;

	private Hashtable cacheTable07;

	private Hashtable cacheTable08;

	private Hashtable cacheTable09;

	private Hashtable cacheTable10;

	private Hashtable cacheTable11;

	private Hashtable cacheTable12;

	private Hashtable cacheTable13;

	private Hashtable cacheTable14;

	private Hashtable cacheTable15;

	private Hashtable cacheTable16;

	private Hashtable cacheTable17;

	private Hashtable cacheTable18;

	private Hashtable cacheTable19;

	private Hashtable cacheTable20;

	private Hashtable cacheTable21;

	private Hashtable cacheTable22;

	private Hashtable cacheTable23;

	private Hashtable cacheTable24;

	private Hashtable cacheTable25;

	private Hashtable cacheTable26;

	private Hashtable cacheTable27;

	private Hashtable cacheTable28;

	private Hashtable cacheTable29;

	private Hashtable cacheTable30;

	private Hashtable cacheTable31;

	private Hashtable cacheTable32;

	private Hashtable cacheTable33;

	private Hashtable cacheTable34;

	private Hashtable cacheTable35;

	private Hashtable cacheTable36;

	private Hashtable cacheTable37;

	private Hashtable cacheTable38;

	private Hashtable cacheTable39;

	private Hashtable cacheTable40;

	private Hashtable cacheTable41;

	private Hashtable cacheTable42;

	private Hashtable cacheTable43;

	private Hashtable cacheTable44;

	private Hashtable cacheTable45;

	private Hashtable cacheTable46;

	private Hashtable cacheTable47;

	private Hashtable cacheTable48;

	private Hashtable cacheTable49;

	private SortedDictionary<string, Hashtable> sortedGroups;

	private SortedDictionary<string, Hashtable> sortedSections;

	private SortedDictionary<string, Dictionary<string, float>> groupWeights;

	private int lastRowIndex;

	private int columnIndex;

	private int rowCursor;

	/// <summary>
	/// Creates every collection up front, so no list or table starts as null, and sets the default
	/// layout flags and brushes.
	/// </summary>
	internal ReportPrinter7()
	{
		skippedKeys = new List<string>();
		pageValues = new Hashtable();
		totals = new Hashtable();
		currentRow = new Hashtable();
		headerValues = new Hashtable();
		footerValues = new Hashtable();
		labelValues = new Hashtable();
		printLines = new ArrayList();
		pageBreaks = new ArrayList();
		columnTexts = new ArrayList();
		spareLines = new ArrayList();
		columnTitles = new SortedDictionary<string, string>();
		groupedLookups = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
		ReportCache = new Dictionary<string, Hashtable>();
		lineHeight = ConstantProvider.GetInt(341);
		headerText = string.Empty;
		footerText = string.Empty;
		isLandscape = true;
		LinesPerPage = 8;
		isMultiPage = true;
		TextColor = SelfInstanceHolder471.GetColor();
		textBrush = new SolidBrush(SelfInstanceHolder486.GetColor());
		// Equal red, green and blue components give a grey fill.
		fillBrush = new SolidBrush(Color.FromArgb(ConstantProvider.GetInt(329), ConstantProvider.GetInt(329), ConstantProvider.GetInt(329)));
		cacheTable01 = new Hashtable();
		cacheTable02 = new Hashtable();
		cacheTable03 = new Hashtable();
		cacheTable04 = new Hashtable();
		cacheTable05 = new Hashtable();
		cacheTable06 = new Hashtable();
		cacheTable07 = new Hashtable();
		cacheTable08 = new Hashtable();
		cacheTable09 = new Hashtable();
		cacheTable10 = new Hashtable();
		cacheTable11 = new Hashtable();
		cacheTable12 = new Hashtable();
		cacheTable13 = new Hashtable();
		cacheTable14 = new Hashtable();
		cacheTable15 = new Hashtable();
		cacheTable16 = new Hashtable();
		cacheTable17 = new Hashtable();
		cacheTable18 = new Hashtable();
		cacheTable19 = new Hashtable();
		cacheTable20 = new Hashtable();
		cacheTable21 = new Hashtable();
		cacheTable22 = new Hashtable();
		cacheTable23 = new Hashtable();
		cacheTable24 = new Hashtable();
		cacheTable25 = new Hashtable();
		cacheTable26 = new Hashtable();
		cacheTable27 = new Hashtable();
		cacheTable28 = new Hashtable();
		cacheTable29 = new Hashtable();
		cacheTable30 = new Hashtable();
		cacheTable31 = new Hashtable();
		cacheTable32 = new Hashtable();
		cacheTable33 = new Hashtable();
		cacheTable34 = new Hashtable();
		cacheTable35 = new Hashtable();
		cacheTable36 = new Hashtable();
		cacheTable37 = new Hashtable();
		cacheTable38 = new Hashtable();
		cacheTable39 = new Hashtable();
		cacheTable40 = new Hashtable();
		cacheTable41 = new Hashtable();
		cacheTable42 = new Hashtable();
		cacheTable43 = new Hashtable();
		cacheTable44 = new Hashtable();
		cacheTable45 = new Hashtable();
		cacheTable46 = new Hashtable();
		cacheTable47 = new Hashtable();
		cacheTable48 = new Hashtable();
		cacheTable49 = new Hashtable();
		sortedGroups = new SortedDictionary<string, Hashtable>();
		sortedSections = new SortedDictionary<string, Hashtable>();
		groupWeights = new SortedDictionary<string, Dictionary<string, float>>();
	}

	internal void PrintPage(ref PrintPageEventArgs b)
	{
		ArrayList arrayList = new ArrayList();
		// Only the widths of these four measured strings are kept. The heights are discarded.
		SizeF val = b.Graphics.MeasureString(StringTable.GetString(146696), BodyFont);
		marginLeft = val.Width;
		val = b.Graphics.MeasureString(StringTable.GetString(146665), BodyFont);
		contentTop = val.Width;
		val = b.Graphics.MeasureString(StringTable.GetString(146704), BodyFont);
		contentLeft = val.Width;
		val = b.Graphics.MeasureString(StringTable.GetString(146675), BodyFont);
		contentWidth = val.Width;
		YPosition = b.MarginBounds.Top;
		if (skippedKeys.Count == 0)
		{
			foreach (string item in ReportContext.GroupTotals.Keys)
			{
				// The Contains check keeps each key once in the list.
				if (!skippedKeys.Contains(item))
				{
					skippedKeys.Add(item);
				}
			}
		}
		if (printLines.Count == 0)
		{
			columnTitles.Clear();
			// LoadOrders fills arrayList through the ref argument. If it returns false,
			// columnTitles stays empty and printLines gets only the two fixed entries.
			if (Printer.LoadOrders(ref arrayList, "", "", false))
			{
				for (int num = 0; num < arrayList.Count; num = checked(num + 1))
				{
					currentRow = (Hashtable)arrayList[num];
					// Rows without the title key are skipped, and repeated titles are added only
					// once. For example, rows whose titles are "B", "A" and "B" give printLines
					// "A", "B" and then the two fixed entries.
					if (currentRow.ContainsKey(StringTable.GetString(146660)))
					{
						if (!columnTitles.ContainsKey(currentRow[StringTable.GetString(146660)].ToString()))
						{
							columnTitles.Add(currentRow[StringTable.GetString(146660)].ToString(), StringTable.GetString(146653));
						}
					}
				}
			}
			printLines.Clear();
			foreach (string current in columnTitles.Keys)
			{
				printLines.Add(current);
			}
			printLines.Add(StringTable.GetString(146549));
			printLines.Add(StringTable.GetString(146535));
		}
		// Both counters use checked arithmetic, so going past int.MaxValue throws
		// OverflowException.
		RecordIndex = checked(RecordIndex + 1);
		ReportContext.PageCounter = checked(ReportContext.PageCounter + 1);
		// When GroupData had no keys, skippedKeys stays empty and there is nothing to print.
		if (skippedKeys.Count == 0)
		{
			PrintComplete = true;
			return;
		}
		// A PageNumber outside the list throws ArgumentOutOfRangeException.
		currentKey = skippedKeys[PageNumber];
		// A fresh build starts from an empty SavedValues with these two entries set to empty
		// strings.
		if (!ReportContext.UseStoredPages)
		{
			ReportContext.SavedValues.Clear();
			ReportContext.SavedValues[StringTable.GetString(146529)] = "";
			ReportContext.SavedValues[StringTable.GetString(152556)] = "";
		}
		if (!ReportContext.UseStoredPages)
		{
			columnTitles.Clear();
			pageIndex = 0;
			// The cache holds the same pageValues object, so the summary text DrawTextBlock writes
			// into pageValues later is also found in the cache entry. The stored-pages branch
			// relies on that entry existing. A key missing from ReportCache throws
			// KeyNotFoundException.
			BuildReport(currentKey);
			ReportCache[currentKey] = pageValues;
		}
		else
		{
			pageValues = ReportCache[currentKey];
		}
		DrawTextBlock(b);
		isMultiPage = true;
		if (!b.HasMorePages)
		{
			// The remaining page content is drawn only when the handler has not already requested
			// another page.
			DrawPage(b);
		}
		// The group advances when pageBreaks holds exactly one entry or groupDepth - 1 entries.
		// For example, with groupDepth 3, two breaks move on to the next key and clear the break
		// state.
		if (pageBreaks.Count == 1 || pageBreaks.Count == checked(groupDepth - 1))
		{
			PageNumber = checked(PageNumber + 1);
			groupDepth = 0;
			pageBreaks.Clear();
		}
		if (!ReportContext.UseStoredPages)
		{
			// Hashtable.Clone makes shallow copies, so later changes to pageValues or totals do
			// not alter these saved tables, though any objects held inside them are shared.
			ReportContext.SavedValues[StringTable.GetString(152540)] = pageValues.Clone();
			ReportContext.SavedValues[StringTable.GetString(159148)] = totals.Clone();
		}
		// Every call ends with PageNumber back at 0 and PrintComplete set.
		PageNumber = 0;
		PrintComplete = true;
	}

	/// <summary>
	/// Draws the report title through ReportContext.TitlePrinter, then one bordered summary line at
	/// the left page margin. It either computes the line or reads it back from the cached
	/// pageValues, and it leaves YPosition two line heights below the line.
	/// </summary>
	private void DrawTextBlock(PrintPageEventArgs b)
	{
		// The shared writer has to point at this page's Graphics before anything is measured or
		// drawn.
		PrintContext.Writer.Graphics = b.Graphics;
		GraphicsWriter val = PrintContext.Writer;
		Margins val2 = b.PageSettings.Margins;
		// Page margins are in hundredths of an inch, matching the page units used for drawing.
		float num = val2.Left;
		StringFormat val4 = new StringFormat();
		val4.Alignment = StringAlignment.Near;
		textWidth = val2.Left;
		// savedX keeps the YPosition found on entry.
		savedX = YPosition;
		currentText = StringTable.GetString(159953);
		// The height of this sample string is the line height used to advance YPosition at the
		// end.
		SizeF val3 = val.MeasureString(currentText, BodyFont);
		contentHeight = val3.Height;
		float height = val3.Height;
		// The title printer returns the Y position below the title, and drawing continues from
		// there.
		YPosition = ReportContext.TitlePrinter.Draw(StringTable.GetString(159931), b, BodyFont, TitleFont, textBrush, fillBrush, BorderPen, YPosition, RecordIndex, true);
		if (!ReportContext.UseStoredPages)
		{
			float num4 = 0f;
			currentText = StringTable.GetString(159913);
			// With groupDepth 1 and the current key present, every value in every section of every
			// group is parsed and summed, then rounded to one decimal. For example, values 1.2 and
			// 2.4 append 3.6.
			if (ReportContext.GroupTotals.ContainsKey(currentKey) && groupDepth == 1)
			{
				foreach (string groupKey in ReportContext.GroupTotals.Keys)
				{
					if (ReportContext.GroupTotals.ContainsKey(groupKey))
					{
						SortedDictionary<string, Hashtable> sections = (SortedDictionary<string, Hashtable>)ReportContext.GroupTotals[groupKey];
						foreach (string sectionKey in sections.Keys)
						{
							Hashtable values = sections[sectionKey];
							foreach (string valueKey in values.Keys)
							{
								num4 += NumberParser2.ParseFloat(values[valueKey].ToString());
							}
						}
					}
				}
				num4 = (float)Math.Round(num4, 1);
				currentText = string.Concat(currentText, StringTable.GetString(159896), num4.ToString());
			}
			else if (groupDepth > 1 && columnTexts.Count > checked(groupDepth - 2))
			{
				currentText = string.Concat(currentText, columnTexts[checked(groupDepth - 2)].ToString(), StringTable.GetString(159889), NumberParser2.FormatFloat(cellWidth, StringTable.GetString(159885)));
			}
			pageValues[StringTable.GetString(159882)] = currentText;
		}
		else
		{
			// A missing entry makes the Hashtable indexer return null, and calling ToString on it
			// throws NullReferenceException.
			currentText = pageValues[StringTable.GetString(159882)].ToString();
		}
		val3 = val.MeasureString(currentText, BodyFont);
		// The border is sized to the measured text and shares its origin, so it frames the line
		// exactly.
		val.DrawRectangle(BorderPen, num, YPosition, val3.Width, val3.Height);
		val.DrawString(currentText, BodyFont, BrushProvider.GetBrush(), num, YPosition, val4);
		// Two line heights are added, which leaves a blank line after the summary. savedY records
		// the resulting position.
		YPosition += height;
		YPosition += height;
		savedY = YPosition;
	}

	/// <summary>
	/// Thin wrappers over PrintPage and the PrintComplete and YPosition fields.
	/// </summary>
	internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
	internal bool IsComplete => PrintComplete;
	internal float Position => YPosition;
}
