using System.Collections.Generic;

/// <summary>
/// The program's numeric constants by id. The table itself is missing: the values below are
/// worked out from the code alone; where nothing pins a value, the id itself stands in.
/// </summary>
internal static class ConstantProvider
{
    // TextTables.BuildTable(120, SlotKeys) puts the string for position i at slot ohc(SlotKeys[i]),
    // so ohc(SlotKeys[i]) == i, and 120 is the count of those keys. 44, 141, 252 and 258 are the
    // only values that let the flattened state machines of StatusResolver.ResolveStatus and
    // RuleEvaluator.PopulateEntries visit every case and return.
    private static readonly Dictionary<int, int> Integers = new Dictionary<int, int>
    {
        { 1, 0 }, { 3, 1 }, { 2, 2 }, { 12, 3 }, { 13, 4 }, { 17, 5 }, { 18, 6 }, { 19, 7 }, { 15, 8 }, { 16, 9 },
        { 4, 10 }, { 35, 11 }, { 22, 12 }, { 21, 13 }, { 41, 14 }, { 52, 15 }, { 14, 16 }, { 117, 17 }, { 40, 18 }, { 94, 19 },
        { 51, 20 }, { 20, 21 }, { 30, 22 }, { 95, 23 }, { 54, 24 }, { 97, 25 }, { 31, 26 }, { 96, 27 }, { 53, 28 }, { 34, 29 },
        { 111, 30 }, { 121, 31 }, { 32, 32 }, { 122, 33 }, { 123, 34 }, { 112, 35 }, { 55, 36 }, { 124, 37 }, { 113, 38 }, { 125, 39 },
        { 126, 40 }, { 127, 41 }, { 42, 42 }, { 128, 43 }, { 115, 44 }, { 109, 45 }, { 110, 46 }, { 129, 47 }, { 8, 48 }, { 27, 49 },
        { 7, 50 }, { 28, 51 }, { 130, 52 }, { 131, 53 }, { 29, 54 }, { 132, 55 }, { 133, 56 }, { 134, 57 }, { 135, 58 }, { 136, 59 },
        { 120, 60 }, { 44, 89 }, { 141, 88 }, { 252, 86 }, { 258, 93 },
        // Bucket rows: labels[bucket - ohc(172)] indexes the 9 (ohc(16)) or 11 (ohc(35)) summary labels in
        // this order, and ohc(331) must be at least every size class CultureTags.GetBucketIndex returns.
        { 332, 173 }, { 333, 174 }, { 334, 175 }, { 330, 176 }, { 335, 177 }, { 336, 178 }, { 337, 179 }, { 338, 180 },
        { 339, 181 }, { 0, 182 }, { 331, 171 },
        // The grey of the shaded cells: the readable twins (ReportPrinter28, ReportPageRenderer4) build
        // the same brush with Color.FromArgb(209, 209, 209).
        { 329, 209 },
        // Cast to MessageBoxIcon, ContentAlignment and DataGridViewContentAlignment alike: 64 is the one
        // value left that all three take (16 and 32 are ids 14 and 32).
        { 171, 64 },
    };

    // ohe(0) and ohf(0) start the running sums, so they are 0.
    private static readonly Dictionary<int, double> Reals = new Dictionary<int, double>
    {
        { 0, 0.0 },
        // The small fonts are a step of ohe(15) below a size-ohc(15) (8) font and must stay above 0;
        // the same step is a pen width.
        { 15, 1.0 },
    };

    internal static int ohc(int id) => Integers.TryGetValue(id, out int value) ? value : id;
    internal static int GetInt(int id) => ohc(id);
    internal static int GetInt32(int id) => ohc(id);
    internal static int Get(int id) => ohc(id);
    internal static int Value(int id) => ohc(id);
    internal static int GetValue(int id) => ohc(id);
    internal static int ToInteger(int id) => ohc(id);

    internal static double ohf(int id) => Reals.TryGetValue(id, out double value) ? value : id;
    internal static double GetDouble(int id) => ohf(id);
    internal static double ToDouble(int id) => ohf(id);

    internal static float ohe(int id) => (float)ohf(id);
    internal static float GetFloat(int id) => ohe(id);
    internal static float GetSingle(int id) => ohe(id);
    internal static float FloatValue(int id) => ohe(id);
}

/// <summary>Hidden constant of RuleEvaluator.PopulateEntries; 23 is -10, pinned by its state machine.</summary>
internal static class RandomSource
{
    internal static int dkw(int id) => id == 23 ? -10 : id;
}

namespace NorroRix
{
    /// <summary>Hidden constant of StatusResolver.ResolveStatus; 43 is -9, pinned by its state machine.</summary>
    internal static class frmAutoBackup
    {
        internal static int Compute(int id) => id == 43 ? -9 : id;
    }
}
