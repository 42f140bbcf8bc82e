using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// The fields and the window of BackupForm. The designer code is gone: this creates the controls
/// its pieces name, four grid groups side by side with the output box and the commit button below,
/// and wires each handler. Captions the code does not give are plain words.
/// </summary>
internal sealed partial class BackupForm : Form
{
	internal bool exportCancelled;

	internal bool includeTables;

	internal bool isArchive;

	internal int modeCode = 1;

	private bool checkExisting;

	private bool skipFlaggedRows;

	private bool includeSecondCatalog;

	private int rowCount;

	private int rowsWritten;

	private int reportCount;

	private int altRowCount;

	private int lng;

	private ArrayList Boundaries = ListFactory2.qcv();

	private ArrayList SecondShape = ListFactory2.qcv();

	private ArrayList ThirdShape = ListFactory2.qcv();

	private ArrayList FourthShape = ListFactory2.qcv();

	private ArrayList FifthShape = ListFactory2.qcv();

	internal string selectedFileName = "";

	private string fileNameOne = "";

	private string fileNameTwo = "";

	private string fileNameThree = "";

	private string fileNameFour = "";

	private RecordLoader gridOneData = new RecordLoader();

	private RecordLoader gridTwoData = new RecordLoader();

	private RecordLoader gridThreeData = new RecordLoader();

	private RecordLoader gridFourData = new RecordLoader();

	private RecordLoader allData = new RecordLoader();

	private int gridOneIndex = 1, gridOneFirstX, gridOneFirstY, gridOneSecondX, gridOneSecondY;

	private int gridTwoIndex = 1, gridTwoFirstX, gridTwoFirstY, gridTwoSecondX, gridTwoSecondY;

	private int gridThreeIndex = 1, gridThreeFirstX, gridThreeFirstY, gridThreeSecondX, gridThreeSecondY;

	private int gridFourIndex = 1, gridFourFirstX, gridFourFirstY, gridFourSecondX, gridFourSecondY;

	private DataGridView gridOne, gridTwo, gridThree, gridFour;

	private Label gridOneLabel, gridTwoLabel, gridThreeLabel, gridFourLabel;

	private CheckBox gridOneCheck, gridTwoCheck, gridThreeCheck, gridFourCheck;

	private Button FirstKeyAscendingButton, FirstKeyDescendingButton, SecondKeyAscendingButton, SecondKeyDescendingButton;

	private Button ThirdKeyAscendingButton, ThirdKeyDescendingButton, FourthKeyAscendingButton, FourthKeyDescendingButton;

	private Button FifthKeyAscendingButton, FifthKeyDescendingButton, SixthKeyAscendingButton, SixthKeyDescendingButton;

	private Button SeventhKeyAscendingButton, SeventhKeyDescendingButton, EighthKeyAscendingButton, EighthKeyDescendingButton;

	private TextBox outputBox;

	private OpenFileDialog openFileDialog;

	private SaveFileDialog saveFileDialog;

	internal BackupForm()
	{
		InitializeComponent();
	}

