using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using PdfSharp.Pdf.IO;
using Xunit;

public class ExportTests
{
    // The item table as FillTables leaves it in the loader after an open.
    private static RecordLoader LoaderWithItems()
    {
        RecordLoader loader = new RecordLoader();
        DataTable items = Running.Get<DataTable>(loader, "PageTable");
        items.Columns.Add("Code");
        items.Columns.Add("Name");
        items.Rows.Add("A1", "Oak, red");
        items.Rows.Add("B2", "Pine \"white\"");
        return loader;
    }

    private static string TempFile(string ending) => Path.Combine(Path.GetTempPath(), "norrorix-export" + ending);

    [Fact]
    public void TheCsvExportWritesTheItemRowsQuoted()
    {
        string file = TempFile(".csv");
        new ch { eov = LoaderWithItems(), eow = file }.epb();

        Assert.Equal(new[] { "Code,Name", "A1,\"Oak, red\"", "B2,\"Pine \"\"white\"\"\"" }, File.ReadAllLines(file));
    }

    [Fact]
    public void TheSpreadsheetExportWritesAWorkbookAndTheTextOneTabSeparatedLines()
    {
        string workbook = TempFile(".xlsx");
        ProgressBar progress = new ProgressBar();
        new ExportJob(workbook, "") { eno = LoaderWithItems(), enp = true }.ens(ref progress, "Items");
        string text = TempFile(".txt");
        new ExportJob(text, "") { eno = LoaderWithItems() }.ens(ref progress, "Items");

        using (SpreadsheetDocument document = SpreadsheetDocument.Open(workbook, false))
        {
            Assert.Equal("Items", document.WorkbookPart.Workbook.Descendants<Sheet>().Single().Name.Value);
            Assert.Equal(3, document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Row>().Count());
        }
        Assert.Equal(new[] { "Code\tName", "A1\tOak, red", "B2\tPine \"white\"" }, File.ReadAllLines(text));
        Assert.Equal(2, progress.Maximum);
    }

    [Fact]
    public void TheReportExportWritesEveryPageThePrintPassCollectedAsAPdf()
    {
        string file = TempFile(".pdf");
        using (new Dialogs())
        using (MainForm form = Running.Start())
        {
            PrintContext.muj = new GraphicsWriter(Pens.Black);
            Running.PrintPages(form, 100, out int pages, StringTable.GetString(766483), StringTable.GetString(777882));

            cfy.ufs(PrintContext.muj.eap, file);

            Assert.Equal(pages, PdfReader.Open(file, PdfDocumentOpenMode.Import).PageCount);
            Assert.True(pages >= 2);
        }
    }
}
