using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Members of CultureTags that callers use but no piece defines. Their bodies are lost: each is
/// written from its callers (argument and result types, what the caller does with the result), and
/// where the callers show no rule the result is the neutral one (factor 1, no deduction, no share,
/// the key itself as its label).
/// </summary>
internal sealed partial class CultureTags
{
	// The bucket keys GetBucketIndex hands out, in the order of its thresholds ohf(128)…ohf(160).
	private static readonly int[] BucketIds = { 4, 52, 51, 97, 111, 112, 126, 109, 7, 132, 120, 140, 37, 144, 145, 138, 146, 108, 49, 24, 147, 148, 149, 150, 151, 152, 153, 154, 155, 156, 56, 157, 158, 159 };

	// Position of the first of the count-1 thresholds ohf(128)… that v stays below; with lower set a
	// value equal to a threshold stays in the lower band.
	private static int Band(double v, bool lower, int count)
	{
		int i = 0;
		while (i < count - 1 && (lower ? v > ConstantProvider.ohf(128 + i) : v >= ConstantProvider.ohf(128 + i)))
			i++;
		return i;
	}

	/// <summary>The bucket key of GetBucketIndex, but a size equal to a threshold takes the lower range.</summary>
	internal static int MapLowerRangeCode(string b) => ConstantProvider.ohc(BucketIds[Band(NumberParser2.ParseDouble(b), true, BucketIds.Length)]);

	/// <summary>The size band of amount among the 24 rows of ParseFields.</summary>
	internal int GetRowIndex(double amount, bool lower) => Band(amount, lower, 24);

	/// <summary>The codes tagged for a range: none are configured.</summary>
	internal List<string> GetTags(int rangeStart, int rangeEnd) => new List<string>();

	/// <summary>Puts key at slot index of the list, filling the slots before it with empty labels (callers skip those).</summary>
	internal static void InsertColumn(ref ArrayList b, int d, string e, ReportModel g)
	{
		while (b.Count <= d)
			b.Add("");
		b[d] = e;
	}

	/// <summary>The label of a group key; the key itself.</summary>
	internal static string GetLabel(string b, ReportModel d) => b;
	internal static string GetGroupLabel(ReportModel b, string d) => d;

	/// <summary>The correction factor of an entry; neutral.</summary>
	internal static double GetFactor(string b, string d, string e, ReportModel g) => 1.0;
	internal static float GetFactor(string b) => 1f;

	/// <summary>The three share percentages of an entry; none are known, so callers read 0.</summary>
	internal Hashtable GetShareTable(string b, string d, string e, string g, string l, string m) => new Hashtable();

	/// <summary>The adjusted value of a point: the point less its three share percentages (10 means 10 %).</summary>
	internal double CalculateCharge(double b, double d, double e, string g, double l, double m, string n, string o, string p, string q, string r, string s, string t, string u, int v, int w) => b * (1.0 - (e + l + m) / 100.0);

	/// <summary>The deduction for a mode and sub-code; none.</summary>
	internal double GetChargeDeduction(string b, string d) => 0.0;

	/// <summary>The parts of an entry's amount; the key each caller reads is its own hidden string.</summary>
	internal Hashtable BuildEntry(string b, string d, string e, string g, string l, string m, string n, string o, double p, double q, bool r, double s) => new Hashtable();

	/// <summary>The two-sided 95 % Student t factor for b degrees of freedom (callers zero a NaN).</summary>
	internal static float StudentTFactor(int b)
	{
		float[] t = { 12.706f, 4.303f, 3.182f, 2.776f, 2.571f, 2.447f, 2.365f, 2.306f, 2.262f, 2.228f, 2.201f, 2.179f, 2.160f, 2.145f, 2.131f, 2.120f, 2.110f, 2.101f, 2.093f, 2.086f, 2.080f, 2.074f, 2.069f, 2.064f, 2.060f, 2.056f, 2.052f, 2.048f, 2.045f, 2.042f };
		return b < 1 ? float.NaN : b <= t.Length ? t[b - 1] : 1.96f;
	}

	/// <summary>Group tests of a name; the callers show no rule, so they accept none.</summary>
	internal static bool efw(string b) => false;
	internal static bool efx(string b) => false;
	internal static bool efy(string b) => false;
	internal static bool ega(ReportModel b) => false;
	internal static bool egb(ReportModel b) => false;

	/// <summary>The leading letters of an item code (its element or group prefix).</summary>
	internal static string KeyPrefix(string b)
	{
		int i = 0;
		while (i < b.Length && char.IsLetter(b[i]))
			i++;
		return b.Substring(0, i);
	}

	/// <summary>A flag text is set when it starts with ohc(44) (the 'Y' PathResolver compares).</summary>
	internal static bool ParseFlag(string b) => b.Trim().Length > 0 && b.Trim()[0] == ConstantProvider.ohc(44);
}
