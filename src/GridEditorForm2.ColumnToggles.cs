/*
 * Handles the check-changed events of seven column toggles and one grid cell event on the editor
 * form. Each toggle handler follows one sequence: do nothing while the myu flag is set; if rku
 * reports false for its toggle field, ask for confirmation and either restore the toggle through
 * rjk and stop, or blank that column's cells across a range of grid rows and recompute totals;
 * then set the column's visibility from rku and pass a state-dependent string to
 * Store.OpenConnection, showing a message when it returns false. The seven handlers differ only in
 * the toggle field, the grid column field and the string ids.
 */
using System;
using System.Windows.Forms;

internal sealed partial class GridEditorForm2 : Form
{
    /// <summary>
    /// Toggle field ndt drives grid column nhs; both the cells blanked and the visibility set
    /// target nhs, so a change to one column field must be made in both places.
    /// </summary>
    private void Column1Toggle_CheckedChanged(object b, EventArgs d)
    {
        string e = "";
        // While myu is true, nothing below runs: no confirmation, no clearing, no visibility
        // change and no call to Store.
        if (this.myu)
        {
            return;
        }
        if (!SelfInstanceHolder312.rku(this.ndt))
        {
            // A declined confirmation puts the toggle back through rjk and returns before the
            // visibility or Store steps, so the column's cells keep their values.
            if (!this.ConfirmAction(StringTable.GetString(687880)))
            {
                SelfInstanceHolder294.rjk(this.ndt, ConstantProvider.ohc(3) != 0);
                return;
            }
            // Row indices run from ohc(1) up to, but not including, the count from sri minus
            // ohc(3). If the count is at or below that start, the body never runs. The checked
            // blocks make an overflow in the subtraction or the increment throw instead of
            // wrapping.
            for (int i = ConstantProvider.ohc(1); i < checked(GridCounter.sri(this.nfg) - ConstantProvider.ohc(3)); i = checked(i + ConstantProvider.ohc(3)))
            {
                CellWriter.sga(GridCellAccessor.qkb(this.nfg, CellTypeResolver.tih(this.nhs), i), "");
            }
            // Totals are recomputed once, after the whole row range has been blanked, not once per
            // cell.
            this.RecalculateColumnTotals();
        }
        // The initial empty value of e is always replaced here, so the string passed to
        // OpenConnection depends only on what rku reports for the toggle.
        e = SelfInstanceHolder312.rku(this.ndt) ? StringTable.GetString(687871) : StringTable.GetString(687828);
        ColumnVisibility.tfp(this.nhs, SelfInstanceHolder312.rku(this.ndt));
        // A false result only brings up a message box built from two string ids, with button and
        // icon styles cast from ohc values; cells already blanked and the visibility already set
        // are not rolled back.
        if (!this.Store.OpenConnection(e))
        {
            MessageDisplay.qef(StringTable.GetString(687531), StringTable.GetString(687474), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
        }
    }

    /// <summary>
    /// Same sequence as the first handler, with toggle field nds driving grid column nhp.
    /// </summary>
    private void Column2Toggle_CheckedChanged(object b, EventArgs d)
    {
        string e = "";
        if (this.myu)
        {
            return;
        }
        if (!SelfInstanceHolder312.rku(this.nds))
        {
            if (!this.ConfirmAction(StringTable.GetString(687468)))
            {
                SelfInstanceHolder294.rjk(this.nds, ConstantProvider.ohc(3) != 0);
                return;
            }
            // Blanks column nhp over the same row range and with the same overflow checks as the
            // first handler.
            for (int i = ConstantProvider.ohc(1); i < checked(GridCounter.sri(this.nfg) - ConstantProvider.ohc(3)); i = checked(i + ConstantProvider.ohc(3)))
            {
                CellWriter.sga(GridCellAccessor.qkb(this.nfg, CellTypeResolver.tih(this.nhp), i), "");
            }
            this.RecalculateColumnTotals();
        }
        e = SelfInstanceHolder312.rku(this.nds) ? StringTable.GetString(687457) : StringTable.GetString(687349);
        ColumnVisibility.tfp(this.nhp, SelfInstanceHolder312.rku(this.nds));
        if (!this.Store.OpenConnection(e))
        {
            MessageDisplay.qef(StringTable.GetString(687306), StringTable.GetString(687249), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
        }
    }

    /// <summary>
    /// Same sequence again, with toggle field ndr driving grid column nhr.
    /// </summary>
    private void Column3Toggle_CheckedChanged(object b, EventArgs d)
    {
        string e = "";
        if (this.myu)
        {
            return;
        }
        if (!SelfInstanceHolder312.rku(this.ndr))
        {
            if (!this.ConfirmAction(StringTable.GetString(754906)))
            {
                SelfInstanceHolder294.rjk(this.ndr, ConstantProvider.ohc(3) != 0);
                return;
            }
            for (int i = ConstantProvider.ohc(1); i < checked(GridCounter.sri(this.nfg) - ConstantProvider.ohc(3)); i = checked(i + ConstantProvider.ohc(3)))
            {
                CellWriter.sga(GridCellAccessor.qkb(this.nfg, CellTypeResolver.tih(this.nhr), i), "");
            }
            this.RecalculateColumnTotals();
        }
        // The visibility passed for nhr comes from a fresh rku read of ndr, not from the value
        // tested at the top of the handler.
        e = SelfInstanceHolder312.rku(this.ndr) ? StringTable.GetString(754890) : StringTable.GetString(754847);
        ColumnVisibility.tfp(this.nhr, SelfInstanceHolder312.rku(this.ndr));
        if (!this.Store.OpenConnection(e))
        {
            MessageDisplay.qef(StringTable.GetString(754788), StringTable.GetString(754695), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
        }
    }

    /// <summary>
    /// Same sequence, with toggle field ndq driving grid column nht.
    /// </summary>
    private void Column4Toggle_CheckedChanged(object b, EventArgs d)
    {
        string e = "";
        if (this.myu)
        {
            return;
        }
        if (!SelfInstanceHolder312.rku(this.ndq))
        {
            if (!this.ConfirmAction(StringTable.GetString(760799)))
            {
                SelfInstanceHolder294.rjk(this.ndq, ConstantProvider.ohc(3) != 0);
                return;
            }
            for (int i = ConstantProvider.ohc(1); i < checked(GridCounter.sri(this.nfg) - ConstantProvider.ohc(3)); i = checked(i + ConstantProvider.ohc(3)))
            {
                CellWriter.sga(GridCellAccessor.qkb(this.nfg, CellTypeResolver.tih(this.nht), i), "");
            }
            // Runs only on the confirmed path, so a toggle left unchanged by that branch causes no
            // recalculation.
            this.RecalculateColumnTotals();
        }
        e = SelfInstanceHolder312.rku(this.ndq) ? StringTable.GetString(760779) : StringTable.GetString(760736);
        ColumnVisibility.tfp(this.nht, SelfInstanceHolder312.rku(this.ndq));
        if (!this.Store.OpenConnection(e))
        {
            MessageDisplay.qef(StringTable.GetString(760676), StringTable.GetString(760602), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
        }
    }

    /// <summary>
    /// Same sequence, with toggle field ndo driving grid column nhu.
    /// </summary>
    private void Column5Toggle_CheckedChanged(object b, EventArgs d)
    {
        string e = "";
        if (this.myu)
        {
            return;
        }
        if (!SelfInstanceHolder312.rku(this.ndo))
        {
            if (!this.ConfirmAction(StringTable.GetString(760579)))
            {
                SelfInstanceHolder294.rjk(this.ndo, ConstantProvider.ohc(3) != 0);
                // Returning here also skips the OpenConnection call, so a cancelled change sends
                // nothing to Store.
                return;
            }
            for (int i = ConstantProvider.ohc(1); i < checked(GridCounter.sri(this.nfg) - ConstantProvider.ohc(3)); i = checked(i + ConstantProvider.ohc(3)))
            {
                CellWriter.sga(GridCellAccessor.qkb(this.nfg, CellTypeResolver.tih(this.nhu), i), "");
            }
            this.RecalculateColumnTotals();
        }
        e = SelfInstanceHolder312.rku(this.ndo) ? StringTable.GetString(760559) : StringTable.GetString(760516);
        ColumnVisibility.tfp(this.nhu, SelfInstanceHolder312.rku(this.ndo));
        if (!this.Store.OpenConnection(e))
        {
            MessageDisplay.qef(StringTable.GetString(760455), StringTable.GetString(760398), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
        }
    }

    /// <summary>
    /// Same sequence, with toggle field ndn driving grid column nhv.
    /// </summary>
    private void Column6Toggle_CheckedChanged(object b, EventArgs d)
    {
        string e = "";
        if (this.myu)
        {
            return;
        }
        if (!SelfInstanceHolder312.rku(this.ndn))
        {
            if (!this.ConfirmAction(StringTable.GetString(760374)))
            {
                SelfInstanceHolder294.rjk(this.ndn, ConstantProvider.ohc(3) != 0);
                return;
            }
            for (int i = ConstantProvider.ohc(1); i < checked(GridCounter.sri(this.nfg) - ConstantProvider.ohc(3)); i = checked(i + ConstantProvider.ohc(3)))
            {
                CellWriter.sga(GridCellAccessor.qkb(this.nfg, CellTypeResolver.tih(this.nhv), i), "");
            }
            this.RecalculateColumnTotals();
        }
        e = SelfInstanceHolder312.rku(this.ndn) ? StringTable.GetString(760367) : StringTable.GetString(760324);
        ColumnVisibility.tfp(this.nhv, SelfInstanceHolder312.rku(this.ndn));
        // Only the bool result of OpenConnection is checked; no exception handling surrounds the
        // call.
        if (!this.Store.OpenConnection(e))
        {
            MessageDisplay.qef(StringTable.GetString(760281), StringTable.GetString(760224), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
        }
    }

    /// <summary>
    /// Same sequence, with toggle field ndm driving grid column nhw.
    /// </summary>
    private void Column7Toggle_CheckedChanged(object b, EventArgs d)
    {
        string e = "";
        if (this.myu)
        {
            return;
        }
        if (!SelfInstanceHolder312.rku(this.ndm))
        {
            if (!this.ConfirmAction(StringTable.GetString(760197)))
            {
                SelfInstanceHolder294.rjk(this.ndm, ConstantProvider.ohc(3) != 0);
                return;
            }
            for (int i = ConstantProvider.ohc(1); i < checked(GridCounter.sri(this.nfg) - ConstantProvider.ohc(3)); i = checked(i + ConstantProvider.ohc(3)))
            {
                // The empty string written to each cell matches the one the other six handlers
                // write to their columns.
                CellWriter.sga(GridCellAccessor.qkb(this.nfg, CellTypeResolver.tih(this.nhw), i), "");
            }
            this.RecalculateColumnTotals();
        }
        e = SelfInstanceHolder312.rku(this.ndm) ? StringTable.GetString(760182) : StringTable.GetString(760139);
        ColumnVisibility.tfp(this.nhw, SelfInstanceHolder312.rku(this.ndm));
        if (!this.Store.OpenConnection(e))
        {
            MessageDisplay.qef(StringTable.GetString(759951), StringTable.GetString(759894), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
        }
    }

    /// <summary>
    /// Passes the two values that tjf and tjh read from the event args, plus the flag ohc(3) != 0,
    /// to UpdateDetailsCell; this handler itself checks neither value.
    /// </summary>
    private void GridCell_Handler(object b, DataGridViewCellEventArgs d)
    {
        this.UpdateDetailsCell(CellColumnIndexer.tjf(d), CellArgsReader.tjh(d), ConstantProvider.ohc(3) != 0);
    }
}
