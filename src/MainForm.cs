/*
 * Builds the main window and prepares it at start-up. The constructor stores the start arguments
 * in the shared ReportModel, wires the controller's events to the progress overlay, status bar and
 * licence button, and loads stored settings. It then picks a default save file name from the mode
 * and options, and reads recent files and page settings back from the registry. A 500 ms timer
 * moves the overlay's progress bar between ShowProgressOverlay and HideProgressOverlay. Assemblies
 * carried as gzip resources are resolved on demand and kept in assemblyCache.
 */
using NorroRix;
using NorroRix.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;

[CLSCompliant(true)]
internal sealed partial class MainForm : Form
{
    /// <summary>
    /// The fields from here down to the toolbar and menu items are controls. No code shown here
    /// creates them, so they stay null until InitializeComponents assigns them.
    /// </summary>
    private OpenFileDialog openFileDialog;
    private StatusBar statusBar;
    private SaveFileDialog saveFileDialog;
    private OpenFileDialog openDataDialog;
    private SaveFileDialog saveBackupDialog;
    private ContextMenu gridContextMenu;
    private Label statusLabel;
    private ProgressBar progressBar;
    private Panel actionPanel;
    private MenuStrip mainMenu;
    private ToolStripMenuItem fileMenu;
    private ToolStripMenuItem fileOpenItem;
    private ToolStripMenuItem copyMenuItem;
    private ToolStripMenuItem recentFilesItem;
    private ToolStripSeparator fileSeparatorOne;
    private ToolStripMenuItem cutMenuItem;
    private ToolStripMenuItem editCopyItem;
    private ToolStripMenuItem editPasteItem;
    private ToolStripMenuItem editUndoItem;
    private ToolStripMenuItem editRedoItem;
    private ToolStripSeparator editSeparatorOne;
    private ToolStripMenuItem viewMenu;
    private ToolStripMenuItem cutMenuItem2;
    private ToolStripMenuItem copyMenuItem2;
    private ToolStripSeparator viewSeparatorOne;
    private ToolStripMenuItem toolsMenu;
    private ToolStripMenuItem toolsOptionsItem;
    private ToolStripMenuItem toolsRunItem;
    private ToolStripMenuItem toolsExportItem;
    private ToolStripMenuItem toolsImportItem;
    private ToolStripMenuItem toolsCheckItem;
    private ToolStripMenuItem toolsRefreshItem;
    private ToolStripMenuItem toolsResetItem;
    private ToolStripMenuItem toolsClearItem;
    private ToolStripSeparator toolsSeparatorOne;
    private ToolStripMenuItem exitMenuItem;
    private ToolStripMenuItem deleteMenuItem;
    private ToolStripMenuItem helpContentsItem;
    private ToolStripMenuItem helpUpdateItem;
    private ToolStripMenuItem helpLicenseItem;
    private ToolStripMenuItem helpSupportItem;
    private ToolStripMenuItem helpFeedbackItem;
    private ToolStripMenuItem helpLogItem;
    private ToolStripSeparator helpSeparatorOne;
    private ToolStripMenuItem helpCheckItem;
    private ToolStripSeparator helpSeparatorTwo;
    private ToolStripMenuItem openMenuItem;
    private ToolStripMenuItem windowTileItem;
    private ToolStripMenuItem windowCascadeItem;
    private ToolStrip toolStrip1;
    private ToolStripButton toolbarNewButton;
    private ToolStripButton cutButton;
    private ToolStripButton copyButton;
    private ToolStripButton pasteButton;
    private ToolStripButton deleteButton;
    private ToolStripSeparator toolbarSeparator;
    private ToolStripButton cutButton2;
    private ToolStripButton copyButton2;
    private ToolStripButton pasteButton2;
    private ToolStripButton deleteButton2;
    private SplitContainer splitContainer;
    private DataGridView dataGrid;
    private DataGridViewTextBoxColumn dataTextColumn;
    private ToolStripMenuItem reportMenuItem;
    private ToolStripButton exportToolButton;
    private ToolStripMenuItem editMenuItem;
    private OpenFileDialog openFileDialog2;
    private ToolStripMenuItem recentMenuItem;
    private ToolStripMenuItem recentFileItem;
    private ToolStripMenuItem printMenuItem;
    private ToolStripMenuItem printPreviewItem;
    private ToolStripMenuItem printSetupItem;
    private ToolStripMenuItem pageSetupItem;
    private ToolStripMenuItem marginsItem;
    private ToolStripMenuItem headerItem;
    private ToolStripMenuItem footerItem;
    private ToolStripMenuItem fontItem;
    private ToolStripMenuItem colorItem;
    private ToolStripMenuItem gridLinesItem;
    private ToolStripMenuItem zebraItem;
    private ToolStripMenuItem sortAscItem;
    private ToolStripMenuItem sortDescItem;
    private ToolStripMenuItem filterMenuItem;
    private ToolStripMenuItem filterClearItem;
    private ToolStripMenuItem filterApplyItem;
    private ToolStripMenuItem filterSaveItem;
    private ToolStripMenuItem filterLoadItem;
    private ToolStripMenuItem groupMenuItem;
    private ToolStripMenuItem groupByItem;
    private ToolStripMenuItem groupClearItem;
    private ToolStripMenuItem totalsItem;
    private ToolStripMenuItem subtotalsItem;
    private ToolStripMenuItem countsItem;
    private ToolStripMenuItem averagesItem;
    private ToolStripMenuItem maxItem;
    private ToolStripSeparator totalsSeparator;
    private ToolStripMenuItem minItem;
    private ToolStripMenuItem sumItem;
    private ToolStripSeparator sumSeparator;
    private ToolStripMenuItem formatMenuItem;
    private ToolStripButton nextPageButton;
    private ToolStripButton previousPageButton;
    private ToolStripMenuItem underlineMenuItem;
    private ToolStripButton alignButton;
    private ToolStripMenuItem alignLeftItem;
    private ToolStripMenuItem alignCenterItem;
    private ToolStripMenuItem alignRightItem;
    private ToolStripMenuItem justifyItem;
    private ToolStripMenuItem wrapItem;
    private ToolStripMenuItem autoSizeItem;
    private ToolStripMenuItem hideColumnItem;
    private ToolStripMenuItem showColumnItem;
    private OpenFileDialog openTemplateDialog;
    /// <summary>
    /// Created in the constructor with a 500 ms interval. ShowProgressOverlay starts it and
    /// HideProgressOverlay stops it, so it only ticks while the overlay is visible.
    /// </summary>
    private System.Timers.Timer progressTimer;
    private ConfigStore configStore;
    private SaveFileDialog saveDialog;
    private ToolStripMenuItem presetMenuItem;
    private ToolStripMenuItem presetLoadItem;
    private ToolStripMenuItem presetSaveItem;
    private ToolStripMenuItem presetDeleteItem;
    private ToolStripSeparator presetSeparator;
    private ToolStripButton addButton;
    private ToolStripSeparator presetSeparatorTwo;
    private ToolStripMenuItem languageMenuItem;
    private ToolStripMenuItem languageEnglishItem;
    private ToolStripMenuItem languageFrenchItem;
    private ToolStripMenuItem languageGermanItem;
    private ToolStripMenuItem languageSpanishItem;
    private ToolStripSeparator languageSeparator;
    private ToolStripMenuItem accountMenuItem;
    private ToolStripMenuItem loginItem;
    private ToolStripMenuItem logoutItem;
    private ToolStripMenuItem profileItem;
    private ToolStripMenuItem passwordItem;
    private ToolStripSeparator accountSeparator;
    private ToolStripMenuItem licenseItem;
    private ToolStripButton licenseButton;
    private ToolStripMenuItem networkMenuItem;
    private ToolStripMenuItem proxyItem;
    private ToolStripMenuItem connectItem;
    private ToolStripMenuItem disconnectItem;
    private ToolStripMenuItem syncItem;
    private ToolStripMenuItem pushItem;
    private ToolStripMenuItem pullItem;
    private ToolStripSeparator networkSeparator;
    private ToolStripMenuItem logMenuItem;
    private ToolStripMenuItem logViewItem;
    private ToolStripMenuItem logClearItem;
    private ToolStripMenuItem helpMenuItem;
    private ToolStripMenuItem logFilterItem;
    private ToolStripMenuItem logLevelItem;
    private ToolStripMenuItem logRotateItem;
    private ToolStripMenuItem aboutMenuItem;
    private ToolStripMenuItem debugTraceItem;
    private ToolStripMenuItem debugDumpItem;
    private ToolStripMenuItem debugBreakItem;
    private ToolStripMenuItem debugTestItem;
    private ActionHandler controller;
    /// <summary>
    /// Maps a simple assembly name to the assembly loaded from its embedded resource. Only names
    /// whose resource was found are stored, so a missing resource is looked up again on the next
    /// request.
    /// </summary>
    private Dictionary<string, System.Reflection.Assembly> assemblyCache;
    private GridEditorForm gridEditorForm;
    private GridEditorForm2 gridEditorForm2;
    /// <summary>
    /// One ReportModel instance, also handed to databaseLoader in the constructor. The mkj property
    /// returns this same field.
    /// </summary>
    private ReportModel options;
    internal string currentPath;
    internal string currentName;
    internal string FilePath;
    private string statusMessage;
    private bool hasChanges;
    private GridSettings gridSettings;
    private string lastFilter;
    /// <summary>
    /// Stays null unless SyncOptions finds a stored left margin in the registry.
    /// </summary>
    private PageSettings pageSettings;
    private bool isExportMode;
    private bool isSorted;
    private bool isGrouped;
    private bool isLoaded;
    private int[] columnWidths;
    private int[] columnOrder;
    private string[] columnHeaders;
    private string[] columnFormats;
    private string[] columnFooters;
    private string[] columnTypes;
    private RecordLoader databaseLoader;
    /// <summary>
    /// Filled by SyncOptions with each recent path in stored order. Duplicates are kept as they
    /// come.
    /// </summary>
    private ArrayList pendingItems;
    private string currentFilter;
    private Dictionary<int, string> messageTexts;
    private Font baseFont;
    private Font headerFont;
    private Font bodyFont;
    private Font footerFont;
    private Font captionFont;
    private Font noteFont;
    private Pen borderPen;
    private Pen gridPen;
    private Pen accentPen;
    private Color gridColor;
    private AutoBackupJob autoBackupJob;
    private ReportPageRenderer4 reportPageRenderer4;
    private ReportPrinter7 reportPrinter7;
    private ReportPageRenderer reportPageRenderer;
    private ReportPrinter reportPrinter;
    private ReportPrinter4 reportPrinter4;
    private ReportPrinter3 reportPrinter3;
    private ReportBuilder4 reportBuilder4;
    private ReportPrinter2 firstReportPrinter2;
    private ReportPrinter2 secondReportPrinter2;
    private BackupPlanner backupPlanner;
    private BackupScanner backupScanner;
    private TotalsCalculator totalsCalculator;
    private ConfigEntryProcessor configEntryProcessor;
    private BackupRunner backupRunner;
    private PrintedReportRenderer printedReportRenderer;
    private ReportPrinter29 reportPrinter29;
    private ImportReader importReader;
    private ReportPrinter27 reportPrinter27;
    private RenderContext renderContext;
    private ReportPrinter28 reportPrinter28;
    private ReportPrinter25 reportPrinter25;
    private PasswordVault passwordVault;
    private ReportPrinter26 reportPrinter26;
    private ReportPrinter24 reportPrinter24;
    private ReportPrinter9 reportPrinter9;
    private ReportPrinter10 reportPrinter10;
    private TemplateLoader templateLoader;
    private ReportPrinter23 reportPrinter23;
    private ReportPageRenderer2 reportPageRenderer2;
    private ReportPrinter11 reportPrinter11;
    private ReportPrinter12 reportPrinter12;
    private UnitConverter unitConverter;
    private ReportPrinter22 reportPrinter22;
    private ReceiptPrinter receiptPrinter;
    private ReportPrinter13 reportPrinter13;
    private ReportPrinter20 reportPrinter20;
    private ReportPageRenderer3 reportPageRenderer3;
    private ReportPrinter21 reportPrinter21;
    private ReportPrinter14 reportPrinter14;
    private ReportPrinter15 reportPrinter15;
    private ReportPrinter16 reportPrinter16;
    private ReportPrinter19 reportPrinter19;
    private LedgerRowBuilder ledgerRowBuilder;
    private ReportPrinter18 reportPrinter18;
    private PagePrinter pagePrinter;
    private RecordAccumulator recordAccumulator;
    private ReportPrinter17 reportPrinter17;
    private EventRouter eventRouter;
    private ReportPrinter5 reportPrinter5;
    private ReportPrinter6 reportPrinter6;
    private PrintDocument printDocument;
    private PrintSettingsHolder previewDocument;
    private List<string> itemNames;
    private OutputWriter outputWriter;
    private int pageIndex;

