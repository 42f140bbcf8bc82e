using System.Collections;
using System.IO;

/// <summary>
/// Members of BucketClassifier that its pieces use but no piece defines, written from their callers.
/// </summary>
internal sealed partial class BucketClassifier
{
    // The two databases Configure opens: components and messages, and details and rates.
    internal RecordLoader messageLine = new RecordLoader();
    internal RecordLoader detailLine = new RecordLoader();
    // One ArrayList of ohc(136) cells per item, line and colour.
    private ArrayList reportRows = new ArrayList();

    /// <summary>The condition "column = 'value'" of a lookup.</summary>
    private string BuildFilter(string b, string d) => b + " = '" + d.Replace("'", "''") + "'";

    /// <summary>The rate column of a size: its bucket number (ComputeBucket).</summary>
    private string GetRateColumn(string b) => ComputeBucket(b).ToString();

    private float GetRatio() => 1f;

    private string NormalizeLine(string b) => b.Trim();

    /// <summary>The colour code as stored; pack and style do not change it.</summary>
    private string ResolveColor(string b, string d, string e) => b.Trim();

    /// <summary>Writes the rows to the file d, one line per row, cells separated by tabs.</summary>
    private void WriteRows(string d)
    {
        using (StreamWriter writer = new StreamWriter(d))
        {
            foreach (ArrayList row in reportRows)
                writer.WriteLine(string.Join("\t", row.ToArray()));
        }
    }
}
