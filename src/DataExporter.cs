/*
 * Turns each entry of Records into one fixed-width row of text columns and then either writes
 * those rows to a file or, when not exporting, adds a totals group to every ScoreTable section.
 * Generate first resets errorMessage and calls CollectRows, which walks Records and queries
 * Archive twice per entry. It copies values from the entry's named sub-tables into set column
 * slots, derives share and per-item ratios, and appends the finished row to the shared rows list.
 * WriteFile then emits a header line followed by one delimited line per collected row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

internal sealed class DataExporter
{
	/// <summary>
	/// Source of the two per-entry lookups in CollectRows; each FillRecordMaps call must succeed,
	/// or that entry aborts the whole collection.
	/// </summary>
	internal RecordLoader Archive;

	internal ReportModel Session;

	private string[] headers;

	/// <summary>
	/// Rows accumulate here across Generate calls because nothing in this class clears the list
	/// after the constructor creates it, so a second export also writes the earlier rows.
	/// </summary>
	private ArrayList rows;

	private ProgressBar progressBar;

	/// <summary>
	/// Each value holds one entry's fields plus several nested Hashtables, read by looked-up key
	/// names; a null Records collects nothing and counts as success.
	/// </summary>
	internal Dictionary<int, Hashtable> Records;

	/// <summary>
	/// Nesting runs section, then group, then item key to value; the non-export path of Generate
	/// adds a totals group inside each section.
	/// </summary>
	internal Dictionary<string, Dictionary<string, Dictionary<string, float>>> ScoreTable;

	internal Dictionary<string, Dictionary<string, Dictionary<string, float>>> ScoreTableBackup;

	private string errorMessage;

	/// <summary>
	/// The progress bar is only kept when exporting. A failed CollectRows stops everything before
	/// either the file write or the totals step.
	/// </summary>
	internal void Generate(ref ProgressBar progress, string path, bool export = true)
	{
		if (export)
		{
			progressBar = progress;
		}
		errorMessage = "";
		if (!CollectRows())
		{
			return;
		}
		if (export)
		{
			// The error text is shown in a message box instead of writing, and when the check does
			// not hold the file is written. Either way the method returns here, so exporting never
			// touches ScoreTable.
			if (StringComparer2.pho(errorMessage, ""))
			{
				MessageDisplay.qef(errorMessage, StringTable.GetString(55842), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				WriteFile(path);
			}
			return;
		}
		string totalKey = StringTable.GetString(55791);
		// For each section, a totals group receives the sum of every other group's values per item
		// key. Dictionary.Add throws if the totals key already exists, so this path can run only
		// once per ScoreTable.
		foreach (string key in ScoreTable.Keys)
		{
			ScoreTable[key].Add(totalKey, DictionaryFactory.qcz());
			foreach (string key2 in ScoreTable[key].Keys)
			{
				// Skipping the totals group itself keeps it from adding its own running sums back
				// into itself.
				if (!StringEquality.pmg(key2, totalKey))
				{
					// The enumerator is taken by hand and disposed in the finally block. This loop
					// only changes the totals dictionary, never the one being enumerated, so
					// enumeration stays valid.
					Dictionary<string, float>.KeyCollection.Enumerator itemKeys = DictionaryKeys.qjn(FloatValuesSource.qjl(ScoreTable[key][key2]));
					try
					{
						while (EnumeratorMove.qjr(ref itemKeys))
						{
							string key3 = EnumeratorCurrentKey.qjp(ref itemKeys);
							// An item key seen for the first time is seeded with the provider's
							// constant before anything is added. For example, group A with x=2 and
							// group B with x=3 leave total[x] at the seed plus 5.
							if (!ContainsCheck.qhr(ScoreTable[key][totalKey], key3))
							{
								DictionarySetter.qdj(ScoreTable[key][totalKey], key3, ConstantProvider.ohe(0));
							}
							Dictionary<string, float> dictionary = ScoreTable[key][totalKey];
							string key4 = key3;
							// Read, add and write back through the same dictionary reference,
							// adding this group's value for the key to the running total.
							DictionarySetValue.qdp(dictionary, key4, DictionaryGetter.qdn(dictionary, key4) + DictionaryGetter.qdn(ScoreTable[key][key2], key3));
						}
					}
					finally
					{
						itemKeys.Dispose();
					}
				}
			}
		}
	}

	private bool CollectRows()
	{
		string sql = "";
		string code = "";
		string name = "";
		string branch = "";
		string codeText = "";
		string rawCode = "";
		ArrayList results = ListFactory2.qcv();
		ArrayList row = ListFactory2.qcv();
		Hashtable record = HashtableFactory.qer();
		try
		{
			// Everything inside this try funnels failures to the catch at the end, so one bad
			// entry stops the loop. Rows already appended for earlier entries stay in rows.
			if (Records != null)
			{
				string itemKey = StringTable.GetString(55357);
				string amountKey = StringTable.GetString(55372);
				string countKey = StringTable.GetString(55364);
				foreach (int recordKey in SelfInstanceHolder116.qvp(Records))
				{
					Hashtable entry = SelfInstanceHolder111.qvf(Records, recordKey);
					code = ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(55645)));
					name = ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(55634)));
					// The query text is the looked-up prefix with the entry's code appended
					// directly, so the code value becomes part of the query string.
					sql = StringAppender.ovq(StringTable.GetString(55617), code);
					if (Archive.FillRecordMaps(ref results, StringTable.GetString(55602), StringTable.GetString(55597), sql, ConstantProvider.ohc(1) != 0))
					{
						// Only one element of results is read. The code text from that record is
						// used only when the key is present, and rawCode stays empty otherwise.
						record = (Hashtable)ListAccess.qdb(results, ConstantProvider.ohc(1));
						codeText = "";
						rawCode = "";
						if (KeyChecker.ppa(record, StringTable.GetString(55584)))
						{
							codeText = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(55584)));
						}
						if (StringComparer2.pho(codeText, ""))
						{
							rawCode = codeText;
						}
					}
					else
					{
						// A failed lookup raises an exception with a looked-up message, which the
						// outer catch reports.
						throw ExceptionFactory.pwd(StringTable.GetString(55574));
					}
					// A second lookup with an empty query must also succeed for every entry, or
					// the collection aborts the same way.
					if (Archive.FillRecordMaps(ref results, StringTable.GetString(55538), StringTable.GetString(55597), "", ConstantProvider.ohc(1) != 0))
					{
						record = (Hashtable)ListAccess.qdb(results, ConstantProvider.ohc(1));
						if (StringEquality.pmg(branch, "") && KeyChecker.ppa(record, StringTable.GetString(55510)))
						{
							branch = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(55510)));
						}
					}
					else
					{
						throw ExceptionFactory.pwd(StringTable.GetString(55429));
					}
					try
					{
						// The row is pre-filled with empty strings so that the fixed-index writes
						// below land on existing ArrayList slots; indexing past Count would throw.
						row = ListFactory2.qcv();
						for (int i = ConstantProvider.ohc(1); i < ConstantProvider.ohc(101); i = checked(i + ConstantProvider.ohc(3)))
						{
							ListAppender.qex(row, "");
						}
						// Only one slot of the separator array is set; the other keeps the default
						// char value.
						char[] separators = new char[ConstantProvider.ohc(3)];
						separators[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(129);
						string[] parts = StringSplitter.qgj(rawCode, separators);
						string branchNumber = "";
						// With enough parts, the displayed code is rebuilt from the parts in a new
						// order with a looked-up joiner, and one part becomes branchNumber.
						// Otherwise the raw code is kept and branchNumber stays empty.
						if (parts.Length > ConstantProvider.ohc(2))
						{
							string[] pieces = new string[ConstantProvider.ohc(17)];
							pieces[ConstantProvider.ohc(1)] = parts[ConstantProvider.ohc(3)];
							pieces[ConstantProvider.ohc(3)] = StringTable.GetString(55389);
							pieces[ConstantProvider.ohc(2)] = parts[ConstantProvider.ohc(1)];
							pieces[ConstantProvider.ohc(12)] = StringTable.GetString(55389);
							pieces[ConstantProvider.ohc(13)] = parts[ConstantProvider.ohc(2)];
							codeText = StringJoiner2.pke(pieces);
							branchNumber = parts[ConstantProvider.ohc(2)];
						}
						else
						{
							codeText = rawCode;
						}
						ListItemSetter.qhx(row, ConstantProvider.ohc(1), name);
						ListItemSetter.qhx(row, ConstantProvider.ohc(3), "");
						ListItemSetter.qhx(row, ConstantProvider.ohc(2), branchNumber);
						ListItemSetter.qhx(row, ConstantProvider.ohc(12), codeText);
						ListItemSetter.qhx(row, ConstantProvider.ohc(13), "");
						ListItemSetter.qhx(row, ConstantProvider.ohc(17), "");
						ListItemSetter.qhx(row, ConstantProvider.ohc(18), "");

						// Each sub-table below maps the three shared item, amount and count keys
						// to column slots. A missing key leaves that slot at its empty
						// placeholder.
						Hashtable group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(55387));
						SetIfPresent(row, ConstantProvider.ohc(19), group, amountKey);
						SetIfPresent(row, ConstantProvider.ohc(15), group, countKey);
						SetIfPresent(row, ConstantProvider.ohc(16), group, itemKey);

						group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(57167));
						SetIfPresent(row, ConstantProvider.ohc(4), group, itemKey);
						SetIfPresent(row, ConstantProvider.ohc(35), group, amountKey);
						SetIfPresent(row, ConstantProvider.ohc(22), group, countKey);

						group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(59941));
						SetIfPresent(row, ConstantProvider.ohc(21), group, itemKey);
						SetIfPresent(row, ConstantProvider.ohc(41), group, amountKey);
						SetIfPresent(row, ConstantProvider.ohc(52), group, countKey);

						group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(59915));
						SetIfPresent(row, ConstantProvider.ohc(14), group, itemKey);
						SetIfPresent(row, ConstantProvider.ohc(117), group, amountKey);
						SetIfPresent(row, ConstantProvider.ohc(40), group, countKey);

						group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(59882));
						SetIfPresent(row, ConstantProvider.ohc(94), group, itemKey);
						SetIfPresent(row, ConstantProvider.ohc(51), group, amountKey);
						SetIfPresent(row, ConstantProvider.ohc(20), group, countKey);

						group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(59866));
						SetIfPresent(row, ConstantProvider.ohc(30), group, itemKey);
						SetIfPresent(row, ConstantProvider.ohc(95), group, amountKey);
						SetIfPresent(row, ConstantProvider.ohc(97), group, countKey);

						group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(59843));
						SetIfPresent(row, ConstantProvider.ohc(54), group, amountKey);
						SetIfPresent(row, ConstantProvider.ohc(31), group, countKey);

						group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(59773));
						// The same item value is read twice, once formatted into a column and once
						// for the per-unit columns below. ReadFloat returns the seed constant when
						// a key is absent.
						float adjustment = ReadFloat(group, itemKey);
						ListItemSetter.qhx(row, ConstantProvider.ohc(53), FormatNumber(adjustment));
						SetIfPresent(row, ConstantProvider.ohc(111), group, amountKey);
						SetIfPresent(row, ConstantProvider.ohc(32), group, countKey);
						float adjustmentItems = ReadFloat(group, itemKey);
						float adjustmentAmount = ReadFloat(group, amountKey);
						float adjustmentCount = ReadFloat(group, countKey);
						ListItemSetter.qhx(row, ConstantProvider.ohc(96), FormatNumber(ConstantProvider.ohe(15) / adjustmentItems));
						ListItemSetter.qhx(row, ConstantProvider.ohc(34), FormatNumber(ConstantProvider.ohe(15) / adjustmentAmount));
						ListItemSetter.qhx(row, ConstantProvider.ohc(121), FormatNumber(ConstantProvider.ohe(15) / adjustmentCount));

						group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(59712));
						// These base figures are not written directly. They serve only as
						// numerator and denominator of the per-item ratios further down.
						float baseItems = ReadFloat(group, itemKey);
						float baseAmount = ReadFloat(group, amountKey);
						float baseCount = ReadFloat(group, countKey);

						group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(59665));
						float sheets = ReadFloat(group, itemKey);
						ListItemSetter.qhx(row, ConstantProvider.ohc(122), FormatNumber(sheets));

						group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(59656));
						SetIfPresent(row, ConstantProvider.ohc(123), group, itemKey);

						group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(59619));
						SetIfPresent(row, ConstantProvider.ohc(112), group, itemKey);

						group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(59602));
						SetIfPresent(row, ConstantProvider.ohc(55), group, itemKey);

						group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(59581));
						SetIfPresent(row, ConstantProvider.ohc(124), group, itemKey);
						// Shares are read back from the row rather than from the table, so they
						// parse whatever SetIfPresent left there, including the empty placeholder
						// when the key was missing.
						float firstShare = NumberParser2.ParseFloat(ObjectToString.ovo(ListAccess.qdb(row, ConstantProvider.ohc(124))));

						group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(59477));
						SetIfPresent(row, ConstantProvider.ohc(113), group, itemKey);
						float secondShare = NumberParser2.ParseFloat(ObjectToString.ovo(ListAccess.qdb(row, ConstantProvider.ohc(113))));

						group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(59449));
						SetIfPresent(row, ConstantProvider.ohc(125), group, itemKey);
						float thirdShare = NumberParser2.ParseFloat(ObjectToString.ovo(ListAccess.qdb(row, ConstantProvider.ohc(125))));

						// Each share is divided by the sum of all three and scaled by the same
						// constant. For example, shares 1, 1 and 2 give fractions 0.25, 0.25 and
						// 0.5 before scaling.
						float shareTotal = firstShare + secondShare + thirdShare;
						ListItemSetter.qhx(row, ConstantProvider.ohc(126), FormatRatio(firstShare / shareTotal * ConstantProvider.ohe(34), StringTable.GetString(61426)));
						ListItemSetter.qhx(row, ConstantProvider.ohc(127), FormatRatio(secondShare / shareTotal * ConstantProvider.ohe(34), StringTable.GetString(61426)));
						ListItemSetter.qhx(row, ConstantProvider.ohc(42), FormatRatio(thirdShare / shareTotal * ConstantProvider.ohe(34), StringTable.GetString(61426)));

						group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(59401));
						SetIfPresent(row, ConstantProvider.ohc(128), group, itemKey);
						float saleItems = ReadFloat(group, itemKey);
						SetIfPresent(row, ConstantProvider.ohc(115), group, amountKey);
						SetIfPresent(row, ConstantProvider.ohc(109), group, countKey);
						// Amount and count are expressed relative to the base item figure, using a
						// different format string from the share columns.
						ListItemSetter.qhx(row, ConstantProvider.ohc(110), FormatRatio(baseAmount / baseItems * ConstantProvider.ohe(34), StringTable.GetString(61372)));
						ListItemSetter.qhx(row, ConstantProvider.ohc(129), FormatRatio(baseCount / baseItems * ConstantProvider.ohe(34), StringTable.GetString(61372)));

						group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(61284));
						float otherAmount = ConstantProvider.ohe(0);
						float otherCount = ConstantProvider.ohe(0);
						float otherItems = ConstantProvider.ohe(0);
						// The other-group figures are read only when the group's count exceeds the
						// provider's constant; otherwise all three keep the seed value before the
						// ratios against baseItems are taken.
						if (CollectionCounter.qhv(group) > ConstantProvider.ohc(1))
						{
							otherItems = ReadFloat(group, itemKey);
							otherAmount = ReadFloat(group, amountKey);
							otherCount = ReadFloat(group, countKey);
						}
						ListItemSetter.qhx(row, ConstantProvider.ohc(8), FormatRatio(otherItems / baseItems * ConstantProvider.ohe(34), StringTable.GetString(61426)));
						ListItemSetter.qhx(row, ConstantProvider.ohc(27), FormatRatio(otherAmount / baseItems * ConstantProvider.ohe(34), StringTable.GetString(61426)));
						ListItemSetter.qhx(row, ConstantProvider.ohc(7), FormatRatio(otherCount / baseItems * ConstantProvider.ohe(34), StringTable.GetString(61426)));

						group = (Hashtable)HashtableReader.ppc(entry, StringTable.GetString(61218));
						float restItems = ConstantProvider.ohe(0);
						float restAmount = ConstantProvider.ohe(0);
						float restCount = ConstantProvider.ohe(0);
						// The same count gate applies here, but these ratios are taken against the
						// sale group's item figure rather than the base figure.
						if (CollectionCounter.qhv(group) > ConstantProvider.ohc(1))
						{
							restItems = ReadFloat(group, itemKey);
							restAmount = ReadFloat(group, amountKey);
							restCount = ReadFloat(group, countKey);
						}
						ListItemSetter.qhx(row, ConstantProvider.ohc(28), FormatRatio(restItems / saleItems * ConstantProvider.ohe(34), StringTable.GetString(61426)));
						ListItemSetter.qhx(row, ConstantProvider.ohc(130), FormatRatio(restAmount / saleItems * ConstantProvider.ohe(34), StringTable.GetString(61426)));
						ListItemSetter.qhx(row, ConstantProvider.ohc(131), FormatRatio(restCount / saleItems * ConstantProvider.ohe(34), StringTable.GetString(61426)));

						// The extra numeric columns are keyed by offset; each key plus a fixed
						// constant gives the row slot, so keys must land inside the pre-filled
						// range.
						Dictionary<int, double> extraColumns = (Dictionary<int, double>)HashtableReader.ppc(entry, StringTable.GetString(61178));
						foreach (int column in SelfInstanceHolder278.rie(extraColumns))
						{
							double value = SelfInstanceHolder281.rik(extraColumns, column);
							ListItemSetter.qhx(row, checked(column + ConstantProvider.ohc(29)), ahd.qhz(ref value, StringTable.GetString(60955)));
						}
						// The finished row is appended to the shared list, where WriteFile reads
						// it in order of collection.
						ListAppender.qex(rows, SelfInstanceHolder043.qpz(row));
					}
					catch (Exception ex)
					{
						throw ex;
					}
				}
			}
		}
		catch (Exception ex2)
		{
			// The failing exception is reported in a message box with looked-up text, and the
			// method returns a different constant from the success path.
			MessageDisplay.qef(StringAppender.ovq(StringTable.GetString(60952), ExceptionFormatter.qbt(ex2)), StringTable.GetString(60852), MessageBoxButtons.OK, MessageBoxIcon.Error);
			return ConstantProvider.ohc(1) != 0;
		}
		return ConstantProvider.ohc(3) != 0;
	}

	/// <summary>
	/// Copies a value as text only when the key exists, so the slot's earlier content survives a
	/// missing key.
	/// </summary>
	private static void SetIfPresent(ArrayList row, int index, Hashtable source, string key)
	{
		if (KeyChecker.ppa(source, key))
		{
			ListItemSetter.qhx(row, index, ObjectToString.ovo(HashtableReader.ppc(source, key)));
		}
	}

	/// <summary>
	/// Reads a value as text and parses it to float, returning the provider's constant when the key
	/// is absent.
	/// </summary>
	private static float ReadFloat(Hashtable source, string key)
	{
		float value = ConstantProvider.ohe(0);
		if (KeyChecker.ppa(source, key))
		{
			value = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(source, key)));
		}
		return value;
	}

	private static string FormatNumber(float value)
	{
		return SelfInstanceHolder082.qsz(ref value);
	}

	private static string FormatRatio(float value, string format)
	{
		return FloatFormatter.qen(ref value, format);
	}

	private void WriteFile(string path)
	{
		StreamWriter streamWriter = null;
		string line = "";
		try
		{
			streamWriter = SelfInstanceHolder161.qzb(path, ConstantProvider.ohc(1) != 0, EncodingProvider.ppn());
			// The header line comes from the string table, not from the headers field built in the
			// constructor.
			line = StringTable.GetString(62535);
			SelfInstanceHolder114.qvl(streamWriter, line);
			for (int rowIndex = ConstantProvider.ohc(1); rowIndex < ListCounter.qdr(rows); rowIndex = checked(rowIndex + ConstantProvider.ohc(3)))
			{
				ArrayList values = (ArrayList)ListAccess.qdb(rows, rowIndex);
				line = "";
				for (int column = ConstantProvider.ohc(1); column < ListCounter.qdr(values); column = checked(column + ConstantProvider.ohc(3)))
				{
					string text = ObjectToString.ovo(ListAccess.qdb(values, column));
					// Two specific looked-up values are blanked out before writing. Every value,
					// including the last one, is followed by the delimiter, so each line ends with
					// a trailing delimiter.
					if (StringEquality.pmg(text, StringTable.GetString(17267)) || StringEquality.pmg(text, StringTable.GetString(17259)))
					{
						text = "";
					}
					line = StringJoiner.ConcatThree(line, text, StringTable.GetString(22508));
				}
				SelfInstanceHolder114.qvl(streamWriter, line);
			}
			SelfInstanceHolder109.qvb(streamWriter);
		}
		catch (Exception ex)
		{
			// On failure, the call that ends the success path is also made on an opened writer
			// before the exception propagates to the caller of Generate.
			if (streamWriter != null)
			{
				SelfInstanceHolder109.qvb(streamWriter);
			}
			throw ex;
		}
	}

	public DataExporter()
	{
		// Column titles are placed at the same constant-derived indices that CollectRows uses for
		// its values, so both sets of indices must change together.
		string[] titles = new string[ConstantProvider.ohc(53)];
		titles[ConstantProvider.ohc(1)] = StringTable.GetString(22488);
		titles[ConstantProvider.ohc(3)] = StringTable.GetString(22463);
		titles[ConstantProvider.ohc(2)] = StringTable.GetString(22460);
		titles[ConstantProvider.ohc(12)] = StringTable.GetString(22453);
		titles[ConstantProvider.ohc(13)] = StringTable.GetString(22383);
		titles[ConstantProvider.ohc(17)] = StringTable.GetString(22367);
		titles[ConstantProvider.ohc(18)] = StringTable.GetString(22364);
		titles[ConstantProvider.ohc(19)] = StringTable.GetString(22359);
		titles[ConstantProvider.ohc(15)] = StringTable.GetString(22356);
		titles[ConstantProvider.ohc(16)] = StringTable.GetString(22351);
		titles[ConstantProvider.ohc(4)] = StringTable.GetString(22348);
		titles[ConstantProvider.ohc(35)] = StringTable.GetString(22343);
		titles[ConstantProvider.ohc(22)] = StringTable.GetString(126602);
		titles[ConstantProvider.ohc(21)] = StringTable.GetString(126597);
		titles[ConstantProvider.ohc(41)] = StringTable.GetString(79085);
		titles[ConstantProvider.ohc(52)] = StringTable.GetString(79080);
		titles[ConstantProvider.ohc(14)] = StringTable.GetString(79077);
		titles[ConstantProvider.ohc(117)] = StringTable.GetString(79072);
		titles[ConstantProvider.ohc(40)] = StringTable.GetString(79069);
		titles[ConstantProvider.ohc(94)] = StringTable.GetString(79064);
		titles[ConstantProvider.ohc(51)] = StringTable.GetString(79061);
		titles[ConstantProvider.ohc(20)] = StringTable.GetString(79056);
		titles[ConstantProvider.ohc(30)] = StringTable.GetString(79053);
		titles[ConstantProvider.ohc(95)] = StringTable.GetString(79048);
		titles[ConstantProvider.ohc(54)] = StringTable.GetString(79045);
		titles[ConstantProvider.ohc(97)] = StringTable.GetString(79036);
		titles[ConstantProvider.ohc(31)] = StringTable.GetString(79012);
		titles[ConstantProvider.ohc(96)] = StringTable.GetString(79004);
		headers = titles;
		// Empty row storage and score tables are created once here; Generate only ever adds to
		// them.
		rows = ListFactory2.qcv();
		ScoreTable = SelfInstanceHolder192.rbm();
		ScoreTableBackup = SelfInstanceHolder192.rbm();
		errorMessage = "";
	}
}
