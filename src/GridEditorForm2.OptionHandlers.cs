/*
 * Handles change, click, leave and cell-edit events for the option controls of GridEditorForm2,
 * turning each control's current state into a text value that is passed to ValidateEntry along
 * with a string-table key for that control. Several handlers also update the shared Options
 * object. When the report mode or the new value meets a condition set by the handler, most of them
 * run the same block, which sets Options.IncrementalMode and the IncrementalModeRadio and
 * DefaultRadio buttons. Most handlers return at once while isLoading2 is set, so nothing is
 * recorded then; OnItemCheck, OnIntervalChanged, OnPathLeave and OnNameLeave have no such guard.
 * Branches are written as an int flag set to 0 when the tested condition holds and 1 otherwise,
 * then tested against 0.
 */
using System;
using System.Windows.Forms;

internal sealed partial class GridEditorForm2 : Form
{
	/// <summary>
	/// Records the checked state of one list item as an integer flag turned into text. The item
	/// index from ItemCheckIndex.uiy selects both the key passed to ValidateEntry and, for item 3,
	/// the scheduler group.
	/// </summary>
	private void OnItemCheck(object b, ItemCheckEventArgs d)
	{
		// The flag starts at ohc(1) and becomes ohc(3) only when the text of rkw's result for this
		// event equals string-table entry 716358.
		int num = ConstantProvider.ohc(1);
		int num2;
		if (StringEquality.pmg(SelfInstanceHolder313.rkw(d).ToString(), StringTable.GetString(716358)))
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if (num2 == 0)
		{
			num = ConstantProvider.ohc(3);
		}
		// Only indexes 0 to 3 are handled; any other index records nothing and leaves Options
		// untouched.
		int num3 = ItemCheckIndex.uiy(d);
		if (num3 == 0)
		{
			// IntToString.pvz takes the flag by ref and produces the text that is recorded for
			// item 0.
			this.ValidateEntry(IntToString.pvz(ref num), StringTable.GetString(716350), ConstantProvider.ohc(1) != 0);
		}
		else if (num3 == 1)
		{
			this.ValidateEntry(IntToString.pvz(ref num), StringTable.GetString(716223), ConstantProvider.ohc(1) != 0);
		}
		else if (num3 == 2)
		{
			this.ValidateEntry(IntToString.pvz(ref num), StringTable.GetString(713706), ConstantProvider.ohc(1) != 0);
		}
		else if (num3 == 3)
		{
			this.ValidateEntry(IntToString.pvz(ref num), StringTable.GetString(713644), ConstantProvider.ohc(1) != 0);
			// Item 3 also drives the scheduler group: it is enabled and Options.SchedulerEnabled set only when
			// the flag is not ohc(3).
			if (num != ConstantProvider.ohc(3))
			{
				this.Options.SchedulerEnabled = ConstantProvider.ohc(1) != 0;
				SelfInstanceHolder303.rkc(this.SchedulerGroupBox, ConstantProvider.ohc(1) != 0);
			}
			else
			{
				this.Options.SchedulerEnabled = ConstantProvider.ohc(3) != 0;
				SelfInstanceHolder303.rkc(this.SchedulerGroupBox, ConstantProvider.ohc(3) != 0);
			}
		}
	}

	/// <summary>
	/// Records which of the three mode radios is selected, using text entries that belong to this
	/// handler; it changes nothing in Options.
	/// </summary>
	private void OnPreviewClick(object b, EventArgs d)
	{
		string text = "";
		int num;
		// While isLoading2 is true the handler returns before reading any control.
		if (this.isLoading2)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		if (num == 0)
		{
			return;
		}
		int num2;
		// The radios are tested in the order first, second, third, and the first one that ruj
		// reports wins. If none does, text keeps its empty initial value and the empty string is
		// still recorded.
		if (SelfInstanceHolder436.ruj(this.ModeFirstRadio))
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if (num2 == 0)
		{
			text = StringTable.GetString(713542);
		}
		else
		{
			int num3;
			if (SelfInstanceHolder436.ruj(this.ModeSecondRadio))
			{
				num3 = 0;
			}
			else
			{
				num3 = 1;
			}
			if (num3 == 0)
			{
				text = StringTable.GetString(713469);
			}
			else
			{
				int num4;
				if (SelfInstanceHolder436.ruj(this.ModeThirdRadio))
				{
					num4 = 0;
				}
				else
				{
					num4 = 1;
				}
				if (num4 == 0)
				{
					text = StringTable.GetString(713467);
				}
			}
		}
		// Entry 713465 is the key this handler uses, and the flag argument is ohc(1) != 0, as in
		// every handler here except the grid edit handler.
		this.ValidateEntry(text, StringTable.GetString(713465), ConstantProvider.ohc(1) != 0);
	}

