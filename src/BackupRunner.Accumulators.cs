/*
 * Rolls per-category amounts from grouped source rows into a shared Hashtable of running totals.
 * BuildEntry walks the rows for one group, filters them by threshold and key lists, computes each
 * row's final amount through ScenarioCalculator and CultureTags, and passes it to UpdateTotal.
 * UpdateTotal and UpdateAmount both use the same add-or-insert pattern. Each existing value is
 * read back as a string and parsed to double before the new amount is added, so every stored value
 * must parse that way. MixBits is a standalone fixed lookup.
 */
using System.Collections;
using System.Collections.Generic;

internal sealed partial class BackupRunner
{
	/// <summary>
	/// Adds amount to key's entry, then to the entry for StringTable 676515, then to either the
	/// 676471 or the 676478 entry, depending on whether CultureTags.IsKnownAlias accepts key. For
	/// example, on an empty table with a non-alias key and amount 5, three entries are created,
	/// each holding 5.
	/// </summary>
	internal void UpdateAmount(ref Hashtable totals, string key, double amount)
	{
		double value = 0.0;
		// The keys that receive the roll-ups are rejected as input, so a call can never add an
		// amount into a roll-up entry twice.
		if (key == StringTable.GetString(676515) || key == StringTable.GetString(676487) || key == StringTable.GetString(676478))
		{
			return;
		}
		if (KeyChecker.ppa(totals, key))
		{
			value = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totals, key)));
			value += amount;
			HashtableWriter2.pfw(totals, key, SelfInstanceHolder020.qof(ref value));
		}
		else
		{
			HashtableWriter.qbp(totals, key, SelfInstanceHolder020.qof(ref amount));
		}
		// The 676515 entry receives every accepted amount, whatever the key.
		if (KeyChecker.ppa(totals, StringTable.GetString(676515)))
		{
			value = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totals, StringTable.GetString(676515))));
			value += amount;
			HashtableWriter2.pfw(totals, StringTable.GetString(676515), SelfInstanceHolder020.qof(ref value));
		}
		else
		{
			HashtableWriter.qbp(totals, StringTable.GetString(676515), SelfInstanceHolder020.qof(ref amount));
		}
		if (!CultureTags.IsKnownAlias(key))
		{
			if (KeyChecker.ppa(totals, StringTable.GetString(676471)))
			{
				value = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totals, StringTable.GetString(676471))));
				value += amount;
				HashtableWriter2.pfw(totals, StringTable.GetString(676471), SelfInstanceHolder020.qof(ref value));
				// This return only skips the else-if chain below, so leaving it out would not
				// change the result.
				return;
			}
			HashtableWriter.qbp(totals, StringTable.GetString(676471), SelfInstanceHolder020.qof(ref amount));
		}
		else if (KeyChecker.ppa(totals, StringTable.GetString(676478)))
		{
			value = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totals, StringTable.GetString(676478))));
			value += amount;
			HashtableWriter2.pfw(totals, StringTable.GetString(676478), SelfInstanceHolder020.qof(ref value));
		}
		else
		{
			HashtableWriter.qbp(totals, StringTable.GetString(676478), SelfInstanceHolder020.qof(ref amount));
		}
	}

	/// <summary>
	/// Adds amount to the entry for key, inserting amount as the first value when the key is
	/// absent.
	/// </summary>
	internal void UpdateTotal(ref Hashtable totals, string key, double amount)
	{
		double value = 0.0;
		if (!KeyChecker.ppa(totals, key))
		{
			HashtableWriter.qbp(totals, key, SelfInstanceHolder020.qof(ref amount));
			return;
		}
		value = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totals, key)));
		value += amount;
		HashtableWriter2.pfw(totals, key, SelfInstanceHolder020.qof(ref value));
	}

	/// <summary>
	/// Does nothing unless source holds groupKey and kind equals StringTable 676272. For each
	/// qualifying row it adds one computed amount to totals under the row's category, through
	/// UpdateTotal.
	/// </summary>
	internal void BuildEntry(Hashtable source, ref Hashtable totals, string groupKey, string kind, string period, string filter, string settingKey, string scope, string region, string target, double amount, float rate)
	{
		ArrayList orders = ListFactory2.qcv();
		Dictionary<string, double> breakdown = DictionaryFactory2.qff();
		string itemId = "";
		string itemValue = "";
		string status = "";
		string categoryLabel = "";
		string flagText = "";
		string notes = "";
		string category = "";
		string resolvedStatus = "";
		string query = "";
		double total = ConstantProvider.ohf(0);
		StatusResolver statusResolver = new StatusResolver();
		ScenarioCalculator calculator = new ScenarioCalculator();
		double baseline = ConstantProvider.ohf(0);
		bool includeExtra = false;
		CultureTags tags = new CultureTags();
		// Helper and Context must be set before tags.BuildEntry is called in the loop.
		tags.Helper = Loader;
		tags.Context = Context;
		ArrayList rows = null;
		ArrayList row = null;
		// The group's value is cast to ArrayList, so it must hold a list of row lists.
		if (!KeyChecker.ppa(source, groupKey) || !(kind == StringTable.GetString(676272)))
		{
			return;
		}
		rows = (ArrayList)HashtableReader.ppc(source, groupKey);
		// Rows are visited from index ConstantProvider.ohc(1), stepping by ohc(3), not one by one.
		for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(rows); i = checked(i + ConstantProvider.ohc(3)))
		{
			row = (ArrayList)ListAccess.qdb(rows, i);
			// Only rows long enough to hold the column read at ohc(13) are processed. Shorter rows
			// are skipped silently.
			if (ListCounter.qdr(row) > ConstantProvider.ohc(13))
			{
				itemId = ObjectToString.ovo(ListAccess.qdb(row, ConstantProvider.ohc(1)));
				category = ObjectToString.ovo(ListAccess.qdb(row, ConstantProvider.ohc(2)));
				status = ObjectToString.ovo(ListAccess.qdb(row, ConstantProvider.ohc(13)));
				itemValue = ObjectToString.ovo(ListAccess.qdb(row, ConstantProvider.ohc(12)));
				// The setting and Context.ReportMode choose which threshold table applies; a category
				// missing from that table has no threshold.
				if (ConfigReader.qhb(Context.Settings, settingKey) == StringTable.GetString(676266) && Context.ReportMode == StringTable.GetString(676264))
				{
					if (KeyChecker.ppa(Context.AlternateThresholds, CultureTags.NormalizeCulture(category)))
					{
						string limit = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.AlternateThresholds, CultureTags.NormalizeCulture(category)), StringTable.GetString(676261)));
						if (NumberParser2.ParseFloat(itemValue) < NumberParser2.ParseFloat(limit))
						{
							continue;
						}
					}
				}
				else if (KeyChecker.ppa(Context.Thresholds, CultureTags.NormalizeCulture(category)))
				{
					string limit2 = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.Thresholds, CultureTags.NormalizeCulture(category)), StringTable.GetString(676261)));
					if (NumberParser2.ParseFloat(itemValue) < NumberParser2.ParseFloat(limit2))
					{
						continue;
					}
				}
				// This composite key is rebuilt for the Context.PrimaryKeys and Context.SecondaryKeys checks and
				// must stay in the same format as the one used with Context.MappedKeys.
				string key = StringJoiner.ConcatThree(groupKey, StringTable.GetString(676254), itemId);
				if (KeyChecker.ppa(Context.MappedKeys, key))
				{
					// For a mapped key, four statuses collapse to 676192 and every other status
					// becomes 676190, so the checks below see only these two values.
					if (status == StringTable.GetString(676252) || status == StringTable.GetString(676250) || status == StringTable.GetString(676209) || status == StringTable.GetString(676192))
					{
						status = StringTable.GetString(676192);
					}
					else
					{
						status = StringTable.GetString(676190);
					}
				}
				flagText = StringTable.GetString(676188);
				if (status == StringTable.GetString(676252) || status == StringTable.GetString(676250) || status == StringTable.GetString(676209))
				{
					flagText = StringTable.GetString(676186);
				}
				// Cleared for each row so that a row with no loaded order does not carry over the
				// previous row's notes, status or label.
				notes = "";
				resolvedStatus = "";
				categoryLabel = "";
				query = FormatJoiner.phc(StringTable.GetString(676184), groupKey, StringTable.GetString(676169), itemId);
				// Only the element at ohc(1) of the loaded orders is used. When loading fails,
				// notes, resolvedStatus and categoryLabel stay empty.
				if (Loader.LoadOrders(ref orders, query, "", ConstantProvider.ohc(1) != 0))
				{
					Hashtable order = (Hashtable)ListAccess.qdb(orders, ConstantProvider.ohc(1));
					// Each of the four order fields whose trimmed text passes the pho check
					// against empty appends its own fixed text to notes.
					if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(676149)))), ""))
					{
						notes = StringAppender.ovq(notes, StringTable.GetString(676143));
					}
					if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(676140)))), ""))
					{
						notes = StringAppender.ovq(notes, StringTable.GetString(676134));
					}
					if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(676131)))), ""))
					{
						notes = StringAppender.ovq(notes, StringTable.GetString(676125));
					}
					if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(order, StringTable.GetString(676122)))), ""))
					{
						notes = StringAppender.ovq(notes, StringTable.GetString(676116));
					}
					categoryLabel = CultureTags.GetCategoryLabel(category, status, region, Context.Culture);
					resolvedStatus = statusResolver.ResolveStatus(order, region, Context, categoryLabel);
				}
				// Reset so that each row's column sum starts fresh. The sum reads columns from
				// ohc(17), stepping by ohc(3).
				total = ConstantProvider.ohf(0);
				for (int j = ConstantProvider.ohc(17); j < ListCounter.qdr(row); j = checked(j + ConstantProvider.ohc(3)))
				{
					total += NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(row, j)));
				}
				// A row with a status other than 676192 is kept only if its composite key is in
				// Context.PrimaryKeys.
				if (!StringComparer2.pho(status, StringTable.GetString(676192)) && !ListContains.qdl(Context.PrimaryKeys, StringJoiner.ConcatThree(groupKey, StringTable.GetString(676254), itemId)))
				{
					continue;
				}
				if (!StringComparer2.pho(status, StringTable.GetString(676190)) && (!(status == StringTable.GetString(676190)) || !ListContains.qdl(Context.SecondaryKeys, StringJoiner.ConcatThree(groupKey, StringTable.GetString(676254), itemId))))
				{
					continue;
				}
				// Only layout types ohc(3) and ohc(2) replace the column sum with the 676113 value
				// of the tertiary breakdown. includeExtra depends on whether ColumnIndex is zero.
				if (Context.LayoutType == ConstantProvider.ohc(3) || Context.LayoutType == ConstantProvider.ohc(2))
				{
					includeExtra = ConstantProvider.ohc(1) != 0;
					if (ColumnIndex == 0)
					{
						includeExtra = ConstantProvider.ohc(3) != 0;
					}
					// The dictionary is cleared before the variable is rebound to the calculator's
					// new result.
					CacheClearer.qgf(breakdown);
					// baseline keeps its initial ohf(0) value for every row.
					breakdown = calculator.BuildTertiaryBreakdown(Context, includeExtra, total, amount, baseline, category, period, resolvedStatus, filter, settingKey, scope, notes, categoryLabel, flagText, itemValue, status, rate);
					total = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(676113));
				}
				// The value from BuildEntry replaces total and is what gets added; the summed columns are
				// only an input to it.
				total = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(tags.BuildEntry(groupKey, period, region, itemId, category, status, itemValue, target, amount, total, ConstantProvider.ohc(1) != 0, rate), StringTable.GetString(676106))));
				// Totals are keyed by the raw category. The threshold lookups above use the
				// normalized category.
				UpdateTotal(ref totals, category, total);
			}
		}
	}

	/// <summary>
	/// A fixed mapping with no state: nine specific inputs each return their own constant, and any
	/// other input returns -1.
	/// </summary>
	internal static int MixBits(int b)
	{
		switch (b)
		{
		case 45:
			return -23;
		case 47:
			return -18;
		case 49:
			return -17;
		case 55:
			return -118;
		case 59:
			return -123;
		case 60:
			return -125;
		case 62:
			return -48;
		case 63:
			return -120;
		case 64:
			return -119;
		default:
			return -1;
		}
	}
}
