using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The accumulators AutoBackupJob.GroupSummary calls under short names. AutoBackupJob,
/// BackupRunner and RecordAccumulator share one template: kmn and kmo are
/// BackupRunner's UpdateAmount and UpdateTotal, kmq is the 11-argument entry builder
/// RecordAccumulator.ProcessEntries run over this printer's Options and Query.
/// </summary>
internal sealed partial class AutoBackupJob
{
    private static readonly BackupRunner Sums = new BackupRunner();

    private void kmn(ref Hashtable b, string d, double e) => Sums.AddAmount(ref b, d, e);
    private void kmo(ref Hashtable b, string d, double e) => Sums.AddTotal(ref b, d, e);

    private void kmp(ref Dictionary<string, int> b, string d, int e)
    {
        b.TryGetValue(d, out int count);
        b[d] = count + e;
    }

    private void kmq(Hashtable b, ref Hashtable d, string e, string g, string l, string m, string n, string o, string p, double q, float r)
        => new RecordAccumulator { gen = Options, Loader = Query }.AddEntries(b, ref d, e, g, l, m, n, o, p, q, r);

    // A per-column check with no result the caller uses (ReportPrinter19.CheckPeriodDifference is its twin): nothing to keep.
    private void kmr(string b, string d, string e, string g, string l, string m, string n, double o, double p, double q, double r, double s, double t, int u, int v, int w, string x)
    {
    }
}
