/*
 * Keeps running totals in a Hashtable of doubles and a Dictionary of ints, and fills the Hashtable
 * from report rows. ExtraAmountAssign and ExtraCountAssign add a value to its own key, then to a
 * grand-total key, then to one of two subtotal keys chosen by CultureTags.IsKnownAlias. AddAmount
 * is the plain add-or-insert step. AccumulateItemAmounts walks one group's rows and filters them
 * by thresholds, status and key lists. For each kept row it sums its amount columns, may reshape
 * the sum through a breakdown and BuildEntry, and adds it to totals via AddAmount. The row pass
 * reads the instance's Layout, Source and GroupLevel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class ReportPrinter3
{
	/// <summary>
	/// Mutates the table in place and never reassigns it. Example on an empty table: adding 5 under
	/// a name gives that name 5, the grand total 5 and one subtotal 5. Adding 3 again to the same
	/// name gives 8 in each of those three keys.
	/// </summary>
	internal static void ExtraAmountAssign(ref Hashtable extraAmountInfo, string extraAmountElmName, double extraAmount)
	{
		double currentValue = ConstantProvider.ohf(0);
		// Passing one of the four total keys returns without change, so a total is never added to
		// itself or to the others.
		if (StringEquality.pmg(extraAmountElmName, StringTable.GetString(797022)) || StringEquality.pmg(extraAmountElmName, StringTable.GetString(797006)) || StringEquality.pmg(extraAmountElmName, StringTable.GetString(796997)) || StringEquality.pmg(extraAmountElmName, StringTable.GetString(796990)))
		{
			return;
		}

		if (KeyChecker.ppa(extraAmountInfo, extraAmountElmName))
		{
			// Stored values are boxed doubles, so they are turned into text and parsed back before
			// the addition.
			currentValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(extraAmountInfo, extraAmountElmName)));
			currentValue += extraAmount;
			HashtableWriter2.pfw(extraAmountInfo, extraAmountElmName, SelfInstanceHolder020.qof(ref currentValue));
		}
		else
		{
			HashtableWriter.qbp(extraAmountInfo, extraAmountElmName, SelfInstanceHolder020.qof(ref extraAmount));
		}

		// The grand-total key receives every accepted amount, whichever subtotal branch follows.
		if (KeyChecker.ppa(extraAmountInfo, StringTable.GetString(797022)))
		{
			currentValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(extraAmountInfo, StringTable.GetString(797022))));
			currentValue += extraAmount;
			HashtableWriter2.pfw(extraAmountInfo, StringTable.GetString(797022), SelfInstanceHolder020.qof(ref currentValue));
		}
		else
		{
			HashtableWriter.qbp(extraAmountInfo, StringTable.GetString(797022), SelfInstanceHolder020.qof(ref extraAmount));
		}

		// Each call updates exactly one subtotal: this key for names that are not known aliases,
		// otherwise the key at the end of the method.
		if (!CultureTags.IsKnownAlias(extraAmountElmName))
		{
			if (KeyChecker.ppa(extraAmountInfo, StringTable.GetString(796990)))
			{
				currentValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(extraAmountInfo, StringTable.GetString(796990))));
				currentValue += extraAmount;
				HashtableWriter2.pfw(extraAmountInfo, StringTable.GetString(796990), SelfInstanceHolder020.qof(ref currentValue));
			}
			else
			{
				HashtableWriter.qbp(extraAmountInfo, StringTable.GetString(796990), SelfInstanceHolder020.qof(ref extraAmount));
			}
			return;
		}

		if (KeyChecker.ppa(extraAmountInfo, StringTable.GetString(796997)))
		{
			currentValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(extraAmountInfo, StringTable.GetString(796997))));
			currentValue += extraAmount;
			HashtableWriter2.pfw(extraAmountInfo, StringTable.GetString(796997), SelfInstanceHolder020.qof(ref currentValue));
		}
		else
		{
			HashtableWriter.qbp(extraAmountInfo, StringTable.GetString(796997), SelfInstanceHolder020.qof(ref extraAmount));
		}
	}

	/// <summary>
	/// Adds amount to the value under amountKey, or inserts amount as the first value when the key
	/// is absent. No key is reserved here, unlike in ExtraAmountAssign.
	/// </summary>
	internal static void AddAmount(ref Hashtable amountInfo, string amountKey, double amount)
	{
		double currentValue = ConstantProvider.ohf(0);
		if (KeyChecker.ppa(amountInfo, amountKey))
		{
			currentValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(amountInfo, amountKey)));
			currentValue += amount;
			HashtableWriter2.pfw(amountInfo, amountKey, SelfInstanceHolder020.qof(ref currentValue));
		}
		else
		{
			HashtableWriter.qbp(amountInfo, amountKey, SelfInstanceHolder020.qof(ref amount));
		}
	}

	/// <summary>
	/// Mirrors ExtraAmountAssign for integer counts, using three reserved keys: own key, grand
	/// total, then one alias-dependent subtotal.
	/// </summary>
	internal static void ExtraCountAssign(ref Dictionary<string, int> countInfo, string countElmName, int count)
	{
		int currentCount = 0;
		if (StringEquality.pmg(countElmName, StringTable.GetString(796908)) || StringEquality.pmg(countElmName, StringTable.GetString(796885)) || StringEquality.pmg(countElmName, StringTable.GetString(796877)))
		{
			return;
		}

		if (DictionaryContains.qir(countInfo, countElmName))
		{
			currentCount = DictionaryReader.qiv(countInfo, countElmName);
			// The checked addition throws OverflowException when a count passes int.MaxValue, so
			// the dictionary keeps its last good value.
			currentCount = checked(currentCount + count);
			DictionaryWriter2.qix(countInfo, countElmName, currentCount);
		}
		else
		{
			DictionaryAdder.qit(countInfo, countElmName, count);
		}

		if (DictionaryContains.qir(countInfo, StringTable.GetString(796908)))
		{
			currentCount = DictionaryReader.qiv(countInfo, StringTable.GetString(796908));
			currentCount = checked(currentCount + count);
			DictionaryWriter2.qix(countInfo, StringTable.GetString(796908), currentCount);
		}
		else
		{
			DictionaryAdder.qit(countInfo, StringTable.GetString(796908), count);
		}

		if (!CultureTags.IsKnownAlias(countElmName))
		{
			if (DictionaryContains.qir(countInfo, StringTable.GetString(796885)))
			{
				currentCount = DictionaryReader.qiv(countInfo, StringTable.GetString(796885));
				currentCount = checked(currentCount + count);
				DictionaryWriter2.qix(countInfo, StringTable.GetString(796885), currentCount);
			}
			else
			{
				DictionaryAdder.qit(countInfo, StringTable.GetString(796885), count);
			}
			return;
		}

		if (DictionaryContains.qir(countInfo, StringTable.GetString(796877)))
		{
			currentCount = DictionaryReader.qiv(countInfo, StringTable.GetString(796877));
			currentCount = checked(currentCount + count);
			DictionaryWriter2.qix(countInfo, StringTable.GetString(796877), currentCount);
		}
		else
		{
			DictionaryAdder.qit(countInfo, StringTable.GetString(796877), count);
		}
	}

	/// <summary>
	/// Adds each kept row of itemTable[groupKey] into totals under the row's category code. It does
	/// nothing unless the group exists and mode matches the expected value.
	/// </summary>
	private void AccumulateItemAmounts(Hashtable itemTable, ref Hashtable totals, string groupKey, string mode, string sectionName, string settingName, string unitName, string statusKey, string remarks, double baseAmount, float scale)
	{
		ArrayList items = null;
		ArrayList line = null;
		ArrayList orders = ListFactory2.qcv();
		Dictionary<string, double> breakdown = DictionaryFactory2.qff();
		string itemCode = "";
		string categoryCode = "";
		string statusCode = "";
		string levelCode = "";
		string orderQuery = "";
		string categoryLabel = "";
		string divisionCode = "";
		string flags = "";
		string statusText = "";
		double extraAmount = ConstantProvider.ohf(0);
		double amount = ConstantProvider.ohf(0);
		// The CultureTags instance needs Context and Helper set before BuildEntry is called for
		// each row.
		StatusResolver statusResolver = new StatusResolver();
		ScenarioCalculator calculator = new ScenarioCalculator();
		CultureTags tags = new CultureTags();
		tags.Context = Layout;
		tags.Helper = Source;

		if (!KeyChecker.ppa(itemTable, groupKey))
		{
			return;
		}
		if (!StringEquality.pmg(mode, StringTable.GetString(796762)))
		{
			return;
		}

		items = (ArrayList)HashtableReader.ppc(itemTable, groupKey);
		// The index steps by ConstantProvider.ohc(3), so only rows at those positions are read as
		// item lines.
		for (int index = 0; index < ListCounter.qdr(items); index = checked(index + ConstantProvider.ohc(3)))
		{
			line = (ArrayList)ListAccess.qdb(items, index);
			// Rows with four or fewer entries are skipped before fields 0, 2, 4 and ohc(12) are
			// read.
			if (ListCounter.qdr(line) <= 4)
			{
				continue;
			}

			itemCode = ObjectToString.ovo(ListAccess.qdb(line, 0));
			categoryCode = ObjectToString.ovo(ListAccess.qdb(line, ConstantProvider.ohc(2)));
			statusCode = ObjectToString.ovo(ListAccess.qdb(line, 4));
			levelCode = ObjectToString.ovo(ListAccess.qdb(line, ConstantProvider.ohc(12)));

			// When the setting and report mode both match, only AlternateThresholds is consulted.
			// If it has no entry for the category, the row is not filtered at all, because
			// Thresholds sits in the else branch.
			if (StringEquality.pmg(ConfigReader.qhb(Layout.Settings, settingName), StringTable.GetString(796751)) && StringEquality.pmg(Layout.ReportMode, StringTable.GetString(796749)))
			{
				if (KeyChecker.ppa(Layout.AlternateThresholds, CultureTags.NormalizeCulture(categoryCode)))
				{
					string upperLimit = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Layout.AlternateThresholds, CultureTags.NormalizeCulture(categoryCode)), StringTable.GetString(796746)));
					// A level below the limit drops the row. A level equal to the limit passes.
					if (NumberParser2.ParseFloat(levelCode) < NumberParser2.ParseFloat(upperLimit))
					{
						continue;
					}
				}
			}
			else if (KeyChecker.ppa(Layout.Thresholds, CultureTags.NormalizeCulture(categoryCode)))
			{
				string lowerLimit = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Layout.Thresholds, CultureTags.NormalizeCulture(categoryCode)), StringTable.GetString(796746)));
				if (NumberParser2.ParseFloat(levelCode) < NumberParser2.ParseFloat(lowerLimit))
				{
					continue;
				}
			}

			// The key is the group, a separator and the item code, in the same form as the
			// PrimaryKeys and SecondaryKeys checks further down.
			string entryKey = StringJoiner.ConcatThree(groupKey, StringTable.GetString(796739), itemCode);
			if (KeyChecker.ppa(Layout.MappedKeys, entryKey))
			{
				// For mapped keys, the row's status is reduced to one of two values before the
				// division and key-list checks use it.
				if (StringEquality.pmg(statusCode, StringTable.GetString(796715)) || StringEquality.pmg(statusCode, StringTable.GetString(796713)) || StringEquality.pmg(statusCode, StringTable.GetString(796711)) || StringEquality.pmg(statusCode, StringTable.GetString(796709)))
				{
					statusCode = StringTable.GetString(796709);
				}
				else
				{
					statusCode = StringTable.GetString(796707);
				}
			}

			// The division code has a default and switches only for three of the status values.
			divisionCode = StringTable.GetString(796697);
			if (StringEquality.pmg(statusCode, StringTable.GetString(796715)) || StringEquality.pmg(statusCode, StringTable.GetString(796713)) || StringEquality.pmg(statusCode, StringTable.GetString(796711)))
			{
				divisionCode = StringTable.GetString(796695);
			}

			// These fields are reset for each row, so a row whose order lookup fails does not
			// inherit the previous row's flags, label or status text.
			flags = "";
			statusText = "";
			categoryLabel = "";
			orderQuery = FormatJoiner.phc(StringTable.GetString(796693), groupKey, StringTable.GetString(798704), itemCode);
			// The orders list is reused across rows, and only its first entry is read.
			if (Source.LoadOrders(ref orders, orderQuery, "", false))
			{
				Hashtable order = (Hashtable)ListAccess.qdb(orders, 0);
				// Each of the four order fields is trimmed and compared with the empty string. The
				// result decides whether its marker is appended to flags.
				if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(798684)))), ""))
				{
					flags = StringAppender.ovq(flags, StringTable.GetString(798678));
				}
				if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(798675)))), ""))
				{
					flags = StringAppender.ovq(flags, StringTable.GetString(798669));
				}
				if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(798652)))), ""))
				{
					flags = StringAppender.ovq(flags, StringTable.GetString(798646));
				}
				if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(798643)))), ""))
				{
					flags = StringAppender.ovq(flags, StringTable.GetString(798637));
				}
				// The label is computed first because ResolveStatus takes it as an argument.
				categoryLabel = CultureTags.GetCategoryLabel(categoryCode, statusCode, statusKey, Layout.Culture);
				statusText = statusResolver.ResolveStatus(order, statusKey, Layout, categoryLabel);
			}

			// The row amount starts again from zero and sums every ohc(3)-th column from ohc(17)
			// to the end of the line.
			amount = ConstantProvider.ohf(0);
			for (int column = ConstantProvider.ohc(17); column < ListCounter.qdr(line); column = checked(column + ConstantProvider.ohc(3)))
			{
				amount += NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(line, column)));
			}

			// Status-dependent membership checks against Layout.PrimaryKeys and Layout.SecondaryKeys. A row not
			// listed under its group/separator/code key is skipped before any amount is added.
			if (!StringComparer2.pho(statusCode, StringTable.GetString(796709)))
			{
				if (!ListContains.qdl(Layout.PrimaryKeys, StringJoiner.ConcatThree(groupKey, StringTable.GetString(796739), itemCode)))
				{
					continue;
				}
			}
			if (!StringComparer2.pho(statusCode, StringTable.GetString(796707)))
			{
				if (!StringEquality.pmg(statusCode, StringTable.GetString(796707)))
				{
					continue;
				}
				if (!ListContains.qdl(Layout.SecondaryKeys, StringJoiner.ConcatThree(groupKey, StringTable.GetString(796739), itemCode)))
				{
					continue;
				}
			}

			// For these two layout types, the sum is replaced by one entry of the calculator's
			// breakdown. extraAmount is never changed in this method, so the breakdown always
			// receives its initial value.
			if (Layout.LayoutType == ConstantProvider.ohc(3) || Layout.LayoutType == ConstantProvider.ohc(2))
			{
				bool useGroup = false;
				// useGroup can become true only when GroupLevel is zero.
				if (GroupLevel == 0)
				{
					useGroup = ConstantProvider.ohc(3) != 0;
				}
				// The old dictionary is cleared before its reference is replaced by the new
				// breakdown.
				CacheClearer.qgf(breakdown);
				breakdown = calculator.BuildSecondaryBreakdown(Layout, useGroup, amount, baseAmount, extraAmount, categoryCode, sectionName, statusText, unitName, settingName, flags, categoryLabel, divisionCode, levelCode, statusCode, scale);
				amount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(798626));
			}

			// The value finally added is taken from the result of tags.BuildEntry, not from the raw
			// column sum.
			amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(tags.BuildEntry(groupKey, sectionName, statusKey, itemCode, categoryCode, statusCode, levelCode, remarks, baseAmount, amount, false, scale), StringTable.GetString(798619))));
			// Totals are keyed by category code, so all kept rows with the same category add into
			// one value.
			AddAmount(ref totals, categoryCode, amount);
		}
	}
}