    /// <summary>
    /// The mode is compared with several StringTable strings to choose the licence step and the
    /// default save file name. The other arguments are copied into options before anything reads
    /// them.
    /// </summary>
    internal MainForm(string mode, string dataName, string dataPath, string[] arguments, string firstOption, string secondOption)
    {
        this.configStore = new ConfigStore();
        this.assemblyCache = new Dictionary<string, System.Reflection.Assembly>();
        this.gridEditorForm = new GridEditorForm();
        this.gridEditorForm2 = new GridEditorForm2();
        this.options = new ReportModel();
        this.currentPath = "";
        this.currentName = "";
        this.FilePath = "";
        // Ten widths, all zero, until something assigns them.
        this.columnWidths = new int[10];
        this.columnOrder = new int[8];
        // 124 empty headers: eleven rows of ten plus a last row of four.
        this.columnHeaders = new string[] { "", "", "", "", "", "", "", "", "", "", 
            "", "", "", "", "", "", "", "", "", "", 
            "", "", "", "", "", "", "", "", "", "", 
            "", "", "", "", "", "", "", "", "", "", 
            "", "", "", "", "", "", "", "", "", "", 
            "", "", "", "", "", "", "", "", "", "", 
            "", "", "", "", "", "", "", "", "", "", 
            "", "", "", "", "", "", "", "", "", "", 
            "", "", "", "", "", "", "", "", "", "", 
            "", "", "", "", "", "", "", "", "", "", 
            "", "", "", "", "", "", "", "", "", "", 
            "", "", "", "", "", "", "", "", "", "", 
            "", "", "", "" };
        this.columnFormats = new string[] { "", "", "", "", "", "", "", "", "", "" };
        this.columnFooters = new string[] { "" };
        this.columnTypes = new string[] { "", "", "", "" };
        this.databaseLoader = new RecordLoader();
        this.pendingItems = new ArrayList();
        this.currentFilter = "";
        this.messageTexts = new Dictionary<int, string>();
        this.gridColor = Color.White;
        this.printDocument = new PrintDocument();
        this.itemNames = new List<string>();
        // From here on, any exception is formatted by ExceptionFormatter and passed to
        // SelfInstanceHolder046.qqf. The constructor then returns normally, and every step after
        // the one that threw is skipped.
        try
        {
            // Subscribed before InitializeComponents, so assembly loads that fail during the
            // building of the form already reach ResolveEmbeddedAssembly.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveEmbeddedAssembly);
            this.InitializeComponents();
            // The resets below repeat what the field initialisers and defaults already hold.
            this.currentPath = "";
            this.FilePath = "";
            this.isExportMode = false;
            this.isSorted = false;
            this.isGrouped = false;
            this.isLoaded = false;
            // databaseLoader shares the same ReportModel instance, so the values written to options
            // below are visible through it as well.
            this.databaseLoader.Options = this.options;
            this.options.SourceName = mode;
            this.options.dnc = dataName;
            this.options.DatabaseName = dataPath;
            this.options.dnd = firstOption;
            this.options.dne = secondOption;
            // System.Timers.Timer raises Elapsed on a pool thread, which is why StepProgressBar
            // hands its work to the window's thread.
            this.progressTimer = new System.Timers.Timer();
            this.progressTimer.Interval = (double)500;
            this.progressTimer.Elapsed += new ElapsedEventHandler(this.StepProgressBar);
            // Wired only after progressTimer exists, because ShowProgressOverlay and
            // HideProgressOverlay start and stop it.
            this.controller.cnt(new EventHandler(this.ShowProgressOverlay));
            this.controller.cob(new EventHandler<f>(this.ShowControllerStatus));
            this.controller.cnv(new EventHandler(this.HideProgressOverlay));
            this.controller.cnx(new EventHandler<c>(this.ShowSignInError));
            this.controller.cod(new EventHandler(this.HideLicenseButton));
            this.controller.cnz(new EventHandler(this.ShowLicenseButton));
            // The raw argument array is kept as is, with no copy made here.
            this.options.dnl = arguments;
            // The dots are removed from the running product version and the result, as parsed by
            // NumberParser2, is compared with 0x1C4, which is 452. For a version "4.5.2" that
            // gives 452, which takes the first branch.
            if (NumberParser2.ParseInt(Application.ProductVersion.Replace(".", "")) >= 0x1C4)
            {
                this.options.dtx.LoadSettings();
            }
            else
            {
                // For lower versions, each Settings.Default value is copied into dtx and then
                // persisted with SaveSettings. A later start with a higher version then takes the
                // LoadSettings branch.
                this.options.dtx.MinimizeToTray = Settings.Default.AreaAutoFill;
                this.options.dtx.ServerAddress = Settings.Default.PelmevelClient;
                this.options.dtx.UserName = Settings.Default.User;
                this.options.dtx.ProxyHost = Settings.Default.Pass;
                this.options.dtx.StartHidden = Settings.Default.SaveLogin;
                this.options.dtx.Language = Settings.Default.Ent;
                this.options.dtx.Theme = Settings.Default.LastReport;
                this.options.dtx.CheckForUpdates = Settings.Default.AutoSortTypes;
                this.options.dtx.EnableLogging = Settings.Default.AutoSortBlocks;
                this.options.dtx.DownloadFolder = Settings.Default.GridColor;
                this.options.dtx.CacheFolder = Settings.Default.SavedLicensees;
                this.options.dtx.LogFolder = Settings.Default.SavedCruisedBy;
                this.options.dtx.ResourceName = Settings.Default.Reports;
                this.options.dtx.AutoStart = Settings.Default.CallUpgrade;
                this.options.dtx.SaveSettings();
            }
            // new Version throws on a null or badly formed string. That would end the constructor
            // in the catch, before the save name, registry settings and editor handlers are set
            // up.
            Version version = new Version(this.options.dut());
            Version appVersion = new Version(Application.ProductVersion);
            // Version.CompareTo returns 1 only when the first version is newer. For example, 2.1.0
            // against a running 2.0.5 shows the message, while an equal or older version does not.
            if (version.CompareTo(appVersion) >= 1)
            {
                MessageBox.Show(StringTable.GetString(450034), StringTable.GetString(454379), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // A non-blank stored value under the same registry name overrides the result of dus
            // and forces don to true.
            this.options.don = this.options.dus(StringTable.GetString(454333));
            if (RegistrySettings.GetStringValue(StringTable.GetString(454323), "").Trim() != "")
            {
                this.options.don = true;
            }
            if (this.options.dus(StringTable.GetString(451046)))
            {
                this.proxyItem.Checked = true;
            }
            // For every mode except the one named by 451842, controller.col runs when that stored
            // registry value is blank.
            if (mode != StringTable.GetString(451842))
            {
                if (RegistrySettings.GetStringValue(StringTable.GetString(454323), "").Trim() == "")
                {
                    this.controller.col();
                }
            }
            // The mode branches below assign FileName rather than append to it. A suffix added
            // here survives only when none of those branches matches.
            if (this.options.dus(StringTable.GetString(455174)))
            {
                this.saveFileDialog.FileName = this.saveFileDialog.FileName + StringTable.GetString(455150);
            }
            if (mode == StringTable.GetString(455121))
            {
                this.saveFileDialog.FileName = StringTable.GetString(455088);
            }
            else if (mode == StringTable.GetString(451842))
            {
                this.saveFileDialog.FileName = StringTable.GetString(456410);
                // This mode always ends up with the same suffix as the check at 384, whatever dus
                // returned there.
                this.saveFileDialog.FileName = this.saveFileDialog.FileName + StringTable.GetString(455150);
            }
            else if (mode == StringTable.GetString(455831) || mode == StringTable.GetString(455798) || mode.Trim() == StringTable.GetString(455783) || mode == StringTable.GetString(455766))
            {
                this.saveFileDialog.FileName = StringTable.GetString(455741);
            }
            else if (mode == StringTable.GetString(396028))
            {
                this.saveFileDialog.FileName = StringTable.GetString(395996);
            }
            // From here on, each check that dus accepts appends its text to the name built so far.
            // The appended pieces therefore follow the order of these checks.
            if (this.options.dus(StringTable.GetString(395662)))
            {
                this.saveFileDialog.FileName = this.saveFileDialog.FileName + StringTable.GetString(395651);
            }
            if (this.options.dus(StringTable.GetString(395625)))
            {
                this.saveFileDialog.FileName = this.saveFileDialog.FileName + StringTable.GetString(395589);
            }
            if (this.options.dus(StringTable.GetString(395563)))
            {
                this.saveFileDialog.FileName = this.saveFileDialog.FileName + StringTable.GetString(395544);
                this.saveFileDialog.FileName = this.saveFileDialog.FileName + StringTable.GetString(395507);
            }
            if (this.options.dus(StringTable.GetString(395460)))
            {
                this.saveFileDialog.FileName = this.saveFileDialog.FileName + StringTable.GetString(395414);
            }
            if (this.options.dus(StringTable.GetString(395365)))
            {
                this.saveFileDialog.FileName = this.saveFileDialog.FileName + StringTable.GetString(393865);
            }
            // Runs after the save file name is settled. It fills the recent files menu and, when
            // stored, the page settings.
            this.SyncOptions();
            // Both editor forms report status through BuildStatusText. The second one also
            // receives RunRefresh through ApplyState.
            this.gridEditorForm2.AddStatusHandler(new GridEditorForm2.CacheEntry(this.BuildStatusText));
            this.gridEditorForm2.ApplyState(new GridEditorForm2.BackupState(this.RunRefresh));
            this.gridEditorForm.AddSelectionHandler(new GridEditorForm.ItemHandler(this.BuildStatusText));
        }
        catch (Exception exception)
        {
            SelfInstanceHolder046.qqf(ExceptionFormatter.qbt(exception));
        }
    }

    // The short names the licence check mtg and its result still use for fields above.
    private ToolStripMenuItem mjn => this.connectItem;
    /// <summary>
    /// Each property reads its field at every access, so if controller or options is reassigned,
    /// the new object shows through.
    /// </summary>
    private ActionHandler mkf => this.controller;
    private ReportModel mkj => this.options;

    /// <summary>
    /// Ticks the progress bar of the overlay while the controller works. The timer runs on a
    /// pool thread, so the step is handed to the window's thread.
    /// </summary>
    private void StepProgressBar(object sender, ElapsedEventArgs e)
    {
        // BeginInvoke throws without a window handle. A tick before the handle exists, or after it
        // is destroyed, is therefore dropped.
        if (this.IsHandleCreated)
            this.BeginInvoke(new MethodInvoker(delegate { this.progressBar.Value = (this.progressBar.Value + 10) % (this.progressBar.Maximum + 1); }));
    }

    // The controller's sign-in has started: the progress overlay shows and the timer ticks it.
    private void ShowProgressOverlay(object sender, EventArgs e)
    {
        // Centred horizontally. Vertically, the panel's bottom edge sits on the form's middle:
        // with a form 600 high and a panel 80 high, Top is 220 and the bottom is 300.
        this.actionPanel.Left = this.Width / 2 - this.actionPanel.Width / 2;
        this.actionPanel.Top = this.Height / 2 - this.actionPanel.Height;
        this.actionPanel.BringToFront();
        this.actionPanel.Visible = true;
        this.progressTimer.Start();
    }

    // A status text of the controller (the licence server's answer) goes to the status bar.
    private void ShowControllerStatus(object sender, f e)
    {
        this.statusBar.Text = e.Text;
    }

    // The sign-in has ended: the timer stops and the overlay goes.
    private void HideProgressOverlay(object sender, EventArgs e)
    {
        this.progressTimer.Stop();
        this.actionPanel.Visible = false;
        // Reset so that the next time the overlay appears, the bar starts from zero.
        this.progressBar.Value = 0;
    }

    // The licence server could not be asked.
    private void ShowSignInError(object sender, c e)
    {
        MessageBox.Show(e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    // The server accepted the sign-in, so the licence button is no longer offered. The licence
    // flag itself is only ever set at start-up, from the stored key.
    private void HideLicenseButton(object sender, EventArgs e)
    {
        this.licenseButton.Visible = false;
    }

    // The server refused the sign-in: its answer is in the status bar and the licence button
    // stays offered.
    private void ShowLicenseButton(object sender, EventArgs e)
    {
        this.licenseButton.Visible = true;
    }

    /// <summary>
    /// Resolves an assembly the program carries as a gzip resource named after it. The first
    /// request loads it and later ones are served from assemblyCache; other names are left to
    /// the runtime.
    /// </summary>
    private System.Reflection.Assembly ResolveEmbeddedAssembly(object sender, ResolveEventArgs args)
    {
        // Only the simple name is used, so requests for different versions or cultures of one
        // assembly all share a single cache entry.
        string name = new System.Reflection.AssemblyName(args.Name).Name;
        if (!this.assemblyCache.ContainsKey(name))
        {
            // The resource name is the simple name plus ".dll.gz", read from the assembly that
            // holds MainForm.
            using (Stream stream = typeof(MainForm).Assembly.GetManifestResourceStream(name + ".dll.gz"))
            {
                // Returning null lets the runtime go on with its own failure handling. Nothing is
                // cached, so a later request tries again.
                if (stream == null)
                    return null;
                using (GZipStream unzip = new GZipStream(stream, CompressionMode.Decompress))
                using (MemoryStream bytes = new MemoryStream())
                {
                    unzip.CopyTo(bytes);
                    // The whole decompressed image is loaded from the byte array.
                    this.assemblyCache[name] = System.Reflection.Assembly.Load(bytes.ToArray());
                }
            }
        }
        return this.assemblyCache[name];
    }

    /// <summary>
    /// Reads back what the last closing saved under HKCU\662787: the recent files and the page
    /// settings. The key is created when missing, so that closing has a key to save into.
    /// </summary>
    private void SyncOptions()
    {
        // CreateSubKey opens the key when it exists and creates it otherwise, so key is never null
        // here and the reads below see empty values on a first start.
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(StringTable.GetString(662787)))
        {
            // A stored value with an empty piece between separators yields only the non-empty
            // paths. A missing value yields no entries at all.
            foreach (string path in Convert.ToString(key.GetValue(StringTable.GetString(660473), "")).Split(new string[] { StringTable.GetString(660475) }, StringSplitOptions.RemoveEmptyEntries))
            {
                this.pendingItems.Add(path);
                // Each path becomes its own menu entry that calls OpenRecentFile. No check is made
                // whether the file still exists.
                this.recentFilesItem.DropDownItems.Add(path, null, new EventHandler(this.OpenRecentFile));
            }
            // MainForm_Closing saves the margins in the order left, top, bottom, right.
            if (key.GetValue(StringTable.GetString(662652)) != null)
            {
                // A missing landscape value reads as false through Convert.ToBoolean, which gives
                // portrait.
                this.pageSettings = new PageSettings();
                this.pageSettings.Landscape = Convert.ToBoolean(key.GetValue(StringTable.GetString(662682)));
                // The Margins constructor takes left, right, top, bottom in that order. A missing
                // value converts to 0 through Convert.ToInt32.
                this.pageSettings.Margins = new Margins(Convert.ToInt32(key.GetValue(StringTable.GetString(662652))), Convert.ToInt32(key.GetValue(StringTable.GetString(662567))), Convert.ToInt32(key.GetValue(StringTable.GetString(662624))), Convert.ToInt32(key.GetValue(StringTable.GetString(662597))));
            }
        }
    }
}
