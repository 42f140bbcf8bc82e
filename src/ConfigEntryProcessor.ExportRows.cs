/*
 * Flattens the hashtable entries of a fixed set of keys in CurrentGroup into export rows, one row
 * per key and column pair. For each key it looks up that key's row hashtable, reads each column's
 * value as text, and blanks some listed values. It then hands the result to Context.ExportRows
 * together with the previous and current names and the previous value. An amount read under one
 * key decides whether the special column is exported for every key.
 */
using System.Collections;

internal sealed partial class ConfigEntryProcessor
{
	private void ProcessEntries(bool blnDailyClosingOnly = false)
	{
		Hashtable row = null;
		// Only the listed slots are filled, so any other slot stays null and is filtered by the
		// check at the top of the loop.
		string[] keys = new string[ConstantProvider.ohc(30)];
		keys[ConstantProvider.ohc(1)] = StringTable.GetString(229489);
		keys[ConstantProvider.ohc(3)] = StringTable.GetString(229471);
		keys[ConstantProvider.ohc(2)] = StringTable.GetString(229451);
		keys[ConstantProvider.ohc(12)] = StringTable.GetString(229442);
		keys[ConstantProvider.ohc(13)] = StringTable.GetString(231397);
		keys[ConstantProvider.ohc(17)] = StringTable.GetString(236205);
		keys[ConstantProvider.ohc(18)] = StringTable.GetString(236187);
		keys[ConstantProvider.ohc(19)] = StringTable.GetString(236169);
		keys[ConstantProvider.ohc(15)] = StringTable.GetString(236153);
		keys[ConstantProvider.ohc(16)] = StringTable.GetString(236136);
		keys[ConstantProvider.ohc(4)] = StringTable.GetString(236126);
		keys[ConstantProvider.ohc(35)] = StringTable.GetString(236122);
		keys[ConstantProvider.ohc(22)] = StringTable.GetString(236113);
		keys[ConstantProvider.ohc(21)] = StringTable.GetString(236108);
		keys[ConstantProvider.ohc(41)] = StringTable.GetString(236098);
		keys[ConstantProvider.ohc(52)] = StringTable.GetString(236091);
		keys[ConstantProvider.ohc(14)] = StringTable.GetString(236078);
		keys[ConstantProvider.ohc(117)] = StringTable.GetString(236073);
		keys[ConstantProvider.ohc(40)] = StringTable.GetString(235791);
		keys[ConstantProvider.ohc(94)] = StringTable.GetString(235785);
		keys[ConstantProvider.ohc(51)] = StringTable.GetString(235772);
		keys[ConstantProvider.ohc(20)] = StringTable.GetString(235742);
		// Declared outside both loops, so an amount parsed under one key still applies to every
		// key handled after it.
		double amount = ConstantProvider.ohf(0);
		// Checked arithmetic makes an overflowing index step throw instead of wrapping.
		checked
		{
			for (int i = ConstantProvider.ohc(1); i < keys.Length; i += ConstantProvider.ohc(3))
			{
				if (StringComparer2.pho(keys[i], ""))
				{
					CurrentText = keys[i];
					// CurrentText serves as the lookup key here and is overwritten with cell text
					// below.
					row = (Hashtable)HashtableReader.ppc(CurrentGroup, CurrentText);
					for (int j = ConstantProvider.ohc(1); j < ListCounter.qdr(Columns); j += ConstantProvider.ohc(3))
					{
						string column = ObjectToString.ovo(ListAccess.qdb(Columns, j));
						if (StringEquality.pmg(column, ""))
						{
							continue;
						}
						CurrentText = column;
						// A column missing from this row yields empty text rather than stopping
						// the export.
						if (KeyChecker.ppa(row, CurrentText))
						{
							CurrentText = ObjectToString.ovo(HashtableReader.ppc(row, CurrentText));
						}
						else
						{
							CurrentText = "";
						}
						// Parsing happens before the blanking below, so the amount comes from the
						// raw text.
						if (StringEquality.pmg(keys[i], StringTable.GetString(229489)) && StringEquality.pmg(column, StringTable.GetString(235738)))
						{
							amount = NumberParser2.ParseDouble(CurrentText);
						}
						if (StringEquality.pmg(CurrentText, StringTable.GetString(235731)) || StringEquality.pmg(CurrentText, StringTable.GetString(235726)) || StringEquality.pmg(CurrentText, StringTable.GetString(235722)) || StringEquality.pmg(CurrentText, StringTable.GetString(235720)) || StringEquality.pmg(CurrentText, StringTable.GetString(235681)))
						{
							CurrentText = "";
						}
						// The special column is exported only when the amount exceeds the
						// threshold; any other column is exported when the pho check against it
						// holds.
						if (!(amount > ConstantProvider.ohf(0)) || !StringEquality.pmg(column, StringTable.GetString(235738)))
						{
							if (!StringComparer2.pho(column, StringTable.GetString(235738)))
							{
								continue;
							}
						}
						Context.ExportRows.AddRow(PreviousName, CurrentName, column, PreviousValue, keys[i], CurrentText);
					}
				}
			}
		}
	}
}
