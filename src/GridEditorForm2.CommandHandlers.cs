internal sealed partial class GridEditorForm2 : System.Windows.Forms.Form
{
	private void OnRunClick(object sender, System.EventArgs e)
	{
		if (isLoading2)
			return;
		// The combo's selection goes through rtt and then ovo to become the string passed on, with
		// the label from string-table entry 830646.
		string text = ObjectToString.ovo(SelfInstanceHolder428.rtt(lookupTypeCombo));
		ValidateEntry(text, StringTable.GetString(830646), true);
	}

	private void OnSaveClick(object sender, System.EventArgs e)
	{
		if (isLoading2)
			return;
		// For text boxes the string comes straight from rls, with no ovo step as in the combo
		// handlers.
		string text = SelfInstanceHolder324.rls(passwordBox);
		ValidateEntry(text, StringTable.GetString(830619), true);
	}

	private void OnTargetClick(object sender, System.EventArgs e)
	{
		if (isLoading2)
			return;
		// Same pattern as OnRunClick, reading targetCombo instead of lookupTypeCombo and pairing
		// it with label entry 830587.
		string text = ObjectToString.ovo(SelfInstanceHolder428.rtt(targetCombo));
		ValidateEntry(text, StringTable.GetString(830587), true);
	}

	private void OnPathClick(object sender, System.EventArgs e)
	{
		if (isLoading2)
			return;
		// Same pattern as OnSaveClick, reading descriptionBox with label entry 830566.
		string text = SelfInstanceHolder324.rls(descriptionBox);
		ValidateEntry(text, StringTable.GetString(830566), true);
	}

	private void OnUserClick(object sender, System.EventArgs e)
	{
		if (isLoading2)
			return;
		// Same pattern as OnSaveClick, reading codeBox with label entry 830547.
		string text = SelfInstanceHolder324.rls(codeBox);
		ValidateEntry(text, StringTable.GetString(830547), true);
	}

	private void OnNameClick(object sender, System.EventArgs e)
	{
		if (isLoading2)
			return;
		// Same pattern as OnSaveClick, reading keyBox with label entry 830529.
		string text = SelfInstanceHolder324.rls(keyBox);
		ValidateEntry(text, StringTable.GetString(830529), true);
	}

	private void OnRowEnter(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
	{
		// The index from the event args is shifted down by one before use, so a value of 5 from
		// tih makes rowNumber 4. The checked block turns an underflow from int.MinValue into an
		// OverflowException instead of a wrap to int.MaxValue.
		int rowNumber = checked(CellTypeResolver.tih(EventArgsReader.tjt(e)) - 1);
		string sql = StringJoiner.ConcatThree(StringTable.GetString(830512), IntToString.pvz(ref rowNumber), StringTable.GetString(830466));
		// When OpenConnection returns false, the handler shows a message and returns, leaving
		// column 0 of the row unchanged.
		if (!Store.OpenConnection(sql))
		{
			MessageDisplay.qef(StringTable.GetString(830464), StringTable.GetString(828363), System.Windows.Forms.MessageBoxButtons.OK, (System.Windows.Forms.MessageBoxIcon)ConstantProvider.ohc(14));
			return;
		}
		// Store.LastIndex is read only after the statement has succeeded, and its text goes into
		// column 0 of EditGrid at rowNumber, the column the other handlers parse as the row key.
		CellWriter.sga(GridCellAccessor.qkb(EditGrid, 0, rowNumber), IntToString.pvz(ref Store.LastIndex));
	}

	private void OnCellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
	{
		bool updated = false;
		if (isLoading2)
			return;
		string sql = "";
		string text = "";
		// The value -1 means no DetailsGrid row matches, and every DetailsGrid write below is
		// guarded by detailRow >= 0. So an unmatched value still builds and sends its statement
		// but leaves DetailsGrid untouched.
		int detailRow = -1;
		int key = -1;

		try
		{
			int column = CellArgsReader.tjh(e);
			int row = CellColumnIndexer.tjf(e);
			// A null cell is set to "" first, so the later ovo and pmy reads of this cell start
			// from a string rather than null.
			if (CellValueReader.qjz(GridCellAccessor.qkb(EditGrid, column, row)) == null)
			{
				CellWriter.sga(GridCellAccessor.qkb(EditGrid, column, row), "");
			}
			// When tif reports true for this row object, the handler returns before any statement
			// is built or sent.
			if (BoolReader.tif(CellIndexGetter.qjv(GridRows.qjt(EditGrid), row)))
			{
				return;
			}
			// Column 0 of the edited row, parsed as an int, is the key written into DetailsGrid's
			// ValueColumn and DetailColumn. Those columns are later compared against the key to
			// decide whether a detail slot belongs to this row.
			key = NumberParser2.ParseInt(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(EditGrid, 0, row)))));
			// In column 3, a value that parses equal to ohe(0) is blanked. The blank check below
			// then sends both a zero and an empty entry through ApplyPlaceholder.epi with Options.
			if (column == 3 && NumberParser2.ParseFloat(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(EditGrid, column, row))))) == ConstantProvider.ohe(0))
			{
				CellWriter.sga(GridCellAccessor.qkb(EditGrid, column, row), "");
			}
			text = StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(EditGrid, column, row))));
			if (StringComparer2.pho(text, "") && column == 3)
			{
				ApplyPlaceholder.epi(Options, ref text, StringTable.GetString(828357), 2);
			}
			// The replacement runs for every column before the text is written back. The cell and
			// the statements built below therefore carry the same replaced text.
			text = StringReplacer.plo(text, StringTable.GetString(828347), StringTable.GetString(828345));
			CellWriter.sga(GridCellAccessor.qkb(EditGrid, column, row), text);

			// Column 1 looks up the first DetailsGrid row whose trimmed column 1 equals the new
			// text. It takes that row's column 0 as number and, when present, its column 4 as
			// amount, which is also copied into EditGrid column 3. With no match, number stays 0,
			// amount stays ohe(0) and detailRow stays -1.
			if (column == 1)
			{
				int number = 0;
				float amount = ConstantProvider.ohe(0);
				for (int i = 0; i < GridCounter.sri(DetailsGrid); i++)
				{
					if (CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, 1, i)) != null
						&& StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, 1, i)))), text))
					{
						number = NumberParser2.ParseInt(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, 0, i)))));
						detailRow = i;
						if (CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, 4, i)) != null)
						{
							amount = NumberParser2.ParseFloat(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, 4, i))));
							CellWriter.sga(GridCellAccessor.qkb(EditGrid, 3, row), SelfInstanceHolder082.qsz(ref amount));
						}
						break;
					}
				}
				sql = StringJoiner2.pke(new string[]
				{
					StringTable.GetString(828342),
					IntToString.pvz(ref number),
					StringTable.GetString(828299),
					SelfInstanceHolder082.qsz(ref amount),
					StringTable.GetString(828274),
					StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(EditGrid, 0, row))))
				});
				Store.OpenConnection(sql);
				CellValueSetter2.ujo(CellIndexGetter.qjv(GridRows.qjt(EditGrid), row), IntToString.pvz(ref number));
				updated = false;
				// sql is then rebuilt around the new text and the key. It is this second statement
				// that the final OpenConnection call sends.
				sql = FormatJoiner.phc(StringTable.GetString(828253), text, StringTable.GetString(828274), StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(EditGrid, 0, row)))));

				// A DetailsGrid row holds two slots: NameColumn paired with ValueColumn, and
				// PathColumn paired with DetailColumn. The first slot is claimed when ValueColumn
				// is null or blank. The second is claimed only if the first was not (updated is
				// false) and DetailColumn is null or blank. Example: ValueColumn "7", DetailColumn
				// empty, key 9 gives PathColumn amount and DetailColumn "9".
				if (detailRow >= 0 && CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ValueColumn), detailRow)) == null)
				{
					CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(NameColumn), detailRow), SelfInstanceHolder082.qsz(ref amount));
					CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ValueColumn), detailRow), IntToString.pvz(ref key));
					updated = true;
				}
				else if (detailRow >= 0 && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ValueColumn), detailRow)))), ""))
				{
					CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(NameColumn), detailRow), SelfInstanceHolder082.qsz(ref amount));
					CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ValueColumn), detailRow), IntToString.pvz(ref key));
					updated = true;
				}

				if (detailRow >= 0 && CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(DetailColumn), detailRow)) == null)
				{
					if (!updated)
					{
						CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(PathColumn), detailRow), SelfInstanceHolder082.qsz(ref amount));
						CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(DetailColumn), detailRow), IntToString.pvz(ref key));
					}
				}
				else if (detailRow >= 0 && StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(DetailColumn), detailRow)))), ""))
				{
					if (!updated)
					{
						CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(PathColumn), detailRow), SelfInstanceHolder082.qsz(ref amount));
						CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(DetailColumn), detailRow), IntToString.pvz(ref key));
					}
				}
			}
			else if (column == 2)
			{
				// Column 2 finds its DetailsGrid row by EditGrid column 1. Only the DetailsGrid
				// side of the comparison is trimmed.
				for (int i = 0; i < GridCounter.sri(DetailsGrid); i++)
				{
					if (CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, 1, i)) != null
						&& StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, 1, i)))), ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(EditGrid, 1, row)))))
					{
						detailRow = i;
						break;
					}
				}
				bool typeUpdated = false;
				sql = FormatJoiner.phc(StringTable.GetString(828253), text, StringTable.GetString(828274), StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(EditGrid, 0, row)))));

				// In the first slot, a ValueColumn equal to the key just refreshes TypeColumn,
				// while a blank or null ValueColumn is claimed by writing the key. A ValueColumn
				// holding another key leaves typeUpdated false. Example: ValueColumn "4" with key
				// 4 sets TypeColumn to text and skips the second slot.
				if (detailRow >= 0 && CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ValueColumn), detailRow)) != null)
				{
					if (StringEquality.pmg(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ValueColumn), detailRow))), IntToString.pvz(ref key)))
					{
						CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(TypeColumn), detailRow), text);
						typeUpdated = true;
					}
					else if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ValueColumn), detailRow)))), ""))
					{
						CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(TypeColumn), detailRow), text);
						CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ValueColumn), detailRow), IntToString.pvz(ref key));
						typeUpdated = true;
					}
				}
				else if (detailRow >= 0)
				{
					CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(TypeColumn), detailRow), text);
					CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ValueColumn), detailRow), IntToString.pvz(ref key));
					typeUpdated = true;
				}

				// The second slot is tried only when the first was not written. It updates
				// ModeColumn when DetailColumn equals the key, and it claims the slot when
				// DetailColumn is blank or null. If both slots hold other keys, DetailsGrid is
				// left as it is, but sql is still sent.
				if (detailRow >= 0 && CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(DetailColumn), detailRow)) != null)
				{
					if (!typeUpdated)
					{
						if (StringEquality.pmg(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(DetailColumn), detailRow))), IntToString.pvz(ref key)))
						{
							CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ModeColumn), detailRow), text);
						}
						else if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(DetailColumn), detailRow)))), ""))
						{
							CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ModeColumn), detailRow), text);
							CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(DetailColumn), detailRow), IntToString.pvz(ref key));
						}
					}
				}
				else if (detailRow >= 0 && !typeUpdated)
				{
					CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ModeColumn), detailRow), text);
					CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(DetailColumn), detailRow), IntToString.pvz(ref key));
				}
			}
			else if (column == 3)
			{
				for (int i = 0; i < GridCounter.sri(DetailsGrid); i++)
				{
					if (CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, 1, i)) != null
						&& StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, 1, i)))), ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(EditGrid, 1, row)))))
					{
						detailRow = i;
						break;
					}
				}
				// Column 3 mirrors the column 2 logic, using NameColumn and PathColumn and a
				// statement built from entry 828157.
				bool nameUpdated = false;
				sql = FormatJoiner.phc(StringTable.GetString(828157), text, StringTable.GetString(828274), StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(EditGrid, 0, row)))));

				if (detailRow >= 0 && CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ValueColumn), detailRow)) != null)
				{
					if (StringEquality.pmg(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ValueColumn), detailRow))), IntToString.pvz(ref key)))
					{
						CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(NameColumn), detailRow), text);
						nameUpdated = true;
					}
					else if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ValueColumn), detailRow)))), ""))
					{
						CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(NameColumn), detailRow), text);
						CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ValueColumn), detailRow), IntToString.pvz(ref key));
						nameUpdated = true;
					}
				}
				else if (detailRow >= 0)
				{
					CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(NameColumn), detailRow), text);
					CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ValueColumn), detailRow), IntToString.pvz(ref key));
					nameUpdated = true;
				}

				// Unlike the column 2 branch, a DetailColumn equal to the key refreshes PathColumn
				// even when nameUpdated is already true. Only the blank and null cases defer to
				// the first slot.
				if (detailRow >= 0 && CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(DetailColumn), detailRow)) != null)
				{
					if (StringEquality.pmg(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(DetailColumn), detailRow))), IntToString.pvz(ref key)))
					{
						CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(PathColumn), detailRow), text);
					}
					else if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(DetailColumn), detailRow)))), ""))
					{
						if (!nameUpdated)
						{
							CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(PathColumn), detailRow), text);
							CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(DetailColumn), detailRow), IntToString.pvz(ref key));
						}
					}
				}
				else if (detailRow >= 0 && !nameUpdated)
				{
					CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(PathColumn), detailRow), text);
					CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(DetailColumn), detailRow), IntToString.pvz(ref key));
				}
			}

			// The statement built by whichever branch ran is sent once here. A false result, or
			// any exception raised in the try block, is reported in a message box, and the
			// exception text is appended in the catch, so nothing propagates out of the event
			// handler.
			if (!Store.OpenConnection(sql))
			{
				MessageDisplay.qef(StringTable.GetString(828111), StringTable.GetString(828058), System.Windows.Forms.MessageBoxButtons.OK, (System.Windows.Forms.MessageBoxIcon)ConstantProvider.ohc(14));
			}
		}
		catch (System.Exception ex)
		{
			MessageDisplay.qef(StringAppender.ovq(StringTable.GetString(828111), ExceptionFormatter.qbt(ex)), StringTable.GetString(828058), System.Windows.Forms.MessageBoxButtons.OK, (System.Windows.Forms.MessageBoxIcon)ConstantProvider.ohc(14));
		}
	}

	private void OnUserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
	{
		// When tif reports true for the row from tkr, the handler returns without asking for
		// confirmation or cancelling.
		if (BoolReader.tif(RowArgsReader.tkr(e)))
			return;
		// If the dialog result equals the value cast from ohc(19), the deletion is cancelled
		// through tkv, and neither the database nor DetailsGrid is touched.
		if (ConfirmDialog.tkt(StringTable.GetString(828052), StringTable.GetString(828038), System.Windows.Forms.MessageBoxButtons.YesNo, (System.Windows.Forms.MessageBoxIcon)ConstantProvider.ohc(32), (System.Windows.Forms.MessageBoxDefaultButton)ConstantProvider.ohc(118)) == (System.Windows.Forms.DialogResult)ConstantProvider.ohc(19))
		{
			CancelSetter.tkv(e, true);
			return;
		}

		int row = CellTypeResolver.tih(RowArgsReader.tkr(e));
		// The row's column 0 is parsed as the key and column 1 is read as the name; a null name
		// cell leaves name as "".
		int key = NumberParser2.ParseInt(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(EditGrid, 0, row)))));
		string name = "";
		if (CellValueReader.qjz(GridCellAccessor.qkb(EditGrid, 1, row)) != null)
		{
			name = ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(EditGrid, 1, row)));
		}
		string sql = IntToString.pvz(ref key);
		// The key's text must pass IsNumericText before it is prefixed and sent. A failed send
		// only shows a message: the deletion goes ahead and DetailsGrid is still cleared below.
		if (NumberParser2.IsNumericText(sql))
		{
			sql = StringAppender.ovq(StringTable.GetString(828026), sql);
			if (!Store.OpenConnection(sql))
			{
				MessageDisplay.qef(StringTable.GetString(827982), StringTable.GetString(827936), System.Windows.Forms.MessageBoxButtons.OK, (System.Windows.Forms.MessageBoxIcon)ConstantProvider.ohc(14));
			}
		}

		// Only the first DetailsGrid row whose trimmed column 1 equals name is handled. Each of
		// the following branches ends the method or the loop, so later rows with the same name are
		// never examined.
		for (int i = 0; i < GridCounter.sri(DetailsGrid); i++)
		{
			if (CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, 1, i)) != null
				&& StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, 1, i)))), name))
			{
				// The first slot (TypeColumn, NameColumn and ValueColumn) is cleared only when
				// ValueColumn holds this row's key.
				if (CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ValueColumn), i)) != null
					&& StringEquality.pmg(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ValueColumn), i))), IntToString.pvz(ref key)))
				{
					CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(TypeColumn), i), "");
					CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(NameColumn), i), "");
					CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ValueColumn), i), "");
				}
				// The second slot (ModeColumn, PathColumn and DetailColumn) is cleared only when
				// DetailColumn is present and equals the key; a null or different DetailColumn
				// ends the scan.
				if (CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(DetailColumn), i)) == null)
				{
					break;
				}
				if (!StringEquality.pmg(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(DetailColumn), i))), IntToString.pvz(ref key)))
				{
					break;
				}
				CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(ModeColumn), i), "");
				CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(PathColumn), i), "");
				CellWriter.sga(GridCellAccessor.qkb(DetailsGrid, CellTypeResolver.tih(DetailColumn), i), "");
				return;
			}
		}
	}

	private void OnCellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
	{
		// Only clicks in EditGrid column 1 do anything. That column is cast to
		// DataGridViewComboBoxColumn, so a column of any other type there would throw
		// InvalidCastException.
		if (CellArgsReader.tjh(e) == 1)
		{
			System.Windows.Forms.DataGridViewComboBoxColumn column = (System.Windows.Forms.DataGridViewComboBoxColumn)ColumnAccessor.shk(ColumnAccess.ssi(EditGrid), 1);
			// Every non-null, trimmed DetailsGrid column 1 value is added to the combo's items
			// unless ukm finds it already there. Repeated clicks therefore add no duplicates, and
			// items are never removed by this handler.
			for (int i = 0; i < GridCounter.sri(DetailsGrid); i++)
			{
				if (CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, 1, i)) != null)
				{
					string item = StringTrimmer.pmy(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(DetailsGrid, 1, i))));
					if (!ComboItemChecker.ukm(ComboBoxGetter.uki(column), item))
					{
						ComboItemAdder.uko(ComboBoxGetter.uki(column), item);
					}
				}
			}
		}
	}
}
