using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class GridEditorForm : Form
{
    /// <summary>
    /// Event data that holds a caller-supplied list of strings; GetItems hands back the same list
    /// instance, so changes made through it are seen by every holder of the reference.
    /// </summary>
    public class ChangeEventArgs : EventArgs
    {
        private List<string> items;

        public ChangeEventArgs(List<string> _holder_list_proc_backup)
        {
            items = _holder_list_proc_backup;
        }

        public List<string> GetItems()
        {
            return items;
        }
    }

    internal delegate void ItemHandler(string _lbl_proc_stat);
}


/// <summary>
/// Per-cell paint state built by ActionTextColumn.Paint for each cell. Handlers read the row,
/// column, font and brushes, may swap the back brush, and the highlight flag decides which drawing
/// path Paint takes afterwards.
/// </summary>
[CLSCompliant(true)]
internal sealed class PaintArgs : EventArgs
{
    private int val_col_indx;
    private Brush main_cell_font_shade;
    private Brush cell_font_shade_clip;
    private Font cell_font;
    private int cell_index;
    private bool _val_mode;

    internal PaintArgs(int _cell_index, int _colindx, Font celfont, Brush gridrowcolo,
        Brush gridrowfontcolo)
    {
        cell_index = _cell_index;
        val_col_indx = _colindx;
        cell_font = celfont;
        main_cell_font_shade = gridrowcolo;
        cell_font_shade_clip = gridrowfontcolo;
        // The highlight flag is set once here and has no setter, so handlers can read it but
        // cannot change it.
        _val_mode = ConstantProvider.GetValue(1) != 0;
    }

    internal int GetColumnIndex()
    {
        return val_col_indx;
    }

    internal int GetRowIndex()
    {
        return cell_index;
    }

    internal Font GetFont()
    {
        return cell_font;
    }

    internal Brush GetBackBrush()
    {
        return main_cell_font_shade;
    }

    /// <summary>
    /// Paint reads the back brush only after the handlers have run, so a brush set here changes the
    /// fill of a cell that is not highlighted.
    /// </summary>
    internal void SetBackBrush(Brush val)
    {
        main_cell_font_shade = val;
    }

    internal Brush GetForeBrush()
    {
        return cell_font_shade_clip;
    }

    internal bool IsHighlighted()
    {
        return _val_mode;
    }
}


/// <summary>
/// DataGrid text column that raises a per-cell paint event so subscribers can recolour cells. It
/// also lets a cell be edited only when the grid's DataMember and this column's index match one of
/// several fixed rules.
/// </summary>
[CLSCompliant(true)]
internal sealed class ActionTextColumn : DataGridTextBoxColumn
{
    private SenderArgsHandler format_cell_foreColorEventHandler;
    private int cell_col_indx;
    internal bool isReadOnly;

    /// <summary>
    /// Lock-free unsubscribe. It reads the current delegate, builds the list without the handler,
    /// and publishes it with CompareExchange only if the field still holds the value it read.
    /// Otherwise it retries from the value another thread stored.
    /// </summary>
    internal void RemovePaintHandler(SenderArgsHandler val)
    {
        SenderArgsHandler tmp = null;
        var tmpformat_cell_foreColorEventHandler = format_cell_foreColorEventHandler;
        while (true)
        {
            var valformat_cell_foreColorEventHandler2 = tmpformat_cell_foreColorEventHandler;
            {
                tmp = (SenderArgsHandler)Delegate.Remove(valformat_cell_foreColorEventHandler2,
                    val);
                tmpformat_cell_foreColorEventHandler = System.Threading.Interlocked.CompareExchange(
                    ref format_cell_foreColorEventHandler, tmp, valformat_cell_foreColorEventHandler2);
                // A different reference means a concurrent add or remove happened between the read
                // and the exchange, so the removal is recomputed from that newer delegate.
                if (((object)tmpformat_cell_foreColorEventHandler != (object)valformat_cell_foreColorEventHandler2))
                    continue;
            }
            break;
        }
    }

    /// <summary>
    /// Lock-free subscribe using the same read, combine and compare-exchange retry loop as
    /// RemovePaintHandler.
    /// </summary>
    internal void AddPaintHandler(SenderArgsHandler val)
    {
        SenderArgsHandler tmp = null;
        var tmpformat_cell_foreColorEventHandler = format_cell_foreColorEventHandler;
        while (true)
        {
            var valformat_cell_foreColorEventHandler2 = tmpformat_cell_foreColorEventHandler;
            {
                tmp = (SenderArgsHandler)Delegate.Combine(valformat_cell_foreColorEventHandler2,
                    val);
                tmpformat_cell_foreColorEventHandler = System.Threading.Interlocked.CompareExchange(
                    ref format_cell_foreColorEventHandler, tmp, valformat_cell_foreColorEventHandler2);
                if (((object)tmpformat_cell_foreColorEventHandler != (object)valformat_cell_foreColorEventHandler2))
                    continue;
            }
            break;
        }
    }

    internal ActionTextColumn(int colIndx)
    {
        // The start value comes from a constant. The field is internal and writable, so other code
        // can change which Edit rules apply.
        isReadOnly = ConstantProvider.GetValue(3) != 0;
        cell_col_indx = colIndx;
    }

