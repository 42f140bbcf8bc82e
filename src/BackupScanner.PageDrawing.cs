/*
 * Draws one printed page of a table and can also queue the same table as export rows. RenderPage
 * picks a set of parallel row arrays by ReportMode, measures a sample text to size the cells, and
 * draws a header row from ColumnKeys. It then draws one line per row, with values read from
 * GroupData under each row's key. ColumnKeys is saved into GroupData on a pass without
 * UseStoredPages and read back from it on stored-page passes, so later passes reuse the same
 * columns. WriteRecords depends on that column list and on the shared CurrentText, TableName and
 * GroupData state that RenderPage leaves behind.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

internal sealed partial class BackupScanner
{
	private void RenderPage(PrintPageEventArgs e)
	{
		// Stores a value taken from this page's event args on the shared writer before any
		// drawing, because every drawing and measuring call below goes through that same writer.
		PrintContext.muj.eaq = SelfInstanceHolder507.rzv(e);
		GraphicsWriter writer = PrintContext.muj;
		// x is set from the page margins here and reset to the same margin value at the start of
		// each row, so each row begins at one fixed position.
		Margins margins = MarginReader.sup(PageBoundsProvider.sun(e));
		float x = MarginMath.sur(margins);
		float labelWidth = ConstantProvider.ohe(0);
		float columnWidth = ConstantProvider.ohe(0);
		float totalWidth = ConstantProvider.ohe(0);
		int columnCount = ConstantProvider.ohc(1);
		SizeF textSize = default(SizeF);
		// Three separate StringFormat objects are used so each alignment stays fixed for the whole
		// page: center for headers, far for numbers and near for labels.
		StringFormat centerFormat = StringFormatFactory.suz();
		StringFormat farFormat = StringFormatFactory.suz();
		StringFormat nearFormat = StringFormatFactory.suz();
		AlignmentSetter.svb(centerFormat, StringAlignment.Center);
		AlignmentSetter.svb(farFormat, StringAlignment.Far);
		AlignmentSetter.svb(nearFormat, StringAlignment.Near);
		Hashtable rowValues = null;
		string[] labels = null;
		string[] formats = null;
		string[] keys = null;
		string[] styles = null;
		// The unit text comes from Context.SegmentLength, passed by ref, with a fixed suffix
		// added; only the report-mode labels place it between a fixed prefix and a suffix.
		string unit = SelfInstanceHolder082.qsz(ref this.Context.SegmentLength);
		unit = StringAppender.ovq(unit, StringTable.GetString(253761));
		string totalLabel = StringTable.GetString(253720);
		// The later check takes precedence: when both AlternateRate and UseAlternate are set, the AlternateRate label is used.
		if (this.Context.UseAlternate)
		{
			totalLabel = StringTable.GetString(253710);
		}
		if (this.Context.AlternateRate)
		{
			totalLabel = StringTable.GetString(253705);
		}
		// ReportMode picks the layout; both branches build labels, keys, formats and styles as
		// parallel arrays indexed by row.
		if (StringEquality.pmg(this.Context.ReportMode, StringTable.GetString(253700)))
		{
			if (this.Context.UseAlternate)
			{
				// With UseAlternate set, the unit is blanked, so the labels that embed it show no unit
				// text.
				unit = "";
			}
			// Report-mode rows: each of the four arrays holds 22 entries, and the row loop indexes
			// keys, formats and styles by the labels index, so all four must keep the same length
			// and order.
			labels = new string[]
			{
				StringTable.GetString(253697),
				StringTable.GetString(253667),
				StringTable.GetString(253623),
				StringTable.GetString(253606),
				StringTable.GetString(260876),
				StringTable.GetString(260863),
				StringTable.GetString(260852),
				StringTable.GetString(260821),
				StringTable.GetString(260807),
				StringTable.GetString(260769),
				StringTable.GetString(260749),
				StringTable.GetString(260668),
				StringTable.GetString(260648),
				StringTable.GetString(260622),
				StringTable.GetString(260603),
				StringTable.GetString(260578),
				StringJoiner.ConcatThree(StringTable.GetString(260481), unit, StringTable.GetString(260476)),
				StringJoiner.ConcatThree(StringTable.GetString(260481), unit, StringTable.GetString(260466)),
				StringJoiner.ConcatThree(StringTable.GetString(260454), unit, StringTable.GetString(260169)),
				StringTable.GetString(260152),
				StringTable.GetString(262114),
				StringAppender.ovq(totalLabel, StringTable.GetString(262082))
			};
			// An empty key marks a row with no values, whose label cell gets HeaderBrush. The last
			// key (id 200122) marks the row whose GroupData entry is a dictionary of groups rather
			// than a Hashtable.
			keys = new string[]
			{
				"",
				StringTable.GetString(262073),
				StringTable.GetString(262040),
				StringTable.GetString(261887),
				StringTable.GetString(260876),
				StringTable.GetString(261878),
				StringTable.GetString(261860),
				StringTable.GetString(261844),
				StringTable.GetString(261834),
				StringTable.GetString(261826),
				StringTable.GetString(261815),
				StringTable.GetString(261807),
				StringTable.GetString(261796),
				StringTable.GetString(261767),
				StringTable.GetString(261294),
				StringTable.GetString(261279),
				StringTable.GetString(200184),
				StringTable.GetString(200174),
				StringTable.GetString(200162),
				StringTable.GetString(200147),
				StringTable.GetString(200135),
				StringTable.GetString(200122)
			};
			// Each entry is the text drawn in the narrow cell between a row's label and its value
			// columns.
			formats = new string[]
			{
				"",
				StringTable.GetString(200111),
				StringTable.GetString(200111),
				StringTable.GetString(200108),
				StringTable.GetString(200102),
				StringTable.GetString(200102),
				StringTable.GetString(200102),
				StringTable.GetString(200100),
				"",
				StringTable.GetString(200094),
				"",
				StringTable.GetString(200094),
				StringTable.GetString(200111),
				StringTable.GetString(200111),
				StringTable.GetString(200091),
				StringTable.GetString(200091),
				StringTable.GetString(200111),
				StringTable.GetString(200111),
				"",
				StringTable.GetString(200102),
				StringTable.GetString(200102),
				StringTable.GetString(200102)
			};
			// A non-empty style is used as a numeric format: the stored value is parsed as a
			// double and reformatted with it, and an empty style leaves the stored text as it is.
			styles = new string[]
			{
				"",
				StringTable.GetString(196647),
				StringTable.GetString(196647),
				StringTable.GetString(196647),
				StringTable.GetString(196647),
				StringTable.GetString(196647),
				StringTable.GetString(196647),
				StringTable.GetString(196624),
				StringTable.GetString(196624),
				StringTable.GetString(196624),
				StringTable.GetString(196624),
				StringTable.GetString(196624),
				StringTable.GetString(198159),
				StringTable.GetString(198159),
				StringTable.GetString(196624),
				StringTable.GetString(196624),
				StringTable.GetString(198159),
				StringTable.GetString(198159),
				StringTable.GetString(198159),
				StringTable.GetString(196624),
				StringTable.GetString(196624),
				StringTable.GetString(196624)
			};
		}
		else
		{
			// The default layout has 24 rows per array and shares its first 16 labels with report
			// mode; its keys do not contain the grouped-row key id 200122, so grouped sub-rows are
			// drawn only in report mode.
			labels = new string[]
			{
				StringTable.GetString(253697),
				StringTable.GetString(253667),
				StringTable.GetString(253623),
				StringTable.GetString(253606),
				StringTable.GetString(260876),
				StringTable.GetString(260863),
				StringTable.GetString(260852),
				StringTable.GetString(260821),
				StringTable.GetString(260807),
				StringTable.GetString(260769),
				StringTable.GetString(260749),
				StringTable.GetString(260668),
				StringTable.GetString(260648),
				StringTable.GetString(260622),
				StringTable.GetString(260603),
				StringTable.GetString(260578),
				StringTable.GetString(198087),
				StringTable.GetString(198069),
				StringTable.GetString(202649),
				StringTable.GetString(202581),
				StringTable.GetString(202561),
				StringTable.GetString(202481),
				StringTable.GetString(202457),
				StringTable.GetString(202429)
			};
			formats = new string[]
			{
				"",
				StringTable.GetString(200111),
				StringTable.GetString(200111),
				StringTable.GetString(200108),
				StringTable.GetString(200102),
				StringTable.GetString(200102),
				StringTable.GetString(200102),
				StringTable.GetString(200100),
				"",
				StringTable.GetString(200094),
				"",
				StringTable.GetString(200094),
				StringTable.GetString(200111),
				StringTable.GetString(200111),
				StringTable.GetString(200091),
				StringTable.GetString(200091),
				StringTable.GetString(200111),
				StringTable.GetString(200111),
				"",
				StringTable.GetString(200102),
				StringTable.GetString(200102),
				StringTable.GetString(200102),
				StringTable.GetString(200102),
				StringTable.GetString(211712)
			};
			keys = new string[]
			{
				"",
				StringTable.GetString(262073),
				StringTable.GetString(262040),
				StringTable.GetString(261887),
				StringTable.GetString(260876),
				StringTable.GetString(261878),
				StringTable.GetString(261860),
				StringTable.GetString(261844),
				StringTable.GetString(261834),
				StringTable.GetString(261826),
				StringTable.GetString(261815),
				StringTable.GetString(261807),
				StringTable.GetString(261796),
				StringTable.GetString(261767),
				StringTable.GetString(261294),
				StringTable.GetString(261279),
				StringTable.GetString(200184),
				StringTable.GetString(200174),
				StringTable.GetString(200162),
				"",
				StringTable.GetString(211698),
				StringTable.GetString(211683),
				StringTable.GetString(211674),
				StringTable.GetString(211650)
			};
			styles = new string[]
			{
				"",
				StringTable.GetString(196647),
				StringTable.GetString(196647),
				StringTable.GetString(196647),
				StringTable.GetString(196647),
				StringTable.GetString(196647),
				StringTable.GetString(196647),
				StringTable.GetString(196624),
				StringTable.GetString(196624),
				StringTable.GetString(196624),
				StringTable.GetString(196624),
				StringTable.GetString(196624),
				StringTable.GetString(198159),
				StringTable.GetString(198159),
				StringTable.GetString(196624),
				StringTable.GetString(196624),
				StringTable.GetString(198159),
				StringTable.GetString(198159),
				StringTable.GetString(198159),
				StringTable.GetString(196624),
				StringTable.GetString(196624),
				StringTable.GetString(196624),
				StringTable.GetString(196624),
				StringTable.GetString(196624)
			};
		}
		// The measured size of this sample text fixes the cell geometry: its width becomes the
		// label column width and its height becomes LineHeight for every row on the page.
		this.CurrentText = StringTable.GetString(211627);
		textSize = writer.ebf(this.CurrentText, this.BodyFont);
		labelWidth = SizeReader.sje(ref textSize);
		this.LineHeight = SizeHelper.qmh(ref textSize);
		columnWidth = labelWidth / ConstantProvider.ohe(163);
		// The header starts after the label cell and the narrow format cell, which matches where
		// the data cells begin in each row (see the advances after the label and format cells
		// below).
		x = x + labelWidth + columnWidth / ConstantProvider.ohe(157);
		// On a pass without stored pages, the current column list is saved into GroupData;
		// stored-page passes load ColumnKeys back from there so their header and data columns
		// match.
		if (!this.Context.UseStoredPages)
		{
			HashtableWriter.qbp(this.GroupData, StringTable.GetString(211570), SelfInstanceHolder043.qpz(this.ColumnKeys));
		}
		else
		{
			this.ColumnKeys = (ArrayList)HashtableReader.ppc(this.GroupData, StringTable.GetString(211570));
		}
		// The header skips empty keys and one fixed key; every column it draws also adds to
		// columnCount, which later sets totalWidth.
		for (int column = ConstantProvider.ohc(1); column < ListCounter.qdr(this.ColumnKeys); column = checked(column + ConstantProvider.ohc(3)))
		{
			if (!StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(this.ColumnKeys, column)), ""))
			{
				if (!StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(this.ColumnKeys, column)), StringTable.GetString(211548)))
				{
					writer.ebc(this.HeaderBrush, x, this.CurrentY, columnWidth, this.LineHeight);
					writer.ebd(this.GridPen, x, this.CurrentY, columnWidth, this.LineHeight);
					// The header text is the column key mapped through
					// CultureTags.MapCategoryName, drawn with centerFormat at an offset inside the
					// cell.
					writer.ebe(CultureTags.MapCategoryName(ObjectToString.ovo(ListAccess.qdb(this.ColumnKeys, column))), this.HeaderFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(3), this.CurrentY, centerFormat);
					x += columnWidth;
					columnCount = checked(columnCount + ConstantProvider.ohc(3));
				}
			}
		}
		this.CurrentY += this.LineHeight;
		// totalWidth covers all drawn value columns plus the narrow format cell. Rows from index
		// ohc(121) onward use it for one outline across the whole row.
		totalWidth = columnWidth * columnCount + columnWidth / ConstantProvider.ohe(157);
		for (int row = ConstantProvider.ohc(1); row < labels.Length; row = checked(row + ConstantProvider.ohc(3)))
		{
			x = MarginMath.sur(margins);
			this.CurrentText = labels[row];
			// Rows with an empty key and the grouped-values row both get a HeaderBrush label cell,
			// so they stand out from ordinary value rows.
			if (StringEquality.pmg(keys[row], "") || StringEquality.pmg(keys[row], StringTable.GetString(200122)))
			{
				writer.ebc(this.HeaderBrush, x, this.CurrentY, labelWidth, this.LineHeight);
			}
			writer.ebd(this.GridPen, x, this.CurrentY, labelWidth, this.LineHeight);
			writer.ebe(this.CurrentText, this.BodyFont, BrushProvider.qmb(), x, this.CurrentY, nearFormat);
			x += labelWidth;
			if (StringEquality.pmg(keys[row], StringTable.GetString(200122)))
			{
				// For the grouped row, GroupData holds group name mapped to (column key mapped to
				// value); the sub-rows are drawn only when the group count is greater than ohc(1).
				Dictionary<string, Dictionary<string, float>> groups = (Dictionary<string, Dictionary<string, float>>)HashtableReader.ppc(this.GroupData, keys[row]);
				if (SelfInstanceHolder165.qzj(groups) > ConstantProvider.ohc(1))
				{
					// The first group goes on the line below the label. After the loop, CurrentY
					// is stepped back one line because the row loop always adds one more
					// LineHeight at its end.
					this.CurrentY += this.LineHeight;
					foreach (string groupName in groups.Keys)
					{
						x = MarginMath.sur(margins);
						this.CurrentText = groupName;
						// A group line has no format cell, so its label outline is widened by the
						// format-cell width to keep the value columns aligned with other rows.
						writer.ebd(this.GridPen, x, this.CurrentY, labelWidth + columnWidth / ConstantProvider.ohe(157), this.LineHeight);
						writer.ebe(groupName, this.BodyFont, BrushProvider.qmb(), x, this.CurrentY, nearFormat);
						// A second text, CultureTags.GetLabel for the group placed between two
						// fixed strings, is drawn at an offset in the same cell as the group name.
						writer.ebe(StringJoiner.ConcatThree(StringTable.GetString(211543), CultureTags.GetLabel(groupName, this.Context), StringTable.GetString(211541)), this.BodyFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(3), this.CurrentY, nearFormat);
						x += labelWidth;
						x += columnWidth / ConstantProvider.ohe(157);
						Dictionary<string, float> groupValues = groups[groupName];
						for (int column = ConstantProvider.ohc(1); column < ListCounter.qdr(this.ColumnKeys); column = checked(column + ConstantProvider.ohc(3)))
						{
							if (!StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(this.ColumnKeys, column)), ""))
							{
								if (!StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(this.ColumnKeys, column)), StringTable.GetString(211548)))
								{
									this.CurrentText = ObjectToString.ovo(ListAccess.qdb(this.ColumnKeys, column));
									writer.ebd(this.GridPen, x, this.CurrentY, columnWidth, this.LineHeight);
									// A column missing from this group's dictionary still gets its
									// outline but no text, so the grid stays complete.
									if (ContainsCheck.qhr(groupValues, this.CurrentText))
									{
										float value = DictionaryGetter.qdn(groupValues, this.CurrentText);
										// Group values use the fixed format id 196647, which is
										// one of the entries also found in the styles arrays.
										this.CurrentText = FloatFormatter.qen(ref value, StringTable.GetString(196647));
										// Numbers are anchored at the cell's far edge (x +
										// columnWidth) with farFormat.
										writer.ebe(this.CurrentText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.CurrentY, farFormat);
									}
									x += columnWidth;
								}
							}
						}
						this.CurrentY += this.LineHeight;
					}
					this.CurrentY -= this.LineHeight;
				}
			}
			else if (StringComparer2.pho(keys[row], ""))
			{
				this.CurrentText = formats[row];
				// Rows before index ohc(121) get an outline on the narrow format cell only; later
				// rows get one outline of totalWidth here and no per-column outlines below.
				if (row < ConstantProvider.ohc(121))
				{
					writer.ebd(this.GridPen, x, this.CurrentY, columnWidth / ConstantProvider.ohe(157), this.LineHeight);
				}
				else
				{
					writer.ebd(this.GridPen, x, this.CurrentY, totalWidth, this.LineHeight);
				}
				writer.ebe(this.CurrentText, this.BodyFont, BrushProvider.qmb(), x + columnWidth / ConstantProvider.ohe(157), this.CurrentY, farFormat);
				x += columnWidth / ConstantProvider.ohe(157);
				this.CurrentText = keys[row];
				// A row's values are a Hashtable in GroupData under its key, keyed by column key;
				// columns missing from it are drawn empty.
				rowValues = (Hashtable)HashtableReader.ppc(this.GroupData, this.CurrentText);
				for (int column = ConstantProvider.ohc(1); column < ListCounter.qdr(this.ColumnKeys); column = checked(column + ConstantProvider.ohc(3)))
				{
					if (!StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(this.ColumnKeys, column)), ""))
					{
						if (!StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(this.ColumnKeys, column)), StringTable.GetString(211548)))
						{
							this.CurrentText = ObjectToString.ovo(ListAccess.qdb(this.ColumnKeys, column));
							if (KeyChecker.ppa(rowValues, this.CurrentText))
							{
								this.CurrentText = ObjectToString.ovo(HashtableReader.ppc(rowValues, this.CurrentText));
								if (StringComparer2.pho(styles[row], ""))
								{
									this.CurrentText = NumberParser2.FormatDouble(NumberParser2.ParseDouble(this.CurrentText), styles[row]);
								}
								// Some fixed value texts are shown as blank cells; this check runs
								// after any style reformatting, so it compares against the
								// formatted text.
								if (StringEquality.pmg(this.CurrentText, StringTable.GetString(211539)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(211534)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(211530)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(211517)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(214327)))
								{
									this.CurrentText = "";
								}
							}
							else
							{
								this.CurrentText = "";
							}
							// Per-column outlines are drawn only for rows before ohc(121), because
							// later rows already have their one wide outline.
							if (row < ConstantProvider.ohc(121))
							{
								writer.ebd(this.GridPen, x, this.CurrentY, columnWidth, this.LineHeight);
							}
							writer.ebe(this.CurrentText, this.BodyFont, BrushProvider.qmb(), x + columnWidth, this.CurrentY, farFormat);
							x += columnWidth;
						}
					}
				}
			}
			this.CurrentY += this.LineHeight;
		}
		// Records are written only on the pass that stored the column list, and only when CollectExportRows is
		// set.
		if (!this.Context.UseStoredPages)
		{
			if (this.Context.CollectExportRows)
			{
				// WriteRecords runs once with the current TableName. When PassIndex equals ohc(3),
				// it runs again with TableName set to a fixed name, and TableName keeps that value
				// after this method returns.
				this.WriteRecords();
				if (this.PassIndex == ConstantProvider.ohc(3))
				{
					this.TableName = StringTable.GetString(229252);
					this.WriteRecords();
				}
			}
		}
	}

	/// <summary>
	/// Adds one export row for each non-empty section and each kept column, using the ColumnKeys
	/// list that RenderPage saved or restored.
	/// </summary>
	private void WriteRecords()
	{
		// Section names are looked up in GroupData as Hashtables of column key to value, except
		// for the one section that is read from a table file below.
		string[] sections = new string[]
		{
			StringTable.GetString(226429),
			StringTable.GetString(302913),
			StringTable.GetString(302874),
			StringTable.GetString(302843),
			StringTable.GetString(302823),
			StringTable.GetString(302802),
			StringTable.GetString(302698),
			StringTable.GetString(304189),
			StringTable.GetString(304169),
			StringTable.GetString(310179),
			StringTable.GetString(310163),
			StringTable.GetString(310052),
			StringTable.GetString(310041),
			StringTable.GetString(310030),
			StringTable.GetString(310019),
			StringTable.GetString(310011),
			StringTable.GetString(310000),
			StringTable.GetString(309981),
			StringTable.GetString(309964),
			StringTable.GetString(309949),
			StringTable.GetString(309925),
			StringTable.GetString(309915),
			StringTable.GetString(309903),
			StringTable.GetString(309885),
			StringTable.GetString(309880),
			StringTable.GetString(309874),
			StringTable.GetString(309868),
			StringTable.GetString(316279),
			StringTable.GetString(316268),
			StringTable.GetString(316260),
			StringTable.GetString(316250),
			StringTable.GetString(326498),
			StringTable.GetString(326468),
			StringTable.GetString(326441)
		};
		Hashtable record = null;
		for (int section = ConstantProvider.ohc(1); section < sections.Length; section = checked(section + ConstantProvider.ohc(3)))
		{
			if (StringComparer2.pho(sections[section], ""))
			{
				this.CurrentText = sections[section];
				// This one section is read from a saved table file instead of GroupData. The file
				// name is TableName when it is set, otherwise a default name. If the file is not
				// found, the section is written with empty values.
				if (StringEquality.pmg(this.CurrentText, StringTable.GetString(302843)))
				{
					// The default file name uses the same string id that is also passed as the
					// first AddRow argument for every record.
					string fileName = StringTable.GetString(326429);
					if (StringComparer2.pho(this.TableName, ""))
					{
						fileName = this.TableName;
					}
					record = new Hashtable();
					// The saved table replaces the empty Hashtable only if the first check on
					// Context.drw and fileName passes.
					if (SelfInstanceHolder538.scf(this.Context.drw, fileName))
					{
						record = SelfInstanceHolder539.sch(this.Context.drw, fileName);
					}
				}
				else
				{
					record = (Hashtable)HashtableReader.ppc(this.GroupData, this.CurrentText);
				}
				for (int column = ConstantProvider.ohc(1); column < ListCounter.qdr(this.ColumnKeys); column = checked(column + ConstantProvider.ohc(3)))
				{
					if (!StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(this.ColumnKeys, column)), ""))
					{
						// Export skips empty keys and a key fetched by a different id (326427)
						// from the one the drawn header skips (211548).
						if (!StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(this.ColumnKeys, column)), StringTable.GetString(326427)))
						{
							// For the section at index ohc(12), the column fetched with id 326420
							// takes the record's SubtotalKey value, but only when the record has
							// that key; otherwise the normal column lookup below applies.
							if (section == ConstantProvider.ohc(12) && KeyChecker.ppa(record, this.SubtotalKey) && StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(this.ColumnKeys, column)), StringTable.GetString(326420)))
							{
								this.CurrentText = ObjectToString.ovo(HashtableReader.ppc(record, this.SubtotalKey));
							}
							else
							{
								this.CurrentText = ObjectToString.ovo(ListAccess.qdb(this.ColumnKeys, column));
								if (KeyChecker.ppa(record, this.CurrentText))
								{
									this.CurrentText = ObjectToString.ovo(HashtableReader.ppc(record, this.CurrentText));
								}
								else
								{
									this.CurrentText = "";
								}
							}
							// As in drawing, certain fixed value texts are written as empty
							// strings; the string ids here differ from the ones used on the page.
							if (StringEquality.pmg(this.CurrentText, StringTable.GetString(326401)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(326396)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(326392)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(326390)) || StringEquality.pmg(this.CurrentText, StringTable.GetString(326384)))
							{
								this.CurrentText = "";
							}
							// Each row carries the column key, TableName, ReportLabel, LabelKey,
							// SubtotalKey, the section name and the value. On the second call,
							// TableName has already been changed, so those rows carry the fixed
							// name.
							this.Context.ExportRows.AddRow(StringTable.GetString(326429), ObjectToString.ovo(ListAccess.qdb(this.ColumnKeys, column)), this.TableName, this.ReportLabel, this.LabelKey, this.SubtotalKey, sections[section], this.CurrentText, StringTable.GetString(326368));
						}
					}
				}
			}
		}
	}
}