	private void InitializeComponent()
	{
		openFileDialog = new OpenFileDialog();
		saveFileDialog = new SaveFileDialog();
		// The names are the ones CompareRowValues tells the grids apart by; the buttons start with
		// the unassigned text RefreshSortState tests. The sort buttons pass columns 2 to 5, so each
		// grid has six columns.
		AddGridGroup(0, StringTable.GetString(456681), out gridOne, out gridOneLabel, out gridOneCheck, out FirstKeyAscendingButton, out FirstKeyDescendingButton, out SecondKeyAscendingButton, out SecondKeyDescendingButton, OnGridOneLoadClick, OnGridOneRefreshClick, OnGridOneCheckChanged, OnGridOneFirstClick, OnGridOnePrevClick, OnGridOneNextClick, OnGridOneLastClick, SortPrimaryGridByColumn);
		AddGridGroup(1, StringTable.GetString(422670), out gridTwo, out gridTwoLabel, out gridTwoCheck, out ThirdKeyAscendingButton, out ThirdKeyDescendingButton, out FourthKeyAscendingButton, out FourthKeyDescendingButton, OnGridTwoLoadClick, OnGridTwoRefreshClick, OnGridTwoCheckChanged, OnGridTwoFirstClick, OnGridTwoPrevClick, OnGridTwoNextClick, OnGridTwoLastClick, SortSecondaryGridByColumn);
		AddGridGroup(2, StringTable.GetString(422656), out gridThree, out gridThreeLabel, out gridThreeCheck, out SixthKeyAscendingButton, out SixthKeyDescendingButton, out FifthKeyAscendingButton, out FifthKeyDescendingButton, OnGridThreeLoadClick, OnGridThreeRefreshClick, OnGridThreeCheckChanged, OnGridThreeFirstClick, OnGridThreePrevClick, OnGridThreeNextClick, OnGridThreeLastClick, SortTertiaryGridByColumn);
		AddGridGroup(3, StringTable.GetString(422617), out gridFour, out gridFourLabel, out gridFourCheck, out EighthKeyAscendingButton, out EighthKeyDescendingButton, out SeventhKeyAscendingButton, out SeventhKeyDescendingButton, OnGridFourLoadClick, OnGridFourRefreshClick, OnGridFourCheckChanged, OnGridFourFirstClick, OnGridFourPrevClick, OnGridFourNextClick, OnGridFourLastClick, SortQuaternaryGridByColumn);
		outputBox = new TextBox { Left = 8, Top = 436, Width = 700, ReadOnly = true };
		Button saveButton = new Button { Text = "Output...", Left = 716, Top = 434, Width = 100 };
		saveButton.Click += OnSaveFileClick;
		Button commitButton = new Button { Text = "Commit all", Left = 824, Top = 434, Width = 100 };
		commitButton.Click += OnCommitAllClick;
		Controls.AddRange(new Control[] { outputBox, saveButton, commitButton });
		ClientSize = new System.Drawing.Size(1000, 470);
		Load += ResetLayoutState;
	}

	private void AddGridGroup(int column, string name, out DataGridView grid, out Label label, out CheckBox check, out Button first, out Button previous, out Button next, out Button last, EventHandler onLoad, EventHandler onRefresh, EventHandler onCheck, EventHandler onFirst, EventHandler onPrevious, EventHandler onNext, EventHandler onLast, DataGridViewSortCompareEventHandler onSort)
	{
		int left = 8 + column * 248;
		grid = new DataGridView { Name = name, Left = left, Top = 96, Width = 240, Height = 330, ColumnCount = 6, AllowUserToAddRows = false };
		grid.SortCompare += onSort;
		grid.CellClick += OnCellClick;
		label = new Label { Left = left, Top = 8, Width = 160 };
		check = new CheckBox { Left = left + 168, Top = 8, Width = 72 };
		check.CheckedChanged += onCheck;
		Button load = new Button { Text = "Load...", Left = left, Top = 32, Width = 116 };
		load.Click += onLoad;
		Button refresh = new Button { Text = "Reset", Left = left + 124, Top = 32, Width = 116 };
		refresh.Click += onRefresh;
		first = new Button { Text = StringTable.GetString(503510), Left = left, Top = 64, Width = 56 };
		first.Click += onFirst;
		previous = new Button { Text = StringTable.GetString(503510), Left = left + 60, Top = 64, Width = 56 };
		previous.Click += onPrevious;
		next = new Button { Text = StringTable.GetString(503510), Left = left + 120, Top = 64, Width = 56 };
		next.Click += onNext;
		last = new Button { Text = StringTable.GetString(503510), Left = left + 180, Top = 64, Width = 56 };
		last.Click += onLast;
		Controls.AddRange(new Control[] { grid, label, check, load, refresh, first, previous, next, last });
	}
}
