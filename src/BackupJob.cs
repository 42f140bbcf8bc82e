/*
 * Splits records read through Writer into groups keyed by a code column, gives each group a list
 * of distinct item names and a summed size, then writes one backup file per group. ExecuteBackup
 * builds the groups, with ComputeSize supplying each item's size, and calls WriteBackupFile once
 * per group. WriteBackupFile opens a separate RecordLoader on the new file and sends it a fixed
 * order of text commands built from that group's names. Failures put text in ErrorMessage and
 * return false, and the shared Progress bar is reset before each group.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;


internal sealed class BackupJob
{
	/// <summary>
	/// Source loader, which must be set before ExecuteBackup runs: its records feed the grouping,
	/// and its ConnectionString is both the file copied into each backup and the base of every
	/// backup path.
	/// </summary>
	internal RecordLoader Writer;
	
	/// <summary>
	/// Stays empty until a failure; then it holds the reason that ExecuteBackup or WriteBackupFile
	/// set just before returning false.
	/// </summary>
	internal string ErrorMessage = "";
	/// <summary>
	/// Starts as a table string; each file the user agrees to replace appends its name, so the text
	/// grows with every overwrite.
	/// </summary>
	internal string PendingWarnings = StringTable.GetString(57673);
	
	/// <summary>
	/// Must be set before ExecuteBackup runs; its maximum comes from the group dictionary and it is
	/// reset at the start of each group.
	/// </summary>
	internal System.Windows.Forms.ProgressBar Progress;
	
	/// <summary>
	/// Returns true only after every group not skipped at the prompt has been written; the first
	/// failed group stops the loop, and any exception is caught and turned into ErrorMessage.
	/// </summary>
	internal bool ExecuteBackup()
	{
		System.Collections.ArrayList rows = ListFactory2.qcv();

		System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> groups = GroupFactory.qcx();

		System.Collections.Generic.Dictionary<string, float> sizes = DictionaryFactory.qcz();
		
		try
		{
			if(this.Writer.FillRecordMaps(ref rows, StringTable.GetString(38432), StringTable.GetString(38408), "", false))
			{
				for(int i = 0; i < ListCounter.qdr(rows); i = checked(i + 1))
				{
					Hashtable hashtable = (Hashtable)ListAccess.qdb(rows, i);
					// A row with an empty code aborts the whole backup before any file is written.
					if(StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(hashtable, StringTable.GetString(38399)))), ""))
					{
						this.ErrorMessage = StringTable.GetString(38390);
						return false;
					}
					string code = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(hashtable, StringTable.GetString(38399))));
					string item = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(hashtable, StringTable.GetString(38326))));
					// The first row for a code creates its list and sets its size rather than
					// adding to it, and then skips the shared steps below.
					if(!KeyExists.qdd(groups, code))
					{
						if(StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(hashtable, StringTable.GetString(38408)))), ""))
						{
							groups.Add(code, ListFactory3.qdf());
							ListAdder.qdh(groups[code], item);
							float firstSize = this.ComputeSize(item);
							DictionarySetter.qdj(sizes, code, firstSize);
							continue;
						}
					}
					// An item is listed once per group, but its size is added for every row that
					// names it. Example: two rows with the same code and item, each sized 3, first
					// set the size to 3 and then raise it to 6.
					if(!ListContains.qdl(groups[code], item))
					{
						ListAdder.qdh(groups[code], item);
					}
					float size = this.ComputeSize(item);

					DictionarySetValue.qdp(sizes, code, DictionaryGetter.qdn(sizes, code) + size);
				}
			}
			ProgressHelper.qdv(this.Progress, ProgressMaximum.qdt(groups));
			string folderPath = this.Writer.ConnectionString;
			// Drops the last four characters of the source connection string; the group code and
			// table strings are then joined onto this stem to form each backup path.
			folderPath = ShapeSerialization.SubstringFromStart(folderPath, checked(StringLength.oox(folderPath) - 4));
			foreach(string key in groups.Keys)
			{
				ProgressReset.qdz(this.Progress);
				// Called right after the reset so the progress bar is redrawn while the group is
				// being written.
				UiPump.qeb();
				System.Collections.Generic.List<string> tableNames = groups[key];
				string backupFilePath = FormatJoiner.phc(folderPath, StringTable.GetString(38316), key, StringTable.GetString(38193));
				float totalSize = DictionaryGetter.qdn(sizes, key);
				if(IsNullOrEmpty.pne(backupFilePath))
				{
					// Any answer that does not match the constant skips this group, and no file is
					// written for it.
					if((int)MessageDisplay.qef(StringJoiner.ConcatThree(StringTable.GetString(38188), FileNameExtractor.qed(backupFilePath), StringTable.GetString(43442)), StringTable.GetString(43230), MessageBoxButtons.YesNo, (MessageBoxIcon)ConstantProvider.ohc(32)) != ConstantProvider.ohc(18))
					{
						continue;
					}
					this.PendingWarnings = StringJoiner.ConcatThree(this.PendingWarnings, FileNameExtractor.qed(backupFilePath), StringTable.GetString(43211));
					// The third argument is true only after the user confirms the prompt;
					// otherwise false is passed.
					FileWriter.qeh(this.Writer.ConnectionString, backupFilePath, true);
				}
				else
				{
					FileWriter.qeh(this.Writer.ConnectionString, backupFilePath, false);
				}
				
				// A false result leaves the groups that remain unwritten and keeps the
				// ErrorMessage that WriteBackupFile set.
				if(!this.WriteBackupFile(backupFilePath, tableNames, totalSize))
				{
					return false;
				}
			}
		}
		catch (System.Exception ex)
		{
			this.ErrorMessage = StringAppender.ovq(StringTable.GetString(44765), ExceptionFormatter.qbt(ex));
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Adds up one numeric column over every record returned by a query whose filter is a table
	/// string followed by the item. When that query fails or finds no rows, the result is 0.
	/// </summary>
	private float ComputeSize(string filter)
	{
		System.Collections.ArrayList arraylist = ListFactory2.qcv();

		string text = StringAppender.ovq(StringTable.GetString(44372), filter);
		float returnthis = 0F;

		if(this.Writer.FillRecordMaps(ref arraylist, StringTable.GetString(44345), StringTable.GetString(44328), text, false))
		{
			for(int i = 0; i < ListCounter.qdr(arraylist); i = checked(i + 1))
			{
				Hashtable hashtable = (Hashtable)ListAccess.qdb(arraylist, i);
				returnthis += NumberParser2.ParseFloat(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(hashtable, StringTable.GetString(44306)))));
			}
		}
		return returnthis;
	}
	
	/// <summary>
	/// Exceptions are rethrown, so ExecuteBackup's catch records them; only a failed Connect sets
	/// ErrorMessage here. The order of the OpenConnection calls below is fixed, and Save runs only
	/// after all of them.
	/// </summary>
	private bool WriteBackupFile(string backupFilePath, System.Collections.Generic.List<string> tableNames, float totalSize)
	{
		RecordLoader loader = new RecordLoader();
		
		loader.ProviderName2 = StringTable.GetString(44296);

		loader.ConnectionString = backupFilePath;
		
		System.Collections.ArrayList arraylist = ListFactory2.qcv();

		string text = "";

		try
		{
			if(!loader.Connect())
			{
				this.ErrorMessage = StringTable.GetString(44282);
				return false;
			}
			int tableCount = ListCounter2.qel(tableNames);
			// Header text carrying the table count and the total size formatted with a table
			// format string, as in 3 and 12.5.
			text = StringJoiner2.pke(new string[]
			{
				StringTable.GetString(44229),
				IntToString.pvz(ref tableCount),
				StringTable.GetString(44093),
				FloatFormatter.qen(ref totalSize, StringTable.GetString(45941)),
				StringTable.GetString(45938)
			});
			loader.OpenConnection(text);

			text = "";
			// Each pass appends prefix, name and suffix, so three names give three segments before
			// the last five characters are trimmed.
			for(int i = 0; i < ListCounter2.qel(tableNames); i = checked(i + 1))
			{
				text = FormatJoiner.phc(text, StringTable.GetString(45828), ObjectToString.ovo(ListIndexer.qep(tableNames, i)), StringTable.GetString(45802));
			}
			text = ShapeSerialization.SubstringFromStart(text, checked(StringLength.oox(text) - 5));
			if(loader.FillRecordMaps(ref arraylist, StringTable.GetString(45796), StringTable.GetString(45779), text, false))
			{
				for(int j = 0; j < ListCounter.qdr(arraylist); j = checked(j + 1))
				{
					// Each record id found for the listed names is sent in three commands, in this
					// order.
					int recordId = NumberParser2.ParseInt(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc((Hashtable)ListAccess.qdb(arraylist, j), StringTable.GetString(45757)))));
					text = StringAppender.ovq(StringTable.GetString(45732), IntToString.pvz(ref recordId));
					loader.OpenConnection(text);
					text = StringAppender.ovq(StringTable.GetString(45688), IntToString.pvz(ref recordId));
					loader.OpenConnection(text);
					text = StringAppender.ovq(StringTable.GetString(45627), IntToString.pvz(ref recordId));
					loader.OpenConnection(text);
				}
			}
			text = "";
			for(int i = 0; i < ListCounter2.qel(tableNames); i = checked(i + 1))
			{
				text = FormatJoiner.phc(text, StringTable.GetString(45534), ObjectToString.ovo(ListIndexer.qep(tableNames, i)), StringTable.GetString(45802));
			}
			text = ShapeSerialization.SubstringFromStart(text, checked(StringLength.oox(text) - 5));
			// The same list object is filled again; if this query fails, text still holds the
			// trimmed name list from the step before and goes on to the next query.
			if(loader.FillRecordMaps(ref arraylist, StringTable.GetString(45470), StringTable.GetString(45458), text, false))
			{
				text = "";
				for(int k = 0; k < ListCounter.qdr(arraylist); k = checked(k + 1))
				{
					Hashtable hashtable = (Hashtable)ListAccess.qdb(arraylist, k);
					text = FormatJoiner.phc(text, StringTable.GetString(45448), StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(hashtable, StringTable.GetString(45439)))), StringTable.GetString(45380));
				}
				// Here the trim is four characters, not five, because the joined segments use a
				// different suffix.
				text = ShapeSerialization.SubstringFromStart(text, checked(StringLength.oox(text) - 4));
			}
			if(loader.FillRecordMaps(ref arraylist, StringTable.GetString(45374), StringTable.GetString(45458), text, false))
			{
				for(int i = 0; i < ListCounter.qdr(arraylist); i = checked(i + 1))
				{
					// Each file path receives the same ten commands, always in this order.
					string filePath = ObjectToString.ovo(HashtableReader.ppc((Hashtable)ListAccess.qdb(arraylist, i), StringTable.GetString(45366)));
					text = StringAppender.ovq(StringTable.GetString(60907), filePath);
					loader.OpenConnection(text);
					text = StringAppender.ovq(StringTable.GetString(60846), filePath);
					loader.OpenConnection(text);
					text = StringAppender.ovq(StringTable.GetString(60603), filePath);
					loader.OpenConnection(text);
					text = StringAppender.ovq(StringTable.GetString(60756), filePath);
					loader.OpenConnection(text);
					text = StringAppender.ovq(StringTable.GetString(60805), filePath);
					loader.OpenConnection(text);
					text = StringAppender.ovq(StringTable.GetString(60718), filePath);
					loader.OpenConnection(text);
					text = StringAppender.ovq(StringTable.GetString(60507), filePath);
					loader.OpenConnection(text);
					text = StringAppender.ovq(StringTable.GetString(60554), filePath);
					loader.OpenConnection(text);
					text = StringAppender.ovq(StringTable.GetString(60647), filePath);
					loader.OpenConnection(text);
					text = StringAppender.ovq(StringTable.GetString(61006), filePath);
					loader.OpenConnection(text);
				}
			}
			text = "";
			for(int i = 0; i < ListCounter2.qel(tableNames); i = checked(i + 1))
			{
				text = FormatJoiner.phc(text, StringTable.GetString(45534), ObjectToString.ovo(ListIndexer.qep(tableNames, i)), StringTable.GetString(45802));
			}
			text = ShapeSerialization.SubstringFromStart(text, checked(StringLength.oox(text) - 5));
			// The last four blocks each rebuild the name list, using one of two prefixes, and add
			// a different leading string before sending it.
			text = StringAppender.ovq(StringTable.GetString(60455), text);
			loader.OpenConnection(text);
			text = "";
			for(int i = 0; i < ListCounter2.qel(tableNames); i = checked(i + 1))
			{
				text = FormatJoiner.phc(text, StringTable.GetString(45828), ObjectToString.ovo(ListIndexer.qep(tableNames, i)), StringTable.GetString(45802));
			}
			text = ShapeSerialization.SubstringFromStart(text, checked(StringLength.oox(text) - 5));
			text = StringAppender.ovq(StringTable.GetString(60422), text);
			loader.OpenConnection(text);
			text = "";
			for(int i = 0; i < ListCounter2.qel(tableNames); i = checked(i + 1))
			{
				text = FormatJoiner.phc(text, StringTable.GetString(58336), ObjectToString.ovo(ListIndexer.qep(tableNames, i)), StringTable.GetString(45802));
			}
			text = ShapeSerialization.SubstringFromStart(text, checked(StringLength.oox(text) - 5));
			text = StringAppender.ovq(StringTable.GetString(58315), text);
			loader.OpenConnection(text);
			text = "";
			for(int i = 0; i < ListCounter2.qel(tableNames); i = checked(i + 1))
			{
				text = FormatJoiner.phc(text, StringTable.GetString(58336), ObjectToString.ovo(ListIndexer.qep(tableNames, i)), StringTable.GetString(45802));
			}
			text = ShapeSerialization.SubstringFromStart(text, checked(StringLength.oox(text) - 5));
			text = StringAppender.ovq(StringTable.GetString(58281), text);
			loader.OpenConnection(text);
			// Save is called with an empty string, and the backup loader is disconnected only when
			// no exception occurred first.
			loader.Save("");
			loader.Disconnect();
		}
		catch (System.Exception)
		{
			throw;
		}
		return true;
	}

}
