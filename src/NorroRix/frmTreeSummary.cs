/*
 * Shows a read-only report in two grids. On load it builds an 18-column table for grdTreeSummary
 * and a 12-column table for grdTreeDetails, gives each grid per-column styles and cell painters,
 * and writes two header rows into the first table. It then asks reportEngine.FetchRows for
 * tab-separated lines and splits each line into a row of the matching table. Each grid's
 * DataSource must be set before DoTableStyles or FillSummaryHeaders runs, because both cast it
 * back to a DataTable.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace NorroRix
{
	/// <summary>
	/// Form that fills both grids once, in its Load handler, and has a single button that only
	/// closes it.
	/// </summary>
	public class frmTreeSummary : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblHeading;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.DataGrid grdTreeSummary;
		private System.Windows.Forms.DataGrid grdTreeDetails;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set by the caller before the form loads: szCard and szHeaderInfo build the caption, and
        /// m_szFileName is read only when szCard equals string 87564. Any other field the caller
        /// does not set is never read here.
        /// </summary>
        public string szCard, m_szFileName, szPlotNumber, szHeaderInfo;
        /// <summary>
        /// Must be assigned before Load, since frmTreeSummary_Load resets its HasError flag and
        /// calls FetchRows on it without a null check.
        /// </summary>
        internal RecordLoader reportEngine;

        /// <summary>
        /// All setup is designer generated, and no data is loaded until the Load event.
        /// </summary>
        public frmTreeSummary()
		{
			InitializeComponent();
		}
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTreeSummary));
			this.lblHeading = new System.Windows.Forms.Label();
			this.btnSave = new System.Windows.Forms.Button();
			this.grdTreeSummary = new System.Windows.Forms.DataGrid();
			this.grdTreeDetails = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.grdTreeSummary)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdTreeDetails)).BeginInit();
			this.SuspendLayout();
			// 
			// lblHeading
			// 
			this.lblHeading.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHeading.Location = new System.Drawing.Point(8, 0);
			this.lblHeading.Name = "lblHeading";
			this.lblHeading.Size = new System.Drawing.Size(309, 54);
			this.lblHeading.TabIndex = 31;
			this.lblHeading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnSave
			// 
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnSave.Location = new System.Drawing.Point(310, 247);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(171, 54);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// grdTreeSummary
			// 
			this.grdTreeSummary.AllowSorting = false;
			this.grdTreeSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grdTreeSummary.CaptionVisible = false;
			this.grdTreeSummary.ColumnHeadersVisible = false;
			this.grdTreeSummary.DataMember = "";
			this.grdTreeSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grdTreeSummary.GridLineColor = System.Drawing.Color.Black;
			this.grdTreeSummary.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdTreeSummary.Location = new System.Drawing.Point(0, 54);
			this.grdTreeSummary.Name = "grdTreeSummary";
			this.grdTreeSummary.RowHeaderWidth = 10;
			this.grdTreeSummary.RowHeadersVisible = false;
			this.grdTreeSummary.Size = new System.Drawing.Size(311, 245);
			this.grdTreeSummary.TabIndex = 2;
			// 
			// grdTreeDetails
			// 
			this.grdTreeDetails.AllowSorting = false;
			this.grdTreeDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grdTreeDetails.CaptionVisible = false;
			this.grdTreeDetails.ColumnHeadersVisible = false;
			this.grdTreeDetails.DataMember = "";
			this.grdTreeDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grdTreeDetails.GridLineColor = System.Drawing.Color.Black;
			this.grdTreeDetails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdTreeDetails.Location = new System.Drawing.Point(0, 257);
			this.grdTreeDetails.Name = "grdTreeDetails";
			this.grdTreeDetails.RowHeaderWidth = 10;
			this.grdTreeDetails.RowHeadersVisible = false;
			this.grdTreeDetails.Size = new System.Drawing.Size(311, 54);
			this.grdTreeDetails.TabIndex = 2;
			// 
			// frmReportWithSummary
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.CancelButton = this.btnSave;
            this.ClientSize = new System.Drawing.Size(315, 316);
			this.Controls.Add(this.grdTreeDetails);
			this.Controls.Add(this.grdTreeSummary);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.lblHeading);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmReportWithSummary";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Report with Summary";
			this.Load += new System.EventHandler(this.frmTreeSummary_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdTreeSummary)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdTreeDetails)).EndInit();
			this.ResumeLayout(false);
		}
        #endregion

        /// <summary>
        /// The button's DialogResult is Cancel and it is both AcceptButton and CancelButton, so
        /// Enter, Escape and a click all close the form the same way.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void frmTreeSummary_Load(object sender, System.EventArgs e)
        {
            ArrayList arrData = new ArrayList();
            ArrayList arrTreeNumbers = new ArrayList();
            ArrayList arrFixedPlotTrees = new ArrayList();
            ArrayList arrVariablePlotTrees = new ArrayList();
            ArrayList arrSpecialPlotTrees = new ArrayList();
            Hashtable htPlotsNeedSpecialCalc = new Hashtable();
            // Passed unchanged to FetchRows as its last argument.
            int iCardTreeCount = 2;
            string[] arrPathParts = null;

            // grdTreeSummary is bound to the 18-column table and grdTreeDetails to the 12-column
            // one. The order matters: styles and header rows read DataSource back as a DataTable.
            grdTreeSummary.DataSource = GenerateTreeDetailTable();
            DoTableStyles(grdTreeSummary, new SenderArgsHandler(DoCellStyles));
            // Adds rows 0 and 1 before any fetched data, so fetched rows start at index 2, which
            // is the split DoCellStyles relies on.
            FillSummaryHeaders();
            grdTreeDetails.DataSource = GenerateSummaryTable();
            DoTableStyles(grdTreeDetails, new SenderArgsHandler(DoDetailCellStyles));

            if (szCard != StringTable.GetString(87564))
            {
                lblHeading.Text = StringTable.GetString(87543) + szHeaderInfo + " - Card #" + szCard + StringTable.GetString(92482);
                Text = StringTable.GetString(87543) + szHeaderInfo + " - Card #" + szCard + StringTable.GetString(92482);
            }
            else
            {
                // Only the last backslash-separated segment is shown. A name with no backslash
                // yields one element, so the whole name is used.
                arrPathParts = m_szFileName.Split('\\');
                lblHeading.Text = StringTable.GetString(92467) + arrPathParts[arrPathParts.Length - 1];
                Text = StringTable.GetString(94196);
            }

            // Cleared before the fetch so that a flag left over from an earlier call is not
            // carried into this one.
            reportEngine.HasError = false;
            DataTable dtTrees = (DataTable)grdTreeSummary.DataSource;
            
            // FetchRows fills the lists through ref parameters. Only arrData and arrTreeNumbers
            // are shown in the grids here.
            if(!reportEngine.FetchRows(ref arrData, ref arrTreeNumbers, ref arrFixedPlotTrees, ref arrVariablePlotTrees, ref arrSpecialPlotTrees, ref htPlotsNeedSpecialCalc, szCard, iCardTreeCount))
            {
                // On failure the method returns early, leaving the two header rows visible and
                // both grids otherwise empty.
                MessageBox.Show("An error occured!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            for(int i=0;i<arrData.Count;i = i + 1)
            {
                string str12 = (string)(arrData[i]);
                // The count of 18 caps the split at the column count, so extra tabs stay inside
                // the last field instead of making Rows.Add throw. For example, a line with 20
                // tab-separated fields gives 18 values, and the last holds the final three fields
                // joined by tabs. A line with fewer fields leaves the trailing columns empty.
                dtTrees.Rows.Add(str12.Split(new char[] { '\t' }, 18));
            }

            DataTable dtDetails = (DataTable)grdTreeDetails.DataSource;
            for(int i=0;i<arrTreeNumbers.Count;i = i + 1)
            {
                String str12 = (String)(arrTreeNumbers[i]);
                // Same capped split, with 12 pieces to match the details table.
                dtDetails.Rows.Add(str12.Split(new char[] { '\t' }, 12));
            }
        }

        /// <summary>
        /// The columns are unnamed, so the DataColumnCollection gives them default names. The cell
        /// painters address them only by index 0 to 17.
        /// </summary>
        private DataTable GenerateTreeDetailTable()
        {
            DataTable dtblTreeData = new DataTable("dtblTreeData");

            for (int i = 0; i < 18; i = i + 1)
            {
                dtblTreeData.Columns.Add(new DataColumn());
            }

            // Turning off AllowNew on the default view stops the grid from showing an empty append
            // row below the data.
            dtblTreeData.DefaultView.AllowNew = false;

            return dtblTreeData;
        }

        private DataTable GenerateSummaryTable()
        {
            DataTable dtblSummaryTable = new DataTable("dtblSummaryTable");

            for (int i = 0; i < 12; i = i + 1)
            {
                dtblSummaryTable.Columns.Add(new DataColumn());
            }

            dtblSummaryTable.DefaultView.AllowNew = false;

            return dtblSummaryTable;
        }

        /// <summary>
        /// Called for each cell of the tree grid. The brush calls run in order, so a cell that
        /// matches several tests receives each brush in turn. For example, column 2 in a data row
        /// gets (238,239,239) and then (239,239,238).
        /// </summary>
        private void DoCellStyles(object sender, PaintArgs e)
        {
            if (e.GetColumnIndex() == 1)
                e.SetBackBrush(new SolidBrush(Color.FromArgb(239, 239, 238)));
            if (e.GetColumnIndex() == 2)
                e.SetBackBrush(new SolidBrush(Color.FromArgb(238, 239, 239)));

            // Rows 0 and 1 are the header rows from FillSummaryHeaders. They are light gray except
            // columns 4 and 9, which are left blank in both header rows.
            if (e.GetRowIndex() < 2)
            {
                e.SetBackBrush(new SolidBrush(Color.LightGray));
                if (e.GetColumnIndex() == 4 || e.GetColumnIndex() == 9)
                    e.SetBackBrush(new SolidBrush(Color.White));
                return;
            }

            if (e.GetColumnIndex() == 2 || e.GetColumnIndex() == 6 || e.GetColumnIndex() == 11 || e.GetColumnIndex() == 13 || e.GetColumnIndex() == 15)
                e.SetBackBrush(new SolidBrush(Color.FromArgb(239, 239, 238)));

            if (e.GetColumnIndex() == 3 || e.GetColumnIndex() == 7 || e.GetColumnIndex() == 8)
                e.SetBackBrush(new SolidBrush(Color.FromArgb(238, 239, 239)));
        }

        /// <summary>
        /// Tints columns 1, 4, 7 and 10 in every row, and makes columns 0, 1, 3 and 4 of the first
        /// row light gray.
        /// </summary>
        private void DoDetailCellStyles(object sender, PaintArgs e)
        {
            if (e.GetColumnIndex() == 1 || e.GetColumnIndex() == 4 || e.GetColumnIndex() == 7 || e.GetColumnIndex() == 10)
                e.SetBackBrush(new SolidBrush(Color.FromArgb(238, 239, 239)));

            if (e.GetRowIndex() < 1 && (e.GetColumnIndex() == 0 || e.GetColumnIndex() == 1 || e.GetColumnIndex() == 3 || e.GetColumnIndex() == 4))
                e.SetBackBrush(new SolidBrush(Color.LightGray));
        }

        /// <summary>
        /// Replaces the grid's table styles with one built from its bound table. MappingName must
        /// equal the table's TableName, or the DataGrid will not apply the style.
        /// </summary>
        private void DoTableStyles(DataGrid dgSource, SenderArgsHandler cellPainter)
        {
            DataGridTableStyle dgtsDataGridTableStyle = new DataGridTableStyle();
            DataTable dtblSource = (DataTable)dgSource.DataSource;

            dgtsDataGridTableStyle.MappingName = dtblSource.TableName;
            dgtsDataGridTableStyle.BackColor = Color.White;
            dgtsDataGridTableStyle.ColumnHeadersVisible = false;
            dgtsDataGridTableStyle.RowHeadersVisible = false;
            dgtsDataGridTableStyle.RowHeaderWidth = 10;

            for (int i = 0; i < dtblSource.Columns.Count; i++)
            {
                // Each column gets its index and the painter passed in, which lets the painters
                // above test GetColumnIndex.
                ActionTextColumn column = new ActionTextColumn(i);
                column.MappingName = dtblSource.Columns[i].ColumnName;
                column.HeaderText = dtblSource.Columns[i].ColumnName;
                column.AddPaintHandler(cellPainter);
                dgtsDataGridTableStyle.GridColumnStyles.Add(column);
            }

            // Widths are chosen by comparing the grid's Name with string table entries. The first
            // branch indexes columns 0 to 17 and the second indexes 0 to 11, so each branch needs
            // a table with at least that many columns. Any other name keeps the default widths.
            if (dgSource.Name == StringTable.GetString(94019))
            {
                dgtsDataGridTableStyle.GridColumnStyles[0].Width = 96;
                dgtsDataGridTableStyle.GridColumnStyles[1].Width = 126;
                dgtsDataGridTableStyle.GridColumnStyles[2].Width = 126;
                dgtsDataGridTableStyle.GridColumnStyles[3].Width = 126;
                // The 10-pixel columns 4 and 9 act as narrow gaps between column groups.
                dgtsDataGridTableStyle.GridColumnStyles[4].Width = 10;
                dgtsDataGridTableStyle.GridColumnStyles[5].Width = 126;
                dgtsDataGridTableStyle.GridColumnStyles[6].Width = 126;
                dgtsDataGridTableStyle.GridColumnStyles[7].Width = 126;
                dgtsDataGridTableStyle.GridColumnStyles[8].Width = 96;
                dgtsDataGridTableStyle.GridColumnStyles[9].Width = 10;
                dgtsDataGridTableStyle.GridColumnStyles[10].Width = 126;
                dgtsDataGridTableStyle.GridColumnStyles[11].Width = 126;
                dgtsDataGridTableStyle.GridColumnStyles[12].Width = 126;
                dgtsDataGridTableStyle.GridColumnStyles[13].Width = 126;
                dgtsDataGridTableStyle.GridColumnStyles[14].Width = 126;
                dgtsDataGridTableStyle.GridColumnStyles[15].Width = 126;
                dgtsDataGridTableStyle.GridColumnStyles[16].Width = 136;
                dgtsDataGridTableStyle.GridColumnStyles[17].Width = 120;
            }
            else if (dgSource.Name == StringTable.GetString(93997))
            {
                dgtsDataGridTableStyle.GridColumnStyles[0].Width = 317;
                dgtsDataGridTableStyle.GridColumnStyles[1].Width = 122;
                dgtsDataGridTableStyle.GridColumnStyles[2].Width = 10;
                dgtsDataGridTableStyle.GridColumnStyles[3].Width = 317;
                dgtsDataGridTableStyle.GridColumnStyles[4].Width = 122;
                dgtsDataGridTableStyle.GridColumnStyles[5].Width = 10;
                dgtsDataGridTableStyle.GridColumnStyles[6].Width = 317;
                dgtsDataGridTableStyle.GridColumnStyles[7].Width = 122;
                dgtsDataGridTableStyle.GridColumnStyles[8].Width = 10;
                dgtsDataGridTableStyle.GridColumnStyles[9].Width = 318;
                dgtsDataGridTableStyle.GridColumnStyles[10].Width = 123;
                // A width of 0 hides the last of the 12 columns.
                dgtsDataGridTableStyle.GridColumnStyles[11].Width = 0;
            }

            // The existing styles are cleared first, so calling this twice on the same grid leaves
            // one style, not two with the same MappingName.
            dgSource.TableStyles.Clear();
            dgSource.TableStyles.Add(dgtsDataGridTableStyle);
        }

        /// <summary>
        /// Writes two header rows into the tree table. In row 0 one label is repeated across each
        /// column group (1–3, 5–8, 10–11, 12–13 and 14–16), and row 1 holds the labels for the
        /// individual columns. Columns 4 and 9 are blank in both rows, and columns 0 and 17 are
        /// filled only in row 1.
        /// </summary>
        private void FillSummaryHeaders()
        {
            DataTable dtblSummary = (DataTable)grdTreeSummary.DataSource;

            // Each row is added before it is indexed, since Rows[0] and Rows[1] exist only once
            // added.
            dtblSummary.Rows.Add(dtblSummary.NewRow());
            dtblSummary.Rows[0][1] = StringTable.GetString(93522);
            dtblSummary.Rows[0][2] = StringTable.GetString(93522);
            dtblSummary.Rows[0][3] = StringTable.GetString(93522);
            dtblSummary.Rows[0][5] = StringTable.GetString(93552);
            dtblSummary.Rows[0][6] = StringTable.GetString(93552);
            dtblSummary.Rows[0][7] = StringTable.GetString(93552);
            dtblSummary.Rows[0][8] = StringTable.GetString(93552);
            dtblSummary.Rows[0][10] = StringTable.GetString(93509);
            dtblSummary.Rows[0][11] = StringTable.GetString(93509);
            dtblSummary.Rows[0][12] = StringTable.GetString(93481);
            dtblSummary.Rows[0][13] = StringTable.GetString(93481);
            dtblSummary.Rows[0][14] = StringTable.GetString(93548);
            dtblSummary.Rows[0][15] = StringTable.GetString(93548);
            dtblSummary.Rows[0][16] = StringTable.GetString(93548);

            dtblSummary.Rows.Add(dtblSummary.NewRow());
            dtblSummary.Rows[1][0] = StringTable.GetString(93577);
            dtblSummary.Rows[1][1] = StringTable.GetString(93561);
            dtblSummary.Rows[1][2] = StringTable.GetString(93592);
            dtblSummary.Rows[1][3] = StringTable.GetString(93586);
            dtblSummary.Rows[1][5] = StringTable.GetString(93561);
            dtblSummary.Rows[1][6] = StringTable.GetString(93592);
            dtblSummary.Rows[1][7] = StringTable.GetString(93586);
            dtblSummary.Rows[1][8] = StringTable.GetString(93504);
            dtblSummary.Rows[1][10] = StringTable.GetString(93561);
            dtblSummary.Rows[1][11] = StringTable.GetString(93592);
            dtblSummary.Rows[1][12] = StringTable.GetString(93561);
            dtblSummary.Rows[1][13] = StringTable.GetString(93592);
            dtblSummary.Rows[1][14] = StringTable.GetString(93561);
            dtblSummary.Rows[1][15] = StringTable.GetString(93592);
            dtblSummary.Rows[1][16] = StringTable.GetString(93667);
            dtblSummary.Rows[1][17] = StringTable.GetString(93610);
        }

    }
}
