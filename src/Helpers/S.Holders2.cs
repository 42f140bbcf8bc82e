using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

internal static class SelfInstanceHolder250
{
	internal static int Count(Dictionary<int, int> dictionary) => dictionary.Count;
}

internal static class SelfInstanceHolder251
{
	internal static int rgb(Array array, int dimension) => array.GetLength(dimension);
	internal static int GetLength(Array array, int dimension) => rgb(array, dimension);
}

internal static class SelfInstanceHolder252
{
	internal static string[] rgd(string path) => File.ReadAllLines(path);
}

internal static class SelfInstanceHolder253
{
	internal static bool rgf(string text, ref float result) => float.TryParse(text, out result);
}

internal static class SelfInstanceHolder255
{
	internal static bool rgj(string text, ref double result) => double.TryParse(text, out result);
}

internal static class SelfInstanceHolder278
{
	internal static Dictionary<int, double>.KeyCollection rie(Dictionary<int, double> dictionary) => dictionary.Keys;
}

internal static class SelfInstanceHolder281
{
	internal static double rik(Dictionary<int, double> dictionary, int key) => dictionary[key];
}

internal static class SelfInstanceHolder294
{
	internal static void rjk(CheckBox checkBox, bool value) => checkBox.Checked = value;
	internal static void SetChecked(CheckBox checkBox, bool value) => rjk(checkBox, value);
}

internal static class SelfInstanceHolder295
{
	internal static void rjm(Control control, bool value) => control.Enabled = value;
	internal static void SetEnabled(Control control, bool value) => rjm(control, value);
	internal static void SetFlag(Control control, bool value) => rjm(control, value);
}

internal static class SelfInstanceHolder299
{
	internal static void SetItemChecked(CheckedListBox listBox, int index, bool value) => listBox.SetItemChecked(index, value);
}

internal static class SelfInstanceHolder300
{
	internal static string rjw(Environment.SpecialFolder folder) => Environment.GetFolderPath(folder);
}

internal static class SelfInstanceHolder302
{
	internal static void rka(Control control, string text) => control.Text = text;
	internal static void SetText(Control control, string text) => rka(control, text);
}

internal static class SelfInstanceHolder303
{
	internal static void rkc(Control control, bool value) => control.Visible = value;
	internal static void SetVisible(Control control, bool value) => rkc(control, value);
	// GridEditorForm.5 spells this holder SetEnabled; the holder sets Visible (see SetVisible in GridEditorForm2.6).
	internal static void SetEnabled(Control control, bool value) => rkc(control, value);
}

internal static class SelfInstanceHolder306
{
	internal static void rki(Form form, DialogResult result) => form.DialogResult = result;
}

internal static class SelfInstanceHolder307
{
	internal static void rkk(Form form) => form.Close();
}

internal static class SelfInstanceHolder312
{
	internal static bool rku(CheckBox checkBox) => checkBox.Checked;
	internal static bool IsChecked(CheckBox checkBox) => rku(checkBox);
}

internal static class SelfInstanceHolder313
{
	internal static CheckState rkw(ItemCheckEventArgs e) => e.NewValue;
}

internal static class SelfInstanceHolder322
{
	internal static DialogResult rlo(CommonDialog dialog) => dialog.ShowDialog();
	internal static DialogResult ShowDialog(CommonDialog dialog) => rlo(dialog);
}

internal static class SelfInstanceHolder323
{
	internal static string rlq(FileDialog dialog) => dialog.FileName;
	internal static string GetFileName(FileDialog dialog) => rlq(dialog);
}

internal static class SelfInstanceHolder324
{
	internal static string rls(Control control) => control.Text;
	internal static string GetText(Control control) => rls(control);
}

internal static class SelfInstanceHolder333
{
	// Stands for the caller's base.Dispose(disposing): Form.Dispose(bool) is protected and virtual, so it is called without virtual dispatch through IL.
	private static readonly Action<Form, bool> BaseDispose = CreateBaseDispose();
	internal static void rmk(Form form, bool disposing) => BaseDispose(form, disposing);
	private static Action<Form, bool> CreateBaseDispose()
	{
		System.Reflection.Emit.DynamicMethod method = new System.Reflection.Emit.DynamicMethod("rmk", null, new[] { typeof(Form), typeof(bool) }, typeof(Form), true);
		System.Reflection.Emit.ILGenerator il = method.GetILGenerator();
		il.Emit(System.Reflection.Emit.OpCodes.Ldarg_0);
		il.Emit(System.Reflection.Emit.OpCodes.Ldarg_1);
		il.Emit(System.Reflection.Emit.OpCodes.Call, typeof(Form).GetMethod("Dispose", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(bool) }, null));
		il.Emit(System.Reflection.Emit.OpCodes.Ret);
		return (Action<Form, bool>)method.CreateDelegate(typeof(Action<Form, bool>));
	}
}

