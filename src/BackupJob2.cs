/*
 * Loads a fixed-width text export into a database. ConvertFile appends every line of the picked
 * file to eqa, and Import then walks that list. Import slices each line into fields using the
 * column specs that ArgumentListBuilder.Populate returns for a named layout, and sends generated
 * SQL text through a RecordLoader. Each main record gets a number that ties its own statements to
 * the linked lines matched in eqb to eqf; most of the lists eqg to eqq are then processed as
 * separate sections that reuse ids, code maps and pendingValue left by earlier ones. Failures
 * collect in a local error string that decides the result and is shown in a message box. Every
 * list is cleared before Import returns, so ConvertFile must fill eqa again before the next run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

internal sealed partial class BackupJob2
{
	/// <summary>
	/// Supplies the provider name, source and database names, and, in automated runs, the loader.
	/// It must be assigned before Import runs, because settings.ProviderName is the first thing
	/// Import reads.
	/// </summary>
	internal ReportModel settings;

	/// <summary>
	/// When true, Import uses settings.Loader as it stands instead of connecting. It also skips the
	/// eqg, eqk and eqq sections, and neither saves nor disconnects at the end.
	/// </summary>
	internal bool isAutomated;

	/// <summary>
	/// Seeds the record number. Import copies it into recordNo when eqa holds lines and adds one
	/// loop step before each record, so the first record is numbered pageCount plus that step.
	/// </summary>
	internal int pageCount;

	/// <summary>
	/// Read through epu. It picks the layout name, whether the eqd, eqe and eqf sections run, how
	/// short codes are prefixed, and whether eql field positions are shifted.
	/// </summary>
	internal bool isLegacyFormat;

	/// <summary>
	/// Collects text outside Import's own error string. ConvertFile appends the rejected path here,
	/// and Import appends notes through epx when it renames a duplicate code or merges an existing
	/// row. Nothing here clears it, so entries pile up across runs.
	/// </summary>
	internal string errorLog = "";

	/// <summary>
	/// Read-only alias of isLegacyFormat; every legacy-format branch in Import tests this.
	/// </summary>
	private bool epu => isLegacyFormat;

	/// <summary>
	/// Alias over errorLog: reading or writing epx reads or changes errorLog itself.
	/// </summary>
	private string epx { get => errorLog; set => errorLog = value; }

	// The folder of the layout definitions that ArgumentListBuilder.Populate reads; nothing sets
	// it, so they are read from the working folder.
	private string epz = "";

	/// <summary>
	/// Main record lines. ConvertFile appends to it, and Import's main loop hands each line to
	/// SelfInstanceHolder243.rfl as it reads it.
	/// </summary>
	private ArrayList eqa = ListFactory2.qcv();

	/// <summary>
	/// Linked lines tied to the current main record by its joined key text at a fixed offset. Each
	/// match is written under the 94238 layout in three passes.
	/// </summary>
	private ArrayList eqb = ListFactory2.qcv();

	/// <summary>
	/// Linked lines matched with the same key-prefix test as eqb and written under the 167884
	/// layout as numbered link rows.
	/// </summary>
	private ArrayList eqc = ListFactory2.qcv();

	/// <summary>
	/// Legacy-only linked lines matched on four separately sliced key fields. Each match becomes
	/// one update under the 168975 layout.
	/// </summary>
	private ArrayList eqd = ListFactory2.qcv();

	/// <summary>
	/// Legacy-only linked lines matched like eqd. Each match becomes one update under the 169583
	/// layout, with the value of the 72589 column used as the link text.
	/// </summary>
	private ArrayList eqe = ListFactory2.qcv();

	/// <summary>
	/// Legacy-only linked lines matched like eqd, with leading-character stripping on the first
	/// key. Each match becomes an update plus per-column inserts under the 167195 layout.
	/// </summary>
	private ArrayList eqf = ListFactory2.qcv();

	/// <summary>
	/// Only its first line is read, after the main loop, into one statement under the 174135
	/// layout; this is skipped when isAutomated is set.
	/// </summary>
	private ArrayList eqg = ListFactory2.qcv();

	/// <summary>
	/// Parent and child lines under the 134625 layout. Parents are recorded in idMap by code, and
	/// children are paired by position with ids from insertedIds.
	/// </summary>
	private ArrayList eqh = ListFactory2.qcv();

	/// <summary>
	/// Each non-empty field of these lines becomes its own insert. The new ids are appended to
	/// insertedIds, which the eqh, eqj and eqm sections need before they run.
	/// </summary>
	private ArrayList eqi = ListFactory2.qcv();

	/// <summary>
	/// Group lines under the 149868 layout. A group row is inserted whenever the group key changes,
	/// and its id is stored in groupMap, which the eqn section reads.
	/// </summary>
	private ArrayList eqj = ListFactory2.qcv();

	/// <summary>
	/// Only its first line is read, into a header statement plus batched inserts under the 184656
	/// layout; this is skipped when isAutomated is set.
	/// </summary>
	private ArrayList eqk = ListFactory2.qcv();

	/// <summary>
	/// Header lines with detail fields under the 147492 layout. Each header insert's id is attached
	/// to one detail insert per remaining column.
	/// </summary>
	private ArrayList eql = ListFactory2.qcv();

	/// <summary>
	/// Item lines under the 163288 layout. They are written like eqj, but the child rows reference
	/// parent ids from idMap and the item key directly.
	/// </summary>
	private ArrayList eqm = ListFactory2.qcv();

	/// <summary>
	/// Owner and category lines under the 252182 layout. They use groupMap for owner ids and cache
	/// category ids per run.
	/// </summary>
	private ArrayList eqn = ListFactory2.qcv();

	/// <summary>
	/// Key and value lines under the 212523 layout. Each line becomes one update statement.
	/// </summary>
	private ArrayList eqo = ListFactory2.qcv();

	private ArrayList eqp = ListFactory2.qcv();

	/// <summary>
	/// Lines under the 219902 layout. Each non-empty field becomes its own statement; this is
	/// skipped when isAutomated is set.
	/// </summary>
	private ArrayList eqq = ListFactory2.qcv();

	/// <summary>
	/// Returns true only when the collected error text is empty at the end. The flag ok, which
	/// stops later stages, does not decide the result. The method returns early only on the two
	/// connection checks at the top. Every later failure is appended to the error text, and the
	/// method still clears the lists, runs the closing statements and, in interactive runs, saves
	/// and disconnects.
	/// </summary>
	internal bool Import(string connectionString, ref ProgressBar progress)
	{
		// Arithmetic here is checked, so an int overflow throws. Inside a try block the exception
		// becomes an error entry; outside one, such as the record counter step, it leaves Import.
		checked
		{
			int row = 0;
			int index;
			int col;
			int number;
			// Record number shared by every statement of one main record. It is reset to pageCount
			// only when eqa holds lines, and the sections after the main loop keep whatever value
			// it reached.
			int recordNo = ConstantProvider.ohc(1);
			string line = "";
			string[] spec = null;
			string value = "";
			string key1 = "";
			string key2 = "";
			string key3 = "";
			string key4 = "";
			string key5 = "";
			string found1 = "";
			string found2 = "";
			string found3 = "";
			string found4 = "";
			string prefix = "";
			string recordText = "";
			string errors = "";
			string linkText = "";
			string layout;
			string sql = "";
			string values = "";
			string source;
			// Set by the eqd section or the 174080 column of eqg. It is written out in one extra
			// statement after the eqg insert and then emptied, so a value from a main record can
			// reach that statement.
			string pendingValue = "";
			// Link counter for eqc rows. It is reset before each main record's eqc pass and
			// advanced once per 72589 column.
			int linkNo = ConstantProvider.ohc(1);
			// Overwritten by every builder.Populate call, together with columns. They are parallel
			// lists: index col in specs holds the split-able field spec for the column name at the
			// same index.
			ArrayList specs = ListFactory2.qcv();
			ArrayList columns = ListFactory2.qcv();
			// Ids returned by loader.LastIndex after each eqi insert, in insert order. Later
			// sections pair the Nth non-blank child field with the Nth id here.
			ArrayList insertedIds = ListFactory2.qcv();
			// Maps a parent code to the id of its inserted row. It is filled only by the eqh
			// section and read by eqj and eqm to find parent ids.
			Hashtable idMap = HashtableFactory.qer();
			// Maps a group key to the id of its inserted row. It is filled by the eqj section and
			// read by eqn through the owner key.
			Hashtable groupMap = HashtableFactory.qer();
			// Once false, the remaining stages of the current record are skipped, the main loop
			// stops at its next pass, and most later sections stop at their next line. The result
			// still comes from the error text.
			bool ok = true;
			// Last code written by the eqb insert pass; the two follow-up passes attach their rows
			// to it.
			string lastCode = StringTable.GetString(72589);
			// The same builder serves every layout. Its Lookup table is read right after Populate,
			// so it must reflect the layout loaded last.
			ArgumentListBuilder builder = new ArgumentListBuilder();
			// Used only on the interactive path to test and prepare the database before any
			// statement runs.
			SessionContext session = new SessionContext();
			RecordLoader loader = new RecordLoader();
			loader.ConnectionString = connectionString;
			loader.ProviderName2 = settings.ProviderName;
			new PathResolver();
			// An interactive run builds and connects its own loader. An automated run takes the
			// loader already held by settings and does none of the checks below.
			if (!isAutomated)
			{
				// If the connection test fails, the same message as a failed database check is
				// shown and Import returns false before touching any list, so eqa keeps its lines.
				if (session.CanConnect(connectionString, settings.ProviderName))
				{
					// Options must be set before Connect, because the loader connects with
					// whatever settings it holds at that moment.
					loader.Options = settings;
					loader.Connect();
					session.Loader = loader;
					// The loader is attached to the session first, so EnsureDatabase works through
					// this connection.
					if (!session.EnsureDatabase(settings.DatabaseName))
					{
						MessageDisplay.qef(StringTable.GetString(72548), StringTable.GetString(72504), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return false;
					}
					// loader is passed by ref, so RegisterLoader can replace the instance that
					// every later statement goes through.
					settings.RegisterLoader(StringTable.GetString(72908), ref loader);
					// These two statements wrap settings.SourceName and then settings.DatabaseName
					// in fixed text and run them before any data is written. Their results are not
					// checked.
					sql = StringJoiner.ConcatThree(StringTable.GetString(70299), settings.SourceName, StringTable.GetString(69798));
					loader.OpenConnection(sql);
					sql = StringJoiner.ConcatThree(StringTable.GetString(69695), settings.DatabaseName, StringTable.GetString(69798));
					loader.OpenConnection(sql);
				}
				else
				{
					MessageDisplay.qef(StringTable.GetString(72548), StringTable.GetString(72504), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
			}
			else
			{
				// In automated mode the ConnectionString and ProviderName2 set on the local loader
				// are discarded with it.
				loader = settings.Loader;
			}
			// The layout folder passed to every Populate call.
			source = epz;
			// This statement is run only for the provider named by entry 71386; the same provider
			// gets a matching statement just before Import ends.
			sql = StringTable.GetString(71404);
			if (StringEquality.pmg(settings.ProviderName, StringTable.GetString(71386)))
			{
				loader.OpenConnection(sql);
			}
			// Every Populate call below uses this layout name. The eql section also compares it
			// against entry 71355 to decide whether to drop a leading slice of each line.
			if (epu)
			{
				layout = StringTable.GetString(71372);
			}
			else
			{
				layout = StringTable.GetString(71355);
			}
			// The whole main loop, including all linked-list passes and the two closing statements
			// after it, runs only when ListCounter.qdr reports more eqa lines than
			// ConstantProvider.ohc(1).
			if (ListCounter.qdr(eqa) > ConstantProvider.ohc(1))
			{
				// The counter restarts from pageCount and is advanced before the first record is
				// written, so the first record's number is one step past pageCount.
				recordNo = pageCount;
				// The progress bar is sized from the number of main lines before any line is
				// removed, and then set to its starting state.
				ProgressHelper.qdv(progress, ListCounter.qdr(eqa));
				ActionRunnerC.qhl(progress, ConstantProvider.ohc(1));
				ActionRunnerA.qhn(progress, ConstantProvider.ohc(1));
				ProgressReset.qdz(progress);
				UiPump.qeb();
				// The upper bound is re-read on every pass while eqa shrinks. Because the index is
				// stepped back after each line, the loop keeps reading the same position until the
				// list no longer reaches it.
				for (index = ConstantProvider.ohc(1); index < ListCounter.qdr(eqa); index += ConstantProvider.ohc(3))
				{
					// A failed record stops the loop before the next record is numbered or
					// removed, so unprocessed lines stay in eqa until the clearing at the end.
					if (!ok)
					{
						break;
					}
					// The step is taken before anything is written, so a failed record still uses
					// up its number.
					recordNo += ConstantProvider.ohc(3);
					ProgressReset.qdz(progress);
					UiPump.qeb();
					// The line is read first, then handed to rfl at the same index. The index is
					// stepped back by the loop's own step so the next pass reads that position
					// again.
					line = ObjectToString.ovo(ListAccess.qdb(eqa, index));
					SelfInstanceHolder243.rfl(eqa, index);
					index -= ConstantProvider.ohc(3);
					// The five keys identify the record in error messages and in the prefix match
					// against linked lines. They must be reset before the new line is sliced, or a
					// short line would inherit keys from the previous record.
					spec = null;
					value = "";
					key1 = "";
					key2 = "";
					key3 = "";
					key5 = "";
					key4 = "";
					prefix = "";
					linkText = "";
					// Repopulated for every record because the linked-list passes load other
					// layouts into the same specs and columns lists.
					builder.Populate(StringTable.GetString(92922), layout, source, ref specs, ref columns);
					sql = "";
					values = "";
					try
					{
						// The record number as text; every statement in this record's pass, and
						// the linked rows, carry this value.
						recordText = IntToString.pvz(ref recordNo);
						sql = StringTable.GetString(92781);
						values = StringAppender.ovq(recordText, StringTable.GetString(92696));
						// The first insert covers only the columns from ConstantProvider.ohc(1) up
						// to ConstantProvider.ohc(4). These are the columns whose values fill the
						// record keys.
						for (col = ConstantProvider.ohc(1); col < ConstantProvider.ohc(4); col += ConstantProvider.ohc(3))
						{
							// Each spec entry is split on the character ConstantProvider.ohc(139).
							// Its element at ohc(2) is the start position, at ohc(12) the end
							// position, and at ohc(17) a trailing-digit count used below.
							spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
							value = "";
							// A field is read only when the line extends past its end position. A
							// shorter line leaves value empty, but the column is still added to
							// the statement below with that empty value.
							if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
							{
								// The slice length is end minus start plus
								// ConstantProvider.ohc(3). For example, start 10 and end 14 give a
								// length of 4 plus that constant, so the end position is counted
								// within the field.
								value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
								// The case label is the column index minus
								// ConstantProvider.ohc(2), so the mapping from column to
								// key1..key5 depends on that offset. Columns outside cases 0 to 4
								// set no key.
								switch (col - ConstantProvider.ohc(2))
								{
								case 0:
									key1 = value;
									break;
								case 1:
									key2 = value;
									break;
								case 2:
									key3 = value;
									break;
								case 3:
									key4 = value;
									break;
								case 4:
									key5 = value;
									break;
								}
								// When the spec's trailing-digit count converts above
								// ConstantProvider.ohc(1) and the field is numeric, the value is
								// rebuilt as a leading slice, entry 92694, and a trailing slice of
								// that many characters. For a 7-character value and a count of 2,
								// the trailing slice starts at 5 and takes 2 characters.
								if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
								{
									if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
									{
										value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
									}
								}
								// The value goes through InputValidator.opf before trimming, as
								// every value bound for a statement does in this method.
								value = StringTrimmer.pmy(InputValidator.opf(value));
							}
							// Only columns that pass StringComparer2.pho against entry 92692 are
							// written. Each adds its name to sql and its value to values, each
							// item followed by a separator.
							if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
							{
								sql = FormatJoiner.phc(sql, StringTable.GetString(91537), ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92696));
								values = FormatJoiner.phc(values, StringTable.GetString(69798), value, StringTable.GetString(91523));
							}
						}
						// Both lists are shortened by ConstantProvider.ohc(3) characters at the
						// end, the tail that the last appended separator leaves, before they are
						// wrapped into the full statement.
						sql = StringSlicer.opn(sql, ConstantProvider.ohc(1), StringLength.oox(sql) - ConstantProvider.ohc(3));
						values = StringSlicer.opn(values, ConstantProvider.ohc(1), StringLength.oox(values) - ConstantProvider.ohc(3));
						sql = StringJoiner.ConcatThree(StringTable.GetString(91512), sql, StringTable.GetString(91490));
						sql = StringJoiner.ConcatThree(sql, values, StringTable.GetString(97244));
						// A false return from OpenConnection counts as a failed statement. The
						// error entry names key1, key2, key3 and key5 of the record, and the
						// remaining statements for this record still run.
						if (!loader.OpenConnection(sql))
						{
							errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(97234), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(97155) });
							ok = false;
						}
						// Three further statements each take only the record number. They run even
						// if the insert above failed, and each failure adds its own entry.
						sql = StringJoiner.ConcatThree(StringTable.GetString(97144), recordText, StringTable.GetString(97244));
						if (!loader.OpenConnection(sql))
						{
							errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(97096), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(97155) });
							ok = false;
						}
						sql = StringJoiner.ConcatThree(StringTable.GetString(97051), recordText, StringTable.GetString(97244));
						if (!loader.OpenConnection(sql))
						{
							errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(97096), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(97155) });
							ok = false;
						}
						sql = StringJoiner.ConcatThree(StringTable.GetString(96967), recordText, StringTable.GetString(97244));
						if (!loader.OpenConnection(sql))
						{
							errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(97096), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(97155) });
							ok = false;
						}
					}
					catch (Exception ex)
					{
						// An exception anywhere in the first insert, including in slicing or
						// overflow, adds the exception text to the entry for this record and
						// clears ok.
						errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(97234), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(96880), ExceptionFormatter.qbt(ex), StringTable.GetString(97155) });
						ok = false;
					}
					// The second insert, and every linked-list pass for this record, runs only
					// when the whole first stage succeeded.
					if (ok)
					{
						spec = null;
						value = "";
						prefix = "";
						try
						{
							// Holds a separate statement built per date-like column; it is run
							// immediately for each such column, not collected.
							string dateSql = "";
							recordText = IntToString.pvz(ref recordNo);
							sql = StringTable.GetString(92781);
							values = StringAppender.ovq(recordText, StringTable.GetString(92696));
							// This pass starts at column ConstantProvider.ohc(4), right after the
							// key columns written by the first insert.
							for (col = ConstantProvider.ohc(4); col < ListCounter.qdr(columns); col += ConstantProvider.ohc(3))
							{
								spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
								value = "";
								if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
								{
									value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
									if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
									{
										// Unlike the first insert, the trailing-digit split here
										// is skipped for values that trim to the empty string.
										if (StringComparer2.pho(StringTrimmer.pmy(value), ""))
										{
											if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
											{
												value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
											}
										}
									}
									value = StringTrimmer.pmy(InputValidator.opf(value));
								}
								if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
								{
									// Columns whose index lies between ConstantProvider.ohc(41)
									// and ConstantProvider.ohc(117) inclusive are kept out of this
									// insert and fall through to the date check below. The
									// `continue` keeps every other written column away from that
									// check.
									if (col < ConstantProvider.ohc(41) || col > ConstantProvider.ohc(117))
									{
										sql = FormatJoiner.phc(sql, StringTable.GetString(91537), ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92696));
										values = FormatJoiner.phc(values, StringTable.GetString(69798), value, StringTable.GetString(91523));
										continue;
									}
								}
								// A column whose spec type matches entry 96831, and whose value is
								// longer than ConstantProvider.ohc(12), gets its own statement
								// keyed by the record number.
								if (StringEquality.pmg(ObjectToString.ovo(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(1))), StringTable.GetString(96831)) && StringLength.oox(value) > ConstantProvider.ohc(12))
								{
									dateSql = value;
									// The value is rebuilt from two slices in swapped order, the
									// slice at ohc(2) first and the slice at ohc(1) second, joined
									// by entry 96819, before it is put into the statement.
									dateSql = StringJoiner.ConcatThree(StringSlicer.opn(dateSql, ConstantProvider.ohc(2), ConstantProvider.ohc(2)), StringTable.GetString(96819), StringSlicer.opn(dateSql, ConstantProvider.ohc(1), ConstantProvider.ohc(2)));
									dateSql = FormatJoiner.phc(StringTable.GetString(96814), dateSql, StringTable.GetString(96784), recordText);
									if (!loader.OpenConnection(dateSql))
									{
										errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(96761), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(97155) });
										ok = false;
									}
								}
							}
							// Same list trimming and wrapping as the first insert, with entry
							// 96728 as the statement head.
							sql = StringSlicer.opn(sql, ConstantProvider.ohc(1), StringLength.oox(sql) - ConstantProvider.ohc(3));
							values = StringSlicer.opn(values, ConstantProvider.ohc(1), StringLength.oox(values) - ConstantProvider.ohc(3));
							sql = StringJoiner.ConcatThree(StringTable.GetString(96728), sql, StringTable.GetString(91490));
							sql = StringJoiner.ConcatThree(sql, values, StringTable.GetString(97244));
							if (!loader.OpenConnection(sql))
							{
								errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(96706), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(97155) });
								ok = false;
							}
						}
						catch (Exception ex)
						{
							errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(96706), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(96660), ExceptionFormatter.qbt(ex), StringTable.GetString(97155) });
							ok = false;
						}
						if (ok)
						{
							// Codes already used by this record's eqb rows. The list is created
							// anew for each main record, so uniqueness is kept within one record
							// only.
							List<string> usedCodes = ListFactory3.qdf();
							// Matching lines are taken out of eqb as they are used. Lines that
							// never match stay in eqb until the final clearing.
							for (row = ConstantProvider.ohc(1); row < ListCounter.qdr(eqb); row += ConstantProvider.ohc(3))
							{
								line = ObjectToString.ovo(ListAccess.qdb(eqb, row));
								spec = null;
								value = "";
								// The five raw keys joined in order. They are still untrimmed
								// here, so the match depends on the exact padding sliced from the
								// main line.
								prefix = StringJoiner2.pke(new string[] { key1, key2, key3, key4, key5 });
								// A line belongs to this record when the slice starting at
								// ConstantProvider.ohc(35) with the length of the prefix equals
								// the prefix. Shorter lines are skipped without error.
								if (StringLength.oox(line) >= ConstantProvider.ohc(35) + StringLength.oox(prefix))
								{
									if (StringEquality.pmg(prefix, StringSlicer.opn(line, ConstantProvider.ohc(35), StringLength.oox(prefix))))
									{
										// Same remove-and-step-back pattern as the main loop, so
										// the next eqb line lands at the current index.
										SelfInstanceHolder243.rfl(eqb, row);
										row -= ConstantProvider.ohc(3);
										// Loads the 94238 layout over specs and columns. The main
										// layout is reloaded at the start of the next record.
										builder.Populate(StringTable.GetString(94238), layout, source, ref specs, ref columns);
										try
										{
											recordText = IntToString.pvz(ref recordNo);
											sql = StringTable.GetString(92781);
											values = StringAppender.ovq(recordText, StringTable.GetString(92696));
											// Tracks whether a column group marked by entry 96027
											// in its spec type had a non-blank value. It decides
											// whether a zero in a later 96004 column is kept.
											bool keepZero = false;
											for (col = ConstantProvider.ohc(1); col < ListCounter.qdr(columns); col += ConstantProvider.ohc(3))
											{
												spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
												value = "";
												// A line ending exactly at a field's end position is
												// lengthened with entry 96049, so the strict
												// greater-than test below still reads that last
												// field. The same padding appears in every later
												// pass.
												if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
												{
													line = StringAppender.ovq(line, StringTable.GetString(96049));
												}
												if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
												{
													value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
													if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
													{
														if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
														{
															value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
														}
													}
													value = StringTrimmer.pmy(InputValidator.opf(value));
													// Applies only to columns whose numeric name exceeds
													// ConstantProvider.ohc(127) and whose spec type
													// contains entry 96027 past position ohc(1). A
													// non-blank value sets keepZero, a blank one clears
													// it.
													if (NumberParser2.IsNumericText(StringTrimmer.pmy(ObjectToString.ovo(ListAccess.qdb(columns, col)))) && SelfInstanceHolder204.rck(ObjectToString.ovo(ListAccess.qdb(columns, col))) > ConstantProvider.ohc(127) && StringIndexOf.qgl(ObjectToString.ovo(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(1))), StringTable.GetString(96027)) > ConstantProvider.ohc(1))
													{
														if (StringComparer2.pho(StringTrimmer.pmy(value), ""))
														{
															keepZero = true;
														}
														else if (StringEquality.pmg(StringTrimmer.pmy(value), ""))
														{
															keepZero = false;
														}
													}
													// For the matching 96004 columns, a value equal to
													// entry 72589 is blanked unless the preceding 96027
													// column set keepZero.
													if (NumberParser2.IsNumericText(StringTrimmer.pmy(ObjectToString.ovo(ListAccess.qdb(columns, col)))) && SelfInstanceHolder204.rck(ObjectToString.ovo(ListAccess.qdb(columns, col))) > ConstantProvider.ohc(127) && StringIndexOf.qgl(ObjectToString.ovo(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(1))), StringTable.GetString(96004)) > ConstantProvider.ohc(1))
													{
														if (StringEquality.pmg(value, StringTable.GetString(72589)) && !keepZero)
														{
															value = "";
														}
													}
												}
												// For the two spec types 166892 and 166872, a value
												// that parses to the float from
												// ConstantProvider.ohe(0) is blanked before it is
												// written.
												if (StringEquality.pmg(spec[ConstantProvider.ohc(1)], StringTable.GetString(166892)) || StringEquality.pmg(spec[ConstantProvider.ohc(1)], StringTable.GetString(166872)))
												{
													if (NumberParser2.ParseFloat(value) == ConstantProvider.ohe(0))
													{
														value = "";
													}
												}
												// The 72589 column carries the row code. Values
												// equal to entry 166852 or 72589 are first replaced
												// with entry 166837.
												if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(72589)))
												{
													if (StringEquality.pmg(value, StringTable.GetString(166852)) || StringEquality.pmg(value, StringTable.GetString(72589)))
													{
														value = StringTable.GetString(166837);
													}
													// Tries candidate codes until one is not in
													// usedCodes. The candidate is built from a numeric
													// suffix and the value, depending on the value's
													// length or on it being 166837, and the suffix grows
													// by ConstantProvider.ohc(3) on each retry.
													string code = value;
													int suffix = ConstantProvider.ohc(3);
													while (ListContains.qdl(usedCodes, code))
													{
														if (StringLength.oox(value) == ConstantProvider.ohc(3))
														{
															code = StringJoiner.ConcatThree(IntToString.pvz(ref suffix), StringTable.GetString(72589), value);
														}
														else if (StringLength.oox(value) == ConstantProvider.ohc(2))
														{
															code = StringAppender.ovq(IntToString.pvz(ref suffix), value);
														}
														else if (StringEquality.pmg(value, StringTable.GetString(166837)))
														{
															code = StringAppender.ovq(IntToString.pvz(ref suffix), ShapeSerialization.RightPart(value, ConstantProvider.ohc(2)));
														}
														suffix += ConstantProvider.ohc(3);
													}
													// The accepted code is recorded so later rows of
													// this record cannot reuse it. It also becomes
													// lastCode, the reference for the two passes that
													// follow.
													ListAdder.qdh(usedCodes, code);
													sql = StringAppender.ovq(sql, StringTable.GetString(166815));
													values = StringJoiner.ConcatThree(values, code, StringTable.GetString(92696));
													lastCode = code;
												}
												else if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
												{
													// Other written columns enter this insert only when
													// their name is numeric and lies strictly between
													// ConstantProvider.ohc(1) and
													// ConstantProvider.ohc(47). The later passes pick up
													// higher-numbered columns.
													if (NumberParser2.IsNumericText(StringTrimmer.pmy(ObjectToString.ovo(ListAccess.qdb(columns, col)))) && SelfInstanceHolder204.rck(ObjectToString.ovo(ListAccess.qdb(columns, col))) < ConstantProvider.ohc(47) && SelfInstanceHolder204.rck(ObjectToString.ovo(ListAccess.qdb(columns, col))) > ConstantProvider.ohc(1))
													{
														sql = FormatJoiner.phc(sql, StringTable.GetString(91537), ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92696));
														values = FormatJoiner.phc(values, StringTable.GetString(69798), value, StringTable.GetString(91523));
													}
												}
											}
											sql = StringSlicer.opn(sql, ConstantProvider.ohc(1), StringLength.oox(sql) - ConstantProvider.ohc(3));
											values = StringSlicer.opn(values, ConstantProvider.ohc(1), StringLength.oox(values) - ConstantProvider.ohc(3));
											// The insert is headed by entry 166768. A failure or
											// exception records an error with the record keys and
											// clears ok, but the two following passes still run
											// for this line.
											sql = StringJoiner.ConcatThree(StringTable.GetString(166768), sql, StringTable.GetString(91490));
											sql = StringJoiner.ConcatThree(sql, values, StringTable.GetString(97244));
											if (!loader.OpenConnection(sql))
											{
												errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(166723), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(97155) });
												ok = false;
											}
										}
										catch (Exception ex)
										{
											errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(166723), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(96660), ExceptionFormatter.qbt(ex), StringTable.GetString(97155) });
											ok = false;
										}
										// Second pass over the same linked line: each qualifying
										// column becomes its own row tied to the record number and
										// lastCode.
										try
										{
											recordText = IntToString.pvz(ref recordNo);
											for (col = ConstantProvider.ohc(1); col < ListCounter.qdr(columns); col += ConstantProvider.ohc(3))
											{
												spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
												value = "";
												if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
												{
													line = StringAppender.ovq(line, StringTable.GetString(96049));
												}
												if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
												{
													value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
													if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
													{
														if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
														{
															value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
														}
													}
													value = StringTrimmer.pmy(InputValidator.opf(value));
												}
												// Reaching the code column turns lastCode into its
												// integer text through SelfInstanceHolder204.rck, so
												// the following rows use that normalized form.
												if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(72589)))
												{
													number = SelfInstanceHolder204.rck(lastCode);
													lastCode = IntToString.pvz(ref number);
												}
												else if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
												{
													// Columns with numeric names strictly between
													// ConstantProvider.ohc(38) and
													// ConstantProvider.ohc(178) each get one row holding
													// the record number, lastCode, the value and a
													// label.
													if (NumberParser2.IsNumericText(StringTrimmer.pmy(ObjectToString.ovo(ListAccess.qdb(columns, col)))) && SelfInstanceHolder204.rck(ObjectToString.ovo(ListAccess.qdb(columns, col))) > ConstantProvider.ohc(38) && SelfInstanceHolder204.rck(ObjectToString.ovo(ListAccess.qdb(columns, col))) < ConstantProvider.ohc(178))
													{
														sql = StringTable.GetString(166368);
														values = FormatJoiner.phc(recordText, StringTable.GetString(92696), lastCode, StringTable.GetString(92696));
														sql = StringAppender.ovq(sql, StringTable.GetString(166317));
														values = FormatJoiner.phc(values, StringTable.GetString(69798), value, StringTable.GetString(91523));
														// The label is the spec's type text with entries
														// 166293, 166291 and 96049 removed.
														value = ObjectToString.ovo(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(1)));
														value = StringReplacer.plo(value, StringTable.GetString(166293), "");
														value = StringReplacer.plo(value, StringTable.GetString(166291), "");
														value = StringReplacer.plo(value, StringTable.GetString(96049), "");
														sql = StringAppender.ovq(sql, StringTable.GetString(166289));
														values = FormatJoiner.phc(values, StringTable.GetString(69798), value, StringTable.GetString(91523));
														sql = StringSlicer.opn(sql, ConstantProvider.ohc(1), StringLength.oox(sql) - ConstantProvider.ohc(3));
														values = StringSlicer.opn(values, ConstantProvider.ohc(1), StringLength.oox(values) - ConstantProvider.ohc(3));
														sql = StringJoiner.ConcatThree(StringTable.GetString(166278), sql, StringTable.GetString(91490));
														sql = StringJoiner.ConcatThree(sql, values, StringTable.GetString(97244));
														if (!loader.OpenConnection(sql))
														{
															errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(166723), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(97155) });
															ok = false;
															// The first failed row ends this pass; the remaining
															// columns of the line are not written.
															break;
														}
													}
												}
											}
										}
										catch (Exception ex)
										{
											errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(166723), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(96660), ExceptionFormatter.qbt(ex), StringTable.GetString(97155) });
											ok = false;
										}
										// Third pass: like the second, but only columns with
										// numeric names above ConstantProvider.ohc(146), under
										// statement head 165976.
										try
										{
											recordText = IntToString.pvz(ref recordNo);
											for (col = ConstantProvider.ohc(1); col < ListCounter.qdr(columns); col += ConstantProvider.ohc(3))
											{
												spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
												value = "";
												if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
												{
													line = StringAppender.ovq(line, StringTable.GetString(96049));
												}
												if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
												{
													value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
													if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
													{
														if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
														{
															value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
														}
													}
													value = StringTrimmer.pmy(InputValidator.opf(value));
												}
												if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(72589)))
												{
													number = SelfInstanceHolder204.rck(lastCode);
													lastCode = IntToString.pvz(ref number);
												}
												else if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
												{
													if (NumberParser2.IsNumericText(StringTrimmer.pmy(ObjectToString.ovo(ListAccess.qdb(columns, col)))) && SelfInstanceHolder204.rck(ObjectToString.ovo(ListAccess.qdb(columns, col))) > ConstantProvider.ohc(146))
													{
														sql = StringTable.GetString(166368);
														values = FormatJoiner.phc(recordText, StringTable.GetString(92696), lastCode, StringTable.GetString(92696));
														sql = StringAppender.ovq(sql, StringTable.GetString(166317));
														values = FormatJoiner.phc(values, StringTable.GetString(69798), value, StringTable.GetString(91523));
														// Here the label comes from builder.Lookup keyed by
														// the column name, so it depends on the layout
														// loaded for eqb.
														value = ObjectToString.ovo(HashtableReader.ppc(builder.Lookup, ObjectToString.ovo(ListAccess.qdb(columns, col))));
														sql = StringAppender.ovq(sql, StringTable.GetString(166289));
														values = FormatJoiner.phc(values, StringTable.GetString(69798), value, StringTable.GetString(91523));
														sql = StringSlicer.opn(sql, ConstantProvider.ohc(1), StringLength.oox(sql) - ConstantProvider.ohc(3));
														values = StringSlicer.opn(values, ConstantProvider.ohc(1), StringLength.oox(values) - ConstantProvider.ohc(3));
														sql = StringJoiner.ConcatThree(StringTable.GetString(165976), sql, StringTable.GetString(91490));
														sql = StringJoiner.ConcatThree(sql, values, StringTable.GetString(97244));
														if (!loader.OpenConnection(sql))
														{
															errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(166723), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(97155) });
															ok = false;
															break;
														}
													}
												}
											}
										}
										catch (Exception ex)
										{
											errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(166723), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(96660), ExceptionFormatter.qbt(ex), StringTable.GetString(97155) });
											ok = false;
										}
									}
								}
							}
							// eqc lines for this record are handled only if every eqb row
							// succeeded.
							if (ok)
							{
								// Link numbers restart for each main record, so they are unique
								// only within one record.
								linkNo = ConstantProvider.ohc(1);
								for (row = ConstantProvider.ohc(1); row < ListCounter.qdr(eqc); row += ConstantProvider.ohc(3))
								{
									line = ObjectToString.ovo(ListAccess.qdb(eqc, row));
									spec = null;
									value = "";
									linkText = "";
									sql = "";
									values = "";
									// Same prefix test as eqb; matched lines are taken out of eqc.
									prefix = StringJoiner2.pke(new string[] { key1, key2, key3, key4, key5 });
									if (StringLength.oox(line) >= ConstantProvider.ohc(35) + StringLength.oox(prefix))
									{
										if (StringEquality.pmg(prefix, StringSlicer.opn(line, ConstantProvider.ohc(35), StringLength.oox(prefix))))
										{
											SelfInstanceHolder243.rfl(eqc, row);
											row -= ConstantProvider.ohc(3);
											// The eqc layout's Lookup supplies the third value of
											// every link row below.
											builder.Populate(StringTable.GetString(167884), layout, source, ref specs, ref columns);
											try
											{
												for (col = ConstantProvider.ohc(1); col < ListCounter.qdr(columns); col += ConstantProvider.ohc(3))
												{
													spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
													value = "";
													if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
													{
														line = StringAppender.ovq(line, StringTable.GetString(96049));
													}
													if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
													{
														value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
														if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
														{
															if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
															{
																value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
															}
														}
														value = StringTrimmer.pmy(InputValidator.opf(value));
													}
													// Each 72589 column opens a new link number. Later
													// columns of the line reuse linkText until the next
													// 72589 column.
													if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(72589)))
													{
														linkNo += ConstantProvider.ohc(3);
														linkText = IntToString.pvz(ref linkNo);
														// A row is written only when Lookup has an entry for
														// the column name. The value is normalized to
														// integer text first, so a non-numeric value is
														// turned into whatever rck returns.
														if (KeyChecker.ppa(builder.Lookup, ObjectToString.ovo(ListAccess.qdb(columns, col))))
														{
															number = SelfInstanceHolder204.rck(value);
															value = IntToString.pvz(ref number);
															sql = StringJoiner2.pke(new string[] { StringTable.GetString(167848), IntToString.pvz(ref recordNo), StringTable.GetString(92696), linkText, StringTable.GetString(167735), value, StringTable.GetString(167723), ObjectToString.ovo(HashtableReader.ppc(builder.Lookup, ObjectToString.ovo(ListAccess.qdb(columns, col)))), StringTable.GetString(167706) });
															if (!loader.OpenConnection(sql))
															{
																errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(167685), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(97155) });
																ok = false;
															}
														}
													}
													else if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
													{
														// Other columns must have a numeric name and a
														// Lookup entry. They are written with the current
														// linkText and their raw value, so a column before
														// any 72589 column uses an empty link text.
														if (NumberParser2.IsNumericText(StringTrimmer.pmy(ObjectToString.ovo(ListAccess.qdb(columns, col)))))
														{
															if (KeyChecker.ppa(builder.Lookup, ObjectToString.ovo(ListAccess.qdb(columns, col))))
															{
																sql = StringJoiner2.pke(new string[] { StringTable.GetString(167848), IntToString.pvz(ref recordNo), StringTable.GetString(92696), linkText, StringTable.GetString(167735), value, StringTable.GetString(167723), ObjectToString.ovo(HashtableReader.ppc(builder.Lookup, ObjectToString.ovo(ListAccess.qdb(columns, col)))), StringTable.GetString(167706) });
																if (!loader.OpenConnection(sql))
																{
																	errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(167685), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(97155) });
																	ok = false;
																}
															}
														}
													}
												}
											}
											catch (Exception ex)
											{
												errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(167685), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(96880), ExceptionFormatter.qbt(ex), StringTable.GetString(97155) });
												ok = false;
											}
										}
									}
								}
							}
							// The keys are trimmed only now, after the eqb and eqc prefix matches,
							// because the next three sections compare them with trimmed sliced
							// fields.
							key1 = StringTrimmer.pmy(key1);
							key2 = StringTrimmer.pmy(key2);
							key3 = StringTrimmer.pmy(key3);
							key5 = StringTrimmer.pmy(key5);
							// The legacy-only eqf pass runs when ok still holds and eqf has lines
							// past ConstantProvider.ohc(1).
							if (epu && ListCounter.qdr(eqf) > ConstantProvider.ohc(1) && ok)
							{
								for (row = ConstantProvider.ohc(1); row < ListCounter.qdr(eqf); row += ConstantProvider.ohc(3))
								{
									line = ObjectToString.ovo(ListAccess.qdb(eqf, row));
									spec = null;
									value = "";
									linkText = "";
									sql = "";
									values = "";
									// This prefix is built only for its length: it sets the
									// minimum line length, and the actual match compares four
									// separately sliced fields.
									prefix = StringJoiner2.pke(new string[] { StringTable.GetString(166852), key1, key2, StringTable.GetString(166852), key3, StringTable.GetString(166852), key5 });
									if (StringLength.oox(line) >= ConstantProvider.ohc(20) + StringLength.oox(prefix))
									{
										found1 = "";
										found2 = "";
										found3 = "";
										found4 = "";
										// Populate runs for every long-enough eqf line, matched or
										// not, so the work grows with eqf's size for each main
										// record.
										builder.Populate(StringTable.GetString(167195), layout, source, ref specs, ref columns);
										// Key fields are read only when the layout has more than
										// ConstantProvider.ohc(17) specs. Otherwise found1 to
										// found4 stay empty and the line cannot match non-empty
										// keys.
										if (ListCounter.qdr(specs) > ConstantProvider.ohc(17))
										{
											// found1 comes from the spec at ohc(2), found2 from
											// ohc(12), found3 from ohc(13) and found4 from
											// ohc(17). Each is passed through rby and rbu with
											// empty character arrays before comparison.
											spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, ConstantProvider.ohc(2))), new char[] { (char)ConstantProvider.ohc(139) });
											if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
											{
												line = StringAppender.ovq(line, StringTable.GetString(96049));
											}
											if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
											{
												found1 = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
												found1 = SelfInstanceHolder198.rby(found1, Array.Empty<char>());
												found1 = SelfInstanceHolder196.rbu(found1, Array.Empty<char>());
												// When found1 differs from key1, leading 72589
												// characters are stripped off found1 one step at a
												// time, so a padded code can still equal the trimmed
												// key.
												if (StringComparer2.pho(key1, found1))
												{
													if (StringEquality.pmg(ShapeSerialization.SubstringFromStart(found1, ConstantProvider.ohc(3)), StringTable.GetString(72589)))
													{
														while (StringEquality.pmg(ShapeSerialization.SubstringFromStart(found1, ConstantProvider.ohc(3)), StringTable.GetString(72589)))
														{
															if (StringLength.oox(found1) > ConstantProvider.ohc(1))
															{
																found1 = SelfInstanceHolder201.rce(found1, ConstantProvider.ohc(3));
															}
														}
													}
												}
											}
											spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, ConstantProvider.ohc(12))), new char[] { (char)ConstantProvider.ohc(139) });
											if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
											{
												found2 = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
												found2 = SelfInstanceHolder198.rby(found2, Array.Empty<char>());
												found2 = SelfInstanceHolder196.rbu(found2, Array.Empty<char>());
											}
											spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, ConstantProvider.ohc(13))), new char[] { (char)ConstantProvider.ohc(139) });
											if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
											{
												found3 = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
												found3 = SelfInstanceHolder198.rby(found3, Array.Empty<char>());
												found3 = SelfInstanceHolder196.rbu(found3, Array.Empty<char>());
											}
											spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, ConstantProvider.ohc(17))), new char[] { (char)ConstantProvider.ohc(139) });
											if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
											{
												found4 = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
												found4 = SelfInstanceHolder198.rby(found4, Array.Empty<char>());
												found4 = SelfInstanceHolder196.rbu(found4, Array.Empty<char>());
											}
										}
										// All four fields must equal key1, key2, key3 and key5;
										// key4 is not compared. A matching line is taken out of
										// eqf.
										if (StringEquality.pmg(key1, found1) && StringEquality.pmg(key2, found2) && StringEquality.pmg(key3, found3) && StringEquality.pmg(key5, found4))
										{
											SelfInstanceHolder243.rfl(eqf, row);
											row -= ConstantProvider.ohc(3);
											try
											{
												// The update covers only columns below
												// ConstantProvider.ohc(97). The insert pass that
												// follows starts at that index.
												for (col = ConstantProvider.ohc(1); col < ConstantProvider.ohc(97); col += ConstantProvider.ohc(3))
												{
													spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
													value = "";
													if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
													{
														line = StringAppender.ovq(line, StringTable.GetString(96049));
													}
													if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
													{
														value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
														if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
														{
															if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
															{
																value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
															}
														}
														value = StringTrimmer.pmy(InputValidator.opf(value));
													}
													// The 72589 column supplies the link value,
													// normalized to integer text, that the update is
													// keyed by.
													if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(72589)))
													{
														number = SelfInstanceHolder204.rck(value);
														linkText = IntToString.pvz(ref number);
													}
													else if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
													{
														// Only columns with numeric names strictly between
														// ConstantProvider.ohc(13) and
														// ConstantProvider.ohc(47) enter the update, each as
														// name, entry 168579, value and entry 91523.
														if (NumberParser2.IsNumericText(StringTrimmer.pmy(ObjectToString.ovo(ListAccess.qdb(columns, col)))) && SelfInstanceHolder204.rck(ObjectToString.ovo(ListAccess.qdb(columns, col))) > ConstantProvider.ohc(13) && SelfInstanceHolder204.rck(ObjectToString.ovo(ListAccess.qdb(columns, col))) < ConstantProvider.ohc(47))
														{
															sql = StringJoiner2.pke(new string[] { sql, StringTable.GetString(91537), ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(168579), value, StringTable.GetString(91523) });
														}
													}
												}
												// The update is keyed by both the record number and
												// linkText. If no 72589 column came before, linkText
												// is still empty here.
												sql = StringSlicer.opn(sql, ConstantProvider.ohc(1), StringLength.oox(sql) - ConstantProvider.ohc(3));
												sql = StringJoiner2.pke(new string[] { StringTable.GetString(168470), sql, StringTable.GetString(168439), IntToString.pvz(ref recordNo), StringTable.GetString(168417), linkText });
												if (!loader.OpenConnection(sql))
												{
													errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(168394), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(97155) });
													ok = false;
												}
											}
											catch (Exception ex)
											{
												errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(168394), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(96880), ExceptionFormatter.qbt(ex), StringTable.GetString(97155) });
												ok = false;
											}
											// Second eqf pass: per-column inserts for columns from
											// ConstantProvider.ohc(97), with labels from Lookup.
											try
											{
												recordText = IntToString.pvz(ref recordNo);
												for (col = ConstantProvider.ohc(97); col < ListCounter.qdr(columns); col += ConstantProvider.ohc(3))
												{
													spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
													value = "";
													if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
													{
														line = StringAppender.ovq(line, StringTable.GetString(96049));
													}
													if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
													{
														value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
														if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
														{
															if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
															{
																value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
															}
														}
														value = StringTrimmer.pmy(InputValidator.opf(value));
													}
													if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(72589)))
													{
														number = SelfInstanceHolder204.rck(value);
														linkText = IntToString.pvz(ref number);
													}
													else if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
													{
														if (NumberParser2.IsNumericText(StringTrimmer.pmy(ObjectToString.ovo(ListAccess.qdb(columns, col)))) && SelfInstanceHolder204.rck(ObjectToString.ovo(ListAccess.qdb(columns, col))) > ConstantProvider.ohc(38) && SelfInstanceHolder204.rck(ObjectToString.ovo(ListAccess.qdb(columns, col))) < ConstantProvider.ohc(178))
														{
															// A row is written only when the value differs from
															// entry 72589 and is non-empty. A failure records an
															// error but does not stop the remaining columns.
															if (StringComparer2.pho(value, StringTable.GetString(72589)))
															{
																if (StringComparer2.pho(value, ""))
																{
																	sql = StringTable.GetString(166368);
																	values = FormatJoiner.phc(recordText, StringTable.GetString(92696), linkText, StringTable.GetString(92696));
																	sql = StringAppender.ovq(sql, StringTable.GetString(166317));
																	values = FormatJoiner.phc(values, StringTable.GetString(69798), value, StringTable.GetString(91523));
																	value = ObjectToString.ovo(HashtableReader.ppc(builder.Lookup, ObjectToString.ovo(ListAccess.qdb(columns, col))));
																	sql = StringAppender.ovq(sql, StringTable.GetString(166289));
																	values = FormatJoiner.phc(values, StringTable.GetString(69798), value, StringTable.GetString(91523));
																	sql = StringSlicer.opn(sql, ConstantProvider.ohc(1), StringLength.oox(sql) - ConstantProvider.ohc(3));
																	values = StringSlicer.opn(values, ConstantProvider.ohc(1), StringLength.oox(values) - ConstantProvider.ohc(3));
																	sql = StringJoiner.ConcatThree(StringTable.GetString(166278), sql, StringTable.GetString(91490));
																	sql = StringJoiner.ConcatThree(sql, values, StringTable.GetString(97244));
																	if (!loader.OpenConnection(sql))
																	{
																		errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(168046), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(97155) });
																		ok = false;
																	}
																}
															}
														}
													}
												}
											}
											catch (Exception ex)
											{
												errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(168046), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(96880), ExceptionFormatter.qbt(ex), StringTable.GetString(97155) });
												ok = false;
											}
										}
									}
								}
							}
							// The legacy-only eqe pass uses the same four-field match as eqf,
							// without the leading-character stripping on the first key.
							if (epu && ListCounter.qdr(eqe) > ConstantProvider.ohc(1) && ok)
							{
								for (row = ConstantProvider.ohc(1); row < ListCounter.qdr(eqe); row += ConstantProvider.ohc(3))
								{
									line = ObjectToString.ovo(ListAccess.qdb(eqe, row));
									spec = null;
									value = "";
									linkText = "";
									sql = "";
									values = "";
									prefix = StringJoiner2.pke(new string[] { StringTable.GetString(166852), key1, key2, StringTable.GetString(166852), key3, StringTable.GetString(166852), key5 });
									if (StringLength.oox(line) >= ConstantProvider.ohc(20) + StringLength.oox(prefix))
									{
										found1 = "";
										found2 = "";
										found3 = "";
										found4 = "";
										builder.Populate(StringTable.GetString(169583), layout, source, ref specs, ref columns);
										if (ListCounter.qdr(specs) > ConstantProvider.ohc(17))
										{
											spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, ConstantProvider.ohc(2))), new char[] { (char)ConstantProvider.ohc(139) });
											if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
											{
												line = StringAppender.ovq(line, StringTable.GetString(96049));
											}
											if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
											{
												found1 = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
												found1 = SelfInstanceHolder198.rby(found1, Array.Empty<char>());
												found1 = SelfInstanceHolder196.rbu(found1, Array.Empty<char>());
											}
											spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, ConstantProvider.ohc(12))), new char[] { (char)ConstantProvider.ohc(139) });
											if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
											{
												found2 = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
												found2 = SelfInstanceHolder198.rby(found2, Array.Empty<char>());
												found2 = SelfInstanceHolder196.rbu(found2, Array.Empty<char>());
											}
											spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, ConstantProvider.ohc(13))), new char[] { (char)ConstantProvider.ohc(139) });
											if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
											{
												found3 = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
												found3 = SelfInstanceHolder198.rby(found3, Array.Empty<char>());
												found3 = SelfInstanceHolder196.rbu(found3, Array.Empty<char>());
											}
											spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, ConstantProvider.ohc(17))), new char[] { (char)ConstantProvider.ohc(139) });
											if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
											{
												found4 = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
												found4 = SelfInstanceHolder198.rby(found4, Array.Empty<char>());
												found4 = SelfInstanceHolder196.rbu(found4, Array.Empty<char>());
											}
										}
										if (StringEquality.pmg(key1, found1) && StringEquality.pmg(key2, found2) && StringEquality.pmg(key3, found3) && StringEquality.pmg(key5, found4))
										{
											SelfInstanceHolder243.rfl(eqe, row);
											row -= ConstantProvider.ohc(3);
											try
											{
												for (col = ConstantProvider.ohc(1); col < ListCounter.qdr(columns); col += ConstantProvider.ohc(3))
												{
													spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
													value = "";
													if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
													{
														line = StringAppender.ovq(line, StringTable.GetString(96049));
													}
													if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
													{
														value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
														if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
														{
															if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
															{
																value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
															}
														}
														value = StringTrimmer.pmy(InputValidator.opf(value));
													}
													// Here the 72589 column's value is used as the link
													// text as it stands, without integer normalization.
													if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(72589)))
													{
														linkText = value;
													}
													else if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
													{
														// Every column with a numeric name above
														// ConstantProvider.ohc(1) enters the update, a wider
														// range than in the eqf update.
														if (NumberParser2.IsNumericText(StringTrimmer.pmy(ObjectToString.ovo(ListAccess.qdb(columns, col)))) && SelfInstanceHolder204.rck(ObjectToString.ovo(ListAccess.qdb(columns, col))) > ConstantProvider.ohc(1))
														{
															sql = StringJoiner2.pke(new string[] { sql, StringTable.GetString(91537), ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(168579), value, StringTable.GetString(91523) });
														}
													}
												}
												sql = StringSlicer.opn(sql, ConstantProvider.ohc(1), StringLength.oox(sql) - ConstantProvider.ohc(3));
												// The update is keyed by record number and link
												// text, like the eqf update.
												sql = StringJoiner2.pke(new string[] { StringTable.GetString(168470), sql, StringTable.GetString(168439), IntToString.pvz(ref recordNo), StringTable.GetString(168417), linkText });
												if (!loader.OpenConnection(sql))
												{
													errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(97096), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(97155) });
													ok = false;
												}
											}
											catch (Exception ex)
											{
												errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(97096), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(96880), ExceptionFormatter.qbt(ex), StringTable.GetString(97155) });
												ok = false;
											}
										}
									}
								}
							}
							// The legacy-only eqd pass uses a different spec order for its key
							// fields: ohc(1), ohc(3), ohc(2), then ohc(12).
							if (epu && ListCounter.qdr(eqd) > ConstantProvider.ohc(1) && ok)
							{
								for (row = ConstantProvider.ohc(1); row < ListCounter.qdr(eqd); row += ConstantProvider.ohc(3))
								{
									line = ObjectToString.ovo(ListAccess.qdb(eqd, row));
									spec = null;
									value = "";
									sql = "";
									values = "";
									prefix = StringJoiner2.pke(new string[] { StringTable.GetString(166852), key1, key2, StringTable.GetString(166852), key3, StringTable.GetString(166852), key5 });
									if (StringLength.oox(line) >= ConstantProvider.ohc(20) + StringLength.oox(prefix))
									{
										found1 = "";
										found2 = "";
										found3 = "";
										found4 = "";
										builder.Populate(StringTable.GetString(168975), layout, source, ref specs, ref columns);
										if (ListCounter.qdr(specs) > ConstantProvider.ohc(17))
										{
											spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, ConstantProvider.ohc(1))), new char[] { (char)ConstantProvider.ohc(139) });
											if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
											{
												line = StringAppender.ovq(line, StringTable.GetString(96049));
											}
											if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
											{
												found1 = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
												found1 = SelfInstanceHolder198.rby(found1, Array.Empty<char>());
												found1 = SelfInstanceHolder196.rbu(found1, Array.Empty<char>());
											}
											spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, ConstantProvider.ohc(3))), new char[] { (char)ConstantProvider.ohc(139) });
											if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
											{
												found2 = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
												found2 = SelfInstanceHolder198.rby(found2, Array.Empty<char>());
												found2 = SelfInstanceHolder196.rbu(found2, Array.Empty<char>());
											}
											spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, ConstantProvider.ohc(2))), new char[] { (char)ConstantProvider.ohc(139) });
											if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
											{
												found3 = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
												found3 = SelfInstanceHolder198.rby(found3, Array.Empty<char>());
												found3 = SelfInstanceHolder196.rbu(found3, Array.Empty<char>());
											}
											spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, ConstantProvider.ohc(12))), new char[] { (char)ConstantProvider.ohc(139) });
											if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
											{
												found4 = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
												found4 = SelfInstanceHolder198.rby(found4, Array.Empty<char>());
												found4 = SelfInstanceHolder196.rbu(found4, Array.Empty<char>());
											}
										}
										if (StringEquality.pmg(key1, found1) && StringEquality.pmg(key2, found2) && StringEquality.pmg(key3, found3) && StringEquality.pmg(key5, found4))
										{
											SelfInstanceHolder243.rfl(eqd, row);
											row -= ConstantProvider.ohc(3);
											try
											{
												recordText = IntToString.pvz(ref recordNo);
												sql = "";
												values = "";
												string firstValue = "";
												// One update per matched line. It is keyed only by
												// the record number, so repeated matches update the
												// same rows.
												for (col = ConstantProvider.ohc(1); col < ListCounter.qdr(columns); col += ConstantProvider.ohc(3))
												{
													spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
													value = "";
													if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
													{
														line = StringAppender.ovq(line, StringTable.GetString(96049));
													}
													if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
													{
														// Positions are parsed with NumberParser2.ParseInt
														// here instead of ValueConverter.ppe, and the value
														// is only trimmed; InputValidator.opf is applied
														// later, when the value is placed into the
														// statement.
														value = StringSlicer.opn(line, NumberParser2.ParseInt(ObjectToString.ovo(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2)))), NumberParser2.ParseInt(ObjectToString.ovo(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12)))) - NumberParser2.ParseInt(ObjectToString.ovo(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2)))) + ConstantProvider.ohc(3));
														if (NumberParser2.ParseInt(ObjectToString.ovo(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
														{
															if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && NumberParser2.ParseInt(value) > ConstantProvider.ohc(1))
															{
																value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - NumberParser2.ParseInt(ObjectToString.ovo(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - NumberParser2.ParseInt(ObjectToString.ovo(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), NumberParser2.ParseInt(ObjectToString.ovo(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))))));
															}
														}
														value = StringTrimmer.pmy(value);
													}
													// Only written columns past index
													// ConstantProvider.ohc(12) are considered.
													if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)) && col > ConstantProvider.ohc(12))
													{
														if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(174978)))
														{
															// The 174978 column's value is held so the 174941
															// column can be joined to it with entry 174840.
															firstValue = value;
														}
														if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(174941)))
														{
															value = StringJoiner.ConcatThree(firstValue, StringTable.GetString(174840), value);
														}
														// Every considered column passes through
														// PathResolver.ApplyPathSuffix with its own name
														// before any later handling.
														value = PathResolver.ApplyPathSuffix(ObjectToString.ovo(ListAccess.qdb(columns, col)), value);
														// The 174790 value is saved only while pendingValue
														// is empty, so the first matching record wins until
														// the eqg statement empties it.
														if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(174790)))
														{
															if (StringEquality.pmg(pendingValue, ""))
															{
																pendingValue = StringTrimmer.pmy(value);
															}
														}
														// After the suffix step, the 174941 value is split
														// on character ohc(139). The piece at ohc(3)
														// replaces it when there are more pieces than that
														// index.
														if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(174941)))
														{
															string[] parts = StringSplitter.qgj(value, new char[] { (char)ConstantProvider.ohc(139) });
															if (parts.Length > ConstantProvider.ohc(3))
															{
																value = parts[ConstantProvider.ohc(3)];
															}
														}
														sql = StringJoiner2.pke(new string[] { sql, ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(168579), InputValidator.opf(value), StringTable.GetString(91523) });
													}
												}
												sql = StringSlicer.opn(sql, ConstantProvider.ohc(1), StringLength.oox(sql) - ConstantProvider.ohc(3));
												// Statement head 174693, then the assignments, entry
												// 168439 and the record number.
												sql = FormatJoiner.phc(StringTable.GetString(174693), sql, StringTable.GetString(168439), recordText);
												if (!loader.OpenConnection(sql))
												{
													errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(97096), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(97155) });
													ok = false;
												}
											}
											catch (Exception ex)
											{
												errors = StringJoiner2.pke(new string[] { errors, StringTable.GetString(97096), key1, StringTable.GetString(97190), key2, StringTable.GetString(97181), key3, StringTable.GetString(97173), key5, StringTable.GetString(96880), ExceptionFormatter.qbt(ex), StringTable.GetString(97155) });
												ok = false;
											}
										}
									}
								}
							}
						}
					}
				}
				// These two statements run once after the main loop. Their failures add to the
				// error text, which already makes Import return false, but they do not clear ok.
				sql = StringTable.GetString(174530);
				if (!loader.OpenConnection(sql))
				{
					errors = StringAppender.ovq(errors, StringTable.GetString(174338));
				}
				sql = StringTable.GetString(174280);
				if (!loader.OpenConnection(sql))
				{
					errors = StringAppender.ovq(errors, StringTable.GetString(174203));
				}
			}
			// The eqg section runs after all main records, whether or not ok is still set. It uses
			// the last record number reached.
			if (ListCounter.qdr(eqg) > ConstantProvider.ohc(1))
			{
				if (!isAutomated)
				{
					builder.Populate(StringTable.GetString(174135), layout, source, ref specs, ref columns);
					try
					{
						recordText = IntToString.pvz(ref recordNo);
						sql = "";
						values = "";
						string combined = "";
						// Only the first eqg line is read; any further lines are dropped when the
						// lists are cleared.
						line = ObjectToString.ovo(ListAccess.qdb(eqg, ConstantProvider.ohc(1)));
						for (col = ConstantProvider.ohc(1); col < ListCounter.qdr(columns); col += ConstantProvider.ohc(3))
						{
							spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
							value = "";
							if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
							{
								line = StringAppender.ovq(line, StringTable.GetString(96049));
							}
							// A field past the line's end is skipped. The 174080 column is the
							// exception: it is still read when the line at least reaches its start
							// position.
							bool skip = StringLength.oox(line) <= ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) && (!StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(174080)) || StringLength.oox(line) <= ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))));
							if (!skip)
							{
								// The 175575 column is sliced without trimming here, so leading
								// sign characters survive for the handling below.
								if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(175575)))
								{
									value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
								}
								else if (StringLength.oox(line) <= ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
								{
									// When the line ends inside the field, the value is everything
									// from the start position, read through rce, then trimmed.
									value = StringTrimmer.pmy(SelfInstanceHolder201.rce(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2)))));
								}
								else
								{
									value = StringTrimmer.pmy(StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3)));
								}
								// The 177265 value starts the combined text for the 177175 column.
								// Its own written value goes through ApplyPathSuffix, and combined
								// gets entry 96660 appended.
								if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(177265)))
								{
									combined = value;
									value = PathResolver.ApplyPathSuffix(StringTable.GetString(177265), value);
									// When the 177265 value equals entry 94238, the combined text
									// starts from entry 177234 instead.
									if (StringEquality.pmg(combined, StringTable.GetString(94238)))
									{
										combined = StringTable.GetString(177234);
									}
									combined = StringAppender.ovq(combined, StringTable.GetString(96660));
								}
								else if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(177175)))
								{
									// The 177175 column's value is appended to combined, and the
									// whole combined text is what gets written. The order of the
									// two columns in the layout therefore matters.
									combined = StringAppender.ovq(combined, value);
									value = PathResolver.ApplyPathSuffix(StringTable.GetString(177175), combined);
								}
								else if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(182267)))
								{
									// A 182267 value equal to entry 72589 is blanked before the
									// suffix step.
									if (StringEquality.pmg(value, StringTable.GetString(72589)))
									{
										value = "";
									}
									value = PathResolver.ApplyPathSuffix(StringTable.GetString(182267), value);
								}
								else if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(175575)))
								{
									// If the trimmed value starts with one of four entries, that
									// leading part is split off as a sign, the rest is passed to
									// PadText.qhh, one trailing 72589 character is dropped, and
									// the sign is put back in front.
									if (StringEquality.pmg(ShapeSerialization.SubstringFromStart(StringTrimmer2.psr(value), ConstantProvider.ohc(3)), StringTable.GetString(182084)) || StringEquality.pmg(ShapeSerialization.SubstringFromStart(StringTrimmer2.psr(value), ConstantProvider.ohc(3)), StringTable.GetString(182073)) || StringEquality.pmg(ShapeSerialization.SubstringFromStart(StringTrimmer2.psr(value), ConstantProvider.ohc(3)), StringTable.GetString(182037)) || StringEquality.pmg(ShapeSerialization.SubstringFromStart(StringTrimmer2.psr(value), ConstantProvider.ohc(3)), StringTable.GetString(182008)))
									{
										string sign = ShapeSerialization.SubstringFromStart(value, ConstantProvider.ohc(3));
										value = ShapeSerialization.RightPart(value, StringLength.oox(value) - ConstantProvider.ohc(3));
										value = PadText.qhh(value, (char)ConstantProvider.ohc(32), (char)ConstantProvider.ohc(8));
										if (StringEquality.pmg(ShapeSerialization.RightPart(value, ConstantProvider.ohc(3)), StringTable.GetString(72589)))
										{
											value = ShapeSerialization.SubstringFromStart(value, StringLength.oox(value) - ConstantProvider.ohc(3));
										}
										value = StringAppender.ovq(sign, value);
									}
									else
									{
										// Without a recognized sign, the leading part is dropped
										// and, if a 96049 character follows and enough remains, it
										// is dropped too. The rest is padded and loses one
										// trailing 72589 character.
										value = ShapeSerialization.RightPart(value, StringLength.oox(value) - ConstantProvider.ohc(3));
										if (StringEquality.pmg(ShapeSerialization.SubstringFromStart(value, ConstantProvider.ohc(3)), StringTable.GetString(96049)) && StringLength.oox(value) > ConstantProvider.ohc(2))
										{
											value = ShapeSerialization.RightPart(value, StringLength.oox(value) - ConstantProvider.ohc(3));
										}
										value = PadText.qhh(value, (char)ConstantProvider.ohc(32), (char)ConstantProvider.ohc(8));
										if (StringEquality.pmg(ShapeSerialization.RightPart(value, ConstantProvider.ohc(3)), StringTable.GetString(72589)))
										{
											value = ShapeSerialization.SubstringFromStart(value, StringLength.oox(value) - ConstantProvider.ohc(3));
										}
									}
									value = PathResolver.ApplyPathSuffix(StringTable.GetString(175575), value);
								}
								else
								{
									// The 181800 column is never written; `continue` skips adding
									// it to the values list.
									if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(181800)))
									{
										continue;
									}
									// The 174080 value is not sent with this statement. It
									// overwrites pendingValue and is written by the follow-up
									// statement below.
									if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(174080)))
									{
										pendingValue = StringTrimmer.pmy(value);
									}
									else if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(181721)) || StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(181690)) || StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(181651)))
									{
										// These three columns are normalized to integer text. They
										// are passed to FitToWidth when the spec's trailing-digit
										// count converts above ConstantProvider.ohc(1).
										number = NumberParser2.ParseInt(value);
										value = IntToString.pvz(ref number);
										if (NumberParser2.ParseInt(spec[ConstantProvider.ohc(17)]) > ConstantProvider.ohc(1))
										{
											value = FitToWidth(value, NumberParser2.ParseInt(spec[ConstantProvider.ohc(17)]));
										}
									}
									else if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
									{
										if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(182267)))
										{
											value = PathResolver.ApplyPathSuffix(ObjectToString.ovo(ListAccess.qdb(columns, col)), value);
										}
									}
								}
							}
							// Each written column becomes "name, entry 181529, value" in a single
							// list, so the statement is an assignment list rather than separate
							// column and value lists.
							if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
							{
								values = StringJoiner.ConcatThree(values, ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(181529));
								values = FormatJoiner.phc(values, StringTable.GetString(69798), InputValidator.opf(value), StringTable.GetString(91523));
							}
						}
						// Statement 181382 takes the trimmed assignment list directly. A failure
						// records one general error and clears ok.
						values = StringSlicer.opn(values, ConstantProvider.ohc(1), StringLength.oox(values) - ConstantProvider.ohc(3));
						sql = StringTable.GetString(181382);
						sql = StringAppender.ovq(sql, values);
						if (!loader.OpenConnection(sql))
						{
							errors = StringAppender.ovq(errors, StringTable.GetString(184832));
							ok = false;
						}
						// pendingValue can come from this line or from an earlier eqd update. It
						// is written in its own statement and then emptied.
						if (StringComparer2.pho(pendingValue, ""))
						{
							sql = StringJoiner.ConcatThree(StringTable.GetString(184778), InputValidator.opf(pendingValue), StringTable.GetString(69798));
							if (!loader.OpenConnection(sql))
							{
								errors = StringAppender.ovq(errors, StringTable.GetString(184832));
								ok = false;
							}
							pendingValue = "";
						}
					}
					catch (Exception)
					{
						errors = StringAppender.ovq(errors, StringTable.GetString(184832));
						ok = false;
					}
				}
			}
			// The eqk section runs whether or not ok is still set. Like eqg, it reads only the
			// first line and is skipped in automated runs.
			if (ListCounter.qdr(eqk) > ConstantProvider.ohc(1))
			{
				if (!isAutomated)
				{
					builder.Populate(StringTable.GetString(184656), layout, source, ref specs, ref columns);
					try
					{
						// This statement runs before anything is read from the line, so it takes
						// effect even if reading the line later fails.
						sql = StringTable.GetString(184506);
						if (!loader.OpenConnection(sql))
						{
							errors = StringAppender.ovq(errors, StringTable.GetString(184410));
							ok = false;
						}
						recordText = IntToString.pvz(ref recordNo);
						sql = "";
						values = "";
						string status = "";
						line = ObjectToString.ovo(ListAccess.qdb(eqk, ConstantProvider.ohc(1)));
						// The first block, columns below ConstantProvider.ohc(35), becomes one
						// assignment statement; the rest are written in batches below.
						for (col = ConstantProvider.ohc(1); col < ConstantProvider.ohc(35); col += ConstantProvider.ohc(3))
						{
							spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
							value = "";
							if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
							{
								line = StringAppender.ovq(line, StringTable.GetString(96049));
							}
							if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
							{
								value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
								if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
								{
									if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
									{
										value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
									}
								}
							}
							// The 186327 column is mapped: entry 186297 or a blank value becomes
							// 186281. The mapped text is kept in status, and the written value
							// becomes 177234 for 186247 or 72589 for 186281.
							if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(186327)))
							{
								if (StringEquality.pmg(value, StringTable.GetString(186297)) || StringEquality.pmg(StringTrimmer.pmy(value), ""))
								{
									value = StringTable.GetString(186281);
								}
								status = value;
								if (StringEquality.pmg(value, StringTable.GetString(186247)))
								{
									value = StringTable.GetString(177234);
								}
								else if (StringEquality.pmg(value, StringTable.GetString(186281)))
								{
									value = StringTable.GetString(72589);
								}
							}
							if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
							{
								// The 186076 column is normalized to integer text before it is
								// written.
								if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(186076)))
								{
									number = NumberParser2.ParseInt(value);
									value = IntToString.pvz(ref number);
								}
								values = StringJoiner.ConcatThree(values, ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(181529));
								values = FormatJoiner.phc(values, StringTable.GetString(69798), InputValidator.opf(value), StringTable.GetString(91523));
							}
						}
						values = StringSlicer.opn(values, ConstantProvider.ohc(1), StringLength.oox(values) - ConstantProvider.ohc(3));
						// Two statements follow, the assignment list under 190874 and a fixed
						// statement 190535. Each failure adds the same message and clears ok.
						sql = StringTable.GetString(190874);
						sql = StringAppender.ovq(sql, values);
						if (!loader.OpenConnection(sql))
						{
							errors = StringAppender.ovq(errors, StringTable.GetString(190592));
							ok = false;
						}
						sql = StringTable.GetString(190535);
						if (!loader.OpenConnection(sql))
						{
							errors = StringAppender.ovq(errors, StringTable.GetString(190592));
							ok = false;
						}
						sql = "";
						values = "";
						// Counts columns in the current batch. A batch is written once the count,
						// stepped by ConstantProvider.ohc(3) from ohc(1), equals
						// ConstantProvider.ohc(17), so only complete batches are written.
						int columnCount = ConstantProvider.ohc(1);
						bool hasValue = false;
						for (col = ConstantProvider.ohc(35); col < ListCounter.qdr(columns); col += ConstantProvider.ohc(3))
						{
							spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
							value = "";
							if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
							{
								line = StringAppender.ovq(line, StringTable.GetString(96049));
							}
							if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
							{
								value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
								value = StringTrimmer.pmy(value);
								if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
								{
									if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
									{
										value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
									}
								}
							}
							// Every written column joins the batch, blank or not. hasValue records
							// whether any of them was non-empty.
							if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
							{
								if (StringComparer2.pho(value, ""))
								{
									hasValue = true;
								}
								sql = StringJoiner.ConcatThree(sql, ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92696));
								values = FormatJoiner.phc(values, StringTable.GetString(69798), InputValidator.opf(value), StringTable.GetString(91523));
							}
							columnCount += ConstantProvider.ohc(3);
							if (columnCount == ConstantProvider.ohc(17))
							{
								// A batch whose values are all empty is dropped without a
								// statement, but it is still reset so the next batch starts clean.
								if (hasValue)
								{
									values = StringSlicer.opn(values, ConstantProvider.ohc(1), StringLength.oox(values) - ConstantProvider.ohc(3));
									sql = StringSlicer.opn(sql, ConstantProvider.ohc(1), StringLength.oox(sql) - ConstantProvider.ohc(3));
									sql = StringAppender.ovq(StringTable.GetString(192430), sql);
									sql = FormatJoiner.phc(sql, StringTable.GetString(91490), values, StringTable.GetString(97244));
									if (!loader.OpenConnection(sql))
									{
										errors = StringAppender.ovq(errors, StringTable.GetString(191962));
										ok = false;
									}
								}
								columnCount = ConstantProvider.ohc(1);
								sql = "";
								values = "";
								hasValue = false;
							}
						}
						// The status kept from the 186327 column is written in a separate
						// statement, and pendingValue is emptied after it.
						if (StringComparer2.pho(status, ""))
						{
							sql = StringJoiner.ConcatThree(StringTable.GetString(191801), InputValidator.opf(status), StringTable.GetString(69798));
							if (!loader.OpenConnection(sql))
							{
								errors = StringAppender.ovq(errors, StringTable.GetString(184832));
								ok = false;
							}
							pendingValue = "";
						}
					}
					catch (Exception)
					{
						errors = StringAppender.ovq(errors, StringTable.GetString(190592));
						ok = false;
					}
				}
			}
			// The eqi section also runs in automated runs and without checking ok. It produces the
			// id list the following sections pair their children with.
			if (ListCounter.qdr(eqi) > ConstantProvider.ohc(1))
			{
				builder.Populate(StringTable.GetString(96027), layout, source, ref specs, ref columns);
				try
				{
					// Run before the lines are read, whatever they contain.
					sql = StringTable.GetString(191713);
					if (!loader.OpenConnection(sql))
					{
						errors = StringAppender.ovq(errors, StringTable.GetString(191660));
						ok = false;
					}
					recordText = IntToString.pvz(ref recordNo);
					sql = "";
					values = "";
					string lastId = "";
					// Numbers each row written in this section, across all eqi lines; it grows by
					// ConstantProvider.ohc(3) per successful or failed statement.
					int seq = ConstantProvider.ohc(1);
					for (row = ConstantProvider.ohc(1); row < ListCounter.qdr(eqi); row += ConstantProvider.ohc(3))
					{
						line = ObjectToString.ovo(ListAccess.qdb(eqi, row));
						for (col = ConstantProvider.ohc(1); col < ListCounter.qdr(columns); col += ConstantProvider.ohc(3))
						{
							spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
							value = "";
							if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
							{
								line = StringAppender.ovq(line, StringTable.GetString(96049));
							}
							// A field is read when the line reaches its start. If the line ends
							// inside the field, the value is everything from the start to the end
							// of the line.
							if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))))
							{
								if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
								{
									value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
									if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
									{
										if (StringComparer2.pho(StringTrimmer.pmy(value), ""))
										{
											if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
											{
												value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
											}
										}
									}
								}
								else
								{
									value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), StringLength.oox(line) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))));
								}
								value = StringTrimmer.pmy(value);
							}
							// Each non-empty field becomes its own statement, with the running
							// sequence number, a letter derived from the column index, and the
							// value.
							if (!StringEquality.pmg(value, ""))
							{
								if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
								{
									sql = StringJoiner.ConcatThree(sql, ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92696));
									values = FormatJoiner.phc(values, StringTable.GetString(69798), InputValidator.opf(value), StringTable.GetString(91523));
								}
								// The letter is the column index plus ConstantProvider.ohc(140),
								// cast to a char, so it changes with the column's position in the
								// layout.
								char letter = (char)(col + ConstantProvider.ohc(140));
								values = StringSlicer.opn(values, ConstantProvider.ohc(1), StringLength.oox(values) - ConstantProvider.ohc(3));
								sql = StringSlicer.opn(sql, ConstantProvider.ohc(1), StringLength.oox(sql) - ConstantProvider.ohc(3));
								sql = StringAppender.ovq(StringTable.GetString(189427), sql);
								sql = StringJoiner2.pke(new string[] { sql, StringTable.GetString(134840), IntToString.pvz(ref seq), StringTable.GetString(167735), CharToString.pnc(ref letter), StringTable.GetString(167723), InputValidator.opf(value), StringTable.GetString(167706) });
								if (!loader.OpenConnection(sql))
								{
									errors = StringAppender.ovq(errors, StringTable.GetString(191660));
									ok = false;
								}
								else
								{
									// Only successful inserts add their id. A failed field
									// therefore shifts every later id one position closer to the
									// start of insertedIds.
									lastId = IntToString.pvz(ref loader.LastIndex);
									ListAppender.qex(insertedIds, lastId);
								}
								sql = "";
								values = "";
								seq += ConstantProvider.ohc(3);
							}
						}
					}
					// When no id was collected, the fixed statement 134759 runs instead.
					if (ListCounter.qdr(insertedIds) == 0)
					{
						sql = StringTable.GetString(134759);
						if (!loader.OpenConnection(sql))
						{
							errors = StringAppender.ovq(errors, StringTable.GetString(191660));
							ok = false;
						}
					}
				}
				catch (Exception)
				{
					errors = StringAppender.ovq(errors, StringTable.GetString(191660));
					ok = false;
				}
			}
			// The eqh section needs insertedIds to have entries past ConstantProvider.ohc(1),
			// because each child field is paired with the id at its position.
			if (ListCounter.qdr(eqh) > ConstantProvider.ohc(1) && ListCounter.qdr(insertedIds) > ConstantProvider.ohc(1))
			{
				builder.Populate(StringTable.GetString(134625), layout, source, ref specs, ref columns);
				try
				{
					recordText = IntToString.pvz(ref recordNo);
					sql = "";
					values = "";
					string parentId = "";
					string parentCode = "";
					// childIndex restarts for every line, so the first child field of each line
					// pairs with the same starting id.
					int childIndex = ConstantProvider.ohc(1);
					// Prefix for renamed duplicate codes. It grows by ConstantProvider.ohc(3) each
					// time a code already in idMap is seen, so renamed codes stay distinct.
					int codeSeed = ConstantProvider.ohc(146);
					for (row = ConstantProvider.ohc(1); row < ListCounter.qdr(eqh); row += ConstantProvider.ohc(3))
					{
						line = ObjectToString.ovo(ListAccess.qdb(eqh, row));
						childIndex = ConstantProvider.ohc(1);
						if (!ok)
						{
							break;
						}
						for (col = ConstantProvider.ohc(1); col < ListCounter.qdr(columns); col += ConstantProvider.ohc(3))
						{
							spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
							value = "";
							if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
							{
								line = StringAppender.ovq(line, StringTable.GetString(96049));
							}
							if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))))
							{
								if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
								{
									value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
									if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
									{
										if (StringComparer2.pho(StringTrimmer.pmy(value), ""))
										{
											if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
											{
												value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
											}
										}
									}
								}
								else
								{
									value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), StringLength.oox(line) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))));
								}
								// The code field is padded. In legacy mode it gets entry 166852 or
								// 134595 in front depending on its length; otherwise entry 72589
								// goes in front of codes of length ohc(3).
								if (col == 0)
								{
									if (epu)
									{
										if (StringLength.oox(value) == ConstantProvider.ohc(2))
										{
											value = StringAppender.ovq(StringTable.GetString(166852), value);
										}
										else if (StringLength.oox(value) == ConstantProvider.ohc(3))
										{
											value = StringAppender.ovq(StringTable.GetString(134595), value);
										}
									}
									else if (StringLength.oox(value) == ConstantProvider.ohc(3))
									{
										value = StringAppender.ovq(StringTable.GetString(72589), value);
									}
									// A code already in idMap is logged twice, once in the error
									// text and once through epx, and is then renamed by putting
									// the seed number in front.
									if (KeyChecker.ppa(idMap, value))
									{
										errors = FormatJoiner.phc(errors, StringTable.GetString(134489), value, StringTable.GetString(134441));
										epx = StringJoiner2.pke(new string[] { epx, StringTable.GetString(132026), value, StringTable.GetString(136965), IntToString.pvz(ref codeSeed), value, StringTable.GetString(136895) });
										value = StringAppender.ovq(IntToString.pvz(ref codeSeed), value);
										codeSeed += ConstantProvider.ohc(3);
									}
								}
								value = StringTrimmer.pmy(value);
							}
							if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
							{
								if (StringComparer2.pho(value, ""))
								{
									sql = StringJoiner.ConcatThree(sql, ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92696));
									values = FormatJoiner.phc(values, StringTable.GetString(69798), InputValidator.opf(value), StringTable.GetString(91523));
								}
							}
							if (col == 0)
							{
								parentCode = value;
							}
							// At column ConstantProvider.ohc(3) the collected fields become the
							// parent insert under 142001. The new id is stored in idMap under the
							// code, and it becomes the parent of the child rows that follow.
							if (col == ConstantProvider.ohc(3))
							{
								values = StringSlicer.opn(values, ConstantProvider.ohc(1), StringLength.oox(values) - ConstantProvider.ohc(3));
								sql = StringSlicer.opn(sql, ConstantProvider.ohc(1), StringLength.oox(sql) - ConstantProvider.ohc(3));
								sql = StringAppender.ovq(StringTable.GetString(142001), sql);
								sql = FormatJoiner.phc(sql, StringTable.GetString(91490), values, StringTable.GetString(97244));
								// If the code is still in idMap here, the parent is not inserted
								// and only an error entry is added. ok stays set, so parentId
								// keeps the previous parent's id.
								if (KeyChecker.ppa(idMap, parentCode))
								{
									errors = FormatJoiner.phc(errors, StringTable.GetString(134489), parentCode, StringTable.GetString(134441));
								}
								else if (!loader.OpenConnection(sql))
								{
									errors = StringAppender.ovq(errors, StringTable.GetString(191962));
									ok = false;
								}
								else
								{
									parentId = IntToString.pvz(ref loader.LastIndex);
									HashtableWriter.qbp(idMap, parentCode, parentId);
								}
								sql = "";
								values = "";
							}
							else
							{
								// Each non-blank child field past ConstantProvider.ohc(2) becomes
								// a link row with the id from insertedIds at childIndex and the
								// parent id.
								if (col > ConstantProvider.ohc(2) && StringComparer2.pho(value, ""))
								{
									sql = StringAppender.ovq(sql, StringTable.GetString(150146));
									// insertedIds is indexed directly, so a line with more child
									// fields than there are ids throws. The section's catch then
									// records the error and clears ok.
									values = StringJoiner2.pke(new string[] { values, ObjectToString.ovo(ListAccess.qdb(insertedIds, childIndex)), StringTable.GetString(92696), parentId, StringTable.GetString(92696) });
									values = StringSlicer.opn(values, ConstantProvider.ohc(1), StringLength.oox(values) - ConstantProvider.ohc(3));
									sql = StringSlicer.opn(sql, ConstantProvider.ohc(1), StringLength.oox(sql) - ConstantProvider.ohc(3));
									sql = StringAppender.ovq(StringTable.GetString(150025), sql);
									sql = FormatJoiner.phc(sql, StringTable.GetString(91490), values, StringTable.GetString(97244));
									if (!loader.OpenConnection(sql))
									{
										errors = StringAppender.ovq(errors, StringTable.GetString(191962));
										ok = false;
										break;
									}
									sql = "";
									values = "";
									childIndex += ConstantProvider.ohc(3);
									continue;
								}
								// Blank child fields still advance childIndex, which keeps field
								// positions aligned with the ids of the eqi rows.
								if (col > ConstantProvider.ohc(2) && StringEquality.pmg(value, ""))
								{
									childIndex += ConstantProvider.ohc(3);
								}
							}
						}
					}
				}
				catch (Exception)
				{
					errors = StringAppender.ovq(errors, StringTable.GetString(191962));
					ok = false;
				}
			}
			// The eqj section also needs ids in insertedIds. It writes a group row whenever the
			// key changes and child rows under it.
			if (ListCounter.qdr(eqj) > ConstantProvider.ohc(1) && ListCounter.qdr(insertedIds) > ConstantProvider.ohc(1))
			{
				builder.Populate(StringTable.GetString(149868), layout, source, ref specs, ref columns);
				try
				{
					recordText = IntToString.pvz(ref recordNo);
					sql = "";
					values = "";
					string groupId = "";
					string groupCode = "";
					string lastGroupKey = "";
					string groupKey = "";
					int itemIndex = ConstantProvider.ohc(1);
					int groupSeed = ConstantProvider.ohc(146);
					// Codes seen under the current group. It is cleared each time a new group row
					// is inserted, so duplicates are only renamed within one group.
					Hashtable groupCodes = HashtableFactory.qer();
					for (row = ConstantProvider.ohc(1); row < ListCounter.qdr(eqj); row += ConstantProvider.ohc(3))
					{
						line = ObjectToString.ovo(ListAccess.qdb(eqj, row));
						itemIndex = ConstantProvider.ohc(1);
						if (!ok)
						{
							break;
						}
						for (col = ConstantProvider.ohc(1); col < ListCounter.qdr(columns); col += ConstantProvider.ohc(3))
						{
							spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
							value = "";
							if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
							{
								line = StringAppender.ovq(line, StringTable.GetString(96049));
							}
							if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))))
							{
								if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
								{
									value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
									if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
									{
										if (StringComparer2.pho(StringTrimmer.pmy(value), ""))
										{
											if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
											{
												value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
											}
										}
									}
								}
								else
								{
									value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), StringLength.oox(line) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))));
								}
								// The code field is padded like eqh codes, then renamed with
								// groupSeed in front if it was already seen in this group.
								if (col == ConstantProvider.ohc(3))
								{
									if (epu)
									{
										if (StringLength.oox(value) == ConstantProvider.ohc(2))
										{
											value = StringAppender.ovq(StringTable.GetString(166852), value);
										}
										else if (StringLength.oox(value) == ConstantProvider.ohc(3))
										{
											value = StringAppender.ovq(StringTable.GetString(134595), value);
										}
									}
									else if (StringLength.oox(value) == ConstantProvider.ohc(3))
									{
										value = StringAppender.ovq(StringTable.GetString(72589), value);
									}
									if (KeyChecker.ppa(groupCodes, value))
									{
										value = StringAppender.ovq(IntToString.pvz(ref groupSeed), value);
										HashtableWriter.qbp(groupCodes, value, ConstantProvider.ohc(3));
										groupSeed += ConstantProvider.ohc(3);
									}
									else
									{
										HashtableWriter.qbp(groupCodes, value, ConstantProvider.ohc(3));
									}
								}
								value = StringTrimmer.pmy(value);
							}
							if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
							{
								if (StringComparer2.pho(value, ""))
								{
									sql = StringJoiner.ConcatThree(sql, ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92696));
									values = FormatJoiner.phc(values, StringTable.GetString(69798), InputValidator.opf(value), StringTable.GetString(91523));
								}
							}
							if (col == 0)
							{
								groupKey = value;
							}
							if (col == ConstantProvider.ohc(3))
							{
								groupCode = value;
							}
							// At column ConstantProvider.ohc(2) the collected fields form the
							// group insert. It runs only when groupKey differs from the last
							// inserted key, so consecutive lines with one key share a single group
							// row.
							if (col == ConstantProvider.ohc(2))
							{
								values = StringSlicer.opn(values, ConstantProvider.ohc(1), StringLength.oox(values) - ConstantProvider.ohc(3));
								sql = StringSlicer.opn(sql, ConstantProvider.ohc(1), StringLength.oox(sql) - ConstantProvider.ohc(3));
								sql = StringAppender.ovq(StringTable.GetString(149664), sql);
								sql = FormatJoiner.phc(sql, StringTable.GetString(91490), values, StringTable.GetString(97244));
								// On success the group's id is stored in groupMap under its key,
								// which the eqn section later uses for owner ids.
								if (StringComparer2.pho(groupKey, lastGroupKey))
								{
									HashtableClearer.qev(groupCodes);
									if (!loader.OpenConnection(sql))
									{
										errors = StringAppender.ovq(errors, StringTable.GetString(191962));
										ok = false;
									}
									else
									{
										groupId = IntToString.pvz(ref loader.LastIndex);
										lastGroupKey = groupKey;
										HashtableWriter.qbp(groupMap, lastGroupKey, groupId);
									}
								}
								sql = "";
								values = "";
							}
							else
							{
								// A child row is written only when its code has a parent id in
								// idMap. A child without one just advances itemIndex, like a blank
								// field.
								if (col > ConstantProvider.ohc(2) && StringComparer2.pho(value, ""))
								{
									if (KeyChecker.ppa(idMap, groupCode))
									{
										string parentRef = ObjectToString.ovo(HashtableReader.ppc(idMap, groupCode));
										ArrayList rows = ListFactory2.qcv();
										string query = StringJoiner2.pke(new string[] { StringTable.GetString(151464), groupId, StringTable.GetString(151322), parentRef, StringTable.GetString(151253), ObjectToString.ovo(ListAccess.qdb(insertedIds, itemIndex)) });
										// The query looks for an existing row with the same group,
										// parent and item id. When one exists, its 148022 field is
										// added to the new value, a note goes to epx, and the
										// query prefixed with entry 147967 is run before the
										// insert.
										if (loader.FillRecordMaps(ref rows, StringTable.GetString(151216), StringTable.GetString(151178), query, false) && ListCounter.qdr(rows) > ConstantProvider.ohc(1))
										{
											Hashtable rowMap = (Hashtable)ListAccess.qdb(rows, ConstantProvider.ohc(1));
											epx = StringJoiner2.pke(new string[] { epx, StringTable.GetString(151151), groupKey, StringTable.GetString(151047), value, StringTable.GetString(150994), groupCode, StringTable.GetString(150900), ObjectToString.ovo(HashtableReader.ppc(rowMap, StringTable.GetString(148022))), StringTable.GetString(147989) });
											// The merged total is the float sum of both values,
											// formatted by qsz. The result of the prefixed query
											// run on the next step is not checked.
											float total = NumberParser2.ParseFloat(value) + NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(rowMap, StringTable.GetString(148022))));
											value = SelfInstanceHolder082.qsz(ref total);
											query = StringAppender.ovq(StringTable.GetString(147967), query);
											loader.OpenConnection(query);
											// values is replaced, not appended, so after a merge
											// the total is the only value in front of the ids.
											values = StringJoiner.ConcatThree(StringTable.GetString(69798), value, StringTable.GetString(91523));
										}
										// The insert ends with the group id, the parent id and the
										// item id at itemIndex. A failure ends this line's
										// columns, and the ok check at the next line ends the
										// section.
										sql = StringAppender.ovq(sql, StringTable.GetString(147832));
										values = StringJoiner2.pke(new string[] { values, groupId, StringTable.GetString(92696), parentRef, StringTable.GetString(92696), ObjectToString.ovo(ListAccess.qdb(insertedIds, itemIndex)), StringTable.GetString(92696) });
										values = StringSlicer.opn(values, ConstantProvider.ohc(1), StringLength.oox(values) - ConstantProvider.ohc(3));
										sql = StringSlicer.opn(sql, ConstantProvider.ohc(1), StringLength.oox(sql) - ConstantProvider.ohc(3));
										sql = StringAppender.ovq(StringTable.GetString(147667), sql);
										sql = FormatJoiner.phc(sql, StringTable.GetString(91490), values, StringTable.GetString(97244));
										if (!loader.OpenConnection(sql))
										{
											errors = StringAppender.ovq(errors, StringTable.GetString(147569));
											ok = false;
											break;
										}
										sql = "";
										values = "";
										itemIndex += ConstantProvider.ohc(3);
										continue;
									}
								}
								if (col > ConstantProvider.ohc(2) && StringEquality.pmg(value, ""))
								{
									itemIndex += ConstantProvider.ohc(3);
								}
							}
						}
					}
				}
				catch (Exception)
				{
					errors = StringAppender.ovq(errors, StringTable.GetString(147569));
					ok = false;
				}
			}
			// The eql section runs without the insertedIds requirement. Each header insert is
			// followed by one detail insert per remaining column.
			if (ListCounter.qdr(eql) > ConstantProvider.ohc(1))
			{
				builder.Populate(StringTable.GetString(147492), layout, source, ref specs, ref columns);
				try
				{
					recordText = "";
					recordText = IntToString.pvz(ref recordNo);
					sql = "";
					values = "";
					string headerId = "";
					// Holds the detail name for each column from ConstantProvider.ohc(15) onward;
					// it is indexed by the column index minus that offset. The 34 names are copied
					// in from position 0, and the rest of the array stays null.
					string[] columnNames = new string[ConstantProvider.ohc(123)];
					new string[]
					{
						StringTable.GetString(149499),
						StringTable.GetString(149457),
						StringTable.GetString(149422),
						StringTable.GetString(149373),
						StringTable.GetString(149342),
						StringTable.GetString(149299),
						StringTable.GetString(149269),
						StringTable.GetString(149241),
						StringTable.GetString(149176),
						StringTable.GetString(155139),
						StringTable.GetString(155076),
						StringTable.GetString(154995),
						StringTable.GetString(154791),
						StringTable.GetString(152000),
						StringTable.GetString(151956),
						StringTable.GetString(151934),
						StringTable.GetString(151907),
						StringTable.GetString(151842),
						StringTable.GetString(166837),
						StringTable.GetString(151555),
						StringTable.GetString(153593),
						StringTable.GetString(153575),
						StringTable.GetString(156388),
						StringTable.GetString(156366),
						StringTable.GetString(156321),
						StringTable.GetString(156183),
						StringTable.GetString(156148),
						StringTable.GetString(155985),
						StringTable.GetString(155917),
						StringTable.GetString(155913),
						StringTable.GetString(155863),
						StringTable.GetString(155830),
						StringTable.GetString(155769),
						StringTable.GetString(155747)
					}.CopyTo(columnNames, 0);
					int start = ConstantProvider.ohc(1);
					int end = ConstantProvider.ohc(1);
					for (row = ConstantProvider.ohc(1); row < ListCounter.qdr(eql); row += ConstantProvider.ohc(3))
					{
						line = ObjectToString.ovo(ListAccess.qdb(eql, row));
						// With the non-legacy layout a leading slice is cut off each line, and
						// start and end positions are moved back by ConstantProvider.ohc(4) to
						// match.
						if (StringEquality.pmg(layout, StringTable.GetString(71355)))
						{
							line = SelfInstanceHolder201.rce(line, ConstantProvider.ohc(3));
						}
						if (!ok)
						{
							break;
						}
						for (col = ConstantProvider.ohc(1); col < ConstantProvider.ohc(15); col += ConstantProvider.ohc(3))
						{
							spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
							value = "";
							// Positions are parsed with ParseInt directly from the spec elements.
							// The shift for non-legacy layouts is applied to both of them.
							start = NumberParser2.ParseInt(spec[ConstantProvider.ohc(2)]);
							end = NumberParser2.ParseInt(spec[ConstantProvider.ohc(12)]);
							if (!epu)
							{
								start -= ConstantProvider.ohc(4);
								end -= ConstantProvider.ohc(4);
							}
							if (StringLength.oox(line) > start)
							{
								if (StringLength.oox(line) > end)
								{
									value = StringSlicer.opn(line, start, end - start + ConstantProvider.ohc(3));
									if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
									{
										if (StringComparer2.pho(StringTrimmer.pmy(value), ""))
										{
											if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
											{
												value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
											}
										}
									}
								}
								else
								{
									value = StringSlicer.opn(line, start, StringLength.oox(line) - start);
								}
								// The code column is blanked for four placeholder entries;
								// otherwise it is padded like eqh codes.
								if (col == ConstantProvider.ohc(3))
								{
									if (StringEquality.pmg(value, StringTable.GetString(72589)) || StringEquality.pmg(value, StringTable.GetString(166852)) || StringEquality.pmg(value, StringTable.GetString(134595)) || StringEquality.pmg(value, StringTable.GetString(157589)))
									{
										value = "";
									}
									else if (epu)
									{
										if (StringLength.oox(value) == ConstantProvider.ohc(2))
										{
											value = StringAppender.ovq(StringTable.GetString(166852), value);
										}
										else if (StringLength.oox(value) == ConstantProvider.ohc(3))
										{
											value = StringAppender.ovq(StringTable.GetString(134595), value);
										}
									}
									else if (StringLength.oox(value) == ConstantProvider.ohc(3))
									{
										value = StringAppender.ovq(StringTable.GetString(72589), value);
									}
								}
								value = StringTrimmer.pmy(value);
							}
							if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
							{
								if (StringComparer2.pho(value, ""))
								{
									sql = StringJoiner.ConcatThree(sql, ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92696));
									values = FormatJoiner.phc(values, StringTable.GetString(69798), StringTrimmer.pmy(InputValidator.opf(value)), StringTable.GetString(91523));
								}
							}
							// At column ConstantProvider.ohc(19) the header is inserted. Its id is
							// then used for every detail row of the same line.
							if (col == ConstantProvider.ohc(19))
							{
								values = StringSlicer.opn(values, ConstantProvider.ohc(1), StringLength.oox(values) - ConstantProvider.ohc(3));
								sql = StringSlicer.opn(sql, ConstantProvider.ohc(1), StringLength.oox(sql) - ConstantProvider.ohc(3));
								sql = StringAppender.ovq(StringTable.GetString(157285), sql);
								sql = FormatJoiner.phc(sql, StringTable.GetString(91490), values, StringTable.GetString(97244));
								if (!loader.OpenConnection(sql))
								{
									errors = StringAppender.ovq(errors, StringTable.GetString(157209));
									ok = false;
									break;
								}
								headerId = IntToString.pvz(ref loader.LastIndex);
								sql = "";
								values = "";
								// Every column from ConstantProvider.ohc(15) becomes a detail row
								// with the header id, its name from columnNames and its trimmed
								// value, blank or not.
								for (int col2 = ConstantProvider.ohc(15); col2 < ListCounter.qdr(columns); col2 += ConstantProvider.ohc(3))
								{
									spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col2)), new char[] { (char)ConstantProvider.ohc(139) });
									value = "";
									start = NumberParser2.ParseInt(spec[ConstantProvider.ohc(2)]);
									end = NumberParser2.ParseInt(spec[ConstantProvider.ohc(12)]);
									if (!epu)
									{
										start -= ConstantProvider.ohc(4);
										end -= ConstantProvider.ohc(4);
									}
									if (StringLength.oox(line) > end)
									{
										value = StringSlicer.opn(line, start, end - start + ConstantProvider.ohc(3));
										if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
										{
											if (StringComparer2.pho(StringTrimmer.pmy(value), ""))
											{
												if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
												{
													value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringTrimmer.pmy(StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))))));
												}
											}
										}
									}
									else
									{
										value = StringTrimmer.pmy(StringSlicer.opn(line, start, StringLength.oox(line) - start));
									}
									sql = StringAppender.ovq(StringTable.GetString(157145), sql);
									// A column past the copied names reads null from columnNames,
									// so the layout's column count must stay within the 34 names
									// given.
									sql = StringJoiner2.pke(new string[] { sql, StringTable.GetString(91490), headerId, StringTable.GetString(167735), columnNames[col2 - ConstantProvider.ohc(15)], StringTable.GetString(167723), StringTrimmer.pmy(InputValidator.opf(value)), StringTable.GetString(167706) });
									if (!loader.OpenConnection(sql))
									{
										errors = StringAppender.ovq(errors, StringTable.GetString(157209));
										ok = false;
										break;
									}
									sql = "";
									values = "";
								}
							}
						}
					}
				}
				catch (Exception)
				{
					errors = StringAppender.ovq(errors, StringTable.GetString(157209));
					ok = false;
				}
			}
			// The eqm section needs ids in insertedIds. It writes an item row when the key changes
			// and child rows that reference idMap parents.
			if (ListCounter.qdr(eqm) > ConstantProvider.ohc(1) && ListCounter.qdr(insertedIds) > ConstantProvider.ohc(1))
			{
				builder.Populate(StringTable.GetString(163288), layout, source, ref specs, ref columns);
				try
				{
					recordText = IntToString.pvz(ref recordNo);
					sql = "";
					values = "";
					string itemCode = "";
					string lastItemKey = "";
					string itemKey = "";
					int itemIndex = ConstantProvider.ohc(1);
					int itemSeed = ConstantProvider.ohc(146);
					Hashtable itemCodes = HashtableFactory.qer();
					for (row = ConstantProvider.ohc(1); row < ListCounter.qdr(eqm); row += ConstantProvider.ohc(3))
					{
						line = ObjectToString.ovo(ListAccess.qdb(eqm, row));
						itemIndex = ConstantProvider.ohc(1);
						sql = "";
						values = "";
						if (!ok)
						{
							break;
						}
						for (col = ConstantProvider.ohc(1); col < ListCounter.qdr(columns); col += ConstantProvider.ohc(3))
						{
							spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
							value = "";
							if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
							{
								line = StringAppender.ovq(line, StringTable.GetString(96049));
							}
							if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))))
							{
								if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
								{
									value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
									if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
									{
										if (StringComparer2.pho(StringTrimmer.pmy(value), ""))
										{
											if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
											{
												value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
											}
										}
									}
								}
								else
								{
									value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), StringLength.oox(line) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))));
								}
								if (col == ConstantProvider.ohc(3))
								{
									if (epu)
									{
										if (StringLength.oox(value) == ConstantProvider.ohc(2))
										{
											value = StringAppender.ovq(StringTable.GetString(166852), value);
										}
										else if (StringLength.oox(value) == ConstantProvider.ohc(3))
										{
											value = StringAppender.ovq(StringTable.GetString(134595), value);
										}
									}
									else if (StringLength.oox(value) == ConstantProvider.ohc(3))
									{
										value = StringAppender.ovq(StringTable.GetString(72589), value);
									}
									// Duplicate codes are renamed only while the key still equals
									// the last inserted key. itemCodes is cleared when a new item
									// row goes in, which happens after this check for the same
									// column.
									if (StringEquality.pmg(itemKey, lastItemKey))
									{
										if (KeyChecker.ppa(itemCodes, value))
										{
											value = StringAppender.ovq(IntToString.pvz(ref itemSeed), value);
											HashtableWriter.qbp(itemCodes, value, ConstantProvider.ohc(3));
											itemSeed += ConstantProvider.ohc(3);
										}
										else
										{
											HashtableWriter.qbp(itemCodes, value, ConstantProvider.ohc(3));
										}
									}
								}
								value = StringTrimmer.pmy(value);
							}
							if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
							{
								if (StringComparer2.pho(value, ""))
								{
									// The key column is written as a name and value pair inside
									// sql, with entry 232924 placed in values instead.
									if (col == 0)
									{
										sql = FormatJoiner.phc(sql, ObjectToString.ovo(ListAccess.qdb(columns, col)), InputValidator.opf(value), StringTable.GetString(92696));
										values = StringAppender.ovq(values, StringTable.GetString(232924));
									}
									else
									{
										sql = StringJoiner.ConcatThree(sql, ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92696));
										values = FormatJoiner.phc(values, StringTable.GetString(69798), InputValidator.opf(value), StringTable.GetString(91523));
									}
								}
							}
							// The key is stored after InputValidator.opf, and that form is
							// compared with lastItemKey and placed in child rows.
							if (col == 0)
							{
								itemKey = InputValidator.opf(value);
							}
							if (col == ConstantProvider.ohc(3))
							{
								itemCode = value;
							}
							if (col == ConstantProvider.ohc(3))
							{
								values = StringSlicer.opn(values, ConstantProvider.ohc(1), StringLength.oox(values) - ConstantProvider.ohc(3));
								sql = StringSlicer.opn(sql, ConstantProvider.ohc(1), StringLength.oox(sql) - ConstantProvider.ohc(3));
								sql = StringAppender.ovq(StringTable.GetString(235959), sql);
								sql = StringJoiner.ConcatThree(sql, StringTable.GetString(181529), values);
								// A new item row is inserted only when the key changes; the id it
								// returns is read but not kept.
								if (StringComparer2.pho(itemKey, lastItemKey))
								{
									HashtableClearer.qev(itemCodes);
									if (!loader.OpenConnection(sql))
									{
										errors = StringAppender.ovq(errors, StringTable.GetString(234214));
										ok = false;
									}
									else
									{
										IntToString.pvz(ref loader.LastIndex);
										lastItemKey = itemKey;
									}
								}
								sql = "";
								values = "";
							}
							else
							{
								// Child fields past ConstantProvider.ohc(3) need a parent id in
								// idMap for itemCode. Each becomes a row with the item key, the
								// parent id and the id at itemIndex.
								if (col > ConstantProvider.ohc(3) && StringComparer2.pho(value, ""))
								{
									if (KeyChecker.ppa(idMap, itemCode))
									{
										string itemRef = ObjectToString.ovo(HashtableReader.ppc(idMap, itemCode));
										sql = StringAppender.ovq(sql, StringTable.GetString(233994));
										values = StringJoiner2.pke(new string[] { values, StringTable.GetString(69798), itemKey, StringTable.GetString(91523), itemRef, StringTable.GetString(92696), ObjectToString.ovo(ListAccess.qdb(insertedIds, itemIndex)), StringTable.GetString(92696) });
										values = StringSlicer.opn(values, ConstantProvider.ohc(1), StringLength.oox(values) - ConstantProvider.ohc(3));
										sql = StringSlicer.opn(sql, ConstantProvider.ohc(1), StringLength.oox(sql) - ConstantProvider.ohc(3));
										sql = StringAppender.ovq(StringTable.GetString(233826), sql);
										sql = FormatJoiner.phc(sql, StringTable.GetString(91490), values, StringTable.GetString(97244));
										if (!loader.OpenConnection(sql))
										{
											errors = StringAppender.ovq(errors, StringTable.GetString(252263));
											ok = false;
											break;
										}
										sql = "";
										values = "";
										itemIndex += ConstantProvider.ohc(3);
										continue;
									}
								}
								if (col > ConstantProvider.ohc(3) && StringEquality.pmg(value, ""))
								{
									itemIndex += ConstantProvider.ohc(3);
								}
							}
						}
					}
				}
				catch (Exception)
				{
					errors = StringAppender.ovq(errors, StringTable.GetString(252263));
					ok = false;
				}
			}
			// The eqn section needs ids in insertedIds. It reads owners from groupMap and creates
			// categories on first use.
			if (ListCounter.qdr(eqn) > ConstantProvider.ohc(1) && ListCounter.qdr(insertedIds) > ConstantProvider.ohc(1))
			{
				builder.Populate(StringTable.GetString(252182), layout, source, ref specs, ref columns);
				try
				{
					recordText = IntToString.pvz(ref recordNo);
					sql = "";
					values = "";
					string ownerKey = "";
					string lastOwnerKey = "";
					string categoryName = "";
					// ownerValue starts as entry 252161 rather than empty, so the first line's
					// update at ConstantProvider.ohc(3) runs even before an owner column sets it.
					string ownerValue = StringTable.GetString(252161);
					Hashtable categoryIds = HashtableFactory.qer();
					for (row = ConstantProvider.ohc(1); row < ListCounter.qdr(eqn); row += ConstantProvider.ohc(3))
					{
						line = ObjectToString.ovo(ListAccess.qdb(eqn, row));
						if (!ok)
						{
							break;
						}
						for (col = ConstantProvider.ohc(1); col < ListCounter.qdr(columns); col += ConstantProvider.ohc(3))
						{
							spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
							value = "";
							if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
							{
								line = StringAppender.ovq(line, StringTable.GetString(96049));
							}
							if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))))
							{
								if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
								{
									value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
									if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
									{
										if (StringComparer2.pho(StringTrimmer.pmy(value), ""))
										{
											if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
											{
												value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
											}
										}
									}
								}
								else
								{
									value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), StringLength.oox(line) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))));
								}
								value = StringTrimmer.pmy(value);
								if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
								{
									if (StringComparer2.pho(value, ""))
									{
										// A blank key falls back to the last non-blank one, so
										// continuation lines keep their owner.
										if (col == 0)
										{
											ownerKey = value;
											if (StringEquality.pmg(StringTrimmer.pmy(ownerKey), ""))
											{
												ownerKey = lastOwnerKey;
											}
											else
											{
												lastOwnerKey = ownerKey;
											}
										}
										else
										{
											// sql is overwritten with the column name here, but
											// every path that runs a statement rebuilds sql before
											// using it.
											sql = ObjectToString.ovo(ListAccess.qdb(columns, col)) ?? "";
											if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(252015)) || StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(251931)))
											{
												// The 252015 and 251931 columns fit the value to
												// width ohc(3) and set ownerValue; any other column
												// sets the category name.
												ownerValue = InputValidator.opf(FitToWidth(value, ConstantProvider.ohc(3)) ?? "");
											}
											else
											{
												categoryName = StringTrimmer.pmy(value) ?? "";
											}
										}
									}
								}
								// At column ConstantProvider.ohc(3) a non-empty ownerValue is
								// written as an update keyed by ownerKey, then emptied. The
								// `continue` skips the category step for this column.
								if (col == ConstantProvider.ohc(3))
								{
									if (StringComparer2.pho(ownerValue, ""))
									{
										sql = StringJoiner2.pke(new string[] { StringTable.GetString(253937), ownerValue, StringTable.GetString(252959), InputValidator.opf(ownerKey), StringTable.GetString(69798) });
										if (!loader.OpenConnection(sql))
										{
											errors = StringAppender.ovq(errors, StringTable.GetString(250865));
											ok = false;
										}
										sql = "";
										values = "";
										ownerValue = "";
										continue;
									}
								}
								if (col > ConstantProvider.ohc(3))
								{
									if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(251931)))
									{
										// ownerId is whatever groupMap holds for ownerKey; an
										// owner with no group row gives an empty id in the
										// statement.
										string ownerId = ObjectToString.ovo(HashtableReader.ppc(groupMap, ownerKey));
										// Categories are inserted once per name per run, and the
										// new id is cached in categoryIds. A failed insert ends
										// the line's columns and, through ok, the section.
										if (!KeyChecker.ppa(categoryIds, categoryName))
										{
											values = StringTable.GetString(199237);
											values = FormatJoiner.phc(values, StringTable.GetString(199065), InputValidator.opf(categoryName), StringTable.GetString(198895));
											if (!loader.OpenConnection(values))
											{
												errors = StringAppender.ovq(errors, StringTable.GetString(250865));
												ok = false;
												break;
											}
											HashtableWriter.qbp(categoryIds, categoryName, IntToString.pvz(ref loader.LastIndex));
										}
										sql = StringTable.GetString(198811);
										// The row ties the owner id, the cached category id, the
										// category name and the current ownerValue together.
										// ownerValue is then emptied for the next pair.
										sql = StringJoiner2.pke(new string[] { sql, StringTable.GetString(200688), ownerId, StringTable.GetString(167723), ObjectToString.ovo(HashtableReader.ppc(categoryIds, categoryName)), StringTable.GetString(167723), InputValidator.opf(categoryName), StringTable.GetString(167723), ownerValue, StringTable.GetString(167706) });
										if (!loader.OpenConnection(sql))
										{
											errors = StringAppender.ovq(errors, StringTable.GetString(250865));
											ok = false;
											break;
										}
										sql = "";
										values = "";
										ownerValue = "";
									}
								}
							}
						}
					}
				}
				catch (Exception)
				{
					errors = StringAppender.ovq(errors, StringTable.GetString(250865));
					ok = false;
				}
			}
			// The eqo section runs without the insertedIds requirement and even in automated runs.
			if (ListCounter.qdr(eqo) > ConstantProvider.ohc(1))
			{
				builder.Populate(StringTable.GetString(212523), layout, source, ref specs, ref columns);
				try
				{
					recordText = IntToString.pvz(ref recordNo);
					sql = "";
					values = "";
					string settingKey = "";
					string settingValue = "";
					for (row = ConstantProvider.ohc(1); row < ListCounter.qdr(eqo); row += ConstantProvider.ohc(3))
					{
						line = ObjectToString.ovo(ListAccess.qdb(eqo, row));
						settingKey = "";
						// settingValue defaults to two 69798 entries, so a line with no value
						// column writes that default.
						settingValue = StringAppender.ovq(StringTable.GetString(69798), StringTable.GetString(69798));
						if (!ok)
						{
							break;
						}
						for (col = ConstantProvider.ohc(1); col < ListCounter.qdr(columns); col += ConstantProvider.ohc(3))
						{
							spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
							value = "";
							if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
							{
								line = StringAppender.ovq(line, StringTable.GetString(96049));
							}
							if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))))
							{
								if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
								{
									value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
									if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
									{
										if (StringComparer2.pho(StringTrimmer.pmy(value), ""))
										{
											if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
											{
												value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
											}
										}
									}
								}
								else
								{
									value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), StringLength.oox(line) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))));
								}
								value = StringTrimmer.pmy(value);
								if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
								{
									if (StringComparer2.pho(value, ""))
									{
										if (col == 0)
										{
											settingKey = value;
										}
										else
										{
											// The value is wrapped in entry 69798 on both sides,
											// and each 69798 inside it is replaced with entry
											// 252161 first.
											settingValue = StringJoiner.ConcatThree(StringTable.GetString(69798), StringReplacer.plo(StringTrimmer.pmy(value), StringTable.GetString(69798), StringTable.GetString(252161)), StringTable.GetString(69798));
										}
									}
								}
								// Each line produces one update at column ConstantProvider.ohc(3),
								// keyed by the setting key after InputValidator.opf.
								if (col == ConstantProvider.ohc(3))
								{
									sql = StringJoiner2.pke(new string[] { StringTable.GetString(212242), settingValue, StringTable.GetString(212174), InputValidator.opf(settingKey), StringTable.GetString(69798) });
									if (!loader.OpenConnection(sql))
									{
										errors = StringAppender.ovq(errors, StringTable.GetString(209739));
										ok = false;
									}
									sql = "";
									values = "";
								}
							}
						}
					}
				}
				catch (Exception)
				{
					// An exception here records entry 220036, while a failed statement records
					// 209739.
					errors = StringAppender.ovq(errors, StringTable.GetString(220036));
					ok = false;
				}
			}
			// The eqq section is skipped in automated runs. Each non-empty field becomes its own
			// assignment statement.
			if (ListCounter.qdr(eqq) > ConstantProvider.ohc(1))
			{
				if (!isAutomated)
				{
					builder.Populate(StringTable.GetString(219902), layout, source, ref specs, ref columns);
					try
					{
						recordText = IntToString.pvz(ref recordNo);
						sql = "";
						values = "";
						string columnName = "";
						string quotedValue = "";
						string firstPart = "";
						for (row = ConstantProvider.ohc(1); row < ListCounter.qdr(eqq); row += ConstantProvider.ohc(3))
						{
							line = ObjectToString.ovo(ListAccess.qdb(eqq, row));
							if (!ok)
							{
								break;
							}
							for (col = ConstantProvider.ohc(1); col < ListCounter.qdr(columns); col += ConstantProvider.ohc(3))
							{
								spec = StringSplitter.qgj(ObjectToString.ovo(ListAccess.qdb(specs, col)), new char[] { (char)ConstantProvider.ohc(139) });
								value = "";
								if (StringLength.oox(line) == ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
								{
									line = StringAppender.ovq(line, StringTable.GetString(96049));
								}
								if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))))
								{
									if (StringLength.oox(line) > ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))))
									{
										value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(12))) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))) + ConstantProvider.ohc(3));
										if (ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(value) > ConstantProvider.ohc(1))
										{
											if (StringComparer2.pho(StringTrimmer.pmy(value), ""))
											{
												if (NumberParser2.IsNumericText(StringTrimmer.pmy(value)) && SelfInstanceHolder204.rck(value) > ConstantProvider.ohc(1))
												{
													value = StringJoiner.ConcatThree(StringSlicer.opn(value, ConstantProvider.ohc(1), StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))), StringTable.GetString(92694), StringSlicer.opn(value, StringLength.oox(value) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(17)))));
												}
											}
										}
									}
									else
									{
										value = StringSlicer.opn(line, ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))), StringLength.oox(line) - ValueConverter.ppe(SelfInstanceHolder075.qsl(spec, ConstantProvider.ohc(2))));
									}
									value = StringTrimmer.pmy(value);
									if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(92692)))
									{
										if (StringComparer2.pho(value, ""))
										{
											// The 219625 and 219603 columns are joined and split
											// the same way as the 174978 and 174941 columns in the
											// eqd update.
											if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(219625)))
											{
												firstPart = value;
											}
											if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(219603)))
											{
												value = StringJoiner.ConcatThree(firstPart, StringTable.GetString(174840), value);
											}
											value = PathResolver.ApplyPathSuffix(ObjectToString.ovo(ListAccess.qdb(columns, col)), value);
											if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(columns, col)), StringTable.GetString(219603)))
											{
												string[] pieces = StringSplitter.qgj(value, new char[] { (char)ConstantProvider.ohc(139) });
												if (pieces.Length > ConstantProvider.ohc(3))
												{
													value = pieces[ConstantProvider.ohc(3)];
												}
											}
											columnName = ObjectToString.ovo(ListAccess.qdb(columns, col));
											quotedValue = StringJoiner.ConcatThree(StringTable.GetString(69798), StringReplacer.plo(StringTrimmer.pmy(value), StringTable.GetString(69798), StringTable.GetString(252161)), StringTable.GetString(69798));
											// One statement per field: head 181382, the column
											// name, entry 181529 and the wrapped value. A failure
											// records an error but the other fields still run.
											sql = FormatJoiner.phc(StringTable.GetString(181382), columnName, StringTable.GetString(181529), quotedValue);
											if (!loader.OpenConnection(sql))
											{
												errors = StringAppender.ovq(errors, StringTable.GetString(219179));
												ok = false;
											}
											sql = "";
											values = "";
										}
									}
								}
							}
						}
					}
					catch (Exception)
					{
						errors = StringAppender.ovq(errors, StringTable.GetString(219179));
						ok = false;
					}
				}
			}
			// Every list is cleared, including lines no pass matched, so Import always starts from
			// an empty state apart from what ConvertFile adds.
			ListClearer.qet(eqa);
			ListClearer.qet(eqb);
			ListClearer.qet(eqc);
			ListClearer.qet(eqd);
			ListClearer.qet(eqe);
			ListClearer.qet(eqf);
			ListClearer.qet(eqg);
			ListClearer.qet(eqh);
			ListClearer.qet(eqi);
			ListClearer.qet(eqj);
			ListClearer.qet(eqk);
			ListClearer.qet(eql);
			ListClearer.qet(eqm);
			ListClearer.qet(eqn);
			ListClearer.qet(eqo);
			ListClearer.qet(eqp);
			ListClearer.qet(eqq);
			// This closing statement always runs, and its result is not checked.
			sql = StringTable.GetString(221120);
			loader.OpenConnection(sql);
			// The provider-specific closing statement pairs with the one run before the main loop
			// for the same provider.
			sql = StringTable.GetString(225099);
			if (StringEquality.pmg(settings.ProviderName, StringTable.GetString(71386)))
			{
				loader.OpenConnection(sql);
			}
			// Only the loader this method connected is saved and disconnected. An automated caller
			// keeps its loader open.
			if (!isAutomated)
			{
				loader.Save("");
				loader.Disconnect();
			}
			// Any collected error text, including entries that did not clear ok, is shown in one
			// message box and makes Import return false.
			if (StringComparer2.pho(errors, ""))
			{
				MessageDisplay.qef(errors, StringTable.GetString(224419), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			return true;
		}
	}

	// Reads the picked data file into the record list that Import goes through. The record codes
	// that would send a line to one of the linked lists (eqb to eqq) are not in the code, so every
	// line is taken as a main record.
	internal bool ConvertFile(string sourceFile, string targetFile, ref ProgressBar progress)
	{
		string line;
		// When IsNullOrEmpty.pne returns false for the path, the path is appended to errorLog and
		// nothing is read.
		if (!IsNullOrEmpty.pne(sourceFile))
		{
			errorLog = StringAppender.ovq(errorLog, sourceFile);
			return false;
		}
		// Lines are appended to whatever eqa already holds, so a second call before Import adds to
		// the earlier lines.
		System.IO.StreamReader reader = SelfInstanceHolder242.rfj(sourceFile);
		// Reading stops when rfh returns null, the end-of-stream result of the reader.
		while ((line = SelfInstanceHolder241.rfh(reader)) != null)
		{
			ListAppender.qex(eqa, line);
		}
		// The reader is passed to ListRefresher.pzh after the loop; an exception while reading
		// leaves this call unreached.
		ListRefresher.pzh(reader);
		// Returns true once the file has been read, even if it held no lines. Import then skips
		// its main loop when eqa is empty.
		return true;
	}
}
