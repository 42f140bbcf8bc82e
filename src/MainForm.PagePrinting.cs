using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class MainForm : Form
{
    /// <summary>
    /// Handles exactly one page per call. Only the first name in itemNames is printed on a page, so
    /// the list order sets the section order. A section stays first in the list until its printer
    /// reports IsComplete, which lets a long section span several pages. Every branch tests both
    /// that the name is in the list and that it equals currentFilter, so a first entry that matches
    /// no branch prints nothing on this page.
    /// </summary>
    private void OnPrintPage(object sender, PrintPageEventArgs e)
    {
        // An empty selection ends the job at once and shows the error instead of printing a blank
        // page.
        if (ListCounter2.Count(itemNames) == 0)
        {
            PageAdvancer.SetHasMorePages(e, false);
            MessageDisplay.Show(StringTable.GetString(768982), StringTable.GetString(768965), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        // This is read again on every page, so removing a finished section makes the next name
        // current on the following call.
        currentFilter = ListIndexer.GetAt(itemNames, 0);
        if (ListContains.Contains(itemNames, StringTable.GetString(768940)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768940)))
        {
            Rectangle bounds = BoundsReader.GetBounds(e);
            // Only a page whose bounds have a positive right edge prints this section. Otherwise
            // the section is removed without printing.
            if (RectRightEdgeReader.GetRight(ref bounds) > 0)
            {
                // The caption is set only on the call that loads this title's text, which happens
                // when neither the key is present nor the text set is loaded. Every other call
                // clears it. This section sets the caption whether or not ShowSectionTitles is on.
                string title = StringTable.GetString(768902);
                if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
                {
                    SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                    PrintContext.Instance.SetTitle(title);
                }
                else
                    PrintContext.Instance.SetTitle("");
                // e is passed by ref so the printer can change the page arguments, including
                // HasMorePages, before FinishPage sees them.
                alignmentOptions.Print(ref e);
                // The section is removed only once its printer reports that it is done. An
                // unfinished section stays first in the list, so the next page continues it.
                if (alignmentOptions.IsComplete)
                {
                    ListItemRemover.Remove(itemNames, StringTable.GetString(768940));
                    FinishPage(ref e, alignmentOptions.Position, false);
                    // Another page is requested only while names remain in the list. The last
                    // section leaves HasMorePages unset.
                    if (ListCounter2.Count(itemNames) > 0)
                        PageAdvancer.SetHasMorePages(e, true);
                }
                else
                    FinishPage(ref e, alignmentOptions.Position, false);
            }
            else
                ListItemRemover.Remove(itemNames, StringTable.GetString(768940));
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768874)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768874)))
        {
            // This branch applies the same positive right edge rule as the branch above.
            Rectangle bounds = BoundsReader.GetBounds(e);
            if (RectRightEdgeReader.GetRight(ref bounds) > 0)
            {
                // This branch follows the same caption rule as the branch above, again regardless
                // of ShowSectionTitles.
                string title = StringTable.GetString(768858);
                if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
                {
                    SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                    PrintContext.Instance.SetTitle(title);
                }
                else
                    PrintContext.Instance.SetTitle("");
                logReader.Print(ref e);
                if (logReader.IsComplete)
                {
                    ListItemRemover.Remove(itemNames, StringTable.GetString(768874));
                    FinishPage(ref e, logReader.Position, false);
                    if (ListCounter2.Count(itemNames) > 0)
                        PageAdvancer.SetHasMorePages(e, true);
                }
                else
                    FinishPage(ref e, logReader.Position, false);
            }
            else
                ListItemRemover.Remove(itemNames, StringTable.GetString(768874));
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768801)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768801)))
        {
            // From this branch on, the caption is set or cleared only when ShowSectionTitles is
            // on. When it is off, whatever caption the print context already holds is left
            // unchanged.
            string title = StringTable.GetString(768768);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // Unlike the first two branches, this section prints without checking the page bounds.
            scriptHost.Print(ref e);
            if (scriptHost.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768801));
                FinishPage(ref e, scriptHost.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, scriptHost.Position, false);
            PageAdvancer.SetHasMorePages(e, true);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768726)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768726)))
        {
            string title = StringTable.GetString(768714);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            cellFormatter.Print(ref e);
            if (cellFormatter.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768726));
                FinishPage(ref e, cellFormatter.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, cellFormatter.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768708)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768708)))
        {
            // This section prints before its caption is set and never calls FinishPage. Its
            // caption is a fixed string and does not depend on the loaded text set.
            headerFormatter.Print(ref e);
            if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle(StringTable.GetString(768672));
            if (headerFormatter.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768708));
                // The section is dropped only when the printer reports completion. Otherwise it
                // stays first in the list.
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768660)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768660)))
        {
            string title = StringTable.GetString(768624);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            exportHelper.Print(ref e);
            if (exportHelper.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768660));
                FinishPage(ref e, exportHelper.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, exportHelper.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768586)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768586)))
        {
            string title = StringTable.GetString(768553);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // This must be set before Print on every page because the partner branch flips the
            // same flag on the shared printer.
            headerFont2.UseFirstPart = false;
            headerFont2.Print(ref e);
            if (headerFont2.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768586));
                FinishPage(ref e, headerFont2.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
                // headerFont2 serves both this section and its partner, with UseFirstPart choosing
                // which part prints. Completion is cleared while the partner is still queued so
                // the shared printer starts the other part fresh rather than reporting it as
                // already done.
                if (ListContains.Contains(itemNames, StringTable.GetString(768522)))
                    headerFont2.IsComplete = false;
            }
            else
                FinishPage(ref e, headerFont2.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768522)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768522)))
        {
            string title = StringTable.GetString(768501);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // This is the first-part counterpart of the branch above. The flag is set on every
            // page for the same reason.
            headerFont2.UseFirstPart = true;
            headerFont2.Print(ref e);
            if (headerFont2.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768522));
                FinishPage(ref e, headerFont2.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
                // This resets the shared printer when the second part is still pending, mirroring
                // the partner branch.
                if (ListContains.Contains(itemNames, StringTable.GetString(768586)))
                    headerFont2.IsComplete = false;
            }
            else
                FinishPage(ref e, headerFont2.Position, false);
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
            headerSpacing.Print(ref e);
            if (headerSpacing.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768461));
                FinishPage(ref e, headerSpacing.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, headerSpacing.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(768305)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(768305)))
        {
            string title = StringTable.GetString(768293);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            // destinationFile is shared with its partner section in the same way as headerFont2.
            // The flag must be set before each Print.
            destinationFile.UseFirstPart = false;
            destinationFile.Print(ref e);
            if (destinationFile.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768305));
                FinishPage(ref e, destinationFile.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
                // Completion is cleared so the partner section, which uses the same printer, does
                // not end immediately.
                if (ListContains.Contains(itemNames, StringTable.GetString(768258)))
                    destinationFile.IsComplete = false;
            }
            else
                FinishPage(ref e, destinationFile.Position, false);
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
            // This is the first-part pass of the shared destinationFile printer.
            destinationFile.UseFirstPart = true;
            destinationFile.Print(ref e);
            if (destinationFile.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768258));
                FinishPage(ref e, destinationFile.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
                // This resets the shared printer while the second-part section is still queued.
                if (ListContains.Contains(itemNames, StringTable.GetString(768305)))
                    destinationFile.IsComplete = false;
            }
            else
                FinishPage(ref e, destinationFile.Position, false);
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
            archiveFile.Print(ref e);
            if (archiveFile.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768193));
                FinishPage(ref e, archiveFile.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, archiveFile.Position, false);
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
            // gridRenderer is shared with its partner section. UseFirstPart is chosen anew before
            // each Print.
            gridRenderer.UseFirstPart = false;
            gridRenderer.Print(ref e);
            if (gridRenderer.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(768140));
                FinishPage(ref e, gridRenderer.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
                // Completion is cleared so the partner section on the same printer starts from the
                // beginning.
                if (ListContains.Contains(itemNames, StringTable.GetString(770008)))
                    gridRenderer.IsComplete = false;
            }
            else
                FinishPage(ref e, gridRenderer.Position, false);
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
            // This is the first-part pass of the shared gridRenderer printer.
            gridRenderer.UseFirstPart = true;
            gridRenderer.Print(ref e);
            if (gridRenderer.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(770008));
                FinishPage(ref e, gridRenderer.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
                // This resets gridRenderer while its second-part section still waits in the list.
                if (ListContains.Contains(itemNames, StringTable.GetString(768140)))
                    gridRenderer.IsComplete = false;
            }
            else
                FinishPage(ref e, gridRenderer.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(769936)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(769936)))
        {
            string title = StringTable.GetString(769897);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            gridLayout.Print(ref e);
            if (gridLayout.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(769936));
                FinishPage(ref e, gridLayout.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, gridLayout.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(769853)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(769853)))
        {
            string title = StringTable.GetString(769670);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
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
            fontCatalog.Print(ref e);
            if (fontCatalog.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(769612));
                FinishPage(ref e, fontCatalog.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, fontCatalog.Position, false);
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
            connectionManager.Print(ref e);
            if (connectionManager.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(769529));
                FinishPage(ref e, connectionManager.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, connectionManager.Position, false);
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
            lineSpacing.Print(ref e);
            if (lineSpacing.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(769208));
                FinishPage(ref e, lineSpacing.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, lineSpacing.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(766973)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(766973)))
        {
            string title = StringTable.GetString(766936);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            gridStyle.Print(ref e);
            if (gridStyle.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(766973));
                FinishPage(ref e, gridStyle.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, gridStyle.Position, false);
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
            cellPadding.Print(ref e);
            if (cellPadding.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(766761));
                FinishPage(ref e, cellPadding.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, cellPadding.Position, false);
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
            imageOffset.Print(ref e);
            if (imageOffset.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(766676));
                FinishPage(ref e, imageOffset.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, imageOffset.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(766586)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(766586)))
        {
            string title = StringTable.GetString(766553);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            gridOffset.Print(ref e);
            if (gridOffset.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(766586));
                FinishPage(ref e, gridOffset.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, gridOffset.Position, false);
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
            colorPalette.Print(ref e);
            if (colorPalette.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(766483));
                FinishPage(ref e, colorPalette.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, colorPalette.Position, false);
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
            cellBorder.Print(ref e);
            if (cellBorder.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(766337));
                FinishPage(ref e, cellBorder.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, cellBorder.Position, false);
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
            lineOptions.Print(ref e);
            if (lineOptions.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(776339));
                FinishPage(ref e, lineOptions.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, lineOptions.Position, false);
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
            footerSpacing.Print(ref e);
            if (footerSpacing.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(778238));
                FinishPage(ref e, footerSpacing.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, footerSpacing.Position, false);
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
            bodyLayout.Print(ref e);
            if (bodyLayout.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(778083));
                FinishPage(ref e, bodyLayout.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, bodyLayout.Position, false);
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
            columnSizer.Print(ref e);
            if (columnSizer.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(777981));
                FinishPage(ref e, columnSizer.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, columnSizer.Position, false);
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
            dataBinder.Print(ref e);
            if (dataBinder.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(777882));
                FinishPage(ref e, dataBinder.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, dataBinder.Position, false);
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
            bodySpacing.Print(ref e);
            if (bodySpacing.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(777745));
                FinishPage(ref e, bodySpacing.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, bodySpacing.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(777663)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(777663)))
        {
            string title = StringTable.GetString(777603);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            bodyFont2.Print(ref e);
            if (bodyFont2.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(777663));
                FinishPage(ref e, bodyFont2.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, bodyFont2.Position, false);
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
            filterBuilder.Print(ref e);
            if (filterBuilder.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(777542));
                FinishPage(ref e, filterBuilder.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, filterBuilder.Position, false);
        }
        else if (ListContains.Contains(itemNames, StringTable.GetString(777354)) && StringEquality.AreEqual(currentFilter, StringTable.GetString(777354)))
        {
            string title = StringTable.GetString(777319);
            if (!TextTableQuery.HasKey(messageTexts, title) && !TextTableState.IsLoaded(messageTexts, options.PageCounter))
            {
                SelfInstanceHolder247.Load(messageTexts, options.PageCounter, title);
                if (options.ShowSectionTitles)
                    PrintContext.Instance.SetTitle(title);
            }
            else if (options.ShowSectionTitles)
                PrintContext.Instance.SetTitle("");
            columnSpacing.Print(ref e);
            if (columnSpacing.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(777354));
                FinishPage(ref e, columnSpacing.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, columnSpacing.Position, false);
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
            dateFormatter.Print(ref e);
            if (dateFormatter.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(777227));
                FinishPage(ref e, dateFormatter.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, dateFormatter.Position, false);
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
            numberFormatter.Print(ref e);
            // This section is removed after a single Print call regardless of IsComplete, so it
            // always occupies exactly one page. No FinishPage call is made for it.
            ListItemRemover.Remove(itemNames, StringTable.GetString(774937));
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
            // The entries are built once per pageOptions, guarded by IsLoaded, so later pages of
            // the section reuse them instead of reloading. The loader reads headerFont2.SourceData
            // and destinationFile.SourceData, so it sees whatever those printers hold when this
            // section first prints.
            if (!pageOptions.IsLoaded)
            {
                SectionDataLoader loader = new SectionDataLoader();
                loader.Options = options;
                loader.EditorState = editorState;
                loader.FirstSource = headerFont2.SourceData;
                loader.SecondSource = destinationFile.SourceData;
                loader.Load(ref progressBar, "");
                // This section keeps PrimaryResult. The branch below runs its own load with the
                // same inputs and keeps SecondaryResult.
                pageOptions.Entries = loader.PrimaryResult;
                // IsLoaded is set only after Entries is assigned, so a load that throws leaves the
                // flag clear and a later page retries the load.
                pageOptions.IsLoaded = true;
            }
            pageOptions.Print(ref e);
            if (pageOptions.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(774815));
                // Sections with loaded entries pass true to FinishPage. All other sections pass
                // false.
                FinishPage(ref e, pageOptions.Position, true);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, pageOptions.Position, true);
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
            // This is a separate lazy load with the same sources as pageOptions. It runs even if
            // pageOptions already loaded, because each section keeps its own flag.
            if (!pageHeaderOptions.IsLoaded)
            {
                SectionDataLoader loader = new SectionDataLoader();
                loader.Options = options;
                loader.EditorState = editorState;
                loader.FirstSource = headerFont2.SourceData;
                loader.SecondSource = destinationFile.SourceData;
                loader.Load(ref progressBar, "");
                // This section takes SecondaryResult. pageOptions takes PrimaryResult from an
                // identical load.
                pageHeaderOptions.Entries = loader.SecondaryResult;
                pageHeaderOptions.IsLoaded = true;
            }
            pageHeaderOptions.Print(ref e);
            if (pageHeaderOptions.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(774585));
                FinishPage(ref e, pageHeaderOptions.Position, true);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, pageHeaderOptions.Position, true);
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
            exportQueue.Print(ref e);
            if (exportQueue.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(774442));
                FinishPage(ref e, exportQueue.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, exportQueue.Position, false);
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
            importQueue.Print(ref e);
            if (importQueue.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(774313));
                FinishPage(ref e, importQueue.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, importQueue.Position, false);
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
            retryPolicy.Print(ref e);
            if (retryPolicy.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(774157));
                FinishPage(ref e, retryPolicy.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, retryPolicy.Position, false);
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
            exportOptions.Print(ref e);
            if (exportOptions.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(775520));
                FinishPage(ref e, exportOptions.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, exportOptions.Position, false);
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
            // This loads once per aliasResolver, from gridRenderer.SourceData as it stands when
            // this section first prints.
            if (!aliasResolver.IsLoaded)
            {
                ExtraDataLoader loader = new ExtraDataLoader();
                loader.Options = options;
                loader.EditorState = editorState;
                loader.Source = gridRenderer.SourceData;
                loader.Load(ref progressBar, "");
                // Entries is assigned before IsLoaded is set, so a failed load leaves the flag
                // clear for a retry.
                aliasResolver.Entries = loader.Result;
                aliasResolver.IsLoaded = true;
            }
            aliasResolver.Print(ref e);
            if (aliasResolver.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(775185));
                FinishPage(ref e, aliasResolver.Position, true);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, aliasResolver.Position, true);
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
            clipboardBridge.UseFirstPart = true;
            clipboardBridge.Print(ref e);
            if (clipboardBridge.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(780997));
                FinishPage(ref e, clipboardBridge.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
                if (ListContains.Contains(itemNames, StringTable.GetString(780997)))
                    clipboardBridge.IsComplete = false;
            }
            else
                FinishPage(ref e, clipboardBridge.Position, false);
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
            bookmarkOptions.Print(ref e);
            if (bookmarkOptions.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(780503));
                FinishPage(ref e, bookmarkOptions.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
                if (ListContains.Contains(itemNames, StringTable.GetString(780503)))
                    bookmarkOptions.IsComplete = false;
            }
            else
                FinishPage(ref e, bookmarkOptions.Position, false);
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
            linkOptions.Print(ref e);
            if (linkOptions.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(782124));
                FinishPage(ref e, linkOptions.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, linkOptions.Position, false);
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
            annotationOptions.Print(ref e);
            if (annotationOptions.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(781760));
                FinishPage(ref e, annotationOptions.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, annotationOptions.Position, false);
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
            dialogFactory.Print(ref e);
            if (dialogFactory.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(781402));
                FinishPage(ref e, dialogFactory.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, dialogFactory.Position, false);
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
            messageBus.Print(ref e);
            if (messageBus.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(779044));
                FinishPage(ref e, messageBus.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, messageBus.Position, false);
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
            compressionOptions.Print(ref e);
            if (compressionOptions.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(778528));
                FinishPage(ref e, compressionOptions.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, compressionOptions.Position, false);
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
            encryptionOptions.Print(ref e);
            if (encryptionOptions.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(778473));
                FinishPage(ref e, encryptionOptions.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, encryptionOptions.Position, false);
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
            permissionOptions.Print(ref e);
            if (permissionOptions.IsComplete)
            {
                ListItemRemover.Remove(itemNames, StringTable.GetString(778268));
                FinishPage(ref e, permissionOptions.Position, false);
                if (ListCounter2.Count(itemNames) > 0)
                    PageAdvancer.SetHasMorePages(e, true);
            }
            else
                FinishPage(ref e, permissionOptions.Position, false);
        }
        // This is the final guard. Once every section has been removed, the job is told that no
        // page follows, whatever a branch set earlier.
        if (ListCounter2.Count(itemNames) == 0)
            PageAdvancer.SetHasMorePages(e, false);
    }
}
