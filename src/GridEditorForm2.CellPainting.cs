using System;
using System.Windows.Forms;


using System.Data;
using System.Drawing;

using Microsoft.Win32;
using NorroRix.Properties;



sealed partial class GridEditorForm2 : Form
{
    private void ShowCellPanel()
    {
        if (MainGrid.CurrentRow == null)
        {
            return;
        }
        ApplyPanelVisibility();
        PerformLayout();
        if (MainGrid.CurrentRow.Index == 0)
        {
            FilterPanel.Visible = !false;
            FilterPanel.Refresh();
            return;
        }
        if (MainGrid.CurrentRow.Index == 1)
        {
            ToolbarPanel.Visible = !false;
            ToolbarPanel.Refresh();
            return;
        }
        if (MainGrid.CurrentRow.Index == 2)
        {
            HeaderPanel.Visible = !false;
            HeaderPanel.Refresh();
            return;
        }
        if (MainGrid.CurrentRow.Index == 3)
        {
            RetentionPanel.Visible = !false;
            RetentionPanel.Refresh();
            return;
        }
        if (MainGrid.CurrentRow.Index == 4)
        {
            FooterPanel.Visible = !false;
            FooterPanel.Refresh();
            return;
        }
        if (MainGrid.CurrentRow.Index == 5)
        {
            ScheduleOptionsPanel.Visible = !false;
            ScheduleOptionsPanel.Refresh();
            return;
        }
        if (MainGrid.CurrentRow.Index == 6)
        {
            ContentPanel.Visible = !false;
            ContentPanel.Refresh();
            return;
        }
        if (MainGrid.CurrentRow.Index == 7)
        {
            SidebarPanel.Visible = !false;
            SidebarPanel.Refresh();
            return;
        }
        if (MainGrid.CurrentRow.Index == 8)
        {
            OptionsPanel.Visible = !false;
            OptionsPanel.Refresh();
            return;
        }
        if (MainGrid.CurrentRow.Index == 9)
        {
            ActionsPanel.Visible = !false;
            ActionsPanel.Refresh();
            return;
        }
        if (MainGrid.CurrentRow.Index == 10)
        {
            PreviewPanel.Visible = !false;
            PreviewPanel.Refresh();
            return;
        }
        if (MainGrid.CurrentRow.Index == 11)
        {
            SummaryPanel.Visible = !false;
            SummaryPanel.Refresh();
            return;
        }
        if (MainGrid.CurrentRow.Index == 12)
        {
            StatusPanel.Visible = !false;
            StatusPanel.Refresh();
            return;
        }
        if (MainGrid.CurrentRow.Index == 13)
        {
            ScopePanel.Visible = !false;
            ScopePanel.Refresh();
            return;
        }
        if (MainGrid.CurrentRow.Index == 14)
        {
            NotesPanel.Visible = !false;
            NotesPanel.Refresh();
            return;
        }
        if (MainGrid.CurrentRow.Index == 15)
        {
            LogPanel.Visible = !false;
            LogPanel.Refresh();
            return;
        }
        if (MainGrid.CurrentRow.Index == 16)
        {
            DetailsPanel.Visible = !false;
            DetailsPanel.Refresh();
            return;
        }
        if (MainGrid.CurrentRow.Index == 17)
        {
            FilterOptionsPanel.Visible = !false;
            FilterOptionsPanel.Refresh();
        }
    }

    private void PaintCell(object sender, DataGridViewCellPaintingEventArgs e)
    {
        Bitmap bmp = null;
        if (e.RowIndex == MainGrid.CurrentRow.Index)
        {
            bmp = Resources.gridpanelselectrightfade;
            e.PaintBackground(e.CellBounds, true);
            if (e.RowIndex == 0)
            {
                e.Graphics.DrawImage(bmp, e.CellBounds.X + e.CellBounds.Width - bmp.Width - 55, e.CellBounds.Top + 1, bmp.Width + 32, bmp.Height + 5);
            }
            else
            {
                e.Graphics.DrawImage(bmp, e.CellBounds.X + e.CellBounds.Width - bmp.Width - 55, e.CellBounds.Top, bmp.Width + 32, bmp.Height + 5);
            }
            e.PaintContent(e.CellBounds);
        }
        else
        {
            e.PaintBackground(e.CellBounds, true);
            e.PaintContent(e.CellBounds);
        }
        e.Handled = !false;
    }

    private void OnFormPaint(object sender, PaintEventArgs e)
    {
        base.OnPaint(e);
    }

