/*
 * Fills and reorders report rows held as ArrayLists of cell values. Two collectors walk the
 * DetailsByIndex and HeadersByIndex dictionaries of Hashtables and copy values from named
 * sub-tables into row slots, with the same ConstantProvider.ohc arguments, so call order decides
 * which one's values remain. MergeSortedPairs compares rows at a fixed stride by a three-cell key
 * and calls AppendListItems to move contents between two row lists in place. MapColumnType
 * normalizes a type name and maps groups of alternatives onto one result. LocalizeValue reads a
 * configuration value for this.Context, and ComputeWeightedScore sums row cells times weights from
 * a built-in table.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Drawing.Drawing2D;
using NorroRix;

internal sealed partial class ReportBuilder3
{
	/// <summary>
	/// Copies fieldKey's values from matching detail entries into row. The list is changed in place
	/// and the ref parameter is never reassigned. row must already hold an item at every slot
	/// written, since the ArrayList indexer throws ArgumentOutOfRangeException rather than growing
	/// the list.
	/// </summary>
	private void CollectMatchingRows(ref ArrayList row, string groupName, string fieldKey)
	{
		Dictionary<int, Hashtable>.KeyCollection.Enumerator enumerator;
		// A null DetailsByIndex leaves row untouched.
		if (this.DetailsByIndex != null)
		{
			// The loop reads keys and then indexes back into the dictionary, so DetailsByIndex
			// must not gain or lose entries meanwhile, or MoveNext throws
			// InvalidOperationException.
			enumerator = this.DetailsByIndex.Keys.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					int current = enumerator.Current;
					Hashtable hashtable = this.DetailsByIndex[current];
					// An entry passes only when StringComparer2.pho on its group value and
					// groupName returns false, the group key is present, and StringIndexOf.qgl
					// returns above -1 for the entry's other field.
					if (!StringComparer2.pho(ObjectToString.ovo(hashtable[StringTable.GetString(185719)]), groupName) && hashtable.ContainsKey(StringTable.GetString(185719)) && StringIndexOf.qgl(ObjectToString.ovo(hashtable[StringTable.GetString(185710)]), StringTable.GetString(185706)) > -1)
					{
						// StringEquality.pmg must also hold on the same group value before any
						// slot is written.
						if (StringEquality.pmg(ObjectToString.ovo(hashtable[StringTable.GetString(185719)]), groupName))
						{
							// A missing sub-table reads as null from the Hashtable, so the cast
							// gives null and the block is skipped; a value of another type would
							// throw InvalidCastException.
							Hashtable hashtable2 = (Hashtable)hashtable[StringTable.GetString(185697)];
							if (hashtable2 != null)
							{
								if (hashtable2.ContainsKey(fieldKey))
								{
									// Each of the thirteen sub-tables writes to its own slot
									// argument. When several entries match, the entry visited
									// later overwrites earlier writes, so the result follows the
									// dictionary's enumeration order.
									row[ConstantProvider.ohc(51)] = ObjectToString.ovo(hashtable2[fieldKey]);
								}
							}
							hashtable2 = (Hashtable)hashtable[StringTable.GetString(185688)];
							if (hashtable2 != null)
							{
								if (hashtable2.ContainsKey(fieldKey))
								{
									row[ConstantProvider.ohc(20)] = ObjectToString.ovo(hashtable2[fieldKey]);
								}
							}
							hashtable2 = (Hashtable)hashtable[StringTable.GetString(185681)];
							if (hashtable2 != null)
							{
								if (hashtable2.ContainsKey(fieldKey))
								{
									row[ConstantProvider.ohc(95)] = ObjectToString.ovo(hashtable2[fieldKey]);
								}
							}
							hashtable2 = (Hashtable)hashtable[StringTable.GetString(185672)];
							if (hashtable2 != null)
							{
								if (hashtable2.ContainsKey(fieldKey))
								{
									row[ConstantProvider.ohc(96)] = ObjectToString.ovo(hashtable2[fieldKey]);
								}
							}
							hashtable2 = (Hashtable)hashtable[StringTable.GetString(185652)];
							if (hashtable2 != null)
							{
								if (hashtable2.ContainsKey(fieldKey))
								{
									row[ConstantProvider.ohc(31)] = ObjectToString.ovo(hashtable2[fieldKey]);
								}
							}
							hashtable2 = (Hashtable)hashtable[StringTable.GetString(185633)];
							if (hashtable2 != null)
							{
								if (hashtable2.ContainsKey(fieldKey))
								{
									row[ConstantProvider.ohc(53)] = ObjectToString.ovo(hashtable2[fieldKey]);
								}
							}
							hashtable2 = (Hashtable)hashtable[StringTable.GetString(185625)];
							if (hashtable2 != null)
							{
								if (hashtable2.ContainsKey(fieldKey))
								{
									row[ConstantProvider.ohc(34)] = ObjectToString.ovo(hashtable2[fieldKey]);
								}
							}
							hashtable2 = (Hashtable)hashtable[StringTable.GetString(185614)];
							if (hashtable2 != null)
							{
								if (hashtable2.ContainsKey(fieldKey))
								{
									row[ConstantProvider.ohc(111)] = ObjectToString.ovo(hashtable2[fieldKey]);
								}
							}
							hashtable2 = (Hashtable)hashtable[StringTable.GetString(185596)];
							if (hashtable2 != null)
							{
								if (hashtable2.ContainsKey(fieldKey))
								{
									row[ConstantProvider.ohc(121)] = ObjectToString.ovo(hashtable2[fieldKey]);
								}
							}
							hashtable2 = (Hashtable)hashtable[StringTable.GetString(185515)];
							if (hashtable2 != null)
							{
								if (hashtable2.ContainsKey(fieldKey))
								{
									row[ConstantProvider.ohc(32)] = ObjectToString.ovo(hashtable2[fieldKey]);
								}
							}
							hashtable2 = (Hashtable)hashtable[StringTable.GetString(185474)];
							if (hashtable2 != null)
							{
								if (hashtable2.ContainsKey(fieldKey))
								{
									row[ConstantProvider.ohc(122)] = ObjectToString.ovo(hashtable2[fieldKey]);
								}
							}
							hashtable2 = (Hashtable)hashtable[StringTable.GetString(185448)];
							if (hashtable2 != null)
							{
								if (hashtable2.ContainsKey(fieldKey))
								{
									row[ConstantProvider.ohc(123)] = ObjectToString.ovo(hashtable2[fieldKey]);
								}
							}
							hashtable2 = (Hashtable)hashtable[StringTable.GetString(185420)];
							if (hashtable2 != null)
							{
								if (hashtable2.ContainsKey(fieldKey))
								{
									row[ConstantProvider.ohc(54)] = ObjectToString.ovo(hashtable2[fieldKey]);
								}
							}
						}
					}
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
	}

	/// <summary>
	/// Fills row from every header entry that passes a marker test, reading one fixed key from up
	/// to seventeen sub-tables. Thirteen are copied as text with the same slot arguments as
	/// CollectMatchingRows, and four are parsed as floats and reformatted. Whichever collector runs
	/// later wins on shared slots.
	/// </summary>
	private void CollectPrimaryRows(ref ArrayList row)
	{
		// text is the single lookup key used in every sub-table below, unlike CollectMatchingRows,
		// which takes its key as a parameter.
		string text = StringTable.GetString(190795);
		if (this.HeadersByIndex != null)
		{
			Dictionary<int, Hashtable>.KeyCollection.Enumerator enumerator = this.HeadersByIndex.Keys.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					int key = enumerator.Current;
					Hashtable header = this.HeadersByIndex[key];
					Hashtable values = (Hashtable)header[StringTable.GetString(190700)];
					// Headers where StringIndexOf.qgl returns -1 or lower are skipped entirely,
					// and nothing from them reaches row.
					if (StringIndexOf.qgl(ObjectToString.ovo(header[StringTable.GetString(190691)]), StringTable.GetString(190607)) <= -1)
					{
						continue;
					}
					// values is reassigned for each sub-table, and the null check covers a
					// sub-table the header lacks.
					if (values != null && values.ContainsKey(text))
					{
						row[ConstantProvider.ohc(51)] = ObjectToString.ovo(values[text]);
					}
					values = (Hashtable)header[StringTable.GetString(189434)];
					if (values != null && values.ContainsKey(text))
					{
						row[ConstantProvider.ohc(20)] = ObjectToString.ovo(values[text]);
					}
					values = (Hashtable)header[StringTable.GetString(189373)];
					if (values != null && values.ContainsKey(text))
					{
						row[ConstantProvider.ohc(95)] = ObjectToString.ovo(values[text]);
					}
					values = (Hashtable)header[StringTable.GetString(188437)];
					if (values != null && values.ContainsKey(text))
					{
						row[ConstantProvider.ohc(96)] = ObjectToString.ovo(values[text]);
					}
					values = (Hashtable)header[StringTable.GetString(190462)];
					if (values != null && values.ContainsKey(text))
					{
						row[ConstantProvider.ohc(31)] = ObjectToString.ovo(values[text]);
					}
					values = (Hashtable)header[StringTable.GetString(190437)];
					if (values != null && values.ContainsKey(text))
					{
						row[ConstantProvider.ohc(53)] = ObjectToString.ovo(values[text]);
					}
					values = (Hashtable)header[StringTable.GetString(190423)];
					if (values != null && values.ContainsKey(text))
					{
						row[ConstantProvider.ohc(34)] = ObjectToString.ovo(values[text]);
					}
					values = (Hashtable)header[StringTable.GetString(190386)];
					if (values != null && values.ContainsKey(text))
					{
						row[ConstantProvider.ohc(111)] = ObjectToString.ovo(values[text]);
					}
					values = (Hashtable)header[StringTable.GetString(190368)];
					if (values != null && values.ContainsKey(text))
					{
						row[ConstantProvider.ohc(121)] = ObjectToString.ovo(values[text]);
					}
					values = (Hashtable)header[StringTable.GetString(190326)];
					if (values != null && values.ContainsKey(text))
					{
						row[ConstantProvider.ohc(32)] = ObjectToString.ovo(values[text]);
					}
					values = (Hashtable)header[StringTable.GetString(190310)];
					if (values != null && values.ContainsKey(text))
					{
						row[ConstantProvider.ohc(122)] = ObjectToString.ovo(values[text]);
					}
					values = (Hashtable)header[StringTable.GetString(190301)];
					if (values != null && values.ContainsKey(text))
					{
						row[ConstantProvider.ohc(123)] = ObjectToString.ovo(values[text]);
					}
					values = (Hashtable)header[StringTable.GetString(190264)];
					if (values != null && values.ContainsKey(text))
					{
						row[ConstantProvider.ohc(54)] = ObjectToString.ovo(values[text]);
					}
					values = (Hashtable)header[StringTable.GetString(190253)];
					if (values != null && values.ContainsKey(text))
					{
						// The four numeric columns pass through NumberParser2.ParseFloat and then
						// FormatFloat with one shared format string, so all four come out in that
						// format whatever text was stored.
						row[ConstantProvider.ohc(35)] = NumberParser2.FormatFloat(NumberParser2.ParseFloat(ObjectToString.ovo(values[text])), StringTable.GetString(190240));
					}
					values = (Hashtable)header[StringTable.GetString(190237)];
					if (values != null && values.ContainsKey(text))
					{
						row[ConstantProvider.ohc(21)] = NumberParser2.FormatFloat(NumberParser2.ParseFloat(ObjectToString.ovo(values[text])), StringTable.GetString(190240));
					}
					values = (Hashtable)header[StringTable.GetString(190209)];
					if (values != null && values.ContainsKey(text))
					{
						row[ConstantProvider.ohc(41)] = NumberParser2.FormatFloat(NumberParser2.ParseFloat(ObjectToString.ovo(values[text])), StringTable.GetString(190240));
					}
					values = (Hashtable)header[StringTable.GetString(190174)];
					if (values != null && values.ContainsKey(text))
					{
						row[ConstantProvider.ohc(14)] = NumberParser2.FormatFloat(NumberParser2.ParseFloat(ObjectToString.ovo(values[text])), StringTable.GetString(190240));
					}
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
	}

	/// <summary>
	/// Compares rows at a fixed stride by a three-cell key. When a pair's ordering result exceeds
	/// the threshold, it calls AppendListItems, so contents move between the two lists while the
	/// outer list's references keep their positions.
	/// </summary>
	private void MergeSortedPairs(ref ArrayList rows)
	{
		// i and j share one start offset and one stride, so only rows on that stride are compared,
		// each against every later one.
		int i = ConstantProvider.ohc(1);
		// checked arithmetic makes an overflow throw OverflowException instead of wrapping.
		while (i < checked(rows.Count - ConstantProvider.ohc(3)))
		{
			for (int j = checked(i + ConstantProvider.ohc(3)); j < rows.Count; j = checked(j + ConstantProvider.ohc(3)))
			{
				// Both lists are re-read on each inner pass, so after contents move into rows[i]
				// the following comparisons use its new key.
				ArrayList current = (ArrayList)rows[i];
				ArrayList other = (ArrayList)rows[j];
				// The key is three cells joined by StringJoiner.ConcatThree, and both rows must
				// reach the largest of those indices or the indexer throws.
				string currentKey = StringJoiner.ConcatThree(ObjectToString.ovo(current[ConstantProvider.ohc(18)]), ObjectToString.ovo(current[ConstantProvider.ohc(40)]), ObjectToString.ovo(current[ConstantProvider.ohc(126)]));
				string otherKey = StringJoiner.ConcatThree(ObjectToString.ovo(other[ConstantProvider.ohc(18)]), ObjectToString.ovo(other[ConstantProvider.ohc(40)]), ObjectToString.ovo(other[ConstantProvider.ohc(126)]));
				// Pairs whose StringOrdering.opp result is at or below ConstantProvider.ohc(1) are
				// left as they are.
				if (StringOrdering.opp(currentKey, otherKey) <= ConstantProvider.ohc(1))
				{
					continue;
				}
				this.AppendListItems(current, other);
			}
			i = checked(i + ConstantProvider.ohc(3));
		}
	}

	/// <summary>
	/// Replaces first's contents with second's, then refills second from the list that
	/// SelfInstanceHolder043.qpz returned for first. Both foreach loops cast each item to string,
	/// so a non-string item throws InvalidCastException, while null items pass.
	/// </summary>
	private void AppendListItems(ArrayList first, ArrayList second)
	{
		// This call has to come before first.Clear(), because second is refilled from its result
		// afterwards.
		ArrayList arrayList = SelfInstanceHolder043.qpz(first);
		first.Clear();
		foreach (string text in second)
		{
			first.Add(text);
		}
		second.Clear();
		foreach (string text2 in arrayList)
		{
			second.Add(text2);
		}
	}

	/// <summary>
	/// Normalizes value through InputValidator.opf and StringTrimmer.pmy, then tests it with
	/// StringEquality.pmg against twelve groups of one to four alternatives, each group having one
	/// result. The first matching group wins.
	/// </summary>
	private string MapColumnType(string value)
	{
		// This empty string is always replaced, since every branch assigns result.
		string result = "";
		value = InputValidator.opf(value);
		value = StringTrimmer.pmy(value);
		if (StringEquality.pmg(value, StringTable.GetString(195580)) || StringEquality.pmg(value, StringTable.GetString(195506)))
		{
			result = StringTable.GetString(195030);
		}
		else if (StringEquality.pmg(value, StringTable.GetString(195013)) || StringEquality.pmg(value, StringTable.GetString(194729)))
		{
			result = StringTable.GetString(194727);
		}
		else if (StringEquality.pmg(value, StringTable.GetString(196269)) || StringEquality.pmg(value, StringTable.GetString(193285)))
		{
			result = StringTable.GetString(193283);
		}
		else if (StringEquality.pmg(value, StringTable.GetString(193198)) || StringEquality.pmg(value, StringTable.GetString(194270)))
		{
			result = StringTable.GetString(194268);
		}
		else if (StringEquality.pmg(value, StringTable.GetString(194265)) || StringEquality.pmg(value, StringTable.GetString(194262)) || StringEquality.pmg(value, StringTable.GetString(194239)) || StringEquality.pmg(value, StringTable.GetString(194237)))
		{
			result = StringTable.GetString(194234);
		}
		else if (StringEquality.pmg(value, StringTable.GetString(194231)) || StringEquality.pmg(value, StringTable.GetString(194228)))
		{
			result = StringTable.GetString(194226);
		}
		else if (StringEquality.pmg(value, StringTable.GetString(194204)))
		{
			result = StringTable.GetString(194201);
		}
		else if (StringEquality.pmg(value, StringTable.GetString(194198)) || StringEquality.pmg(value, StringTable.GetString(194195)))
		{
			result = StringTable.GetString(194188);
		}
		else if (StringEquality.pmg(value, StringTable.GetString(194150)))
		{
			result = StringTable.GetString(194115);
		}
		else if (StringEquality.pmg(value, StringTable.GetString(194018)) || StringEquality.pmg(value, StringTable.GetString(131440)))
		{
			result = StringTable.GetString(132356);
		}
		else if (StringEquality.pmg(value, StringTable.GetString(132320)) || StringEquality.pmg(value, StringTable.GetString(132307)))
		{
			result = StringTable.GetString(132278);
		}
		else if (StringEquality.pmg(value, StringTable.GetString(132262)) || StringEquality.pmg(value, StringTable.GetString(132259)))
		{
			result = StringTable.GetString(132256);
		}
		else
		{
			// Unmatched input comes back in its normalized form, not as it was passed in.
			result = value;
		}
		return result;
	}

	/// <summary>
	/// The lookup and any fallback are done by PathResolver.ReadConfigOrDefault against
	/// this.Context.
	/// </summary>
	private string LocalizeValue(string key)
	{
		return PathResolver.ReadConfigOrDefault(key, this.Context);
	}

	/// <summary>
	/// Sums row cells times weights parsed from a built-in table, with each weight divided by
	/// divisor. For example, if ParseFloat gives 2 for a cell and 50 for its weight with divisor
	/// 100, that step adds 2 × 0.5 = 1.
	/// </summary>
	private float ComputeWeightedScore(ArrayList row, float divisor)
	{
		float num2 = ConstantProvider.ohe(0);
		float num = ConstantProvider.ohe(0);
		float weight = ConstantProvider.ohe(0);
		// Only fifteen of the table's slots are filled, and the rest stay null.
		string[] array = new string[ConstantProvider.ohc(52)];
		array[ConstantProvider.ohc(1)] = StringTable.GetString(132127);
		array[ConstantProvider.ohc(3)] = StringTable.GetString(132105);
		array[ConstantProvider.ohc(2)] = StringTable.GetString(138223);
		array[ConstantProvider.ohc(12)] = StringTable.GetString(138199);
		array[ConstantProvider.ohc(13)] = StringTable.GetString(138180);
		array[ConstantProvider.ohc(17)] = StringTable.GetString(138161);
		array[ConstantProvider.ohc(18)] = StringTable.GetString(138129);
		array[ConstantProvider.ohc(19)] = StringTable.GetString(138111);
		array[ConstantProvider.ohc(15)] = StringTable.GetString(138080);
		array[ConstantProvider.ohc(16)] = StringTable.GetString(138046);
		array[ConstantProvider.ohc(4)] = StringTable.GetString(138015);
		array[ConstantProvider.ohc(35)] = StringTable.GetString(137997);
		array[ConstantProvider.ohc(22)] = StringTable.GetString(137979);
		array[ConstantProvider.ohc(21)] = StringTable.GetString(137940);
		array[ConstantProvider.ohc(41)] = StringTable.GetString(137782);
		// The loop walks row from ConstantProvider.ohc(42) at a fixed stride and stops short of
		// the row's end. Each weight comes from the table at the matching offset, which must lie
		// within the table's length or the access throws IndexOutOfRangeException.
		for (int num3 = ConstantProvider.ohc(42); num3 < checked(row.Count - ConstantProvider.ohc(2)); num3 = checked(num3 + ConstantProvider.ohc(3)))
		{
			num2 = NumberParser2.ParseFloat(ObjectToString.ovo(row[num3]));
			// divisor is a float, so zero does not throw; the division yields infinity, or NaN for
			// a zero weight.
			weight = NumberParser2.ParseFloat(array[checked(num3 - ConstantProvider.ohc(42))]) / divisor;
			num2 *= weight;
			num += num2;
		}
		// When SelfInstanceHolder101.qul returns true for the sum, the sum becomes zero before
		// rounding.
		if (SelfInstanceHolder101.qul(num))
		{
			num = ConstantProvider.ohe(0);
		}
		// Rounder.qih takes ConstantProvider.ohc(1) as its second argument, and the cast brings
		// its result back to float.
		num = (float)Rounder.qih(num, ConstantProvider.ohc(1));
		return num;
	}
}
