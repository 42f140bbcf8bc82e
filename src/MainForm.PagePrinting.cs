/*
 * Prints a multi-section report one page per call of a PrintPage handler, taking the section to
 * print from the head of the itemNames list. Each call stores that head name in the currentFilter
 * field and finds the matching branch of a long else-if chain. That branch may load a section
 * title into messageTexts and PrintContext, then lets the section's printer object draw onto the
 * page. A printer that reports IsComplete has its name removed, and another page is requested
 * while names remain; an incomplete printer keeps its name at the head, so a later call continues
 * it. itemNames, currentFilter and the printers' IsComplete, UseFirstPart and IsLoaded flags all
 * carry state from one call to the next.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class MainForm : Form
{
    /// <summary>
    /// PrintDocument raises PrintPage once per page and raises it again only while the page args
    /// say more pages follow, so everything that tracks progress lives in fields. Worked example:
    /// itemNames holds A then B, and each printer finishes in one page. The first call prints A,
    /// removes it, counts 1 and requests another page. The second call prints B, removes it and
    /// counts 0, and the closing check passes false, ending the job after two pages.
    /// </summary>
    private void OnPrintPage(object sender, PrintPageEventArgs e)
    {
        // An empty list means there is nothing to print. No further page is requested, a message
        // box built from two StringTable entries is shown with the Hand icon, and the method
        // returns before the closing count check.
        if (ListCounter2.Count(itemNames) == 0)
        {
            PageAdvancer.SetHasMorePages(e, false);
            MessageDisplay.Show(StringTable.GetString(768982), StringTable.GetString(768965), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        // Only the item at index 0 is read, so itemNames acts as a queue and at most one section
        // prints per call. Each branch below needs its name both in the list and equal to this
        // head value. A head name that matches no branch prints nothing and removes nothing. The
        // closing check then does nothing either, because the list is not empty.
        currentFilter = ListIndexer.GetAt(itemNames, 0);
        // This branch and the next are the only ones that gate printing on the page bounds. They
        // are also the only ones that set a PrintContext title whatever options.ShowSectionTitles
        // says.
        if (ListContains.Contains(itemNames, StringTable.GetString(768940)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768940)))
        {
            // Rectangle is a struct, so bounds is a local copy; passing it by ref lets the edge
            // reader work on that copy without touching e.
            Rectangle bounds = BoundsReader.GetBounds(e);
            // A GetRight result of 0 or -5 takes the else path, which removes this section from
            // itemNames without Print or FinishPage; a result of 1 or more prints. On that else
            // path nothing requests another page, and the closing check passes false only if the
            // removal emptied the list.
            if (RectRightEdgeReader.GetRight(ref bounds) > 0)
            {
                // The title comes from its own StringTable entry, separate from the section name
                // tested above, and is fetched anew on every page of the section.
                string title = StringTable.GetString(768902);
                // Both tests must be false for the load: the title must not be a key of
                // messageTexts, and the table must not report itself loaded for
                // options.PageCounter. Because && short-circuits, IsLoaded is never consulted once
                // HasKey returns true.
                if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
                {
                    // The load and the PrintContext title go together here. When either test above
                    // holds, PrintContext gets an empty title instead, so each page of this
                    // section sets one or the other before drawing.
                    SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                    PrintContext.Instance.SetTitle(title);
                }
                else
                    PrintContext.Instance.SetTitle("");
                // e is passed by ref, so the printer may replace it, and FinishPage and
                // SetHasMorePages below act on whatever e holds after Print returns. IsComplete
                // and Position are read only after this call, so they describe the page just
                // drawn.
                reportPrinter9.Print(ref e);
                // While the printer is incomplete, the name stays at index 0 and FinishPage still
                // runs with the current Position, so the next call lands in this branch again.
                // Once it is complete, the name is removed first, so the count below already
                // excludes it. With this section and one other queued, the count is 1 and another
                // page is requested.
                if (reportPrinter9.IsComplete)
                {
                    ListItemRemover.Remove(itemNames, StringTable.GetString(768940));
                    // FinishPage takes the printer's Position after drawing and false as its last
                    // argument. In this method only the three sections that load their entries on
                    // first print pass true.
                    FinishPage(ref e, reportPrinter9.Position, false);
                    if (ListCounter2.Count(itemNames) > 0)
                        PageAdvancer.SetHasMorePages(e, true);
                }
                else
                    FinishPage(ref e, reportPrinter9.Position, false);
            }
            else
                ListItemRemover.Remove(itemNames, StringTable.GetString(768940));
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768874)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768874)))
        {
            // This is the same bounds gate as the branch above, here for reportPrinter24. A
            // non-positive GetRight result drops the section unprinted, and a positive one lets it
            // draw.
            Rectangle bounds = BoundsReader.GetBounds(e);
            if (RectRightEdgeReader.GetRight(ref bounds) > 0)
            {
                // As in the first branch, the title step ignores options.ShowSectionTitles, so on
                // these pages PrintContext always receives either this title or an empty one.
                string title = StringTable.GetString(768858);
                if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
                {
                    SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                    PrintContext.Instance.SetTitle(title);
                }
                else
                    PrintContext.Instance.SetTitle("");
                // reportPrinter24 holds its own IsComplete and Position across calls, so the
                // values tested below belong to this section and are read from this object, not
                // from the first branch's printer.
                reportPrinter24.Print(ref e);
                // Worked case: this section needs two pages. The first call finds IsComplete false
                // and only calls FinishPage. The second finds it true, removes the name, calls
                // FinishPage, and requests another page only if other names remain.
                if (reportPrinter24.IsComplete)
                {
                    ListItemRemover.Remove(itemNames, StringTable.GetString(768874));
                    FinishPage(ref e, reportPrinter24.Position, false);
                    if (ListCounter2.Count(itemNames) > 0)
                        PageAdvancer.SetHasMorePages(e, true);
                }
                else
                    FinishPage(ref e, reportPrinter24.Position, false);
            }
            else
                ListItemRemover.Remove(itemNames, StringTable.GetString(768874));
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768801)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768801)))
        {
            // From this branch on, the title step is split. The load into messageTexts depends
            // only on the two tests, while the PrintContext update, with the title or an empty
            // one, happens only when options.ShowSectionTitles is true. With the option off, this
            // branch makes no SetTitle call at all.
            string title = StringTable.GetString(768768);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // reportPrinter10 draws after the title step, so any title set above is already in
            // PrintContext when Print runs.
            reportPrinter10.Print(ref e);
            // IsComplete is read after Print, so a section that ends on this very page is removed
            // on this call rather than a later one.
            if (reportPrinter10.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768801));
                FinishPage(ref e, reportPrinter10.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter10.Position, false);
            // This request for another page follows both the complete and the incomplete path. If
            // completion just emptied itemNames, the closing check passes false afterwards, so the
            // last value is false; otherwise true stands and the handler runs again.
            PageAdvancer.SetHasMorePages(e, true);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768726)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768726)))
        {
            // The load into messageTexts happens even with options.ShowSectionTitles off; only the
            // SetTitle calls depend on that option.
            string title = StringTable.GetString(768714);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // Unlike the reportPrinter10 branch, nothing here requests a page while
            // firstReportPrinter2 is incomplete. The closing check also leaves the flag alone,
            // because the name is still queued, so the flag keeps whatever value Print and
            // FinishPage left in e.
            firstReportPrinter2.Print(ref e);
            if (firstReportPrinter2.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768726));
                FinishPage(ref e, firstReportPrinter2.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, firstReportPrinter2.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768708)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768708)))
        {
            // This section has no messageTexts step. secondReportPrinter2 draws first, and only
            // then is its own StringTable title passed to PrintContext, and only when
            // options.ShowSectionTitles is on.
            secondReportPrinter2.Print(ref e);
            if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle(StringTable.GetString(768672));
            // Completion removes the name and requests a page while others remain. Neither outcome
            // calls FinishPage in this branch, so this printer's Position is not handed on.
            if (secondReportPrinter2.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768708));
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768660)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768660)))
        {
            // Same flow as the branches above: the title step, then Print, then on completion
            // removal, FinishPage and a count-based page request; while the printer is incomplete,
            // only FinishPage runs.
            string title = StringTable.GetString(768624);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            reportPrinter7.Print(ref e);
            // With reportPrinter7 done and nothing else queued, the count is 0, so no page is
            // requested here and the closing check passes false.
            if (reportPrinter7.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768660));
                FinishPage(ref e, reportPrinter7.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter7.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768586)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768586)))
        {
            // Of the two sections that share backupPlanner, this one prints with UseFirstPart
            // false, and the other branch prints with it true.
            string title = StringTable.GetString(768553);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // UseFirstPart is assigned on every call of this branch, not once, because the partner
            // branch writes true to the same object between pages.
            backupPlanner.UseFirstPart = false;
            backupPlanner.Print(ref e);
            // Worked order with this name queued ahead of its partner: this part prints until
            // IsComplete, then the name is removed. IsComplete is cleared because the partner is
            // still listed, and the next call sets UseFirstPart true and prints the partner from a
            // not-complete printer. If the partner had already been removed, IsComplete stays
            // true.
            if (backupPlanner.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768586));
                FinishPage(ref e, backupPlanner.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
                // backupPlanner serves both this section and its partner, with UseFirstPart choosing
                // which part prints. Completion is cleared while the partner is still queued so
                // the shared printer starts the other part fresh rather than reporting it as
                // already done.
                if (ListContains.Contains(itemNames, StringTable.GetString(768522)))
                    backupPlanner.IsComplete = false;
            }
            else
                FinishPage(ref e, backupPlanner.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768522)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768522)))
        {
            // This is the second member of the backupPlanner pair. Its title and section name come
            // from their own StringTable entries.
            string title = StringTable.GetString(768501);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // This overwrites whatever UseFirstPart value the partner branch left, so the part
            // printed depends only on which name heads the queue.
            backupPlanner.UseFirstPart = true;
            backupPlanner.Print(ref e);
            if (backupPlanner.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768522));
                FinishPage(ref e, backupPlanner.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
                // This mirrors the reset in the partner branch. With the partner still listed,
                // IsComplete goes back to false, so that branch starts from a not-complete
                // printer. The reset comes after FinishPage and the page request, so it affects
                // only later calls.
                if (ListContains.Contains(itemNames, StringTable.GetString(768586)))
                    backupPlanner.IsComplete = false;
            }
            else
                FinishPage(ref e, backupPlanner.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768461)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768461)))
        {
            string title = StringTable.GetString(768335);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // In this method backupScanner appears only in this branch, so no part flag or
            // completion reset surrounds its Print.
            backupScanner.Print(ref e);
            if (backupScanner.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768461));
                FinishPage(ref e, backupScanner.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, backupScanner.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768305)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768305)))
        {
            // This is the first member of the reportPrinter3 pair, the one that prints with
            // UseFirstPart false.
            string title = StringTable.GetString(768293);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // reportPrinter3 is shared with its partner section in the same way as backupPlanner.
            // The flag must be set before each Print.
            reportPrinter3.UseFirstPart = false;
            reportPrinter3.Print(ref e);
            // With the partner still queued, completion removes this name and clears IsComplete
            // for the partner's pass. With the partner already gone, IsComplete stays true.
            if (reportPrinter3.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768305));
                FinishPage(ref e, reportPrinter3.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
                if (ListContains.Contains(itemNames, StringTable.GetString(768258)))
                    reportPrinter3.IsComplete = false;
            }
            else
                FinishPage(ref e, reportPrinter3.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768258)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768258)))
        {
            string title = StringTable.GetString(768238);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // This is the first-part pass of the shared reportPrinter3 printer.
            reportPrinter3.UseFirstPart = true;
            // Position and IsComplete read below come from the same object the other
            // reportPrinter3 branch reads, so they describe whichever part printed last.
            reportPrinter3.Print(ref e);
            if (reportPrinter3.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768258));
                FinishPage(ref e, reportPrinter3.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
                // This reset looks for the other reportPrinter3 name, which covers the order where
                // this first-part section was queued ahead of its partner.
                if (ListContains.Contains(itemNames, StringTable.GetString(768305)))
                    reportPrinter3.IsComplete = false;
            }
            else
                FinishPage(ref e, reportPrinter3.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768193)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768193)))
        {
            string title = StringTable.GetString(768175);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // reportBuilder4 is driven like the other single-branch printers: it draws, then it is
            // removed on completion, or its Position goes to FinishPage while it is incomplete.
            reportBuilder4.Print(ref e);
            if (reportBuilder4.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768193));
                FinishPage(ref e, reportBuilder4.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportBuilder4.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768140)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768140)))
        {
            string title = StringTable.GetString(768019);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // autoBackupJob is shared with its partner section. UseFirstPart is chosen anew before
            // each Print.
            autoBackupJob.UseFirstPart = false;
            autoBackupJob.Print(ref e);
            // With both autoBackupJob names queued, this completion removes the second-part name
            // and clears IsComplete, so the same object runs twice, once per part. The first-part
            // branch resets it the same way when that branch finishes first.
            if (autoBackupJob.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768140));
                FinishPage(ref e, autoBackupJob.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
                if (ListContains.Contains(itemNames, StringTable.GetString(770008)))
                    autoBackupJob.IsComplete = false;
            }
            else
                FinishPage(ref e, autoBackupJob.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(770008)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(770008)))
        {
            string title = StringTable.GetString(769987);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // This is the first-part pass of the shared autoBackupJob printer.
            autoBackupJob.UseFirstPart = true;
            // Sections print one at a time from the head, so within this handler the two
            // autoBackupJob parts never alternate page by page; the second part starts only after
            // the first name is removed.
            autoBackupJob.Print(ref e);
            if (autoBackupJob.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(770008));
                FinishPage(ref e, autoBackupJob.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
                // This resets autoBackupJob while its second-part section still waits in the list.
                if (ListContains.Contains(itemNames, StringTable.GetString(768140)))
                    autoBackupJob.IsComplete = false;
            }
            else
                FinishPage(ref e, autoBackupJob.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(769936)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(769936)))
        {
            // options.PageCounter in the loaded test is the same value for every section, so that
            // test takes no section into account, while HasKey is checked against this section's
            // own title.
            string title = StringTable.GetString(769897);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            reportPageRenderer4.Print(ref e);
            if (reportPageRenderer4.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(769936));
                FinishPage(ref e, reportPageRenderer4.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPageRenderer4.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(769853)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(769853)))
        {
            // messageTexts, options.PageCounter and PrintContext.Instance are shared by every
            // branch, so whatever one section leaves in them is what the next section's title step
            // works with.
            string title = StringTable.GetString(769670);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // importReader is used only through Print, IsComplete and Position here, the same
            // three members every printer in this method exposes.
            importReader.Print(ref e);
            if (importReader.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(769853));
                FinishPage(ref e, importReader.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, importReader.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(769612)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(769612)))
        {
            string title = StringTable.GetString(769588);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // Worked case for reportPrinter12 over three pages: calls one and two find IsComplete
            // false and pass Position to FinishPage. Call three finds it true, removes the name,
            // passes Position once more and counts the rest of the queue.
            reportPrinter12.Print(ref e);
            if (reportPrinter12.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(769612));
                FinishPage(ref e, reportPrinter12.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter12.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(769529)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(769529)))
        {
            string title = StringTable.GetString(769494);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            reportPrinter27.Print(ref e);
            if (reportPrinter27.IsComplete)
            {
                // The name removed is read from the same StringTable entry that selected this
                // branch, so it matches the head item that chose this section.
                ListItemRemover.Remove(itemNames, StringTable.GetString(769529));
                FinishPage(ref e, reportPrinter27.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter27.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(769208)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(769208)))
        {
            string title = StringTable.GetString(769094);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // reportPageRenderer2 draws under whatever title state the step above left: this
            // title, an empty one, or, with the option off, none set on this page.
            reportPageRenderer2.Print(ref e);
            if (reportPageRenderer2.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(769208));
                FinishPage(ref e, reportPageRenderer2.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPageRenderer2.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(766973)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(766973)))
        {
            // This branch is reached only when its name is at the head. A later position in
            // itemNames does not make reportPrinter28 print early, because every branch compares
            // against currentFilter.
            string title = StringTable.GetString(766936);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            reportPrinter28.Print(ref e);
            if (reportPrinter28.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(766973));
                FinishPage(ref e, reportPrinter28.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter28.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(766878)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(766878)))
        {
            string title = StringTable.GetString(766829);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // templateLoader serves here as a section printer like the others: it draws, and then
            // its IsComplete and Position drive removal and FinishPage.
            templateLoader.Print(ref e);
            if (templateLoader.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(766878));
                FinishPage(ref e, templateLoader.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, templateLoader.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(766761)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(766761)))
        {
            string title = StringTable.GetString(766720);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // On an incomplete page of passwordVault, only FinishPage runs; whether another page
            // follows then rests on whatever Print and FinishPage left in e.
            passwordVault.Print(ref e);
            if (passwordVault.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(766761));
                FinishPage(ref e, passwordVault.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, passwordVault.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(766676)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(766676)))
        {
            string title = StringTable.GetString(766626);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            unitConverter.Print(ref e);
            // Single-page case: when IsComplete is true after the first Print, the name is removed
            // on the same call that printed it, and a page is requested only if the count is
            // positive.
            if (unitConverter.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(766676));
                FinishPage(ref e, unitConverter.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, unitConverter.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(766586)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(766586)))
        {
            // Each section fetches its title inside its own branch, so StringTable is consulted
            // only for the section that prints on this call.
            string title = StringTable.GetString(766553);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            reportPrinter25.Print(ref e);
            if (reportPrinter25.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(766586));
                FinishPage(ref e, reportPrinter25.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter25.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(766483)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(766483)))
        {
            string title = StringTable.GetString(766434);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            reportPrinter11.Print(ref e);
            // Removal happens before FinishPage, so FinishPage runs when itemNames no longer holds
            // this name.
            if (reportPrinter11.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(766483));
                FinishPage(ref e, reportPrinter11.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter11.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(766337)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(766337)))
        {
            string title = StringTable.GetString(776444);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // FinishPage receives reportPrinter26's Position on both outcomes, so every page this
            // printer draws ends with one FinishPage call.
            reportPrinter26.Print(ref e);
            if (reportPrinter26.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(766337));
                FinishPage(ref e, reportPrinter26.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter26.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(776339)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(776339)))
        {
            string title = StringTable.GetString(776278);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            reportPrinter23.Print(ref e);
            // With this section and two others queued, completion leaves a count of 2. A page is
            // requested, and on the next call the new head name picks its own branch.
            if (reportPrinter23.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(776339));
                FinishPage(ref e, reportPrinter23.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter23.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(778238)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(778238)))
        {
            string title = StringTable.GetString(778188);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // Only IsComplete and Position are read from totalsCalculator here; its drawing and
            // any figures it keeps stay inside Print.
            totalsCalculator.Print(ref e);
            if (totalsCalculator.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(778238));
                FinishPage(ref e, totalsCalculator.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, totalsCalculator.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(778083)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(778083)))
        {
            string title = StringTable.GetString(778051);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            reportPrinter.Print(ref e);
            // When reportPrinter is complete and other names are queued, the name goes, FinishPage
            // runs, and the page request keeps the handler running.
            if (reportPrinter.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(778083));
                FinishPage(ref e, reportPrinter.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(777981)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(777981)))
        {
            string title = StringTable.GetString(777936);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // With options.ShowSectionTitles on, every page of this section makes exactly one
            // SetTitle call, with the title or an empty string, before reportPageRenderer draws.
            reportPageRenderer.Print(ref e);
            if (reportPageRenderer.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(777981));
                FinishPage(ref e, reportPageRenderer.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPageRenderer.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(777882)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(777882)))
        {
            string title = StringTable.GetString(777842);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // An exception thrown from reportPrinter4.Print leaves itemNames unchanged, because
            // removal happens only after Print returns.
            reportPrinter4.Print(ref e);
            if (reportPrinter4.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(777882));
                FinishPage(ref e, reportPrinter4.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter4.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(777745)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(777745)))
        {
            string title = StringTable.GetString(777714);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            printedReportRenderer.Print(ref e);
            if (printedReportRenderer.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(777745));
                // FinishPage runs after the name is removed, so if FinishPage throws here the
                // section is already out of itemNames and is not selected again.
                FinishPage(ref e, printedReportRenderer.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, printedReportRenderer.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(777663)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(777663)))
        {
            string title = StringTable.GetString(777603);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                // The title step runs before backupRunner draws on every page of this section, not
                // only on the first.
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            backupRunner.Print(ref e);
            if (backupRunner.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(777663));
                FinishPage(ref e, backupRunner.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, backupRunner.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(777542)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(777542)))
        {
            string title = StringTable.GetString(777453);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // configEntryProcessor's own IsComplete alone decides removal; no reset of it follows
            // in this method.
            configEntryProcessor.Print(ref e);
            if (configEntryProcessor.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(777542));
                FinishPage(ref e, configEntryProcessor.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, configEntryProcessor.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(777354)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(777354)))
        {
            string title = StringTable.GetString(777319);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                // With options.ShowSectionTitles off, this branch makes no PrintContext call
                // whether or not the tests pass; with it on, the failing case sets an empty title.
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            reportPrinter29.Print(ref e);
            if (reportPrinter29.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(777354));
                FinishPage(ref e, reportPrinter29.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter29.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(777227)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(777227)))
        {
            string title = StringTable.GetString(775086);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // Each call made while reportPrinter22 is incomplete ends with one FinishPage call and
            // leaves the name at the head.
            reportPrinter22.Print(ref e);
            if (reportPrinter22.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(777227));
                FinishPage(ref e, reportPrinter22.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter22.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(774937)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(774937)))
        {
            string title = StringTable.GetString(774886);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // receiptPrinter gets a single Print call, and its name is removed right after without
            // reading IsComplete or calling FinishPage, so this section takes exactly one call of
            // this handler.
            receiptPrinter.Print(ref e);
            ListItemRemover.Remove(itemNames, StringTable.GetString(774937));
            // The count check follows the removal, so with receiptPrinter as the last queued
            // section no page is requested and the closing check passes false.
            if (ListCounter2.Count(itemNames) > 0)
                PageAdvancer.SetHasMorePages(e, true);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(774815)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(774815)))
        {
            string title = StringTable.GetString(774755);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // The entries are built once per reportPrinter13, guarded by IsLoaded, so later pages of
            // the section reuse them instead of reloading. The loader reads backupPlanner.SourceData
            // and reportPrinter3.SourceData, so it sees whatever those printers hold when this
            // section first prints.
            if (!reportPrinter13.IsLoaded)
            {
                // A fresh loader is built each time the guard passes, so no state carries over
                // from the loader used for reportPageRenderer3.
                SectionDataLoader loader = new SectionDataLoader();
                loader.Options = options;
                loader.EditorState = databaseLoader;
                loader.FirstSource = backupPlanner.SourceData;
                loader.SecondSource = reportPrinter3.SourceData;
                // progressBar is passed by ref, so Load can assign a different object to the field
                // itself.
                loader.Load(ref progressBar, "");
                reportPrinter13.Entries = loader.PrimaryResult;
                // IsLoaded is set only after Entries is assigned. If Load throws, the flag stays
                // false and the next call of this branch tries the load again.
                reportPrinter13.IsLoaded = true;
            }
            reportPrinter13.Print(ref e);
            if (reportPrinter13.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(774815));
                // Both outcomes pass true as FinishPage's last argument here, like the other two
                // sections that load their entries on first print.
                FinishPage(ref e, reportPrinter13.Position, true);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter13.Position, true);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(774585)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(774585)))
        {
            string title = StringTable.GetString(774527);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // This is a separate lazy load with the same sources as reportPrinter13. It runs even if
            // reportPrinter13 already loaded, because each section keeps its own flag.
            if (!reportPageRenderer3.IsLoaded)
            {
                // The sources are read when this block runs, so this section's entries reflect
                // backupPlanner and reportPrinter3 data as of its own first page, which can be
                // later than reportPrinter13's load.
                SectionDataLoader loader = new SectionDataLoader();
                loader.Options = options;
                loader.EditorState = databaseLoader;
                loader.FirstSource = backupPlanner.SourceData;
                loader.SecondSource = reportPrinter3.SourceData;
                loader.Load(ref progressBar, "");
                // This section takes SecondaryResult. reportPrinter13 takes PrimaryResult from an
                // identical load.
                reportPageRenderer3.Entries = loader.SecondaryResult;
                // The flag is set after Entries, so a throwing Load leaves it false and the load
                // is retried on the next call of this branch.
                reportPageRenderer3.IsLoaded = true;
            }
            reportPageRenderer3.Print(ref e);
            if (reportPageRenderer3.IsComplete)
            {
                // The order matches reportPrinter13: the name is removed, FinishPage runs with
                // true, and then the queue is counted.
                ListItemRemover.Remove(itemNames, StringTable.GetString(774585));
                FinishPage(ref e, reportPageRenderer3.Position, true);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPageRenderer3.Position, true);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(774442)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(774442)))
        {
            string title = StringTable.GetString(774388);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // reportPrinter21 needs no loading step; any data it prints is already held by the
            // printer when this branch runs.
            reportPrinter21.Print(ref e);
            if (reportPrinter21.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(774442));
                FinishPage(ref e, reportPrinter21.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter21.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(774313)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(774313)))
        {
            string title = StringTable.GetString(774263);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // A reportPrinter14 page that finishes the section while other names wait produces a
            // page request; if it finishes the queue, the closing check ends the job.
            reportPrinter14.Print(ref e);
            if (reportPrinter14.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(774313));
                FinishPage(ref e, reportPrinter14.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter14.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(774157)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(774157)))
        {
            string title = StringTable.GetString(775671);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // reportPrinter15 goes through the same three reads as its neighbours: Print, then
            // IsComplete, then Position for FinishPage.
            reportPrinter15.Print(ref e);
            if (reportPrinter15.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(774157));
                FinishPage(ref e, reportPrinter15.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter15.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(775520)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(775520)))
        {
            string title = StringTable.GetString(775408);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // An exception from reportPrinter16.Print propagates out of the handler with the name
            // still queued and the title step already done.
            reportPrinter16.Print(ref e);
            if (reportPrinter16.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(775520));
                FinishPage(ref e, reportPrinter16.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter16.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(775185)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(775185)))
        {
            string title = StringTable.GetString(781223);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // This loads once per reportPrinter20, from autoBackupJob.SourceData as it stands when
            // this section first prints.
            if (!reportPrinter20.IsLoaded)
            {
                // ExtraDataLoader takes one source where SectionDataLoader takes two, and its
                // single Result becomes reportPrinter20's entries.
                ExtraDataLoader loader = new ExtraDataLoader();
                loader.Options = options;
                loader.EditorState = databaseLoader;
                loader.Source = autoBackupJob.SourceData;
                loader.Load(ref progressBar, "");
                reportPrinter20.Entries = loader.Result;
                // The flag follows the Entries assignment, so a failed load is retried on the next
                // page of this section rather than printing without entries.
                reportPrinter20.IsLoaded = true;
            }
            reportPrinter20.Print(ref e);
            if (reportPrinter20.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(775185));
                // true is passed to FinishPage here, as for the other two lazily loaded sections.
                FinishPage(ref e, reportPrinter20.Position, true);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter20.Position, true);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(780997)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(780997)))
        {
            string title = StringTable.GetString(780887);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // Within this method only this branch uses reportPrinter19, and it sets UseFirstPart
            // to true before every Print.
            reportPrinter19.UseFirstPart = true;
            reportPrinter19.Print(ref e);
            if (reportPrinter19.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(780997));
                FinishPage(ref e, reportPrinter19.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
                if (ListContains.Contains(itemNames, StringTable.GetString(780997)))
                    reportPrinter19.IsComplete = false;
            }
            else
                FinishPage(ref e, reportPrinter19.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(780503)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(780503)))
        {
            string title = StringTable.GetString(780323);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // ledgerRowBuilder is called with no part flag set beforehand; its own state decides
            // what it draws on each page.
            ledgerRowBuilder.Print(ref e);
            if (ledgerRowBuilder.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(780503));
                FinishPage(ref e, ledgerRowBuilder.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
                if (ListContains.Contains(itemNames, StringTable.GetString(780503)))
                    ledgerRowBuilder.IsComplete = false;
            }
            else
                FinishPage(ref e, ledgerRowBuilder.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(782124)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(782124)))
        {
            string title = StringTable.GetString(781963);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // reportPrinter18 shares the queue logic: the name is removed on completion and
            // another page is requested while names remain.
            reportPrinter18.Print(ref e);
            if (reportPrinter18.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(782124));
                FinishPage(ref e, reportPrinter18.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter18.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(781760)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(781760)))
        {
            string title = StringTable.GetString(781630);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // pagePrinter's Position is passed to FinishPage on both outcomes, as for the other
            // printers with false as the last argument.
            pagePrinter.Print(ref e);
            if (pagePrinter.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(781760));
                FinishPage(ref e, pagePrinter.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, pagePrinter.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(781402)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(781402)))
        {
            string title = StringTable.GetString(779253);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // A recordAccumulator section spanning several pages runs this title step again on
            // each page before Print.
            recordAccumulator.Print(ref e);
            if (recordAccumulator.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(781402));
                FinishPage(ref e, recordAccumulator.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, recordAccumulator.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(779044)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(779044)))
        {
            string title = StringTable.GetString(778916);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // If reportPrinter17 completes with no other names queued, nothing here requests a
            // page, and the closing check then passes false.
            reportPrinter17.Print(ref e);
            if (reportPrinter17.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(779044));
                FinishPage(ref e, reportPrinter17.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter17.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(778528)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(778528)))
        {
            string title = StringTable.GetString(778502);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // eventRouter is driven as a section printer here, through Print, IsComplete and
            // Position only.
            eventRouter.Print(ref e);
            if (eventRouter.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(778528));
                FinishPage(ref e, eventRouter.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, eventRouter.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(778473)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(778473)))
        {
            string title = StringTable.GetString(778446);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // reportPrinter5's completion is read after drawing, so the page that completes the
            // section is also the call that removes it.
            reportPrinter5.Print(ref e);
            if (reportPrinter5.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(778473));
                FinishPage(ref e, reportPrinter5.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter5.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(778268)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(778268)))
        {
            string title = StringTable.GetString(780164);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // This is the last branch in the chain. Its position has no effect on when it prints,
            // because selection depends only on the head name.
            reportPrinter6.Print(ref e);
            if (reportPrinter6.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(778268));
                FinishPage(ref e, reportPrinter6.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, reportPrinter6.Position, false);
        }
        // This runs after whichever branch fired. If the list is now empty, false is passed last
        // and overrides any true passed earlier in this call, such as the one in the
        // reportPrinter10 branch. If names remain, the flag is left as the branch set it.
        if (ListCounter2.Count(itemNames) == 0)
            PageAdvancer.SetHasMorePages(e, false);
    }
}
