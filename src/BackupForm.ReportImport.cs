/*
 * Copies one record's catalog from the source loader to the target loader by turning each loaded
 * collection into statement text and passing every statement to target.OpenConnection.
 * source.LoadCatalog fills the local hashtables and lists by reference, and loops then build a
 * column list and a value list side by side, trim the final character of each, and join them into
 * a statement. The same sequence covers header fields, extra fields, detail lines, flagged detail
 * lines, the record's own fields, linked groups, note groups and two closing summary statements.
 * When includeSecondCatalog is set, the sequence runs again after a reload with source.HasError
 * set to true, using a second set of leading strings, while mappedIds keeps what the first run
 * added. The form fields checkExisting, skipFlaggedRows, includeSecondCatalog and modeCode decide
 * which rows are skipped, and modeCode appears in every statement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class BackupForm : Form
{
	/// <summary>
	/// Returns false after showing a message box when a catalog load fails or any exception is
	/// raised, and true otherwise. target and source are passed by ref but never reassigned here:
	/// source is only read from and has its HasError flag set, and every statement goes to target.
	/// recordKey appears in the existing-row queries and the existing-key comparisons, and ToIndex
	/// derives from it the position that is read in linkedGroups and noteGroups.
	/// </summary>
	internal bool BuildReport(ref RecordLoader target, ref RecordLoader source, string recordKey)
	{
		// The two images are filled by LoadCatalog through ref parameters and are not used again
		// in this method.
		Bitmap primaryImage = null;
		Bitmap secondaryImage = null;
		// These collections are all passed by ref to LoadCatalog, which fills them. detailLines,
		// linkedGroups and noteGroups drive the loops below, and the others are only handed back
		// to the second LoadCatalog call.
		ArrayList detailLines = ListFactory2.Create();
		ArrayList otherLines = ListFactory2.Create();
		ArrayList columnList = ListFactory2.Create();
		// headerFields and extraFields are read by keys built from a prefix plus a loop index, so
		// LoadCatalog is expected to store them under keys that use the indices 0 to Count-1.
		// recordFields is read both by "id + suffix" keys and by the column names in
		// target.Queries.
		Hashtable headerFields = HashtableFactory.Create();
		Hashtable extraFields = HashtableFactory.Create();
		Hashtable recordFields = HashtableFactory.Create();
		ArrayList extraLinesA = ListFactory2.Create();
		ArrayList extraLinesB = ListFactory2.Create();
		// Each entry in these lists is one string split by fieldSeparator into groups, and each
		// group is split by partSeparator into at least three parts. Part 0 is an id, and parts 1
		// and 2 become the last two values of a statement.
		ArrayList noteGroups = ListFactory2.Create();
		ArrayList linkedGroups = ListFactory2.Create();
		// Holds the indices, within detailLines, of rows whose flagColumn field contains the
		// marker string. The flagged pass reads the lines back by these indices, so the list must
		// be built against the same detailLines contents that it later indexes.
		ArrayList flaggedRows = ListFactory2.Create();
		// Ids collected from recordFields while rows are scanned. It is never cleared, so when
		// includeSecondCatalog is set, the second run's checkExisting skips also match ids
		// gathered in the first run.
		ArrayList mappedIds = ListFactory2.Create();
		// Composite "row key + separator + row id" strings for rows already present, filled only
		// when checkExisting is set. Detail lines whose recordKey/id pair appears here are
		// skipped.
		List<string> existingKeys = ListFactory3.Create();
		// The exact group strings already sent during the flagged pass. The later full group
		// passes check these lists so that no group string is sent twice within one catalog run.
		List<string> processedNotes = ListFactory3.Create();
		List<string> processedLinks = ListFactory3.Create();
		// lastQuery and errorText are copied from source right after each load and end up in the
		// closing summary statements.
		string lastQuery = "";
		string errorText = "";
		string columns = "";
		string values = "";
		string sql = "";
		string remarks = "";
		string[] fields = null;
		string[] groups = null;
		string[] parts = null;
		string text = "";
		// Every setting below comes from ConstantProvider by index rather than being written
		// inline, so changing what those indices return changes the parsing and the skip rules.
		float pageScale = ConstantProvider.GetFloat(142);
		// fieldSeparator splits detail lines and whole group lists, and partSeparator splits a
		// single group into its parts.
		char fieldSeparator = (char)ConstantProvider.GetInt(16);
		char partSeparator = (char)ConstantProvider.GetInt(139);
		// The index, within a split detail line, of the field that is searched for the flag
		// marker. The check only fires while that index falls inside the loop range of 1 to
		// Length-2.
		int flagColumn = ConstantProvider.GetInt(31);
		MessageBoxIcon messageIcon = (MessageBoxIcon)ConstantProvider.GetInt(14);
		try
		{
			// HasError is set to false before the first load and to true before the second. The
			// two LoadCatalog calls have identical arguments, so this flag is the only input that
			// differs between them here.
			source.HasError = false;
			// A false return aborts the whole method before anything is sent to target, and shows
			// the same message used for a failed second load.
			if (!source.LoadCatalog(ref recordFields, ref headerFields, ref extraFields, ref detailLines, ref otherLines, ref extraLinesA, ref extraLinesB, ref linkedGroups, ref noteGroups, recordKey, ref primaryImage, ref secondaryImage, ref remarks, ref pageScale, true, ref columnList))
			{
				MessageDisplay.Show(StringTable.GetString(521796), StringTable.GetString(521746), MessageBoxButtons.OK, messageIcon);
				return false;
			}
			// Builds the existing-key list from rows that source returns for recordKey. It must
			// run before the detail loop, because that loop checks each row id against
			// existingKeys.
			if (checkExisting)
			{
				ArrayList existingRows = ListFactory2.Create();
				sql = StringJoiner.ConcatThree(StringTable.GetString(521733), recordKey, StringTable.GetString(521613));
				source.FillRecordMaps(ref existingRows, StringTable.GetString(521578), StringTable.GetString(521558), sql, false);
				for (int i = 0; i < ListCounter.Count(existingRows); i++)
				{
					Hashtable existingRow = (Hashtable)ListAccess.Get(existingRows, i);
					// Each key is the two looked-up row values joined by the same separator string
					// that the detail loop uses with recordKey and fields[0], so the two formats
					// have to stay identical for the skip to match.
					ListAdder.Add(existingKeys, StringJoiner.ConcatThree(ObjectToString.Convert(HashtableReader.Get(existingRow, StringTable.GetString(521548))), StringTable.GetString(521536), ObjectToString.Convert(HashtableReader.Get(existingRow, StringTable.GetString(521525)))));
				}
			}
			// These values are captured after the load and before any statement is sent, so the
			// summary statements reflect the load itself.
			lastQuery = source.LastQuery;
			errorText = source.ErrorMessage;
			// Header statement: column i is named by the prefix plus i, and its value is looked up
			// in headerFields under that same name. For example, with 8 header fields the columns
			// use the indices 0 to 7.
			columns = StringTable.GetString(521513);
			// Every value list starts with modeCode followed by a separator, so the first column
			// in each leading string must match the modeCode position.
			values = StringJoiner.ConcatThree(StringTable.GetString(521479), IntToString.Convert(ref modeCode), StringTable.GetString(521475));
			for (int i = 0; i < CollectionCounter.Count(headerFields); i++)
			{
				text = StringAppender.Append(StringTable.GetString(521473), IntToString.Convert(ref i));
				columns = StringJoiner.ConcatThree(columns, text, StringTable.GetString(521475));
				// Index 6 is the only header value that is padded. For example, if the padding
				// string is one character and the value trims to 2 characters, two copies are
				// prepended to reach length 4.
				if (i == 6)
				{
					text = StringTrimmer.Trim(InputValidator.Sanitize(ObjectToString.Convert(HashtableReader.Get(headerFields, text))));
					// The padding is applied after Sanitize and Trim, so leading spaces that Trim
					// removes do not count toward the minimum length of 4.
					while (StringLength.Get(text) < 4)
					{
						text = StringAppender.Append(StringTable.GetString(521452), text);
					}
					values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), text, StringTable.GetString(521448));
				}
				else
				{
					values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringTrimmer.Trim(InputValidator.Sanitize(ObjectToString.Convert(HashtableReader.Get(headerFields, text)))), StringTable.GetString(521448));
				}
			}
			// Drops the final character of each list, which removes the tail of the separator that
			// the last loop pass appended after its item. Any new append step has to keep that
			// separator last, or real data gets cut off.
			columns = StringSlicer.Slice(columns, 0, StringLength.Get(columns) - 1);
			values = StringSlicer.Slice(values, 0, StringLength.Get(values) - 1);
			// The statement is the column list, a joining string, the value list and a closing
			// string. The same four-part shape is used for every statement in this method.
			sql = FormatJoiner.ConcatFour(columns, StringTable.GetString(521385), values, StringTable.GetString(521366));
			// The local strings are reset after every OpenConnection call, and each block starts
			// again from its own leading string, so no text carries over between statements.
			target.OpenConnection(sql);
			columns = "";
			values = "";
			sql = "";
			columns = StringTable.GetString(521364);
			values = StringJoiner.ConcatThree(StringTable.GetString(521479), IntToString.Convert(ref modeCode), StringTable.GetString(521475));
			// Extra fields follow the header pattern with no padding case. Each value is still
			// passed through Sanitize and Trim.
			for (int i = 0; i < CollectionCounter.Count(extraFields); i++)
			{
				text = StringAppender.Append(StringTable.GetString(521473), IntToString.Convert(ref i));
				columns = StringJoiner.ConcatThree(columns, text, StringTable.GetString(521475));
				values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringTrimmer.Trim(InputValidator.Sanitize(ObjectToString.Convert(HashtableReader.Get(extraFields, text)))), StringTable.GetString(521448));
			}
			columns = StringSlicer.Slice(columns, 0, StringLength.Get(columns) - 1);
			values = StringSlicer.Slice(values, 0, StringLength.Get(values) - 1);
			sql = FormatJoiner.ConcatFour(columns, StringTable.GetString(521385), values, StringTable.GetString(521366));
			target.OpenConnection(sql);
			columns = "";
			values = "";
			sql = "";
			// Cleared before the scan so that row indices from an earlier scan cannot be replayed
			// against reloaded lines.
			ListClearer.Clear(flaggedRows);
			for (int row = 0; row < ListCounter.Count(detailLines); row++)
			{
				text = (string)ListAccess.Get(detailLines, row);
				// fields[0] is the row id. For example, a line that splits into 5 fields sends
				// fields[1] to fields[3] as columns 1 to 3, while fields[0] goes after modeCode
				// and fields[4] is never sent.
				fields = StringSplitter.Split(text, new char[] { fieldSeparator });
				// When recordFields holds "id + suffix", the mapped value is recorded in
				// mappedIds. This happens before the skip checks, so it also happens for rows that
				// are then skipped.
				if (KeyChecker.ContainsKey(recordFields, StringAppender.Append(fields[0], StringTable.GetString(521330))))
				{
					ListAppender.Append(mappedIds, ObjectToString.Convert(HashtableReader.Get(recordFields, StringAppender.Append(fields[0], StringTable.GetString(521330)))));
				}
				// With checkExisting, a row is skipped when its own id equals any id collected in
				// mappedIds so far, including the value just added from this row's own mapping.
				if (KeyExists2.Contains(mappedIds, ObjectToString.Convert(fields[0])) && checkExisting)
				{
					continue;
				}
				// Second skip: the recordKey/id pair was returned by the existing-row query.
				if (checkExisting && ListContains.Contains(existingKeys, StringJoiner.ConcatThree(recordKey, StringTable.GetString(521536), ObjectToString.Convert(fields[0]))))
				{
					continue;
				}
				columns = StringTable.GetString(521284);
				// Unlike the header values, the row id is inserted as-is between separators,
				// without Sanitize, Trim or the wrapping strings.
				values = StringJoiner2.Join(new string[] { StringTable.GetString(521479), IntToString.Convert(ref modeCode), StringTable.GetString(521475), ObjectToString.Convert(fields[0]), StringTable.GetString(521475) });
				for (int column = 1; column < fields.Length - 1; column++)
				{
					columns = FormatJoiner.ConcatFour(columns, StringTable.GetString(521473), IntToString.Convert(ref column), StringTable.GetString(521475));
					values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringTrimmer.Trim(InputValidator.Sanitize(ObjectToString.Convert(fields[column]))), StringTable.GetString(521448));
					// Only the sanitized flag field is searched. A row can be recorded more than
					// once only if the flag check matches more than once, and with a single
					// flagColumn it matches at most once per row.
					if (column == flagColumn && StringIndexOf.Find(InputValidator.Sanitize(fields[column]), StringTable.GetString(521240)) > -1)
					{
						ListAppender.Append(flaggedRows, row);
					}
				}
				// Every non-skipped detail line produces exactly one statement, whether or not it
				// was flagged.
				columns = StringSlicer.Slice(columns, 0, StringLength.Get(columns) - 1);
				values = StringSlicer.Slice(values, 0, StringLength.Get(values) - 1);
				sql = FormatJoiner.ConcatFour(columns, StringTable.GetString(521385), values, StringTable.GetString(521366));
				target.OpenConnection(sql);
				columns = "";
				values = "";
				sql = "";
			}
			// The flagged pass runs only when neither skipFlaggedRows nor checkExisting is set, so
			// with checkExisting the flagged rows get only their plain detail statement.
			if (!skipFlaggedRows && !checkExisting)
			{
				for (int i = 0; i < ListCounter.Count(flaggedRows); i++)
				{
					// The stored row index is turned back into text and parsed to an int before it
					// is used to index detailLines again.
					text = (string)ListAccess.Get(detailLines, NumberParser2.ParseInt(ObjectToString.Convert(ListAccess.Get(flaggedRows, i))));
					fields = StringSplitter.Split(text, new char[] { fieldSeparator });
					// This repeats the mappedIds bookkeeping from the main scan, so a flagged
					// row's mapped id is appended a second time.
					if (KeyChecker.ContainsKey(recordFields, StringAppender.Append(fields[0], StringTable.GetString(521330))))
					{
						ListAppender.Append(mappedIds, ObjectToString.Convert(HashtableReader.Get(recordFields, StringAppender.Append(fields[0], StringTable.GetString(521330)))));
					}
					string mappedId = "";
					// A flagged row without an "id + suffix" entry in recordFields produces no
					// statements and shows the message in the else branch instead.
					if (KeyChecker.ContainsKey(recordFields, StringAppender.Append(fields[0], StringTable.GetString(521330))))
					{
						mappedId = ObjectToString.Convert(HashtableReader.Get(recordFields, StringAppender.Append(fields[0], StringTable.GetString(521330))));
						columns = StringTable.GetString(521284);
						// The same detail statement is rebuilt with the mapped id in place of
						// fields[0], followed by one extra statement that carries modeCode and the
						// mapped id.
						values = StringJoiner2.Join(new string[] { StringTable.GetString(521479), IntToString.Convert(ref modeCode), StringTable.GetString(521475), mappedId, StringTable.GetString(521475) });
						for (int column = 1; column < fields.Length - 1; column++)
						{
							columns = FormatJoiner.ConcatFour(columns, StringTable.GetString(521473), IntToString.Convert(ref column), StringTable.GetString(521475));
							values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringTrimmer.Trim(InputValidator.Sanitize(ObjectToString.Convert(fields[column]))), StringTable.GetString(521448));
						}
						columns = StringSlicer.Slice(columns, 0, StringLength.Get(columns) - 1);
						values = StringSlicer.Slice(values, 0, StringLength.Get(values) - 1);
						sql = FormatJoiner.ConcatFour(columns, StringTable.GetString(521385), values, StringTable.GetString(521366));
						target.OpenConnection(sql);
						sql = StringJoiner2.Join(new string[] { StringTable.GetString(460600), IntToString.Convert(ref modeCode), StringTable.GetString(521475), mappedId, StringTable.GetString(460501) });
						target.OpenConnection(sql);
						columns = "";
						values = "";
						sql = "";
						// The group list is read only when linkedGroups has an entry at the index
						// derived from recordKey. Otherwise this step does nothing and the list is
						// never indexed out of range.
						if (ListCounter.Count(linkedGroups) > SelfInstanceHolder083.ToIndex(recordKey))
						{
							text = ObjectToString.Convert(ListAccess.Get(linkedGroups, SelfInstanceHolder083.ToIndex(recordKey)));
							groups = StringSplitter.Split(text, new char[] { fieldSeparator });
							for (int groupIndex = 0; groupIndex < groups.Length; groupIndex++)
							{
								// Each group must split into more than two parts. Groups with
								// fewer parts are ignored without any message.
								text = ObjectToString.Convert(SelfInstanceHolder075.GetItem(groups, groupIndex));
								parts = StringSplitter.Split(text, new char[] { partSeparator });
								if (parts.Length > 2)
								{
									columns = StringTable.GetString(460484);
									values = StringJoiner.ConcatThree(StringTable.GetString(521479), IntToString.Convert(ref modeCode), StringTable.GetString(521475));
									columns = StringAppender.Append(columns, StringTable.GetString(460433));
									values = StringJoiner.ConcatThree(values, mappedId, StringTable.GetString(521475));
									columns = StringAppender.Append(columns, StringTable.GetString(460405));
									// Inside parts 1 and 2, every occurrence of the string that
									// wraps values is replaced before wrapping, so a value cannot
									// carry that wrapper inside itself.
									values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(parts[1], StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
									columns = StringAppender.Append(columns, StringTable.GetString(460376));
									values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(parts[2], StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
									columns = StringSlicer.Slice(columns, 0, StringLength.Get(columns) - 1);
									values = StringSlicer.Slice(values, 0, StringLength.Get(values) - 1);
									sql = FormatJoiner.ConcatFour(columns, StringTable.GetString(521385), values, StringTable.GetString(521366));
									// The statement is always built, but it is sent only when the
									// group's id matches this flagged row's id. Sent group strings
									// go into processedLinks so the full linked pass later skips
									// them.
									if (StringEquality.AreEqual(parts[0], ObjectToString.Convert(fields[0])))
									{
										target.OpenConnection(sql);
										ListAdder.Add(processedLinks, text);
									}
									columns = "";
									values = "";
									sql = "";
								}
							}
						}
						// Notes use the same lookup as linked groups, with an extra filter: groups
						// whose part 1 contains the excluded marker are not considered in this
						// pass.
						if (ListCounter.Count(noteGroups) > SelfInstanceHolder083.ToIndex(recordKey))
						{
							text = ObjectToString.Convert(ListAccess.Get(noteGroups, SelfInstanceHolder083.ToIndex(recordKey)));
							groups = StringSplitter.Split(text, new char[] { fieldSeparator });
							for (int groupIndex = 0; groupIndex < groups.Length; groupIndex++)
							{
								text = ObjectToString.Convert(SelfInstanceHolder075.GetItem(groups, groupIndex));
								parts = StringSplitter.Split(text, new char[] { partSeparator });
								if (parts.Length > 2 && StringIndexOf.Find(parts[1], StringTable.GetString(460329)) <= -1)
								{
									columns = StringTable.GetString(460304);
									values = StringJoiner.ConcatThree(StringTable.GetString(521479), IntToString.Convert(ref modeCode), StringTable.GetString(521475));
									columns = StringAppender.Append(columns, StringTable.GetString(460433));
									// A note whose id equals the padding string gets a fixed value
									// in place of the mapped id. The send condition below also
									// accepts that id, so these notes are sent alongside every
									// flagged row.
									if (StringEquality.AreEqual(parts[0], StringTable.GetString(521452)))
									{
										values = StringAppender.Append(values, StringTable.GetString(460267));
									}
									else
									{
										values = StringJoiner.ConcatThree(values, mappedId, StringTable.GetString(521475));
									}
									columns = StringAppender.Append(columns, StringTable.GetString(460405));
									values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(parts[1], StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
									columns = StringAppender.Append(columns, StringTable.GetString(460376));
									values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(parts[2], StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
									columns = StringSlicer.Slice(columns, 0, StringLength.Get(columns) - 1);
									values = StringSlicer.Slice(values, 0, StringLength.Get(values) - 1);
									sql = FormatJoiner.ConcatFour(columns, StringTable.GetString(521385), values, StringTable.GetString(521366));
									// Sent note strings are added to processedNotes. The later
									// full note pass has no marker filter, so notes that were
									// filtered out here can still be sent there.
									if (StringEquality.AreEqual(fields[0], parts[0]) || StringEquality.AreEqual(parts[0], StringTable.GetString(521452)))
									{
										target.OpenConnection(sql);
										ListAdder.Add(processedNotes, text);
									}
									columns = "";
									values = "";
									sql = "";
								}
							}
						}
					}
					else
					{
						// The message includes modeCode and reports a flagged row that has no
						// mapping in recordFields. Processing continues with the next flagged row.
						MessageDisplay.Show(StringJoiner.ConcatThree(StringTable.GetString(460260), IntToString.Convert(ref modeCode), StringTable.GetString(460173)), StringTable.GetString(521746), MessageBoxButtons.OK, messageIcon);
					}
				}
			}
			// Record statement: the column names are taken from target.Queries starting at index
			// 1, and each value is recordFields looked up under that name.
			columns = StringTable.GetString(460116);
			values = StringJoiner.ConcatThree(StringTable.GetString(521479), IntToString.Convert(ref modeCode), StringTable.GetString(521475));
			// Uses min(Queries.GetLength(0) - 2, recordFields.Count) columns. For example, with 10
			// queries and 5 fields it uses Queries[1] to Queries[5]; with 10 queries and 12 fields
			// it uses Queries[1] to Queries[8].
			if (SelfInstanceHolder251.GetLength(target.Queries, 0) - 2 > CollectionCounter.Count(recordFields))
			{
				for (int i = 0; i < CollectionCounter.Count(recordFields); i++)
				{
					// A Queries name that is missing from recordFields still adds a column, with
					// whatever ObjectToString returns for the missing entry.
					columns = StringJoiner.ConcatThree(columns, target.Queries[i + 1], StringTable.GetString(521475));
					values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(recordFields, target.Queries[i + 1])), StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
				}
			}
			else
			{
				for (int i = 0; i < SelfInstanceHolder251.GetLength(target.Queries, 0) - 2; i++)
				{
					columns = StringJoiner.ConcatThree(columns, target.Queries[i + 1], StringTable.GetString(521475));
					values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(recordFields, target.Queries[i + 1])), StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
				}
			}
			columns = StringSlicer.Slice(columns, 0, StringLength.Get(columns) - 1);
			values = StringSlicer.Slice(values, 0, StringLength.Get(values) - 1);
			sql = FormatJoiner.ConcatFour(columns, StringTable.GetString(521385), values, StringTable.GetString(521366));
			target.OpenConnection(sql);
			columns = "";
			values = "";
			sql = "";
			// Full linked pass: every well-formed group is sent with its own part 0 as the id, not
			// a mapped id, unless the flagged pass already sent the identical group string.
			if (ListCounter.Count(linkedGroups) > SelfInstanceHolder083.ToIndex(recordKey))
			{
				text = ObjectToString.Convert(ListAccess.Get(linkedGroups, SelfInstanceHolder083.ToIndex(recordKey)));
				groups = StringSplitter.Split(text, new char[] { fieldSeparator });
				for (int groupIndex = 0; groupIndex < groups.Length; groupIndex++)
				{
					text = ObjectToString.Convert(SelfInstanceHolder075.GetItem(groups, groupIndex));
					parts = StringSplitter.Split(text, new char[] { partSeparator });
					if (parts.Length > 2)
					{
						// With checkExisting, groups whose id is among the collected mappedIds are
						// skipped.
						if (KeyExists2.Contains(mappedIds, parts[0]) && checkExisting)
						{
							continue;
						}
						columns = StringTable.GetString(460484);
						values = StringJoiner.ConcatThree(StringTable.GetString(521479), IntToString.Convert(ref modeCode), StringTable.GetString(521475));
						columns = StringAppender.Append(columns, StringTable.GetString(460433));
						values = StringJoiner.ConcatThree(values, parts[0], StringTable.GetString(521475));
						columns = StringAppender.Append(columns, StringTable.GetString(460405));
						values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(parts[1], StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
						columns = StringAppender.Append(columns, StringTable.GetString(460376));
						values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(parts[2], StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
						columns = StringSlicer.Slice(columns, 0, StringLength.Get(columns) - 1);
						values = StringSlicer.Slice(values, 0, StringLength.Get(values) - 1);
						sql = FormatJoiner.ConcatFour(columns, StringTable.GetString(521385), values, StringTable.GetString(521366));
						// Sent strings are recorded as well, so a duplicate group string inside
						// the same list is sent only once.
						if (!ListContains.Contains(processedLinks, text))
						{
							target.OpenConnection(sql);
							ListAdder.Add(processedLinks, text);
						}
						columns = "";
						values = "";
						sql = "";
					}
				}
			}
			// Full note pass: it has no id check and no marker filter, and it deduplicates only
			// against processedNotes by exact text.
			if (ListCounter.Count(noteGroups) > SelfInstanceHolder083.ToIndex(recordKey))
			{
				text = ObjectToString.Convert(ListAccess.Get(noteGroups, SelfInstanceHolder083.ToIndex(recordKey)));
				groups = StringSplitter.Split(text, new char[] { fieldSeparator });
				for (int groupIndex = 0; groupIndex < groups.Length; groupIndex++)
				{
					text = ObjectToString.Convert(SelfInstanceHolder075.GetItem(groups, groupIndex));
					parts = StringSplitter.Split(text, new char[] { partSeparator });
					if (parts.Length > 2)
					{
						columns = StringTable.GetString(460304);
						values = StringJoiner.ConcatThree(StringTable.GetString(521479), IntToString.Convert(ref modeCode), StringTable.GetString(521475));
						columns = StringAppender.Append(columns, StringTable.GetString(460433));
						values = StringJoiner.ConcatThree(values, parts[0], StringTable.GetString(521475));
						columns = StringAppender.Append(columns, StringTable.GetString(460405));
						values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(parts[1], StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
						columns = StringAppender.Append(columns, StringTable.GetString(460376));
						values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(parts[2], StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
						columns = StringSlicer.Slice(columns, 0, StringLength.Get(columns) - 1);
						values = StringSlicer.Slice(values, 0, StringLength.Get(values) - 1);
						sql = FormatJoiner.ConcatFour(columns, StringTable.GetString(521385), values, StringTable.GetString(521366));
						if (!ListContains.Contains(processedNotes, text))
						{
							target.OpenConnection(sql);
							ListAdder.Add(processedNotes, text);
						}
						columns = "";
						values = "";
						sql = "";
					}
				}
			}
			// lastQuery is escaped in the same way as the group values, then sent in a statement
			// of its own together with modeCode.
			lastQuery = StringReplacer.Replace(lastQuery, StringTable.GetString(521450), StringTable.GetString(460063));
			sql = StringJoiner2.Join(new string[] { StringTable.GetString(459939), IntToString.Convert(ref modeCode), StringTable.GetString(459857), lastQuery, StringTable.GetString(459847) });
			target.OpenConnection(sql);
			errorText = StringReplacer.Replace(errorText, StringTable.GetString(521450), StringTable.GetString(460063));
			remarks = StringReplacer.Replace(remarks, StringTable.GetString(521450), StringTable.GetString(460063));
			// The second summary statement carries remarks and errorText, both escaped in the same
			// way, separated by their own joining string.
			sql = StringJoiner2.Join(new string[] { StringTable.GetString(459815), IntToString.Convert(ref modeCode), StringTable.GetString(459857), remarks, StringTable.GetString(465880), errorText, StringTable.GetString(459847) });
			target.OpenConnection(sql);
			// The processed lists are cleared between the two runs, so the second catalog's groups
			// are deduplicated only among themselves.
			GroupHelper.Clear(processedNotes);
			GroupHelper.Clear(processedLinks);
			if (includeSecondCatalog)
			{
				// existingKeys is rebuilt with a different query suffix. Without the clear, keys
				// from the first query would still cause second-run rows to be skipped.
				GroupHelper.Clear(existingKeys);
				if (checkExisting)
				{
					ArrayList existingRows = ListFactory2.Create();
					sql = StringJoiner.ConcatThree(StringTable.GetString(521733), recordKey, StringTable.GetString(465870));
					source.FillRecordMaps(ref existingRows, StringTable.GetString(521578), StringTable.GetString(521558), sql, false);
					for (int i = 0; i < ListCounter.Count(existingRows); i++)
					{
						Hashtable existingRow = (Hashtable)ListAccess.Get(existingRows, i);
						ListAdder.Add(existingKeys, StringJoiner.ConcatThree(ObjectToString.Convert(HashtableReader.Get(existingRow, StringTable.GetString(521548))), StringTable.GetString(521536), ObjectToString.Convert(HashtableReader.Get(existingRow, StringTable.GetString(521525)))));
					}
				}
				// HasError is set to true before the reload. LoadCatalog receives the same
				// collections by ref that the first run used.
				source.HasError = true;
				// A failure here returns false after the first catalog's statements have already
				// been passed to target, and they are not reversed in this method.
				if (!source.LoadCatalog(ref recordFields, ref headerFields, ref extraFields, ref detailLines, ref otherLines, ref extraLinesA, ref extraLinesB, ref linkedGroups, ref noteGroups, recordKey, ref primaryImage, ref secondaryImage, ref remarks, ref pageScale, true, ref columnList))
				{
					MessageDisplay.Show(StringTable.GetString(521796), StringTable.GetString(521746), MessageBoxButtons.OK, messageIcon);
					return false;
				}
				// From here to the end of the block, the steps mirror the first run and differ
				// only in the leading strings of each statement.
				lastQuery = source.LastQuery;
				errorText = source.ErrorMessage;
				// Second header statement, including the padding of index 6 to length 4.
				columns = StringTable.GetString(465826);
				values = StringJoiner.ConcatThree(StringTable.GetString(521479), IntToString.Convert(ref modeCode), StringTable.GetString(521475));
				for (int i = 0; i < CollectionCounter.Count(headerFields); i++)
				{
					text = StringAppender.Append(StringTable.GetString(521473), IntToString.Convert(ref i));
					columns = StringJoiner.ConcatThree(columns, text, StringTable.GetString(521475));
					if (i == 6)
					{
						text = StringTrimmer.Trim(InputValidator.Sanitize(ObjectToString.Convert(HashtableReader.Get(headerFields, text))));
						while (StringLength.Get(text) < 4)
						{
							text = StringAppender.Append(StringTable.GetString(521452), text);
						}
						values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), text, StringTable.GetString(521448));
					}
					else
					{
						values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringTrimmer.Trim(InputValidator.Sanitize(ObjectToString.Convert(HashtableReader.Get(headerFields, text)))), StringTable.GetString(521448));
					}
				}
				columns = StringSlicer.Slice(columns, 0, StringLength.Get(columns) - 1);
				values = StringSlicer.Slice(values, 0, StringLength.Get(values) - 1);
				sql = FormatJoiner.ConcatFour(columns, StringTable.GetString(521385), values, StringTable.GetString(521366));
				target.OpenConnection(sql);
				columns = "";
				values = "";
				sql = "";
				// Second extra-field statement.
				columns = StringTable.GetString(469715);
				values = StringJoiner.ConcatThree(StringTable.GetString(521479), IntToString.Convert(ref modeCode), StringTable.GetString(521475));
				for (int i = 0; i < CollectionCounter.Count(extraFields); i++)
				{
					text = StringAppender.Append(StringTable.GetString(521473), IntToString.Convert(ref i));
					columns = StringJoiner.ConcatThree(columns, text, StringTable.GetString(521475));
					values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringTrimmer.Trim(InputValidator.Sanitize(ObjectToString.Convert(HashtableReader.Get(extraFields, text)))), StringTable.GetString(521448));
				}
				columns = StringSlicer.Slice(columns, 0, StringLength.Get(columns) - 1);
				values = StringSlicer.Slice(values, 0, StringLength.Get(values) - 1);
				sql = FormatJoiner.ConcatFour(columns, StringTable.GetString(521385), values, StringTable.GetString(521366));
				target.OpenConnection(sql);
				columns = "";
				values = "";
				sql = "";
				ListClearer.Clear(flaggedRows);
				// Second detail scan, with the same skip rules and flag detection as the first
				// one.
				for (int row = 0; row < ListCounter.Count(detailLines); row++)
				{
					text = (string)ListAccess.Get(detailLines, row);
					fields = StringSplitter.Split(text, new char[] { fieldSeparator });
					if (KeyChecker.ContainsKey(recordFields, StringAppender.Append(fields[0], StringTable.GetString(521330))))
					{
						ListAppender.Append(mappedIds, ObjectToString.Convert(HashtableReader.Get(recordFields, StringAppender.Append(fields[0], StringTable.GetString(521330)))));
					}
					if (KeyExists2.Contains(mappedIds, ObjectToString.Convert(fields[0])) && checkExisting)
					{
						continue;
					}
					if (checkExisting && ListContains.Contains(existingKeys, StringJoiner.ConcatThree(recordKey, StringTable.GetString(521536), ObjectToString.Convert(fields[0]))))
					{
						continue;
					}
					// The second-run detail statements use their own leading string. The column
					// naming and the 1 to Length-2 range are unchanged.
					columns = StringTable.GetString(469604);
					values = StringJoiner2.Join(new string[] { StringTable.GetString(521479), IntToString.Convert(ref modeCode), StringTable.GetString(521475), ObjectToString.Convert(fields[0]), StringTable.GetString(521475) });
					for (int column = 1; column < fields.Length - 1; column++)
					{
						columns = FormatJoiner.ConcatFour(columns, StringTable.GetString(521473), IntToString.Convert(ref column), StringTable.GetString(521475));
						values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringTrimmer.Trim(InputValidator.Sanitize(ObjectToString.Convert(fields[column]))), StringTable.GetString(521448));
						if (column == flagColumn && StringIndexOf.Find(InputValidator.Sanitize(fields[column]), StringTable.GetString(521240)) > -1)
						{
							ListAppender.Append(flaggedRows, row);
						}
					}
					columns = StringSlicer.Slice(columns, 0, StringLength.Get(columns) - 1);
					values = StringSlicer.Slice(values, 0, StringLength.Get(values) - 1);
					sql = FormatJoiner.ConcatFour(columns, StringTable.GetString(521385), values, StringTable.GetString(521366));
					target.OpenConnection(sql);
					columns = "";
					values = "";
					sql = "";
				}
				// Second flagged pass, under the same condition as the first.
				if (!skipFlaggedRows && !checkExisting)
				{
					for (int i = 0; i < ListCounter.Count(flaggedRows); i++)
					{
						text = (string)ListAccess.Get(detailLines, NumberParser2.ParseInt(ObjectToString.Convert(ListAccess.Get(flaggedRows, i))));
						fields = StringSplitter.Split(text, new char[] { fieldSeparator });
						if (KeyChecker.ContainsKey(recordFields, StringAppender.Append(fields[0], StringTable.GetString(521330))))
						{
							ListAppender.Append(mappedIds, ObjectToString.Convert(HashtableReader.Get(recordFields, StringAppender.Append(fields[0], StringTable.GetString(521330)))));
						}
						string mappedId = "";
						if (KeyChecker.ContainsKey(recordFields, StringAppender.Append(fields[0], StringTable.GetString(521330))))
						{
							mappedId = ObjectToString.Convert(HashtableReader.Get(recordFields, StringAppender.Append(fields[0], StringTable.GetString(521330))));
							// Flagged rows are rebuilt with the mapped id. The extra statement
							// that follows uses a different closing string from the first run.
							columns = StringTable.GetString(469604);
							values = StringJoiner2.Join(new string[] { StringTable.GetString(521479), IntToString.Convert(ref modeCode), StringTable.GetString(521475), mappedId, StringTable.GetString(521475) });
							for (int column = 1; column < fields.Length - 1; column++)
							{
								columns = FormatJoiner.ConcatFour(columns, StringTable.GetString(521473), IntToString.Convert(ref column), StringTable.GetString(521475));
								values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringTrimmer.Trim(InputValidator.Sanitize(ObjectToString.Convert(fields[column]))), StringTable.GetString(521448));
							}
							columns = StringSlicer.Slice(columns, 0, StringLength.Get(columns) - 1);
							values = StringSlicer.Slice(values, 0, StringLength.Get(values) - 1);
							sql = FormatJoiner.ConcatFour(columns, StringTable.GetString(521385), values, StringTable.GetString(521366));
							target.OpenConnection(sql);
							// This is the only flagged-pass statement whose middle text differs
							// from the first run only in its closing string.
							sql = StringJoiner2.Join(new string[] { StringTable.GetString(460600), IntToString.Convert(ref modeCode), StringTable.GetString(521475), mappedId, StringTable.GetString(473983) });
							target.OpenConnection(sql);
							columns = "";
							values = "";
							sql = "";
							if (ListCounter.Count(linkedGroups) > SelfInstanceHolder083.ToIndex(recordKey))
							{
								text = ObjectToString.Convert(ListAccess.Get(linkedGroups, SelfInstanceHolder083.ToIndex(recordKey)));
								groups = StringSplitter.Split(text, new char[] { fieldSeparator });
								for (int groupIndex = 0; groupIndex < groups.Length; groupIndex++)
								{
									text = ObjectToString.Convert(SelfInstanceHolder075.GetItem(groups, groupIndex));
									parts = StringSplitter.Split(text, new char[] { partSeparator });
									if (parts.Length > 2)
									{
										// Linked groups are matched by id exactly as in the first
										// flagged pass, but written with the second run's leading
										// string.
										columns = StringTable.GetString(473960);
										values = StringJoiner.ConcatThree(StringTable.GetString(521479), IntToString.Convert(ref modeCode), StringTable.GetString(521475));
										columns = StringAppender.Append(columns, StringTable.GetString(460433));
										values = StringJoiner.ConcatThree(values, mappedId, StringTable.GetString(521475));
										columns = StringAppender.Append(columns, StringTable.GetString(460405));
										values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(parts[1], StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
										columns = StringAppender.Append(columns, StringTable.GetString(460376));
										values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(parts[2], StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
										columns = StringSlicer.Slice(columns, 0, StringLength.Get(columns) - 1);
										values = StringSlicer.Slice(values, 0, StringLength.Get(values) - 1);
										sql = FormatJoiner.ConcatFour(columns, StringTable.GetString(521385), values, StringTable.GetString(521366));
										if (StringEquality.AreEqual(parts[0], ObjectToString.Convert(fields[0])))
										{
											target.OpenConnection(sql);
											ListAdder.Add(processedLinks, text);
										}
										columns = "";
										values = "";
										sql = "";
									}
								}
							}
							// The note filter and the send condition are the same as in the first
							// run. The value here is always the mapped id, including for notes
							// whose id is the padding string.
							if (ListCounter.Count(noteGroups) > SelfInstanceHolder083.ToIndex(recordKey))
							{
								text = ObjectToString.Convert(ListAccess.Get(noteGroups, SelfInstanceHolder083.ToIndex(recordKey)));
								groups = StringSplitter.Split(text, new char[] { fieldSeparator });
								for (int groupIndex = 0; groupIndex < groups.Length; groupIndex++)
								{
									text = ObjectToString.Convert(SelfInstanceHolder075.GetItem(groups, groupIndex));
									parts = StringSplitter.Split(text, new char[] { partSeparator });
									if (parts.Length > 2 && StringIndexOf.Find(parts[1], StringTable.GetString(460329)) <= -1)
									{
										columns = StringTable.GetString(473849);
										values = StringJoiner.ConcatThree(StringTable.GetString(521479), IntToString.Convert(ref modeCode), StringTable.GetString(521475));
										columns = StringAppender.Append(columns, StringTable.GetString(460433));
										values = StringJoiner.ConcatThree(values, mappedId, StringTable.GetString(521475));
										columns = StringAppender.Append(columns, StringTable.GetString(460405));
										values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(parts[1], StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
										columns = StringAppender.Append(columns, StringTable.GetString(460376));
										values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(parts[2], StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
										columns = StringSlicer.Slice(columns, 0, StringLength.Get(columns) - 1);
										values = StringSlicer.Slice(values, 0, StringLength.Get(values) - 1);
										sql = FormatJoiner.ConcatFour(columns, StringTable.GetString(521385), values, StringTable.GetString(521366));
										// Notes are sent for a matching id or for the
										// padding-string id, and each sent note is recorded to
										// suppress a repeat in the full note pass below.
										if (StringEquality.AreEqual(fields[0], parts[0]) || StringEquality.AreEqual(parts[0], StringTable.GetString(521452)))
										{
											target.OpenConnection(sql);
											ListAdder.Add(processedNotes, text);
										}
										columns = "";
										values = "";
										sql = "";
									}
								}
							}
						}
						else
						{
							MessageDisplay.Show(StringJoiner.ConcatThree(StringTable.GetString(460260), IntToString.Convert(ref modeCode), StringTable.GetString(460173)), StringTable.GetString(521746), MessageBoxButtons.OK, messageIcon);
						}
					}
				}
				// Second record statement, with the same min(Queries.GetLength(0) - 2,
				// recordFields.Count) column count rule.
				columns = StringTable.GetString(473673);
				values = StringJoiner.ConcatThree(StringTable.GetString(521479), IntToString.Convert(ref modeCode), StringTable.GetString(521475));
				// target.Queries is read again here, so the column names match those of the first
				// record statement unless target changed them in between.
				if (SelfInstanceHolder251.GetLength(target.Queries, 0) - 2 > CollectionCounter.Count(recordFields))
				{
					for (int i = 0; i < CollectionCounter.Count(recordFields); i++)
					{
						columns = StringJoiner.ConcatThree(columns, target.Queries[i + 1], StringTable.GetString(521475));
						values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(recordFields, target.Queries[i + 1])), StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
					}
				}
				else
				{
					for (int i = 0; i < SelfInstanceHolder251.GetLength(target.Queries, 0) - 2; i++)
					{
						columns = StringJoiner.ConcatThree(columns, target.Queries[i + 1], StringTable.GetString(521475));
						values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(ObjectToString.Convert(HashtableReader.Get(recordFields, target.Queries[i + 1])), StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
					}
				}
				columns = StringSlicer.Slice(columns, 0, StringLength.Get(columns) - 1);
				values = StringSlicer.Slice(values, 0, StringLength.Get(values) - 1);
				sql = FormatJoiner.ConcatFour(columns, StringTable.GetString(521385), values, StringTable.GetString(521366));
				target.OpenConnection(sql);
				columns = "";
				values = "";
				sql = "";
				// Second full linked pass, deduplicated only against groups sent in the second
				// flagged pass.
				if (ListCounter.Count(linkedGroups) > SelfInstanceHolder083.ToIndex(recordKey))
				{
					text = ObjectToString.Convert(ListAccess.Get(linkedGroups, SelfInstanceHolder083.ToIndex(recordKey)));
					groups = StringSplitter.Split(text, new char[] { fieldSeparator });
					for (int groupIndex = 0; groupIndex < groups.Length; groupIndex++)
					{
						text = ObjectToString.Convert(SelfInstanceHolder075.GetItem(groups, groupIndex));
						parts = StringSplitter.Split(text, new char[] { partSeparator });
						if (parts.Length > 2)
						{
							// With checkExisting, the skip also covers ids that mappedIds kept
							// from the first run.
							if (KeyExists2.Contains(mappedIds, parts[0]) && checkExisting)
							{
								continue;
							}
							columns = StringTable.GetString(473960);
							values = StringJoiner.ConcatThree(StringTable.GetString(521479), IntToString.Convert(ref modeCode), StringTable.GetString(521475));
							columns = StringAppender.Append(columns, StringTable.GetString(460433));
							values = StringJoiner.ConcatThree(values, parts[0], StringTable.GetString(521475));
							columns = StringAppender.Append(columns, StringTable.GetString(460405));
							values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(parts[1], StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
							columns = StringAppender.Append(columns, StringTable.GetString(460376));
							values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(parts[2], StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
							columns = StringSlicer.Slice(columns, 0, StringLength.Get(columns) - 1);
							values = StringSlicer.Slice(values, 0, StringLength.Get(values) - 1);
							sql = FormatJoiner.ConcatFour(columns, StringTable.GetString(521385), values, StringTable.GetString(521366));
							if (!ListContains.Contains(processedLinks, text))
							{
								target.OpenConnection(sql);
								ListAdder.Add(processedLinks, text);
							}
							columns = "";
							values = "";
							sql = "";
						}
					}
				}
				// Second full note pass, with no marker filter, as in the first run.
				if (ListCounter.Count(noteGroups) > SelfInstanceHolder083.ToIndex(recordKey))
				{
					text = ObjectToString.Convert(ListAccess.Get(noteGroups, SelfInstanceHolder083.ToIndex(recordKey)));
					groups = StringSplitter.Split(text, new char[] { fieldSeparator });
					for (int groupIndex = 0; groupIndex < groups.Length; groupIndex++)
					{
						text = ObjectToString.Convert(SelfInstanceHolder075.GetItem(groups, groupIndex));
						parts = StringSplitter.Split(text, new char[] { partSeparator });
						if (parts.Length > 2)
						{
							columns = StringTable.GetString(473849);
							values = StringJoiner.ConcatThree(StringTable.GetString(521479), IntToString.Convert(ref modeCode), StringTable.GetString(521475));
							columns = StringAppender.Append(columns, StringTable.GetString(460433));
							values = StringJoiner.ConcatThree(values, parts[0], StringTable.GetString(521475));
							columns = StringAppender.Append(columns, StringTable.GetString(460405));
							values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(parts[1], StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
							columns = StringAppender.Append(columns, StringTable.GetString(460376));
							values = FormatJoiner.ConcatFour(values, StringTable.GetString(521450), StringReplacer.Replace(parts[2], StringTable.GetString(521450), StringTable.GetString(460063)), StringTable.GetString(521448));
							columns = StringSlicer.Slice(columns, 0, StringLength.Get(columns) - 1);
							values = StringSlicer.Slice(values, 0, StringLength.Get(values) - 1);
							sql = FormatJoiner.ConcatFour(columns, StringTable.GetString(521385), values, StringTable.GetString(521366));
							if (!ListContains.Contains(processedNotes, text))
							{
								target.OpenConnection(sql);
								ListAdder.Add(processedNotes, text);
							}
							columns = "";
							values = "";
							sql = "";
						}
					}
				}
				// The closing summaries use lastQuery, errorText and remarks as captured or
				// returned by the second load.
				lastQuery = StringReplacer.Replace(lastQuery, StringTable.GetString(521450), StringTable.GetString(460063));
				sql = StringJoiner2.Join(new string[] { StringTable.GetString(474972), IntToString.Convert(ref modeCode), StringTable.GetString(459857), lastQuery, StringTable.GetString(459847) });
				target.OpenConnection(sql);
				errorText = StringReplacer.Replace(errorText, StringTable.GetString(521450), StringTable.GetString(460063));
				remarks = StringReplacer.Replace(remarks, StringTable.GetString(521450), StringTable.GetString(460063));
				// The last statement is sent here, and true is returned only after it.
				sql = StringJoiner2.Join(new string[] { StringTable.GetString(475063), IntToString.Convert(ref modeCode), StringTable.GetString(459857), remarks, StringTable.GetString(465880), errorText, StringTable.GetString(459847) });
				target.OpenConnection(sql);
			}
		}
		catch (Exception exception)
		{
			// Any exception from loading, parsing, indexing or sending ends the method with a
			// message built from the exception. Statements already sent to target stay sent.
			MessageDisplay.Show(ExceptionFormatter.Format(exception), StringTable.GetString(474822), MessageBoxButtons.OK, messageIcon);
			return false;
		}
		// Reached only when both runs, or just the first when includeSecondCatalog is off,
		// completed without an exception or a failed load.
		return true;
	}
}
