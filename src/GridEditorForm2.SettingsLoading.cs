/*
 * Loads the grid editor's saved configuration into its controls, grids and the shared Options
 * object, and returns true, or false after showing an error. Three delimited option strings from
 * Options.dtx fill combos first. Two single-record settings queries then set texts, radios and
 * check boxes, and a chain of table queries fills the grids. Later queries depend on earlier ones:
 * columns created from TypeGrid and DetailsGrid records must exist before later records are
 * matched to them by header text or tag. Throughout, Options.IncrementalMode can only be cleared
 * after it is first read from its radio, and it is checked once more at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

internal sealed partial class GridEditorForm2 : Form
{
	/// <summary>
	/// Runs every loading section in one fixed order inside a single try block. True means every
	/// section finished. False means an exception stopped the load part-way, so controls filled
	/// before the failure keep their new values and the rest are left as they were.
	/// </summary>
	private bool LoadGridConfiguration()
	{
		// rows and subRows are handed by ref to every Store.FillRecordMaps call, and each section
		// reads them straight after its own call. row and subRow point at the Hashtable of the
		// record being processed, one field per string-table key.
		ArrayList rows = ListFactory2.Create();
		Hashtable row = HashtableFactory.Create();
		ArrayList subRows = ListFactory2.Create();
		Hashtable subRow = HashtableFactory.Create();
		// Collects the file names read in the file section, so the backup section can reject
		// records that refer to a file not loaded here.
		List<string> detailNames = ListFactory3.Create();
		// value is shared by almost every section and is seldom reset. Where a record lacks a
		// field, the comparisons that follow see whatever the previous step left in it, starting
		// with the ResourceName option string assigned below.
		string value = "";
		string[] parts;

		// Local helpers turn numeric string-table ids into field names: Has tests whether a record
		// carries a field, Raw returns the stored object, Read returns that object as a string,
		// and CellString returns a grid cell's value as a string.
		string Str(int id) => StringTable.GetString(id);
		bool Has(Hashtable table, int key) => KeyChecker.Contains(table, StringTable.GetString(key));
		object Raw(Hashtable table, int key) => HashtableReader.Get(table, StringTable.GetString(key));
		string Read(Hashtable table, int key) => ObjectToString.Convert(Raw(table, key));
		string CellString(DataGridView grid, int column, int index) => ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(grid, column, index)));
		// Counts back from the grid's row count by the ConstantProvider.GetInt(2) constant. Every
		// loop that uses it calls it only after adding a row and before adding the next one, so
		// each write in one iteration lands in the same row.
		int LastRow(DataGridView grid) => ColumnEnd.Count(GridRows.Of(grid)) - ConstantProvider.GetInt(2);
		// Forces non-incremental mode in Options and in both radios. Many checks below call it
		// when a stored value or grid cell is not the expected string, so one mismatch anywhere
		// keeps incremental mode off for the rest of the load and triggers the notice near the
		// end.
		void ResetToDefault()
		{
			Options.IncrementalMode = false;
			SelfInstanceHolder445.SetChecked(IncrementalModeRadio, false);
			SelfInstanceHolder445.SetChecked(DefaultRadio, true);
		}

		try
		{
			// Each option list is one string split on a single character, sorted, then added to a
			// combo with blank entries skipped. For example, parts {"beta", " ", "alpha"} sort to
			// {" ", "alpha", "beta"}, and the combo receives alpha then beta. Entries are added
			// untrimmed; trimming only decides whether an entry counts as blank.
			value = Options.dtx.CacheFolder;
			parts = StringSplitter.Split(value, new[] { (char)ConstantProvider.GetInt(139) });
			Array.Sort(parts);
			for (int i = 0; i < parts.Length; i++)
			{
				if (StringLength.Of(StringTrimmer.Trim(parts[i])) > 0)
				{
					SelfInstanceHolder423.AddItem(SelfInstanceHolder421.GetItems(compressionLevelCombo), parts[i]);
				}
			}

			// Same split, sort and blank filter, feeding compressionMethodCombo from the log
			// folder string.
			value = Options.dtx.LogFolder;
			parts = StringSplitter.Split(value, new[] { (char)ConstantProvider.GetInt(139) });
			Array.Sort(parts);
			for (int i = 0; i < parts.Length; i++)
			{
				if (StringLength.Of(StringTrimmer.Trim(parts[i])) > 0)
				{
					SelfInstanceHolder423.AddItem(SelfInstanceHolder421.GetItems(compressionMethodCombo), parts[i]);
				}
			}

			// After this step value holds the raw ResourceName string, which the report-mode test
			// below still sees if the settings record has no mode field.
			value = Options.dtx.ResourceName;
			parts = StringSplitter.Split(value, new[] { (char)ConstantProvider.GetInt(139) });
			Array.Sort(parts);
			for (int i = 0; i < parts.Length; i++)
			{
				if (StringLength.Of(StringTrimmer.Trim(parts[i])) > 0)
				{
					SelfInstanceHolder423.AddItem(SelfInstanceHolder421.GetItems(exportEncodingCombo), parts[i]);
				}
			}

			// First settings query. Only the record at index 0 is read, and each field is applied
			// only when the record contains it, so a missing field leaves its control unchanged.
			if (Store.FillRecordMaps(ref rows, Str(778416), Str(778395), "", false))
			{
				row = (Hashtable)ListAccess.Get(rows, 0);
				if (Has(row, 779737))
				{
					SelfInstanceHolder302.SetText(compressionLevelCombo, Read(row, 779737));
				}

				if (Has(row, 779701))
				{
					SelfInstanceHolder302.SetText(compressionMethodCombo, Read(row, 779701));
					// DefaultPath is seeded from the combo only while it is still empty and the
					// combo text is not blank, so a DefaultPath already set elsewhere is kept.
					if (StringEquality.AreEqual(Options.DefaultPath, ""))
					{
						if (StringComparer2.AreDifferent(StringTrimmer.Trim(SelfInstanceHolder324.GetText(compressionMethodCombo)), ""))
						{
							Options.DefaultPath = SelfInstanceHolder324.GetText(compressionMethodCombo);
						}
					}

					// When the option for key 779684 is locked, the stored text is replaced with
					// Options.FirstHint and the combo is disabled, so the user sees and keeps that
					// value.
					if (Options.IsLocked(Str(779684)))
					{
						SelfInstanceHolder302.SetText(compressionMethodCombo, Options.FirstHint);
						SelfInstanceHolder295.SetEnabled(compressionMethodCombo, false);
					}
				}

				if (Has(row, 779649))
				{
					SelfInstanceHolder302.SetText(pathBox3, Read(row, 779649));
				}

				if (Has(row, 779628))
				{
					SelfInstanceHolder302.SetText(pathBox2, Read(row, 779628));
				}

				if (Has(row, 779597))
				{
					SelfInstanceHolder302.SetText(pathBox, Read(row, 779597));
				}

				// These two texts come from Options, not from the record, so they are written
				// whether or not the record has any fields.
				SelfInstanceHolder302.SetText(firstHintBoxLabel, Options.FirstHint);
				SelfInstanceHolder302.SetText(replaceBox, Options.ReplaceText);
				if (Has(row, 779566))
				{
					SelfInstanceHolder302.SetText(searchTermBox, Read(row, 779566));
				}

				// A non-empty Options.SearchTerm replaces whatever the record supplied, makes the
				// box read-only and passes its text to ValidateEntry. This step must follow the
				// record's own search term so that the override wins.
				if (StringComparer2.AreDifferent(Options.SearchTerm, ""))
				{
					SelfInstanceHolder302.SetText(searchTermBox, Options.SearchTerm);
					SelfInstanceHolder466.SetReadOnly(searchTermBox, true);
					ValidateEntry(SelfInstanceHolder324.GetText(searchTermBox), Str(779527), true);
				}

				// Without this field, value still holds the ResourceName option string, and that
				// string is what the report-mode branches test.
				if (Has(row, 779511))
				{
					value = StringTrimmer.Trim(Read(row, 779511));
				}

				// Picks the report mode from value. The first branch accepts two strings. The
				// third accepts four, blank included, and rewrites value to key 779413's string
				// when its trimmed form differs, passing a message to Store.OpenConnection as it
				// does. A value that matches no branch checks no radio and is stored in ReportMode
				// as it is.
				if (StringEquality.AreEqual(value, Str(779478)) || StringEquality.AreEqual(value, Str(779473)))
				{
					SelfInstanceHolder445.SetChecked(modeRadio, true);
				}
				else if (StringEquality.AreEqual(value, Str(779439)))
				{
					SelfInstanceHolder445.SetChecked(modeAllRadio, true);
					// The all mode shows the details group and sets interval index 1. The multi
					// mode below hides the group and sets index 0. A numeric interval field in the
					// second query can still override either index.
					SelfInstanceHolder303.SetVisible(DetailsGroupBox, true);
					ComboIndexSetter.SetIndex(IntervalComboBox, 1);
				}
				else if (StringEquality.AreEqual(value, Str(779413)) || StringEquality.AreEqual(StringTrimmer.Trim(value), "") || StringEquality.AreEqual(value, Str(779407)) || StringEquality.AreEqual(value, Str(779377)))
				{
					SelfInstanceHolder445.SetChecked(modeMultiRadio, true);
					SelfInstanceHolder303.SetVisible(DetailsGroupBox, false);
					ComboIndexSetter.SetIndex(IntervalComboBox, 0);
					if (StringComparer2.AreDifferent(StringTrimmer.Trim(value), Str(779413)))
					{
						value = Str(779413);
						string message = Str(779359);
						Store.OpenConnection(message);
					}
				}

				// Later checks compare ReportMode with key 779439's and key 779413's strings, so
				// it must be assigned here, before any of them.
				Options.ReportMode = value;
				if (Has(row, 779287))
				{
					value = StringTrimmer.Trim(Read(row, 779287));
				}

				// When the incremental field is blank, ValidateEntry is told and the value becomes
				// key 785394's string, which checks IncrementalModeRadio below. When the field is
				// missing, value still holds the report-mode string, which is then what these
				// branches compare.
				if (StringEquality.AreEqual(value, ""))
				{
					ValidateEntry(Str(785394), Str(785370), true);
					value = Str(785394);
				}

				if (StringEquality.AreEqual(value, Str(779478)) || StringEquality.AreEqual(value, ""))
				{
					SelfInstanceHolder445.SetChecked(DefaultRadio, true);
				}
				else if (StringEquality.AreEqual(value, Str(785394)))
				{
					SelfInstanceHolder445.SetChecked(IncrementalModeRadio, true);
				}

				// Order matters. DefaultOnly forces DefaultRadio before the flag is read, and the
				// flag is taken from the radio, so the radio is its source. DisableIncremental is
				// applied after the read and clears both the flag and the choice.
				if (Options.DefaultOnly)
				{
					SelfInstanceHolder445.SetChecked(IncrementalModeRadio, false);
					SelfInstanceHolder445.SetChecked(DefaultRadio, true);
				}

				// This is the only place the method can set IncrementalMode to true. Every later
				// step either leaves it alone or clears it, so a later check cannot turn it back
				// on.
				Options.IncrementalMode = SelfInstanceHolder436.IsChecked(IncrementalModeRadio);
				if (Options.dtx.DisableIncremental)
				{
					Options.IncrementalMode = false;
					SelfInstanceHolder445.SetChecked(DefaultRadio, true);
				}

				if (Has(row, 785337))
				{
					SelfInstanceHolder302.SetText(RowCountBox, Read(row, 785337));
				}

				// Suffix and prefix are applied only when the stored text is non-empty, so a blank
				// field keeps the box's current text rather than clearing it.
				if (Has(row, 785303))
				{
					if (StringComparer2.AreDifferent(Read(row, 785303), ""))
					{
						SelfInstanceHolder302.SetText(suffixBox, Read(row, 785303));
					}
				}

				if (Has(row, 785291))
				{
					if (StringComparer2.AreDifferent(Read(row, 785291), ""))
					{
						SelfInstanceHolder302.SetText(prefixBox, Read(row, 785291));
					}
				}

				if (Has(row, 785253))
				{
					SelfInstanceHolder434.SetText(comboBox4, Read(row, 785253));
				}

				if (Has(row, 785239))
				{
					SelfInstanceHolder434.SetText(comboBox3, Read(row, 785239));
				}

				// An empty stored value for comboBox2 is replaced by key 785174's string instead
				// of blanking the combo.
				if (Has(row, 785192))
				{
					if (StringEquality.AreEqual(Read(row, 785192), ""))
					{
						SelfInstanceHolder434.SetText(comboBox2, Str(785174));
					}
					else
					{
						SelfInstanceHolder434.SetText(comboBox2, Read(row, 785192));
					}
				}

				if (Has(row, 785147))
				{
					SelfInstanceHolder302.SetText(filterBox, Read(row, 785147));
				}

				if (Has(row, 785115))
				{
					SelfInstanceHolder434.SetText(comboBox5, Read(row, 785115));
				}

				if (Has(row, 785084))
				{
					SelfInstanceHolder302.SetText(offsetBox, Read(row, 785084));
				}

				if (Has(row, 785068))
				{
					SelfInstanceHolder302.SetText(limitBox, Read(row, 785068));
				}

				if (Has(row, 785025))
				{
					SelfInstanceHolder434.SetText(ModeCombo, Read(row, 785025));
				}

				if (Has(row, 785011))
				{
					SelfInstanceHolder434.SetText(DestinationCombo, Read(row, 785011));
				}

				if (Has(row, 784981))
				{
					SelfInstanceHolder434.SetText(FrequencyCombo, Read(row, 784981));
					Options.Culture = Read(row, 784981);
				}

				if (Has(row, 784970))
				{
					SelfInstanceHolder434.SetText(comboBox7, Read(row, 784970));
				}

				// Options.Source is read back from the combo after its text is set, so it holds
				// the text the combo actually shows.
				if (Has(row, 784927))
				{
					SelfInstanceHolder434.SetText(SourceCombo, Read(row, 784927));
					Options.Source = SelfInstanceHolder324.GetText(SourceCombo);
				}

				if (Has(row, 784907))
				{
					SelfInstanceHolder434.SetText(PeriodCombo, Read(row, 784907));
				}

				if (Has(row, 784877))
				{
					SelfInstanceHolder434.SetText(TypeCombo, Read(row, 784877));
				}

				if (Has(row, 784858))
				{
					SelfInstanceHolder302.SetText(notesBox, Read(row, 784858));
				}

				// Each of these four flags, when it equals key 784807's string, checks its box and
				// clears incremental mode directly, setting DefaultRadio without going through
				// ResetToDefault. Any one of them is enough.
				if (Has(row, 784827))
				{
					if (StringEquality.AreEqual(Read(row, 784827), Str(784807)))
					{
						SelfInstanceHolder294.SetChecked(CompressCheck, true);
						SelfInstanceHolder445.SetChecked(DefaultRadio, true);
						Options.IncrementalMode = false;
					}
				}

				if (Has(row, 784778))
				{
					if (StringEquality.AreEqual(Read(row, 784778), Str(784807)))
					{
						SelfInstanceHolder294.SetChecked(VerifyCheck, true);
						SelfInstanceHolder445.SetChecked(DefaultRadio, true);
						Options.IncrementalMode = false;
					}
				}

				if (Has(row, 784763))
				{
					if (StringEquality.AreEqual(Read(row, 784763), Str(784807)))
					{
						SelfInstanceHolder294.SetChecked(EncryptCheck, true);
						SelfInstanceHolder445.SetChecked(DefaultRadio, true);
						Options.IncrementalMode = false;
					}
				}

				if (Has(row, 784748))
				{
					if (StringEquality.AreEqual(Read(row, 784748), Str(784807)))
					{
						SelfInstanceHolder294.SetChecked(SkipEmptyCheck, true);
						SelfInstanceHolder445.SetChecked(DefaultRadio, true);
						Options.IncrementalMode = false;
					}
				}
			}

			// Second settings query, on another table and again reading only the record at index
			// 0. It covers the checklist, scheduler, export kind, format, color, schedule,
			// retention, history grid, encoding and compression settings.
			if (Store.FillRecordMaps(ref rows, Str(784733), Str(778395), "", false))
			{
				row = (Hashtable)ListAccess.Get(rows, 0);
				if (Has(row, 784707))
				{
					if (StringEquality.AreEqual(Read(row, 784707), Str(784807)))
					{
						// Checklist items are chosen by position: 0, 1 here and below, then the
						// indices returned by ConstantProvider.GetInt(2) and GetInt(12).
						SelfInstanceHolder299.SetItemChecked(columnChecklist, 0, true);
					}
				}

				if (StringEquality.AreEqual(Read(row, 784707), Str(784807)))
				{
					ResetToDefault();
				}

				if (Has(row, 784686))
				{
					if (StringEquality.AreEqual(Read(row, 784686), Str(784807)))
					{
						SelfInstanceHolder299.SetItemChecked(columnChecklist, 1, true);
					}
				}

				if (Has(row, 784669))
				{
					if (StringEquality.AreEqual(Read(row, 784669), Str(784807)))
					{
						SelfInstanceHolder299.SetItemChecked(columnChecklist, ConstantProvider.GetInt(2), true);
					}
				}

				// Scheduler state is cleared and its group hidden first, so a missing field, or
				// any value other than key 784807's string, leaves the scheduler disabled.
				Options.SchedulerEnabled = false;
				SelfInstanceHolder303.SetVisible(SchedulerGroupBox, false);
				if (Has(row, 784649))
				{
					if (StringEquality.AreEqual(Read(row, 784649), Str(784807)))
					{
						SelfInstanceHolder299.SetItemChecked(columnChecklist, ConstantProvider.GetInt(12), true);
						Options.SchedulerEnabled = true;
						SelfInstanceHolder303.SetVisible(SchedulerGroupBox, true);
					}
				}

				// The export kind and combo index start at their first option, and change only
				// when the field equals key 784525's string.
				Options.ExportKind = Str(784560);
				ComboIndexSetter.SetIndex(exportCombo, 0);
				if (Has(row, 784546))
				{
					if (StringEquality.AreEqual(Read(row, 784546), Str(784525)))
					{
						ComboIndexSetter.SetIndex(exportCombo, 1);
						Options.ExportKind = Str(784525);
					}
				}

				// With the field missing, value keeps its earlier content. Blank selects
				// formatRadio3, and a value matching none of the three strings checks no format
				// radio.
				if (Has(row, 784520))
				{
					value = Read(row, 784520);
				}

				if (StringEquality.AreEqual(value, Str(784807)) || StringEquality.AreEqual(value, ""))
				{
					SelfInstanceHolder445.SetChecked(formatRadio3, true);
				}
				else if (StringEquality.AreEqual(value, Str(784482)))
				{
					SelfInstanceHolder445.SetChecked(formatRadio2, true);
				}
				else if (StringEquality.AreEqual(value, Str(779377)))
				{
					SelfInstanceHolder445.SetChecked(formatRadio1, true);
				}

				if (Has(row, 784478))
				{
					value = Read(row, 784478);
				}

				// A color value matching neither string leaves both color radios as they were.
				if (StringEquality.AreEqual(value, Str(785394)))
				{
					SelfInstanceHolder445.SetChecked(colorOffRadio, true);
				}
				else if (StringEquality.AreEqual(value, Str(785964)))
				{
					SelfInstanceHolder445.SetChecked(colorOnRadio, true);
				}

				if (Has(row, 785962))
				{
					value = Read(row, 785962);
				}

				// The third-mode radios are chosen before the blank test below, so a blank value
				// checks none of them. The blank case only reports to ValidateEntry and rewrites
				// value.
				if (StringEquality.AreEqual(value, Str(779478)))
				{
					SelfInstanceHolder445.SetChecked(ModeFirstRadio, true);
				}
				else if (StringEquality.AreEqual(value, Str(784807)))
				{
					SelfInstanceHolder445.SetChecked(ModeSecondRadio, true);
				}
				else if (StringEquality.AreEqual(value, Str(784482)))
				{
					SelfInstanceHolder445.SetChecked(ModeThirdRadio, true);
				}

				if (StringEquality.AreEqual(StringTrimmer.Trim(value), ""))
				{
					ValidateEntry(Str(784482), Str(785890), true);
					value = Str(784482);
				}

				// The interval index changes only when the stored text is numeric: key 784807's
				// string gives index 1 and any other number gives index 0. Non-numeric text keeps
				// the index set by the report mode.
				if (Has(row, 785545))
				{
					if (NumberParser2.IsNumericText(Read(row, 785545)))
					{
						if (StringEquality.AreEqual(Read(row, 785545), Str(784807)))
						{
							ComboIndexSetter.SetIndex(IntervalComboBox, 1);
						}
						else
						{
							ComboIndexSetter.SetIndex(IntervalComboBox, 0);
						}
					}
				}

				if (Has(row, 785465))
				{
					SelfInstanceHolder302.SetText(PathTextBox, Read(row, 785465));
					// PathTextBox shows the stored text unchanged, while Options.SegmentLength
					// gets the parsed number rounded to the ConstantProvider.GetInt(2) number of
					// places.
					Options.SegmentLength = (float)Rounder.Round(NumberParser2.ParseFloat(Read(row, 785465)), ConstantProvider.GetInt(2));
				}

				// In the multi report mode, a PathTextBox number other than
				// ConstantProvider.GetFloat(1) turns incremental mode off. The text box is read,
				// so a missing field tests whatever text it already had.
				if (StringEquality.AreEqual(Options.ReportMode, Str(779413)) && NumberParser2.ParseFloat(SelfInstanceHolder324.GetText(PathTextBox)) != ConstantProvider.GetFloat(1))
				{
					ResetToDefault();
				}

				if (Has(row, 783338))
				{
					// A zero value is replaced inside the record itself, so the text box and
					// Options.MinimumRemainder below both read the replacement string.
					if (NumberParser2.ParseFloat(Read(row, 783338)) == ConstantProvider.GetFloat(0))
					{
						HashtableWriter2.Set(row, Str(783338), Str(783297));
					}

					SelfInstanceHolder302.SetText(NameTextBox, Read(row, 783338));
					Options.MinimumRemainder = NumberParser2.ParseFloat(Read(row, 783338));
				}

				// This check runs even when the field is missing, in which case the box's existing
				// text is parsed and compared with ConstantProvider.GetFloat(2).
				if (NumberParser2.ParseFloat(SelfInstanceHolder324.GetText(NameTextBox)) != ConstantProvider.GetFloat(2))
				{
					ResetToDefault();
				}

				if (Has(row, 783293))
				{
					value = Read(row, 783293);
				}

				// A blank schedule value is reported to ValidateEntry with false as the last
				// argument, unlike the earlier calls, and defaults to key 779478's string, which
				// selects the daily radio.
				if (StringEquality.AreEqual(value, ""))
				{
					ValidateEntry(Str(779478), Str(783143), false);
					value = Str(779478);
				}

				if (StringEquality.AreEqual(value, Str(779478)))
				{
					SelfInstanceHolder445.SetChecked(ScheduleDailyRadio, true);
				}
				else if (StringEquality.AreEqual(value, Str(784807)))
				{
					SelfInstanceHolder445.SetChecked(ScheduleWeeklyRadio, true);
				}

				// Any schedule other than key 779478's string, including a value that matched no
				// radio, turns incremental mode off.
				if (StringComparer2.AreDifferent(value, Str(779478)))
				{
					ResetToDefault();
				}

				// value is emptied and RetentionNoneRadio checked first, so the retention step
				// never tests the schedule value left over from above.
				value = "";
				SelfInstanceHolder445.SetChecked(RetentionNoneRadio, true);
				if (Has(row, 783124))
				{
					value = Read(row, 783124);
					if (StringEquality.AreEqual(value, ""))
					{
						// A present but blank retention field is reported and treated as key
						// 779478's string. A field that is absent altogether leaves value empty
						// for the test below.
						ValidateEntry(Str(779478), Str(782976), false);
						value = Str(779478);
					}

					if (StringEquality.AreEqual(value, Str(779478)))
					{
						SelfInstanceHolder445.SetChecked(RetentionNoneRadio, true);
					}
					else if (StringEquality.AreEqual(value, Str(784807)))
					{
						SelfInstanceHolder445.SetChecked(RetentionDaysRadio, true);
					}
					else if (StringEquality.AreEqual(value, Str(784482)))
					{
						SelfInstanceHolder445.SetChecked(RetentionCountRadio, true);
					}

					// Options.Retention is the parsed form of the same string that chose the
					// radio.
					Options.Retention = NumberParser2.ParseInt(value);
				}

				if (StringComparer2.AreDifferent(value, Str(779478)))
				{
					ResetToDefault();
				}

				// HistoryGrid cells for two rows of three columns get the stored objects through
				// Raw, not their string forms. The checks below read them back as strings.
				if (Has(row, 723737))
				{
					CellWriter.SetValue(GridCellAccessor.GetCell(HistoryGrid, 0, 0), Raw(row, 723737));
				}

				if (Has(row, 725357))
				{
					CellWriter.SetValue(GridCellAccessor.GetCell(HistoryGrid, 1, 0), Raw(row, 725357));
				}

				if (Has(row, 725268))
				{
					CellWriter.SetValue(GridCellAccessor.GetCell(HistoryGrid, ConstantProvider.GetInt(2), 0), Raw(row, 725268));
				}

				if (Has(row, 725207))
				{
					CellWriter.SetValue(GridCellAccessor.GetCell(HistoryGrid, 0, 1), Raw(row, 725207));
				}

				if (Has(row, 725147))
				{
					CellWriter.SetValue(GridCellAccessor.GetCell(HistoryGrid, 1, 1), Raw(row, 725147));
				}

				if (Has(row, 725048))
				{
					CellWriter.SetValue(GridCellAccessor.GetCell(HistoryGrid, ConstantProvider.GetInt(2), 1), Raw(row, 725048));
				}

				// When incremental mode is off, the header setting is applied as true and then
				// false, so the headers end hidden.
				if (!Options.IncrementalMode)
				{
					ColumnHeadersVisibleSetter.Apply(HistoryGrid, true);
					ColumnHeadersVisibleSetter.Apply(HistoryGrid, false);
				}

				// The first HistoryGrid row must hold three expected strings, and the third one
				// depends on the report mode. The second row is checked against a fixed set below.
				// Any mismatch clears incremental mode.
				if (StringEquality.AreEqual(Options.ReportMode, Str(779439)))
				{
					if (StringComparer2.AreDifferent(CellString(HistoryGrid, 0, 0), Str(727002))
						|| StringComparer2.AreDifferent(CellString(HistoryGrid, 1, 0), Str(726982))
						|| StringComparer2.AreDifferent(CellString(HistoryGrid, ConstantProvider.GetInt(2), 0), Str(726935)))
					{
						ResetToDefault();
					}
				}
				else
				{
					if (StringComparer2.AreDifferent(CellString(HistoryGrid, 0, 0), Str(727002))
						|| StringComparer2.AreDifferent(CellString(HistoryGrid, 1, 0), Str(726982))
						|| StringComparer2.AreDifferent(CellString(HistoryGrid, ConstantProvider.GetInt(2), 0), Str(726893)))
					{
						ResetToDefault();
					}
				}

				if (StringComparer2.AreDifferent(CellString(HistoryGrid, 0, 1), Str(726853))
					|| StringComparer2.AreDifferent(CellString(HistoryGrid, 1, 1), Str(726982))
					|| StringComparer2.AreDifferent(CellString(HistoryGrid, ConstantProvider.GetInt(2), 1), Str(726893)))
				{
					ResetToDefault();
				}

				// EnableCheckBox is checked only when the field equals key 784807's string. Any
				// other value also turns incremental mode off.
				if (Has(row, 726707))
				{
					if (StringEquality.AreEqual(Read(row, 726707), Str(784807)))
					{
						SelfInstanceHolder294.SetChecked(EnableCheckBox, true);
					}
				}

				if (StringComparer2.AreDifferent(Read(row, 726707), Str(784807)))
				{
					ResetToDefault();
				}

				if (Has(row, 726583))
				{
					if (StringEquality.AreEqual(Read(row, 726583), Str(779478)))
					{
						SelfInstanceHolder445.SetChecked(filterArchivedRadio, true);
					}

					if (StringEquality.AreEqual(Read(row, 726583), Str(784807)))
					{
						SelfInstanceHolder445.SetChecked(filterActiveRadio, true);
					}

					if (StringEquality.AreEqual(Read(row, 726583), Str(784482)))
					{
						SelfInstanceHolder445.SetChecked(filterAllRadio, true);
					}
				}

				if (Has(row, 726377))
				{
					value = Read(row, 726377);
				}

				// Blank or key 726305's string selects the first encoding radio and code. Key
				// 726276's string selects the second. Any other value changes neither the radio
				// nor Options.EncodingCode.
				if (StringEquality.AreEqual(value, Str(726305)) || StringEquality.AreEqual(value, ""))
				{
					SelfInstanceHolder445.SetChecked(encodingAsciiRadio, true);
					Options.EncodingCode = ConstantProvider.GetInt(114);
				}
				else if (StringEquality.AreEqual(value, Str(726276)))
				{
					SelfInstanceHolder445.SetChecked(encodingUtf8Radio, true);
					Options.EncodingCode = ConstantProvider.GetInt(340);
				}

				// Each option flag starts false and, when its field exists, is read back from its
				// check box. The box is only ever checked here, never unchecked, so a box already
				// checked before loading still counts.
				Options.FirstOption = false;
				if (Has(row, 726249))
				{
					value = Read(row, 726249);
					if (StringEquality.AreEqual(value, Str(784807)))
					{
						SelfInstanceHolder294.SetChecked(FirstCheckBox, true);
					}

					Options.FirstOption = SelfInstanceHolder312.IsChecked(FirstCheckBox);
				}

				Options.SecondOption = false;
				if (Has(row, 726178))
				{
					value = Read(row, 726178);
					if (StringEquality.AreEqual(value, Str(784807)))
					{
						SelfInstanceHolder294.SetChecked(SecondCheckBox, true);
					}

					Options.SecondOption = SelfInstanceHolder312.IsChecked(SecondCheckBox);
				}

				// Headers of HistoryGrid are shown again only if incremental mode survived every
				// check so far.
				if (Options.IncrementalMode)
				{
					ColumnHeadersVisibleSetter.Apply(HistoryGrid, true);
				}

				// The weekly and differential flags and the weekly radio are cleared before the
				// compression field is read, so only the branch that matches turns one of them on.
				Options.WeeklySchedule = false;
				Options.DifferentialMode = false;
				SelfInstanceHolder445.SetChecked(ScheduleWeeklyRadio, false);
				if (Has(row, 726111))
				{
					value = Read(row, 726111);
				}

				// Key 779478's string selects gzip and clears UseAlternate, and key 784807's
				// string selects none and sets it. The last two branches set UseAlternate and call
				// ResetToDefault. The weekly branch sets its flag after the reset, so the flag
				// survives it.
				if (StringEquality.AreEqual(value, Str(779478)))
				{
					SelfInstanceHolder445.SetChecked(compressionNoneRadio, false);
					SelfInstanceHolder445.SetChecked(compressionGzipRadio, true);
					Options.UseAlternate = false;
				}
				else if (StringEquality.AreEqual(value, Str(784807)))
				{
					SelfInstanceHolder445.SetChecked(compressionNoneRadio, true);
					SelfInstanceHolder445.SetChecked(compressionGzipRadio, false);
					Options.UseAlternate = true;
				}
				else if (StringEquality.AreEqual(value, Str(784482)))
				{
					SelfInstanceHolder445.SetChecked(cacheMemoryRadio, true);
					Options.UseAlternate = true;
					ResetToDefault();
					Options.WeeklySchedule = true;
					SelfInstanceHolder445.SetChecked(ScheduleWeeklyRadio, true);
				}
				else if (StringEquality.AreEqual(value, Str(779377)))
				{
					SelfInstanceHolder445.SetChecked(DifferentialRadio, true);
					Options.UseAlternate = true;
					Options.DifferentialMode = true;
					ResetToDefault();
				}

				// In the all report mode, the PathTextBox number must equal
				// ConstantProvider.GetFloat(27) when UseAlternate is set, and GetFloat(4)
				// otherwise.
				if (StringEquality.AreEqual(Options.ReportMode, Str(779439)))
				{
					float limit = NumberParser2.ParseFloat(SelfInstanceHolder324.GetText(PathTextBox));
					if (Options.UseAlternate ? limit != ConstantProvider.GetFloat(27) : limit != ConstantProvider.GetFloat(4))
					{
						ResetToDefault();
					}
				}
			}

			// Detail records fill detailGrid, one new row per record.
			if (Store.FillRecordMaps(ref rows, Str(732092), Str(732028), "", false))
			{
				// With no detail records, only the multi report mode forces incremental mode off.
				if (ListCounter.Count(rows) == 0)
				{
					if (StringEquality.AreEqual(Options.ReportMode, Str(779413)))
					{
						Options.IncrementalMode = false;
						SelfInstanceHolder445.SetChecked(DefaultRadio, true);
						SelfInstanceHolder445.SetChecked(IncrementalModeRadio, false);
					}
				}
				else
				{
					for (int i = 0; i < ListCounter.Count(rows); i++)
					{
						row = (Hashtable)ListAccess.Get(rows, i);
						ColumnCounter.AddRow(GridRows.Of(detailGrid));
						// Cells of the new row from column 1 onwards get ColumnHeaderSetter.Apply
						// with false before any values are written into the row.
						for (int column = 1; column < ColumnCount.Of(detailGrid); column++)
						{
							ColumnHeaderSetter.Apply(GridCellAccessor.GetCell(detailGrid, column, GridCounter.RowCount(detailGrid) - ConstantProvider.GetInt(2)), false);
						}

						if (Has(row, 778395))
						{
							CellWriter.SetValue(GridCellAccessor.GetCell(detailGrid, 0, LastRow(detailGrid)), Read(row, 778395));
						}

						if (Has(row, 731951))
						{
							CellWriter.SetValue(GridCellAccessor.GetCell(detailGrid, 1, LastRow(detailGrid)), Read(row, 731951));
						}

						if (Has(row, 731898))
						{
							CellWriter.SetValue(GridCellAccessor.GetCell(detailGrid, ConstantProvider.GetInt(2), LastRow(detailGrid)), Raw(row, 731898));
						}

						if (Has(row, 731841))
						{
							CellWriter.SetValue(GridCellAccessor.GetCell(detailGrid, ConstantProvider.GetInt(12), LastRow(detailGrid)), Raw(row, 731841));
						}

						if (Has(row, 731806))
						{
							CellWriter.SetValue(GridCellAccessor.GetCell(detailGrid, ConstantProvider.GetInt(13), LastRow(detailGrid)), Raw(row, 731806));
						}
					}

					// When records exist, the all report mode always ends incremental mode.
					// Otherwise the first detail row's cells in four columns must match expected
					// strings, with column 1 compared after trimming.
					if (StringEquality.AreEqual(Options.ReportMode, Str(779439)))
					{
						Options.IncrementalMode = false;
						SelfInstanceHolder445.SetChecked(DefaultRadio, true);
						SelfInstanceHolder445.SetChecked(IncrementalModeRadio, false);
					}
					else if (StringComparer2.AreDifferent(StringTrimmer2.Trim(CellString(detailGrid, 1, 0)), Str(731727))
						|| StringComparer2.AreDifferent(CellString(detailGrid, ConstantProvider.GetInt(2), 0), Str(731703))
						|| StringComparer2.AreDifferent(CellString(detailGrid, ConstantProvider.GetInt(12), 0), Str(726982))
						|| StringComparer2.AreDifferent(CellString(detailGrid, ConstantProvider.GetInt(13), 0), Str(726893)))
					{
						ResetToDefault();
					}
				}
			}

			if (!Options.IncrementalMode)
			{
				ColumnHeadersVisibleSetter.Apply(detailGrid, true);
				ColumnHeadersVisibleSetter.Apply(detailGrid, false);
			}

			// Whatever the mode, detailGrid headers end hidden, because this call follows the pair
			// inside the if.
			ColumnHeadersVisibleSetter.Apply(detailGrid, false);
			// ColumnCache is initialized before the TypeGrid loop adds one entry per type record
			// with field 731402.
			CacheInitializer.Initialize(Options.ColumnCache);
			if (Store.FillRecordMaps(ref rows, Str(731463), Str(732028), "", false))
			{
				for (int i = 0; i < ListCounter.Count(rows); i++)
				{
					row = (Hashtable)ListAccess.Get(rows, i);
					ColumnCounter.AddRow(GridRows.Of(TypeGrid));
					if (Has(row, 778395))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(TypeGrid, 0, LastRow(TypeGrid)), Read(row, 778395));
						// The first type record's name also goes into NameGrid's first cell,
						// alongside its own TypeGrid row.
						if (i == 0)
						{
							CellWriter.SetValue(GridCellAccessor.GetCell(NameGrid, 0, 0), Read(row, 778395));
						}
					}

					// Only records with field 731402 produce a FileGrid column and new rows in
					// NameGrid and TargetGrid. Other records add just their TypeGrid row.
					if (Has(row, 731402))
					{
						CellWriter.SetValue(CellValueAccessor.Get(CellIndexGetter.Get(GridRows.Of(TypeGrid), LastRow(TypeGrid))), Read(row, 731365));
						CellWriter.SetValue(GridCellAccessor.GetCell(TypeGrid, 1, LastRow(TypeGrid)), Read(row, 731402));
						DataGridViewColumn typeColumn = ColumnFactory.Create();
						DataGridViewCell typeCell = CellFactory.Create();
						ColumnDictionaryAdder.Add(Options.ColumnCache, Read(row, 731365), Read(row, 731402));
						ColumnHeaderTextSetter.Set(typeColumn, Read(row, 731402));
						CellValueSetter2.Set(typeColumn, Read(row, 778395));
						ColumnBinder.Bind(typeColumn, typeCell);
						SortModeSetter.Set(typeColumn, DataGridViewColumnSortMode.NotSortable);
						AlignmentSetter2.Set(ColumnAlignGetter.GetStyle(typeColumn), (DataGridViewContentAlignment)ConstantProvider.GetInt(171));
						ColumnWidthSetter.Set(typeColumn, ConstantProvider.GetInt(7));
						// Inserting at Count - 1 puts the new column in front of the last column,
						// so that column stays at the end for the per-file total below. For
						// example, columns A, B, Total become A, B, X, Total. The following write
						// puts the type name into row 0 of the inserted column.
						ColumnInserter.Insert(ColumnAccess.Columns(FileGrid), CollectionCounter2.Count(ColumnAccess.Columns(FileGrid)) - 1, typeColumn);
						CellWriter.SetValue(GridCellAccessor.GetCell(FileGrid, CollectionCounter2.Count(ColumnAccess.Columns(FileGrid)) - ConstantProvider.GetInt(2), 0), CellValueReader.GetValue(GridCellAccessor.GetCell(TypeGrid, 0, LastRow(TypeGrid))));
						ColumnCounter.AddRow(GridRows.Of(NameGrid));
						// NameGrid and TargetGrid rows are addressed as their row count minus 1,
						// not through LastRow. Each gets the trimmed type name and the field
						// 731402 text.
						CellWriter.SetValue(GridCellAccessor.GetCell(NameGrid, 0, ColumnEnd.Count(GridRows.Of(NameGrid)) - 1), StringTrimmer.Trim(CellString(TypeGrid, 0, LastRow(TypeGrid))));
						CellWriter.SetValue(GridCellAccessor.GetCell(NameGrid, 1, ColumnEnd.Count(GridRows.Of(NameGrid)) - 1), Read(row, 731402));
						ColumnCounter.AddRow(GridRows.Of(TargetGrid));
						CellWriter.SetValue(GridCellAccessor.GetCell(TargetGrid, 0, ColumnEnd.Count(GridRows.Of(TargetGrid)) - 1), StringTrimmer.Trim(CellString(TypeGrid, 0, LastRow(TypeGrid))));
						CellWriter.SetValue(GridCellAccessor.GetCell(TargetGrid, 1, ColumnEnd.Count(GridRows.Of(TargetGrid)) - 1), Read(row, 731402));
					}
				}

				// When TypeGrid's row count equals ConstantProvider.GetInt(2), summaryGrid's last
				// row and last column are made read-only.
				if (ColumnEnd.Count(GridRows.Of(TypeGrid)) == ConstantProvider.GetInt(2))
				{
					ColumnHeadersVisibleSetter.Apply(summaryGrid, false);
					CellReadOnlySetter.Set(CellIndexGetter.Get(GridRows.Of(summaryGrid), ColumnEnd.Count(GridRows.Of(summaryGrid)) - 1), true);
					CellReadOnlySetter.Set(ColumnAccessor.Get(ColumnAccess.Columns(summaryGrid), ColumnCount.Of(summaryGrid) - 1), true);
				}
			}

			// File records fill FileGrid, one new row each, using the index returned by AddRow
			// instead of LastRow.
			if (Store.FillRecordMaps(ref rows, Str(731191), Str(732028), "", false))
			{
				for (int i = 0; i < ListCounter.Count(rows); i++)
				{
					row = (Hashtable)ListAccess.Get(rows, i);
					int rowIndex = ColumnCounter.AddRow(GridRows.Of(FileGrid));
					if (Has(row, 778395))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(FileGrid, 0, rowIndex), Read(row, 778395));
						value = Read(row, 778395);
						// The subquery filter is key 733099's string followed by the file name.
						// Each sub-record writes its field 732904 into every FileGrid column whose
						// tag text equals its field 732974. Columns with a null tag are skipped.
						string filter = StringAppender.Concat(Str(733099), value);
						if (Store.FillRecordMaps(ref subRows, Str(733037), Str(732028), filter, false))
						{
							for (int j = 0; j < ListCounter.Count(subRows); j++)
							{
								subRow = (Hashtable)ListAccess.Get(subRows, j);
								if (Has(subRow, 732974))
								{
									for (int column = 0; column < ColumnCount.Of(FileGrid); column++)
									{
										if (CellGetter.GetTag(ColumnAccessor.Get(ColumnAccess.Columns(FileGrid), column)) != null)
										{
											if (StringEquality.AreEqual(ObjectToString.Convert(CellGetter.GetTag(ColumnAccessor.Get(ColumnAccess.Columns(FileGrid), column))), Read(subRow, 732974)))
											{
												CellWriter.SetValue(GridCellAccessor.GetCell(FileGrid, column, rowIndex), Read(subRow, 732904));
											}
										}
									}
								}
							}
						}
					}

					if (Has(row, 732867))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(FileGrid, 1, rowIndex), Read(row, 732867));
						// summaryGrid and detailGrid2 each get a row inserted before their last
						// row, which always remains last. The new row's row-level value and first
						// cell hold value, the file name read above. Without field 778395, value
						// still holds earlier content.
						ColumnMethodInvoker.Insert(GridRows.Of(summaryGrid), ColumnEnd.Count(GridRows.Of(summaryGrid)) - 1, Array.Empty<object>());
						ColumnMethodInvoker.Insert(GridRows.Of(detailGrid2), ColumnEnd.Count(GridRows.Of(detailGrid2)) - 1, Array.Empty<object>());
						CellValueSetter2.Set(CellIndexGetter.Get(GridRows.Of(summaryGrid), LastRow(summaryGrid)), value);
						CellValueSetter2.Set(CellIndexGetter.Get(GridRows.Of(detailGrid2), LastRow(detailGrid2)), value);
						CellWriter.SetValue(CellValueAccessor.Get(CellIndexGetter.Get(GridRows.Of(summaryGrid), LastRow(summaryGrid))), Read(row, 732867));
						CellWriter.SetValue(CellValueAccessor.Get(CellIndexGetter.Get(GridRows.Of(detailGrid2), LastRow(detailGrid2))), Read(row, 732867));
						CellWriter.SetValue(GridCellAccessor.GetCell(summaryGrid, 0, LastRow(summaryGrid)), value);
						CellWriter.SetValue(GridCellAccessor.GetCell(detailGrid2, 0, LastRow(detailGrid2)), value);
						// The name added to detailNames is the field 732867 text, and backup
						// records are later accepted only if their field 739741 appears in this
						// list.
						ListAdder.Add(detailNames, Read(row, 732867));
					}

					if (Has(row, 732746))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(FileGrid, ConstantProvider.GetInt(2), rowIndex), Read(row, 732746));
					}

					// The last FileGrid column receives the sum of the columns from
					// ConstantProvider.GetInt(12) up to, but not including, the last one,
					// formatted with key 732674's string. For example, cells "2", empty and "3.5"
					// give 5.5, because null cells are skipped.
					float total = ConstantProvider.GetFloat(0);
					for (int column = ConstantProvider.GetInt(12); column < ColumnCount.Of(FileGrid) - 1; column++)
					{
						if (CellValueReader.GetValue(GridCellAccessor.GetCell(FileGrid, column, rowIndex)) != null)
						{
							total += NumberParser2.ParseFloat(StringTrimmer.Trim(CellString(FileGrid, column, rowIndex)));
						}
					}

					CellWriter.SetValue(GridCellAccessor.GetCell(FileGrid, ColumnCount.Of(FileGrid) - 1, rowIndex), NumberParser2.FormatFloat(total, Str(732674)));
				}
			}

			// Detail records fill DetailsGrid. Each one with field 732531 also adds a column to
			// detailGrid2 in front of its last column, and writes the trimmed name into row 0 of
			// that new column.
			if (Store.FillRecordMaps(ref rows, Str(732652), Str(732028), "", false))
			{
				for (int i = 0; i < ListCounter.Count(rows); i++)
				{
					row = (Hashtable)ListAccess.Get(rows, i);
					ColumnCounter.AddRow(GridRows.Of(DetailsGrid));
					if (Has(row, 778395))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(DetailsGrid, 0, LastRow(DetailsGrid)), Read(row, 778395));
					}

					if (Has(row, 732531))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(DetailsGrid, 1, LastRow(DetailsGrid)), Read(row, 732531));
						DataGridViewColumn detailColumn = ColumnFactory.Create();
						DataGridViewCell detailCell = CellFactory.Create();
						ColumnHeaderSetter.Apply(detailCell, false);
						ColumnHeaderTextSetter.Set(detailColumn, Read(row, 732531));
						ColumnBinder.Bind(detailColumn, detailCell);
						SortModeSetter.Set(detailColumn, DataGridViewColumnSortMode.NotSortable);
						AlignmentSetter2.Set(ColumnAlignGetter.GetStyle(detailColumn), (DataGridViewContentAlignment)ConstantProvider.GetInt(171));
						ColumnWidthSetter.Set(detailColumn, ConstantProvider.GetInt(7));
						ColumnInserter.Insert(ColumnAccess.Columns(detailGrid2), CollectionCounter2.Count(ColumnAccess.Columns(detailGrid2)) - 1, detailColumn);
						CellWriter.SetValue(GridCellAccessor.GetCell(detailGrid2, CollectionCounter2.Count(ColumnAccess.Columns(detailGrid2)) - ConstantProvider.GetInt(2), 0), StringTrimmer.Trim(CellString(DetailsGrid, 0, LastRow(DetailsGrid))));
					}

					if (Has(row, 732401))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(DetailsGrid, ConstantProvider.GetInt(2), LastRow(DetailsGrid)), Read(row, 732401));
					}

					if (Has(row, 732311))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(DetailsGrid, ConstantProvider.GetInt(12), LastRow(DetailsGrid)), Read(row, 732311));
					}

					if (Has(row, 732234))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(DetailsGrid, ConstantProvider.GetInt(13), LastRow(DetailsGrid)), Read(row, 732234));
					}

					if (Has(row, 732163))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(DetailsGrid, ConstantProvider.GetInt(17), LastRow(DetailsGrid)), Read(row, 732163));
					}

					if (Has(row, 730062))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(DetailsGrid, CellTypeResolver.IndexOf(amountColumn), LastRow(DetailsGrid)), Read(row, 730062));
					}

					if (Has(row, 729997))
					{
						string choice = Str(729967);
						if (StringEquality.AreEqual(Read(row, 729997), Str(784807)))
						{
							choice = Str(729901);
						}

						CellWriter.SetValue(GridCellAccessor.GetCell(DetailsGrid, CellTypeResolver.IndexOf(comboColumn), LastRow(DetailsGrid)), choice);
					}

					if (Has(row, 729876))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(DetailsGrid, CellTypeResolver.IndexOf(exportRowLevelColumn), LastRow(DetailsGrid)), Read(row, 729876));
					}

					if (Has(row, 729791))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(DetailsGrid, CellTypeResolver.IndexOf(NameColumn2), LastRow(DetailsGrid)), Read(row, 729791));
					}
				}

				// AdjustGrid runs once, after every DetailsGrid row has been added.
				AdjustGrid(DetailsGrid);
			}

			// This reads the table for key 729710 filtered by key 729648's string. The same table
			// is read again further down with a different filter to fill columnGridB.
			if (Store.FillRecordMaps(ref rows, Str(729710), Str(732028), Str(729648), false))
			{
				for (int i = 0; i < ListCounter.Count(rows); i++)
				{
					row = (Hashtable)ListAccess.Get(rows, i);
					bool found = false;
					int columnIndex = 0;
					// Searches DetailsGrid columns from the ConstantProvider.GetInt(13) index up
					// to, but not including, comboColumn for a header equal to field 729602. There
					// is no break, so when several headers match, the last one wins.
					for (int column = ConstantProvider.GetInt(13); column < CellTypeResolver.IndexOf(comboColumn); column++)
					{
						if (StringEquality.AreEqual(Read(row, 729602), CellText.GetHeaderText(ColumnAccessor.Get(ColumnAccess.Columns(DetailsGrid), column))))
						{
							columnIndex = column;
							found = true;
						}
					}

					// When no column matched, a new one is inserted at amountColumn's index,
					// pushing amountColumn one place right. Reading that index again and
					// subtracting one points at the new column: with amountColumn at 8, the new
					// column takes 8, amountColumn moves to 9, and 9 - 1 = 8.
					if (!found)
					{
						DataGridViewColumn newColumn = ColumnFactory.Create();
						DataGridViewCell newCell = CellFactory.Create();
						ColumnHeaderSetter.Apply(newCell, false);
						ColumnHeaderTextSetter.Set(newColumn, Read(row, 729602));
						ColumnBinder.Bind(newColumn, newCell);
						SortModeSetter.Set(newColumn, DataGridViewColumnSortMode.NotSortable);
						CellValueSetter2.Set(newColumn, Read(row, 732028));
						AlignmentSetter2.Set(ColumnAlignGetter.GetStyle(newColumn), (DataGridViewContentAlignment)ConstantProvider.GetInt(171));
						ColumnInserter.Insert(ColumnAccess.Columns(DetailsGrid), CellTypeResolver.IndexOf(amountColumn), newColumn);
						columnIndex = CellTypeResolver.IndexOf(amountColumn) - 1;
					}

					// Every DetailsGrid row whose trimmed first cell equals field 729509 gets
					// field 729466 in the chosen column. Rows whose first cell is null are
					// skipped.
					for (int rowIndex = 0; rowIndex < GridCounter.RowCount(DetailsGrid); rowIndex++)
					{
						if (CellValueReader.GetValue(GridCellAccessor.GetCell(DetailsGrid, 0, rowIndex)) != null)
						{
							if (StringEquality.AreEqual(StringTrimmer.Trim(CellString(DetailsGrid, 0, rowIndex)), Read(row, 729509)))
							{
								CellWriter.SetValue(GridCellAccessor.GetCell(DetailsGrid, columnIndex, rowIndex), Read(row, 729466));
							}
						}
					}
				}
			}

			if (Store.FillRecordMaps(ref rows, Str(729437), Str(732028), "", false))
			{
				for (int i = 0; i < ListCounter.Count(rows); i++)
				{
					row = (Hashtable)ListAccess.Get(rows, i);
					int matchRow = 0;
					int matchColumn = 0;
					if (Has(row, 729362))
					{
						value = Read(row, 729362);
					}

					// Row 0 of detailGrid2 holds the column names, so the row search starts at 1,
					// and 0 doubles as "not found". Each row's tag is compared with value, which
					// still holds earlier content when the record lacks field 729362.
					for (int index = 1; index < GridCounter.RowCount(detailGrid2); index++)
					{
						if (StringEquality.AreEqual((string)CellGetter.GetTag(CellIndexGetter.Get(GridRows.Of(detailGrid2), index)), value))
						{
							matchRow = index;
							break;
						}
					}

					if (matchRow != 0)
					{
						if (Has(row, 729509))
						{
							value = Read(row, 729509);
						}

						// Column 0 holds the row names written in the file section, so the column
						// search also starts at 1, and a match is found by comparing field 729509
						// with the trimmed row-0 text.
						for (int index = 1; index < ColumnCount.Of(detailGrid2); index++)
						{
							if (StringEquality.AreEqual(StringTrimmer.Trim(CellString(detailGrid2, index, 0)), value))
							{
								matchColumn = index;
								break;
							}
						}

						if (matchColumn != 0 && Has(row, 729258))
						{
							// An occupied cell is added to rather than overwritten. For example, a
							// cell showing "3" and a record amount "2" give 5, written back
							// through ToText. An empty cell simply takes the record text.
							if (CellValueReader.GetValue(GridCellAccessor.GetCell(detailGrid2, matchColumn, matchRow)) != null)
							{
								DataGridViewCell targetCell = GridCellAccessor.GetCell(detailGrid2, matchColumn, matchRow);
								float sum = NumberParser2.ParseFloat(StringTrimmer.Trim(CellString(detailGrid2, matchColumn, matchRow))) + NumberParser2.ParseFloat(Read(row, 729258));
								CellWriter.SetValue(targetCell, SelfInstanceHolder082.ToText(ref sum));
							}
							else
							{
								CellWriter.SetValue(GridCellAccessor.GetCell(detailGrid2, matchColumn, matchRow), Read(row, 729258));
							}
						}
					}
				}

				// Totals are recalculated once, after all amounts have been merged into
				// detailGrid2.
				RecalculateColumnTotals();
			}

			// Same table as the DetailsGrid column query, read with another filter. Here each
			// record just adds a columnGridB row holding its id and field 729602.
			if (Store.FillRecordMaps(ref rows, Str(729710), Str(732028), Str(729174), false))
			{
				for (int i = 0; i < ListCounter.Count(rows); i++)
				{
					row = (Hashtable)ListAccess.Get(rows, i);
					ColumnCounter.AddRow(GridRows.Of(columnGridB));
					if (Has(row, 778395))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(columnGridB, 0, LastRow(columnGridB)), Read(row, 778395));
					}

					if (Has(row, 729602))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(columnGridB, 1, LastRow(columnGridB)), Read(row, 729602));
					}
				}
			}

			// Each flag equal to key 784807's string checks one box and shows its paired report
			// column. Any other value, or a missing field, leaves both as they were.
			if (Store.FillRecordMaps(ref rows, Str(729097), Str(778395), "", false))
			{
				row = (Hashtable)ListAccess.Get(rows, 0);
				if (Has(row, 731124) && StringEquality.AreEqual(Read(row, 731124), Str(784807)))
				{
					SelfInstanceHolder294.SetChecked(reportSizeCheck, true);
					ColumnVisibility.Set(reportSizeColumn, true);
				}

				if (Has(row, 731117) && StringEquality.AreEqual(Read(row, 731117), Str(784807)))
				{
					SelfInstanceHolder294.SetChecked(backupDailyCheck, true);
					ColumnVisibility.Set(reportStatusColumn, true);
				}

				if (Has(row, 731068) && StringEquality.AreEqual(Read(row, 731068), Str(784807)))
				{
					SelfInstanceHolder294.SetChecked(autoSaveIntervalCheck, true);
					ColumnVisibility.Set(reportOwnerColumn, true);
				}

				if (Has(row, 730938) && StringEquality.AreEqual(Read(row, 730938), Str(784807)))
				{
					SelfInstanceHolder294.SetChecked(autoSaveOnCheck, true);
					ColumnVisibility.Set(reportRegionColumn, true);
				}

				if (Has(row, 730910) && StringEquality.AreEqual(Read(row, 730910), Str(784807)))
				{
					SelfInstanceHolder294.SetChecked(notifySmsCheck, true);
					ColumnVisibility.Set(reportLevelColumn, true);
				}

				if (Has(row, 730903) && StringEquality.AreEqual(Read(row, 730903), Str(784807)))
				{
					SelfInstanceHolder294.SetChecked(notifyEmailCheck, true);
					ColumnVisibility.Set(reportPriorityColumn, true);
				}

				if (Has(row, 730885) && StringEquality.AreEqual(Read(row, 730885), Str(784807)))
				{
					SelfInstanceHolder294.SetChecked(canApproveCheck, true);
					ColumnVisibility.Set(reportRevisionColumn, true);
				}

				if (Has(row, 730834) && StringEquality.AreEqual(Read(row, 730834), Str(784807)))
				{
					SelfInstanceHolder294.SetChecked(canCommentCheck, true);
					ColumnVisibility.Set(reportNotesColumn, true);
				}

				if (Has(row, 730750) && StringEquality.AreEqual(Read(row, 730750), Str(784807)))
				{
					SelfInstanceHolder294.SetChecked(canPrintCheck, true);
					ColumnVisibility.Set(reportTagColumn, true);
				}

				if (Has(row, 730685) && StringEquality.AreEqual(Read(row, 730685), Str(784807)))
				{
					SelfInstanceHolder294.SetChecked(canDeleteCheck, true);
					ColumnVisibility.Set(pathColumn2, true);
				}

				if (Has(row, 730664) && StringEquality.AreEqual(Read(row, 730664), Str(784807)))
				{
					SelfInstanceHolder294.SetChecked(canExportCheck, true);
					ColumnVisibility.Set(reportPathColumn, true);
				}

				if (Has(row, 730643) && StringEquality.AreEqual(Read(row, 730643), Str(784807)))
				{
					SelfInstanceHolder294.SetChecked(canWriteCheck, true);
					ColumnVisibility.Set(nameColumn, true);
				}

				if (Has(row, 730636) && StringEquality.AreEqual(Read(row, 730636), Str(784807)))
				{
					SelfInstanceHolder294.SetChecked(canShareCheck, true);
					ColumnVisibility.Set(reportSuffixColumn, true);
				}

				if (Has(row, 730609) && StringEquality.AreEqual(Read(row, 730609), Str(784807)))
				{
					SelfInstanceHolder294.SetChecked(canReadCheck, true);
					ColumnVisibility.Set(reportLimitColumn, true);
				}

				if (Has(row, 730580) && StringEquality.AreEqual(Read(row, 730580), Str(784807)))
				{
					SelfInstanceHolder294.SetChecked(flagSystemCheck, true);
					ColumnVisibility.Set(reportOffsetColumn, true);
				}

				if (Has(row, 730566) && StringEquality.AreEqual(Read(row, 730566), Str(784807)))
				{
					SelfInstanceHolder294.SetChecked(flagHiddenCheck, true);
					ColumnVisibility.Set(dateColumn, true);
				}

				if (Has(row, 730545) && StringEquality.AreEqual(Read(row, 730545), Str(784807)))
				{
					SelfInstanceHolder294.SetChecked(flagReadOnlyCheck, true);
					ColumnVisibility.Set(flagColumn, true);
				}
			}

			if (Store.FillRecordMaps(ref rows, Str(730518), Str(732028), "", false))
			{
				// targetRow is declared outside the loop, so it carries over to the next record
				// when that record has no field 729362.
				int targetRow = 0;
				float amount = ConstantProvider.GetFloat(0);
				for (int i = 0; i < ListCounter.Count(rows); i++)
				{
					row = (Hashtable)ListAccess.Get(rows, i);
					int index = 0;
					if (Has(row, 729362))
					{
						targetRow = SelfInstanceHolder083.ToInt(Read(row, 729362));
					}

					// Finds the summaryGrid row whose trimmed first cell equals targetRow as text,
					// then reuses targetRow as that row's index. For example, with first cells
					// "10" and "11" and a record id of 11, the match is at index 1, targetRow
					// becomes 1, and the test below passes because it equals index.
					for (index = 0; index < GridCounter.RowCount(summaryGrid); index++)
					{
						if (StringEquality.AreEqual(StringTrimmer.Trim(CellString(summaryGrid, 0, index)), IntToString.Convert(ref targetRow)))
						{
							targetRow = index;
							break;
						}
					}

					if (targetRow == index)
					{
						if (Has(row, 730426))
						{
							value = Read(row, 730426);
						}

						for (index = 0; index < ColumnCount.Of(summaryGrid); index++)
						{
							// Only the first summaryGrid column whose header equals field 730426
							// is touched. Without an amount field the loop stops there without
							// writing anything.
							if (StringEquality.AreEqual(CellText.GetHeaderText(ColumnAccessor.Get(ColumnAccess.Columns(summaryGrid), index)), value))
							{
								if (!Has(row, 730400))
								{
									break;
								}

								if (CellValueReader.GetValue(GridCellAccessor.GetCell(summaryGrid, index, targetRow)) != null)
								{
									value = StringTrimmer.Trim(CellString(summaryGrid, index, targetRow));
									// An occupied cell is summed with the record amount and
									// formatted with the same key 732674 string used for file
									// totals. An empty cell takes the amount text unchanged.
									amount = NumberParser2.ParseFloat(Read(row, 730400)) + NumberParser2.ParseFloat(value);
									CellWriter.SetValue(GridCellAccessor.GetCell(summaryGrid, index, targetRow), FloatFormatter.Format(ref amount, Str(732674)));
									break;
								}

								CellWriter.SetValue(GridCellAccessor.GetCell(summaryGrid, index, targetRow), Read(row, 730400));
								break;
							}
						}
					}
				}

				RecalculateColumnTotals();
			}

			// Folder records fill FolderGrid, one new row each, with up to seven fields placed at
			// fixed column positions.
			if (Store.FillRecordMaps(ref rows, Str(730316), Str(732028), "", false))
			{
				for (int i = 0; i < ListCounter.Count(rows); i++)
				{
					row = (Hashtable)ListAccess.Get(rows, i);
					ColumnCounter.AddRow(GridRows.Of(FolderGrid));
					if (Has(row, 778395))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(FolderGrid, 0, LastRow(FolderGrid)), Read(row, 778395));
					}

					if (Has(row, 730269))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(FolderGrid, 1, LastRow(FolderGrid)), Read(row, 730269));
					}

					if (Has(row, 730182))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(FolderGrid, ConstantProvider.GetInt(2), LastRow(FolderGrid)), Read(row, 730182));
					}

					if (Has(row, 730151))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(FolderGrid, ConstantProvider.GetInt(12), LastRow(FolderGrid)), Read(row, 730151));
					}

					if (Has(row, 736237))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(FolderGrid, ConstantProvider.GetInt(13), LastRow(FolderGrid)), Read(row, 736237));
					}

					if (Has(row, 736186))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(FolderGrid, ConstantProvider.GetInt(17), LastRow(FolderGrid)), Read(row, 736186));
					}

					if (Has(row, 736138))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(FolderGrid, ConstantProvider.GetInt(18), LastRow(FolderGrid)), Read(row, 736138));
					}
				}
			}

			// Import records fill importGrid the same way, with seven optional fields.
			if (Store.FillRecordMaps(ref rows, Str(736082), Str(732028), "", false))
			{
				for (int i = 0; i < ListCounter.Count(rows); i++)
				{
					row = (Hashtable)ListAccess.Get(rows, i);
					ColumnCounter.AddRow(GridRows.Of(importGrid));
					if (Has(row, 778395))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(importGrid, 0, LastRow(importGrid)), Read(row, 778395));
					}

					if (Has(row, 735942))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(importGrid, 1, LastRow(importGrid)), Read(row, 735942));
					}

					if (Has(row, 735858))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(importGrid, ConstantProvider.GetInt(2), LastRow(importGrid)), Read(row, 735858));
					}

					if (Has(row, 735841))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(importGrid, ConstantProvider.GetInt(12), LastRow(importGrid)), Read(row, 735841));
					}

					if (Has(row, 735809))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(importGrid, ConstantProvider.GetInt(13), LastRow(importGrid)), Read(row, 735809));
					}

					if (Has(row, 735793))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(importGrid, ConstantProvider.GetInt(17), LastRow(importGrid)), Read(row, 735793));
					}

					if (Has(row, 735781))
					{
						CellWriter.SetValue(GridCellAccessor.GetCell(importGrid, ConstantProvider.GetInt(18), LastRow(importGrid)), Read(row, 735781));
					}
				}
			}

			if (Store.FillRecordMaps(ref rows, Str(735772), Str(732028), "", false))
			{
				// dataGrid is sized to one more row than there are records before the loop. Row i
				// then gets record i's id as its row-level value, matching the GridRow appended to
				// entries in the same iteration.
				ColumnCountSetter.SetRowCount(dataGrid, ListCounter.Count(rows) + 1);
				for (int i = 0; i < ListCounter.Count(rows); i++)
				{
					row = (Hashtable)ListAccess.Get(rows, i);
					int id = NumberParser2.ParseInt(Read(row, 778395));
					// Each record appends a new GridRow and fetches it back as the last item of
					// entries, then fills Id and eight named Values from the record.
					ColumnAddRow.Add(entries, new GridRow());
					GridRow entry = ColumnGetLast.Get(entries, ColumnCountGetter.Count(entries) - 1);
					entry.Id = id;
					CellValueSetter2.Set(CellIndexGetter.Get(GridRows.Of(dataGrid), i), IntToString.Convert(ref id));
					ColumnDictionaryAdder.Add(entry.Values, Str(735749), Read(row, 735696));
					ColumnDictionaryAdder.Add(entry.Values, Str(735684), Read(row, 735634));
					ColumnDictionaryAdder.Add(entry.Values, Str(735625), Read(row, 735575));
					ColumnDictionaryAdder.Add(entry.Values, Str(735560), Read(row, 735506));
					ColumnDictionaryAdder.Add(entry.Values, Str(735455), Read(row, 735392));
					ColumnDictionaryAdder.Add(entry.Values, Str(735299), Read(row, 735239));
					ColumnDictionaryAdder.Add(entry.Values, Str(737129), Read(row, 737028));
					ColumnDictionaryAdder.Add(entry.Values, Str(736886), Read(row, 736838));
					// Sub-records are fetched with key 736831's string followed by the record id.
					// Each one adds an Extras entry keyed by key 736764's string plus its field
					// 736711.
					string filter = StringAppender.Concat(Str(736831), Read(row, 778395));
					if (Store.FillRecordMaps(ref subRows, Str(736795), Str(778395), filter, false))
					{
						for (int j = 0; j < ListCounter.Count(subRows); j++)
						{
							subRow = (Hashtable)ListAccess.Get(subRows, j);
							string key = StringAppender.Concat(Str(736764), Read(subRow, 736711));
							string text = Read(subRow, 736696);
							// The text is normalized by parsing it and formatting it again. A
							// result equal to key 779478's string is stored as empty text.
							float number = NumberParser2.ParseFloat(text);
							text = SelfInstanceHolder082.ToText(ref number);
							if (StringEquality.AreEqual(text, Str(779478)))
							{
								text = "";
							}

							// Only the first sub-record for a given key is kept; later duplicates
							// are ignored.
							if (!DictionaryChecker.Contains(entry.Extras, key))
							{
								ColumnDictionaryAdder.Add(entry.Extras, key, text);
							}
						}
					}

					// RowCache is cleared after every record, not once after the loop.
					CacheClearer.Clear(Options.RowCache);
				}

				// RefreshStatus runs once, after every entry has been built.
				RefreshStatus();
			}

			// Each grid's current cell is moved to column 1, row 1 before the call after it. Those
			// cells exist only once the rows added in the TypeGrid section are in place.
			CellValueSetter.SetCurrentCell(TargetGrid, GridCellAccessor.GetCell(TargetGrid, 1, 1));
			LoadSourceGrid();
			CellValueSetter.SetCurrentCell(NameGrid, GridCellAccessor.GetCell(NameGrid, 1, 1));
			RebuildTargetGrid();
			if (Store.FillRecordMaps(ref rows, Str(736679), Str(778395), "", false) && ListCounter.Count(rows) > 0)
			{
				row = (Hashtable)ListAccess.Get(rows, 0);
				// A stored value missing from a combo's item list is added to it before the text
				// is set, so the combo shows a value that is also one of its items.
				if (!FileChecker.Contains(SelfInstanceHolder421.GetItems(lookupScopeCombo), Read(row, 736628)))
				{
					SelfInstanceHolder423.AddItem(SelfInstanceHolder421.GetItems(lookupScopeCombo), Read(row, 736628));
				}

				SelfInstanceHolder434.SetText(lookupScopeCombo, Read(row, 736628));
				if (!FileChecker.Contains(SelfInstanceHolder421.GetItems(filterBox2), Read(row, 736550)))
				{
					SelfInstanceHolder423.AddItem(SelfInstanceHolder421.GetItems(filterBox2), Read(row, 736550));
				}

				SelfInstanceHolder434.SetText(filterBox2, Read(row, 736550));
				SelfInstanceHolder434.SetText(lookupTypeCombo, Read(row, 736391));
				SelfInstanceHolder302.SetText(passwordBox, Read(row, 736355));
				SelfInstanceHolder434.SetText(targetCombo, Read(row, 736311));
				SelfInstanceHolder302.SetText(descriptionBox, Read(row, 736265));
				SelfInstanceHolder302.SetText(codeBox, Read(row, 734198));
				SelfInstanceHolder302.SetText(keyBox, Read(row, 734147));
				SelfInstanceHolder302.SetText(memoBox, Read(row, 734128));
				SelfInstanceHolder302.SetText(exportEncodingCombo, Read(row, 734128));
			}

			if (Store.FillRecordMaps(ref rows, Str(734042), Str(732028), "", false))
			{
				// The combo column's items are cleared and rebuilt from the records below and from
				// DetailsGrid column 1, with duplicates skipped after trimming.
				DataGridViewComboBoxColumn editColumn = (DataGridViewComboBoxColumn)ColumnAccessor.Get(ColumnAccess.Columns(EditGrid), 1);
				ComboBoxClearer.Clear(ComboBoxGetter.Items(editColumn));
				Dictionary<string, int> seen = Dictionaries.Create();
				for (int i = 0; i < ListCounter.Count(rows); i++)
				{
					row = (Hashtable)ListAccess.Get(rows, i);
					// Records whose field 734020 equals key 779478's string are not added.
					// Instead, a message ending in the record id is passed to
					// Store.OpenConnection.
					if (StringEquality.AreEqual(Read(row, 734020), Str(779478)))
					{
						string message = StringAppender.Concat(Str(733996), Read(row, 778395));
						Store.OpenConnection(message);
					}
					else
					{
						int rowIndex = ColumnCounter.AddRow(GridRows.Of(EditGrid));
						CellValueSetter2.Set(CellIndexGetter.Get(GridRows.Of(EditGrid), rowIndex), Read(row, 734020));
						if (Has(row, 778395))
						{
							CellWriter.SetValue(GridCellAccessor.GetCell(EditGrid, 0, rowIndex), Read(row, 778395));
						}

						if (Has(row, 733817))
						{
							CellWriter.SetValue(GridCellAccessor.GetCell(EditGrid, 1, rowIndex), Read(row, 733817));
						}

						if (Has(row, 733728))
						{
							CellWriter.SetValue(GridCellAccessor.GetCell(EditGrid, ConstantProvider.GetInt(2), rowIndex), Read(row, 733728));
						}

						if (Has(row, 733707))
						{
							CellWriter.SetValue(GridCellAccessor.GetCell(EditGrid, ConstantProvider.GetInt(12), rowIndex), Read(row, 733707));
						}

						if (!ComboItemChecker.Contains(ComboBoxGetter.Items(editColumn), StringTrimmer.Trim(Read(row, 733817))))
						{
							ComboItemAdder.Add(ComboBoxGetter.Items(editColumn), StringTrimmer.Trim(Read(row, 733817)));
						}

						for (int detailRow = 0; detailRow < GridCounter.RowCount(DetailsGrid); detailRow++)
						{
							if (CellValueReader.GetValue(GridCellAccessor.GetCell(DetailsGrid, 0, detailRow)) != null)
							{
								if (StringEquality.AreEqual(CellString(DetailsGrid, 0, detailRow), Read(row, 734020)))
								{
									// seen counts how many times each key has been written into
									// DetailsGrid. The first write fills the Type, Name and Value
									// columns, and the second fills the Mode, Path and Detail
									// columns. Because seen is updated inside the row loop, two
									// DetailsGrid rows with the same first cell take the first and
									// second slots from the same record.
									if (!DictionaryContains.Check(seen, Read(row, 734020)))
									{
										CellWriter.SetValue(GridCellAccessor.GetCell(DetailsGrid, CellTypeResolver.IndexOf(TypeColumn), detailRow), Read(row, 733728));
										CellWriter.SetValue(GridCellAccessor.GetCell(DetailsGrid, CellTypeResolver.IndexOf(NameColumn), detailRow), Read(row, 733707));
										CellWriter.SetValue(GridCellAccessor.GetCell(DetailsGrid, CellTypeResolver.IndexOf(ValueColumn), detailRow), Read(row, 778395));
										DictionaryAdder.Add(seen, Read(row, 734020), 1);
									}
									else if (DictionaryReader.Get(seen, Read(row, 734020)) == 1)
									{
										CellWriter.SetValue(GridCellAccessor.GetCell(DetailsGrid, CellTypeResolver.IndexOf(ModeColumn), detailRow), Read(row, 733728));
										CellWriter.SetValue(GridCellAccessor.GetCell(DetailsGrid, CellTypeResolver.IndexOf(PathColumn), detailRow), Read(row, 733707));
										CellWriter.SetValue(GridCellAccessor.GetCell(DetailsGrid, CellTypeResolver.IndexOf(DetailColumn), detailRow), Read(row, 778395));
										DictionaryWriter2.Set(seen, Read(row, 734020), ConstantProvider.GetInt(2));
									}
								}
							}
						}
					}
				}

				// Every non-null DetailsGrid column 1 value also becomes a combo item, so those
				// values can be chosen in EditGrid.
				for (int detailRow = 0; detailRow < GridCounter.RowCount(DetailsGrid); detailRow++)
				{
					if (CellValueReader.GetValue(GridCellAccessor.GetCell(DetailsGrid, 1, detailRow)) != null)
					{
						if (!ComboItemChecker.Contains(ComboBoxGetter.Items(editColumn), StringTrimmer.Trim(CellString(DetailsGrid, 1, detailRow))))
						{
							ComboItemAdder.Add(ComboBoxGetter.Items(editColumn), StringTrimmer.Trim(CellString(DetailsGrid, 1, detailRow)));
						}
					}
				}
			}

			if (Store.FillRecordMaps(ref rows, Str(733457), Str(732028), "", false))
			{
				// The rule combo column of editGrid is cleared and rebuilt in the same way as
				// EditGrid's, using field 733283, including the same rejection of records whose
				// field 734020 equals key 779478's string.
				DataGridViewComboBoxColumn ruleColumn = (DataGridViewComboBoxColumn)ColumnAccessor.Get(ColumnAccess.Columns(editGrid), 1);
				ComboBoxClearer.Clear(ComboBoxGetter.Items(ruleColumn));
				for (int i = 0; i < ListCounter.Count(rows); i++)
				{
					row = (Hashtable)ListAccess.Get(rows, i);
					if (StringEquality.AreEqual(Read(row, 734020), Str(779478)))
					{
						string message = StringAppender.Concat(Str(733333), Read(row, 778395));
						Store.OpenConnection(message);
					}
					else
					{
						int rowIndex = ColumnCounter.AddRow(GridRows.Of(editGrid));
						CellValueSetter2.Set(CellIndexGetter.Get(GridRows.Of(editGrid), rowIndex), Read(row, 734020));
						if (Has(row, 778395))
						{
							CellWriter.SetValue(GridCellAccessor.GetCell(editGrid, 0, rowIndex), Read(row, 778395));
						}

						if (Has(row, 733283))
						{
							CellWriter.SetValue(GridCellAccessor.GetCell(editGrid, 1, rowIndex), Read(row, 733283));
						}

						if (Has(row, 733258))
						{
							CellWriter.SetValue(GridCellAccessor.GetCell(editGrid, ConstantProvider.GetInt(2), rowIndex), Read(row, 733258));
						}

						if (Has(row, 733231))
						{
							CellWriter.SetValue(GridCellAccessor.GetCell(editGrid, ConstantProvider.GetInt(12), rowIndex), Read(row, 733231));
						}

						if (Has(row, 733203))
						{
							CellWriter.SetValue(GridCellAccessor.GetCell(editGrid, ConstantProvider.GetInt(13), rowIndex), Read(row, 733203));
						}

						if (Has(row, 735225))
						{
							CellWriter.SetValue(GridCellAccessor.GetCell(editGrid, ConstantProvider.GetInt(17), rowIndex), Read(row, 735225));
						}

						if (!ComboItemChecker.Contains(ComboBoxGetter.Items(ruleColumn), StringTrimmer.Trim(Read(row, 733283))))
						{
							ComboItemAdder.Add(ComboBoxGetter.Items(ruleColumn), StringTrimmer.Trim(Read(row, 733283)));
						}
					}
				}
			}

			// Both item loaders run after EditGrid and editGrid are filled.
			LoadFirstItems();
			LoadRuleItems();
			if (Store.FillRecordMaps(ref rows, Str(735139), Str(778395), "", false))
			{
				for (int i = 0; i < ListCounter.Count(rows); i++)
				{
					row = (Hashtable)ListAccess.Get(rows, i);
					// Settings records are matched on two fields. Only three combinations set a
					// control, and any other record is ignored.
					if (StringEquality.AreEqual(Read(row, 734953), Str(734861)))
					{
						if (StringEquality.AreEqual(Read(row, 734828), Str(734742)))
						{
							SelfInstanceHolder434.SetText(ModeCombo2, Read(row, 734639));
						}

						if (StringEquality.AreEqual(Read(row, 734828), Str(740322)))
						{
							SelfInstanceHolder302.SetText(ValueTextBox, Read(row, 734639));
						}
					}
					else if (StringEquality.AreEqual(Read(row, 734953), Str(740107)))
					{
						if (StringEquality.AreEqual(Read(row, 734828), Str(739955)))
						{
							SelfInstanceHolder434.SetText(timeoutCombo, Read(row, 734639));
						}
					}
				}
			}

			if (Store.FillRecordMaps(ref rows, Str(739860), Str(778395), "", false))
			{
				// The backup combo column's items are cleared. Records whose field 739741 is not
				// among the file names collected earlier are reported through Store.OpenConnection
				// rather than added.
				ComboBoxClearer.Clear(ComboBoxGetter.Items((DataGridViewComboBoxColumn)ColumnAccessor.Get(ColumnAccess.Columns(BackupGrid), 1)));
				for (int i = 0; i < ListCounter.Count(rows); i++)
				{
					row = (Hashtable)ListAccess.Get(rows, i);
					if (!ListContains.Check(detailNames, Read(row, 739741)))
					{
						string message = StringAppender.Concat(Str(739696), Read(row, 778395));
						Store.OpenConnection(message);
					}
					else
					{
						int rowIndex = ColumnCounter.AddRow(GridRows.Of(BackupGrid));
						CellWriter.SetValue(GridCellAccessor.GetCell(BackupGrid, 0, rowIndex), Read(row, 778395));
						CellWriter.SetValue(GridCellAccessor.GetCell(BackupGrid, 1, rowIndex), Read(row, 739741));
						CellWriter.SetValue(GridCellAccessor.GetCell(BackupGrid, ConstantProvider.GetInt(2), rowIndex), Read(row, 739532));
						CellWriter.SetValue(GridCellAccessor.GetCell(BackupGrid, ConstantProvider.GetInt(12), rowIndex), Read(row, 739504));
						CellWriter.SetValue(GridCellAccessor.GetCell(BackupGrid, ConstantProvider.GetInt(13), rowIndex), Read(row, 739468));
						CellWriter.SetValue(GridCellAccessor.GetCell(BackupGrid, ConstantProvider.GetInt(17), rowIndex), Read(row, 741337));
						CellWriter.SetValue(GridCellAccessor.GetCell(BackupGrid, ConstantProvider.GetInt(18), rowIndex), Read(row, 741296));
						CellWriter.SetValue(GridCellAccessor.GetCell(BackupGrid, ConstantProvider.GetInt(19), rowIndex), Read(row, 741185));
						CellWriter.SetValue(GridCellAccessor.GetCell(BackupGrid, ConstantProvider.GetInt(15), rowIndex), Read(row, 741006));
						CellWriter.SetValue(GridCellAccessor.GetCell(BackupGrid, ConstantProvider.GetInt(16), rowIndex), Read(row, 740866));
						// Each accepted backup type is registered in Options.TypeFlags with false,
						// unless it is already present.
						if (!SelfInstanceHolder045.Contains(Options.TypeFlags, Read(row, 739741)))
						{
							SelfInstanceHolder112.Add(Options.TypeFlags, Read(row, 739741), false);
						}
					}
				}
			}

			// Only the first cache record is read, and only when there is at least one.
			if (Store.FillRecordMaps(ref rows, Str(740824), Str(778395), "", false) && ListCounter.Count(rows) > 0)
			{
				row = (Hashtable)ListAccess.Get(rows, 0);
				SelfInstanceHolder302.SetText(cachePathBox, Read(row, 740773));
			}

			// This notice is sent whenever any step above left incremental mode off.
			if (!Options.IncrementalMode)
			{
				string notice = Str(740740);
				Store.OpenConnection(notice);
			}

			// EnableCheckBox is unchecked when incremental mode is still on and the report mode is
			// key 779439's string.
			if (SelfInstanceHolder312.IsChecked(EnableCheckBox))
			{
				if (Options.IncrementalMode)
				{
					if (StringEquality.AreEqual(Options.ReportMode, Str(779439)))
					{
						SelfInstanceHolder294.SetChecked(EnableCheckBox, false);
					}
				}
			}
		}
		catch (Exception ex)
		{
			// Any exception in any section ends the load here: the message text plus the formatted
			// exception is shown, and false is returned. Values already applied are not rolled
			// back.
			MessageDisplay.Show(StringAppender.Concat(Str(740687), ExceptionFormatter.Format(ex)), Str(740636), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.GetInt(14));
			return false;
		}

		// Reached only when every section ran without an exception, even if individual checks
		// turned incremental mode off.
		return true;
	}
}
