/*
 * Modal picker in which the user chooses a category and then a value from that category's string
 * list. Choosing a category refills the value list from a new TextTables and clears any earlier
 * value, and choosing a value records it. Callers read SelectedCategory and SelectedValue after
 * the dialog closes, using DialogResult to tell OK from Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal sealed class ValuePickerDialog : Form
{
    private System.ComponentModel.IContainer components;
    private ComboBox categoryComboBox;
    private Label categoryLabel;
    private Label valueLabel;
    private ComboBox valueComboBox;
    private Button okButton;
    private Button cancelButton;
    /// <summary>
    /// Holds the category combo's selected item as text, and stays empty until a category is
    /// chosen.
    /// </summary>
    internal string SelectedCategory = "";
    /// <summary>
    /// Reset to empty whenever the category changes, so it never names a value from an earlier
    /// category.
    /// </summary>
    internal string SelectedValue = "";

    internal ValuePickerDialog()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Category index N from 2 to 13 loads tables.StringsK, where K = N - 1. For example, index 5
    /// loads Strings04. Indices 0 and 1 leave only the blank entry.
    /// </summary>
    private void CategoryComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        string[] values = null;
        TextTables tables = new TextTables();
        valueComboBox.Items.Clear();
        this.SelectedValue = string.Empty;
        // A leading blank item lets the user pick no value, which stores an empty string.
        valueComboBox.Items.Add(string.Empty);
        if (categoryComboBox.SelectedIndex == 2)
        {
            values = tables.Strings01;
        }
        else if (categoryComboBox.SelectedIndex == 3)
        {
            values = tables.Strings02;
        }
        else if (categoryComboBox.SelectedIndex == 4)
        {
            values = tables.Strings03;
        }
        else if (categoryComboBox.SelectedIndex == 5)
        {
            values = tables.Strings04;
        }
        else if (categoryComboBox.SelectedIndex == 6)
        {
            values = tables.Strings05;
        }
        else if (categoryComboBox.SelectedIndex == 7)
        {
            values = tables.Strings06;
        }
        else if (categoryComboBox.SelectedIndex == 8)
        {
            values = tables.Strings07;
        }
        else if (categoryComboBox.SelectedIndex == 9)
        {
            values = tables.Strings08;
        }
        else if (categoryComboBox.SelectedIndex == 10)
        {
            values = tables.Strings09;
        }
        else if (categoryComboBox.SelectedIndex == 11)
        {
            values = tables.Strings10;
        }
        else if (categoryComboBox.SelectedIndex == 12)
        {
            values = tables.Strings11;
        }
        else if (categoryComboBox.SelectedIndex == 13)
        {
            values = tables.Strings12;
        }
        if (values != null)
        {
            for (int i = 0; i < values.Length; i = checked(i + 1))
            {
                valueComboBox.Items.Add(values[i]);
            }
            // Count includes the blank item, so the drop-down shows every entry without scrolling.
            valueComboBox.MaxDropDownItems = valueComboBox.Items.Count;
        }
        this.SelectedCategory = Convert.ToString(categoryComboBox.SelectedItem);
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
        // okButton has no DialogResult of its own, so it is set here before closing.
        base.DialogResult = DialogResult.OK;
        base.Close();
    }

    private void ValueComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.SelectedValue = Convert.ToString(valueComboBox.SelectedItem);
    }

    private void CancelButton_Click(object sender, EventArgs e)
    {
        base.DialogResult = DialogResult.Cancel;
        base.Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls. The order of categoryComboBox's items must match the index checks in
    /// CategoryComboBox_SelectedIndexChanged. The form's AcceptButton and CancelButton let Enter
    /// and Escape trigger OK and Cancel.
    /// </summary>
    private void InitializeComponent()
    {
        this.categoryComboBox = new ComboBox();
        this.categoryLabel = new Label();
        this.valueLabel = new Label();
        this.valueComboBox = new ComboBox();
        this.okButton = new Button();
        this.cancelButton = new Button();
        base.SuspendLayout();
        this.categoryComboBox.FormattingEnabled = true;
        this.categoryComboBox.Location = new Point(75, 12);
        this.categoryComboBox.Items.AddRange(new object[]
        {
            "",
            StringTable.GetString(11439),
            StringTable.GetString(11409),
            StringTable.GetString(11392),
            StringTable.GetString(11359),
            StringTable.GetString(9184),
            StringTable.GetString(9154),
            StringTable.GetString(9131),
            StringTable.GetString(9102),
            StringTable.GetString(9075),
            StringTable.GetString(9039),
            StringTable.GetString(9019),
            StringTable.GetString(8999),
            StringTable.GetString(8967),
            StringTable.GetString(8943)
        });
        this.categoryComboBox.Name = StringTable.GetString(125743);
        this.categoryComboBox.Size = new Size(197, 21);
        this.categoryComboBox.TabIndex = 0;
        this.categoryComboBox.SelectedIndexChanged += new EventHandler(this.CategoryComboBox_SelectedIndexChanged);
        this.categoryLabel.AutoSize = true;
        this.categoryLabel.Location = new Point(17, 15);
        this.categoryLabel.Name = StringTable.GetString(8911);
        this.categoryLabel.Size = new Size(52, 13);
        this.categoryLabel.TabIndex = 1;
        this.categoryLabel.Text = StringTable.GetString(16965);
        this.valueLabel.AutoSize = true;
        this.valueLabel.Location = new Point(12, 42);
        this.valueLabel.Name = StringTable.GetString(23020);
        this.valueLabel.Size = new Size(37, 13);
        this.valueLabel.TabIndex = 3;
        this.valueLabel.Text = StringTable.GetString(8893);
        this.valueComboBox.FormattingEnabled = true;
        this.valueComboBox.Location = new Point(75, 39);
        this.valueComboBox.Name = StringTable.GetString(1792);
        this.valueComboBox.Size = new Size(197, 21);
        this.valueComboBox.TabIndex = 2;
        this.valueComboBox.SelectedIndexChanged += new EventHandler(this.ValueComboBox_SelectedIndexChanged);
        this.okButton.Location = new Point(116, 75);
        this.okButton.Name = StringTable.GetString(8917);
        this.okButton.Size = new Size(75, 23);
        this.okButton.TabIndex = 4;
        this.okButton.Text = StringTable.GetString(128332);
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new EventHandler(this.OkButton_Click);
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.cancelButton.Location = new Point(197, 75);
        this.cancelButton.Name = StringTable.GetString(16929);
        this.cancelButton.Size = new Size(75, 23);
        this.cancelButton.TabIndex = 5;
        this.cancelButton.Text = StringTable.GetString(11446);
        this.cancelButton.UseVisualStyleBackColor = true;
        this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
        base.AcceptButton = this.okButton;
        base.AutoScaleDimensions = new SizeF(6F, 13F);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.CancelButton = this.cancelButton;
        base.ClientSize = new Size(284, 110);
        base.Controls.Add(this.cancelButton);
        base.Controls.Add(this.okButton);
        base.Controls.Add(this.valueLabel);
        base.Controls.Add(this.valueComboBox);
        base.Controls.Add(this.categoryLabel);
        base.Controls.Add(this.categoryComboBox);
        base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        base.Name = StringTable.GetString(16957);
        base.StartPosition = FormStartPosition.CenterParent;
        base.Text = StringTable.GetString(11457);
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
