using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class MainForm : Form
{
    internal void BuildStatusText(string text)
    {
        int count = checked(ColumnEnd.ten(GridRows.qjt(gridEditorForm.MainGrid)) - ConstantProvider.ohc(2));
        string status = StringAppender.ovq(StringTable.GetString(393457), IntToString.pvz(ref count));

        count = checked(ColumnEnd.ten(GridRows.qjt(gridEditorForm2.FileGrid)) - ConstantProvider.ohc(2));
        status = StringJoiner.ConcatThree(status, StringTable.GetString(393449), IntToString.pvz(ref count));

        count = checked(ColumnEnd.ten(GridRows.qjt(gridEditorForm2.DetailsGrid)) - ConstantProvider.ohc(3));
        status = StringJoiner.ConcatThree(status, StringTable.GetString(393474), IntToString.pvz(ref count));

        SelfInstanceHolder302.rka(statusBar, status);
    }

    internal void RunRefresh()
    {
        gridEditorForm.lhq();
        gridEditorForm.lik(ConstantProvider.ohc(1) != 0);
        BuildStatusText("");
    }

    protected override void Dispose(bool b)
    {
        SelfInstanceHolder333.rmk(this, b);
    }

    /// <summary>
    /// The plainest designer code for what the window uses: the menus, the tool strip, the file
    /// dialogs, the status bar, the progress overlay and the split container that hosts the two
    /// editors. Each report item's caption is the stand-in text of the section key its handler
    /// queues. It also makes the controller and the fonts and pens the printers draw with.
    /// </summary>
    private void InitializeComponents()
    {
        this.controller = new ActionHandler();
        this.openFileDialog = new OpenFileDialog();
        this.saveFileDialog = new SaveFileDialog();
        this.openDataDialog = new OpenFileDialog();
        this.saveBackupDialog = new SaveFileDialog();
        this.saveDialog = new SaveFileDialog { Filter = "PDF|*.pdf" };
        this.mainMenu = new MenuStrip();
        this.fileMenu = new ToolStripMenuItem("File");
        this.fileOpenItem = new ToolStripMenuItem("Open", null, new EventHandler(this.OpenMenuItem_Click));
        this.copyMenuItem = new ToolStripMenuItem("Convert / Import", null, new EventHandler(this.ProcessSelectedFiles));
        this.recentFilesItem = new ToolStripMenuItem("Recent Files");
        this.fileSeparatorOne = new ToolStripSeparator();
        this.toolsExportItem = new ToolStripMenuItem("Export", null, new EventHandler(this.ExportMenuItem_Click));
        this.printPreviewItem = new ToolStripMenuItem("Choose Reports", null, new EventHandler(this.OnOpenDocumentClick));
        this.pageSetupItem = new ToolStripMenuItem("Page Setup", null, new EventHandler(this.ShowPageSetup));
        this.fileMenu.DropDownItems.AddRange(new ToolStripItem[] { this.fileOpenItem, this.copyMenuItem, this.recentFilesItem, this.fileSeparatorOne, this.toolsExportItem, this.printPreviewItem, this.pageSetupItem,
            new ToolStripMenuItem("Import Fixed-Width Text", null, new EventHandler(this.OnImportTextClick)),
            new ToolStripMenuItem("Split Into Group Backups", null, new EventHandler(this.OnSplitBackupClick)),
            new ToolStripMenuItem("Compact Database", null, delegate { new NorroRix.frmCompactFile { Compactor = this.databaseLoader }.ShowDialog(this); }),
            new ToolStripMenuItem("Additional Records", null, delegate { new RecordImportForm { recordSource = this.databaseLoader, sourceGrid = this.gridEditorForm.MainGrid, importSettings = this.options }.ShowDialog(this); }),
            new ToolStripMenuItem("Merge Data Files", null, delegate { new BackupForm { selectedFileName = this.currentPath }.ShowDialog(this); }) });
        this.reportMenuItem = new ToolStripMenuItem("Report", null, new EventHandler(this.NoOp_Click));
        this.editMenuItem = new ToolStripMenuItem(StringTable.GetString(756198), null, new EventHandler(this.OnRefreshClick));
        this.recentMenuItem = new ToolStripMenuItem(StringTable.GetString(756160), null, new EventHandler(this.OnSaveClick));
        this.recentFileItem = new ToolStripMenuItem(StringTable.GetString(756117), null, new EventHandler(this.OnLoadClick));
        this.printMenuItem = new ToolStripMenuItem(StringTable.GetString(756076), null, new EventHandler(this.OnExportClick));
        this.marginsItem = new ToolStripMenuItem(StringTable.GetString(757282), null, new EventHandler(this.OnImportClick));
        this.headerItem = new ToolStripMenuItem(StringTable.GetString(757255), null, new EventHandler(this.OnDeleteClick));
        this.footerItem = new ToolStripMenuItem(StringTable.GetString(757200), null, new EventHandler(this.OnEditClick));
        this.fontItem = new ToolStripMenuItem(StringTable.GetString(756753), null, new EventHandler(this.OnCopyClick));
        this.colorItem = new ToolStripMenuItem(StringTable.GetString(754669), null, new EventHandler(this.OnPasteClick));
        this.gridLinesItem = new ToolStripMenuItem(StringTable.GetString(754635), null, new EventHandler(this.OnUndoClick));
        this.zebraItem = new ToolStripMenuItem(StringTable.GetString(754600), null, new EventHandler(this.OnRedoClick));
        this.filterMenuItem = new ToolStripMenuItem(StringTable.GetString(754565), null, new EventHandler(this.OnSortClick));
        this.filterClearItem = new ToolStripMenuItem(StringTable.GetString(754529), null, new EventHandler(this.OnFilterClick));
        this.filterApplyItem = new ToolStripMenuItem(StringTable.GetString(754495), null, new EventHandler(this.OnPrintClick));
        this.filterSaveItem = new ToolStripMenuItem(StringTable.GetString(754458), null, new EventHandler(this.OnPreviewClick));
        this.filterLoadItem = new ToolStripMenuItem(StringTable.GetString(754410), null, new EventHandler(this.OnExitClick));
        this.groupMenuItem = new ToolStripMenuItem(StringTable.GetString(754347), null, new EventHandler(this.OnHelpClick));
        this.groupByItem = new ToolStripMenuItem(StringTable.GetString(754306), null, new EventHandler(this.OnAboutClick));
        this.groupClearItem = new ToolStripMenuItem(StringTable.GetString(754261), null, new EventHandler(this.OnResetClick));
        this.totalsItem = new ToolStripMenuItem(StringTable.GetString(754215), null, new EventHandler(this.OnApplyClick));
        this.subtotalsItem = new ToolStripMenuItem(StringTable.GetString(754171), null, new EventHandler(this.OnCancelClick));
        this.countsItem = new ToolStripMenuItem(StringTable.GetString(754128), null, new EventHandler(this.OnConfirmClick));
        this.averagesItem = new ToolStripMenuItem(StringTable.GetString(754086), null, new EventHandler(this.OnSearchClick));
        this.maxItem = new ToolStripMenuItem(StringTable.GetString(753999), null, new EventHandler(this.OnSelectAllClick));
        this.minItem = new ToolStripMenuItem(StringTable.GetString(753948), null, new EventHandler(this.OnCloseClick));
        this.sumItem = new ToolStripMenuItem(StringTable.GetString(753897), null, new EventHandler(this.OnAddPageClick));
        this.underlineMenuItem = new ToolStripMenuItem(StringTable.GetString(753854), null, new EventHandler(this.OnRemovePageClick));
        this.alignLeftItem = new ToolStripMenuItem(StringTable.GetString(753800), null, new EventHandler(this.OnMoveUpClick));
        this.alignCenterItem = new ToolStripMenuItem(StringTable.GetString(755298), null, new EventHandler(this.OnMoveDownClick));
        this.reportMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.editMenuItem, this.recentMenuItem, this.recentFileItem, this.printMenuItem, this.marginsItem, this.headerItem, this.footerItem, this.fontItem, this.colorItem, this.gridLinesItem, this.zebraItem, this.filterMenuItem, this.filterClearItem, this.filterApplyItem, this.filterSaveItem, this.filterLoadItem, this.groupMenuItem, this.groupByItem, this.groupClearItem, this.totalsItem, this.subtotalsItem, this.countsItem, this.averagesItem, this.maxItem, this.minItem, this.sumItem, this.underlineMenuItem, this.alignLeftItem, this.alignCenterItem,
            new ToolStripMenuItem("Tree Summary", null, delegate { new NorroRix.frmTreeSummary { reportEngine = this.databaseLoader, szCard = StringTable.GetString(87564), m_szFileName = this.currentPath }.ShowDialog(this); }) });
        this.logMenuItem = new ToolStripMenuItem("Log");
        this.logViewItem = new ToolStripMenuItem(StringTable.GetString(747939), null, new EventHandler(this.OnLogSaveClicked));
        this.logClearItem = new ToolStripMenuItem(StringTable.GetString(747925), null, new EventHandler(this.OnLogClearClicked));
        this.logFilterItem = new ToolStripMenuItem(StringTable.GetString(747903), null, new EventHandler(this.OnLogExportClicked));
        this.logLevelItem = new ToolStripMenuItem(StringTable.GetString(747881), null, new EventHandler(this.OnLogPrintClicked));
        this.logRotateItem = new ToolStripMenuItem(StringTable.GetString(747858), null, new EventHandler(this.OnLogRefreshClicked));
        this.debugTraceItem = new ToolStripMenuItem(StringTable.GetString(747835), null, new EventHandler(this.OnLogCopyClicked));
        this.debugDumpItem = new ToolStripMenuItem(StringTable.GetString(747811), null, new EventHandler(this.OnLogFilterClicked));
        this.debugBreakItem = new ToolStripMenuItem(StringTable.GetString(747787), null, new EventHandler(this.OnLogOpenClicked));
        this.logMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.logViewItem, this.logClearItem, this.logFilterItem, this.logLevelItem, this.logRotateItem, this.debugTraceItem, this.debugDumpItem, this.debugBreakItem });
        this.toolsMenu = new ToolStripMenuItem("Options");
        this.sortAscItem = new ToolStripMenuItem("Option 1", null, new EventHandler(this.OnSortOption));
        this.sortDescItem = new ToolStripMenuItem("Option 2", null, new EventHandler(this.OnFormatOption));
        this.proxyItem = new ToolStripMenuItem("Proxy") { CheckOnClick = true };
        this.connectItem = new ToolStripMenuItem("Connected");
        this.toolsMenu.DropDownItems.AddRange(new ToolStripItem[] { this.sortAscItem, this.sortDescItem, this.proxyItem, this.connectItem });
        this.accountMenuItem = new ToolStripMenuItem("Licence");
        this.loginItem = new ToolStripMenuItem("Sign In", null, delegate { this.controller.col(); });
        this.licenseItem = new ToolStripMenuItem("Licence", null, delegate { this.controller.col(); });
        this.accountMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.loginItem, this.licenseItem });
        this.mainMenu.Items.AddRange(new ToolStripItem[] { this.fileMenu, this.reportMenuItem, this.logMenuItem, this.toolsMenu, this.accountMenuItem });
        this.toolStrip1 = new ToolStrip();
        this.toolbarNewButton = new ToolStripButton("Open", null, new EventHandler(this.OpenMenuItem_Click));
        this.exportToolButton = new ToolStripButton("Export", null, new EventHandler(this.ExportMenuItem_Click)) { Visible = false };
        this.toolbarSeparator = new ToolStripSeparator();
        this.previousPageButton = new ToolStripButton("<", null, new EventHandler(this.OnPreviousPageClicked));
        this.nextPageButton = new ToolStripButton(">", null, new EventHandler(this.OnNextPageClicked));
        this.licenseButton = new ToolStripButton("Licence", null, delegate { this.controller.col(); });
        this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolbarNewButton, this.exportToolButton, this.toolbarSeparator, this.previousPageButton, this.nextPageButton, this.licenseButton });
        this.statusBar = new StatusBar();
        this.statusLabel = new Label { Dock = DockStyle.Top, TextAlign = ContentAlignment.MiddleCenter };
        this.progressBar = new ProgressBar { Dock = DockStyle.Bottom };
        this.actionPanel = new Panel { Size = new Size(300, 60), BorderStyle = BorderStyle.FixedSingle, Visible = false };
        this.actionPanel.Controls.Add(this.statusLabel);
        this.actionPanel.Controls.Add(this.progressBar);
        this.splitContainer = new SplitContainer { Dock = DockStyle.Fill };
        this.ClientSize = new Size(1024, 700);
        this.Text = "NorroRix";
        this.Controls.Add(this.actionPanel);
        this.Controls.Add(this.splitContainer);
        this.Controls.Add(this.toolStrip1);
        this.Controls.Add(this.mainMenu);
        this.Controls.Add(this.statusBar);
        this.MainMenuStrip = this.mainMenu;
        this.Closing += new CancelEventHandler(this.MainForm_Closing);
        this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
        this.FormClosed += new FormClosedEventHandler(this.OnFormClosed);
        this.Disposed += new EventHandler(this.OnFormDisposed);
        this.baseFont = new Font("Arial", 8f);
        this.headerFont = new Font("Arial", 8f, FontStyle.Bold);
        this.bodyFont = new Font("Arial", 7f);
        this.footerFont = new Font("Arial", 7f, FontStyle.Italic);
        this.captionFont = new Font("Arial", 10f, FontStyle.Bold);
        this.noteFont = new Font("Arial", 6f);
        this.borderPen = new Pen(Color.Black);
        this.gridPen = new Pen(Color.Gray);
        this.accentPen = new Pen(Color.Black, 2f);
        this.ResetState();
    }

    /// <summary>
    /// Hosts the two editors, on the open database, as borderless child forms: the record viewer
    /// in the left panel and the settings editor in the right one. ConfigureControls calls it for
    /// the new editors it makes once a database is open.
    /// </summary>
    private void ArrangeLayout()
    {
        this.gridEditorForm.Options = this.options;
        this.gridEditorForm.DataSource = this.databaseLoader;
        this.gridEditorForm2.Options = this.options;
        this.gridEditorForm2.Store = this.databaseLoader;
        this.gridEditorForm.TopLevel = false;
        this.gridEditorForm.FormBorderStyle = FormBorderStyle.None;
        this.gridEditorForm.Dock = DockStyle.Fill;
        this.splitContainer.Panel1.Controls.Add(this.gridEditorForm);
        this.gridEditorForm.Show();
        this.gridEditorForm2.TopLevel = false;
        this.gridEditorForm2.FormBorderStyle = FormBorderStyle.None;
        this.gridEditorForm2.Dock = DockStyle.Fill;
        this.splitContainer.Panel2.Controls.Add(this.gridEditorForm2);
        this.gridEditorForm2.Show();
    }

    /// <summary>
    /// Makes every report printer anew, each with the fonts, pens, options and loader it draws
    /// with, so no page or total cached for earlier data survives; the pager starts again too.
    /// </summary>
    private void ResetState()
    {
        this.pageIndex = 0;
        this.autoBackupJob = new AutoBackupJob { TextFont = baseFont, HeadingFont = headerFont, FooterFont = bodyFont, BorderPen = borderPen, HeaderPen = gridPen, GridPen = accentPen, Options = options, Query = databaseLoader };
        this.reportPageRenderer4 = new ReportPageRenderer4 { BodyFont = baseFont, BoldFont = headerFont, FooterFont = bodyFont, GridPen = borderPen, boldPen = gridPen, thickPen = accentPen, Options = options, templateReader = databaseLoader };
        this.reportPrinter7 = new ReportPrinter7 { BodyFont = baseFont, TitleFont = headerFont, FooterFont = bodyFont, BorderPen = borderPen, GridPen = gridPen, HeaderPen = accentPen, ReportContext = options, Printer = databaseLoader };
        this.reportPageRenderer = new ReportPageRenderer { Model = options };
        this.reportPrinter = new ReportPrinter { TitleFont = baseFont, SubtitleFont = headerFont, DetailFont = bodyFont, borderPen = borderPen, gridPen = gridPen, accentPen = accentPen, DataSource = options, dataQuery = databaseLoader };
        this.reportPrinter4 = new ReportPrinter4 { BodyFont = baseFont, BoldFont = headerFont, FooterFont = bodyFont, linePen = borderPen, boldPen = gridPen, gridPen = accentPen, printContext = options, recordLoader = databaseLoader };
        this.reportPrinter3 = new ReportPrinter3 { NormalFont = baseFont, BoldFont = headerFont, LargeFont = bodyFont, LinePen = borderPen, BorderPen = gridPen, GridPen = accentPen, Layout = options, Source = databaseLoader };
        this.reportBuilder4 = new ReportBuilder4 { TitleFont = baseFont, ContentFont = headerFont, NoteFont = bodyFont, BorderPen = borderPen, GridPen = gridPen, HighlightPen = accentPen, Layout = options, Finder = databaseLoader };
        this.firstReportPrinter2 = new ReportPrinter2 { BodyFont = baseFont, TitleFont = headerFont, FooterFont = bodyFont, GridPen = borderPen, BorderPen = gridPen, AccentPen = accentPen, Context = options, Source = databaseLoader };
        this.secondReportPrinter2 = new ReportPrinter2 { BodyFont = baseFont, TitleFont = headerFont, FooterFont = bodyFont, GridPen = borderPen, BorderPen = gridPen, AccentPen = accentPen, Context = options, Source = databaseLoader };
        this.backupPlanner = new BackupPlanner { BaseFont = baseFont, BoldFont = headerFont, ItalicFont = bodyFont, BorderPen = borderPen, HighlightPen = gridPen, LinePen = accentPen, ReportContext = options, ReportPrompt = databaseLoader };
        this.backupScanner = new BackupScanner { BodyFont = baseFont, HeaderFont = headerFont, TertiaryFont = bodyFont, GridPen = borderPen, BorderPen = gridPen, HighlightPen = accentPen, Context = options, Prompter = databaseLoader };
        this.totalsCalculator = new TotalsCalculator { bodyFont = baseFont, headerFont = headerFont, captionFont = bodyFont, gridPen = borderPen, highlightPen = gridPen, borderPen = accentPen, model = options, loader = databaseLoader };
        this.configEntryProcessor = new ConfigEntryProcessor { HeaderFont = baseFont, BodyFont = headerFont, FooterFont = bodyFont, BorderPen = borderPen, LinePen = gridPen, HighlightPen = accentPen, Context = options, QueryRunner = databaseLoader };
        this.backupRunner = new BackupRunner { BodyFont = baseFont, HeaderFont = headerFont, FooterFont = bodyFont, BorderPen = borderPen, HighlightPen = gridPen, AccentPen = accentPen, Context = options, Loader = databaseLoader };
        this.printedReportRenderer = new PrintedReportRenderer { BodyFont = baseFont, BoldFont = headerFont, HeaderFont = bodyFont, GridPen = borderPen, HighlightPen = gridPen, BorderPen = accentPen, ReportState = options, DataLoader = databaseLoader };
        this.reportPrinter29 = new ReportPrinter29 { Model = options };
        this.importReader = new ImportReader { Model = options };
        this.reportPrinter27 = new ReportPrinter27 { RegularFont = baseFont, TitleFont = headerFont, SmallFont = bodyFont, BorderPen = borderPen, GridPen = gridPen, HighlightPen = accentPen, Model = options, Loader = databaseLoader };
        this.renderContext = new RenderContext { TitleFont = baseFont, BodyFont = headerFont, LabelFont = bodyFont, BorderPen = borderPen, AccentPen = gridPen, GridPen = accentPen, Layout = options, Style = databaseLoader };
        this.reportPrinter28 = new ReportPrinter28 { PrintFont = baseFont, HeaderFont = headerFont, TitleFont = bodyFont, BorderPen = borderPen, GridPen = gridPen, HighlightPen = accentPen, Report = options, Exporter = databaseLoader };
        this.reportPrinter25 = new ReportPrinter25 { FontRegular = baseFont, FontBold = headerFont, FontSmall = bodyFont, linePen = borderPen, boldLinePen = gridPen, thinLinePen = accentPen, currentReport = options, queryEngine = databaseLoader };
        this.passwordVault = new PasswordVault { Model = options };
        this.reportPrinter26 = new ReportPrinter26 { TitleFont = baseFont, HeaderFont = headerFont, BodyFont = bodyFont, borderPen = borderPen, headerPen = gridPen, linePen = accentPen, reportData = options, reportReader = databaseLoader };
        this.reportPrinter24 = new ReportPrinter24 { HeaderFont = baseFont, TitleFont = headerFont, BodyFont = bodyFont, GridPen = borderPen, HeaderPen = gridPen, BorderPen = accentPen, Page = options, Writer = databaseLoader };
        this.reportPrinter9 = new ReportPrinter9 { NormalFont = baseFont, BoldFont = headerFont, LargeFont = bodyFont, LinePen = borderPen, HighlightPen = gridPen, FramePen = accentPen, ReportData = options, ReportLayout = databaseLoader };
        this.reportPrinter10 = new ReportPrinter10 { BodyFont = baseFont, HeadingFont = headerFont, NoteFont = bodyFont, LinePen = borderPen, HighlightPen = gridPen, BorderPen = accentPen, Layout = options, FileDialogs = databaseLoader };
        this.templateLoader = new TemplateLoader { Model = options };
        this.reportPrinter23 = new ReportPrinter23 { TitleFont = baseFont, DetailFont = headerFont, FooterFont = bodyFont, BorderPen = borderPen, HeaderPen = gridPen, SeparatorPen = accentPen, Options = options, Repository = databaseLoader };
        this.reportPageRenderer2 = new ReportPageRenderer2 { Model = options };
        this.reportPrinter11 = new ReportPrinter11 { PrimaryFont = baseFont, SecondaryFont = headerFont, TertiaryFont = bodyFont, BorderPen = borderPen, GridPen = gridPen, AccentPen = accentPen, ReportState = options, DataStore = databaseLoader };
        this.reportPrinter12 = new ReportPrinter12 { NormalFont = baseFont, BoldFont = headerFont, SmallFont = bodyFont, BorderPen = borderPen, GridPen = gridPen, HighlightPen = accentPen, Model = options, Lookup = databaseLoader };
        this.unitConverter = new UnitConverter { BodyFont = baseFont, HeaderFont = headerFont, TitleFont = bodyFont, BlackPen = borderPen, GrayPen = gridPen, RedPen = accentPen, Report = options, Reader = databaseLoader };
        this.reportPrinter22 = new ReportPrinter22 { TitleFont = baseFont, HeaderFont = headerFont, FooterFont = bodyFont, borderPen = borderPen, gridPen = gridPen, headerPen = accentPen, reportData = options, formatter = databaseLoader };
        this.receiptPrinter = new ReceiptPrinter { BodyFont = baseFont, TitleFont = headerFont, HeaderFont = bodyFont, LabelFont = footerFont, BoldFont = captionFont, SmallFont = noteFont, FooterFont = baseFont, BorderPen = borderPen, HighlightPen = gridPen, SeparatorPen = accentPen, Data = options, Template = databaseLoader };
        this.reportPrinter13 = new ReportPrinter13 { RegularFont = baseFont, BoldFont = headerFont, TitleFont = bodyFont, BorderPen = borderPen, GridPen = gridPen, HighlightPen = accentPen, ReportState = options, DataSource = databaseLoader };
        this.reportPrinter20 = new ReportPrinter20 { CaptionFont = baseFont, HeaderFont = headerFont, NoteFont = bodyFont, BorderPen = borderPen, GridPen = gridPen, SeparatorPen = accentPen, PrintState = options, RecordSource = databaseLoader };
        this.reportPageRenderer3 = new ReportPageRenderer3 { BodyFont = baseFont, HeaderFont = headerFont, FooterFont = bodyFont, gridPen = borderPen, accentPen = gridPen, borderPen = accentPen, renderContext = options, itemSource = databaseLoader };
        this.reportPrinter21 = new ReportPrinter21 { TitleFont = baseFont, BodyFont = headerFont, FooterFont = bodyFont, linePen = borderPen, thickPen = gridPen, lightPen = accentPen, layout = options, recordSource = databaseLoader };
        this.reportPrinter14 = new ReportPrinter14 { BodyFont = baseFont, BoldFont = headerFont, TitleFont = bodyFont, BorderPen = borderPen, GridPen = gridPen, SeparatorPen = accentPen, ReportData = options, ReportSource = databaseLoader };
        this.reportPrinter15 = new ReportPrinter15();
        this.reportPrinter16 = new ReportPrinter16 { TextFont = baseFont, BoldFont = headerFont, TitleFont = bodyFont, LinePen = borderPen, HeavyPen = gridPen, GridPen = accentPen, Model = options, Source = databaseLoader };
        this.reportPrinter19 = new ReportPrinter19 { BodyFont = baseFont, TitleFont = headerFont, FooterFont = bodyFont, linePen = borderPen, borderPen = gridPen, accentPen = accentPen, Model = options, Reader = databaseLoader };
        this.ledgerRowBuilder = new LedgerRowBuilder { BodyFont = baseFont, BoldFont = headerFont, GridPen = borderPen, Context = options, Repository = databaseLoader };
        this.reportPrinter18 = new ReportPrinter18 { HeaderFont = baseFont, BodyFont = headerFont, TitleFont = bodyFont, BorderPen = borderPen, GridPen = gridPen, AccentPen = accentPen, ReportLayout = options, DataSource = databaseLoader };
        this.pagePrinter = new PagePrinter { BodyFont = baseFont, HeaderFont = headerFont, AccentFont = bodyFont, BorderPen = borderPen, SecondaryPen = gridPen, TertiaryPen = accentPen, Report = options, Loader = databaseLoader };
        this.recordAccumulator = new RecordAccumulator { BodyFont = baseFont, HeaderFont = headerFont, BorderPen = borderPen, gen = options, Loader = databaseLoader };
        this.reportPrinter17 = new ReportPrinter17 { RegularFont = baseFont, BoldFont = headerFont, SmallFont = bodyFont, LinePen = borderPen, BorderPen = gridPen, ThinPen = accentPen, ReportModel = options, ReportStore = databaseLoader };
        this.eventRouter = new EventRouter { BodyFont = baseFont, BoldFont = headerFont, LabelFont = bodyFont, BorderPen = borderPen, GridPen = gridPen, AccentPen = accentPen, Model = options, Loader = databaseLoader };
        this.reportPrinter5 = new ReportPrinter5 { HeaderFont = baseFont, SubHeaderFont = headerFont, CellFont = bodyFont, GridPen = borderPen, GroupPen = gridPen, BorderPen = accentPen, Definition = options, DataSource = databaseLoader };
        this.reportPrinter6 = new ReportPrinter6 { BodyFont = baseFont, TitleFont = headerFont, FooterFont = bodyFont, borderPen = borderPen, gridPen = gridPen, accentPen = accentPen, reportData = options, queryRunner = databaseLoader };
    }
}