	/// <summary>
	/// Follows the same pattern as OnPreviewClick, with its own text entries and its own key,
	/// 713431.
	/// </summary>
	private void OnApplyClick(object b, EventArgs d)
	{
		string text = "";
		int num;
		if (this.isLoading2)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		if (num == 0)
		{
			return;
		}
		int num2;
		if (SelfInstanceHolder436.ruj(this.ModeFirstRadio))
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if (num2 == 0)
		{
			text = StringTable.GetString(713446);
		}
		else
		{
			int num3;
			if (SelfInstanceHolder436.ruj(this.ModeSecondRadio))
			{
				num3 = 0;
			}
			else
			{
				num3 = 1;
			}
			if (num3 == 0)
			{
				text = StringTable.GetString(713435);
			}
			else
			{
				int num4;
				if (SelfInstanceHolder436.ruj(this.ModeThirdRadio))
				{
					num4 = 0;
				}
				else
				{
					num4 = 1;
				}
				if (num4 == 0)
				{
					text = StringTable.GetString(713433);
				}
			}
		}
		this.ValidateEntry(text, StringTable.GetString(713431), ConstantProvider.ohc(1) != 0);
	}

	/// <summary>
	/// Follows the same pattern as OnPreviewClick, with its own text entries and its own key,
	/// 713401.
	/// </summary>
	private void OnRestoreClick(object b, EventArgs d)
	{
		string text = "";
		int num;
		if (this.isLoading2)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		if (num == 0)
		{
			return;
		}
		int num2;
		if (SelfInstanceHolder436.ruj(this.ModeFirstRadio))
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if (num2 == 0)
		{
			text = StringTable.GetString(713412);
		}
		else
		{
			int num3;
			if (SelfInstanceHolder436.ruj(this.ModeSecondRadio))
			{
				num3 = 0;
			}
			else
			{
				num3 = 1;
			}
			if (num3 == 0)
			{
				text = StringTable.GetString(713410);
			}
			else
			{
				int num4;
				if (SelfInstanceHolder436.ruj(this.ModeThirdRadio))
				{
					num4 = 0;
				}
				else
				{
					num4 = 1;
				}
				if (num4 == 0)
				{
					text = StringTable.GetString(713403);
				}
			}
		}
		this.ValidateEntry(text, StringTable.GetString(713401), ConstantProvider.ohc(1) != 0);
	}

	/// <summary>
	/// Records the state of EnableCheckBox as one of two text entries. It can also move Options
	/// into incremental mode when the report mode matches.
	/// </summary>
	private void OnFilterChanged(object b, EventArgs d)
	{
		string text = "";
		int num;
		if (this.isLoading2)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		if (num == 0)
		{
			return;
		}
		int num2;
		// rku returning false gives entry 713360, and returning true gives entry 655527.
		if (!SelfInstanceHolder312.rku(this.EnableCheckBox))
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if (num2 == 0)
		{
			text = StringTable.GetString(713360);
		}
		else
		{
			text = StringTable.GetString(655527);
		}
		int num3;
		// Both tests must pass for the block below to run. ReportMode must equal entry 655525, and
		// text must match entry 655527, which it holds after the branch where rku returned true.
		if (StringEquality.pmg(this.Options.ReportMode, StringTable.GetString(655525)))
		{
			num3 = 0;
		}
		else
		{
			num3 = 1;
		}
		if (num3 == 0)
		{
			int num4;
			if (StringComparer2.pho(text, StringTable.GetString(655527)))
			{
				num4 = 0;
			}
			else
			{
				num4 = 1;
			}
			if (num4 == 0)
			{
				this.Options.IncrementalMode = ConstantProvider.ohc(1) != 0;
				SelfInstanceHolder445.rvb(this.IncrementalModeRadio, ConstantProvider.ohc(1) != 0);
				SelfInstanceHolder445.rvb(this.DefaultRadio, ConstantProvider.ohc(3) != 0);
			}
		}
		// The value is recorded after any Options change above, so it is recorded whether or not
		// the mode switched.
		this.ValidateEntry(text, StringTable.GetString(655488), ConstantProvider.ohc(1) != 0);
	}

