/*
 * Splits a measured length into consecutive segments and returns them in an ArrayList as delimited
 * text lines holding start, end, value and kind. WrapParagraph looks up per-culture metrics for a
 * font size and start offset, gets the total length from TryMeasure, and then takes one of two
 * paths. When the table's size field holds one of two fill markers, it cuts the whole length into
 * SegmentLength steps. Otherwise it collects explicit-length rows, first from the table and then
 * from entries, and fills the leftover length when a row overflows or is marked as fill. FindGap
 * supplies each kind's minimum tail from the separators list, and LayoutType decides whether a
 * short tail is folded, kept or dropped.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed partial class MeasurementSet
{
	/// <summary>
	/// handled is only ever set to true here, so callers must initialise it. The passed step is
	/// overwritten with ScanModel.SegmentLength before either cutting path uses it.
	/// </summary>
	internal ArrayList WrapParagraph(Hashtable table, Dictionary<string, string> entries, string name, string style, double width, double height, double step, string profile, ref bool handled, bool useDefaultSize = false, bool limitGap = false, string suffix = "")
	{
		double totalLength = 0.0;
		// fontSize, start and offset keep these constant defaults unless a metrics table is found
		// for the normalized culture; start and offset always begin equal.
		double fontSize = ConstantProvider.GetDouble(116);
		double remainder = 0.0;
		double start = ConstantProvider.GetDouble(195);
		double end = 0.0;
		float usedLength = 0f;
		double offset = ConstantProvider.GetDouble(195);
		ArrayList result = new ArrayList();
		string kind = "";
		string sizeText = "";
		string value = "";
		string section = "";
		string group = "";
		string lengthText = "";
		string line = "";
		string previousLength = "";
		string previousValue = "";
		string previousKind = "";
		string minimumGap = StringTable.GetString(546683);
		bool resetCache = true;
		SortedDictionary<string, ArrayList> segments = new SortedDictionary<string, ArrayList>();
		ArrayList entry;
		int count = 0;
		int pieces;
		int slot = 0;

		if (ScanModel.UseAlternateKeys)
		{
			minimumGap = StringTable.GetString(546666);
		}

		string metricsKey = CultureTags.NormalizeCulture(name);
		// Under this profile setting and report mode, only AlternateThresholds is consulted, and a
		// culture missing there keeps the defaults instead of falling back to Thresholds.
		if (ScanModel.Settings[profile] == StringTable.GetString(546664) && ScanModel.ReportMode == StringTable.GetString(546651))
		{
			if (ScanModel.AlternateThresholds.ContainsKey(metricsKey))
			{
				Hashtable metrics = (Hashtable)ScanModel.AlternateThresholds[metricsKey];
				fontSize = NumberParser2.ParseDouble(Convert.ToString(metrics[StringTable.GetString(546648)]));
				offset = NumberParser2.ParseDouble(Convert.ToString(metrics[StringTable.GetString(546640)])) / ConstantProvider.GetDouble(6);
				start = offset;
			}
		}
		else if (ScanModel.Thresholds.ContainsKey(metricsKey))
		{
			Hashtable metrics = (Hashtable)ScanModel.Thresholds[metricsKey];
			fontSize = NumberParser2.ParseDouble(Convert.ToString(metrics[StringTable.GetString(546648)]));
			offset = NumberParser2.ParseDouble(Convert.ToString(metrics[StringTable.GetString(546640)])) / ConstantProvider.GetDouble(6);
			start = offset;
		}

		// If TryMeasure fails, nothing below runs, and the reset at the end empties the result and
		// marks it handled.
		if (TryMeasure(name, style, width, height, fontSize, ref totalLength, profile))
		{
			kind = InputValidator.Validate(Convert.ToString(table[StringTable.GetString(546632)])).Trim();
			if (ScanModel.UseAlternateKeys)
			{
				kind = InputValidator.Validate(Convert.ToString(table[StringTable.GetString(546626)])).Trim();
			}
			sizeText = Convert.ToString(table[StringTable.GetString(546618)]).Trim();
			value = Convert.ToString(table[StringTable.GetString(546564)]).Trim();
			section = Convert.ToString(table[StringTable.GetString(641763)]).Trim();
			group = Convert.ToString(table[StringTable.GetString(641751)]).Trim();

			// A non-finite measurement counts as zero, which the too-short checks on the fill path
			// then catch.
			if (double.IsInfinity(totalLength) || double.IsNaN(totalLength))
			{
				totalLength = 0.0;
			}
			if (value == StringTable.GetString(641627) || value == "")
			{
				value = StringTable.GetString(641625);
			}

			// Fill path: the whole measured length is cut into SegmentLength steps starting at
			// offset.
			if (sizeText == StringTable.GetString(641621) || sizeText == StringTable.GetString(641618))
			{
				// Two particular kinds produce no segments here but are still reported as handled.
				if (kind == StringTable.GetString(641600) || kind == StringTable.GetString(641598))
				{
					handled = true;
					return result;
				}

				minimumGap = FindGap(kind, minimumGap, limitGap);
				step = ScanModel.SegmentLength;
				// count is the number of steps needed to reach totalLength, the last one partial,
				// and remainder is that partial tail. For example, totalLength 100, offset 5 and
				// step 30 give floor(95/30)+1 = 4 and remainder 100 - 90 - 5 = 5. The checked cast
				// throws on overflow.
				count = checked((int)Math.Floor((totalLength - offset) / step) + 1);
				remainder = totalLength - (count - 1) * step - offset;
				// This early return, like the one below, adds to pendingNotes but leaves handled
				// and cacheKey untouched.
				if (count == 1 && remainder < ConstantProvider.GetDouble(70))
				{
					pendingNotes = pendingNotes + StringTable.GetString(641588);
					return result;
				}
				// Unless LayoutType is 1, a tail shorter than the kind's gap or MinimumRemainder
				// is folded by dropping one piece. In the example, a gap of 10 turns count 4 into
				// 3.
				if (remainder < NumberParser2.ParseDouble(minimumGap) && ScanModel.LayoutType != 1 && count > 1)
				{
					count--;
				}
				else if (remainder < ScanModel.MinimumRemainder && ScanModel.LayoutType != 1 && count > 1)
				{
					count--;
				}
				if (totalLength < ConstantProvider.GetDouble(70))
				{
					pendingNotes = pendingNotes + StringTable.GetString(641556);
					return result;
				}

				// A single piece ends at the full measured length, not at start plus step.
				if (count == 1)
				{
					end = totalLength;
					line = start.ToString() + StringTable.GetString(641493) + end.ToString();
					if (value != "")
					{
						line = string.Concat(new string[] { line, StringTable.GetString(641493), value, StringTable.GetString(641493), kind });
					}
					result.Add(line);
				}
				else
				{
					for (int index = 0; index < count; index++)
					{
						// Only the last segment is adjusted. Mode 0 stretches a short remainder onto
						// a full step, mode 2 drops a remainder that was not folded, and any other
						// mode emits the remainder as it is.
						if (index == count - 1 && ScanModel.LayoutType != 2)
						{
							if ((remainder < NumberParser2.ParseDouble(minimumGap) || remainder < ScanModel.MinimumRemainder) && ScanModel.LayoutType == 0)
							{
								step += remainder;
							}
							else
							{
								step = remainder;
							}
						}
						else if (index == count - 1 && remainder >= NumberParser2.ParseDouble(minimumGap) && remainder >= ScanModel.MinimumRemainder)
						{
							break;
						}
						// start advances by the same step, so each line begins where the previous
						// one ended. In the example under LayoutType 0 this gives 5..35, 35..65
						// and a stretched 65..100. Under LayoutType 1 the lines are three full
						// steps followed by 95..100.
						end = start + step;
						line = start.ToString() + StringTable.GetString(641493) + end.ToString();
						if (value != "")
						{
							line = string.Concat(new string[] { line, StringTable.GetString(641493), value, StringTable.GetString(641493), kind });
						}
						result.Add(line);
						start += step;
					}
				}
				return result;
			}

			if (sizeText != "")
			{
				int first = ConstantProvider.GetInt32(128);
				int last = ConstantProvider.GetInt32(38);
				// Pass 0 reads fixed field groups from table, and pass 1 reads numbered rows from
				// entries over ScanModel.Range. Both passes share segments, usedLength and the
				// previous-row values.
				for (int pass = 0; pass < 2; pass++)
				{
					if (pass == 1)
					{
						first = ScanModel.Range.FirstIndex;
						last = ScanModel.Range.LastIndex + 1;
					}
					int rowNumber = 6;
					for (int index = first; index < last; index += 4)
					{
						if (pass == 1)
						{
							kind = "";
							value = "";
							sizeText = "";
							rowNumber++;
							// A row matches when its first one or two characters equal rowNumber,
							// which starts at 7. Its second separated field becomes kind, value or
							// size, depending on which marker the row contains.
							string groupKey = group + StringTable.GetString(641627) + section;
							if (entries.ContainsKey(groupKey))
							{
								string[] rows = entries[groupKey].Split(new char[] { (char)ConstantProvider.GetInt32(139) });
								for (int i = 0; i < rows.Length; i++)
								{
									if (!(ShapeSerialization.SubstringFromStart(rows[i], 1) == rowNumber.ToString() || ShapeSerialization.SubstringFromStart(rows[i], 2) == rowNumber.ToString()))
									{
										continue;
									}
									if (ScanModel.UseAlternateKeys)
									{
										if (rows[i].IndexOf(StringTable.GetString(641480)) > 0)
										{
											string[] parts = rows[i].Split(new char[] { (char)ConstantProvider.GetInt32(119) });
											if (parts.Length > 1)
											{
												kind = parts[1];
											}
										}
									}
									else if (rows[i].IndexOf(StringTable.GetString(641478)) > 0)
									{
										string[] parts = rows[i].Split(new char[] { (char)ConstantProvider.GetInt32(119) });
										if (parts.Length > 1)
										{
											kind = parts[1];
										}
									}
									if (rows[i].IndexOf(StringTable.GetString(641476)) > 0)
									{
										string[] parts = rows[i].Split(new char[] { (char)ConstantProvider.GetInt32(119) });
										if (parts.Length > 1)
										{
											value = parts[1];
										}
									}
									if (rows[i].IndexOf(StringTable.GetString(641474)) > 0)
									{
										string[] parts = rows[i].Split(new char[] { (char)ConstantProvider.GetInt32(119) });
										if (parts.Length > 1)
										{
											sizeText = parts[1];
										}
									}
								}
							}
							// Rows without a kind are skipped and use no length or slot.
							if (kind == "")
							{
								continue;
							}
						}
						else
						{
							// Each group of four indices maps to table fields: kind one before
							// index (or at index with alternate keys), size one after and value
							// two after.
							string fieldKey = StringTable.GetString(641472) + (index - 1).ToString();
							if (ScanModel.UseAlternateKeys)
							{
								fieldKey = StringTable.GetString(641472) + index.ToString();
							}
							kind = Convert.ToString(table[fieldKey]);
							fieldKey = StringTable.GetString(641472) + (index + 1).ToString();
							sizeText = Convert.ToString(table[fieldKey]);
							fieldKey = StringTable.GetString(641472) + (index + 2).ToString();
							value = Convert.ToString(table[fieldKey]);
						}

						kind = kind.Trim();
						kind = InputValidator.Validate(kind);
						sizeText = sizeText.Trim();
						value = value.Trim();
						if (value == StringTable.GetString(641627) || value == "")
						{
							value = StringTable.GetString(641625);
						}
						// FindGap returns the gap it is given when the kind is not listed, so an
						// earlier row's gap carries over.
						minimumGap = FindGap(kind, minimumGap, limitGap);

						// An explicit length that would run past totalLength becomes the fill
						// marker, so this row takes whatever length is left.
						if (NumberParser2.ParseFloat(sizeText) + usedLength > totalLength)
						{
							if (sizeText != StringTable.GetString(641621) && sizeText != StringTable.GetString(641618))
							{
								sizeText = StringTable.GetString(641621);
							}
						}

						if (sizeText == StringTable.GetString(641621) || sizeText == StringTable.GetString(641618))
						{
							// slot starts at the current count, and pieces and remainder are
							// computed as on the fill path, but over totalLength minus usedLength.
							slot = count;
							double available = totalLength - usedLength;
							step = ScanModel.SegmentLength;
							pieces = checked((int)Math.Floor((available - offset) / step) + 1);
							remainder = available - (pieces - 1) * step - offset;
							if (remainder < ConstantProvider.GetDouble(70))
							{
								// After a row of one of the special kinds, a lone short tail is
								// given another kind and its gap is read again. Tails below the
								// first threshold and tails between the two thresholds get
								// different kinds.
								if (previousKind == StringTable.GetString(641598) && pieces == 1 && kind != StringTable.GetString(641598))
								{
									kind = StringTable.GetString(641600);
									minimumGap = FindGap(kind, minimumGap, limitGap);
								}
							}
							if (remainder > ConstantProvider.GetDouble(70) && remainder < ConstantProvider.GetDouble(92))
							{
								if (previousKind == StringTable.GetString(641598) || previousKind == StringTable.GetString(641600))
								{
									if (pieces == 1 && kind != StringTable.GetString(641598))
									{
										kind = StringTable.GetString(641466);
										minimumGap = FindGap(kind, minimumGap, limitGap);
									}
								}
							}
							if (pieces == 1)
							{
								if (kind == StringTable.GetString(641600) || kind == StringTable.GetString(641598))
								{
									minimumGap = StringTable.GetString(641455);
								}
							}
							// Under LayoutType 0, a lone tail shorter than the gap merges into the
							// previous row, so its value is averaged by length. For example, a
							// previous row of length 20 with value 10 and a tail of 5 with value
							// 20 give (10*20 + 20*5)/25 = 12.
							if (remainder < NumberParser2.ParseDouble(minimumGap) && pieces == 1 && ScanModel.LayoutType == 0)
							{
								end = NumberParser2.ParseDouble(previousLength) + remainder;
								double blended = NumberParser2.ParseDouble(previousValue) * (NumberParser2.ParseDouble(previousLength) / end) + NumberParser2.ParseDouble(value) * (remainder / end);
								value = blended.ToString(StringTable.GetString(641453));
							}

							// Every branch below ends with break, which leaves the index loop and
							// so ends the current pass.
							if (pieces == 1)
							{
								if (ScanModel.LayoutType == 0)
								{
									if (remainder < NumberParser2.ParseDouble(minimumGap))
									{
										// The previous slot takes the combined length and the
										// blended value; with no slot yet, a new slot 0 is created
										// instead.
										step = NumberParser2.ParseDouble(previousLength) + remainder;
										if (slot == 0)
										{
											segments.Add(slot.ToString(), new ArrayList());
											entry = segments[slot.ToString()];
											entry.Add(kind);
											entry.Add(step);
											entry.Add(value);
											break;
										}
										slot--;
										kind = previousKind;
										entry = segments[slot.ToString()];
										entry[1] = step;
										entry[2] = value;
										break;
									}
									step = remainder;
								}
								else if (ScanModel.LayoutType == 1)
								{
									step = remainder;
								}
								else if (ScanModel.LayoutType == 2)
								{
									break;
								}
								// Otherwise the tail becomes its own segment. LayoutType 2 dropped
								// it above, and layouts other than 0 and 1 give it a full
								// SegmentLength.
								segments.Add(slot.ToString(), new ArrayList());
								entry = segments[slot.ToString()];
								entry.Add(kind);
								entry.Add(step);
								entry.Add(value);
								slot++;
								count++;
								break;
							}

							// All pieces but the last use a full step. Under LayoutType 0 a short
							// last piece is added to the previous slot's length, under 1 it keeps
							// its own length, and under 2 it is dropped.
							for (int j = 0; j < pieces; j++)
							{
								if (j == pieces - 1 && ScanModel.LayoutType == 0)
								{
									if (remainder < NumberParser2.ParseDouble(minimumGap))
									{
										step += remainder;
										slot--;
										entry = segments[slot.ToString()];
										entry[1] = step;
										break;
									}
									step = remainder;
								}
								else if (j == pieces - 1 && ScanModel.LayoutType == 1)
								{
									step = remainder;
								}
								else if (j == pieces - 1 && ScanModel.LayoutType == 2)
								{
									break;
								}
								segments.Add(slot.ToString(), new ArrayList());
								entry = segments[slot.ToString()];
								entry.Add(kind);
								entry.Add(step);
								entry.Add(value);
								slot++;
								count++;
							}
							break;
						}

						// slot is rebuilt from the number of keys, which relies on the keys being
						// 0 to Count-1 with no gaps.
						slot = 0;
						if (useDefaultSize)
						{
							sizeText = ScanModel.SegmentLength.ToString();
						}
						count = 0;
						foreach (string segmentKey in segments.Keys)
						{
							count++;
							slot++;
						}
						if (!segments.ContainsKey(slot.ToString()))
						{
							segments.Add(slot.ToString(), new ArrayList());
						}
						entry = segments[slot.ToString()];
						if (entry.Count < 3)
						{
							entry.Add(kind);
							entry.Add(sizeText);
							entry.Add(value);
							usedLength += NumberParser2.ParseFloat(sizeText);
						}
						// These values feed the blending and kind switching of a later fill row.
						previousLength = sizeText;
						previousValue = value;
						previousKind = kind;
						slot++;
						count++;
					}
				}

				// Slots are read by numeric index instead of by SortedDictionary order, which
				// would put "10" before "2". Positions accumulate in float from offset.
				float position = (float)offset;
				for (int index = 0; index < segments.Count; index++)
				{
					entry = segments[index.ToString()];
					line = Convert.ToString(entry[0]);
					lengthText = Convert.ToString(entry[1]);
					value = Convert.ToString(entry[2]);
					// If every kind is one of these two, or there are no segments, the reset below
					// applies.
					if (line.Trim() != StringTable.GetString(641450) && line.Trim() != StringTable.GetString(641448))
					{
						resetCache = false;
					}
					string startText = position.ToString();
					float segmentEnd = NumberParser2.ParseFloat(startText) + NumberParser2.ParseFloat(lengthText);
					string endText = segmentEnd.ToString();
					position += NumberParser2.ParseFloat(lengthText);
					line = string.Concat(new string[] { startText, StringTable.GetString(641493), endText, StringTable.GetString(641493), value, StringTable.GetString(641493), line });
					result.Add(line);
				}
			}
		}

		// The reset discards the lines, marks the paragraph handled and appends suffix and
		// section, between separators, to cacheKey.
		if (resetCache)
		{
			result = new ArrayList();
			handled = true;
			cacheKey = string.Concat(new string[] { cacheKey, StringTable.GetString(641440), suffix, StringTable.GetString(641434), section, StringTable.GetString(641426) });
		}
		return result;
	}

	/// <summary>
	/// Returns the second field of the first separators entry whose first field equals kind, or the
	/// given gap when none matches. Each matching entry needs a second field. With limitGap, a gap
	/// above 4 is replaced by a fixed string.
	/// </summary>
	private string FindGap(string kind, string gap, bool limitGap)
	{
		for (int i = 0; i < separators.Count; i++)
		{
			string[] parts = separators[i].Split(new char[] { (char)ConstantProvider.GetInt32(115) });
			if (parts[0] == kind)
			{
				gap = parts[1];
				if (limitGap && NumberParser2.ParseInt(gap) > 4)
				{
					gap = StringTable.GetString(641590);
				}
				break;
			}
		}
		return gap;
	}
}
