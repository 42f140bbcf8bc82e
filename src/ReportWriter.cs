/*
 * Builds a multi-section delimited text report in an in-memory buffer and hands the finished
 * buffer to FileOps.WriteToFile. Export first runs CollectGroups, which links each project key of
 * Settings.ScenarioResults to staff groups through chained Host.FillRecordMaps lookups and stores
 * one page-table map per project and group in groupedRows. WriteFile then writes in a fixed order:
 * a lead line, the project header block, WriteSection for primaryRows and secondaryRows,
 * WriteZoneSection for tertiaryRows, one WriteGroupSection per grouped map, and WriteSummary for
 * summaryRows. The row writers share the writer, the locale text inside every row's lead,
 * columnKeys as the column order, and the translations map. Any of the four row maps may be null,
 * and its section then writes nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

internal sealed class ReportWriter {
  /// <summary>
  /// Record source for every FillRecordMaps lookup here; it is also handed to ReportRecord,
  /// CultureTags.CollectRecords and PathResolver.ReadConfigOrDefault.
  /// </summary>
  internal RecordLoader Host;
  /// <summary>
  /// Report model read throughout: dpk supplies the first two fields of every lead text, ReportMode
  /// and UseAlternate pick variant fields, and its rate, total and text dictionaries feed
  /// individual rows. It is also given to each ReportRecord and CultureTags helper.
  /// </summary>
  internal ReportModel Settings;

  private DataGridView grid = new DataGridView();

  private ProgressBar progressBar;

  /// <summary>
  /// Titles of the first line of the project header block, written as 18 separator-terminated
  /// fields.
  /// </summary>
  private string[] projectHeaders = new string[] {
    StringTable.GetString(161461), StringTable.GetString(229911), StringTable.GetString(229711), StringTable.GetString(229704),
    StringTable.GetString(229701), StringTable.GetString(230789), StringTable.GetString(236439), StringTable.GetString(236408),
    StringTable.GetString(236399), StringTable.GetString(236006), StringTable.GetString(235992), StringTable.GetString(235988),
    StringTable.GetString(235983), StringTable.GetString(235926), StringTable.GetString(235908), StringTable.GetString(235851),
    StringTable.GetString(235842), StringTable.GetString(235836) };
  private string[] extendedHeaders = new string[] {
    StringTable.GetString(161461), StringTable.GetString(229911), StringTable.GetString(229711), StringTable.GetString(229704),
    StringTable.GetString(229701), StringTable.GetString(230789), StringTable.GetString(235825), StringTable.GetString(235776),
    StringTable.GetString(235763), StringTable.GetString(235744), StringTable.GetString(234063), StringTable.GetString(234061),
    StringTable.GetString(234059), StringTable.GetString(234057), StringTable.GetString(234055), StringTable.GetString(234053),
    StringTable.GetString(234050), StringTable.GetString(234047), StringTable.GetString(234044), StringTable.GetString(234042),
    StringTable.GetString(234039), StringTable.GetString(234037), StringTable.GetString(234035), StringTable.GetString(234033),
    StringTable.GetString(234030), StringTable.GetString(234027), StringTable.GetString(234024) };
  /// <summary>
  /// Titles written as the last line of the project header block, just before the first
  /// WriteSection output.
  /// </summary>
  private string[] costHeaders = new string[] {
    StringTable.GetString(161461), StringTable.GetString(229911), StringTable.GetString(229711), StringTable.GetString(229704),
    StringTable.GetString(229701), StringTable.GetString(234018), StringTable.GetString(234012), StringTable.GetString(235825),
    StringTable.GetString(235776), StringTable.GetString(235763), StringTable.GetString(235744), StringTable.GetString(234063),
    StringTable.GetString(234061), StringTable.GetString(234059), StringTable.GetString(234057), StringTable.GetString(234055),
    StringTable.GetString(234053), StringTable.GetString(234050), StringTable.GetString(234047), StringTable.GetString(234044),
    StringTable.GetString(234042), StringTable.GetString(234039), StringTable.GetString(234037), StringTable.GetString(234035),
    StringTable.GetString(234033), StringTable.GetString(234030), StringTable.GetString(234027), StringTable.GetString(234024) };
  /// <summary>
  /// Column order shared by WriteSection, WriteZoneSection and WriteGroupSection: every regular
  /// data row prints one field per key here, and the per-record column masks are keyed by these
  /// same strings. For the first four rows of a record, keys at positions 2 through 18 (all but the
  /// first two and the last) go through CultureTags.NormalizeCulture before lookup.
  /// </summary>
  private string[] columnKeys = new string[] {
    StringTable.GetString(233925), StringTable.GetString(233919), StringTable.GetString(235744), StringTable.GetString(234063),
    StringTable.GetString(234061), StringTable.GetString(234059), StringTable.GetString(234057), StringTable.GetString(234055),
    StringTable.GetString(233891), StringTable.GetString(233876), StringTable.GetString(233779), StringTable.GetString(234044),
    StringTable.GetString(233776), StringTable.GetString(234039), StringTable.GetString(233770), StringTable.GetString(234035),
    StringTable.GetString(233767), StringTable.GetString(198386), StringTable.GetString(234027), StringTable.GetString(198372) };
    /// <summary>
    /// Row maps read by the section writers with integer keys. WriteSection reads keys 1 through
    /// Count, so a map must hold exactly those keys; a gap raises KeyNotFoundException from the
    /// dictionary indexer.
    /// </summary>
    internal Dictionary<int, Hashtable> primaryRows;
    internal Dictionary<int, Hashtable> secondaryRows;
    /// <summary>
    /// Passed to WriteZoneSection, then reassigned by WriteFile to each grouped map in turn before
    /// WriteGroupSection, so after a run it refers to the last group's tables, or stays as it was
    /// if groupedRows holds no groups.
    /// </summary>
    internal Dictionary<int, Hashtable> tertiaryRows;
    /// <summary>
    /// Records for WriteSummary, written in the order the dictionary enumerates them; the keys are
    /// not sorted first.
    /// </summary>
    internal Dictionary<int, Hashtable> summaryRows;
    /// <summary>
    /// Field values keyed by field name, reloaded by LoadTranslations for each record code in
    /// WriteSection and read for rows whose key has a fixed 19-character prefix. ReadFlag also
    /// clears it.
    /// </summary>
    internal Dictionary<string, string> translations = new Dictionary<string, string>();
    /// <summary>
    /// Per record code, the value of one column from one row in WriteSection; a later record with
    /// the same code overwrites an earlier one.
    /// </summary>
    internal Dictionary<string, string> overrides = new Dictionary<string, string>();
    /// <summary>
    /// Project key, then staff group key, then a copy of the page tables ReportRecord built for
    /// that pair; WriteFile walks it project by project to write the group sections.
    /// </summary>
    internal Dictionary<string, Dictionary<string, Dictionary<int, Hashtable>>> groupedRows = new Dictionary<string, Dictionary<string, Dictionary<int, Hashtable>>>();

    /// <summary>
    /// Created in WriteFile over buffer and used by every write method, so those methods can only
    /// run inside WriteFile's try block.
    /// </summary>
    private StreamWriter writer;
    private MemoryStream buffer = new MemoryStream();
    private string locale = "";


    /// <summary>
    /// Collects the staff groups and then writes the file; the order matters because WriteFile
    /// reads groupedRows, which only CollectGroups fills. An instance handles one export: a second
    /// call would Add the same project keys to groupedRows again, which Dictionary.Add rejects with
    /// ArgumentException. Exceptions from either phase reach the caller.
    /// </summary>
    internal void Export(ref ProgressBar b, string d) {
      progressBar = b;
      try {
        CollectGroups();
        WriteFile(d);
      } catch (System.Exception e) {
        throw e;
      }
    }

    /// <summary>
    /// Builds groupedRows in three passes: seed one empty group list per ScenarioResults key, fill
    /// each list through two chained lookups per project, then build and copy one set of page
    /// tables per project and group. Example: a project's first lookup returns two rows whose
    /// second lookups yield codes c1 and c2, and GroupMembers holds A:[c1] and B:[c1,c2]. The
    /// project's list becomes A then B, in GroupMembers enumeration order, and B is added only once
    /// although it matches twice.
    /// </summary>
    private void CollectGroups() {
      Dictionary<string, List<string>> d = new Dictionary<string, List<string>>();
      // One ReportRecord is reused for every project and group; only pageTables, basePath and
      // currentGroup change between BuildReport calls.
      ReportRecord g = new ReportRecord();
      ArrayList y;
      // Reused and passed by ref for every project's first lookup; the loop reads whatever it
      // holds after a successful call.
      ArrayList b = new ArrayList();
      g.settings = Settings;
      g.dataSource = Host;

      // Each project key in ScenarioResults gets a list of staff groups. Projects that match no group still
      // get an empty list and so an empty entry in groupedRows.
      foreach (string e in Settings.ScenarioResults.Keys) {
        if (!d.ContainsKey(e)) {
          d.Add(e, new List<string>());
        }
      }

      foreach (string e in d.Keys) {
        // Filter for the first lookup: the project key, passed through InputValidator.opf, between
        // two fixed texts.
        string h = StringTable.GetString(46148) + InputValidator.opf(e) + StringTable.GetString(56057);
        if (Host.FillRecordMaps(ref b, StringTable.GetString(56053), StringTable.GetString(56034), h, true)) {
          for (int m = 0; m < b.Count; m++) {
            // Each returned row must be a Hashtable; its value under the same field name given to
            // the lookup drives the second lookup.
            string x = Convert.ToString(((Hashtable)b[m])[StringTable.GetString(56034)]);
            y = new ArrayList();
            h = StringTable.GetString(55992) + InputValidator.opf(x);
            if (Host.FillRecordMaps(ref y, StringTable.GetString(56013), StringTable.GetString(56002), h, true) && y.Count > 0) {
              // A successful lookup that returns no rows is skipped.
              string z = Convert.ToString(((Hashtable)y[0])[StringTable.GetString(55976)]);
              // A project gains every group whose member list contains the code; GroupMembers
              // values must be ArrayLists or the cast throws InvalidCastException.
              foreach (string key in Settings.GroupMembers.Keys) {
                if (((ArrayList)Settings.GroupMembers[key]).Contains(z)) {
                  List<string> list = d[e];
                  // Several rows can map to the same group, so this check keeps each group once
                  // per project.
                  if (!list.Contains(key)) {
                    list.Add(key);
                  }
                }
              }
            }
          }
        }
      }

      foreach (string e in d.Keys) {
        // Every project gets a key here, even one with no groups; its inner map stays empty and so
        // writes no group section.
        groupedRows.Add(e, new Dictionary<string, Dictionary<int, Hashtable>>());
        Dictionary<string, Dictionary<int, Hashtable>> dr = groupedRows[e];
        List<string> x = d[e];
        for (int n = 0; n < x.Count; n++) {
          // Cleared before each build so tables from the previous group do not carry into this
          // one.
          g.pageTables.Clear();
          g.basePath = e;
          g.currentGroup = x[n];
          g.BuildReport();
          // Copied because g.pageTables is cleared for the next group; the copy is shallow, so its
          // Hashtable values are the same objects BuildReport stored.
          dr.Add(x[n], new Dictionary<int, Hashtable>(g.pageTables));
        }
      }
    }

    /// <summary>
    /// Builds the whole report in buffer and writes it to path b. Returns true on every normal
    /// exit, including when the user declines; failures surface as exceptions.
    /// </summary>
    private bool WriteFile(string b) {
      // In this ReportMode a fixed suffix, one of two chosen by UseAlternate, is inserted before
      // the last four characters of the path. The path must therefore be at least four characters
      // long, or Insert throws ArgumentOutOfRangeException. Example: "out.csv" has length 7, so
      // the text goes in at index 3, just before ".csv".
      if (Settings.ReportMode == StringTable.GetString(55587))
      {
          if (Settings.UseAlternate)
          {
              b = b.Insert(b.Length - 4, StringTable.GetString(53896));
          }
          else
          {
              b = b.Insert(b.Length - 4, StringTable.GetString(53890));
          }
      }

      // When IsNullOrEmpty.pne accepts the path, the user is asked a yes/no question; answering No
      // ends the export with nothing written and no writer created.
      if (IsNullOrEmpty.pne(b) && MessageBox.Show(StringTable.GetString(53875), StringTable.GetString(53811), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
      {
          return true;
      }
      // All text is built in the in-memory buffer and passed to FileOps.WriteToFile only after every
      // section is written. An exception before that point hands nothing on.
      writer = new StreamWriter(buffer, EncodingProvider.ppn());
      // locale stays empty unless LayoutType is 1. It is part of the lead text of every row.
      if (Settings.LayoutType == 1) {
        locale = StringTable.GetString(53778);
      }

      try {
        // Sections follow in a fixed order and all append to the same writer; a section whose row
        // map is null adds nothing.
        writer.WriteLine(StringTable.GetString(53666));
        WriteProjectHeader();
        WriteSection(StringTable.GetString(53663), primaryRows);
        WriteSection(StringTable.GetString(53661), secondaryRows);
        WriteZoneSection(StringTable.GetString(53659), tertiaryRows);

        // One group section per project and group pair, in groupedRows enumeration order; projects
        // with no groups add nothing.
        foreach (string pname in groupedRows.Keys)
        {
            Dictionary<string, Dictionary<int, Hashtable>> pdic = groupedRows[pname];
            foreach (string staffcode in pdic.Keys)
            {
                tertiaryRows = pdic[staffcode];
                WriteGroupSection(StringTable.GetString(53657), tertiaryRows);
            }
        }
        WriteSummary(summaryRows);
        // Close flushes the writer's pending text into buffer, which has to happen before the
        // buffer goes to FileOps.WriteToFile.
        writer.Close();
        FileOps.WriteToFile(buffer, b);
        writer.Dispose();
      } catch (Exception ex) {
        // On failure the writer is disposed and the exception passes up to Export's caller; a
        // failure inside any section happens before FileOps.WriteToFile runs.
        writer.Dispose();
        throw ex;
      }
      return true;
    }

    /// <summary>
    /// Writes the opening block: the projectHeaders line, one project values line, a blank line, a
    /// titled line of eight fields from the first record of one lookup, another blank line, a
    /// titled rate table with one line per record of a second lookup, a blank line, and the
    /// costHeaders line. Every field ends with sep, so each line ends in a separator.
    /// </summary>
    private bool WriteProjectHeader() {
      string sep = StringTable.GetString(60177);
      string b = "";
      ArrayList d = new ArrayList();
      Hashtable e = new Hashtable();
      Hashtable g;

      for (int n = 0; n < projectHeaders.Length; n++) {
        b = b + projectHeaders[n] + sep;
      }
      writer.WriteLine(b);

      // The project line opens like every section row: two dpk fields, then locale and a fixed
      // text.
      b = Convert.ToString(Settings.dpk[StringTable.GetString(59894)]) + sep
        + Convert.ToString(Settings.dpk[StringTable.GetString(59879)]) + sep
        + locale + StringTable.GetString(59853);
      b = b + Settings.dmw + sep;
      b = b + Settings.dmv + sep;
      b = b + Convert.ToString(Settings.dpk[StringTable.GetString(60172)]) + sep;
      // Takes one field of the first record; when the lookup fails or returns nothing, an empty
      // field keeps the later columns in place.
      if (Host.FillRecordMaps(ref d, StringTable.GetString(59932), StringTable.GetString(59904), "", true) && d.Count > 0) {
        g = (Hashtable)d[0];
        b = b + Convert.ToString(g[StringTable.GetString(59828)]) + sep;
      } else {
        b = b + sep;
      }
      b = b + Settings.Culture + sep;
      b = b + PathResolver.TrimTrailingSeparators(Convert.ToString(Settings.dpk[StringTable.GetString(59753)]), true) + sep;
      b = b + PathResolver.ResolveCachedValue(Convert.ToString(Settings.dpk[StringTable.GetString(61896)])) + sep;
      b = b + PathResolver.ResolveCachedAlias(Convert.ToString(Settings.dpk[StringTable.GetString(61507)])) + sep;
      b = b + Convert.ToString(Settings.dpk[StringTable.GetString(60172)]) + sep;
      b = b + StringTable.GetString(61494) + Settings.dnb + sep;
      b = b + Settings.DefaultPath + sep;
      // The final field of the project line depends on ReportMode and UseAlternate together. Any other ReportMode gives
      // the third text.
      if (Settings.ReportMode == StringTable.GetString(61489)) {
        if (Settings.UseAlternate) {
          b = b + StringTable.GetString(61486);
        } else {
          b = b + StringTable.GetString(61480);
        }
      } else {
        b = b + StringTable.GetString(61476);
      }
      writer.WriteLine(b);

      writer.WriteLine("");
      // Maps unit codes from the record to display texts; a unit not listed here prints as an
      // empty field.
      e[StringTable.GetString(5130)] = StringTable.GetString(11262);
      e[StringTable.GetString(63476)] = StringTable.GetString(63453);
      e[StringTable.GetString(11247)] = StringTable.GetString(11215);
      e[StringTable.GetString(63437)] = StringTable.GetString(63373);
      e[StringTable.GetString(11159)] = StringTable.GetString(11136);
      e[StringTable.GetString(11192)] = StringTable.GetString(11168);
      e[StringTable.GetString(63338)] = StringTable.GetString(63318);
      e[StringTable.GetString(61468)] = StringTable.GetString(61449);
      e[StringTable.GetString(63365)] = StringTable.GetString(63346);
      e[StringTable.GetString(5609)] = StringTable.GetString(5579);
      e[StringTable.GetString(5683)] = StringTable.GetString(5663);
      string[] l = new string[] {
        StringTable.GetString(5377), StringTable.GetString(5346), StringTable.GetString(5319), StringTable.GetString(5282),
        StringTable.GetString(5256), StringTable.GetString(5193), StringTable.GetString(5175), StringTable.GetString(5147) };
      b = "";
      for (int p = 0; p < l.Length; p++) {
        b = b + l[p] + sep;
      }
      writer.WriteLine(b);
      b = "";
      // Repeats the first lookup. If it succeeds, the line is written even with no records, and it
      // is then empty; if it fails, no line is written at all.
      if (Host.FillRecordMaps(ref d, StringTable.GetString(59932), StringTable.GetString(59904), "", true)) {
        if (d.Count > 0) {
          g = (Hashtable)d[0];
          b = b + Convert.ToString(g[StringTable.GetString(11128)]) + sep;
          b = b + Convert.ToString(g[StringTable.GetString(11110)]) + sep;
          b = b + Convert.ToString(g[StringTable.GetString(11092)]) + sep;
          b = b + Convert.ToString(g[StringTable.GetString(11061)]) + sep;
          string unit = Convert.ToString(g[StringTable.GetString(11025)]);
          if (e.ContainsKey(unit)) {
            b = b + Convert.ToString(e[unit]) + sep;
          } else {
            b = b + sep;
          }
          b = b + Convert.ToString(g[StringTable.GetString(11000)]) + sep;
          b = b + Convert.ToString(g[StringTable.GetString(10935)]) + sep;
          b = b + Convert.ToString(g[StringTable.GetString(10913)]) + sep;
        }
        writer.WriteLine(b);
      }

      writer.WriteLine("");
      string[] m = new string[] {
        StringTable.GetString(10879), StringTable.GetString(10864), StringTable.GetString(10847),
        StringTable.GetString(10710), StringTable.GetString(10657), StringTable.GetString(10510) };
      b = "";
      for (int r = 0; r < m.Length; r++) {
        b = b + m[r] + sep;
      }
      writer.WriteLine(b);
      b = "";
      // One rate line per record: three record fields, then three rates scaled by the record's
      // amount over drt for its code, but only when the code is in both dsi and drt. Example: a
      // rate of 10, an amount of 50 and a drt value of 200 give 10 * (50 / 200) = 2.5. A code
      // missing from either dictionary leaves the line at three fields. A missing rate key leaves
      // an empty field, so the other two keep their places.
      if (Host.FillRecordMaps(ref d, StringTable.GetString(10497), StringTable.GetString(59904), "", true)) {
        for (int t = 0; t < d.Count; t++) {
          g = (Hashtable)d[t];
          b = "";
          b = b + Convert.ToString(g[StringTable.GetString(10474)]) + sep;
          b = b + Convert.ToString(g[StringTable.GetString(10445)]) + sep;
          b = b + Convert.ToString(g[StringTable.GetString(11875)]) + sep;
          string x = Convert.ToString(g[StringTable.GetString(10474)]);
          float y = NumberParser2.ParseFloat(Convert.ToString(g[StringTable.GetString(11875)]));
          if (Settings.dsi.ContainsKey(x) && Settings.drt.ContainsKey(x)) {
            // This is float division, so a drt value of 0 writes Infinity or NaN into the text
            // rather than raising an exception.
            float z = Settings.drt[x];
            var rates = Settings.dsi[x];
            float value;
            if (rates.ContainsKey(StringTable.GetString(11855))) {
              value = NumberParser2.ParseFloat(rates[StringTable.GetString(11855)]) * (y / z);
              b = b + value.ToString() + sep;
            } else {
              b = b + sep;
            }
            if (rates.ContainsKey(StringTable.GetString(11838))) {
              value = NumberParser2.ParseFloat(rates[StringTable.GetString(11838)]) * (y / z);
              b = b + value.ToString() + sep;
            } else {
              b = b + sep;
            }
            if (rates.ContainsKey(StringTable.GetString(11767))) {
              value = NumberParser2.ParseFloat(rates[StringTable.GetString(11767)]) * (y / z);
              b = b + value.ToString() + sep;
            } else {
              b = b + sep;
            }
          }
          writer.WriteLine(b);
        }
      }
      writer.WriteLine("");
      b = "";
      for (int by = 0; by < costHeaders.Length; by++) {
        b = b + costHeaders[by] + sep;
      }
      writer.WriteLine(b);
      return true;
    }

    /// <summary>
    /// Writes one section from records keyed 1..Count. Each kept record gets two heading lines,
    /// then one line per row. For each row, e gives the label, g the record key of the row's
    /// Hashtable and l the number format, all indexed together by row. Section name b decides
    /// record filtering, deduplication, the heading totals and the special rows.
    /// </summary>
    private bool WriteSection(string b, Dictionary<int, Hashtable> d) {
      string sep = StringTable.GetString(85384);
      string[] e = new string[] {
        StringTable.GetString(8821), StringTable.GetString(8779), StringTable.GetString(8757), StringTable.GetString(8741),
        StringTable.GetString(8727), StringTable.GetString(8715), StringTable.GetString(8708), StringTable.GetString(8696),
        StringTable.GetString(8684), StringTable.GetString(8666), StringTable.GetString(8651), StringTable.GetString(8643),
        StringTable.GetString(8635), StringTable.GetString(8624), StringTable.GetString(8609), StringTable.GetString(8588),
        StringTable.GetString(8568), StringTable.GetString(8542), StringTable.GetString(8524), StringTable.GetString(8510),
        StringTable.GetString(8498), StringTable.GetString(8478), StringTable.GetString(8458), StringTable.GetString(8441),
        StringTable.GetString(8426), StringTable.GetString(8411), StringTable.GetString(8396), StringTable.GetString(8388),
        StringTable.GetString(8374), StringTable.GetString(8356), StringTable.GetString(16748), StringTable.GetString(16664),
        StringTable.GetString(16632), StringTable.GetString(16569), StringTable.GetString(16546), StringTable.GetString(16524),
        StringTable.GetString(16499), StringTable.GetString(16472), StringTable.GetString(16435), StringTable.GetString(18363),
        StringTable.GetString(18269), StringTable.GetString(126725), StringTable.GetString(126683), StringTable.GetString(125953),
        StringTable.GetString(123719), StringTable.GetString(123473), StringTable.GetString(123411), StringTable.GetString(123239),
        StringTable.GetString(123229), StringTable.GetString(123202), StringTable.GetString(123192), StringTable.GetString(123181),
        StringTable.GetString(123166), StringTable.GetString(68300), StringTable.GetString(68282), StringTable.GetString(68271),
        StringTable.GetString(68252), StringTable.GetString(68247), StringTable.GetString(68239), StringTable.GetString(68230),
        StringTable.GetString(68212) };
      string[] g = new string[] {
        StringTable.GetString(67990), StringTable.GetString(67929), StringTable.GetString(67921), StringTable.GetString(67913),
        StringTable.GetString(67903), StringTable.GetString(67894), StringTable.GetString(67887), StringTable.GetString(67876),
        StringTable.GetString(67865), StringTable.GetString(67856), StringTable.GetString(67811), StringTable.GetString(66518),
        StringTable.GetString(66479), StringTable.GetString(66455), StringTable.GetString(66431), StringTable.GetString(66423),
        StringTable.GetString(66396), StringTable.GetString(66375), StringTable.GetString(66358), StringTable.GetString(66339),
        StringTable.GetString(66142), StringTable.GetString(66124), StringTable.GetString(66109), StringTable.GetString(66097),
        StringTable.GetString(66080), StringTable.GetString(66065), StringTable.GetString(66029), StringTable.GetString(66016),
        StringTable.GetString(66008), StringTable.GetString(66003), StringTable.GetString(65975), StringTable.GetString(72710),
        StringTable.GetString(70649), StringTable.GetString(81174), StringTable.GetString(81162), StringTable.GetString(81149),
        StringTable.GetString(81139), StringTable.GetString(80991), StringTable.GetString(80948), StringTable.GetString(80926),
        StringTable.GetString(80916), StringTable.GetString(80906), StringTable.GetString(80896), StringTable.GetString(78843),
        StringTable.GetString(78837), StringTable.GetString(78239), StringTable.GetString(84607), StringTable.GetString(84599),
        StringTable.GetString(84591), StringTable.GetString(84585), StringTable.GetString(84572), StringTable.GetString(84566),
        StringTable.GetString(84560), StringTable.GetString(84554), StringTable.GetString(84241), StringTable.GetString(84127),
        StringTable.GetString(68252), StringTable.GetString(84025), StringTable.GetString(83991), StringTable.GetString(85967),
        StringTable.GetString(85931) };
      string f = StringTable.GetString(68177);
      // Per-row number formats parallel to e and g; an empty entry, as for the first four rows,
      // leaves that row's values unformatted.
      string[] l = new string[] {
        "", "", "", "",
        f, f, f, f, f, f, f, f, f, f,
        f, f, f, f, f, f, f, f, f, f,
        f, f, f, f, f, f, f, f, f, f,
        f, f, f, f, f, f, f, f, f, f,
        f, f, f, f, f, f, f,
        "", "", "", "",
        f, f,
        "", "", "", "" };
      Hashtable n = null;
      string p;
      string r;
      string t;
      string x = "";
      string y = "";
      List<string> seen = new List<string>();
      string lead = Convert.ToString(Settings.dpk[StringTable.GetString(85399)]) + sep
        + Convert.ToString(Settings.dpk[StringTable.GetString(85343)]) + sep
        + locale + StringTable.GetString(92243);

      // In this ReportMode all three row arrays gain one extra row, whose key marks a nested
      // per-item table handled separately below.
      if (Settings.ReportMode == StringTable.GetString(68180)) {
        Array.Resize(ref e, e.Length + 1);
        Array.Resize(ref g, g.Length + 1);
        Array.Resize(ref l, l.Length + 1);
        e[e.Length - 1] = StringTable.GetString(85890);
        g[g.Length - 1] = StringTable.GetString(85875);
        l[l.Length - 1] = StringTable.GetString(85854);
      }
      int z;
      // Only this section prints every row; the others omit the last four. Example: with 61 rows
      // the others print rows 0 through 56, and with the extra ReportMode row (62 rows) that row
      // falls among the omitted ones.
      if (b == StringTable.GetString(85848)) {
        z = g.Length;
      } else {
        z = g.Length - 4;
      }
      if (d == null) {
        return true;
      }

      for (int by = 0; by < d.Count; by++) {
        Hashtable m = d[by + 1];
        // For two section names, records whose field lacks the fixed text are skipped; other
        // sections keep every record.
        if (b == StringTable.GetString(85843)) {
          if (Convert.ToString(m[StringTable.GetString(85838)]).IndexOf(StringTable.GetString(85828)) == -1) {
            continue;
          }
        } else if (b == StringTable.GetString(85848) && Convert.ToString(m[StringTable.GetString(85823)]).IndexOf(StringTable.GetString(85807)) == -1) {
          continue;
        }

        // Column masks restart for each record, with every column masked.
        Dictionary<string, bool> flags = new Dictionary<string, bool>();
        for (int k = 0; k < columnKeys.Length; k++) {
          flags[columnKeys[k]] = false;
        }

        for (int ds = 0; ds < z; ds++) {
          t = g[ds];
          // In this section and ReportMode, one regular row also takes the nested table key and
          // the label of the appended row.
          if (b == StringTable.GetString(85843) && t == StringTable.GetString(84025) && Settings.ReportMode == StringTable.GetString(68180)) {
            t = StringTable.GetString(85875);
            e[ds] = StringTable.GetString(85890);
          }
          // This row is left out of this section entirely.
          if (b == StringTable.GetString(85843) && t == StringTable.GetString(66016)) {
            continue;
          }
          // The nested table key holds a dictionary, not a Hashtable, so n keeps the previous
          // row's table for it.
          if (t != StringTable.GetString(85875)) {
            n = (Hashtable)m[t];
          }

          // Row 0 sets the heading texts x and y and checks for duplicates, where break drops all
          // rows of a repeated record. In one section the seen key is a constant, so only its
          // first kept record is written; in the other, duplicates are found by code. For any
          // other section name, x and y keep their earlier values, which are empty at first.
          if (ds == 0) {
            if (b == StringTable.GetString(85843)) {
              x = StringTable.GetString(85843);
              y = StringTable.GetString(85768);
              if (seen.Contains(StringTable.GetString(85535))) {
                break;
              }
              seen.Add(StringTable.GetString(85535));
            } else if (b == StringTable.GetString(85848)) {
              string key = Convert.ToString(m[StringTable.GetString(85478)]) + StringTable.GetString(85451);
              x = StringTable.GetString(85848);
              y = Convert.ToString(m[StringTable.GetString(85478)]);
              if (seen.Contains(key)) {
                break;
              }
              seen.Add(key);
            }

            // Two heading lines: the sum of the two totals, then the first total alone. Example: a
            // dnv of 3 and a dnw of 2 print 5, then 3.
            if (b == StringTable.GetString(85843)) {
              float total = Settings.dnv + Settings.dnw;
              p = lead + x + sep + y + StringTable.GetString(93423) + total.ToString() + sep;
              writer.WriteLine(p);
              p = lead + x + sep + y + StringTable.GetString(93374) + Settings.dnv.ToString() + sep;
              writer.WriteLine(p);
            } else if (b == StringTable.GetString(85848)) {
              string code = Convert.ToString(m[StringTable.GetString(85478)]);
              // drt and drs must both hold the code, or the indexer throws KeyNotFoundException.
              float total = Settings.drt[code] + Settings.drs[code];
              p = lead + x + sep + y + StringTable.GetString(93423) + total.ToString() + sep;
              writer.WriteLine(p);
              float own = Settings.drt[code];
              p = lead + x + sep + y + StringTable.GetString(93374) + own.ToString() + sep;
              writer.WriteLine(p);
              // Refreshes translations for this code before its rows, which read it for prefixed
              // keys.
              LoadTranslations(y);
            }
          }

          // Start of each row line: lead, the heading texts and the row label.
          p = lead + x + sep + y + StringTable.GetString(91094) + e[ds] + sep;
          // Nested table row. Each item gets one line: the row prefix cut by SubstringFromStart to
          // its length minus one, a fixed text, the item name, then one formatted cell per column.
          // Missing cells and the listed formatted results print empty. An empty table writes
          // nothing, and p is cleared so no plain line follows.
          if (t == StringTable.GetString(85875)) {
            Dictionary<string, Dictionary<string, double>> dy = (Dictionary<string, Dictionary<string, double>>)m[t];
            if (dy.Count > 0) {
              foreach (string ex in dy.Keys) {
                string ey = ShapeSerialization.SubstringFromStart(p, p.Length - 1) + StringTable.GetString(97412) + ex + sep;
                Dictionary<string, double> ez = dy[ex];
                for (int id = 0; id < columnKeys.Length; id++) {
                  string cell = columnKeys[id];
                  if (ez.ContainsKey(cell)) {
                    double amount = ez[cell];
                    cell = amount.ToString(StringTable.GetString(68177));
                    if (cell == StringTable.GetString(97410) || cell == StringTable.GetString(97405)
                      || cell == StringTable.GetString(97401) || cell == StringTable.GetString(97399)) {
                      cell = "";
                    }
                  } else {
                    cell = "";
                  }
                  ey = ey + cell + sep;
                }
                writer.WriteLine(ey);
              }
            }
            p = "";
          } else {
            for (int col = 0; col < columnKeys.Length; col++) {
              r = columnKeys[col];
              // The normalized key is used only for lookup; masks stay keyed by the original
              // column key.
              if (ds < 4 && col > 1 && col < columnKeys.Length - 1) {
                r = CultureTags.NormalizeCulture(r);
              }
              // This text row fills only one column, from SavedValues in one section and from
              // dse[y] in the other, which throws if y is absent; every other column is empty.
              if (g[ds] == StringTable.GetString(68252)) {
                if (b == StringTable.GetString(85843) && columnKeys[col] == StringTable.GetString(85535)) {
                  r = Convert.ToString(Settings.SavedValues[StringTable.GetString(164918)]);
                } else if (b == StringTable.GetString(85848) && columnKeys[col] == StringTable.GetString(85535)) {
                  r = Settings.dse[y];
                } else {
                  r = "";
                }
              } else if (ShapeSerialization.SubstringFromStart(t, 19) == StringTable.GetString(164883)) {
                if (b == StringTable.GetString(85848) && translations.ContainsKey(t) && columnKeys[col] == StringTable.GetString(85535)) {
                  r = translations[t];
                } else {
                  r = "";
                }
              } else if (n.ContainsKey(r)) {
                r = Convert.ToString(n[r]);
                // The row whose key is g[4] sets the masks: an empty value or this fixed text
                // masks its column, and anything else unmasks it. Rows after index 4 then blank
                // masked columns, so a column missing from row 4 stays blank below it.
                if (g[ds] == StringTable.GetString(67903) && (r.Trim() == "" || r == StringTable.GetString(97401))) {
                  flags[columnKeys[col]] = false;
                } else if (g[ds] == StringTable.GetString(67903)) {
                  flags[columnKeys[col]] = true;
                }
                if (ds > 4 && !flags[columnKeys[col]]) {
                  r = "";
                }
                // Stores the value per code after masking but before formatting.
                if (g[ds].Trim() == StringTable.GetString(67894) && b == StringTable.GetString(85848) && columnKeys[col] == StringTable.GetString(85535)) {
                  overrides[y] = r;
                }
                // A non-empty format reparses the value as a double and formats it.
                if (l[ds] != "") {
                  r = NumberParser2.FormatDouble(NumberParser2.ParseDouble(r), l[ds]);
                }
                // These fixed results all collapse to the single text.
                if (r == StringTable.GetString(97410) || r == StringTable.GetString(97405) || r == StringTable.GetString(97401)
                  || r == StringTable.GetString(97399) || r == StringTable.GetString(170253)) {
                  r = StringTable.GetString(97401);
                }
                // Each of the first four rows has its own fallback text for an empty value.
                if (g[ds] == StringTable.GetString(67990) && r.Trim() == "") {
                  r = StringTable.GetString(170136);
                } else if (g[ds] == StringTable.GetString(67929) && r.Trim() == "") {
                  r = StringTable.GetString(170057);
                } else if (g[ds] == StringTable.GetString(67921) && r.Trim() == "") {
                  r = StringTable.GetString(170029);
                } else if (g[ds] == StringTable.GetString(67913) && r.Trim() == "") {
                  r = StringTable.GetString(170026);
                }
              } else {
                // A column missing from the row's table gets the same fallbacks for the first four
                // rows, and every other row gets the collapsed text.
                if (g[ds] == StringTable.GetString(67990)) {
                  r = StringTable.GetString(170136);
                } else if (g[ds] == StringTable.GetString(67929)) {
                  r = StringTable.GetString(170057);
                } else if (g[ds] == StringTable.GetString(67921)) {
                  r = StringTable.GetString(170029);
                } else if (g[ds] == StringTable.GetString(67913)) {
                  r = StringTable.GetString(170026);
                } else {
                  r = StringTable.GetString(97401);
                }
              }
              p = p + r + sep;
            }
            writer.WriteLine(p);
          }
          p = "";
        }
      }
      return true;
    }

    /// <summary>
    /// Writes the zone section with the same row scheme as WriteSection: parallel label, key and
    /// format arrays, masks from row 4, and per-row fallbacks. Each kept record gets one heading
    /// line with a total summed from ScenarioResults, then a line per row.
    /// </summary>
    private bool WriteZoneSection(string b, Dictionary<int, Hashtable> d) {
      string sep = StringTable.GetString(190811);
      string[] e = new string[] {
        StringTable.GetString(169629), StringTable.GetString(169603), StringTable.GetString(173982), StringTable.GetString(173969),
        StringTable.GetString(173958), StringTable.GetString(173934), StringTable.GetString(173927), StringTable.GetString(173915),
        StringTable.GetString(173903), StringTable.GetString(173885), StringTable.GetString(176189), StringTable.GetString(176174),
        StringTable.GetString(176152), StringTable.GetString(178170), StringTable.GetString(178135), StringTable.GetString(178112),
        StringTable.GetString(178082), StringTable.GetString(178043), StringTable.GetString(178014), StringTable.GetString(177994),
        StringTable.GetString(177978), StringTable.GetString(177970), StringTable.GetString(177951), StringTable.GetString(177927),
        StringTable.GetString(177903), StringTable.GetString(177881), StringTable.GetString(177858), StringTable.GetString(183132) };
      string[] g = new string[] {
        StringTable.GetString(183127), StringTable.GetString(183096), StringTable.GetString(182963), StringTable.GetString(182955),
        StringTable.GetString(182657), StringTable.GetString(182648), StringTable.GetString(182604), StringTable.GetString(182571),
        StringTable.GetString(182536), StringTable.GetString(182527), StringTable.GetString(182487), StringTable.GetString(182471),
        StringTable.GetString(182454), StringTable.GetString(182424), StringTable.GetString(182420), StringTable.GetString(182407),
        StringTable.GetString(182381), StringTable.GetString(182376), StringTable.GetString(182366), StringTable.GetString(182335),
        StringTable.GetString(182328), StringTable.GetString(182315), StringTable.GetString(184308), StringTable.GetString(184294),
        StringTable.GetString(183421), StringTable.GetString(183368), StringTable.GetString(186491), StringTable.GetString(183132) };
      string f = StringTable.GetString(186485);
      string[] l = new string[] {
        "", "", "", "",
        f, f, f, f, f, f, f, f, f, f,
        f, f, f, f, f, f, f, f, f, f,
        f, f, f, f, f, f, f, f, f, f,
        f, f, f, f, f, f, f, f,
        "", "", "", "",
        f, f, StringTable.GetString(185578) };
      Hashtable n;
      string p;
      string r;
      string t;
      string x = "";
      string y = "";
      List<string> seen = new List<string>();
      string lead = Convert.ToString(Settings.dpk[StringTable.GetString(190826)]) + sep
        + Convert.ToString(Settings.dpk[StringTable.GetString(190806)]) + sep
        + locale + StringTable.GetString(190776);

      if (d == null) {
        return true;
      }

      // One section name reads keys 0..Count-1 and every other reads 1..Count, so the map's keys
      // must match that range.
      for (int a = 0; a < d.Count; a++) {
        Hashtable m;
        if (b == StringTable.GetString(185552)) {
          m = d[a];
        } else {
          m = d[a + 1];
        }
        // Records lacking the fixed text in this field are skipped.
        if (Convert.ToString(m[StringTable.GetString(185546)]).IndexOf(StringTable.GetString(185542)) == -1) {
          continue;
        }

        Dictionary<string, bool> flags = new Dictionary<string, bool>();
        for (int k = 0; k < columnKeys.Length; k++) {
          flags[columnKeys[k]] = false;
        }

        for (int dr = 0; dr < g.Length; dr++) {
          t = g[dr];
          n = (Hashtable)m[t];
          // For two section names, duplicates are found by project; for other names x and y keep
          // their earlier values.
          if (dr == 0 && (b == StringTable.GetString(185538) || b == StringTable.GetString(185552))) {
            string key = Convert.ToString(m[StringTable.GetString(185499)]) + StringTable.GetString(190836);
            x = b;
            y = Convert.ToString(m[StringTable.GetString(185499)]);
            if (seen.Contains(key)) {
              break;
            }
            seen.Add(key);
          }
          if (dr == 0) {
            string project = Convert.ToString(m[StringTable.GetString(185499)]);
            // The total is the sum of every value in every zone of this project. A project absent
            // from ScenarioResults prints 0.
            float total = 0f;
            if (Settings.ScenarioResults.ContainsKey(project)) {
              // Each ScenarioResults value must be a SortedDictionary of Hashtables, or the cast
              // throws. Example: zones A holding 2 and 3 and B holding 1.5 give 6.5.
              SortedDictionary<string, Hashtable> zones = (SortedDictionary<string, Hashtable>)Settings.ScenarioResults[project];
              foreach (string zone in zones.Keys) {
                // n is reused here, which is why it is fetched again before the row's columns.
                n = zones[zone];
                foreach (string item in n.Keys) {
                  total += NumberParser2.ParseFloat(Convert.ToString(n[item]));
                }
              }
            }
            // The heading puts fixed texts, not sep, between x, y and the total.
            p = lead + x + StringTable.GetString(190754) + y + StringTable.GetString(190726) + total.ToString() + sep;
            writer.WriteLine(p);
          }

          p = lead + x + StringTable.GetString(190754) + y + sep + e[dr] + sep;
          n = (Hashtable)m[t];
          for (int col = 0; col < columnKeys.Length; col++) {
            r = columnKeys[col];
            if (dr < 4 && col > 1 && col < columnKeys.Length - 1) {
              r = CultureTags.NormalizeCulture(r);
            }
            // The final row prints the same SavedValues entry in every column.
            if (g[dr] == StringTable.GetString(183132)) {
              r = Convert.ToString(Settings.SavedValues[StringTable.GetString(190652)]);
            } else if (n.ContainsKey(r)) {
              r = Convert.ToString(n[r]);
              // Same masking as in WriteSection: row 4 decides which columns rows 5 onward may
              // show.
              if (g[dr] == StringTable.GetString(182657) && (r.Trim() == "" || r == StringTable.GetString(190629))) {
                flags[columnKeys[col]] = false;
              } else if (g[dr] == StringTable.GetString(182657)) {
                flags[columnKeys[col]] = true;
              }
              if (dr > 4 && !flags[columnKeys[col]]) {
                r = "";
              }
              if (l[dr] != "") {
                r = NumberParser2.FormatDouble(NumberParser2.ParseDouble(r), l[dr]);
              }
              if (r == StringTable.GetString(190622) || r == StringTable.GetString(190611) || r == StringTable.GetString(190629)
                || r == StringTable.GetString(190560) || r == StringTable.GetString(190539)) {
                r = StringTable.GetString(190629);
              }
              if (g[dr] == StringTable.GetString(183127) && r.Trim() == "") {
                r = StringTable.GetString(190478);
              } else if (g[dr] == StringTable.GetString(183096) && r.Trim() == "") {
                r = StringTable.GetString(192479);
              } else if (g[dr] == StringTable.GetString(182963) && r.Trim() == "") {
                r = StringTable.GetString(192473);
              } else if (g[dr] == StringTable.GetString(182955) && r.Trim() == "") {
                r = StringTable.GetString(192467);
              }
            } else {
              if (g[dr] == StringTable.GetString(183127)) {
                r = StringTable.GetString(190478);
              } else if (g[dr] == StringTable.GetString(183096)) {
                r = StringTable.GetString(192479);
              } else if (g[dr] == StringTable.GetString(182963)) {
                r = StringTable.GetString(192473);
              } else if (g[dr] == StringTable.GetString(182955)) {
                r = StringTable.GetString(192467);
              } else {
                r = StringTable.GetString(190629);
              }
            }
            p = p + r + sep;
          }
          writer.WriteLine(p);
          p = "";
        }
      }
      return true;
    }

    /// <summary>
    /// Writes one section for one project and staff group map, with the same row scheme as
    /// WriteSection. Each record's heading line carries a total from CultureTags.CollectRecords for
    /// the two parts of the record's key.
    /// </summary>
    private bool WriteGroupSection(string b, Dictionary<int, Hashtable> d) {
      string sep = StringTable.GetString(137382);
      string[] e = new string[] {
        StringTable.GetString(189104), StringTable.GetString(189070), StringTable.GetString(189057), StringTable.GetString(188845),
        StringTable.GetString(188807), StringTable.GetString(188787), StringTable.GetString(188780), StringTable.GetString(188699),
        StringTable.GetString(188687), StringTable.GetString(188664), StringTable.GetString(188644), StringTable.GetString(188626),
        StringTable.GetString(188614), StringTable.GetString(188599), StringTable.GetString(188577), StringTable.GetString(188544),
        StringTable.GetString(188530), StringTable.GetString(188509), StringTable.GetString(188485), StringTable.GetString(188464),
        StringTable.GetString(188445), StringTable.GetString(193393), StringTable.GetString(193374), StringTable.GetString(193350),
        StringTable.GetString(193326), StringTable.GetString(193296), StringTable.GetString(194104), StringTable.GetString(194091) };
      string[] g = new string[] {
        StringTable.GetString(194086), StringTable.GetString(194079), StringTable.GetString(194071), StringTable.GetString(194044),
        StringTable.GetString(194034), StringTable.GetString(194025), StringTable.GetString(133637), StringTable.GetString(133624),
        StringTable.GetString(133613), StringTable.GetString(133604), StringTable.GetString(133586), StringTable.GetString(133570),
        StringTable.GetString(133553), StringTable.GetString(133532), StringTable.GetString(133528), StringTable.GetString(133510),
        StringTable.GetString(133381), StringTable.GetString(133359), StringTable.GetString(132208), StringTable.GetString(132182),
        StringTable.GetString(132173), StringTable.GetString(137885), StringTable.GetString(137880), StringTable.GetString(137721),
        StringTable.GetString(137715), StringTable.GetString(137692), StringTable.GetString(137669), StringTable.GetString(194091) };
      string f = StringTable.GetString(137638);
      // Holds one entry fewer than g; the last key in g takes the special branch before any format
      // lookup, so l is never read past its end.
      string[] l = new string[] {
        "", "", "", "",
        f, f, f, f, f, f, f, f, f, f,
        f, f, f, f, f, f, f, f, f, f,
        f,
        "", "" };
      Hashtable n;
      string p;
      string r;
      string t;
      string x = "";
      string y = "";
      string z = "";
      List<string> seen = new List<string>();
      string lead = Convert.ToString(Settings.dpk[StringTable.GetString(137406)]) + sep
        + Convert.ToString(Settings.dpk[StringTable.GetString(137380)]) + sep
        + locale + StringTable.GetString(137313);

      if (d == null) {
        return true;
      }

      for (int by = 0; by < d.Count; by++) {
        Hashtable m;
        // One section name reads keys 0..Count-1 and every other reads 1..Count.
        if (b == StringTable.GetString(137535)) {
          m = d[by];
        } else {
          m = d[by + 1];
        }
        Dictionary<string, bool> flags = new Dictionary<string, bool>();
        for (int k = 0; k < columnKeys.Length; k++) {
          flags[columnKeys[k]] = false;
        }

        for (int ds = 0; ds < g.Length; ds++) {
          t = g[ds];
          n = (Hashtable)m[t];
          // For two section names, the key field is split at its first hyphen: "P-12-3" gives z
          // "P" and y "12-3". The field must contain a hyphen, or parts[1] throws
          // IndexOutOfRangeException. A repeated key drops the record.
          if (ds == 0 && (b == StringTable.GetString(137530) || b == StringTable.GetString(137535))) {
            string key = Convert.ToString(m[StringTable.GetString(137526)]) + StringTable.GetString(137515);
            x = b;
            string[] parts = Convert.ToString(m[StringTable.GetString(137526)]).Split(new char[] { '-' }, 2);
            z = parts[0];
            y = parts[1];
            if (seen.Contains(key)) {
              break;
            }
            seen.Add(key);
          }
          if (ds == 0) {
            // A new CultureTags is built per record with Settings and Host; for other section
            // names z and y are still the previous record's values.
            float total = new CultureTags() { Context = Settings, Helper = Host }.CollectRecords(z, y);
            p = lead + x + sep + y + sep + z + StringTable.GetString(137305) + total.ToString() + sep;
            writer.WriteLine(p);
          }

          p = lead + x + sep + y + sep + z + sep + e[ds] + sep;
          n = (Hashtable)m[t];
          for (int col = 0; col < columnKeys.Length; col++) {
            r = columnKeys[col];
            if (ds < 4 && col > 1 && col < columnKeys.Length - 1) {
              r = CultureTags.NormalizeCulture(r);
            }
            // The last row prints one value in every column: a SavedValues entry in one section,
            // and dse[y] otherwise, which throws if y is absent.
            if (g[ds] == StringTable.GetString(194091)) {
              if (b == StringTable.GetString(137247)) {
                r = Convert.ToString(Settings.SavedValues[StringTable.GetString(139242)]);
              } else {
                r = Settings.dse[y];
              }
            } else if (n.ContainsKey(r)) {
              r = Convert.ToString(n[r]);
              // Same masking as in WriteSection: row 4 decides which columns later rows may show.
              if (g[ds] == StringTable.GetString(194034) && (r.Trim() == "" || r == StringTable.GetString(139228))) {
                flags[columnKeys[col]] = false;
              } else if (g[ds] == StringTable.GetString(194034)) {
                flags[columnKeys[col]] = true;
              }
              if (ds > 4 && !flags[columnKeys[col]]) {
                r = "";
              }
              if (l[ds] != "") {
                r = NumberParser2.FormatDouble(NumberParser2.ParseDouble(r), l[ds]);
              }
              if (r == StringTable.GetString(139224) || r == StringTable.GetString(139217) || r == StringTable.GetString(139228)
                || r == StringTable.GetString(139204) || r == StringTable.GetString(137046)) {
                r = StringTable.GetString(139228);
              }
              if (g[ds] == StringTable.GetString(194086) && r.Trim() == "") {
                r = StringTable.GetString(137035);
              } else if (g[ds] == StringTable.GetString(194079) && r.Trim() == "") {
                r = StringTable.GetString(137028);
              } else if (g[ds] == StringTable.GetString(194071) && r.Trim() == "") {
                r = StringTable.GetString(136977);
              } else if (g[ds] == StringTable.GetString(194044) && r.Trim() == "") {
                r = StringTable.GetString(136938);
              }
            } else {
              if (g[ds] == StringTable.GetString(194086)) {
                r = StringTable.GetString(137035);
              } else if (g[ds] == StringTable.GetString(194079)) {
                r = StringTable.GetString(137028);
              } else if (g[ds] == StringTable.GetString(194071)) {
                r = StringTable.GetString(136977);
              } else if (g[ds] == StringTable.GetString(194044)) {
                r = StringTable.GetString(136938);
              } else {
                r = StringTable.GetString(139228);
              }
            }
            p = p + r + sep;
          }
          writer.WriteLine(p);
          p = "";
        }
      }
      return true;
    }

    /// <summary>
    /// Writes the summary: a blank line, the title line from d, and one line per record with the
    /// fields listed in e. A list of distinct values of one field follows, each with a config value
    /// from PathResolver.ReadConfigOrDefault and a flag from ReadFlag.
    /// </summary>
    private bool WriteSummary(Dictionary<int, Hashtable> b) {
      string sep = StringTable.GetString(151940);
      string[] d = new string[] {
        StringTable.GetString(142945), StringTable.GetString(142886), StringTable.GetString(144158), StringTable.GetString(144145),
        StringTable.GetString(144124), StringTable.GetString(149145), StringTable.GetString(149120), StringTable.GetString(149002),
        StringTable.GetString(148997), StringTable.GetString(148986), StringTable.GetString(148982), StringTable.GetString(152523) };
      string[] e = new string[] {
        StringTable.GetString(142945), StringTable.GetString(142886), StringTable.GetString(144158), StringTable.GetString(152517),
        StringTable.GetString(152512), StringTable.GetString(152509), StringTable.GetString(151986), StringTable.GetString(151977),
        StringTable.GetString(151966), StringTable.GetString(151960), StringTable.GetString(151953), StringTable.GetString(151946) };
      Hashtable l = null;
      string m = "";
      string n;
      int r = 0;
      List<string> t = new List<string>();

      writer.WriteLine(m);
      for (int x = 0; x < d.Length; x++) {
        m = m + d[x] + sep;
      }
      writer.WriteLine(m);
      m = "";
      if (b != null) {
        foreach (int key in b.Keys) {
          Hashtable g = b[key];
          for (int a = 0; a < e.Length; a++) {
            string p = e[a];
            // Nested keys hold a Hashtable, and only one of its fields is printed; a missing field
            // in either form prints a fixed default.
            bool nested = e[a] == StringTable.GetString(151977) || e[a] == StringTable.GetString(151938);
            if (nested) {
              l = (Hashtable)g[p];
              if (l.ContainsKey(StringTable.GetString(151931))) {
                n = Convert.ToString(l[StringTable.GetString(151931)]);
              } else {
                n = StringTable.GetString(151909);
              }
            } else if (g.ContainsKey(e[a])) {
              n = Convert.ToString(g[e[a]]);
            } else {
              n = StringTable.GetString(151909);
            }
            // r carries a running value across two adjacent fields: the first sets it, and the
            // second adds to it and prints the sum. Example: 3 then 4 prints 3 and 7. The setter
            // comes first in e, so each record restarts the sum.
            if (e[a] == StringTable.GetString(152517)) {
              r = NumberParser2.ParseInt(n);
            }
            if (e[a] == StringTable.GetString(152512)) {
              r = r + NumberParser2.ParseInt(n);
              n = r.ToString();
            }
            // Collects the distinct values of this field in first-seen order for the trailing
            // list.
            if (e[a] == StringTable.GetString(142886) && !t.Contains(n)) {
              t.Add(n);
            }
            m = m + n + sep;
          }
          writer.WriteLine(m);
          m = "";
        }
      }
      writer.WriteLine("");
      // Heading of the trailing list; one line per distinct value follows.
      n = StringTable.GetString(151904);
      writer.WriteLine(n);
      for (int by = 0; by < t.Count; by++) {
        n = t[by] + sep;
        n = n + PathResolver.ReadConfigOrDefault(t[by], Host) + sep;
        n = n + ReadFlag(t[by]) + sep;
        writer.WriteLine(n);
      }
      return true;
    }

    /// <summary>
    /// Replaces translations with all fields of every record returned for code b. A later record
    /// overwrites an earlier record's field of the same name, and a failed or empty lookup leaves
    /// the map empty.
    /// </summary>
    private void LoadTranslations(string b) {
      ArrayList d = new ArrayList();
      // Occurrences of the closing text inside b are replaced before b is wrapped between the
      // prefix and that same closing text.
      string g = StringTable.GetString(151716) + b.Replace(StringTable.GetString(151666), StringTable.GetString(151664)) + StringTable.GetString(151666);
      translations.Clear();
      if (Host.FillRecordMaps(ref d, StringTable.GetString(151648), StringTable.GetString(155765), g, true)) {
        for (int l = 0; l < d.Count; l++) {
          Hashtable e = (Hashtable)d[l];
          foreach (string n in e.Keys) {
            translations[n] = Convert.ToString(e[n]);
          }
        }
      }
    }

    /// <summary>
    /// Returns one of two fixed texts: the second only when the first record's field equals the
    /// expected text, and the default otherwise, including when the lookup fails or returns
    /// nothing. It also clears translations; WriteSummary, its only caller here, runs after every
    /// section has read them.
    /// </summary>
    private string ReadFlag(string b) {
      ArrayList d = new ArrayList();
      string g = StringTable.GetString(155725);
      string e = StringTable.GetString(155743) + b.Replace(StringTable.GetString(155730), StringTable.GetString(155728)) + StringTable.GetString(155730);
      translations.Clear();
      if (Host.FillRecordMaps(ref d, StringTable.GetString(155723), StringTable.GetString(155700), e, true) && d.Count > 0) {
        g = Convert.ToString(((Hashtable)d[0])[StringTable.GetString(155685)]);
      }
      if (g == StringTable.GetString(161540)) {
        g = StringTable.GetString(161538);
      } else {
        g = StringTable.GetString(155725);
      }
      return g;
    }
}
