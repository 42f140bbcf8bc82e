using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// The section chooser of MainForm.OnOpenDocumentClick: the user ticks report sections and
/// closes with Print (OK), Preview (Yes) or Export (No); fmi is then the ticked section keys in
/// list order, which MainForm queues in itemNames.
/// </summary>
internal sealed class ResultContext : Form
{
    // The section keys MainForm.OnPrintPage prints, in its order.
    private static readonly int[] SectionKeys =
    {
        768940, 768874, 768801, 768726, 768708, 768660, 768586, 768522, 768461, 768305, 768258, 768193, 768140, 770008,
        769936, 769853, 769612, 769529, 769208, 766973, 766878, 766761, 766676, 766586, 766483, 766337, 776339, 778238,
        778083, 777981, 777882, 777745, 777663, 777542, 777354, 777227, 774937, 774815, 774585, 774442, 774313, 774157,
        775520, 775185, 780997, 780503, 782124, 781760, 781402, 779044, 778528, 778473, 778268
    };

    internal ReportModel fmj;

    private readonly CheckedListBox sections = new CheckedListBox();

    internal ResultContext()
    {
        foreach (int key in SectionKeys)
            sections.Items.Add(StringTable.GetString(key));
        sections.CheckOnClick = true;
        sections.SetBounds(12, 12, 296, 340);
        Controls.Add(sections);
        AddButton("Print", DialogResult.OK, 12);
        AddButton("Preview", DialogResult.Yes, 87);
        AddButton("Export", DialogResult.No, 162);
        CancelButton = AddButton("Cancel", DialogResult.Cancel, 237);
        ClientSize = new System.Drawing.Size(320, 395);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
    }

    internal List<string> fmi
    {
        get
        {
            var keys = new List<string>();
            foreach (object item in sections.CheckedItems)
                keys.Add((string)item);
            return keys;
        }
    }

    private Button AddButton(string text, DialogResult result, int x)
    {
        var button = new Button { Text = text, DialogResult = result };
        button.SetBounds(x, 360, 71, 25);
        Controls.Add(button);
        return button;
    }
}
