/*
 * A dialog that edits the string held in Exporter.dtx.ebl. On load the string is copied into
 * SelectedPath and cboItems. OK takes the selection, checks it against the target and format
 * combos, writes it back and calls dtx.ece before closing. Cancel closes with a different dialog
 * result and writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorroRix
{
	public class frmPelmevelExport : Form
	{
		/// <summary>
		/// FormatCombo and TargetCombo are read by btnOk_Click but are not created in
		/// InitializeComponent.
		/// </summary>
		internal ComboBox FormatCombo;
		internal ComboBox TargetCombo;
		internal ReportModel Exporter;
		private System.ComponentModel.IContainer components;
		private Button btnOk;
		private Button btnCancel;
		private Label lblPrompt;
		private ComboBox cboItems;
		/// <summary>
		/// Starts empty and is replaced with Exporter.dtx.ebl when the form loads.
		/// </summary>
		internal string SelectedPath = "";

		public frmPelmevelExport()
		{
			this.InitializeComponent();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			SelfInstanceHolder306.rki(this, (DialogResult)ConstantProvider.ohc(2));
			SelfInstanceHolder307.rkk(this);
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// With nothing selected, SelectedPath keeps the value copied in at load.
			if (SelfInstanceHolder428.rtt(this.cboItems) != null)
			{
				this.SelectedPath = ObjectToString.ovo(SelfInstanceHolder428.rtt(this.cboItems));
			}
			// An empty path, or one equal to string 69796, needs a TargetCombo selection. Without
			// one, a warning is shown and the dialog stays open.
			if (StringEquality.pmg(this.SelectedPath, "") || StringEquality.pmg(this.SelectedPath, StringTable.GetString(69796)))
			{
				if (SelfInstanceHolder428.rtt(this.TargetCombo) == null)
				{
					MessageDisplay.qef(StringTable.GetString(71664), StringTable.GetString(71552), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
					return;
				}
			}
			if (StringEquality.pmg(this.SelectedPath, StringTable.GetString(71511)) && SelfInstanceHolder428.rtt(this.FormatCombo) == null)
			{
				MessageDisplay.qef(StringTable.GetString(71502), StringTable.GetString(71552), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
				return;
			}
			// The value is written back before ece runs, so ece works on the new path.
			this.Exporter.dtx.ebl = this.SelectedPath;
			this.Exporter.dtx.ece();
			SelfInstanceHolder306.rki(this, (DialogResult)ConstantProvider.ohc(3));
			SelfInstanceHolder307.rkk(this);
		}

		private void frmPelmevelExport_Load(object sender, EventArgs e)
		{
			this.SelectedPath = this.Exporter.dtx.ebl;
			SelfInstanceHolder434.ruf(this.cboItems, this.SelectedPath);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				DisposeHelper.ont(this.components);
			}
			SelfInstanceHolder333.rmk(this, disposing);
		}

		private void InitializeComponent()
		{
			this.btnOk = SelfInstanceHolder337.rms();
			this.btnCancel = SelfInstanceHolder337.rms();
			this.lblPrompt = SelfInstanceHolder336.rmq();
			this.cboItems = SelfInstanceHolder429.rtv();
			SelfInstanceHolder345.rni(this);

			SelfInstanceHolder347.rnm(this.btnOk, new Point(ConstantProvider.ohc(38), ConstantProvider.ohc(224)));
			SelfInstanceHolder348.rno(this.btnOk, StringTable.GetString(70847));
			SelfInstanceHolder349.rnq(this.btnOk, new Size(ConstantProvider.ohc(144), ConstantProvider.ohc(95)));
			SelfInstanceHolder350.rns(this.btnOk, ConstantProvider.ohc(1));
			SelfInstanceHolder302.rka(this.btnOk, StringTable.GetString(70841));
			SelfInstanceHolder357.rog(this.btnOk, ConstantProvider.ohc(3) != 0);
			SelfInstanceHolder358.roi(this.btnOk, new EventHandler(this.btnOk_Click));

			SelfInstanceHolder347.rnm(this.btnCancel, new Point(ConstantProvider.ohc(225), ConstantProvider.ohc(224)));
			SelfInstanceHolder348.rno(this.btnCancel, StringTable.GetString(70828));
			SelfInstanceHolder349.rnq(this.btnCancel, new Size(ConstantProvider.ohc(144), ConstantProvider.ohc(95)));
			SelfInstanceHolder350.rns(this.btnCancel, ConstantProvider.ohc(1));
			SelfInstanceHolder302.rka(this.btnCancel, StringTable.GetString(70818));
			SelfInstanceHolder357.rog(this.btnCancel, ConstantProvider.ohc(3) != 0);
			SelfInstanceHolder358.roi(this.btnCancel, new EventHandler(this.btnCancel_Click));

			SelfInstanceHolder354.roa(this.lblPrompt, ConstantProvider.ohc(3) != 0);
			SelfInstanceHolder347.rnm(this.lblPrompt, new Point(ConstantProvider.ohc(31), ConstantProvider.ohc(121)));
			SelfInstanceHolder348.rno(this.lblPrompt, StringTable.GetString(71006));
			SelfInstanceHolder349.rnq(this.lblPrompt, new Size(ConstantProvider.ohc(226), ConstantProvider.ohc(21)));
			SelfInstanceHolder350.rns(this.lblPrompt, ConstantProvider.ohc(3));
			SelfInstanceHolder302.rka(this.lblPrompt, StringTable.GetString(70795));

			SelfInstanceHolder346.rnk(this.cboItems, ConstantProvider.ohc(3) != 0);
			ComboBox.ObjectCollection items = SelfInstanceHolder421.rtf(this.cboItems);
			object[] entries = new object[ConstantProvider.ohc(12)];
			entries[ConstantProvider.ohc(1)] = StringTable.GetString(71360);
			entries[ConstantProvider.ohc(3)] = StringTable.GetString(71338);
			entries[ConstantProvider.ohc(2)] = StringTable.GetString(71329);
			SelfInstanceHolder430.rtx(items, entries);
			SelfInstanceHolder347.rnm(this.cboItems, new Point(ConstantProvider.ohc(42), ConstantProvider.ohc(136)));
			SelfInstanceHolder348.rno(this.cboItems, StringTable.GetString(70838));
			SelfInstanceHolder349.rnq(this.cboItems, new Size(ConstantProvider.ohc(227), ConstantProvider.ohc(20)));
			SelfInstanceHolder350.rns(this.cboItems, ConstantProvider.ohc(2));

			SelfInstanceHolder387.rqp(this, new SizeF(ConstantProvider.ohe(19), ConstantProvider.ohe(27)));
			SelfInstanceHolder388.rqr(this, (AutoScaleMode)ConstantProvider.ohc(3));
			SelfInstanceHolder389.rqt(this, new Size(ConstantProvider.ohc(228), ConstantProvider.ohc(229)));
			SelfInstanceHolder435.ruh(this, ConstantProvider.ohc(1) != 0);
			SelfInstanceHolder364.rou(SelfInstanceHolder390.rqv(this), this.cboItems);
			SelfInstanceHolder364.rou(SelfInstanceHolder390.rqv(this), this.lblPrompt);
			SelfInstanceHolder364.rou(SelfInstanceHolder390.rqv(this), this.btnCancel);
			SelfInstanceHolder364.rou(SelfInstanceHolder390.rqv(this), this.btnOk);
			SelfInstanceHolder391.rqx(this, (FormBorderStyle)ConstantProvider.ohc(12));
			SelfInstanceHolder394.rrd(this, StringTable.GetString(70811));
			SelfInstanceHolder395.rrf(this, (FormStartPosition)ConstantProvider.ohc(13));
			SelfInstanceHolder302.rka(this, StringTable.GetString(70999));
			SelfInstanceHolder396.rrh(this, new EventHandler(this.frmPelmevelExport_Load));
			SelfInstanceHolder399.rrn(this, ConstantProvider.ohc(1) != 0);
			SelfInstanceHolder400.rrp(this);
		}
	}
}
