/*
 * Points two connections at the given connection strings, connects both, builds a report, writes
 * its rows when building succeeds, then disconnects both.
 */
using System.Windows.Forms;

internal sealed partial class BucketClassifier
{
    internal RecordLoader Status;
    internal ReportModel Options;
    internal bool IsDone;
    private bool isRunning;
    private ProgressBar progressBar;

    internal void Configure(ref ProgressBar b, string d, string e, string g)
    {
        messageLine.ConnectionString = e;
        progressBar = b;
        messageLine.ProviderName2 = StringTable.GetString(46168);
        detailLine.ConnectionString = g;
        detailLine.ProviderName2 = StringTable.GetString(46168);
        messageLine.Connect();
        detailLine.Connect();
        // Rows go to d only when BuildReport returns true; either way, both connections are
        // disconnected afterwards.
        if (BuildReport())
        {
            WriteRows(d);
        }
        messageLine.Disconnect();
        detailLine.Disconnect();
    }
}
