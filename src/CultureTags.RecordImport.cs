/*
 * Reconciles stock rows against price data and measured limits. ImportRecords walks each loaded
 * item not excluded by its cmuautooptimize flag and reads that item's stock rows. For each row it
 * builds a slot list, overlays price values onto it and sums quantities across groups of slots.
 * When the sum exceeds the limit from MeasurementSet.TryMeasure, it zeroes the stored inputs.
 * LookupValue fetches a cost-option id, ValidateField returns a refusal message for disallowed
 * truck types, and EscapeSqlLiteral quotes each string value spliced into the generated SQL.
 */
using System;
using System.Collections;

internal sealed partial class CultureTags
{
	public CultureTags()
	{
	}

	internal void ImportRecords()
	{
		// dy indexes the four price field names, dz is the numeric prefix of the price code and ex
		// is the slot being filled; all three are reset before each price overlay.
		int dy = default(int);
		int dz = default(int);
		int ex = default(int);
		ArrayList arrayList = new ArrayList();
		ArrayList arrayList2 = new ArrayList();
		ArrayList arrayList3 = new ArrayList();
		ArrayList arrayList4 = new ArrayList();
		Hashtable hashtable = null;
		MeasurementSet measurements = new MeasurementSet();
		Counters counters = Context.StockCounters;
		measurements.ScanModel = Context;
		measurements.Primary = Context.Loader;
		if (Context.Loader.LoadItems(ref arrayList, "", ""))
		{
			for (int i = 0; i < arrayList.Count; i++)
			{
				hashtable = (Hashtable)arrayList[i];
				// Items whose cmuautooptimize equals the table string are skipped entirely.
				if (Convert.ToString(hashtable["cmuautooptimize"]) != StringTable.GetString(271788))
				{
					string text = Convert.ToString(hashtable["cmumarkingstrategy"]);
					string text2 = Convert.ToString(hashtable["cmucatg"]);
					// Stock rows for the item's marking strategy come back ordered by stclongest,
					// then stcwidest.
					if (Context.Loader.LoadOrders(ref arrayList2, string.Format("SELECT stcmowid FROM tblcutmatestocks where stcmusername = '{0}' order by stclongest, stcwidest ", EscapeSqlLiteral(text)), "", true))
					{
						for (int j = 0; j < arrayList2.Count; j++)
						{
							arrayList3.Clear();
							Hashtable hashtable2 = (Hashtable)arrayList2[j];
							string a = Convert.ToString(hashtable2["stcmowid"]);
							// The list is padded to Slot09 + 4 entries, so the later read of num5
							// + 2, with num5 at most Slot09, stays in range.
							for (int k = 0; k < counters.Slot09 + 4; k++)
							{
								arrayList3.Add("");
							}
							arrayList3[0] = a;
							// Row keys "1", "2" and so on are copied to the slot of the same
							// number; a key missing from the row or beyond the list length leaves
							// that slot empty.
							for (int l = 1; l < ConstantProvider.GetInt(47); l++)
							{
								string key = string.Format("{0}", l);
								if (hashtable2.Contains(key) && arrayList3.Count > l)
								{
									arrayList3[l] = Convert.ToString(hashtable2[key]);
								}
							}
							if (Context.LoadPriceRows(NumberParser2.ParseInt(text), NumberParser2.ParseInt(a), ref arrayList4))
							{
								string[] array = new string[4]
								{
									"stcmoprice",
									"stcmoinput1",
									"stcmoinput2",
									"stcmoinput3"
								};
								// Codes are the prefix plus a field name: starting at 7, the first
								// four slots look for 7stcmoprice, 7stcmoinput1, 7stcmoinput2 and
								// 7stcmoinput3, the next four for 8stcmoprice onward.
								dy = 0;
								dz = 7;
								for (ex = Context.PriceCounters.Slot08; ex < Context.PriceCounters.Slot09; ex++)
								{
									string @string = string.Format("{0}{1}", dz, array[dy]);
									dy++;
									if (dy > 3)
									{
										dy = 0;
										dz++;
									}
									for (int m = 0; m < arrayList4.Count; m++)
									{
										Hashtable hashtable3 = (Hashtable)arrayList4[m];
										// Every matching price row overwrites the slot, so the
										// last match wins.
										if (Convert.ToString(hashtable3["pag_cmo_weirdo_code"]) == @string && arrayList3.Count > ex)
										{
											arrayList3[ex] = Convert.ToString(hashtable3["pag_cs_boss"]);
										}
									}
								}
							}
							Convert.ToString(arrayList3[4]);
							// Slot 2 is the culture key for both threshold lookup and measurement;
							// slots 3 and 1 are the two float inputs to TryMeasure.
							string text3 = Convert.ToString(arrayList3[2]);
							string text4 = Convert.ToString(arrayList3[3]);
							string text5 = Convert.ToString(arrayList3[1]);
							// Rows whose slot at ConstantProvider.GetInt(31) contains Backorder
							// are left untouched.
							if (Convert.ToString(arrayList3[ConstantProvider.GetInt(31)]).Trim().IndexOf("Backorder") == -1)
							{
								// num stays 0 when no threshold entry exists for the normalized
								// culture.
								double num = 0.0;
								if (ConfigReader.GetValue(Context.Settings, text2) == "bu_lam_only" && Context.ReportMode == "Yes")
								{
									if (Context.AlternateThresholds.Contains(NormalizeCulture(text3)))
									{
										Hashtable hashtable4 = (Hashtable)Context.AlternateThresholds[NormalizeCulture(text3)];
										num = NumberParser2.ParseDouble(Convert.ToString(hashtable4["stmwidth"]));
										_ = NumberParser2.ParseDouble(Convert.ToString(hashtable4["stmlength"]));
									}
								}
								else if (Context.Thresholds.Contains(NormalizeCulture(text3)))
								{
									Hashtable hashtable5 = (Hashtable)Context.Thresholds[NormalizeCulture(text3)];
									num = NumberParser2.ParseDouble(Convert.ToString(hashtable5["stmwidth"]));
									_ = NumberParser2.ParseDouble(Convert.ToString(hashtable5["stmlength"]));
								}
								int num3 = 0;
								float num4 = 0f;
								int num5;
								// Groups of four slots are read from Slot14 + 5, jumping to Slot08
								// once the index hits Slot15 + 1, up to Slot09. A group with a
								// non-blank first slot adds its third slot to num4 unless that
								// slot equals either table string. num3 keeps the last group
								// counted.
								for (num5 = counters.Slot14 + 5; num5 <= counters.Slot09; num5 += 4)
								{
									if (num5 == counters.Slot15 + 1)
									{
										num5 = counters.Slot08;
									}
									if (Convert.ToString(arrayList3[num5]).Trim() != "")
									{
										if (Convert.ToString(arrayList3[num5 + 2]) != StringTable.GetString(277688))
										{
											if (Convert.ToString(arrayList3[num5 + 2]) != StringTable.GetString(277685))
											{
												num4 += NumberParser2.ParseFloat(Convert.ToString(arrayList3[num5 + 2]));
												num3 = num5;
											}
										}
									}
								}
								double num6 = 0.0;
								measurements.TryMeasure(text3, Context.Culture, NumberParser2.ParseFloat(text4), NumberParser2.ParseFloat(text5), num, ref num6, text2);
								// When the summed quantity exceeds the measured limit num6, the
								// last counted group's inputs are zeroed and price, weight and
								// time fields reset.
								if (num4 > num6)
								{
									// For a group below Slot15, e.g. num3 = 10, num7 is 14 and
									// inputs 14 to 17 are zeroed; otherwise only input num3 + 2
									// is.
									int num7 = num3 + 4;
									string arg;
									if (num3 != counters.Slot15 && num3 < counters.Slot15)
									{
										string[] array2 = new string[12];
										array2[0] = "UPDATE tblcutmatestocks set stcmoinput";
										array2[1] = num7.ToString();
										array2[2] = "=0, stcmoinput";
										array2[3] = (num7 + 1).ToString();
										array2[4] = "=0, stcmoinput";
										array2[5] = (num7 + 2).ToString();
										array2[6] = "=0, stcmoinput";
										array2[7] = (num7 + 3).ToString();
										array2[8] = "=0,stcmomode = '";
										array2[9] = EscapeSqlLiteral(text);
										array2[10] = "', stcmoprice = '0', stcmoweight = '0', stcmotime = '0', stcmoadtime='0', stcmoevent = '0' where stcmowid = '";
										array2[11] = EscapeSqlLiteral(a) + "'";
										arg = string.Concat(array2);
									}
									else
									{
										arg = "UPDATE tblcutmatestocks set stcmoinput" + (num3 + 2).ToString() + "=0,stcmomode = '" + EscapeSqlLiteral(text) + "', stcmoprice = '0', stcmoweight = '0', stcmotime = '0', stcmoadtime='0', stcmoevent = '0' where stcmowid = '" + EscapeSqlLiteral(a) + "'";
									}
									Context.Loader.OpenConnection(arg);
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// The option-id query goes to FillRecordMaps with the cost table and its column list. The
	/// first row's stp_id is returned; a failed load or no rows gives an empty string.
	/// </summary>
	internal static string LookupValue(RecordLoader b, string d, string e)
	{
		ArrayList arrayList = new ArrayList();
		string text = string.Format("SELECT opt.id FROM tblStockOptions opt INNER JOIN tblStockInfo inf ON opt.stock_id = inf.id where sto_name = '{0}' and sti_stcode ='{1}' limit 1", EscapeSqlLiteral(d), EscapeSqlLiteral(e));
		if (b.FillRecordMaps(ref arrayList, "tblStockOptionCost", "stp_id, stp_opt_id, stp_thickness, stp_char, stp_num, stp_mon", text, true) && arrayList.Count > 0)
		{
			return Convert.ToString(((Hashtable)arrayList[0])["stp_id"]);
		}
		return "";
	}

	/// <summary>
	/// Returns the refusal message for Dump, Trailer and Flat bed, and for the tipper kinds when e
	/// parses below ConstantProvider.GetInt(21) or above 12. Any other case yields an empty string.
	/// </summary>
	internal static string ValidateField(string b, string d, string e, string g)
	{
		if (d == "Dump" || d == "Trailer")
		{
			return "You are not permitted to use the chosen stock for this truck";
		}
		if ((d == "Tipper" || d == "Tipper Trailer" || d == StringTable.GetString(293680)) && NumberParser2.ParseInt(e) < ConstantProvider.GetInt(21))
		{
			return "You are not permitted to use the chosen stock for this truck";
		}
		if (d == "Flat bed" || d == "Flat bed")
		{
			return "You are not permitted to use the chosen stock for this truck";
		}
		if ((d == "Tipper" || d == "Tipper Trailer" || d == StringTable.GetString(293680)) && NumberParser2.ParseInt(e) > 12)
		{
			return "You are not permitted to use the chosen stock for this truck";
		}
		return "";
	}

	/// <summary>
	/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b becomes
	/// a''b; null stays null.
	/// </summary>
	private static string EscapeSqlLiteral(string value)
	{
		return value == null ? null : value.Replace("'", "''");
	}
}
