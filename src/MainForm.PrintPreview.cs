/*
 * Drives preview, printing and export of the sections named in the shared itemNames list. The
 * button handlers and the open-document dialog change itemNames, then call RefreshPrintPreview.
 * RefreshPrintPreview calls SaveOpenDatabase and passes control to PrintPages. PrintPages builds a
 * print document and drops sections that have no pages. It sets the page, row and finished state
 * of many report objects to their starting values, registers OnPrintPage, and then previews,
 * prints or exports depending on its two flags and on previewDocument. ResetPageCounters restores
 * that state and the section list before each later pass, so printing or exporting after a preview
 * starts from the same point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class MainForm : Form
{
    /// <summary>
    /// Each of the four button handlers follows the same order: GroupHelper.qgh on itemNames, then
    /// append one StringTable entry, then refresh. The handlers differ only in the string id they
    /// append. Both refresh flags come from ConstantProvider.ohc(1).
    /// </summary>
    private void OnAddPageClick(object sender, EventArgs e)
    {
        GroupHelper.qgh(itemNames);
        ListAdder.qdh(itemNames, StringTable.GetString(753897));
        RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
    }

    private void OnRemovePageClick(object sender, EventArgs e)
    {
        GroupHelper.qgh(itemNames);
        ListAdder.qdh(itemNames, StringTable.GetString(753854));
        RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
    }

    /// <summary>
    /// The string id appended here is the only thing that sets this handler apart from the others.
    /// Nothing else in the body differs.
    /// </summary>
    private void OnMoveUpClick(object sender, EventArgs e)
    {
        GroupHelper.qgh(itemNames);
        ListAdder.qdh(itemNames, StringTable.GetString(753800));
        RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
    }

    /// <summary>
    /// Same steps as the other button handlers, using its own string id.
    /// </summary>
    private void OnMoveDownClick(object sender, EventArgs e)
    {
        GroupHelper.qgh(itemNames);
        ListAdder.qdh(itemNames, StringTable.GetString(755298));
        RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
    }

    /// <summary>
    /// Shows the ResultContext dialog and branches on its result. Each branch takes the dialog's
    /// fmi list as the new itemNames before refreshing. The branches differ in which refresh flag
    /// gets the ohc(3) value.
    /// </summary>
    private void OnOpenDocumentClick(object sender, EventArgs e)
    {
        var dlg = new ResultContext();
        DialogResult result = SelfInstanceHolder209.rcu(dlg);
        // This branch also hands the form's options to the dialog and calls
        // SelfInstanceHolder559.sdv on it before refreshing. It passes the ohc(3) value as
        // printDirect. The return keeps the later result checks from running.
        if ((int)result == ConstantProvider.ohc(3))
        {
            dlg.fmj = options;
            itemNames = dlg.fmi;
            SelfInstanceHolder559.sdv(dlg, ConstantProvider.ohc(3) != 0);
            RefreshPrintPreview(ConstantProvider.ohc(3) != 0, ConstantProvider.ohc(1) != 0);
            return;
        }
        // Both refresh flags here come from ohc(1), the same values the button handlers use.
        if ((int)result == ConstantProvider.ohc(18))
        {
            itemNames = dlg.fmi;
            RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(1) != 0);
            return;
        }
        // This branch is the mirror of the first one: the ohc(3) value goes to exportDirect
        // instead of printDirect.
        if ((int)result == ConstantProvider.ohc(19))
        {
            itemNames = dlg.fmi;
            RefreshPrintPreview(ConstantProvider.ohc(1) != 0, ConstantProvider.ohc(3) != 0);
        }
    }

    /// <summary>
    /// An empty section list ends the method before anything is saved or printed. So does a false
    /// result from SaveOpenDatabase. Both early exits also skip the three form calls at the end.
    /// </summary>
    private void RefreshPrintPreview(bool printDirect = false, bool exportDirect = false)
    {
        if (ListCounter2.qel(itemNames) == 0)
        {
            return;
        }
        // The list that qzd returns is taken before GroupHelper.qgh runs on itemNames. It is used
        // to set itemNames again once the save succeeds.
        List<string> orLive = SelfInstanceHolder162.qzd(itemNames);
        GroupHelper.qgh(itemNames);
        // When SaveOpenDatabase fails, itemNames keeps whatever qgh left in it, and nothing
        // prints.
        if (!SaveOpenDatabase(ConstantProvider.ohc(1) != 0))
        {
            return;
        }
        // itemNames is set again from the list taken before qgh, so PrintPages sees the sections
        // as they were on entry.
        itemNames = SelfInstanceHolder162.qzd(orLive);
        try
        {
            PrintPages(printDirect, exportDirect);
        }
        catch (Exception ex)
        {
            // The message joins a fixed prefix text with the formatted exception. Control then
            // continues to the form calls below.
            MessageDisplay.qef(StringAppender.ovq(StringTable.GetString(755182), ExceptionFormatter.qbt(ex)), StringTable.GetString(755121),
                (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
        }
        // These three form calls run after every print attempt that gets past the save, whether or
        // not an exception was shown.
        cfo.uey(this, ConstantProvider.ohc(3) != 0);
        cfp.ufa(this);
        cfq.ufc(this);
    }

    /// <summary>
    /// Used before the print dialog and before export, after the preview may already have used the
    /// document. It gives each pass the same starting state that PrintPages set. It does not set
    /// the lookup fields or the reportPrinter13, reportPrinter20 and reportPageRenderer3 end flags
    /// that PrintPages sets, so those keep their current values.
    /// </summary>
    private void ResetPageCounters(List<string> savedItems)
    {
        // UseStoredPages gets the ohc(3) form of the flag. The counters and most flags below all
        // get ohc(1).
        options.UseStoredPages = ConstantProvider.ohc(3) != 0;
        options.PageCounter = ConstantProvider.ohc(1);
        firstReportPrinter2.IsFirstPage = ConstantProvider.ohc(1) != 0;
        reportPrinter29.IsLastPage = ConstantProvider.ohc(1) != 0;
        backupScanner.IsFirstPage = ConstantProvider.ohc(1) != 0;
        reportBuilder4.IsFinished = ConstantProvider.ohc(1) != 0;
        reportPageRenderer4.isFinished = ConstantProvider.ohc(1) != 0;
        reportPrinter24.Finished = ConstantProvider.ohc(1) != 0;
        reportPrinter9.ShowHeader = ConstantProvider.ohc(1) != 0;
        autoBackupJob.PageNumber = ConstantProvider.ohc(1);
        reportPageRenderer4.pageIndex = ConstantProvider.ohc(1);
        reportPrinter7.RecordIndex = ConstantProvider.ohc(1);
        reportPageRenderer.pageNumber = ConstantProvider.ohc(1);
        reportPrinter.PageNumber = ConstantProvider.ohc(1);
        reportPrinter4.pageIndex = ConstantProvider.ohc(1);
        reportPrinter3.PageNumber = ConstantProvider.ohc(1);
        reportBuilder4.ColumnCount = ConstantProvider.ohc(1);
        firstReportPrinter2.PageNumber = ConstantProvider.ohc(1);
        backupPlanner.PageNumber = ConstantProvider.ohc(1);
        backupScanner.RecordIndex = ConstantProvider.ohc(1);
        totalsCalculator.gir = ConstantProvider.ohc(1);
        configEntryProcessor.PageNumber = ConstantProvider.ohc(1);
        backupRunner.CurrentPage = ConstantProvider.ohc(1);
        printedReportRenderer.CurrentPage = ConstantProvider.ohc(1);
        reportPrinter29.PageNumber = ConstantProvider.ohc(1);
        importReader.jys = ConstantProvider.ohc(1);
        reportPrinter27.RecordIndex = ConstantProvider.ohc(1);
        renderContext.Spacing = ConstantProvider.ohc(1);
        reportPrinter28.PageNumber = ConstantProvider.ohc(1);
        reportPrinter25.pageCounter = ConstantProvider.ohc(1);
        passwordVault.PageNumber = ConstantProvider.ohc(1);
        reportPrinter26.rowIndex = ConstantProvider.ohc(1);
        reportPrinter24.RowCount = ConstantProvider.ohc(1);
        reportPrinter9.PageNumber = ConstantProvider.ohc(1);
        reportPrinter10.PageNumber = ConstantProvider.ohc(1);
        templateLoader.jrd = ConstantProvider.ohc(1);
        reportPrinter23.RecordIndex = ConstantProvider.ohc(1);
        reportPageRenderer2.recordCounter = ConstantProvider.ohc(1);
        reportPrinter11.ItemIndex = ConstantProvider.ohc(1);
        reportPrinter12.RowIndex = ConstantProvider.ohc(1);
        unitConverter.ItemIndex = ConstantProvider.ohc(1);
        reportPrinter22.ResetState();
        // itemNames is taken from savedItems in the middle of the reset. The section insertions
        // below then act on that restored list.
        itemNames = SelfInstanceHolder162.qzd(savedItems);
        reportPrinter13.PageNumber = ConstantProvider.ohc(1);
        reportPageRenderer3.rowsPrinted = ConstantProvider.ohc(1);
        reportPrinter21.linesOnPage = ConstantProvider.ohc(1);
        reportPrinter14.SectionCounter = ConstantProvider.ohc(1);
        reportPrinter14.IsFinished = ConstantProvider.ohc(1) != 0;
        reportPrinter14.PageCursor = ConstantProvider.ohc(1);
        reportPrinter15.PageNumber = ConstantProvider.ohc(1);
        reportPrinter15.IsFinished = ConstantProvider.ohc(1) != 0;
        reportPrinter15.PageCursor = ConstantProvider.ohc(1);
        reportPrinter16.PageNumber = ConstantProvider.ohc(1);
        reportPrinter16.HasMorePages = ConstantProvider.ohc(1) != 0;
        reportPrinter16.ColumnOffset = ConstantProvider.ohc(1);
        reportPrinter20.PageNumber = ConstantProvider.ohc(1);
        reportPrinter19.reachedEnd = ConstantProvider.ohc(1) != 0;
        reportPrinter19.pageNumber = ConstantProvider.ohc(1);
        ledgerRowBuilder.finished = ConstantProvider.ohc(1) != 0;
        ledgerRowBuilder.pageCount = ConstantProvider.ohc(1);
        reportPrinter18.PageNumber = ConstantProvider.ohc(1);
        pagePrinter.PageNumber = ConstantProvider.ohc(1);
        recordAccumulator.geh = ConstantProvider.ohc(1);
        reportPrinter17.PageNumber = ConstantProvider.ohc(1);
        eventRouter.PageIndex = ConstantProvider.ohc(1);
        reportPrinter5.PageIndex = ConstantProvider.ohc(1);
        reportPrinter6.recordIndex = ConstantProvider.ohc(1);
        // This section goes in at position ohc(1) with no check for presence. The next two are
        // inserted only when they are not already in the list.
        SelfInstanceHolder163.qzf(itemNames, ConstantProvider.ohc(1), StringTable.GetString(754974));
        if (!ListContains.qdl(itemNames, StringTable.GetString(754941)))
        {
            SelfInstanceHolder163.qzf(itemNames, ConstantProvider.ohc(3), StringTable.GetString(754941));
        }
        // The third section depends on options.LayoutType, and it is added only for these two values.
        if (options.LayoutType == ConstantProvider.ohc(3) || options.LayoutType == ConstantProvider.ohc(2))
        {
            if (!ListContains.qdl(itemNames, StringTable.GetString(754922)))
            {
                SelfInstanceHolder163.qzf(itemNames, ConstantProvider.ohc(2), StringTable.GetString(754922));
            }
        }
    }

    /// <summary>
    /// Exceptions from any step are caught at the end of this method. The catch logs them, restores
    /// the form and closes the export progress window if one is open.
    /// </summary>
    private void PrintPages(bool printDirect = false, bool exportDirect = false)
    {
        PrintDialog printDialog = null;
        try
        {
            // The new document is stored in the printDocument field as well as the local pDoc.
            var pDoc = SelfInstanceHolder453.rvr();
            printDocument = pDoc;
            brf.tcf(messageTexts);
            // The four setters each act on the page settings read through cfc.uea and
            // MarginReader.sup, and each is given the ohc(4) value. The export branch repeats the
            // same sequence on its own page settings.
            LandscapeSetter.uai(MarginReader.sup(cfc.uea(pDoc)), ConstantProvider.ohc(4));
            MarginsSetter.uag(MarginReader.sup(cfc.uea(pDoc)), ConstantProvider.ohc(4));
            PaperSizeSetter.uak(MarginReader.sup(cfc.uea(pDoc)), ConstantProvider.ohc(4));
            PrinterSetter.uam(MarginReader.sup(cfc.uea(pDoc)), ConstantProvider.ohc(4));
            brx.tdp(cfc.uea(pDoc), ConstantProvider.ohc(3) != 0);

            // These three sections are dropped when the page map of reportPageRenderer4 is empty, so no
            // section is printed with nothing to show.
            if (ListContains.qdl(itemNames, StringTable.GetString(755055)) && SelfInstanceHolder110.qvd(reportPageRenderer4.pageMap) == 0)
            {
                ListItemRemover.syp(itemNames, StringTable.GetString(755055));
            }
            if (ListContains.qdl(itemNames, StringTable.GetString(755028)) && SelfInstanceHolder110.qvd(reportPageRenderer4.pageMap) == 0)
            {
                ListItemRemover.syp(itemNames, StringTable.GetString(755028));
            }
            if (ListContains.qdl(itemNames, StringTable.GetString(754992)) && SelfInstanceHolder110.qvd(reportPageRenderer4.pageMap) == 0)
            {
                ListItemRemover.syp(itemNames, StringTable.GetString(754992));
            }
            // Taken after the empty sections are removed and before the counters are set. Each
            // later ResetPageCounters call therefore restores the pruned list, not the caller's
            // list.
            var rangeCustomer = SelfInstanceHolder162.qzd(itemNames);

            // Starting state for every report object. ResetPageCounters repeats most of these
            // assignments.
            options.UseStoredPages = ConstantProvider.ohc(3) != 0;
            options.PageCounter = ConstantProvider.ohc(1);
            firstReportPrinter2.IsFirstPage = ConstantProvider.ohc(1) != 0;
            reportPrinter29.IsLastPage = ConstantProvider.ohc(1) != 0;
            backupScanner.IsFirstPage = ConstantProvider.ohc(1) != 0;
            reportBuilder4.IsFinished = ConstantProvider.ohc(1) != 0;
            reportPageRenderer4.isFinished = ConstantProvider.ohc(1) != 0;
            reportPrinter24.Finished = ConstantProvider.ohc(1) != 0;
            reportPrinter9.ShowHeader = ConstantProvider.ohc(1) != 0;
            reportPrinter19.reachedEnd = ConstantProvider.ohc(1) != 0;
            ledgerRowBuilder.finished = ConstantProvider.ohc(1) != 0;
            autoBackupJob.PageNumber = ConstantProvider.ohc(1);
            reportPageRenderer4.pageIndex = ConstantProvider.ohc(1);
            reportPrinter7.RecordIndex = ConstantProvider.ohc(1);
            reportPageRenderer.pageNumber = ConstantProvider.ohc(1);
            reportPrinter.PageNumber = ConstantProvider.ohc(1);
            reportPrinter4.pageIndex = ConstantProvider.ohc(1);
            reportPrinter3.PageNumber = ConstantProvider.ohc(1);
            reportBuilder4.ColumnCount = ConstantProvider.ohc(1);
            firstReportPrinter2.PageNumber = ConstantProvider.ohc(1);
            backupPlanner.PageNumber = ConstantProvider.ohc(1);
            backupScanner.RecordIndex = ConstantProvider.ohc(1);
            totalsCalculator.gir = ConstantProvider.ohc(1);
            configEntryProcessor.PageNumber = ConstantProvider.ohc(1);
            backupRunner.CurrentPage = ConstantProvider.ohc(1);
            printedReportRenderer.CurrentPage = ConstantProvider.ohc(1);
            reportPrinter29.PageNumber = ConstantProvider.ohc(1);
            importReader.jys = ConstantProvider.ohc(1);
            reportPrinter27.RecordIndex = ConstantProvider.ohc(1);
            renderContext.Spacing = ConstantProvider.ohc(1);
            reportPrinter28.PageNumber = ConstantProvider.ohc(1);
            reportPrinter25.pageCounter = ConstantProvider.ohc(1);
            passwordVault.PageNumber = ConstantProvider.ohc(1);
            reportPrinter26.rowIndex = ConstantProvider.ohc(1);
            reportPrinter24.RowCount = ConstantProvider.ohc(1);
            reportPrinter9.PageNumber = ConstantProvider.ohc(1);
            reportPrinter10.PageNumber = ConstantProvider.ohc(1);
            templateLoader.jrd = ConstantProvider.ohc(1);
            reportPrinter23.RecordIndex = ConstantProvider.ohc(1);
            reportPageRenderer2.recordCounter = ConstantProvider.ohc(1);
            reportPrinter11.ItemIndex = ConstantProvider.ohc(1);
            reportPrinter12.RowIndex = ConstantProvider.ohc(1);
            unitConverter.ItemIndex = ConstantProvider.ohc(1);
            reportPrinter22.ResetState();
            reportPrinter13.PageNumber = ConstantProvider.ohc(1);
            reportPrinter13.IsLastPage = ConstantProvider.ohc(1) != 0;
            reportPageRenderer3.rowsPrinted = ConstantProvider.ohc(1);
            reportPageRenderer3.pagesFinished = ConstantProvider.ohc(1) != 0;
            reportPrinter21.linesOnPage = ConstantProvider.ohc(1);
            reportPrinter14.SectionCounter = ConstantProvider.ohc(1);
            // Unlike the counters, these lookup fields are copied from other report objects
            // (reportPrinter3.PageRecords, autoBackupJob.PageIndex). They are set only here, not
            // in ResetPageCounters.
            reportPrinter14.ColumnRows = reportPrinter3.PageRecords;
            reportPrinter14.IsFinished = ConstantProvider.ohc(1) != 0;
            reportPrinter14.PageCursor = ConstantProvider.ohc(1);
            reportPrinter15.PageNumber = ConstantProvider.ohc(1);
            reportPrinter15.RowLookup = autoBackupJob.PageIndex;
            reportPrinter15.IsFinished = ConstantProvider.ohc(1) != 0;
            reportPrinter15.PageCursor = ConstantProvider.ohc(1);
            reportPrinter16.PageNumber = ConstantProvider.ohc(1);
            reportPrinter16.ColumnLookup = reportPrinter3.PageRecords;
            reportPrinter16.HasMorePages = ConstantProvider.ohc(1) != 0;
            reportPrinter16.ColumnOffset = ConstantProvider.ohc(1);
            reportPrinter20.PageNumber = ConstantProvider.ohc(1);
            reportPrinter20.IsLastPage = ConstantProvider.ohc(1) != 0;
            reportPrinter19.pageNumber = ConstantProvider.ohc(1);
            ledgerRowBuilder.pageCount = ConstantProvider.ohc(1);
            reportPrinter18.PageNumber = ConstantProvider.ohc(1);
            pagePrinter.PageNumber = ConstantProvider.ohc(1);
            recordAccumulator.geh = ConstantProvider.ohc(1);
            reportPrinter17.PageNumber = ConstantProvider.ohc(1);
            eventRouter.PageIndex = ConstantProvider.ohc(1);
            reportPrinter5.PageIndex = ConstantProvider.ohc(1);
            reportPrinter6.recordIndex = ConstantProvider.ohc(1);

            // OnPrintPage is attached to the document only after the counters are set. The
            // preview, the print and the export loop all reach that handler.
            SelfInstanceHolder504.rzp(pDoc, new PrintPageEventHandler(OnPrintPage));
            printDialog = cfe.uee();
            previewDocument = new PrintSettingsHolder();
            // The print dialog and the preview holder are both tied to pDoc, so whatever is chosen
            // in either one applies to the same document.
            cff.ueg(printDialog, pDoc);
            SelfInstanceHolder505.rzr(previewDocument, pDoc);
            cfh.uek(previewDocument, (FormWindowState)ConstantProvider.ohc(2));
            // The preview appears only when neither direct flag is set. A direct call goes
            // straight to the print or export branch.
            if (!printDirect && !exportDirect)
            {
                SelfInstanceHolder209.rcu(previewDocument);
            }

            // Printing runs when the preview recorded muf or the caller asked for direct print,
            // but never when exportDirect is set. For example, printDirect true with exportDirect
            // false skips the preview and opens the print dialog.
            if ((previewDocument.muf | printDirect) && !exportDirect)
            {
                brf.tcf(messageTexts);
                ResetPageCounters(rangeCustomer);
                // The counters are reset before the dialog opens. cfg.uei prints pDoc only when
                // the dialog result equals ohc(3).
                if ((int)SelfInstanceHolder322.rlo(printDialog) == ConstantProvider.ohc(3))
                {
                    cfg.uei(pDoc);
                }
            }

            // Export can run after the print branch in the same call, when previewDocument records
            // both muf and mug.
            if (previewDocument.mug | exportDirect)
            {
                string fileName = "";
                var xml = ze.psd(SelfInstanceHolder001.qmp(), StringTable.GetString(754903));
                cfr.ufe();
                zj.psn(xml);
                // The save dialog is given the trimmed options.dmt value before it is shown.
                SelfInstanceHolder379.rpz(saveDialog, TextTrimmer.prz(options.dmt));
                if ((int)SelfInstanceHolder322.rlo(saveDialog) == ConstantProvider.ohc(3))
                {
                    brf.tcf(messageTexts);
                    fileName = SelfInstanceHolder323.rlq(saveDialog);
                    // The section list and counters are reset after a file is chosen, so export
                    // renders every section from the start. Cancelling the save dialog leaves them
                    // untouched.
                    ResetPageCounters(rangeCustomer);

                    // Export does not print. It builds a page event over this bitmap, with its own
                    // rectangles and page settings configured the same way as pDoc. It then calls
                    // OnPrintPage directly in the loop below.
                    var bmp = SelfInstanceHolder512.saf(BitmapFactory.tej(ConstantProvider.ohc(49), ConstantProvider.ohc(49)));
                    var pageBounds = new Rectangle(ConstantProvider.ohc(1), ConstantProvider.ohc(1), ConstantProvider.ohc(463), ConstantProvider.ohc(464));
                    var destRect = new Rectangle(ConstantProvider.ohc(4), ConstantProvider.ohc(4), ConstantProvider.ohc(465), ConstantProvider.ohc(466));
                    var ps = PageSettingsFactory.uae();
                    LandscapeSetter.uai(MarginReader.sup(ps), ConstantProvider.ohc(4));
                    MarginsSetter.uag(MarginReader.sup(ps), ConstantProvider.ohc(4));
                    PaperSizeSetter.uak(MarginReader.sup(ps), ConstantProvider.ohc(4));
                    PrinterSetter.uam(MarginReader.sup(ps), ConstantProvider.ohc(4));
                    brx.tdp(ps, ConstantProvider.ohc(3) != 0);
                    // cfs.ufg builds the page event handed to OnPrintPage from the bitmap, the two
                    // rectangles and ps.
                    var ev = cfs.ufg(bmp, destRect, pageBounds, ps);
                    PageAdvancer.sul(ev, ConstantProvider.ohc(3) != 0);
                    UiPump.qeb();
                    outputWriter = new OutputWriter();
                    outputWriter.flo(StringTable.GetString(754804));
                    ActionRunnerE.stg(outputWriter);
                    // The progress window is set up with the current number of sections and is
                    // positioned from this form's location and size.
                    outputWriter.flp(ConstantProvider.ohc(1), ListCounter2.qel(itemNames), ConstantProvider.ohc(3));
                    cft.ufi(outputWriter, (FormStartPosition)ConstantProvider.ohc(1));
                    // The offset adds the form's left and top to its width and height divided by
                    // ohc(2). It then subtracts the progress window's size divided by ohc(2). The
                    // integer division truncates.
                    cfw.ufo(outputWriter, new Point(
                        cfu.ufk(this) + (ControlWidthReader.sjc(this) / ConstantProvider.ohc(2) - ControlWidthMeasure.sns(outputWriter) / ConstantProvider.ohc(2)),
                        cfv.ufm(this) + (ControlHeightReader.sji(this) / ConstantProvider.ohc(2) - ControlHeightMeasure.ubo(outputWriter) / ConstantProvider.ohc(2))));
                    SelfInstanceHolder506.rzt(outputWriter);
                    // The ohc(1) form of this call is made before the loop. The ohc(3) form is
                    // made after it, and also in RefreshPrintPreview and the catch.
                    cfo.uey(this, ConstantProvider.ohc(1) != 0);
                    // The GraphicsWriter collects the export output. Its eap value is written to
                    // the chosen file once the loop finishes without a cancel.
                    PrintContext.muj = new GraphicsWriter(borderPen);
                    int dlgCount = ListCounter2.qel(itemNames);
                    // The loop renders one page per pass. It stops when the event reports no more
                    // pages, when brw.tdn returns false, or when the section count falls to ohc(1)
                    // or below.
                    while (!PageHasMore.suh(ev) && brw.tdn(ev) && ListCounter2.qel(itemNames) > ConstantProvider.ohc(1))
                    {
                        if (ListCounter2.qel(itemNames) > ConstantProvider.ohc(1))
                        {
                            OnPrintPage(null, ev);
                        }
                        else
                        {
                            PageEndMarker.sud(ev, ConstantProvider.ohc(3) != 0);
                        }

                        // Progress is the number of sections used up since the loop began. For
                        // example, with dlgCount 5 and 3 sections left, flq receives 2.
                        outputWriter.flq(dlgCount - ListCounter2.qel(itemNames));
                        // Pumping the UI after each page keeps the progress window responsive, and
                        // it is when the cancel flag flj can change.
                        UiPump.qeb();

                        // A cancel ends the loop early. The file-writing step below is then
                        // skipped as well.
                        if (outputWriter.flj)
                        {
                            break;
                        }
                    }

                    outputWriter.flq(ListCounter2.qel(itemNames));
                    cfx.ufq(outputWriter);
                    cfo.uey(this, ConstantProvider.ohc(3) != 0);
                    cfp.ufa(this);
                    cfq.ufc(this);
                    // The file is written and the question shown only when the export was not
                    // cancelled. Either way the form has already been restored.
                    if (!outputWriter.flj)
                    {
                        cfy.ufs(PrintContext.muj.eap, fileName);
                        // fileName is passed to SelfInstanceHolder057.qrb only when the answer
                        // equals ohc(18).
                        if ((int)MessageDisplay.qef(StringTable.GetString(754731), StringTable.GetString(760852),
                                (MessageBoxButtons)ConstantProvider.ohc(13), (MessageBoxIcon)ConstantProvider.ohc(32)) == ConstantProvider.ohc(18))
                        {
                            SelfInstanceHolder057.qrb(fileName);
                        }
                    }

                    // Clearing outputWriter here means the catch below closes the window only when
                    // an exception interrupts an export that is still in progress.
                    outputWriter = null;
                }
            }

            // previewDocument is cleared on both the normal and the exception path, so no preview
            // state carries over to the next call.
            previewDocument = null;
        }
        catch (Exception ex)
        {
            previewDocument = null;
            // The exception is logged through SelfInstanceHolder046.qqf instead of being rethrown.
            // The caller's own catch therefore does not see it.
            SelfInstanceHolder046.qqf(ExceptionFormatter.qbt(ex));
            cfo.uey(this, ConstantProvider.ohc(3) != 0);
            cfp.ufa(this);
            cfq.ufc(this);
            // Closes the progress window when an exception leaves the export partway through.
            if (outputWriter != null)
            {
                cfx.ufq(outputWriter);
            }
        }
    }
}
