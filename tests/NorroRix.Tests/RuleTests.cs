using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Xunit;

/// <summary>The rules the report sections rest on: buckets, breakdowns, charge splits, severities, page stores.</summary>
public class RuleTests
{
    private static string Text(double value) => value.ToString("R", CultureInfo.CurrentCulture);

    [Fact]
    public void ASizeTakesTheBucketOfTheFirstThresholdItStaysBelow()
    {
        Assert.Equal(ConstantProvider.ohc(4), CultureTags.GetBucketIndex(Text(ConstantProvider.ohf(128) - 0.5)));
        // The tests are strict, so a size equal to a threshold belongs to the next bucket up.
        Assert.Equal(ConstantProvider.ohc(52), CultureTags.GetBucketIndex(Text(ConstantProvider.ohf(128))));
        Assert.Equal(ConstantProvider.ohc(158), CultureTags.GetBucketIndex(Text(ConstantProvider.ohf(159))));
        Assert.Equal(ConstantProvider.ohc(159), CultureTags.GetBucketIndex(Text(ConstantProvider.ohf(160))));
        // NaN passes no less-than test and falls to the last bucket.
        Assert.Equal(ConstantProvider.ohc(159), CultureTags.GetBucketIndex(Text(double.NaN)));
    }

    [Fact]
    public void TruckTypesAreRefusedTheStockWhateverTheCount()
    {
        const string refused = "You are not permitted to use the chosen stock for this truck";
        foreach (string type in new[] { "Dump", "Trailer", "Flat bed", "Tipper", "Tipper Trailer" })
            foreach (string count in new[] { "0", "12", "13", "20" })
                Assert.Equal(refused, CultureTags.ValidateField("", type, count, ""));
        // A tipper would need a count of at least GetInt(21) = 13 and at most 12: no count passes.
        Assert.Equal("", CultureTags.ValidateField("", "Van", "12", ""));
    }

    [Fact]
    public void TheSecondaryBreakdownWeightsEachGroupsCachedScoreByItsShareOfTheMode()
    {
        var model = new ReportModel();
        var calculator = new ScenarioCalculator();
        string sep = StringTable.GetString(91867);
        string Key(string level) => string.Concat("acct", sep, "m", sep, "opt", sep, level, sep, "cat", sep, "items", sep, "amt", sep, "per", sep, "", sep, "code");
        Dictionary<string, double> Run(string firstWeight, string secondWeight)
        {
            // Only the entries under the mode count; the other key of each group is left out.
            model.GroupTotals["cat"] = new SortedDictionary<string, Hashtable>
            {
                ["g1"] = new Hashtable { ["m"] = firstWeight, ["other"] = "100" },
                ["g2"] = new Hashtable { ["m"] = secondWeight },
            };
            return calculator.BuildSecondaryBreakdown(model, true, 10.0, 2.0, 0.0, "acct", "m", "opt", "lvl", "cat", "items", "amt", "per", "", "code", 0f);
        }
        // Scores already worked out for a group are read from model.RowCache, not from the database.
        model.RowCache[Key("g1")] = 0.5;
        model.RowCache[Key("g2")] = 0.9;

        Dictionary<string, double> result = Run("1", "3");

        Assert.Equal(10.0 * (0.5 * 0.25 + 0.9 * 0.75), result[StringTable.GetString(96895)], 9);
        Assert.Equal(2.0 * (0.5 * 0.25 + 0.9 * 0.75), result[StringTable.GetString(96885)], 9);
        Assert.Equal(result[StringTable.GetString(96885)], result[StringTable.GetString(96859)]);
        // The score reported is the last group's; the third rate divides by the size squared, and
        // a size of 0 makes it infinite, which is written as 0.
        Assert.Equal(0.9, result[StringTable.GetString(96970)]);
        Assert.Equal(0.0, result[StringTable.GetString(96849)]);

        // With no weight at all every share is 0/0: the NaN sums are written as 0.
        result = Run("0", "0");
        Assert.Equal(0.0, result[StringTable.GetString(96895)]);
        Assert.Equal(0.0, result[StringTable.GetString(96885)]);
    }