	/// <summary>
	/// Enables or disables DetailsGroupBox from the combo box index and records that index as text.
	/// </summary>
	private void OnIntervalChanged(object b, EventArgs d)
	{
		// Index 0 calls rkc with ohc(1) != 0, and every other index, including -1, calls it with
		// ohc(3) != 0.
		if (SelfInstanceHolder424.rtl(this.IntervalComboBox) == 0)
		{
			SelfInstanceHolder303.rkc(this.DetailsGroupBox, ConstantProvider.ohc(1) != 0);
			int num;
			// Each branch compares ReportMode with its own entry, 655431 or 655415, so whether the
			// block runs depends on both the index and the mode.
			if (StringEquality.pmg(this.Options.ReportMode, StringTable.GetString(655431)))
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			if (num == 0)
			{
				this.Options.IncrementalMode = ConstantProvider.ohc(1) != 0;
				SelfInstanceHolder445.rvb(this.IncrementalModeRadio, ConstantProvider.ohc(1) != 0);
				SelfInstanceHolder445.rvb(this.DefaultRadio, ConstantProvider.ohc(3) != 0);
			}
		}
		else
		{
			SelfInstanceHolder303.rkc(this.DetailsGroupBox, ConstantProvider.ohc(3) != 0);
			int num2;
			if (StringEquality.pmg(this.Options.ReportMode, StringTable.GetString(655415)))
			{
				num2 = 0;
			}
			else
			{
				num2 = 1;
			}
			if (num2 == 0)
			{
				this.Options.IncrementalMode = ConstantProvider.ohc(1) != 0;
				SelfInstanceHolder445.rvb(this.IncrementalModeRadio, ConstantProvider.ohc(1) != 0);
				SelfInstanceHolder445.rvb(this.DefaultRadio, ConstantProvider.ohc(3) != 0);
			}
		}
		// The index is read from the combo box again rather than reused from the test above, and
		// is passed by ref to pvz for conversion.
		int num3 = SelfInstanceHolder424.rtl(this.IntervalComboBox);
		this.ValidateEntry(IntToString.pvz(ref num3), StringTable.GetString(655412), ConstantProvider.ohc(1) != 0);
	}

