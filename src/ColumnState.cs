using System.Collections;

/// <summary>The column layout AutoBackupJob resets when it moves to the next key.</summary>
internal sealed class ColumnState
{
    internal ArrayList ftm = new ArrayList();
    internal ArrayList ftn = new ArrayList();
    internal int ftu;
}
