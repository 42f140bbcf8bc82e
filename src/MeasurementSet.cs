/// <summary>
/// Nine private doubles (the coefficients TryCalculate loads) and three fields shared within the
/// assembly.
/// </summary>
internal sealed partial class MeasurementSet
{
    private double Value1;
    private double Value2;
    private double Value3;
    private double Value4;
    private double Value5;
    private double Value6;
    private double Value7;
    private double Value8;
    private double Value9;

    internal RecordLoader Primary;
    internal RecordLoader Secondary;
    internal ReportModel ScanModel;
}
