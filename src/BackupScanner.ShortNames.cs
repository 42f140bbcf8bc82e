using System.Collections;
using System.Collections.Specialized;

/// <summary>
/// Members BackupScanner's pieces call under other names. The short names follow the declaration
/// order of BackupScanner.cs (hgz = BodyFont … hhh = cacheTables, hhz = recordsOnPage,
/// hia = SubtotalKey, hib = LabelKey); BackupScanner.Designer's accumulators are the two of
/// BackupScanner.Accumulators (the plain one takes units × rate, as UpdateTotal does in
/// BackupRunner's twin).
/// </summary>
internal sealed partial class BackupScanner
{
    private OrderedDictionary hhh => cacheTables;
    private int hhz => recordsOnPage;
    private string hia => SubtotalKey;
    private string hib => LabelKey;

    private void RefreshCache() => RebuildGroupMaps();
    private void UpdateTotal(ref Hashtable totals, string bucket, double amount) => AddToBucketAndTotal(ref totals, bucket, amount);
    private void ReduceTotal(ref Hashtable totals, string bucket, double amount) => AddToBucket(ref totals, bucket, amount);
    private void ProcessRecord(Hashtable sections, ref Hashtable totals, string sectionKey, string mode, string title, string configKey, string note, string locale, string reference, double rate, string bucket, float factor)
        => ProcessSection(sections, ref totals, sectionKey, mode, title, configKey, note, locale, reference, rate, bucket, factor);
}
