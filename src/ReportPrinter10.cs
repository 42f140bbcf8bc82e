/*
 * Prints a paged grid: the sorted, distinct column keys from FileDialogs.LoadItems run across the
 * top, the sorted, distinct row keys from FileDialogs.LoadOrders run down the side, and each cell
 * shows a formatted number from Layout.RecordsByColumn or stays blank. The print loop calls
 * PrintPage once per page. PrintPage loads the key lists only while they are empty, then
 * PrintHeader draws the title and PrintTable draws the next slice of columns starting at
 * print_list_off. CursorY is the vertical cursor that every drawing step reads and advances, so
 * PrintHeader must run before PrintTable on each page. After the last slice, print_list_off
 * returns to zero and HasMorePages becomes true, which IsComplete reports.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed class ReportPrinter10
{
    internal System.Drawing.Font BodyFont;

    internal System.Drawing.Font HeadingFont;

    internal System.Drawing.Font NoteFont;

    /// <summary>
    /// Distinct, trimmed column keys sorted with ColumnSorter; PrintPage fills it only while empty,
    /// so later pages and later print jobs reuse the same list.
    /// </summary>
    private System.Collections.Generic.List<string> lstSEQLinks;

    private System.Collections.Hashtable myInfo;

    private System.Collections.Hashtable pageXMLdata_Header;

    private System.Collections.Hashtable pageXMLdata_H_Main;

    private System.Collections.Hashtable pageXMLdata_H_Sub;

    /// <summary>
    /// Row keys in ascending order, copied from sortedRowList; reloaded only while empty, then kept
    /// for every following page.
    /// </summary>
    private System.Collections.ArrayList pageXMLdata_Body;

    private System.Collections.ArrayList pageXMLdata_Footer;

    private System.Collections.ArrayList pageXMLdata_CUSTOMER;

    private System.Collections.Hashtable objHitem_date;

    private System.Collections.Hashtable objHitem_issue_history;

    private System.Collections.Hashtable objHitem_visit_hours;

    private System.Collections.Hashtable objHitem_machine_name;

    private System.Collections.Hashtable objHitem_serial_no;

    private System.Collections.Hashtable objHitem_customer_name;

    private System.Collections.Hashtable objHitem_machine_name_cust;

    private System.Collections.Hashtable objHitem_serial_no_cust;

    private System.Collections.Hashtable objHitem_cust_book_no;

    private System.Collections.Hashtable objHitem_customer_charge;

    /// <summary>
    /// Collects row keys without duplicates, and its key order under the default string comparer is
    /// the order in which rows print.
    /// </summary>
    private System.Collections.Generic.SortedDictionary<string, string> sortedRowList;

    private System.Collections.Hashtable objHitem_op_error;

    private System.Collections.Hashtable objHitem_normetro;

    private System.Collections.Hashtable objHitem_dev_type;

    private System.Collections.Hashtable objHitem_issue_desc;

    private System.Collections.Hashtable objHitem_issue_item;

    private System.Collections.Hashtable objHitem_issue_mip;

    private System.Collections.Hashtable objHitem_status_list;

    private System.Collections.Hashtable objHitem_Issue_Solution;

    private System.Collections.Hashtable objHitem_area_name;

    private System.Collections.Hashtable objHitem_coop;

    private System.Collections.Hashtable objHitem_coop_op;

    private System.Collections.Hashtable objHitem_coop_alm;

    private System.Collections.Hashtable objHitem_coop_msg;

    private System.Collections.Hashtable objHitem_coop_stat;

    private System.Collections.Hashtable objHitem_coop_sync_sys;

    private System.Collections.Hashtable objHitem_coop_sync_cycle;

    private System.Collections.Hashtable objHitem_coop_servo;

    private System.Collections.Hashtable objHitem_coop_mip;

    private System.Collections.Hashtable objHitem_coop_plc;

    private System.Collections.Generic.SortedDictionary<string, System.Collections.Generic.SortedDictionary<string, System.Collections.Hashtable>> sortedPageDataList;

    internal System.Collections.Generic.Dictionary<int, System.Collections.Hashtable> RecordsById;

    /// <summary>
    /// Index into lstSEQLinks of the first column the next page prints; PrintTable advances it and
    /// PrintPage resets it to zero once it reaches the end.
    /// </summary>
    private int print_list_off;

    /// <summary>
    /// PrintPage sets this true once every column slice has printed and false while slices remain;
    /// it is separate from PrintPageEventArgs.HasMorePages.
    /// </summary>
    internal bool HasMorePages;

    /// <summary>
    /// Scratch text reused for whichever string is being measured or drawn; its value carries no
    /// meaning between calls.
    /// </summary>
    private string blank_Null;

    private float leftMargin;

    /// <summary>
    /// Vertical drawing position; PrintPage resets it to the top margin and each title, heading and
    /// row step adds its own height.
    /// </summary>
    internal float CursorY;

    private float stringWidth;

    private float stringWidthPrev;

    private float labelWidth;

    private float valueWidth;

    private float lineHeight;

    private float sectionTop;

    private float headerTop;

    internal int ColumnCount;

    internal int PageNumber;

    private bool print_blank_display;

    internal System.Drawing.Pen LinePen;

    internal System.Drawing.Pen HighlightPen;

    internal System.Drawing.Pen BorderPen;

    internal System.Drawing.Color BackColor;

    /// <summary>
    /// Supplies TitlePrinter, the shared PageCounter and the cell values, and is dereferenced
    /// without a null check, so it must be assigned before printing.
    /// </summary>
    internal ReportModel Layout;

    internal RecordLoader FileDialogs;

    /// <summary>
    /// Fills the full-width title bar, while sb_clrFill_2 shades heading and row-key cells; value
    /// cells are outlined only.
    /// </summary>
    private System.Drawing.SolidBrush sb_clrFill;

    private System.Drawing.SolidBrush sb_clrFill_2;

    /// <summary>
    /// Every collection starts empty, which is what makes the first PrintPage call load the column
    /// and row keys. The second brush uses one ConstantProvider value for red, green and blue, so
    /// it is a grey.
    /// </summary>
    internal ReportPrinter10()
    {
        lstSEQLinks = new List<string>();
        myInfo = new Hashtable();
        pageXMLdata_Header = new Hashtable();
        pageXMLdata_H_Main = new Hashtable();
        pageXMLdata_H_Sub = new Hashtable();
        pageXMLdata_Body = new ArrayList();
        pageXMLdata_Footer = new ArrayList();
        pageXMLdata_CUSTOMER = new ArrayList();
        objHitem_date = new Hashtable();
        objHitem_issue_history = new Hashtable();
        objHitem_visit_hours = new Hashtable();
        objHitem_machine_name = new Hashtable();
        objHitem_serial_no = new Hashtable();
        objHitem_customer_name = new Hashtable();
        objHitem_machine_name_cust = new Hashtable();
        objHitem_serial_no_cust = new Hashtable();
        objHitem_cust_book_no = new Hashtable();
        objHitem_customer_charge = new Hashtable();
        sortedRowList = new SortedDictionary<string, string>();
        objHitem_op_error = new Hashtable();
        objHitem_normetro = new Hashtable();
        objHitem_dev_type = new Hashtable();
        objHitem_issue_desc = new Hashtable();
        objHitem_issue_item = new Hashtable();
        objHitem_issue_mip = new Hashtable();
        objHitem_status_list = new Hashtable();
        objHitem_Issue_Solution = new Hashtable();
        objHitem_area_name = new Hashtable();
        objHitem_coop = new Hashtable();
        objHitem_coop_op = new Hashtable();
        objHitem_coop_alm = new Hashtable();
        objHitem_coop_msg = new Hashtable();
        objHitem_coop_stat = new Hashtable();
        objHitem_coop_sync_sys = new Hashtable();
        objHitem_coop_sync_cycle = new Hashtable();
        objHitem_coop_servo = new Hashtable();
        objHitem_coop_mip = new Hashtable();
        objHitem_coop_plc = new Hashtable();
        sortedPageDataList = new SortedDictionary<string, SortedDictionary<string, Hashtable>>();
        RecordsById = new Dictionary<int, Hashtable>();
        ColumnCount = 8;
        print_blank_display = true;
        BackColor = SelfInstanceHolder471.GetColor();
        sb_clrFill = new SolidBrush(SelfInstanceHolder486.GetColor());
        sb_clrFill_2 = new SolidBrush(Color.FromArgb(ConstantProvider.GetInt32(329), ConstantProvider.GetInt32(329), ConstantProvider.GetInt32(329)));
    }

    internal void PrintPage(ref PrintPageEventArgs b)
    {
        ArrayList records = new ArrayList();
        Rectangle bounds = b.MarginBounds;
        CursorY = bounds.Top;

        // These BodyFont measurements fill labelWidth, lineHeight and stringWidthPrev; PrintHeader
        // later overwrites lineHeight with its own measurement.
        SizeF size = b.Graphics.MeasureString(StringTable.GetString(154319), BodyFont);
        labelWidth = size.Width;
        lineHeight = size.Height;
        stringWidthPrev = size.Width;

        size = b.Graphics.MeasureString(StringTable.GetString(154600), BodyFont);
        stringWidth = size.Width;

        // Once the column list is filled this branch only records valueWidth, so the items are
        // loaded a single time.
        if (lstSEQLinks.Count != 0)
        {
            valueWidth = size.Width;
        }
        else
        {
            // On a failed load the user is told and PageEndMarker marks the page before returning,
            // so no counters change and nothing is drawn.
            if (!FileDialogs.LoadItems(ref records, "", ""))
            {
                MessageBox.Show(StringTable.GetString(153561), StringTable.GetString(153538), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.GetInt32(14));
                PageEndMarker.Set(b, true);
                return;
            }

            for (int i = 0; i < records.Count; i++)
            {
                myInfo = (Hashtable)records[i];
                // Records lacking the column field are skipped, and trimming merges keys that
                // differ only by outer spaces: " A1" and "A1 " both become "A1".
                if (myInfo.ContainsKey(StringTable.GetString(153566)))
                {
                    string columnKey = Convert.ToString(myInfo[StringTable.GetString(153566)]).Trim();
                    if (!lstSEQLinks.Contains(columnKey))
                    {
                        lstSEQLinks.Add(columnKey);
                    }
                }
            }
            lstSEQLinks.Sort(new ColumnSorter());
        }

        // If LoadOrders fails or yields no keys, the body stays empty, the table prints only its
        // title bar and heading row, and the load is tried again on the next page.
        if (pageXMLdata_Body.Count == 0)
        {
            sortedRowList.Clear();
            if (FileDialogs.LoadOrders(ref records, "", "", false))
            {
                for (int i = 0; i < records.Count; i++)
                {
                    myInfo = (Hashtable)records[i];
                    if (myInfo.ContainsKey(StringTable.GetString(153529)))
                    {
                        // Row keys are not trimmed, unlike column keys, and PrintTable uses them
                        // unchanged in the cell lookup.
                        string rowKey = Convert.ToString(myInfo[StringTable.GetString(153529)]);
                        if (!sortedRowList.ContainsKey(rowKey))
                        {
                            sortedRowList.Add(rowKey, StringTable.GetString(152862));
                        }
                    }
                }
            }
            pageXMLdata_Body.Clear();
            foreach (string rowKey in sortedRowList.Keys)
            {
                pageXMLdata_Body.Add(rowKey);
            }
        }

        // checked makes an overflow of either counter throw OverflowException instead of wrapping.
        PageNumber = checked(PageNumber + 1);
        Layout.PageCounter = checked(Layout.PageCounter + 1);

        // The trailing break means the body runs at most once; with no columns loaded nothing is
        // drawn.
        while (print_list_off < lstSEQLinks.Count)
        {
            PrintHeader(b);
            PrintTable(b);
            // Columns remain, so the print loop is asked for another page.
            if (print_list_off < lstSEQLinks.Count)
            {
                b.HasMorePages = true;
                HasMorePages = false;
            }
            break;
        }

        // All slices are done: the offset returns to zero so a later print job starts again at the
        // first column, and the completion flag is set.
        if (print_list_off >= lstSEQLinks.Count)
        {
            print_list_off = 0;
            HasMorePages = true;
        }
    }

    /// <summary>
    /// Points the shared PrintContext writer at this page's Graphics, then draws the title from
    /// CursorY; DrawTitle returns the Y below what it drew, and one text line of space is added
    /// under it.
    /// </summary>
    private void PrintHeader(PrintPageEventArgs b)
    {
        PrintContext.Writer.Graphics = b.Graphics;
        GraphicsWriter writer = PrintContext.Writer;
        Margins margins = b.PageSettings.Margins;

        leftMargin = margins.Left;
        headerTop = CursorY;
        blank_Null = StringTable.GetString(158600);
        SizeF size = writer.MeasureString(blank_Null, BodyFont);
        lineHeight = size.Height;
        float rowHeight = size.Height;
        CursorY = Layout.TitlePrinter.DrawTitle(StringTable.GetString(157770), b, BodyFont, HeadingFont, sb_clrFill, sb_clrFill_2, LinePen, CursorY, PageNumber, true);
        CursorY += rowHeight;
        sectionTop = CursorY;
    }

    /// <summary>
    /// Draws a title bar, a heading row of column keys and one row per body key, beginning at
    /// column print_list_off, then advances that offset for the next page.
    /// </summary>
    private void PrintTable(PrintPageEventArgs b)
    {
        PrintContext.Writer.Graphics = b.Graphics;
        GraphicsWriter writer = PrintContext.Writer;
        Margins margins = b.PageSettings.Margins;
        float x = margins.Left;
        Rectangle bounds = b.MarginBounds;

        StringFormat format = new StringFormat();
        format.Alignment = StringAlignment.Center;

        blank_Null = StringTable.GetString(231585);
        SizeF size = writer.MeasureString(blank_Null, BodyFont);
        // Both operands are int, so any fraction is dropped before the result becomes float: a
        // width of 705 with a divisor of 10 gives 70, not 70.5.
        float cellWidth = bounds.Width / ConstantProvider.GetInt32(52);

        blank_Null = StringTable.GetString(231508);
        // Center alignment in format places the bar's text around the middle of the margin box.
        writer.FillRectangle(sb_clrFill, x, CursorY, bounds.Width, size.Height);
        writer.DrawRectangle(LinePen, x, CursorY, bounds.Width, size.Height);
        writer.DrawString(blank_Null, BodyFont, BrushProvider.GetBrush(), x + bounds.Width / 2, CursorY, format);

        CursorY += size.Height;
        blank_Null = StringTable.GetString(231570);
        writer.FillRectangle(sb_clrFill_2, x, CursorY, cellWidth, size.Height);
        writer.DrawRectangle(LinePen, x, CursorY, cellWidth, size.Height);
        writer.DrawString(blank_Null, BodyFont, BrushProvider.GetBrush(), x + cellWidth / ConstantProvider.GetSingle(3), CursorY, format);
        x += cellWidth;

        int printed = 0;
        for (int column = print_list_off; column < lstSEQLinks.Count; column++)
        {
            printed++;
            // printed is incremented before the test, so with the same divisor N used for
            // cellWidth the loop draws N−1 columns, which together with the row-key cell make N
            // cells across the width.
            if (printed == ConstantProvider.GetInt32(52))
            {
                break;
            }
            blank_Null = Convert.ToString(lstSEQLinks[column]);
            writer.FillRectangle(sb_clrFill_2, x, CursorY, cellWidth, size.Height);
            writer.DrawRectangle(LinePen, x, CursorY, cellWidth, size.Height);
            writer.DrawString(blank_Null, BodyFont, BrushProvider.GetBrush(), x + cellWidth / ConstantProvider.GetSingle(3), CursorY, format);
            x += cellWidth;
        }

        x = margins.Left;
        CursorY += size.Height;

        // Every body row is drawn on each page; CursorY is not compared against the bottom margin
        // here.
        for (int row = 0; row < pageXMLdata_Body.Count; row++)
        {
            string rowKey = Convert.ToString(pageXMLdata_Body[row]);
            writer.FillRectangle(sb_clrFill_2, x, CursorY, cellWidth, size.Height);
            writer.DrawRectangle(LinePen, x, CursorY, cellWidth, size.Height);
            writer.DrawString(rowKey, BodyFont, BrushProvider.GetBrush(), x + cellWidth / ConstantProvider.GetSingle(3), CursorY, format);
            x += cellWidth;

            printed = 0;
            for (int column = print_list_off; column < lstSEQLinks.Count; column++)
            {
                // Reset for each cell so a missing column or row key leaves the cell blank instead
                // of repeating the previous value.
                blank_Null = "";
                printed++;
                if (printed == ConstantProvider.GetInt32(52))
                {
                    break;
                }
                string columnKey = Convert.ToString(lstSEQLinks[column]);
                // Two-level lookup: the column key gives a Hashtable, the row key gives the raw
                // value, which is parsed as a double and reformatted with a fixed format string.
                if (Layout.RecordsByColumn.ContainsKey(columnKey))
                {
                    Hashtable values = (Hashtable)Layout.RecordsByColumn[columnKey];
                    if (values.ContainsKey(rowKey))
                    {
                        blank_Null = NumberParser2.FormatDouble(NumberParser2.ParseDouble(Convert.ToString(values[rowKey])), StringTable.GetString(231478));
                    }
                }
                // Value cells are outlined but not filled, unlike the shaded heading and row-key
                // cells.
                writer.DrawRectangle(LinePen, x, CursorY, cellWidth, size.Height);
                writer.DrawString(blank_Null, BodyFont, BrushProvider.GetBrush(), x + cellWidth / ConstantProvider.GetSingle(3), CursorY, format);
                x += cellWidth;
            }

            x = margins.Left;
            CursorY += size.Height;
        }

        // If all columns fit within the step value, the offset jumps to the end and PrintPage
        // finishes after this page; otherwise it advances by the step, which comes from a separate
        // ConstantProvider entry than the column limit. With a step of 30 and 70 columns, offsets
        // go 0, 30, 60, 90, giving three pages.
        if (lstSEQLinks.Count <= ConstantProvider.GetInt32(41))
        {
            print_list_off = lstSEQLinks.Count;
        }
        else
        {
            print_list_off = checked(print_list_off + ConstantProvider.GetInt32(41));
        }
    }

    /// <summary>
    /// Print forwards to PrintPage; IsComplete reports the completion flag and Position the current
    /// cursor.
    /// </summary>
    internal void Print(ref PrintPageEventArgs e) => PrintPage(ref e);
    internal bool IsComplete => HasMorePages;
    internal float Position => CursorY;
}
