/*
 * Scores and looks up records held in a Hashtable and in the evaluator's Lines list.
 * ComputePenalty scores a Hashtable by testing eight of its entries against the same five table
 * strings. ResolveLabel maps two input strings to one of several table strings, using the culture
 * form of the second. PopulateEntries appends a fixed sequence of rows to Lines. FindValue,
 * FindCode and FindName scan those rows, split each into fields and return one field of the first
 * row whose key fields match, so they can only succeed once Lines holds rows such as the ones
 * PopulateEntries appends.
 */
using System.Collections;

internal sealed partial class RuleEvaluator
{
	/// <summary>
	/// Returns the base ConstantProvider.ohc(1) plus one ConstantProvider.ohc(3) increment for each
	/// of eight keys whose value, converted by ObjectToString.ovo, equals any of the five candidate
	/// strings. For example, with three matching keys the result is ohc(1) + 3 × ohc(3). The eight
	/// checks are independent, so their order does not change the total.
	/// </summary>
	internal int ComputePenalty(Hashtable b)
	{
		int num = ConstantProvider.ohc(1);
		// Each block reads the same key up to five times, once per candidate. The || stops at the
		// first match, so a key adds at most one increment however many candidates it equals.
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(157000))), StringTable.GetString(156969))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(157000))), StringTable.GetString(156953))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(157000))), StringTable.GetString(232171))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(157000))), StringTable.GetString(232169))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(157000))), StringTable.GetString(232158)))
		{
			// checked arithmetic makes an overflowing total throw OverflowException instead of
			// wrapping.
			num = checked(num + ConstantProvider.ohc(3));
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(232156))), StringTable.GetString(156969))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(232156))), StringTable.GetString(156953))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(232156))), StringTable.GetString(232171))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(232156))), StringTable.GetString(232169))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(232156))), StringTable.GetString(232158)))
		{
			num = checked(num + ConstantProvider.ohc(3));
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(232135))), StringTable.GetString(156969))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(232135))), StringTable.GetString(156953))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(232135))), StringTable.GetString(232171))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(232135))), StringTable.GetString(232169))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(232135))), StringTable.GetString(232158)))
		{
			num = checked(num + ConstantProvider.ohc(3));
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(229554))), StringTable.GetString(156969))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(229554))), StringTable.GetString(156953))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(229554))), StringTable.GetString(232171))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(229554))), StringTable.GetString(232169))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(229554))), StringTable.GetString(232158)))
		{
			num = checked(num + ConstantProvider.ohc(3));
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(229476))), StringTable.GetString(156969))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(229476))), StringTable.GetString(156953))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(229476))), StringTable.GetString(232171))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(229476))), StringTable.GetString(232169))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(229476))), StringTable.GetString(232158)))
		{
			num = checked(num + ConstantProvider.ohc(3));
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(229464))), StringTable.GetString(156969))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(229464))), StringTable.GetString(156953))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(229464))), StringTable.GetString(232171))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(229464))), StringTable.GetString(232169))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(229464))), StringTable.GetString(232158)))
		{
			num = checked(num + ConstantProvider.ohc(3));
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(236959))), StringTable.GetString(156969))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(236959))), StringTable.GetString(156953))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(236959))), StringTable.GetString(232171))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(236959))), StringTable.GetString(232169))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(236959))), StringTable.GetString(232158)))
		{
			num = checked(num + ConstantProvider.ohc(3));
		}
		if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(236948))), StringTable.GetString(156969))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(236948))), StringTable.GetString(156953))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(236948))), StringTable.GetString(232171))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(236948))), StringTable.GetString(232169))
			|| StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(b, StringTable.GetString(236948))), StringTable.GetString(232158)))
		{
			num = checked(num + ConstantProvider.ohc(3));
		}
		return num;
	}

	/// <summary>
	/// Static method that tests rules top to bottom, and the first rule that matches decides the
	/// result. The two checks on b come first, so when InputValidator.opf(b) equals table string
	/// 236684, d only chooses between two results and none of the later culture rules are reached.
	/// </summary>
	internal static string ResolveLabel(string b, string d)
	{
		// With that b, a d whose normalized form IsKnownAlias accepts yields 248879, and the next
		// test covers every other d, which yields 246455.
		if (CultureTags.IsKnownAlias(CultureTags.NormalizeCulture(d)) && StringEquality.pmg(InputValidator.opf(b), StringTable.GetString(236684)))
		{
			return StringTable.GetString(248879);
		}
		if (!CultureTags.IsKnownAlias(CultureTags.NormalizeCulture(d)) && StringEquality.pmg(InputValidator.opf(b), StringTable.GetString(236684)))
		{
			return StringTable.GetString(246455);
		}
		// From here b no longer matters. d is normalized again for each comparison and matched
		// against fixed table strings, and several inputs share a result.
		if (StringEquality.pmg(CultureTags.NormalizeCulture(d), StringTable.GetString(245838)) || StringEquality.pmg(CultureTags.NormalizeCulture(d), StringTable.GetString(245835)))
		{
			return StringTable.GetString(246455);
		}
		if (StringEquality.pmg(CultureTags.NormalizeCulture(d), StringTable.GetString(252932)))
		{
			return StringTable.GetString(248879);
		}
		// Table string 236684 also appears here as a value of d, where it gives 250678, the same
		// result as the fallthrough.
		if (StringEquality.pmg(CultureTags.NormalizeCulture(d), StringTable.GetString(252930)) || StringEquality.pmg(CultureTags.NormalizeCulture(d), StringTable.GetString(236684)) || StringEquality.pmg(CultureTags.NormalizeCulture(d), StringTable.GetString(252928)) || StringEquality.pmg(CultureTags.NormalizeCulture(d), StringTable.GetString(250868)))
		{
			return StringTable.GetString(250678);
		}
		if (StringEquality.pmg(CultureTags.NormalizeCulture(d), StringTable.GetString(250660)) || StringEquality.pmg(CultureTags.NormalizeCulture(d), StringTable.GetString(250626)))
		{
			return StringTable.GetString(250624);
		}
		if (StringEquality.pmg(CultureTags.NormalizeCulture(d), StringTable.GetString(250620)) || StringEquality.pmg(CultureTags.NormalizeCulture(d), StringTable.GetString(250618)))
		{
			return StringTable.GetString(250616);
		}
		// Any d whose normalized form is not listed above gets 250678.
		return StringTable.GetString(250678);
	}

	/// <summary>
	/// Appends rows to Lines through a state machine. num starts from BackupRunner.MixBits(49) and
	/// is XORed with ConstantProvider.ohc(141) at the top of each pass. Each case therefore stores
	/// a raw next value, and the XOR turns it into the label that runs next. Rows already in Lines
	/// are not removed here.
	/// </summary>
	internal void PopulateEntries()
	{
		// This row is written before the state machine starts, so it comes before every row the
		// cases add.
		ListAdder.qdh(this.Lines, StringTable.GetString(250581));
		int num = BackupRunner.MixBits(49);
		for (;;)
		{
			num ^= ConstantProvider.ohc(141);
			switch (num)
			{
			// The inner loop works like the outer one. step is XORed with
			// ConstantProvider.ohc(252) on each pass, case 89 appends a row, case 88 sets the
			// outer num, and case 90 ends the loop. continue then returns to the outer switch with
			// that num.
			case -90:
			{
				ListAdder.qdh(this.Lines, StringTable.GetString(250551));
				int step = ConstantProvider.ohc(52);
				bool done = false;
				while (!done)
				{
					step ^= ConstantProvider.ohc(252);
					switch (step)
					{
					// -1 is a raw value that the outer loop XORs on its next pass, not a case
					// label in itself.
					case 88:
						num = -1;
						step = 12;
						break;
					case 89:
						ListAdder.qdh(this.Lines, StringTable.GetString(250523));
						step = 14;
						break;
					case 90:
						done = true;
						break;
					default:
						// An unmatched step is reset to its starting value instead of ending the
						// loop.
						step = ConstantProvider.ohc(52);
						break;
					}
				}
				continue;
			}
			// Typical state: it appends two rows, then stores the raw value that the next XOR
			// turns into the following case.
			case -89:
				ListAdder.qdh(this.Lines, StringTable.GetString(250503));
				ListAdder.qdh(this.Lines, StringTable.GetString(250479));
				num = -21;
				continue;
			case -88:
				ListAdder.qdh(this.Lines, StringTable.GetString(250458));
				ListAdder.qdh(this.Lines, StringTable.GetString(250437));
				num = -11;
				continue;
			case -87:
				ListAdder.qdh(this.Lines, StringTable.GetString(250423));
				ListAdder.qdh(this.Lines, StringTable.GetString(250401));
				num = -14;
				continue;
			case -86:
				ListAdder.qdh(this.Lines, StringTable.GetString(250386));
				ListAdder.qdh(this.Lines, StringTable.GetString(250364));
				num = -16;
				continue;
			case -85:
				ListAdder.qdh(this.Lines, StringTable.GetString(250349));
				ListAdder.qdh(this.Lines, StringTable.GetString(250327));
				num = -31;
				continue;
			case -84:
				ListAdder.qdh(this.Lines, StringTable.GetString(250310));
				ListAdder.qdh(this.Lines, StringTable.GetString(250289));
				num = -23;
				continue;
			case -83:
				ListAdder.qdh(this.Lines, StringTable.GetString(250273));
				ListAdder.qdh(this.Lines, StringTable.GetString(250251));
				num = -22;
				continue;
			case -82:
				ListAdder.qdh(this.Lines, StringTable.GetString(250236));
				ListAdder.qdh(this.Lines, StringTable.GetString(250195));
				num = -9;
				continue;
			case -81:
				ListAdder.qdh(this.Lines, StringTable.GetString(250122));
				ListAdder.qdh(this.Lines, StringTable.GetString(250094));
				num = -13;
				continue;
			case -80:
			{
				ListAdder.qdh(this.Lines, StringTable.GetString(250073));
				int step = ConstantProvider.ohc(12);
				bool done = false;
				while (!done)
				{
					step ^= ConstantProvider.ohc(258);
					switch (step)
					{
					// The next outer state comes from RandomSource.dkw(23) rather than a fixed
					// number, so the case that runs after -80 depends on that call.
					case 93:
						num = RandomSource.dkw(23);
						step = 2;
						break;
					case 94:
						ListAdder.qdh(this.Lines, StringTable.GetString(250044));
						step = 0;
						break;
					case 95:
						done = true;
						break;
					default:
						step = ConstantProvider.ohc(12);
						break;
					}
				}
				continue;
			}
			case -79:
				ListAdder.qdh(this.Lines, StringTable.GetString(250023));
				ListAdder.qdh(this.Lines, StringTable.GetString(249976));
				num = -20;
				continue;
			case -78:
				ListAdder.qdh(this.Lines, StringTable.GetString(249911));
				ListAdder.qdh(this.Lines, StringTable.GetString(249863));
				num = -19;
				continue;
			case -77:
				ListAdder.qdh(this.Lines, StringTable.GetString(257160));
				ListAdder.qdh(this.Lines, StringTable.GetString(257129));
				num = -12;
				continue;
			case -76:
				ListAdder.qdh(this.Lines, StringTable.GetString(257099));
				ListAdder.qdh(this.Lines, StringTable.GetString(257079));
				num = -18;
				continue;
			case -75:
				ListAdder.qdh(this.Lines, StringTable.GetString(257067));
				ListAdder.qdh(this.Lines, StringTable.GetString(257045));
				num = -24;
				continue;
			case -74:
				ListAdder.qdh(this.Lines, StringTable.GetString(257030));
				ListAdder.qdh(this.Lines, StringTable.GetString(254950));
				num = -32;
				continue;
			case -73:
				ListAdder.qdh(this.Lines, StringTable.GetString(254908));
				ListAdder.qdh(this.Lines, StringTable.GetString(254877));
				num = -2;
				continue;
			case -72:
				ListAdder.qdh(this.Lines, StringTable.GetString(254846));
				ListAdder.qdh(this.Lines, StringTable.GetString(254824));
				num = -15;
				continue;
			case -71:
				ListAdder.qdh(this.Lines, StringTable.GetString(254809));
				// This appends the last row, and returning here is the only way out of the outer
				// loop.
				return;
			default:
				// An unmatched state restarts from the initial seed rather than ending the method.
				num = BackupRunner.MixBits(49);
				continue;
			}
		}
	}

	/// <summary>
	/// Looks up a row in Lines by three keys and returns its field at index
	/// ConstantProvider.ohc(12), or table string 254744 when no row matches. FindCode and FindName
	/// run the same scan and differ only in the strings they use, the field they return and their
	/// fallback.
	/// </summary>
	internal string FindValue(string b, string d, string e)
	{
		string text = b;
		// b is replaced by its normalized culture form only when StringComparer2.pho accepts it
		// against table string 254775. Otherwise the raw b is compared.
		if (StringComparer2.pho(b, StringTable.GetString(254775)))
		{
			text = CultureTags.NormalizeCulture(b);
		}
		// The scan starts at index ConstantProvider.ohc(1) and steps by ConstantProvider.ohc(3),
		// so only rows on that stride are examined. Rows are checked in list order, so the first
		// match wins.
		for (int i = ConstantProvider.ohc(1); i < ListCounter2.qel(this.Lines); i = checked(i + ConstantProvider.ohc(3)))
		{
			string text2 = ListIndexer.qep(this.Lines, i);
			// A new separator array is built for each row. The one slot that is set holds the char
			// of ConstantProvider.ohc(115), and any other slots keep the default '\0', which then
			// also acts as a separator.
			char[] separator = new char[ConstantProvider.ohc(3)];
			separator[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(115);
			string[] array = StringSplitter.qgj(text2, separator);
			// Field ohc(1) must equal text, field ohc(3) must equal opf(d), and field ohc(2) must
			// equal opf(e) or table string 254748, so a row carrying that string matches any e. A
			// row that splits into too few fields for these indexes throws
			// IndexOutOfRangeException.
			if (StringEquality.pmg(text, array[ConstantProvider.ohc(1)]) && StringEquality.pmg(InputValidator.opf(d), array[ConstantProvider.ohc(3)]) && (StringEquality.pmg(array[ConstantProvider.ohc(2)], InputValidator.opf(e)) || StringEquality.pmg(array[ConstantProvider.ohc(2)], StringTable.GetString(254748))))
			{
				return array[ConstantProvider.ohc(12)];
			}
		}
		// When no row matches, a fixed table string is returned rather than null.
		return StringTable.GetString(254744);
	}

	/// <summary>
	/// Runs the same three-key scan as FindValue. Normalization is gated by table string 254570,
	/// and 258851 is the alternative accepted in field ohc(2). Returns field ohc(13), or 258847
	/// when nothing matches.
	/// </summary>
	internal string FindCode(string b, string d, string e)
	{
		string text = b;
		if (StringComparer2.pho(b, StringTable.GetString(254570)))
		{
			text = CultureTags.NormalizeCulture(b);
		}
		for (int i = ConstantProvider.ohc(1); i < ListCounter2.qel(this.Lines); i = checked(i + ConstantProvider.ohc(3)))
		{
			string text2 = ListIndexer.qep(this.Lines, i);
			char[] separator = new char[ConstantProvider.ohc(3)];
			separator[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(115);
			string[] array = StringSplitter.qgj(text2, separator);
			if (StringEquality.pmg(text, array[ConstantProvider.ohc(1)]) && StringEquality.pmg(InputValidator.opf(d), array[ConstantProvider.ohc(3)]) && (StringEquality.pmg(array[ConstantProvider.ohc(2)], InputValidator.opf(e)) || StringEquality.pmg(array[ConstantProvider.ohc(2)], StringTable.GetString(258851))))
			{
				// Only the returned index differs from FindValue, so one row layout serves both
				// lookups.
				return array[ConstantProvider.ohc(13)];
			}
		}
		return StringTable.GetString(258847);
	}

	/// <summary>
	/// Runs the same scan again, gated by 258840 and with 258837 as the alternative for field
	/// ohc(2). Returns field ohc(17), or 199777 when no row matches.
	/// </summary>
	internal string FindName(string b, string d, string e)
	{
		string text = b;
		if (StringComparer2.pho(b, StringTable.GetString(258840)))
		{
			text = CultureTags.NormalizeCulture(b);
		}
		for (int i = ConstantProvider.ohc(1); i < ListCounter2.qel(this.Lines); i = checked(i + ConstantProvider.ohc(3)))
		{
			string text2 = ListIndexer.qep(this.Lines, i);
			char[] separator = new char[ConstantProvider.ohc(3)];
			separator[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(115);
			string[] array = StringSplitter.qgj(text2, separator);
			if (StringEquality.pmg(text, array[ConstantProvider.ohc(1)]) && StringEquality.pmg(InputValidator.opf(d), array[ConstantProvider.ohc(3)]) && (StringEquality.pmg(array[ConstantProvider.ohc(2)], InputValidator.opf(e)) || StringEquality.pmg(array[ConstantProvider.ohc(2)], StringTable.GetString(258837))))
			{
				// A matching row must split into enough fields to reach this index, or the access
				// throws even though the keys matched.
				return array[ConstantProvider.ohc(17)];
			}
		}
		return StringTable.GetString(199777);
	}
}
