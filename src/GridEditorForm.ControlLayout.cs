/*
 * Builds the whole control tree of GridEditorForm in one pass: it creates every control, dialog,
 * menu and grid cell style, suspends layout and initialization on each container and grid, sets
 * geometry, fonts, captions and event handlers, nests the controls into panels and tab pages, and
 * then resumes layout. Captions, file filters, control names and resource keys come from numbered
 * StringTable lookups, and nearly all sizes, positions, font sizes and tab indexes come from
 * numbered ConstantProvider lookups, so the real geometry is only known at run time. Every field
 * the form uses is assigned here, and calling BuildLayout a second time would build a second set
 * of controls and add another leftPanel to the form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class GridEditorForm : Form
{
    /// <summary>
    /// Works in four phases that must stay in this order: construct every object, suspend layout or
    /// begin initialization on every container and initializable control, configure each control
    /// and add it to its parent, then resume everything. Construction comes first because a
    /// parent's section adds children whose own sections appear later in the method, so each child
    /// must already exist when its parent's Controls.Add runs.
    /// </summary>
    private void BuildLayout()
    {
        // components holds the non-control components that must be disposed with the form.
        // GridContextMenu2 is constructed with it as its container further down, and it is the
        // only object in this method built that way; the context menu strip is never added to a
        // Controls collection, so this container is what ties it to the form's lifetime.
        components = new Container();
        // resources reads the resource set compiled for the GridEditorForm type. It supplies the
        // tool button images, the logo image and, through GetString, the filter text of
        // exportSaveDialog. A resource name that is absent from the set makes GetObject return
        // null, and the (Image) cast then just assigns null.
        ComponentResourceManager resources = new ComponentResourceManager(typeof(GridEditorForm));
        // Each grid gets its own trio of styles: column header, ordinary cell and row header.
        // These three belong to MainGrid and are filled in and assigned in the MainGrid section.
        DataGridViewCellStyle mainHeaderStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle mainCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle mainRowHeaderStyle = new DataGridViewCellStyle();
        // dateColumnStyle and noteColumnStyle are per-column overrides. Only the properties set on
        // them later take effect; every other style property is inherited from MainGrid's
        // DefaultCellStyle under DataGridView's normal style inheritance.
        DataGridViewCellStyle dateColumnStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle noteColumnStyle = new DataGridViewCellStyle();
        // Styles for historyGrid on the history tab.
        DataGridViewCellStyle historyHeaderStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle historyCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle historyRowHeaderStyle = new DataGridViewCellStyle();
        // Styles for detailsDataGrid; the next trio serves historyDataGrid, which shares the
        // details tab with it.
        DataGridViewCellStyle detailsHeaderStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle detailsCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle detailsRowHeaderStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle historyDataHeaderStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle historyDataCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle historyDataRowHeaderStyle = new DataGridViewCellStyle();
        // Styles for the three ClipboardGrid instances that sit directly on leftPanel:
        // TertiaryGrid, SecondaryGrid and ChildGrid.
        DataGridViewCellStyle tertiaryHeaderStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle tertiaryCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle tertiaryRowHeaderStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle secondaryHeaderStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle secondaryCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle secondaryRowHeaderStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle childHeaderStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle childCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle childRowHeaderStyle = new DataGridViewCellStyle();
        // The dialogs and the MenuItem-based GridContextMenu are components without a parent
        // control; they are configured below but appear only when ShowDialog or Show is called on
        // them.
        openDialog = new OpenFileDialog();
        progressBar = new ProgressBar();
        statusLabel = new Label();
        importDialog = new OpenFileDialog();
        // GridContextMenu uses the older ContextMenu and MenuItem types, while GridContextMenu2
        // further down uses ContextMenuStrip. This method assigns neither of them to any control's
        // ContextMenu or ContextMenuStrip property.
        GridContextMenu = new ContextMenu();
        legacyMenu = new MenuItem();
        saveDialog = new SaveFileDialog();
        // exportDialog is an OpenFileDialog, like openDialog and importDialog; exportSaveDialog on
        // the next line is the SaveFileDialog, like saveDialog.
        exportDialog = new OpenFileDialog();
        exportSaveDialog = new SaveFileDialog();
        // toolPanel holds progressBar and statusLabel and is placed directly on the form; every
        // other visible control ends up inside leftPanel.
        toolPanel = new Panel();
        RemoveButton = new Button();
        GridPanel = new Panel();
        RowCountLabel = new Label();
        ChangeLabel = new Label();
        // StatusLabel with a capital S is a separate field from statusLabel above, because C#
        // names are case-sensitive. StatusLabel is placed on GridPanel and statusLabel on
        // toolPanel, so code that updates one does not touch the other.
        StatusLabel = new Label();
        // MainGrid and the three grids created further down are ClipboardGrid instances, while
        // historyGrid, detailsDataGrid and historyDataGrid are plain DataGridView. Every
        // ClipboardGrid is later cast to ISupportInitialize, so that type must implement the
        // interface or the cast throws InvalidCastException at run time.
        MainGrid = new ClipboardGrid();
        // The eight MainGrid columns are created here but joined to the grid only by the single
        // Columns.AddRange call in the MainGrid section, and that call fixes their display order.
        nameColumn = new DataGridViewTextBoxColumn();
        codeColumn = new DataGridViewTextBoxColumn();
        dateColumn = new DataGridViewTextBoxColumn();
        amountColumn = new DataGridViewTextBoxColumn();
        statusColumn = new DataGridViewTextBoxColumn();
        noteColumn = new DataGridViewTextBoxColumn();
        totalColumn = new DataGridViewTextBoxColumn();
        remarkColumn = new DataGridViewTextBoxColumn();
        FirstButton = new Button();
        PreviousButton = new Button();
        NextButton = new Button();
        LastButton = new Button();
        SaveButton = new Button();
        RowsPerPageBox = new ComboBox();
        AddButton = new Button();
        // The tool strip items below appear in the strip left to right in the order of the
        // Items.AddRange call in the toolStrip1 section, not in the order in which they are
        // created here.
        toolStrip1 = new ToolStrip();
        newToolButton = new ToolStripButton();
        openToolButton = new ToolStripButton();
        saveToolButton = new ToolStripButton();
        printToolButton = new ToolStripButton();
        exportToolButton = new ToolStripButton();
        viewToolButton = new ToolStripButton();
        RestoreButton = new ToolStripButton();
        previewToolButton = new ToolStripButton();
        ExportButton = new ToolStripButton();
        ImportButton = new ToolStripButton();
        zoomToolCombo = new ToolStripComboBox();
        hintLabel = new Label();
        leftPanel = new Panel();
        DeleteButton = new Button();
        AddButton2 = new Button();
        rightPanel = new Panel();
        infoTextBox = new TextBox();
        codeBox = new TextBox();
        // mainTabs and its six TabPages live inside rightPanel. Tab strip order follows the
        // Controls.Add sequence in the mainTabs section, not the TabIndex values given to the
        // pages.
        mainTabs = new TabControl();
        generalTab = new TabPage();
        footerLabel = new Label();
        footerBox = new TextBox();
        headerBox = new TextBox();
        headerLabel = new Label();
        nameLabel = new Label();
        codeLabel = new Label();
        addressBox = new TextBox();
        contactTextBox = new TextBox();
        emailBox = new TextBox();
        cityBox = new TextBox();
        codeTextBox = new TextBox();
        countryBox = new TextBox();
        companyBox = new TextBox();
        noteTextBox = new TextBox();
        nameTextBox = new TextBox();
        emailTextBox = new TextBox();
        cityTextBox = new TextBox();
        regionTextBox = new TextBox();
        bodyBox = new TextBox();
        addressLabel = new Label();
        phoneLabel = new Label();
        emailLabel = new Label();
        cityLabel = new Label();
        postalLabel = new Label();
        categoryComboBox = new ComboBox();
        companyLabel = new Label();
        titleLabel = new Label();
        pathComboBox = new ComboBox();
        noteLabel = new Label();
        fromLabel = new Label();
        toLabel = new Label();
        subjectLabel = new Label();
        bodyLabel = new Label();
        sizeLabel = new Label();
        dateLabel = new Label();
        memoTab = new TabPage();
        keyTextBox = new TextBox();
        thumbnailTab = new TabPage();
        thumbnailLabel = new Label();
        previewBox = new PictureBox();
        photoTab = new TabPage();
        photoBox = new PictureBox();
        historyTab = new TabPage();
        historyGrid = new DataGridView();
        detailsTab = new TabPage();
        detailsDataGrid = new DataGridView();
        historyDataGrid = new DataGridView();
        totalLabel = new Label();
        countLabel = new Label();
        averageLabel = new Label();
        outputTextBox = new TextBox();
        aliasTextBox = new TextBox();
        scriptTextBox = new TextBox();
        rangeLabel = new Label();
        formatTextBox = new TextBox();
        maxBox = new TextBox();
        minLabel = new Label();
        maxLabel = new Label();
        prefixTextBox = new TextBox();
        stepLabel = new Label();
        unitLabel = new Label();
        headerTextBox = new TextBox();
        footerTextBox = new TextBox();
        valueLabel = new Label();
        keyLabel = new Label();
        middleNameTextBox = new TextBox();
        chartBox = new PictureBox();
        TertiaryGrid = new ClipboardGrid();
        SecondaryGrid = new ClipboardGrid();
        ChildGrid = new ClipboardGrid();
        logoBox = new PictureBox();
        // Passing components registers GridContextMenu2 with the form's component container, so it
        // is disposed together with the form even though it never joins a Controls collection.
        GridContextMenu2 = new ContextMenuStrip(components);
        copyMenuItem = new ToolStripMenuItem();
        pasteMenuItem = new ToolStripMenuItem();
        cutMenuItem = new ToolStripMenuItem();
        deleteMenuItem = new ToolStripMenuItem();
        selectAllMenuItem = new ToolStripMenuItem();
        // Layout is suspended on every container before any property is set. Without this, each
        // Location, Size, Anchor or Controls.Add below could trigger its own layout pass on
        // half-configured parents. The matching ResumeLayout calls at the end of the method let
        // layout run once, with final values.
        toolPanel.SuspendLayout();
        GridPanel.SuspendLayout();
        ((ISupportInitialize)MainGrid).BeginInit();
        toolStrip1.SuspendLayout();
        leftPanel.SuspendLayout();
        rightPanel.SuspendLayout();
        mainTabs.SuspendLayout();
        generalTab.SuspendLayout();
        memoTab.SuspendLayout();
        thumbnailTab.SuspendLayout();
        ((ISupportInitialize)previewBox).BeginInit();
        photoTab.SuspendLayout();
        ((ISupportInitialize)photoBox).BeginInit();
        historyTab.SuspendLayout();
        ((ISupportInitialize)historyGrid).BeginInit();
        detailsTab.SuspendLayout();
        ((ISupportInitialize)detailsDataGrid).BeginInit();
        ((ISupportInitialize)historyDataGrid).BeginInit();
        ((ISupportInitialize)chartBox).BeginInit();
        ((ISupportInitialize)TertiaryGrid).BeginInit();
        ((ISupportInitialize)SecondaryGrid).BeginInit();
        ((ISupportInitialize)ChildGrid).BeginInit();
        ((ISupportInitialize)logoBox).BeginInit();
        GridContextMenu2.SuspendLayout();
        // The form's own layout is suspended last and resumed last, so the form lays out only
        // after every nested container has been resumed.
        SuspendLayout();
        // 
        // openDialog
        // 
        openDialog.Filter = StringTable.GetFilter(766533);
        openDialog.Title = StringTable.GetString(766504);
        // 
        // progressBar
        // 
        progressBar.Location = new Point(0, ConstantProvider.GetInt32(14));
        progressBar.Name = StringTable.GetString(774276);
        progressBar.Size = new Size(ConstantProvider.GetInt32(368), ConstantProvider.GetInt32(54));
        // Step 1 makes each PerformStep call advance Value by one. With the default Maximum of
        // 100, for example, it takes 100 PerformStep calls to fill the bar.
        progressBar.Step = 1;
        progressBar.TabIndex = ConstantProvider.GetInt32(38);
        // 
        // statusLabel
        // 
        statusLabel.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(178), FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        // White text on toolPanel's ControlDark background; the label belongs to toolPanel, so it
        // stays hidden while toolPanel.Visible is false.
        statusLabel.ForeColor = Color.White;
        statusLabel.Location = new Point(8, 0);
        statusLabel.Name = StringTable.GetString(774244);
        statusLabel.Size = new Size(ConstantProvider.GetInt32(182), ConstantProvider.GetInt32(14));
        statusLabel.TabIndex = ConstantProvider.GetInt32(47);
        statusLabel.Text = StringTable.GetString(774236);
        // 
        // importDialog
        // 
        importDialog.DefaultExt = StringTable.GetString(774220);
        importDialog.FileName = StringTable.GetString(774216);
        importDialog.Filter = StringTable.GetFilter(774208);
        // FileOk is raised after the user confirms a file and before the dialog closes.
        // OnImportFileOk can set e.Cancel to true to keep the dialog open, which is the usual way
        // to reject a chosen file.
        importDialog.FileOk += new CancelEventHandler(OnImportFileOk);
        // 
        // GridContextMenu
        // 
        GridContextMenu.MenuItems.AddRange(new MenuItem[] { legacyMenu });
        // 
        // legacyMenu
        // 
        legacyMenu.Index = 0;
        legacyMenu.Text = "";
        // 
        // saveDialog
        // 
        saveDialog.Filter = StringTable.GetFilter(776163);
        saveDialog.Title = StringTable.GetString(776116);
        // 
        // exportDialog
        // 
        exportDialog.Filter = StringTable.GetFilter(776079);
        exportDialog.Title = StringTable.GetString(775895);
        // 
        // exportSaveDialog
        // 
        exportSaveDialog.DefaultExt = StringTable.GetString(775842);
        exportSaveDialog.Filter = resources.GetString(StringTable.GetString(775806));
        exportSaveDialog.Title = StringTable.GetString(775789);
        // 
        // toolPanel
        // 
        toolPanel.BackColor = SystemColors.ControlDark;
        toolPanel.BorderStyle = BorderStyle.FixedSingle;
        toolPanel.Controls.Add(progressBar);
        toolPanel.Controls.Add(statusLabel);
        toolPanel.Location = new Point(ConstantProvider.GetInt32(312), ConstantProvider.GetInt32(369));
        toolPanel.Name = StringTable.GetString(775686);
        toolPanel.Size = new Size(ConstantProvider.GetInt32(368), ConstantProvider.GetInt32(128));
        toolPanel.TabIndex = ConstantProvider.GetInt32(135);
        toolPanel.Visible = false;
        // 
        // RemoveButton
        // 
        RemoveButton.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(152), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        RemoveButton.Location = new Point(ConstantProvider.GetInt32(370), ConstantProvider.GetInt32(97));
        RemoveButton.Name = StringTable.GetString(775635);
        RemoveButton.Size = new Size(ConstantProvider.GetInt32(126), ConstantProvider.GetInt32(14));
        RemoveButton.TabIndex = ConstantProvider.GetInt32(243);
        RemoveButton.Text = StringTable.GetString(775615);
        // A click on RemoveButton runs ToggleButtonText.
        RemoveButton.Click += new System.EventHandler(ToggleButtonText);
        // 
        // GridPanel
        // 
        GridPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        // Children added earlier sit higher in z-order, so the three labels are drawn over
        // MainGrid wherever they overlap it.
        GridPanel.Controls.Add(RowCountLabel);
        GridPanel.Controls.Add(ChangeLabel);
        GridPanel.Controls.Add(StatusLabel);
        GridPanel.Controls.Add(MainGrid);
        GridPanel.Location = new Point(ConstantProvider.GetInt32(371), ConstantProvider.GetInt32(122));
        GridPanel.Name = StringTable.GetString(775585);
        GridPanel.Size = new Size(ConstantProvider.GetInt32(372), ConstantProvider.GetInt32(373));
        GridPanel.TabIndex = ConstantProvider.GetInt32(103);
        // 
        // RowCountLabel
        // 
        RowCountLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        RowCountLabel.AutoSize = true;
        RowCountLabel.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179), FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        RowCountLabel.Location = new Point(8, ConstantProvider.GetInt32(6));
        RowCountLabel.Name = StringTable.GetString(775551);
        RowCountLabel.Size = new Size(ConstantProvider.GetInt32(106), ConstantProvider.GetInt32(21));
        RowCountLabel.TabIndex = ConstantProvider.GetInt32(32);
        RowCountLabel.Text = StringTable.GetString(775496);
        // 
        // ChangeLabel
        // 
        ChangeLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        ChangeLabel.AutoSize = true;
        ChangeLabel.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179), FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        ChangeLabel.ForeColor = Color.Red;
        ChangeLabel.Location = new Point(ConstantProvider.GetInt32(199), ConstantProvider.GetInt32(374));
        ChangeLabel.Name = StringTable.GetString(774733);
        ChangeLabel.Size = new Size(ConstantProvider.GetInt32(147), ConstantProvider.GetInt32(21));
        ChangeLabel.TabIndex = ConstantProvider.GetInt32(121);
        ChangeLabel.Text = StringTable.GetString(774720);
        ChangeLabel.Visible = false;
        // 
        // StatusLabel
        // 
        StatusLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        StatusLabel.AutoSize = true;
        StatusLabel.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179), FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        StatusLabel.Location = new Point(8, ConstantProvider.GetInt32(375));
        StatusLabel.Name = StringTable.GetString(774702);
        StatusLabel.Size = new Size(ConstantProvider.GetInt32(167), ConstantProvider.GetInt32(21));
        StatusLabel.TabIndex = ConstantProvider.GetInt32(111);
        StatusLabel.Text = StringTable.GetString(774603);
        // 
        // MainGrid
        // 
        MainGrid.AllowUserToDeleteRows = false;
        MainGrid.AllowUserToResizeRows = false;
        MainGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        // Fill mode shares the grid's width among the columns in proportion to their FillWeight
        // values. For example, two columns with weights 100 and 300 would get a quarter and three
        // quarters of the width, and they keep those shares as the grid resizes.
        MainGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        // Rows grow to fit their tallest cell. Column header text may wrap because the header
        // style's WrapMode is True, and ColumnHeadersHeightSizeMode.AutoSize lets the header row
        // grow to show the wrapped lines.
        MainGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        mainHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        mainHeaderStyle.BackColor = SystemColors.Control;
        mainHeaderStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(196));
        mainHeaderStyle.ForeColor = SystemColors.WindowText;
        mainHeaderStyle.SelectionBackColor = SystemColors.Highlight;
        mainHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
        mainHeaderStyle.WrapMode = DataGridViewTriState.True;
        MainGrid.ColumnHeadersDefaultCellStyle = mainHeaderStyle;
        MainGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        // This AddRange fixes the column indexes: name 0, code 1, date 2, amount 3, status 4, note
        // 5, total 6, remark 7. Any code that reads cells by index depends on this order.
        // ColumnAdded is subscribed further down, after this call, so these eight columns never
        // reach OnColumnsChanged; only columns added later do.
        MainGrid.Columns.AddRange(new DataGridViewColumn[] { nameColumn, codeColumn, dateColumn, amountColumn, statusColumn, noteColumn, totalColumn, remarkColumn });
        mainCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        mainCellStyle.BackColor = SystemColors.Window;
        mainCellStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(196));
        mainCellStyle.ForeColor = SystemColors.ControlText;
        mainCellStyle.SelectionBackColor = SystemColors.Highlight;
        mainCellStyle.SelectionForeColor = SystemColors.HighlightText;
        // Cell WrapMode False keeps cell text on one line and clips anything longer, so row height
        // under AllCells auto-sizing is driven mainly by font size rather than text length.
        mainCellStyle.WrapMode = DataGridViewTriState.False;
        MainGrid.DefaultCellStyle = mainCellStyle;
        // EditOnEnter puts a cell into edit mode as soon as it becomes current. With full-row
        // selection, a click selects the whole row and starts editing the clicked cell, except in
        // the read-only name and code columns.
        MainGrid.EditMode = DataGridViewEditMode.EditOnEnter;
        MainGrid.Location = new Point(10, 9);
        MainGrid.Name = StringTable.GetString(774552);
        // Row headers are hidden a few lines below, so this style shows only if code later sets
        // RowHeadersVisible to true.
        mainRowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        mainRowHeaderStyle.BackColor = SystemColors.Control;
        mainRowHeaderStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        mainRowHeaderStyle.ForeColor = SystemColors.WindowText;
        mainRowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
        mainRowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
        mainRowHeaderStyle.WrapMode = DataGridViewTriState.True;
        MainGrid.RowHeadersDefaultCellStyle = mainRowHeaderStyle;
        MainGrid.RowHeadersVisible = false;
        // New rows are created from RowTemplate. Resizable False on the template together with
        // AllowUserToResizeRows false stops users from dragging row heights.
        MainGrid.RowTemplate.Height = ConstantProvider.GetInt32(117);
        MainGrid.RowTemplate.Resizable = DataGridViewTriState.False;
        MainGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        MainGrid.Size = new Size(ConstantProvider.GetInt32(118), ConstantProvider.GetInt32(376));
        MainGrid.TabIndex = ConstantProvider.GetInt32(34);
        // Each grid event below is served by the handler attached to it. CellClick is raised for
        // clicks on cells and headers with their indexes, while Click on the next lines is the
        // control-level event, so a single cell click can reach both OnMainCellClick and
        // OnMainGridClick.
        MainGrid.CellClick += new DataGridViewCellEventHandler(OnMainCellClick);
        // CellValueChanged is raised after an edited value is committed, and also when code
        // assigns a cell's Value, so OnMainCellValueChanged runs during programmatic loads as well
        // as user edits.
        MainGrid.CellValueChanged += new DataGridViewCellEventHandler(OnMainCellValueChanged);
        MainGrid.ColumnAdded += new DataGridViewColumnEventHandler(OnColumnsChanged);
        MainGrid.SelectionChanged += new System.EventHandler(OnMainSelectionChanged);
        // SortCompare is raised only when the grid has no DataSource and is not in virtual mode.
        // OnMainSortCompare can set e.SortResult and e.Handled to order each pair of rows; if it
        // leaves Handled false, the grid's own comparison is used.
        MainGrid.SortCompare += new DataGridViewSortCompareEventHandler(OnMainSortCompare);
        // UserAddedRow is raised when the user first types into the new-row placeholder and a real
        // row is committed to the collection; OnRowValidating is the handler attached to it.
        MainGrid.UserAddedRow += new DataGridViewRowEventHandler(OnRowValidating);
        MainGrid.Click += new System.EventHandler(OnMainGridClick);
        // Enter and Leave fire as focus moves into and out of the grid; OnRestoreClick runs on
        // Enter and OnCellEditClick on Leave.
        MainGrid.Enter += new System.EventHandler(OnRestoreClick);
        MainGrid.KeyPress += new KeyPressEventHandler(OnGridKeyPress2);
        MainGrid.Leave += new System.EventHandler(OnCellEditClick);
        // MouseMove is raised continuously while the pointer moves over the grid, so
        // OnGridMouseMove runs very often.
        MainGrid.MouseMove += new MouseEventHandler(OnGridMouseMove);
        // 
        // nameColumn
        // 
        nameColumn.FillWeight = ConstantProvider.GetSingle(197);
        nameColumn.HeaderText = StringTable.GetString(777271);
        nameColumn.Name = StringTable.GetString(777269);
        nameColumn.ReadOnly = true;
        // 
        // codeColumn
        // 
        codeColumn.FillWeight = ConstantProvider.GetSingle(198);
        codeColumn.HeaderText = StringTable.GetString(777253);
        codeColumn.Name = StringTable.GetString(777244);
        codeColumn.ReadOnly = true;
        // 
        // dateColumn
        // 
        dateColumnStyle.BackColor = Color.LightYellow;
        dateColumn.DefaultCellStyle = dateColumnStyle;
        dateColumn.FillWeight = ConstantProvider.GetSingle(199);
        dateColumn.HeaderText = StringTable.GetString(775162);
        dateColumn.Name = StringTable.GetString(775152);
        // 
        // amountColumn
        // 
        amountColumn.FillWeight = ConstantProvider.GetSingle(200);
        // Header text and column Name share key 775140, and likewise for statusColumn and
        // noteColumn below. Changing that one string changes both what users see and the name any
        // lookup by column name must use.
        amountColumn.HeaderText = StringTable.GetString(775140);
        amountColumn.Name = StringTable.GetString(775140);
        // 
        // statusColumn
        // 
        statusColumn.FillWeight = ConstantProvider.GetSingle(201);
        statusColumn.HeaderText = StringTable.GetString(775092);
        statusColumn.Name = StringTable.GetString(775092);
        // 
        // noteColumn
        // 
        noteColumnStyle.BackColor = Color.Gainsboro;
        noteColumnStyle.NullValue = null;
        noteColumn.DefaultCellStyle = noteColumnStyle;
        noteColumn.FillWeight = ConstantProvider.GetSingle(202);
        noteColumn.HeaderText = StringTable.GetString(774984);
        noteColumn.Name = StringTable.GetString(774984);
        // 
        // totalColumn
        // 
        totalColumn.FillWeight = ConstantProvider.GetSingle(203);
        totalColumn.HeaderText = StringTable.GetString(774971);
        totalColumn.Name = StringTable.GetString(774968);
        totalColumn.ToolTipText = StringTable.GetString(774960);
        // 
        // remarkColumn
        // 
        remarkColumn.FillWeight = ConstantProvider.GetSingle(204);
        remarkColumn.HeaderText = StringTable.GetString(774921);
        remarkColumn.Name = StringTable.GetString(774917);
        remarkColumn.ToolTipText = StringTable.GetString(774914);
        // 
        // FirstButton
        // 
        FirstButton.Font = new Font(StringTable.GetString(772794), ConstantProvider.GetSingle(152));
        // ImeMode.NoControl lets the button follow the input method state of the rest of the form
        // instead of setting its own.
        FirstButton.ImeMode = ImeMode.NoControl;
        // FirstButton, PreviousButton, NextButton, LastButton, SaveButton, RowsPerPageBox,
        // AddButton, RemoveButton, DeleteButton and AddButton2 all take their Y from key 97, so
        // they line up on one row, and changing that key moves all of them together.
        FirstButton.Location = new Point(ConstantProvider.GetInt32(96), ConstantProvider.GetInt32(97));
        FirstButton.Name = StringTable.GetString(774895);
        FirstButton.Size = new Size(ConstantProvider.GetInt32(124), ConstantProvider.GetInt32(14));
        FirstButton.TabIndex = ConstantProvider.GetInt32(121);
        // FirstButton's caption has its own key; PreviousButton, NextButton, LastButton,
        // SaveButton, DeleteButton and AddButton2 all use key 774131, so those six buttons share
        // one caption string.
        FirstButton.Text = StringTable.GetString(774875);
        // A click on FirstButton runs OnFirstPageClick.
        FirstButton.Click += new System.EventHandler(OnFirstPageClick);
        // 
        // PreviousButton
        // 
        PreviousButton.Font = new Font(StringTable.GetString(772794), ConstantProvider.GetSingle(152));
        PreviousButton.ImeMode = ImeMode.NoControl;
        PreviousButton.Location = new Point(ConstantProvider.GetInt32(171), ConstantProvider.GetInt32(97));
        PreviousButton.Name = StringTable.GetString(774860);
        PreviousButton.Size = new Size(ConstantProvider.GetInt32(122), ConstantProvider.GetInt32(14));
        PreviousButton.TabIndex = ConstantProvider.GetInt32(32);
        PreviousButton.Text = StringTable.GetString(774131);
        // A click on PreviousButton runs SortItemsAscending, and a click on NextButton runs
        // SortItemsDescending.
        PreviousButton.Click += new System.EventHandler(SortItemsAscending);
        // 
        // NextButton
        // 
        NextButton.Font = new Font(StringTable.GetString(772794), ConstantProvider.GetSingle(152));
        NextButton.ImeMode = ImeMode.NoControl;
        NextButton.Location = new Point(ConstantProvider.GetInt32(166), ConstantProvider.GetInt32(97));
        NextButton.Name = StringTable.GetString(767073);
        NextButton.Size = new Size(ConstantProvider.GetInt32(55), ConstantProvider.GetInt32(14));
        NextButton.TabIndex = ConstantProvider.GetInt32(122);
        NextButton.Text = StringTable.GetString(774131);
        NextButton.Click += new System.EventHandler(SortItemsDescending);
        // 
        // LastButton
        // 
        LastButton.Font = new Font(StringTable.GetString(772794), ConstantProvider.GetSingle(152));
        LastButton.ImeMode = ImeMode.NoControl;
        LastButton.Location = new Point(ConstantProvider.GetInt32(317), ConstantProvider.GetInt32(97));
        LastButton.Name = StringTable.GetString(767064);
        LastButton.Size = new Size(ConstantProvider.GetInt32(112), ConstantProvider.GetInt32(14));
        LastButton.TabIndex = ConstantProvider.GetInt32(123);
        LastButton.Text = StringTable.GetString(774131);
        // A click on LastButton runs OnLastPageClick.
        LastButton.Click += new System.EventHandler(OnLastPageClick);
        // 
        // SaveButton
        // 
        SaveButton.Font = new Font(StringTable.GetString(772794), ConstantProvider.GetSingle(152));
        SaveButton.ImeMode = ImeMode.NoControl;
        SaveButton.Location = new Point(ConstantProvider.GetInt32(254), ConstantProvider.GetInt32(97));
        SaveButton.Name = StringTable.GetString(777363);
        SaveButton.Size = new Size(ConstantProvider.GetInt32(55), ConstantProvider.GetInt32(14));
        SaveButton.TabIndex = ConstantProvider.GetInt32(112);
        SaveButton.Text = StringTable.GetString(774131);
        // A click on SaveButton runs OnSaveClick.
        SaveButton.Click += new System.EventHandler(OnSaveClick);
        // 
        // RowsPerPageBox
        // 
        RowsPerPageBox.DropDownStyle = ComboBoxStyle.DropDownList;
        RowsPerPageBox.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(152), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        RowsPerPageBox.Items.AddRange(new object[] { StringTable.GetString(777437), StringTable.GetString(777425), StringTable.GetString(777413), StringTable.GetString(777395) });
        RowsPerPageBox.Location = new Point(ConstantProvider.GetInt32(377), ConstantProvider.GetInt32(97));
        RowsPerPageBox.Name = StringTable.GetString(777528);
        RowsPerPageBox.Size = new Size(ConstantProvider.GetInt32(240), ConstantProvider.GetInt32(51));
        RowsPerPageBox.TabIndex = ConstantProvider.GetInt32(171);
        RowsPerPageBox.SelectedIndexChanged += new System.EventHandler(RefreshItems);
        // 
        // AddButton
        // 
        AddButton.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(152), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        AddButton.Location = new Point(ConstantProvider.GetInt32(378), ConstantProvider.GetInt32(97));
        AddButton.Name = StringTable.GetString(772770);
        AddButton.Size = new Size(ConstantProvider.GetInt32(143), ConstantProvider.GetInt32(14));
        AddButton.TabIndex = ConstantProvider.GetInt32(145);
        AddButton.Text = StringTable.GetString(772144);
        // A click on AddButton runs OnShown.
        AddButton.Click += new System.EventHandler(OnShown);
        // 
        // toolStrip1
        // 
        toolStrip1.Items.AddRange(new ToolStripItem[] { newToolButton, openToolButton, saveToolButton, printToolButton, exportToolButton, viewToolButton, RestoreButton, previewToolButton, ExportButton, ImportButton, zoomToolCombo });
        // A ToolStrip docks to the top of its parent by default, so toolStrip1 spans the top edge
        // of leftPanel whatever its Location and Size. Its Size takes the same width key as the
        // form's ClientSize.
        toolStrip1.Location = new Point(0, 0);
        toolStrip1.Name = StringTable.GetString(774142);
        toolStrip1.Size = new Size(ConstantProvider.GetInt32(379), ConstantProvider.GetInt32(97));
        toolStrip1.TabIndex = ConstantProvider.GetInt32(137);
        toolStrip1.Text = StringTable.GetString(774142);
        // 
        // newToolButton
        // 
        newToolButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        newToolButton.Image = (Image)resources.GetObject(StringTable.GetString(772223));
        // Magenta pixels in the image are drawn transparent, so the icon blends with the strip
        // background.
        newToolButton.ImageTransparentColor = Color.Magenta;
        newToolButton.Name = StringTable.GetString(772180);
        newToolButton.Size = new Size(ConstantProvider.GetInt32(95), ConstantProvider.GetInt32(30));
        newToolButton.Text = StringTable.GetString(772896);
        newToolButton.Click += new System.EventHandler(OnNewToolClick);
        // 
        // openToolButton
        // 
        openToolButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        openToolButton.Image = (Image)resources.GetObject(StringTable.GetString(777306));
        openToolButton.ImageTransparentColor = Color.Magenta;
        openToolButton.Name = StringTable.GetString(777509);
        openToolButton.Size = new Size(ConstantProvider.GetInt32(95), ConstantProvider.GetInt32(30));
        openToolButton.Text = StringTable.GetString(777474);
        openToolButton.Click += new System.EventHandler(OnOpenToolClick);
        // 
        // saveToolButton
        // 
        saveToolButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        // saveToolButton starts disabled and hidden, so OnSaveToolClick cannot be reached through
        // it until code sets both Enabled and Visible. Its image comes from the project's compiled
        // Resources class, not from the form's resource set.
        saveToolButton.Enabled = false;
        saveToolButton.Image = NorroRix.Properties.Resources.globe;
        saveToolButton.ImageTransparentColor = Color.Magenta;
        saveToolButton.Name = StringTable.GetString(766460);
        saveToolButton.Size = new Size(ConstantProvider.GetInt32(95), ConstantProvider.GetInt32(30));
        saveToolButton.Text = StringTable.GetString(766415);
        saveToolButton.Visible = false;
        saveToolButton.Click += new System.EventHandler(OnSaveToolClick);
        // 
        // printToolButton
        // 
        printToolButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        // printToolButton, exportToolButton, viewToolButton, RestoreButton, previewToolButton,
        // ExportButton and ImportButton follow the same pattern: an image from the form's resource
        // set, magenta transparency, and one Click handler each.
        printToolButton.Image = (Image)resources.GetObject(StringTable.GetString(766397));
        printToolButton.ImageTransparentColor = Color.Magenta;
        printToolButton.Name = StringTable.GetString(766364);
        printToolButton.Size = new Size(ConstantProvider.GetInt32(95), ConstantProvider.GetInt32(30));
        printToolButton.Text = StringTable.GetString(766321);
        printToolButton.Click += new System.EventHandler(OnPrintToolClick);
        // 
        // exportToolButton
        // 
        exportToolButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        exportToolButton.Image = (Image)resources.GetObject(StringTable.GetString(766308));
        exportToolButton.ImageTransparentColor = Color.Magenta;
        exportToolButton.Name = StringTable.GetString(766282);
        exportToolButton.Size = new Size(ConstantProvider.GetInt32(95), ConstantProvider.GetInt32(30));
        exportToolButton.Text = StringTable.GetString(766262);
        exportToolButton.Click += new System.EventHandler(OnExportToolClick);
        // 
        // viewToolButton
        // 
        viewToolButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        viewToolButton.Image = (Image)resources.GetObject(StringTable.GetString(766244));
        viewToolButton.ImageTransparentColor = Color.Magenta;
        viewToolButton.Name = StringTable.GetString(766219);
        viewToolButton.Size = new Size(ConstantProvider.GetInt32(95), ConstantProvider.GetInt32(30));
        viewToolButton.Text = StringTable.GetString(766200);
        viewToolButton.Click += new System.EventHandler(OnViewToolClick);
        // 
        // RestoreButton
        // 
        RestoreButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        RestoreButton.Image = (Image)resources.GetObject(StringTable.GetString(766191));
        RestoreButton.ImageTransparentColor = Color.Magenta;
        RestoreButton.Name = StringTable.GetString(766159);
        RestoreButton.Size = new Size(ConstantProvider.GetInt32(95), ConstantProvider.GetInt32(30));
        RestoreButton.Text = StringTable.GetString(766127);
        RestoreButton.Click += new System.EventHandler(OnRestoreToolClick);
        // 
        // previewToolButton
        // 
        previewToolButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        previewToolButton.Image = (Image)resources.GetObject(StringTable.GetString(766105));
        previewToolButton.ImageTransparentColor = Color.Magenta;
        previewToolButton.Name = StringTable.GetString(766070);
        previewToolButton.Size = new Size(ConstantProvider.GetInt32(95), ConstantProvider.GetInt32(30));
        previewToolButton.Text = StringTable.GetString(766041);
        previewToolButton.Click += new System.EventHandler(OnPreviewToolClick);
        // 
        // ExportButton
        // 
        ExportButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        ExportButton.Image = (Image)resources.GetObject(StringTable.GetString(766022));
        ExportButton.ImageTransparentColor = Color.Magenta;
        ExportButton.Name = StringTable.GetString(765988);
        ExportButton.Size = new Size(ConstantProvider.GetInt32(95), ConstantProvider.GetInt32(30));
        ExportButton.Text = StringTable.GetString(765966);
        ExportButton.Click += new System.EventHandler(OnExportButtonClick);
        // 
        // ImportButton
        // 
        ImportButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        ImportButton.Image = (Image)resources.GetObject(StringTable.GetString(765954));
        ImportButton.ImageTransparentColor = Color.Magenta;
        ImportButton.Name = StringTable.GetString(767962);
        ImportButton.Size = new Size(ConstantProvider.GetInt32(95), ConstantProvider.GetInt32(30));
        ImportButton.Text = StringTable.GetString(767928);
        ImportButton.Click += new System.EventHandler(OnImportButtonClick);
        // 
        // zoomToolCombo
        // 
        zoomToolCombo.Items.AddRange(new object[] { StringTable.GetString(767911), StringTable.GetString(767897) });
        zoomToolCombo.Name = StringTable.GetString(767886);
        zoomToolCombo.Size = new Size(ConstantProvider.GetInt32(26), ConstantProvider.GetInt32(97));
        zoomToolCombo.Visible = false;
        // 
        // hintLabel
        // 
        hintLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        hintLabel.BorderStyle = BorderStyle.FixedSingle;
        hintLabel.ImeMode = ImeMode.NoControl;
        hintLabel.Location = new Point(ConstantProvider.GetInt32(380), ConstantProvider.GetInt32(381));
        hintLabel.Name = StringTable.GetString(783944);
        hintLabel.Size = new Size(ConstantProvider.GetInt32(240), ConstantProvider.GetInt32(51));
        hintLabel.TabIndex = ConstantProvider.GetInt32(143);
        hintLabel.Text = StringTable.GetString(783932);
        hintLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        hintLabel.Visible = false;
        // 
        // leftPanel
        // 
        leftPanel.Controls.Add(DeleteButton);
        leftPanel.Controls.Add(AddButton2);
        leftPanel.Controls.Add(rightPanel);
        leftPanel.Controls.Add(TertiaryGrid);
        leftPanel.Controls.Add(SecondaryGrid);
        leftPanel.Controls.Add(ChildGrid);
        leftPanel.Controls.Add(toolStrip1);
        leftPanel.Controls.Add(AddButton);
        leftPanel.Controls.Add(RowsPerPageBox);
        leftPanel.Controls.Add(SaveButton);
        leftPanel.Controls.Add(LastButton);
        leftPanel.Controls.Add(NextButton);
        leftPanel.Controls.Add(PreviousButton);
        leftPanel.Controls.Add(FirstButton);
        leftPanel.Controls.Add(GridPanel);
        leftPanel.Controls.Add(RemoveButton);
        leftPanel.Controls.Add(logoBox);
        // Dock Fill makes leftPanel cover the form's whole client area, so the Location and Size
        // set next are replaced by docking once layout runs.
        leftPanel.Dock = DockStyle.Fill;
        leftPanel.Location = new Point(0, 0);
        leftPanel.Name = StringTable.GetString(783915);
        leftPanel.Size = new Size(ConstantProvider.GetInt32(379), ConstantProvider.GetInt32(382));
        leftPanel.TabIndex = ConstantProvider.GetInt32(133);
        // Paint is raised on every repaint of leftPanel, including after resizes and when other
        // windows uncover it, so OnLeftPanelPaint runs often.
        leftPanel.Paint += new PaintEventHandler(OnLeftPanelPaint);
        // 
        // DeleteButton
        // 
        DeleteButton.Font = new Font(StringTable.GetString(772794), ConstantProvider.GetSingle(152));
        DeleteButton.ImeMode = ImeMode.NoControl;
        DeleteButton.Location = new Point(ConstantProvider.GetInt32(383), ConstantProvider.GetInt32(97));
        DeleteButton.Name = StringTable.GetString(783890);
        DeleteButton.Size = new Size(ConstantProvider.GetInt32(34), ConstantProvider.GetInt32(14));
        DeleteButton.TabIndex = ConstantProvider.GetInt32(235);
        DeleteButton.Text = StringTable.GetString(774131);
        // A click on DeleteButton runs OnDeleteClick, and a click on AddButton2 below runs
        // OnAddClick.
        DeleteButton.Click += new System.EventHandler(OnDeleteClick);
        // 
        // AddButton2
        // 
        AddButton2.Font = new Font(StringTable.GetString(772794), ConstantProvider.GetSingle(152));
        AddButton2.ImeMode = ImeMode.NoControl;
        AddButton2.Location = new Point(ConstantProvider.GetInt32(238), ConstantProvider.GetInt32(97));
        AddButton2.Name = StringTable.GetString(783791);
        AddButton2.Size = new Size(ConstantProvider.GetInt32(96), ConstantProvider.GetInt32(14));
        AddButton2.TabIndex = ConstantProvider.GetInt32(169);
        AddButton2.Text = StringTable.GetString(774131);
        AddButton2.Click += new System.EventHandler(OnAddClick);
        // 
        // rightPanel
        // 
        rightPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        rightPanel.Controls.Add(infoTextBox);
        rightPanel.Controls.Add(codeBox);
        rightPanel.Controls.Add(mainTabs);
        rightPanel.Controls.Add(averageLabel);
        rightPanel.Controls.Add(outputTextBox);
        rightPanel.Controls.Add(aliasTextBox);
        rightPanel.Controls.Add(scriptTextBox);
        rightPanel.Controls.Add(rangeLabel);
        rightPanel.Controls.Add(hintLabel);
        rightPanel.Controls.Add(formatTextBox);
        rightPanel.Controls.Add(maxBox);
        rightPanel.Controls.Add(minLabel);
        rightPanel.Controls.Add(maxLabel);
        rightPanel.Controls.Add(prefixTextBox);
        rightPanel.Controls.Add(stepLabel);
        rightPanel.Controls.Add(unitLabel);
        rightPanel.Controls.Add(headerTextBox);
        rightPanel.Controls.Add(footerTextBox);
        rightPanel.Controls.Add(valueLabel);
        rightPanel.Controls.Add(keyLabel);
        rightPanel.Controls.Add(middleNameTextBox);
        rightPanel.Controls.Add(chartBox);
        rightPanel.Location = new Point(ConstantProvider.GetInt32(377), ConstantProvider.GetInt32(176));
        rightPanel.Name = StringTable.GetString(774834);
        rightPanel.Size = new Size(ConstantProvider.GetInt32(384), ConstantProvider.GetInt32(353));
        rightPanel.TabIndex = ConstantProvider.GetInt32(25);
        // 
        // infoTextBox
        // 
        infoTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        infoTextBox.BackColor = SystemColors.Window;
        infoTextBox.BorderStyle = BorderStyle.FixedSingle;
        infoTextBox.Location = new Point(3, ConstantProvider.GetInt32(251));
        infoTextBox.Name = StringTable.GetString(774825);
        infoTextBox.ReadOnly = true;
        infoTextBox.Size = new Size(ConstantProvider.GetInt32(385), ConstantProvider.GetInt32(51));
        infoTextBox.TabIndex = ConstantProvider.GetInt32(181);
        // 
        // codeBox
        // 
        codeBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        codeBox.BackColor = SystemColors.Window;
        codeBox.BorderStyle = BorderStyle.FixedSingle;
        codeBox.Location = new Point(3, ConstantProvider.GetInt32(246));
        codeBox.Name = StringTable.GetString(774781);
        codeBox.ReadOnly = true;
        codeBox.Size = new Size(ConstantProvider.GetInt32(385), ConstantProvider.GetInt32(51));
        codeBox.TabIndex = ConstantProvider.GetInt32(7);
        // 
        // mainTabs
        // 
        mainTabs.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        mainTabs.Controls.Add(generalTab);
        mainTabs.Controls.Add(memoTab);
        mainTabs.Controls.Add(thumbnailTab);
        mainTabs.Controls.Add(photoTab);
        mainTabs.Controls.Add(historyTab);
        mainTabs.Controls.Add(detailsTab);
        mainTabs.Location = new Point(3, 4);
        mainTabs.Name = StringTable.GetString(774766);
        // SelectedIndex 0 selects generalTab, the first page added, when the form opens.
        mainTabs.SelectedIndex = 0;
        mainTabs.Size = new Size(ConstantProvider.GetInt32(386), ConstantProvider.GetInt32(227));
        mainTabs.TabIndex = ConstantProvider.GetInt32(144);
        // 
        // generalTab
        // 
        generalTab.Controls.Add(footerLabel);
        generalTab.Controls.Add(footerBox);
        generalTab.Controls.Add(headerBox);
        generalTab.Controls.Add(headerLabel);
        generalTab.Controls.Add(nameLabel);
        generalTab.Controls.Add(codeLabel);
        generalTab.Controls.Add(addressBox);
        generalTab.Controls.Add(contactTextBox);
        generalTab.Controls.Add(emailBox);
        generalTab.Controls.Add(cityBox);
        generalTab.Controls.Add(codeTextBox);
        generalTab.Controls.Add(countryBox);
        generalTab.Controls.Add(companyBox);
        generalTab.Controls.Add(noteTextBox);
        generalTab.Controls.Add(nameTextBox);
        generalTab.Controls.Add(emailTextBox);
        generalTab.Controls.Add(cityTextBox);
        generalTab.Controls.Add(regionTextBox);
        generalTab.Controls.Add(bodyBox);
        generalTab.Controls.Add(addressLabel);
        generalTab.Controls.Add(phoneLabel);
        generalTab.Controls.Add(emailLabel);
        generalTab.Controls.Add(cityLabel);
        generalTab.Controls.Add(postalLabel);
        generalTab.Controls.Add(categoryComboBox);
        generalTab.Controls.Add(companyLabel);
        generalTab.Controls.Add(titleLabel);
        generalTab.Controls.Add(pathComboBox);
        generalTab.Controls.Add(noteLabel);
        generalTab.Controls.Add(fromLabel);
        generalTab.Controls.Add(toLabel);
        generalTab.Controls.Add(subjectLabel);
        generalTab.Controls.Add(bodyLabel);
        generalTab.Controls.Add(sizeLabel);
        generalTab.Controls.Add(dateLabel);
        generalTab.Location = new Point(4, ConstantProvider.GetInt32(30));
        generalTab.Name = StringTable.GetString(775464);
        generalTab.Size = new Size(ConstantProvider.GetInt32(387), ConstantProvider.GetInt32(388));
        generalTab.TabIndex = 2;
        generalTab.Text = StringTable.GetString(775452);
        generalTab.UseVisualStyleBackColor = true;
        // 
        // footerLabel
        // 
        footerLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        footerLabel.BorderStyle = BorderStyle.FixedSingle;
        footerLabel.ImeMode = ImeMode.NoControl;
        footerLabel.Location = new Point(ConstantProvider.GetInt32(389), 6);
        footerLabel.Name = StringTable.GetString(775385);
        footerLabel.Size = new Size(ConstantProvider.GetInt32(175), ConstantProvider.GetInt32(51));
        footerLabel.TabIndex = ConstantProvider.GetInt32(165);
        footerLabel.Text = StringTable.GetString(785480);
        footerLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        // 
        // footerBox
        // 
        footerBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        footerBox.BackColor = SystemColors.Window;
        footerBox.BorderStyle = BorderStyle.FixedSingle;
        footerBox.Location = new Point(ConstantProvider.GetInt32(390), ConstantProvider.GetInt32(31));
        footerBox.Name = StringTable.GetString(785430);
        footerBox.Size = new Size(ConstantProvider.GetInt32(383), ConstantProvider.GetInt32(51));
        footerBox.TabIndex = ConstantProvider.GetInt32(25);
        footerBox.TextChanged += new System.EventHandler(OnFooterTextChanged);
        // 
        // headerBox
        // 
        headerBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        headerBox.BackColor = SystemColors.Window;
        headerBox.BorderStyle = BorderStyle.FixedSingle;
        headerBox.Location = new Point(ConstantProvider.GetInt32(390), 6);
        headerBox.Name = StringTable.GetString(783349);
        headerBox.Size = new Size(ConstantProvider.GetInt32(383), ConstantProvider.GetInt32(51));
        headerBox.TabIndex = ConstantProvider.GetInt32(148);
        headerBox.Click += new System.EventHandler(OnHeaderBoxClick);
        // 
        // headerLabel
        // 
        headerLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        headerLabel.BorderStyle = BorderStyle.FixedSingle;
        headerLabel.ImeMode = ImeMode.NoControl;
        headerLabel.Location = new Point(ConstantProvider.GetInt32(389), ConstantProvider.GetInt32(31));
        headerLabel.Name = StringTable.GetString(783310);
        headerLabel.Size = new Size(ConstantProvider.GetInt32(175), ConstantProvider.GetInt32(51));
        headerLabel.TabIndex = ConstantProvider.GetInt32(170);
        headerLabel.Text = StringTable.GetString(782665);
        headerLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        // 
        // nameLabel
        // 
        nameLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        nameLabel.BorderStyle = BorderStyle.FixedSingle;
        nameLabel.ImeMode = ImeMode.NoControl;
        nameLabel.Location = new Point(2, 6);
        nameLabel.Name = StringTable.GetString(767709);
        nameLabel.Size = new Size(ConstantProvider.GetInt32(120), ConstantProvider.GetInt32(51));
        nameLabel.TabIndex = ConstantProvider.GetInt32(126);
        nameLabel.Text = StringTable.GetString(767695);
        nameLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        // 
        // codeLabel
        // 
        codeLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        codeLabel.BorderStyle = BorderStyle.FixedSingle;
        codeLabel.ImeMode = ImeMode.NoControl;
        codeLabel.Location = new Point(ConstantProvider.GetInt32(391), ConstantProvider.GetInt32(252));
        codeLabel.Name = StringTable.GetString(767679);
        codeLabel.Size = new Size(ConstantProvider.GetInt32(175), ConstantProvider.GetInt32(51));
        codeLabel.TabIndex = ConstantProvider.GetInt32(129);
        codeLabel.Text = StringTable.GetString(767665);
        codeLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        // 
        // addressBox
        // 
        addressBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        addressBox.BackColor = SystemColors.Window;
        addressBox.BorderStyle = BorderStyle.FixedSingle;
        addressBox.Location = new Point(ConstantProvider.GetInt32(392), ConstantProvider.GetInt32(252));
        addressBox.Name = StringTable.GetString(767653);
        addressBox.Size = new Size(ConstantProvider.GetInt32(164), ConstantProvider.GetInt32(51));
        addressBox.TabIndex = ConstantProvider.GetInt32(8);
        addressBox.TextChanged += new System.EventHandler(OnAddressTextChanged);
        // 
        // contactTextBox
        // 
        contactTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        contactTextBox.BackColor = SystemColors.Window;
        contactTextBox.BorderStyle = BorderStyle.FixedSingle;
        contactTextBox.Location = new Point(ConstantProvider.GetInt32(392), ConstantProvider.GetInt32(181));
        contactTextBox.Name = StringTable.GetString(767627);
        contactTextBox.Size = new Size(ConstantProvider.GetInt32(164), ConstantProvider.GetInt32(51));
        contactTextBox.TabIndex = ConstantProvider.GetInt32(131);
        contactTextBox.TextChanged += new System.EventHandler(OnContactTextChanged);
        // 
        // emailBox
        // 
        emailBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        emailBox.BackColor = SystemColors.Window;
        emailBox.BorderStyle = BorderStyle.FixedSingle;
        emailBox.Location = new Point(ConstantProvider.GetInt32(174), ConstantProvider.GetInt32(312));
        emailBox.Name = StringTable.GetString(767589);
        emailBox.ReadOnly = true;
        emailBox.Size = new Size(ConstantProvider.GetInt32(149), ConstantProvider.GetInt32(51));
        emailBox.TabIndex = ConstantProvider.GetInt32(164);
        // 
        // cityBox
        // 
        cityBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        cityBox.BackColor = SystemColors.Window;
        cityBox.BorderStyle = BorderStyle.FixedSingle;
        cityBox.Location = new Point(ConstantProvider.GetInt32(392), ConstantProvider.GetInt32(119));
        cityBox.Name = StringTable.GetString(767576);
        cityBox.Size = new Size(ConstantProvider.GetInt32(164), ConstantProvider.GetInt32(51));
        cityBox.TabIndex = ConstantProvider.GetInt32(132);
        cityBox.TextChanged += new System.EventHandler(OnCityBoxTextChanged);
        // 
        // codeTextBox
        // 
        codeTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        codeTextBox.BackColor = SystemColors.Window;
        codeTextBox.BorderStyle = BorderStyle.FixedSingle;
        codeTextBox.Location = new Point(ConstantProvider.GetInt32(174), ConstantProvider.GetInt32(38));
        codeTextBox.Name = StringTable.GetString(767562);
        codeTextBox.Size = new Size(ConstantProvider.GetInt32(149), ConstantProvider.GetInt32(51));
        codeTextBox.TabIndex = ConstantProvider.GetInt32(43);
        codeTextBox.TextChanged += new System.EventHandler(OnCodeTextChanged);
        // 
        // countryBox
        // 
        countryBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        countryBox.BackColor = SystemColors.Window;
        countryBox.BorderStyle = BorderStyle.FixedSingle;
        countryBox.Location = new Point(ConstantProvider.GetInt32(392), ConstantProvider.GetInt32(38));
        countryBox.Name = StringTable.GetString(767451);
        countryBox.Size = new Size(ConstantProvider.GetInt32(164), ConstantProvider.GetInt32(51));
        countryBox.TabIndex = ConstantProvider.GetInt32(110);
        countryBox.TextChanged += new System.EventHandler(OnCountryTextChanged);
        // 
        // companyBox
        // 
        companyBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        companyBox.BackColor = SystemColors.Window;
        companyBox.BorderStyle = BorderStyle.FixedSingle;
        companyBox.Location = new Point(ConstantProvider.GetInt32(174), ConstantProvider.GetInt32(110));
        companyBox.Name = StringTable.GetString(783699);
        companyBox.Size = new Size(ConstantProvider.GetInt32(217), ConstantProvider.GetInt32(51));
        companyBox.TabIndex = ConstantProvider.GetInt32(42);
        companyBox.TextChanged += new System.EventHandler(OnCompanyTextChanged);
        // 
        // noteTextBox
        // 
        noteTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        noteTextBox.BackColor = SystemColors.Window;
        noteTextBox.BorderStyle = BorderStyle.FixedSingle;
        noteTextBox.Location = new Point(ConstantProvider.GetInt32(174), ConstantProvider.GetInt32(31));
        noteTextBox.Name = StringTable.GetString(783641);
        noteTextBox.Size = new Size(ConstantProvider.GetInt32(310), ConstantProvider.GetInt32(51));
        noteTextBox.TabIndex = ConstantProvider.GetInt32(115);
        noteTextBox.TextChanged += new System.EventHandler(OnNoteTextChanged);
        // 
        // nameTextBox
        // 
        nameTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        nameTextBox.BackColor = SystemColors.Window;
        nameTextBox.BorderStyle = BorderStyle.FixedSingle;
        nameTextBox.Location = new Point(ConstantProvider.GetInt32(174), 6);
        nameTextBox.Name = StringTable.GetString(783627);
        nameTextBox.Size = new Size(ConstantProvider.GetInt32(310), ConstantProvider.GetInt32(51));
        nameTextBox.TabIndex = ConstantProvider.GetInt32(128);
        nameTextBox.TextChanged += new System.EventHandler(OnNameTextChanged);
        // 
        // emailTextBox
        // 
        emailTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        emailTextBox.BackColor = SystemColors.Window;
        emailTextBox.BorderStyle = BorderStyle.FixedSingle;
        emailTextBox.Location = new Point(ConstantProvider.GetInt32(390), ConstantProvider.GetInt32(38));
        emailTextBox.Name = StringTable.GetString(783590);
        emailTextBox.Size = new Size(ConstantProvider.GetInt32(164), ConstantProvider.GetInt32(51));
        emailTextBox.TabIndex = ConstantProvider.GetInt32(134);
        emailTextBox.TextChanged += new System.EventHandler(OnEmailTextChanged);
        // 
        // cityTextBox
        // 
        cityTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        cityTextBox.BackColor = SystemColors.Window;
        cityTextBox.BorderStyle = BorderStyle.FixedSingle;
        cityTextBox.Location = new Point(ConstantProvider.GetInt32(390), ConstantProvider.GetInt32(252));
        cityTextBox.Name = StringTable.GetString(783575);
        cityTextBox.Size = new Size(ConstantProvider.GetInt32(164), ConstantProvider.GetInt32(51));
        cityTextBox.TabIndex = ConstantProvider.GetInt32(136);
        cityTextBox.TextChanged += new System.EventHandler(OnCityTextChanged);
        // 
        // regionTextBox
        // 
        regionTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        regionTextBox.BackColor = SystemColors.Window;
        regionTextBox.BorderStyle = BorderStyle.FixedSingle;
        regionTextBox.Location = new Point(ConstantProvider.GetInt32(390), ConstantProvider.GetInt32(181));
        regionTextBox.Name = StringTable.GetString(783507);
        regionTextBox.Size = new Size(ConstantProvider.GetInt32(164), ConstantProvider.GetInt32(51));
        regionTextBox.TabIndex = ConstantProvider.GetInt32(173);
        regionTextBox.TextChanged += new System.EventHandler(OnRegionTextChanged);
        // 
        // bodyBox
        // 
        bodyBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        bodyBox.BackColor = SystemColors.Window;
        bodyBox.BorderStyle = BorderStyle.FixedSingle;
        bodyBox.Location = new Point(ConstantProvider.GetInt32(390), ConstantProvider.GetInt32(119));
        bodyBox.Name = StringTable.GetString(783396);
        bodyBox.Size = new Size(ConstantProvider.GetInt32(164), ConstantProvider.GetInt32(51));
        bodyBox.TabIndex = ConstantProvider.GetInt32(48);
        bodyBox.TextChanged += new System.EventHandler(OnBodyTextChanged);
        // 
        // addressLabel
        // 
        addressLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        addressLabel.BorderStyle = BorderStyle.FixedSingle;
        addressLabel.ImeMode = ImeMode.NoControl;
        addressLabel.Location = new Point(ConstantProvider.GetInt32(391), ConstantProvider.GetInt32(181));
        addressLabel.Name = StringTable.GetString(721323);
        addressLabel.Size = new Size(ConstantProvider.GetInt32(175), ConstantProvider.GetInt32(51));
        addressLabel.TabIndex = ConstantProvider.GetInt32(130);
        addressLabel.Text = StringTable.GetString(721291);
        addressLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        // 
        // phoneLabel
        // 
        phoneLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        phoneLabel.BorderStyle = BorderStyle.FixedSingle;
        phoneLabel.ImeMode = ImeMode.NoControl;
        phoneLabel.Location = new Point(ConstantProvider.GetInt32(391), ConstantProvider.GetInt32(119));
        phoneLabel.Name = StringTable.GetString(721266);
        phoneLabel.Size = new Size(ConstantProvider.GetInt32(175), ConstantProvider.GetInt32(51));
        phoneLabel.TabIndex = ConstantProvider.GetInt32(29);
        phoneLabel.Text = StringTable.GetString(721252);
        phoneLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        // 
        // emailLabel
        // 
        emailLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        emailLabel.BorderStyle = BorderStyle.FixedSingle;
        emailLabel.ImeMode = ImeMode.NoControl;
        emailLabel.Location = new Point(2, ConstantProvider.GetInt32(312));
        emailLabel.Name = StringTable.GetString(721216);
        emailLabel.Size = new Size(ConstantProvider.GetInt32(120), ConstantProvider.GetInt32(51));
        emailLabel.TabIndex = ConstantProvider.GetInt32(23);
        emailLabel.Text = StringTable.GetString(721182);
        emailLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        // 
        // cityLabel
        // 
        cityLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        cityLabel.BorderStyle = BorderStyle.FixedSingle;
        cityLabel.ImeMode = ImeMode.NoControl;
        cityLabel.Location = new Point(2, ConstantProvider.GetInt32(38));
        cityLabel.Name = StringTable.GetString(721145);
        cityLabel.Size = new Size(ConstantProvider.GetInt32(120), ConstantProvider.GetInt32(51));
        cityLabel.TabIndex = ConstantProvider.GetInt32(101);
        cityLabel.Text = StringTable.GetString(721137);
        cityLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        // 
        // postalLabel
        // 
        postalLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        postalLabel.BorderStyle = BorderStyle.FixedSingle;
        postalLabel.ImeMode = ImeMode.NoControl;
        postalLabel.Location = new Point(2, ConstantProvider.GetInt32(200));
        postalLabel.Name = StringTable.GetString(721099);
        postalLabel.Size = new Size(ConstantProvider.GetInt32(120), ConstantProvider.GetInt32(51));
        postalLabel.TabIndex = ConstantProvider.GetInt32(147);
        postalLabel.Text = StringTable.GetString(721069);
        postalLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        // 
        // categoryComboBox
        // 
        categoryComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        categoryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        categoryComboBox.FlatStyle = FlatStyle.Flat;
        categoryComboBox.FormattingEnabled = true;
        categoryComboBox.Location = new Point(ConstantProvider.GetInt32(174), ConstantProvider.GetInt32(200));
        categoryComboBox.Name = StringTable.GetString(721031);
        categoryComboBox.Size = new Size(ConstantProvider.GetInt32(149), ConstantProvider.GetInt32(20));
        categoryComboBox.TabIndex = ConstantProvider.GetInt32(200);
        categoryComboBox.SelectedIndexChanged += new System.EventHandler(OnCategorySelected);
        // 
        // companyLabel
        // 
        companyLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        companyLabel.BorderStyle = BorderStyle.FixedSingle;
        companyLabel.ImeMode = ImeMode.NoControl;
        companyLabel.Location = new Point(ConstantProvider.GetInt32(391), ConstantProvider.GetInt32(38));
        companyLabel.Name = StringTable.GetString(720988);
        companyLabel.Size = new Size(ConstantProvider.GetInt32(175), ConstantProvider.GetInt32(51));
        companyLabel.TabIndex = ConstantProvider.GetInt32(109);
        companyLabel.Text = StringTable.GetString(723938);
        companyLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        // 
        // titleLabel
        // 
        titleLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        titleLabel.BorderStyle = BorderStyle.FixedSingle;
        titleLabel.ImeMode = ImeMode.NoControl;
        titleLabel.Location = new Point(2, ConstantProvider.GetInt32(106));
        titleLabel.Name = StringTable.GetString(723908);
        titleLabel.Size = new Size(ConstantProvider.GetInt32(120), ConstantProvider.GetInt32(51));
        titleLabel.TabIndex = ConstantProvider.GetInt32(167);
        titleLabel.Text = StringTable.GetString(723762);
        titleLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        // 
        // pathComboBox
        // 
        pathComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        pathComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        pathComboBox.FlatStyle = FlatStyle.Flat;
        pathComboBox.FormattingEnabled = true;
        // The list holds fifteen entries: a leading literal entry at index 0 and the fourteen
        // looked-up entries at indexes 1 to 14. Code that maps SelectedIndex to a meaning has to
        // count that leading entry.
        pathComboBox.Items.AddRange(new object[] {
            "",
            StringTable.GetString(723756),
            StringTable.GetString(723677),
            StringTable.GetString(724757),
            StringTable.GetString(724697),
            StringTable.GetString(724629),
            StringTable.GetString(724580),
            StringTable.GetString(724517),
            StringTable.GetString(724442),
            StringTable.GetString(724378),
            StringTable.GetString(724303),
            StringTable.GetString(724248),
            StringTable.GetString(724207),
            StringTable.GetString(724148),
            StringTable.GetString(724116) });
        pathComboBox.Location = new Point(ConstantProvider.GetInt32(174), ConstantProvider.GetInt32(106));
        pathComboBox.Name = StringTable.GetString(724071);
        pathComboBox.Size = new Size(ConstantProvider.GetInt32(149), ConstantProvider.GetInt32(20));
        pathComboBox.TabIndex = ConstantProvider.GetInt32(281);
        // pathComboBox's items are added before this subscription and no SelectedIndex is set, so
        // OnPathSelected does not run during BuildLayout.
        pathComboBox.SelectedIndexChanged += new System.EventHandler(OnPathSelected);
        // 
        // noteLabel
        // 
        noteLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        noteLabel.BorderStyle = BorderStyle.FixedSingle;
        noteLabel.ImeMode = ImeMode.NoControl;
        noteLabel.Location = new Point(2, ConstantProvider.GetInt32(110));
        noteLabel.Name = StringTable.GetString(724053);
        noteLabel.Size = new Size(ConstantProvider.GetInt32(120), ConstantProvider.GetInt32(51));
        noteLabel.TabIndex = ConstantProvider.GetInt32(125);
        noteLabel.Text = StringTable.GetString(724026);
        noteLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        // 
        // fromLabel
        // 
        fromLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        fromLabel.BorderStyle = BorderStyle.FixedSingle;
        fromLabel.ImeMode = ImeMode.NoControl;
        fromLabel.Location = new Point(2, ConstantProvider.GetInt32(31));
        fromLabel.Name = StringTable.GetString(723993);
        fromLabel.Size = new Size(ConstantProvider.GetInt32(120), ConstantProvider.GetInt32(51));
        fromLabel.TabIndex = ConstantProvider.GetInt32(127);
        fromLabel.Text = StringTable.GetString(723979);
        fromLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        // 
        // toLabel
        // 
        toLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        toLabel.BorderStyle = BorderStyle.FixedSingle;
        toLabel.ImeMode = ImeMode.NoControl;
        toLabel.Location = new Point(ConstantProvider.GetInt32(393), ConstantProvider.GetInt32(110));
        toLabel.Name = StringTable.GetString(721867);
        toLabel.Size = new Size(ConstantProvider.GetInt32(139), ConstantProvider.GetInt32(51));
        toLabel.TabIndex = ConstantProvider.GetInt32(138);
        toLabel.Text = StringTable.GetString(721789);
        // toLabel is the only label here with a literal alignment, MiddleLeft, while the others
        // take theirs from ConstantProvider key 171.
        toLabel.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // subjectLabel
        // 
        subjectLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        subjectLabel.BorderStyle = BorderStyle.FixedSingle;
        subjectLabel.ImeMode = ImeMode.NoControl;
        subjectLabel.Location = new Point(ConstantProvider.GetInt32(389), ConstantProvider.GetInt32(252));
        subjectLabel.Name = StringTable.GetString(721401);
        subjectLabel.Size = new Size(ConstantProvider.GetInt32(175), ConstantProvider.GetInt32(51));
        subjectLabel.TabIndex = ConstantProvider.GetInt32(135);
        subjectLabel.Text = StringTable.GetString(721362);
        subjectLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        // 
        // bodyLabel
        // 
        bodyLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        bodyLabel.BorderStyle = BorderStyle.FixedSingle;
        bodyLabel.ImeMode = ImeMode.NoControl;
        bodyLabel.Location = new Point(ConstantProvider.GetInt32(389), ConstantProvider.GetInt32(38));
        bodyLabel.Name = StringTable.GetString(767371);
        bodyLabel.Size = new Size(ConstantProvider.GetInt32(175), ConstantProvider.GetInt32(51));
        bodyLabel.TabIndex = ConstantProvider.GetInt32(133);
        bodyLabel.Text = StringTable.GetString(767363);
        bodyLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        // 
        // sizeLabel
        // 
        sizeLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        sizeLabel.BorderStyle = BorderStyle.FixedSingle;
        sizeLabel.ImeMode = ImeMode.NoControl;
        sizeLabel.Location = new Point(ConstantProvider.GetInt32(389), ConstantProvider.GetInt32(181));
        sizeLabel.Name = StringTable.GetString(767347);
        sizeLabel.Size = new Size(ConstantProvider.GetInt32(175), ConstantProvider.GetInt32(51));
        sizeLabel.TabIndex = ConstantProvider.GetInt32(120);
        sizeLabel.Text = StringTable.GetString(767227);
        sizeLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        // 
        // dateLabel
        // 
        dateLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        dateLabel.BorderStyle = BorderStyle.FixedSingle;
        dateLabel.ImeMode = ImeMode.NoControl;
        dateLabel.Location = new Point(ConstantProvider.GetInt32(389), ConstantProvider.GetInt32(119));
        dateLabel.Name = StringTable.GetString(767216);
        dateLabel.Size = new Size(ConstantProvider.GetInt32(175), ConstantProvider.GetInt32(51));
        dateLabel.TabIndex = ConstantProvider.GetInt32(174);
        dateLabel.Text = StringTable.GetString(767193);
        dateLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        // 
        // memoTab
        // 
        memoTab.Controls.Add(keyTextBox);
        memoTab.Location = new Point(4, ConstantProvider.GetInt32(30));
        memoTab.Name = StringTable.GetString(767181);
        memoTab.Size = new Size(ConstantProvider.GetInt32(387), ConstantProvider.GetInt32(388));
        memoTab.TabIndex = 0;
        memoTab.Text = StringTable.GetString(767168);
        // 
        // keyTextBox
        // 
        keyTextBox.Location = new Point(0, 2);
        // Multiline with ScrollBars Both; WordWrap keeps its default of true, and a TextBox shows
        // its horizontal scroll bar only when WordWrap is false, so only the vertical bar can
        // appear.
        keyTextBox.Multiline = true;
        keyTextBox.Name = StringTable.GetString(767155);
        keyTextBox.ScrollBars = ScrollBars.Both;
        keyTextBox.Size = new Size(ConstantProvider.GetInt32(242), ConstantProvider.GetInt32(272));
        keyTextBox.TabIndex = ConstantProvider.GetInt32(124);
        // Validated is raised after focus leaves keyTextBox and validation has passed, so
        // OnKeyTextValidated sees the finished text rather than each keystroke.
        keyTextBox.Validated += new System.EventHandler(OnKeyTextValidated);
        // 
        // thumbnailTab
        // 
        thumbnailTab.Controls.Add(thumbnailLabel);
        thumbnailTab.Controls.Add(previewBox);
        thumbnailTab.Location = new Point(4, ConstantProvider.GetInt32(30));
        thumbnailTab.Name = StringTable.GetString(767147);
        thumbnailTab.Size = new Size(ConstantProvider.GetInt32(387), ConstantProvider.GetInt32(388));
        thumbnailTab.TabIndex = 1;
        thumbnailTab.Text = StringTable.GetString(767131);
        // 
        // thumbnailLabel
        // 
        thumbnailLabel.Location = new Point(ConstantProvider.GetInt32(394), 8);
        thumbnailLabel.Name = StringTable.GetString(767115);
        thumbnailLabel.Size = new Size(ConstantProvider.GetInt32(195), ConstantProvider.GetInt32(95));
        thumbnailLabel.TabIndex = ConstantProvider.GetInt32(125);
        thumbnailLabel.Text = StringTable.GetString(767107);
        // 
        // previewBox
        // 
        previewBox.BackColor = Color.White;
        previewBox.BorderStyle = BorderStyle.FixedSingle;
        previewBox.ImeMode = ImeMode.NoControl;
        previewBox.Location = new Point(0, 4);
        previewBox.Name = StringTable.GetString(767081);
        previewBox.Size = new Size(ConstantProvider.GetInt32(272), ConstantProvider.GetInt32(248));
        // StretchImage scales the image to the box's exact size and ignores its aspect ratio, so a
        // picture with different proportions appears distorted.
        previewBox.SizeMode = PictureBoxSizeMode.StretchImage;
        previewBox.TabIndex = ConstantProvider.GetInt32(113);
        previewBox.TabStop = false;
        // A click on previewBox runs ClearSignatureBox.
        previewBox.Click += new System.EventHandler(ClearSignatureBox);
        // 
        // photoTab
        // 
        photoTab.Controls.Add(photoBox);
        photoTab.Location = new Point(4, ConstantProvider.GetInt32(30));
        photoTab.Name = StringTable.GetString(720953);
        photoTab.Size = new Size(ConstantProvider.GetInt32(387), ConstantProvider.GetInt32(388));
        photoTab.TabIndex = 3;
        photoTab.Text = StringTable.GetString(720918);
        photoTab.UseVisualStyleBackColor = true;
        // 
        // photoBox
        // 
        photoBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        photoBox.BackColor = Color.White;
        photoBox.BorderStyle = BorderStyle.FixedSingle;
        photoBox.ImeMode = ImeMode.NoControl;
        photoBox.Location = new Point(3, 10);
        photoBox.Name = StringTable.GetString(720901);
        photoBox.Size = new Size(ConstantProvider.GetInt32(227), ConstantProvider.GetInt32(49));
        // Zoom scales the image to fit inside photoBox while keeping its aspect ratio, leaving
        // empty bands at the sides or at top and bottom when the proportions differ.
        photoBox.SizeMode = PictureBoxSizeMode.Zoom;
        photoBox.TabIndex = ConstantProvider.GetInt32(7);
        photoBox.TabStop = false;
        // 
        // historyTab
        // 
        historyTab.Controls.Add(historyGrid);
        historyTab.Location = new Point(4, ConstantProvider.GetInt32(30));
        historyTab.Name = StringTable.GetString(722907);
        historyTab.Size = new Size(ConstantProvider.GetInt32(387), ConstantProvider.GetInt32(388));
        historyTab.TabIndex = 4;
        historyTab.Text = StringTable.GetString(722869);
        historyTab.UseVisualStyleBackColor = true;
        // 
        // historyGrid
        // 
        historyGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        historyGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        historyHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        historyHeaderStyle.BackColor = SystemColors.Control;
        historyHeaderStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        historyHeaderStyle.ForeColor = SystemColors.WindowText;
        historyHeaderStyle.SelectionBackColor = SystemColors.Highlight;
        historyHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
        historyHeaderStyle.WrapMode = DataGridViewTriState.True;
        historyGrid.ColumnHeadersDefaultCellStyle = historyHeaderStyle;
        historyGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        historyCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        historyCellStyle.BackColor = SystemColors.Window;
        historyCellStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(152), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        historyCellStyle.ForeColor = SystemColors.ControlText;
        historyCellStyle.SelectionBackColor = SystemColors.Highlight;
        historyCellStyle.SelectionForeColor = SystemColors.HighlightText;
        historyCellStyle.WrapMode = DataGridViewTriState.False;
        historyGrid.DefaultCellStyle = historyCellStyle;
        // Dock Fill makes historyGrid cover the whole history tab, so the Location and Size set
        // around it are replaced by docking. AllowUserToAddRows keeps its default of true and no
        // events are wired here.
        historyGrid.Dock = DockStyle.Fill;
        historyGrid.Location = new Point(0, 0);
        historyGrid.Name = StringTable.GetString(728063);
        historyRowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        historyRowHeaderStyle.BackColor = SystemColors.Control;
        historyRowHeaderStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        historyRowHeaderStyle.ForeColor = SystemColors.WindowText;
        historyRowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
        historyRowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
        historyRowHeaderStyle.WrapMode = DataGridViewTriState.True;
        historyGrid.RowHeadersDefaultCellStyle = historyRowHeaderStyle;
        historyGrid.Size = new Size(ConstantProvider.GetInt32(387), ConstantProvider.GetInt32(388));
        historyGrid.TabIndex = ConstantProvider.GetInt32(25);
        // 
        // detailsTab
        // 
        detailsTab.Controls.Add(detailsDataGrid);
        detailsTab.Controls.Add(historyDataGrid);
        detailsTab.Controls.Add(totalLabel);
        detailsTab.Controls.Add(countLabel);
        detailsTab.Location = new Point(4, ConstantProvider.GetInt32(30));
        detailsTab.Name = StringTable.GetString(774538);
        detailsTab.Size = new Size(ConstantProvider.GetInt32(387), ConstantProvider.GetInt32(388));
        detailsTab.TabIndex = 5;
        detailsTab.Text = StringTable.GetString(774503);
        detailsTab.UseVisualStyleBackColor = true;
        // 
        // detailsDataGrid
        // 
        detailsDataGrid.AllowUserToAddRows = false;
        detailsDataGrid.AllowUserToDeleteRows = false;
        detailsDataGrid.AllowUserToResizeColumns = false;
        detailsDataGrid.AllowUserToResizeRows = false;
        detailsDataGrid.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        detailsDataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        detailsDataGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        detailsHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        detailsHeaderStyle.BackColor = SystemColors.Control;
        detailsHeaderStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        detailsHeaderStyle.ForeColor = SystemColors.WindowText;
        detailsHeaderStyle.SelectionBackColor = SystemColors.Highlight;
        detailsHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
        detailsHeaderStyle.WrapMode = DataGridViewTriState.True;
        detailsDataGrid.ColumnHeadersDefaultCellStyle = detailsHeaderStyle;
        detailsDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        detailsCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        detailsCellStyle.BackColor = SystemColors.Window;
        detailsCellStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(152), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        detailsCellStyle.ForeColor = SystemColors.ControlText;
        detailsCellStyle.SelectionBackColor = SystemColors.Highlight;
        detailsCellStyle.SelectionForeColor = SystemColors.HighlightText;
        detailsCellStyle.WrapMode = DataGridViewTriState.False;
        detailsDataGrid.DefaultCellStyle = detailsCellStyle;
        detailsDataGrid.Location = new Point(0, ConstantProvider.GetInt32(8));
        detailsDataGrid.Name = StringTable.GetString(774469);
        detailsRowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        detailsRowHeaderStyle.BackColor = SystemColors.Control;
        detailsRowHeaderStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        detailsRowHeaderStyle.ForeColor = SystemColors.WindowText;
        detailsRowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
        detailsRowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
        detailsRowHeaderStyle.WrapMode = DataGridViewTriState.True;
        detailsDataGrid.RowHeadersDefaultCellStyle = detailsRowHeaderStyle;
        detailsDataGrid.Size = new Size(ConstantProvider.GetInt32(267), ConstantProvider.GetInt32(110));
        detailsDataGrid.TabIndex = ConstantProvider.GetInt32(235);
        // 
        // historyDataGrid
        // 
        historyDataGrid.AllowUserToAddRows = false;
        historyDataGrid.AllowUserToDeleteRows = false;
        historyDataGrid.AllowUserToResizeColumns = false;
        historyDataGrid.AllowUserToResizeRows = false;
        historyDataGrid.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        historyDataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        historyDataGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        historyDataHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        historyDataHeaderStyle.BackColor = SystemColors.Control;
        historyDataHeaderStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        historyDataHeaderStyle.ForeColor = SystemColors.WindowText;
        historyDataHeaderStyle.SelectionBackColor = SystemColors.Highlight;
        historyDataHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
        historyDataHeaderStyle.WrapMode = DataGridViewTriState.True;
        historyDataGrid.ColumnHeadersDefaultCellStyle = historyDataHeaderStyle;
        historyDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        historyDataCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        historyDataCellStyle.BackColor = SystemColors.Window;
        historyDataCellStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(152), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        historyDataCellStyle.ForeColor = SystemColors.ControlText;
        historyDataCellStyle.SelectionBackColor = SystemColors.Highlight;
        historyDataCellStyle.SelectionForeColor = SystemColors.HighlightText;
        historyDataCellStyle.WrapMode = DataGridViewTriState.False;
        historyDataGrid.DefaultCellStyle = historyDataCellStyle;
        historyDataGrid.Location = new Point(0, 2);
        historyDataGrid.Name = StringTable.GetString(767860);
        historyDataRowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        historyDataRowHeaderStyle.BackColor = SystemColors.Control;
        historyDataRowHeaderStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        historyDataRowHeaderStyle.ForeColor = SystemColors.WindowText;
        historyDataRowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
        historyDataRowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
        historyDataRowHeaderStyle.WrapMode = DataGridViewTriState.True;
        historyDataGrid.RowHeadersDefaultCellStyle = historyDataRowHeaderStyle;
        historyDataGrid.Size = new Size(ConstantProvider.GetInt32(267), ConstantProvider.GetInt32(110));
        historyDataGrid.TabIndex = ConstantProvider.GetInt32(169);
        // 
        // totalLabel
        // 
        totalLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        // totalLabel and countLabel share X key 395 and size themselves from their text because
        // AutoSize is true.
        totalLabel.AutoSize = true;
        totalLabel.Location = new Point(ConstantProvider.GetInt32(395), ConstantProvider.GetInt32(27));
        totalLabel.Name = StringTable.GetString(767837);
        totalLabel.Size = new Size(ConstantProvider.GetInt32(109), ConstantProvider.GetInt32(21));
        totalLabel.TabIndex = ConstantProvider.GetInt32(141);
        totalLabel.Text = StringTable.GetString(767822);
        // 
        // countLabel
        // 
        countLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        countLabel.AutoSize = true;
        countLabel.Location = new Point(ConstantProvider.GetInt32(395), ConstantProvider.GetInt32(22));
        countLabel.Name = StringTable.GetString(767807);
        countLabel.Size = new Size(ConstantProvider.GetInt32(129), ConstantProvider.GetInt32(21));
        countLabel.TabIndex = ConstantProvider.GetInt32(44);
        countLabel.Text = StringTable.GetString(767792);
        // 
        // averageLabel
        // 
        averageLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        averageLabel.BorderStyle = BorderStyle.FixedSingle;
        averageLabel.ImeMode = ImeMode.NoControl;
        averageLabel.Location = new Point(ConstantProvider.GetInt32(218), ConstantProvider.GetInt32(171));
        averageLabel.Name = StringTable.GetString(767776);
        averageLabel.Size = new Size(ConstantProvider.GetInt32(133), ConstantProvider.GetInt32(51));
        averageLabel.TabIndex = ConstantProvider.GetInt32(36);
        averageLabel.Text = StringTable.GetString(767761);
        averageLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        averageLabel.Visible = false;
        // 
        // outputTextBox
        // 
        outputTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        outputTextBox.BackColor = SystemColors.Window;
        outputTextBox.BorderStyle = BorderStyle.FixedSingle;
        outputTextBox.Location = new Point(3, ConstantProvider.GetInt32(238));
        outputTextBox.Name = StringTable.GetString(767745);
        outputTextBox.ReadOnly = true;
        outputTextBox.Size = new Size(ConstantProvider.GetInt32(385), ConstantProvider.GetInt32(51));
        outputTextBox.TabIndex = ConstantProvider.GetInt32(28);
        // 
        // aliasTextBox
        // 
        aliasTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        aliasTextBox.BackColor = SystemColors.Window;
        aliasTextBox.BorderStyle = BorderStyle.FixedSingle;
        aliasTextBox.Location = new Point(ConstantProvider.GetInt32(396), ConstantProvider.GetInt32(171));
        aliasTextBox.Name = StringTable.GetString(767725);
        aliasTextBox.ReadOnly = true;
        aliasTextBox.Size = new Size(ConstantProvider.GetInt32(164), ConstantProvider.GetInt32(51));
        aliasTextBox.TabIndex = ConstantProvider.GetInt32(107);
        aliasTextBox.Visible = false;
        // 
        // scriptTextBox
        // 
        scriptTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        scriptTextBox.BackColor = SystemColors.Window;
        scriptTextBox.BorderStyle = BorderStyle.FixedSingle;
        scriptTextBox.Location = new Point(ConstantProvider.GetInt32(397), ConstantProvider.GetInt32(171));
        scriptTextBox.Name = StringTable.GetString(728045);
        scriptTextBox.Size = new Size(ConstantProvider.GetInt32(122), ConstantProvider.GetInt32(51));
        scriptTextBox.TabIndex = ConstantProvider.GetInt32(24);
        scriptTextBox.Visible = false;
        // 
        // rangeLabel
        // 
        rangeLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        rangeLabel.BorderStyle = BorderStyle.FixedSingle;
        rangeLabel.ImeMode = ImeMode.NoControl;
        rangeLabel.Location = new Point(ConstantProvider.GetInt32(218), ConstantProvider.GetInt32(115));
        rangeLabel.Name = StringTable.GetString(728032);
        rangeLabel.Size = new Size(ConstantProvider.GetInt32(120), ConstantProvider.GetInt32(51));
        rangeLabel.TabIndex = ConstantProvider.GetInt32(146);
        rangeLabel.Text = StringTable.GetString(728024);
        rangeLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        rangeLabel.Visible = false;
        // 
        // formatTextBox
        // 
        formatTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        formatTextBox.BackColor = SystemColors.Window;
        formatTextBox.BorderStyle = BorderStyle.FixedSingle;
        formatTextBox.Location = new Point(ConstantProvider.GetInt32(398), ConstantProvider.GetInt32(115));
        formatTextBox.Name = StringTable.GetString(728014);
        formatTextBox.Size = new Size(ConstantProvider.GetInt32(145), ConstantProvider.GetInt32(51));
        formatTextBox.TabIndex = ConstantProvider.GetInt32(178);
        formatTextBox.Visible = false;
        // 
        // maxBox
        // 
        maxBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        maxBox.BackColor = SystemColors.Window;
        maxBox.BorderStyle = BorderStyle.FixedSingle;
        maxBox.Location = new Point(ConstantProvider.GetInt32(399), ConstantProvider.GetInt32(171));
        maxBox.Name = StringTable.GetString(727983);
        maxBox.Size = new Size(ConstantProvider.GetInt32(47), ConstantProvider.GetInt32(51));
        maxBox.TabIndex = ConstantProvider.GetInt32(358);
        maxBox.Visible = false;
        // 
        // minLabel
        // 
        minLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        minLabel.BorderStyle = BorderStyle.FixedSingle;
        minLabel.ImeMode = ImeMode.NoControl;
        minLabel.Location = new Point(ConstantProvider.GetInt32(400), ConstantProvider.GetInt32(115));
        minLabel.Name = StringTable.GetString(727574);
        minLabel.Size = new Size(ConstantProvider.GetInt32(140), ConstantProvider.GetInt32(51));
        minLabel.TabIndex = ConstantProvider.GetInt32(177);
        minLabel.Text = StringTable.GetString(727529);
        minLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        minLabel.Visible = false;
        // 
        // maxLabel
        // 
        maxLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        maxLabel.BorderStyle = BorderStyle.FixedSingle;
        maxLabel.ImeMode = ImeMode.NoControl;
        maxLabel.Location = new Point(ConstantProvider.GetInt32(401), ConstantProvider.GetInt32(171));
        maxLabel.Name = StringTable.GetString(727485);
        maxLabel.Size = new Size(ConstantProvider.GetInt32(173), ConstantProvider.GetInt32(51));
        maxLabel.TabIndex = ConstantProvider.GetInt32(116);
        maxLabel.Text = StringTable.GetString(727444);
        maxLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        maxLabel.Visible = false;
        // 
        // prefixTextBox
        // 
        prefixTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        prefixTextBox.BackColor = SystemColors.Window;
        prefixTextBox.BorderStyle = BorderStyle.FixedSingle;
        prefixTextBox.Location = new Point(ConstantProvider.GetInt32(402), ConstantProvider.GetInt32(115));
        prefixTextBox.Name = StringTable.GetString(727400);
        prefixTextBox.Size = new Size(ConstantProvider.GetInt32(145), ConstantProvider.GetInt32(51));
        prefixTextBox.TabIndex = ConstantProvider.GetInt32(258);
        prefixTextBox.Visible = false;
        // 
        // stepLabel
        // 
        stepLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        stepLabel.BorderStyle = BorderStyle.FixedSingle;
        stepLabel.ImeMode = ImeMode.NoControl;
        stepLabel.Location = new Point(ConstantProvider.GetInt32(403), ConstantProvider.GetInt32(171));
        stepLabel.Name = StringTable.GetString(774423);
        stepLabel.Size = new Size(ConstantProvider.GetInt32(112), ConstantProvider.GetInt32(51));
        stepLabel.TabIndex = ConstantProvider.GetInt32(49);
        stepLabel.Text = StringTable.GetString(774394);
        stepLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        stepLabel.Visible = false;
        // 
        // unitLabel
        // 
        unitLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        unitLabel.BorderStyle = BorderStyle.FixedSingle;
        unitLabel.ImeMode = ImeMode.NoControl;
        unitLabel.Location = new Point(ConstantProvider.GetInt32(404), ConstantProvider.GetInt32(115));
        unitLabel.Name = StringTable.GetString(774374);
        unitLabel.Size = new Size(ConstantProvider.GetInt32(123), ConstantProvider.GetInt32(51));
        unitLabel.TabIndex = ConstantProvider.GetInt32(260);
        unitLabel.Text = StringTable.GetString(774366);
        unitLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        unitLabel.Visible = false;
        // 
        // headerTextBox
        // 
        headerTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        headerTextBox.BackColor = SystemColors.Window;
        headerTextBox.BorderStyle = BorderStyle.FixedSingle;
        headerTextBox.Location = new Point(ConstantProvider.GetInt32(405), ConstantProvider.GetInt32(171));
        headerTextBox.Name = StringTable.GetString(774358);
        headerTextBox.Size = new Size(ConstantProvider.GetInt32(42), ConstantProvider.GetInt32(51));
        headerTextBox.TabIndex = ConstantProvider.GetInt32(142);
        headerTextBox.Visible = false;
        // 
        // footerTextBox
        // 
        footerTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        footerTextBox.BackColor = SystemColors.Window;
        footerTextBox.BorderStyle = BorderStyle.FixedSingle;
        footerTextBox.Location = new Point(ConstantProvider.GetInt32(406), ConstantProvider.GetInt32(115));
        footerTextBox.Name = StringTable.GetString(774344);
        footerTextBox.Size = new Size(ConstantProvider.GetInt32(109), ConstantProvider.GetInt32(51));
        footerTextBox.TabIndex = ConstantProvider.GetInt32(108);
        footerTextBox.Visible = false;
        // 
        // valueLabel
        // 
        valueLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        valueLabel.BorderStyle = BorderStyle.FixedSingle;
        valueLabel.ImeMode = ImeMode.NoControl;
        valueLabel.Location = new Point(ConstantProvider.GetInt32(247), ConstantProvider.GetInt32(171));
        valueLabel.Name = StringTable.GetString(774334);
        valueLabel.Size = new Size(ConstantProvider.GetInt32(122), ConstantProvider.GetInt32(51));
        valueLabel.TabIndex = ConstantProvider.GetInt32(313);
        valueLabel.Text = StringTable.GetString(774319);
        valueLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        valueLabel.Visible = false;
        // 
        // keyLabel
        // 
        keyLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        keyLabel.BorderStyle = BorderStyle.FixedSingle;
        keyLabel.ImeMode = ImeMode.NoControl;
        keyLabel.Location = new Point(ConstantProvider.GetInt32(407), ConstantProvider.GetInt32(171));
        keyLabel.Name = StringTable.GetString(774290);
        keyLabel.Size = new Size(ConstantProvider.GetInt32(136), ConstantProvider.GetInt32(51));
        keyLabel.TabIndex = ConstantProvider.GetInt32(240);
        keyLabel.Text = StringTable.GetString(774282);
        keyLabel.TextAlign = (ContentAlignment)ConstantProvider.GetInt32(171);
        keyLabel.Visible = false;
        // 
        // middleNameTextBox
        // 
        middleNameTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        middleNameTextBox.BackColor = SystemColors.Window;
        middleNameTextBox.BorderStyle = BorderStyle.FixedSingle;
        middleNameTextBox.Location = new Point(ConstantProvider.GetInt32(398), ConstantProvider.GetInt32(171));
        middleNameTextBox.Name = StringTable.GetString(767439);
        middleNameTextBox.Size = new Size(ConstantProvider.GetInt32(122), ConstantProvider.GetInt32(51));
        middleNameTextBox.TabIndex = ConstantProvider.GetInt32(166);
        middleNameTextBox.Visible = false;
        // 
        // chartBox
        // 
        chartBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        chartBox.BackColor = Color.White;
        chartBox.BorderStyle = BorderStyle.FixedSingle;
        chartBox.ImeMode = ImeMode.NoControl;
        chartBox.Location = new Point(3, 1);
        chartBox.Name = StringTable.GetString(767407);
        chartBox.Size = new Size(ConstantProvider.GetInt32(408), ConstantProvider.GetInt32(409));
        // With AutoSize, chartBox resizes itself to the image it holds, so the Size keys matter
        // only while it has no image. It is the last child added to rightPanel, so when shown it
        // lies beneath the panel's other controls.
        chartBox.SizeMode = PictureBoxSizeMode.AutoSize;
        chartBox.TabIndex = ConstantProvider.GetInt32(113);
        chartBox.TabStop = false;
        chartBox.Visible = false;
        // A click on chartBox runs ShowSignatureBox.
        chartBox.Click += new System.EventHandler(ShowSignatureBox);
        // 
        // TertiaryGrid
        // 
        TertiaryGrid.AllowUserToAddRows = false;
        TertiaryGrid.AllowUserToDeleteRows = false;
        TertiaryGrid.AllowUserToResizeColumns = false;
        TertiaryGrid.AllowUserToResizeRows = false;
        TertiaryGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        TertiaryGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        tertiaryHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        tertiaryHeaderStyle.BackColor = SystemColors.Control;
        tertiaryHeaderStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179));
        tertiaryHeaderStyle.ForeColor = SystemColors.WindowText;
        tertiaryHeaderStyle.SelectionBackColor = SystemColors.Highlight;
        tertiaryHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
        tertiaryHeaderStyle.WrapMode = DataGridViewTriState.False;
        TertiaryGrid.ColumnHeadersDefaultCellStyle = tertiaryHeaderStyle;
        TertiaryGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        tertiaryCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        tertiaryCellStyle.BackColor = SystemColors.Window;
        tertiaryCellStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179));
        tertiaryCellStyle.ForeColor = SystemColors.ControlText;
        tertiaryCellStyle.SelectionBackColor = SystemColors.Highlight;
        tertiaryCellStyle.SelectionForeColor = SystemColors.HighlightText;
        tertiaryCellStyle.WrapMode = DataGridViewTriState.False;
        TertiaryGrid.DefaultCellStyle = tertiaryCellStyle;
        TertiaryGrid.Location = new Point(ConstantProvider.GetInt32(377), ConstantProvider.GetInt32(101));
        TertiaryGrid.Name = StringTable.GetString(767394);
        tertiaryRowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        tertiaryRowHeaderStyle.BackColor = SystemColors.Control;
        tertiaryRowHeaderStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        tertiaryRowHeaderStyle.ForeColor = SystemColors.WindowText;
        tertiaryRowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
        tertiaryRowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
        tertiaryRowHeaderStyle.WrapMode = DataGridViewTriState.True;
        TertiaryGrid.RowHeadersDefaultCellStyle = tertiaryRowHeaderStyle;
        TertiaryGrid.RowHeadersVisible = false;
        TertiaryGrid.ScrollBars = ScrollBars.Horizontal;
        TertiaryGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
        TertiaryGrid.Size = new Size(ConstantProvider.GetInt32(410), ConstantProvider.GetInt32(127));
        TertiaryGrid.TabIndex = ConstantProvider.GetInt32(148);
        // Enter runs OnEnableTertiaryClick and Leave runs OnDisableTertiaryClick as focus moves in
        // and out of the grid, and MouseUp runs OnTertiaryGridMouseUp after each button release
        // over it.
        TertiaryGrid.CellClick += new DataGridViewCellEventHandler(OnTertiaryCellClick);
        TertiaryGrid.Enter += new System.EventHandler(OnEnableTertiaryClick);
        TertiaryGrid.Leave += new System.EventHandler(OnDisableTertiaryClick);
        TertiaryGrid.MouseUp += new MouseEventHandler(OnTertiaryGridMouseUp);
        // 
        // SecondaryGrid
        // 
        SecondaryGrid.AllowUserToAddRows = false;
        SecondaryGrid.AllowUserToDeleteRows = false;
        SecondaryGrid.AllowUserToResizeColumns = false;
        SecondaryGrid.AllowUserToResizeRows = false;
        SecondaryGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        SecondaryGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        secondaryHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        secondaryHeaderStyle.BackColor = SystemColors.Control;
        secondaryHeaderStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179));
        secondaryHeaderStyle.ForeColor = SystemColors.WindowText;
        secondaryHeaderStyle.SelectionBackColor = SystemColors.Highlight;
        secondaryHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
        secondaryHeaderStyle.WrapMode = DataGridViewTriState.True;
        SecondaryGrid.ColumnHeadersDefaultCellStyle = secondaryHeaderStyle;
        SecondaryGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        secondaryCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        secondaryCellStyle.BackColor = SystemColors.Window;
        secondaryCellStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179));
        secondaryCellStyle.ForeColor = SystemColors.ControlText;
        secondaryCellStyle.SelectionBackColor = SystemColors.Highlight;
        secondaryCellStyle.SelectionForeColor = SystemColors.HighlightText;
        secondaryCellStyle.WrapMode = DataGridViewTriState.False;
        SecondaryGrid.DefaultCellStyle = secondaryCellStyle;
        SecondaryGrid.Location = new Point(ConstantProvider.GetInt32(377), ConstantProvider.GetInt32(42));
        SecondaryGrid.Name = StringTable.GetString(766569);
        secondaryRowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        secondaryRowHeaderStyle.BackColor = SystemColors.Control;
        secondaryRowHeaderStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        secondaryRowHeaderStyle.ForeColor = SystemColors.WindowText;
        secondaryRowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
        secondaryRowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
        secondaryRowHeaderStyle.WrapMode = DataGridViewTriState.True;
        SecondaryGrid.RowHeadersDefaultCellStyle = secondaryRowHeaderStyle;
        SecondaryGrid.RowHeadersVisible = false;
        SecondaryGrid.RowTemplate.Resizable = DataGridViewTriState.False;
        SecondaryGrid.ScrollBars = ScrollBars.None;
        SecondaryGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
        SecondaryGrid.Size = new Size(ConstantProvider.GetInt32(410), ConstantProvider.GetInt32(127));
        SecondaryGrid.TabIndex = ConstantProvider.GetInt32(170);
        // SecondaryGrid pairs Enter and Leave with OnEnableSecondaryClick and
        // OnDisableSecondaryClick, the same pattern as TertiaryGrid.
        SecondaryGrid.CellClick += new DataGridViewCellEventHandler(OnSecondaryCellClick);
        SecondaryGrid.Enter += new System.EventHandler(OnEnableSecondaryClick);
        SecondaryGrid.Leave += new System.EventHandler(OnDisableSecondaryClick);
        SecondaryGrid.MouseUp += new MouseEventHandler(OnSecondaryGridMouseUp);
        // 
        // ChildGrid
        // 
        ChildGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        ChildGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        ChildGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        childHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        childHeaderStyle.BackColor = SystemColors.Control;
        childHeaderStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179));
        childHeaderStyle.ForeColor = SystemColors.WindowText;
        childHeaderStyle.SelectionBackColor = SystemColors.Highlight;
        childHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
        childHeaderStyle.WrapMode = DataGridViewTriState.True;
        ChildGrid.ColumnHeadersDefaultCellStyle = childHeaderStyle;
        ChildGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        childCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        childCellStyle.BackColor = SystemColors.Window;
        childCellStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179));
        childCellStyle.ForeColor = SystemColors.ControlText;
        childCellStyle.SelectionBackColor = SystemColors.Highlight;
        childCellStyle.SelectionForeColor = SystemColors.HighlightText;
        childCellStyle.WrapMode = DataGridViewTriState.False;
        ChildGrid.DefaultCellStyle = childCellStyle;
        ChildGrid.Location = new Point(ConstantProvider.GetInt32(377), ConstantProvider.GetInt32(139));
        ChildGrid.Name = StringTable.GetString(782632);
        childRowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        childRowHeaderStyle.BackColor = SystemColors.Control;
        childRowHeaderStyle.Font = new Font(StringTable.GetString(766607), ConstantProvider.GetSingle(179), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        childRowHeaderStyle.ForeColor = SystemColors.WindowText;
        childRowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
        childRowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
        childRowHeaderStyle.WrapMode = DataGridViewTriState.True;
        ChildGrid.RowHeadersDefaultCellStyle = childRowHeaderStyle;
        ChildGrid.Size = new Size(ConstantProvider.GetInt32(315), ConstantProvider.GetInt32(411));
        ChildGrid.TabIndex = ConstantProvider.GetInt32(165);
        // CellBeginEdit lets OnCellCancelled set e.Cancel to stop a cell from entering edit mode.
        // CellValidating lets OnCellValidating set e.Cancel to keep focus in a cell whose new
        // value is rejected. UserDeletingRow lets OnUserDeletingRow set e.Cancel to keep a row.
        ChildGrid.CellBeginEdit += new DataGridViewCellCancelEventHandler(OnCellCancelled);
        // CellClick is served by OnCellFormatting and CellValueChanged by OnCellClick; as on
        // MainGrid, CellValueChanged also fires when code assigns a cell's Value.
        ChildGrid.CellClick += new DataGridViewCellEventHandler(OnCellFormatting);
        ChildGrid.CellValidating += new DataGridViewCellValidatingEventHandler(OnCellValidating);
        ChildGrid.CellValueChanged += new DataGridViewCellEventHandler(OnCellClick);
        ChildGrid.UserAddedRow += new DataGridViewRowEventHandler(OnRowSaved);
        ChildGrid.UserDeletingRow += new DataGridViewRowCancelEventHandler(OnUserDeletingRow);
        ChildGrid.DoubleClick += new System.EventHandler(OnPlaceholderClick);
        ChildGrid.Enter += new System.EventHandler(OnEnableSelectedClick);
        // A key stroke raises KeyDown, then KeyPress for character keys, then KeyUp. Here those
        // run OnChildGridKeyDown, OnGridKeyPress and OnGridKeyDown in that order. Because
        // KeyPreview is true on the form, form-level key handlers see each key before these do.
        ChildGrid.KeyDown += new KeyEventHandler(OnChildGridKeyDown);
        ChildGrid.KeyPress += new KeyPressEventHandler(OnGridKeyPress);
        ChildGrid.KeyUp += new KeyEventHandler(OnGridKeyDown);
        ChildGrid.Leave += new System.EventHandler(OnToggleSelectedClick);
        ChildGrid.MouseUp += new MouseEventHandler(OnSelectedGridMouseUp);
        // Resize is raised whenever ChildGrid's size changes, including when its four-sided
        // anchoring stretches it during a form resize, so OnSelectionIdle runs for every such
        // change.
        ChildGrid.Resize += new System.EventHandler(OnSelectionIdle);
        // 
        // logoBox
        // 
        logoBox.BackColor = Color.White;
        logoBox.BorderStyle = BorderStyle.FixedSingle;
        logoBox.Image = (Image)resources.GetObject(StringTable.GetString(782568));
        logoBox.Location = new Point(ConstantProvider.GetInt32(412), ConstantProvider.GetInt32(127));
        logoBox.Name = StringTable.GetString(784351);
        logoBox.Size = new Size(ConstantProvider.GetInt32(413), ConstantProvider.GetInt32(105));
        // CenterImage draws the logo at its natural size in the middle of the box, clipping it if
        // the box is smaller. As the last child of leftPanel, logoBox lies beneath every other
        // control there.
        logoBox.SizeMode = PictureBoxSizeMode.CenterImage;
        logoBox.TabIndex = ConstantProvider.GetInt32(38);
        logoBox.TabStop = false;
        // 
        // GridContextMenu2
        // 
        GridContextMenu2.Items.AddRange(new ToolStripItem[] { copyMenuItem, pasteMenuItem, cutMenuItem, deleteMenuItem, selectAllMenuItem });
        GridContextMenu2.Name = StringTable.GetString(784327);
        GridContextMenu2.Size = new Size(ConstantProvider.GetInt32(414), ConstantProvider.GetInt32(170));
        // 
        // copyMenuItem
        // 
        copyMenuItem.Name = StringTable.GetString(784304);
        copyMenuItem.Size = new Size(ConstantProvider.GetInt32(272), ConstantProvider.GetInt32(30));
        copyMenuItem.Text = StringTable.GetString(784246);
        copyMenuItem.Visible = false;
        copyMenuItem.Click += new System.EventHandler(OnReloadClick);
        // 
        // pasteMenuItem
        // 
        pasteMenuItem.Name = StringTable.GetString(784237);
        pasteMenuItem.Size = new Size(ConstantProvider.GetInt32(272), ConstantProvider.GetInt32(30));
        pasteMenuItem.Text = StringTable.GetString(784192);
        pasteMenuItem.Click += new System.EventHandler(OnCopyClick);
        // 
        // cutMenuItem
        // 
        cutMenuItem.Name = StringTable.GetString(784184);
        cutMenuItem.Size = new Size(ConstantProvider.GetInt32(272), ConstantProvider.GetInt32(30));
        cutMenuItem.Text = StringTable.GetString(784121);
        cutMenuItem.Click += new System.EventHandler(OnCutClick);
        // 
        // deleteMenuItem
        // 
        deleteMenuItem.Name = StringTable.GetString(784112);
        deleteMenuItem.Size = new Size(ConstantProvider.GetInt32(272), ConstantProvider.GetInt32(30));
        deleteMenuItem.Text = StringTable.GetString(784063);
        deleteMenuItem.Click += new System.EventHandler(OnPasteClick);
        // 
        // selectAllMenuItem
        // 
        selectAllMenuItem.Name = StringTable.GetString(784053);
        selectAllMenuItem.Size = new Size(ConstantProvider.GetInt32(272), ConstantProvider.GetInt32(30));
        selectAllMenuItem.Text = StringTable.GetString(783957);
        selectAllMenuItem.Click += new System.EventHandler(OnSelectAllClick);
        // 
        // GridEditorForm
        // 
        AutoScaleDimensions = new SizeF(ConstantProvider.GetSingle(19), ConstantProvider.GetSingle(27));
        AutoScaleMode = AutoScaleMode.Font;
        // AutoScroll shows scroll bars when child controls extend past the client area; with
        // leftPanel docked to fill, that mainly happens once the form is smaller than leftPanel's
        // contents.
        AutoScroll = true;
        ClientSize = new Size(ConstantProvider.GetInt32(379), ConstantProvider.GetInt32(382));
        // Without a control box or border the form has no title bar or system buttons, so closing,
        // moving and resizing are left to code.
        ControlBox = false;
        // leftPanel is added before toolPanel and therefore sits above it in z-order; toolPanel,
        // when made visible, is covered wherever leftPanel overlaps it unless its z-order is
        // changed.
        Controls.Add(leftPanel);
        Controls.Add(toolPanel);
        FormBorderStyle = FormBorderStyle.None;
        // KeyPreview routes key events to the form before the focused control, so form-level key
        // handlers run ahead of the grids' KeyDown, KeyPress and KeyUp handlers.
        KeyPreview = true;
        MaximizeBox = false;
        MinimizeBox = false;
        // MinimumSize takes its height from key 382, the same key as ClientSize and leftPanel's
        // height, so the form cannot shrink below that height.
        MinimumSize = new Size(ConstantProvider.GetInt32(415), ConstantProvider.GetInt32(382));
        Name = StringTable.GetString(727323);
        SizeGripStyle = SizeGripStyle.Hide;
        // Load is raised once, before the form is first shown, so OnRefreshClicked runs after all
        // of this layout work and before the user sees the form.
        Load += new System.EventHandler(OnRefreshClicked);
        // Containers resume roughly innermost-first once their children are configured.
        // ResumeLayout(false) re-enables layout without running it, and the PerformLayout calls
        // then force one pass on the containers whose children need it: auto-sized labels on
        // GridPanel and detailsTab, the docked tool strip, and the anchored children of the panels
        // and tabs.
        toolPanel.ResumeLayout(false);
        GridPanel.ResumeLayout(false);
        GridPanel.PerformLayout();
        ((ISupportInitialize)MainGrid).EndInit();
        toolStrip1.ResumeLayout(false);
        toolStrip1.PerformLayout();
        leftPanel.ResumeLayout(false);
        leftPanel.PerformLayout();
        rightPanel.ResumeLayout(false);
        rightPanel.PerformLayout();
        mainTabs.ResumeLayout(false);
        generalTab.ResumeLayout(false);
        generalTab.PerformLayout();
        memoTab.ResumeLayout(false);
        memoTab.PerformLayout();
        thumbnailTab.ResumeLayout(false);
        ((ISupportInitialize)previewBox).EndInit();
        photoTab.ResumeLayout(false);
        ((ISupportInitialize)photoBox).EndInit();
        historyTab.ResumeLayout(false);
        ((ISupportInitialize)historyGrid).EndInit();
        detailsTab.ResumeLayout(false);
        detailsTab.PerformLayout();
        ((ISupportInitialize)detailsDataGrid).EndInit();
        ((ISupportInitialize)historyDataGrid).EndInit();
        ((ISupportInitialize)chartBox).EndInit();
        ((ISupportInitialize)TertiaryGrid).EndInit();
        ((ISupportInitialize)SecondaryGrid).EndInit();
        ((ISupportInitialize)ChildGrid).EndInit();
        ((ISupportInitialize)logoBox).EndInit();
        GridContextMenu2.ResumeLayout(false);
        // The form resumes last and without an immediate layout pass, so its first layout runs
        // when the window is created and shown.
        ResumeLayout(false);
    }
}
