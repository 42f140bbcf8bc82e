using System.Collections;

internal sealed partial class BackupRunner
{
    // AutoBackupJob's accumulators (kmn, kmo) are these two.
    internal void AddAmount(ref Hashtable totals, string key, double amount) => UpdateAmount(ref totals, key, amount);
    internal void AddTotal(ref Hashtable totals, string key, double amount) => UpdateTotal(ref totals, key, amount);
}
