/*
 * Copies a fixed series of record sets from a source loader into a target loader. Each target
 * statement is built as text from string-table fragments and escaped source values, then handed to
 * target.OpenConnection. The phases must run in this order: early phases fill lookup maps
 * (compTypeLines, severityLines, statusLines, categoryMap) with the numbers target.LastIndex
 * reports, and later phases read those maps to link their statements to earlier ones. A progress
 * bar advances one step per phase, with an event pump after each step. In interactive mode the
 * method prepares the target itself and saves and disconnects it at the end; in automated mode it
 * reuses settings.Loader and leaves it open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

internal sealed partial class BackupJob2
{
	/// <summary>
	/// Returns false only when interactive setup fails, either because the target cannot be reached
	/// or because EnsureDatabase reports false; an error box is shown first in both cases.
	/// Otherwise it returns true. Exceptions from any copy step are not caught here and propagate
	/// to the caller.
	/// </summary>
	internal bool Export2(string targetConnection, string sourceConnection, ref ProgressBar progress)
	{
		string sql = "";
		// These two values are captured while the wide settings-style phase copies its rows. Each
		// record row in the later records phase writes them into its first statement. As a result
		// every record gets the values of the last row seen in that phase, or empty strings if
		// that phase loaded nothing.
		string savedFirst = "";
		string savedSecond = "";
		string[] columns;
		string[] fields;
		// One list is reused for every top-level FillRecordMaps call, passed by ref. Each phase
		// therefore reads whatever the latest call left in it. subRows plays the same role for the
		// per-record sub-query.
		ArrayList rows = ListFactory2.Create();
		ArrayList subRows = ListFactory2.Create();
		Hashtable row = null;
		Hashtable subRow = null;
		List<string> exportedNames = ListFactory3.Create();
		// Maps a status key from the source to the target line number reported after that status
		// row's statement. An entry is first added with 0 and then overwritten once LastIndex is
		// known.
		Dictionary<string, int> statusLines = Dictionaries.Create();
		// Keyed by source severity id; the value is the line number reported after that severity's
		// statement. It is read later to link status and rate statements to the right severity.
		Dictionary<int, int> severityLines = SelfInstanceHolder210.Create();
		// Written under the source comp-type id. Later phases read it with the column position j
		// (0 to 5) as the key, guarded by Count > j. Those lookups therefore line up only when the
		// source ids are the numbers 0 upward.
		Dictionary<int, int> compTypeLines = SelfInstanceHolder210.Create();
		SelfInstanceHolder245.Initialize();
		// Filled in the category phase with keys made of a string-table prefix plus the source
		// number plus one. Only the six status category columns whose names appear as keys here
		// produce category statements.
		Dictionary<string, string> categoryMap = DictionaryFactory4.Create();
		SessionContext session = new SessionContext();
		RecordLoader target = new RecordLoader();
		RecordLoader source = new RecordLoader();
		new PathResolver();
		target.ConnectionString = targetConnection;
		target.ProviderName2 = settings.ProviderName;
		source.ConnectionString = sourceConnection;
		// The source provider name is a fixed string-table value, while the target uses
		// settings.ProviderName.
		source.ProviderName2 = StringTable.GetString(656625);
		source.Connect();
		// The range 0 to 11 with step 1 matches the eleven Advance calls below, so the bar is full
		// after the last phase.
		ActionRunnerC.SetMinimum(progress, 0);
		ProgressHelper.SetMaximum(progress, 11);
		ActionRunnerA.SetValue(progress, 0);
		ActionRunnerD.SetStep(progress, 1);

		// Interactive path: check that the target is reachable, connect it, make sure the database
		// exists, register the loader, then send two setup statements built around
		// settings.SourceName and settings.DatabaseName. In automated mode the loader is taken
		// from settings instead, and the final Save and Disconnect are skipped.
		if (!isAutomated)
		{
			if (session.CanConnect(targetConnection, settings.ProviderName))
			{
				target.Options = settings;
				target.Connect();
				// EnsureDatabase is called only after the session holds the connected target
				// loader.
				session.Loader = target;
				if (!session.EnsureDatabase(settings.DatabaseName))
				{
					MessageDisplay.Show(StringTable.GetString(656528), StringTable.GetString(656470), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// target is passed by ref, so after this call target refers to whatever reference
				// settings leaves in it.
				settings.RegisterLoader(StringTable.GetString(656464), ref target);

				sql = StringJoiner.ConcatThree(StringTable.GetString(656439), settings.SourceName, StringTable.GetString(662507));
				target.OpenConnection(sql);

				sql = StringJoiner.ConcatThree(StringTable.GetString(662502), settings.DatabaseName, StringTable.GetString(662507));
				target.OpenConnection(sql);
			}
			else
			{
				MessageDisplay.Show(StringTable.GetString(656528), StringTable.GetString(656470), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}
		else
		{
			target = settings.Loader;
		}
		ProgressReset.Advance(progress);
		UiPump.DoEvents();

		// This opening statement is sent only for one specific provider name. The same provider
		// test guards the closing statement after the source is disconnected.
		sql = StringTable.GetString(662412);
		if (StringEquality.AreEqual(settings.ProviderName, StringTable.GetString(662379)))
		{
			target.OpenConnection(sql);
		}

		// Comp-type phase. If the fetch returns false, compTypeLines stays empty, and every later
		// Count > j guard skips its comp-type statements.
		if (source.FillRecordMaps(ref rows, StringTable.GetString(662148), StringTable.GetString(662125), "", false))
		{
			// Sent once, before the rows, and only when the comp-type rows loaded.
			sql = StringTable.GetString(662110);
			target.OpenConnection(sql);
			for (int i = 0; i < ListCounter.Count(rows); i++)
			{
				row = (Hashtable)ListAccess.GetItem(rows, i);
				int compTypeId = NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(662125))));
				// Each comp type gets a character from its row position: i plus a constant offset,
				// cast to char. Row 0 gets the offset's character and row 2 the character two code
				// points later. The cast is checked, so a value above the char range throws
				// OverflowException.
				char letter = checked((char)(i + ConstantProvider.GetInt(140)));
				sql = StringJoiner2.Join(new string[]
				{
					StringTable.GetString(662077),
					InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(662125)))),
					StringTable.GetString(661993),
					CharToString.Convert(ref letter),
					StringTable.GetString(661985),
					InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(661981)))),
					StringTable.GetString(661969)
				});
				target.OpenConnection(sql);
				// LastIndex is read right after this row's statement is sent. The value is stored
				// under the source comp-type id for later phases.
				int lineNo = target.LastIndex;
				SelfInstanceHolder211.Set(compTypeLines, compTypeId, lineNo);
			}
		}
		ProgressReset.Advance(progress);
		UiPump.DoEvents();

		if (source.FillRecordMaps(ref rows, StringTable.GetString(661966), StringTable.GetString(661953), "", false))
		{
			for (int i = 0; i < ListCounter.Count(rows); i++)
			{
				row = (Hashtable)ListAccess.GetItem(rows, i);
				int severityId = NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(661953))));
				// Severities are numbered 1 to n in source row order. The first row gets 1
				// whatever its source id.
				int number = checked(i + 1);
				sql = StringJoiner2.Join(new string[]
				{
					StringTable.GetString(661893),
					IntToString.Convert(ref number),
					StringTable.GetString(661993),
					InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(661953)))),
					StringTable.GetString(661985),
					InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(661981)))),
					StringTable.GetString(661969)
				});
				target.OpenConnection(sql);
				int severityLine = target.LastIndex;
				// Six value columns per severity, matched by position j with the comp-type line
				// stored under key j. Example: with four comp types loaded, j = 4 and 5 fail the
				// Count > j guard and are skipped.
				fields = new string[]
				{
					StringTable.GetString(661826),
					StringTable.GetString(661822),
					StringTable.GetString(661818),
					StringTable.GetString(661758),
					StringTable.GetString(661732),
					StringTable.GetString(661708)
				};
				for (int j = 0; j < fields.Length; j++)
				{
					if (SelfInstanceHolder250.Count(compTypeLines) > j)
					{
						int compTypeLine = SelfInstanceHolder212.Get(compTypeLines, j);
						string value = ObjectToString.Convert(HashtableReader.Get(row, fields[j]));
						sql = StringJoiner2.Join(new string[]
						{
							StringTable.GetString(661704),
							IntToString.Convert(ref severityLine),
							StringTable.GetString(661564),
							IntToString.Convert(ref compTypeLine),
							StringTable.GetString(661561),
							InputValidator.Escape(value),
							StringTable.GetString(661969)
						});
						// The statement is always built, but it is sent only when the trimmed
						// value differs from the string-table sentinel. Empty-marked cells
						// therefore produce no row.
						if (StringComparer2.NotEquals(StringTrimmer.Trim(value), StringTable.GetString(661557)))
						{
							target.OpenConnection(sql);
						}
					}
				}
				// Stored under the source severity id, not the sequential number, because the
				// status and rate phases look severities up by their source id.
				SelfInstanceHolder211.Set(severityLines, severityId, severityLine);
			}
		}
		ProgressReset.Advance(progress);
		UiPump.DoEvents();

		// columns[j] names the target column and fields[j] the source key for the same position.
		// Each loop runs over fields.Length and indexes columns with the same j, so both arrays
		// must stay the same length and order; every pair in this method has matching lengths.
		columns = new string[]
		{
			StringTable.GetString(661555),
			StringTable.GetString(661542),
			StringTable.GetString(661515),
			StringTable.GetString(663529)
		};
		fields = new string[]
		{
			StringTable.GetString(663457),
			StringTable.GetString(663394),
			StringTable.GetString(663384),
			StringTable.GetString(663371)
		};
		// Sent once before this phase's fetch, whether or not any rows load.
		sql = StringTable.GetString(663358);
		target.OpenConnection(sql);
		if (source.FillRecordMaps(ref rows, StringTable.GetString(662843), StringTable.GetString(663457), "", false))
		{
			for (int i = 0; i < ListCounter.Count(rows); i++)
			{
				row = (Hashtable)ListAccess.GetItem(rows, i);
				sql = StringTable.GetString(662742);
				string values = StringTable.GetString(660082);
				// Builds the column list and the value list side by side, one piece per field,
				// each piece followed by its separator fragment.
				for (int j = 0; j < fields.Length; j++)
				{
					sql = StringJoiner.ConcatThree(sql, columns[j], StringTable.GetString(660071));
					values = FormatJoiner.Concat(values, StringTable.GetString(662507), InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(row, fields[j]))), StringTable.GetString(660064));
				}
				// One trailing character is cut from the value list and from the column list
				// before they are joined with the closing fragment.
				values = StringSlicer.Substring(values, 0, checked(StringLength.Of(values) - 1));
				sql = StringSlicer.Substring(sql, 0, checked(StringLength.Of(sql) - 1));
				sql = StringJoiner.ConcatThree(sql, values, StringTable.GetString(660052));
				target.OpenConnection(sql);
			}
		}
		ProgressReset.Advance(progress);
		UiPump.DoEvents();

		columns = new string[]
		{
			StringTable.GetString(660050),
			StringTable.GetString(660037),
			StringTable.GetString(660023),
			StringTable.GetString(660005),
			StringTable.GetString(659993),
			StringTable.GetString(659982),
			StringTable.GetString(659971),
			StringTable.GetString(659886),
			StringTable.GetString(659871),
			StringTable.GetString(659809),
			StringTable.GetString(659794),
			StringTable.GetString(659766),
			StringTable.GetString(659752),
			StringTable.GetString(659673),
			StringTable.GetString(659660),
			StringTable.GetString(659579),
			StringTable.GetString(659570),
			StringTable.GetString(659553),
			StringTable.GetString(661447),
			StringTable.GetString(661434),
			StringTable.GetString(661420)
		};
		fields = new string[]
		{
			StringTable.GetString(661407),
			StringTable.GetString(661393),
			StringTable.GetString(661382),
			StringTable.GetString(661324),
			StringTable.GetString(660731),
			StringTable.GetString(660716),
			StringTable.GetString(660709),
			StringTable.GetString(660695),
			StringTable.GetString(666134),
			StringTable.GetString(666112),
			StringTable.GetString(666093),
			StringTable.GetString(666072),
			StringTable.GetString(666062),
			StringTable.GetString(666012),
			StringTable.GetString(665996),
			StringTable.GetString(665973),
			StringTable.GetString(665962),
			StringTable.GetString(665950),
			StringTable.GetString(665941),
			StringTable.GetString(665932),
			StringTable.GetString(665922)
		};
		// Each row becomes a single statement that pairs every target column with its escaped
		// value. Most values pass through PathResolver.ApplyPathSuffix after a fragment is
		// removed, and some columns take their value from other fields.
		if (source.FillRecordMaps(ref rows, StringTable.GetString(665910), StringTable.GetString(661407), "", false))
		{
			for (int i = 0; i < ListCounter.Count(rows); i++)
			{
				row = (Hashtable)ListAccess.GetItem(rows, i);
				sql = StringTable.GetString(665888);
				for (int j = 0; j < fields.Length; j++)
				{
					try
					{
						// These two captures sit outside the if/else chain below. The same columns
						// are therefore still written to the statement as usual.
						if (StringEquality.AreEqual(columns[j], StringTable.GetString(660005)))
						{
							savedFirst = ObjectToString.Convert(HashtableReader.Get(row, fields[j]));
						}
						if (StringEquality.AreEqual(columns[j], StringTable.GetString(659993)))
						{
							savedSecond = ObjectToString.Convert(HashtableReader.Get(row, fields[j]));
						}
						// This column takes its value from field 660709, not from its own field,
						// after the fragment is removed. Because fields[6] is 660709 and this
						// column is columns[6], it sees that field before any rewrite made below.
						if (StringEquality.AreEqual(columns[j], StringTable.GetString(659971)))
						{
							sql = StringJoiner2.Join(new string[]
							{
								sql,
								columns[j],
								StringTable.GetString(665793),
								InputValidator.Escape(PathResolver.ApplyPathSuffix(columns[j], StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(660709))), StringTable.GetString(665764), ""))),
								StringTable.GetString(660064)
							});
						}
						else if (StringEquality.AreEqual(columns[j], StringTable.GetString(659886)))
						{
							// The row hashtable is changed in place, so the replacement affects
							// every later read of field 660709 in this row. This column (position
							// 7) uses the new value; position 6 was already written with the old
							// one.
							if (StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(660709))), StringTable.GetString(665620)))
							{
								HashtableWriter2.Set(row, StringTable.GetString(660709), StringTable.GetString(667514));
							}
							// The value is field 660709 and this column's own field, both with the
							// fragment removed and joined by a string-table separator, then passed
							// to ApplyPathSuffix.
							sql = StringJoiner2.Join(new string[]
							{
								sql,
								columns[j],
								StringTable.GetString(665793),
								InputValidator.Escape(PathResolver.ApplyPathSuffix(columns[j], StringJoiner.ConcatThree(StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(660709))), StringTable.GetString(665764), ""), StringTable.GetString(667410), StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(row, fields[j])), StringTable.GetString(665764), "")))),
								StringTable.GetString(660064)
							});
						}
						else if (StringEquality.AreEqual(columns[j], StringTable.GetString(659794)))
						{
							// The value is field 666112 with one fragment removed, followed by
							// this column's own value with a different fragment removed.
							sql = StringJoiner2.Join(new string[]
							{
								sql,
								columns[j],
								StringTable.GetString(665793),
								InputValidator.Escape(PathResolver.ApplyPathSuffix(columns[j], StringAppender.Append(StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(666112))), StringTable.GetString(665764), ""), StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(row, fields[j])), StringTable.GetString(667410), "")))),
								StringTable.GetString(660064)
							});
						}
						else if (StringEquality.AreEqual(columns[j], StringTable.GetString(667298)))
						{
							string path = PathResolver.ApplyPathSuffix(columns[j], StringJoiner.ConcatThree(StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(667273))), StringTable.GetString(665764), ""), StringTable.GetString(667264), StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(row, fields[j])), StringTable.GetString(665764), "")));
							string[] parts = StringSplitter.Split(path, new char[] { (char)ConstantProvider.GetInt(139) });
							if (parts.Length > 1)
							{
								path = parts[1];
							}
							sql = StringJoiner2.Join(new string[]
							{
								sql,
								columns[j],
								StringTable.GetString(665793),
								InputValidator.Escape(path),
								StringTable.GetString(660064)
							});
						}
						else
						{
							sql = StringJoiner2.Join(new string[]
							{
								sql,
								columns[j],
								StringTable.GetString(665793),
								InputValidator.Escape(PathResolver.ApplyPathSuffix(columns[j], StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(row, fields[j])), StringTable.GetString(665764), ""))),
								StringTable.GetString(660064)
							});
						}
					}
					catch (Exception ex)
					{
						// Any failure while building a piece ends the whole method with that
						// exception. Nothing for the current row is sent, and statements already
						// sent for earlier rows and phases are not undone here.
						throw ex;
					}
				}
				// Cuts the trailing character left by the last column piece before the statement
				// is sent.
				sql = StringSlicer.Substring(sql, 0, checked(StringLength.Of(sql) - 1));
				target.OpenConnection(sql);
			}
		}
		ProgressReset.Advance(progress);
		UiPump.DoEvents();

		// Category phase. Only rows whose number field differs from the sentinel are exported.
		// Each exported row sends one statement built from its name with a fragment substituted,
		// and adds a categoryMap entry.
		if (source.FillRecordMaps(ref rows, StringTable.GetString(667011), StringTable.GetString(666923), "", false))
		{
			for (int i = 0; i < ListCounter.Count(rows); i++)
			{
				row = (Hashtable)ListAccess.GetItem(rows, i);
				if (StringComparer2.NotEquals(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(667084))), StringTable.GetString(661557)))
				{
					ListAdder.Add(exportedNames, ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(661981))));
					sql = StringJoiner.ConcatThree(StringTable.GetString(675389), StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(661981))), StringTable.GetString(662507), StringTable.GetString(675259)), StringTable.GetString(675252));
					target.OpenConnection(sql);
					// The map key uses the source number plus one. Example: a source number of 2
					// gives the key prefix followed by "3". The parse result is incremented in a
					// checked context, so int.MaxValue throws.
					int categoryNumber = checked(NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(667084)))) + 1);
					ColumnDictionaryAdder.Add(categoryMap, StringAppender.Append(StringTable.GetString(675242), IntToString.Convert(ref categoryNumber)), StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(661981))), StringTable.GetString(662507), StringTable.GetString(675259)));
				}
			}
		}
		ProgressReset.Advance(progress);
		UiPump.DoEvents();

		columns = new string[]
		{
			StringTable.GetString(675234),
			StringTable.GetString(675217),
			StringTable.GetString(675201),
			StringTable.GetString(675184),
			StringTable.GetString(675160),
			StringTable.GetString(675138),
			StringTable.GetString(675103),
			StringTable.GetString(675070),
			StringTable.GetString(675037),
			StringTable.GetString(675000),
			StringTable.GetString(674965),
			StringTable.GetString(674930),
			StringTable.GetString(674916),
			StringTable.GetString(674888),
			StringTable.GetString(674865),
			StringTable.GetString(674840),
			StringTable.GetString(674822)
		};
		fields = new string[]
		{
			StringTable.GetString(672753),
			StringTable.GetString(672739),
			StringTable.GetString(672721),
			StringTable.GetString(672704),
			StringTable.GetString(672688),
			StringTable.GetString(672668),
			StringTable.GetString(672651),
			StringTable.GetString(672631),
			StringTable.GetString(672611),
			StringTable.GetString(672592),
			StringTable.GetString(672570),
			StringTable.GetString(672548),
			StringTable.GetString(672537),
			StringTable.GetString(672522),
			StringTable.GetString(672502),
			StringTable.GetString(672479),
			StringTable.GetString(672459)
		};
		// Straight column-by-column copy. Every value goes through ApplyPathSuffix with its target
		// column name and then through Escape.
		if (source.FillRecordMaps(ref rows, StringTable.GetString(672447), StringTable.GetString(672753), "", false))
		{
			for (int i = 0; i < ListCounter.Count(rows); i++)
			{
				row = (Hashtable)ListAccess.GetItem(rows, i);
				sql = StringTable.GetString(672430);
				for (int j = 0; j < fields.Length; j++)
				{
					sql = StringJoiner2.Join(new string[]
					{
						sql,
						columns[j],
						StringTable.GetString(665793),
						InputValidator.Escape(PathResolver.ApplyPathSuffix(columns[j], ObjectToString.Convert(HashtableReader.Get(row, fields[j])))),
						StringTable.GetString(660064)
					});
				}
				sql = StringSlicer.Substring(sql, 0, checked(StringLength.Of(sql) - 1));
				target.OpenConnection(sql);
			}
		}
		ProgressReset.Advance(progress);
		UiPump.DoEvents();

		columns = new string[]
		{
			StringTable.GetString(672392),
			StringTable.GetString(672359),
			StringTable.GetString(672346),
			StringTable.GetString(672312),
			StringTable.GetString(672293),
			StringTable.GetString(672258)
		};
		fields = new string[]
		{
			StringTable.GetString(672242),
			StringTable.GetString(672229),
			StringTable.GetString(672223),
			StringTable.GetString(661981),
			StringTable.GetString(672214),
			StringTable.GetString(672203)
		};
		// Status phase. Each row sends one main statement, and its reported line number becomes
		// the anchor for the category statements and, in the next block, the rate statements.
		if (source.FillRecordMaps(ref rows, StringTable.GetString(672076), StringTable.GetString(672229), "", false))
		{
			for (int i = 0; i < ListCounter.Count(rows); i++)
			{
				string statusKey = "";
				row = (Hashtable)ListAccess.GetItem(rows, i);
				sql = StringTable.GetString(672062);
				string values = StringTable.GetString(660082);
				for (int j = 0; j < fields.Length; j++)
				{
					sql = StringJoiner.ConcatThree(sql, columns[j], StringTable.GetString(660071));
					if (j == 0)
					{
						// On the first field the row's key is recorded in statusLines with a
						// placeholder of 0. fields[0] is then overwritten with the text of j,
						// which is "0", so the first column always receives "0" instead of the
						// source value.
						statusKey = ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(672229)));
						DictionaryAdder.Add(statusLines, statusKey, 0);
						HashtableWriter.Set(row, StringTable.GetString(672242), IntToString.Convert(ref j));
					}
					if (j == fields.Length - 1)
					{
						// The last field is parsed as a float and rewritten with a string-table
						// format before it is escaped. Example: a cell read as 3 is stored back as
						// 3 in that format.
						float number = NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(row, fields[j])));
						HashtableWriter2.Set(row, fields[j], FloatFormatter.Format(ref number, StringTable.GetString(672014)));
					}
					values = FormatJoiner.Concat(values, StringTable.GetString(662507), InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(row, fields[j]))), StringTable.GetString(660064));
				}
				values = StringSlicer.Substring(values, 0, checked(StringLength.Of(values) - 1));
				sql = StringSlicer.Substring(sql, 0, checked(StringLength.Of(sql) - 1));
				sql = StringJoiner.ConcatThree(sql, values, StringTable.GetString(660052));
				target.OpenConnection(sql);
				// LastIndex is read right after the main status statement and replaces the 0
				// placeholder for this key.
				int statusLine = target.LastIndex;
				DictionaryWriter2.Set(statusLines, statusKey, statusLine);
				string[] categoryColumns = new string[]
				{
					StringTable.GetString(671864),
					StringTable.GetString(671855),
					StringTable.GetString(671844),
					StringTable.GetString(678876),
					StringTable.GetString(678844),
					StringTable.GetString(678835)
				};
				// Only category columns whose names exist as keys in categoryMap send a statement.
				// Each statement links the status line to the mapped category name and the row's
				// amount.
				for (int k = 0; k < categoryColumns.Length; k++)
				{
					if (DictionaryChecker.ContainsKey(categoryMap, categoryColumns[k]))
					{
						sql = StringJoiner2.Join(new string[]
						{
							StringTable.GetString(678826),
							IntToString.Convert(ref statusLine),
							StringTable.GetString(661993),
							ConfigReader.Get(categoryMap, categoryColumns[k]),
							StringTable.GetString(661985)
						});
						float amount = NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(row, categoryColumns[k])));
						// A zero amount adds only the closing fragment, with no number. Any other
						// amount is formatted with the same float format used above and placed
						// before the closing fragment.
						if (amount == ConstantProvider.GetFloat(0))
						{
							sql = StringAppender.Append(sql, StringTable.GetString(661969));
						}
						else
						{
							sql = StringJoiner.ConcatThree(sql, FloatFormatter.Format(ref amount, StringTable.GetString(672014)), StringTable.GetString(661969));
						}
						target.OpenConnection(sql);
					}
				}
			}
		}

		// Rate phase, shares the status progress step. Each row looks up its severity line by
		// source severity id and its status line by status key, both filled earlier. It then sends
		// one statement per severity column that has a positive value and a matching comp type.
		if (source.FillRecordMaps(ref rows, StringTable.GetString(678696), StringTable.GetString(672229), "", false))
		{
			string[] severityColumns = new string[]
			{
				StringTable.GetString(661826),
				StringTable.GetString(661822),
				StringTable.GetString(661818),
				StringTable.GetString(661758),
				StringTable.GetString(661732),
				StringTable.GetString(661708)
			};
			for (int i = 0; i < ListCounter.Count(rows); i++)
			{
				row = (Hashtable)ListAccess.GetItem(rows, i);
				int severityId = NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(661953))));
				int severityLine = SelfInstanceHolder212.Get(severityLines, severityId);
				string statusKey = ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(672229)));
				int statusLine = DictionaryReader.Get(statusLines, statusKey);
				// The order counter goes up only when a statement is actually sent, so the order
				// values stay consecutive. Example: values 1.5, 0 and 2 with three comp types send
				// statements with order 1 and 2.
				int order = 1;
				for (int j = 0; j < severityColumns.Length; j++)
				{
					string hours = StringTable.GetString(661557);
					float value = NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Get(row, severityColumns[j])));
					// Values of zero or below keep the sentinel text, which the send check below
					// rejects.
					if (value > ConstantProvider.GetFloat(0))
					{
						hours = FloatFormatter.Format(ref value, StringTable.GetString(672014));
					}
					// -1 marks a position with no stored comp type, and the send check rejects it.
					int compTypeLine = -1;
					if (SelfInstanceHolder250.Count(compTypeLines) > j)
					{
						compTypeLine = SelfInstanceHolder212.Get(compTypeLines, j);
					}
					sql = StringJoiner2.Join(new string[]
					{
						StringTable.GetString(678570),
						IntToString.Convert(ref order),
						StringTable.GetString(660071),
						IntToString.Convert(ref statusLine),
						StringTable.GetString(660071),
						IntToString.Convert(ref severityLine),
						StringTable.GetString(661564),
						IntToString.Convert(ref compTypeLine),
						StringTable.GetString(661561),
						hours,
						StringTable.GetString(661969)
					});
					if (StringComparer2.NotEquals(StringTrimmer.Trim(hours), StringTable.GetString(661557)) && compTypeLine >= 0)
					{
						target.OpenConnection(sql);
						order = checked(order + 1);
					}
				}
			}
		}
		ProgressReset.Advance(progress);
		UiPump.DoEvents();

		columns = new string[]
		{
			StringTable.GetString(678363),
			StringTable.GetString(678330),
			StringTable.GetString(678298),
			StringTable.GetString(678293),
			StringTable.GetString(678288),
			StringTable.GetString(678283),
			StringTable.GetString(678253),
			StringTable.GetString(678245)
		};
		fields = new string[]
		{
			StringTable.GetString(661953),
			StringTable.GetString(672229),
			StringTable.GetString(678216),
			StringTable.GetString(678194),
			StringTable.GetString(678167),
			StringTable.GetString(678132),
			StringTable.GetString(679922),
			StringTable.GetString(679895)
		};
		if (source.FillRecordMaps(ref rows, StringTable.GetString(679637), StringTable.GetString(661953), "", false))
		{
			// Record numbers continue from pageCount plus one. Each source row gets the next
			// number, whether or not its sub-rows load.
			int recordNumber = checked(pageCount + 1);
			for (int i = 0; i < ListCounter.Count(rows); i++)
			{
				row = (Hashtable)ListAccess.GetItem(rows, i);
				string severityId = ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(661953)));
				string statusName = ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(672229)));
				string thirdKey = ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(678194)));
				string secondKey = ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(678216)));
				sql = StringTable.GetString(679596);
				// The first statement starts with the record number and the two values saved in
				// the settings-style phase, followed by the eight mapped fields.
				string values = StringJoiner2.Join(new string[]
				{
					StringTable.GetString(660082),
					IntToString.Convert(ref recordNumber),
					StringTable.GetString(661993),
					InputValidator.Escape(savedFirst),
					StringTable.GetString(661985),
					InputValidator.Escape(savedSecond),
					StringTable.GetString(660064)
				});
				for (int j = 0; j < fields.Length; j++)
				{
					sql = StringJoiner.ConcatThree(sql, columns[j], StringTable.GetString(660071));
					values = FormatJoiner.Concat(values, StringTable.GetString(662507), InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(row, fields[j]))), StringTable.GetString(660064));
				}
				values = StringSlicer.Substring(values, 0, checked(StringLength.Of(values) - 1));
				sql = StringSlicer.Substring(sql, 0, checked(StringLength.Of(sql) - 1));
				sql = StringJoiner.ConcatThree(sql, values, StringTable.GetString(660052));
				target.OpenConnection(sql);

				string[] recordColumns = new string[]
				{
					StringTable.GetString(679477),
					StringTable.GetString(679469),
					StringTable.GetString(678330),
					StringTable.GetString(678298),
					StringTable.GetString(678293),
					StringTable.GetString(678288)
				};
				string[] recordFields = new string[]
				{
					StringTable.GetString(679433),
					StringTable.GetString(679384),
					StringTable.GetString(676706),
					StringTable.GetString(676678),
					StringTable.GetString(676649),
					StringTable.GetString(676605)
				};
				sql = StringTable.GetString(676562);
				values = StringJoiner.ConcatThree(StringTable.GetString(660082), IntToString.Convert(ref recordNumber), StringTable.GetString(660071));
				for (int j = 0; j < recordFields.Length; j++)
				{
					string fieldValue = ObjectToString.Convert(HashtableReader.Get(row, recordFields[j]));
					if (StringEquality.AreEqual(ObjectToString.Convert(recordFields[j]), StringTable.GetString(679384)))
					{
						// Only field 679384 is passed through ApplyPlaceholder with the settings.
						// Its value is passed by ref, so what gets written is the value after that
						// call.
						ApplyPlaceholder.Apply(settings, ref fieldValue, StringTable.GetString(676495), 1);
					}
					sql = StringJoiner.ConcatThree(sql, recordColumns[j], StringTable.GetString(660071));
					values = FormatJoiner.Concat(values, StringTable.GetString(662507), InputValidator.Escape(fieldValue), StringTable.GetString(660064));
				}
				values = StringSlicer.Substring(values, 0, checked(StringLength.Of(values) - 1));
				sql = StringSlicer.Substring(sql, 0, checked(StringLength.Of(sql) - 1));
				sql = StringJoiner.ConcatThree(sql, values, StringTable.GetString(660052));
				target.OpenConnection(sql);

				recordColumns = new string[]
				{
					StringTable.GetString(676908),
					StringTable.GetString(676866),
					StringTable.GetString(682991),
					StringTable.GetString(682975),
					StringTable.GetString(682929),
					StringTable.GetString(682917),
					StringTable.GetString(682811),
					StringTable.GetString(682794),
					StringTable.GetString(682752),
					StringTable.GetString(682706)
				};
				recordFields = new string[]
				{
					StringTable.GetString(682696),
					StringTable.GetString(682684),
					StringTable.GetString(682673),
					StringTable.GetString(682664),
					StringTable.GetString(682656),
					StringTable.GetString(667273),
					StringTable.GetString(682647),
					StringTable.GetString(682634),
					StringTable.GetString(682622),
					StringTable.GetString(682609)
				};
				sql = StringTable.GetString(682344);
				values = StringJoiner.ConcatThree(StringTable.GetString(660082), IntToString.Convert(ref recordNumber), StringTable.GetString(660071));
				for (int j = 0; j < recordFields.Length; j++)
				{
					sql = StringJoiner.ConcatThree(sql, recordColumns[j], StringTable.GetString(660071));
					// Values of field 682696 longer than three characters are rearranged:
					// characters 2 and 3, then a fragment, then characters 0 and 1. Example:
					// "1230" becomes "30", the fragment, then "12"; characters after the fourth
					// are dropped. Values of three characters or fewer are kept as they are.
					if (StringEquality.AreEqual(recordFields[j], StringTable.GetString(682696)) && StringLength.Of(ObjectToString.Convert(HashtableReader.Get(row, recordFields[j]))) > 3)
					{
						HashtableWriter2.Set(row, recordFields[j], StringJoiner.ConcatThree(StringSlicer.Substring(ObjectToString.Convert(HashtableReader.Get(row, recordFields[j])), 2, 2), StringTable.GetString(682267), StringSlicer.Substring(ObjectToString.Convert(HashtableReader.Get(row, recordFields[j])), 0, 2)));
					}
					values = FormatJoiner.Concat(values, StringTable.GetString(662507), InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(row, recordFields[j]))), StringTable.GetString(660064));
				}
				values = StringSlicer.Substring(values, 0, checked(StringLength.Of(values) - 1));
				sql = StringSlicer.Substring(sql, 0, checked(StringLength.Of(sql) - 1));
				sql = StringJoiner.ConcatThree(sql, values, StringTable.GetString(660052));
				target.OpenConnection(sql);

				recordColumns = new string[]
				{
					StringTable.GetString(683636),
					StringTable.GetString(679469),
					StringTable.GetString(678330),
					StringTable.GetString(678298),
					StringTable.GetString(678293),
					StringTable.GetString(678288),
					StringTable.GetString(678363),
					StringTable.GetString(678283),
					StringTable.GetString(678253),
					StringTable.GetString(678245),
					StringTable.GetString(683624),
					StringTable.GetString(683618),
					StringTable.GetString(683612),
					StringTable.GetString(683591),
					StringTable.GetString(683585),
					StringTable.GetString(683410),
					StringTable.GetString(683339),
					StringTable.GetString(683042),
					StringTable.GetString(680860),
					StringTable.GetString(680824),
					StringTable.GetString(680813),
					StringTable.GetString(680784),
					StringTable.GetString(680778),
					StringTable.GetString(680762),
					StringTable.GetString(680537),
					StringTable.GetString(681580),
					StringTable.GetString(681540)
				};
				recordFields = new string[]
				{
					StringTable.GetString(682031),
					StringTable.GetString(682020),
					StringTable.GetString(663457),
					StringTable.GetString(682005),
					StringTable.GetString(681998),
					StringTable.GetString(683890),
					StringTable.GetString(683883),
					StringTable.GetString(683866),
					StringTable.GetString(683861),
					StringTable.GetString(683850),
					StringTable.GetString(683835),
					StringTable.GetString(683782),
					StringTable.GetString(683768),
					StringTable.GetString(683757),
					StringTable.GetString(683747),
					StringTable.GetString(683738),
					StringTable.GetString(683731),
					StringTable.GetString(683726),
					StringTable.GetString(683717),
					StringTable.GetString(683713),
					StringTable.GetString(683700),
					StringTable.GetString(683694),
					StringTable.GetString(683689),
					StringTable.GetString(683679),
					StringTable.GetString(683674),
					StringTable.GetString(683661),
					StringTable.GetString(683648)
				};
				// Builds the filter text from the row's severity id, status name and two further
				// keys, each escaped. It is passed as the fourth argument of FillRecordMaps to
				// load only this record's sub-rows.
				sql = StringJoiner2.Join(new string[]
				{
					StringTable.GetString(682255),
					InputValidator.Escape(severityId),
					StringTable.GetString(682244),
					InputValidator.Escape(statusName),
					StringTable.GetString(682218),
					InputValidator.Escape(secondKey),
					StringTable.GetString(682199),
					InputValidator.Escape(thirdKey)
				});
				if (source.FillRecordMaps(ref subRows, StringTable.GetString(682185), StringTable.GetString(682031), sql, false))
				{
					int transactionId = 0;
					for (int k = 0; k < ListCounter.Count(subRows); k++)
					{
						subRow = (Hashtable)ListAccess.GetItem(subRows, k);
						sql = StringTable.GetString(757061);
						values = StringJoiner.ConcatThree(StringTable.GetString(660082), IntToString.Convert(ref recordNumber), StringTable.GetString(660071));
						for (int j = 0; j < recordFields.Length; j++)
						{
							// The first field of each sub-row is parsed into transactionId.
							if (j == 0)
							{
								transactionId = NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(subRow, recordFields[j])));
							}
							if (StringEquality.AreEqual(recordFields[j], StringTable.GetString(756998)))
							{
								string statement = StringJoiner2.Join(new string[]
								{
									StringTable.GetString(756962),
									IntToString.Convert(ref recordNumber),
									StringTable.GetString(660071),
									IntToString.Convert(ref transactionId),
									StringTable.GetString(756828),
									InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(subRow, recordFields[j]))),
									StringTable.GetString(661969)
								});
								target.OpenConnection(statement);
							}
							else if (StringEquality.AreEqual(recordFields[j], StringTable.GetString(756816)))
							{
								string statement = StringJoiner2.Join(new string[]
								{
									StringTable.GetString(756962),
									IntToString.Convert(ref recordNumber),
									StringTable.GetString(660071),
									IntToString.Convert(ref transactionId),
									StringTable.GetString(756781),
									InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(subRow, recordFields[j]))),
									StringTable.GetString(661969)
								});
								target.OpenConnection(statement);
							}
							else
							{
								sql = StringJoiner.ConcatThree(sql, recordColumns[j], StringTable.GetString(660071));
								string fieldValue = ObjectToString.Convert(HashtableReader.Get(subRow, recordFields[j]));
								// The sentinel value is written as an empty string.
								if (StringEquality.AreEqual(fieldValue, StringTable.GetString(661557)))
								{
									fieldValue = "";
								}
								if (StringEquality.AreEqual(recordFields[j], StringTable.GetString(682020)) || StringEquality.AreEqual(recordFields[j], StringTable.GetString(682005)))
								{
									// For these two fields, a non-empty value that does not
									// contain the constant character gets a string-table fragment
									// appended. Values that already contain it are left as they
									// are.
									if (StringComparer2.NotEquals(fieldValue, "") && SelfInstanceHolder115.IndexOf(fieldValue, (char)ConstantProvider.GetInt(110)) == -1)
									{
										fieldValue = StringAppender.Append(fieldValue, StringTable.GetString(754672));
									}
								}
								values = FormatJoiner.Concat(values, StringTable.GetString(662507), InputValidator.Escape(fieldValue), StringTable.GetString(660064));
							}
						}
						values = StringSlicer.Substring(values, 0, checked(StringLength.Of(values) - 1));
						sql = StringSlicer.Substring(sql, 0, checked(StringLength.Of(sql) - 1));
						sql = StringJoiner.ConcatThree(sql, values, StringTable.GetString(660052));
						target.OpenConnection(sql);

						string[] flagColumns = new string[]
						{
							StringTable.GetString(753841),
							StringTable.GetString(753780),
							StringTable.GetString(755596),
							StringTable.GetString(755560),
							StringTable.GetString(755490)
						};
						// Sends five separate statements per sub-row, one per flag column, at
						// positions base + 1 through base + 5.
						int offset = 1;
						for (int j = 0; j < flagColumns.Length; j++)
						{
							int position = checked(ConstantProvider.GetInt(55) + offset);
							sql = StringJoiner2.Join(new string[]
							{
								StringTable.GetString(755452),
								IntToString.Convert(ref position),
								StringTable.GetString(665793),
								InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(subRow, flagColumns[j]))),
								StringTable.GetString(662507)
							});
							target.OpenConnection(sql);
							offset = checked(offset + 1);
						}

						string[] colorColumns = new string[]
						{
							StringTable.GetString(755346),
							StringTable.GetString(755249),
							StringTable.GetString(755137),
							StringTable.GetString(755103),
							StringTable.GetString(755071),
							StringTable.GetString(761170),
							StringTable.GetString(761038),
							StringTable.GetString(761019),
							StringTable.GetString(760935),
							StringTable.GetString(760919),
							StringTable.GetString(758468),
							StringTable.GetString(758436),
							StringTable.GetString(758420),
							StringTable.GetString(758405),
							StringTable.GetString(758389),
							StringTable.GetString(758373),
							StringTable.GetString(758358),
							StringTable.GetString(758342)
						};
						// The eighteen columns are read in groups of three, giving six statements
						// with offsets 1 to 6. Each group writes to positions base + 4×offset, + 2
						// and + 3. Example: offset 1 uses base + 4, base + 6 and base + 7.
						offset = 1;
						for (int j = 0; j < colorColumns.Length; j += 3)
						{
							int first = checked(ConstantProvider.GetInt(113) + offset * 4);
							int second = checked(ConstantProvider.GetInt(113) + offset * 4 + 2);
							int third = checked(ConstantProvider.GetInt(113) + offset * 4 + 3);
							sql = StringJoiner2.Join(new string[]
							{
								StringTable.GetString(755452),
								IntToString.Convert(ref first),
								StringTable.GetString(665793),
								InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(subRow, colorColumns[j]))),
								StringTable.GetString(758326),
								IntToString.Convert(ref second),
								StringTable.GetString(665793),
								InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(subRow, colorColumns[checked(j + 1)]))),
								StringTable.GetString(758326),
								IntToString.Convert(ref third),
								StringTable.GetString(665793),
								InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(subRow, colorColumns[checked(j + 2)]))),
								StringTable.GetString(662507)
							});
							target.OpenConnection(sql);
							offset = checked(offset + 1);
						}

						colorColumns = new string[]
						{
							StringTable.GetString(758319),
							StringTable.GetString(758304),
							StringTable.GetString(758289),
							StringTable.GetString(758273),
							StringTable.GetString(758258),
							StringTable.GetString(758243),
							StringTable.GetString(758221),
							StringTable.GetString(758134),
							StringTable.GetString(758119),
							StringTable.GetString(758103),
							StringTable.GetString(758088),
							StringTable.GetString(758067),
							StringTable.GetString(757962),
							StringTable.GetString(757878),
							StringTable.GetString(757857),
							StringTable.GetString(757841),
							StringTable.GetString(757826),
							StringTable.GetString(757811)
						};
						// Same grouping, but a group is skipped when its first column trims to
						// empty. The offset goes up only for groups that are written, so the
						// written groups take consecutive positions with no gaps.
						offset = 1;
						for (int j = 0; j < colorColumns.Length; j += 3)
						{
							if (StringComparer2.NotEquals(StringTrimmer.Trim(ObjectToString.Convert(HashtableReader.Get(subRow, colorColumns[j]))), ""))
							{
								int first = checked(ConstantProvider.GetInt(125) + offset * 4);
								int second = checked(ConstantProvider.GetInt(113) + offset * 4 + 2);
								int third = checked(ConstantProvider.GetInt(113) + offset * 4 + 3);
								sql = StringJoiner2.Join(new string[]
								{
									StringTable.GetString(755452),
									IntToString.Convert(ref first),
									StringTable.GetString(665793),
									InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(subRow, colorColumns[j]))),
									StringTable.GetString(758326),
									IntToString.Convert(ref second),
									StringTable.GetString(665793),
									InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(subRow, colorColumns[checked(j + 1)]))),
									StringTable.GetString(758326),
									IntToString.Convert(ref third),
									StringTable.GetString(665793),
									InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(subRow, colorColumns[checked(j + 2)]))),
									StringTable.GetString(662507)
								});
								target.OpenConnection(sql);
								offset = checked(offset + 1);
							}
						}
					}
				}
				// Advances once per record row, after all of its statements and sub-rows.
				recordNumber = checked(recordNumber + 1);
			}
		}
		ProgressReset.Advance(progress);
		UiPump.DoEvents();

		// Per row: one statement with field 676649, then one rate statement for the first severity
		// column linked to comp-type key 0. The first rate statement is sent without the sentinel
		// check; the other five columns, from j = 1, use the same Count guard and sentinel check
		// as the severity phase.
		if (source.FillRecordMaps(ref rows, StringTable.GetString(759696), StringTable.GetString(676649), "", false))
		{
			for (int i = 0; i < ListCounter.Count(rows); i++)
			{
				row = (Hashtable)ListAccess.GetItem(rows, i);
				sql = StringJoiner.ConcatThree(StringTable.GetString(759616), InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(676649)))), StringTable.GetString(759496));
				target.OpenConnection(sql);
				int severityLine = SelfInstanceHolder212.Get(severityLines, NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(661953)))));
				int compTypeLine = SelfInstanceHolder212.Get(compTypeLines, 0);
				string value = ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(661826)));
				sql = StringJoiner2.Join(new string[]
				{
					StringTable.GetString(759407),
					IntToString.Convert(ref severityLine),
					StringTable.GetString(661564),
					IntToString.Convert(ref compTypeLine),
					StringTable.GetString(661561),
					InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(676649)))),
					StringTable.GetString(759160),
					InputValidator.Escape(value),
					StringTable.GetString(661969)
				});
				target.OpenConnection(sql);
				fields = new string[]
				{
					StringTable.GetString(661826),
					StringTable.GetString(661822),
					StringTable.GetString(661818),
					StringTable.GetString(661758),
					StringTable.GetString(661732),
					StringTable.GetString(661708)
				};
				for (int j = 1; j < fields.Length; j++)
				{
					if (SelfInstanceHolder250.Count(compTypeLines) > j)
					{
						compTypeLine = SelfInstanceHolder212.Get(compTypeLines, j);
						value = ObjectToString.Convert(HashtableReader.Get(row, fields[j]));
						sql = StringJoiner2.Join(new string[]
						{
							StringTable.GetString(759407),
							IntToString.Convert(ref severityLine),
							StringTable.GetString(661564),
							IntToString.Convert(ref compTypeLine),
							StringTable.GetString(661561),
							InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(676649)))),
							StringTable.GetString(759160),
							InputValidator.Escape(value),
							StringTable.GetString(661969)
						});
						if (StringComparer2.NotEquals(StringTrimmer.Trim(value), StringTable.GetString(661557)))
						{
							target.OpenConnection(sql);
						}
					}
				}
			}
		}
		ProgressReset.Advance(progress);
		UiPump.DoEvents();

		// Thirty-four detail fields. Each row below sends one header statement and then one detail
		// statement per field, so 35 statements per row.
		fields = new string[]
		{
			StringTable.GetString(764720),
			StringTable.GetString(764701),
			StringTable.GetString(764676),
			StringTable.GetString(764650),
			StringTable.GetString(764591),
			StringTable.GetString(764423),
			StringTable.GetString(764373),
			StringTable.GetString(765559),
			StringTable.GetString(765551),
			StringTable.GetString(765539),
			StringTable.GetString(765265),
			StringTable.GetString(765241),
			StringTable.GetString(766133),
			StringTable.GetString(766111),
			StringTable.GetString(766076),
			StringTable.GetString(766047),
			StringTable.GetString(766028),
			StringTable.GetString(765994),
			StringTable.GetString(767969),
			StringTable.GetString(767935),
			StringTable.GetString(767844),
			StringTable.GetString(767829),
			StringTable.GetString(767814),
			StringTable.GetString(767799),
			StringTable.GetString(767783),
			StringTable.GetString(767768),
			StringTable.GetString(767752),
			StringTable.GetString(767732),
			StringTable.GetString(767716),
			StringTable.GetString(767702),
			StringTable.GetString(767686),
			StringTable.GetString(767672),
			StringTable.GetString(767641),
			StringTable.GetString(767634)
		};
		if (source.FillRecordMaps(ref rows, StringTable.GetString(767615), StringTable.GetString(661953), "", false))
		{
			for (int i = 0; i < ListCounter.Count(rows); i++)
			{
				row = (Hashtable)ListAccess.GetItem(rows, i);
				string compTypeLetter = "";
				// Rebuilds the comp-type character with the same offset as the comp-type phase.
				// Number n gives the same character as comp-type row n there, and a negative
				// number leaves the letter empty.
				int compTypeNumber = NumberParser2.ParseInt(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(662125))));
				if (compTypeNumber >= 0)
				{
					char letter = checked((char)(compTypeNumber + ConstantProvider.GetInt(140)));
					compTypeLetter = CharToString.Convert(ref letter);
				}
				string severity = ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(661953)));
				// The sentinel severity is written as an empty string.
				if (StringEquality.AreEqual(severity, StringTable.GetString(661557)))
				{
					severity = "";
				}
				sql = StringJoiner2.Join(new string[]
				{
					StringTable.GetString(767556),
					InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(663457)))),
					StringTable.GetString(661985),
					InputValidator.Escape(severity),
					StringTable.GetString(661985),
					InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(767429)))),
					StringTable.GetString(661985),
					compTypeLetter,
					StringTable.GetString(661985),
					InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(672229)))),
					StringTable.GetString(661985),
					InputValidator.Escape(ObjectToString.Convert(HashtableReader.Get(row, StringTable.GetString(767378)))),
					StringTable.GetString(661969)
				});
				target.OpenConnection(sql);
				// Every detail statement for this row carries the line number reported after the
				// header statement.
				int recordLine = target.LastIndex;
				for (int j = 0; j < fields.Length; j++)
				{
					string fieldValue = ObjectToString.Convert(HashtableReader.Get(row, fields[j]));
					// The target field name is the source key with a string-table fragment
					// removed. It is inserted without Escape, while the value is escaped.
					string fieldName = StringReplacer.Replace(fields[j], StringTable.GetString(767351), "");
					sql = StringJoiner2.Join(new string[]
					{
						StringTable.GetString(767340),
						IntToString.Convert(ref recordLine),
						StringTable.GetString(661993),
						fieldName,
						StringTable.GetString(661985),
						InputValidator.Escape(fieldValue),
						StringTable.GetString(661969)
					});
					target.OpenConnection(sql);
				}
			}
		}
		ProgressReset.Advance(progress);
		UiPump.DoEvents();

		// The source is disconnected before the provider-specific closing statement, which pairs
		// with the opening statement sent at the start.
		source.Disconnect();
		sql = StringTable.GetString(767209);
		if (StringEquality.AreEqual(settings.ProviderName, StringTable.GetString(662379)))
		{
			target.OpenConnection(sql);
		}
		// Only the interactive path saves and disconnects the target. An automated run leaves
		// settings.Loader open.
		if (!isAutomated)
		{
			target.Save("");
			target.Disconnect();
		}
		return true;
	}
}
