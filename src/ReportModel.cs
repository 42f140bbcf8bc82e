using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// The shared options object: MainForm creates it (options) and hands it to RecordLoader, the
/// jobs, every printer and the editors. Each value is one field under its short name; the readable
/// spellings other pieces use are ref properties over the same field, so they can also be passed
/// by ref.
/// </summary>
internal sealed class ReportModel
{
    internal string dmn = "";
    internal string dmo = "";
    internal string dmp = "";
    internal string dmq = "";
    internal string dmr = "";
    internal string dms = "";
    internal string dmt = "";
    internal string dmu = "";
    internal string dmv = "";
    internal string dmw = "";
    internal string dmy = "";
    internal string dmz = "";
    internal string dna = "";
    internal string dnb = "";
    internal string dnc = "";
    internal string dnd = "";
    internal string dne = "";
    internal string dnf = "";
    internal string dng = "";
    internal string[] dnl = new string[0];
    internal List<string> dnm = new List<string>();
    internal float dnn;
    internal int dno;
    internal int dnp;
    internal int dnq;
    internal int dnr;
    internal float dnv;
    internal float dnw;
    internal float dnx;
    internal bool dny;
    internal bool dnz;
    internal bool doa;
    internal bool dob;
    internal bool doc;
    internal bool dod;
    internal bool doj;
    internal bool dok;
    internal bool dol;
    internal bool dom;
    internal bool don;
    internal bool doo;
    internal bool dop;
    internal bool doq;
    internal bool dor;
    internal bool dos;
    internal bool dot;
    internal bool dou;
    internal Hashtable doy = new Hashtable();
    internal Hashtable doz = new Hashtable();
    internal Hashtable dpa = new Hashtable();
    internal Hashtable dpb = new Hashtable();
    internal Hashtable dpd = new Hashtable();
    internal Hashtable dpe = new Hashtable();
    internal Hashtable dpf = new Hashtable();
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
    internal Hashtable dqb = new Hashtable();
    internal Hashtable dqc = new Hashtable();
    internal Hashtable dqe = new Hashtable();
    internal Hashtable dqf = new Hashtable();
    internal Hashtable dqh = new Hashtable();
    internal Hashtable dqi = new Hashtable();
    internal Hashtable dqj = new Hashtable();
    internal Hashtable dqk = new Hashtable();
    internal Hashtable dql = new Hashtable();
    internal Hashtable dqm = new Hashtable();
    internal Hashtable dqn = new Hashtable();
    internal List<string> dqo = new List<string>();
    internal List<string> drl = new List<string>();
    internal List<string> drm = new List<string>();
    internal List<string> drn = new List<string>();
    internal Dictionary<string, Dictionary<string, Dictionary<string, double>>> drp = new Dictionary<string, Dictionary<string, Dictionary<string, double>>>();
    internal Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>> drq = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>();
    internal Dictionary<string, double> drr = new Dictionary<string, double>();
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
    internal Dictionary<string, string> dsj = new Dictionary<string, string>();
    internal Dictionary<string, string> dsk = new Dictionary<string, string>();
    internal Dictionary<string, string> dsl = new Dictionary<string, string>();
    internal Dictionary<string, int> dsq = new Dictionary<string, int>();
    internal Dictionary<string, int> dsr = new Dictionary<string, int>();
    internal Dictionary<string, SortedDictionary<string, float>> dst = new Dictionary<string, SortedDictionary<string, float>>();
    internal Dictionary<string, string> dta = new Dictionary<string, string>();
    internal Dictionary<string, SortedDictionary<string, Hashtable>> dtb = new Dictionary<string, SortedDictionary<string, Hashtable>>();
    internal Dictionary<string, SortedDictionary<string, Hashtable>> dtc = new Dictionary<string, SortedDictionary<string, Hashtable>>();
    internal Dictionary<string, Hashtable> dtd = new Dictionary<string, Hashtable>();
    internal Dictionary<string, Hashtable> dte = new Dictionary<string, Hashtable>();
    internal ScenarioCalculator dtf = new ScenarioCalculator();
    internal RecordLoader dtg;
    internal ColumnIndexes dth = new ColumnIndexes();
    internal ExportRowCollector dtj = new ExportRowCollector();
    internal TitleDrawer dtl = new TitleDrawer();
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