internal static class SelfInstanceHolder336
{
	internal static Label rmq() => new Label();
}

internal static class SelfInstanceHolder337
{
	internal static Button rms() => new Button();
}

internal static class SelfInstanceHolder338
{
	internal static CheckBox rmu() => new CheckBox();
}

internal static class SelfInstanceHolder339
{
	internal static GroupBox rmw() => new GroupBox();
}

internal static class SelfInstanceHolder344
{
	internal static void rng(Control control) => control.SuspendLayout();
}

internal static class SelfInstanceHolder345
{
	internal static void rni(Control control) => control.SuspendLayout();
}

internal static class SelfInstanceHolder346
{
	internal static void rnk(ComboBox comboBox, bool value) => comboBox.FormattingEnabled = value;
}

internal static class SelfInstanceHolder347
{
	internal static void rnm(Control control, Point location) => control.Location = location;
}

internal static class SelfInstanceHolder348
{
	internal static void rno(Control control, string name) => control.Name = name;
}

internal static class SelfInstanceHolder349
{
	internal static void rnq(Control control, Size size) => control.Size = size;
}

internal static class SelfInstanceHolder350
{
	internal static void rns(Control control, int index) => control.TabIndex = index;
}

internal static class SelfInstanceHolder354
{
	internal static void roa(Control control, bool value) => control.AutoSize = value;
}

internal static class SelfInstanceHolder355
{
	internal static Color roc() => Color.Transparent;
}

internal static class SelfInstanceHolder356
{
	internal static void roe(Control control, Color color) => control.BackColor = color;
}

internal static class SelfInstanceHolder357
{
	internal static void rog(ButtonBase button, bool value) => button.UseVisualStyleBackColor = value;
}

internal static class SelfInstanceHolder358
{
	internal static void roi(Control control, EventHandler handler) => control.Click += handler;
}

internal static class SelfInstanceHolder363
{
	internal static Control.ControlCollection ros(Control control) => control.Controls;
}

internal static class SelfInstanceHolder364
{
	internal static void rou(Control.ControlCollection controls, Control control) => controls.Add(control);
}

internal static class SelfInstanceHolder365
{
	internal static void rox(Control control, bool value) => control.TabStop = value;
}

internal static class SelfInstanceHolder379
{
	internal static void rpz(FileDialog dialog, string fileName) => dialog.FileName = fileName;
}

internal static class SelfInstanceHolder380
{
	internal static void SetFilter(FileDialog dialog, string filter) => dialog.Filter = filter;
}

internal static class SelfInstanceHolder387
{
	internal static void rqp(ContainerControl control, SizeF dimensions) => control.AutoScaleDimensions = dimensions;
}

internal static class SelfInstanceHolder388
{
	internal static void rqr(ContainerControl control, AutoScaleMode mode) => control.AutoScaleMode = mode;
}

internal static class SelfInstanceHolder389
{
	internal static void rqt(Form form, Size size) => form.ClientSize = size;
}

internal static class SelfInstanceHolder390
{
	internal static Control.ControlCollection rqv(Control control) => control.Controls;
}

internal static class SelfInstanceHolder391
{
	internal static void rqx(Form form, FormBorderStyle style) => form.FormBorderStyle = style;
}

internal static class SelfInstanceHolder394
{
	internal static void rrd(Control control, string name) => control.Name = name;
}

internal static class SelfInstanceHolder395
{
	internal static void rrf(Form form, FormStartPosition position) => form.StartPosition = position;
}

internal static class SelfInstanceHolder396
{
	internal static void rrh(Form form, EventHandler handler) => form.Load += handler;
}

internal static class SelfInstanceHolder397
{
	internal static void rrj(Control control, bool performLayout) => control.ResumeLayout(performLayout);
}

internal static class SelfInstanceHolder398
{
	internal static void rrl(Control control) => control.PerformLayout();
}

internal static class SelfInstanceHolder399
{
	internal static void rrn(Control control, bool performLayout) => control.ResumeLayout(performLayout);
}

internal static class SelfInstanceHolder400
{
	internal static void rrp(Control control) => control.PerformLayout();
}

