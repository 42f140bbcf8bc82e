/*
 * Builds report text lines for one item group and also supplies a label lookup and the
 * constructor's defaults. CollectRows reads the entries stored under a group key in
 * this.Record.ItemLines and keeps those that match a second key and pass a threshold check. For
 * each kept entry it loads order data through this.Context and computes one formatted line per
 * value column. It relies on this.Record and this.Context being set before it is called.
 * LoadLabelMap turns records fetched through this.Context into a key-to-label dictionary, and the
 * constructor fills the column name array and empty caches.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;

internal sealed partial class ReportBuilder3
{
	/// <summary>
	/// Returns formatted lines for entries of group b whose key field equals d, one line per value
	/// column. When t is not -1, only the column whose offset equals t is returned. The other
	/// parameters feed the threshold choice (e), the scale factor (r, m, x), the status and
	/// category lookups (n) and the output line itself (p).
	/// </summary>
	private System.Collections.ArrayList CollectRows(string b, string d, string e, string g, string l, string m, string n, string p, double r, int t = -1, float x = 0f)
	{
		string text = "";
		ArrayList arrayList = new ArrayList();
		ArrayList arrayList2 = new ArrayList();
		ArrayList arrayList3 = new ArrayList();
		ArrayList arrayList4 = new ArrayList();
		Dictionary<string, double> dictionary = new Dictionary<string, double>();
		StatusResolver statusResolver = new StatusResolver();
		ScenarioCalculator scenarioCalculator = new ScenarioCalculator();
		CultureTags cultureTags = new CultureTags();
		// The helper is wired to this builder's Context and Record before any of its instance
		// methods run below.
		cultureTags.Helper = this.Context;
		cultureTags.Context = this.Record;
		string mode = StringTable.GetString(258691);
		string str = "";
		string str2 = "";
		// A group key with no entry in ItemLines yields an empty list rather than null.
		bool flag = KeyChecker.ppa(this.Record.ItemLines, b);
		if (!flag)
		{
			return arrayList;
		}
		arrayList4 = (ArrayList)HashtableReader.ppc(this.Record.ItemLines, b);
		for (int i = ConstantProvider.ohc(1); i < arrayList4.Count; i = checked(i + ConstantProvider.ohc(3)))
		{
			arrayList2 = (ArrayList)arrayList4[i];
			int count = arrayList2.Count;
			// Entries that are not longer than this bound are skipped, so every index read from
			// arrayList2 below exists.
			if (count > ConstantProvider.ohc(13))
			{
				bool flag1 = StringEquality.pmg(d, ObjectToString.ovo(arrayList2[ConstantProvider.ohc(1)]));
				if (flag1)
				{
					string text2 = ObjectToString.ovo(arrayList2[ConstantProvider.ohc(2)]);
					string text3 = ObjectToString.ovo(arrayList2[ConstantProvider.ohc(13)]);
					string text4 = ObjectToString.ovo(arrayList2[ConstantProvider.ohc(12)]);
					// The alternate threshold table is used only when the setting named by e and
					// the report mode both equal specific table strings; otherwise the standard
					// table applies.
					bool flag2 = StringEquality.pmg(ConfigReader.qhb(this.Record.Settings, e), StringTable.GetString(258630)) && StringEquality.pmg(this.Record.ReportMode, StringTable.GetString(258628));
					if (flag2)
					{
						bool flag4 = KeyChecker.ppa(this.Record.AlternateThresholds, CultureTags.NormalizeCulture(text2));
						if (flag4)
						{
							string a = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(this.Record.AlternateThresholds, CultureTags.NormalizeCulture(text2)), StringTable.GetString(258625)));
							// The entry is dropped when its value parses below the stored minimum.
							// An entry whose normalized culture has no threshold record is kept.
							bool flag5 = NumberParser2.ParseFloat(text4) < NumberParser2.ParseFloat(a);
							if (flag5)
							{
								continue;
							}
						}
					}
					else
					{
						bool flag6 = KeyChecker.ppa(this.Record.Thresholds, CultureTags.NormalizeCulture(text2));
						if (flag6)
						{
							string a2 = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(this.Record.Thresholds, CultureTags.NormalizeCulture(text2)), StringTable.GetString(258625)));
							bool flag7 = NumberParser2.ParseFloat(text4) < NumberParser2.ParseFloat(a2);
							if (flag7)
							{
								continue;
							}
						}
					}
					// When the composite key b, separator, d is mapped, text3 is collapsed to one
					// of two fixed codes: the first when it matches any of four codes, otherwise
					// the second.
					string key = StringJoiner.ConcatThree(b, StringTable.GetString(258618), d);
					bool flag8 = KeyChecker.ppa(this.Record.MappedKeys, key);
					if (flag8)
					{
						bool flag9 = StringEquality.pmg(text3, StringTable.GetString(258616)) || StringEquality.pmg(text3, StringTable.GetString(258614)) || StringEquality.pmg(text3, StringTable.GetString(258609)) || StringEquality.pmg(text3, StringTable.GetString(258595));
						if (flag9)
						{
							text3 = StringTable.GetString(258595);
						}
						else
						{
							text3 = StringTable.GetString(199386);
						}
					}
					string value = StringTable.GetString(199384);
					// The default label is replaced when text3 is one of three specific codes.
					bool flag10 = StringEquality.pmg(text3, StringTable.GetString(258616)) || StringEquality.pmg(text3, StringTable.GetString(258614)) || StringEquality.pmg(text3, StringTable.GetString(258609));
					if (flag10)
					{
						value = StringTable.GetString(199382);
					}
					string value2 = "";
					string value3 = "";
					string value4 = "";
					// Column rows are produced only when these two StringComparer2.pho tests of
					// text3 pass. Both compare against the same two codes the mapped-key step can
					// assign, so that step can decide whether this entry yields any rows.
					bool flag11 = StringComparer2.pho(text3, StringTable.GetString(258595)) && StringComparer2.pho(text3, StringTable.GetString(199386));
					if (flag11)
					{
						string key2 = FormatJoiner.phc(StringTable.GetString(199380), b, StringTable.GetString(199365), d);
						// If LoadOrders reports failure, value2, value3 and value4 stay empty, but
						// the column rows are still computed.
						bool flag12 = this.Context.LoadOrders(ref arrayList3, key2, "", ConstantProvider.ohc(1) != 0);
						if (flag12)
						{
							Hashtable hashtable = (Hashtable)arrayList3[ConstantProvider.ohc(1)];
							// Each non-blank order field appends its own fragment to value3, in
							// this fixed order.
							if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(hashtable, StringTable.GetString(199321)))), ""))
							{
								value3 = StringAppender.ovq(value3, StringTable.GetString(199313));
							}
							if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(hashtable, StringTable.GetString(199329)))), ""))
							{
								value3 = StringAppender.ovq(value3, StringTable.GetString(199308));
							}
							if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(hashtable, StringTable.GetString(199337)))), ""))
							{
								value3 = StringAppender.ovq(value3, StringTable.GetString(197422));
							}
							if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(hashtable, StringTable.GetString(199345)))), ""))
							{
								value3 = StringAppender.ovq(value3, StringTable.GetString(197404));
							}
							// The category label is computed first because ResolveStatus takes it
							// as an argument.
							value4 = CultureTags.GetCategoryLabel(text2, text3, n, this.Record.Culture);
							value2 = statusResolver.ResolveStatus(hashtable, n, this.Record, value4);
						}
						double num3 = ConstantProvider.ohf(1);
						double num4 = NumberParser2.ParseDouble(text4);
						double num5 = CultureTags.GetFactor(text2, m, text3, this.Record);
						// The scale factor is r times a constant, divided by the square of the
						// parsed text4 value, then multiplied by num3 and the culture factor num5.
						double num6 = r * ConstantProvider.ohf(127) / (num4 * num4) * num3 * num5;
						bool flag19 = x > ConstantProvider.ohe(0);
						if (flag19)
						{
							// A positive x replaces the whole formula with a constant divided by
							// x, so r, text4 and num5 no longer affect the scale.
							num6 = ConstantProvider.ohe(108) / x * num3;
						}
						// The share table supplies three fractions. Each is divided by a constant
						// and multiplied by the column value, and the results are subtracted from
						// it.
						Hashtable hashtable2 = cultureTags.GetShareTable(b, d, text2, text4, text3, n);
						double num7 = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(hashtable2, StringTable.GetString(197369))));
						double num8 = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(hashtable2, StringTable.GetString(197356))));
						double num9 = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(hashtable2, StringTable.GetString(203077))));
						// Walks the value columns from a fixed start offset, stopping one step
						// before the end of the entry. The difference j minus the start offset is
						// the column index used in the key and in the t filter.
						for (int j = ConstantProvider.ohc(19); j < checked(arrayList2.Count - ConstantProvider.ohc(3)); j = checked(j + ConstantProvider.ohc(3)))
						{
							string[] array = new string[ConstantProvider.ohc(17)];
							array[ConstantProvider.ohc(1)] = b;
							array[ConstantProvider.ohc(3)] = StringTable.GetString(258618);
							array[ConstantProvider.ohc(2)] = d;
							array[ConstantProvider.ohc(12)] = StringTable.GetString(258618);
							int num10 = checked(j - ConstantProvider.ohc(19));
							array[ConstantProvider.ohc(13)] = IntToString.pvz(ref num10);
							// text first holds the lookup key "b, separator, d, separator, column
							// index". That key reads dpe and ColumnValues before text is
							// overwritten with the output line.
							text = StringJoiner2.pke(array);
							double num13 = NumberParser2.ParseDouble(ObjectToString.ovo(arrayList2[j]));
							double num14 = NumberParser2.ParseDouble(ObjectToString.ovo(arrayList2[j]));
							// Only these two layout types run the scenario breakdown. The
							// dictionary is cleared and then replaced, and num13 becomes one named
							// entry of the new result.
							bool flag20 = this.Record.LayoutType == ConstantProvider.ohc(3) || this.Record.LayoutType == ConstantProvider.ohc(2);
							if (flag20)
							{
								bool row = ConstantProvider.ohc(3) != 0;
								bool flag21 = StringEquality.pmg(mode, StringTable.GetString(203062));
								if (flag21)
								{
									num13 *= ConstantProvider.ohf(8);
								}
								CacheClearer.qgf(dictionary);
								dictionary = scenarioCalculator.BuildPrimaryBreakdown(this.Record, row, num13, r, num5, text2, m, value2, "", e, value3, value4, value, text4, text3, x);
								num13 = SelfInstanceHolder022.qoj(dictionary, StringTable.GetString(202974));
							}
							double num15 = num13 * (num7 / ConstantProvider.ohf(6));
							double num16 = num13 * (num8 / ConstantProvider.ohf(6));
							double num17 = num13 * (num9 / ConstantProvider.ohf(6));
							// num18 uses the possibly adjusted num13, while num19 starts from
							// num14, which is read before the breakdown. Both subtract the same
							// three share amounts and apply the same scale factor.
							double num18 = (num13 - num16 - num15 - num17) * num6;
							double num19 = (num14 - num16 - num15 - num17) * num6;
							str = ObjectToString.ovo(HashtableReader.ppc(this.Record.dpe, text));
							str2 = ObjectToString.ovo(HashtableReader.ppc(this.Record.ColumnValues, text));
							// The output line is the dpe value, the ColumnValues value, p, num18
							// and num19, joined by one separator string.
							string[] array2 = new string[ConstantProvider.ohc(16)];
							array2[ConstantProvider.ohc(1)] = str;
							array2[ConstantProvider.ohc(3)] = StringTable.GetString(202965);
							array2[ConstantProvider.ohc(2)] = str2;
							array2[ConstantProvider.ohc(12)] = StringTable.GetString(202965);
							array2[ConstantProvider.ohc(13)] = p;
							array2[ConstantProvider.ohc(17)] = StringTable.GetString(202965);
							array2[ConstantProvider.ohc(18)] = SelfInstanceHolder020.qof(ref num18);
							array2[ConstantProvider.ohc(19)] = StringTable.GetString(202965);
							array2[ConstantProvider.ohc(15)] = SelfInstanceHolder020.qof(ref num19);
							text = StringJoiner2.pke(array2);
							// With t set to -1 every column is added. With t set to 2, only the
							// column at offset 2 is kept, though each column is still computed
							// first.
							if (checked(j - ConstantProvider.ohc(19)) != t && t != -1)
							{
								continue;
							}
							ListAppender.qex(arrayList, text);
						}
					}
				}
			}
		}
		return arrayList;
	}

	/// <summary>
	/// Fetches records through Context.FillRecordMaps and maps one field of each record to another.
	/// It returns an empty dictionary when the fetch fails.
	/// </summary>
	private Dictionary<string, string> LoadLabelMap()
	{
		Dictionary<string, string> dictionary = DictionaryFactory4.qfj();
		ArrayList arrayList = ListFactory2.qcv();
		bool flag = this.Context.FillRecordMaps(ref arrayList, StringTable.GetString(204352), StringTable.GetString(200981), "", ConstantProvider.ohc(1) != 0);
		if (flag)
		{
			checked
			{
				for (int i = ConstantProvider.ohc(1); i < arrayList.Count; i += ConstantProvider.ohc(3))
				{
					Hashtable hashtable = (Hashtable)arrayList[i];
					// When a key occurs more than once, the first record's value is kept and later
					// ones are ignored.
					bool flag2 = !DictionaryChecker.qgv(dictionary, ObjectToString.ovo(hashtable[StringTable.GetString(200969)]));
					if (flag2)
					{
						ColumnDictionaryAdder.qgn(dictionary, ObjectToString.ovo(hashtable[StringTable.GetString(200969)]), ObjectToString.ovo(hashtable[StringTable.GetString(200954)]));
					}
				}
			}
		}
		return dictionary;
	}

	/// <summary>
	/// Fills selected slots of the column name array from the string table and starts the records
	/// list, both nested rate and adjustment maps and the cached key empty.
	/// </summary>
	public ReportBuilder3()
	{
		string[] array = new string[ConstantProvider.ohc(52)];
		array[ConstantProvider.ohc(1)] = StringTable.GetString(200943);
		array[ConstantProvider.ohc(3)] = StringTable.GetString(200934);
		array[ConstantProvider.ohc(2)] = StringTable.GetString(214761);
		array[ConstantProvider.ohc(12)] = StringTable.GetString(214749);
		array[ConstantProvider.ohc(13)] = StringTable.GetString(214746);
		array[ConstantProvider.ohc(17)] = StringTable.GetString(214741);
		array[ConstantProvider.ohc(18)] = StringTable.GetString(214738);
		array[ConstantProvider.ohc(19)] = StringTable.GetString(214704);
		array[ConstantProvider.ohc(15)] = StringTable.GetString(228269);
		array[ConstantProvider.ohc(16)] = StringTable.GetString(228264);
		array[ConstantProvider.ohc(4)] = StringTable.GetString(298320);
		array[ConstantProvider.ohc(35)] = StringTable.GetString(298298);
		array[ConstantProvider.ohc(22)] = StringTable.GetString(298295);
		array[ConstantProvider.ohc(21)] = StringTable.GetString(298292);
		array[ConstantProvider.ohc(41)] = StringTable.GetString(298289);
		this.ColumnNames = array;
		this.Records = new ArrayList();
		this.Rates = new Dictionary<string, Dictionary<string, Dictionary<string, float>>>();
		this.Adjustments = new Dictionary<string, Dictionary<string, Dictionary<string, float>>>();
		this.CachedKey = "";
	}
}
