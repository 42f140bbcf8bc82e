/*
 * Exports catalog records to a text file as separator-delimited lines. ExportToFile opens a writer
 * on the given path and builds a table of string columns. It then asks the importer for the record
 * list and writes header lines. For each record it loads catalog data through the importer and
 * writes record fields, then writes one line per item after filling a DataRow from the item text,
 * the value lines and the option lines. IsExported applies the same column filter to the header
 * and the item lines. Split and MatchValue parse delimited entries and test them against the row's
 * key column.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

internal sealed class CsvExporter2
{
	/// <summary>
	/// StringTable ids of keys read from primaryFields, in output order, each giving one delimited
	/// value. Its first seven ids equal SecondaryFieldIds, but those are looked up in a different
	/// map.
	/// </summary>
	private static readonly int[] PrimaryFieldIds = new int[]
	{
		558608, 563522, 564330, 570280, 573499, 573484, 570269, 573494, 563512, 573472
	};

	private static readonly int[] SecondaryFieldIds = new int[]
	{
		558608, 563522, 564330, 570280, 573499, 573484, 570269
	};

	/// <summary>
	/// Keys read from extraFields. A missing key still adds an empty slot, so every record gets a
	/// slot for all seven ids.
	/// </summary>
	private static readonly int[] ExtraFieldIds = new int[]
	{
		573467, 575439, 575416, 575362, 575320, 575271, 575228
	};

	/// <summary>
	/// StringTable ids of column names, added in this order by BuildTable, so each column's
	/// position equals its index here. The fixed column indexes in ExportToFile and the ranges in
	/// IsExported depend on this order. There are 126 ids, and BuildTable adds two more columns
	/// after them.
	/// </summary>
	private static readonly int[] ColumnNameIds = new int[]
	{
		583518, 583509, 588375, 588367, 589186, 589183,
		581981, 581978, 581976, 581973, 581970, 581967,
		581827, 581816, 581805, 581802, 581791, 581774,
		554090, 554081, 626580, 626574, 626565, 623283,
		581703, 581693, 581688, 581684, 581680, 581676,
		623278, 623270, 624090, 624087, 624084, 624081,
		528208, 528138, 528032, 528030, 528021, 532874,
		583583, 583580, 583577, 583574, 583571, 583568,
		581917, 581914, 581911, 581908, 581905, 581902,
		540494, 551750, 551747, 553281, 554101, 554098,
		581944, 581941, 581938, 581935, 581932, 581920,
		581964, 581961, 581956, 581953, 581950, 581947,
		581899, 581896, 581893, 581890, 581887, 581884,
		581670, 581667, 581664, 581660, 581656, 583671,
		583659, 583634, 583599, 583595, 583591, 583587,
		538998, 538994, 538990, 538735, 538707, 538676,
		581881, 581878, 581875, 581872, 581869, 581866,
		581753, 581747, 581744, 581736, 581729, 581726,
		581858, 581853, 581850, 581844, 581838, 581831,
		583565, 583561, 583557, 583552, 583526, 583522,
		582047, 582004, 582002, 581999, 581994, 581986
	};

	/// <summary>
	/// Must be set before ExportToFile, which gets the record list and all per-record catalog data
	/// from it.
	/// </summary>
	public RecordLoader importer;

	/// <summary>
	/// Passed by ref to LoadCatalog for each record, so any value the loader stores carries over to
	/// the next record.
	/// </summary>
	private string catalogPath;

	/// <summary>
	/// When set, no extra first line is written, and each record's fields are not written as their
	/// own line but prefix every item line of that record.
	/// </summary>
	internal bool isPreview;

	/// <summary>
	/// Drives the progress bar b while writing to path d. The writer is closed both after the catch
	/// block and after normal completion, and each path returns its own constant-derived flag.
	/// </summary>
	internal bool ExportToFile(ref ProgressBar b, string d)
	{
		ArrayList records = ListFactory2.qcv();
		Bitmap firstImage = null;
		Bitmap secondImage = null;
		ArrayList itemLines = ListFactory2.qcv();
		ArrayList itemSuffixes = ListFactory2.qcv();
		ArrayList thirdList = ListFactory2.qcv();
		ArrayList fourthList = ListFactory2.qcv();
		ArrayList optionLines = ListFactory2.qcv();
		ArrayList valueLines = ListFactory2.qcv();
		Hashtable primaryFields = HashtableFactory.qer();
		Hashtable secondaryFields = HashtableFactory.qer();
		Hashtable extraFields = HashtableFactory.qer();
		ArrayList extraList = ListFactory2.qcv();
		DataTable table = TableFactory.pow();
		string text = "";
		string rowLine = "";
		string line = "";
		float scale = ConstantProvider.ohe(142);
		// Opened before the try block, with an append flag and an encoding taken from providers.
		StreamWriter writer = SelfInstanceHolder161.qzb(d, ConstantProvider.ohc(1) != 0, EncodingProvider.ppn());
		try
		{
			// The table is built first because its columns supply the header names and the row
			// layout.
			table = this.BuildTable();
			// Fills records with one Hashtable per record. If this call fails, nothing is written
			// and the method returns through the normal path.
			if (this.importer.FillRecordMaps(ref records, StringTable.GetString(486891), StringTable.GetString(557985), "", ConstantProvider.ohc(1) != 0))
			{
				ActionRunnerC.qhl(b, ConstantProvider.ohc(1));
				ProgressHelper.qdv(b, ListCounter.qdr(records));
				ActionRunnerD.qhp(b, ConstantProvider.ohc(3));
				line = StringTable.GetString(557973);
				if (!this.isPreview)
				{
					line = StringAppender.ovq(StringTable.GetString(557806), line);
				}
				if (!this.isPreview)
				{
					SelfInstanceHolder114.qvl(writer, line);
					line = "";
				}
				if (this.isPreview)
				{
					line = StringAppender.ovq(line, StringTable.GetString(558618));
				}
				else
				{
					line = StringTable.GetString(557806);
				}
				// Each exported column name is followed by the separator, so every line ends with
				// a trailing separator.
				for (int column = ConstantProvider.ohc(1); column < IntWrapper.pik(ColumnCollection.pdu(table)); column = checked(column + ConstantProvider.ohc(3)))
				{
					if (IsExported(column))
					{
						line = StringJoiner.ConcatThree(line, ToText.pee(SelfInstanceHolder094.qtx(ColumnCollection.pdu(table), column)), StringTable.GetString(558618));
					}
				}
				SelfInstanceHolder114.qvl(writer, line);
				// The progress bar is stepped and the UI pumped once per record, keeping the form
				// responsive during long exports.
				for (int recordIndex = ConstantProvider.ohc(1); recordIndex < ListCounter.qdr(records); recordIndex = checked(recordIndex + ConstantProvider.ohc(3)))
				{
					ProgressReset.qdz(b);
					SelfInstanceHolder175.rae(b);
					UiPump.qeb();
					// The id is read under the same key that was passed to FillRecordMaps. Its
					// parsed number later indexes valueLines and optionLines directly, not by
					// position.
					string id = ObjectToString.ovo(HashtableReader.ppc((Hashtable)ListAccess.qdb(records, recordIndex), StringTable.GetString(557985)));
					int recordNumber = NumberParser2.ParseInt(id);
					// Refills every ref collection for this id. If the load fails, the record is
					// skipped and nothing is written for it.
					if (!this.importer.LoadCatalog(ref extraFields, ref primaryFields, ref secondaryFields, ref itemLines, ref itemSuffixes, ref thirdList, ref fourthList, ref valueLines, ref optionLines, id, ref firstImage, ref secondImage, ref this.catalogPath, ref scale, ConstantProvider.ohc(3) != 0, ref extraList))
					{
						continue;
					}
					if (this.isPreview)
					{
						line = "";
					}
					else
					{
						line = StringTable.GetString(558616);
					}
					foreach (int key in PrimaryFieldIds)
					{
						line = StringJoiner.ConcatThree(line, ObjectToString.ovo(HashtableReader.ppc(primaryFields, StringTable.GetString(key))), StringTable.GetString(558618));
					}
					foreach (int key in SecondaryFieldIds)
					{
						line = StringJoiner.ConcatThree(line, ObjectToString.ovo(HashtableReader.ppc(secondaryFields, StringTable.GetString(key))), StringTable.GetString(558618));
					}
					foreach (int key in ExtraFieldIds)
					{
						if (KeyChecker.ppa(extraFields, StringTable.GetString(key)))
						{
							line = StringJoiner.ConcatThree(line, ObjectToString.ovo(HashtableReader.ppc(extraFields, StringTable.GetString(key))), StringTable.GetString(558618));
						}
						else
						{
							line = StringAppender.ovq(line, StringTable.GetString(558618));
						}
					}
					if (!this.isPreview)
					{
						SelfInstanceHolder114.qvl(writer, line);
						line = "";
					}
					// Each entry in itemLines becomes one row and one output line.
					for (int itemIndex = ConstantProvider.ohc(1); itemIndex < ListCounter.qdr(itemLines); itemIndex = checked(itemIndex + ConstantProvider.ohc(3)))
					{
						text = (string)ListAccess.qdb(itemLines, itemIndex);
						// A suffix is appended only when both lists have the same count, which
						// treats them as index-aligned.
						if (ListCounter.qdr(itemLines) == ListCounter.qdr(itemSuffixes))
						{
							text = StringAppender.ovq(text, (string)ListAccess.qdb(itemSuffixes, itemIndex));
						}
						string[] parts = Split(text, 16);
						DataRow row = SelfInstanceHolder205.rcm(table);
						if (this.isPreview)
						{
							rowLine = line;
						}
						else
						{
							rowLine = StringTable.GetString(575154);
						}
						// Copies split parts into the row at matching column indexes. The first
						// part falls back to a fixed string when it is empty.
						for (int part = ConstantProvider.ohc(1); part < checked(parts.Length - ConstantProvider.ohc(3)); part = checked(part + ConstantProvider.ohc(3)))
						{
							if (part == 0 && StringEquality.pmg(ObjectToString.ovo(SelfInstanceHolder075.qsl(parts, part)), ""))
							{
								SelfInstanceHolder206.rco(row, part, StringTable.GetString(575122));
							}
							else
							{
								SelfInstanceHolder206.rco(row, part, ObjectToString.ovo(SelfInstanceHolder075.qsl(parts, part)));
							}
						}
						// The guard keeps recordNumber below the count before using it as an
						// index.
						if (ListCounter.qdr(valueLines) > recordNumber)
						{
							text = ObjectToString.ovo(ListAccess.qdb(valueLines, recordNumber));
							parts = Split(text, 16);
							for (int entryIndex = ConstantProvider.ohc(1); entryIndex < parts.Length; entryIndex = checked(entryIndex + ConstantProvider.ohc(3)))
							{
								text = ObjectToString.ovo(SelfInstanceHolder075.qsl(parts, entryIndex));
								// An entry splits into a pair. One element names the target column
								// and another must equal the row's key column before the remaining
								// element is stored. The column search starts at a fixed offset
								// instead of the first column.
								string[] pair = Split(text, 139);
								if (pair.Length > ConstantProvider.ohc(2))
								{
									for (int column = ConstantProvider.ohc(47); column < IntWrapper.pik(ColumnCollection.pdu(table)); column = checked(column + ConstantProvider.ohc(3)))
									{
										if (StringEquality.pmg(ToText.pee(SelfInstanceHolder094.qtx(ColumnCollection.pdu(table), column)), ObjectToString.ovo(SelfInstanceHolder075.qsl(pair, ConstantProvider.ohc(3)))))
										{
											if (StringEquality.pmg(ObjectToString.ovo(SelfInstanceHolder075.qsl(pair, ConstantProvider.ohc(1))), ObjectToString.ovo(yd.pqb(row, ConstantProvider.ohc(1)))))
											{
												SelfInstanceHolder206.rco(row, column, ObjectToString.ovo(SelfInstanceHolder075.qsl(pair, ConstantProvider.ohc(2))));
											}
										}
									}
								}
							}
						}
						// Option entries are classified by marker substrings, and only the first
						// matching branch applies, so branch order matters. The third marker
						// counts only when another marker is absent. The first two markers write
						// to fixed column indexes, and the rest write to the column named by the
						// marker.
						if (ListCounter.qdr(optionLines) > recordNumber)
						{
							text = ObjectToString.ovo(ListAccess.qdb(optionLines, recordNumber));
							parts = Split(text, 16);
							for (int entryIndex = ConstantProvider.ohc(1); entryIndex < parts.Length; entryIndex = checked(entryIndex + ConstantProvider.ohc(3)))
							{
								text = ObjectToString.ovo(SelfInstanceHolder075.qsl(parts, entryIndex));
								string value;
								if (StringIndexOf.qgl(text, StringTable.GetString(575120)) > -1)
								{
									value = MatchValue(text, row);
									if (value != null)
									{
										SelfInstanceHolder206.rco(row, ConstantProvider.ohc(26), value);
									}
								}
								else if (StringIndexOf.qgl(text, StringTable.GetString(575117)) > -1)
								{
									value = MatchValue(text, row);
									if (value != null)
									{
										SelfInstanceHolder206.rco(row, ConstantProvider.ohc(360), value);
									}
								}
								else if (StringIndexOf.qgl(text, StringTable.GetString(575114)) > -1 && StringIndexOf.qgl(text, StringTable.GetString(575085)) == -1)
								{
									value = MatchValue(text, row);
									if (value != null)
									{
										vo.pkw(row, StringTable.GetString(575114), value);
									}
								}
								else if (StringIndexOf.qgl(text, StringTable.GetString(575081)) > -1)
								{
									value = MatchValue(text, row);
									if (value != null)
									{
										vo.pkw(row, StringTable.GetString(575081), value);
									}
								}
								else if (StringIndexOf.qgl(text, StringTable.GetString(575076)) > -1)
								{
									value = MatchValue(text, row);
									if (value != null)
									{
										vo.pkw(row, StringTable.GetString(575076), value);
									}
								}
								else if (StringIndexOf.qgl(text, StringTable.GetString(575072)) > -1)
								{
									value = MatchValue(text, row);
									if (value != null)
									{
										vo.pkw(row, StringTable.GetString(575072), value);
									}
								}
							}
						}
						// Only exported columns are written, and a null value still adds an empty
						// slot so the line keeps its column alignment.
						object[] values = tj.pgm(row);
						for (int column = ConstantProvider.ohc(1); column < values.Length; column = checked(column + ConstantProvider.ohc(3)))
						{
							if (IsExported(column))
							{
								if (values[column] != null)
								{
									rowLine = StringJoiner.ConcatThree(rowLine, ObjectToString.ovo(values[column]), StringTable.GetString(558618));
								}
								else
								{
									rowLine = StringAppender.ovq(rowLine, StringTable.GetString(558618));
								}
							}
						}
						SelfInstanceHolder114.qvl(writer, rowLine);
						rowLine = "";
					}
				}
			}
		}
		catch (Exception ex)
		{
			// Shows the error text with the formatted exception, then closes the writer. Lines
			// written before the failure stay in the file.
			MessageDisplay.qef(StringAppender.ovq(StringTable.GetString(575068), ExceptionFormatter.qbt(ex)), StringTable.GetString(575030), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
			SelfInstanceHolder109.qvb(writer);
			return ConstantProvider.ohc(1) != 0;
		}
		SelfInstanceHolder109.qvb(writer);
		return ConstantProvider.ohc(3) != 0;
	}

	/// <summary>
	/// A column is exported unless it falls strictly inside any of three ranges. The range bounds
	/// come from ConstantProvider and are themselves exported.
	/// </summary>
	private static bool IsExported(int column)
	{
		if (column <= ConstantProvider.ohc(31) || column >= ConstantProvider.ohc(111))
		{
			if (column <= ConstantProvider.ohc(101) || column >= ConstantProvider.ohc(177))
			{
				if (column <= ConstantProvider.ohc(23) || column >= ConstantProvider.ohc(25))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Builds a separator array with one slot set to the character from ConstantProvider for
	/// separatorCode. Any other slots keep the default char value.
	/// </summary>
	private static string[] Split(string text, int separatorCode)
	{
		char[] separators = new char[ConstantProvider.ohc(3)];
		separators[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(separatorCode);
		return StringSplitter.qgj(text, separators);
	}

	/// <summary>
	/// Uses the same pair layout and key test as the value-line loop. It returns null on a key
	/// mismatch so the caller leaves the column unchanged.
	/// </summary>
	private static string MatchValue(string entry, DataRow row)
	{
		string[] pair = Split(entry, 139);
		if (StringEquality.pmg(ObjectToString.ovo(SelfInstanceHolder075.qsl(pair, ConstantProvider.ohc(1))), ObjectToString.ovo(yd.pqb(row, ConstantProvider.ohc(1)))))
		{
			return ObjectToString.ovo(SelfInstanceHolder075.qsl(pair, ConstantProvider.ohc(2)));
		}
		return null;
	}

	/// <summary>
	/// Every column from ColumnNameIds is added before the two fixed extra columns. MarkLastColumn
	/// runs after the array's last column and after each extra column.
	/// </summary>
	private DataTable BuildTable()
	{
		DataTable table = SelfInstanceHolder482.rxx(StringTable.GetString(582087));
		foreach (int nameId in ColumnNameIds)
		{
			AddColumn(table, nameId);
		}
		MarkLastColumn(table);
		AddColumn(table, 583667);
		MarkLastColumn(table);
		AddColumn(table, 583663);
		MarkLastColumn(table);
		SelfInstanceHolder483.rxz(SelfInstanceHolder098.quf(table), ConstantProvider.ohc(1) != 0);
		return table;
	}

	/// <summary>
	/// All columns are typed string, so cells hold text as produced by the parsing steps.
	/// </summary>
	private static void AddColumn(DataTable table, int nameId)
	{
		ti.pgk(ColumnCollection.pdu(table), sk.peo(StringTable.GetString(nameId), TypeHandleProvider.ood(typeof(string).TypeHandle)));
	}

	private static void MarkLastColumn(DataTable table)
	{
		// Applies a flag to whichever column is currently last, so it must run immediately after
		// the AddColumn it targets.
		tf.pge(SelfInstanceHolder094.qtx(ColumnCollection.pdu(table), checked(IntWrapper.pik(ColumnCollection.pdu(table)) - ConstantProvider.ohc(3))), ConstantProvider.ohc(3) != 0);
	}
}
