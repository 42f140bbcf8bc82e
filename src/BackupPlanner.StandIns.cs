/// <summary>
/// Members BackupPlanner calls whose pieces are lost: the statistics builder (the twin of
/// AutoBackupJob.BuildReport in AutoBackupJob.GroupSummary) and the export-queue piece (the twin
/// of AutoBackupJob.ExportRows, whose category lists are the piece's own hidden strings). Each is
/// the plainest stand-in.
/// </summary>
internal sealed partial class BackupPlanner
{
    /// <summary>Starts the page row of a group afresh; the statistics that filled it are lost.</summary>
    private void BuildStatisticsReport(string groupKey)
    {
        CurrentPageRow = new System.Collections.Hashtable();
    }

    /// <summary>Queues the page's cells into ReportContext.ExportRows: the lists of what it queued are lost, so nothing.</summary>
    private void QueueFullBackups()
    {
    }

    private void QueueLogBackups()
    {
    }
}