internal static class SelfInstanceHolder403
{
	internal static bool rrv(OrderedDictionary dictionary, object key) => dictionary.Contains(key);
	internal static bool Contains(OrderedDictionary dictionary, object key) => rrv(dictionary, key);
}

internal static class SelfInstanceHolder404
{
	internal static ICollection rrx(OrderedDictionary dictionary) => dictionary.Keys;
	internal static ICollection GetKeys(OrderedDictionary dictionary) => rrx(dictionary);
}

internal static class SelfInstanceHolder405
{
	internal static int rrz(IList list, object value) => list.IndexOf(value);
	internal static int IndexOf(IList list, object value) => rrz(list, value);
	internal static int GetValue(IList list, object value) => rrz(list, value);
}

internal static class SelfInstanceHolder421
{
	internal static ComboBox.ObjectCollection rtf(ComboBox comboBox) => comboBox.Items;
	internal static ComboBox.ObjectCollection GetItems(ComboBox comboBox) => rtf(comboBox);
}

internal static class SelfInstanceHolder422
{
	internal static void rth(ComboBox.ObjectCollection items) => items.Clear();
}

internal static class SelfInstanceHolder423
{
	internal static int rtj(ComboBox.ObjectCollection items, object item) => items.Add(item);
	internal static int AddItem(ComboBox.ObjectCollection items, object item) => rtj(items, item);
}

internal static class SelfInstanceHolder424
{
	internal static int rtl(ComboBox comboBox) => comboBox.SelectedIndex;
}

internal static class SelfInstanceHolder425
{
	internal static object rtn(Array array) => array.Clone();
}

internal static class SelfInstanceHolder426
{
	internal static int rtp(ComboBox.ObjectCollection items) => items.Count;
	internal static int Count(ComboBox.ObjectCollection items) => rtp(items);
}

internal static class SelfInstanceHolder427
{
	internal static void rtr(ComboBox comboBox, int count) => comboBox.MaxDropDownItems = count;
}

internal static class SelfInstanceHolder428
{
	internal static object rtt(ComboBox comboBox) => comboBox.SelectedItem;
	internal static object GetSelectedItem(ComboBox comboBox) => rtt(comboBox);
}

internal static class SelfInstanceHolder429
{
	internal static ComboBox rtv() => new ComboBox();
}

internal static class SelfInstanceHolder430
{
	internal static void rtx(ComboBox.ObjectCollection items, object[] entries) => items.AddRange(entries);
}

internal static class SelfInstanceHolder434
{
	internal static void ruf(ComboBox comboBox, string text) => comboBox.Text = text;
	internal static void SetText(ComboBox comboBox, string text) => ruf(comboBox, text);
}

internal static class SelfInstanceHolder435
{
	internal static void ruh(Form form, bool value) => form.ControlBox = value;
}

internal static class SelfInstanceHolder436
{
	internal static bool ruj(RadioButton radioButton) => radioButton.Checked;
	internal static bool IsChecked(RadioButton radioButton) => ruj(radioButton);
}

internal static class SelfInstanceHolder437
{
	internal static int rul(Image image) => image.Height;
}

internal static class SelfInstanceHolder438
{
	internal static int run(Image image) => image.Width;
}

internal static class SelfInstanceHolder439
{
	internal static float rup(float a, float b) => Math.Min(a, b);
}

internal static class SelfInstanceHolder440
{
	internal static Bitmap rur(Image image, Size size) => new Bitmap(image, size);
}

internal static class SelfInstanceHolder441
{
	internal static ImageFormat rut() => ImageFormat.Jpeg;
}

internal static class SelfInstanceHolder442
{
	internal static void ruv(Image image, Stream stream, ImageFormat format) => image.Save(stream, format);
}

internal static class SelfInstanceHolder443
{
	internal static void rux(Image image) => image.Dispose();
}

internal static class SelfInstanceHolder444
{
	internal static RadioButton ruz() => new RadioButton();
}

internal static class SelfInstanceHolder445
{
	internal static void rvb(RadioButton radioButton, bool value) => radioButton.Checked = value;
	internal static void SetChecked(RadioButton radioButton, bool value) => rvb(radioButton, value);
}

internal static class SelfInstanceHolder446
{
	internal static void rvd(Control control, bool value) => control.TabStop = value;
}

internal static class SelfInstanceHolder447
{
	internal static void rvf(Control control, Image image) => control.BackgroundImage = image;
}

internal static class SelfInstanceHolder448
{
	internal static void rvh(Control control, ImageLayout layout) => control.BackgroundImageLayout = layout;
}

