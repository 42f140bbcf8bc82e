using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Members of MeasurementSet that callers use but no piece defines, written from their callers.
/// The coefficient rows of the item tables are hidden data, so RegisterOptions registers none and
/// every lookup of TryCalculate gives 0; the segment builders that are lost give no segments.
/// </summary>
internal sealed partial class MeasurementSet
{
    private string currentKey = "";
    private Hashtable primaryTable = new Hashtable();
    private Hashtable ItemTable0 = new Hashtable();
    private Hashtable ItemTable1 = new Hashtable();
    private Hashtable ItemTable2 = new Hashtable();
    private Hashtable ItemTable3 = new Hashtable();
    private Hashtable ItemTable4 = new Hashtable();
    private Hashtable ItemTable5 = new Hashtable();
    private Hashtable ItemTable6 = new Hashtable();
    private Hashtable ItemTable7 = new Hashtable();
    private string pendingNotes = "";
    private string cacheKey = "";
    // The "kind‹sep›gap" rows FindGap searches; none are configured.
    private List<string> separators = new List<string>();

    /// <summary>Fills primaryTable and ItemTable0–7 with the coefficient rows; the rows are hidden, so none.</summary>
    private void RegisterOptions()
    {
    }

    /// <summary>
    /// The measuring call: TryCalculate with the same first six arguments; the seventh (the caller's
    /// group or option) picks no table here.
    /// </summary>
    internal bool TryMeasure(string b, string d, double e, double g, double l, ref double m, string n) => TryCalculate(b, d, e, g, l, ref m);

    /// <summary>The alternate segment layout: lost, so no segments.</summary>
    internal ArrayList BuildSegments(string b, string d, double e, double g, double l, float m, string n, string o) => new ArrayList();

    /// <summary>The segments of a record: LayoutTextBlock over its first six arguments, with the group as option.</summary>
    internal ArrayList kwq(Hashtable b, string d, string e, double g, double l, double m, double n, string o, string p, string q, string r) => LayoutTextBlock(b, d, e, g, l, m, q);

    /// <summary>The stored segments of a finished record: none are stored.</summary>
    internal ArrayList kxf(string b, string d, string e, string g, string l) => new ArrayList();

    /// <summary>Weight and squared size of one segment; lost, so both stay as the caller set them.</summary>
    internal void kxc(string b, string d, string e, string g, string l, string m, string n, ref RecordLoader o, ref double p, ref double q)
    {
    }

    private void ResetState()
    {
        currentKey = "";
        pendingNotes = "";
        cacheKey = "";
    }

    /// <summary>The measure between point b and the end d: the rate at d less the rate at b.</summary>
    private void MeasureEnd(double b, double d, string e, string g, double l, double m, ref double n, bool o)
    {
        double start = ConstantProvider.GetDouble(0);
        double end = ConstantProvider.GetDouble(0);
        TryCalculate(e, g, l, m, b, ref start);
        TryCalculate(e, g, l, m, d, ref end);
        n = end - start;
    }

    /// <summary>The measure of the segment b–d, also as primary; secondary is its length.</summary>
    private void MeasureSegment(double b, double d, string e, string g, string l, double m, double n, ref double o, string p, string q, ref double r, ref double s, int t)
    {
        MeasureEnd(b, d, e, l, m, n, ref o, false);
        r = o;
        s = d - b;
    }
}
