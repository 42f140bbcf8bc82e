/*
 * Fills several DataGridView controls on the form from delimited text held in ArrayList inputs.
 * LoadRecords walks list b, optionally joining each entry with the entry at the same index of d.
 * It splits the result into fields, overlays values from the l, m and n lists where their key
 * field matches, adds the fields as a new ChildGrid row, and then adjusts that row's font and
 * style from one of its cells. ApplyPrimaryValues and PopulateSecondaryGrid each read one entry of
 * their list, chosen by the integer derived from BaseText, and write tagged values into
 * historyGrid and detailsDataGrid, adding rows as needed. The header methods add the columns that
 * later cell writes address by index.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class GridEditorForm : Form
{
	/// <summary>
	/// For each entry of b, builds the string array p, fills it from the entry's split fields and
	/// the l, m and n overlays, and appends p as a ChildGrid row. An exception at any record ends
	/// the whole loop, shows a message with the exception text and returns the catch-path flag.
	/// Rows already appended by then stay in the grid.
	/// </summary>
	private bool LoadRecords(ArrayList b, ArrayList d, ArrayList e, ArrayList g, ArrayList l, ArrayList m, ArrayList n)
	{
		int dt = default(int);
		string[] p = new string[ConstantProvider.Value(248)];
		string[] r = new string[ConstantProvider.Value(248)];
		string[] t = null;
		string[] x = null;
		string y = "";
		// z selects one entry of l and one of m, and the same entry is used for every record. The
		// Count > z checks below skip an overlay when its list is too short.
		int z = SelfInstanceHolder083.ToInt(BaseText);
		string @as = "";
		try
		{
			for (int by = ConstantProvider.Value(1); by < ListCounter.Count(b); by = checked(by + ConstantProvider.Value(3)))
			{
				// Fresh arrays for each record keep values matched for an earlier record out of
				// this row. Slots are only written on a match, so every unmatched slot stays null.
				p = new string[ConstantProvider.Value(248)];
				r = new string[ConstantProvider.Value(248)];
				y = (string)ListAccess.Item(b, by);
				// d is joined in only when it has exactly as many entries as b, which keeps the
				// index by valid in both lists. Otherwise the b entry is used alone.
				if (ListCounter.Count(b) == ListCounter.Count(d))
				{
					y = StringAppender.Append(y, (string)ListAccess.Item(d, by));
				}
				string in2 = y;
				char[] array = new char[ConstantProvider.Value(3)];
				array[ConstantProvider.Value(1)] = (char)ConstantProvider.Value(16);
				t = StringSplitter.Split(in2, array);
				if (t.Length != 0)
				{
					// @as keeps this record's key field so the n overlay further down can match
					// against it.
					@as = t[ConstantProvider.Value(1)];
					// The bound stops a constant short of t.Length, so the trailing split fields
					// are never copied into p or r.
					for (int num = ConstantProvider.Value(1); num < checked(t.Length - ConstantProvider.Value(3)); num = checked(num + ConstantProvider.Value(3)))
					{
						p[num] = ObjectToString.Convert(SelfInstanceHolder075.ElementAt(t, num));
						r[num] = ObjectToString.Convert(SelfInstanceHolder075.ElementAt(t, num));
					}
					// The l overlay splits the selected l entry into pieces, then splits each
					// piece again on a second delimiter character. A piece whose parts match this
					// record's key supplies a value for the column whose text equals its name
					// part.
					if (ListCounter.Count(l) > z)
					{
						y = ObjectToString.Convert(ListAccess.Item(l, z));
						string in3 = y;
						char[] array2 = new char[ConstantProvider.Value(3)];
						array2[ConstantProvider.Value(1)] = (char)ConstantProvider.Value(16);
						t = StringSplitter.Split(in3, array2);
						for (int num2 = ConstantProvider.Value(1); num2 < t.Length; num2 = checked(num2 + ConstantProvider.Value(3)))
						{
							y = ObjectToString.Convert(SelfInstanceHolder075.ElementAt(t, num2));
							string text = y;
							char[] delimiter = new char[ConstantProvider.Value(3)];
							delimiter[ConstantProvider.Value(1)] = (char)ConstantProvider.Value(139);
							x = StringSplitter.Split(text, delimiter);
							// Pieces that split into too few parts are skipped before any part is
							// read by index.
							if (x.Length <= ConstantProvider.Value(2))
							{
								continue;
							}
							// Because p becomes the row's values, writing p[dt] places the value
							// in column dt. The column index therefore doubles as the slot index.
							for (dt = ConstantProvider.Value(47); dt < CollectionCounter2.Count(ColumnAccess.Columns(ChildGrid)); dt = checked(dt + ConstantProvider.Value(3)))
							{
								// Columns whose index lies within the bounds given by these two
								// constants are never filled from l.
								if (dt >= ConstantProvider.Value(178) && dt <= ConstantProvider.Value(146))
								{
									continue;
								}
								// The column's text must equal the piece's name part; any other
								// column is left untouched by this piece.
								if (!StringEquality.AreEqual(CellText.Text(ColumnAccessor.Item(ColumnAccess.Columns(ChildGrid), dt)), ObjectToString.Convert(SelfInstanceHolder075.ElementAt(x, ConstantProvider.Value(3)))))
								{
									continue;
								}
								// The piece's key part must equal the record's key in p, so pieces
								// belonging to other records are ignored.
								if (StringEquality.AreEqual(ObjectToString.Convert(SelfInstanceHolder075.ElementAt(x, ConstantProvider.Value(1))), ObjectToString.Convert(p[ConstantProvider.Value(1)])))
								{
									p[dt] = ObjectToString.Convert(SelfInstanceHolder075.ElementAt(x, ConstantProvider.Value(2)));
									r[dt] = ObjectToString.Convert(SelfInstanceHolder075.ElementAt(x, ConstantProvider.Value(2)));
								}
							}
						}
					}
					// The m overlay tests each piece of the selected m entry for marker strings. A
					// piece whose key matches writes its value part into the fixed slot tied to
					// that marker.
					if (ListCounter.Count(m) > z)
					{
						y = ObjectToString.Convert(ListAccess.Item(m, z));
						string in4 = y;
						char[] array3 = new char[ConstantProvider.Value(3)];
						array3[ConstantProvider.Value(1)] = (char)ConstantProvider.Value(16);
						t = StringSplitter.Split(in4, array3);
						for (int num3 = ConstantProvider.Value(1); num3 < t.Length; num3 = checked(num3 + ConstantProvider.Value(3)))
						{
							y = ObjectToString.Convert(SelfInstanceHolder075.ElementAt(t, num3));
							// This is an else-if chain, so a piece containing several markers is
							// handled only by the first test it passes. Reordering the tests
							// changes which slot such a piece fills.
							if (StringIndexOf.IndexOf(y, StringTable.GetString(689965)) > -1)
							{
								string text = y;
								char[] delimiter = new char[ConstantProvider.Value(3)];
								delimiter[ConstantProvider.Value(1)] = (char)ConstantProvider.Value(139);
								x = StringSplitter.Split(text, delimiter);
								if (StringEquality.AreEqual(ObjectToString.Convert(SelfInstanceHolder075.ElementAt(x, ConstantProvider.Value(1))), ObjectToString.Convert(p[ConstantProvider.Value(1)])))
								{
									y = ObjectToString.Convert(SelfInstanceHolder075.ElementAt(x, ConstantProvider.Value(2)));
									p[ConstantProvider.Value(26)] = y;
									r[ConstantProvider.Value(26)] = y;
								}
							}
							else if (StringIndexOf.IndexOf(y, StringTable.GetString(689881)) > -1)
							{
								string text2 = y;
								char[] delimiter2 = new char[ConstantProvider.Value(3)];
								delimiter2[ConstantProvider.Value(1)] = (char)ConstantProvider.Value(139);
								x = StringSplitter.Split(text2, delimiter2);
								if (StringEquality.AreEqual(ObjectToString.Convert(SelfInstanceHolder075.ElementAt(x, ConstantProvider.Value(1))), ObjectToString.Convert(p[ConstantProvider.Value(1)])))
								{
									y = ObjectToString.Convert(SelfInstanceHolder075.ElementAt(x, ConstantProvider.Value(2)));
									p[ConstantProvider.Value(360)] = y;
									r[ConstantProvider.Value(360)] = y;
								}
							}
							else if (StringIndexOf.IndexOf(y, StringTable.GetString(689878)) > -1 && StringIndexOf.IndexOf(y, StringTable.GetString(689863)) == -1)
							{
								string text3 = y;
								char[] delimiter3 = new char[ConstantProvider.Value(3)];
								delimiter3[ConstantProvider.Value(1)] = (char)ConstantProvider.Value(139);
								x = StringSplitter.Split(text3, delimiter3);
								if (StringEquality.AreEqual(ObjectToString.Convert(SelfInstanceHolder075.ElementAt(x, ConstantProvider.Value(1))), ObjectToString.Convert(p[ConstantProvider.Value(1)])))
								{
									y = ObjectToString.Convert(SelfInstanceHolder075.ElementAt(x, ConstantProvider.Value(2)));
									p[ConstantProvider.Value(139)] = y;
									r[ConstantProvider.Value(139)] = y;
								}
							}
							else if (StringIndexOf.IndexOf(y, StringTable.GetString(689859)) > -1)
							{
								string text4 = y;
								char[] delimiter4 = new char[ConstantProvider.Value(3)];
								delimiter4[ConstantProvider.Value(1)] = (char)ConstantProvider.Value(139);
								x = StringSplitter.Split(text4, delimiter4);
								if (StringEquality.AreEqual(ObjectToString.Convert(SelfInstanceHolder075.ElementAt(x, ConstantProvider.Value(1))), ObjectToString.Convert(p[ConstantProvider.Value(1)])))
								{
									y = ObjectToString.Convert(SelfInstanceHolder075.ElementAt(x, ConstantProvider.Value(2)));
									p[ConstantProvider.Value(150)] = y;
									r[ConstantProvider.Value(150)] = y;
								}
							}
							else if (StringIndexOf.IndexOf(y, StringTable.GetString(689854)) > -1)
							{
								string text5 = y;
								char[] delimiter5 = new char[ConstantProvider.Value(3)];
								delimiter5[ConstantProvider.Value(1)] = (char)ConstantProvider.Value(139);
								x = StringSplitter.Split(text5, delimiter5);
								if (StringEquality.AreEqual(ObjectToString.Convert(SelfInstanceHolder075.ElementAt(x, ConstantProvider.Value(1))), ObjectToString.Convert(p[ConstantProvider.Value(1)])))
								{
									y = ObjectToString.Convert(SelfInstanceHolder075.ElementAt(x, ConstantProvider.Value(2)));
									p[ConstantProvider.Value(119)] = y;
									r[ConstantProvider.Value(119)] = y;
								}
							}
							else if (StringIndexOf.IndexOf(y, StringTable.GetString(689818)) > -1)
							{
								string text6 = y;
								char[] delimiter6 = new char[ConstantProvider.Value(3)];
								delimiter6[ConstantProvider.Value(1)] = (char)ConstantProvider.Value(139);
								x = StringSplitter.Split(text6, delimiter6);
								if (StringEquality.AreEqual(ObjectToString.Convert(SelfInstanceHolder075.ElementAt(x, ConstantProvider.Value(1))), ObjectToString.Convert(p[ConstantProvider.Value(1)])))
								{
									y = ObjectToString.Convert(SelfInstanceHolder075.ElementAt(x, ConstantProvider.Value(2)));
									p[ConstantProvider.Value(318)] = y;
									r[ConstantProvider.Value(318)] = y;
								}
							}
						}
					}
					// The n overlay runs after the m overlay and writes into two of the same
					// slots, so a match here replaces the values m put there. Only p is written
					// here; r is left as it was.
					if (ListCounter.Count(n) > ConstantProvider.Value(1))
					{
						for (int num4 = ConstantProvider.Value(1); num4 < ListCounter.Count(n); num4 = checked(num4 + ConstantProvider.Value(3)))
						{
							y = ObjectToString.Convert(ListAccess.Item(n, num4));
							string text7 = y;
							char[] delimiter7 = new char[ConstantProvider.Value(3)];
							delimiter7[ConstantProvider.Value(1)] = (char)ConstantProvider.Value(16);
							x = StringSplitter.Split(text7, delimiter7);
							// Entries that split into too few parts are skipped, which keeps the
							// indexed reads below in range.
							if (x.Length <= ConstantProvider.Value(2))
							{
								continue;
							}
							// Matching uses the key field saved from the record's own split, not
							// p, so the n overlay does not depend on anything the l or m overlays
							// wrote.
							if (StringEquality.AreEqual(@as, x[ConstantProvider.Value(1)]))
							{
								p[ConstantProvider.Value(119)] = x[ConstantProvider.Value(3)];
								p[ConstantProvider.Value(318)] = x[ConstantProvider.Value(2)];
							}
						}
					}
					DataGridViewRowCollection rows = GridRows.Rows(ChildGrid);
					object[] values = p;
					// The row is added from p alone, so everything gathered for the record must be
					// in p by this point.
					GridRowWriter.Add(rows, values);
					DataGridViewCellStyle dataGridViewCellStyle = CellStyleFactory.Create();
					// Every styling step below addresses the row at RowCount minus the same
					// constant and the cell at ColumnOffset plus a constant. When that cell's
					// value is null, no styling is applied to the row.
					if (CellValueReader.Value(GridCellAccessor.Cell(ChildGrid, checked(Options.ColumnIndexes.ColumnOffset + ConstantProvider.Value(13)), checked(GridCounter.RowCount(ChildGrid) - ConstantProvider.Value(2)))) != null)
					{
						Font font = CellFontGetter.Get(FontProvider.Get(CellIndexGetter.Item(GridRows.Rows(ChildGrid), checked(GridCounter.RowCount(ChildGrid) - ConstantProvider.Value(2)))));
						// The two font tests are mutually exclusive: one needs the marker present
						// and a non-bold font, the other the marker absent and a bold font. So at
						// most one font change is made per row, and none when the two already
						// agree.
						if (StringIndexOf.IndexOf(InputValidator.Clean(ObjectToString.Convert(CellValueReader.Value(GridCellAccessor.Cell(ChildGrid, checked(Options.ColumnIndexes.ColumnOffset + ConstantProvider.Value(13)), checked(GridCounter.RowCount(ChildGrid) - ConstantProvider.Value(2)))))), StringTable.GetString(694888)) > -1 && !FontBoldChecker.IsBold(font))
						{
							CellFontAssigner.Assign(dataGridViewCellStyle, FontStyleFactory3.Create(GridFontReader.Font(ChildGrid), (FontStyle)ConstantProvider.Value(15)));
							CellStyleApplier.Apply(CellIndexGetter.Item(GridRows.Rows(ChildGrid), checked(GridCounter.RowCount(ChildGrid) - ConstantProvider.Value(2))), dataGridViewCellStyle);
						}
						if (StringIndexOf.IndexOf(InputValidator.Clean(ObjectToString.Convert(CellValueReader.Value(GridCellAccessor.Cell(ChildGrid, checked(Options.ColumnIndexes.ColumnOffset + ConstantProvider.Value(13)), checked(GridCounter.RowCount(ChildGrid) - ConstantProvider.Value(2)))))), StringTable.GetString(694888)) == -1 && FontBoldChecker.IsBold(font))
						{
							CellFontAssigner.Assign(dataGridViewCellStyle, FontStyleFactory3.Create(GridFontReader.Font(ChildGrid), (FontStyle)ConstantProvider.Value(1)));
							CellStyleApplier.Apply(CellIndexGetter.Item(GridRows.Rows(ChildGrid), checked(GridCounter.RowCount(ChildGrid) - ConstantProvider.Value(2))), dataGridViewCellStyle);
						}
						// If the cell text contains this second marker, the row gets
						// DefaultStyleProvider2's value. Otherwise, when ValueComparer.Compare
						// holds between the row's current value and that default, the value read
						// from a fixed row of SecondaryGrid is copied onto it.
						if (StringIndexOf.IndexOf(InputValidator.Clean(ObjectToString.Convert(CellValueReader.Value(GridCellAccessor.Cell(ChildGrid, checked(Options.ColumnIndexes.ColumnOffset + ConstantProvider.Value(13)), checked(GridCounter.RowCount(ChildGrid) - ConstantProvider.Value(2)))))), StringTable.GetString(694886)) > -1)
						{
							CellStyleAssigner.Assign(ColumnAlignGetter.Get(CellIndexGetter.Item(GridRows.Rows(ChildGrid), checked(GridCounter.RowCount(ChildGrid) - ConstantProvider.Value(2)))), DefaultStyleProvider2.Get());
						}
						else if (ValueComparer.Compare(CellStyleColorReader.Read(ColumnAlignGetter.Get(CellIndexGetter.Item(GridRows.Rows(ChildGrid), checked(GridCounter.RowCount(ChildGrid) - ConstantProvider.Value(2))))), DefaultStyleProvider2.Get()))
						{
							CellStyleAssigner.Assign(ColumnAlignGetter.Get(CellIndexGetter.Item(GridRows.Rows(ChildGrid), checked(GridCounter.RowCount(ChildGrid) - ConstantProvider.Value(2)))), CellStyleColorReader.Read(ColumnAlignGetter.Get(CellIndexGetter.Item(GridRows.Rows(SecondaryGrid), ConstantProvider.Value(3)))));
						}
					}
				}
			}
		}
		catch (Exception ex3)
		{
			// The message joins a string-table prefix with the exception text. The method then
			// returns its catch-path flag rather than the normal one.
			MessageDisplay.Show(StringAppender.Append(StringTable.GetString(694762), ObjectToString.Convert(ex3)), StringTable.GetString(694721), (MessageBoxButtons)ConstantProvider.Value(1), (MessageBoxIcon)ConstantProvider.Value(14));
			return ConstantProvider.Value(1) != 0;
		}
		return ConstantProvider.Value(3) != 0;
	}

	/// <summary>
	/// Adds ten columns to historyGrid, each built from a pair of string-table entries.
	/// ApplyPrimaryValues writes to these columns by index, so they have to be present before it
	/// runs.
	/// </summary>
	private void SetPrimaryHeaders()
	{
		DataGridView dataGridView = historyGrid;
		ResourceWriter.AddColumn(ColumnAccess.Columns(dataGridView), StringTable.GetString(693057), StringTable.GetString(692926));
		ResourceWriter.AddColumn(ColumnAccess.Columns(dataGridView), StringTable.GetString(692924), StringTable.GetString(692906));
		ResourceWriter.AddColumn(ColumnAccess.Columns(dataGridView), StringTable.GetString(692903), StringTable.GetString(692885));
		ResourceWriter.AddColumn(ColumnAccess.Columns(dataGridView), StringTable.GetString(692882), StringTable.GetString(692864));
		ResourceWriter.AddColumn(ColumnAccess.Columns(dataGridView), StringTable.GetString(692814), StringTable.GetString(692796));
		ResourceWriter.AddColumn(ColumnAccess.Columns(dataGridView), StringTable.GetString(692793), StringTable.GetString(692753));
		ResourceWriter.AddColumn(ColumnAccess.Columns(dataGridView), StringTable.GetString(692750), StringTable.GetString(692732));
		ResourceWriter.AddColumn(ColumnAccess.Columns(dataGridView), StringTable.GetString(692720), StringTable.GetString(692702));
		ResourceWriter.AddColumn(ColumnAccess.Columns(dataGridView), StringTable.GetString(692696), StringTable.GetString(692678));
		ResourceWriter.AddColumn(ColumnAccess.Columns(dataGridView), StringTable.GetString(692675), StringTable.GetString(692619));
	}

	/// <summary>
	/// Reads the b entry selected by BaseText and splits it into pieces. Each piece containing the
	/// marker is split into a row number, a value and a tag, and the value is written into the
	/// historyGrid cell whose column the tag selects. Failures show a message and return the
	/// catch-path flag.
	/// </summary>
	private bool ApplyPrimaryValues(ArrayList b)
	{
		string[] array = null;
		string[] array3 = null;
		string text = "";
		int num2 = SelfInstanceHolder083.ToInt(BaseText);
		int num4 = default(int);
		_ = new string[ConstantProvider.Value(4)];
		try
		{
			// When b has no entry at the BaseText index, nothing is written and the normal flag is
			// returned.
			if (ListCounter.Count(b) > num2)
			{
				text = ObjectToString.Convert(ListAccess.Item(b, num2));
				string in2 = text;
				char[] array2 = new char[ConstantProvider.Value(3)];
				array2[ConstantProvider.Value(1)] = (char)ConstantProvider.Value(16);
				array = StringSplitter.Split(in2, array2);
				for (int num3 = ConstantProvider.Value(1); num3 < array.Length; num3 = checked(num3 + ConstantProvider.Value(3)))
				{
					text = ObjectToString.Convert(SelfInstanceHolder075.ElementAt(array, num3));
					// Pieces without the marker string carry no cell data and are skipped.
					if (StringIndexOf.IndexOf(text, StringTable.GetString(692593)) <= -1)
					{
						continue;
					}
					string text2 = text;
					char[] delimiter = new char[ConstantProvider.Value(3)];
					delimiter[ConstantProvider.Value(1)] = (char)ConstantProvider.Value(139);
					array3 = StringSplitter.Split(text2, delimiter);
					num4 = NumberParser2.ParseInt(array3[ConstantProvider.Value(1)]);
					// Row numbers at or below the constant are skipped, so no rows are added and
					// no cell is written for them.
					if (num4 <= ConstantProvider.Value(1))
					{
						continue;
					}
					// Rows are added until the row count, less a constant, reaches the parsed
					// number. This makes the grid grow to cover whatever row number a piece names,
					// even when numbers arrive out of order.
					while (checked(ColumnEnd.Count(GridRows.Rows(historyGrid)) - ConstantProvider.Value(3)) < num4)
					{
						ColumnCounter.AddRow(GridRows.Rows(historyGrid));
					}
					// The parsed number is offset by the same constant used in the growth check to
					// get the cell's row index.
					num4 = checked(num4 - ConstantProvider.Value(3));
					// The tag part selects the target column among ten string-table tags. A tag
					// matching none of them writes nothing, although any rows added above remain.
					if (StringEquality.AreEqual(array3[ConstantProvider.Value(3)], StringTable.GetString(692575)))
					{
						CellWriter.SetValue(GridCellAccessor.Cell(historyGrid, ConstantProvider.Value(1), num4), array3[ConstantProvider.Value(2)]);
					}
					else if (StringEquality.AreEqual(array3[ConstantProvider.Value(3)], StringTable.GetString(692564)))
					{
						CellWriter.SetValue(GridCellAccessor.Cell(historyGrid, ConstantProvider.Value(3), num4), array3[ConstantProvider.Value(2)]);
					}
					else if (StringEquality.AreEqual(array3[ConstantProvider.Value(3)], StringTable.GetString(692549)))
					{
						CellWriter.SetValue(GridCellAccessor.Cell(historyGrid, ConstantProvider.Value(2), num4), array3[ConstantProvider.Value(2)]);
					}
					else if (StringEquality.AreEqual(array3[ConstantProvider.Value(3)], StringTable.GetString(692514)))
					{
						CellWriter.SetValue(GridCellAccessor.Cell(historyGrid, ConstantProvider.Value(12), num4), array3[ConstantProvider.Value(2)]);
					}
					else if (StringEquality.AreEqual(array3[ConstantProvider.Value(3)], StringTable.GetString(692501)))
					{
						CellWriter.SetValue(GridCellAccessor.Cell(historyGrid, ConstantProvider.Value(13), num4), array3[ConstantProvider.Value(2)]);
					}
					else if (StringEquality.AreEqual(array3[ConstantProvider.Value(3)], StringTable.GetString(692489)))
					{
						CellWriter.SetValue(GridCellAccessor.Cell(historyGrid, ConstantProvider.Value(17), num4), array3[ConstantProvider.Value(2)]);
					}
					else if (StringEquality.AreEqual(array3[ConstantProvider.Value(3)], StringTable.GetString(692477)))
					{
						CellWriter.SetValue(GridCellAccessor.Cell(historyGrid, ConstantProvider.Value(18), num4), array3[ConstantProvider.Value(2)]);
					}
					else if (StringEquality.AreEqual(array3[ConstantProvider.Value(3)], StringTable.GetString(692464)))
					{
						CellWriter.SetValue(GridCellAccessor.Cell(historyGrid, ConstantProvider.Value(19), num4), array3[ConstantProvider.Value(2)]);
					}
					else if (StringEquality.AreEqual(array3[ConstantProvider.Value(3)], StringTable.GetString(692449)))
					{
						CellWriter.SetValue(GridCellAccessor.Cell(historyGrid, ConstantProvider.Value(15), num4), array3[ConstantProvider.Value(2)]);
					}
					else if (StringEquality.AreEqual(array3[ConstantProvider.Value(3)], StringTable.GetString(692437)))
					{
						CellWriter.SetValue(GridCellAccessor.Cell(historyGrid, ConstantProvider.Value(16), num4), array3[ConstantProvider.Value(2)]);
					}
				}
			}
		}
		catch (Exception ex)
		{
			MessageDisplay.Show(StringAppender.Append(StringTable.GetString(692425), ObjectToString.Convert(ex)), StringTable.GetString(692379), (MessageBoxButtons)ConstantProvider.Value(1), (MessageBoxIcon)ConstantProvider.Value(14));
			return ConstantProvider.Value(1) != 0;
		}
		return ConstantProvider.Value(3) != 0;
	}

	/// <summary>
	/// Adds one column to detailsDataGrid first, so the sort-mode loop reads the column count after
	/// the addition. It then sets columns from the starting index onward to the sort mode given by
	/// the constant.
	/// </summary>
	private void ResetSecondarySortModes()
	{
		DataGridView dataGridView = detailsDataGrid;
		ResourceWriter.AddColumn(ColumnAccess.Columns(dataGridView), StringTable.GetString(692266), StringTable.GetString(694111));
		for (int num = ConstantProvider.Value(1); num < CollectionCounter2.Count(ColumnAccess.Columns(dataGridView)); num = checked(num + ConstantProvider.Value(3)))
		{
			SortModeSetter.Set(ColumnAccessor.Item(ColumnAccess.Columns(dataGridView), num), (DataGridViewColumnSortMode)ConstantProvider.Value(1));
		}
	}

	/// <summary>
	/// Reads the b entry selected by BaseText and, for each piece containing the marker, grows
	/// detailsDataGrid to the row number the piece names. It then writes the piece's value into a
	/// fixed column when the tag matches. Failures show a message and return the catch-path flag.
	/// </summary>
	private bool PopulateSecondaryGrid(ArrayList b)
	{
		string[] array = null;
		string[] array3 = null;
		string text = "";
		int num3 = SelfInstanceHolder083.ToInt(BaseText);
		string[] rowValues = new string[ConstantProvider.Value(3)];
		try
		{
			if (ListCounter.Count(b) > num3)
			{
				text = ObjectToString.Convert(ListAccess.Item(b, num3));
				string in2 = text;
				char[] array2 = new char[ConstantProvider.Value(3)];
				array2[ConstantProvider.Value(1)] = (char)ConstantProvider.Value(16);
				array = StringSplitter.Split(in2, array2);
				for (int num2 = ConstantProvider.Value(1); num2 < array.Length; num2 = checked(num2 + ConstantProvider.Value(3)))
				{
					text = ObjectToString.Convert(SelfInstanceHolder075.ElementAt(array, num2));
					if (StringIndexOf.IndexOf(text, StringTable.GetString(694069)) <= -1)
					{
						continue;
					}
					string text2 = text;
					char[] delimiter = new char[ConstantProvider.Value(3)];
					delimiter[ConstantProvider.Value(1)] = (char)ConstantProvider.Value(139);
					array3 = StringSplitter.Split(text2, delimiter);
					// Pieces whose row number converts to a value at or below the constant are
					// skipped before any rows are added.
					if (SelfInstanceHolder083.ToInt(array3[ConstantProvider.Value(1)]) <= ConstantProvider.Value(1))
					{
						continue;
					}
					// Unlike ApplyPrimaryValues, this growth check compares the raw row count with
					// the row number. Every row added in one pass is seeded from rowValues, whose
					// slot holds this piece's row-number text, so all of those rows carry the same
					// text.
					while (ColumnEnd.Count(GridRows.Rows(detailsDataGrid)) < SelfInstanceHolder083.ToInt(array3[ConstantProvider.Value(1)]))
					{
						rowValues[ConstantProvider.Value(1)] = array3[ConstantProvider.Value(1)];
						DataGridViewRowCollection rows = GridRows.Rows(detailsDataGrid);
						object[] values = rowValues;
						GridRowWriter.Add(rows, values);
					}
					// Only one tag is written here; pieces with other tags still cause rows to be
					// added but set no cell.
					if (StringEquality.AreEqual(array3[ConstantProvider.Value(3)], StringTable.GetString(694037)))
					{
						// The cell row is the piece's row number minus a constant, the same
						// conversion applied to the same text used in the growth check.
						CellWriter.SetValue(GridCellAccessor.Cell(detailsDataGrid, ConstantProvider.Value(1), checked(SelfInstanceHolder083.ToInt(array3[ConstantProvider.Value(1)]) - ConstantProvider.Value(3))), array3[ConstantProvider.Value(2)]);
					}
				}
			}
		}
		catch (Exception ex)
		{
			MessageDisplay.Show(StringAppender.Append(StringTable.GetString(694014), ObjectToString.Convert(ex)), StringTable.GetString(693771), (MessageBoxButtons)ConstantProvider.Value(1), (MessageBoxIcon)ConstantProvider.Value(14));
			return ConstantProvider.Value(1) != 0;
		}
		return ConstantProvider.Value(3) != 0;
	}

	/// <summary>
	/// Adds four columns to historyDataGrid, all using the same first string-table entry and a
	/// different second one. It then sets the sort mode on columns from the starting index to the
	/// end.
	/// </summary>
	private void SetTertiaryHeaders()
	{
		DataGridView dataGridView = historyDataGrid;
		ResourceWriter.AddColumn(ColumnAccess.Columns(dataGridView), StringTable.GetString(693573), StringTable.GetString(693553));
		ResourceWriter.AddColumn(ColumnAccess.Columns(dataGridView), StringTable.GetString(693573), StringTable.GetString(693547));
		ResourceWriter.AddColumn(ColumnAccess.Columns(dataGridView), StringTable.GetString(693573), StringTable.GetString(693537));
		ResourceWriter.AddColumn(ColumnAccess.Columns(dataGridView), StringTable.GetString(693573), StringTable.GetString(693533));
		for (int num = ConstantProvider.Value(1); num < CollectionCounter2.Count(ColumnAccess.Columns(dataGridView)); num = checked(num + ConstantProvider.Value(3)))
		{
			SortModeSetter.Set(ColumnAccessor.Item(ColumnAccess.Columns(dataGridView), num), (DataGridViewColumnSortMode)ConstantProvider.Value(1));
		}
	}
}
