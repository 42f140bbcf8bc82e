using System;
using System.Collections;

internal sealed partial class AutoBackupJob
{
	/// <summary>
	/// Queues one record per category and printed column, reading values from the current row or
	/// from the stored group table.
	/// </summary>
	private void QueueBackupFiles(bool skipGroupKey = false)
	{
		string[] array = new string[]
		{
			StringTable.GetString(394186),
			StringTable.GetString(394063),
			StringTable.GetString(394036),
			StringTable.GetString(394022),
			StringTable.GetString(394002),
			StringTable.GetString(393989),
			StringTable.GetString(393971),
			StringTable.GetString(393921),
			StringTable.GetString(393719),
			StringTable.GetString(393698),
			StringTable.GetString(393682),
			StringTable.GetString(393643),
			StringTable.GetString(393632),
			StringTable.GetString(393593),
			StringTable.GetString(393577),
			StringTable.GetString(393569),
			StringTable.GetString(393558),
			StringTable.GetString(393539),
			StringTable.GetString(393522),
			StringTable.GetString(393507),
			StringTable.GetString(393484),
			StringTable.GetString(402435),
			StringTable.GetString(408540),
			StringTable.GetString(408414),
			StringTable.GetString(408286),
			StringTable.GetString(405897),
			StringTable.GetString(405858),
			StringTable.GetString(405849),
			StringTable.GetString(405717),
			StringTable.GetString(405708),
			StringTable.GetString(405698),
			StringTable.GetString(405689),
			StringTable.GetString(405684),
			StringTable.GetString(405673)
		};
		double num = 0.0;
		Hashtable hashtable = null;
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i] != "")
			{
				CurrentText = array[i];
				// This one category reads from Options.dry instead of CurrentRow. The key is
				// CurrentKey plus a suffix, with LastGroupKey added when it is set and
				// skipGroupKey is false.
				if (CurrentText == StringTable.GetString(394022))
				{
					string text = CurrentKey + StringTable.GetString(405661);
					if (LastGroupKey != "" && !skipGroupKey)
					{
						text = CurrentKey + StringTable.GetString(405661) + LastGroupKey;
					}
					// When the key is absent, an empty table is used, so every column is
					// queued as an empty string.
					if (Options.dry.ContainsKey(text))
					{
						hashtable = (Hashtable)Options.dry[text];
					}
					else
					{
						hashtable = new Hashtable();
					}
				}
				else
				{
					hashtable = (Hashtable)CurrentRow[CurrentText];
				}
				for (int j = 0; j < PrintedRows.Count; j++)
				{
					string column = Convert.ToString(PrintedRows[j]);
					if (column != "")
					{
						CurrentText = column;
						// Only these three columns are queued. Every other printed column is
						// passed over.
						if (CurrentText != StringTable.GetString(412626) && CurrentText != StringTable.GetString(412620) && CurrentText != StringTable.GetString(412607))
						{
							continue;
						}
						// A column missing from the table is queued as an empty string.
						if (hashtable.ContainsKey(CurrentText))
						{
							CurrentText = Convert.ToString(hashtable[CurrentText]);
						}
						else
						{
							CurrentText = "";
						}
						// The size is parsed before placeholder blanking, so blanking cannot
						// change num.
						if (array[i] == StringTable.GetString(394186) && column == StringTable.GetString(412607))
						{
							num = NumberParser2.ParseDouble(CurrentText);
						}
						if (CurrentText == StringTable.GetString(412553) || CurrentText == StringTable.GetString(412542) || CurrentText == StringTable.GetString(412504) || CurrentText == StringTable.GetString(412296) || CurrentText == StringTable.GetString(412290))
						{
							CurrentText = "";
						}
						// num is only set while the first category is processed and is never
						// reset. A zero or unparsable size there drops the size column for every
						// later category as well.
						if (!(num > 0.0) && column == StringTable.GetString(412607))
						{
							continue;
						}
						Options.ExportRows.AddRow(StringTable.GetString(405661), StringTable.GetString(405661), LastGroupKey, LastGroupValue, StringTable.GetString(405661), column, array[i], CurrentText, CurrentKey);
					}
				}
			}
		}
	}

	private void QueueBackupFolders()
	{
		string[] array = new string[]
		{
			StringTable.GetString(412839),
			StringTable.GetString(412823),
			StringTable.GetString(412810),
			StringTable.GetString(412792),
			StringTable.GetString(412786),
			StringTable.GetString(412733),
			StringTable.GetString(412730),
			StringTable.GetString(410561),
			StringTable.GetString(410509)
		};
		double num = 0.0;
		Hashtable hashtable = null;
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i] != "")
			{
				CurrentText = array[i];
				hashtable = (Hashtable)CurrentRow[CurrentText];
				for (int j = 0; j < PrintedRows.Count; j++)
				{
					string column = Convert.ToString(PrintedRows[j]);
					if (column != "")
					{
						CurrentText = column;
						// For this category every printed column looks up the same fixed key, so
						// all its columns get one value.
						if (array[i] == StringTable.GetString(412792))
						{
							CurrentText = StringTable.GetString(410251);
						}
						if (hashtable.ContainsKey(CurrentText))
						{
							CurrentText = Convert.ToString(hashtable[CurrentText]);
						}
						else
						{
							CurrentText = "";
						}
						if (array[i] == StringTable.GetString(507566) && column == StringTable.GetString(507557))
						{
							num = NumberParser2.ParseDouble(CurrentText);
						}
						if (CurrentText == StringTable.GetString(507550) || CurrentText == StringTable.GetString(507545) || CurrentText == StringTable.GetString(507541) || CurrentText == StringTable.GetString(507539) || CurrentText == StringTable.GetString(507533))
						{
							CurrentText = "";
						}
						// num keeps its value across categories, so this filter depends on the
						// last size that was parsed.
						if (!(num > 0.0) && column == StringTable.GetString(507557))
						{
							continue;
						}
						Options.ExportRows.AddRow(CurrentKey, StringTable.GetString(507529), column, array[i], CurrentText);
					}
				}
			}
		}
	}

	private void LogFileEntry(string path)
	{
		string text = StringTable.GetString(507400);
		// The flag changes only when the normalized path is a known alias. Otherwise the default
		// text is logged.
		if (CultureTags.IsKnownAlias(CultureTags.NormalizeCulture(path)))
		{
			text = StringTable.GetString(507398);
		}
		Options.ExportRows.AddRow(CultureTags.NormalizeCulture(path), PathResolver.NormalizeUrlPrefix(path), text);
	}
}