    // Readable spellings of the fields above.
    internal ref string Culture => ref dmn;
    internal ref string Language => ref dmn;
    internal ref string Region => ref dmn;
    internal ref string RegionCode => ref dmn;
    internal ref string CategoryMode => ref dmn;
    internal ref string Units => ref dmn;
    internal ref string ProviderName => ref dms;
    internal ref string DatabaseType => ref dms;
    internal ref string ServerName => ref dmy;
    internal ref string SourceName => ref dmy;
    internal ref string DatabaseName => ref dnf;
    internal ref string AccessKey => ref dnf;
    internal ref string Mode => ref dng;
    internal ref string ReportMode => ref dng;
    internal ref string CalculationMode => ref dng;
    internal ref string LaminateMode => ref dng;
    internal ref string ModeCode => ref dng;
    internal ref string Variant => ref dng;
    internal ref List<string> ColumnWidths => ref dnm;
    internal ref List<string> ColumnOrder => ref dnm;
    internal ref float UnitName => ref dnn;
    internal ref float Spacing => ref dnn;
    internal ref float SegmentLength => ref dnn;
    internal ref int LayoutType => ref dno;
    internal ref int Level => ref dno;
    internal ref int PricingMode => ref dno;
    internal ref int PrintMode => ref dno;
    internal ref int SplitMode => ref dno;
    internal ref int ColumnsPerPage => ref dnp;
    internal ref int MaxColumns => ref dnp;
    internal ref int PageCount => ref dnq;
    internal ref int PageCounter => ref dnq;
    internal ref int PrintCount => ref dnq;
    internal ref int PrintedPages => ref dnq;
    internal ref int TextSet => ref dnq;
    internal ref float MinimumRemainder => ref dnx;
    internal ref bool IsReprint => ref doa;
    internal ref bool IsPreview => ref doa;
    internal ref bool UseCache => ref doa;
    internal ref bool UseCachedValues => ref doa;
    internal ref bool UseStoredPages => ref doa;
    internal ref bool BackupAfterPrint => ref doc;
    internal ref bool ShowTotals => ref doc;
    internal ref bool UseRate => ref doj;
    internal ref bool UseFixedRates => ref doj;
    internal ref bool UseWeights => ref doj;
    internal ref bool DetailedMode => ref doo;
    internal ref bool HideUnits => ref doo;
    internal ref bool UseGroupTotals => ref doo;
    internal ref bool AlternateRate => ref dop;
    internal ref bool InsertExtraRows => ref doq;
    internal ref Hashtable CachedOrders => ref doy;
    internal ref Hashtable ExcludedItems => ref doy;
    internal ref Hashtable ItemLines => ref doy;
    internal ref Hashtable ItemRows => ref doy;
    internal ref Hashtable FirstGroupFilter => ref doz;
    internal ref Hashtable SecondGroupFilter => ref dpa;
    internal ref Hashtable ThirdGroupFilter => ref dpb;
    internal ref Hashtable Lookup => ref dpd;
    internal ref Hashtable ColumnValues => ref dpd;
    internal ref Hashtable ColumnSources => ref dpf;
    internal ref Hashtable GroupPresets => ref dqb;
    internal ref Hashtable SectionBreaks => ref dqb;
    internal ref Hashtable GroupTotals => ref dqc;
    internal ref Hashtable GroupData => ref dqc;
    internal ref Hashtable GroupItems => ref dqe;
    internal ref Hashtable GroupMembers => ref dqe;
    internal ref Hashtable ScenarioResults => ref dqf;
    internal ref Hashtable Thresholds => ref dqi;
    internal ref Hashtable SecondaryThresholds => ref dqi;
    internal ref Hashtable SecondaryLimits => ref dqi;
    internal ref Hashtable CategorySettings => ref dqi;
    internal ref Hashtable Metrics => ref dqi;
    internal ref Hashtable Stocks => ref dqi;
    internal ref Hashtable PrimaryScales => ref dqi;
    internal ref Hashtable SecondaryTable => ref dqi;
    internal ref Hashtable ModeThresholds => ref dqj;
    internal ref Hashtable AltThresholds => ref dqj;
    internal ref Hashtable PrimaryThresholds => ref dqj;
    internal ref Hashtable PrimaryLimits => ref dqj;
    internal ref Hashtable AlternateCategorySettings => ref dqj;
    internal ref Hashtable AlternateMetrics => ref dqj;
    internal ref Hashtable AlternateSettings => ref dqj;
    internal ref Hashtable LaminateStocks => ref dqj;
    internal ref Hashtable SecondaryScales => ref dqj;
    internal ref Hashtable PrimaryTable => ref dqj;
    internal ref Hashtable SectionCounts => ref dqk;
    internal ref Hashtable BaseCounts => ref dqk;
    internal ref Hashtable ExtraCounts => ref dql;
    internal ref Hashtable MappedKeys => ref dqm;
    internal ref Hashtable OverrideKeys => ref dqm;
    internal ref Hashtable SavedValues => ref dqn;
    internal ref List<string> PrimaryKeys => ref drl;
    internal ref List<string> IncludedKeys => ref drl;
    internal ref List<string> PrimarySelections => ref drl;
    internal ref List<string> PrimaryLineSelection => ref drl;
    internal ref List<string> SecondaryKeys => ref drm;
    internal ref List<string> ConfirmedKeys => ref drm;
    internal ref List<string> SecondarySelections => ref drm;
    internal ref List<string> SecondaryLineSelection => ref drm;
    internal ref Dictionary<string, Dictionary<string, Dictionary<string, double>>> GroupValues => ref drp;
    internal ref Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>> SectionAllocations => ref drq;
    internal ref Dictionary<string, string> Settings => ref dsj;
    internal ref Dictionary<string, string> Options => ref dsj;
    internal ref Dictionary<string, string> ModeConfig => ref dsj;
    internal ref Dictionary<string, string> GroupSettings => ref dsj;
    internal ref Dictionary<string, string> CategoryMap => ref dsj;
    internal ref Dictionary<string, string> ItemModes => ref dsj;
    internal ref Dictionary<string, string> ReportType => ref dsj;
    internal ref Dictionary<string, string> Overrides => ref dsl;
    internal ref Dictionary<string, string> LineModes => ref dsl;
    internal ref Dictionary<string, int> LineOverrides => ref dsq;
    internal ref Dictionary<string, int> LineCounts => ref dsr;
    internal ref RecordLoader Connection => ref dtg;
    internal ref RecordLoader Loader => ref dtg;
    internal ref TitleDrawer TitlePrinter => ref dtl;
    internal ref TitleDrawer Renderer => ref dtl;
    internal ref TitleDrawer Header => ref dtl;
    internal ref TitleDrawer Layout => ref dtl;
    internal ref string Frequency => ref dmn;
    internal ref string DefaultPath => ref dmz;
    internal ref string FirstHint => ref dna;
    internal ref string ModeName => ref dng;
    internal ref float IntervalValue => ref dnn;
    internal ref float PrimaryLimit => ref dnn;
    internal ref float Threshold => ref dnx;
    internal ref float SecondaryLimit => ref dnx;
    internal ref bool IncrementalMode => ref dny;
    internal ref bool Incremental => ref dny;
    internal ref bool IsModified => ref dny;
    internal ref bool IsRestricted => ref don;
    internal ref bool UseAlternate => ref doo;
    internal ref bool UseCompression => ref doo;
    internal ref bool Uncompressed => ref doo;
    internal ref bool SchedulerEnabled => ref dou;
    internal ref Dictionary<string, double> RowCache => ref drr;
    internal ref RecordLoader Database => ref dtg;
    internal ref bool Differential => ref DifferentialMode;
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
    internal void dur(string command, ref RecordLoader loader)
    {
        dtg = loader;
        loader.OpenConnection(command);
    }

