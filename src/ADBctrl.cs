/*
 * Sets up a RuleEvaluator's starting state and declares Counters, a plain holder of thirty-two
 * integer slots that all start at zero.
 */
using System.IO;
using System.Windows.Forms;

internal sealed partial class RuleEvaluator
{
    /// <summary>
    /// Text starts as an empty string rather than null, and IsActive is true whenever
    /// ConstantProvider.GetValue(3) returns any nonzero value.
    /// </summary>
    public RuleEvaluator()
    {
        Lines = ListFactory3.Create();
        Text = "";
        IsActive = ConstantProvider.GetValue(3) != 0;
    }
}

internal sealed class Counters
{
    /// <summary>
    /// The constructor sets nothing, so every slot keeps the default value of zero.
    /// </summary>
    public Counters()
    {
    }
    /// <summary>
    /// Each slot is a mutable field that callers read and write directly, with no checks on the
    /// values.
    /// </summary>
    internal int Slot01;
    internal int Slot02;
    internal int Slot03;
    internal int Slot04;
    internal int Slot05;
    internal int Slot06;
    internal int Slot07;
    internal int Slot08;
    internal int Slot09;
    internal int Slot10;
    internal int Slot11;
    internal int Slot12;
    internal int Slot13;
    internal int Slot14;
    internal int Slot15;
    internal int Slot16;
    internal int Slot17;
    internal int Slot18;
    internal int Slot19;
    internal int Slot20;
    internal int Slot21;
    internal int Slot22;
    internal int Slot23;
    internal int Slot24;
    internal int Slot25;
    internal int Slot26;
    internal int Slot27;
    internal int Slot28;
    internal int Slot29;
    internal int Slot30;
    internal int Slot31;
    internal int Slot32;
}
