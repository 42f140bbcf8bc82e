/*
 * Loads records from recordSource into grd_papildomi_update when the form opens. When Ratio is
 * positive it fills columns from a fixed key order; otherwise it matches record keys to column
 * names. In both paths, columns 2 to 5 of a row are copied from the sourceGrid row whose column 1
 * matches a reference value. Double-clicking a cell whose value parses to more than 1 fills
 * grd_papildomi with detail rows and shows it, and button1 hides it again. recordSource,
 * sourceGrid and importSettings must be assigned before the form loads, because Load and the
 * handlers dereference them without null checks.
 */
using System;
using System.Collections;
using System.Windows.Forms;

internal sealed partial class RecordImportForm : Form
{
	/// <summary>
	/// Supplies every read: FillRecordMaps and LoadRecords fill records, Ratio picks the load path,
	/// and OpenConnection runs the construct statements.
	/// </summary>
	internal RecordLoader recordSource;

	/// <summary>
	/// Lookup grid. Column 1 is compared with a record's reference value, and columns 2 through 5
	/// of the matching row are copied into the target grid.
	/// </summary>
	internal DataGridView sourceGrid;

	/// <summary>
	/// ReportMode decides whether btnConstruct is shown on load, and is checked again on click.
	/// </summary>
	internal ReportModel importSettings;

	internal RecordImportForm()
	{
		InitializeComponent();
	}

	private void btn_gamta_KODAS_Click(object sender, EventArgs e)
	{
		Close();
	}

