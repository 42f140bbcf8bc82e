/*
 * Builds per-culture totals for each header record and stores them in the shared ReportModel, and
 * also provides static lookups that turn a culture and two numeric fields into a category label,
 * or a number into a bucket code. ProcessRecords clears seven Context tables and loads header rows
 * through Helper. For each header it fetches a rate, an optional scale, a unit label and then the
 * detail rows, whose amounts it scales with ComputeAdjustedAmount. Each detail row adds into one
 * of two pairs of per-culture totals, depending on its category. After the row loop, the sums and
 * the totals are written into Context under a key joined from the header fields, so each call
 * replaces the results of the previous one.
 */
using System;
using System.Collections;

internal sealed partial class CultureTags
{
	/// <summary>
	/// Source of all record lists: ProcessRecords calls FillRecordMaps for the header, rate and
	/// unit rows, and LoadOrders for the detail rows of each header.
	/// </summary>
	internal RecordLoader Helper;

	/// <summary>
	/// Shared model that ProcessRecords both reads and writes: it supplies MappedKeys,
	/// SecondaryKeys, the per-group factor tables in dpr and the UseFixedRates switch, and it
	/// receives the results in dpu through dqa.
	/// </summary>
	internal ReportModel Context;

	internal int RowLimit;

	/// <summary>
	/// Multiplies d by a provider constant, divides by the square of b, then multiplies by e and g.
	/// For example, b = 2 gives d times the constant over 4, times e times g. When l is greater
	/// than the provider threshold, the computed value is dropped and the provider constant divided
	/// by l is returned, so amount, rate, factor and weight then have no effect. A b of zero gives
	/// infinity or NaN under double arithmetic instead of throwing.
	/// </summary>
	internal static double ComputeAdjustedAmount(double b, double d, double e, double g, float l)
	{
		double m = d * ConstantProvider.ohf(127);
		// b is a value parameter, so squaring it in place leaves the caller's amount unchanged.
		b *= b;
		m = m / b * e * g;
		// The negated test also sends a NaN scale down the computed path, because every comparison
		// with NaN is false.
		if (!(l > ConstantProvider.ohe(0)))
		{
			return m;
		}
		m = ConstantProvider.ohe(108) / l;
		return m;
	}

