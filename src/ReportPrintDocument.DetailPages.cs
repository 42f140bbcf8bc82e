/*
 * Draws single table rows of a printed report onto the page in a PrintPageEventArgs: a detail row
 * for the record at DetailIndex, a title plus a label row, and a summary row for the entry at
 * Depth. Each row starts at the left page margin and moves right one cell at a time, then moves
 * CursorY down by the row height so the next row drawn on the same page sits below it. LeftMargin
 * and currentText are shared fields that these methods overwrite as they go. LoadColumnAliases
 * fills the ColumnAliases lookup that PrintDetailPage2 reads for one of its cells.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class ReportPrintDocument : PrintDocument
{
	/// <summary>
	/// Draws one detail row for DetailRecords[DetailIndex] and moves CursorY below it; DetailIndex
	/// itself is never changed here. When IsCanceled is set, column 0 is skipped, column 1 shows a
	/// different field and a text block may follow under the row.
	/// </summary>
	private void PrintDetailPage2(PrintPageEventArgs b)
	{
		Graphics graphics = b.Graphics;
		// These labels are never drawn here; they only set the column widths, matched by index to
		// the record keys in array3.
		string[] array = new string[29]
		{
			StringTable.GetString(642112),
			StringTable.GetString(642073),
			StringTable.GetString(639932),
			StringTable.GetString(639922),
			StringTable.GetString(639917),
			StringTable.GetString(639903),
			StringTable.GetString(639897),
			StringTable.GetString(639881),
			StringTable.GetString(639875),
			StringTable.GetString(639869),
			StringTable.GetString(639853),
			StringTable.GetString(596525),
			StringTable.GetString(596520),
			StringTable.GetString(596323),
			StringTable.GetString(597455),
			StringTable.GetString(597451),
			StringTable.GetString(597448),
			StringTable.GetString(597439),
			StringTable.GetString(597427),
			StringTable.GetString(597414),
			StringTable.GetString(597402),
			StringTable.GetString(597389),
			StringTable.GetString(597380),
			StringTable.GetString(597375),
			StringTable.GetString(597366),
			StringTable.GetString(597357),
			StringTable.GetString(597349),
			StringTable.GetString(597283),
			StringTable.GetString(597277)
		};
		SizeF sizeF = default(SizeF);
		Hashtable hashtable = null;
		Margins margins = b.PageSettings.Margins;
		Font font = new Font(StringTable.GetString(608340), BodySize);
		float num = margins.Left;
		float[] array2 = new float[29];
		Font font2 = new Font(StringTable.GetString(608340), font.Size, FontStyle.Bold);
		StringFormat stringFormat = new StringFormat();
		stringFormat.Alignment = StringAlignment.Center;
		// The record key for each column. Entries 2 to 6 are empty because, once a record holds
		// the key at index 1, the grid branch below draws those five cells itself and jumps j past
		// them.
		string[] array3 = new string[29]
		{
			StringTable.GetString(608328),
			StringTable.GetString(610299),
			"",
			"",
			"",
			"",
			"",
			StringTable.GetString(610286),
			StringTable.GetString(610269),
			StringTable.GetString(610253),
			StringTable.GetString(610240),
			StringTable.GetString(610227),
			StringTable.GetString(610214),
			StringTable.GetString(610199),
			StringTable.GetString(610186),
			StringTable.GetString(610174),
			StringTable.GetString(610163),
			StringTable.GetString(691217),
			StringTable.GetString(689144),
			StringTable.GetString(689123),
			StringTable.GetString(689103),
			StringTable.GetString(689082),
			StringTable.GetString(689061),
			StringTable.GetString(689048),
			StringTable.GetString(689031),
			StringTable.GetString(689004),
			StringTable.GetString(688988),
			StringTable.GetString(688965),
			StringTable.GetString(688944)
		};
		// Swapping label 1 when canceled changes the width of column 1.
		if (IsCanceled)
		{
			array[1] = StringTable.GetString(688921);
		}
		LeftMargin = num;
		for (int i = 0; i < array.Length; i++)
		{
			currentText = array[i];
			// Widths come from the bold font while cells use the regular font. After the loop,
			// sizeF holds the last label's size, and its Height is the row height for every cell.
			sizeF = graphics.MeasureString(currentText, font2);
			// A few columns are widened to twice or three times their label width; a label 80 wide
			// that matches becomes 240.
			if (currentText == StringTable.GetString(688874))
			{
				sizeF.Width = sizeF.Width * 2f;
			}
			if (currentText == StringTable.GetString(639881) || currentText == StringTable.GetString(597451))
			{
				sizeF.Width = sizeF.Width * 3f;
			}
			if (currentText == StringTable.GetString(639917))
			{
				sizeF.Width = sizeF.Width * 3f;
			}
			array2[i] = sizeF.Width;
		}
		try
		{
			// When DetailIndex is past the end, nothing is drawn and CursorY stays where it was.
			if (DetailRecords.Count > DetailIndex)
			{
				hashtable = (Hashtable)DetailRecords[DetailIndex];
				for (int j = 0; j < array.Length; j++)
				{
					currentText = "";
					string text = array3[j].Trim();
					// Skipping column 0 with continue leaves num unmoved, so in a canceled row
					// every later cell sits one column further left. Column 1 then reads the key
					// that column 0 would normally show.
					if (IsCanceled)
					{
						if (j == 0)
						{
							continue;
						}
						if (j == 1)
						{
							text = StringTable.GetString(608328);
						}
					}
					if (hashtable.ContainsKey(text))
					{
						currentText = Convert.ToString(hashtable[text]);
					}
					// A missing key and an empty value both print the same placeholder text.
					if (currentText == "")
					{
						currentText = StringTable.GetString(688845);
					}
					// Each cell is a box of the column width by the row height, with the text
					// centred on the column's midpoint; num then moves to the next column's left
					// edge.
					graphics.DrawRectangle(gridPen, num, CursorY, array2[j], sizeF.Height);
					graphics.DrawString(currentText, font, Brushes.Black, new PointF(num + array2[j] / 2f, CursorY), stringFormat);
					num += array2[j];
					// In a canceled row, the key at index 1 is blanked and then refilled from the
					// first record that Layout.FillRecordMaps returns for a filter built from this
					// record's value. This writes into the Hashtable held in DetailRecords, so the
					// change stays with that record.
					if (IsCanceled && j == 1)
					{
						text = StringTable.GetString(610299);
						if (!hashtable.ContainsKey(StringTable.GetString(610299)))
						{
							hashtable.Add(StringTable.GetString(610299), "");
						}
						else
						{
							hashtable[StringTable.GetString(610299)] = "";
						}
						ArrayList arrayList = new ArrayList();
						if (Layout.FillRecordMaps(ref arrayList, StringTable.GetString(689519), StringTable.GetString(689483), StringTable.GetString(689473) + Convert.ToString(hashtable[StringTable.GetString(689433)]), false) && arrayList.Count > 0)
						{
							Hashtable sourceArr = (Hashtable)arrayList[0];
							hashtable[StringTable.GetString(610299)] = Convert.ToString(sourceArr[StringTable.GetString(610299)]);
						}
					}
					// The grid is searched only when the cell just drawn is not the placeholder. A
					// Grid row whose column 1 equals the record's value supplies columns 2 to 6:
					// grid columns 2 and 3, then the alias, then grid columns 4 and 5.
					if (text == StringTable.GetString(610299) && hashtable.ContainsKey(text))
					{
						bool flag = true;
						if (currentText != StringTable.GetString(688845))
						{
							for (int k = 0; k < Grid.Rows.Count; k++)
							{
								if (Grid[1, k].Value != null && Convert.ToString(Grid[1, k].Value) == Convert.ToString(hashtable[text]) && !string.IsNullOrEmpty(Convert.ToString(hashtable[text])))
								{
									// Each j++ uses up the next column index, so the outer loop
									// then continues after these five cells.
									j++;
									currentText = Convert.ToString(Grid[2, k].Value);
									graphics.DrawRectangle(gridPen, num, CursorY, array2[j], sizeF.Height);
									graphics.DrawString(currentText, font, Brushes.Black, new PointF(num + array2[j] / 2f, CursorY), stringFormat);
									num += array2[j];
									j++;
									currentText = Convert.ToString(Grid[3, k].Value);
									graphics.DrawRectangle(gridPen, num, CursorY, array2[j], sizeF.Height);
									graphics.DrawString(currentText, font, Brushes.Black, new PointF(num + array2[j] / 2f, CursorY), stringFormat);
									num += array2[j];
									j++;
									currentText = "";
									// The alias is looked up by the record's value, not by the
									// grid cell, and it falls back to the placeholder.
									if (ColumnAliases.ContainsKey(Convert.ToString(hashtable[text])))
									{
										currentText = Convert.ToString(ColumnAliases[Convert.ToString(hashtable[text])]);
									}
									if (currentText == "")
									{
										currentText = StringTable.GetString(688845);
									}
									graphics.DrawRectangle(gridPen, num, CursorY, array2[j], sizeF.Height);
									graphics.DrawString(currentText, font, Brushes.Black, new PointF(num + array2[j] / 2f, CursorY), stringFormat);
									num += array2[j];
									j++;
									currentText = Convert.ToString(Grid[4, k].Value);
									graphics.DrawRectangle(gridPen, num, CursorY, array2[j], sizeF.Height);
									graphics.DrawString(currentText, font, Brushes.Black, new PointF(num + array2[j] / 2f, CursorY), stringFormat);
									num += array2[j];
									j++;
									currentText = Convert.ToString(Grid[5, k].Value);
									graphics.DrawRectangle(gridPen, num, CursorY, array2[j], sizeF.Height);
									graphics.DrawString(currentText, font, Brushes.Black, new PointF(num + array2[j] / 2f, CursorY), stringFormat);
									num += array2[j];
									flag = false;
								}
							}
						}
						// With no grid match, five placeholder cells keep the later columns at
						// their measured widths. For example, j goes from 1 to 6 here, and the
						// outer loop's j++ then goes on to key index 7.
						if (flag)
						{
							j++;
							currentText = StringTable.GetString(688845);
							graphics.DrawRectangle(gridPen, num, CursorY, array2[j], sizeF.Height);
							graphics.DrawString(currentText, font, Brushes.Black, new PointF(num + array2[j] / 2f, CursorY), stringFormat);
							num += array2[j];
							j++;
							currentText = StringTable.GetString(688845);
							graphics.DrawRectangle(gridPen, num, CursorY, array2[j], sizeF.Height);
							graphics.DrawString(currentText, font, Brushes.Black, new PointF(num + array2[j] / 2f, CursorY), stringFormat);
							num += array2[j];
							j++;
							currentText = StringTable.GetString(688845);
							graphics.DrawRectangle(gridPen, num, CursorY, array2[j], sizeF.Height);
							graphics.DrawString(currentText, font, Brushes.Black, new PointF(num + array2[j] / 2f, CursorY), stringFormat);
							num += array2[j];
							j++;
							currentText = StringTable.GetString(688845);
							graphics.DrawRectangle(gridPen, num, CursorY, array2[j], sizeF.Height);
							graphics.DrawString(currentText, font, Brushes.Black, new PointF(num + array2[j] / 2f, CursorY), stringFormat);
							num += array2[j];
							j++;
							currentText = StringTable.GetString(688845);
							graphics.DrawRectangle(gridPen, num, CursorY, array2[j], sizeF.Height);
							graphics.DrawString(currentText, font, Brushes.Black, new PointF(num + array2[j] / 2f, CursorY), stringFormat);
							num += array2[j];
						}
					}
				}
				// The canceled row's height is added first, so any note text is drawn beneath it.
				if (IsCanceled)
				{
					CursorY += sizeF.Height;
					if (hashtable.ContainsKey(StringTable.GetString(689324)))
					{
						currentText = Convert.ToString(hashtable[StringTable.GetString(689324)]);
						if (currentText != "")
						{
							// The box is one row high per line. A text with two '\n' characters
							// has 3 lines, so the box is 3 row heights tall and CursorY moves down
							// by that much.
							int num2 = currentText.Split(new char[1] { '\n' }).Length;
							stringFormat.Alignment = StringAlignment.Near;
							if (currentText == "")
							{
								currentText = StringTable.GetString(688845);
							}
							// The box spans from the left margin to where the row ended (num), and
							// the left-aligned text is inset 5 units.
							graphics.DrawRectangle(gridPen, margins.Left, CursorY, num - margins.Left, sizeF.Height * (float)num2);
							graphics.DrawString(currentText, font, Brushes.Black, new PointF(margins.Left + 5, CursorY), stringFormat);
							CursorY += sizeF.Height * (float)num2;
						}
					}
				}
				else
				{
					CursorY += sizeF.Height;
				}
			}
		}
		catch (Exception e)
		{
			// Any failure while drawing shows the exception text in a dialog. Cells already drawn
			// stay on the page, and CursorY is not moved past the row.
			MessageBox.Show(StringTable.GetString(689267) + e.ToString(), StringTable.GetString(695015), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	/// <summary>
	/// Draws a title line and then one row of 11 boxed labels in HeaderFont, each box sized to its
	/// own text. LeftMargin ends up at the row's right edge, and CursorY moves by the title height
	/// plus the last label's height.
	/// </summary>
	private void PrintHeaderPage(PrintPageEventArgs b)
	{
		float num = 0f;
		SizeF sizeF = default(SizeF);
		Graphics graphics = b.Graphics;
		string[] array = new string[11]
		{
			StringTable.GetString(695382),
			StringTable.GetString(695379),
			StringTable.GetString(695375),
			StringTable.GetString(695371),
			StringTable.GetString(692628),
			StringTable.GetString(692624),
			StringTable.GetString(693364),
			StringTable.GetString(693360),
			StringTable.GetString(693355),
			StringTable.GetString(693351),
			StringTable.GetString(693346)
		};
		Margins margins = b.PageSettings.Margins;
		num = margins.Left;
		LeftMargin = num;
		StringFormat stringFormat = new StringFormat();
		stringFormat.Alignment = StringAlignment.Center;
		currentText = StringTable.GetString(695398);
		sizeF = graphics.MeasureString(currentText, HeaderFont);
		// Centring on half the measured width, starting at the margin, puts the title's left edge
		// at the margin.
		graphics.DrawString(currentText, HeaderFont, Brushes.Black, new PointF(num + sizeF.Width / 2f, CursorY), stringFormat);
		CursorY += sizeF.Height;
		for (int i = 0; i < array.Length; i++)
		{
			currentText = array[i];
			sizeF = graphics.MeasureString(currentText, HeaderFont);
			graphics.DrawRectangle(gridPen, num, CursorY, sizeF.Width, sizeF.Height);
			graphics.DrawString(currentText, HeaderFont, Brushes.Black, new PointF(num + sizeF.Width / 2f, CursorY), stringFormat);
			num += sizeF.Width;
		}
		LeftMargin = num;
		CursorY += sizeF.Height;
	}

	/// <summary>
	/// Draws one row for Sorts[Depth], with column widths from its own 11 labels measured in
	/// HeaderFont and values drawn in bodyFont. Each value is read from a key made of a fixed
	/// prefix followed by the trimmed label.
	/// </summary>
	private void PrintSummaryPage(PrintPageEventArgs b)
	{
		float num = 0f;
		SizeF sizeF = default(SizeF);
		Graphics graphics = b.Graphics;
		float[] array = new float[11];
		Margins margins = b.PageSettings.Margins;
		num = margins.Left;
		LeftMargin = num;
		StringFormat stringFormat = new StringFormat();
		stringFormat.Alignment = StringAlignment.Center;
		string text = StringTable.GetString(693322);
		string[] array2 = new string[11]
		{
			StringTable.GetString(693303),
			StringTable.GetString(698961),
			StringTable.GetString(698918),
			StringTable.GetString(698914),
			StringTable.GetString(698910),
			StringTable.GetString(698906),
			StringTable.GetString(698901),
			StringTable.GetString(698897),
			StringTable.GetString(698892),
			StringTable.GetString(698888),
			StringTable.GetString(698883)
		};
		Hashtable hashtable = null;
		// After this loop, sizeF holds the last label's size, and its Height is used for every
		// cell and for the final CursorY step.
		for (int i = 0; i < array2.Length; i++)
		{
			currentText = array2[i];
			sizeF = graphics.MeasureString(currentText, HeaderFont);
			array[i] = sizeF.Width;
		}
		try
		{
			// When Depth is past the end of Sorts, no cells are drawn, but CursorY below still
			// moves down one row.
			if (Sorts.Count > Depth)
			{
				hashtable = (Hashtable)Sorts[Depth];
				for (int i = 0; i < array2.Length; i++)
				{
					currentText = "";
					string key = text + array2[i].Trim();
					if (hashtable.ContainsKey(key))
					{
						currentText = Convert.ToString(hashtable[key]);
					}
					if (currentText == "")
					{
						currentText = StringTable.GetString(698873);
					}
					graphics.DrawRectangle(gridPen, num, CursorY, array[i], sizeF.Height);
					graphics.DrawString(currentText, bodyFont, Brushes.Black, new PointF(num + array[i] / 2f, CursorY), stringFormat);
					num += array[i];
				}
			}
		}
		catch (Exception e)
		{
			MessageBox.Show(StringTable.GetString(698871) + e.ToString(), StringTable.GetString(698788), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		// This runs even after an exception, so a failed row still takes up vertical space.
		CursorY += sizeF.Height;
	}

	/// <summary>
	/// Reads every record from Layout.FillRecordMaps with an empty filter and maps one field of
	/// each to another field in ColumnAliases.
	/// </summary>
	private void LoadColumnAliases()
	{
		ArrayList arrayList = new ArrayList();
		try
		{
			if (Layout.FillRecordMaps(ref arrayList, StringTable.GetString(698595), StringTable.GetString(698492), "", false))
			{
				for (int i = 0; i < arrayList.Count; i++)
				{
					Hashtable sourceArr = (Hashtable)arrayList[i];
					string text = Convert.ToString(sourceArr[StringTable.GetString(698492)]);
					string value = Convert.ToString(sourceArr[StringTable.GetString(698480)]);
					// The first record with a given key wins and later duplicates are ignored.
					// Nothing is cleared, so a second call only adds keys that are not already
					// there.
					if (!ColumnAliases.ContainsKey(text))
					{
						ColumnAliases.Add(text, value);
					}
				}
			}
		}
		catch (Exception)
		{
		}
	}
}
