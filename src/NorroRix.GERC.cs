/*
 * Classifies one entry of a list against a record of named fields and returns one of several code
 * strings taken from StringTable. EvaluateCode reads fields from the hashtable b and splits the
 * entry g[e] into two numbers whose difference is the span. It also looks up a further number in
 * the shared Context.ColumnValues table, under a key built from b and e. It then runs a fixed
 * cascade of tests in which the first test that holds decides the result, so earlier tests take
 * priority over later ones and the final return is the fallback. The mode string d and the entry's
 * place relative to the end of g steer several of the tests.
 */
using System.Collections;

internal sealed partial class RuleEvaluator
{
	/// <summary>
	/// Returns the code for entry e of g, given record b and mode d. Every field is read with
	/// HashtableReader.ppc and converted with ObjectToString.ovo, so fields are compared as text
	/// even when they hold numbers. Splitting and indexing happen before any test, so an entry that
	/// splits into too few parts throws IndexOutOfRangeException before any code is chosen.
	/// </summary>
	internal string EvaluateCode(Hashtable b, string d, int e, ArrayList g)
	{
		// The two neighbour spans keep this starting value when their neighbour entry is not read,
		// and the rules that add them to span then use this value.
		float previousSpan = ConstantProvider.ohe(0);
		float nextSpan = ConstantProvider.ohe(0);
		float span = ConstantProvider.ohe(0);
		float tableValue = ConstantProvider.ohe(0);
		float baseValue = ConstantProvider.ohe(0);
		string endText = "";
		string startText = "";
		// position is e shifted by a constant and is fixed from e as passed in. checked makes an
		// overflowing sum throw OverflowException instead of wrapping.
		int position = checked(e + ConstantProvider.ohc(3));
		CultureTags.NormalizeCulture(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(97366))));
		// baseValue is parsed once here, but several later rules re-read the same field from b and
		// parse it again instead of using baseValue.
		baseValue = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95159))));
		// Only one slot of the separator array is set. The remaining slots keep the default '\0'
		// character and are passed to the splitter with it.
		char[] separator = new char[ConstantProvider.ohc(3)];
		separator[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(115);
		string[] parts = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(g, e)), separator);
		endText = parts[ConstantProvider.ohc(3)];
		startText = parts[ConstantProvider.ohc(1)];
		// span is the part at index ohc(3) minus the part at index ohc(1). For example, parts that
		// parse to 12 and 5 give a span of 7.
		span = NumberParser2.ParseFloat(endText) - NumberParser2.ParseFloat(startText);

		Hashtable table = Context.ColumnValues;
		// StringJoiner2.pke combines keyParts into the lookup key, and slots not assigned below
		// stay null.
		string[] keyParts = new string[ConstantProvider.ohc(17)];
		object firstKey = HashtableReader.ppc(b, StringTable.GetString(95154));
		// A first field that is absent is stored as null instead of being converted.
		keyParts[ConstantProvider.ohc(1)] = firstKey == null ? null : ObjectToString.ovo(firstKey);
		keyParts[ConstantProvider.ohc(3)] = StringTable.GetString(95142);
		keyParts[ConstantProvider.ohc(2)] = ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95140)));
		keyParts[ConstantProvider.ohc(12)] = StringTable.GetString(95142);
		// e is passed by reference, so every later use of e in this method reads whatever value it
		// holds after this call. position was already fixed from the incoming value.
		keyParts[ConstantProvider.ohc(13)] = IntToString.pvz(ref e);
		// tableValue is the number stored in Context.ColumnValues under the built key. It feeds
		// every threshold test on tableValue and the ratio rules below.
		tableValue = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringJoiner2.pke(keyParts))));
		// Unless IsActive is set, every entry except the one at count minus ohc(3) has tableValue
		// replaced by ohe(3) times a value derived from tableValue divided by ohe(3). The excluded
		// entry keeps the looked-up value as it is.
		if (!IsActive && e != checked(ListCounter.qdr(g) - ConstantProvider.ohc(3)))
		{
			float third = tableValue / ConstantProvider.ohe(3);
			float whole = (float)SelfInstanceHolder010.qnl(third);
			// The fractional test uses exact float equality, so the first branch runs only when
			// third minus whole is exactly ohe(33). In that branch the multiplier is whole plus
			// whole modulo ohe(3); otherwise the second helper is applied to third.
			if (third - whole == ConstantProvider.ohe(33))
			{
				tableValue = ConstantProvider.ohe(3) * (whole + whole % ConstantProvider.ohe(3));
			}
			else
			{
				tableValue = ConstantProvider.ohe(3) * (float)SelfInstanceHolder011.qnn(third);
			}
		}
		// Entry e minus ohc(3) is read only when e is greater than ohc(1); otherwise previousSpan
		// stays at its starting value.
		if (e > ConstantProvider.ohc(1))
		{
			string[] previousParts = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(g, checked(e - ConstantProvider.ohc(3)))), separator);
			previousSpan = NumberParser2.ParseFloat(previousParts[ConstantProvider.ohc(3)]) - NumberParser2.ParseFloat(previousParts[ConstantProvider.ohc(1)]);
		}
		// Entry e plus ohc(3) is read only when e is below count minus ohc(3); otherwise nextSpan
		// stays at its starting value.
		if (e < checked(ListCounter.qdr(g) - ConstantProvider.ohc(3)))
		{
			string[] nextParts = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(g, checked(e + ConstantProvider.ohc(3)))), separator);
			nextSpan = NumberParser2.ParseFloat(nextParts[ConstantProvider.ohc(3)]) - NumberParser2.ParseFloat(nextParts[ConstantProvider.ohc(1)]);
		}
		string[] lastParts = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(g, checked(ListCounter.qdr(g) - ConstantProvider.ohc(3)))), separator);
		NumberParser2.ParseFloat(lastParts[ConstantProvider.ohc(3)]);
		NumberParser2.ParseFloat(lastParts[ConstantProvider.ohc(1)]);
		if (ListCounter.qdr(g) > ConstantProvider.ohc(3))
		{
			string[] beforeLastParts = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(g, checked(ListCounter.qdr(g) - ConstantProvider.ohc(2)))), separator);
			NumberParser2.ParseFloat(beforeLastParts[ConstantProvider.ohc(3)]);
			NumberParser2.ParseFloat(beforeLastParts[ConstantProvider.ohc(1)]);
		}

		// First tier: every rule from here through the IsHighRisk call returns GetString(95119).
		// Because these rules run first, this code overrides every later rule.
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95128))), StringTable.GetString(95123)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95128))), StringTable.GetString(95121)))
		{
			return StringTable.GetString(95119);
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95117))), StringTable.GetString(95123)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95117))), StringTable.GetString(95121)))
		{
			return StringTable.GetString(95119);
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95112))), StringTable.GetString(95106)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95112))), StringTable.GetString(95121)))
		{
			return StringTable.GetString(95119);
		}
		// A span below ohe(11) returns here, so the second span test further down only sees spans
		// of at least ohe(11).
		if (span < ConstantProvider.ohe(11))
		{
			return StringTable.GetString(95119);
		}
		// This rule applies only to the entry at count minus ohc(3). It also needs d to match
		// GetString(95104), the span to be at least ohe(17), and the field also parsed into
		// baseValue to exceed ohe(34).
		if (e == checked(ListCounter.qdr(g) - ConstantProvider.ohc(3)) && span >= ConstantProvider.ohe(17) && StringEquality.pmg(d, StringTable.GetString(95104)) && NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95159)))) > ConstantProvider.ohe(34))
		{
			return StringTable.GetString(95119);
		}
		if (StringEquality.pmg(d, StringTable.GetString(95104)) && NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95159)))) > ConstantProvider.ohe(34))
		{
			// Adds the span of an adjacent entry: previousSpan at count minus ohc(3), and nextSpan
			// at count minus ohc(2). A neighbour that was not read contributes the starting value
			// set at the top. checked covers the integer subtraction of the index bounds.
			if (checked((e == ListCounter.qdr(g) - ConstantProvider.ohc(3) && span + previousSpan < ConstantProvider.ohe(35)) || (e == ListCounter.qdr(g) - ConstantProvider.ohc(2) && span + nextSpan < ConstantProvider.ohe(35))))
			{
				return StringTable.GetString(95119);
			}
		}
		// This ratio rule is repeated in lower tiers with other limits. Field GetString(95090)
		// times ohe(11) is compared to a fixed limit. The same product, divided by tableValue and
		// multiplied by ohe(34), goes through Rounder.qih with ohc(16) and is compared to a second
		// limit. Exceeding either limit fires the rule. A tableValue of zero does not throw here,
		// because float division yields infinity or NaN.
		if (NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95090)))) * ConstantProvider.ohe(11) > ConstantProvider.ohe(27) || Rounder.qih(NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95090)))) * ConstantProvider.ohe(11) / tableValue * ConstantProvider.ohe(34), ConstantProvider.ohc(16)) > ConstantProvider.ohf(95))
		{
			return StringTable.GetString(95119);
		}
		if ((StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95062))), StringTable.GetString(95123)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95056))), StringTable.GetString(95123))) && NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95159)))) < ConstantProvider.ohe(7))
		{
			return StringTable.GetString(95119);
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95128))), StringTable.GetString(95106)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95117))), StringTable.GetString(95106)))
		{
			return StringTable.GetString(95119);
		}
		// IsHighRisk receives the whole record, and a true result returns the first-tier code.
		if (IsHighRisk(b))
		{
			return StringTable.GetString(95119);
		}
		// Second tier: the rules from here until the first GetString(167035) return produce
		// GetString(94989). Three of them apply only when d matches GetString(95045).
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95050))), StringTable.GetString(95121)) && StringEquality.pmg(d, StringTable.GetString(95045)))
		{
			return StringTable.GetString(94989);
		}
		if ((StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(94949))), StringTable.GetString(94944)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(94949))), StringTable.GetString(95106))) && StringEquality.pmg(d, StringTable.GetString(95045)) && tableValue <= ConstantProvider.ohe(43))
		{
			return StringTable.GetString(94989);
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95050))), StringTable.GetString(95106)) && StringEquality.pmg(d, StringTable.GetString(95045)) && tableValue <= ConstantProvider.ohe(43))
		{
			return StringTable.GetString(94989);
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95128))), StringTable.GetString(94944)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95117))), StringTable.GetString(94944)))
		{
			return StringTable.GetString(94989);
		}
		// Reached only when span is at least ohe(11), since smaller spans already returned the
		// first-tier code.
		if (span < ConstantProvider.ohe(1))
		{
			return StringTable.GetString(94989);
		}
		// Uses baseValue parsed at the start rather than re-reading the field.
		if ((StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(94942))), StringTable.GetString(94928)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(94942))), StringTable.GetString(95121)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(94942))), StringTable.GetString(94914))) && baseValue < ConstantProvider.ohe(43))
		{
			return StringTable.GetString(94989);
		}
		// The position guard uses the offset index computed from the incoming e.
		if ((StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95128))), StringTable.GetString(167158)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95117))), StringTable.GetString(167158)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95128))), StringTable.GetString(167135)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95117))), StringTable.GetString(167135))) && position > ConstantProvider.ohc(3))
		{
			return StringTable.GetString(94989);
		}
		// Uses the same four-way test on fields GetString(95128) and GetString(95117) as the
		// previous rule, but without a position guard. Instead it fires when field
		// GetString(94949) matches any of six values.
		if ((StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95128))), StringTable.GetString(167158)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95117))), StringTable.GetString(167158)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95128))), StringTable.GetString(167135)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95117))), StringTable.GetString(167135))) && (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(94949))), StringTable.GetString(94944)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(94949))), StringTable.GetString(167158)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(94949))), StringTable.GetString(95106)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(94949))), StringTable.GetString(167135)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(94949))), StringTable.GetString(95123)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(94949))), StringTable.GetString(95121))))
		{
			return StringTable.GetString(94989);
		}
		// Third tier: the rules through the two entry checks at count minus ohc(3) and count minus
		// ohc(2) return GetString(167035).
		if (tableValue < ConstantProvider.ohe(37))
		{
			return StringTable.GetString(167035);
		}
		if ((StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(167031))), StringTable.GetString(95106)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(167031))), StringTable.GetString(167135)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(167031))), StringTable.GetString(95123)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(167031))), StringTable.GetString(95121))) && tableValue <= ConstantProvider.ohe(38))
		{
			return StringTable.GetString(167035);
		}
		// The same ratio rule as in the first tier, here with the limits ohe(16) and ohf(116).
		if (NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95090)))) * ConstantProvider.ohe(11) > ConstantProvider.ohe(16) || Rounder.qih(NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95090)))) * ConstantProvider.ohe(11) / tableValue * ConstantProvider.ohe(34), ConstantProvider.ohc(16)) > ConstantProvider.ohf(116))
		{
			return StringTable.GetString(167035);
		}
		// At the entry at count minus ohc(3), this rule depends only on the field also parsed into
		// baseValue, tested against ohe(38).
		if (e == checked(ListCounter.qdr(g) - ConstantProvider.ohc(3)) && NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95159)))) >= ConstantProvider.ohe(38))
		{
			return StringTable.GetString(167035);
		}
		// At the entry at count minus ohc(2), this fires when the field exceeds ohe(13) and either
		// d matches GetString(95104) or tableValue is below ohe(39).
		if (e == checked(ListCounter.qdr(g) - ConstantProvider.ohc(2)) && NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95159)))) > ConstantProvider.ohe(13) && (StringEquality.pmg(d, StringTable.GetString(95104)) || tableValue < ConstantProvider.ohe(39)))
		{
			return StringTable.GetString(167035);
		}
		// Single-rule tier: a tableValue at or below ohe(36) returns GetString(166930) once every
		// earlier rule has failed.
		if (tableValue <= ConstantProvider.ohe(36))
		{
			return StringTable.GetString(166930);
		}
		// Fourth tier returns GetString(95045), the same string that d is compared against in
		// several rules. The three d-dependent rules repeat the guard tableValue above ohe(36),
		// which already holds here for any tableValue that is not NaN.
		if (StringEquality.pmg(d, StringTable.GetString(95045)) && tableValue > ConstantProvider.ohe(36) && (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95112))), StringTable.GetString(167158)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95112))), StringTable.GetString(167135))))
		{
			return StringTable.GetString(95045);
		}
		// Pairs each value of field GetString(164694) with one exact e: zero, ohc(3) or ohc(2).
		// These read e as it stands after the by-reference call to IntToString.pvz.
		if (StringEquality.pmg(d, StringTable.GetString(95045)) && tableValue > ConstantProvider.ohe(36) && ((StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164694))), StringTable.GetString(94944)) && e == 0) || (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164694))), StringTable.GetString(94928)) && e == ConstantProvider.ohc(3)) || (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164694))), StringTable.GetString(167135)) && e == ConstantProvider.ohc(2))))
		{
			return StringTable.GetString(95045);
		}
		// Like the previous rule, with three more pairings of field GetString(164694) to e, behind
		// the extra guard that e is greater than ohc(1).
		if (StringEquality.pmg(d, StringTable.GetString(95045)) && e > ConstantProvider.ohc(1) && tableValue > ConstantProvider.ohe(36) && ((StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164694))), StringTable.GetString(167158)) && e == ConstantProvider.ohc(3)) || (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164694))), StringTable.GetString(95106)) && e == ConstantProvider.ohc(2)) || (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164694))), StringTable.GetString(95123)) && e == ConstantProvider.ohc(12))))
		{
			return StringTable.GetString(95045);
		}
		// Any position above ohc(12) returns here, so the rules below that test for position equal
		// to ohc(12) or ohc(2) only see positions up to ohc(12).
		if (position > ConstantProvider.ohc(12))
		{
			return StringTable.GetString(95045);
		}
		// Field GetString(164649) is parsed as a number, and the rule needs position to equal
		// ohc(12) exactly.
		if (NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164649)))) < ConstantProvider.ohe(13) && position == ConstantProvider.ohc(12))
		{
			return StringTable.GetString(95045);
		}
		if (position == ConstantProvider.ohc(12) && (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164694))), StringTable.GetString(94944)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164694))), StringTable.GetString(167158)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164694))), StringTable.GetString(94928)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164694))), StringTable.GetString(95106)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164694))), StringTable.GetString(167135))))
		{
			return StringTable.GetString(95045);
		}
		// The ratio rule again, with limits ohe(40) and ohf(97).
		if (NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95090)))) * ConstantProvider.ohe(11) > ConstantProvider.ohe(40) || Rounder.qih(NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95090)))) * ConstantProvider.ohe(11) / tableValue * ConstantProvider.ohe(34), ConstantProvider.ohc(16)) > ConstantProvider.ohf(97))
		{
			return StringTable.GetString(95045);
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95050))), StringTable.GetString(94944)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95050))), StringTable.GetString(95106)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95050))), StringTable.GetString(95123)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95050))), StringTable.GetString(95121)))
		{
			return StringTable.GetString(95045);
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(94949))), StringTable.GetString(94944)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(94949))), StringTable.GetString(95106)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(94949))), StringTable.GetString(95123)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(94949))), StringTable.GetString(95121)))
		{
			return StringTable.GetString(95045);
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(167031))), StringTable.GetString(167135)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(167031))), StringTable.GetString(95121)))
		{
			return StringTable.GetString(95045);
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95062))), StringTable.GetString(167135)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95062))), StringTable.GetString(95123)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95056))), StringTable.GetString(167135)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95056))), StringTable.GetString(95123)))
		{
			return StringTable.GetString(95045);
		}
		// Fires when field GetString(164694) or GetString(164468) matches either of two values,
		// but only beyond position ohc(3). The same field test without the position guard returns
		// the next tier's code below.
		if ((StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164694))), StringTable.GetString(94944)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164694))), StringTable.GetString(167158)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164468))), StringTable.GetString(94944)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164468))), StringTable.GetString(167158))) && position > ConstantProvider.ohc(3))
		{
			return StringTable.GetString(95045);
		}
		// Fifth tier returns GetString(164412).
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(94942))), StringTable.GetString(95121)))
		{
			return StringTable.GetString(164412);
		}
		if (tableValue <= ConstantProvider.ohe(38))
		{
			return StringTable.GetString(164412);
		}
		// Catches the same field matches as the last fourth-tier rule, for positions that failed
		// its position guard.
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164694))), StringTable.GetString(94944)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164694))), StringTable.GetString(167158)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164468))), StringTable.GetString(94944)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164468))), StringTable.GetString(167158)))
		{
			return StringTable.GetString(164412);
		}
		// The ratio rule with limits ohe(19) and ohf(12).
		if (NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95090)))) * ConstantProvider.ohe(11) > ConstantProvider.ohe(19) || Rounder.qih(NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95090)))) * ConstantProvider.ohe(11) / tableValue * ConstantProvider.ohe(34), ConstantProvider.ohc(16)) > ConstantProvider.ohf(12))
		{
			return StringTable.GetString(164412);
		}
		// Every position equal to ohc(12) returns here. The test at ohc(2) below also needs field
		// GetString(164649) to be below ohe(13).
		if (position == ConstantProvider.ohc(12))
		{
			return StringTable.GetString(164412);
		}
		if (position == ConstantProvider.ohc(2) && NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(164649)))) < ConstantProvider.ohe(13))
		{
			return StringTable.GetString(164412);
		}
		// Fields GetString(95062) and GetString(95056) were compared as text in earlier tiers;
		// here they are parsed as numbers.
		if (NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95062)))) > ConstantProvider.ohe(0))
		{
			return StringTable.GetString(164412);
		}
		if (NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95056)))) > ConstantProvider.ohe(3))
		{
			return StringTable.GetString(164412);
		}
		// Every remaining d equal to GetString(95045) ends here, so the last two codes are only
		// returned for other values of d.
		if (StringEquality.pmg(d, StringTable.GetString(95045)))
		{
			return StringTable.GetString(164412);
		}
		// Sixth tier: tableValue at or below ohe(44), or field GetString(95056) above ohe(15),
		// returns GetString(164233).
		if (tableValue <= ConstantProvider.ohe(44))
		{
			return StringTable.GetString(164233);
		}
		if (NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(95056)))) > ConstantProvider.ohe(15))
		{
			return StringTable.GetString(164233);
		}
		// Fallback code when no rule matched.
		return StringTable.GetString(164224);
	}
}
