/*
 * Shows a login dialog that collects an e-mail and password and can remember them in a
 * RegistrySettings store. The constructor fills that store, either by copying values from
 * Settings.Default and saving or by loading what was saved before. On load, a set StartHidden flag
 * refills the fields through FileOps.fjs. On OK, the fields pass through FileOps.fjr into the
 * store, or blanks go in when Remember Me is unchecked, and the store is saved before the dialog
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using NorroRix.Properties;

internal sealed class LoginForm : Form
{
	private IContainer components;

	private TextBox txtEmail;

	private Label lblUser;

	private Label lblPassword;

	private TextBox txtPassword;

	private Button btnOK;

	private Button btnCancel;

	private hj lblStatus;

	private Label lblInfo;

	private CheckBox chkSave;

	/// <summary>
	/// Filled from the text boxes on OK whatever the checkbox state, for the caller to read after
	/// the dialog returns.
	/// </summary>
	internal string UserName = "";

	internal string Password = "";

	/// <summary>
	/// Shown in the status label when the form loads, so it must be set before the dialog is shown.
	/// </summary>
	internal string StatusText = "";

	/// <summary>
	/// Receives the UTF-8 bytes of settings.Language on load and is written back as a string on OK
	/// when saving.
	/// </summary>
	private byte[] entBytes = new byte[51];

	private RegistrySettings settings = new RegistrySettings();

	internal LoginForm()
	{
		InitializeComponent();
		settings.ResourceName = Settings.Default.Reports;
		// Strips the dots from the product version and compares the resulting number with 276:
		// below it, values are copied from Settings.Default into the store and saved; otherwise
		// the stored values are loaded.
		if (NumberParser2.ParseInt(Application.ProductVersion.Replace(".", "")) < 276)
		{
			settings.CacheFolder = Settings.Default.SavedLicensees;
			settings.UserName = Settings.Default.User;
			settings.LogFolder = Settings.Default.SavedCruisedBy;
			settings.CheckForUpdates = Settings.Default.AutoSortTypes;
			settings.MinimizeToTray = Settings.Default.AreaAutoFill;
			settings.StartHidden = Settings.Default.SaveLogin;
			settings.Language = Settings.Default.Ent;
			settings.ServerAddress = Settings.Default.PelmevelClient;
			settings.DownloadFolder = Settings.Default.GridColor;
			settings.Theme = Settings.Default.LastReport;
			settings.AutoStart = Settings.Default.CallUpgrade;
			settings.ProxyHost = Settings.Default.Pass;
			settings.EnableLogging = Settings.Default.AutoSortBlocks;
			settings.SaveSettings();
		}
		else
		{
			settings.LoadSettings();
		}
	}

	private void LoginForm_Load(object sender, EventArgs e)
	{
		lblStatus.Text = StatusText;
		// StartHidden is the flag the OK button sets from Remember Me, so saved values are
		// restored only when it was checked last time.
		if (!settings.StartHidden)
		{
			return;
		}
		string text = settings.Language;
		string user = FileOps.fjs(settings.UserName);
		string pass = FileOps.fjs(settings.ProxyHost);
		entBytes = Encoding.UTF8.GetBytes(text);
		txtEmail.Text = user;
		chkSave.Checked = true;
		txtPassword.Text = pass;
	}

	private void btnOK_Click(object sender, EventArgs e)
	{
		UserName = txtEmail.Text;
		Password = txtPassword.Text;
		string user;
		string pass;
		string ent;
		// When Remember Me is unchecked, the stored user, password and Language value are
		// overwritten with empty strings.
		if (chkSave.Checked)
		{
			user = FileOps.fjr(UserName);
			pass = FileOps.fjr(Password);
			ent = Encoding.UTF8.GetString(entBytes);
		}
		else
		{
			user = "";
			pass = "";
			ent = "";
		}
		settings.UserName = user;
		settings.ProxyHost = pass;
		settings.Language = ent;
		settings.StartHidden = chkSave.Checked;
		settings.SaveSettings();
		DialogResult = DialogResult.OK;
		Close();
	}

	private void btnCancel_Click(object sender, EventArgs e)
	{
		// The button's own DialogResult and the form's CancelButton also yield Cancel, including
		// for Escape.
		DialogResult = DialogResult.Cancel;
		Close();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(LoginForm));
		txtEmail = new TextBox();
		lblUser = new Label();
		lblPassword = new Label();
		txtPassword = new TextBox();
		btnOK = new Button();
		btnCancel = new Button();
		lblStatus = new hj();
		lblInfo = new Label();
		chkSave = new CheckBox();
		SuspendLayout();
		txtEmail.Location = new Point(277, 258);
		txtEmail.Name = "txtE-mail";
		txtEmail.Size = new Size(278, 51);
		txtEmail.TabIndex = 0;
		lblUser.AutoSize = true;
		lblUser.Location = new Point(167, 49);
		lblUser.Name = "Label1";
		lblUser.Size = new Size(110, 21);
		lblUser.TabIndex = 1;
		lblUser.Text = "Clade License";
		lblPassword.AutoSize = true;
		lblPassword.Location = new Point(167, 152);
		lblPassword.Name = "Label2";
		lblPassword.Size = new Size(133, 21);
		lblPassword.TabIndex = 3;
		lblPassword.Text = "Password";
		txtPassword.Location = new Point(277, 248);
		txtPassword.Name = "txtPassword";
		txtPassword.PasswordChar = '*';
		txtPassword.Size = new Size(278, 51);
		txtPassword.TabIndex = 2;
		btnOK.Location = new Point(151, 279);
		btnOK.Name = "btnOK";
		btnOK.Size = new Size(144, 95);
		btnOK.TabIndex = 13;
		btnOK.Text = "OK";
		btnOK.UseVisualStyleBackColor = true;
		btnOK.Click += btnOK_Click;
		btnCancel.DialogResult = DialogResult.Cancel;
		btnCancel.Location = new Point(280, 279);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new Size(144, 95);
		btnCancel.TabIndex = 14;
		btnCancel.Text = "Cancel";
		btnCancel.UseVisualStyleBackColor = true;
		btnCancel.Click += btnCancel_Click;
		lblStatus.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold);
		lblStatus.ForeColor = Color.Red;
		lblStatus.Location = new Point(281, 48);
		lblStatus.Name = "xtraScrollableControl1";
		lblStatus.ofu(4);
		lblStatus.ofw(3);
		lblStatus.Size = new Size(266, 95);
		lblStatus.ofv(2f);
		lblStatus.TabIndex = 15;
		lblStatus.Text = "";
		lblStatus.TextAlign = ContentAlignment.MiddleCenter;
		lblInfo.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
		lblInfo.ForeColor = Color.Navy;
		lblInfo.Location = new Point(142, -1);
		lblInfo.Name = "Label3";
		lblInfo.Size = new Size(282, 132);
		lblInfo.TabIndex = 16;
		lblInfo.Text = componentResourceManager.GetString("Label3.Text");
		lblInfo.TextAlign = ContentAlignment.MiddleCenter;
		chkSave.AutoSize = true;
		chkSave.Location = new Point(277, 160);
		chkSave.Name = "chkSave";
		chkSave.Size = new Size(152, 117);
		chkSave.TabIndex = 4;
		chkSave.Text = "Remember Me";
		chkSave.UseVisualStyleBackColor = true;
		AcceptButton = btnOK;
		AutoScaleDimensions = new SizeF(19f, 27f);
		AutoScaleMode = AutoScaleMode.Font;
		BackgroundImage = (Image)componentResourceManager.GetObject("$this.BackgroundImage");
		BackgroundImageLayout = ImageLayout.None;
		CancelButton = btnCancel;
		ClientSize = new Size(568, 384);
		ControlBox = false;
		Controls.Add(txtEmail);
		Controls.Add(chkSave);
		Controls.Add(lblInfo);
		Controls.Add(lblStatus);
		Controls.Add(btnCancel);
		Controls.Add(btnOK);
		Controls.Add(lblPassword);
		Controls.Add(txtPassword);
		Controls.Add(lblUser);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
		Name = "LoginForm";
		StartPosition = FormStartPosition.CenterScreen;
		Text = "Clade License";
		Load += LoginForm_Load;
		MaximizeBox = false;
		ResumeLayout();
	}
}
