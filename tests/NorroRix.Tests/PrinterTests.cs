using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using Xunit;

public class PrinterTests
{
    // The section keys MainForm.OnPrintPage hands to its printers, one per branch. Left out, as
    // they stop on the stand-in strings or on data only an open database gives: 768708 and 768726
    // (ReportPrinter2 reads its totals under other ids than CalculateTotals writes), 768874
    // (ReportPrinter24 likewise), 777663 (BackupRunner likewise), 775520 (ReportPrinter16 reads
    // the range table its failed load left empty) and 780503 (LedgerRowBuilder reads a setting no
    // load filled). 768660 (ReportPrinter7, which ends after one page when the report holds no
    // groups) has a test of its own below.
    public static IEnumerable<object[]> Sections() =>
        new[]
        {
            768940, 768801, 768586, 768522, 768461, 768305, 768258, 768193, 768140, 770008,
            769936, 769853, 769612, 769529, 769208, 766973, 766878, 766761, 766676, 766586, 766483, 766337, 776339, 778238,
            778083, 777981, 777882, 777745, 777542, 777354, 777227, 774937, 774815, 774585, 774442, 774313, 774157,
            775185, 780997, 782124, 781760, 781402, 779044, 778528, 778473, 778268,
        }.Select(key => new object[] { StringTable.GetString(key) });

    [Theory]
    [MemberData(nameof(Sections))]
    public void EachSectionPrinterDrawsItsPagesAndEnds(string section)
    {
        using (new Dialogs())
        using (MainForm form = Running.Start())
        {
            PrintContext.muj = new GraphicsWriter(Pens.Black);

            PrintPageEventArgs last = Running.PrintPages(form, 100, out int pages, section);

            // The run ends: the printer finishes its section, or it cancels the run after its
            // own message (no database is open, so its loads fail).
            Assert.InRange(pages, 1, 99);
            Assert.True(last.Cancel || !Running.Get<List<string>>(form, "itemNames").Contains(section));
        }
    }

    [Fact]
    public void ExportedTitleBlockPageHoldsTheTitleBlock()
    {
        using (new Dialogs())
        using (MainForm form = Running.Start())
        {
            PrintContext.muj = new GraphicsWriter(Pens.Black);

            Running.PrintPages(form, 100, out _, StringTable.GetString(766878));

            // TemplateLoader draws only its title block: a light grey box across the top margin
            // (x 50 to 800, from y 50), kept at twice the page units; its right end holds no text.
            using (Bitmap page = new Bitmap(PrintContext.muj.eap[0]))
                Assert.Equal(Color.LightGray.ToArgb(), page.GetPixel(1580, 104).ToArgb());
        }
    }

    [Fact]
    public void TheGroupTableSectionEndsAfterOnePageWhenTheReportHoldsNoGroups()
    {
        using (new Dialogs())
        using (MainForm form = Running.Start())
        {
            PrintContext.muj = new GraphicsWriter(Pens.Black);
            string section = StringTable.GetString(768660);

            // No database is open, so the report's group data holds no keys.
            PrintPageEventArgs last = Running.PrintPages(form, 100, out int pages, section);

            Assert.Equal(1, pages);
            Assert.False(last.HasMorePages);
            Assert.Empty(Running.Get<List<string>>(form, "itemNames"));
        }
    }
}