    [Fact]
    public void ChargesAreTakenFromTheRowsAfterTheSeventhAndAddedToColumnGrandAndGroupTotals()
    {
        var report = new ReportModel { UseAlternate = true };
        string sep = StringTable.GetString(197622);
        foreach (var (offset, entries) in new[]
        {
            (0, new SortedDictionary<string, float> { ["a"] = 1.5f, ["b"] = 2f }),
            (1, new SortedDictionary<string, float> { ["a"] = 0.5f }),
            // Offset 2 is row 9, the last of ten: the walk stops one row short and never reads it.
            (2, new SortedDictionary<string, float> { ["a"] = 100f }),
        })
            report.dst["pre" + sep + "sec" + sep + offset] = entries;
        var totals = new SortedDictionary<string, Dictionary<string, float>>();

        // A blank column name files the amounts under the culture; the factor argument is replaced.
        RuleEvaluator.AllocateCharges("pre", "sec", "zz", " ", "", 99.0, 2.0, 0, 0, 0, report, new ArrayList(new object[10]), ref totals);

        float scale = (float)ConstantProvider.ohf(1) * 2f;
        Assert.Equal(new[] { "a", "b" }, totals.Keys);
        Assert.Contains("zz", totals["a"].Keys);
        Assert.Contains(StringTable.GetString(202740), totals["a"].Keys);
        // Column, grand total and one group total each hold the whole amount.
        Assert.Equal(3, totals["a"].Count);
        Assert.All(totals["a"].Values, v => Assert.Equal(2f * scale, v));
        Assert.All(totals["b"].Values, v => Assert.Equal(2f * scale, v));
    }

    [Fact]
    public void TheSeverityOfATruckTypeRisesWithItsFilledSlotsAndItsOptions()
    {
        string Resolve(Hashtable extra, params int[] filled)
        {
            var values = new Hashtable { [StringTable.GetString(289937)] = StringTable.GetString(370046) };
            // Every slot key 1–17 must be present, or no rule runs.
            for (int slot = 1; slot <= 17; slot++)
                values[StringTable.GetString(290007) + slot] = filled.Contains(slot) ? "x" : "";
            foreach (DictionaryEntry entry in extra)
                values[entry.Key] = entry.Value;
            return new StatusResolver().ResolveStatus(values, "", new ReportModel(), StringTable.GetString(361037));
        }
        var none = new Hashtable();
        string baseStatus = StringTable.GetString(290045), raised = StringTable.GetString(361039), severe = StringTable.GetString(361003);

        Assert.Equal(baseStatus, Resolve(none));
        Assert.Equal(raised, Resolve(none, 5));
        // One filled slot with option 369837 stays at the base.
        Assert.Equal(baseStatus, Resolve(new Hashtable { [StringTable.GetString(369837)] = "x" }, 5));
        // Slots counted are 5–12; four of them pass the limit of three.
        Assert.Equal(raised, Resolve(none, 1, 2, 3, 4, 13, 14, 15, 16, 17, 6));
        Assert.Equal(severe, Resolve(none, 5, 6, 7, 8));
        // A blocking option is most severe at once.
        Assert.Equal(severe, Resolve(new Hashtable { [StringTable.GetString(361013)] = "x" }));
        // A base result is raised one step by the value under key 368724.
        Assert.Equal(raised, Resolve(new Hashtable { [StringTable.GetString(368724)] = baseStatus }));
    }

    [Fact]
    public void EachPrinterAddsAnAmountToItsKeyAndToTheBucketTotalButKeepsThreeKeysOutOfIt()
    {
        void Check(object printer, string method, string total, string excluded)
        {
            var bucket = new Hashtable();
            Running.Call(printer, method, bucket, "a", 2.0);
            Running.Call(printer, method, bucket, "b", 3.5);
            Running.Call(printer, method, bucket, "a", 1.0);
            Running.Call(printer, method, bucket, excluded, 4.0);
            // Adding to the total itself is ignored, so nothing is counted twice.
            Running.Call(printer, method, bucket, total, 50.0);

            Assert.Equal(3.0, double.Parse(bucket["a"].ToString()));
            Assert.Equal(4.0, double.Parse(bucket[excluded].ToString()));
            Assert.Equal(6.5, double.Parse(bucket[total].ToString()));
        }
        Check(new ReportPrinter(), "AddValue", StringTable.GetString(250821), StringTable.GetString(250812));
        Check(new ReportPrinter4(), "AddToTotal", StringTable.GetString(148610), StringTable.GetString(148597));
    }