	/// <summary>
	/// Rebuilds the per-header results in Context. For each header it reads a rate (and, when
	/// UseFixedRates is set, a scale) from one query, and a unit label from a second identical
	/// query, then walks the detail rows from LoadOrders. A row that passes the culture, category
	/// and eligibility tests feeds totalsA, totalsC, weightedSum and rateSum using GetFactor's
	/// factor. Rows in either of the two accepted categories instead feed totalsB, totalsD and
	/// otherWeightedSum using a factor from Context.dpr. If the rate or unit rows fail to load, the
	/// method throws and the whole run stops; a failed LoadOrders only skips that header.
	/// </summary>
	internal void ProcessRecords()
	{
		string text = "";
		string recordCode = "";
		string amountText = "";
		string culture = "";
		string field1 = "";
		string field3 = "";
		string field2 = "";
		string group = "";
		string combinedKey = "";
		string rateText = "";
		string category = "";
		string unitLabel = "";
		string itemKey = "";
		double amount = ConstantProvider.ohf(0);
		double rate = ConstantProvider.ohf(0);
		double value = ConstantProvider.ohf(0);
		double factor = ConstantProvider.ohf(0);
		// weight starts at this value and is reset to it for every detail row, and nothing else in
		// this method changes it, so it acts as a fixed multiplier in every sum.
		double weight = ConstantProvider.ohf(1);
		double total = ConstantProvider.ohf(0);
		double weightedSum = ConstantProvider.ohf(0);
		double otherWeightedSum = ConstantProvider.ohf(0);
		double rateSum = ConstantProvider.ohf(0);
		// Passed to ComputeAdjustedAmount as l; it stays at this default unless the rate row
		// carries the scale field and fixed rates are on.
		float scale = ConstantProvider.ohe(0);
		ArrayList headerRows = ListFactory2.qcv();
		ArrayList detailRows = ListFactory2.qcv();
		Hashtable row = HashtableFactory.qer();
		Hashtable totalsA = HashtableFactory.qer();
		Hashtable totalsB = HashtableFactory.qer();
		Hashtable totalsC = HashtableFactory.qer();
		Hashtable totalsD = HashtableFactory.qer();
		Hashtable factors = HashtableFactory.qer();
		try
		{
			// All seven result tables are emptied before any work, so entries from an earlier run
			// do not survive and a header skipped below leaves no entry at all.
			HashtableClearer.qev(Context.dpu);
			HashtableClearer.qev(Context.dpv);
			HashtableClearer.qev(Context.dpw);
			HashtableClearer.qev(Context.dpx);
			HashtableClearer.qev(Context.dpy);
			HashtableClearer.qev(Context.dqa);
			HashtableClearer.qev(Context.dpz);
			text = StringTable.GetString(41259);
			// Header rows come from this query; if it fails, nothing is stored and the cleared
			// tables stay empty.
			if (Helper.FillRecordMaps(ref headerRows, StringTable.GetString(41217), StringTable.GetString(55321), text, ConstantProvider.ohc(1) != 0))
			{
				// Both the start index and the step come from ConstantProvider.ohc, so which
				// header rows are visited depends on those values; the detail loop uses the same
				// pattern.
				for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(headerRows); i = checked(i + ConstantProvider.ohc(3)))
				{
					Hashtable header = (Hashtable)ListAccess.qdb(headerRows, i);
					recordCode = ObjectToString.ovo(HashtableReader.ppc(header, StringTable.GetString(55316)));
					field1 = ObjectToString.ovo(HashtableReader.ppc(header, StringTable.GetString(55321)));
					field2 = ObjectToString.ovo(HashtableReader.ppc(header, StringTable.GetString(55304)));
					field3 = ObjectToString.ovo(HashtableReader.ppc(header, StringTable.GetString(57328)));
					group = ObjectToString.ovo(HashtableReader.ppc(header, StringTable.GetString(57152)));
					// The four per-culture totals are reused across headers, so they must be
					// cleared here or one header's sums would leak into the next.
					HashtableClearer.qev(totalsA);
					HashtableClearer.qev(totalsB);
					HashtableClearer.qev(totalsC);
					HashtableClearer.qev(totalsD);
					// rateText is reset so that a rate row without the rate field parses an empty
					// string rather than the previous header's rate.
					rateText = "";
					text = StringAppender.ovq(StringTable.GetString(20515), recordCode);
					// The rate and scale are read from the row at index ohc(1) of this query; a
					// load failure throws, which ends the whole run through the outer catch.
					if (!Helper.FillRecordMaps(ref detailRows, StringTable.GetString(59296), StringTable.GetString(59284), text, ConstantProvider.ohc(1) != 0))
					{
						throw ExceptionFactory.pwd(StringTable.GetString(27612));
					}
					row = (Hashtable)ListAccess.qdb(detailRows, ConstantProvider.ohc(1));
					if (KeyChecker.ppa(row, StringTable.GetString(22187)))
					{
						rateText = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(22187)));
					}
					rate = NumberParser2.ParseDouble(rateText);
					scale = ConstantProvider.ohe(0);
					// The scale is read only when the field is present and Context.UseFixedRates
					// is set; otherwise it keeps the default, and ComputeAdjustedAmount returns
					// its computed value.
					if (KeyChecker.ppa(row, StringTable.GetString(22089)) && Context.UseFixedRates)
					{
						// The parsed value is multiplied by the same ohe(108) value that
						// ComputeAdjustedAmount later divides by, so when that branch is taken the
						// result works out to about the reciprocal of the parsed field.
						scale = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(22089)))) * ConstantProvider.ohe(108);
					}
					// Default unit label, kept when the row lacks the field; the label later
					// decides whether each value is multiplied by ohf(8).
					unitLabel = StringTable.GetString(27859);
					// The same query is issued again, and its row at index ohc(1) supplies the
					// unit label; a failure here throws with a different message.
					if (!Helper.FillRecordMaps(ref detailRows, StringTable.GetString(59296), StringTable.GetString(59284), text, ConstantProvider.ohc(1) != 0))
					{
						throw ExceptionFactory.pwd(StringTable.GetString(98568));
					}
					row = (Hashtable)ListAccess.qdb(detailRows, ConstantProvider.ohc(1));
					if (KeyChecker.ppa(row, StringTable.GetString(55321)))
					{
						unitLabel = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(55321))));
					}
					// The header fields are placed in fixed slots with the same separator string
					// between them, and slots not assigned stay null. The joined key addresses
					// every Context entry for this header, so headers with identical field values
					// produce the same key.
					string[] parts = new string[ConstantProvider.ohc(19)];
					parts[ConstantProvider.ohc(1)] = field1;
					parts[ConstantProvider.ohc(3)] = StringTable.GetString(129174);
					parts[ConstantProvider.ohc(2)] = field2;
					parts[ConstantProvider.ohc(12)] = StringTable.GetString(129174);
					parts[ConstantProvider.ohc(13)] = field3;
					parts[ConstantProvider.ohc(17)] = StringTable.GetString(129174);
					parts[ConstantProvider.ohc(18)] = group;
					combinedKey = StringJoiner2.pke(parts);
					text = StringAppender.ovq(StringTable.GetString(20515), recordCode);
					// If the detail rows cannot be loaded, the header is skipped entirely and none
					// of its sums or totals reach Context.
					if (!Helper.LoadOrders(ref detailRows, text, StringTable.GetString(55321), ConstantProvider.ohc(1) != 0))
					{
						continue;
					}
					// The three sums belong to one header and are reset before its row loop.
					weightedSum = ConstantProvider.ohf(0);
					otherWeightedSum = ConstantProvider.ohf(0);
					rateSum = ConstantProvider.ohf(0);
					for (int j = ConstantProvider.ohc(1); j < ListCounter.qdr(detailRows); j = checked(j + ConstantProvider.ohc(3)))
					{
						row = (Hashtable)ListAccess.qdb(detailRows, j);
						// Per-row fields are reset so that a missing key yields an empty string or
						// the default factor instead of the previous row's value.
						culture = "";
						amountText = "";
						category = "";
						factor = ConstantProvider.ohf(0);
						weight = ConstantProvider.ohf(1);
						if (KeyChecker.ppa(row, StringTable.GetString(55321)))
						{
							culture = NormalizeCulture(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(55321))));
						}
						if (KeyChecker.ppa(row, StringTable.GetString(57328)))
						{
							amountText = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(57328)));
						}
						if (KeyChecker.ppa(row, StringTable.GetString(55304)))
						{
							category = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(55304)));
						}
						// Unlike the fields above, the item key is read without first checking
						// that the key exists.
						itemKey = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(129121)));
						amount = NumberParser2.ParseDouble(amountText);
						// This record-and-item key has the same form that is looked up in
						// SecondaryKeys below.
						string lookupKey = StringJoiner.ConcatThree(recordCode, StringTable.GetString(129174), itemKey);
						// When the record code and item key are listed in Context.MappedKeys, the
						// category is mapped onto one of two labels before the branch tests below.
						if (KeyChecker.ppa(Context.MappedKeys, lookupKey))
						{
							if (StringEquality.pmg(category, StringTable.GetString(129095))
								|| StringEquality.pmg(category, StringTable.GetString(129081))
								|| StringEquality.pmg(category, StringTable.GetString(129059))
								|| StringEquality.pmg(category, StringTable.GetString(129057)))
							{
								category = StringTable.GetString(129057);
							}
							else
							{
								category = StringTable.GetString(128980);
							}
						}
						// Rows that pass this test and are eligible take the first path and skip
						// the rest of the loop body; every other row falls through to the second
						// path, which accepts only the two mapped category labels.
						if (StringComparer2.pho(culture, "") && StringComparer2.pho(category, StringTable.GetString(129057)))
						{
							// A row is eligible when the first comparison of category with label
							// 128980 holds, or when category equals that label and the
							// record-and-item key is listed in Context.SecondaryKeys.
							bool eligible = StringComparer2.pho(category, StringTable.GetString(128980))
								|| (StringEquality.pmg(category, StringTable.GetString(128980))
									&& ListContains.qdl(Context.SecondaryKeys, StringJoiner.ConcatThree(recordCode, StringTable.GetString(129174), itemKey)));
							if (eligible)
							{
								// GetFactor supplies the factor from culture, group and category;
								// totalsA receives the factor-adjusted value, and totalsC receives
								// the value recomputed with ohf(1) in place of the factor.
								factor = GetFactor(culture, group, category, Context);
								value = ComputeAdjustedAmount(amount, rate, factor, weight, scale);
								// Rows whose header's unit label matches this string have every
								// value multiplied by ohf(8) before it is added.
								if (StringEquality.pmg(unitLabel, StringTable.GetString(128978)))
								{
									value *= ConstantProvider.ohf(8);
								}
								// Running sum per culture: an existing entry is read back as text,
								// parsed, increased and written again, while a culture seen for
								// the first time is inserted with the value itself.
								if (KeyChecker.ppa(totalsA, culture))
								{
									total = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totalsA, culture)));
									total += value;
									HashtableWriter2.pfw(totalsA, culture, SelfInstanceHolder020.qof(ref total));
								}
								else
								{
									HashtableWriter.qbp(totalsA, culture, SelfInstanceHolder020.qof(ref value));
								}
								value = ComputeAdjustedAmount(amount, rate, ConstantProvider.ohf(1), weight, scale);
								if (StringEquality.pmg(unitLabel, StringTable.GetString(128978)))
								{
									value *= ConstantProvider.ohf(8);
								}
								if (KeyChecker.ppa(totalsC, culture))
								{
									total = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totalsC, culture)));
									total += value;
									HashtableWriter2.pfw(totalsC, culture, SelfInstanceHolder020.qof(ref total));
								}
								else
								{
									HashtableWriter.qbp(totalsC, culture, SelfInstanceHolder020.qof(ref value));
								}
								// These two sums grow only on this path, so weightedSum divided by
								// rateSum is the rate-weighted mean of the factors.
								weightedSum += rate * factor * weight;
								rateSum += rate * weight;
								continue;
							}
						}
						// Rows that fell through with any other category are ignored and add to no
						// total.
						if (!StringEquality.pmg(category, StringTable.GetString(129057)) && !StringEquality.pmg(category, StringTable.GetString(128980)))
						{
							continue;
						}
						// Factors come from the group's table in Context.dpr; a group without a
						// table gets an empty one, so the factor keeps its reset default.
						if (KeyChecker.ppa(Context.dpr, group))
						{
							factors = (Hashtable)HashtableReader.ppc(Context.dpr, group);
						}
						else
						{
							factors = HashtableFactory.qer();
						}
						if (KeyChecker.ppa(factors, NormalizeCulture(culture)))
						{
							factor = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(factors, culture)));
						}
						// totalsB takes the factor-adjusted value and totalsD the unadjusted one,
						// mirroring totalsA and totalsC on the eligible path.
						value = ComputeAdjustedAmount(amount, rate, factor, weight, scale);
						if (StringEquality.pmg(unitLabel, StringTable.GetString(128978)))
						{
							value *= ConstantProvider.ohf(8);
						}
						if (KeyChecker.ppa(totalsB, culture))
						{
							total = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totalsB, culture)));
							total += value;
							HashtableWriter2.pfw(totalsB, culture, SelfInstanceHolder020.qof(ref total));
						}
						else
						{
							HashtableWriter.qbp(totalsB, culture, SelfInstanceHolder020.qof(ref value));
						}
						value = ComputeAdjustedAmount(amount, rate, ConstantProvider.ohf(1), weight, scale);
						if (StringEquality.pmg(unitLabel, StringTable.GetString(128978)))
						{
							value *= ConstantProvider.ohf(8);
						}
						if (KeyChecker.ppa(totalsD, culture))
						{
							total = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(totalsD, culture)));
							total += value;
							HashtableWriter2.pfw(totalsD, culture, SelfInstanceHolder020.qof(ref total));
						}
						else
						{
							HashtableWriter.qbp(totalsD, culture, SelfInstanceHolder020.qof(ref value));
						}
						// Only this path feeds otherWeightedSum; rateSum is not updated here.
						otherWeightedSum += rate * factor * weight;
					}
					// After all detail rows, the three sums and the four totals tables are stored
					// under combinedKey. The totals go through HashtableCopier.qhj because the
					// local tables are cleared and reused for the next header.
					HashtableWriter.qbp(Context.dpy, combinedKey, SelfInstanceHolder020.qof(ref weightedSum));
					HashtableWriter.qbp(Context.dpz, combinedKey, SelfInstanceHolder020.qof(ref rateSum));
					HashtableWriter.qbp(Context.dqa, combinedKey, SelfInstanceHolder020.qof(ref otherWeightedSum));
					HashtableWriter.qbp(Context.dpu, combinedKey, HashtableCopier.qhj(totalsA));
					HashtableWriter.qbp(Context.dpv, combinedKey, HashtableCopier.qhj(totalsB));
					HashtableWriter.qbp(Context.dpw, combinedKey, HashtableCopier.qhj(totalsC));
					HashtableWriter.qbp(Context.dpx, combinedKey, HashtableCopier.qhj(totalsD));
				}
			}
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}

	/// <summary>
	/// Trims b before each of the three comparisons against fixed strings; when all three hold the
	/// result is ohc(3) != 0, otherwise ohc(1) != 0.
	/// </summary>
	internal static bool IsSpecialCode(string b)
	{
		if (StringComparer2.pho(StringTrimmer2.psr(b), StringTable.GetString(128277))
			&& StringComparer2.pho(StringTrimmer2.psr(b), StringTable.GetString(128273))
			&& StringComparer2.pho(StringTrimmer2.psr(b), StringTable.GetString(128271)))
		{
			return ConstantProvider.ohc(3) != 0;
		}
		return ConstantProvider.ohc(1) != 0;
	}

	/// <summary>
	/// Picks a label from the culture b, the numbers parsed from d and e, and the trimmed text g.
	/// After normalizing, b selects one of three culture groups. Within a group, num2 is tested
	/// against ranges in else-if order, so the first range that contains it decides, and num minus
	/// ohc(3) then selects the label. A combination that matches no range or no case returns the
	/// empty string.
	/// </summary>
	internal static string GetCategoryLabel(string b, string d, string e, string g)
	{
		string text = "";
		int num = NumberParser2.ParseInt(d);
		int num2 = NumberParser2.ParseInt(e);
		b = StringTrimmer2.psr(b);
		g = StringTrimmer2.psr(g);
		if (StringEquality.pmg(NormalizeCulture(b), StringTable.GetString(128269)))
		{
			// Range bounds are exclusive on both sides, so num2 equal to either bound falls
			// through to the next test.
			if (num2 > ConstantProvider.ohc(1) && num2 < ConstantProvider.ohc(19))
			{
				// Offsets not listed in a switch leave the label empty.
				switch (num - ConstantProvider.ohc(3))
				{
				case 0:
				case 1:
				case 2:
				case 3:
				case 5:
				case 7:
				case 8:
					text = StringTable.GetString(128266);
					break;
				case 4:
				case 6:
					text = StringTable.GetString(128264);
					break;
				}
			}
			else if (num2 > ConstantProvider.ohc(18) && num2 < ConstantProvider.ohc(21))
			{
				switch (num - ConstantProvider.ohc(3))
				{
				case 0:
				case 1:
				case 2:
				case 3:
				case 5:
					text = StringTable.GetString(128262);
					break;
				case 7:
				case 8:
					text = StringTable.GetString(128266);
					break;
				case 4:
				case 6:
					text = StringTable.GetString(128264);
					break;
				}
			}
			else if (num2 > ConstantProvider.ohc(22))
			{
				// Above this bound, ranges replace cases: an offset from 0 to ohc(18) gives one
				// label, otherwise a lateOffset from 0 to ohc(3) gives another, and anything else
				// stays empty.
				int offset = num - ConstantProvider.ohc(3);
				int lateOffset = num - ConstantProvider.ohc(15);
				if (offset >= 0 && offset <= ConstantProvider.ohc(18))
				{
					text = StringTable.GetString(128264);
				}
				else if (lateOffset >= 0 && lateOffset <= ConstantProvider.ohc(3))
				{
					text = StringTable.GetString(128262);
				}
			}
		}
		else if (StringEquality.pmg(NormalizeCulture(b), StringTable.GetString(128260))
			|| StringEquality.pmg(NormalizeCulture(b), StringTable.GetString(68308))
			|| StringEquality.pmg(NormalizeCulture(b), StringTable.GetString(68305))
			|| StringEquality.pmg(NormalizeCulture(b), StringTable.GetString(68302))
			|| StringEquality.pmg(NormalizeCulture(b), StringTable.GetString(68285)))
		{
			// This sub-table applies only to two of the five cultures in this group, and only when
			// g matches one of two values; the other cultures, or other g values, use the else
			// block.
			if ((StringEquality.pmg(g, StringTable.GetString(68273)) || StringEquality.pmg(g, StringTable.GetString(68223)))
				&& (StringEquality.pmg(NormalizeCulture(b), StringTable.GetString(68308)) || StringEquality.pmg(NormalizeCulture(b), StringTable.GetString(68305))))
			{
				if (num2 > ConstantProvider.ohc(1) && num2 < ConstantProvider.ohc(17))
				{
					switch (num - ConstantProvider.ohc(3))
					{
					case 0:
					case 1:
					case 2:
					case 3:
					case 5:
					case 7:
					case 8:
						text = StringTable.GetString(128266);
						break;
					case 4:
					case 6:
						text = StringTable.GetString(128264);
						break;
					}
				}
				else if (num2 > ConstantProvider.ohc(13) && num2 < ConstantProvider.ohc(16))
				{
					switch (num - ConstantProvider.ohc(3))
					{
					case 0:
					case 1:
					case 2:
					case 3:
					case 5:
						text = StringTable.GetString(128262);
						break;
					case 4:
					case 6:
						text = StringTable.GetString(128264);
						break;
					case 7:
					case 8:
						text = StringTable.GetString(128266);
						break;
					}
				}
				else if (num2 > ConstantProvider.ohc(15) && num2 < ConstantProvider.ohc(31))
				{
					switch (num - ConstantProvider.ohc(3))
					{
					case 0:
					case 1:
					case 2:
					case 3:
					case 5:
						text = StringTable.GetString(128264);
						break;
					case 4:
					case 6:
						text = StringTable.GetString(76369);
						break;
					case 7:
					case 8:
						text = StringTable.GetString(128262);
						break;
					}
				}
				else if (num2 > ConstantProvider.ohc(97))
				{
					// In this range every listed offset from 0 through 6 gives the same label, and
					// only offsets 7 and 8 differ.
					switch (num - ConstantProvider.ohc(3))
					{
					case 0:
					case 1:
					case 2:
					case 3:
					case 5:
						text = StringTable.GetString(76369);
						break;
					case 6:
					case 4:
						text = StringTable.GetString(76369);
						break;
					case 7:
					case 8:
						text = StringTable.GetString(128262);
						break;
					}
				}
			}
			else
			{
				// Table for the rest of this culture group, including the two cultures above when
				// g does not match.
				if (num2 > ConstantProvider.ohc(1) && num2 < ConstantProvider.ohc(12))
				{
					switch (num - ConstantProvider.ohc(3))
					{
					case 0:
					case 1:
					case 2:
					case 3:
					case 5:
					case 7:
					case 8:
						text = StringTable.GetString(128266);
						break;
					case 4:
					case 6:
						text = StringTable.GetString(128264);
						break;
					}
				}
				else if (num2 > ConstantProvider.ohc(2) && num2 < ConstantProvider.ohc(17))
				{
					switch (num - ConstantProvider.ohc(3))
					{
					case 0:
					case 1:
					case 2:
					case 3:
					case 5:
						text = StringTable.GetString(128262);
						break;
					case 6:
					case 4:
						text = StringTable.GetString(128264);
						break;
					case 7:
					case 8:
						text = StringTable.GetString(128266);
						break;
					}
				}
				else if (num2 > ConstantProvider.ohc(13))
				{
					int offset = num - ConstantProvider.ohc(3);
					int lateOffset = num - ConstantProvider.ohc(15);
					if (offset >= 0 && offset <= ConstantProvider.ohc(18))
					{
						text = StringTable.GetString(128264);
					}
					else if (lateOffset >= 0 && lateOffset <= ConstantProvider.ohc(3))
					{
						text = StringTable.GetString(128262);
					}
				}
			}
		}
		else
		{
			// Cultures outside both named groups use this default table.
			if (num2 > ConstantProvider.ohc(1) && num2 < ConstantProvider.ohc(16))
			{
				switch (num - ConstantProvider.ohc(3))
				{
				case 0:
				case 1:
				case 2:
				case 3:
				case 5:
				case 7:
				case 8:
					text = StringTable.GetString(128266);
					break;
				case 4:
				case 6:
					text = StringTable.GetString(128264);
					break;
				}
			}
			else if (num2 > ConstantProvider.ohc(15) && num2 < ConstantProvider.ohc(21))
			{
				switch (num - ConstantProvider.ohc(3))
				{
				case 0:
				case 1:
				case 2:
				case 3:
				case 5:
					text = StringTable.GetString(128262);
					break;
				case 7:
				case 8:
					text = StringTable.GetString(128266);
					break;
				case 4:
				case 6:
					text = StringTable.GetString(128264);
					break;
				}
			}
			else if (num2 > ConstantProvider.ohc(22))
			{
				int offset = num - ConstantProvider.ohc(3);
				int lateOffset = num - ConstantProvider.ohc(15);
				if (offset >= 0 && offset <= ConstantProvider.ohc(18))
				{
					text = StringTable.GetString(128264);
				}
				else if (lateOffset >= 0 && lateOffset <= ConstantProvider.ohc(3))
				{
					text = StringTable.GetString(128262);
				}
			}
		}
		return text;
	}

	/// <summary>
	/// Parses b and walks a chain of thresholds taken from ConstantProvider.ohf, returning the ohc
	/// code paired with the first threshold the value falls below. A value not below any threshold
	/// gets ohc(159), and a NaN, which fails every &lt; test, lands there too.
	/// </summary>
	internal static int GetBucketIndex(string b)
	{
		int result;
		double num = NumberParser2.ParseDouble(b);
		// Each test runs only when all earlier ones failed, so reordering the branches changes
		// which code a value receives.
		if (num < ConstantProvider.ohf(128))
		{
			result = ConstantProvider.ohc(4);
		}
		else if (num < ConstantProvider.ohf(129))
		{
			result = ConstantProvider.ohc(52);
		}
		else if (num < ConstantProvider.ohf(130))
		{
			result = ConstantProvider.ohc(51);
		}
		else if (num < ConstantProvider.ohf(131))
		{
			result = ConstantProvider.ohc(97);
		}
		else if (num < ConstantProvider.ohf(132))
		{
			result = ConstantProvider.ohc(111);
		}
		else if (num < ConstantProvider.ohf(133))
		{
			result = ConstantProvider.ohc(112);
		}
		else if (num < ConstantProvider.ohf(134))
		{
			result = ConstantProvider.ohc(126);
		}
		else if (num < ConstantProvider.ohf(135))
		{
			result = ConstantProvider.ohc(109);
		}
		else if (num < ConstantProvider.ohf(136))
		{
			result = ConstantProvider.ohc(7);
		}
		else if (num < ConstantProvider.ohf(137))
		{
			result = ConstantProvider.ohc(132);
		}
		else if (num < ConstantProvider.ohf(138))
		{
			result = ConstantProvider.ohc(120);
		}
		else if (num < ConstantProvider.ohf(139))
		{
			result = ConstantProvider.ohc(140);
		}
		else if (num < ConstantProvider.ohf(140))
		{
			result = ConstantProvider.ohc(37);
		}
		else if (num < ConstantProvider.ohf(141))
		{
			result = ConstantProvider.ohc(144);
		}
		else if (num < ConstantProvider.ohf(142))
		{
			result = ConstantProvider.ohc(145);
		}
		else if (num < ConstantProvider.ohf(143))
		{
			result = ConstantProvider.ohc(138);
		}
		else if (num < ConstantProvider.ohf(144))
		{
			result = ConstantProvider.ohc(146);
		}
		else if (num < ConstantProvider.ohf(145))
		{
			result = ConstantProvider.ohc(108);
		}
		else if (num < ConstantProvider.ohf(146))
		{
			result = ConstantProvider.ohc(49);
		}
		else if (num < ConstantProvider.ohf(147))
		{
			result = ConstantProvider.ohc(24);
		}
		else if (num < ConstantProvider.ohf(148))
		{
			result = ConstantProvider.ohc(147);
		}
		else if (num < ConstantProvider.ohf(149))
		{
			result = ConstantProvider.ohc(148);
		}
		else if (num < ConstantProvider.ohf(150))
		{
			result = ConstantProvider.ohc(149);
		}
		else if (num < ConstantProvider.ohf(151))
		{
			result = ConstantProvider.ohc(150);
		}
		else if (num < ConstantProvider.ohf(152))
		{
			result = ConstantProvider.ohc(151);
		}
		else if (num < ConstantProvider.ohf(153))
		{
			result = ConstantProvider.ohc(152);
		}
		else if (num < ConstantProvider.ohf(154))
		{
			result = ConstantProvider.ohc(153);
		}
		else if (num < ConstantProvider.ohf(155))
		{
			result = ConstantProvider.ohc(154);
		}
		else if (num < ConstantProvider.ohf(156))
		{
			result = ConstantProvider.ohc(155);
		}
		else if (num < ConstantProvider.ohf(157))
		{
			result = ConstantProvider.ohc(156);
		}
		else if (num < ConstantProvider.ohf(158))
		{
			result = ConstantProvider.ohc(56);
		}
		else if (num < ConstantProvider.ohf(159))
		{
			result = ConstantProvider.ohc(157);
		}
		else if (num < ConstantProvider.ohf(160))
		{
			result = ConstantProvider.ohc(158);
		}
		else
		{
			result = ConstantProvider.ohc(159);
		}
		return result;
	}
}