    internal void RunCommand(string command, ref RecordLoader loader) => dur(command, ref loader);
    internal void PrepareLoader(string command, ref RecordLoader loader) => dur(command, ref loader);
    internal void RegisterLoader(string command, ref RecordLoader loader) => dur(command, ref loader);

    /// <summary>True when the stored options (dsj) hold a non-blank value for key.</summary>
    internal bool dus(string key) => dsj.TryGetValue(key, out string value) && value.Trim() != "";

    internal bool HasOption(string key) => dus(key);
    internal bool HasFeature(string key) => dus(key);
    internal bool IsEnabled(string key) => dus(key);
    internal bool IsLocked(string key) => dus(key);

    /// <summary>The program version the stored options were written by.</summary>
    internal string dut() => Application.ProductVersion;

    internal string GetSearchTerm() => SearchTerm;

    /// <summary>Copies the stored options into mapping.</summary>
    internal void LoadMapping(ref Dictionary<string, string> mapping)
    {
        foreach (KeyValuePair<string, string> pair in dsj)
            mapping[pair.Key] = pair.Value;
    }

    // The query that reads the price rows is not in the code, so none are found.
    internal bool LoadPriceRows(int stockId, int userId, ref ArrayList rows)
    {
        rows = new ArrayList();
        return false;
    }
}
