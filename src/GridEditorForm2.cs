/*
 * Defines part of a WinForms form that keeps a lock-free multicast delegate field and repopulates
 * several dependent combo boxes when another combo's selected index changes. Each refresh handler
 * follows the same steps: it passes the target combo's item collection to rth, adds an empty
 * entry, picks one string array by the source combo's index, appends its strings, and then calls
 * ValidateEntry with the source combo's rls value and a table string. RefreshControlStates writes
 * grid header texts and sets column visibility and read-only flags. It then gates columns,
 * checkboxes and radios on Options rights, and resets every panel through ApplyPanelVisibility
 * before re-enabling FilterPanel.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

internal sealed partial class GridEditorForm2 : Form
{
	/// <summary>
	/// Callback type held in completionHandler; ApplyState adds handlers to it and ReplaceState
	/// removes them.
	/// </summary>
	internal delegate void BackupState();

	/// <summary>
	/// Multicast delegate that is only modified through compare-and-swap loops, so concurrent adds
	/// and removes do not lose each other's changes.
	/// </summary>
	private BackupState completionHandler;

	/// <summary>
	/// Adds b without locking: it combines against a snapshot and retries if another thread
	/// replaced the field in between. If the field is null, Delegate.Combine yields b itself.
	/// </summary>
	internal void ApplyState(BackupState b)
	{
		BackupState current = completionHandler;
		BackupState original;
		do
		{
			original = current;
			BackupState combined = (BackupState)Delegate.Combine(original, b);
			// CompareExchange stores combined only if the field still holds original, and it
			// always returns the value it found, which becomes the next snapshot.
			current = Interlocked.CompareExchange(ref completionHandler, combined, original);
		}
		while ((object)current != (object)original);
	}

	/// <summary>
	/// Removes b with the same retry loop as ApplyState. Delegate.Remove drops the last occurrence
	/// of b's invocation list, returns the input unchanged if b is absent, and yields null when
	/// nothing remains.
	/// </summary>
	internal void ReplaceState(BackupState b)
	{
		BackupState current = completionHandler;
		BackupState original;
		do
		{
			original = current;
			BackupState removed = (BackupState)Delegate.Remove(original, b);
			// The loop ends when the returned value is the snapshot used. The object casts force a
			// reference comparison, because delegate == compares invocation lists rather than
			// identity.
			current = Interlocked.CompareExchange(ref completionHandler, removed, original);
		}
		while ((object)current != (object)original);
	}

	/// <summary>
	/// isLoading2 is raised before setup and stays raised here; RefreshControlStates lowers it only
	/// after LoadGridConfiguration. entries is created before oef() so the setup calls never see a
	/// null list.
	/// </summary>
	internal GridEditorForm2()
	{
		isLoading2 = true;
		entries = new List<GridRow>();
		oef();
		// Passes dataGrid and a cell-formatting handler that wraps AutoSizeColumn to chi.uim.
		chi.uim(dataGrid, new DataGridViewCellFormattingEventHandler(AutoSizeColumn));
		nxx();
	}

	private void OnExportClick(object b, EventArgs d)
	{
		// Validates DestinationCombo's current rls value under table key 475883, with the flag set
		// to true.
		ValidateEntry(SelfInstanceHolder324.rls(DestinationCombo), StringTable.GetString(475883), true);
	}

	/// <summary>
	/// Rebuilds DestinationCombo's items from ModeCombo's selected index. Indexes 1 and 2 share the
	/// eight-item list, and 3 to 8 map to array2 to array7. Any other index leaves only the empty
	/// entry, and rtr is skipped.
	/// </summary>
	private void RefreshColumnOptions(object b, EventArgs d)
	{
		string[] array = new string[8]
		{
			StringTable.GetString(480284), StringTable.GetString(486389), StringTable.GetString(486376), StringTable.GetString(486357),
			StringTable.GetString(486340), StringTable.GetString(487107), StringTable.GetString(487074), StringTable.GetString(487058)
		};
		string[] array2 = new string[3]
		{
			StringTable.GetString(486985), StringTable.GetString(486973), StringTable.GetString(486951)
		};
		string[] array3 = new string[2]
		{
			StringTable.GetString(487016), StringTable.GetString(487004)
		};
		string[] array4 = new string[3]
		{
			StringTable.GetString(573602), StringTable.GetString(573582), StringTable.GetString(573569)
		};
		string[] array5 = new string[4]
		{
			StringTable.GetString(486932), StringTable.GetString(572518), StringTable.GetString(573738), StringTable.GetString(573616)
		};
		string[] array6 = new string[2]
		{
			StringTable.GetString(487042), StringTable.GetString(487026)
		};
		string[] array7 = new string[3]
		{
			StringTable.GetString(573548), StringTable.GetString(573529), StringTable.GetString(573518)
		};
		string[] array8 = null;
		SelfInstanceHolder422.rth(SelfInstanceHolder421.rtf(DestinationCombo));
		// The empty entry is added before any list strings, so it is always item 0. For example,
		// index 4 selects array3 and gives three items: empty plus two.
		SelfInstanceHolder423.rtj(SelfInstanceHolder421.rtf(DestinationCombo), string.Empty);
		if (SelfInstanceHolder424.rtl(ModeCombo) == 1 || SelfInstanceHolder424.rtl(ModeCombo) == 2)
		{
			// Each selected array passes through rtn, and the result is cast back to string[]
			// before use.
			array8 = (string[])SelfInstanceHolder425.rtn(array);
		}
		else if (SelfInstanceHolder424.rtl(ModeCombo) == 3)
		{
			array8 = (string[])SelfInstanceHolder425.rtn(array2);
		}
		else if (SelfInstanceHolder424.rtl(ModeCombo) == 4)
		{
			array8 = (string[])SelfInstanceHolder425.rtn(array3);
		}
		else if (SelfInstanceHolder424.rtl(ModeCombo) == 5)
		{
			array8 = (string[])SelfInstanceHolder425.rtn(array4);
		}
		else if (SelfInstanceHolder424.rtl(ModeCombo) == 6)
		{
			array8 = (string[])SelfInstanceHolder425.rtn(array5);
		}
		else if (SelfInstanceHolder424.rtl(ModeCombo) == 7)
		{
			array8 = (string[])SelfInstanceHolder425.rtn(array6);
		}
		else if (SelfInstanceHolder424.rtl(ModeCombo) == 8)
		{
			array8 = (string[])SelfInstanceHolder425.rtn(array7);
		}
		// array8 stays null for indexes 0 and anything above 8, so the loop and the rtr call run
		// only when a list was chosen.
		if (array8 != null)
		{
			for (int i = 0; i < array8.Length; i++)
			{
				SelfInstanceHolder423.rtj(SelfInstanceHolder421.rtf(DestinationCombo), array8[i]);
			}
			SelfInstanceHolder427.rtr(DestinationCombo, SelfInstanceHolder426.rtp(SelfInstanceHolder421.rtf(DestinationCombo)));
		}
		// Runs whether or not a list was loaded, using ModeCombo's rls value and key 573479.
		ValidateEntry(SelfInstanceHolder324.rls(ModeCombo), StringTable.GetString(573479), true);
	}

	/// <summary>
	/// Rebuilds SourceCombo from FrequencyCombo's index: index n from 1 to 12 selects
	/// TextTables.Strings(n+13). For example, index 5 gives Strings18. A new TextTables is built on
	/// each call.
	/// </summary>
	private void OnSourceChanged(object b, EventArgs d)
	{
		TextTables obj = new TextTables();
		string[] array = null;
		SelfInstanceHolder422.rth(SelfInstanceHolder421.rtf(SourceCombo));
		SelfInstanceHolder423.rtj(SelfInstanceHolder421.rtf(SourceCombo), string.Empty);
		if (SelfInstanceHolder424.rtl(FrequencyCombo) == 1)
		{
			array = (string[])SelfInstanceHolder425.rtn(obj.Strings14);
		}
		else if (SelfInstanceHolder424.rtl(FrequencyCombo) == 2)
		{
			array = (string[])SelfInstanceHolder425.rtn(obj.Strings15);
		}
		else if (SelfInstanceHolder424.rtl(FrequencyCombo) == 3)
		{
			array = (string[])SelfInstanceHolder425.rtn(obj.Strings16);
		}
		else if (SelfInstanceHolder424.rtl(FrequencyCombo) == 4)
		{
			array = (string[])SelfInstanceHolder425.rtn(obj.Strings17);
		}
		else if (SelfInstanceHolder424.rtl(FrequencyCombo) == 5)
		{
			array = (string[])SelfInstanceHolder425.rtn(obj.Strings18);
		}
		else if (SelfInstanceHolder424.rtl(FrequencyCombo) == 6)
		{
			array = (string[])SelfInstanceHolder425.rtn(obj.Strings19);
		}
		else if (SelfInstanceHolder424.rtl(FrequencyCombo) == 7)
		{
			array = (string[])SelfInstanceHolder425.rtn(obj.Strings20);
		}
		else if (SelfInstanceHolder424.rtl(FrequencyCombo) == 8)
		{
			array = (string[])SelfInstanceHolder425.rtn(obj.Strings21);
		}
		else if (SelfInstanceHolder424.rtl(FrequencyCombo) == 9)
		{
			array = (string[])SelfInstanceHolder425.rtn(obj.Strings22);
		}
		else if (SelfInstanceHolder424.rtl(FrequencyCombo) == 10)
		{
			array = (string[])SelfInstanceHolder425.rtn(obj.Strings23);
		}
		else if (SelfInstanceHolder424.rtl(FrequencyCombo) == 11)
		{
			array = (string[])SelfInstanceHolder425.rtn(obj.Strings24);
		}
		else if (SelfInstanceHolder424.rtl(FrequencyCombo) == 12)
		{
			array = (string[])SelfInstanceHolder425.rtn(obj.Strings25);
		}
		if (array != null)
		{
			for (int i = 0; i < array.Length; i++)
			{
				SelfInstanceHolder423.rtj(SelfInstanceHolder421.rtf(SourceCombo), array[i]);
			}
			SelfInstanceHolder427.rtr(SourceCombo, SelfInstanceHolder426.rtp(SelfInstanceHolder421.rtf(SourceCombo)));
		}
		// ValidateEntry runs before Options.Culture is updated, so anything it reads from
		// Options.Culture still holds the previous value.
		ValidateEntry(SelfInstanceHolder324.rls(FrequencyCombo), StringTable.GetString(575397), true);
		// Options.Culture is set even when the index matched no list and SourceCombo holds only
		// its empty entry.
		Options.Culture = SelfInstanceHolder324.rls(FrequencyCombo);
	}

	/// <summary>
	/// Rebuilds TypeCombo from PeriodCombo's index: index n from 2 to 13 selects Strings(n−1), so
	/// index 13 gives Strings12. Indexes 0 and 1 match nothing and leave only the empty entry.
	/// </summary>
	private void OnPeriodChanged(object b, EventArgs d)
	{
		TextTables bn = new TextTables();
		string[] array = null;
		SelfInstanceHolder422.rth(SelfInstanceHolder421.rtf(TypeCombo));
		SelfInstanceHolder423.rtj(SelfInstanceHolder421.rtf(TypeCombo), string.Empty);
		if (SelfInstanceHolder424.rtl(PeriodCombo) == 2)
		{
			array = (string[])SelfInstanceHolder425.rtn(bn.Strings01);
		}
		else if (SelfInstanceHolder424.rtl(PeriodCombo) == 3)
		{
			array = (string[])SelfInstanceHolder425.rtn(bn.Strings02);
		}
		else if (SelfInstanceHolder424.rtl(PeriodCombo) == 4)
		{
			array = (string[])SelfInstanceHolder425.rtn(bn.Strings03);
		}
		else if (SelfInstanceHolder424.rtl(PeriodCombo) == 5)
		{
			array = (string[])SelfInstanceHolder425.rtn(bn.Strings04);
		}
		else if (SelfInstanceHolder424.rtl(PeriodCombo) == 6)
		{
			array = (string[])SelfInstanceHolder425.rtn(bn.Strings05);
		}
		else if (SelfInstanceHolder424.rtl(PeriodCombo) == 7)
		{
			array = (string[])SelfInstanceHolder425.rtn(bn.Strings06);
		}
		else if (SelfInstanceHolder424.rtl(PeriodCombo) == 8)
		{
			array = (string[])SelfInstanceHolder425.rtn(bn.Strings07);
		}
		else if (SelfInstanceHolder424.rtl(PeriodCombo) == 9)
		{
			array = (string[])SelfInstanceHolder425.rtn(bn.Strings08);
		}
		else if (SelfInstanceHolder424.rtl(PeriodCombo) == 10)
		{
			array = (string[])SelfInstanceHolder425.rtn(bn.Strings09);
		}
		else if (SelfInstanceHolder424.rtl(PeriodCombo) == 11)
		{
			array = (string[])SelfInstanceHolder425.rtn(bn.Strings10);
		}
		else if (SelfInstanceHolder424.rtl(PeriodCombo) == 12)
		{
			array = (string[])SelfInstanceHolder425.rtn(bn.Strings11);
		}
		else if (SelfInstanceHolder424.rtl(PeriodCombo) == 13)
		{
			array = (string[])SelfInstanceHolder425.rtn(bn.Strings12);
		}
		if (array != null)
		{
			for (int i = 0; i < array.Length; i++)
			{
				SelfInstanceHolder423.rtj(SelfInstanceHolder421.rtf(TypeCombo), array[i]);
			}
			SelfInstanceHolder427.rtr(TypeCombo, SelfInstanceHolder426.rtp(SelfInstanceHolder421.rtf(TypeCombo)));
		}
		ValidateEntry(SelfInstanceHolder324.rls(PeriodCombo), StringTable.GetString(574952), true);
	}

	/// <summary>
	/// Sets up every grid and option control in a fixed order. Header texts go first, then column
	/// hiding, then the configuration load with isLoading2 raised, then panel reset, then
	/// rights-based enabling.
	/// </summary>
	private void RefreshControlStates(object b, EventArgs d)
	{
		ColumnCounter.thz(GridRows.qjt(HistoryGrid));
		ColumnCounter.thz(GridRows.qjt(HistoryGrid));
		// HistoryGrid gets header texts at indexes 0 and 1, after two thz calls on its column
		// collection.
		CellWriter.sga(CellValueAccessor.qjx(CellIndexGetter.qjv(GridRows.qjt(HistoryGrid), 0)), StringTable.GetString(641101));
		CellWriter.sga(CellValueAccessor.qjx(CellIndexGetter.qjv(GridRows.qjt(HistoryGrid), 1)), StringTable.GetString(643069));
		// MainGrid's row-0 texts fill indexes 0 to 13 directly and four more through ohc lookups.
		// Indexes 9, 10 and 12 are then hidden unconditionally.
		chj.uio(GridRows.qjt(MainGrid), ConstantProvider.ohc(40));
		CellWriter.sga(GridCellAccessor.qkb(MainGrid, 0, 0), StringTable.GetString(524625));
		CellWriter.sga(GridCellAccessor.qkb(MainGrid, 0, 1), StringTable.GetString(524609));
		CellWriter.sga(GridCellAccessor.qkb(MainGrid, 0, 2), StringTable.GetString(641330));
		CellWriter.sga(GridCellAccessor.qkb(MainGrid, 0, 3), StringTable.GetString(641313));
		CellWriter.sga(GridCellAccessor.qkb(MainGrid, 0, 4), StringTable.GetString(574874));
		CellWriter.sga(GridCellAccessor.qkb(MainGrid, 0, 5), StringTable.GetString(525083));
		CellWriter.sga(GridCellAccessor.qkb(MainGrid, 0, 6), StringTable.GetString(524553));
		CellWriter.sga(GridCellAccessor.qkb(MainGrid, 0, 7), StringTable.GetString(524530));
		CellWriter.sga(GridCellAccessor.qkb(MainGrid, 0, 8), StringTable.GetString(526331));
		CellWriter.sga(GridCellAccessor.qkb(MainGrid, 0, 9), StringTable.GetString(540457));
		CellWriter.sga(GridCellAccessor.qkb(MainGrid, 0, 10), StringTable.GetString(524588));
		CellWriter.sga(GridCellAccessor.qkb(MainGrid, 0, 11), StringTable.GetString(524571));
		CellWriter.sga(GridCellAccessor.qkb(MainGrid, 0, 12), StringTable.GetString(524514));
		CellWriter.sga(GridCellAccessor.qkb(MainGrid, 0, 13), StringTable.GetString(524442));
		CellWriter.sga(GridCellAccessor.qkb(MainGrid, 0, ConstantProvider.ohc(41)), StringTable.GetString(524360));
		CellWriter.sga(GridCellAccessor.qkb(MainGrid, 0, ConstantProvider.ohc(52)), StringTable.GetString(524327));
		CellWriter.sga(GridCellAccessor.qkb(MainGrid, 0, ConstantProvider.ohc(14)), StringTable.GetString(524408));
		CellWriter.sga(GridCellAccessor.qkb(MainGrid, 0, ConstantProvider.ohc(117)), StringTable.GetString(524394));
		ColumnVisibility.tfp(CellIndexGetter.qjv(GridRows.qjt(MainGrid), 9), false);
		ColumnVisibility.tfp(CellIndexGetter.qjv(GridRows.qjt(MainGrid), 10), false);
		ColumnVisibility.tfp(CellIndexGetter.qjv(GridRows.qjt(MainGrid), 12), false);
		// Column ohc(117) always starts hidden. It is shown again only for the right named by
		// 643057 or for the Options.SourceName value checked below.
		ColumnVisibility.tfp(CellIndexGetter.qjv(GridRows.qjt(MainGrid), ConstantProvider.ohc(117)), false);
		if (Options.dus(StringTable.GetString(643057)) || StringEquality.pmg(Options.SourceName, StringTable.GetString(655339)))
		{
			ColumnVisibility.tfp(CellIndexGetter.qjv(GridRows.qjt(MainGrid), ConstantProvider.ohc(117)), true);
		}

		ColumnCounter.thz(GridRows.qjt(detailGrid2));
		// Index 0 of detailGrid2 is both hidden and read-only. The last index, found as ten(...) −
		// 1, becomes read-only with text 610073, the style from chk.uiq and alignment ohc(171).
		ColumnVisibility.tfp(CellIndexGetter.qjv(GridRows.qjt(detailGrid2), 0), false);
		CellReadOnlySetter.tgz(CellIndexGetter.qjv(GridRows.qjt(detailGrid2), 0), true);
		ColumnCounter.thz(GridRows.qjt(detailGrid2));
		CellReadOnlySetter.tgz(CellIndexGetter.qjv(GridRows.qjt(detailGrid2), checked(ColumnEnd.ten(GridRows.qjt(detailGrid2)) - 1)), true);
		CellWriter.sga(CellValueAccessor.qjx(CellIndexGetter.qjv(GridRows.qjt(detailGrid2), checked(ColumnEnd.ten(GridRows.qjt(detailGrid2)) - 1))), StringTable.GetString(610073));
		CellStyleAssigner.srm(ColumnAlignGetter.srk(CellIndexGetter.qjv(GridRows.qjt(detailGrid2), checked(ColumnEnd.ten(GridRows.qjt(detailGrid2)) - 1))), chk.uiq());
		AlignmentSetter2.tor(ColumnAlignGetter.srk(CellIndexGetter.qjv(GridRows.qjt(detailGrid2), checked(ColumnEnd.ten(GridRows.qjt(detailGrid2)) - 1))), (DataGridViewContentAlignment)ConstantProvider.ohc(171));

		ColumnCounter.thz(GridRows.qjt(summaryGrid));
		// summaryGrid's last index gets the same read-only flag, text, style and alignment as
		// detailGrid2's last index.
		CellReadOnlySetter.tgz(CellIndexGetter.qjv(GridRows.qjt(summaryGrid), checked(ColumnEnd.ten(GridRows.qjt(summaryGrid)) - 1)), true);
		CellWriter.sga(CellValueAccessor.qjx(CellIndexGetter.qjv(GridRows.qjt(summaryGrid), checked(ColumnEnd.ten(GridRows.qjt(summaryGrid)) - 1))), StringTable.GetString(610073));
		CellStyleAssigner.srm(ColumnAlignGetter.srk(CellIndexGetter.qjv(GridRows.qjt(summaryGrid), checked(ColumnEnd.ten(GridRows.qjt(summaryGrid)) - 1))), chk.uiq());
		AlignmentSetter2.tor(ColumnAlignGetter.srk(CellIndexGetter.qjv(GridRows.qjt(summaryGrid), checked(ColumnEnd.ten(GridRows.qjt(summaryGrid)) - 1))), (DataGridViewContentAlignment)ConstantProvider.ohc(171));

		ColumnCounter.thz(GridRows.qjt(FileGrid));
		// FileGrid and FolderGrid each get index 0 hidden and read-only.
		ColumnVisibility.tfp(CellIndexGetter.qjv(GridRows.qjt(FileGrid), 0), false);
		CellReadOnlySetter.tgz(CellIndexGetter.qjv(GridRows.qjt(FileGrid), 0), true);

		ColumnCounter.thz(GridRows.qjt(FolderGrid));
		ColumnVisibility.tfp(CellIndexGetter.qjv(GridRows.qjt(FolderGrid), 0), false);
		CellReadOnlySetter.tgz(CellIndexGetter.qjv(GridRows.qjt(FolderGrid), 0), true);

		ColumnCounter.thz(GridRows.qjt(NameGrid));
		// NameGrid and TargetGrid both get text 610077 at (1, 0).
		CellWriter.sga(GridCellAccessor.qkb(NameGrid, 1, 0), StringTable.GetString(610077));

		ColumnCounter.thz(GridRows.qjt(TargetGrid));
		CellWriter.sga(GridCellAccessor.qkb(TargetGrid, 1, 0), StringTable.GetString(610077));

		// isLoading2 is raised around LoadGridConfiguration and lowered before the panels are
		// reset, so only the load runs with the flag set.
		isLoading2 = true;
		LoadGridConfiguration();
		isLoading2 = false;
		// ApplyPanelVisibility passes false to rkc for every panel, FilterPanel included. The next
		// line must stay after it, or FilterPanel's true would be overwritten.
		ApplyPanelVisibility();

		SelfInstanceHolder303.rkc(FilterPanel, true);
		// NameColumn2 is shown if either right 610067 or 610051 is held, or if Options.SourceName
		// matches 655339. Otherwise it keeps its existing state.
		if (Options.dus(StringTable.GetString(610067)) || StringEquality.pmg(Options.SourceName, StringTable.GetString(655339)) || Options.dus(StringTable.GetString(610051)))
		{
			ColumnVisibility.tfp(NameColumn2, true);
		}
		if (Options.dok)
		{
			ApplySummarySorting();
		}
		if (Options.dol)
		{
			ApplySecondarySorting();
		}
		// Both the rjm and rkc states of the four checkboxes follow right 609972 together: all
		// true or all false.
		if (Options.dus(StringTable.GetString(609972)))
		{
			SelfInstanceHolder295.rjm(CompressCheck, true);
			SelfInstanceHolder303.rkc(CompressCheck, true);
			SelfInstanceHolder295.rjm(VerifyCheck, true);
			SelfInstanceHolder303.rkc(VerifyCheck, true);
			SelfInstanceHolder295.rjm(EncryptCheck, true);
			SelfInstanceHolder303.rkc(EncryptCheck, true);
			SelfInstanceHolder295.rjm(SkipEmptyCheck, true);
			SelfInstanceHolder303.rkc(SkipEmptyCheck, true);
		}
		else
		{
			SelfInstanceHolder295.rjm(CompressCheck, false);
			SelfInstanceHolder303.rkc(CompressCheck, false);
			SelfInstanceHolder295.rjm(VerifyCheck, false);
			SelfInstanceHolder303.rkc(VerifyCheck, false);
			SelfInstanceHolder295.rjm(EncryptCheck, false);
			SelfInstanceHolder303.rkc(EncryptCheck, false);
			SelfInstanceHolder295.rjm(SkipEmptyCheck, false);
			SelfInstanceHolder303.rkc(SkipEmptyCheck, false);
		}
		// When Options.don is set, IncrementalModeRadio gets false from rvb, rkc and rjm, and
		// DefaultRadio gets true from rvb. With don unset, neither radio is touched here.
		if (Options.don)
		{
			SelfInstanceHolder445.rvb(IncrementalModeRadio, false);
			SelfInstanceHolder303.rkc(IncrementalModeRadio, false);
			SelfInstanceHolder295.rjm(IncrementalModeRadio, false);
			SelfInstanceHolder445.rvb(DefaultRadio, true);
		}
		// There is no else branch, so without right 609939, DifferentialRadio and RunButton keep
		// their prior states.
		if (Options.dus(StringTable.GetString(609939)))
		{
			SelfInstanceHolder303.rkc(DifferentialRadio, true);
			SelfInstanceHolder295.rjm(DifferentialRadio, true);
			SelfInstanceHolder303.rkc(RunButton, true);
			SelfInstanceHolder295.rjm(RunButton, true);
		}
		// Starts at SizeColumn's tih value and styles only even absolute indexes, not every second
		// column from the start. For example, start 3 with 8 columns styles 4 and 6.
		for (int i = CellTypeResolver.tih(SizeColumn); i < CollectionCounter2.tfv(ColumnAccess.ssi(dataGrid)); i++)
		{
			if (i % 2 == 0)
			{
				CellStyleAssigner.srm(ColumnAlignGetter.srk(ColumnAccessor.shk(ColumnAccess.ssi(dataGrid), i)), SelfInstanceHolder486.ryf());
			}
		}
		if (!bsu.tfj())
		{
			// Runs only when bsu.tfj() is false. It finds a member named by key 609924 on
			// nu.ovm(dataGrid) with binding flags ohc(55), then passes that member to bsw.tfn with
			// dataGrid, true and null.
			bsw.tfn(bsv.tfl(nu.ovm(dataGrid), StringTable.GetString(609924), (BindingFlags)ConstantProvider.ohc(55)), dataGrid, true, null);
		}
	}

	/// <summary>
	/// Empty: the event is accepted with no effect.
	/// </summary>
	private void OnPlaceholderClick(object b, EventArgs d)
	{
	}

	private void OnPlaceholderCellClick(object b, DataGridViewCellEventArgs d)
	{
	}

	/// <summary>
	/// Delegates entirely to ShowCellPanel.
	/// </summary>
	private void OnRefreshClick(object b, EventArgs d)
	{
		ShowCellPanel();
	}

	/// <summary>
	/// Passes false to rkc for each of the eighteen panels listed, with no condition. Callers that
	/// want a panel re-enabled must call rkc again afterwards, as RefreshControlStates does for
	/// FilterPanel.
	/// </summary>
	private void ApplyPanelVisibility()
	{
		SelfInstanceHolder303.rkc(FilterPanel, false);
		SelfInstanceHolder303.rkc(ScopePanel, false);
		SelfInstanceHolder303.rkc(NotesPanel, false);
		SelfInstanceHolder303.rkc(nav, false);
		SelfInstanceHolder303.rkc(SidebarPanel, false);
		SelfInstanceHolder303.rkc(OptionsPanel, false);
		SelfInstanceHolder303.rkc(ActionsPanel, false);
		SelfInstanceHolder303.rkc(PreviewPanel, false);
		SelfInstanceHolder303.rkc(SummaryPanel, false);
		SelfInstanceHolder303.rkc(StatusPanel, false);
		SelfInstanceHolder303.rkc(ToolbarPanel, false);
		SelfInstanceHolder303.rkc(HeaderPanel, false);
		SelfInstanceHolder303.rkc(RetentionPanel, false);
		SelfInstanceHolder303.rkc(FooterPanel, false);
		SelfInstanceHolder303.rkc(ScheduleOptionsPanel, false);
		SelfInstanceHolder303.rkc(LogPanel, false);
		SelfInstanceHolder303.rkc(DetailsPanel, false);
		SelfInstanceHolder303.rkc(FilterOptionsPanel, false);
	}
}
