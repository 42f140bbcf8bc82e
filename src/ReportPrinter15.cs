using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

/// <summary>
/// Section 774157, held in MainForm.reportPrinter15. No file of this printer survives: its callers show
/// only that it prints over RowLookup, the pages autoBackupJob (AutoBackupJob) stores in PageIndex,
/// with ReportPrinter14's counters. It draws one stored page per call, each entry as a label and
/// value row, and is finished after the last stored page.
/// </summary>
internal sealed class ReportPrinter15
{
	internal Font BodyFont = new Font(FontFamily.GenericSansSerif, 8f);
	internal Pen BorderPen = Pens.Black;
	internal Dictionary<int, Hashtable> RowLookup;
	internal int PageNumber;
	internal int PageCursor;
	internal bool IsFinished;
	internal float CursorY;

	internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
	internal bool IsComplete => IsFinished;
	internal float Position => CursorY;

	internal void PrintPage(ref PrintPageEventArgs e)
	{
		PrintContext.muj.eaq = e.Graphics;
		GraphicsWriter writer = PrintContext.muj;
		Rectangle bounds = e.MarginBounds;
		CursorY = bounds.Top;
		PageNumber = checked(PageNumber + 1);
		PageCursor = checked(PageCursor + 1);
		// Pages are keyed from 1, as AutoBackupJob stores them under its PageNumber.
		if (RowLookup != null && RowLookup.ContainsKey(PageCursor))
		{
			SizeF size = writer.ebf("0", BodyFont);
			float half = bounds.Width / 2f;
			foreach (DictionaryEntry entry in RowLookup[PageCursor])
			{
				writer.ebd(BorderPen, bounds.Left, CursorY, half, size.Height);
				writer.ebd(BorderPen, bounds.Left + half, CursorY, half, size.Height);
				writer.ebe(System.Convert.ToString(entry.Key), BodyFont, Brushes.Black, bounds.Left, CursorY, StringFormat.GenericDefault);
				writer.ebe(System.Convert.ToString(entry.Value), BodyFont, Brushes.Black, bounds.Left + half, CursorY, StringFormat.GenericDefault);
				CursorY += size.Height;
			}
		}
		// After the last stored page the counters go back to the start for the next run.
		if (RowLookup == null || PageCursor >= RowLookup.Count)
		{
			PageCursor = 0;
			PageNumber = 0;
			IsFinished = true;
		}
	}
}
