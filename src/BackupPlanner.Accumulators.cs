/*
 * Accumulates report balances and counts into keyed tables. ProcessEntries walks the rows stored
 * under one group key. It drops rows that fail a length check, a threshold or a key-list check,
 * and derives each remaining row's amount, optionally reshaped through a ScenarioCalculator
 * breakdown, before CultureTags.BuildEntry produces the value passed to AccumulateValue.
 * AccumulateValue and AccumulateCount add to the given key, to a grand-total key, and to one of
 * two subtotal keys chosen by CultureTags.IsKnownAlias. UpdateValue is the plain add-or-insert
 * without the aggregate keys.
 */
using System;
using System.Web;
using System.Text;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class BackupPlanner
{
	/// <summary>
	/// Adds pBalance to GroupName's entry, the grand total and one subtotal; for example 5.0 for a
	/// new group into an empty table leaves three keys, each holding 5.0.
	/// </summary>
	private void AccumulateValue(ref Hashtable RB_TransSideCurrBal, string GroupName, double pBalance)
	{
		double _Balance = ConstantProvider.ToDouble(0);
		// The three aggregate keys are rejected outright, so a caller passing one cannot add the
		// same balance to it twice.
		if (GroupName == StringTable.GetString(740971) || GroupName == StringTable.GetString(740839) || GroupName == StringTable.GetString(740831))
		{
			return;
		}
		if ((RB_TransSideCurrBal.ContainsKey(GroupName) == true))
		{
			// Stored values are read back through string conversion and NumberParser2.ParseDouble,
			// so entries inserted as strings elsewhere are accepted too; the sum is written back
			// as a double.
			_Balance = NumberParser2.ParseDouble(Convert.ToString(RB_TransSideCurrBal[GroupName]));
			_Balance += pBalance;
			RB_TransSideCurrBal[GroupName] = _Balance;
		}
		else
		{
			RB_TransSideCurrBal.Add(GroupName, pBalance);
		}
		if (RB_TransSideCurrBal.ContainsKey(StringTable.GetString(740971)) == true)
		{
			_Balance = NumberParser2.ParseDouble(Convert.ToString(RB_TransSideCurrBal[StringTable.GetString(740971)]));
			_Balance += pBalance;
			RB_TransSideCurrBal[StringTable.GetString(740971)] = _Balance;
		}
		else
		{
			RB_TransSideCurrBal.Add(StringTable.GetString(740971), pBalance);
		}
		// Names for which IsKnownAlias is false go to the first subtotal and return early; known
		// aliases fall through to the second.
		if (!(CultureTags.IsKnownAlias(GroupName) == true))
		{
			if ((RB_TransSideCurrBal.ContainsKey(StringTable.GetString(740839)) == true))
			{
				_Balance = NumberParser2.ParseDouble(Convert.ToString(RB_TransSideCurrBal[StringTable.GetString(740839)]));
				_Balance += pBalance;
				RB_TransSideCurrBal[StringTable.GetString(740839)] = _Balance;
			}
			else
			{
				RB_TransSideCurrBal.Add(StringTable.GetString(740839), pBalance);
			}
			return;
		}
		if (RB_TransSideCurrBal.ContainsKey(StringTable.GetString(740831)) == true)
		{
			_Balance = NumberParser2.ParseDouble(Convert.ToString(RB_TransSideCurrBal[StringTable.GetString(740831)]));
			_Balance += pBalance;
			RB_TransSideCurrBal[StringTable.GetString(740831)] = _Balance;
		}
		else
		{
			RB_TransSideCurrBal.Add(StringTable.GetString(740831), pBalance);
		}
	}
	/// <summary>
	/// Add-or-insert for a single key with no aggregate keys, using the same string round trip as
	/// AccumulateValue to read the current value.
	/// </summary>
	private void UpdateValue(ref Hashtable o_Hashtable, string pName, double pValue)
	{
		double tempValue = ConstantProvider.ToDouble(0);
		if (o_Hashtable.ContainsKey(pName) == true)
		{
			tempValue = NumberParser2.ParseDouble(Convert.ToString(o_Hashtable[pName]));
			tempValue += pValue;
			o_Hashtable[pName] = tempValue;
		}
		else
		{
			o_Hashtable.Add(pName, pValue);
		}
	}
	/// <summary>
	/// Count counterpart of AccumulateValue, with its own three aggregate keys.
	/// </summary>
	private void AccumulateCount(ref Dictionary<string, int> o_Counts, string pName, int pCount)
	{
		int tempCount = ConstantProvider.ToInteger(1);
		if (pName == StringTable.GetString(740800) || pName == StringTable.GetString(745100) || pName == StringTable.GetString(745092))
		{
			return;
		}
		if (o_Counts.ContainsKey(pName) == true)
		{
			tempCount = o_Counts[pName];
			// checked makes an int overflow throw OverflowException instead of wrapping, which
			// leaves the dictionary unchanged for this call.
			tempCount = checked(tempCount + pCount);
			o_Counts[pName] = tempCount;
		}
		else
		{
			o_Counts.Add(pName, pCount);
		}
		if (o_Counts.ContainsKey(StringTable.GetString(740800)) == true)
		{
			tempCount = o_Counts[StringTable.GetString(740800)];
			tempCount = checked(tempCount + pCount);
			o_Counts[StringTable.GetString(740800)] = tempCount;
		}
		else
		{
			o_Counts.Add(StringTable.GetString(740800), pCount);
		}
		if (!(CultureTags.IsKnownAlias(pName) == true))
		{
			if (o_Counts.ContainsKey(StringTable.GetString(745100)) == true)
			{
				tempCount = o_Counts[StringTable.GetString(745100)];
				tempCount = checked(tempCount + pCount);
				o_Counts[StringTable.GetString(745100)] = tempCount;
			}
			else
			{
				o_Counts.Add(StringTable.GetString(745100), pCount);
			}
			return;
		}
		if (o_Counts.ContainsKey(StringTable.GetString(745092)) == true)
		{
			tempCount = o_Counts[StringTable.GetString(745092)];
			tempCount = checked(tempCount + pCount);
			o_Counts[StringTable.GetString(745092)] = tempCount;
		}
		else
		{
			o_Counts.Add(StringTable.GetString(745092), pCount);
		}
	}
	/// <summary>
	/// Only rows of the matching report type are processed; the resulting amounts go into o_Totals
	/// through AccumulateValue under each row's group name.
	/// </summary>
	private void ProcessEntries(Hashtable o_Entries, ref Hashtable o_Totals, string pGroupKey, string pReportType, string pFilterText, string pSettingName, string pOptionText, string pLanguage, string pReferenceText, double pRate, float pFactor)
	{
		CultureTags tags = new CultureTags();
		tags.Context = ReportContext;
		tags.Helper = ReportPrompt;
		StatusResolver statusResolver = new StatusResolver();
		ScenarioCalculator calculator = new ScenarioCalculator();
		ArrayList orderRows = new ArrayList();
		Dictionary<string, double> breakdown = new Dictionary<string, double>();
		ArrayList rows = null;
		ArrayList row = null;
		string entryId = "";
		string groupName = "";
		string entryStatus = "";
		string entryValue = "";
		string query = "";
		string categoryLabel = "";
		string sideName = "";
		string flags = "";
		string statusText = "";
		double amount = ConstantProvider.ToDouble(0);
		double extraAmount = ConstantProvider.ToDouble(0);
		// A missing group key or a different report type leaves o_Totals untouched.
		if (!o_Entries.ContainsKey(pGroupKey))
		{
			return;
		}
		if (!(pReportType == StringTable.GetString(745079)))
		{
			return;
		}
		rows = (ArrayList)o_Entries[pGroupKey];
		// Rows are taken at a ConstantProvider start offset and stride, so not every element of
		// the list is treated as an entry row.
		for (int index = ConstantProvider.ToInteger(1); index < rows.Count; index = checked(index + ConstantProvider.ToInteger(3)))
		{
			row = (ArrayList)rows[index];
			// Short rows are skipped because the status column read below would be out of range.
			if (!(row.Count > ConstantProvider.ToInteger(13)))
			{
				continue;
			}
			entryId = Convert.ToString(row[ConstantProvider.ToInteger(1)]);
			groupName = Convert.ToString(row[ConstantProvider.ToInteger(2)]);
			entryStatus = Convert.ToString(row[ConstantProvider.ToInteger(13)]);
			entryValue = Convert.ToString(row[ConstantProvider.ToInteger(12)]);
			// In this setting-and-mode combination only AlternateThresholds is consulted; a group
			// missing there passes without falling back to Thresholds.
			bool useModeThreshold = ConfigReader.GetValue(ReportContext.Settings, pSettingName) == StringTable.GetString(745077) && ReportContext.ReportMode == StringTable.GetString(745043);
			if (useModeThreshold)
			{
				if (ReportContext.AlternateThresholds.ContainsKey(CultureTags.NormalizeCulture(groupName)))
				{
					string modeThreshold = Convert.ToString(((Hashtable)ReportContext.AlternateThresholds[CultureTags.NormalizeCulture(groupName)])[StringTable.GetString(745040)]);
					// A row whose value is below its group's threshold is dropped; groups without
					// a threshold entry always pass.
					if (NumberParser2.ParseFloat(entryValue) < NumberParser2.ParseFloat(modeThreshold))
					{
						continue;
					}
				}
			}
			else if (ReportContext.Thresholds.ContainsKey(CultureTags.NormalizeCulture(groupName)))
			{
				string threshold = Convert.ToString(((Hashtable)ReportContext.Thresholds[CultureTags.NormalizeCulture(groupName)])[StringTable.GetString(745040)]);
				if (NumberParser2.ParseFloat(entryValue) < NumberParser2.ParseFloat(threshold))
				{
					continue;
				}
			}
			string entryKey = pGroupKey + StringTable.GetString(744984) + entryId;
			if (ReportContext.MappedKeys.ContainsKey(entryKey))
			{
				// Mapped entries are collapsed to one of two statuses, which later decides whether
				// PrimaryKeys or SecondaryKeys must contain the entry.
				if (entryStatus == StringTable.GetString(744982) || entryStatus == StringTable.GetString(744980) || entryStatus == StringTable.GetString(744978) || entryStatus == StringTable.GetString(744976))
				{
					entryStatus = StringTable.GetString(744976);
				}
				else
				{
					entryStatus = StringTable.GetString(744974);
				}
			}
			// The first three statuses of the set above select the alternate side name; every
			// other status keeps the default.
			sideName = StringTable.GetString(744972);
			if (entryStatus == StringTable.GetString(744982) || entryStatus == StringTable.GetString(744980) || entryStatus == StringTable.GetString(744978))
			{
				sideName = StringTable.GetString(744970);
			}
			flags = "";
			statusText = "";
			categoryLabel = "";
			query = StringTable.GetString(744968) + pGroupKey + StringTable.GetString(744953) + entryId;
			// LoadOrders fills orderRows by reference; flags, category label and status text stay
			// empty when it returns false.
			if (ReportPrompt.LoadOrders(ref orderRows, query, "", ConstantProvider.ToInteger(1) != 0))
			{
				// Each non-blank field of the order row appends its own flag marker, so flags
				// lists only the fields that are present.
				Hashtable orderRow = (Hashtable)orderRows[ConstantProvider.ToInteger(1)];
				if (Convert.ToString(orderRow[StringTable.GetString(744933)]).Trim() != "")
				{
					flags = flags + StringTable.GetString(744927);
				}
				if (Convert.ToString(orderRow[StringTable.GetString(744924)]).Trim() != "")
				{
					flags = flags + StringTable.GetString(744918);
				}
				if (Convert.ToString(orderRow[StringTable.GetString(744915)]).Trim() != "")
				{
					flags = flags + StringTable.GetString(744909);
				}
				if (Convert.ToString(orderRow[StringTable.GetString(744906)]).Trim() != "")
				{
					flags = flags + StringTable.GetString(744900);
				}
				categoryLabel = CultureTags.GetCategoryLabel(groupName, entryStatus, pLanguage, ReportContext.Culture);
				statusText = statusResolver.ResolveStatus(orderRow, pLanguage, ReportContext, categoryLabel);
			}
			amount = ConstantProvider.ToDouble(0);
			// The amount is the sum of the cells from a ConstantProvider offset onward at a fixed
			// stride.
			for (int column = ConstantProvider.ToInteger(17); column < row.Count; column = checked(column + ConstantProvider.ToInteger(3)))
			{
				amount += NumberParser2.ParseDouble(Convert.ToString(row[column]));
			}
			// Entries with either collapsed status are kept only when their key appears in the
			// matching key list.
			if (entryStatus == StringTable.GetString(744976) && !ReportContext.PrimaryKeys.Contains(pGroupKey + StringTable.GetString(744984) + entryId))
			{
				continue;
			}
			if (entryStatus == StringTable.GetString(744974) && !ReportContext.SecondaryKeys.Contains(pGroupKey + StringTable.GetString(744984) + entryId))
			{
				continue;
			}
			// For layout types 2 and 3 the calculator's breakdown replaces the summed amount;
			// PageLimit of zero changes the flag passed to it. extraAmount is never changed here,
			// so it is passed as zero.
			if (ReportContext.LayoutType == ConstantProvider.ToInteger(3) || ReportContext.LayoutType == ConstantProvider.ToInteger(2))
			{
				bool usePrimary = ConstantProvider.ToInteger(1) != 0;
				if (PageLimit == 0)
				{
					usePrimary = ConstantProvider.ToInteger(3) != 0;
				}
				breakdown.Clear();
				breakdown = calculator.BuildPrimaryBreakdown(ReportContext, usePrimary, amount, pRate, extraAmount, groupName, pFilterText, statusText, pOptionText, pSettingName, flags, categoryLabel, sideName, entryValue, entryStatus, pFactor);
				amount = breakdown[StringTable.GetString(744897)];
			}
			// The value BuildEntry returns under this key becomes the final amount, replacing the
			// summed or breakdown figure.
			amount = NumberParser2.ParseDouble(Convert.ToString(tags.BuildEntry(pGroupKey, pFilterText, pLanguage, entryId, groupName, entryStatus, entryValue, pReferenceText, pRate, amount, ConstantProvider.ToInteger(1) != 0, pFactor)[StringTable.GetString(744890)]));
			AccumulateValue(ref o_Totals, groupName, amount);
		}
	}
}
