/*
 * Turns short codes, extension-like keys and setting names into replacement strings.
 * ApplyPathSuffix and ApplyHostSuffix pick one of the ResolveLookupNN methods by comparing a code
 * against StringTable entries, and each passes its own mode string. Each resolver builds a fresh
 * TextTables, fills one Hashtable, reads the key either by direct lookup or by scanning the
 * entries, then clears that table, so no table state survives between calls and call order does
 * not matter. The other mapping methods compare fixed-length inputs against chains of StringTable
 * entries. The Read* methods and BuildDownloadPath wrap a key in query text, run it through
 * RecordLoader.FillRecordMaps and read one field from the rows it fills.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds only static methods and no fields, so every method depends only on its arguments,
/// StringTable, the TextTables it builds and the RecordLoader it is handed.
/// </summary>
internal sealed class PathResolver
{
	/// <summary>
	/// When code is null or matches none of the listed entries, value is returned unchanged.
	/// Otherwise exactly one resolver runs, and its result replaces value even when it is "". Every
	/// branch passes the same mode, StringTable.GetString(730917). The ResolveLookup11 branch and
	/// the ResolveLookup12 branch each accept either of two codes.
	/// </summary>
	internal static string ApplyPathSuffix(string code, string value)
	{
		string result = value;
		if (code != null)
		{
			// The comparisons run top to bottom and the first match wins, so reordering branches
			// only matters if two of the compared entries are equal.
			if (StringEquality.pmg(code, StringTable.GetString(731110)))
			{
				result = ResolveLookup10(value, StringTable.GetString(730917));
			}
			else if (StringEquality.pmg(code, StringTable.GetString(731099)))
			{
				result = ResolveLookup04(value, StringTable.GetString(730917));
			}
			else if (StringEquality.pmg(code, StringTable.GetString(731088)))
			{
				result = ResolveLookup09(value, StringTable.GetString(730917));
			}
			else if (StringEquality.pmg(code, StringTable.GetString(731078)) || StringEquality.pmg(code, StringTable.GetString(731022)))
			{
				result = ResolveLookup11(value, StringTable.GetString(730917));
			}
			else if (StringEquality.pmg(code, StringTable.GetString(731061)))
			{
				result = ResolveLookup08(value, StringTable.GetString(730917));
			}
			else if (StringEquality.pmg(code, StringTable.GetString(731035)))
			{
				result = ResolveLookup06(value, StringTable.GetString(730917));
			}
			else if (StringEquality.pmg(code, StringTable.GetString(730994)))
			{
				result = ResolveLookup03(value, StringTable.GetString(730917));
			}
			else if (StringEquality.pmg(code, StringTable.GetString(730971)))
			{
				result = ResolveLookup01(value, StringTable.GetString(730917));
			}
			else if (StringEquality.pmg(code, StringTable.GetString(730954)) || StringEquality.pmg(code, StringTable.GetString(730931)))
			{
				result = ResolveLookup12(value, StringTable.GetString(730917));
			}
		}
		return result;
	}

	/// <summary>
	/// Has the same dispatch shape as ApplyPathSuffix, but it compares different code entries and
	/// passes mode StringTable.GetString(730696) to every resolver. It also has one extra branch
	/// that uses no table at all.
	/// </summary>
	internal static string ApplyHostSuffix(string code, string value)
	{
		string result = value;
		if (code != null)
		{
			if (StringEquality.pmg(code, StringTable.GetString(730896)))
			{
				result = ResolveLookup10(value, StringTable.GetString(730696));
			}
			else if (StringEquality.pmg(code, StringTable.GetString(730878)))
			{
				result = ResolveLookup04(value, StringTable.GetString(730696));
			}
			else if (StringEquality.pmg(code, StringTable.GetString(730867)))
			{
				result = ResolveLookup09(value, StringTable.GetString(730696));
			}
			else if (StringEquality.pmg(code, StringTable.GetString(730857)) || StringEquality.pmg(code, StringTable.GetString(730801)))
			{
				result = ResolveLookup11(value, StringTable.GetString(730696));
			}
			else if (StringEquality.pmg(code, StringTable.GetString(730847)))
			{
				result = ResolveLookup08(value, StringTable.GetString(730696));
			}
			else if (StringEquality.pmg(code, StringTable.GetString(730814)))
			{
				result = ResolveLookup06(value, StringTable.GetString(730696));
			}
			else if (StringEquality.pmg(code, StringTable.GetString(730788)))
			{
				// This branch only tests the InputValidator.opf form of value. On a match, value
				// becomes StringTable.GetString(730687). Otherwise the caller's value is returned
				// as received, not its opf form.
				if (StringComparer2.pho(InputValidator.opf(value), StringTable.GetString(730689)))
				{
					value = StringTable.GetString(730687);
				}
				result = value;
			}
			else if (StringEquality.pmg(code, StringTable.GetString(730773)))
			{
				result = ResolveLookup03(value, StringTable.GetString(730696));
			}
			else if (StringEquality.pmg(code, StringTable.GetString(730743)))
			{
				result = ResolveLookup01(value, StringTable.GetString(730696));
			}
			else if (StringEquality.pmg(code, StringTable.GetString(730726)) || StringEquality.pmg(code, StringTable.GetString(730710)))
			{
				result = ResolveLookup12(value, StringTable.GetString(730696));
			}
		}
		return result;
	}

	/// <summary>
	/// Walks every entry and compares the ObjectToString.ovo form of each key with key. It returns
	/// the string form of the first matching value, or "" when nothing matches or the table is
	/// empty. Because it compares string forms, it can match entries whose keys are not strings,
	/// which a direct lookup would miss.
	/// </summary>
	private static string FindValueByKey(Hashtable table, string key)
	{
		string result = "";
		IDictionaryEnumerator enumerator = HashtableEnumeratorSource.pfq(table);
		try
		{
			while (EnumeratorMover.opj(enumerator))
			{
				DictionaryEntry entry = (DictionaryEntry)EnumeratorCurrent2.pei(enumerator);
				if (StringEquality.pmg(ObjectToString.ovo(DictionaryEntryKeyReader.pfu(ref entry)), key))
				{
					result = ObjectToString.ovo(DictionaryEntryValueReader.pfs(ref entry));
					break;
				}
			}
		}
		finally
		{
			// The enumerator is disposed in finally, so this runs after the break on a match and
			// also when the loop throws.
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				DisposeHelper.ont(disposable);
			}
		}
		return result;
	}

	/// <summary>
	/// Shared resolver shape. A fresh TextTables is filled through FillLookup10. The mode then
	/// picks a direct lookup, guarded by KeyChecker.ppa so a missing key gives "", or the scanning
	/// FindValueByKey. A mode matching neither entry leaves the result "".
	/// </summary>
	private static string ResolveLookup10(string key, string mode)
	{
		TextTables tables = new TextTables();
		string result = "";
		tables.FillLookup10();
		if (StringEquality.pmg(mode, StringTable.GetString(730678)))
		{
			if (KeyChecker.ppa(tables.Lookup10, key))
			{
				result = ObjectToString.ovo(HashtableReader.ppc(tables.Lookup10, key));
			}
		}
		else if (StringEquality.pmg(mode, StringTable.GetString(730671)))
		{
			result = FindValueByKey(tables.Lookup10, key);
		}
		// The table is cleared on every path after the result string has been taken out, so
		// clearing cannot change what is returned.
		HashtableClearer.qev(tables.Lookup10);
		return result;
	}

	/// <summary>
	/// Same shape as ResolveLookup10, over the table filled by FillLookup09 and with its own pair
	/// of mode entries.
	/// </summary>
	private static string ResolveLookup09(string key, string mode)
	{
		TextTables tables = new TextTables();
		string result = "";
		tables.FillLookup09();
		if (StringEquality.pmg(mode, StringTable.GetString(730657)))
		{
			if (KeyChecker.ppa(tables.Lookup09, key))
			{
				result = ObjectToString.ovo(HashtableReader.ppc(tables.Lookup09, key));
			}
		}
		else if (StringEquality.pmg(mode, StringTable.GetString(730650)))
		{
			result = FindValueByKey(tables.Lookup09, key);
		}
		HashtableClearer.qev(tables.Lookup09);
		return result;
	}

	/// <summary>
	/// Same shape as ResolveLookup10, over the table filled by FillLookup08.
	/// </summary>
	private static string ResolveLookup08(string key, string mode)
	{
		TextTables tables = new TextTables();
		string result = "";
		tables.FillLookup08();
		if (StringEquality.pmg(mode, StringTable.GetString(730629)))
		{
			if (KeyChecker.ppa(tables.Lookup08, key))
			{
				result = ObjectToString.ovo(HashtableReader.ppc(tables.Lookup08, key));
			}
		}
		else if (StringEquality.pmg(mode, StringTable.GetString(730616)))
		{
			result = FindValueByKey(tables.Lookup08, key);
		}
		HashtableClearer.qev(tables.Lookup08);
		return result;
	}

	/// <summary>
	/// The direct-lookup mode works as in ResolveLookup10. The scan mode inlines its own loop
	/// because after a key match it may replace the found value with a piece of the key.
	/// </summary>
	private static string ResolveLookup06(string key, string mode)
	{
		TextTables tables = new TextTables();
		string result = "";
		tables.FillLookup06();
		if (StringEquality.pmg(mode, StringTable.GetString(730594)))
		{
			if (KeyChecker.ppa(tables.Lookup06, key))
			{
				result = ObjectToString.ovo(HashtableReader.ppc(tables.Lookup06, key));
			}
		}
		else if (StringEquality.pmg(mode, StringTable.GetString(730587)))
		{
			IDictionaryEnumerator enumerator = HashtableEnumeratorSource.pfq(tables.Lookup06);
			try
			{
				while (EnumeratorMover.opj(enumerator))
				{
					DictionaryEntry entry = (DictionaryEntry)EnumeratorCurrent2.pei(enumerator);
					if (StringEquality.pmg(ObjectToString.ovo(DictionaryEntryKeyReader.pfu(ref entry)), key))
					{
						result = ObjectToString.ovo(DictionaryEntryValueReader.pfs(ref entry));
						// Only one element of the separator array is set explicitly. Any other
						// element keeps the default char value and still takes part in the split.
						char[] separators = new char[ConstantProvider.ohc(3)];
						separators[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(109);
						// The split is applied to the key argument, not to the entry's value.
						string[] parts = StringSplitter.qgj(key, separators);
						// When the split yields ConstantProvider.ohc(3) pieces or fewer, the value
						// already read from the entry is kept.
						if (parts.Length > ConstantProvider.ohc(3))
						{
							result = StringTrimmer.pmy(parts[ConstantProvider.ohc(1)]);
						}
						// Stops at the first matching key, so the finally block disposes the
						// enumerator straight away.
						break;
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					DisposeHelper.ont(disposable);
				}
			}
		}
		HashtableClearer.qev(tables.Lookup06);
		return result;
	}

	/// <summary>
	/// Same shape as ResolveLookup10, over the table filled by FillLookup04.
	/// </summary>
	private static string ResolveLookup04(string key, string mode)
	{
		TextTables tables = new TextTables();
		string result = "";
		tables.FillLookup04();
		if (StringEquality.pmg(mode, StringTable.GetString(730559)))
		{
			if (KeyChecker.ppa(tables.Lookup04, key))
			{
				result = ObjectToString.ovo(HashtableReader.ppc(tables.Lookup04, key));
			}
		}
		else if (StringEquality.pmg(mode, StringTable.GetString(730552)))
		{
			result = FindValueByKey(tables.Lookup04, key);
		}
		HashtableClearer.qev(tables.Lookup04);
		return result;
	}

	/// <summary>
	/// Same shape as ResolveLookup10, over the table filled by FillLookup03.
	/// </summary>
	private static string ResolveLookup03(string key, string mode)
	{
		TextTables tables = new TextTables();
		string result = "";
		tables.FillLookup03();
		if (StringEquality.pmg(mode, StringTable.GetString(730538)))
		{
			if (KeyChecker.ppa(tables.Lookup03, key))
			{
				result = ObjectToString.ovo(HashtableReader.ppc(tables.Lookup03, key));
			}
		}
		else if (StringEquality.pmg(mode, StringTable.GetString(730531)))
		{
			result = FindValueByKey(tables.Lookup03, key);
		}
		HashtableClearer.qev(tables.Lookup03);
		return result;
	}

	/// <summary>
	/// Same shape as ResolveLookup10, over the table filled by FillLookup01.
	/// </summary>
	private static string ResolveLookup01(string key, string mode)
	{
		TextTables tables = new TextTables();
		string result = "";
		tables.FillLookup01();
		if (StringEquality.pmg(mode, StringTable.GetString(730484)))
		{
			if (KeyChecker.ppa(tables.Lookup01, key))
			{
				result = ObjectToString.ovo(HashtableReader.ppc(tables.Lookup01, key));
			}
		}
		else if (StringEquality.pmg(mode, StringTable.GetString(730477)))
		{
			result = FindValueByKey(tables.Lookup01, key);
		}
		HashtableClearer.qev(tables.Lookup01);
		return result;
	}

	/// <summary>
	/// Same shape as ResolveLookup10, over the table filled by FillLookup11.
	/// </summary>
	private static string ResolveLookup11(string key, string mode)
	{
		TextTables tables = new TextTables();
		string result = "";
		tables.FillLookup11();
		if (StringEquality.pmg(mode, StringTable.GetString(730470)))
		{
			if (KeyChecker.ppa(tables.Lookup11, key))
			{
				result = ObjectToString.ovo(HashtableReader.ppc(tables.Lookup11, key));
			}
		}
		else if (StringEquality.pmg(mode, StringTable.GetString(730463)))
		{
			result = FindValueByKey(tables.Lookup11, key);
		}
		HashtableClearer.qev(tables.Lookup11);
		return result;
	}

	/// <summary>
	/// The direct mode works as in ResolveLookup10. The scan mode splits each entry's key on a
	/// separator and compares only one piece with key. On a match it splits the value the same way
	/// and returns one piece of it, so entries keyed by composite strings are found by one
	/// component.
	/// </summary>
	private static string ResolveLookup12(string key, string mode)
	{
		TextTables tables = new TextTables();
		string result = "";
		tables.FillLookup12();
		if (StringEquality.pmg(mode, StringTable.GetString(730454)))
		{
			if (KeyChecker.ppa(tables.Lookup12, key))
			{
				result = ObjectToString.ovo(HashtableReader.ppc(tables.Lookup12, key));
			}
		}
		else if (StringEquality.pmg(mode, StringTable.GetString(730445)))
		{
			IDictionaryEnumerator enumerator = HashtableEnumeratorSource.pfq(tables.Lookup12);
			try
			{
				while (EnumeratorMover.opj(enumerator))
				{
					DictionaryEntry entry = (DictionaryEntry)EnumeratorCurrent2.pei(enumerator);
					char[] keySeparators = new char[ConstantProvider.ohc(3)];
					keySeparators[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(139);
					string[] parts = StringSplitter.qgj(ObjectToString.ovo(DictionaryEntryKeyReader.pfu(ref entry)), keySeparators);
					// The Length check keeps an empty split from being indexed. The piece compared
					// is the one at index ConstantProvider.ohc(3), not the whole key.
					if (parts.Length != 0 && StringEquality.pmg(parts[ConstantProvider.ohc(3)], key))
					{
						char[] valueSeparators = new char[ConstantProvider.ohc(3)];
						valueSeparators[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(139);
						parts = StringSplitter.qgj(ObjectToString.ovo(DictionaryEntryValueReader.pfs(ref entry)), valueSeparators);
						// When the value splits into nothing, the result stays "" even though the
						// key matched, and the loop still stops.
						if (parts.Length != 0)
						{
							result = parts[ConstantProvider.ohc(3)];
						}
						break;
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					DisposeHelper.ont(disposable);
				}
			}
		}
		HashtableClearer.qev(tables.Lookup12);
		return result;
	}

	/// <summary>
	/// The input is replaced by its InputValidator.opf form before anything else, so an unmatched
	/// input comes back in that form, not as passed. Only two KindReader.pmc results are examined,
	/// and every other result returns the input unchanged.
	/// </summary>
	internal static string MapExtensionToMime(string b)
	{
		b = InputValidator.opf(b);
		string result = b;
		if (b != null)
		{
			int length = KindReader.pmc(b);
			if (length == ConstantProvider.ohc(3))
			{
				// The single character read here decides the output. The two characters compared
				// first are tested before the offset switch.
				char c = CharReader.pme(b, ConstantProvider.ohc(1));
				if (c == ConstantProvider.ohc(44))
				{
					result = StringTable.GetString(736163);
				}
				else if (c == ConstantProvider.ohc(101))
				{
					result = StringTable.GetString(735914);
				}
				else
				{
					// Only the offsets 0, 1, 2, 3, 4, 6 and 10 have cases. For example, an offset
					// of 5, 7, 8 or 9 falls through and leaves the opf form as the result.
					switch (c - ConstantProvider.ohc(38))
					{
					case 0:
						result = StringTable.GetString(730138);
						break;
					case 1:
						result = StringTable.GetString(736196);
						break;
					case 2:
						result = StringTable.GetString(730163);
						break;
					case 3:
						result = StringTable.GetString(736202);
						break;
					case 4:
						result = StringTable.GetString(736150);
						break;
					case 6:
						result = StringTable.GetString(736146);
						break;
					case 10:
						result = StringTable.GetString(736088);
						break;
					}
				}
			}
			else if (length == ConstantProvider.ohc(2))
			{
				// Several outputs here are shared with the one-character switch: 730163 with case
				// 2, 736202 with case 3, 736196 with case 1, 736150 with case 4, and 736163 with
				// the first character test. Changing one of these mappings may mean changing both
				// places.
				if (StringEquality.pmg(b, StringTable.GetString(730390)))
				{
					result = StringTable.GetString(730163);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730385)))
				{
					result = StringTable.GetString(730157);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730378)))
				{
					result = StringTable.GetString(736060);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730248)))
				{
					result = StringTable.GetString(730131);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730245)))
				{
					result = StringTable.GetString(735970);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730242)))
				{
					result = StringTable.GetString(730112);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730239)))
				{
					result = StringTable.GetString(736224);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730236)))
				{
					result = StringTable.GetString(736027);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730233)))
				{
					result = StringTable.GetString(735985);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730230)) || StringEquality.pmg(b, StringTable.GetString(730227)))
				{
					// Two different inputs map to the same output in this branch.
					result = StringTable.GetString(736202);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730224)))
				{
					result = StringTable.GetString(736196);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730221)))
				{
					result = StringTable.GetString(736125);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730218)))
				{
					result = StringTable.GetString(735996);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730215)))
				{
					result = StringTable.GetString(735873);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730212)))
				{
					result = StringTable.GetString(736173);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730209)))
				{
					result = StringTable.GetString(736163);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730206)))
				{
					result = StringTable.GetString(735925);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730203)))
				{
					result = StringTable.GetString(736150);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730200)))
				{
					result = StringTable.GetString(736107);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730197)))
				{
					result = StringTable.GetString(736043);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730194)))
				{
					result = StringTable.GetString(736012);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730191)))
				{
					result = StringTable.GetString(735824);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730188)))
				{
					result = StringTable.GetString(735954);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730185)))
				{
					result = StringTable.GetString(735907);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(730166)))
				{
					result = StringTable.GetString(735892);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Runs CultureTags.NormalizeCulture and then InputValidator.opf, in that order. It then uses
	/// the same length split, the same character tests and the same switch offsets as
	/// MapExtensionToMime, but with its own output entries. Unmatched inputs come back in their
	/// normalized form.
	/// </summary>
	internal static string NormalizeUrlPrefix(string b)
	{
		b = CultureTags.NormalizeCulture(b);
		b = InputValidator.opf(b);
		string result = b;
		if (b != null)
		{
			int length = KindReader.pmc(b);
			if (length == ConstantProvider.ohc(3))
			{
				char c = CharReader.pme(b, ConstantProvider.ohc(1));
				if (c == ConstantProvider.ohc(101))
				{
					result = StringTable.GetString(735315);
				}
				else if (c == ConstantProvider.ohc(43))
				{
					result = StringTable.GetString(735308);
				}
				else
				{
					// As in MapExtensionToMime, only the offsets 0, 1, 2, 3, 4, 6 and 10 change
					// the result.
					switch (c - ConstantProvider.ohc(38))
					{
					case 0:
						result = StringTable.GetString(735473);
						break;
					case 1:
						result = StringTable.GetString(735466);
						break;
					case 2:
						result = StringTable.GetString(735404);
						break;
					case 3:
						result = StringTable.GetString(735398);
						break;
					case 4:
						result = StringTable.GetString(735382);
						break;
					case 6:
						result = StringTable.GetString(735373);
						break;
					case 10:
						result = StringTable.GetString(735365);
						break;
					}
				}
			}
			else if (length == ConstantProvider.ohc(2))
			{
				// Inputs of this length that match none of these seven entries are returned in
				// normalized form.
				if (StringEquality.pmg(b, StringTable.GetString(735566)))
				{
					result = StringTable.GetString(735490);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(735563)))
				{
					result = StringTable.GetString(735479);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(735512)))
				{
					result = StringTable.GetString(735359);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(735509)))
				{
					result = StringTable.GetString(735353);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(735499)))
				{
					result = StringTable.GetString(735343);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(735496)))
				{
					result = StringTable.GetString(735333);
				}
				else if (StringEquality.pmg(b, StringTable.GetString(735493)))
				{
					result = StringTable.GetString(735323);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Applies no normalization, so the input is compared exactly as given. Only inputs whose
	/// KindReader.pmc value equals ConstantProvider.ohc(12) are compared, and every other input,
	/// including null, is returned unchanged.
	/// </summary>
	internal static string MapFileKindByPrefix(string b)
	{
		string result = b;
		if (b != null && KindReader.pmc(b) == ConstantProvider.ohc(12))
		{
			if (StringEquality.pmg(b, StringTable.GetString(735247)))
			{
				result = StringTable.GetString(737224);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(735243)))
			{
				result = StringTable.GetString(737207);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(737276)))
			{
				result = StringTable.GetString(737192);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(737272)))
			{
				result = StringTable.GetString(737176);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(737268)))
			{
				result = StringTable.GetString(737152);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(737264)))
			{
				result = StringTable.GetString(737081);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(737260)))
			{
				result = StringTable.GetString(737059);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(737256)))
			{
				result = StringTable.GetString(737043);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(737252)))
			{
				result = StringTable.GetString(737021);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(737248)))
			{
				result = StringTable.GetString(736997);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(737244)))
			{
				result = StringTable.GetString(736973);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(737240)))
			{
				result = StringTable.GetString(736958);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(737236)))
			{
				result = StringTable.GetString(736940);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(737232)))
			{
				result = StringTable.GetString(736925);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(737228)))
			{
				result = StringTable.GetString(736907);
			}
		}
		return result;
	}

	/// <summary>
	/// Builds and fills a fresh Lookup05 table on every call and returns "" when the key is
	/// missing. No lookup result is kept between calls.
	/// </summary>
	internal static string ResolveCachedValue(string b)
	{
		TextTables tables = new TextTables();
		string result = "";
		tables.FillLookup05();
		if (KeyChecker.ppa(tables.Lookup05, b))
		{
			result = ObjectToString.ovo(HashtableReader.ppc(tables.Lookup05, b));
		}
		HashtableClearer.qev(tables.Lookup05);
		return result;
	}

	/// <summary>
	/// Reads from the table filled by FillLookup07 and returns "" when the key is missing.
	/// </summary>
	internal static string ResolveCachedAlias(string b)
	{
		TextTables tables = new TextTables();
		string result = "";
		tables.FillLookup07();
		if (KeyChecker.ppa(tables.Lookup07, b))
		{
			result = ObjectToString.ovo(HashtableReader.ppc(tables.Lookup07, b));
		}
		// The table cleared here is Lookup05, not the Lookup07 table that was read.
		HashtableClearer.qev(tables.Lookup05);
		return result;
	}

	/// <summary>
	/// Looks b up in the table filled by FillLookup02, which gives "" when the key is missing. When
	/// d is true, the default, three StringTable strings are then replaced with "" in the found
	/// text. With d false, the looked-up text is returned as stored.
	/// </summary>
	internal static string TrimTrailingSeparators(string b, bool d = true)
	{
		TextTables tables = new TextTables();
		string text = "";
		tables.FillLookup02();
		if (KeyChecker.ppa(tables.Lookup02, b))
		{
			text = ObjectToString.ovo(HashtableReader.ppc(tables.Lookup02, b));
		}
		HashtableClearer.qev(tables.Lookup02);
		if (d)
		{
			// The three replacements run in a fixed order, so a match that only appears after an
			// earlier replacement can also be removed.
			text = StringReplacer.plo(text, StringTable.GetString(736685), "");
			text = StringReplacer.plo(text, StringTable.GetString(736683), "");
			text = StringReplacer.plo(text, StringTable.GetString(736681), "");
		}
		return text;
	}

	/// <summary>
	/// The query text is StringTable piece, then b inserted verbatim, then StringTable piece. The
	/// result is the string form of one named field from the row at index ConstantProvider.ohc(1),
	/// or "" when FillRecordMaps returns false. The field value is not trimmed.
	/// </summary>
	internal static string ReadConfigValue(string b, RecordLoader d)
	{
		string query = "";
		ArrayList rows = ListFactory2.qcv();
		string result = "";
		query = StringJoiner.ConcatThree(StringTable.GetString(736669), b, StringTable.GetString(736651));
		// rows is passed by ref, so FillRecordMaps can fill it or replace the list. The last
		// argument is the bool produced by comparing ConstantProvider.ohc(1) with zero.
		if (d.FillRecordMaps(ref rows, StringTable.GetString(736649), StringTable.GetString(736614), query, ConstantProvider.ohc(1) != 0))
		{
			result = ObjectToString.ovo(HashtableReader.ppc((Hashtable)ListAccess.qdb(rows, ConstantProvider.ohc(1)), StringTable.GetString(736604)));
		}
		return result;
	}

	/// <summary>
	/// Builds a months lookup array from StringTable and splits b on one separator. When b yields
	/// too few pieces, b is rebuilt from three parts of the current date read through Clock.otr and
	/// split again. The output is the entry picked from months, then a StringTable piece, then one
	/// date piece, then another StringTable piece, then a second date piece.
	/// </summary>
	internal static string FormatDateStamp(string b)
	{
		string[] parts = null;
		string[] months = new string[ConstantProvider.ohc(22)];
		months[ConstantProvider.ohc(1)] = StringTable.GetString(736588);
		months[ConstantProvider.ohc(3)] = StringTable.GetString(736580);
		months[ConstantProvider.ohc(2)] = StringTable.GetString(736571);
		months[ConstantProvider.ohc(12)] = StringTable.GetString(736565);
		months[ConstantProvider.ohc(13)] = StringTable.GetString(736559);
		months[ConstantProvider.ohc(17)] = StringTable.GetString(736555);
		months[ConstantProvider.ohc(18)] = StringTable.GetString(736536);
		months[ConstantProvider.ohc(19)] = StringTable.GetString(736531);
		months[ConstantProvider.ohc(15)] = StringTable.GetString(736524);
		months[ConstantProvider.ohc(16)] = StringTable.GetString(736514);
		months[ConstantProvider.ohc(4)] = StringTable.GetString(736506);
		months[ConstantProvider.ohc(35)] = StringTable.GetString(736497);
		char[] separators = new char[ConstantProvider.ohc(3)];
		separators[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(109);
		parts = StringSplitter.qgj(b, separators);
		if (parts.Length < ConstantProvider.ohc(12))
		{
			string[] today = new string[ConstantProvider.ohc(17)];
			// Clock.otr is called again before each date part is read, so the three parts come
			// from three separate readings.
			DateTime now = Clock.otr();
			int part = DateSlotReader.prd(ref now);
			today[ConstantProvider.ohc(1)] = IntToString.pvz(ref part);
			today[ConstantProvider.ohc(3)] = StringTable.GetString(736488);
			now = Clock.otr();
			part = DateMonthPart.prb(ref now);
			today[ConstantProvider.ohc(2)] = IntToString.pvz(ref part);
			today[ConstantProvider.ohc(12)] = StringTable.GetString(736488);
			now = Clock.otr();
			part = DateDayPart.pqz(ref now);
			today[ConstantProvider.ohc(13)] = IntToString.pvz(ref part);
			b = StringJoiner2.pke(today);
			parts = StringSplitter.qgj(b, separators);
		}
		string[] pieces = new string[ConstantProvider.ohc(17)];
		// The parsed number minus ConstantProvider.ohc(3) indexes months. A number outside the
		// array's bounds throws IndexOutOfRangeException, and checked makes an overflowing
		// subtraction throw OverflowException.
		pieces[ConstantProvider.ohc(1)] = months[checked(NumberParser2.ParseInt(parts[ConstantProvider.ohc(3)]) - ConstantProvider.ohc(3))];
		pieces[ConstantProvider.ohc(3)] = StringTable.GetString(736486);
		pieces[ConstantProvider.ohc(2)] = parts[ConstantProvider.ohc(1)];
		pieces[ConstantProvider.ohc(12)] = StringTable.GetString(736484);
		pieces[ConstantProvider.ohc(13)] = parts[ConstantProvider.ohc(2)];
		return StringJoiner2.pke(pieces);
	}

	/// <summary>
	/// Same query pattern as ReadConfigValue, but the field is trimmed. When the field is empty or
	/// blank after trimming, or when FillRecordMaps returns false, the key b itself is returned.
	/// </summary>
	internal static string ReadConfigOrDefault(string b, RecordLoader d)
	{
		string query = "";
		ArrayList rows = ListFactory2.qcv();
		string text = "";
		query = StringJoiner.ConcatThree(StringTable.GetString(736459), b, StringTable.GetString(736446));
		if (d.FillRecordMaps(ref rows, StringTable.GetString(736481), StringTable.GetString(736469), query, ConstantProvider.ohc(1) != 0))
		{
			text = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc((Hashtable)ListAccess.qdb(rows, ConstantProvider.ohc(1)), StringTable.GetString(736444))));
		}
		// text is still "" when FillRecordMaps fails, so this one test covers both a missing row
		// and an empty field.
		if (StringEquality.pmg(StringTrimmer.pmy(text), ""))
		{
			text = b;
		}
		return text;
	}

	/// <summary>
	/// Same pattern as ReadConfigValue, with its own query pieces and field name. The value read is
	/// trimmed, and the result is "" when FillRecordMaps returns false.
	/// </summary>
	internal static string ReadRegistryValue(string b, RecordLoader d)
	{
		string query = "";
		ArrayList rows = ListFactory2.qcv();
		string result = "";
		query = StringJoiner.ConcatThree(StringTable.GetString(736429), b, StringTable.GetString(736415));
		if (d.FillRecordMaps(ref rows, StringTable.GetString(736413), StringTable.GetString(736401), query, ConstantProvider.ohc(1) != 0))
		{
			result = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc((Hashtable)ListAccess.qdb(rows, ConstantProvider.ohc(1)), StringTable.GetString(736364))));
		}
		return result;
	}

	/// <summary>
	/// Reads the field only when FillRecordMaps succeeds and ListCounter.qdr(rows) is greater than
	/// ConstantProvider.ohc(1). The field read is the same entry passed as the second
	/// FillRecordMaps argument, and the value is trimmed.
	/// </summary>
	internal static string ReadOptionalSetting(string b, RecordLoader d)
	{
		string query = "";
		ArrayList rows = ListFactory2.qcv();
		string result = "";
		query = StringJoiner.ConcatThree(StringTable.GetString(736280), b, StringTable.GetString(736267));
		if (d.FillRecordMaps(ref rows, StringTable.GetString(736323), StringTable.GetString(736290), query, ConstantProvider.ohc(1) != 0) && ListCounter.qdr(rows) > ConstantProvider.ohc(1))
		{
			result = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc((Hashtable)ListAccess.qdb(rows, ConstantProvider.ohc(1)), StringTable.GetString(736290))));
		}
		return result;
	}

	/// <summary>
	/// Same gate and shape as ReadOptionalSetting, with different query pieces and field entry.
	/// </summary>
	internal static string ReadFallbackSetting(string b, RecordLoader d)
	{
		string query = "";
		ArrayList rows = ListFactory2.qcv();
		string result = "";
		query = StringJoiner.ConcatThree(StringTable.GetString(734159), b, StringTable.GetString(734130));
		if (d.FillRecordMaps(ref rows, StringTable.GetString(734180), StringTable.GetString(734169), query, ConstantProvider.ohc(1) != 0) && ListCounter.qdr(rows) > ConstantProvider.ohc(1))
		{
			result = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc((Hashtable)ListAccess.qdb(rows, ConstantProvider.ohc(1)), StringTable.GetString(734169))));
		}
		return result;
	}

	/// <summary>
	/// Same shape as ReadRegistryValue: it has no row-count gate, trims the value and returns ""
	/// when FillRecordMaps returns false.
	/// </summary>
	internal static string ReadUserSetting(string b, RecordLoader d)
	{
		string query = "";
		ArrayList rows = ListFactory2.qcv();
		string result = "";
		query = StringJoiner.ConcatThree(StringTable.GetString(734105), b, StringTable.GetString(734091));
		if (d.FillRecordMaps(ref rows, StringTable.GetString(734089), StringTable.GetString(734068), query, ConstantProvider.ohc(1) != 0))
		{
			result = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc((Hashtable)ListAccess.qdb(rows, ConstantProvider.ohc(1)), StringTable.GetString(734058))));
		}
		return result;
	}

	/// <summary>
	/// Checks only inputs whose KindReader.pmc value equals ConstantProvider.ohc(2). The input is
	/// compared as given, without opf normalization, and unmatched or null input is returned
	/// unchanged.
	/// </summary>
	internal static string MapPathToTemplate(string b)
	{
		string result = b;
		if (b != null && KindReader.pmc(b) == ConstantProvider.ohc(2))
		{
			if (StringEquality.pmg(b, StringTable.GetString(734029)))
			{
				result = StringTable.GetString(733937);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(734026)))
			{
				result = StringTable.GetString(733892);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(734023)))
			{
				result = StringTable.GetString(733856);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(734005)))
			{
				result = StringTable.GetString(733798);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(734002)))
			{
				result = StringTable.GetString(733920);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(733999)))
			{
				result = StringTable.GetString(733870);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(733952)))
			{
				result = StringTable.GetString(733837);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(733949)))
			{
				result = StringTable.GetString(733752);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(733946)))
			{
				result = StringTable.GetString(733905);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(733943)))
			{
				result = StringTable.GetString(733876);
			}
			else if (StringEquality.pmg(b, StringTable.GetString(733940)))
			{
				result = StringTable.GetString(733772);
			}
		}
		return result;
	}

	/// <summary>
	/// Uses up to three queries that share one rows list. The first looks up b to get primary, the
	/// second looks up d to get secondary, and the third is built from those two. It then joins the
	/// trimmed field 733509 from each returned row with the separator 733491, skips values already
	/// seen, and cuts the tail off the joined text.
	/// </summary>
	internal static string BuildDownloadPath(string b, string d, RecordLoader e)
	{
		string primary = "";
		string secondary = "";
		string text = "";
		string query = "";
		List<string> seen = ListFactory3.qdf();
		ArrayList rows = ListFactory2.qcv();
		query = StringJoiner.ConcatThree(StringTable.GetString(733689), b, StringTable.GetString(733677));
		// primary and secondary are each read only when the row count exceeds
		// ConstantProvider.ohc(1). Otherwise they stay "".
		if (e.FillRecordMaps(ref rows, StringTable.GetString(733675), StringTable.GetString(733664), query, ConstantProvider.ohc(1) != 0) && ListCounter.qdr(rows) > ConstantProvider.ohc(1))
		{
			primary = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc((Hashtable)ListAccess.qdb(rows, ConstantProvider.ohc(1)), StringTable.GetString(733664))));
		}
		query = StringJoiner.ConcatThree(StringTable.GetString(733654), d, StringTable.GetString(733677));
		if (e.FillRecordMaps(ref rows, StringTable.GetString(733636), StringTable.GetString(733664), query, ConstantProvider.ohc(1) != 0) && ListCounter.qdr(rows) > ConstantProvider.ohc(1))
		{
			secondary = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc((Hashtable)ListAccess.qdb(rows, ConstantProvider.ohc(1)), StringTable.GetString(733664))));
		}
		// The first test is on the b argument, not on primary. So a non-empty b whose lookup found
		// no row still goes to one of the later branches, with primary as "".
		if (StringEquality.pmg(b, ""))
		{
			query = StringJoiner.ConcatThree(StringTable.GetString(733615), secondary, StringTable.GetString(733677));
		}
		else if (StringEquality.pmg(secondary, ""))
		{
			query = StringJoiner.ConcatThree(StringTable.GetString(733587), primary, StringTable.GetString(733677));
		}
		else
		{
			string[] pieces = new string[ConstantProvider.ohc(17)];
			pieces[ConstantProvider.ohc(1)] = StringTable.GetString(733587);
			pieces[ConstantProvider.ohc(3)] = primary;
			pieces[ConstantProvider.ohc(2)] = StringTable.GetString(733562);
			pieces[ConstantProvider.ohc(12)] = secondary;
			pieces[ConstantProvider.ohc(13)] = StringTable.GetString(733677);
			query = StringJoiner2.pke(pieces);
		}
		// rows is refilled here from the final query, and only the rows from this call are walked.
		if (e.FillRecordMaps(ref rows, StringTable.GetString(733528), StringTable.GetString(733664), query, ConstantProvider.ohc(1) != 0))
		{
			for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(rows); i = checked(i + ConstantProvider.ohc(3)))
			{
				Hashtable row = (Hashtable)ListAccess.qdb(rows, i);
				// The duplicate check uses the untrimmed string form, but the appended text is
				// trimmed. For example, "x" and "x " both pass the check and both append "x".
				if (!ListContains.qdl(seen, ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(733509)))))
				{
					text = StringJoiner.ConcatThree(text, StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(733509)))), StringTable.GetString(733491));
				}
				// Every value is added to seen, even one already present, so seen can hold
				// repeats. The membership test is unaffected by them.
				ListAdder.qdh(seen, ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(733509))));
			}
		}
		// Text no longer than ConstantProvider.ohc(1) characters, including "" when no rows
		// matched, is returned as is.
		if (StringLength.oox(text) > ConstantProvider.ohc(1))
		{
			// Keeps all but the last ConstantProvider.ohc(3) characters through
			// SubstringFromStart, shortening the tail left after the last appended separator.
			text = ShapeSerialization.SubstringFromStart(text, checked(StringLength.oox(text) - ConstantProvider.ohc(3)));
		}
		return text;
	}
}
