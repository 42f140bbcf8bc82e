/*
 * Accumulates amounts into a totals Hashtable and rebuilds group-name maps for the scanner.
 * ProcessSection walks the rows of one section and filters them by thresholds, item type and key
 * lists. It loads each surviving row's detail records to build flags, a status and the bucket
 * name, then hands the amount from BuildEntry to AddToBucketAndTotal. AddToBucketAndTotal adds
 * that amount both to the bucket and to one shared key. RebuildGroupMaps resets cacheTables and
 * fills ordered maps of group names from two passes over loaded orders. All of these methods read
 * class state such as Context, Prompter, LabelKey, SubtotalKey, recordsOnPage and cacheTables.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

internal sealed partial class BackupScanner
{
	/// <summary>
	/// Adds amount to the bucket entry and to one shared key, so the shared key sums every accepted
	/// bucket. If bucket is one of three reserved names, including the shared key itself, nothing
	/// is written. Example: starting from empty totals, adding 5 then 3 to bucket "A" leaves A at 8
	/// and the shared key at 8.
	/// </summary>
	private void AddToBucketAndTotal(ref Hashtable totals, string bucket, double amount)
	{
		double current = ConstantProvider.ohf(0);
		if (StringEquality.pmg(bucket, StringTable.GetString(744723)) || StringEquality.pmg(bucket, StringTable.GetString(744717)) || StringEquality.pmg(bucket, StringTable.GetString(744708)))
		{
			return;
		}
		// A missing key is created holding amount itself. Only an existing entry goes through the
		// read, add and write path.
		if (KeyChecker.ppa(totals, bucket))
		{
			// The stored value is read back through its string form and parsed, so every entry
			// must convert to a double. current's initial value is overwritten here and never
			// matters.
			current = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totals, bucket)));
			current += amount;
			HashtableWriter2.pfw(totals, bucket, SelfInstanceHolder020.qof(ref current));
		}
		else
		{
			HashtableWriter.qbp(totals, bucket, SelfInstanceHolder020.qof(ref amount));
		}
		// The same read, add and write is repeated for the shared key after the bucket update. It
		// runs whether the bucket entry was just created or already existed.
		if (KeyChecker.ppa(totals, StringTable.GetString(744723)))
		{
			current = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totals, StringTable.GetString(744723))));
			current += amount;
			HashtableWriter2.pfw(totals, StringTable.GetString(744723), SelfInstanceHolder020.qof(ref current));
		}
		else
		{
			HashtableWriter.qbp(totals, StringTable.GetString(744723), SelfInstanceHolder020.qof(ref amount));
		}
	}

	/// <summary>
	/// Does the bucket half of AddToBucketAndTotal without the reserved-name check and without the
	/// shared key. Example: on empty totals, adding 2 and then 4 to one bucket leaves 6.
	/// </summary>
	private void AddToBucket(ref Hashtable totals, string bucket, double amount)
	{
		double current = ConstantProvider.ohf(0);
		if (KeyChecker.ppa(totals, bucket))
		{
			current = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totals, bucket)));
			current += amount;
			HashtableWriter2.pfw(totals, bucket, SelfInstanceHolder020.qof(ref current));
		}
		else
		{
			HashtableWriter.qbp(totals, bucket, SelfInstanceHolder020.qof(ref amount));
		}
	}

	/// <summary>
	/// Totals the rows of one section into totals. Each row must pass a threshold check, a
	/// SubtotalKey check and the type and key gates. Its bucket comes from its detail records, and
	/// BuildEntry's amount is then added through AddToBucketAndTotal. bucket is a by-value
	/// parameter reused across rows, so a row that never assigns it keeps the previous row's
	/// bucket.
	/// </summary>
	private void ProcessSection(Hashtable sections, ref Hashtable totals, string sectionKey, string mode, string title, string configKey, string note, string locale, string reference, double rate, string bucket, float factor)
	{
		ArrayList row = null;
		ArrayList details = ListFactory2.qcv();
		Hashtable detail = null;
		Dictionary<string, double> breakdown = DictionaryFactory2.qff();
		string itemId = "";
		string itemCode = "";
		string itemType = "";
		string itemValue = "";
		string query = "";
		string categoryLabel = "";
		string flagColumn = "";
		string kindLabel = "";
		string flags = "";
		string status = "";
		double baseAmount = ConstantProvider.ohf(0);
		double amount = ConstantProvider.ohf(0);
		// An empty bucket argument gets the same default that the detail loop assigns when the
		// checked detail columns are blank.
		if (StringEquality.pmg(bucket, ""))
		{
			bucket = StringTable.GetString(744699);
		}
		StatusResolver statusResolver = new StatusResolver();
		ScenarioCalculator calculator = new ScenarioCalculator();
		CultureTags tags = new CultureTags();
		tags.Context = Context;
		tags.Helper = Prompter;
		// Returns before any row is read if the section is absent or mode does not match the one
		// accepted value. totals is left untouched in that case.
		if (!KeyChecker.ppa(sections, sectionKey) || !StringEquality.pmg(mode, StringTable.GetString(744692)))
		{
			return;
		}
		ArrayList rows = (ArrayList)HashtableReader.ppc(sections, sectionKey);
		// Rows are visited from position ohc(1) in steps of ohc(3). The detail loop and the amount
		// loop below use the same step.
		for (int index = ConstantProvider.ohc(1); index < ListCounter.qdr(rows); index += ConstantProvider.ohc(3))
		{
			row = (ArrayList)ListAccess.qdb(rows, index);
			// Skips a row unless it is longer than position ohc(13), the highest fixed position
			// read below.
			if (ListCounter.qdr(row) <= ConstantProvider.ohc(13))
			{
				continue;
			}
			itemId = ObjectToString.ovo(ListAccess.qdb(row, ConstantProvider.ohc(1)));
			itemCode = ObjectToString.ovo(ListAccess.qdb(row, ConstantProvider.ohc(2)));
			itemType = ObjectToString.ovo(ListAccess.qdb(row, ConstantProvider.ohc(13)));
			itemValue = ObjectToString.ovo(ListAccess.qdb(row, ConstantProvider.ohc(12)));
			// Thresholds come from AlternateThresholds only when both the config value and ReportMode match. Otherwise
			// they come from Thresholds. If AlternateThresholds is chosen but has no entry for the code, Thresholds is not
			// consulted. A code with no entry always passes. A value equal to its threshold
			// passes; only a smaller one skips the row.
			if (StringEquality.pmg(ConfigReader.qhb(Context.Settings, configKey), StringTable.GetString(744690)) && StringEquality.pmg(Context.ReportMode, StringTable.GetString(744688)))
			{
				if (KeyChecker.ppa(Context.AlternateThresholds, CultureTags.NormalizeCulture(itemCode)))
				{
					string threshold = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.AlternateThresholds, CultureTags.NormalizeCulture(itemCode)), StringTable.GetString(744685)));
					if (NumberParser2.ParseFloat(itemValue) < NumberParser2.ParseFloat(threshold))
					{
						continue;
					}
				}
			}
			else if (KeyChecker.ppa(Context.Thresholds, CultureTags.NormalizeCulture(itemCode)))
			{
				string threshold = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.Thresholds, CultureTags.NormalizeCulture(itemCode)), StringTable.GetString(744685)));
				if (NumberParser2.ParseFloat(itemValue) < NumberParser2.ParseFloat(threshold))
				{
					continue;
				}
			}
			string lookupKey = StringJoiner.ConcatThree(sectionKey, StringTable.GetString(744678), itemId);
			// For rows listed in MappedKeys, the type collapses to one of two values. The four listed
			// types become the first value and every other type becomes the second. The key is
			// section, separator and id, the same form used for PrimaryKeys and SecondaryKeys below.
			if (KeyChecker.ppa(Context.MappedKeys, lookupKey))
			{
				if (StringEquality.pmg(itemType, StringTable.GetString(744676)) || StringEquality.pmg(itemType, StringTable.GetString(744674)) || StringEquality.pmg(itemType, StringTable.GetString(744672)) || StringEquality.pmg(itemType, StringTable.GetString(744670)))
				{
					itemType = StringTable.GetString(744670);
				}
				else
				{
					itemType = StringTable.GetString(744668);
				}
			}
			// kindLabel is reset for every row. Three of the four types listed in the mapping
			// above switch it; the fourth, which is also the first collapsed value, keeps the
			// default.
			kindLabel = StringTable.GetString(744666);
			if (StringEquality.pmg(itemType, StringTable.GetString(744676)) || StringEquality.pmg(itemType, StringTable.GetString(744674)) || StringEquality.pmg(itemType, StringTable.GetString(744672)))
			{
				kindLabel = StringTable.GetString(744664);
			}
			// flags, status and categoryLabel are cleared per row, so a failed detail load leaves
			// them blank instead of carrying over the previous row's values.
			flags = "";
			status = "";
			categoryLabel = "";
			query = FormatJoiner.phc(StringTable.GetString(744662), sectionKey, StringTable.GetString(744647), itemId);
			// details is filled by reference from a query built from the section and the item id,
			// and the header is taken from its position ohc(1). Flags, category and status are
			// computed only when the load succeeds.
			if (Prompter.LoadOrders(ref details, query, "", ConstantProvider.ohc(1) != 0))
			{
				Hashtable header = (Hashtable)ListAccess.qdb(details, ConstantProvider.ohc(1));
				// Each of four header columns appends its own marker when its trimmed value is
				// non-blank, in this fixed order. Example: if only the second and fourth columns
				// have text, flags is the second marker followed by the fourth.
				if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(header, StringTable.GetString(744627)))), ""))
				{
					flags = StringAppender.ovq(flags, StringTable.GetString(744621));
				}
				if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(header, StringTable.GetString(744618)))), ""))
				{
					flags = StringAppender.ovq(flags, StringTable.GetString(744595));
				}
				if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(header, StringTable.GetString(744592)))), ""))
				{
					flags = StringAppender.ovq(flags, StringTable.GetString(744549));
				}
				if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(header, StringTable.GetString(744546)))), ""))
				{
					flags = StringAppender.ovq(flags, StringTable.GetString(744540));
				}
				// categoryLabel has to be computed first because ResolveStatus takes it as an
				// argument.
				categoryLabel = CultureTags.GetCategoryLabel(itemCode, itemType, locale, Context.Culture);
				status = statusResolver.ResolveStatus(header, locale, Context, categoryLabel);
			}
			// Only rows whose code equals SubtotalKey go on. Every other row is skipped here,
			// after its detail lookup has already run.
			if (StringComparer2.pho(itemCode, SubtotalKey))
			{
				continue;
			}
			// LabelKey picks which detail column supplies the bucket. If LabelKey matches none of these
			// values, flagColumn keeps whatever the previous row set, because it is not cleared
			// per row.
			if (StringEquality.pmg(LabelKey, StringTable.GetString(744537)) || StringEquality.pmg(LabelKey, StringTable.GetString(744528)))
			{
				flagColumn = StringTable.GetString(744546);
			}
			else if (StringEquality.pmg(LabelKey, StringTable.GetString(744516)))
			{
				flagColumn = StringTable.GetString(744592);
			}
			else if (StringEquality.pmg(LabelKey, StringTable.GetString(744511)) || StringEquality.pmg(LabelKey, StringTable.GetString(744504)))
			{
				flagColumn = StringTable.GetString(744618);
			}
			else if (StringEquality.pmg(LabelKey, StringTable.GetString(744474)))
			{
				flagColumn = StringTable.GetString(744627);
			}
			// When flagColumn is set, every detail record overwrites bucket in turn. The value
			// left after the loop therefore comes from the last detail record.
			for (int detailIndex = ConstantProvider.ohc(1); detailIndex < ListCounter.qdr(details); detailIndex += ConstantProvider.ohc(3))
			{
				detail = (Hashtable)ListAccess.qdb(details, detailIndex);
				if (StringComparer2.pho(flagColumn, ""))
				{
					bucket = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detail, flagColumn)));
				}
				// For these two LabelKey values, a non-blank flag column maps to a fixed bucket instead
				// of the column's own text.
				if (StringEquality.pmg(flagColumn, StringTable.GetString(744546)) && StringEquality.pmg(LabelKey, StringTable.GetString(744528)) && StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(744546)))), ""))
				{
					bucket = StringTable.GetString(744678);
				}
				if (StringEquality.pmg(flagColumn, StringTable.GetString(744618)) && StringEquality.pmg(LabelKey, StringTable.GetString(744504)) && StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(744618)))), ""))
				{
					bucket = StringTable.GetString(744678);
				}
				// A non-blank bucket skips the defaults below. The defaults apply only when the
				// chosen column, or an inherited value, left bucket blank.
				if (!StringEquality.pmg(bucket, ""))
				{
					continue;
				}
				// With dnz set and flagColumn being the first header column, the default applies
				// when that one column is blank. With any other flagColumn, all four columns must
				// be blank.
				if (Context.dnz)
				{
					if (StringEquality.pmg(flagColumn, StringTable.GetString(744627)))
					{
						if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(744627)))), ""))
						{
							bucket = StringTable.GetString(744699);
						}
					}
					else if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(744546)))), "") && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(744592)))), "") && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(744618)))), "") && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(744627)))), ""))
					{
						bucket = StringTable.GetString(744699);
					}
				}
				else if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(744546)))), "") && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(744592)))), "") && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(744618)))), ""))
				{
					bucket = StringTable.GetString(744699);
				}
			}
			// amount is reset for each row and then summed from position ohc(17) onward, parsing
			// each entry as a double. Example: visited entries "2.5" and "4" give 6.5.
			amount = ConstantProvider.ohf(0);
			for (int column = ConstantProvider.ohc(17); column < ListCounter.qdr(row); column += ConstantProvider.ohc(3))
			{
				amount += NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(row, column)));
			}
			// PrimaryKeys and SecondaryKeys gate the two collapsed item types. A row of either type must be listed
			// under section, separator and id to be totalled.
			if (!StringComparer2.pho(itemType, StringTable.GetString(744670)) && !ListContains.qdl(Context.PrimaryKeys, StringJoiner.ConcatThree(sectionKey, StringTable.GetString(744678), itemId)))
			{
				continue;
			}
			// This branch is entered only when the type differs from the second collapsed value.
			// Its first test is then always true, so every such row is skipped, and only rows of
			// the second value reach the total.
			if (!StringComparer2.pho(itemType, StringTable.GetString(744668)))
			{
				if (!StringEquality.pmg(itemType, StringTable.GetString(744668)) || !ListContains.qdl(Context.SecondaryKeys, StringJoiner.ConcatThree(sectionKey, StringTable.GetString(744678), itemId)))
				{
					continue;
				}
			}
			// In these LayoutType modes the summed amount is replaced by the calculator's breakdown
			// value. baseAmount is passed at its initial value, because nothing in this method
			// assigns it.
			if (Context.LayoutType == ConstantProvider.ohc(3) || Context.LayoutType == ConstantProvider.ohc(2))
			{
				// primary comes from comparing ohc(1) with zero. It switches to the ohc(3)
				// comparison when recordsOnPage is zero.
				bool primary = ConstantProvider.ohc(1) != 0;
				if (recordsOnPage == 0)
				{
					primary = ConstantProvider.ohc(3) != 0;
				}
				// breakdown is cleared and then replaced by the calculator's returned dictionary.
				// amount is then read from one fixed key of that dictionary.
				CacheClearer.qgf(breakdown);
				breakdown = calculator.BuildPrimaryBreakdown(Context, primary, amount, rate, baseAmount, itemCode, title, status, note, configKey, flags, categoryLabel, kindLabel, itemValue, itemType, factor);
				amount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(742392));
			}
			// The total receives the amount returned by BuildEntry, not the raw column sum.
			detail = tags.BuildEntry(sectionKey, title, locale, itemId, itemCode, itemType, itemValue, reference, rate, amount, ConstantProvider.ohc(1) != 0, factor);
			amount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(742385))));
			// bucket here is whatever the detail loop left, or the value inherited from an earlier
			// row when no detail changed it.
			AddToBucketAndTotal(ref totals, bucket, amount);
		}
	}

	/// <summary>
	/// Clears cacheTables and recreates its group maps: three always, a fourth only when dnz is set. Each
	/// group name goes into every map whose column is non-blank for an entry. Maps left empty are
	/// then removed. groups ends up holding only names that no map received.
	/// </summary>
	private void RebuildGroupMaps()
	{
		ArrayList records = ListFactory2.qcv();
		ArrayList orders = ListFactory2.qcv();
		HashtableFactory.qer();
		Hashtable entry = HashtableFactory.qer();
		List<string> groups = ListFactory3.qdf();
		string query = "";
		string sectionId = "";
		string groupName = "";
		// Clearing first drops maps from any earlier call. The three maps, and the fourth when dnz
		// is set, are then recreated empty before loading.
		DictClearer.suf(cacheTables);
		SelfInstanceHolder073.qsh(cacheTables, StringTable.GetString(741636), SelfInstanceHolder193.rbo());
		SelfInstanceHolder073.qsh(cacheTables, StringTable.GetString(741679), SelfInstanceHolder193.rbo());
		SelfInstanceHolder073.qsh(cacheTables, StringTable.GetString(741643), SelfInstanceHolder193.rbo());
		if (Context.dnz)
		{
			SelfInstanceHolder073.qsh(cacheTables, StringTable.GetString(741627), SelfInstanceHolder193.rbo());
		}
		GroupHelper.qgh(groups);
		// The first pass loads every order with an empty query and collects the distinct group
		// names of entries that pass the key gates. Entries with no group column are not
		// collected.
		if (Prompter.LoadOrders(ref records, "", "", ConstantProvider.ohc(1) != 0))
		{
			for (int index = ConstantProvider.ohc(1); index < ListCounter.qdr(records); index += ConstantProvider.ohc(3))
			{
				entry = (Hashtable)ListAccess.qdb(records, index);
				// Entries of the first listed kind must be in PrimaryKeys and entries of the
				// second kind in SecondaryKeys. Other entries pass untested. Here the gate key
				// uses sectionId at its initial value, because it is assigned only in the second
				// pass.
				if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(741619))), StringTable.GetString(741614)) && !ListContains.qdl(Context.PrimaryKeys, StringJoiner.ConcatThree(sectionId, StringTable.GetString(741612), ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(741610))))))
				{
					continue;
				}
				if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(741619))), StringTable.GetString(741598)) && !ListContains.qdl(Context.SecondaryKeys, StringJoiner.ConcatThree(sectionId, StringTable.GetString(741612), ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(741610))))))
				{
					continue;
				}
				if (KeyChecker.ppa(entry, StringTable.GetString(741596)) && !ListContains.qdl(groups, ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(741596)))))
				{
					ListAdder.qdh(groups, ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(741596))));
				}
			}
		}
		// The second pass reuses records for items. For each item it reads sectionId, loads that
		// section's orders with a query wrapping the id, and skips the item when that load fails.
		if (Prompter.LoadItems(ref records, "", ""))
		{
			for (int recordIndex = ConstantProvider.ohc(1); recordIndex < ListCounter.qdr(records); recordIndex += ConstantProvider.ohc(3))
			{
				sectionId = ObjectToString.ovo(HashtableReader.ppc((Hashtable)ListAccess.qdb(records, recordIndex), StringTable.GetString(741560)));
				query = StringJoiner.ConcatThree(StringTable.GetString(741548), sectionId, StringTable.GetString(741532));
				if (!Prompter.LoadOrders(ref orders, query, "", ConstantProvider.ohc(1) != 0))
				{
					continue;
				}
				for (int orderIndex = ConstantProvider.ohc(1); orderIndex < ListCounter.qdr(orders); orderIndex += ConstantProvider.ohc(3))
				{
					entry = (Hashtable)ListAccess.qdb(orders, orderIndex);
					// groupName is read without first checking that the entry has the key, unlike
					// the collection step in the first pass.
					groupName = ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(741596)));
					if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(741619))), StringTable.GetString(741614)) && !ListContains.qdl(Context.PrimaryKeys, StringJoiner.ConcatThree(sectionId, StringTable.GetString(741612), ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(741610))))))
					{
						continue;
					}
					if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(741619))), StringTable.GetString(741598)) && !ListContains.qdl(Context.SecondaryKeys, StringJoiner.ConcatThree(sectionId, StringTable.GetString(741612), ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(741610))))))
					{
						continue;
					}
					// For each of the four columns that is non-blank, the group name is added once
					// to the matching map with a fixed value and removed from groups. One entry
					// can land in several maps. Example: a collected group with only the second
					// column filled goes into the second map and leaves groups.
					if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(741528)))), ""))
					{
						// Each map is recreated if missing before the cast and lookup that follow.
						if (!SelfInstanceHolder403.rrv(cacheTables, StringTable.GetString(741636)))
						{
							SelfInstanceHolder073.qsh(cacheTables, StringTable.GetString(741636), SelfInstanceHolder193.rbo());
						}
						OrderedDictionary firstGroup = (OrderedDictionary)SelfInstanceHolder203.rci(cacheTables, StringTable.GetString(741636));
						if (!SelfInstanceHolder403.rrv(firstGroup, groupName))
						{
							SelfInstanceHolder073.qsh(firstGroup, groupName, StringTable.GetString(741522));
						}
						if (ListContains.qdl(groups, groupName))
						{
							ListItemRemover.syp(groups, groupName);
						}
					}
					if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(741520)))), ""))
					{
						if (!SelfInstanceHolder403.rrv(cacheTables, StringTable.GetString(741679)))
						{
							SelfInstanceHolder073.qsh(cacheTables, StringTable.GetString(741679), SelfInstanceHolder193.rbo());
						}
						OrderedDictionary secondGroup = (OrderedDictionary)SelfInstanceHolder203.rci(cacheTables, StringTable.GetString(741679));
						if (!SelfInstanceHolder403.rrv(secondGroup, groupName))
						{
							SelfInstanceHolder073.qsh(secondGroup, groupName, StringTable.GetString(741522));
						}
						if (ListContains.qdl(groups, groupName))
						{
							ListItemRemover.syp(groups, groupName);
						}
					}
					if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(741514)))), ""))
					{
						if (!SelfInstanceHolder403.rrv(cacheTables, StringTable.GetString(741643)))
						{
							SelfInstanceHolder073.qsh(cacheTables, StringTable.GetString(741643), SelfInstanceHolder193.rbo());
						}
						OrderedDictionary thirdGroup = (OrderedDictionary)SelfInstanceHolder203.rci(cacheTables, StringTable.GetString(741643));
						if (!SelfInstanceHolder403.rrv(thirdGroup, groupName))
						{
							SelfInstanceHolder073.qsh(thirdGroup, groupName, StringTable.GetString(741522));
						}
						if (ListContains.qdl(groups, groupName))
						{
							ListItemRemover.syp(groups, groupName);
						}
					}
					// The fourth map is filled only when dnz is set, the same condition under
					// which it was created.
					if (Context.dnz && StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(741508)))), ""))
					{
						if (!SelfInstanceHolder403.rrv(cacheTables, StringTable.GetString(741627)))
						{
							SelfInstanceHolder073.qsh(cacheTables, StringTable.GetString(741627), SelfInstanceHolder193.rbo());
						}
						OrderedDictionary fourthGroup = (OrderedDictionary)SelfInstanceHolder203.rci(cacheTables, StringTable.GetString(741627));
						if (!SelfInstanceHolder403.rrv(fourthGroup, groupName))
						{
							SelfInstanceHolder073.qsh(fourthGroup, groupName, StringTable.GetString(741522));
						}
						if (ListContains.qdl(groups, groupName))
						{
							ListItemRemover.syp(groups, groupName);
						}
					}
				}
			}
		}
		// Maps still empty after both passes are removed, so cacheTables keeps only maps holding
		// at least one group. The fourth check is gated on dnz because that map exists only then.
		if (SelfInstanceHolder195.rbs((OrderedDictionary)SelfInstanceHolder203.rci(cacheTables, StringTable.GetString(741636))) == 0)
		{
			DictionaryKeyRemover.syr(cacheTables, StringTable.GetString(741636));
		}
		if (SelfInstanceHolder195.rbs((OrderedDictionary)SelfInstanceHolder203.rci(cacheTables, StringTable.GetString(741679))) == 0)
		{
			DictionaryKeyRemover.syr(cacheTables, StringTable.GetString(741679));
		}
		if (SelfInstanceHolder195.rbs((OrderedDictionary)SelfInstanceHolder203.rci(cacheTables, StringTable.GetString(741643))) == 0)
		{
			DictionaryKeyRemover.syr(cacheTables, StringTable.GetString(741643));
		}
		if (Context.dnz && SelfInstanceHolder195.rbs((OrderedDictionary)SelfInstanceHolder203.rci(cacheTables, StringTable.GetString(741627))) == 0)
		{
			DictionaryKeyRemover.syr(cacheTables, StringTable.GetString(741627));
		}
	}
}
