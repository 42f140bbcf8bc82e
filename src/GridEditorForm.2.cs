#region Using directives

using System.Data.OleDb;
using System.Windows.Forms;

#endregion

internal sealed partial class GridEditorForm : Form
{
}
