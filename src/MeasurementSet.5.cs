using System;
using System.Windows.Forms;
using System.Data;
using DataTable = System.Data.DataTable;
using System.Data.OleDb;
using Convert = System.Convert;

#pragma warning disable CS0162, CS1717, CS0219, CS1717, CS0618, CS1998, CS0164, CS1702, CS0168, CS0169

internal sealed partial class MeasurementSet
{
    /// <summary>
    /// Record loader shared by the other parts of this measurement set.
    /// </summary>
    internal RecordLoader Primary;
    /// <summary>
    /// Report model shared across the set for building report figures.
    /// </summary>
    internal ReportModel ScanModel;
}