    private bool ValidateEntry(string Value, string FieldName, bool blnRaw)
    {
        string query = "";
        if (isLoading2)
        {
            return true;
        }
        if (blnRaw == false)
        {
            Value = Value.Replace(StringTable.GetString(609796), StringTable.GetString(609787));
            Value = StringTable.GetString(609796) + Value + StringTable.GetString(609796);
        }
        if (FieldName != null)
        {
            if (FieldName == StringTable.GetString(609753))
            {
                query = StringTable.GetString(615052) + Value;
            }
            else if (FieldName == StringTable.GetString(617199))
            {
                query = StringTable.GetString(614995) + Value;
            }
            else if (FieldName == StringTable.GetString(617921))
            {
                query = StringTable.GetString(614942) + Value;
            }
            else if (FieldName == StringTable.GetString(617186))
            {
                query = StringTable.GetString(614876) + Value;
                Store.OpenConnection(query);
                query = StringTable.GetString(614843) + Value.Trim();
            }
            else if (FieldName == StringTable.GetString(617879))
            {
                query = StringTable.GetString(614771) + Value;
                Store.OpenConnection(query);
                query = StringTable.GetString(614734) + Value.Trim();
            }
            else if (FieldName == StringTable.GetString(617851))
            {
                query = StringTable.GetString(614683) + Value;
            }
            else if (FieldName == StringTable.GetString(617872))
            {
                query = StringTable.GetString(614620) + Value;
            }
            else if (FieldName == StringTable.GetString(617701))
            {
                query = StringTable.GetString(614574) + Value;
            }
            else if (FieldName == StringTable.GetString(617495))
            {
                query = StringTable.GetString(614530) + Value;
            }
            else if (FieldName == StringTable.GetString(617865))
            {
                query = StringTable.GetString(614481) + Value;
            }
            else if (FieldName == StringTable.GetString(617485))
            {
                query = StringTable.GetString(614435) + Value;
            }
            else if (FieldName == StringTable.GetString(609545))
            {
                query = StringTable.GetString(616438) + Value;
            }
            else if (FieldName == StringTable.GetString(617768))
            {
                query = StringTable.GetString(616390) + Value;
            }
            else if (FieldName == StringTable.GetString(607054))
            {
                query = StringTable.GetString(616340) + Value;
            }
            else if (FieldName == StringTable.GetString(617945))
            {
                query = StringTable.GetString(616292) + Value;
            }
            else if (FieldName == StringTable.GetString(617937))
            {
                query = StringTable.GetString(616244) + Value;
            }
            else if (FieldName == StringTable.GetString(607040))
            {
                query = StringTable.GetString(616196) + Value;
            }
            else if (FieldName == StringTable.GetString(617858))
            {
                query = StringTable.GetString(616147) + Value;
            }
            else if (FieldName == StringTable.GetString(607854))
            {
                query = StringTable.GetString(616101) + Value;
            }
            else if (FieldName == StringTable.GetString(617479))
            {
                query = StringTable.GetString(616044) + Value;
            }
            else if (FieldName == StringTable.GetString(617757))
            {
                query = StringTable.GetString(615994) + Value;
            }
            else if (FieldName == StringTable.GetString(617472))
            {
                query = StringTable.GetString(615944) + Value;
            }
            else if (FieldName == StringTable.GetString(617929))
            {
                query = StringTable.GetString(615892) + Value;
            }
            else if (FieldName == StringTable.GetString(617746))
            {
                query = StringTable.GetString(615822) + Value;
            }
            else if (FieldName == StringTable.GetString(617735))
            {
                query = StringTable.GetString(615771) + Value;
            }
            else if (FieldName == StringTable.GetString(615382))
            {
                query = StringTable.GetString(615720) + Value;
            }
            else if (FieldName == StringTable.GetString(615362))
            {
                query = StringTable.GetString(615663) + Value;
            }
            else if (FieldName == StringTable.GetString(615399))
            {
                query = StringTable.GetString(615602) + Value;
            }
            else if (FieldName == StringTable.GetString(617907))
            {
                query = StringTable.GetString(615552) + Value;
            }
            else if (FieldName == StringTable.GetString(617893))
            {
                query = StringTable.GetString(615514) + Value;
            }
            else if (FieldName == StringTable.GetString(615324))
            {
                query = StringTable.GetString(615476) + Value;
            }
            else if (FieldName == StringTable.GetString(615267))
            {
                query = StringTable.GetString(615425) + Value;
            }
            else if (FieldName == StringTable.GetString(615224))
            {
                query = StringTable.GetString(621513) + Value;
            }
            else if (FieldName == StringTable.GetString(615203))
            {
                query = StringTable.GetString(621468) + Value;
            }
            else if (FieldName == StringTable.GetString(615343))
            {
                query = StringTable.GetString(621413) + Value;
            }
            else if (FieldName == StringTable.GetString(615185))
            {
                query = StringTable.GetString(621349) + Value;
            }
            else if (FieldName == StringTable.GetString(615151))
            {
                query = StringTable.GetString(621286) + Value;
            }
            else if (FieldName == StringTable.GetString(615168))
            {
                query = StringTable.GetString(621229) + Value;
            }
            else if (FieldName == StringTable.GetString(615118))
            {
                query = StringTable.GetString(621177) + Value;
            }
            else if (FieldName == StringTable.GetString(615094))
            {
                query = StringTable.GetString(621127) + Value;
            }
            else if (FieldName == StringTable.GetString(615072))
            {
                query = StringTable.GetString(621068) + Value;
            }
        }

        if (Store.OpenConnection(query) == false)
        {
            return false;
        }
        return true;
    }
}