	/// <summary>
	/// Parses the text of PathTextBox as a float, resets bad input and stores the result in
	/// Options.SegmentLength.
	/// </summary>
	private void OnPathLeave(object b, EventArgs d)
	{
		// A value equal to ohe(0) shows a message box and writes entry 657401 into the box. Each
		// later ParseFloat call reads the text again, so the checks below all see the reset value.
		if (NumberParser2.ParseFloat(SelfInstanceHolder324.rls(this.PathTextBox)) == ConstantProvider.ohe(0))
		{
			MessageDisplay.qef(StringTable.GetString(655394), StringTable.GetString(657407), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
			SelfInstanceHolder302.rka(this.PathTextBox, StringTable.GetString(657401));
		}
		int num;
		// Under the mode in entry 657399, any value other than ohe(4) or ohe(27) switches the
		// options into incremental mode.
		if (StringEquality.pmg(this.Options.ReportMode, StringTable.GetString(657399)))
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		if (num == 0 && NumberParser2.ParseFloat(SelfInstanceHolder324.rls(this.PathTextBox)) != ConstantProvider.ohe(4) && NumberParser2.ParseFloat(SelfInstanceHolder324.rls(this.PathTextBox)) != ConstantProvider.ohe(27))
		{
			this.Options.IncrementalMode = ConstantProvider.ohc(1) != 0;
			SelfInstanceHolder445.rvb(this.IncrementalModeRadio, ConstantProvider.ohc(1) != 0);
			SelfInstanceHolder445.rvb(this.DefaultRadio, ConstantProvider.ohc(3) != 0);
		}
		int num2;
		// Under the mode in entry 657396, the only value that leaves the mode unchanged is ohe(1).
		// The two tests are independent, so the block can run twice on one leave event.
		if (StringEquality.pmg(this.Options.ReportMode, StringTable.GetString(657396)))
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if (num2 == 0 && NumberParser2.ParseFloat(SelfInstanceHolder324.rls(this.PathTextBox)) != ConstantProvider.ohe(1))
		{
			this.Options.IncrementalMode = ConstantProvider.ohc(1) != 0;
			SelfInstanceHolder445.rvb(this.IncrementalModeRadio, ConstantProvider.ohc(1) != 0);
			SelfInstanceHolder445.rvb(this.DefaultRadio, ConstantProvider.ohc(3) != 0);
		}
		// The text is recorded before SegmentLength is set from it, so both see the same post-reset value.
		this.ValidateEntry(SelfInstanceHolder324.rls(this.PathTextBox), StringTable.GetString(657393), ConstantProvider.ohc(1) != 0);
		this.Options.SegmentLength = NumberParser2.ParseFloat(SelfInstanceHolder324.rls(this.PathTextBox));
	}

	/// <summary>
	/// Records whether the daily or weekly schedule radio is selected. When the daily text was
	/// chosen, it may switch into incremental mode depending on ReportMode and UseAlternate.
	/// </summary>
	private void OnDailyChecked(object b, EventArgs d)
	{
		string text = "";
		int num;
		if (this.isLoading2)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		if (num == 0)
		{
			return;
		}
		int num2;
		// The daily radio is tested first. If neither radio is selected, text stays empty and the
		// empty string is recorded.
		if (SelfInstanceHolder436.ruj(this.ScheduleDailyRadio))
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if (num2 == 0)
		{
			text = StringTable.GetString(657383);
		}
		else
		{
			int num3;
			if (SelfInstanceHolder436.ruj(this.ScheduleWeeklyRadio))
			{
				num3 = 0;
			}
			else
			{
				num3 = 1;
			}
			if (num3 == 0)
			{
				text = StringTable.GetString(657374);
			}
		}
		this.ValidateEntry(text, StringTable.GetString(657372), ConstantProvider.ohc(1) != 0);
		int num4;
		// The switch is only considered when text matches entry 657383, which is the text assigned
		// when the daily radio was selected.
		if (StringComparer2.pho(text, StringTable.GetString(657383)))
		{
			num4 = 0;
		}
		else
		{
			num4 = 1;
		}
		if (num4 == 0)
		{
			// The switch happens in one mode only while UseAlternate is false, and in the second mode
			// regardless of UseAlternate.
			if ((StringEquality.pmg(this.Options.ReportMode, StringTable.GetString(657353)) && !this.Options.UseAlternate) || StringEquality.pmg(this.Options.ReportMode, StringTable.GetString(657350)))
			{
				this.Options.IncrementalMode = ConstantProvider.ohc(1) != 0;
				SelfInstanceHolder445.rvb(this.IncrementalModeRadio, ConstantProvider.ohc(1) != 0);
				SelfInstanceHolder445.rvb(this.DefaultRadio, ConstantProvider.ohc(3) != 0);
			}
		}
	}

	/// <summary>
	/// Follows the same rules as OnDailyChecked with its own entries. The switch is considered only
	/// when text matches entry 657325, the text chosen here when the daily radio is selected.
	/// </summary>
	private void OnWeeklyChecked(object b, EventArgs d)
	{
		string text = "";
		int num;
		if (this.isLoading2)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		if (num == 0)
		{
			return;
		}
		int num2;
		if (SelfInstanceHolder436.ruj(this.ScheduleDailyRadio))
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if (num2 == 0)
		{
			text = StringTable.GetString(657325);
		}
		else
		{
			int num3;
			if (SelfInstanceHolder436.ruj(this.ScheduleWeeklyRadio))
			{
				num3 = 0;
			}
			else
			{
				num3 = 1;
			}
			if (num3 == 0)
			{
				text = StringTable.GetString(656938);
			}
		}
		this.ValidateEntry(text, StringTable.GetString(656936), ConstantProvider.ohc(1) != 0);
		int num4;
		if (StringComparer2.pho(text, StringTable.GetString(657325)))
		{
			num4 = 0;
		}
		else
		{
			num4 = 1;
		}
		if (num4 == 0)
		{
			// One mode entry, 656917, applies only while UseAlternate is false, and the other,
			// 656914, applies whatever UseAlternate holds.
			if ((StringEquality.pmg(this.Options.ReportMode, StringTable.GetString(656917)) && !this.Options.UseAlternate) || StringEquality.pmg(this.Options.ReportMode, StringTable.GetString(656914)))
			{
				this.Options.IncrementalMode = ConstantProvider.ohc(1) != 0;
				SelfInstanceHolder445.rvb(this.IncrementalModeRadio, ConstantProvider.ohc(1) != 0);
				SelfInstanceHolder445.rvb(this.DefaultRadio, ConstantProvider.ohc(3) != 0);
			}
		}
	}

	/// <summary>
	/// Parses NameTextBox as a float, resets input that equals ohe(0), records the text and stores
	/// the number in Options.MinimumRemainder.
	/// </summary>
	private void OnNameLeave(object b, EventArgs d)
	{
		// On ohe(0) the message box is shown and entry 656823 is written into the box. The lines
		// below parse the box again, so they see the reset text.
		if (NumberParser2.ParseFloat(SelfInstanceHolder324.rls(this.NameTextBox)) == ConstantProvider.ohe(0))
		{
			MessageDisplay.qef(StringTable.GetString(656886), StringTable.GetString(656853), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
			SelfInstanceHolder302.rka(this.NameTextBox, StringTable.GetString(656823));
		}
		// The text is recorded before the value is parsed and stored, and both use the text as it
		// is after any reset.
		this.ValidateEntry(SelfInstanceHolder324.rls(this.NameTextBox), StringTable.GetString(656819), ConstantProvider.ohc(1) != 0);
		// MinimumRemainder is stored before the comparison below; any value other than ohe(2) marks the options
		// modified and switches to incremental mode, whatever the current mode.
		this.Options.MinimumRemainder = NumberParser2.ParseFloat(SelfInstanceHolder324.rls(this.NameTextBox));
		if (NumberParser2.ParseFloat(SelfInstanceHolder324.rls(this.NameTextBox)) != ConstantProvider.ohe(2))
		{
			this.Options.IncrementalMode = ConstantProvider.ohc(1) != 0;
			SelfInstanceHolder445.rvb(this.IncrementalModeRadio, ConstantProvider.ohc(1) != 0);
			SelfInstanceHolder445.rvb(this.DefaultRadio, ConstantProvider.ohc(3) != 0);
		}
	}

	/// <summary>
	/// Records which retention radio is selected and switches to incremental mode only when the
	/// None radio supplied the text.
	/// </summary>
	private void OnRetentionNoneChecked(object b, EventArgs d)
	{
		string text = "";
		int num;
		if (this.isLoading2)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		if (num == 0)
		{
			return;
		}
		int num2;
		// The radios are tested in the order None, Days, Count, and the first selected one wins.
		// With none selected, an empty string is recorded.
		if (SelfInstanceHolder436.ruj(this.RetentionNoneRadio))
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if (num2 == 0)
		{
			text = StringTable.GetString(656795);
		}
		else
		{
			int num3;
			if (SelfInstanceHolder436.ruj(this.RetentionDaysRadio))
			{
				num3 = 0;
			}
			else
			{
				num3 = 1;
			}
			if (num3 == 0)
			{
				text = StringTable.GetString(656793);
			}
			else
			{
				int num4;
				if (SelfInstanceHolder436.ruj(this.RetentionCountRadio))
				{
					num4 = 0;
				}
				else
				{
					num4 = 1;
				}
				if (num4 == 0)
				{
					text = StringTable.GetString(656791);
				}
			}
		}
		this.ValidateEntry(text, StringTable.GetString(656789), ConstantProvider.ohc(1) != 0);
		int num5;
		// Entry 656795 is the text chosen for RetentionNoneRadio, so selecting Days or Count
		// leaves Options unchanged here.
		if (StringComparer2.pho(text, StringTable.GetString(656795)))
		{
			num5 = 0;
		}
		else
		{
			num5 = 1;
		}
		if (num5 == 0)
		{
			this.Options.IncrementalMode = ConstantProvider.ohc(1) != 0;
			SelfInstanceHolder445.rvb(this.IncrementalModeRadio, ConstantProvider.ohc(1) != 0);
			SelfInstanceHolder445.rvb(this.DefaultRadio, ConstantProvider.ohc(3) != 0);
		}
	}

	/// <summary>
	/// Follows the same pattern as OnRetentionNoneChecked with its own entries. The switch depends
	/// on the None-radio text 656709, not on the Days radio this handler is named for.
	/// </summary>
	private void OnRetentionDaysChecked(object b, EventArgs d)
	{
		string text = "";
		int num;
		if (this.isLoading2)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		if (num == 0)
		{
			return;
		}
		int num2;
		if (SelfInstanceHolder436.ruj(this.RetentionNoneRadio))
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if (num2 == 0)
		{
			text = StringTable.GetString(656709);
		}
		else
		{
			int num3;
			if (SelfInstanceHolder436.ruj(this.RetentionDaysRadio))
			{
				num3 = 0;
			}
			else
			{
				num3 = 1;
			}
			if (num3 == 0)
			{
				text = StringTable.GetString(656679);
			}
			else
			{
				int num4;
				if (SelfInstanceHolder436.ruj(this.RetentionCountRadio))
				{
					num4 = 0;
				}
				else
				{
					num4 = 1;
				}
				if (num4 == 0)
				{
					text = StringTable.GetString(656677);
				}
			}
		}
		this.ValidateEntry(text, StringTable.GetString(656675), ConstantProvider.ohc(1) != 0);
		int num5;
		if (StringComparer2.pho(text, StringTable.GetString(656709)))
		{
			num5 = 0;
		}
		else
		{
			num5 = 1;
		}
		if (num5 == 0)
		{
			this.Options.IncrementalMode = ConstantProvider.ohc(1) != 0;
			SelfInstanceHolder445.rvb(this.IncrementalModeRadio, ConstantProvider.ohc(1) != 0);
			SelfInstanceHolder445.rvb(this.DefaultRadio, ConstantProvider.ohc(3) != 0);
		}
	}

	/// <summary>
	/// Follows the same pattern as OnRetentionNoneChecked with its own entries. The switch depends
	/// on the None-radio text 656662.
	/// </summary>
	private void OnRetentionCountChecked(object b, EventArgs d)
	{
		string text = "";
		int num;
		if (this.isLoading2)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		if (num == 0)
		{
			return;
		}
		int num2;
		if (SelfInstanceHolder436.ruj(this.RetentionNoneRadio))
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if (num2 == 0)
		{
			text = StringTable.GetString(656662);
		}
		else
		{
			int num3;
			if (SelfInstanceHolder436.ruj(this.RetentionDaysRadio))
			{
				num3 = 0;
			}
			else
			{
				num3 = 1;
			}
			if (num3 == 0)
			{
				text = StringTable.GetString(656637);
			}
			else
			{
				int num4;
				if (SelfInstanceHolder436.ruj(this.RetentionCountRadio))
				{
					num4 = 0;
				}
				else
				{
					num4 = 1;
				}
				if (num4 == 0)
				{
					text = StringTable.GetString(656635);
				}
			}
		}
		this.ValidateEntry(text, StringTable.GetString(656633), ConstantProvider.ohc(1) != 0);
		int num5;
		if (StringComparer2.pho(text, StringTable.GetString(656662)))
		{
			num5 = 0;
		}
		else
		{
			num5 = 1;
		}
		if (num5 == 0)
		{
			this.Options.IncrementalMode = ConstantProvider.ohc(1) != 0;
			SelfInstanceHolder445.rvb(this.IncrementalModeRadio, ConstantProvider.ohc(1) != 0);
			SelfInstanceHolder445.rvb(this.DefaultRadio, ConstantProvider.ohc(3) != 0);
		}
	}

	/// <summary>
	/// Normalises the edited HistoryGrid cell, records it under a key chosen by its position, and
	/// rechecks fixed cells to decide whether to switch to incremental mode.
	/// </summary>
	private void OnRuleCellEndEdit(object b, DataGridViewCellEventArgs d)
	{
		string text = "";
		int num;
		if (this.isLoading2)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		if (num == 0)
		{
			return;
		}
		int num2;
		// A null cell value leaves text empty. Otherwise the value is turned into a string and
		// trimmed by StringTrimmer.pmy.
		if (CellValueReader.qjz(GridCellAccessor.qkb(this.HistoryGrid, CellArgsReader.tjh(d), CellColumnIndexer.tjf(d))) != null)
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if (num2 == 0)
		{
			text = StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(this.HistoryGrid, CellArgsReader.tjh(d), CellColumnIndexer.tjf(d)))));
		}
		// The trimmed text is parsed. A result equal to ohe(0) blanks the cell, and any other
		// result is written back in the form SelfInstanceHolder082.qsz gives it.
		float num3 = NumberParser2.ParseFloat(text);
		if (num3 == ConstantProvider.ohe(0))
		{
			CellWriter.sga(GridCellAccessor.qkb(this.HistoryGrid, CellArgsReader.tjh(d), CellColumnIndexer.tjf(d)), "");
		}
		else
		{
			CellWriter.sga(GridCellAccessor.qkb(this.HistoryGrid, CellArgsReader.tjh(d), CellColumnIndexer.tjf(d)), SelfInstanceHolder082.qsz(ref num3));
		}
		int num4;
		// Empty text is passed by ref to ApplyPlaceholder.epi with Options, entry 656540 and the
		// tjh(d) index, so text can come back filled in.
		if (StringComparer2.pho(text, ""))
		{
			num4 = 0;
		}
		else
		{
			num4 = 1;
		}
		if (num4 == 0)
		{
			ApplyPlaceholder.epi(this.Options, ref text, StringTable.GetString(656540), CellArgsReader.tjh(d));
		}
		// This write leaves the cell holding text, either the trimmed input or what epi put into
		// it, whatever the parse step wrote just before.
		CellWriter.sga(GridCellAccessor.qkb(this.HistoryGrid, CellArgsReader.tjh(d), CellColumnIndexer.tjf(d)), text);
		int num5;
		// Only edits where CellColumnIndexer.tjf returns 0 or ohc(3) are recorded and rechecked.
		// Edits at any other position stop after the cell write.
		if (CellColumnIndexer.tjf(d) == 0)
		{
			num5 = 0;
		}
		else
		{
			num5 = 1;
		}
		if (num5 == 0)
		{
			int num6;
			// For tjf(d) 0, the key depends on tjh(d): 0, ohc(3) and ohc(2) each have their own
			// entry. Other values record nothing but still reach the check below. These calls pass
			// ohc(3) != 0 as the flag, unlike the other handlers.
			if (CellArgsReader.tjh(d) == 0)
			{
				num6 = 0;
			}
			else
			{
				num6 = 1;
			}
			if (num6 == 0)
			{
				this.ValidateEntry(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(this.HistoryGrid, CellArgsReader.tjh(d), CellColumnIndexer.tjf(d))))), StringTable.GetString(656490), ConstantProvider.ohc(3) != 0);
			}
			else if (CellArgsReader.tjh(d) == ConstantProvider.ohc(3))
			{
				this.ValidateEntry(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(this.HistoryGrid, CellArgsReader.tjh(d), CellColumnIndexer.tjf(d))))), StringTable.GetString(656457), ConstantProvider.ohc(3) != 0);
			}
			else if (CellArgsReader.tjh(d) == ConstantProvider.ohc(2))
			{
				this.ValidateEntry(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(this.HistoryGrid, CellArgsReader.tjh(d), CellColumnIndexer.tjf(d))))), StringTable.GetString(662525), ConstantProvider.ohc(3) != 0);
			}
			int num7;
			// The three fixed cells read below are those qkb returns for second arguments ohc(1),
			// ohc(3) and ohc(2) with third argument ohc(1). The two ReportMode branches differ
			// only in the entry the last cell is compared with, 661800 or 661763.
			if (StringEquality.pmg(this.Options.ReportMode, StringTable.GetString(662505)))
			{
				num7 = 0;
			}
			else
			{
				num7 = 1;
			}
			if (num7 == 0)
			{
				// A match in any one of the three cells is enough to run the incremental block.
				if (StringComparer2.pho(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(this.HistoryGrid, ConstantProvider.ohc(1), ConstantProvider.ohc(1)))), StringTable.GetString(662417))
					|| StringComparer2.pho(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(this.HistoryGrid, ConstantProvider.ohc(3), ConstantProvider.ohc(1)))), StringTable.GetString(662394))
					|| StringComparer2.pho(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(this.HistoryGrid, ConstantProvider.ohc(2), ConstantProvider.ohc(1)))), StringTable.GetString(661800)))
				{
					this.Options.IncrementalMode = ConstantProvider.ohc(1) != 0;
					SelfInstanceHolder445.rvb(this.IncrementalModeRadio, ConstantProvider.ohc(1) != 0);
					SelfInstanceHolder445.rvb(this.DefaultRadio, ConstantProvider.ohc(3) != 0);
				}
			}
			else
			{
				if (StringComparer2.pho(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(this.HistoryGrid, ConstantProvider.ohc(1), ConstantProvider.ohc(1)))), StringTable.GetString(662417))
					|| StringComparer2.pho(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(this.HistoryGrid, ConstantProvider.ohc(3), ConstantProvider.ohc(1)))), StringTable.GetString(662394))
					|| StringComparer2.pho(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(this.HistoryGrid, ConstantProvider.ohc(2), ConstantProvider.ohc(1)))), StringTable.GetString(661763)))
				{
					this.Options.IncrementalMode = ConstantProvider.ohc(1) != 0;
					SelfInstanceHolder445.rvb(this.IncrementalModeRadio, ConstantProvider.ohc(1) != 0);
					SelfInstanceHolder445.rvb(this.DefaultRadio, ConstantProvider.ohc(3) != 0);
				}
			}
		}
		else if (CellColumnIndexer.tjf(d) == ConstantProvider.ohc(3))
		{
			// For tjf(d) equal to ohc(3), the same row-keyed recording applies with entries
			// 661754, 661728 and 661589. The recheck reads the cells with third argument ohc(3)
			// and does not depend on ReportMode.
			if (CellArgsReader.tjh(d) == 0)
			{
				this.ValidateEntry(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(this.HistoryGrid, CellArgsReader.tjh(d), CellColumnIndexer.tjf(d))))), StringTable.GetString(661754), ConstantProvider.ohc(3) != 0);
			}
			else if (CellArgsReader.tjh(d) == ConstantProvider.ohc(3))
			{
				this.ValidateEntry(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(this.HistoryGrid, CellArgsReader.tjh(d), CellColumnIndexer.tjf(d))))), StringTable.GetString(661728), ConstantProvider.ohc(3) != 0);
			}
			else if (CellArgsReader.tjh(d) == ConstantProvider.ohc(2))
			{
				this.ValidateEntry(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(this.HistoryGrid, CellArgsReader.tjh(d), CellColumnIndexer.tjf(d))))), StringTable.GetString(661589), ConstantProvider.ohc(3) != 0);
			}
			if (StringComparer2.pho(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(this.HistoryGrid, ConstantProvider.ohc(1), ConstantProvider.ohc(3)))), StringTable.GetString(661569))
				|| StringComparer2.pho(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(this.HistoryGrid, ConstantProvider.ohc(3), ConstantProvider.ohc(3)))), StringTable.GetString(662394))
				|| StringComparer2.pho(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(this.HistoryGrid, ConstantProvider.ohc(2), ConstantProvider.ohc(3)))), StringTable.GetString(661763)))
			{
				this.Options.IncrementalMode = ConstantProvider.ohc(1) != 0;
				SelfInstanceHolder445.rvb(this.IncrementalModeRadio, ConstantProvider.ohc(1) != 0);
				SelfInstanceHolder445.rvb(this.DefaultRadio, ConstantProvider.ohc(3) != 0);
			}
		}
	}
}
