/// <summary>
/// The grid column indexes ReportModel.ColumnIndexes hands to the editors and SegmentWriter. Nothing in the
/// code sets them, so every index is 0.
/// </summary>
internal sealed class ColumnIndexes
{
    internal int edd;
    internal int ede;
    internal int edf;
    internal int edi;
    internal int edj;
    internal int edk;
    internal int edl;
    internal int edm;
    internal int edo;
    internal int edp;
    internal int edu;
    internal int edv;
    internal int edw;
    internal int edx;
    internal int edy;
    internal int edz;
    internal int eea;
    internal int ColumnOffset;
    internal int FirstInputColumn;
    internal int LastInputColumn;
}
