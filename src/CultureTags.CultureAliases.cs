/*
 * Maps culture strings to canonical values and tests them against fixed alias lists, all taken
 * from StringTable entries and compared through StringEquality.pmg. NormalizeCulture passes its
 * input through StringTrimmer2.psr, then walks an if/else-if chain of sixteen alias groups and
 * swaps in that group's target string on the first hit. IsValidCulture runs a chain of the same
 * shape over its own table entries but keeps only whether any group matched. IsKnownAlias feeds
 * its input through NormalizeCulture and compares the result with seven fixed entries. The methods
 * are static and share no state, so they can be called in any order.
 */
using System.Text;

internal sealed partial class CultureTags
{
	/// <summary>
	/// Returns the canonical form of b when it matches one of the alias groups below, otherwise the
	/// psr result unchanged. Groups are tested top to bottom and the else-if stops at the first
	/// match, so an entry listed in two groups always resolves to the earlier group's target. For
	/// example, an input equal to table entry 75964 matches the first group, becomes entry 77531,
	/// and no later group is consulted.
	/// </summary>
	internal static string NormalizeCulture(string b)
	{
		// The input is replaced by its psr form before any comparison, so both the matching and an
		// unmatched return value use that form rather than the caller's raw string.
		b = StringTrimmer2.psr(b);
		// Each condition is a chain of || tests, so comparison stops at the first entry in the
		// group that equals b.
		if (StringEquality.pmg(b, StringTable.GetString(75984)) || StringEquality.pmg(b, StringTable.GetString(75964)) || StringEquality.pmg(b, StringTable.GetString(77542)) || StringEquality.pmg(b, StringTable.GetString(77538)) || StringEquality.pmg(b, StringTable.GetString(77534)))
		{
			b = StringTable.GetString(77531);
		}
		else if (StringEquality.pmg(b, StringTable.GetString(77529)) || StringEquality.pmg(b, StringTable.GetString(77526)) || StringEquality.pmg(b, StringTable.GetString(77523)) || StringEquality.pmg(b, StringTable.GetString(77521)) || StringEquality.pmg(b, StringTable.GetString(77518)) || StringEquality.pmg(b, StringTable.GetString(77514)) || StringEquality.pmg(b, StringTable.GetString(77510)) || StringEquality.pmg(b, StringTable.GetString(81212)))
		{
			b = StringTable.GetString(81202);
		}
		else if (StringEquality.pmg(b, StringTable.GetString(81200)) || StringEquality.pmg(b, StringTable.GetString(81198)) || StringEquality.pmg(b, StringTable.GetString(81195)) || StringEquality.pmg(b, StringTable.GetString(81192)) || StringEquality.pmg(b, StringTable.GetString(79634)) || StringEquality.pmg(b, StringTable.GetString(86022)) || StringEquality.pmg(b, StringTable.GetString(86019)) || StringEquality.pmg(b, StringTable.GetString(86016)) || StringEquality.pmg(b, StringTable.GetString(88061)))
		{
			b = StringTable.GetString(93313);
		}
		else if (StringEquality.pmg(b, StringTable.GetString(90904)) || StringEquality.pmg(b, StringTable.GetString(90840)) || StringEquality.pmg(b, StringTable.GetString(90836)) || StringEquality.pmg(b, StringTable.GetString(92014)))
		{
			b = StringTable.GetString(92011);
		}
		else if (StringEquality.pmg(b, StringTable.GetString(92005)) || StringEquality.pmg(b, StringTable.GetString(91987)) || StringEquality.pmg(b, StringTable.GetString(91984)))
		{
			b = StringTable.GetString(91982);
		}
		else if (StringEquality.pmg(b, StringTable.GetString(91979)) || StringEquality.pmg(b, StringTable.GetString(91977)) || StringEquality.pmg(b, StringTable.GetString(91960)) || StringEquality.pmg(b, StringTable.GetString(91957)) || StringEquality.pmg(b, StringTable.GetString(170256)))
		{
			b = StringTable.GetString(170240);
		}
		else if (StringEquality.pmg(b, StringTable.GetString(170141)) || StringEquality.pmg(b, StringTable.GetString(170139)) || StringEquality.pmg(b, StringTable.GetString(170127)) || StringEquality.pmg(b, StringTable.GetString(170124)) || StringEquality.pmg(b, StringTable.GetString(170099)) || StringEquality.pmg(b, StringTable.GetString(170096)) || StringEquality.pmg(b, StringTable.GetString(170093)))
		{
			b = StringTable.GetString(170090);
		}
		else if (StringEquality.pmg(b, StringTable.GetString(170088)) || StringEquality.pmg(b, StringTable.GetString(170086)) || StringEquality.pmg(b, StringTable.GetString(170076)) || StringEquality.pmg(b, StringTable.GetString(170068)) || StringEquality.pmg(b, StringTable.GetString(171792)) || StringEquality.pmg(b, StringTable.GetString(171776)) || StringEquality.pmg(b, StringTable.GetString(171773)))
		{
			b = StringTable.GetString(171768);
		}
		else if (StringEquality.pmg(b, StringTable.GetString(171764)) || StringEquality.pmg(b, StringTable.GetString(171761)) || StringEquality.pmg(b, StringTable.GetString(171758)) || StringEquality.pmg(b, StringTable.GetString(171158)))
		{
			b = StringTable.GetString(171156);
		}
		else if (StringEquality.pmg(b, StringTable.GetString(171154)) || StringEquality.pmg(b, StringTable.GetString(171152)) || StringEquality.pmg(b, StringTable.GetString(171149)))
		{
			b = StringTable.GetString(171146);
		}
		else if (StringEquality.pmg(b, StringTable.GetString(171144)) || StringEquality.pmg(b, StringTable.GetString(171141)) || StringEquality.pmg(b, StringTable.GetString(171139)))
		{
			b = StringTable.GetString(171116);
		}
		else if (StringEquality.pmg(b, StringTable.GetString(171108)) || StringEquality.pmg(b, StringTable.GetString(171095)) || StringEquality.pmg(b, StringTable.GetString(171079)))
		{
			b = StringTable.GetString(171066);
		}
		else if (StringEquality.pmg(b, StringTable.GetString(171051)))
		{
			// This group holds a single alias, unlike the others, which list three to nine.
			b = StringTable.GetString(168652);
		}
		else if (StringEquality.pmg(b, StringTable.GetString(168574)) || StringEquality.pmg(b, StringTable.GetString(168530)) || StringEquality.pmg(b, StringTable.GetString(168521)))
		{
			b = StringTable.GetString(168510);
		}
		else if (StringEquality.pmg(b, StringTable.GetString(168500)) || StringEquality.pmg(b, StringTable.GetString(168492)) || StringEquality.pmg(b, StringTable.GetString(168489)))
		{
			b = StringTable.GetString(168486);
		}
		else if (StringEquality.pmg(b, StringTable.GetString(168478)) || StringEquality.pmg(b, StringTable.GetString(168452)) || StringEquality.pmg(b, StringTable.GetString(168397)) || StringEquality.pmg(b, StringTable.GetString(168359)) || StringEquality.pmg(b, StringTable.GetString(168239)) || StringEquality.pmg(b, StringTable.GetString(168174)) || StringEquality.pmg(b, StringTable.GetString(168169)))
		{
			b = StringTable.GetString(168161);
		}
		// Reached from every branch; when no group matched, b still holds the psr result from the
		// start.
		return b;
	}
	/// <summary>
	/// Reports whether b, after psr, falls into any of sixteen alias groups. The target strings
	/// chosen inside the chain are never returned; only the fact that one was assigned reaches the
	/// result. On a match the method returns ConstantProvider.ohc(3) != 0, on no match ohc(1) != 0,
	/// the same pairing IsKnownAlias uses.
	/// </summary>
	internal static bool IsValidCulture(string b)
	{
		// The transformed input goes into a separate local because the parameter b is reused below
		// as the match marker.
		string text = StringTrimmer2.psr(b);
		// Clearing b makes the empty string the no-match marker; any branch below overwrites it,
		// so the check after the chain can tell a hit from a miss.
		b = "";
		// The group sizes here follow the same pattern as in NormalizeCulture (five, eight, nine,
		// four and so on), but every entry is a different table id, so the two chains are
		// maintained separately: editing one does not change the other.
		if (StringEquality.pmg(text, StringTable.GetString(174646)) || StringEquality.pmg(text, StringTable.GetString(174641)) || StringEquality.pmg(text, StringTable.GetString(174638)) || StringEquality.pmg(text, StringTable.GetString(174634)) || StringEquality.pmg(text, StringTable.GetString(174630)))
		{
			b = StringTable.GetString(174627);
		}
		else if (StringEquality.pmg(text, StringTable.GetString(174625)) || StringEquality.pmg(text, StringTable.GetString(174622)) || StringEquality.pmg(text, StringTable.GetString(174616)) || StringEquality.pmg(text, StringTable.GetString(174611)) || StringEquality.pmg(text, StringTable.GetString(174608)) || StringEquality.pmg(text, StringTable.GetString(174591)) || StringEquality.pmg(text, StringTable.GetString(174587)) || StringEquality.pmg(text, StringTable.GetString(174584)))
		{
			b = StringTable.GetString(174581);
		}
		else if (StringEquality.pmg(text, StringTable.GetString(174579)) || StringEquality.pmg(text, StringTable.GetString(174554)) || StringEquality.pmg(text, StringTable.GetString(174551)) || StringEquality.pmg(text, StringTable.GetString(174548)) || StringEquality.pmg(text, StringTable.GetString(174545)) || StringEquality.pmg(text, StringTable.GetString(174542)) || StringEquality.pmg(text, StringTable.GetString(174539)) || StringEquality.pmg(text, StringTable.GetString(174536)) || StringEquality.pmg(text, StringTable.GetString(174533)))
		{
			b = StringTable.GetString(174440);
		}
		else if (StringEquality.pmg(text, StringTable.GetString(174438)) || StringEquality.pmg(text, StringTable.GetString(174435)) || StringEquality.pmg(text, StringTable.GetString(174431)) || StringEquality.pmg(text, StringTable.GetString(174428)))
		{
			b = StringTable.GetString(174425);
		}
		else if (StringEquality.pmg(text, StringTable.GetString(178055)) || StringEquality.pmg(text, StringTable.GetString(178046)) || StringEquality.pmg(text, StringTable.GetString(177815)))
		{
			b = StringTable.GetString(177753);
		}
		else if (StringEquality.pmg(text, StringTable.GetString(177750)) || StringEquality.pmg(text, StringTable.GetString(177748)) || StringEquality.pmg(text, StringTable.GetString(177745)) || StringEquality.pmg(text, StringTable.GetString(177742)) || StringEquality.pmg(text, StringTable.GetString(177739)))
		{
			b = StringTable.GetString(177736);
		}
		else if (StringEquality.pmg(text, StringTable.GetString(177734)) || StringEquality.pmg(text, StringTable.GetString(177732)) || StringEquality.pmg(text, StringTable.GetString(177729)) || StringEquality.pmg(text, StringTable.GetString(177726)) || StringEquality.pmg(text, StringTable.GetString(177723)) || StringEquality.pmg(text, StringTable.GetString(177720)) || StringEquality.pmg(text, StringTable.GetString(177717)))
		{
			b = StringTable.GetString(177714);
		}
		else if (StringEquality.pmg(text, StringTable.GetString(177703)) || StringEquality.pmg(text, StringTable.GetString(177701)) || StringEquality.pmg(text, StringTable.GetString(177698)) || StringEquality.pmg(text, StringTable.GetString(177689)) || StringEquality.pmg(text, StringTable.GetString(177652)) || StringEquality.pmg(text, StringTable.GetString(180525)) || StringEquality.pmg(text, StringTable.GetString(180520)))
		{
			b = StringTable.GetString(180497);
		}
		else if (StringEquality.pmg(text, StringTable.GetString(180466)) || StringEquality.pmg(text, StringTable.GetString(182108)) || StringEquality.pmg(text, StringTable.GetString(182105)) || StringEquality.pmg(text, StringTable.GetString(182102)))
		{
			b = StringTable.GetString(182100);
		}
		else if (StringEquality.pmg(text, StringTable.GetString(182098)) || StringEquality.pmg(text, StringTable.GetString(182087)) || StringEquality.pmg(text, StringTable.GetString(187547)))
		{
			b = StringTable.GetString(187524);
		}
		else if (StringEquality.pmg(text, StringTable.GetString(187465)) || StringEquality.pmg(text, StringTable.GetString(188862)) || StringEquality.pmg(text, StringTable.GetString(188557)))
		{
			b = StringTable.GetString(188547);
		}
		else if (StringEquality.pmg(text, StringTable.GetString(188512)) || StringEquality.pmg(text, StringTable.GetString(188489)) || StringEquality.pmg(text, StringTable.GetString(188467)))
		{
			b = StringTable.GetString(188448);
		}
		else if (StringEquality.pmg(text, StringTable.GetString(188420)))
		{
			b = StringTable.GetString(188417);
		}
		else if (StringEquality.pmg(text, StringTable.GetString(190443)) || StringEquality.pmg(text, StringTable.GetString(190440)) || StringEquality.pmg(text, StringTable.GetString(190429)))
		{
			b = StringTable.GetString(190426);
		}
		else if (StringEquality.pmg(text, StringTable.GetString(190371)) || StringEquality.pmg(text, StringTable.GetString(190350)) || StringEquality.pmg(text, StringTable.GetString(190329)))
		{
			b = StringTable.GetString(189986);
		}
		else if (StringEquality.pmg(text, StringTable.GetString(189983)) || StringEquality.pmg(text, StringTable.GetString(189981)) || StringEquality.pmg(text, StringTable.GetString(189857)) || StringEquality.pmg(text, StringTable.GetString(189854)) || StringEquality.pmg(text, StringTable.GetString(189851)) || StringEquality.pmg(text, StringTable.GetString(189848)) || StringEquality.pmg(text, StringTable.GetString(189792)))
		{
			// Last group; if none of its entries match either, b stays empty.
			b = StringTable.GetString(189787);
		}
		// Only whether b still equals the empty marker decides the result; which group matched
		// does not.
		if (StringEquality.pmg(b, ""))
		{
			// No group matched: returns the ohc(1)-based value.
			return ConstantProvider.ohc(1) != 0;
		}
		// Some group matched: returns the ohc(3)-based value.
		return ConstantProvider.ohc(3) != 0;
	}
	/// <summary>
	/// Normalizes b with NormalizeCulture and checks the canonical result against seven fixed table
	/// entries. An input counts if its normalized form equals one of the seven, whether it got
	/// there through an alias group or was left unchanged by the chain.
	/// </summary>
	internal static bool IsKnownAlias(string b)
	{
		// NormalizeCulture is called again for each comparison, rerunning its whole chain each
		// time; || stops at the first equal entry, so a match on entry 196528 costs one call and a
		// miss costs seven.
		if (StringEquality.pmg(CultureTags.NormalizeCulture(b), StringTable.GetString(196528)) || StringEquality.pmg(CultureTags.NormalizeCulture(b), StringTable.GetString(196521)) || StringEquality.pmg(CultureTags.NormalizeCulture(b), StringTable.GetString(196513)) || StringEquality.pmg(CultureTags.NormalizeCulture(b), StringTable.GetString(196511)) || StringEquality.pmg(CultureTags.NormalizeCulture(b), StringTable.GetString(193995)) || StringEquality.pmg(CultureTags.NormalizeCulture(b), StringTable.GetString(131424)) || StringEquality.pmg(CultureTags.NormalizeCulture(b), StringTable.GetString(131420)))
		{
			// Matching path; returns the ohc(3)-based value, as IsValidCulture does on a match.
			return ConstantProvider.ohc(3) != 0;
		}
		// No normalized match; returns the ohc(1)-based value.
		return ConstantProvider.ohc(1) != 0;
	}
}
