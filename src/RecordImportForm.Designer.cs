using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class RecordImportForm
{
	private IContainer container;

	private Button btn_gamta_KODAS;
	private TabControl tabControl1;

	private TabPage tabPage1;

	private DataGridView grd_papildomi_update;

	private DataGridView grd_papildomi;

	private Button button1;
	private DataGridViewTextBoxColumn fd_tsbd_akro_id;
	private DataGridViewTextBoxColumn fk_tsmb_akro_id;
	private DataGridViewTextBoxColumn fk_laivu_irasai_id;
	private DataGridViewTextBoxColumn fk_tsbb_profesija;
	private DataGridViewTextBoxColumn fk_tsbb_akro_id;
	private DataGridViewTextBoxColumn f263SF85;
	private DataGridViewTextBoxColumn f255SF12;
	private DataGridViewTextBoxColumn f256SF20;
	private DataGridViewTextBoxColumn f257SF22;
	private DataGridViewTextBoxColumn f258SF25;
	private DataGridViewTextBoxColumn f259SF30;
	private DataGridViewTextBoxColumn f260SF33;
	private DataGridViewTextBoxColumn f261SF69;
	private DataGridViewTextBoxColumn f127SF180;
	private DataGridViewTextBoxColumn f262SF73;
	private DataGridViewTextBoxColumn f264SF86;
	private DataGridViewTextBoxColumn f284SF207;
	private DataGridViewTextBoxColumn f285SF212;
	private DataGridViewTextBoxColumn f291SF218;
	private DataGridViewTextBoxColumn f292SF223;
	private DataGridViewTextBoxColumn f293SF227;
	private DataGridViewTextBoxColumn f299SF234;
	private DataGridViewTextBoxColumn f305SF240;
	private DataGridViewTextBoxColumn f309SF245;
	private DataGridViewTextBoxColumn f312SF248;
	private DataGridViewTextBoxColumn f313SF13;
	private DataGridViewTextBoxColumn f314SF209;
	private DataGridViewTextBoxColumn f315SF39;
	private DataGridViewTextBoxColumn f316SF36;
	private DataGridViewTextBoxColumn f317SF2;
	private DataGridViewTextBoxColumn f318SF1;
	private DataGridViewTextBoxColumn f320SF208;
	private DataGridViewTextBoxColumn f21SF20;
	private DataGridViewTextBoxColumn f330SF287;
	private DataGridViewTextBoxColumn f331SF257;
	private DataGridViewTextBoxColumn f332SF260;
	private DataGridViewTextBoxColumn f333SF265;
	private DataGridViewTextBoxColumn f334SF266;
	private DataGridViewTextBoxColumn f335SF267;
	private DataGridViewTextBoxColumn f336SF268;
	private DataGridViewTextBoxColumn f337SF243;
	private DataGridViewTextBoxColumn f349SF235;
	private DataGridViewTextBoxColumn f350SF236;
	private DataGridViewTextBoxColumn f351SF237;
	private DataGridViewTextBoxColumn f352SF238;
	private DataGridViewTextBoxColumn f353SF239;
	private DataGridViewTextBoxColumn f354SF233;
	private DataGridViewTextBoxColumn f355SF38;
	private DataGridViewTextBoxColumn f375SF286;
	private DataGridViewTextBoxColumn f376SF262;
	private DataGridViewTextBoxColumn f395SF255;
	private DataGridViewTextBoxColumn f396SF256;
	private DataGridViewTextBoxColumn f397SF258;
	private DataGridViewTextBoxColumn f398SF17;
	private DataGridViewTextBoxColumn f399SF26;
	private DataGridViewTextBoxColumn f40f3SF40;
	private Button btnConstruct;

	protected override void Dispose(bool disposing)
	{
		if (disposing && container != null)
		{
			container.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(RecordImportForm));
		this.btn_gamta_KODAS = new Button();
		this.tabControl1 = new TabControl();
		this.tabPage1 = new TabPage();
		this.button1 = new Button();
		this.grd_papildomi = new DataGridView();
		this.fd_tsbd_akro_id = new DataGridViewTextBoxColumn();
		this.fk_tsmb_akro_id = new DataGridViewTextBoxColumn();
		this.fk_laivu_irasai_id = new DataGridViewTextBoxColumn();
		this.fk_tsbb_profesija = new DataGridViewTextBoxColumn();
		this.fk_tsbb_akro_id = new DataGridViewTextBoxColumn();
		this.f263SF85 = new DataGridViewTextBoxColumn();
		this.f255SF12 = new DataGridViewTextBoxColumn();
		this.f256SF20 = new DataGridViewTextBoxColumn();
		this.f257SF22 = new DataGridViewTextBoxColumn();
		this.f258SF25 = new DataGridViewTextBoxColumn();
		this.f259SF30 = new DataGridViewTextBoxColumn();
		this.f260SF33 = new DataGridViewTextBoxColumn();
		this.f261SF69 = new DataGridViewTextBoxColumn();
		this.f127SF180 = new DataGridViewTextBoxColumn();
		this.f262SF73 = new DataGridViewTextBoxColumn();
		this.f264SF86 = new DataGridViewTextBoxColumn();
		this.f284SF207 = new DataGridViewTextBoxColumn();
		this.f285SF212 = new DataGridViewTextBoxColumn();
		this.f291SF218 = new DataGridViewTextBoxColumn();
		this.f292SF223 = new DataGridViewTextBoxColumn();
		this.f293SF227 = new DataGridViewTextBoxColumn();
		this.f299SF234 = new DataGridViewTextBoxColumn();
		this.f305SF240 = new DataGridViewTextBoxColumn();
		this.f309SF245 = new DataGridViewTextBoxColumn();
		this.f312SF248 = new DataGridViewTextBoxColumn();
		this.f313SF13 = new DataGridViewTextBoxColumn();
		this.f314SF209 = new DataGridViewTextBoxColumn();
		this.grd_papildomi_update = new DataGridView();
		this.f315SF39 = new DataGridViewTextBoxColumn();
		this.f316SF36 = new DataGridViewTextBoxColumn();
		this.f317SF2 = new DataGridViewTextBoxColumn();
		this.f318SF1 = new DataGridViewTextBoxColumn();
		this.f320SF208 = new DataGridViewTextBoxColumn();
		this.f21SF20 = new DataGridViewTextBoxColumn();
		this.f330SF287 = new DataGridViewTextBoxColumn();
		this.f331SF257 = new DataGridViewTextBoxColumn();
		this.f332SF260 = new DataGridViewTextBoxColumn();
		this.f333SF265 = new DataGridViewTextBoxColumn();
		this.f334SF266 = new DataGridViewTextBoxColumn();
		this.f335SF267 = new DataGridViewTextBoxColumn();
		this.f336SF268 = new DataGridViewTextBoxColumn();
		this.f337SF243 = new DataGridViewTextBoxColumn();
		this.f349SF235 = new DataGridViewTextBoxColumn();
		this.f350SF236 = new DataGridViewTextBoxColumn();
		this.f351SF237 = new DataGridViewTextBoxColumn();
		this.f352SF238 = new DataGridViewTextBoxColumn();
		this.f353SF239 = new DataGridViewTextBoxColumn();
		this.f354SF233 = new DataGridViewTextBoxColumn();
		this.f355SF38 = new DataGridViewTextBoxColumn();
		this.f375SF286 = new DataGridViewTextBoxColumn();
		this.f376SF262 = new DataGridViewTextBoxColumn();
		this.f395SF255 = new DataGridViewTextBoxColumn();
		this.f396SF256 = new DataGridViewTextBoxColumn();
		this.f397SF258 = new DataGridViewTextBoxColumn();
		this.f398SF17 = new DataGridViewTextBoxColumn();
		this.f399SF26 = new DataGridViewTextBoxColumn();
		this.f40f3SF40 = new DataGridViewTextBoxColumn();
		this.btnConstruct = new Button();
		this.tabControl1.SuspendLayout();
		this.tabPage1.SuspendLayout();
		((ISupportInitialize)this.grd_papildomi).BeginInit();
		((ISupportInitialize)this.grd_papildomi_update).BeginInit();
		this.SuspendLayout();
		//
		// btn_gamta_KODAS
		//
		this.btn_gamta_KODAS.Anchor = AnchorStyles.Bottom;
		this.btn_gamta_KODAS.DialogResult = DialogResult.Cancel;
		this.btn_gamta_KODAS.Location = new Point(ConstantProvider.GetInt32(440), ConstantProvider.GetInt32(375));
		this.btn_gamta_KODAS.Name = StringTable.GetString(516253);
		this.btn_gamta_KODAS.Size = new Size(ConstantProvider.GetInt32(441), 23);
		this.btn_gamta_KODAS.TabIndex = ConstantProvider.GetInt32(107);
		this.btn_gamta_KODAS.Text = StringTable.GetString(410528);
		this.btn_gamta_KODAS.UseVisualStyleBackColor = true;
		this.btn_gamta_KODAS.Click += new System.EventHandler(this.btn_gamta_KODAS_Click);
		//
		// tabControl1
		//
		this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.tabControl1.Controls.Add(this.tabPage1);
		this.tabControl1.Location = new Point(4, 5);
		this.tabControl1.Name = StringTable.GetString(410498);
		this.tabControl1.SelectedIndex = 0;
		this.tabControl1.Size = new Size(ConstantProvider.GetInt32(442), ConstantProvider.GetInt32(443));
		this.tabControl1.TabIndex = ConstantProvider.GetInt32(145);
		//
		// tabPage1
		//
		this.tabPage1.Controls.Add(this.button1);
		this.tabPage1.Controls.Add(this.grd_papildomi);
		this.tabPage1.Controls.Add(this.grd_papildomi_update);
		this.tabPage1.Location = new Point(4, 22);
		this.tabPage1.Name = StringTable.GetString(410486);
		this.tabPage1.Padding = new Padding(3);
		this.tabPage1.Size = new Size(ConstantProvider.GetInt32(444), ConstantProvider.GetInt32(445));
		this.tabPage1.TabIndex = 0;
		this.tabPage1.Text = StringTable.GetString(415767);
		this.tabPage1.UseVisualStyleBackColor = true;
		//
		// button1
		//
		this.button1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
		this.button1.Font = new Font(StringTable.GetString(411006), ConstantProvider.GetSingle(179), FontStyle.Regular, GraphicsUnit.Point, 0);
		this.button1.Location = new Point(1, 1);
		this.button1.Name = StringTable.GetString(415753);
		this.button1.Size = new Size(ConstantProvider.GetInt32(122), ConstantProvider.GetInt32(306));
		this.button1.TabIndex = 2;
		this.button1.Text = StringTable.GetString(414513);
		this.button1.TextAlign = ContentAlignment.TopCenter;
		this.button1.UseVisualStyleBackColor = false;
		this.button1.Visible = false;
		this.button1.Click += new System.EventHandler(this.button1_Click);
		//
		// grd_papildomi
		//
		this.grd_papildomi.AllowUserToAddRows = false;
		this.grd_papildomi.AllowUserToDeleteRows = false;
		this.grd_papildomi.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle1.BackColor = SystemColors.Control;
		dataGridViewCellStyle1.Font = new Font(StringTable.GetString(411006), ConstantProvider.GetSingle(205), FontStyle.Regular, GraphicsUnit.Point, 0);
		dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
		dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
		this.grd_papildomi.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
		this.grd_papildomi.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.grd_papildomi.Columns.AddRange(new DataGridViewColumn[]
		{
			this.fd_tsbd_akro_id,
			this.fk_tsmb_akro_id,
			this.fk_laivu_irasai_id,
			this.fk_tsbb_profesija,
			this.fk_tsbb_akro_id,
			this.f263SF85,
			this.f255SF12,
			this.f256SF20,
			this.f257SF22,
			this.f258SF25,
			this.f259SF30,
			this.f260SF33,
			this.f261SF69,
			this.f127SF180,
			this.f262SF73,
			this.f264SF86,
			this.f284SF207,
			this.f285SF212,
			this.f291SF218,
			this.f292SF223,
			this.f293SF227,
			this.f299SF234,
			this.f305SF240,
			this.f309SF245,
			this.f312SF248,
			this.f313SF13,
			this.f314SF209
		});
		dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle2.BackColor = SystemColors.Window;
		dataGridViewCellStyle2.Font = new Font(StringTable.GetString(411006), ConstantProvider.GetSingle(196), FontStyle.Regular, GraphicsUnit.Point, 0);
		dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
		dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
		this.grd_papildomi.DefaultCellStyle = dataGridViewCellStyle2;
		this.grd_papildomi.EditMode = DataGridViewEditMode.EditProgrammatically;
		this.grd_papildomi.Location = new Point(ConstantProvider.GetInt32(32), 0);
		this.grd_papildomi.MultiSelect = false;
		this.grd_papildomi.Name = StringTable.GetString(502560);
		this.grd_papildomi.ReadOnly = true;
		this.grd_papildomi.RowHeadersVisible = false;
		this.grd_papildomi.RowTemplate.Height = 17;
		this.grd_papildomi.Size = new Size(ConstantProvider.GetInt32(446), ConstantProvider.GetInt32(445));
		this.grd_papildomi.TabIndex = 1;
		this.grd_papildomi.Visible = false;
		this.grd_papildomi.CellValueChanged += new DataGridViewCellEventHandler(this.grd_papildomi_CellValueChanged);
		//
		// fd_tsbd_akro_id
		//
		this.fd_tsbd_akro_id.HeaderText = StringTable.GetString(502444);
		this.fd_tsbd_akro_id.Name = StringTable.GetString(502440);
		this.fd_tsbd_akro_id.ReadOnly = true;
		this.fd_tsbd_akro_id.ToolTipText = StringTable.GetString(415893);
		this.fd_tsbd_akro_id.Width = ConstantProvider.GetInt32(111);
		//
		// fk_tsmb_akro_id
		//
		this.fk_tsmb_akro_id.HeaderText = StringTable.GetString(415865);
		this.fk_tsmb_akro_id.Name = StringTable.GetString(502413);
		this.fk_tsmb_akro_id.ReadOnly = true;
		this.fk_tsmb_akro_id.ToolTipText = StringTable.GetString(415860);
		this.fk_tsmb_akro_id.Width = ConstantProvider.GetInt32(111);
		//
		// fk_laivu_irasai_id
		//
		this.fk_laivu_irasai_id.HeaderText = StringTable.GetString(508871);
		this.fk_laivu_irasai_id.Name = StringTable.GetString(461790);
		this.fk_laivu_irasai_id.ReadOnly = true;
		this.fk_laivu_irasai_id.ToolTipText = StringTable.GetString(508856);
		this.fk_laivu_irasai_id.Width = ConstantProvider.GetInt32(126);
		//
		// fk_tsbb_profesija
		//
		this.fk_tsbb_profesija.HeaderText = StringTable.GetString(508761);
		this.fk_tsbb_profesija.Name = StringTable.GetString(461724);
		this.fk_tsbb_profesija.ReadOnly = true;
		this.fk_tsbb_profesija.ToolTipText = StringTable.GetString(509565);
		this.fk_tsbb_profesija.Width = ConstantProvider.GetInt32(126);
		//
		// fk_tsbb_akro_id
		//
		this.fk_tsbb_akro_id.HeaderText = StringTable.GetString(509524);
		this.fk_tsbb_akro_id.Name = StringTable.GetString(460202);
		this.fk_tsbb_akro_id.ReadOnly = true;
		this.fk_tsbb_akro_id.ToolTipText = StringTable.GetString(474740);
		this.fk_tsbb_akro_id.Width = ConstantProvider.GetInt32(112);
		//
		// f263SF85
		//
		this.f263SF85.HeaderText = StringTable.GetString(474702);
		this.f263SF85.Name = StringTable.GetString(474697);
		this.f263SF85.ReadOnly = true;
		this.f263SF85.ToolTipText = StringTable.GetString(474667);
		this.f263SF85.Width = ConstantProvider.GetInt32(112);
		//
		// f255SF12
		//
		this.f255SF12.HeaderText = StringTable.GetString(410432);
		this.f255SF12.Name = StringTable.GetString(410427);
		this.f255SF12.ReadOnly = true;
		this.f255SF12.ToolTipText = StringTable.GetString(410379);
		this.f255SF12.Width = ConstantProvider.GetInt32(111);
		//
		// f256SF20
		//
		this.f256SF20.HeaderText = StringTable.GetString(410334);
		this.f256SF20.Name = StringTable.GetString(410330);
		this.f256SF20.ReadOnly = true;
		this.f256SF20.ToolTipText = StringTable.GetString(410303);
		this.f256SF20.Width = ConstantProvider.GetInt32(111);
		//
		// f257SF22
		//
		this.f257SF22.HeaderText = StringTable.GetString(410284);
		this.f257SF22.Name = StringTable.GetString(410279);
		this.f257SF22.ReadOnly = true;
		this.f257SF22.ToolTipText = StringTable.GetString(410245);
		this.f257SF22.Width = ConstantProvider.GetInt32(111);
		//
		// f258SF25
		//
		this.f258SF25.HeaderText = StringTable.GetString(410226);
		this.f258SF25.Name = StringTable.GetString(410222);
		this.f258SF25.ReadOnly = true;
		this.f258SF25.ToolTipText = StringTable.GetString(412146);
		this.f258SF25.Width = ConstantProvider.GetInt32(112);
		//
		// f259SF30
		//
		this.f259SF30.HeaderText = StringTable.GetString(412096);
		this.f259SF30.Name = StringTable.GetString(412093);
		this.f259SF30.ReadOnly = true;
		this.f259SF30.ToolTipText = StringTable.GetString(412065);
		this.f259SF30.Width = ConstantProvider.GetInt32(120);
		//
		// f260SF33
		//
		this.f260SF33.HeaderText = StringTable.GetString(412038);
		this.f260SF33.Name = StringTable.GetString(412761);
		this.f260SF33.ReadOnly = true;
		this.f260SF33.ToolTipText = StringTable.GetString(412726);
		this.f260SF33.Visible = false;
		this.f260SF33.Width = ConstantProvider.GetInt32(120);
		//
		// f261SF69
		//
		this.f261SF69.HeaderText = StringTable.GetString(412687);
		this.f261SF69.Name = StringTable.GetString(412682);
		this.f261SF69.ReadOnly = true;
		this.f261SF69.ToolTipText = StringTable.GetString(410606);
		//
		// f127SF180
		//
		this.f127SF180.HeaderText = StringTable.GetString(410573);
		this.f127SF180.Name = StringTable.GetString(410556);
		this.f127SF180.ReadOnly = true;
		this.f127SF180.ToolTipText = StringTable.GetString(474437);
		//
		// f262SF73
		//
		this.f262SF73.HeaderText = StringTable.GetString(474390);
		this.f262SF73.Name = StringTable.GetString(479441);
		this.f262SF73.ReadOnly = true;
		this.f262SF73.ToolTipText = StringTable.GetString(474363);
		//
		// f264SF86
		//
		this.f264SF86.HeaderText = StringTable.GetString(474319);
		this.f264SF86.Name = StringTable.GetString(479356);
		this.f264SF86.ReadOnly = true;
		this.f264SF86.ToolTipText = StringTable.GetString(474296);
		//
		// f284SF207
		//
		this.f284SF207.HeaderText = StringTable.GetString(474261);
		this.f284SF207.Name = StringTable.GetString(479265);
		this.f284SF207.ReadOnly = true;
		this.f284SF207.ToolTipText = StringTable.GetString(521421);
		//
		// f285SF212
		//
		this.f285SF212.HeaderText = StringTable.GetString(521375);
		this.f285SF212.Name = StringTable.GetString(481239);
		this.f285SF212.ReadOnly = true;
		this.f285SF212.ToolTipText = StringTable.GetString(521375);
		//
		// f291SF218
		//
		this.f291SF218.HeaderText = StringTable.GetString(521307);
		this.f291SF218.Name = StringTable.GetString(514423);
		this.f291SF218.ReadOnly = true;
		this.f291SF218.ToolTipText = StringTable.GetString(514385);
		this.f291SF218.Visible = false;
		this.f291SF218.Width = ConstantProvider.GetInt32(111);
		//
		// f292SF223
		//
		this.f292SF223.HeaderText = StringTable.GetString(515174);
		this.f292SF223.Name = StringTable.GetString(515149);
		this.f292SF223.ReadOnly = true;
		this.f292SF223.ToolTipText = StringTable.GetString(513897);
		this.f292SF223.Width = ConstantProvider.GetInt32(111);
		//
		// f293SF227
		//
		this.f293SF227.HeaderText = StringTable.GetString(504705);
		this.f293SF227.Name = StringTable.GetString(518778);
		this.f293SF227.ReadOnly = true;
		this.f293SF227.ToolTipText = StringTable.GetString(504705);
		this.f293SF227.Width = ConstantProvider.GetInt32(112);
		//
		// f299SF234
		//
		this.f299SF234.HeaderText = StringTable.GetString(504690);
		this.f299SF234.Name = StringTable.GetString(519568);
		this.f299SF234.ReadOnly = true;
		this.f299SF234.ToolTipText = StringTable.GetString(504690);
		//
		// f305SF240
		//
		this.f305SF240.HeaderText = StringTable.GetString(503437);
		this.f305SF240.Name = StringTable.GetString(500653);
		this.f305SF240.ReadOnly = true;
		this.f305SF240.ToolTipText = StringTable.GetString(503437);
		this.f305SF240.Width = ConstantProvider.GetInt32(111);
		//
		// f309SF245
		//
		this.f309SF245.HeaderText = StringTable.GetString(500373);
		this.f309SF245.Name = StringTable.GetString(500348);
		this.f309SF245.ReadOnly = true;
		this.f309SF245.ToolTipText = StringTable.GetString(500302);
		this.f309SF245.Width = ConstantProvider.GetInt32(111);
		//
		// f312SF248
		//
		this.f312SF248.HeaderText = StringTable.GetString(500114);
		this.f312SF248.Name = StringTable.GetString(500092);
		this.f312SF248.ReadOnly = true;
		this.f312SF248.Width = ConstantProvider.GetInt32(126);
		//
		// f313SF13
		//
		this.f313SF13.HeaderText = StringTable.GetString(500046);
		this.f313SF13.Name = StringTable.GetString(504749);
		this.f313SF13.ReadOnly = true;
		this.f313SF13.Width = ConstantProvider.GetInt32(126);
		//
		// f314SF209
		//
		this.f314SF209.HeaderText = StringTable.GetString(410194);
		this.f314SF209.Name = StringTable.GetString(410194);
		this.f314SF209.ReadOnly = true;
		//
		// grd_papildomi_update
		//
		this.grd_papildomi_update.AllowUserToAddRows = false;
		this.grd_papildomi_update.AllowUserToDeleteRows = false;
		this.grd_papildomi_update.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle3.BackColor = SystemColors.Control;
		dataGridViewCellStyle3.Font = new Font(StringTable.GetString(411006), ConstantProvider.GetSingle(205), FontStyle.Regular, GraphicsUnit.Point, 0);
		dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
		dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
		this.grd_papildomi_update.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
		this.grd_papildomi_update.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.grd_papildomi_update.Columns.AddRange(new DataGridViewColumn[]
		{
			this.f315SF39,
			this.f316SF36,
			this.f317SF2,
			this.f318SF1,
			this.f320SF208,
			this.f21SF20,
			this.f330SF287,
			this.f331SF257,
			this.f332SF260,
			this.f333SF265,
			this.f334SF266,
			this.f335SF267,
			this.f336SF268,
			this.f337SF243,
			this.f349SF235,
			this.f350SF236,
			this.f351SF237,
			this.f352SF238,
			this.f353SF239,
			this.f354SF233,
			this.f355SF38,
			this.f375SF286,
			this.f376SF262,
			this.f395SF255,
			this.f396SF256,
			this.f397SF258,
			this.f398SF17,
			this.f399SF26,
			this.f40f3SF40
		});
		dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle4.BackColor = SystemColors.Window;
		dataGridViewCellStyle4.Font = new Font(StringTable.GetString(411006), ConstantProvider.GetSingle(196), FontStyle.Regular, GraphicsUnit.Point, 0);
		dataGridViewCellStyle4.ForeColor = SystemColors.ControlText;
		dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
		this.grd_papildomi_update.DefaultCellStyle = dataGridViewCellStyle4;
		this.grd_papildomi_update.EditMode = DataGridViewEditMode.EditOnKeystroke;
		this.grd_papildomi_update.Location = new Point(0, 0);
		this.grd_papildomi_update.MultiSelect = false;
		this.grd_papildomi_update.Name = StringTable.GetString(523764);
		this.grd_papildomi_update.ReadOnly = true;
		this.grd_papildomi_update.RowHeadersVisible = false;
		this.grd_papildomi_update.RowTemplate.Height = 17;
		this.grd_papildomi_update.Size = new Size(ConstantProvider.GetInt32(444), ConstantProvider.GetInt32(445));
		this.grd_papildomi_update.TabIndex = 0;
		this.grd_papildomi_update.CellClick += new DataGridViewCellEventHandler(this.grd_papildomi_update_CellClick);
		this.grd_papildomi_update.CellDoubleClick += new DataGridViewCellEventHandler(this.grd_papildomi_update_CellDoubleClick);
		this.grd_papildomi_update.CellEndEdit += new DataGridViewCellEventHandler(this.grd_papildomi_update_CellEndEdit);
		this.grd_papildomi_update.CellValueChanged += new DataGridViewCellEventHandler(this.grd_papildomi_update_CellValueChanged);
		this.grd_papildomi_update.SortCompare += new DataGridViewSortCompareEventHandler(this.grd_papildomi_update_SortCompare);
		//
		// f315SF39
		//
		this.f315SF39.HeaderText = StringTable.GetString(502444);
		this.f315SF39.Name = StringTable.GetString(415899);
		this.f315SF39.ReadOnly = true;
		this.f315SF39.ToolTipText = StringTable.GetString(415893);
		this.f315SF39.Width = ConstantProvider.GetInt32(111);
		//
		// f316SF36
		//
		this.f316SF36.HeaderText = StringTable.GetString(415865);
		this.f316SF36.Name = StringTable.GetString(415865);
		this.f316SF36.ReadOnly = true;
		this.f316SF36.ToolTipText = StringTable.GetString(415860);
		this.f316SF36.Width = ConstantProvider.GetInt32(111);
		//
		// f317SF2
		//
		this.f317SF2.HeaderText = StringTable.GetString(415827);
		this.f317SF2.Name = StringTable.GetString(415823);
		this.f317SF2.ReadOnly = true;
		this.f317SF2.Width = 26;
		//
		// f318SF1
		//
		this.f318SF1.HeaderText = StringTable.GetString(415814);
		this.f318SF1.Name = StringTable.GetString(415800);
		this.f318SF1.ReadOnly = true;
		this.f318SF1.Width = 26;
		//
		// f320SF208
		//
		this.f320SF208.HeaderText = StringTable.GetString(415792);
		this.f320SF208.Name = StringTable.GetString(415781);
		this.f320SF208.ReadOnly = true;
		this.f320SF208.Width = 26;
		//
		// f21SF20
		//
		this.f21SF20.HeaderText = StringTable.GetString(508884);
		this.f21SF20.Name = StringTable.GetString(508879);
		this.f21SF20.ReadOnly = true;
		this.f21SF20.Width = 26;
		//
		// f330SF287
		//
		this.f330SF287.HeaderText = StringTable.GetString(508871);
		this.f330SF287.Name = StringTable.GetString(508865);
		this.f330SF287.ReadOnly = true;
		this.f330SF287.ToolTipText = StringTable.GetString(508856);
		this.f330SF287.Width = ConstantProvider.GetInt32(126);
		//
		// f331SF257
		//
		this.f331SF257.HeaderText = StringTable.GetString(508761);
		this.f331SF257.Name = StringTable.GetString(508750);
		this.f331SF257.ReadOnly = true;
		this.f331SF257.ToolTipText = StringTable.GetString(509565);
		this.f331SF257.Width = ConstantProvider.GetInt32(126);
		//
		// f332SF260
		//
		this.f332SF260.HeaderText = StringTable.GetString(509524);
		this.f332SF260.Name = StringTable.GetString(509524);
		this.f332SF260.ReadOnly = true;
		this.f332SF260.ToolTipText = StringTable.GetString(474740);
		this.f332SF260.Width = ConstantProvider.GetInt32(112);
		//
		// f333SF265
		//
		this.f333SF265.HeaderText = StringTable.GetString(474702);
		this.f333SF265.Name = StringTable.GetString(474702);
		this.f333SF265.ReadOnly = true;
		this.f333SF265.ToolTipText = StringTable.GetString(474667);
		this.f333SF265.Width = ConstantProvider.GetInt32(112);
		//
		// f334SF266
		//
		this.f334SF266.HeaderText = StringTable.GetString(410432);
		this.f334SF266.Name = StringTable.GetString(410432);
		this.f334SF266.ReadOnly = true;
		this.f334SF266.ToolTipText = StringTable.GetString(410379);
		this.f334SF266.Width = ConstantProvider.GetInt32(111);
		//
		// f335SF267
		//
		this.f335SF267.HeaderText = StringTable.GetString(410334);
		this.f335SF267.Name = StringTable.GetString(410334);
		this.f335SF267.ReadOnly = true;
		this.f335SF267.ToolTipText = StringTable.GetString(410303);
		this.f335SF267.Width = ConstantProvider.GetInt32(111);
		//
		// f336SF268
		//
		this.f336SF268.HeaderText = StringTable.GetString(410284);
		this.f336SF268.Name = StringTable.GetString(410284);
		this.f336SF268.ReadOnly = true;
		this.f336SF268.ToolTipText = StringTable.GetString(410245);
		this.f336SF268.Width = ConstantProvider.GetInt32(111);
		//
		// f337SF243
		//
		this.f337SF243.HeaderText = StringTable.GetString(410226);
		this.f337SF243.Name = StringTable.GetString(479453);
		this.f337SF243.ReadOnly = true;
		this.f337SF243.ToolTipText = StringTable.GetString(412146);
		this.f337SF243.Width = ConstantProvider.GetInt32(112);
		//
		// f349SF235
		//
		this.f349SF235.HeaderText = StringTable.GetString(412096);
		this.f349SF235.Name = StringTable.GetString(412096);
		this.f349SF235.ReadOnly = true;
		this.f349SF235.ToolTipText = StringTable.GetString(412065);
		this.f349SF235.Width = ConstantProvider.GetInt32(120);
		//
		// f350SF236
		//
		this.f350SF236.HeaderText = StringTable.GetString(412038);
		this.f350SF236.Name = StringTable.GetString(479449);
		this.f350SF236.ReadOnly = true;
		this.f350SF236.ToolTipText = StringTable.GetString(412726);
		this.f350SF236.Visible = false;
		this.f350SF236.Width = ConstantProvider.GetInt32(120);
		//
		// f351SF237
		//
		this.f351SF237.HeaderText = StringTable.GetString(412687);
		this.f351SF237.Name = StringTable.GetString(412687);
		this.f351SF237.ReadOnly = true;
		this.f351SF237.ToolTipText = StringTable.GetString(410606);
		//
		// f352SF238
		//
		this.f352SF238.HeaderText = StringTable.GetString(410573);
		this.f352SF238.Name = StringTable.GetString(474454);
		this.f352SF238.ReadOnly = true;
		this.f352SF238.ToolTipText = StringTable.GetString(474437);
		//
		// f353SF239
		//
		this.f353SF239.HeaderText = StringTable.GetString(474390);
		this.f353SF239.Name = StringTable.GetString(474375);
		this.f353SF239.ReadOnly = true;
		this.f353SF239.ToolTipText = StringTable.GetString(474363);
		//
		// f354SF233
		//
		this.f354SF233.HeaderText = StringTable.GetString(474319);
		this.f354SF233.Name = StringTable.GetString(474307);
		this.f354SF233.ReadOnly = true;
		this.f354SF233.ToolTipText = StringTable.GetString(474296);
		//
		// f355SF38
		//
		this.f355SF38.HeaderText = StringTable.GetString(474261);
		this.f355SF38.Name = StringTable.GetString(479482);
		this.f355SF38.ReadOnly = true;
		this.f355SF38.ToolTipText = StringTable.GetString(521421);
		//
		// f375SF286
		//
		this.f375SF286.HeaderText = StringTable.GetString(521375);
		this.f375SF286.Name = StringTable.GetString(521375);
		this.f375SF286.ReadOnly = true;
		this.f375SF286.ToolTipText = StringTable.GetString(521375);
		//
		// f376SF262
		//
		this.f376SF262.HeaderText = StringTable.GetString(521307);
		this.f376SF262.Name = StringTable.GetString(521307);
		this.f376SF262.ReadOnly = true;
		this.f376SF262.ToolTipText = StringTable.GetString(514385);
		this.f376SF262.Visible = false;
		this.f376SF262.Width = ConstantProvider.GetInt32(111);
		//
		// f395SF255
		//
		this.f395SF255.HeaderText = StringTable.GetString(515174);
		this.f395SF255.Name = StringTable.GetString(515174);
		this.f395SF255.ReadOnly = true;
		this.f395SF255.ToolTipText = StringTable.GetString(521238);
		this.f395SF255.Width = ConstantProvider.GetInt32(111);
		//
		// f396SF256
		//
		this.f396SF256.HeaderText = StringTable.GetString(504705);
		this.f396SF256.Name = StringTable.GetString(461804);
		this.f396SF256.ReadOnly = true;
		this.f396SF256.ToolTipText = StringTable.GetString(504705);
		this.f396SF256.Width = ConstantProvider.GetInt32(112);
		//
		// f397SF258
		//
		this.f397SF258.HeaderText = StringTable.GetString(504690);
		this.f397SF258.Name = StringTable.GetString(511059);
		this.f397SF258.ReadOnly = true;
		this.f397SF258.ToolTipText = StringTable.GetString(504690);
		this.f397SF258.Width = ConstantProvider.GetInt32(112);
		//
		// f398SF17
		//
		this.f398SF17.HeaderText = StringTable.GetString(503437);
		this.f398SF17.Name = StringTable.GetString(511025);
		this.f398SF17.ReadOnly = true;
		this.f398SF17.ToolTipText = StringTable.GetString(503437);
		this.f398SF17.Width = ConstantProvider.GetInt32(111);
		//
		// f399SF26
		//
		this.f399SF26.HeaderText = StringTable.GetString(500373);
		this.f399SF26.Name = StringTable.GetString(510990);
		this.f399SF26.ReadOnly = true;
		this.f399SF26.ToolTipText = StringTable.GetString(500302);
		this.f399SF26.Width = ConstantProvider.GetInt32(111);
		//
		// f40f3SF40
		//
		this.f40f3SF40.HeaderText = StringTable.GetString(508919);
		this.f40f3SF40.Name = StringTable.GetString(508898);
		this.f40f3SF40.ReadOnly = true;
		//
		// btnConstruct
		//
		this.btnConstruct.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.btnConstruct.DialogResult = DialogResult.Cancel;
		this.btnConstruct.Enabled = false;
		this.btnConstruct.Location = new Point(ConstantProvider.GetInt32(447), ConstantProvider.GetInt32(375));
		this.btnConstruct.Name = StringTable.GetString(410472);
		this.btnConstruct.Size = new Size(ConstantProvider.GetInt32(441), 23);
		this.btnConstruct.TabIndex = ConstantProvider.GetInt32(107);
		this.btnConstruct.Text = StringTable.GetString(410459);
		this.btnConstruct.UseVisualStyleBackColor = true;
		this.btnConstruct.Visible = false;
		this.btnConstruct.Click += new System.EventHandler(this.btnConstruct_Click);
		//
		// RecordImportForm
		//
		this.AutoScaleDimensions = new SizeF(ConstantProvider.GetSingle(19), ConstantProvider.GetSingle(27));
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(ConstantProvider.GetInt32(448), ConstantProvider.GetInt32(449));
		this.Controls.Add(this.tabControl1);
		this.Controls.Add(this.btnConstruct);
		this.Controls.Add(this.btn_gamta_KODAS);
		this.Icon = (Icon)resources.GetObject(StringTable.GetString(410443));
		this.MaximizeBox = false;
		this.Name = StringTable.GetString(481074);
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = StringTable.GetString(481051);
		this.Load += new System.EventHandler(this.RecordImportForm_Load);
		this.tabControl1.ResumeLayout(false);
		this.tabPage1.ResumeLayout(false);
		((ISupportInitialize)this.grd_papildomi).EndInit();
		((ISupportInitialize)this.grd_papildomi_update).EndInit();
		this.ResumeLayout(false);
	}
}
