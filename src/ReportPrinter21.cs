/*
 * Prints a grouped report one page at a time from a PrintPage handler. The first call collects the
 * sorted distinct group keys, and each call then draws a header and as many groups as fit; each
 * group is its records laid out in four side-by-side column blocks, followed by a totals line. A
 * group that does not fit records where it stopped, and the next page resumes it, so the handler
 * relies on state kept in fields between calls: recordIndex into the keys, groupStartIndex and
 * groupQuantity within a group, and the pageBreakPending and summaryPending flags. All drawing
 * goes through the shared writer PrintContext.muj, which each method points at the page's Graphics
 * before use. When layout.UseStoredPages is set, one more page with a per-key summary table
 * follows the groups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

/// <summary>
/// Pagination state lives in instance fields and is reset only when a job ends, so an instance
/// drives one job at a time; groupKeys is never cleared, so later jobs reuse the keys collected by
/// the first.
/// </summary>
internal sealed class ReportPrinter21
{
	/// <summary>
	/// Creates the collections and brushes; TitleFont, BodyFont, linePen, layout and recordSource
	/// are left null and must be assigned before the first PrintPage call.
	/// </summary>
	internal ReportPrinter21()
	{
		this.groupKeys = new List<string>();
		this.currentRecord = new Hashtable();
		this.table01 = new Hashtable();
		this.table02 = new Hashtable();
		this.table03 = new Hashtable();
		this.list01 = new ArrayList();
		this.list02 = new ArrayList();
		this.list03 = new ArrayList();
		this.table04 = new Hashtable();
		this.table05 = new Hashtable();
		this.table06 = new Hashtable();
		this.table07 = new Hashtable();
		this.table08 = new Hashtable();
		this.table09 = new Hashtable();
		this.table10 = new Hashtable();
		this.table11 = new Hashtable();
		this.table12 = new Hashtable();
		this.table13 = new Hashtable();
		this.groupTotals = new SortedDictionary<string, string>();
		this.table14 = new Hashtable();
		this.table15 = new Hashtable();
		this.table16 = new Hashtable();
		this.table17 = new Hashtable();
		this.table18 = new Hashtable();
		this.table19 = new Hashtable();
		this.table20 = new Hashtable();
		this.table21 = new Hashtable();
		this.table22 = new Hashtable();
		this.table23 = new Hashtable();
		this.table24 = new Hashtable();
		this.table25 = new Hashtable();
		this.table26 = new Hashtable();
		this.table27 = new Hashtable();
		this.table28 = new Hashtable();
		this.table29 = new Hashtable();
		this.table30 = new Hashtable();
		this.table31 = new Hashtable();
		this.table32 = new Hashtable();
		this.nestedTables = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
		this.pageData = new Dictionary<int, Hashtable>();
		this.previousGroup = "";
		this.columnCount = ConstantProvider.ohc(15);
		this.headerPending = true;
		this.accentColor = SelfInstanceHolder471.rxb();
		this.headerBrush = new SolidBrush(SelfInstanceHolder486.ryf());
		this.totalBrush = new SolidBrush(Color.FromArgb(ConstantProvider.ohc(329), ConstantProvider.ohc(329), ConstantProvider.ohc(329)));
	}

	internal void PrintPage(ref PrintPageEventArgs b)
	{
		ArrayList items = new ArrayList();
		// These measurements are retaken on every page with TitleFont; only the last one sets
		// rowHeight here, and PrintHeader replaces it.
		SizeF size = b.Graphics.MeasureString(StringTable.GetString(298840), this.TitleFont);
		this.measuredWidth1 = size.Width;
		size = b.Graphics.MeasureString(StringTable.GetString(298832), this.TitleFont);
		this.measuredWidth2 = size.Width;
		size = b.Graphics.MeasureString(StringTable.GetString(298817), this.TitleFont);
		this.measuredWidth3 = size.Width;
		size = b.Graphics.MeasureString(StringTable.GetString(228285), this.TitleFont);
		this.measuredWidth4 = size.Width;
		this.rowHeight = size.Height;
		Rectangle bounds = b.MarginBounds;
		// The starting y of each page comes from the margin bounds through HeightCalculator.sni.
		this.yPosition = HeightCalculator.sni(ref bounds);
		// Keys are gathered only while the list is empty, which happens just once per instance.
		if (this.groupKeys.Count == 0)
		{
			this.groupStartIndex = 0;
			// Empty filter arguments load every item; a failed load shows an error and cancels the
			// print job.
			if (!this.recordSource.LoadItems(ref items, "", ""))
			{
				MessageBox.Show(StringTable.GetString(298782), StringTable.GetString(298747), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				b.Cancel = true;
				return;
			}
			for (int i = 0; i < items.Count; i++)
			{
				this.currentRecord = (Hashtable)items[i];
				// Items without the group field are skipped and duplicates are dropped, so values
				// B, A, B give the keys A, B after sorting.
				if (this.currentRecord.ContainsKey(StringTable.GetString(298800)))
				{
					string key = this.currentRecord[StringTable.GetString(298800)].ToString();
					if (!this.groupKeys.Contains(key))
					{
						this.groupKeys.Add(key);
					}
				}
			}
			this.groupKeys.Sort();
		}
		// linesOnPage counts the pages of the current job and is passed to TitlePrinter.gqc;
		// layout.PageCounter is checked, so it throws on int overflow, and it is not reset here.
		this.linesOnPage++;
		this.layout.PageCounter = checked(this.layout.PageCounter + 1);
		if (this.recordIndex < this.groupKeys.Count)
		{
			this.summaryPending = false;
			this.pageBreakPending = false;
			this.hasMorePages = false;
			this.currentGroup = this.groupKeys[this.recordIndex];
			// A changed key starts the group at its first record with a zero quantity; an equal
			// key keeps both, which is how a group continued from the previous page resumes.
			if (!string.Equals(this.currentGroup, this.previousGroup))
			{
				this.groupStartIndex = 0;
				this.previousGroup = this.currentGroup;
				this.groupQuantity = 0;
			}
			this.groupTotals.Clear();
			this.PrintHeader(b);
			this.headerPending = true;
			// Groups are drawn only when HasMorePages is still false after the header.
			if (!b.HasMorePages)
			{
				do
				{
					this.PrintGroup(b);
					if (this.pageBreakPending)
					{
						this.pageBreakPending = false;
						// Stepping back cancels the increment after the loop, so the next page
						// starts on the same group, at the groupStartIndex that PrintGroup saved.
						this.recordIndex--;
						break;
					}
					this.recordIndex++;
					if (this.recordIndex < this.groupKeys.Count)
					{
						this.currentGroup = this.groupKeys[this.recordIndex];
						if (!string.Equals(this.currentGroup, this.previousGroup))
						{
							this.groupStartIndex = 0;
							this.previousGroup = this.currentGroup;
							this.groupQuantity = 0;
						}
					}
				}
				while (!this.pageBreakPending && this.recordIndex < this.groupKeys.Count);
			}
			// After a normal finish this moves one past the end, e.g. 3 keys leave recordIndex at
			// 4, which the checks below treat the same as 3.
			this.recordIndex++;
			b.HasMorePages = true;
		}
		// When layout.UseStoredPages is not set, no summary page is queued; once every group is printed the
		// job ends and the position resets.
		if (!this.layout.UseStoredPages)
		{
			if (this.recordIndex < this.groupKeys.Count)
			{
				return;
			}
			b.HasMorePages = false;
			this.recordIndex = 0;
			this.linesOnPage = 0;
			this.hasMorePages = true;
			return;
		}
		// With stored pages on, the end of the groups takes two more calls: the first only
		// requests another page, and the second prints the header and summary and resets for the
		// next job; summaryPending is cleared on every group page, so the request is made once.
		if (this.recordIndex >= this.groupKeys.Count)
		{
			if (!this.summaryPending)
			{
				this.summaryPending = true;
				b.HasMorePages = true;
				this.hasMorePages = false;
				return;
			}
			// Unlike the other paths, this one does not set b.HasMorePages.
			this.PrintHeader(b);
			this.PrintSummary(b);
			this.recordIndex = 0;
			this.linesOnPage = 0;
			this.hasMorePages = true;
			this.summaryPending = false;
		}
	}

	private void PrintHeader(PrintPageEventArgs b)
	{
		// The shared writer draws on whichever Graphics was last assigned, so every drawing method
		// rebinds it to the current page first.
		PrintContext.muj.eaq = b.Graphics;
		GraphicsWriter writer = PrintContext.muj;
		System.Drawing.Printing.Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
		this.leftMargin = MarginMath.sur(margins);
		// headerTop and bodyTop bracket the title block.
		this.headerTop = this.yPosition;
		this.text = StringTable.GetString(298415);
		SizeF size = writer.ebf(this.text, this.TitleFont);
		// The height of one TitleFont line becomes both rowHeight and the gap added below the
		// title.
		this.rowHeight = size.Height;
		float spacing = size.Height;
		// TitlePrinter.gqc draws the title block and returns the y where drawing continues.
		this.yPosition = this.layout.TitlePrinter.gqc(StringTable.GetString(298391), b, this.TitleFont, this.BodyFont, this.headerBrush, this.totalBrush, this.linePen, this.yPosition, this.linesOnPage, true);
		this.yPosition += spacing;
		this.bodyTop = this.yPosition;
	}

	/// <summary>
	/// Draws one group, or sets pageBreakPending when its records do not all fit, leaving
	/// groupStartIndex at the first record not yet drawn.
	/// </summary>
	private void PrintGroup(PrintPageEventArgs b)
	{
		PrintContext.muj.eaq = b.Graphics;
		GraphicsWriter writer = PrintContext.muj;
		System.Drawing.Printing.Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
		float x = MarginMath.sur(margins);
		Rectangle bounds = b.MarginBounds;
		// cellWidth splits the margin width into equal cells; labelWidth and the gaps between
		// blocks are multiples of it.
		float cellWidth = SelfInstanceHolder515.sal(ref bounds) / ConstantProvider.ohc(31);
		StringFormat centerFormat = new StringFormat();
		centerFormat.Alignment = StringAlignment.Center;
		StringFormat nearFormat = new StringFormat();
		nearFormat.Alignment = StringAlignment.Near;
		ArrayList records = new ArrayList();
		ArrayList history = new ArrayList();
		string[] columns = new string[]
		{
			StringTable.GetString(306258),
			StringTable.GetString(306243),
			StringTable.GetString(306238),
			StringTable.GetString(306233),
			StringTable.GetString(306230)
		};
		this.text = string.Concat(StringTable.GetString(299275), this.currentGroup);
		// Only the height of this measured text is used, as the line height of every row.
		SizeF textSize = writer.ebf(this.text, this.TitleFont);
		float labelWidth = cellWidth * ConstantProvider.ohe(3);
		// The filter embeds the current group key; a failed or empty query draws nothing but still
		// moves y down two lines at the end.
		if (this.recordSource.FillRecordMaps(ref records, StringTable.GetString(299264), StringTable.GetString(299109), string.Concat(StringTable.GetString(299100), this.currentGroup, StringTable.GetString(299070)), true) && records.Count > 0)
		{
			float count = records.Count;
			// rows is derived from the records left after groupStartIndex, then lowered until
			// those lines plus a reserve of ConstantProvider.ohe(20) line heights fit under the
			// limit that RectRightEdgeReader.soa reads from the margin bounds.
			int rows = checked((int)SelfInstanceHolder040.qpt((count - this.groupStartIndex) / ConstantProvider.ohf(12)));
			bounds = b.MarginBounds;
			while (this.yPosition + rows * textSize.Height + textSize.Height * ConstantProvider.ohe(20) > RectRightEdgeReader.soa(ref bounds))
			{
				rows--;
			}
			// Nothing is drawn and yPosition is untouched, so PrintPage retries the same group
			// from the same record on the next page.
			if (rows < 1)
			{
				this.pageBreakPending = true;
				return;
			}
			x = MarginMath.sur(margins);
			writer.ebd(this.linePen, x, this.yPosition, x + cellWidth * ConstantProvider.ohe(185), textSize.Height);
			this.text = StringTable.GetString(306224);
			writer.ebc(this.headerBrush, x, this.yPosition, labelWidth, textSize.Height);
			writer.ebd(this.linePen, x, this.yPosition, labelWidth, textSize.Height);
			writer.ebe(this.text, this.BodyFont, BrushProvider.qmb(), x, this.yPosition, nearFormat);
			x += labelWidth;
			x += cellWidth;
			// Header row: four blocks of the five column titles, each block followed by one empty
			// cell width.
			for (int block = 0; block < 4; block++)
			{
				for (int column = 0; column < columns.Length; column++)
				{
					writer.ebc(this.headerBrush, x, this.yPosition, cellWidth, textSize.Height);
					writer.ebd(this.linePen, x, this.yPosition, cellWidth, textSize.Height);
					writer.ebe(columns[column], this.BodyFont, BrushProvider.qmb(), x + cellWidth / ConstantProvider.ohe(3), this.yPosition, centerFormat);
					x += cellWidth;
				}
				x += cellWidth;
			}
			this.yPosition += textSize.Height;
			x = MarginMath.sur(margins);
			this.text = this.currentGroup;
			writer.ebc(this.headerBrush, x, this.yPosition, labelWidth, textSize.Height);
			writer.ebd(this.linePen, x, this.yPosition, labelWidth, textSize.Height);
			writer.ebe(this.text, this.TitleFont, BrushProvider.qmb(), x, this.yPosition, nearFormat);
			x += labelWidth;
			x += cellWidth;
			// Each block restarts at the top row and continues after the record where the previous
			// block stopped.
			float rowY = this.yPosition;
			int nextIndex = this.groupStartIndex;
			for (int block = 0; block < 4; block++)
			{
				int rowInBlock = 0;
				rowY = this.yPosition;
				for (int i = nextIndex; i < count; i++)
				{
					Hashtable record = (Hashtable)records[i];
					// The last two columns stay blank unless the record's history query returns an
					// entry, whose first element fills them.
					Hashtable cells = new Hashtable();
					string id = record[StringTable.GetString(306218)].ToString();
					cells.Add(StringTable.GetString(306258), record[StringTable.GetString(306206)].ToString());
					cells.Add(StringTable.GetString(306243), record[StringTable.GetString(306201)].ToString());
					cells.Add(StringTable.GetString(306238), record[StringTable.GetString(306196)].ToString());
					cells.Add(StringTable.GetString(306233), "");
					cells.Add(StringTable.GetString(306230), "");
					if (this.recordSource.LoadHistory(ref history, string.Concat(StringTable.GetString(310961), id)) && history.Count > 0)
					{
						record = (Hashtable)history[0];
						cells[StringTable.GetString(306233)] = record[StringTable.GetString(306201)].ToString();
						cells[StringTable.GetString(306230)] = record[StringTable.GetString(310931)].ToString();
					}
					// The fifth column is read as an integer and added as an absolute value, so -4
					// and 4 both add 4; the checked sum throws on overflow.
					int quantity = NumberParser2.ParseInt(cells[StringTable.GetString(306230)].ToString());
					if (quantity < 0)
					{
						quantity = checked(quantity * -1);
					}
					this.groupQuantity = checked(this.groupQuantity + quantity);
					float cellX = x;
					for (int column = 0; column < columns.Length; column++)
					{
						writer.ebd(this.linePen, cellX, rowY, cellWidth, textSize.Height);
						writer.ebe(cells[columns[column]].ToString(), this.TitleFont, BrushProvider.qmb(), cellX + cellWidth / ConstantProvider.ohe(3), rowY, centerFormat);
						cellX += cellWidth;
					}
					// The cell to the right of a block is outlined for the first three blocks
					// only.
					if (block < 3)
					{
						writer.ebd(this.linePen, cellX, rowY, cellWidth, textSize.Height);
					}
					// rowInBlock is tested before it is incremented, so a block stops after rows +
					// 2 records; with rows = 3 it breaks at rowInBlock 4, the fifth record.
					if (rowInBlock > rows || i == count - ConstantProvider.ohe(15))
					{
						x += cellWidth * ConstantProvider.ohe(1);
						x += cellWidth;
						nextIndex = checked(i + 1);
						break;
					}
					rowY += textSize.Height;
					rowInBlock++;
				}
			}
			// Moves below the records by rows + 2 lines, the most a block can hold, e.g. 5 lines
			// for rows = 3.
			this.yPosition += textSize.Height * rows + textSize.Height + textSize.Height;
			x = MarginMath.sur(margins);
			// Leftover records mean the group continues: groupStartIndex and the running
			// groupQuantity carry over to the next page, because PrintPage keeps them while the
			// group key stays the same.
			if (nextIndex < count)
			{
				this.groupStartIndex = nextIndex;
				this.pageBreakPending = true;
				return;
			}
			// Totals line: label, summed quantity, record count, the group's target if the layout
			// has one, and the average.
			writer.ebc(this.totalBrush, x, this.yPosition, x + cellWidth * ConstantProvider.ohe(5), textSize.Height);
			writer.ebd(this.linePen, x, this.yPosition, x + cellWidth * ConstantProvider.ohe(5), textSize.Height);
			this.text = StringTable.GetString(310838);
			writer.ebc(this.totalBrush, x, this.yPosition, labelWidth, textSize.Height);
			writer.ebd(this.linePen, x, this.yPosition, labelWidth, textSize.Height);
			writer.ebe(this.text, this.TitleFont, BrushProvider.qmb(), x, this.yPosition, nearFormat);
			x += labelWidth;
			x += cellWidth;
			this.text = string.Concat(StringTable.GetString(310856), this.groupQuantity.ToString());
			writer.ebe(this.text, this.TitleFont, BrushProvider.qmb(), x, this.yPosition, nearFormat);
			SizeF measured = writer.ebf(this.text, this.TitleFont);
			x += measured.Width;
			x += cellWidth;
			x += cellWidth;
			this.text = string.Concat(StringTable.GetString(310790), count.ToString(StringTable.GetString(310776)));
			writer.ebe(this.text, this.TitleFont, BrushProvider.qmb(), x, this.yPosition, nearFormat);
			measured = writer.ebf(this.text, this.TitleFont);
			x += measured.Width;
			x += cellWidth;
			x += cellWidth;
			this.text = StringTable.GetString(310912);
			// The target comes from a Dictionary<string, double> in layout.dsh keyed by group;
			// without one, only the label text is printed.
			if (this.layout.dsh.ContainsKey(StringTable.GetString(310874)))
			{
				Dictionary<string, double> targets = (Dictionary<string, double>)this.layout.dsh[StringTable.GetString(310874)];
				if (targets.ContainsKey(this.currentGroup))
				{
					this.text = string.Concat(this.text, NumberParser2.FormatDouble(targets[this.currentGroup], StringTable.GetString(310773)));
				}
			}
			writer.ebe(this.text, this.TitleFont, BrushProvider.qmb(), x, this.yPosition, nearFormat);
			measured = writer.ebf(this.text, this.TitleFont);
			x += measured.Width;
			x += cellWidth;
			x += cellWidth;
			// groupQuantity is divided by the float count, so 45 over 9 records gives 5; count
			// covers the whole group even when its records span pages, as does groupQuantity.
			this.text = string.Concat(StringTable.GetString(314772), NumberParser2.FormatFloat(this.groupQuantity / count, StringTable.GetString(310773)));
			writer.ebe(this.text, this.TitleFont, BrushProvider.qmb(), x, this.yPosition, nearFormat);
		}
		// Two blank lines follow every group, including one whose query returned nothing.
		this.yPosition += textSize.Height;
		this.yPosition += textSize.Height;
	}

	/// <summary>
	/// Draws the summary table: a title bar across the margin width, a header row, one row per key
	/// of a SortedDictionary stored in layout.dsh in key order, and a totals row.
	/// </summary>
	private void PrintSummary(PrintPageEventArgs b)
	{
		PrintContext.muj.eaq = b.Graphics;
		GraphicsWriter writer = PrintContext.muj;
		System.Drawing.Printing.Margins margins = MarginReader.sup(PageBoundsProvider.sun(b));
		float x = MarginMath.sur(margins);
		Rectangle bounds = b.MarginBounds;
		// Five equal columns share the margin width.
		float cellWidth = SelfInstanceHolder515.sal(ref bounds) / 5;
		StringFormat farFormat = new StringFormat();
		farFormat.Alignment = StringAlignment.Far;
		StringFormat nearFormat = new StringFormat();
		nearFormat.Alignment = StringAlignment.Near;
		ArrayList records = new ArrayList();
		string[] columns = new string[]
		{
			StringTable.GetString(314574),
			StringTable.GetString(314557),
			StringTable.GetString(314535),
			StringTable.GetString(314519),
			StringTable.GetString(314431)
		};
		this.text = string.Concat(StringTable.GetString(314407), this.currentGroup);
		SizeF textSize = writer.ebf(this.text, this.TitleFont);
		this.text = StringTable.GetString(314401);
		writer.ebc(this.headerBrush, x, this.yPosition, SelfInstanceHolder515.sal(ref bounds), textSize.Height);
		writer.ebd(this.linePen, x, this.yPosition, SelfInstanceHolder515.sal(ref bounds), textSize.Height);
		writer.ebe(this.text, this.BodyFont, BrushProvider.qmb(), x, this.yPosition, nearFormat);
		this.yPosition += textSize.Height;
		for (int column = 0; column < columns.Length; column++)
		{
			this.text = columns[column];
			writer.ebc(this.headerBrush, x, this.yPosition, cellWidth, textSize.Height);
			writer.ebd(this.linePen, x, this.yPosition, cellWidth, textSize.Height);
			// Text is anchored at the cell's right edge with far alignment, so each column is
			// right-aligned.
			writer.ebe(this.text, this.BodyFont, BrushProvider.qmb(), x + cellWidth, this.yPosition, farFormat);
			x += cellWidth;
		}
		this.yPosition += textSize.Height;
		float totalQuantity = ConstantProvider.ohe(0);
		float totalCount = ConstantProvider.ohe(0);
		// The dictionary is cast directly; its keys drive the rows, and the same dictionary
		// supplies each row's target below.
		SortedDictionary<string, double> volumes = (SortedDictionary<string, double>)this.layout.dsh[StringTable.GetString(314378)];
		foreach (string key in volumes.Keys)
		{
			float quantity = ConstantProvider.ohe(0);
			float rows = ConstantProvider.ohe(0);
			// Each key runs its own query; the row count is the number of records returned and the
			// quantity is the sum of absolute values of one field, e.g. 3, -2 and 5 give 10 over 3
			// rows.
			if (this.recordSource.FillRecordMaps(ref records, StringTable.GetString(312317), StringTable.GetString(312293), string.Concat(StringTable.GetString(312269), key, StringTable.GetString(312260)), true) && records.Count > 0)
			{
				rows = records.Count;
				for (int i = 0; i < records.Count; i++)
				{
					int value = NumberParser2.ParseInt(((Hashtable)records[i])[StringTable.GetString(312246)].ToString());
					if (value < 0)
					{
						value = checked(value * -1);
					}
					quantity += value;
				}
			}
			x = MarginMath.sur(margins);
			writer.ebd(this.linePen, x, this.yPosition, cellWidth, textSize.Height);
			writer.ebe(key, this.TitleFont, BrushProvider.qmb(), x + cellWidth, this.yPosition, farFormat);
			x += cellWidth;
			writer.ebd(this.linePen, x, this.yPosition, cellWidth, textSize.Height);
			writer.ebe(quantity.ToString(), this.TitleFont, BrushProvider.qmb(), x + cellWidth, this.yPosition, farFormat);
			totalQuantity += quantity;
			x += cellWidth;
			writer.ebd(this.linePen, x, this.yPosition, cellWidth, textSize.Height);
			writer.ebe(rows.ToString(), this.TitleFont, BrushProvider.qmb(), x + cellWidth, this.yPosition, farFormat);
			totalCount += rows;
			x += cellWidth;
			this.text = "";
			if (this.layout.dsh.ContainsKey(StringTable.GetString(314378)))
			{
				SortedDictionary<string, double> targets = (SortedDictionary<string, double>)this.layout.dsh[StringTable.GetString(314378)];
				if (targets.ContainsKey(key))
				{
					this.text = NumberParser2.FormatDouble(targets[key], StringTable.GetString(312241));
				}
			}
			writer.ebd(this.linePen, x, this.yPosition, cellWidth, textSize.Height);
			writer.ebe(this.text, this.TitleFont, BrushProvider.qmb(), x + cellWidth, this.yPosition, farFormat);
			x += cellWidth;
			writer.ebd(this.linePen, x, this.yPosition, cellWidth, textSize.Height);
			// Float division: 10 over 3 rows gives about 3.33 before formatting.
			float average = quantity / rows;
			writer.ebe(average.ToString(StringTable.GetString(312241)), this.TitleFont, BrushProvider.qmb(), x + cellWidth, this.yPosition, farFormat);
			this.yPosition += textSize.Height;
		}
		// The totals row sums the per-key quantities and row counts; the overall target is a
		// double stored under a separate layout key.
		x = MarginMath.sur(margins);
		writer.ebc(this.totalBrush, x, this.yPosition, cellWidth, textSize.Height);
		writer.ebd(this.linePen, x, this.yPosition, cellWidth, textSize.Height);
		writer.ebe(StringTable.GetString(312160), this.TitleFont, BrushProvider.qmb(), x + cellWidth, this.yPosition, farFormat);
		x += cellWidth;
		writer.ebc(this.totalBrush, x, this.yPosition, cellWidth, textSize.Height);
		writer.ebd(this.linePen, x, this.yPosition, cellWidth, textSize.Height);
		writer.ebe(totalQuantity.ToString(), this.TitleFont, BrushProvider.qmb(), x + cellWidth, this.yPosition, farFormat);
		x += cellWidth;
		writer.ebc(this.totalBrush, x, this.yPosition, cellWidth, textSize.Height);
		writer.ebd(this.linePen, x, this.yPosition, cellWidth, textSize.Height);
		writer.ebe(totalCount.ToString(), this.TitleFont, BrushProvider.qmb(), x + cellWidth, this.yPosition, farFormat);
		x += cellWidth;
		this.text = "";
		if (this.layout.dsh.ContainsKey(StringTable.GetString(312184)))
		{
			this.text = NumberParser2.FormatDouble((double)this.layout.dsh[StringTable.GetString(312184)], StringTable.GetString(312241));
		}
		writer.ebc(this.totalBrush, x, this.yPosition, cellWidth, textSize.Height);
		writer.ebd(this.linePen, x, this.yPosition, cellWidth, textSize.Height);
		writer.ebe(this.text, this.TitleFont, BrushProvider.qmb(), x + cellWidth, this.yPosition, farFormat);
		x += cellWidth;
		writer.ebc(this.totalBrush, x, this.yPosition, cellWidth, textSize.Height);
		writer.ebd(this.linePen, x, this.yPosition, cellWidth, textSize.Height);
		// The overall average weights keys by their row counts: 10 over 3 rows and 20 over 1 row
		// give 30 / 4 = 7.5, not the mean of the row averages.
		float totalAverage = totalQuantity / totalCount;
		writer.ebe(totalAverage.ToString(StringTable.GetString(312241)), this.TitleFont, BrushProvider.qmb(), x + cellWidth, this.yPosition, farFormat);
		this.yPosition += textSize.Height;
	}

	/// <summary>
	/// Used for titles, record cells and totals; every line height is measured with it.
	/// </summary>
	internal Font TitleFont;

	internal Font BodyFont;

	internal Font FooterFont;

	/// <summary>
	/// Sorted distinct group values, one per group to print.
	/// </summary>
	private List<string> groupKeys;

	/// <summary>
	/// Holds the last item examined while collecting keys.
	/// </summary>
	private Hashtable currentRecord;

	private Hashtable table01;

	private Hashtable table02;

	private Hashtable table03;

	private ArrayList list01;

	private ArrayList list02;

	private ArrayList list03;

	private Hashtable table04;

	private Hashtable table05;

	private Hashtable table06;

	private Hashtable table07;

	private Hashtable table08;

	private Hashtable table09;

	private Hashtable table10;

	private Hashtable table11;

	private Hashtable table12;

	private Hashtable table13;

	/// <summary>
	/// Cleared at the start of every page that prints groups.
	/// </summary>
	private SortedDictionary<string, string> groupTotals;

	private Hashtable table14;

	private Hashtable table15;

	private Hashtable table16;

	private Hashtable table17;

	private Hashtable table18;

	private Hashtable table19;

	private Hashtable table20;

	private Hashtable table21;

	private Hashtable table22;

	private Hashtable table23;

	private Hashtable table24;

	private Hashtable table25;

	private Hashtable table26;

	private Hashtable table27;

	private Hashtable table28;

	private Hashtable table29;

	private Hashtable table30;

	private Hashtable table31;

	private Hashtable table32;

	private SortedDictionary<string, SortedDictionary<string, Hashtable>> nestedTables;

	internal Dictionary<int, Hashtable> pageData;

	/// <summary>
	/// Index of the first record of the current group still to draw; kept while a group continues
	/// onto the next page and reset to 0 when the key changes.
	/// </summary>
	private int groupStartIndex;

	/// <summary>
	/// Running sum of absolute quantities for the current group, accumulated across its pages.
	/// </summary>
	private int groupQuantity;

	/// <summary>
	/// Set true when a job ends and false while group or summary pages remain; read through
	/// IsComplete.
	/// </summary>
	internal bool hasMorePages;

	/// <summary>
	/// Set by PrintGroup when the current group must continue on a new page; PrintPage clears it
	/// and steps recordIndex back.
	/// </summary>
	private bool pageBreakPending;

	/// <summary>
	/// Marks that the summary page has been requested, so the next call prints it.
	/// </summary>
	private bool summaryPending;

	/// <summary>
	/// Scratch string reused for each piece of text being drawn.
	/// </summary>
	private string text;

	private string currentGroup;

	/// <summary>
	/// Key of the group whose start index and quantity are being kept; compared with currentGroup
	/// to detect a new group.
	/// </summary>
	private string previousGroup;

	private float leftMargin;

	/// <summary>
	/// Vertical drawing position on the current page; reset from the margin bounds at the start of
	/// each page and advanced by each drawing method.
	/// </summary>
	internal float yPosition;

	private float measuredWidth1;

	private float measuredWidth2;

	private float measuredWidth3;

	private float measuredWidth4;

	private float rowHeight;

	private float bodyTop;

	private float headerTop;

	/// <summary>
	/// Index into groupKeys of the next group to print; can run one past the end and is reset to 0
	/// when a job ends.
	/// </summary>
	internal int recordIndex;

	internal int columnCount;

	/// <summary>
	/// Counts the pages of the current job; reset when a job ends.
	/// </summary>
	internal int linesOnPage;

	private bool headerPending;

	/// <summary>
	/// Outline pen for every cell; the constructor does not set it.
	/// </summary>
	internal Pen linePen;

	internal Pen thickPen;

	internal Pen lightPen;

	internal Color accentColor;

	/// <summary>
	/// Supplies the title printer, the page counter, the stored-pages switch and the dsh lookup of
	/// targets.
	/// </summary>
	internal ReportModel layout;

	/// <summary>
	/// Runs the item, record and history queries; each call reports success as a bool and fills the
	/// list passed by ref.
	/// </summary>
	internal RecordLoader recordSource;

	private SolidBrush headerBrush;

	private SolidBrush totalBrush;

	internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
	/// <summary>
	/// True after a job has ended, false while group or summary pages are still queued.
	/// </summary>
	internal bool IsComplete => hasMorePages;
	internal float Position => yPosition;
}