internal static class SelfInstanceHolder449
{
	internal static Cursor rvj() => Cursors.Hand;
}

internal static class SelfInstanceHolder450
{
	internal static void rvl(Control control, Cursor cursor) => control.Cursor = cursor;
}

internal static class SelfInstanceHolder451
{
	internal static void rvn(ButtonBase button, FlatStyle style) => button.FlatStyle = style;
}

internal static class SelfInstanceHolder452
{
	internal static void rvp(Control control, Color color) => control.ForeColor = color;
}

internal static class SelfInstanceHolder453
{
	internal static PrintDocument rvr() => new PrintDocument();
}

internal static class SelfInstanceHolder458
{
	internal static Color rwb(int red, int green, int blue) => Color.FromArgb(red, green, blue);
	internal static Color FromRgb(int red, int green, int blue) => rwb(red, green, blue);
}

internal static class SelfInstanceHolder466
{
	internal static void rwr(TextBoxBase textBox, bool value) => textBox.ReadOnly = value;
	internal static void SetReadOnly(TextBoxBase textBox, bool value) => rwr(textBox, value);
}

internal static class SelfInstanceHolder471
{
	internal static Color rxb() => Color.Black;
	internal static Color GetColor() => rxb();
}

internal static class SelfInstanceHolder482
{
	internal static DataTable rxx(string tableName) => new DataTable(tableName);
}

internal static class SelfInstanceHolder483
{
	internal static void rxz(DataView view, bool value) => view.AllowNew = value;
}

internal static class SelfInstanceHolder485
{
	internal static SolidBrush ryd(Color color) => new SolidBrush(color);
	internal static SolidBrush CreateBrush(Color color) => ryd(color);
}

internal static class SelfInstanceHolder486
{
	internal static Color ryf() => Color.LightGray;
	internal static Color GetColor() => ryf();
}

internal static class SelfInstanceHolder498
{
	internal static string rzd(Control control) => control.Name;
}

internal static class SelfInstanceHolder504
{
	internal static void rzp(PrintDocument document, PrintPageEventHandler handler) => document.PrintPage += handler;
}

internal static class SelfInstanceHolder505
{
	internal static void rzr(PrintSettingsHolder holder, PrintDocument document) => holder.Document = document;
}

internal static class SelfInstanceHolder506
{
	internal static void rzt(Control control) => control.Show();
}

internal static class SelfInstanceHolder507
{
	internal static Graphics rzv(PrintPageEventArgs e) => e.Graphics;
	internal static Graphics GetGraphics(PrintPageEventArgs e) => rzv(e);
}

internal static class SelfInstanceHolder512
{
	internal static Graphics saf(Image image) => Graphics.FromImage(image);
}

internal static class SelfInstanceHolder515
{
	internal static int sal(ref Rectangle rectangle) => rectangle.Width;
	internal static int GetValue(ref Rectangle rectangle) => sal(ref rectangle);
}

internal static class SelfInstanceHolder516
{
	internal static int san(ref Rectangle rectangle) => rectangle.Bottom;
	internal static int Adjust(ref Rectangle rectangle) => san(ref rectangle);
	internal static int Apply(ref Rectangle rectangle) => san(ref rectangle);
}

internal static class SelfInstanceHolder522
{
	internal static void saz(PictureBox pictureBox, Image image) => pictureBox.Image = image;
}

internal static class SelfInstanceHolder538
{
	internal static bool scf(IDictionary<string, Hashtable> dictionary, string key) => dictionary.ContainsKey(key);
}

internal static class SelfInstanceHolder539
{
	internal static Hashtable sch(IDictionary<string, Hashtable> dictionary, string key) => dictionary[key];
}

internal static class SelfInstanceHolder540
{
	internal static Dictionary<int, Hashtable> scj() => new Dictionary<int, Hashtable>();
	internal static Dictionary<int, Hashtable> Create() => scj();
}

internal static class SelfInstanceHolder541
{
	internal static string scl(string text) => text.ToString();
}

internal static class SelfInstanceHolder559
{
	// The member ResultContext sets here is not shown by its one call site (MainForm.5); Enabled is a stand-in.
	internal static void sdv(Control control, bool value) => control.Enabled = value;
}

internal static class SelfInstanceHolder580
{
	internal static bool sfm(string text, ref DateTime result) => DateTime.TryParse(text, out result);
}

internal static class SelfInstanceHolder581
{
	internal static int GetColumnIndex(DataGridViewCellCancelEventArgs e) => e.ColumnIndex;
}
