/*
 * Fills two grids of the form from record lists, shows a progress panel while doing so, and keeps
 * grid sorting and the filter list in step. LoadPrimaryGrid and LoadSecondaryGrid follow one
 * pattern: save and clear a sort option in Options, fetch records through Store.FillRecordMaps,
 * add a row only for names not yet in column 1, then restore the option and call
 * ApplySummarySorting or ApplySecondarySorting. The shared isLoading2 flag is set around grid
 * changes that handlers should ignore, and ApplySummarySorting, ApplySecondarySorting and
 * ApplyFilterText all return early while it is true, so the loaders clear it before calling the
 * sorting methods. PopulateFilterList rebuilds filterBox2 from a fixed list of codes matched
 * against lookupScopeCombo's value, and OnGridSortCompare takes over the comparison for one cell
 * case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

internal sealed partial class GridEditorForm2 : Form
{
    /// <summary>
    /// Loads records into FileGrid, one row per distinct trimmed name. The progress panel and the
    /// dok option are set up first, and both are put back on the normal path and in the catch
    /// block.
    /// </summary>
    private void LoadPrimaryGrid(object sender, EventArgs e)
    {
        // The caller's dok setting is kept here and written back on both exits of the try, so a
        // failed load does not leave sorting switched off.
        bool savedSorting = this.Options.dok;
        ArrayList records = ListFactory2.qcv();
        // With dok false, ApplySummarySorting does not sort while rows are being added. Each new
        // row is then still at index count - 2 when its name and cell update are written. One sort
        // is done at the end if the option was on.
        this.Options.dok = false;
        // The label text comes from the string table, so the wording is not in this code.
        SelfInstanceHolder302.rka(this.encodingLabel, StringTable.GetString(823049));
        // The panel is turned on with true here and turned off with false after the try and in the
        // catch block.
        SelfInstanceHolder303.rkc(this.encodingPanel, true);
        ActionRunnerE.stg(this.encodingPanel);
        // The progress control is reset here before the record count is known. Its maximum is set
        // only after FillRecordMaps has filled records.
        ActionRunnerC.qhl(this.encodingProgress, 0);
        ActionRunnerA.qhn(this.encodingProgress, 0);
        ActionRunnerD.qhp(this.encodingProgress, 1);
        // Centers the panel on the form. For example, a form 800 wide and a panel 300 wide give
        // 800 / 2 - 300 / 2 = 250. Both halves use integer division, so odd sizes round down.
        ControlCenterX.tkp(this.encodingPanel, (ControlWidthReader.sjc(this) / 2) - (ControlWidthMeasure.sns(this.encodingPanel) / 2));
        ControlCenterY.tkh(this.encodingPanel, (ControlHeightReader.sji(this) / 2) - (ControlHeightMeasure.ubo(this.encodingPanel) / 2));
        try
        {
            // records is passed by ref, so FillRecordMaps may fill or replace the list. Rows are
            // loaded only when it returns false. When it returns true, nothing is added, but the
            // panel is still hidden and dok is still restored after the try.
            if (this.Store.FillRecordMaps(ref records, StringTable.GetString(823036), StringTable.GetString(823028), "", false) == false)
            {
                // The progress maximum is the record count. With no records the loop is skipped,
                // and the current cell is set afterwards only when a data row exists.
                ProgressHelper.qdv(this.encodingProgress, ListCounter.qdr(records));
                // The record count is read again on each pass, so the loop follows the list as it
                // is after FillRecordMaps.
                for (int index = 0; index < ListCounter.qdr(records); index++)
                {
                    // Each element is cast to Hashtable. An element of another type throws here,
                    // and the catch block restores state and rethrows. The name is trimmed once
                    // here and compared trimmed below.
                    string name = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc((Hashtable)ListAccess.qdb(records, index), StringTable.GetString(823019))));
                    bool found = false;
                    // Starts at row 0, so every data row of FileGrid is compared. Stops before the
                    // last row. A row just added at count - 2 is inside this range, so a name
                    // repeated later in records matches it and is not added twice.
                    for (int row = 0; row < GridCounter.sri(this.FileGrid) - 1; row++)
                    {
                        // Cells with a null value are skipped, so empty cells never count as a
                        // match.
                        if (CellValueReader.qjz(GridCellAccessor.qkb(this.FileGrid, 1, row)) != null)
                        {
                            // Column 1 holds the names. The match uses pmg on trimmed text on both
                            // sides. For example, a cell holding " A " matches a record name "A".
                            if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(this.FileGrid, 1, row)))), StringTrimmer.pmy(name)))
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                    // As a worked case: with a row count of 1 the scan compares nothing, so the
                    // first name is added and lands at index 0 once the count is 2. The next
                    // record's scan (row < 1) then reaches that row.
                    if (found == false)
                    {
                        // The flag is on while the row is created and the name is written, so
                        // handlers that check isLoading2 ignore those grid changes.
                        this.isLoading2 = true;
                        ColumnCounter.thz(GridRows.qjt(this.FileGrid));
                        // AddFileRow gets the index of the second-to-last row, the same index used
                        // for the name write and UpdateFileCell below.
                        this.AddFileRow(ColumnEnd.ten(GridRows.qjt(this.FileGrid)) - 2);
                        CellWriter.sga(GridCellAccessor.qkb(this.FileGrid, 1, ColumnEnd.ten(GridRows.qjt(this.FileGrid)) - 2), name);
                        // Progress advances only when a row is added, so records matched as
                        // duplicates do not move it.
                        ProgressReset.qdz(this.encodingProgress);
                        UiPump.qeb();
                        // Cleared before UpdateFileCell so that UpdateFileCell runs with the flag off, unlike the row
                        // creation and the cell write above.
                        this.isLoading2 = false;
                        // Column 1 is the name column just written. UpdateFileCell receives the
                        // same row index as AddFileRow.
                        this.UpdateFileCell(ColumnEnd.ten(GridRows.qjt(this.FileGrid)) - 2, 1);
                    }
                }
                // The current cell moves to column 1 of the second-to-last row while handlers are
                // suppressed. The check for at least 2 rows keeps the index count - 2 from going
                // negative.
                this.isLoading2 = true;
                if (ColumnEnd.ten(GridRows.qjt(this.FileGrid)) >= 2)
                {
                    CellValueSetter.tgh(this.FileGrid, CellIndex.tlh(CollectionIndexer.tlf(CellIndexGetter.qjv(GridRows.qjt(this.FileGrid), ColumnEnd.ten(GridRows.qjt(this.FileGrid)) - 2)), 1));
                }
                // The flag must be false before ApplySummarySorting runs after the try, because
                // that method does nothing while it is set.
                this.isLoading2 = false;
            }
        }
        catch (System.Exception ex)
        {
            // The catch block repeats the cleanup of the normal path. It also clears isLoading2
            // first, since the exception may have come while the flag was true and
            // ApplySummarySorting would otherwise skip its work. The exception is then thrown on.
            SelfInstanceHolder303.rkc(this.encodingPanel, false);
            this.isLoading2 = false;
            this.Options.dok = savedSorting;
            this.ApplySummarySorting();
            throw ex;
        }
        // Reached only when no exception occurred, whether or not FillRecordMaps allowed the loop
        // to run.
        SelfInstanceHolder303.rkc(this.encodingPanel, false);
        this.Options.dok = savedSorting;
        this.ApplySummarySorting();
    }
    /// <summary>
    /// Loads records into DetailsGrid in the same way as LoadPrimaryGrid, with the dol option and
    /// ApplySecondarySorting in place of dok and ApplySummarySorting. After loading it also calls
    /// RecalculateColumnTotals.
    /// </summary>
    private void LoadSecondaryGrid(object sender, EventArgs e)
    {
        ArrayList records = ListFactory2.qcv();
        SelfInstanceHolder302.rka(this.encodingLabel, StringTable.GetString(823014));
        SelfInstanceHolder303.rkc(this.encodingPanel, true);
        ActionRunnerE.stg(this.encodingPanel);
        ActionRunnerC.qhl(this.encodingProgress, 0);
        ActionRunnerA.qhn(this.encodingProgress, 0);
        ActionRunnerD.qhp(this.encodingProgress, 1);
        // Unlike the primary load, the panel is centered using FooterPanel's size rather than the
        // form's. For example, a footer 600 by 120 and a panel 300 by 60 give a position of (150,
        // 30).
        ControlCenterX.tkp(this.encodingPanel, (ControlWidthMeasure.sns(this.FooterPanel) / 2) - (ControlWidthMeasure.sns(this.encodingPanel) / 2));
        ControlCenterY.tkh(this.encodingPanel, (ControlHeightMeasure.ubo(this.FooterPanel) / 2) - (ControlHeightMeasure.ubo(this.encodingPanel) / 2));
        // dol is read here but cleared only inside the if below. When FillRecordMaps returns true,
        // the restore after the try writes back the value it already had.
        bool savedSorting = this.Options.dol;
        try
        {
            if (this.Store.FillRecordMaps(ref records, StringTable.GetString(823001), StringTable.GetString(822993), "", false) == false)
            {
                ProgressHelper.qdv(this.encodingProgress, ListCounter.qdr(records));
                // dol is turned off only after records are fetched. ApplySecondarySorting
                // therefore does not sort DetailsGrid while rows are added at count - 2.
                this.Options.dol = false;
                for (int index = 0; index < ListCounter.qdr(records); index++)
                {
                    // The name comes from a different key than in the primary load, again read
                    // through the string table and trimmed.
                    string name = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc((Hashtable)ListAccess.qdb(records, index), StringTable.GetString(822984))));
                    bool found = false;
                    // Like the primary grid, this scan starts at row 0 and stops before the last
                    // row.
                    for (int row = 0; row < GridCounter.sri(this.DetailsGrid) - 1; row++)
                    {
                        if (CellValueReader.qjz(GridCellAccessor.qkb(this.DetailsGrid, 1, row)) != null)
                        {
                            // Both sides also go through psr after pmy, so the match here is not
                            // the same test as in FileGrid. Only the comparison uses the psr form;
                            // the name written into the row is the pmy-trimmed one.
                            if (StringEquality.pmg(StringTrimmer2.psr(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(this.DetailsGrid, 1, row))))), StringTrimmer2.psr(StringTrimmer.pmy(name))))
                            {
                                found = true;
                                break;
                            }
                        }
                    }

                    if (!found)
                    {
                        // Here the flag covers only the row creation. AddDetailsRow, the name write and UpdateDetailsCell
                        // all run with isLoading2 false, so handlers that check the flag do react
                        // to them.
                        this.isLoading2 = true;
                        // Only the row creation is covered by the flag, unlike the primary load.
                        ColumnCounter.thz(GridRows.qjt(this.DetailsGrid));
                        this.isLoading2 = false;
                        this.AddDetailsRow(ColumnEnd.ten(GridRows.qjt(this.DetailsGrid)) - 2);
                        // Here the progress step and UI pump come before the name is written. In
                        // the primary load they come after it.
                        ProgressReset.qdz(this.encodingProgress);
                        UiPump.qeb();
                        CellWriter.sga(GridCellAccessor.qkb(this.DetailsGrid, 1, ColumnEnd.ten(GridRows.qjt(this.DetailsGrid)) - 2), name);
                        // The name column is 1. The third argument false is passed through to
                        // UpdateDetailsCell unchanged.
                        this.UpdateDetailsCell(ColumnEnd.ten(GridRows.qjt(this.DetailsGrid)) - 2, 1, false);
                    }
                }
                // Moves the current cell to column 1 of the second-to-last row, when a data row
                // exists, while handlers are suppressed.
                this.isLoading2 = true;
                // Same guard as the primary load. The row count must be at least 2 for index count
                // - 2 to exist.
                if (ColumnEnd.ten(GridRows.qjt(this.DetailsGrid)) >= 2)
                {
                    CellValueSetter.tgh(this.DetailsGrid, CellIndex.tlh(CollectionIndexer.tlf(CellIndexGetter.qjv(GridRows.qjt(this.DetailsGrid), ColumnEnd.ten(GridRows.qjt(this.DetailsGrid)) - 2)), 1));
                }
                this.isLoading2 = false;
                // Totals are recalculated only when FillRecordMaps returned false. They run after
                // the last row is added and the current cell is set, and they are not run in the
                // catch block.
                this.RecalculateColumnTotals();
            }
        }
        catch (System.Exception ex)
        {
            // The flag is cleared before ApplySecondarySorting, which otherwise does nothing. dol
            // is restored before the call so the sort follows the caller's setting.
            this.isLoading2 = false;
            SelfInstanceHolder303.rkc(this.encodingPanel, false);
            this.Options.dol = savedSorting;
            this.ApplySecondarySorting();
            throw ex;
        }
        SelfInstanceHolder303.rkc(this.encodingPanel, false);
        this.Options.dol = savedSorting;
        this.ApplySecondarySorting();
    }
    /// <summary>
    /// Handles sort comparison only when the resolved cell type is 1. In every other case e is left
    /// as it came, and the grid's own comparison applies.
    /// </summary>
    private void OnGridSortCompare(object sender, DataGridViewSortCompareEventArgs e)
    {
        if (CellTypeResolver.tih(cit.uli(e)) == 1)
        {
            // FileGrid is passed, not sender, and both it and e go by ref with the fixed argument
            // 1 and five values of ConstantProvider.ohc(142).
            bq.eao(ref this.FileGrid, ref e, 1, ConstantProvider.ohc(142), ConstantProvider.ohc(142), ConstantProvider.ohc(142), ConstantProvider.ohc(142), ConstantProvider.ohc(142));
            // Called only after bq.eao, with true, inside the same case.
            CellPaintEnd.tin(e, true);
        }
    }
    /// <summary>
    /// Sorts three grids together, each by a fixed column. It does nothing while isLoading2 is set
    /// or dok is off, which is how the loaders hold it back.
    /// </summary>
    private void ApplySummarySorting()
    {
        if (this.isLoading2 == false)
        {
            if (this.Options.dok)
            {
                // FileGrid sorts by column 1, the name column that LoadPrimaryGrid compares
                // against, while the other two grids sort by column 0. All three sort ascending.
                GridSorter.tgp(this.FileGrid, ColumnAccessor.shk(ColumnAccess.ssi(this.FileGrid), 1), ListSortDirection.Ascending);
                GridSorter.tgp(this.detailGrid2, ColumnAccessor.shk(ColumnAccess.ssi(this.detailGrid2), 0), ListSortDirection.Ascending);
                GridSorter.tgp(this.summaryGrid, ColumnAccessor.shk(ColumnAccess.ssi(this.summaryGrid), 0), ListSortDirection.Ascending);
            }
        }
    }
    /// <summary>
    /// Does nothing while isLoading2 is true. AdjustGrid runs whether or not dol is set; only the sort
    /// depends on dol.
    /// </summary>
    private void ApplySecondarySorting()
    {
        if (this.isLoading2 == false)
        {
            if (this.Options.dol)
            {
                // DetailsGrid sorts ascending by column 1, the column LoadSecondaryGrid writes
                // names into.
                GridSorter.tgp(this.DetailsGrid, ColumnAccessor.shk(ColumnAccess.ssi(this.DetailsGrid), 1), ListSortDirection.Ascending);
            }
            // AdjustGrid runs after the sort, so it sees the rows in their new order.
            this.AdjustGrid(this.DetailsGrid);
        }
    }
    /// <summary>
    /// Fills filterBox2 with a leading string-table entry followed by every code from a fixed list
    /// whose start, as cut by SubstringFromStart(…, 2), equals the same cut of lookupScopeCombo's
    /// value.
    /// </summary>
    private void PopulateFilterList(object sender, EventArgs e)
    {
        string prefix;
        // The codes are added in this fixed order. That order is kept in filterBox2, because the
        // loop below appends matches in list order.
        List<string> codes = ListFactory3.qdf();
        ListAdder.qdh(codes, StringTable.GetString(823364));
        ListAdder.qdh(codes, StringTable.GetString(823340));
        ListAdder.qdh(codes, StringTable.GetString(823316));
        ListAdder.qdh(codes, StringTable.GetString(825340));
        ListAdder.qdh(codes, StringTable.GetString(825316));
        ListAdder.qdh(codes, StringTable.GetString(825292));
        ListAdder.qdh(codes, StringTable.GetString(825268));
        ListAdder.qdh(codes, StringTable.GetString(825244));
        ListAdder.qdh(codes, StringTable.GetString(825220));
        ListAdder.qdh(codes, StringTable.GetString(825196));
        ListAdder.qdh(codes, StringTable.GetString(825172));
        ListAdder.qdh(codes, StringTable.GetString(825149));
        ListAdder.qdh(codes, StringTable.GetString(823681));
        ListAdder.qdh(codes, StringTable.GetString(823654));
        ListAdder.qdh(codes, StringTable.GetString(823627));
        ListAdder.qdh(codes, StringTable.GetString(823600));
        ListAdder.qdh(codes, StringTable.GetString(823573));
        ListAdder.qdh(codes, StringTable.GetString(823546));
        ListAdder.qdh(codes, StringTable.GetString(823520));
        ListAdder.qdh(codes, StringTable.GetString(823494));
        ListAdder.qdh(codes, StringTable.GetString(823468));
        ListAdder.qdh(codes, StringTable.GetString(823442));
        ListAdder.qdh(codes, StringTable.GetString(823416));
        ListAdder.qdh(codes, StringTable.GetString(823390));
        ListAdder.qdh(codes, StringTable.GetString(824496));
        ListAdder.qdh(codes, StringTable.GetString(824470));
        ListAdder.qdh(codes, StringTable.GetString(824444));
        ListAdder.qdh(codes, StringTable.GetString(824416));
        ListAdder.qdh(codes, StringTable.GetString(824388));
        ListAdder.qdh(codes, StringTable.GetString(824360));
        ListAdder.qdh(codes, StringTable.GetString(824332));
        ListAdder.qdh(codes, StringTable.GetString(830448));
        ListAdder.qdh(codes, StringTable.GetString(830420));
        ListAdder.qdh(codes, StringTable.GetString(830392));
        ListAdder.qdh(codes, StringTable.GetString(830364));
        ListAdder.qdh(codes, StringTable.GetString(830336));
        ListAdder.qdh(codes, StringTable.GetString(831207));
        ListAdder.qdh(codes, StringTable.GetString(831179));
        ListAdder.qdh(codes, StringTable.GetString(831154));
        ListAdder.qdh(codes, StringTable.GetString(831129));
        ListAdder.qdh(codes, StringTable.GetString(831104));
        ListAdder.qdh(codes, StringTable.GetString(831079));
        ListAdder.qdh(codes, StringTable.GetString(831054));
        ListAdder.qdh(codes, StringTable.GetString(831029));
        ListAdder.qdh(codes, StringTable.GetString(831004));
        ListAdder.qdh(codes, StringTable.GetString(830970));
        ListAdder.qdh(codes, StringTable.GetString(830934));
        ListAdder.qdh(codes, StringTable.GetString(830898));
        ListAdder.qdh(codes, StringTable.GetString(826361));
        ListAdder.qdh(codes, StringTable.GetString(826325));
        ListAdder.qdh(codes, StringTable.GetString(826297));
        ListAdder.qdh(codes, StringTable.GetString(826269));
        ListAdder.qdh(codes, StringTable.GetString(826241));
        ListAdder.qdh(codes, StringTable.GetString(826213));
        ListAdder.qdh(codes, StringTable.GetString(826185));
        ListAdder.qdh(codes, StringTable.GetString(826157));
        ListAdder.qdh(codes, StringTable.GetString(826129));
        ListAdder.qdh(codes, StringTable.GetString(826105));
        ListAdder.qdh(codes, StringTable.GetString(826081));
        ListAdder.qdh(codes, StringTable.GetString(826057));
        ListAdder.qdh(codes, StringTable.GetString(825681));
        ListAdder.qdh(codes, StringTable.GetString(825657));
        ListAdder.qdh(codes, StringTable.GetString(825630));
        ListAdder.qdh(codes, StringTable.GetString(825603));
        ListAdder.qdh(codes, StringTable.GetString(825576));
        ListAdder.qdh(codes, StringTable.GetString(825549));
        ListAdder.qdh(codes, StringTable.GetString(825523));
        ListAdder.qdh(codes, StringTable.GetString(825497));
        ListAdder.qdh(codes, StringTable.GetString(825471));
        ListAdder.qdh(codes, StringTable.GetString(825445));
        ListAdder.qdh(codes, StringTable.GetString(825419));
        ListAdder.qdh(codes, StringTable.GetString(825393));
        ListAdder.qdh(codes, StringTable.GetString(829894));
        ListAdder.qdh(codes, StringTable.GetString(829862));
        ListAdder.qdh(codes, StringTable.GetString(829830));
        ListAdder.qdh(codes, StringTable.GetString(829798));
        ListAdder.qdh(codes, StringTable.GetString(829766));
        ListAdder.qdh(codes, StringTable.GetString(829734));
        ListAdder.qdh(codes, StringTable.GetString(829702));
        ListAdder.qdh(codes, StringTable.GetString(829670));
        ListAdder.qdh(codes, StringTable.GetString(829638));
        ListAdder.qdh(codes, StringTable.GetString(829606));
        ListAdder.qdh(codes, StringTable.GetString(829582));
        ListAdder.qdh(codes, StringTable.GetString(829558));
        ListAdder.qdh(codes, StringTable.GetString(825126));
        ListAdder.qdh(codes, StringTable.GetString(825102));
        ListAdder.qdh(codes, StringTable.GetString(825078));
        ListAdder.qdh(codes, StringTable.GetString(825054));
        ListAdder.qdh(codes, StringTable.GetString(825030));
        ListAdder.qdh(codes, StringTable.GetString(825003));
        ListAdder.qdh(codes, StringTable.GetString(824976));
        ListAdder.qdh(codes, StringTable.GetString(824948));
        ListAdder.qdh(codes, StringTable.GetString(824920));
        ListAdder.qdh(codes, StringTable.GetString(824892));
        ListAdder.qdh(codes, StringTable.GetString(824864));
        ListAdder.qdh(codes, StringTable.GetString(824836));
        ListAdder.qdh(codes, StringTable.GetString(824013));
        ListAdder.qdh(codes, StringTable.GetString(823985));
        ListAdder.qdh(codes, StringTable.GetString(823957));
        ListAdder.qdh(codes, StringTable.GetString(823929));
        ListAdder.qdh(codes, StringTable.GetString(823901));
        ListAdder.qdh(codes, StringTable.GetString(823873));
        ListAdder.qdh(codes, StringTable.GetString(823845));
        ListAdder.qdh(codes, StringTable.GetString(823817));
        ListAdder.qdh(codes, StringTable.GetString(823789));
        ListAdder.qdh(codes, StringTable.GetString(823761));
        ListAdder.qdh(codes, StringTable.GetString(823733));
        ListAdder.qdh(codes, StringTable.GetString(823707));
        ListAdder.qdh(codes, StringTable.GetString(824808));
        ListAdder.qdh(codes, StringTable.GetString(824782));
        ListAdder.qdh(codes, StringTable.GetString(824756));
        ListAdder.qdh(codes, StringTable.GetString(824730));
        ListAdder.qdh(codes, StringTable.GetString(824704));
        ListAdder.qdh(codes, StringTable.GetString(824678));
        ListAdder.qdh(codes, StringTable.GetString(824652));
        ListAdder.qdh(codes, StringTable.GetString(824626));
        ListAdder.qdh(codes, StringTable.GetString(824600));
        ListAdder.qdh(codes, StringTable.GetString(824574));
        ListAdder.qdh(codes, StringTable.GetString(824548));
        ListAdder.qdh(codes, StringTable.GetString(824522));
        ListAdder.qdh(codes, StringTable.GetString(826915));
        ListAdder.qdh(codes, StringTable.GetString(826889));
        ListAdder.qdh(codes, StringTable.GetString(826863));
        ListAdder.qdh(codes, StringTable.GetString(826837));
        ListAdder.qdh(codes, StringTable.GetString(826811));
        ListAdder.qdh(codes, StringTable.GetString(826785));
        ListAdder.qdh(codes, StringTable.GetString(826730));
        ListAdder.qdh(codes, StringTable.GetString(826675));
        ListAdder.qdh(codes, StringTable.GetString(826620));
        ListAdder.qdh(codes, StringTable.GetString(826565));
        ListAdder.qdh(codes, StringTable.GetString(826510));
        ListAdder.qdh(codes, StringTable.GetString(826455));
        ListAdder.qdh(codes, StringTable.GetString(825361));
        ListAdder.qdh(codes, StringTable.GetString(827384));
        ListAdder.qdh(codes, StringTable.GetString(827359));
        ListAdder.qdh(codes, StringTable.GetString(827334));
        ListAdder.qdh(codes, StringTable.GetString(827309));
        ListAdder.qdh(codes, StringTable.GetString(827246));
        ListAdder.qdh(codes, StringTable.GetString(827183));
        ListAdder.qdh(codes, StringTable.GetString(827121));
        ListAdder.qdh(codes, StringTable.GetString(827059));
        ListAdder.qdh(codes, StringTable.GetString(826996));
        ListAdder.qdh(codes, StringTable.GetString(826969));
        ListAdder.qdh(codes, StringTable.GetString(826942));
        ListAdder.qdh(codes, StringTable.GetString(826430));
        ListAdder.qdh(codes, StringTable.GetString(826403));
        ListAdder.qdh(codes, StringTable.GetString(826376));
        ListAdder.qdh(codes, StringTable.GetString(824301));
        ListAdder.qdh(codes, StringTable.GetString(824274));
        ListAdder.qdh(codes, StringTable.GetString(824247));
        ListAdder.qdh(codes, StringTable.GetString(824220));
        ListAdder.qdh(codes, StringTable.GetString(824184));
        ListAdder.qdh(codes, StringTable.GetString(824148));
        ListAdder.qdh(codes, StringTable.GetString(824113));
        ListAdder.qdh(codes, StringTable.GetString(824079));
        ListAdder.qdh(codes, StringTable.GetString(824045));
        ListAdder.qdh(codes, StringTable.GetString(830308));
        ListAdder.qdh(codes, StringTable.GetString(830276));
        ListAdder.qdh(codes, StringTable.GetString(830243));
        ListAdder.qdh(codes, StringTable.GetString(830211));
        ListAdder.qdh(codes, StringTable.GetString(830179));
        ListAdder.qdh(codes, StringTable.GetString(830147));
        ListAdder.qdh(codes, StringTable.GetString(830115));
        ListAdder.qdh(codes, StringTable.GetString(830083));
        ListAdder.qdh(codes, StringTable.GetString(830051));
        ListAdder.qdh(codes, StringTable.GetString(830019));
        ListAdder.qdh(codes, StringTable.GetString(829987));
        ListAdder.qdh(codes, StringTable.GetString(829955));
        ListAdder.qdh(codes, StringTable.GetString(821079));
        ListAdder.qdh(codes, StringTable.GetString(821018));
        ListAdder.qdh(codes, StringTable.GetString(820957));
        ListAdder.qdh(codes, StringTable.GetString(820896));
        ListAdder.qdh(codes, StringTable.GetString(820860));
        ListAdder.qdh(codes, StringTable.GetString(820824));
        ListAdder.qdh(codes, StringTable.GetString(820788));
        ListAdder.qdh(codes, StringTable.GetString(820757));
        ListAdder.qdh(codes, StringTable.GetString(820722));
        ListAdder.qdh(codes, StringTable.GetString(820687));
        ListAdder.qdh(codes, StringTable.GetString(820656));
        ListAdder.qdh(codes, StringTable.GetString(820621));
        ListAdder.qdh(codes, StringTable.GetString(826033));
        ListAdder.qdh(codes, StringTable.GetString(826004));
        ListAdder.qdh(codes, StringTable.GetString(825975));
        ListAdder.qdh(codes, StringTable.GetString(825946));
        ListAdder.qdh(codes, StringTable.GetString(825917));
        ListAdder.qdh(codes, StringTable.GetString(825888));
        ListAdder.qdh(codes, StringTable.GetString(825859));
        ListAdder.qdh(codes, StringTable.GetString(825830));
        ListAdder.qdh(codes, StringTable.GetString(825801));
        ListAdder.qdh(codes, StringTable.GetString(825772));
        ListAdder.qdh(codes, StringTable.GetString(825743));
        ListAdder.qdh(codes, StringTable.GetString(825713));
        ListAdder.qdh(codes, StringTable.GetString(820600));
        ListAdder.qdh(codes, StringTable.GetString(820571));
        ListAdder.qdh(codes, StringTable.GetString(820538));
        ListAdder.qdh(codes, StringTable.GetString(820507));
        ListAdder.qdh(codes, StringTable.GetString(820476));
        ListAdder.qdh(codes, StringTable.GetString(820447));
        ListAdder.qdh(codes, StringTable.GetString(820412));
        ListAdder.qdh(codes, StringTable.GetString(820377));
        ListAdder.qdh(codes, StringTable.GetString(820346));
        ListAdder.qdh(codes, StringTable.GetString(820316));
        ListAdder.qdh(codes, StringTable.GetString(820285));
        ListAdder.qdh(codes, StringTable.GetString(820249));
        ListAdder.qdh(codes, StringTable.GetString(819945));
        ListAdder.qdh(codes, StringTable.GetString(819884));
        ListAdder.qdh(codes, StringTable.GetString(819852));
        ListAdder.qdh(codes, StringTable.GetString(819797));
        ListAdder.qdh(codes, StringTable.GetString(819763));
        ListAdder.qdh(codes, StringTable.GetString(819734));
        ListAdder.qdh(codes, StringTable.GetString(819700));
        ListAdder.qdh(codes, StringTable.GetString(819665));
        ListAdder.qdh(codes, StringTable.GetString(819609));
        ListAdder.qdh(codes, StringTable.GetString(819576));
        ListAdder.qdh(codes, StringTable.GetString(819519));
        ListAdder.qdh(codes, StringTable.GetString(819460));
        ListAdder.qdh(codes, StringTable.GetString(822979));
        ListAdder.qdh(codes, StringTable.GetString(822919));
        ListAdder.qdh(codes, StringTable.GetString(822850));
        ListAdder.qdh(codes, StringTable.GetString(822787));
        ListAdder.qdh(codes, StringTable.GetString(822725));
        ListAdder.qdh(codes, StringTable.GetString(822663));
        ListAdder.qdh(codes, StringTable.GetString(822601));
        ListAdder.qdh(codes, StringTable.GetString(822566));
        ListAdder.qdh(codes, StringTable.GetString(822531));
        ListAdder.qdh(codes, StringTable.GetString(822495));
        ListAdder.qdh(codes, StringTable.GetString(822459));
        ListAdder.qdh(codes, StringTable.GetString(822423));
        ListAdder.qdh(codes, StringTable.GetString(829534));
        ListAdder.qdh(codes, StringTable.GetString(829503));
        ListAdder.qdh(codes, StringTable.GetString(829472));
        ListAdder.qdh(codes, StringTable.GetString(829441));
        ListAdder.qdh(codes, StringTable.GetString(831458));
        ListAdder.qdh(codes, StringTable.GetString(831427));
        ListAdder.qdh(codes, StringTable.GetString(831396));
        ListAdder.qdh(codes, StringTable.GetString(831365));
        ListAdder.qdh(codes, StringTable.GetString(831334));
        ListAdder.qdh(codes, StringTable.GetString(831303));
        ListAdder.qdh(codes, StringTable.GetString(831272));
        ListAdder.qdh(codes, StringTable.GetString(831241));
        ListAdder.qdh(codes, StringTable.GetString(819397));
        ListAdder.qdh(codes, StringTable.GetString(819368));
        ListAdder.qdh(codes, StringTable.GetString(819345));
        ListAdder.qdh(codes, StringTable.GetString(819319));
        ListAdder.qdh(codes, StringTable.GetString(819293));
        ListAdder.qdh(codes, StringTable.GetString(819267));
        ListAdder.qdh(codes, StringTable.GetString(819224));
        ListAdder.qdh(codes, StringTable.GetString(821238));
        ListAdder.qdh(codes, StringTable.GetString(821195));
        ListAdder.qdh(codes, StringTable.GetString(821163));
        ListAdder.qdh(codes, StringTable.GetString(821135));
        ListAdder.qdh(codes, StringTable.GetString(821107));
        ListAdder.qdh(codes, StringTable.GetString(822392));
        ListAdder.qdh(codes, StringTable.GetString(822364));
        ListAdder.qdh(codes, StringTable.GetString(822336));
        ListAdder.qdh(codes, StringTable.GetString(822308));
        ListAdder.qdh(codes, StringTable.GetString(822274));
        ListAdder.qdh(codes, StringTable.GetString(820192));
        ListAdder.qdh(codes, StringTable.GetString(820159));
        ListAdder.qdh(codes, StringTable.GetString(820123));
        ListAdder.qdh(codes, StringTable.GetString(820089));
        ListAdder.qdh(codes, StringTable.GetString(820055));
        ListAdder.qdh(codes, StringTable.GetString(820019));
        ListAdder.qdh(codes, StringTable.GetString(819982));
        ListAdder.qdh(codes, StringTable.GetString(830863));
        ListAdder.qdh(codes, StringTable.GetString(830813));
        ListAdder.qdh(codes, StringTable.GetString(830699));
        ListAdder.qdh(codes, StringTable.GetString(830736));
        ListAdder.qdh(codes, StringTable.GetString(830773));
        // The combo's value is read as text and validated in full before it is shortened.
        prefix = ObjectToString.ovo(SelfInstanceHolder428.rtt(this.lookupScopeCombo));
        // The third argument true is the same one ApplyFilterText passes to ValidateEntry.
        this.ValidateEntry(prefix, StringTable.GetString(830827), true);
        // Only the shortened value is compared below. Codes that share the same start therefore
        // all match, whatever follows it.
        prefix = ShapeSerialization.SubstringFromStart(prefix, 2);
        // The list reached through rtf is handled with rth before any entries are added. A fixed
        // first entry from the string table is then added, so it stays ahead of the matching
        // codes.
        SelfInstanceHolder422.rth(SelfInstanceHolder421.rtf(this.filterBox2));
        SelfInstanceHolder423.rtj(SelfInstanceHolder421.rtf(this.filterBox2), StringTable.GetString(824504));
        // Every code is tested. When none match, filterBox2 holds only the leading entry.
        for (int index = 0; index < ListCounter2.qel(codes); index++)
        {
            string code = ListIndexer.qep(codes, index);
            // Each code is shortened the same way as the combo value before pmg compares them.
            if (StringEquality.pmg(ShapeSerialization.SubstringFromStart(code, 2), prefix))
            {
                SelfInstanceHolder423.rtj(SelfInstanceHolder421.rtf(this.filterBox2), code);
            }
        }
    }
    /// <summary>
    /// Validates filterBox2's current value on each change.
    /// </summary>
    private void ApplyFilterText(object sender, EventArgs e)
    {
        // Ignored while isLoading2 is true, as the sorting methods also are.
        if (this.isLoading2 == false)
        {
            string text = ObjectToString.ovo(SelfInstanceHolder428.rtt(this.filterBox2));
            // Passes the same true flag as PopulateFilterList, but with a different string-table
            // argument.
            this.ValidateEntry(text, StringTable.GetString(830660), true);
        }
    }
}