	private void RecordImportForm_Load(object sender, EventArgs e)
	{
		ArrayList records = new ArrayList();
		// button1 sits over the details grid as a tall hide button. Its multi-line caption is
		// assembled here at run time.
		button1.Text = string.Concat(new string[]
		{
			StringTable.GetString(332209), Environment.NewLine,
			StringTable.GetString(332201), Environment.NewLine,
			StringTable.GetString(332197), Environment.NewLine,
			StringTable.GetString(337062), Environment.NewLine,
			StringTable.GetString(336939), Environment.NewLine,
			Environment.NewLine,
			StringTable.GetString(336928), Environment.NewLine,
			StringTable.GetString(336926), Environment.NewLine,
			StringTable.GetString(337062), Environment.NewLine,
			StringTable.GetString(336924), Environment.NewLine,
			StringTable.GetString(332197), Environment.NewLine,
			StringTable.GetString(343889), Environment.NewLine,
			StringTable.GetString(340607)
		});

		// A positive Ratio selects the FillRecordMaps path with positional keys. Otherwise
		// LoadRecords fills the grid by column name.
		if (recordSource.Ratio > ConstantProvider.GetSingle(0))
		{
			// Each key's index k picks its column. Keys 0 and 1 go to columns 0 and 1. From k = 2
			// on, 4 is added to skip the four reference columns 2 to 5, so k = 2 lands in column 6
			// and k = 24 in column 28.
			string[] keys = new string[]
			{
				StringTable.GetString(376133), StringTable.GetString(388278), StringTable.GetString(388256),
				StringTable.GetString(388239), StringTable.GetString(388223), StringTable.GetString(388210),
				StringTable.GetString(388197), StringTable.GetString(388184), StringTable.GetString(388169),
				StringTable.GetString(388153), StringTable.GetString(388117), StringTable.GetString(388096),
				StringTable.GetString(386036), StringTable.GetString(386013), StringTable.GetString(385993),
				StringTable.GetString(385964), StringTable.GetString(385944), StringTable.GetString(385911),
				StringTable.GetString(385890), StringTable.GetString(385877), StringTable.GetString(385852),
				StringTable.GetString(331488), StringTable.GetString(331451), StringTable.GetString(331435),
				StringTable.GetString(328124), StringTable.GetString(328086), StringTable.GetString(334318)
			};
			// When FillRecordMaps returns false, the grid stays empty and no message is shown.
			if (recordSource.FillRecordMaps(ref records, StringTable.GetString(334290), StringTable.GetString(334261), "", false))
			{
				for (int i = 0; i < records.Count; i++)
				{
					Hashtable record = (Hashtable)records[i];
					grd_papildomi_update.Rows.Add();
					// CopyReferenceCells writes into the last row too, so the row must be added
					// before the key loop runs.
					int lastRow = grd_papildomi_update.RowCount - 1;
					for (int k = 0; k < keys.Length; k++)
					{
						string key = keys[k];
						if (!record.ContainsKey(key))
						{
							continue;
						}
						// Only key index 1 with a non-empty value triggers the lookup. If several
						// source rows match, each one copies in turn, so the last match wins.
						if (k == 1 && Convert.ToString(record[key]) != "")
						{
							for (int sourceRow = 0; sourceRow < sourceGrid.Rows.Count; sourceRow++)
							{
								object id = sourceGrid[1, sourceRow].Value;
								if (id != null && Convert.ToString(id) == Convert.ToString(record[key]))
								{
									CopyReferenceCells(grd_papildomi_update, sourceRow);
								}
							}
						}
						int columnIndex = k;
						if (k > 1)
						{
							columnIndex += 4;
						}
						// This key goes to the final column whatever its index, overriding the k +
						// 4 shift.
						if (key == StringTable.GetString(334318))
						{
							columnIndex = grd_papildomi_update.ColumnCount - 1;
						}
						string value = Convert.ToString(record[key]);
						// Any index at or past ColumnCount is skipped rather than thrown.
						if (grd_papildomi_update.ColumnCount > columnIndex)
						{
							grd_papildomi_update[columnIndex, lastRow].Value = value;
						}
					}
				}
			}
		}
		else if (!recordSource.LoadRecords(StringTable.GetString(340605), ref records, ""))
		{
			// On a load failure the error is shown and the grid is left empty.
			MessageBox.Show(StringTable.GetString(340598), StringTable.GetString(340545), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		else
		{
			FillGridByColumnName(grd_papildomi_update, records, StringTable.GetString(340539), StringTable.GetString(341350));
		}

		// The designer creates btnConstruct disabled and hidden. Only these two report modes
		// reveal it.
		if (importSettings.ReportMode == StringTable.GetString(341329) || importSettings.ReportMode == StringTable.GetString(341318))
		{
			btnConstruct.Enabled = true;
			btnConstruct.Visible = true;
		}
	}

	/// <summary>
	/// Adds one row per record and tags it with the record's position i, which the double-click
	/// handler later uses as the row id. Each key has removedText stripped and is compared with
	/// every column Name; keys that match no column are ignored. When the unstripped key equals
	/// referenceKey, the reference cells are also copied from sourceGrid.
	/// </summary>
	private void FillGridByColumnName(DataGridView grid, ArrayList records, string removedText, string referenceKey)
	{
		for (int i = 0; i < records.Count; i++)
		{
			// Rows.Add returns the new row's index, so the Tag goes on the row just created.
			grid.Rows[grid.Rows.Add()].Tag = i;
			Hashtable record = (Hashtable)records[i];
			foreach (string key in record.Keys)
			{
				string columnName = key.Replace(removedText, "");
				for (int column = 0; column < grid.ColumnCount; column++)
				{
					if (columnName != grid.Columns[column].Name)
					{
						continue;
					}
					grid[column, grid.RowCount - 1].Value = Convert.ToString(record[key]);
					if (key != referenceKey)
					{
						continue;
					}
					for (int sourceRow = 0; sourceRow < sourceGrid.Rows.Count; sourceRow++)
					{
						if (Convert.ToString(sourceGrid[1, sourceRow].Value) == Convert.ToString(record[key]))
						{
							CopyReferenceCells(grid, sourceRow);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Always writes to the last row of target, copying columns 2 through 5 inclusive at the same
	/// indexes. Both grids therefore need at least six columns.
	/// </summary>
	private void CopyReferenceCells(DataGridView target, int sourceRow)
	{
		int targetRow = target.RowCount - 1;
		for (int column = 2; column <= 5; column++)
		{
			target[column, targetRow].Value = sourceGrid[column, sourceRow].Value;
		}
	}

	private void grd_papildomi_update_CellClick(object sender, DataGridViewCellEventArgs e)
	{
	}

	/// <summary>
	/// The replacement table is rebuilt on every comparison. Each pair rewrites text in a cell
	/// value before that value is parsed as a number.
	/// </summary>
	private void grd_papildomi_update_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
	{
		Hashtable replacements = new Hashtable();
		replacements.Add(StringTable.GetString(394038), StringTable.GetString(394027));
		replacements.Add(StringTable.GetString(449487), StringTable.GetString(449393));
		replacements.Add(StringTable.GetString(449382), StringTable.GetString(449255));
		replacements.Add(StringTable.GetString(434518), StringTable.GetString(434516));
		replacements.Add(StringTable.GetString(434503), StringTable.GetString(449492));
		replacements.Add(StringTable.GetString(355666), StringTable.GetString(355659));
		replacements.Add(StringTable.GetString(427109), StringTable.GetString(427107));
		replacements.Add(StringTable.GetString(430970), StringTable.GetString(436944));
		replacements.Add(StringTable.GetString(436941), StringTable.GetString(436939));
		replacements.Add(StringTable.GetString(394024), StringTable.GetString(393903));
		replacements.Add(StringTable.GetString(408567), StringTable.GetString(408565));
		replacements.Add(StringTable.GetString(434528), StringTable.GetString(434526));
		replacements.Add(StringTable.GetString(434523), StringTable.GetString(434521));
		replacements.Add(StringTable.GetString(408485), StringTable.GetString(408483));
		replacements.Add(StringTable.GetString(408480), StringTable.GetString(408478));
		replacements.Add(StringTable.GetString(436802), StringTable.GetString(436800));
		replacements.Add(StringTable.GetString(436797), StringTable.GetString(436784));
		replacements.Add(StringTable.GetString(449222), StringTable.GetString(449220));
		replacements.Add(StringTable.GetString(449217), StringTable.GetString(455769));
		replacements.Add(StringTable.GetString(427101), StringTable.GetString(427099));
		replacements.Add(StringTable.GetString(427093), StringTable.GetString(430973));
		replacements.Add(StringTable.GetString(408475), StringTable.GetString(408473));
		replacements.Add(StringTable.GetString(408470), StringTable.GetString(408468));
		replacements.Add(StringTable.GetString(408562), StringTable.GetString(408543));
		replacements.Add(StringTable.GetString(408490), StringTable.GetString(408488));
		replacements.Add(StringTable.GetString(436779), StringTable.GetString(436777));

		string value1 = "";
		string value2 = "";
		if (e.CellValue1 != null)
		{
			value1 = Convert.ToString(e.CellValue1);
		}
		if (e.CellValue2 != null)
		{
			value2 = Convert.ToString(e.CellValue2);
		}
		// An empty or null cell is given a fixed substitute, so blanks sort as that value rather
		// than failing to parse.
		if (value1 == "")
		{
			value1 = StringTable.GetString(408465);
		}
		if (value2 == "")
		{
			value2 = StringTable.GetString(408465);
		}
		// Hashtable key order is unspecified, so the replacements are applied in no fixed
		// sequence.
		value1 = ToSortableNumber(value1, replacements);
		value2 = ToSortableNumber(value2, replacements);

		try
		{
			if (Convert.ToDouble(value1) > Convert.ToDouble(value2))
			{
				e.SortResult = 1;
			}
			else if (Convert.ToDouble(value1) < Convert.ToDouble(value2))
			{
				e.SortResult = -1;
			}
			else
			{
				e.SortResult = 0;
			}
			e.Handled = true;
		}
		catch
		{
		}
	}

	/// <summary>
	/// Numeric text is returned unchanged. Other non-empty text is trimmed and passed through every
	/// replacement, and an empty string gets a fixed result.
	/// </summary>
	private static string ToSortableNumber(string value, Hashtable replacements)
	{
		if (NumberParser2.IsNumericText(value))
		{
			return value;
		}
		if (value.Length > 0)
		{
			string text = value.Trim();
			foreach (string key in replacements.Keys)
			{
				text = text.Replace(key, Convert.ToString(replacements[key]));
			}
			return text;
		}
		return StringTable.GetString(408463);
	}

	private void grd_papildomi_update_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		// A header cell reports index -1, so clicks on headers are ignored.
		if (e.RowIndex < 0 || e.ColumnIndex < 0)
		{
			return;
		}
		object cellValue = grd_papildomi_update[e.ColumnIndex, e.RowIndex].Value;
		// Only a value that parses to an integer greater than 1 opens the details; 0, 1 and
		// non-numeric text do nothing.
		if (cellValue != null && NumberParser2.ParseInt(Convert.ToString(cellValue)) > 1)
		{
			int rowIndex = e.RowIndex;
			object rowTag = grd_papildomi_update.Rows[rowIndex].Tag;
			// Rows filled by FillGridByColumnName carry their load position in Tag. Rows from the
			// Ratio path have no Tag, so the current display index is used, which changes after
			// sorting.
			string rowText = rowTag != null ? Convert.ToString(rowTag) : rowIndex.ToString();
			// Columns 19 and 20 of the row supply the two filter keys. The row's original load
			// position becomes the id for the LoadRecords path.
			string firstKey = Convert.ToString(grd_papildomi_update[19, rowIndex].Value);
			string secondKey = Convert.ToString(grd_papildomi_update[20, rowIndex].Value);
			LoadDetails(rowText, firstKey, secondKey);
			grd_papildomi.Visible = true;
			button1.Visible = true;
		}
	}

	/// <summary>
	/// Clears grd_papildomi first, so repeated double-clicks replace the details instead of adding
	/// to them. On the Ratio path, key k maps straight to column k, and keys beyond the column
	/// count are skipped.
	/// </summary>
	private void LoadDetails(string rowId = "", string firstKey = "", string secondKey = "")
	{
		ArrayList records = new ArrayList();
		grd_papildomi.Rows.Clear();
		if (recordSource.Ratio > ConstantProvider.GetSingle(0))
		{
			string[] keys = new string[]
			{
				StringTable.GetString(408371), StringTable.GetString(408345), StringTable.GetString(408332),
				StringTable.GetString(408315), StringTable.GetString(408299), StringTable.GetString(408263),
				StringTable.GetString(408250), StringTable.GetString(408227), StringTable.GetString(408207),
				StringTable.GetString(408194), StringTable.GetString(408182), StringTable.GetString(408171),
				StringTable.GetString(408159), StringTable.GetString(408144), StringTable.GetString(408124),
				StringTable.GetString(408894), StringTable.GetString(408874), StringTable.GetString(408853),
				StringTable.GetString(408832), StringTable.GetString(408814), StringTable.GetString(408794),
				StringTable.GetString(408774), StringTable.GetString(408757), StringTable.GetString(408741),
				StringTable.GetString(408718), StringTable.GetString(408697), StringTable.GetString(408665)
			};
			// Single quotes in both keys are doubled, the SQL escape for a quote inside a string
			// literal, so a value like O'Neil stays one literal within the filter.
			string filter = string.Concat(new string[]
			{
				StringTable.GetString(408608), firstKey.Replace("'", "''"), StringTable.GetString(408584), secondKey.Replace("'", "''"), StringTable.GetString(406497)
			});
			if (recordSource.FillRecordMaps(ref records, StringTable.GetString(408640), StringTable.GetString(408618), filter, false))
			{
				for (int i = 0; i < records.Count; i++)
				{
					Hashtable record = (Hashtable)records[i];
					grd_papildomi.Rows.Add();
					for (int k = 0; k < keys.Length; k++)
					{
						string key = keys[k];
						if (record.ContainsKey(key) && grd_papildomi.ColumnCount > k)
						{
							grd_papildomi[k, grd_papildomi.RowCount - 1].Value = Convert.ToString(record[key]);
						}
					}
				}
			}
		}
		else if (!recordSource.LoadRecords(StringTable.GetString(406495), ref records, rowId))
		{
			// On a failed load the error is shown and the details grid stays cleared, but the
			// caller still makes it visible.
			MessageBox.Show(StringTable.GetString(406493), StringTable.GetString(406445), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		else
		{
			FillGridByColumnName(grd_papildomi, records, StringTable.GetString(406439), StringTable.GetString(406388));
		}
	}

	private void button1_Click(object sender, EventArgs e)
	{
		// Hides the details grid and this button together, returning to the main grid.
		grd_papildomi.Visible = false;
		button1.Visible = false;
	}

	private void grd_papildomi_CellValueChanged(object sender, DataGridViewCellEventArgs e)
	{
	}

	private void grd_papildomi_update_CellValueChanged(object sender, DataGridViewCellEventArgs e)
	{
	}

	private void grd_papildomi_update_CellEndEdit(object sender, DataGridViewCellEventArgs e)
	{
	}

	private void btnConstruct_Click(object sender, EventArgs e)
	{
		// The report mode is checked again here, even though the button is only shown for matching
		// modes.
		if (importSettings.ReportMode != StringTable.GetString(405903) && importSettings.ReportMode != StringTable.GetString(405891))
		{
			return;
		}
		if (MessageBox.Show(StringTable.GetString(405822), StringTable.GetString(405739), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
		{
			return;
		}
		string[] statements = new string[]
		{
			StringTable.GetString(412600),
			StringTable.GetString(412538),
			StringTable.GetString(412502),
			StringTable.GetString(412477),
			StringTable.GetString(412450)
		};
		// The five statements run in order. A failure shows an error but does not stop the loop,
		// and the information message after the loop appears even if every statement failed.
		foreach (string statement in statements)
		{
			if (!recordSource.OpenConnection(statement))
			{
				MessageBox.Show(StringTable.GetString(412580), StringTable.GetString(412548), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		MessageBox.Show(StringTable.GetString(412314), StringTable.GetString(412548), MessageBoxButtons.OK, MessageBoxIcon.Information);
	}
}
