/*
 * Moves per-row charge values from report.dst into the caller's totals, keyed first by charge key
 * and then by bucket name. The loop uses rows only for its index: each index builds a lookup key
 * from prefix, section and the row's offset. Each charge key found under that lookup key is scaled
 * by factor and multiplier, and by one more constant when the mode check passes. Unless
 * report.UseAlternate is set, three rate-based deductions come off next. Then, depending on the
 * normalized culture and a value read from report.dpk, the amount may be split into a share and,
 * for one culture, two further shares. The kept amount, the share and any extra shares are each
 * added into a column bucket, a running-total bucket and one culture-dependent bucket on their own
 * target keys, so totals grows in place across rows and calls.
 */
using System.Collections;
using System.Collections.Generic;

internal sealed partial class RuleEvaluator
{
	/// <summary>
	/// prefix and section feed the lookup key. culture chooses both the default column and the
	/// split rules. rows bounds the loop only through its Count. totals must already exist when it
	/// is passed in: the method adds entries to it but never creates it.
	/// </summary>
	internal static void AllocateCharges(string prefix, string section, string culture, string columnName, string mode, double factor, double multiplier, double firstRate, double secondRate, double thirdRate, ReportModel report, ArrayList rows, ref SortedDictionary<string, Dictionary<string, float>> totals, bool flag = false)
	{
		// overrideKey and the share variables live for the whole method, and they are reset at the
		// start of every charge key. A split or override from one key therefore never carries into
		// the next key or row.
		string overrideKey = default;
		float amount = default, share = default, secondShare = default, thirdShare = default;
		double secondDeduction = default, thirdDeduction = default;
		// The bucket name defaults to culture. When the StringComparer2.pho test on the trimmed
		// columnName passes, columnName is used instead. The same column name then serves every
		// key and every share in this call.
		string column = culture;
		if (StringComparer2.pho(StringTrimmer.pmy(columnName), ""))
		{
			column = columnName;
		}

		// The factor parameter is reassigned here, before it is first read, so this value is the
		// one every amount below is scaled by.
		factor = ConstantProvider.ohf(1);
		// Indices run from ohc(19) in steps of ohc(3) and stop before Count minus ohc(3). The row
		// objects themselves are never read. The checked addition throws OverflowException instead
		// of wrapping around.
		for (int i = ConstantProvider.ohc(19); i < rows.Count - ConstantProvider.ohc(3); i = checked(i + ConstantProvider.ohc(3)))
		{
			// The lookup key comes from an ohc(17)-slot array. prefix, section, two copies of one
			// table string and the row offset go into fixed slots, and any slot left unassigned
			// stays null before StringJoiner2.pke combines them.
			string[] parts = new string[ConstantProvider.ohc(17)];
			parts[ConstantProvider.ohc(1)] = prefix;
			parts[ConstantProvider.ohc(3)] = StringTable.GetString(197622);
			parts[ConstantProvider.ohc(2)] = section;
			parts[ConstantProvider.ohc(12)] = StringTable.GetString(197622);
			// offset measures the index relative to the loop's start, so the lookup key carries a
			// row position instead of the raw index.
			int offset = checked(i - ConstantProvider.ohc(19));
			parts[ConstantProvider.ohc(13)] = IntToString.pvz(ref offset);
			string item = StringJoiner2.pke(parts);
			// An index with no matching entry in report.dst contributes nothing. The loop moves on
			// without touching totals.
			if (!report.dst.ContainsKey(item))
			{
				continue;
			}

			SortedDictionary<string, float> sortedDictionary = report.dst[item];
			// Each charge key under this row goes through the same steps in turn: scale, then
			// deduct and split unless UseAlternate applies, then accumulate the kept amount and
			// every share.
			foreach (string key in SelfInstanceHolder013.qnr(sortedDictionary))
			{
				// The first time a key is seen it gets an empty inner dictionary, so the indexer
				// on the next line always finds an entry.
				if (!SelfInstanceHolder016.qnx(totals, key))
				{
					totals.Add(key, DictionaryFactory.qcz());
				}

				// value is the inner dictionary that totals holds, so every write through it
				// updates totals directly. It is pointed at other keys' dictionaries later on for
				// the shares.
				Dictionary<string, float> value = totals[key];
				overrideKey = "";
				amount = ConstantProvider.ohe(0);
				share = ConstantProvider.ohe(0);
				secondShare = ConstantProvider.ohe(0);
				thirdShare = ConstantProvider.ohe(0);
				// factor and multiplier are doubles cast to float, so all arithmetic from here on
				// is single precision. Example: a stored value of 20 with an effective factor of 2
				// and multiplier 1.5 gives 60.
				amount = SelfInstanceHolder017.qnz(sortedDictionary, key) * (float)factor;
				amount *= (float)multiplier;
				// When StringEquality.pmg accepts mode against this table string, the amount is
				// multiplied once more, by ohe(3). Any other mode leaves it as it is.
				if (StringEquality.pmg(mode, StringTable.GetString(197613)))
				{
					amount *= ConstantProvider.ohe(3);
				}

				// If either SelfInstanceHolder018.qob or InfinityChecker.pur holds for the scaled
				// amount, amount becomes ohe(0). That value, not the flagged one, then feeds the
				// deductions, the splits and the totals.
				if (SelfInstanceHolder018.qob(amount) || InfinityChecker.pur(amount))
				{
					amount = ConstantProvider.ohe(0);
				}

				// Deductions apply only when report.UseAlternate is false, and they come off before any
				// ratio split, so shares are computed from the net amount.
				if (!report.UseAlternate)
				{
					// All three deductions are taken from the same pre-deduction amount, each rate
					// divided by ohf(6), so they add up instead of compounding. Example: with
					// amount 100 and rate quotients of 0.1, 0.2 and 0.3, the deductions are 10, 20
					// and 30 and the net amount is 40.
					double firstDeduction = amount * (firstRate / ConstantProvider.ohf(6));
					secondDeduction = amount * (secondRate / ConstantProvider.ohf(6));
					thirdDeduction = amount * (thirdRate / ConstantProvider.ohf(6));
					amount = amount - (float)thirdDeduction - (float)secondDeduction - (float)firstDeduction;
					// The net amount is tested again, because the subtraction can yield a value
					// that the same two checks flag.
					if (SelfInstanceHolder018.qob(amount) || InfinityChecker.pur(amount))
					{
						amount = ConstantProvider.ohe(0);
					}

					// For this normalized culture the ratio pair is chosen first by the value
					// report.dpk holds under one table key, read through HashtableReader.ppc and
					// ObjectToString.ovo. It is then chosen among three keys by
					// InputValidator.opf(key). A dpk value or key that matches no branch leaves
					// share at ohe(0) and the net amount whole.
					if (StringEquality.pmg(CultureTags.NormalizeCulture(culture), StringTable.GetString(197603)))
					{
						// The dpk value is fetched again by each else-if test, and the first table
						// string that matches decides the ratio pair.
						if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(197549)))
						{
							if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197530)))
							{
								// share must be computed before amount is scaled, since both are
								// fractions of the net amount. With the two lines swapped, share
								// would come from the already reduced value. Example: a net of 100
								// with ratios 0.3 and 0.7 gives share 30 and a kept amount of 70.
								share = amount * ConstantProvider.ohe(48);
								amount *= ConstantProvider.ohe(49);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197511)))
							{
								share = amount * ConstantProvider.ohe(50);
								amount *= ConstantProvider.ohe(51);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197509)))
							{
								share = amount * ConstantProvider.ohe(52);
								amount *= ConstantProvider.ohe(53);
							}
						}
						else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(197500)))
						{
							if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197530)))
							{
								share = amount * ConstantProvider.ohe(54);
								amount *= ConstantProvider.ohe(55);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197511)))
							{
								share = amount * ConstantProvider.ohe(56);
								amount *= ConstantProvider.ohe(57);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197509)))
							{
								share = amount * ConstantProvider.ohe(58);
								amount *= ConstantProvider.ohe(59);
							}
						}
						else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(197479)))
						{
							// Ratio pairs recur across selectors: this one reuses ohe(52)/ohe(53)
							// and ohe(58)/ohe(59) from the branches above. Changing one
							// ConstantProvider entry therefore changes every branch that reads it.
							if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197530)))
							{
								share = amount * ConstantProvider.ohe(52);
								amount *= ConstantProvider.ohe(53);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197511)))
							{
								share = amount * ConstantProvider.ohe(58);
								amount *= ConstantProvider.ohe(59);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197509)))
							{
								share = amount * ConstantProvider.ohe(60);
								amount *= ConstantProvider.ohe(61);
							}
						}
						else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(201234)))
						{
							if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197530)))
							{
								share = amount * ConstantProvider.ohe(62);
								amount *= ConstantProvider.ohe(63);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197511)))
							{
								share = amount * ConstantProvider.ohe(64);
								amount *= ConstantProvider.ohe(65);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197509)))
							{
								share = amount * ConstantProvider.ohe(66);
								amount *= ConstantProvider.ohe(67);
							}
						}
						else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(201210)))
						{
							if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197530)))
							{
								share = amount * ConstantProvider.ohe(68);
								amount *= ConstantProvider.ohe(69);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197511)))
							{
								share = amount * ConstantProvider.ohe(70);
								amount *= ConstantProvider.ohe(71);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197509)))
							{
								share = amount * ConstantProvider.ohe(72);
								amount *= ConstantProvider.ohe(73);
							}
						}
						else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(201162)))
						{
							if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197530)))
							{
								share = amount * ConstantProvider.ohe(74);
								amount *= ConstantProvider.ohe(75);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197511)))
							{
								share = amount * ConstantProvider.ohe(76);
								amount *= ConstantProvider.ohe(77);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197509)))
							{
								share = amount * ConstantProvider.ohe(78);
								amount *= ConstantProvider.ohe(79);
							}
						}
						else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(201142)))
						{
							if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197530)))
							{
								share = amount * ConstantProvider.ohe(80);
								amount *= ConstantProvider.ohe(81);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197511)))
							{
								share = amount * ConstantProvider.ohe(82);
								amount *= ConstantProvider.ohe(83);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197509)))
							{
								share = amount * ConstantProvider.ohe(84);
								amount *= ConstantProvider.ohe(85);
							}
						}
						else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(201100)))
						{
							if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197530)))
							{
								share = amount * ConstantProvider.ohe(86);
								amount *= ConstantProvider.ohe(87);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197511)))
							{
								share = amount * ConstantProvider.ohe(88);
								amount *= ConstantProvider.ohe(89);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197509)))
							{
								// The last selector reuses the ohe(48)/ohe(49) pair of the first
								// selector for its third key.
								share = amount * ConstantProvider.ohe(48);
								amount *= ConstantProvider.ohe(49);
							}
						}
					}
					else if (StringEquality.pmg(CultureTags.NormalizeCulture(culture), StringTable.GetString(201068)))
					{
						// For this second culture only a key whose InputValidator.opf form matches
						// one table string is split. Its net amount goes four ways: share,
						// secondShare, thirdShare and the kept amount, each a fraction of the net
						// taken before amount is scaled. Every other key keeps its whole net
						// amount.
						if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197509)))
						{
							if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(197549)))
							{
								share = amount * ConstantProvider.ohe(69);
								secondShare = amount * ConstantProvider.ohe(90);
								thirdShare = amount * ConstantProvider.ohe(53);
								amount *= ConstantProvider.ohe(63);
							}
							else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(197500)))
							{
								// Under this selector the kept amount and secondShare are scaled
								// by ohe(0). overrideKey then redirects share to table key 201039
								// in place of the default target chosen after the split.
								share = amount * ConstantProvider.ohe(91);
								secondShare = amount * ConstantProvider.ohe(0);
								thirdShare = amount * ConstantProvider.ohe(92);
								amount *= ConstantProvider.ohe(0);
								overrideKey = StringTable.GetString(201039);
							}
							else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(197479)))
							{
								share = amount * ConstantProvider.ohe(90);
								secondShare = amount * ConstantProvider.ohe(77);
								thirdShare = amount * ConstantProvider.ohe(92);
								amount *= ConstantProvider.ohe(57);
							}
							else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(201234)))
							{
								share = amount * ConstantProvider.ohe(93);
								secondShare = amount * ConstantProvider.ohe(0);
								thirdShare = amount * ConstantProvider.ohe(94);
								amount *= ConstantProvider.ohe(0);
							}
							else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(201210)))
							{
								share = amount * ConstantProvider.ohe(95);
								secondShare = amount * ConstantProvider.ohe(96);
								thirdShare = amount * ConstantProvider.ohe(73);
								amount *= ConstantProvider.ohe(97);
							}
							else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(201162)))
							{
								share = amount * ConstantProvider.ohe(79);
								secondShare = amount * ConstantProvider.ohe(71);
								thirdShare = amount * ConstantProvider.ohe(93);
								amount *= ConstantProvider.ohe(79);
							}
							else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(201142)))
							{
								// This selector scales only thirdShare by ohe(15). share,
								// secondShare and the kept amount all use ohe(0), so after the
								// split only thirdShare can be posted.
								share = amount * ConstantProvider.ohe(0);
								secondShare = amount * ConstantProvider.ohe(0);
								thirdShare = amount * ConstantProvider.ohe(15);
								amount *= ConstantProvider.ohe(0);
							}
							else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(201100)))
							{
								share = amount * ConstantProvider.ohe(90);
								secondShare = amount * ConstantProvider.ohe(90);
								thirdShare = amount * ConstantProvider.ohe(98);
								amount *= ConstantProvider.ohe(99);
							}
						}
					}
				}
				else if (report.UseAlternate)
				{
					// When report.UseAlternate is true, no deductions are taken. Paired keys swap ratios in
					// each branch, so each key gets the mirror of its partner's split.
					if (StringEquality.pmg(CultureTags.NormalizeCulture(culture), StringTable.GetString(201068)))
					{
						// Under UseAlternate only this normalized culture is split. Four keys in
						// two pairs are tested, with the selector again read from report.dpk. For
						// any other culture share stays ohe(0), and the scaled amount goes
						// unchanged to the source key.
						if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(197549)))
						{
							if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(201039)))
							{
								share = amount * ConstantProvider.ohe(100);
								amount *= ConstantProvider.ohe(101);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(200971)))
							{
								share = amount * ConstantProvider.ohe(101);
								amount *= ConstantProvider.ohe(100);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197511)))
							{
								share = amount * ConstantProvider.ohe(72);
								amount *= ConstantProvider.ohe(73);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197509)))
							{
								share = amount * ConstantProvider.ohe(73);
								amount *= ConstantProvider.ohe(72);
							}
						}
						else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(197500)))
						{
							if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(201039)))
							{
								share = amount * ConstantProvider.ohe(91);
								amount *= ConstantProvider.ohe(92);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(200971)))
							{
								share = amount * ConstantProvider.ohe(92);
								amount *= ConstantProvider.ohe(91);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197511)))
							{
								share = amount * ConstantProvider.ohe(59);
								amount *= ConstantProvider.ohe(58);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197509)))
							{
								share = amount * ConstantProvider.ohe(58);
								amount *= ConstantProvider.ohe(59);
							}
						}
						else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(197479)))
						{
							if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(201039)))
							{
								share = amount * ConstantProvider.ohe(102);
								amount *= ConstantProvider.ohe(103);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(200971)))
							{
								share = amount * ConstantProvider.ohe(103);
								amount *= ConstantProvider.ohe(102);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197511)))
							{
								share = amount * ConstantProvider.ohe(104);
								amount *= ConstantProvider.ohe(105);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197509)))
							{
								share = amount * ConstantProvider.ohe(105);
								amount *= ConstantProvider.ohe(104);
							}
						}
						else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(201234)))
						{
							if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(201039)))
							{
								share = amount * ConstantProvider.ohe(93);
								amount *= ConstantProvider.ohe(94);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(200971)))
							{
								share = amount * ConstantProvider.ohe(94);
								amount *= ConstantProvider.ohe(93);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197511)))
							{
								// In this selector the second pair uses ohe(0) and ohe(15). Key
								// 197511 scales its share by ohe(0) and keeps amount times
								// ohe(15), and its partner 197509 does the reverse.
								share = amount * ConstantProvider.ohe(0);
								amount *= ConstantProvider.ohe(15);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197509)))
							{
								share = amount * ConstantProvider.ohe(15);
								amount *= ConstantProvider.ohe(0);
							}
						}
						else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(201210)))
						{
							if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(201039)))
							{
								share = amount * ConstantProvider.ohe(75);
								amount *= ConstantProvider.ohe(74);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(200971)))
							{
								share = amount * ConstantProvider.ohe(74);
								amount *= ConstantProvider.ohe(75);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197511)))
							{
								share = amount * ConstantProvider.ohe(106);
								amount *= ConstantProvider.ohe(107);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197509)))
							{
								share = amount * ConstantProvider.ohe(107);
								amount *= ConstantProvider.ohe(106);
							}
						}
						else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(201162)))
						{
							if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(201039)))
							{
								share = amount * ConstantProvider.ohe(71);
								amount *= ConstantProvider.ohe(70);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(200971)))
							{
								share = amount * ConstantProvider.ohe(70);
								amount *= ConstantProvider.ohe(71);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197511)))
							{
								share = amount * ConstantProvider.ohe(106);
								amount *= ConstantProvider.ohe(107);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197509)))
							{
								share = amount * ConstantProvider.ohe(107);
								amount *= ConstantProvider.ohe(106);
							}
						}
						else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(201142)))
						{
							if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(201039)))
							{
								share = amount * ConstantProvider.ohe(0);
								amount *= ConstantProvider.ohe(15);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(200971)))
							{
								share = amount * ConstantProvider.ohe(15);
								amount *= ConstantProvider.ohe(0);
								// The override here names 201039, the same key that the partner
								// swap further down maps 200971 to.
								overrideKey = StringTable.GetString(201039);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197511)))
							{
								share = amount * ConstantProvider.ohe(0);
								amount *= ConstantProvider.ohe(15);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197509)))
							{
								share = amount * ConstantProvider.ohe(15);
								amount *= ConstantProvider.ohe(0);
								// Likewise this override names 197511, the key the partner swap
								// maps 197509 to.
								overrideKey = StringTable.GetString(197511);
							}
						}
						else if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(report.dpk, StringTable.GetString(197593))), StringTable.GetString(201100)))
						{
							if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(201039)))
							{
								share = amount * ConstantProvider.ohe(65);
								amount *= ConstantProvider.ohe(64);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(200971)))
							{
								share = amount * ConstantProvider.ohe(64);
								amount *= ConstantProvider.ohe(65);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197511)))
							{
								share = amount * ConstantProvider.ohe(87);
								amount *= ConstantProvider.ohe(86);
							}
							else if (StringEquality.pmg(InputValidator.opf(key), StringTable.GetString(197509)))
							{
								share = amount * ConstantProvider.ohe(86);
								amount *= ConstantProvider.ohe(87);
								overrideKey = StringTable.GetString(197511);
							}
						}
					}
				}
				// The kept amount is added to the source key under three buckets: the column, the
				// running total under table string 202740, and one of two culture buckets. The
				// first write to a bucket inserts it through DictionarySetter.qdj, and later
				// writes add to the stored value, so totals accumulate across rows and calls.
				if (!ContainsCheck.qhr(value, column))
				{
					DictionarySetter.qdj(value, column, amount);
				}
				else
				{
					value[column] = checked(DictionaryGetter.qdn(value, column) + amount);
				}
				if (!ContainsCheck.qhr(value, StringTable.GetString(202740)))
				{
					DictionarySetter.qdj(value, StringTable.GetString(202740), amount);
				}
				else
				{
					value[StringTable.GetString(202740)] = checked(DictionaryGetter.qdn(value, StringTable.GetString(202740)) + amount);
				}
				// CultureTags.IsKnownAlias(culture) picks exactly one of the two culture buckets,
				// 202669 or 202624. Because culture is fixed for the call, the other bucket gets
				// nothing from it.
				if (CultureTags.IsKnownAlias(culture))
				{
					if (!ContainsCheck.qhr(value, StringTable.GetString(202669)))
					{
						DictionarySetter.qdj(value, StringTable.GetString(202669), amount);
					}
					else
					{
						value[StringTable.GetString(202669)] = checked(DictionaryGetter.qdn(value, StringTable.GetString(202669)) + amount);
					}
				}
				else if (!ContainsCheck.qhr(value, StringTable.GetString(202624)))
				{
					DictionarySetter.qdj(value, StringTable.GetString(202624), amount);
				}
				else
				{
					value[StringTable.GetString(202624)] = checked(DictionaryGetter.qdn(value, StringTable.GetString(202624)) + amount);
				}
				// share goes back to the source key unless a rule below picks another target.
				// Every remapping test requires share above ohe(0), so a share that is not above
				// it always stays on the source key.
				string targetKey = key;
				if (report.UseAlternate)
				{
					// Under UseAlternate the two pairs of keys swap, so each key's share lands on
					// its partner, matching the mirrored ratios used in the split. These tests
					// compare key itself, while the split tested InputValidator.opf(key). When the
					// pho test on overrideKey passes, overrideKey replaces the swapped target.
					if (StringEquality.pmg(CultureTags.NormalizeCulture(culture), StringTable.GetString(201068)) && share > ConstantProvider.ohe(0))
					{
						if (StringEquality.pmg(key, StringTable.GetString(201039)))
						{
							targetKey = StringTable.GetString(200971);
						}
						else if (StringEquality.pmg(key, StringTable.GetString(197511)))
						{
							targetKey = StringTable.GetString(197509);
						}
						else if (StringEquality.pmg(key, StringTable.GetString(200971)))
						{
							targetKey = StringTable.GetString(201039);
						}
						else if (StringEquality.pmg(key, StringTable.GetString(197509)))
						{
							targetKey = StringTable.GetString(197511);
						}
						if (StringComparer2.pho(overrideKey, ""))
						{
							targetKey = overrideKey;
						}
					}
				}
				else if (StringEquality.pmg(CultureTags.NormalizeCulture(culture), StringTable.GetString(197603)) && share > ConstantProvider.ohe(0))
				{
					if (StringEquality.pmg(key, StringTable.GetString(197530)))
					{
						targetKey = StringTable.GetString(202370);
					}
					else if (StringEquality.pmg(key, StringTable.GetString(197511)))
					{
						targetKey = StringTable.GetString(202357);
					}
					else if (StringEquality.pmg(key, StringTable.GetString(197509)))
					{
						targetKey = StringTable.GetString(202344);
					}
					if (StringComparer2.pho(overrideKey, ""))
					{
						targetKey = overrideKey;
					}
				}
				else if (StringEquality.pmg(CultureTags.NormalizeCulture(culture), StringTable.GetString(201068)) && share > ConstantProvider.ohe(0) && StringEquality.pmg(key, StringTable.GetString(197509)))
				{
					targetKey = StringTable.GetString(200971);
					if (StringComparer2.pho(overrideKey, ""))
					{
						targetKey = overrideKey;
					}
				}
				// The share target gets its own inner dictionary on first use, just as the source
				// key did.
				if (!SelfInstanceHolder016.qnx(totals, targetKey))
				{
					totals.Add(targetKey, DictionaryFactory.qcz());
				}
				// share goes into the same three buckets as the kept amount, but on the target
				// key. When the target is the source key itself, the two simply add up in the same
				// buckets.
				value = totals[targetKey];
				if (!ContainsCheck.qhr(value, column))
				{
					DictionarySetter.qdj(value, column, share);
				}
				else
				{
					value[column] = checked(DictionaryGetter.qdn(value, column) + share);
				}
				if (!ContainsCheck.qhr(value, StringTable.GetString(202740)))
				{
					DictionarySetter.qdj(value, StringTable.GetString(202740), share);
				}
				else
				{
					value[StringTable.GetString(202740)] = checked(DictionaryGetter.qdn(value, StringTable.GetString(202740)) + share);
				}
				if (CultureTags.IsKnownAlias(culture))
				{
					if (!ContainsCheck.qhr(value, StringTable.GetString(202669)))
					{
						DictionarySetter.qdj(value, StringTable.GetString(202669), share);
					}
					else
					{
						value[StringTable.GetString(202669)] = checked(DictionaryGetter.qdn(value, StringTable.GetString(202669)) + share);
					}
				}
				else if (!ContainsCheck.qhr(value, StringTable.GetString(202624)))
				{
					DictionarySetter.qdj(value, StringTable.GetString(202624), share);
				}
				else
				{
					value[StringTable.GetString(202624)] = checked(DictionaryGetter.qdn(value, StringTable.GetString(202624)) + share);
				}
				// Second and third shares occur only in the non-UseAlternate split of one culture. They
				// always go to two fixed keys, whatever the source key.
				if (!report.UseAlternate && (secondShare > ConstantProvider.ohe(0) || thirdShare > ConstantProvider.ohe(0)))
				{
					// secondShare is posted to key 197511 and thirdShare to key 201039, each into
					// the same three buckets. Each is posted only when it is above ohe(0), so a
					// share that is not above it never creates an entry for its target key.
					if (StringEquality.pmg(CultureTags.NormalizeCulture(culture), StringTable.GetString(201068)))
					{
						if (secondShare > ConstantProvider.ohe(0))
						{
							// targetKey is reused here because its earlier value has already
							// served the share above.
							targetKey = StringTable.GetString(197511);
							if (!SelfInstanceHolder016.qnx(totals, targetKey))
							{
								totals.Add(targetKey, DictionaryFactory.qcz());
							}
							// value now points at the secondShare target's inner dictionary, so
							// the writes below change that key in totals.
							value = totals[targetKey];
							if (!ContainsCheck.qhr(value, column))
							{
								DictionarySetter.qdj(value, column, secondShare);
							}
							else
							{
								value[column] = checked(DictionaryGetter.qdn(value, column) + secondShare);
							}
							if (!ContainsCheck.qhr(value, StringTable.GetString(202740)))
							{
								DictionarySetter.qdj(value, StringTable.GetString(202740), secondShare);
							}
							else
							{
								value[StringTable.GetString(202740)] = checked(DictionaryGetter.qdn(value, StringTable.GetString(202740)) + secondShare);
							}
							if (CultureTags.IsKnownAlias(culture))
							{
								if (!ContainsCheck.qhr(value, StringTable.GetString(202669)))
								{
									DictionarySetter.qdj(value, StringTable.GetString(202669), secondShare);
								}
								else
								{
									value[StringTable.GetString(202669)] = checked(DictionaryGetter.qdn(value, StringTable.GetString(202669)) + secondShare);
								}
							}
							else if (!ContainsCheck.qhr(value, StringTable.GetString(202624)))
							{
								DictionarySetter.qdj(value, StringTable.GetString(202624), secondShare);
							}
							else
							{
								value[StringTable.GetString(202624)] = checked(DictionaryGetter.qdn(value, StringTable.GetString(202624)) + secondShare);
							}
						}
						// thirdShare is handled independently of secondShare, so either one can be
						// posted without the other.
						if (StringEquality.pmg(CultureTags.NormalizeCulture(culture), StringTable.GetString(201068)) && thirdShare > ConstantProvider.ohe(0))
						{
							targetKey = StringTable.GetString(201039);
							if (!SelfInstanceHolder016.qnx(totals, targetKey))
							{
								totals.Add(targetKey, DictionaryFactory.qcz());
							}
							// value is repointed again, now to the thirdShare target's inner
							// dictionary.
							value = totals[targetKey];
							if (!ContainsCheck.qhr(value, column))
							{
								DictionarySetter.qdj(value, column, thirdShare);
							}
							else
							{
								value[column] = checked(DictionaryGetter.qdn(value, column) + thirdShare);
							}
							if (!ContainsCheck.qhr(value, StringTable.GetString(202740)))
							{
								DictionarySetter.qdj(value, StringTable.GetString(202740), thirdShare);
							}
							else
							{
								value[StringTable.GetString(202740)] = checked(DictionaryGetter.qdn(value, StringTable.GetString(202740)) + thirdShare);
							}
							if (CultureTags.IsKnownAlias(culture))
							{
								if (!ContainsCheck.qhr(value, StringTable.GetString(202669)))
								{
									DictionarySetter.qdj(value, StringTable.GetString(202669), thirdShare);
								}
								else
								{
									value[StringTable.GetString(202669)] = checked(DictionaryGetter.qdn(value, StringTable.GetString(202669)) + thirdShare);
								}
							}
							else if (!ContainsCheck.qhr(value, StringTable.GetString(202624)))
							{
								DictionarySetter.qdj(value, StringTable.GetString(202624), thirdShare);
							}
							else
							{
								value[StringTable.GetString(202624)] = checked(DictionaryGetter.qdn(value, StringTable.GetString(202624)) + thirdShare);
							}
						}
					}
				}
			}
		}
	}
}
