/*
 * Turns raw input into report text in three ways. NormalizeLocale maps a value through alias
 * tables to a prefix plus code and returns it only when the result is in an allowed set.
 * LookupBand maps a numeric amount to a band label for a given kind. BuildRows reads labelled
 * amounts from a hashtable, packs them into numbered slots that each hold up to a fixed capacity,
 * and renders one delimited row per slot through BuildDetailRows. The class fields isExtended and
 * lastHeader carry state across calls, and BuildRows reads its thresholds from Options before any
 * measurement runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed partial class ReportBuilder2
{
	/// <summary>
	/// Returns either one of eight allowed strings or an empty string. The value is cleaned,
	/// reduced to one of four canonical codes, given a prefix chosen from variant and context, and
	/// then checked against an allowlist.
	/// </summary>
	private string NormalizeLocale(string value, string context, string variant)
	{
		string result = "";
		string prefix = "";
		string code = "";
		// Sanitizing and then trimming comes first because every later test is exact string
		// equality, so leftover padding would miss every alias.
		value = InputValidator.Sanitize(value);
		value = StringTrimmer.Trim(value);
		// Only outside extended mode, a value longer than the constant whose leading slice matches
		// either of two entries is cut to a tail that is one constant shorter. In extended mode
		// those two entries appear in the first alias list instead.
		if (StringLength.Of(value) > ConstantProvider.GetInt(3) && !isExtended)
		{
			// Both slices use identical bounds, so this is one slice compared against two entries.
			if (StringEquality.AreEqual(StringSlicer.Slice(value, ConstantProvider.GetInt(1), ConstantProvider.GetInt(3)), StringTable.GetString(258644)) || StringEquality.AreEqual(StringSlicer.Slice(value, ConstantProvider.GetInt(1), ConstantProvider.GetInt(3)), StringTable.GetString(258636)))
			{
				value = StringSlicer.Slice(value, ConstantProvider.GetInt(3), checked(StringLength.Of(value) - ConstantProvider.GetInt(3)));
			}
		}
		// These alias tests are separate ifs, not an else chain, so a value rewritten by one test
		// is seen by the next. The order of the blocks therefore matters.
		if (isExtended)
		{
			if (StringEquality.AreEqual(value, StringTable.GetString(258634)) || StringEquality.AreEqual(value, StringTable.GetString(258632)) || StringEquality.AreEqual(value, StringTable.GetString(199639)) || StringEquality.AreEqual(value, StringTable.GetString(258636)) || StringEquality.AreEqual(value, StringTable.GetString(199637)) || StringEquality.AreEqual(value, StringTable.GetString(199539)) || StringEquality.AreEqual(value, StringTable.GetString(199502)) || StringEquality.AreEqual(value, StringTable.GetString(258644)) || StringEquality.AreEqual(value, StringTable.GetString(199500)))
			{
				value = StringTable.GetString(258644);
			}
			// A value matching entry 199498 becomes 199331 here, then matches 199331 in the next
			// test and ends as 199301. No value leaves extended mode as 199331.
			if (StringEquality.AreEqual(value, StringTable.GetString(199498)) || StringEquality.AreEqual(value, StringTable.GetString(199339)))
			{
				value = StringTable.GetString(199331);
			}
			if (StringEquality.AreEqual(value, StringTable.GetString(199323)) || StringEquality.AreEqual(value, StringTable.GetString(199315)) || StringEquality.AreEqual(value, StringTable.GetString(199310)) || StringEquality.AreEqual(value, StringTable.GetString(199331)))
			{
				value = StringTable.GetString(199301);
			}
			if (StringEquality.AreEqual(value, StringTable.GetString(199292)) || StringEquality.AreEqual(value, StringTable.GetString(199290)) || StringEquality.AreEqual(value, StringTable.GetString(199285)))
			{
				value = StringTable.GetString(199639);
			}
		}
		// Only the four canonical entries set code. Any other value leaves code empty, so the
		// value passes through unchanged to the allowlist check below.
		if (StringEquality.AreEqual(value, StringTable.GetString(258644)))
		{
			code = StringTable.GetString(258644);
		}
		else if (StringEquality.AreEqual(value, StringTable.GetString(199278)) || StringEquality.AreEqual(value, StringTable.GetString(199275)) || StringEquality.AreEqual(value, StringTable.GetString(199331)))
		{
			code = StringTable.GetString(199331);
		}
		else if (StringEquality.AreEqual(value, StringTable.GetString(199301)))
		{
			code = StringTable.GetString(199301);
		}
		else if (StringEquality.AreEqual(value, StringTable.GetString(199639)))
		{
			code = StringTable.GetString(199639);
		}
		// The alternate prefix is used when either the variant matches one of three entries or the
		// context matches one of two. Every other combination gets the default prefix.
		if (StringEquality.AreEqual(variant, StringTable.GetString(199272)) || StringEquality.AreEqual(variant, StringTable.GetString(202888)) || StringEquality.AreEqual(variant, StringTable.GetString(202886)) || StringEquality.AreEqual(context, StringTable.GetString(202884)) || StringEquality.AreEqual(context, StringTable.GetString(202880)))
		{
			prefix = StringTable.GetString(258636);
		}
		else
		{
			prefix = StringTable.GetString(258644);
		}
		// Prefix is always assigned from a table entry, so in practice it is the empty code that
		// selects the passthrough of the cleaned value.
		if (StringEquality.AreEqual(prefix, "") || StringEquality.AreEqual(code, ""))
		{
			result = value;
		}
		else
		{
			result = StringAppender.Append(prefix, code);
		}
		// This allowlist holds only when the result equals none of the eight entries, and then the
		// result is blanked. A passthrough value therefore survives only if it is itself allowed.
		if (StringComparer2.Differs(result, StringTable.GetString(202878)) && StringComparer2.Differs(result, StringTable.GetString(202860)) && StringComparer2.Differs(result, StringTable.GetString(202855)) && StringComparer2.Differs(result, StringTable.GetString(202850)) && StringComparer2.Differs(result, StringTable.GetString(202847)) && StringComparer2.Differs(result, StringTable.GetString(202842)) && StringComparer2.Differs(result, StringTable.GetString(202839)) && StringComparer2.Differs(result, StringTable.GetString(202836)))
		{
			result = "";
		}
		return result;
	}

	/// <summary>
	/// Picks a band label for amount according to kind. The amount is parsed again for each
	/// comparison, and an unrecognised kind returns an empty string.
	/// </summary>
	private string LookupBand(string kind, string amount)
	{
		string text = "";
		if (StringEquality.AreEqual(kind, StringTable.GetString(204584)))
		{
			// Each branch tests a half-open range that includes its low bound and excludes its
			// high bound. An amount exactly equal to GetDouble(82) fails the second branch's upper
			// bound and falls into the third band.
			if (NumberParser2.ParseFloat(amount) < ConstantProvider.GetDouble(194))
			{
				text = StringTable.GetString(204558);
			}
			else if (NumberParser2.ParseFloat(amount) >= ConstantProvider.GetDouble(194) && NumberParser2.ParseFloat(amount) < ConstantProvider.GetDouble(82))
			{
				text = StringTable.GetString(204549);
			}
			else if (NumberParser2.ParseFloat(amount) >= ConstantProvider.GetDouble(82) && NumberParser2.ParseFloat(amount) < ConstantProvider.GetDouble(195))
			{
				text = StringTable.GetString(204519);
			}
			else if (NumberParser2.ParseFloat(amount) >= ConstantProvider.GetDouble(195) && NumberParser2.ParseFloat(amount) < ConstantProvider.GetDouble(196))
			{
				text = StringTable.GetString(204504);
			}
			else if (NumberParser2.ParseFloat(amount) >= ConstantProvider.GetDouble(196) && NumberParser2.ParseFloat(amount) < ConstantProvider.GetDouble(197))
			{
				text = StringTable.GetString(204490);
			}
			else if (NumberParser2.ParseFloat(amount) >= ConstantProvider.GetDouble(197) && NumberParser2.ParseFloat(amount) < ConstantProvider.GetDouble(198))
			{
				text = StringTable.GetString(204475);
			}
			else if (NumberParser2.ParseFloat(amount) >= ConstantProvider.GetDouble(198) && NumberParser2.ParseFloat(amount) < ConstantProvider.GetDouble(199))
			{
				text = StringTable.GetString(204461);
			}
			else if (NumberParser2.ParseFloat(amount) >= ConstantProvider.GetDouble(199) && NumberParser2.ParseFloat(amount) < ConstantProvider.GetDouble(200))
			{
				text = StringTable.GetString(211184);
			}
			else if (NumberParser2.ParseFloat(amount) >= ConstantProvider.GetDouble(200))
			{
				text = StringTable.GetString(215037);
			}
		}
		else if (StringEquality.AreEqual(kind, StringTable.GetString(214912)) || StringEquality.AreEqual(kind, StringTable.GetString(214892)))
		{
			// These two kinds share one label set and use the same thresholds as the first kind,
			// with different label entries.
			if (NumberParser2.ParseFloat(amount) < ConstantProvider.GetDouble(194))
			{
				text = StringTable.GetString(214837);
			}
			else if (NumberParser2.ParseFloat(amount) >= ConstantProvider.GetDouble(194) && NumberParser2.ParseFloat(amount) < ConstantProvider.GetDouble(82))
			{
				text = StringTable.GetString(214828);
			}
			else if (NumberParser2.ParseFloat(amount) >= ConstantProvider.GetDouble(82) && NumberParser2.ParseFloat(amount) < ConstantProvider.GetDouble(195))
			{
				text = StringTable.GetString(214814);
			}
			else if (NumberParser2.ParseFloat(amount) >= ConstantProvider.GetDouble(195) && NumberParser2.ParseFloat(amount) < ConstantProvider.GetDouble(196))
			{
				text = StringTable.GetString(214799);
			}
			else if (NumberParser2.ParseFloat(amount) >= ConstantProvider.GetDouble(196) && NumberParser2.ParseFloat(amount) < ConstantProvider.GetDouble(197))
			{
				text = StringTable.GetString(214598);
			}
			else if (NumberParser2.ParseFloat(amount) >= ConstantProvider.GetDouble(197) && NumberParser2.ParseFloat(amount) < ConstantProvider.GetDouble(198))
			{
				text = StringTable.GetString(214583);
			}
			else if (NumberParser2.ParseFloat(amount) >= ConstantProvider.GetDouble(198) && NumberParser2.ParseFloat(amount) < ConstantProvider.GetDouble(199))
			{
				text = StringTable.GetString(214569);
			}
			else if (NumberParser2.ParseFloat(amount) >= ConstantProvider.GetDouble(199) && NumberParser2.ParseFloat(amount) < ConstantProvider.GetDouble(200))
			{
				text = StringTable.GetString(214548);
			}
			else if (NumberParser2.ParseFloat(amount) >= ConstantProvider.GetDouble(200))
			{
				text = StringTable.GetString(214321);
			}
		}
		// An amount that satisfies no branch also leaves text empty.
		return text;
	}

	/// <summary>
	/// Returns rendered rows, or an empty list when the first measurement fails or the first amount
	/// is empty. The special first amount short-circuits to BuildDetailRows. Otherwise amounts are
	/// distributed over slots whose capacity is GetDouble(92) and rendered one row per slot.
	/// </summary>
	internal ArrayList BuildRows(Hashtable values, string culture, string source, double start, double limit, double width, double step, string profile, string caption, string title, string column, string name, string suffix, double height, float scale)
	{
		// filledSlots counts slots known to be full. The measured branch also uses it as the key
		// of the slot to top up.
		int filledSlots = ConstantProvider.GetInt(1);
		double slotValue = ConstantProvider.GetDouble(0);
		double remainder = ConstantProvider.GetDouble(0);
		// baseValue and offset keep these defaults when no threshold entry matches the normalized
		// culture.
		double baseValue = ConstantProvider.GetDouble(116);
		double excess = ConstantProvider.GetDouble(0);
		string text = "";
		string amount = "";
		ArrayList rows = ListFactory2.Create();
		int slotCount = ConstantProvider.GetInt(1);
		int slotIndex = ConstantProvider.GetInt(1);
		double upperValue = ConstantProvider.GetDouble(0);
		double offset = ConstantProvider.GetDouble(195);
		ArrayList slot = ListFactory2.Create();
		int index = ConstantProvider.GetInt(1);
		int counter = ConstantProvider.GetInt(1);
		double firstResult = ConstantProvider.GetDouble(0);
		double loopResult = ConstantProvider.GetDouble(0);
		Hashtable flags = HashtableFactory.Create();
		string label = "";
		string unit = "";
		ArrayList detail;
		string[] parts;
		// Maps a stringified slot number to a list that holds the label at position GetInt(1) and
		// the fill amount as text at position GetInt(3).
		SortedDictionary<string, ArrayList> slots = SelfInstanceHolder183.Create();
		bool useAlternate = StringEquality.AreEqual(ConfigReader.Read(Options.Settings, profile), StringTable.GetString(214144));
		// The alternate threshold table is used only when the profile setting and the report mode
		// both match. If the culture is missing from that table, the defaults stay and Settings is
		// not consulted as a fallback.
		if (useAlternate && StringEquality.AreEqual(Options.ReportMode, StringTable.GetString(214134)))
		{
			if (KeyChecker.Contains(Options.AlternateThresholds, CultureTags.NormalizeCulture(culture)))
			{
				Hashtable entry = (Hashtable)HashtableReader.Read(Options.AlternateThresholds, CultureTags.NormalizeCulture(culture));
				baseValue = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(214096))));
				// offset is the stored setting divided by GetDouble(6). Both tables are read with
				// the same two keys.
				offset = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Read(entry, StringTable.GetString(214088)))) / ConstantProvider.GetDouble(6);
			}
		}
		else if (KeyChecker.Contains(Options.Settings, CultureTags.NormalizeCulture(culture)))
		{
			Hashtable entry2 = (Hashtable)HashtableReader.Read(Options.Settings, CultureTags.NormalizeCulture(culture));
			baseValue = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Read(entry2, StringTable.GetString(214096))));
			offset = NumberParser2.ParseDouble(ObjectToString.Convert(HashtableReader.Read(entry2, StringTable.GetString(214088)))) / ConstantProvider.GetDouble(6);
		}
		// The four flag entries are reset to the same value here and again before each output row,
		// then cleared at the end.
		HashtableWriter.Write(flags, StringTable.GetString(214080), StringTable.GetString(214061));
		HashtableWriter.Write(flags, StringTable.GetString(214059), StringTable.GetString(214061));
		HashtableWriter.Write(flags, StringTable.GetString(214049), StringTable.GetString(214061));
		HashtableWriter.Write(flags, StringTable.GetString(214043), StringTable.GetString(214061));
		// The measurer sees the resolver and options of this builder, so thresholds and
		// measurements come from the same configuration.
		MeasurementSet measurements = new MeasurementSet();
		measurements.Primary = Resolver;
		measurements.ScanModel = Options;
		try
		{
			index = ConstantProvider.GetInt(3);
			for (; index < ConstantProvider.GetInt(21); index = checked(index + ConstantProvider.GetInt(3)))
			{
				text = StringAppender.Append(StringTable.GetString(214037), IntToString.Convert(ref index));
			}
			// If the first measurement fails, nothing is read from values and the empty rows list
			// is returned.
			if (measurements.TryMeasure(culture, source, start, limit, baseValue, ref firstResult, profile))
			{
				label = ObjectToString.Convert(HashtableReader.Read(values, StringTable.GetString(220159)));
				amount = ObjectToString.Convert(HashtableReader.Read(values, StringTable.GetString(220153)));
				unit = ObjectToString.Convert(HashtableReader.Read(values, StringTable.GetString(220147)));
				// A first amount equal to either special entry skips slot packing entirely.
				// BuildDetailRows then gets index -1 and the first label.
				if (StringEquality.AreEqual(amount, StringTable.GetString(220135)) || StringEquality.AreEqual(amount, StringTable.GetString(221599)))
				{
					rows = BuildDetailRows(name, unit, profile, column, caption, title, suffix, label, height, -1, scale);
					return rows;
				}
				// An empty first amount also yields no slots and no rows.
				if (StringComparer2.Differs(amount, ""))
				{
					// Each iteration reads a label key and an amount key, both built from the same
					// table prefix. The amount key number is offset from the label key number by
					// one constant step.
					index = ConstantProvider.GetInt(128);
					for (; index < ConstantProvider.GetInt(38); index = checked(index + ConstantProvider.GetInt(13)))
					{
						text = StringAppender.Append(StringTable.GetString(221594), IntToString.Convert(ref index));
						label = ObjectToString.Convert(HashtableReader.Read(values, text));
						counter = checked(index + ConstantProvider.GetInt(3));
						text = StringAppender.Append(StringTable.GetString(221594), IntToString.Convert(ref counter));
						amount = ObjectToString.Convert(HashtableReader.Read(values, text));
						label = StringTrimmer.Trim(label);
						label = InputValidator.Sanitize(label);
						amount = StringTrimmer.Trim(amount);
						// Every path through this special-amount branch ends the loop. The
						// measured amount is spread over new slots and no later pairs are read.
						if (StringEquality.AreEqual(amount, StringTable.GetString(220135)) || StringEquality.AreEqual(amount, StringTable.GetString(221599)))
						{
							if (!measurements.TryMeasure(culture, source, start, limit, baseValue, ref loopResult, profile))
							{
								break;
							}
							// The partial slot at filledSlots is topped up to capacity first. The
							// new slots then start after it.
							slotIndex = filledSlots;
							slotValue = ConstantProvider.GetDouble(0);
							if (SelfInstanceHolder184.ContainsKey(slots, IntToString.Convert(ref slotIndex)))
							{
								slot = SelfInstanceHolder185.Get(slots, IntToString.Convert(ref slotIndex));
								slotValue = NumberParser2.ParseDouble(ObjectToString.Convert(ListAccess.Get(slot, ConstantProvider.GetInt(3))));
								if (slotValue < ConstantProvider.GetDouble(92) && slotValue > ConstantProvider.GetDouble(0))
								{
									// The label is replaced only when the existing fill is not
									// above GetDouble(201). A larger partial fill keeps its
									// previous label.
									if (!(slotValue > ConstantProvider.GetDouble(201)))
									{
										ListItemSetter.Set(slot, ConstantProvider.GetInt(1), label);
									}
									slotValue = ConstantProvider.GetDouble(92) - slotValue;
									ListItemSetter.Set(slot, ConstantProvider.GetInt(3), StringTable.GetString(221590));
									filledSlots = checked(filledSlots + ConstantProvider.GetInt(3));
									slotIndex = checked(slotIndex + ConstantProvider.GetInt(3));
								}
								else
								{
									slotIndex = checked(slotIndex + ConstantProvider.GetInt(3));
									slotValue = ConstantProvider.GetDouble(0);
								}
							}
							// slotCount is the number of step-sized units in the measured value
							// beyond offset, plus one constant. excess is what lies beyond the
							// last whole unit, rounded to two digits.
							slotCount = checked((int)SelfInstanceHolder010.Apply((loopResult - offset) / step) + ConstantProvider.GetInt(3));
							excess = loopResult - checked(slotCount - ConstantProvider.GetInt(3)) * step - offset;
							excess = Rounder.Round(excess, ConstantProvider.GetInt(2));
							// A small or negative excess drops one slot, and that excess is folded
							// into the last slot in the loop below.
							if (excess < ConstantProvider.GetDouble(201))
							{
								slotCount = checked(slotCount - ConstantProvider.GetInt(3));
							}
							// Slots already full are not created again, so only the shortfall is
							// added.
							slotCount = checked(slotCount - filledSlots);
							// With too few slots to add, a single slot holds just the excess.
							if (slotCount < ConstantProvider.GetInt(3))
							{
								SelfInstanceHolder186.Add(slots, IntToString.Convert(ref slotIndex), ListFactory2.Create());
								slot = SelfInstanceHolder185.Get(slots, IntToString.Convert(ref slotIndex));
								ListAppender.Append(slot, label);
								ListAppender.Append(slot, SelfInstanceHolder020.Format(ref excess));
								break;
							}
							counter = ConstantProvider.GetInt(3);
							for (; counter <= slotCount; counter = checked(counter + ConstantProvider.GetInt(3)))
							{
								slotValue = ConstantProvider.GetDouble(92);
								SelfInstanceHolder186.Add(slots, IntToString.Convert(ref slotIndex), ListFactory2.Create());
								slot = SelfInstanceHolder185.Get(slots, IntToString.Convert(ref slotIndex));
								// The last slot is adjusted. A low excess is added to the full
								// capacity, and an excess above GetDouble(202) replaces it.
								if (counter == slotCount && excess < ConstantProvider.GetDouble(201))
								{
									// excess is narrowed to float before it is added, so this
									// total carries float precision.
									slotValue += (float)excess;
								}
								else if (counter == slotCount && excess > ConstantProvider.GetDouble(202))
								{
									slotValue = (float)excess;
								}
								ListAppender.Append(slot, label);
								ListAppender.Append(slot, SelfInstanceHolder020.Format(ref slotValue));
								slotIndex = checked(slotIndex + ConstantProvider.GetInt(3));
							}
							break;
						}
						// The scan starts from the first slot number every time, so an amount
						// always goes into the lowest-numbered slot that is not full.
						slotIndex = ConstantProvider.GetInt(1);
						counter = ConstantProvider.GetInt(1);
						filledSlots = ConstantProvider.GetInt(1);
						// This scan finds the first slot, in slot number order, that is not yet full.
						// That slot receives the next amount.
						SortedDictionary<string, ArrayList>.KeyCollection.Enumerator enumerator = SelfInstanceHolder188.GetEnumerator(SelfInstanceHolder187.Keys(slots));
						try
						{
							while (SelfInstanceHolder190.MoveNext(ref enumerator))
							{
								string currentKey = SelfInstanceHolder189.Current(ref enumerator);
								slotValue = ConstantProvider.GetDouble(0);
								// The slot is fetched by counter rather than by the enumerated
								// key, so keys must run consecutively from the starting number for
								// this lookup to find them.
								slot = SelfInstanceHolder185.Get(slots, IntToString.Convert(ref counter));
								slotValue = NumberParser2.ParseDouble(ObjectToString.Convert(ListAccess.Get(slot, ConstantProvider.GetInt(3))));
								if (slotValue < ConstantProvider.GetDouble(92))
								{
									slotIndex = counter;
									break;
								}
								counter = checked(counter + ConstantProvider.GetInt(3));
								filledSlots = checked(filledSlots + ConstantProvider.GetInt(3));
								slotIndex = checked(slotIndex + ConstantProvider.GetInt(3));
							}
						}
						finally
						{
							enumerator.Dispose();
						}
						// A fill equal to capacity means every scanned slot is full. slotIndex has
						// then advanced past them, and the amount starts a fresh slot from zero.
						if (slotValue == ConstantProvider.GetDouble(92))
						{
							slotValue = ConstantProvider.GetDouble(0);
						}
						if (!SelfInstanceHolder184.ContainsKey(slots, IntToString.Convert(ref slotIndex)))
						{
							SelfInstanceHolder186.Add(slots, IntToString.Convert(ref slotIndex), ListFactory2.Create());
						}
						slot = SelfInstanceHolder185.Get(slots, IntToString.Convert(ref slotIndex));
						// A new slot is padded with two empty items so the positional setters
						// below have items to overwrite.
						if (ListCounter.Count(slot) < ConstantProvider.GetInt(2))
						{
							ListAppender.Append(slot, "");
							ListAppender.Append(slot, "");
						}
						// An empty amount adds a header built from name and unit to the lastHeader
						// field, which persists across calls.
						if (StringEquality.AreEqual(StringTrimmer.Trim(amount), ""))
						{
							string[] headerParts = new string[ConstantProvider.GetInt(17)];
							headerParts[ConstantProvider.GetInt(1)] = StringTable.GetString(221588);
							headerParts[ConstantProvider.GetInt(3)] = name;
							headerParts[ConstantProvider.GetInt(2)] = StringTable.GetString(221279);
							headerParts[ConstantProvider.GetInt(12)] = unit;
							headerParts[ConstantProvider.GetInt(13)] = StringTable.GetString(221263);
							string header = StringJoiner2.Join(headerParts);
							// The header is appended only when the search result is below the
							// constant, which keeps repeat calls from adding the same header
							// again.
							if (StringIndexOf.Find(lastHeader, header) < ConstantProvider.GetInt(1))
							{
								string[] newHeaderParts = new string[ConstantProvider.GetInt(18)];
								newHeaderParts[ConstantProvider.GetInt(1)] = lastHeader;
								newHeaderParts[ConstantProvider.GetInt(3)] = StringTable.GetString(221588);
								newHeaderParts[ConstantProvider.GetInt(2)] = name;
								newHeaderParts[ConstantProvider.GetInt(12)] = StringTable.GetString(221279);
								newHeaderParts[ConstantProvider.GetInt(13)] = unit;
								newHeaderParts[ConstantProvider.GetInt(17)] = StringTable.GetString(221263);
								lastHeader = StringJoiner2.Join(newHeaderParts);
							}
						}
						// The amount overflows the current slot. The slot is filled to capacity,
						// and the leftover goes into following slots.
						if (slotValue + NumberParser2.ParseFloat(amount) > ConstantProvider.GetDouble(92))
						{
							// slotFilled records whether a partial slot was just topped up. If it
							// was not, the leftover must move to the next slot number.
							bool slotFilled = ConstantProvider.GetInt(1) != 0;
							if (slotValue < ConstantProvider.GetDouble(92) && slotValue > ConstantProvider.GetDouble(0))
							{
								if (!(slotValue > ConstantProvider.GetDouble(201)))
								{
									ListItemSetter.Set(slot, ConstantProvider.GetInt(1), label);
								}
								slotValue = ConstantProvider.GetDouble(92) - slotValue;
								ListItemSetter.Set(slot, ConstantProvider.GetInt(3), StringTable.GetString(221590));
								filledSlots = checked(filledSlots + ConstantProvider.GetInt(3));
								slotIndex = checked(slotIndex + ConstantProvider.GetInt(3));
								slotFilled = ConstantProvider.GetInt(3) != 0;
							}
							// With capacity C, a partial fill f and an amount A, the room is C
							// minus f, so the leftover is A minus (C minus f). With no partial
							// fill, the whole of A carries over.
							slotValue = NumberParser2.ParseFloat(amount) - slotValue;
							remainder = slotValue;
							if (slotValue > ConstantProvider.GetDouble(92))
							{
								// For a leftover of 2.5C, the first pass leaves 1.5C and fills a
								// slot, and the second pass leaves 0.5C and fills another. A
								// partial slot then takes 0.5C. A leftover of exactly 2C fills two
								// slots and leaves no partial slot.
								do
								{
									remainder -= ConstantProvider.GetDouble(92);
									if (!SelfInstanceHolder184.ContainsKey(slots, IntToString.Convert(ref slotIndex)))
									{
										SelfInstanceHolder186.Add(slots, IntToString.Convert(ref slotIndex), ListFactory2.Create());
									}
									slot = SelfInstanceHolder185.Get(slots, IntToString.Convert(ref slotIndex));
									if (ListCounter.Count(slot) < ConstantProvider.GetInt(2))
									{
										ListAppender.Append(slot, label);
										ListAppender.Append(slot, StringTable.GetString(221590));
									}
									else
									{
										ListItemSetter.Set(slot, ConstantProvider.GetInt(1), label);
										ListItemSetter.Set(slot, ConstantProvider.GetInt(3), StringTable.GetString(221590));
									}
									slotIndex = checked(slotIndex + ConstantProvider.GetInt(3));
									filledSlots = checked(filledSlots + ConstantProvider.GetInt(3));
								}
								while (remainder >= ConstantProvider.GetDouble(92));
								// The partial remainder slot advances slotIndex but not
								// filledSlots, because it is not full.
								if (remainder > ConstantProvider.GetDouble(0))
								{
									if (!SelfInstanceHolder184.ContainsKey(slots, IntToString.Convert(ref slotIndex)))
									{
										SelfInstanceHolder186.Add(slots, IntToString.Convert(ref slotIndex), ListFactory2.Create());
									}
									slot = SelfInstanceHolder185.Get(slots, IntToString.Convert(ref slotIndex));
									if (ListCounter.Count(slot) < ConstantProvider.GetInt(2))
									{
										ListAppender.Append(slot, label);
										ListAppender.Append(slot, SelfInstanceHolder020.Format(ref remainder));
									}
									else
									{
										ListItemSetter.Set(slot, ConstantProvider.GetInt(1), label);
										ListItemSetter.Set(slot, ConstantProvider.GetInt(3), SelfInstanceHolder020.Format(ref remainder));
									}
									slotIndex = checked(slotIndex + ConstantProvider.GetInt(3));
								}
							}
							else
							{
								// Without a top-up, the current slot was not the one to receive
								// the leftover, so the leftover moves on by one slot number.
								if (!slotFilled)
								{
									slotIndex = checked(slotIndex + ConstantProvider.GetInt(3));
								}
								if (!SelfInstanceHolder184.ContainsKey(slots, IntToString.Convert(ref slotIndex)))
								{
									SelfInstanceHolder186.Add(slots, IntToString.Convert(ref slotIndex), ListFactory2.Create());
								}
								slot = SelfInstanceHolder185.Get(slots, IntToString.Convert(ref slotIndex));
								// Appending adds this pair after any items the slot already has,
								// and it does not overwrite them.
								ListAppender.Append(slot, label);
								ListAppender.Append(slot, SelfInstanceHolder020.Format(ref slotValue));
								if (slotValue == ConstantProvider.GetDouble(92))
								{
									filledSlots = checked(filledSlots + ConstantProvider.GetInt(3));
								}
							}
						}
						else
						{
							// The amount fits, so it is added to the current fill and the label is
							// replaced. Reaching exactly capacity counts the slot as full.
							slotValue += NumberParser2.ParseFloat(amount);
							ListItemSetter.Set(slot, ConstantProvider.GetInt(3), SelfInstanceHolder020.Format(ref slotValue));
							ListItemSetter.Set(slot, ConstantProvider.GetInt(1), label);
							if (slotValue == ConstantProvider.GetDouble(92))
							{
								filledSlots = checked(filledSlots + ConstantProvider.GetInt(3));
							}
						}
					}
					string slotKey = "";
					index = ConstantProvider.GetInt(1);
					// Rows are emitted by numeric index converted to a key, not in dictionary
					// order. The row order therefore follows slot numbers.
					for (; index < SelfInstanceHolder191.Count(slots); index = checked(index + ConstantProvider.GetInt(3)))
					{
						HashtableWriter2.Write(flags, StringTable.GetString(214080), StringTable.GetString(214061));
						HashtableWriter2.Write(flags, StringTable.GetString(214059), StringTable.GetString(214061));
						HashtableWriter2.Write(flags, StringTable.GetString(214049), StringTable.GetString(214061));
						HashtableWriter2.Write(flags, StringTable.GetString(214043), StringTable.GetString(214061));
						remainder = ConstantProvider.GetDouble(0);
						upperValue = ConstantProvider.GetDouble(0);
						text = "";
						slotKey = IntToString.Convert(ref index);
						slot = SelfInstanceHolder185.Get(slots, slotKey);
						text = ObjectToString.Convert(ListAccess.Get(slot, ConstantProvider.GetInt(1)));
						// Each slot's label and number go to BuildDetailRows. The first item of
						// the result carries the numeric fields that are split out below.
						detail = BuildDetailRows(name, unit, profile, column, caption, title, suffix, text, height, index, scale);
						if (ListCounter.Count(detail) > ConstantProvider.GetInt(1))
						{
							string detailText = ObjectToString.Convert(ListAccess.Get(detail, ConstantProvider.GetInt(1)));
							// Only one separator element is set, and any other elements keep the
							// default char value.
							char[] separators = new char[ConstantProvider.GetInt(3)];
							separators[ConstantProvider.GetInt(1)] = (char)ConstantProvider.GetInt(115);
							parts = StringSplitter.Split(detailText, separators);
							// The detail text must split into enough parts for every index read
							// here, or array access throws.
							remainder = NumberParser2.ParseDouble(parts[ConstantProvider.GetInt(1)]);
							upperValue = NumberParser2.ParseDouble(parts[ConstantProvider.GetInt(3)]);
							// The upper value never falls below GetDouble(116), the same constant
							// that is the default baseValue.
							if (upperValue < ConstantProvider.GetDouble(116))
							{
								upperValue = ConstantProvider.GetDouble(116);
							}
							string[] cells = new string[ConstantProvider.GetInt(16)];
							cells[ConstantProvider.GetInt(1)] = SelfInstanceHolder020.Format(ref remainder);
							cells[ConstantProvider.GetInt(3)] = StringTable.GetString(221250);
							cells[ConstantProvider.GetInt(2)] = SelfInstanceHolder020.Format(ref upperValue);
							cells[ConstantProvider.GetInt(12)] = StringTable.GetString(221250);
							cells[ConstantProvider.GetInt(13)] = text;
							cells[ConstantProvider.GetInt(17)] = StringTable.GetString(221250);
							cells[ConstantProvider.GetInt(18)] = parts[ConstantProvider.GetInt(12)];
							cells[ConstantProvider.GetInt(19)] = StringTable.GetString(221250);
							cells[ConstantProvider.GetInt(15)] = parts[ConstantProvider.GetInt(13)];
							text = StringJoiner2.Join(cells);
							ListAppender.Append(rows, text);
						}
						else
						{
							// Without detail, remainder and upperValue still hold their per-row
							// resets. The short row therefore carries the reset remainder and the
							// upper value raised to its floor.
							if (upperValue < ConstantProvider.GetDouble(116))
							{
								upperValue = ConstantProvider.GetDouble(116);
							}
							string[] shortCells = new string[ConstantProvider.GetInt(18)];
							shortCells[ConstantProvider.GetInt(1)] = SelfInstanceHolder020.Format(ref remainder);
							shortCells[ConstantProvider.GetInt(3)] = StringTable.GetString(221250);
							shortCells[ConstantProvider.GetInt(2)] = SelfInstanceHolder020.Format(ref upperValue);
							shortCells[ConstantProvider.GetInt(12)] = StringTable.GetString(221250);
							shortCells[ConstantProvider.GetInt(13)] = text;
							shortCells[ConstantProvider.GetInt(17)] = StringTable.GetString(223190);
							text = StringJoiner2.Join(shortCells);
							ListAppender.Append(rows, text);
						}
					}
				}
			}
			// The early detail return and any exception both skip this clear.
			HashtableClearer.Clear(flags);
		}
		catch (Exception ex)
		{
			throw ex;
		}
		return rows;
	}
}