    // The section's groups as the loader's item table holds them, with the group settings the load gives.
    private static ReportPrinter13 GroupPages(MainForm form, params string[] groups)
    {
        PrintContext.muj = new GraphicsWriter(Pens.Black);
        DataTable items = Running.Get<DataTable>(Running.Get<RecordLoader>(form, "databaseLoader"), "PageTable");
        items.Columns.Add(StringTable.GetString(480754));
        foreach (string group in groups)
        {
            items.Rows.Add(group);
            Running.Get<ReportModel>(form, "options").Settings[group] = "";
        }
        return Running.Get<ReportPrinter13>(form, "reportPrinter13");
    }

    [Fact]
    public void ThePreviewStoresEachPageAndTheReplayAfterTheResetRedrawsTheStoredPages()
    {
        using (Dialogs dialogs = new Dialogs())
        using (MainForm form = Running.Start())
        {
            string section = StringTable.GetString(774815);
            ReportModel options = Running.Get<ReportModel>(form, "options");
            ReportPrinter13 printer = GroupPages(form, "g2", "g1");

            Running.PrintPages(form, 20, out int pages, section);

            // One copy per page, keyed by page number, recording the page's group, in sorted order.
            Assert.Equal(Enumerable.Range(1, pages), printer.PageMap.Keys.OrderBy(k => k));
            List<string> groups = printer.PageMap.OrderBy(p => p.Key).Select(p => (string)p.Value[StringTable.GetString(565978)]).ToList();
            Assert.Equal(new[] { "g1", "g2" }, groups.Distinct());
            Assert.Equal(groups.OrderBy(g => g, System.StringComparer.Ordinal), groups);
            Assert.True(printer.IsComplete);
            Assert.Equal(pages, options.PageCounter);
            // No database is open: the header's look-up runs to the loader's own message.
            Assert.All(dialogs.Captions, caption => Assert.Equal(StringTable.GetString(308930), caption));

            options.LayoutType = 2;
            Running.Call(form, "ResetPageCounters", new List<string> { section });

            Assert.True(options.UseStoredPages);
            Assert.Equal(0, options.PageCounter);
            Assert.Equal(new[] { StringTable.GetString(754974), StringTable.GetString(754941), StringTable.GetString(754922), section },
                Running.Get<List<string>>(form, "itemNames"));

            Dictionary<int, Hashtable> stored = printer.PageMap.ToDictionary(p => p.Key, p => p.Value);
            Running.PrintPages(form, 20, out int replayed, section);

            // The same pages again, drawn from the stored copies: none is added or replaced.
            Assert.Equal(pages, replayed);
            Assert.Equal(pages, options.PageCounter);
            Assert.Equal(stored.Keys, printer.PageMap.Keys);
            Assert.All(stored, page => Assert.Same(page.Value, printer.PageMap[page.Key]));
            Assert.Contains(stored.Values, page => ReferenceEquals(page, printer.RowValues));
            Assert.True(printer.IsComplete);
            Assert.Empty(Running.Get<List<string>>(form, "itemNames"));
        }
    }

