using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Windows.Forms;
using System.Security.Cryptography;
using NorroRix;

sealed partial class GridEditorForm2 : Form
{
    protected sealed override void Dispose(bool disposing)
    {
        if (disposing != false)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    private IContainer components;
    private DataGridView dataGrid;
    private DataGridViewTextBoxColumn SizeColumn;

    void HandleCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
        if (e.ColumnIndex < SizeColumn.Index)
        {
            return;
        }
        Rectangle r = new Rectangle(e.CellBounds.X + 3, e.CellBounds.Y + 3, e.CellBounds.Width - 13, e.CellBounds.Height - 13);
        using (Brush gridBrush = new SolidBrush(dataGrid.GridColor), backColorBrush = new SolidBrush(e.CellStyle.BackColor))
        using (Pen gridLinePen = new Pen(gridBrush))
        {

            e.Graphics.FillRectangle(backColorBrush, e.CellBounds);
            switch (e.ColumnIndex - SizeColumn.Index)
            {
                case 0:
                    e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left,
                        e.CellBounds.Bottom - 3, e.CellBounds.Right - 3,
                        e.CellBounds.Bottom - 3);
                    break;
                case 1:
                    if (e.Value != null)
                    {
                        e.PaintBackground(r, true);
                    }
                    else
                    {
                        e.Graphics.DrawString(dataGrid.Columns[e.ColumnIndex].HeaderText, e.CellStyle.Font, Brushes.Gray, e.CellBounds.X + 2,
                            e.CellBounds.Y + 2, StringFormat.GenericDefault);
                    }
                    break;
                case 2:
                    e.PaintBackground(r, true);
                    break;
                case 3:
                    e.Graphics.DrawLine(gridLinePen, e.CellBounds.Right - 3,
    e.CellBounds.Top, e.CellBounds.Right - 3,
    e.CellBounds.Bottom);
                    break;
                default:
                    if (e.Value == null || Convert.ToString(e.Value).Trim() == "")
                    {
                        e.Graphics.DrawString(dataGrid.Columns[e.ColumnIndex].HeaderText, e.CellStyle.Font, Brushes.Gray, e.CellBounds.X + 2,
                            e.CellBounds.Y + 2, StringFormat.GenericDefault);
                    }
                    else
                    {
                        if ((e.State & DataGridViewElementStates.Selected) != 0)
                        {
                            e.Graphics.DrawString((string)e.Value, e.CellStyle.Font, new SolidBrush(e.CellStyle.SelectionForeColor), e.CellBounds.X + 2,
                            e.CellBounds.Y + 2, StringFormat.GenericDefault);
                        }
                        else
                        {
                            e.Graphics.DrawString((string)e.Value, e.CellStyle.Font, new SolidBrush(e.CellStyle.ForeColor), e.CellBounds.X + 2,
                            e.CellBounds.Y + 2, StringFormat.GenericDefault);
                        }

                    }
                    break;
            }

            e.Handled = true;
        }
    }
}
