using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// The shared options object: MainForm creates it (options) and hands it to RecordLoader, the
/// jobs, every printer and the editors. Each value is one field; the fields whose meaning their
/// use does not show keep their short names.
/// </summary>
internal sealed class ReportModel
{
    internal string Culture = "";
    internal string dmo = "";
    internal string dmp = "";
    internal string dmq = "";
    internal string dmr = "";
    internal string ProviderName = "";
    internal string dmt = "";
    internal string dmu = "";
    internal string dmv = "";
    internal string dmw = "";
    internal string SourceName = "";
    internal string DefaultPath = "";
    internal string FirstHint = "";
    internal string dnb = "";
    internal string dnc = "";
    internal string dnd = "";
    internal string dne = "";
    internal string DatabaseName = "";
    internal string ReportMode = "";
    internal string[] dnl = new string[0];
    internal List<string> ColumnOrder = new List<string>();
    internal float SegmentLength;
    internal int LayoutType;
    internal int ColumnsPerPage;
    internal int PageCounter;
    internal int dnr;
    internal float dnv;
    internal float dnw;
    internal float MinimumRemainder;
    internal bool IncrementalMode;
    internal bool dnz;
    internal bool UseStoredPages;
    internal bool dob;
    internal bool CollectExportRows;
    internal bool dod;
    internal bool UseFixedRates;
    internal bool dok;
    internal bool dol;
    internal bool dom;
    internal bool don;
    internal bool UseAlternate;
    internal bool AlternateRate;
    internal bool InsertExtraRows;
    internal bool dor;
    internal bool dos;
    internal bool dot;
    internal bool SchedulerEnabled;
    internal Hashtable ItemLines = new Hashtable();
    internal Hashtable FirstGroupFilter = new Hashtable();
    internal Hashtable SecondGroupFilter = new Hashtable();
    internal Hashtable ThirdGroupFilter = new Hashtable();
    internal Hashtable ColumnValues = new Hashtable();
    internal Hashtable dpe = new Hashtable();
    internal Hashtable ColumnSources = new Hashtable();
    internal Hashtable dpj = new Hashtable();
    internal Hashtable dpk = new Hashtable();
    internal Hashtable dpr = new Hashtable();
    internal Hashtable dps = new Hashtable();
    internal Hashtable dpt = new Hashtable();
    internal Hashtable dpu = new Hashtable();
    internal Hashtable dpv = new Hashtable();
    internal Hashtable dpw = new Hashtable();
    internal Hashtable dpx = new Hashtable();
    internal Hashtable dpy = new Hashtable();
    internal Hashtable dpz = new Hashtable();
    internal Hashtable dqa = new Hashtable();
    internal Hashtable GroupPresets = new Hashtable();
    internal Hashtable GroupTotals = new Hashtable();
    internal Hashtable GroupMembers = new Hashtable();
    internal Hashtable ScenarioResults = new Hashtable();
    internal Hashtable dqh = new Hashtable();
    internal Hashtable Thresholds = new Hashtable();
    internal Hashtable AlternateThresholds = new Hashtable();
    internal Hashtable SectionCounts = new Hashtable();
    internal Hashtable ExtraCounts = new Hashtable();
    internal Hashtable MappedKeys = new Hashtable();
    internal Hashtable SavedValues = new Hashtable();
    internal List<string> dqo = new List<string>();
    internal List<string> PrimaryKeys = new List<string>();
    internal List<string> SecondaryKeys = new List<string>();
    internal List<string> drn = new List<string>();
    internal Dictionary<string, Dictionary<string, Dictionary<string, double>>> GroupValues = new Dictionary<string, Dictionary<string, Dictionary<string, double>>>();
    internal Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>> SectionAllocations = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>();
    internal Dictionary<string, double> RowCache = new Dictionary<string, double>();
    internal Dictionary<string, float> drs = new Dictionary<string, float>();
    internal Dictionary<string, float> drt = new Dictionary<string, float>();
    internal Dictionary<string, float> drv = new Dictionary<string, float>();
    internal Dictionary<string, Hashtable> drw = new Dictionary<string, Hashtable>();
    internal Dictionary<string, Hashtable> drx = new Dictionary<string, Hashtable>();
    internal Dictionary<string, Hashtable> dry = new Dictionary<string, Hashtable>();
    internal Dictionary<string, string> dse = new Dictionary<string, string>();
    internal Dictionary<string, string> dsf = new Dictionary<string, string>();
    internal Dictionary<string, object> dsh = new Dictionary<string, object>();
    internal Dictionary<string, Dictionary<string, string>> dsi = new Dictionary<string, Dictionary<string, string>>();
    internal Dictionary<string, string> Settings = new Dictionary<string, string>();
    internal Dictionary<string, string> dsk = new Dictionary<string, string>();
    internal Dictionary<string, string> Overrides = new Dictionary<string, string>();
    internal Dictionary<string, int> LineOverrides = new Dictionary<string, int>();
    internal Dictionary<string, int> LineCounts = new Dictionary<string, int>();
    internal Dictionary<string, SortedDictionary<string, float>> dst = new Dictionary<string, SortedDictionary<string, float>>();
    internal Dictionary<string, string> dta = new Dictionary<string, string>();
    internal Dictionary<string, SortedDictionary<string, Hashtable>> dtb = new Dictionary<string, SortedDictionary<string, Hashtable>>();
    internal Dictionary<string, SortedDictionary<string, Hashtable>> dtc = new Dictionary<string, SortedDictionary<string, Hashtable>>();
    internal Dictionary<string, Hashtable> dtd = new Dictionary<string, Hashtable>();
    internal Dictionary<string, Hashtable> dte = new Dictionary<string, Hashtable>();
    internal ScenarioCalculator ScenarioCalculator = new ScenarioCalculator();
    internal RecordLoader Loader;
    internal ColumnIndexes ColumnIndexes = new ColumnIndexes();
    internal ExportRowCollector ExportRows = new ExportRowCollector();
    internal TitleDrawer TitlePrinter = new TitleDrawer();
    internal RegistrySettings dtx = new RegistrySettings();

