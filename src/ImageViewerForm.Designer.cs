internal sealed class ImageViewerForm : System.Windows.Forms.Form {
    internal RecordLoader imageLoader;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.PictureBox pbImage;
    private System.Windows.Forms.Button btnCancel;
    internal string imagePath = "";

    internal ImageViewerForm() {
        InitializeComponent();
    }

    private void ImageViewerForm_Load(object sender, System.EventArgs e) {
        System.Drawing.Bitmap bitmap = null;
        if (imageLoader.LoadImage(imagePath, ref bitmap)) {
            pbImage.Image = bitmap;
        }
    }

    private void btnClose_Click(object sender, System.EventArgs e) {
        this.Close();
    }

    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageViewerForm));
        btnClose = new System.Windows.Forms.Button();
        pbImage = new System.Windows.Forms.PictureBox();
        btnCancel = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
        this.SuspendLayout();

        btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        btnClose.Location = new System.Drawing.Point(235, 273);
        btnClose.Name = StringTable.GetString(480475);
        btnClose.Size = new System.Drawing.Size(130, 53);
        btnClose.TabIndex = 0;
        btnClose.Text = StringTable.GetString(480484);
        btnClose.UseVisualStyleBackColor = true;
        btnClose.Click += new System.EventHandler(btnClose_Click);

        pbImage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        pbImage.Location = new System.Drawing.Point(12, 12);
        pbImage.Name = StringTable.GetString(480576);
        pbImage.Size = new System.Drawing.Size(450, 269);
        pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        pbImage.TabIndex = 1;
        pbImage.TabStop = false;

        btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btnCancel.Location = new System.Drawing.Point(56, 273);
        btnCancel.Name = StringTable.GetString(480823);
        btnCancel.Size = new System.Drawing.Size(130, 53);
        btnCancel.TabIndex = 2;
        btnCancel.Text = StringTable.GetString(480729);
        btnCancel.UseVisualStyleBackColor = true;
        btnCancel.Visible = false;

        this.AcceptButton = btnClose;
        this.AutoScaleDimensions = new System.Drawing.SizeF(19F, 27F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = btnCancel;
        this.ClientSize = new System.Drawing.Size(228, 451);
        this.Controls.Add(btnCancel);
        this.Controls.Add(pbImage);
        this.Controls.Add(btnClose);
        this.Icon = (System.Drawing.Icon)resources.GetObject(StringTable.GetString(480722));
        this.Name = StringTable.GetString(480705);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringTable.GetString(480696);
        this.Load += new System.EventHandler(ImageViewerForm_Load);
        ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
        this.ResumeLayout(false);
    }
}