    [Fact]
    public void EachLabelTableOfTheReportDocumentIsFilledSlotBySlotInKeyOrder()
    {
        using (var document = new ReportPrintDocument("report"))
        {
            string[] header = Running.Get<string[]>(document, "HeaderLabels");
            Assert.Equal(35, header.Length);
            Assert.Equal(StringTable.GetString(278238), header[0]);
            Assert.Equal(StringTable.GetString(282861), header[34]);
            string[] total = Running.Get<string[]>(document, "TotalLabels");
            Assert.Equal(new[] { 367471, 367469, 367466, 278211, 367461, 367458, 367436, 367346, 367329, 367326 }.Select(StringTable.GetString), total);
            // Every slot of every table is reached by a key: none is left empty.
            foreach (string name in new[] { "HeaderLabels", "PageLabels", "BodyLabels", "SummaryLabels", "DetailLabels", "NoteLabels" })
                Assert.DoesNotContain(null, Running.Get<string[]>(document, name));
            Assert.Equal(53, Running.Get<string[]>(document, "BodyLabels").Length);
        }
    }

    [Fact]
    public void PrintingThenExportingFromThePreviewStartsEachPassFromTheSavedList()
    {
        using (new Dialogs())
        using (MainForm form = Running.Start())
        {
            string section = StringTable.GetString(766483);
            List<string> saved = new List<string> { section };
            Running.Get<ReportModel>(form, "options").LayoutType = 0;

            // PrintPages resets from its one saved copy before printing and again before exporting.
            Running.Call(form, "ResetPageCounters", saved);
            Running.Call(form, "ResetPageCounters", saved);

            Assert.Equal(new[] { StringTable.GetString(754974), StringTable.GetString(754941), section }, Running.Get<List<string>>(form, "itemNames"));
            Assert.Equal(new[] { section }, saved);
        }
    }

    [Fact]
    public void EachStoredPageHeadsItsOwnGroup()
    {
        using (new Dialogs())
        using (MainForm form = Running.Start())
        {
            ReportPrinter13 printer = GroupPages(form, "g1", "g2");
            Running.Get<ReportModel>(form, "options").ColumnsPerPage = 10;

            Running.PrintPages(form, 20, out _, StringTable.GetString(774815));

            // The header of each page names the page's own group, not the first group printed.
            Assert.Equal(2, printer.PageMap.Count);
            Assert.All(printer.PageMap.Values, page => Assert.Equal(page[StringTable.GetString(565978)], page[StringTable.GetString(577507)]));
        }
    }

    [Fact]
    public void ARegionWithAFixedOverrideKeySendsTheMainShareToThatKey()
    {
        // Deductions apply (UseAlternate is false); the region value is the one that names the fixed key.
        var report = new ReportModel();
        report.dpk[StringTable.GetString(197593)] = StringTable.GetString(197500);
        string sep = StringTable.GetString(197622);
        string key = StringTable.GetString(197509);
        report.dst["pre" + sep + "sec" + sep + 0] = new SortedDictionary<string, float> { [key] = 10f };
        var totals = new SortedDictionary<string, Dictionary<string, float>>();

        RuleEvaluator.AllocateCharges("pre", "sec", StringTable.GetString(201068), " ", "", 1.0, 1.0, 0, 0, 0, report, new ArrayList(new object[10]), ref totals);

        Assert.Contains(StringTable.GetString(201039), totals.Keys);
        Assert.DoesNotContain(StringTable.GetString(200971), totals.Keys);
    }

    [Fact]
    public void TheSecondaryBreakdownOfALevelMissingFromItsCategoryIsZero()
    {
        var model = new ReportModel();
        model.GroupTotals["cat"] = new SortedDictionary<string, Hashtable> { ["g1"] = new Hashtable { ["m"] = "1" } };
        string sep = StringTable.GetString(91867);
        model.RowCache[string.Concat("acct", sep, "m", sep, "opt", sep, "lvl", sep, "cat", sep, "items", sep, "amt", sep, "per", sep, "", sep, "code")] = 0.5;

        // Not expanded, and the level has no group of its own in the category.
        Dictionary<string, double> result = new ScenarioCalculator().BuildSecondaryBreakdown(model, false, 10.0, 2.0, 0.0, "acct", "m", "opt", "lvl", "cat", "items", "amt", "per", "", "code", 0f);

        Assert.Equal(0.0, result[StringTable.GetString(96895)]);
        Assert.Equal(0.0, result[StringTable.GetString(96885)]);
    }
}