    protected override void Paint(Graphics gfx, Rectangle bounds, CurrencyManager _Source, int rowNum,
        Brush backBrush, Brush foreBrush, bool alignToRight)
    {
        // A fresh PaintArgs is made for every cell paint, so a brush swapped by a handler affects
        // only this cell.
        PaintArgs myArgs = new PaintArgs(rowNum, cell_col_indx,
            DataGridTableStyle.DataGrid.Font, backBrush, foreBrush);
        // Invoking a null delegate would throw, so handlers run only when at least one is
        // subscribed.
        if ((format_cell_foreColorEventHandler != null))
        {
            format_cell_foreColorEventHandler(this, myArgs);
        }

        // Highlighted cells use the base drawing with the original brushes, so any brush swapped
        // by a handler is ignored. Other cells are filled with the possibly swapped back brush,
        // and the value's text is drawn at the top-left corner of the bounds.
        if (myArgs.IsHighlighted())
        {
            base.Paint(gfx, bounds, _Source, rowNum, backBrush, foreBrush, alignToRight);
        }
        else
        {
            gfx.FillRectangle(myArgs.GetBackBrush(), bounds);
            gfx.DrawString(Convert.ToString(GetColumnValueAtRow(_Source, rowNum)),
                myArgs.GetFont(), myArgs.GetForeBrush(), bounds.X, bounds.Y);
        }

        // This keeps the grid's shared font from being disposed; only a font that differs from it
        // would be released.
        if (((object)myArgs.GetFont() != (object)DataGridTableStyle.DataGrid.Font))
        {
            ((myArgs.GetFont())).Dispose();
        }
    }

    /// <summary>
    /// Edit opens the editor only when at least one rule below holds. Otherwise base.Edit is never
    /// called, and the cell stays uneditable.
    /// </summary>
    protected override void Edit(CurrencyManager _Source, int rowNum, Rectangle bounds, bool @readonly,
        string val, bool isInstantText)
    {
        // For one DataMember, editing is allowed in either of two cases. In the first, isReadOnly
        // is set and the column index is above a threshold. In the second, the text in the row's
        // column at the constant index lacks a given substring, the row is at or past a limit, and
        // the column falls inside a bounded range that excludes one index.
        if ((isReadOnly && (cell_col_indx > ConstantProvider.GetValue(1)) &&
             (DataGridTableStyle.DataGrid.DataMember == StringTable.GetString(360940))) ||
            ((Convert.ToString(DataGridTableStyle.DataGrid[rowNum, ConstantProvider.GetValue(1)])
                  .IndexOf(StringTable.GetString(360912)) == -1) &&
             (rowNum >= ConstantProvider.GetValue(1)) &&
             (cell_col_indx != ConstantProvider.GetValue(38)) &&
             (cell_col_indx > ConstantProvider.GetValue(55)) &&
             (cell_col_indx < ConstantProvider.GetValue(145)) &&
             (DataGridTableStyle.DataGrid.DataMember == StringTable.GetString(360940))))
        {
            base.Edit(_Source, rowNum, bounds, @readonly, val, isInstantText);
        }

        // For another DataMember, editing is allowed when isReadOnly is set or the column is 0 or
        // one of four constant-indexed columns.
        if ((DataGridTableStyle.DataGrid.DataMember == StringTable.GetString(360910)) &&
            (isReadOnly || (cell_col_indx == 0) || (cell_col_indx == ConstantProvider.GetValue(3)) ||
             (cell_col_indx == ConstantProvider.GetValue(2)) || (cell_col_indx == ConstantProvider.GetValue(12)) ||
             (cell_col_indx == ConstantProvider.GetValue(18))))
        {
            base.Edit(_Source, rowNum, bounds, @readonly, val, isInstantText);
        }

        // For a third DataMember, editing is allowed when isReadOnly is set or the column is one
        // of two constant-indexed columns.
        if ((DataGridTableStyle.DataGrid.DataMember == StringTable.GetString(360894)) &&
            (isReadOnly || (cell_col_indx == ConstantProvider.GetValue(12)) ||
             (cell_col_indx == ConstantProvider.GetValue(13))))
        {
            base.Edit(_Source, rowNum, bounds, @readonly, val, isInstantText);
        }

        // The remaining DataMembers permit editing only through isReadOnly, with no column
        // restriction.
        if (isReadOnly && (DataGridTableStyle.DataGrid.DataMember == StringTable.GetString(360878)))
        {
            base.Edit(_Source, rowNum, bounds, @readonly, val, isInstantText);
        }

        if (isReadOnly && (DataGridTableStyle.DataGrid.DataMember == StringTable.GetString(360860)))
        {
            base.Edit(_Source, rowNum, bounds, @readonly, val, isInstantText);
        }

        if (isReadOnly && (DataGridTableStyle.DataGrid.DataMember == StringTable.GetString(360845)))
        {
            base.Edit(_Source, rowNum, bounds, @readonly, val, isInstantText);
        }
    }

    // Hidden constant of StatusResolver.ResolveStatus; 61 is -24, pinned by its state machine.
    internal static int DecodeState(int id) => id == 61 ? -24 : id;
}
