/*
 * Picks an action string for entry e of list g by running a fixed cascade of rules over the record
 * b and the current value d, returning at the first rule that matches. ChooseAction first derives
 * its numbers: the span of entry e, the spans of its neighbours, a level read from b, and a limit
 * looked up in the shared Context.ColumnValues table under a key built from b and e. The rules
 * then run in tiers that each return their own string-table result. Because every rule ends in a
 * return, moving a rule changes which tier wins. When nothing matches, a default string is
 * returned.
 */
using System.Collections;

internal sealed partial class RuleEvaluator
{
	/// <summary>
	/// Fields of b are read by key with HashtableReader.ppc, turned into text with
	/// ObjectToString.ovo, and compared with StringEquality.pmg or parsed with
	/// NumberParser2.ParseFloat at the point of use. A field tested by several rules is therefore
	/// read and parsed again in each of them. g must hold an entry at index e whose split result
	/// has at least as many parts as the highest index read from bounds, or the array access
	/// throws.
	/// </summary>
	internal string ChooseAction(Hashtable b, string d, int e, ArrayList g)
	{
		// Both neighbour spans start at ohe(0) and keep that value when the neighbour is not read,
		// so later sums treat a missing neighbour as this value.
		float previousSpan = ConstantProvider.ohe(0);
		float nextSpan = ConstantProvider.ohe(0);
		// Checked arithmetic, so an e near int.MaxValue throws OverflowException here instead of
		// wrapping. position is used only by the later rules that compare it with ohc(12), ohc(3)
		// and ohc(2).
		int position = checked(e + ConstantProvider.ohc(3));
		// Parsed once here but used only by the rule at 125. The other rules on the same field
		// parse it again themselves.
		float level = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(86680))));

		// Apart from the one slot set on the next line, the separator array holds '\0' characters,
		// so all of them are passed to the splitter as separators.
		char[] separator = new char[ConstantProvider.ohc(3)];
		separator[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(115);

		// Entry e of g is split into range parts. The part at ohc(3) serves as the end and the
		// part at ohc(1) as the start.
		string[] bounds = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(g, e)), separator);
		string rangeEnd = bounds[ConstantProvider.ohc(3)];
		string rangeStart = bounds[ConstantProvider.ohc(1)];
		// For example, if the end part parses to 12.5 and the start part to 4.5, span is 8. The
		// neighbour spans at 48 and 53 are computed the same way from entries e - ohc(3) and e +
		// ohc(3).
		float span = NumberParser2.ParseFloat(rangeEnd) - NumberParser2.ParseFloat(rangeStart);

		Hashtable limits = Context.ColumnValues;
		// The key has ohc(17) slots, and only five are filled: a group value from b, two copies of
		// one separator string, another field of b, and e as text. Slots left unset stay null when
		// StringJoiner2.pke joins them.
		string[] keyParts = new string[ConstantProvider.ohc(17)];
		object group = HashtableReader.ppc(b, StringTable.GetString(86672));
		// A missing group field leaves its slot null instead of converting a null object.
		keyParts[ConstantProvider.ohc(1)] = group == null ? null : ObjectToString.ovo(group);
		keyParts[ConstantProvider.ohc(3)] = StringTable.GetString(86185);
		keyParts[ConstantProvider.ohc(2)] = ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(86183)));
		keyParts[ConstantProvider.ohc(12)] = StringTable.GetString(86185);
		keyParts[ConstantProvider.ohc(13)] = IntToString.pvz(ref e);
		// The joined key selects the limit from Context.ColumnValues. That table is shared state,
		// so this result depends on whatever filled it before the call.
		float limit = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(limits, StringJoiner2.pke(keyParts))));

		// The limit is rescaled only when IsActive is set and e is not the last index, so at the
		// last index the raw table value is kept.
		if (IsActive && e != checked(ListCounter.qdr(g) - ConstantProvider.ohc(3)))
		{
			// The limit is divided by ohe(3), split into the part returned by qnl and a remainder,
			// and multiplied back by ohe(3) after adjustment.
			float scaled = limit / ConstantProvider.ohe(3);
			float whole = (float)SelfInstanceHolder010.qnl(scaled);
			// When the remainder equals ohe(33) exactly, whole modulo ohe(3) is added to the whole
			// part. Otherwise the scaled value is passed through qnn instead.
			if (scaled - whole == ConstantProvider.ohe(33))
			{
				limit = ConstantProvider.ohe(3) * (whole + (float)(whole % ConstantProvider.ohe(3)));
			}
			else
			{
				limit = ConstantProvider.ohe(3) * (float)SelfInstanceHolder011.qnn(scaled);
			}
		}

		// The previous neighbour is read only when e exceeds ohc(1), which keeps e - ohc(3) inside
		// g.
		if (e > ConstantProvider.ohc(1))
		{
			string[] previous = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(g, checked(e - ConstantProvider.ohc(3)))), separator);
			previousSpan = NumberParser2.ParseFloat(previous[ConstantProvider.ohc(3)]) - NumberParser2.ParseFloat(previous[ConstantProvider.ohc(1)]);
		}
		// The next neighbour is read only while e + ohc(3) stays below the count returned by
		// ListCounter.qdr.
		if (e < checked(ListCounter.qdr(g) - ConstantProvider.ohc(3)))
		{
			string[] next = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(g, checked(e + ConstantProvider.ohc(3)))), separator);
			nextSpan = NumberParser2.ParseFloat(next[ConstantProvider.ohc(3)]) - NumberParser2.ParseFloat(next[ConstantProvider.ohc(1)]);
		}

		// This begins the first tier, which returns the 87756 string. Its checks run before any
		// limit-based rule, so they take precedence over everything below.
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(86171))), StringTable.GetString(86165)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(86171))), StringTable.GetString(86155)))
		{
			return StringTable.GetString(87756);
		}
		// A span below ohe(11) returns the first tier's result whatever d or limit hold.
		if (span < ConstantProvider.ohe(11))
		{
			return StringTable.GetString(87756);
		}
		// At the last index with a large span, this rule fires on the same d and b[86680] test as
		// the next rule. When it does not fire, evaluation falls through to that rule.
		if (e == checked(ListCounter.qdr(g) - ConstantProvider.ohc(3)) && span >= ConstantProvider.ohe(17))
		{
			if (StringEquality.pmg(d, StringTable.GetString(87754)) && NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(86680)))) > ConstantProvider.ohe(34))
			{
				return StringTable.GetString(87756);
			}
		}
		if (StringEquality.pmg(d, StringTable.GetString(87754)) && NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(86680)))) > ConstantProvider.ohe(34))
		{
			// At the last index, the span is paired with the previous neighbour's span. At the
			// other tested index, it is paired with the next neighbour's span. A neighbour that
			// does not exist contributes the initial value of previousSpan or nextSpan.
			if ((e == checked(ListCounter.qdr(g) - ConstantProvider.ohc(3)) && span + previousSpan < ConstantProvider.ohe(35)) || (e == checked(ListCounter.qdr(g) - ConstantProvider.ohc(2)) && span + nextSpan < ConstantProvider.ohe(35)))
			{
				return StringTable.GetString(87756);
			}
		}
		// A b[87671] value is scaled by ohe(11). It is tested both in absolute terms and as a
		// share of limit, multiplied by ohe(34) and rounded by Rounder.qih to ohc(16) places. The
		// same pattern recurs at 135, 204 and 248 with different thresholds, and each later tier
		// uses looser bounds than the one before.
		if (NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87671)))) * ConstantProvider.ohe(11) > ConstantProvider.ohe(27) || Rounder.qih(NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87671)))) * ConstantProvider.ohe(11) / limit * ConstantProvider.ohe(34), ConstantProvider.ohc(16)) > ConstantProvider.ohf(95))
		{
			return StringTable.GetString(87756);
		}
		// When either of two fields of b equals the 87321 string, the result also depends on
		// b[86680] being below ohe(7).
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87651))), StringTable.GetString(87321)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87319))), StringTable.GetString(87321)))
		{
			if (NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(86680)))) < ConstantProvider.ohe(7))
			{
				return StringTable.GetString(87756);
			}
		}

		// This begins the 87287 tier. This rule uses StringComparer2.pho on d, while the rules
		// after it use StringEquality.pmg.
		if (span < ConstantProvider.ohe(1) && StringComparer2.pho(d, StringTable.GetString(87309)))
		{
			return StringTable.GetString(87287);
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87260))), StringTable.GetString(87252)) && StringEquality.pmg(d, StringTable.GetString(87309)))
		{
			return StringTable.GetString(87287);
		}
		// Limits at or below ohe(36) are handled here and at 115 and 119. Limits above ohe(36)
		// reach 111 instead, so both sides of the ohe(36) boundary are covered for small spans.
		if (limit <= ConstantProvider.ohe(36))
		{
			if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(92920))), StringTable.GetString(94021)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(92920))), StringTable.GetString(86165)))
			{
				if (StringEquality.pmg(d, StringTable.GetString(87309)))
				{
					return StringTable.GetString(87287);
				}
			}
		}
		if (limit > ConstantProvider.ohe(36) && span < ConstantProvider.ohe(1) && StringEquality.pmg(d, StringTable.GetString(87309)))
		{
			return StringTable.GetString(87287);
		}
		if (limit <= ConstantProvider.ohe(36) && span < ConstantProvider.ohe(1) && StringEquality.pmg(d, StringTable.GetString(87309)))
		{
			return StringTable.GetString(87287);
		}
		if (limit <= ConstantProvider.ohe(36) && StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87260))), StringTable.GetString(86165)) && StringEquality.pmg(d, StringTable.GetString(87309)))
		{
			return StringTable.GetString(87287);
		}
		// Only this rule uses the level parsed at 11.
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93976))), StringTable.GetString(93966)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93976))), StringTable.GetString(87252)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93976))), StringTable.GetString(93834)))
		{
			if (level < ConstantProvider.ohe(43))
			{
				return StringTable.GetString(87287);
			}
		}

		// This begins the 93711 tier. It is reached only after every 87756 and 87287 rule has
		// failed.
		if (limit < ConstantProvider.ohe(37))
		{
			return StringTable.GetString(93711);
		}
		if (NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87671)))) * ConstantProvider.ohe(11) > ConstantProvider.ohe(16) || Rounder.qih(NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87671)))) * ConstantProvider.ohe(11) / limit * ConstantProvider.ohe(34), ConstantProvider.ohc(16)) > ConstantProvider.ohf(116))
		{
			return StringTable.GetString(93711);
		}
		// At the last index, a b[86680] above ohe(13) is enough to match. At the index tested at
		// 143, the rule also requires d to equal the 87754 string or limit to be at most ohe(39).
		if (e == checked(ListCounter.qdr(g) - ConstantProvider.ohc(3)) && NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(86680)))) > ConstantProvider.ohe(13))
		{
			return StringTable.GetString(93711);
		}
		if (e == checked(ListCounter.qdr(g) - ConstantProvider.ohc(2)) && NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(86680)))) > ConstantProvider.ohe(13))
		{
			if (StringEquality.pmg(d, StringTable.GetString(87754)) || limit <= ConstantProvider.ohe(39))
			{
				return StringTable.GetString(93711);
			}
		}

		// Every limit at or below ohe(36) that reaches this point returns here. All later rules
		// therefore see only limits above ohe(36).
		if (limit <= ConstantProvider.ohe(36))
		{
			return StringTable.GetString(93682);
		}

		// From here through 236, most matching rules echo d back when it equals the 87309 string.
		// Where a rule has an else path, that path returns the 87754 string.
		if (StringEquality.pmg(d, StringTable.GetString(87309)) && limit > ConstantProvider.ohe(36))
		{
			if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(86171))), StringTable.GetString(93669)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(86171))), StringTable.GetString(86155)))
			{
				return StringTable.GetString(87309);
			}
		}
		if (StringEquality.pmg(d, StringTable.GetString(87309)) && limit > ConstantProvider.ohe(36))
		{
			// Each allowed value of b[93598] is paired with one specific e, so the same field
			// value matches at one index only.
			if ((StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93598))), StringTable.GetString(94021)) && e == 0) || (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93598))), StringTable.GetString(93966)) && e == ConstantProvider.ohc(3)) || (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93598))), StringTable.GetString(86155)) && e == ConstantProvider.ohc(2)))
			{
				return StringTable.GetString(87309);
			}
		}
		if (StringEquality.pmg(d, StringTable.GetString(87309)) && e > ConstantProvider.ohc(1) && limit > ConstantProvider.ohe(36))
		{
			if ((StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93598))), StringTable.GetString(93669)) && e == ConstantProvider.ohc(3)) || (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93598))), StringTable.GetString(86165)) && e == ConstantProvider.ohc(2)) || (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93598))), StringTable.GetString(87321)) && e == ConstantProvider.ohc(12)))
			{
				return StringTable.GetString(87309);
			}
		}
		// Once position passes ohc(12), d is returned unchanged whenever it equals either of the
		// two action strings.
		if (StringEquality.pmg(d, StringTable.GetString(87309)) && position > ConstantProvider.ohc(12))
		{
			return StringTable.GetString(87309);
		}
		if (StringEquality.pmg(d, StringTable.GetString(87754)) && position > ConstantProvider.ohc(12))
		{
			return StringTable.GetString(87754);
		}
		// At position ohc(12), a low b[93575] returns the 87309 string when d equals it, and
		// otherwise the 87754 string, whatever other value d holds.
		if (NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93575)))) < ConstantProvider.ohe(13) && position == ConstantProvider.ohc(12))
		{
			if (StringEquality.pmg(d, StringTable.GetString(87309)))
			{
				return StringTable.GetString(87309);
			}
			return StringTable.GetString(87754);
		}
		// Also at position ohc(12), any of five listed b[93598] values selects between the same
		// two results.
		if (position == ConstantProvider.ohc(12))
		{
			if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93598))), StringTable.GetString(94021)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93598))), StringTable.GetString(93669)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93598))), StringTable.GetString(93966)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93598))), StringTable.GetString(86165)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93598))), StringTable.GetString(86155)))
			{
				if (StringEquality.pmg(d, StringTable.GetString(87309)))
				{
					return StringTable.GetString(87309);
				}
				return StringTable.GetString(87754);
			}
		}
		// The load test is repeated here with thresholds ohe(40) and ohf(97).
		if (NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87671)))) * ConstantProvider.ohe(11) > ConstantProvider.ohe(40) || Rounder.qih(NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87671)))) * ConstantProvider.ohe(11) / limit * ConstantProvider.ohe(34), ConstantProvider.ohc(16)) > ConstantProvider.ohf(97))
		{
			if (StringEquality.pmg(d, StringTable.GetString(87309)))
			{
				return StringTable.GetString(87309);
			}
			return StringTable.GetString(87754);
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(92920))), StringTable.GetString(94021)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(92920))), StringTable.GetString(86165)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(92920))), StringTable.GetString(87321)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(92920))), StringTable.GetString(87252)))
		{
			if (StringEquality.pmg(d, StringTable.GetString(87309)))
			{
				return StringTable.GetString(87309);
			}
			return StringTable.GetString(87754);
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87651))), StringTable.GetString(86155)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87651))), StringTable.GetString(87321)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87319))), StringTable.GetString(86155)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87319))), StringTable.GetString(87321)))
		{
			if (StringEquality.pmg(d, StringTable.GetString(87309)))
			{
				return StringTable.GetString(87309);
			}
			return StringTable.GetString(87754);
		}
		// This rule requires position above ohc(3), so the lowest positions fall through to the
		// 93339 tier.
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93598))), StringTable.GetString(94021)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93598))), StringTable.GetString(93669)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93429))), StringTable.GetString(94021)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93429))), StringTable.GetString(93669)))
		{
			if (position > ConstantProvider.ohc(3))
			{
				if (StringEquality.pmg(d, StringTable.GetString(87309)))
				{
					return StringTable.GetString(87309);
				}
				return StringTable.GetString(87754);
			}
		}

		// This begins the 93339 tier. It sees only limits above ohe(36), and here it takes every
		// limit up to ohe(38).
		if (limit <= ConstantProvider.ohe(38))
		{
			return StringTable.GetString(93339);
		}
		// These are the same four field tests as 228, now matching at any position.
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93598))), StringTable.GetString(94021)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93598))), StringTable.GetString(93669)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93429))), StringTable.GetString(94021)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93429))), StringTable.GetString(93669)))
		{
			return StringTable.GetString(93339);
		}
		if (NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87671)))) * ConstantProvider.ohe(11) > ConstantProvider.ohe(19) || Rounder.qih(NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87671)))) * ConstantProvider.ohe(11) / limit * ConstantProvider.ohe(34), ConstantProvider.ohc(16)) > ConstantProvider.ohf(12))
		{
			return StringTable.GetString(93339);
		}
		// Position ohc(12) is checked again here because the rules at 185 and 193 match only for
		// certain field values.
		if (position == ConstantProvider.ohc(12))
		{
			return StringTable.GetString(93339);
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87260))), StringTable.GetString(94021)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87260))), StringTable.GetString(86165)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87260))), StringTable.GetString(87321)) || StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87260))), StringTable.GetString(87252)))
		{
			return StringTable.GetString(93339);
		}
		// Any positive b[87651] returns this tier's result, and b[87319] returns it above ohe(3).
		if (NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87651)))) > ConstantProvider.ohe(0))
		{
			return StringTable.GetString(93339);
		}
		if (NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87319)))) > ConstantProvider.ohe(3))
		{
			return StringTable.GetString(93339);
		}
		// If d equals the 87309 string at this point, the call returns here, so the last tier
		// never sees that value.
		if (StringEquality.pmg(d, StringTable.GetString(87309)))
		{
			return StringTable.GetString(93339);
		}

		// This begins the final tier, returning the 93254 string for limits below ohe(41), for
		// position ohc(2) with a low b[93575], or for a b[87319] above ohe(15).
		if (limit < ConstantProvider.ohe(41))
		{
			return StringTable.GetString(93254);
		}
		if (position == ConstantProvider.ohc(2) && NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(93575)))) < ConstantProvider.ohe(13))
		{
			return StringTable.GetString(93254);
		}
		if (NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(87319)))) > ConstantProvider.ohe(15))
		{
			return StringTable.GetString(93254);
		}
		// This is the result when no rule in any tier matched.
		return StringTable.GetString(97452);
	}
}
