using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The accumulators AutoBackupJob.GroupSummary calls. AutoBackupJob, BackupRunner and
/// RecordAccumulator share one template: UpdateAmount and UpdateTotal are BackupRunner's,
/// AddEntries is the 11-argument entry builder RecordAccumulator.AddEntries run over this
/// printer's Options and Query.
/// </summary>
internal sealed partial class AutoBackupJob
{
    private static readonly BackupRunner Sums = new BackupRunner();

    private void UpdateAmount(ref Hashtable b, string d, double e) => Sums.UpdateAmount(ref b, d, e);
    private void UpdateTotal(ref Hashtable b, string d, double e) => Sums.UpdateTotal(ref b, d, e);

    private void AddCount(ref Dictionary<string, int> b, string d, int e)
    {
        b.TryGetValue(d, out int count);
        b[d] = count + e;
    }

    private void AddEntries(Hashtable b, ref Hashtable d, string e, string g, string l, string m, string n, string o, string p, double q, float r)
        => new RecordAccumulator { gen = Options, Loader = Query }.AddEntries(b, ref d, e, g, l, m, n, o, p, q, r);

    // A per-column check with no result the caller uses (ReportPrinter19.CheckPeriodDifference is its twin): nothing to keep.
    private void CheckPeriodDifference(string b, string d, string e, string g, string l, string m, string n, double o, double p, double q, double r, double s, double t, int u, int v, int w, string x)
    {
    }
}
