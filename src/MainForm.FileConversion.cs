/*
 * Runs the file conversion, import and export actions for the main form, plus the page-setup and
 * option menu handlers. ProcessSelectedFiles asks for batch options when a path is already loaded,
 * lets the user pick one or more files, and picks a save target. It then routes each file by its
 * trailing characters to one of five branches. Four branches hand the work to a BackupJob2
 * instance; record import instead drives two RecordLoader connections through a BackupForm. Shared
 * flags (blnBatch, blnError, result) carry state across the loop and decide the closing message,
 * while options.AutoMode is restored on exit.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

internal sealed partial class MainForm : Form
{
    /// <summary>
    /// Convert, Import or Export every File chosen in the Open Dialog
    /// </summary>
    private void ProcessSelectedFiles(object sender, EventArgs e)
    {
        string strSourceFile;
        string strTargetFile;
        string[] strParts;
        string strName;
        string strFileID;
        string strSql;
        bool blnBatch = false;
        bool blnError = false;
        DialogResult result = DialogResult.Cancel;

        // The created instance is not kept; only its construction runs here.
        new RsaCryptoService();
        progressBar.Value = 0;
        // AutoMode is captured on entry and written back at the very end, so the options object
        // leaves this handler with the AutoMode value it had when it came in.
        bool blnSavedMode = options.AutoMode;

        // Ask for the Batch Options when a Path is already known
        if (currentPath != "")
        {
            // Batch mode is offered only when currentPath is non-empty. Any result other than OK
            // leaves result as Cancel, which later forces the save dialog for the first file.
            result = new ExportOptions
            {
                ShowRemember = false,
                Message = StringTable.GetString(667423),
                Title = StringTable.GetString(667282),
                Description = StringTable.GetString(666995)
            }.ShowDialog();

            if (result == DialogResult.OK)
            {
                // Batch mode reuses the already open databaseLoader and the current page count
                // instead of opening a new target, and it allows several files to be chosen at
                // once.
                blnBatch = true;
                openDataDialog.Multiselect = true;
            }
        }

        // Give Filter
        if (options.HasOption(StringTable.GetString(666906)))
            openDataDialog.Filter = openDataDialog.Filter + StringTable.GetString(666891);

        // Nothing inside this block runs if the open dialog is cancelled, but AutoMode is still
        // restored after it.
        if (openDataDialog.ShowDialog() == DialogResult.OK)
        {
            // Each selected file goes through at most one branch. The conversion and record-import
            // branches end with continue, and the last three form an else-if chain, so a file
            // matching no suffix is skipped without any message.
            for (int i = 0; i < openDataDialog.FileNames.Length; i++)
            {
                strSourceFile = openDataDialog.FileNames[i];

                // Check If its Network Folder
                if (Path.GetExtension(strSourceFile).Trim() == StringTable.GetString(666804) || Path.GetExtension(strSourceFile).Trim() == StringTable.GetString(666799))
                {
                    // When the path's two-character start, as returned by SubstringFromStart,
                    // equals the StringTable prefix, that prefix is prepended once more. The same
                    // adjustment is repeated for target paths in several branches below.
                    if (ShapeSerialization.SubstringFromStart(strSourceFile, 2) == StringTable.GetString(664034))
                        strSourceFile = StringTable.GetString(664034) + strSourceFile;
                }

                // The file name is the last backslash-separated segment. For example,
                // C:\data\a.xyz gives a.xyz, and the trimmed name seeds the suggested save name.
                strParts = strSourceFile.Split('\\');
                strName = strParts[strParts.GetUpperBound(0)];
                strName = strName.Trim();

                // Ask for Save File Name
                if (result == DialogResult.Cancel)
                {
                    // The save dialog is shown only while result is still Cancel. Once the user
                    // accepts it, result stays OK, so later files in the same selection reuse the
                    // same saveBackupDialog.FileName without asking again.
                    MessageBox.Show(StringTable.GetString(664026), StringTable.GetString(663964), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    saveBackupDialog.FileName = strName + StringTable.GetString(666804);
                    result = saveBackupDialog.ShowDialog();
                }

                // A cancelled save dialog skips only this file, and result stays non-OK, so the
                // next file asks again.
                if (result != DialogResult.OK)
                    continue;

                strTargetFile = saveBackupDialog.FileName;

                if (Path.GetExtension(strTargetFile).Trim() == StringTable.GetString(666804) || Path.GetExtension(strTargetFile).Trim() == StringTable.GetString(666799))
                {
                    if (ShapeSerialization.SubstringFromStart(strTargetFile, 2) == StringTable.GetString(664034))
                        strTargetFile = StringTable.GetString(664034) + strTargetFile;
                }

                string strExtension = Path.GetExtension(strSourceFile);
                // Routing uses the last four and last five characters of the full path, trimmed. A
                // path shorter than five characters would make Substring throw here.
                string strLast4 = strSourceFile.Substring(strSourceFile.Length - 4, 4).Trim();
                string strLast5 = strSourceFile.Substring(strSourceFile.Length - 5, 5).Trim();

                // Convert and Import
                if (strLast4 == StringTable.GetString(663952) || strLast4 == StringTable.GetString(663947) || strLast4 == StringTable.GetString(663942))
                {
                    // The status panel is centred horizontally and placed one panel height above
                    // the vertical middle. For example, Width 800 with a panel 200 wide gives Left
                    // 300, and Height 600 with a panel 100 high gives Top 200.
                    statusLabel.Text = StringTable.GetString(663909);
                    actionPanel.Left = Width / 2 - actionPanel.Width / 2;
                    actionPanel.Top = Height / 2 - actionPanel.Height;
                    actionPanel.BringToFront();
                    actionPanel.Visible = true;
                    statusLabel.Refresh();

                    // Conversion is a two-step job: ConvertFile writes the target, then Import
                    // loads that same target file, both reporting through progressBar.
                    BackupJob2 convertJob = new BackupJob2();
                    convertJob.settings = options;

                    strTargetFile = saveBackupDialog.FileName;
                    if (ShapeSerialization.SubstringFromStart(strTargetFile, 2) == StringTable.GetString(664034))
                        strTargetFile = StringTable.GetString(664034) + strTargetFile;

                    if (blnBatch)
                    {
                        convertJob.isAutomated = true;
                        // In batch mode the job is marked automated and told the current page
                        // count from gridEditorForm, so it can place its output after the existing
                        // pages.
                        convertJob.pageCount = gridEditorForm.GetPageCount();
                    }

                    // Only the first of the three conversion suffixes sets isLegacyFormat.
                    if (strLast4 == StringTable.GetString(663952))
                        convertJob.isLegacyFormat = true;

                    // A failed conversion shows an error and sets blnError but does not stop the
                    // flow. Import is still attempted on strTargetFile.
                    if (!convertJob.ConvertFile(strSourceFile, strTargetFile, ref progressBar))
                    {
                        MessageBox.Show(StringTable.GetString(663890), StringTable.GetString(663844), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        blnError = true;
                    }

                    // A successful import moves straight to the next file. Only a failure reaches
                    // the error message and the optional details window below.
                    if (convertJob.Import(strTargetFile, ref progressBar))
                        continue;

                    MessageBox.Show(StringTable.GetString(663890), StringTable.GetString(663844), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    blnError = true;

                    // The details window opens only when the job left a non-empty errorLog.
                    if (convertJob.errorLog == "")
                        continue;

                    // Show the Details
                    GridSettings frmDetails = new GridSettings { DisplaySettings = options.DisplaySettings, Details = convertJob.errorLog, Caption = StringTable.GetString(663834) };
                    frmDetails.Text = StringTable.GetString(663834);
                    frmDetails.DatabaseName = options.DatabaseName;
                    frmDetails.Show();
                    frmDetails.BringToFront();
                    continue;
                }

                // Import Records
                if (strLast4 == StringTable.GetString(663782) || strLast5 == StringTable.GetString(666799) || strLast4 == StringTable.GetString(663758) || strLast5 == StringTable.GetString(663750) || strLast4 == StringTable.GetString(666804))
                {
                    // Two loaders are used: sourceLoader reads the chosen file and targetLoader
                    // receives the records. Both are created up front so the catch block can
                    // disconnect them whichever step failed.
                    RecordLoader sourceLoader = new RecordLoader();
                    RecordLoader targetLoader = new RecordLoader();
                    try
                    {
                        OrderedDictionary records = new OrderedDictionary();
                        BackupForm backupForm = new BackupForm();
                        // backupForm.exportCancelled is given the batch flag as is.
                        backupForm.exportCancelled = blnBatch;

                        // Table import is enabled from the exact extension, while the archive flag
                        // below comes from the last four characters.
                        if (strExtension == StringTable.GetString(663758) || strExtension == StringTable.GetString(663750))
                            backupForm.includeTables = true;

                        if (strLast4 == StringTable.GetString(666804))
                            backupForm.isArchive = true;

                        // Outside batch mode, the target is the saved file itself. It must pass
                        // CanConnect and EnsureDatabase, and either failure throws to the catch
                        // block below, which reports the message and sets blnError.
                        if (!blnBatch)
                        {
                            SessionContext session = new SessionContext();
                            targetLoader.ConnectionString = strTargetFile;
                            targetLoader.ProviderName2 = options.ProviderName;

                            if (session.CanConnect(strTargetFile, options.ProviderName))
                            {
                                targetLoader.Connect();
                                session.Loader = targetLoader;

                                if (!session.EnsureDatabase(options.DatabaseName))
                                {
                                    targetLoader.Disconnect();
                                    blnError = true;
                                    throw new Exception(StringTable.GetString(667967));
                                }
                            }
                            else
                            {
                                targetLoader.Disconnect();
                                blnError = true;
                                throw new Exception(StringTable.GetString(667967));
                            }

                            // The new target loader is registered with options by reference before
                            // the database-specific statement built from DatabaseName is run on
                            // it.
                            options.RegisterLoader(StringTable.GetString(667914), ref targetLoader);
                            strSql = StringTable.GetString(673469) + options.DatabaseName + StringTable.GetString(673399);
                            targetLoader.OpenConnection(strSql);
                        }
                        else
                        {
                            // In batch mode the shared databaseLoader becomes the target. That is
                            // why the target is neither saved nor disconnected later in this
                            // branch or in the catch block.
                            targetLoader = databaseLoader;
                            options.RegisterLoader(StringTable.GetString(673397), ref targetLoader);
                        }

                        // The source provider is set only for these two suffixes; other sources
                        // keep the loader's default provider.
                        if (strLast4 == StringTable.GetString(663782) || strLast4 == StringTable.GetString(663758))
                            sourceLoader.ProviderName2 = StringTable.GetString(673380);

                        sourceLoader.ConnectionString = strSourceFile;
                        sourceLoader.Connect();

                        // When FillOrderedDictionary returns false, every write step is skipped,
                        // but the target is still saved and both loaders are disconnected.
                        if (sourceLoader.FillOrderedDictionary(ref records))
                        {
                            // Show User Progress
                            progressBar.Minimum = 0;
                            // The bar allows one step per record plus seven fixed steps. With 10
                            // records the maximum is 17: the archive path reaches 17 (10 + 4 + 3),
                            // and other files stop at 14.
                            progressBar.Maximum = records.Count + 7;
                            progressBar.Step = 1;
                            statusLabel.Text = StringTable.GetString(663909);
                            actionPanel.BringToFront();
                            actionPanel.Left = Width / 2 - actionPanel.Width / 2;
                            actionPanel.Top = Height / 2 - actionPanel.Height;
                            actionPanel.Visible = true;
                            actionPanel.Refresh();

                            strSql = StringTable.GetString(673374);
                            // This statement and its pair after the import run only for one
                            // provider name, bracketing the whole record transfer.
                            if (options.ProviderName == StringTable.GetString(673356))
                                targetLoader.OpenConnection(strSql);

                            int intOffset = 0;
                            // In batch mode, record ids are shifted past the pages already in the
                            // grid editor.
                            if (blnBatch)
                                intOffset = gridEditorForm.GetPageCount();

                            foreach (DictionaryEntry entry in records)
                            {
                                // The id is the text after the first underscore in the key, so a
                                // key without an underscore throws and lands in the catch block.
                                // For example, key x_3 with offset 5 gives modeCode 8, while
                                // BuildReport still receives the unshifted id 3.
                                strFileID = Convert.ToString(entry.Key).Split('_')[1];
                                backupForm.modeCode = Convert.ToInt32(strFileID) + intOffset;
                                backupForm.BuildReport(ref targetLoader, ref sourceLoader, strFileID);
                                progressBar.PerformStep();
                                progressBar.Refresh();
                                // DoEvents lets the progress bar and form repaint during a long
                                // loop on the UI thread.
                                Application.DoEvents();
                            }

                            // These four steps run in this fixed order after all records are
                            // built, each advancing the bar by one.
                            backupForm.SyncRecords(ref targetLoader, ref sourceLoader);
                            progressBar.PerformStep();
                            backupForm.WriteDatabaseScript(ref targetLoader, ref sourceLoader);
                            progressBar.PerformStep();
                            backupForm.WriteInsertScript(ref targetLoader, ref sourceLoader);
                            progressBar.PerformStep();
                            backupForm.TryRunBackup(ref targetLoader, ref sourceLoader);
                            progressBar.PerformStep();

                            // The merge, plot and summary imports run only for the archive suffix
                            // and supply the last three of the seven extra progress steps.
                            if (strLast4 == StringTable.GetString(666804))
                            {
                                backupForm.MergeDatabases(ref targetLoader, ref sourceLoader);
                                progressBar.PerformStep();
                                backupForm.ImportPlots(ref targetLoader, ref sourceLoader);
                                progressBar.PerformStep();
                                backupForm.ImportSummaries(ref targetLoader, ref sourceLoader);
                                progressBar.PerformStep();
                            }

                            // Layer, map-shape and table imports are each chosen by the exact
                            // extension. Note that LoadMapShapes takes the source loader first,
                            // unlike the other calls.
                            if (strExtension == StringTable.GetString(666799) || strExtension == StringTable.GetString(663750))
                                backupForm.ImportLayers(ref targetLoader, ref sourceLoader);

                            if (strExtension == StringTable.GetString(663782) || strExtension == StringTable.GetString(663758))
                                backupForm.LoadMapShapes(ref sourceLoader, ref targetLoader);

                            if (strExtension == StringTable.GetString(663758) || strExtension == StringTable.GetString(663750))
                                backupForm.ImportTables(ref targetLoader, ref sourceLoader);

                            // ImportRecords runs for every record file once the optional steps are
                            // done.
                            backupForm.ImportRecords(ref targetLoader, ref sourceLoader, "");

                            // The extension of the source file is embedded in this statement,
                            // which is run on the target.
                            strSql = StringTable.GetString(673349) + strExtension + StringTable.GetString(673300);
                            targetLoader.OpenConnection(strSql);

                            strSql = StringTable.GetString(673297);
                            if (options.ProviderName == StringTable.GetString(673356))
                                targetLoader.OpenConnection(strSql);
                        }

                        // Only the loader opened in this handler is saved and closed; the batch
                        // loader stays open for the rest of the form.
                        if (!blnBatch)
                        {
                            targetLoader.Save("");
                            targetLoader.Disconnect();
                        }

                        sourceLoader.Disconnect();
                    }
                    catch (Exception ex)
                    {
                        // On failure, the same ownership rule applies: the shared batch loader is
                        // left connected, and the source is always disconnected.
                        if (!blnBatch)
                            targetLoader.Disconnect();
                        sourceLoader.Disconnect();
                        MessageBox.Show(ex.Message, StringTable.GetString(663844), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        statusLabel.Text = StringTable.GetString(673281);
                        blnError = true;
                    }
                    // Whether it succeeded or failed, the record-import branch ends here for this
                    // file.
                    continue;
                }

                // Export
                if (strLast4 == StringTable.GetString(673265))
                {
                    statusLabel.Text = StringTable.GetString(663909);
                    actionPanel.Left = Width / 2 - actionPanel.Width / 2;
                    actionPanel.Top = Height / 2 - actionPanel.Height;
                    actionPanel.BringToFront();
                    actionPanel.Visible = true;
                    statusLabel.Refresh();

                    BackupJob2 exportJob = new BackupJob2();
                    exportJob.settings = options;

                    strTargetFile = saveBackupDialog.FileName;
                    if (ShapeSerialization.SubstringFromStart(strTargetFile, 2) == StringTable.GetString(664034))
                        strTargetFile = StringTable.GetString(664034) + strTargetFile;

                    if (blnBatch)
                    {
                        exportJob.isAutomated = true;
                        exportJob.pageCount = gridEditorForm.GetPageCount();
                    }

                    // Export takes the target path first and the source second, the reverse of
                    // ConvertFile.
                    if (!exportJob.Export(strTargetFile, strSourceFile, ref progressBar))
                    {
                        MessageBox.Show(StringTable.GetString(663890), StringTable.GetString(663844), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        blnError = true;

                        // As in the other job branches, a failure always shows the error box, and
                        // a details window is added only when errorLog is non-empty.
                        if (exportJob.errorLog != "")
                        {
                            GridSettings frmDetails = new GridSettings { DisplaySettings = options.DisplaySettings, Details = exportJob.errorLog, Caption = StringTable.GetString(663834) };
                            frmDetails.Text = StringTable.GetString(663834);
                            frmDetails.DatabaseName = options.DatabaseName;
                            frmDetails.Show();
                            frmDetails.BringToFront();
                        }
                    }
                }
                // Import Backup
                else if (strLast4 == StringTable.GetString(673260))
                {
                    statusLabel.Text = StringTable.GetString(663909);
                    actionPanel.Left = Width / 2 - actionPanel.Width / 2;
                    actionPanel.Top = Height / 2 - actionPanel.Height;
                    actionPanel.BringToFront();
                    actionPanel.Visible = true;
                    statusLabel.Refresh();

                    BackupJob2 importJob = new BackupJob2();
                    importJob.settings = options;
                    // The target path here is taken from the save dialog without the prefix
                    // adjustment used in the other job branches.
                    strTargetFile = saveBackupDialog.FileName;

                    if (blnBatch)
                    {
                        importJob.isAutomated = true;
                        importJob.pageCount = gridEditorForm.GetPageCount();
                    }

                    if (!importJob.ImportBackup(strSourceFile, strTargetFile, ref progressBar))
                    {
                        MessageBox.Show(StringTable.GetString(663890), StringTable.GetString(663844), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        blnError = true;

                        if (importJob.errorLog != "")
                        {
                            // The backup-import details window uses its own caption string, unlike
                            // the other branches.
                            GridSettings frmDetails = new GridSettings { DisplaySettings = options.DisplaySettings, Details = importJob.errorLog, Caption = StringTable.GetString(673255) };
                            frmDetails.Text = StringTable.GetString(673255);
                            frmDetails.DatabaseName = options.DatabaseName;
                            frmDetails.Show();
                            frmDetails.BringToFront();
                        }
                    }
                }
                // Export Backup
                else if (strLast4 == StringTable.GetString(673230))
                {
                    statusLabel.Text = StringTable.GetString(663909);
                    actionPanel.Left = Width / 2 - actionPanel.Width / 2;
                    actionPanel.Top = Height / 2 - actionPanel.Height;
                    actionPanel.BringToFront();
                    actionPanel.Visible = true;
                    statusLabel.Refresh();

                    BackupJob2 backupJob = new BackupJob2();
                    backupJob.settings = options;

                    strTargetFile = saveBackupDialog.FileName;
                    if (ShapeSerialization.SubstringFromStart(strTargetFile, 2) == StringTable.GetString(664034))
                        strTargetFile = StringTable.GetString(664034) + strTargetFile;

                    if (blnBatch)
                    {
                        backupJob.isAutomated = true;
                        backupJob.pageCount = gridEditorForm.GetPageCount();
                    }

                    // ExportBackup, like Export, takes the target path before the source path.
                    if (!backupJob.ExportBackup(strTargetFile, strSourceFile, ref progressBar))
                    {
                        MessageBox.Show(StringTable.GetString(663890), StringTable.GetString(663844), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        blnError = true;

                        if (backupJob.errorLog != "")
                        {
                            GridSettings frmDetails = new GridSettings { DisplaySettings = options.DisplaySettings, Details = backupJob.errorLog, Caption = StringTable.GetString(663834) };
                            frmDetails.Text = StringTable.GetString(663834);
                            frmDetails.DatabaseName = options.DatabaseName;
                            frmDetails.Show();
                            frmDetails.BringToFront();
                        }
                    }
                }
            }

            // After a batch, ConfigureControls is called.
            if (blnBatch)
                ConfigureControls();

            // Reset Back Label
            actionPanel.Visible = false;
            statusLabel.Text = StringTable.GetString(673281);
            progressBar.Value = 0;

            // A success message appears only if no file set blnError. Outside batch mode the user
            // may open saveBackupDialog.FileName, which is the last chosen target.
            if (!blnError)
            {
                if (!blnBatch)
                {
                    if (MessageBox.Show(StringTable.GetString(673174), StringTable.GetString(673094), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        OpenFile(saveBackupDialog.FileName);
                }
                else
                {
                    MessageBox.Show(StringTable.GetString(673085), StringTable.GetString(673094), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        // This runs whether or not the open dialog was accepted.
        options.AutoMode = blnSavedMode;
    }

    /// <summary>
    /// Page Setup for the Reports
    /// </summary>
    private void ShowPageSetup(object sender, EventArgs e)
    {
        // Page settings persist in the pageSettings field across calls, so margins and printer
        // choices are kept between uses of this handler.
        PageSetupDialog page_setup = new PageSetupDialog();

        if (pageSettings == null)
        {
            // On first use, the settings are created with 50 on every side; PageSettings margins
            // are in hundredths of an inch, so this is half an inch.
            pageSettings = new PageSettings();
            pageSettings.Margins.Left = 50;
            pageSettings.Margins.Right = 50;
            pageSettings.Margins.Top = 50;
            pageSettings.Margins.Bottom = 50;
        }

        page_setup.PageSettings = pageSettings;
        page_setup.PrinterSettings = pageSettings.PrinterSettings;
        // EnableMetric lets the dialog show margins in millimetres on metric systems while the
        // stored values remain in hundredths of an inch.
        page_setup.EnableMetric = true;
        page_setup.ShowDialog();

        // The values are read back whatever the dialog returns. Since the dialog was handed the
        // same PageSettings object, this reassignment keeps the field and its PrinterSettings in
        // step.
        pageSettings = page_setup.PageSettings;
        pageSettings.PrinterSettings = page_setup.PrinterSettings;
    }

    private void OnFormatOption(object sender, EventArgs e)
    {
        // Both option handlers forward to ApplyOption with their own fixed selector and the
        // original sender and event arguments.
        ApplyOption(2, sender, e);
    }

    private void OnSortOption(object sender, EventArgs e)
    {
        ApplyOption(1, sender, e);
    }
}