    // Members only the readable pieces use; no short spelling of them is known.
    internal bool ApplyRateOverride;
    internal bool AutoMode;
    internal object DisplaySettings;
    internal Hashtable Flags = new Hashtable();
    internal bool IncludeAll;
    internal bool IncludeExtra;
    internal bool IncludeFourthAttribute;
    internal Hashtable MeasurementSets = new Hashtable();
    internal Dictionary<string, string> OrderCodes = new Dictionary<string, string>();
    internal double PeriodLength;
    internal Counters PriceCounters = new Counters();
    internal Counters StockCounters = new Counters();
    internal bool UseDensity;
    internal bool UseAlternateKeys;
    internal Hashtable RecordsByColumn = new Hashtable();
    internal bool ShowSectionTitles;
    internal bool UseCultureFactor;
    internal bool SkipChecks;
    internal string StorageMode = "";
    internal string HeaderDate = "";
    internal string HeaderName = "";
    internal Hashtable Labels = new Hashtable();
    internal (int FirstIndex, int LastIndex) Range;
    internal ArrayList Rows = new ArrayList();
    internal ArrayList CurrentRow = new ArrayList();
    internal ArrayList GroupIds = new ArrayList();
    internal Hashtable GroupRows = new Hashtable();
    internal Hashtable ShortGroupRows = new Hashtable();
    internal Hashtable MediumGroupRows = new Hashtable();
    internal Hashtable LongGroupRows = new Hashtable();
    internal Hashtable EndGroupRows = new Hashtable();
    internal Hashtable StartPositions = new Hashtable();
    internal Hashtable EndPositions = new Hashtable();
    internal Hashtable Ranges = new Hashtable();
    internal Hashtable WeightedTotals = new Hashtable();
    internal Hashtable PrimaryCounts = new Hashtable();
    internal Hashtable SecondaryCounts = new Hashtable();
    internal Dictionary<string, double> OffsetRatios = new Dictionary<string, double>();
    internal Dictionary<string, double> RemainderRatios = new Dictionary<string, double>();
    internal Dictionary<string, double> MarkedShares = new Dictionary<string, double>();
    internal Dictionary<string, double> OtherShares = new Dictionary<string, double>();
    internal Dictionary<string, int> ShortItems = new Dictionary<string, int>();
    internal Dictionary<string, int> SegmentCounts = new Dictionary<string, int>();
    internal Dictionary<string, int> SegmentFlags = new Dictionary<string, int>();
    internal Dictionary<string, SortedDictionary<string, float>> TagShares = new Dictionary<string, SortedDictionary<string, float>>();
    internal Dictionary<string, ArrayList> SegmentCache = new Dictionary<string, ArrayList>();
    internal Dictionary<string, string> SegmentTags = new Dictionary<string, string>();
    internal List<string> LongItems = new List<string>();
    internal List<string> MediumItems = new List<string>();
    internal List<string> ExtraItems = new List<string>();
    internal List<string> PendingItems = new List<string>();
    internal bool AutoRun;
    internal Hashtable Cache = new Hashtable();
    internal Dictionary<string, string> ColumnCache = new Dictionary<string, string>();
    internal int CompletedCount;
    internal bool DefaultOnly;
    internal bool DifferentialMode;
    internal int EncodingCode;
    internal string ExportKind = "";
    internal int FilterMode;
    internal bool FirstOption;
    internal int PendingCount;
    internal string ReplaceText = "";
    internal int Retention;
    internal string SearchTerm = "";
    internal bool SecondOption;
    internal string Source = "";
    internal Dictionary<string, bool> TypeFlags = new Dictionary<string, bool>();
    internal bool WeeklySchedule;
    internal bool ApplyEnabled;

    // The licence flag's readable spelling.
    internal ref bool IsRestricted => ref don;
    // The editor reads the licence flag and ApplyEnabled through these two spellings.
    internal ReportModel State => this;
    internal ReportModel Config => this;

    // MainForm calls dty(true) once the editors exist and dtz() after a database is opened; the
    // callers show no effect of either, so both do nothing.
    internal void dty(bool enabled)
    {
    }

    internal void dtz()
    {
    }

    /// <summary>Makes loader the model's working loader and runs command on it.</summary>
    internal void RegisterLoader(string command, ref RecordLoader loader)
    {
        Loader = loader;
        loader.OpenConnection(command);
    }

    /// <summary>True when the stored options (Settings) hold a non-blank value for key.</summary>
    internal bool dus(string key) => Settings.TryGetValue(key, out string value) && value.Trim() != "";

    internal bool HasOption(string key) => dus(key);
    internal bool HasFeature(string key) => dus(key);
    internal bool IsEnabled(string key) => dus(key);
    internal bool IsLocked(string key) => dus(key);

    /// <summary>The program version the stored options were written by.</summary>
    internal string dut() => Application.ProductVersion;

    /// <summary>Copies the stored options into mapping.</summary>
    internal void LoadMapping(ref Dictionary<string, string> mapping)
    {
        foreach (KeyValuePair<string, string> pair in Settings)
            mapping[pair.Key] = pair.Value;
    }

    // The query that reads the price rows is not in the code, so none are found.
    internal bool LoadPriceRows(int stockId, int userId, ref ArrayList rows)
    {
        rows = new ArrayList();
        return false;
    }
}
