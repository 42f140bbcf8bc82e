/*
 * Reads spare-part SKU data through one of three database paths chosen by ProviderName2. For
 * "odbc" it uses the shared oleDbCommand and a reader; for "mdb" a SQLite adapter fills a
 * DataTable; any other value uses a SQL Server CE adapter. LoadEntries groups spareskudetail
 * records into a list of per-row Hashtables keyed by column number, reads an image keyword from
 * spareskulist that may become a Bitmap, then pads the list using the headpart row count.
 * ReadLengths turns the last values read from two property tables into counts. Both methods share
 * the command, adapter and connection fields and report failures in message boxes.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Data.SqlServerCe;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Data.SQLite;

sealed partial class RecordLoader
{

	/// <summary>
	/// Runs three stages in order, each only when the value parsed from the setting is not
	/// negative. Stage one builds rows, where list index n-1 holds the Hashtable for r_no n, and
	/// assigns it to entries. Stage two sets photoText and may set photo. Stage three pads entries
	/// with empty Hashtables. A stage-one failure only shows a message and continues. A failure in
	/// stage two or three returns false. Otherwise the result is whether entries is non-null.
	/// </summary>
	internal bool LoadEntries(string filter, int skuId, ref Bitmap photo, ref ArrayList entries, ref string photoText)
	{
		string columnNo = "";
		string setting = "";
		int headCount = default;
		Hashtable rowValues = new Hashtable();
		ArrayList rows = new ArrayList();
		string keyword = "";
		string imagePath = "";
		string sql = "";
		string rowNo = "";
		int ordinal = default;
		OleDbDataReader reader = default;
		int rowNoValue = default;
		DataTable table = new DataTable();
		DataRow row = null;
		int index = default;
		OleDbDataReader photoReader = default;
		DataTable photoTable = new DataTable();
		DataRow photoRow = null;
		MemoryStream photoStream = default;
		// LoadSetting fills setting, and each stage re-checks the parsed value. A negative value
		// skips all three stages and leaves entries as the caller passed it.
		LoadSetting(ref setting);
		// Cleared up front so that a skipped or failed stage two leaves photoText empty rather
		// than holding the caller's old text.
		photoText = "";

		try
		{
			if ((NumberParser.qez(setting) >= 0))
			{
				// Ordering by c_no then r_no sets the order in which cells reach each row's
				// Hashtable. The filter text is placed directly after WHERE, so the caller must
				// pass a complete SQL condition.
				sql = (StringJoiner.ConcatThree("select * from spareskudetail where ", filter, " order by c_no,r_no"));
				if ((StringEquality.pmg(ProviderName2, "odbc")))
				{
					CommandRunner.plg(oleDbCommand, sql);
					reader = SelfInstanceHolder060.qrh(oleDbCommand, CommandBehavior.Default);
					try
					{
					if ((SelfInstanceHolder061.qrj(reader)))
					{
						while ((ReaderAdvancer2.pjy(reader)))
						{
							keyword = "";
							rowNo = "";
							// Starts each record with a new table, which is then replaced by the
							// list entry for this record's row.
							rowValues = new Hashtable();
							HashtableClearer.qev(rowValues);
							ordinal = SelfInstanceHolder062.qrl(reader, "r_no");
							if (!(SelfInstanceHolder070.qsb(reader, ordinal)))
							{
								rowNoValue = SelfInstanceHolder071.qsd(reader, ordinal);
								rowNo = IntToString.pvz(ref rowNoValue);
							}
							else
							{
								// A null r_no is treated as row 1 on this path.
								rowNo = "1";
							}

							if ((StringComparer2.pho(rowNo, "1")))
							{
								// Grows the list with empty Hashtables until slot r_no-1 exists.
								// For example, with 2 entries and r_no 5, three are appended.
								while (ListCounter.qdr(rows) < SelfInstanceHolder083.qtb(rowNo))
								{
									ListAppender.qex(rows, HashtableFactory.qer());
								}

								rowValues = (Hashtable) ListAccess.qdb(rows, SelfInstanceHolder083.qtb(rowNo) - 1);
								ordinal = SelfInstanceHolder062.qrl(reader, "c_no");
								if (!(SelfInstanceHolder070.qsb(reader, ordinal)))
								{
									// columnNo is not reset per record, so a null c_no leaves the
									// previous record's column number in place.
									columnNo = SelfInstanceHolder072.qsf(reader, ordinal);
								}

								ordinal = SelfInstanceHolder062.qrl(reader, "kw");
								if (!(SelfInstanceHolder070.qsb(reader, ordinal)))
								{
									keyword = SelfInstanceHolder072.qsf(reader, ordinal);
								}

								// Only column numbers 15 through 21 are written into the row's
								// Hashtable. Any other c_no leaves it unchanged, although it is
								// still written back below.
								if ((StringEquality.pmg(columnNo, "15")))
								{
									if (!((KeyChecker.ppa(rowValues, keyword))))
									{
										HashtableWriter.qbp(rowValues, columnNo, keyword);
									}

								}
								else
								{
									if ((StringEquality.pmg(columnNo, "16")))
									{
										if (!((KeyChecker.ppa(rowValues, keyword))))
										{
											HashtableWriter.qbp(rowValues, columnNo, keyword);
										}

									}
									else
									{
										if ((StringEquality.pmg(columnNo, "17")))
										{
											if (!((KeyChecker.ppa(rowValues, keyword))))
											{
												HashtableWriter.qbp(rowValues, columnNo, keyword);
											}

										}
										else
										{
											if ((StringEquality.pmg(columnNo, "18")))
											{
												if (!((KeyChecker.ppa(rowValues, keyword))))
												{
													HashtableWriter.qbp(rowValues, columnNo, keyword);
												}

											}
											else
											{
												if ((StringEquality.pmg(columnNo, "19")))
												{
													if (!((KeyChecker.ppa(rowValues, keyword))))
													{
														HashtableWriter.qbp(rowValues, columnNo, keyword);
													}

												}
												else
												{
													if ((StringEquality.pmg(columnNo, "20")))
													{
														if (!((KeyChecker.ppa(rowValues, keyword))))
														{
															HashtableWriter.qbp(rowValues, columnNo, keyword);
														}

													}
													else
													{
														if ((StringEquality.pmg(columnNo, "21")))
														{
															if (!((KeyChecker.ppa(rowValues, keyword))))
															{
																HashtableWriter.qbp(rowValues, columnNo, keyword);
															}

														}
													}
												}
											}
										}
									}
								}

								// Stores the row's Hashtable back into the same zero-based slot it
								// was taken from.
								ListItemSetter.qhx(rows, SelfInstanceHolder083.qtb(rowNo) - 1, rowValues);
							}

						}

					}

					}
					finally
					{
						// Releases the reader in finally, so it is handed back even when reading
						// throws.
						SelfInstanceHolder063.qrn(reader);
					}
				}
				else
				{
					// The non-OleDb paths run the same SQL text into a DataTable. "mdb" uses the
					// SQLite adapter and connection; any other provider uses SQL Server CE.
					table = TableFactory.pow();
					row = null;
					if ((StringEquality.pmg(ProviderName2, "mdb")))
					{
						sqliteAdapter = SelfInstanceHolder064.qrp(sql, sqliteConnection);
						SelfInstanceHolder065.qrr(sqliteAdapter, table);
					}
					else
					{
						sqlCeAdapter = SelfInstanceHolder066.qrt(sql, sqlCeConnection);
						SelfInstanceHolder065.qrr(sqlCeAdapter, table);
					}

					index = 0;
					while (index < IntWrapper.pik(RowCollectionGetter.pks(table)))
					{
						row = RowAccessor.pgq(RowCollectionGetter.pks(table), index);
						keyword = "";
						rowNo = "";
						rowValues = null;
						rowNo = ObjectToString.ovo(ColumnValueGetter.pky(row, "r_no"));
						// Records whose r_no does not give a positive number are skipped. Unlike
						// the reader path, this path has no default to row 1.
						if (SelfInstanceHolder083.qtb(rowNo) > 0)
						{
							while (ListCounter.qdr(rows) < SelfInstanceHolder083.qtb(rowNo))
							{
								ListAppender.qex(rows, HashtableFactory.qer());
							}

							// Takes the Hashtable that HashtableCopier returns for slot r_no-1.
							// The result is written back into that slot after the column check.
							rowValues = (Hashtable) HashtableCopier.qhj((Hashtable) ListAccess.qdb(rows, SelfInstanceHolder083.qtb(rowNo) - 1));
							columnNo = ObjectToString.ovo(ColumnValueGetter.pky(row, "c_no"));
							keyword = ObjectToString.ovo(ColumnValueGetter.pky(row, "kw"));
							// Only c_no 15 through 21 are kept. A column already present in the
							// row is not overwritten, so the first keyword read for each row and
							// column pair is the one that stays.
							if ((StringEquality.pmg(columnNo, "15")))
							{
								if (!((KeyChecker.ppa(rowValues, columnNo))))
								{
									HashtableWriter.qbp(rowValues, columnNo, keyword);
								}

							}
							else
							{
								if ((StringEquality.pmg(columnNo, "16")))
								{
									if (!((KeyChecker.ppa(rowValues, columnNo))))
									{
										HashtableWriter.qbp(rowValues, columnNo, keyword);
									}

								}
								else
								{
									if ((StringEquality.pmg(columnNo, "17")))
									{
										if (!((KeyChecker.ppa(rowValues, columnNo))))
										{
											HashtableWriter.qbp(rowValues, columnNo, keyword);
										}

									}
									else
									{
										if ((StringEquality.pmg(columnNo, "18")))
										{
											if (!((KeyChecker.ppa(rowValues, columnNo))))
											{
												HashtableWriter.qbp(rowValues, columnNo, keyword);
											}

										}
										else
										{
											if ((StringEquality.pmg(columnNo, "19")))
											{
												if (!((KeyChecker.ppa(rowValues, columnNo))))
												{
													HashtableWriter.qbp(rowValues, columnNo, keyword);
												}

											}
											else
											{
												if ((StringEquality.pmg(columnNo, "20")))
												{
													if (!((KeyChecker.ppa(rowValues, columnNo))))
													{
														HashtableWriter.qbp(rowValues, columnNo, keyword);
													}

												}
												else
												{
													if ((StringEquality.pmg(columnNo, "21")))
													{
														if (!((KeyChecker.ppa(rowValues, columnNo))))
														{
															HashtableWriter.qbp(rowValues, columnNo, keyword);
														}

													}
												}
											}
										}
									}
								}
							}

							ListItemSetter.qhx(rows, SelfInstanceHolder083.qtb(rowNo) - 1, rowValues);
							rowValues = null;
						}

						index = index + 1;
					}

					// Both adapter fields are checked, because either one may still hold an
					// adapter from an earlier query on another provider.
					TableDisposer.pns(table);
					if (! (sqlCeAdapter == null))
					{
						SelfInstanceHolder058.qrd(sqlCeAdapter);
					}

					if (! (sqliteAdapter == null))
					{
						SelfInstanceHolder058.qrd(sqliteAdapter);
					}

				}

				// entries is replaced only when stage one completes. An exception earlier leaves
				// the caller's list in place.
				entries = rows;
			}

		}
		catch (Exception loadError)
		{
			// A message is shown when the exception text is at most 6 characters long, or when its
			// first 7 characters pass StringComparer2.pho against "Timeout". Any other failure is
			// not shown, and the method goes on to stage two.
			if ((StringLength.oox((ExceptionFormatter.qbt(loadError))) > 6))
			{
				if ((StringComparer2.pho((StringSlicer.opn((ExceptionFormatter.qbt(loadError)), 0, 7)), ("Timeout"))))
				{
					MessageDisplay.qef((ExceptionFormatter.qbt(loadError)), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}

			}
			else
			{
				if ((StringLength.oox((ExceptionFormatter.qbt(loadError))) > 20))
				{
					if ((StringComparer2.pho((StringSlicer.opn((ExceptionFormatter.qbt(loadError)), 0, 19)), ("集合的成員數目")))){
						MessageDisplay.qef((ExceptionFormatter.qbt(loadError)), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}

				}
				else
				{
					MessageDisplay.qef((ExceptionFormatter.qbt(loadError)), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}

			}

		}

		try
		{
			if ((NumberParser.qez(setting) >= 0))
			{
				// The image target is image.jpg inside the folder text returned by
				// SelfInstanceHolder076.qsn.
				imagePath = (ObjectToString.ovo(SelfInstanceHolder076.qsn()) + "\\image.jpg");
				keyword = "";
				// skuId is converted to text and placed directly into the query to select the
				// spareskulist record.
				sql = ("SELECT * FROM spareskulist where id=" + IntToString.pvz(ref skuId));
				if ((StringEquality.pmg(ProviderName2, "odbc")))
				{
					CommandRunner.plg(oleDbCommand, sql);
					photoReader = SelfInstanceHolder060.qrh(oleDbCommand, CommandBehavior.Default);
					try
					{
					if ((SelfInstanceHolder061.qrj(photoReader)))
					{
						while ((ReaderAdvancer2.pjy(photoReader)))
						{
							// For each record, a c_no equal to "n.a." makes keyword take kw; any
							// other c_no clears it. The last record processed therefore decides
							// the keyword.
							ordinal = SelfInstanceHolder062.qrl(photoReader, "c_no");
							if (!(SelfInstanceHolder070.qsb(photoReader, ordinal)))
							{
								keyword = SelfInstanceHolder072.qsf(photoReader, ordinal);
							}

							if ((StringEquality.pmg(keyword, "n.a.")))
							{
								ordinal = SelfInstanceHolder062.qrl(photoReader, "kw");
								if (!(SelfInstanceHolder070.qsb(photoReader, ordinal)))
								{
									keyword = SelfInstanceHolder072.qsf(photoReader, ordinal);
								}

							}
							else
							{
								keyword = "";
							}

						}

						// On this path, photoText is set only inside the SelfInstanceHolder061.qrj
						// check on the reader.
						photoText = keyword;
					}

					}
					finally
					{
						SelfInstanceHolder063.qrn(photoReader);
					}
				}
				else
				{
					photoTable = TableFactory.pow();
					photoRow = null;
					if ((StringEquality.pmg(ProviderName2, "mdb")))
					{
						sqliteAdapter = SelfInstanceHolder064.qrp(sql, sqliteConnection);
						SelfInstanceHolder065.qrr(sqliteAdapter, photoTable);
					}
					else
					{
						sqlCeAdapter = SelfInstanceHolder066.qrt(sql, sqlCeConnection);
						SelfInstanceHolder065.qrr(sqlCeAdapter, photoTable);
					}

					index = 0;
					while (index < IntWrapper.pik(RowCollectionGetter.pks(photoTable)))
					{
						photoRow = RowAccessor.pgq(RowCollectionGetter.pks(photoTable), index);
						// Same rule as the reader path: keyword is taken from kw only for a c_no
						// of "n.a." and is cleared for any other row.
						keyword = ObjectToString.ovo(ColumnValueGetter.pky(photoRow, "c_no"));
						if ((StringEquality.pmg(keyword, "n.a.")))
						{
							keyword = ObjectToString.ovo(ColumnValueGetter.pky(photoRow, "kw"));
						}
						else
						{
							keyword = "";
						}

						index = index + 1;
					}

					TableDisposer.pns(photoTable);
					if (! (sqlCeAdapter == null))
					{
						SelfInstanceHolder058.qrd(sqlCeAdapter);
					}

					if (! (sqliteAdapter == null))
					{
						SelfInstanceHolder058.qrd(sqliteAdapter);
					}

					// Here photoText is always assigned after the loop, so an empty table gives an
					// empty text.
					photoText = keyword;
				}

				// A non-empty keyword that passes StringComparer2.pho against "0" is passed
				// through NormalizeName and SelfInstanceHolder004.qmz. The result is wrapped in a
				// MemoryStream and read into the Bitmap returned through photo. When IsReady is
				// set, the bitmap is also passed with imagePath to SelfInstanceHolder003.qmt.
				if (StringLength.oox(keyword) > 0)
				{
					if ((StringComparer2.pho(keyword, "0")))
					{
						photoStream = MemoryStreamFactory.opv((SelfInstanceHolder004.qmz(NormalizeName(keyword))));
						photo = (Bitmap) SelfInstanceHolder077.qsp(photoStream);
						if (IsReady)
						{
							SelfInstanceHolder003.qmt(photo, imagePath);
						}

					}

				}

			}

		}
		catch (Exception photoError)
		{
			// Any failure here returns false, so stage three does not run. A message is shown only
			// when the first 7 characters of the exception text pass the "Timeout" comparison.
			if ((StringComparer2.pho((StringSlicer.opn((ExceptionFormatter.qbt(photoError)), 0, 7)), ("Timeout"))))
			{
				MessageDisplay.qef((ExceptionFormatter.qbt(photoError)), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}

			return false;
		}

		try
		{
			if ((NumberParser.qez(setting) >= 0))
			{
				imagePath = (ObjectToString.ovo(SelfInstanceHolder076.qsn()) + "\\image.jpg");
				keyword = "";
				// Only the number of headpart rows matters; the kw values themselves are never
				// read.
				sql = ("SELECT kw FROM headpart ");
				if ((StringEquality.pmg(ProviderName2, "odbc")))
				{
					CommandRunner.plg(oleDbCommand, sql);
					{
						OleDbDataReader headReader = SelfInstanceHolder060.qrh(oleDbCommand, CommandBehavior.Default);
						try
						{
						if ((SelfInstanceHolder061.qrj(headReader)))
						{
							// headCount is set to zero only inside the SelfInstanceHolder061.qrj
							// check. Otherwise it keeps its earlier value of 0.
							headCount = 0;
							while ((ReaderAdvancer2.pjy(headReader)))
							{
								headCount = headCount + 1;
							}

						}

						}
						finally
						{
							SelfInstanceHolder063.qrn(headReader);
						}
					}

				}
				else
				{
					DataTable headTable = TableFactory.pow();
					if ((StringEquality.pmg(ProviderName2, "mdb")))
					{
						sqliteAdapter = SelfInstanceHolder064.qrp(sql, sqliteConnection);
						SelfInstanceHolder065.qrr(sqliteAdapter, headTable);
					}
					else
					{
						sqlCeAdapter = SelfInstanceHolder066.qrt(sql, sqlCeConnection);
						SelfInstanceHolder065.qrr(sqlCeAdapter, headTable);
					}

					// Counts the filled rows one by one, so headCount ends equal to the table's
					// row count.
					headCount = 0;
					index = 0;
					while (index < IntWrapper.pik(RowCollectionGetter.pks(headTable)))
					{
						headCount = headCount + 1;
						index = index + 1;
					}

					TableDisposer.pns(headTable);
					if (! (sqlCeAdapter == null))
					{
						SelfInstanceHolder058.qrd(sqlCeAdapter);
					}

					if (! (sqliteAdapter == null))
					{
						SelfInstanceHolder058.qrd(sqliteAdapter);
					}

				}

				// Each headpart row reserves 17 slots. For example, 3 rows give 51, so entries is
				// padded with empty Hashtables until it holds 51.
				headCount = headCount * 17;
				index = 0;
				while (index < headCount) {
					// Appends only when the list is no longer than the current index, so existing
					// entries are never replaced and a longer list is left as it is.
					if (ListCounter.qdr(entries) <= index) {
						ListAppender.qex(entries, HashtableFactory.qer());
					}

					index = index + 1;
				}
			}

		}
		catch (Exception headError)
		{
			// Any failure here shows its text and returns false.
			MessageDisplay.qef((ExceptionFormatter.qbt(headError)), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return false;
		}

		// Reaching this point returns true whenever entries is non-null, even if stage one was
		// skipped.
		return entries != null;
	}

	/// <summary>
	/// Sets propertyCount from the skuProperty of the last spareskuproperty row (ordered by id) and
	/// multiPropertyCount from the mulpropname of the last spareskumulti_propertyname row (ordered
	/// by mp_id). Each row overwrites the text, so only the final value counts. A failure in the
	/// first query shows a message under the same rules as LoadEntries stage one and carries on. A
	/// failure in the second query returns false, possibly before either count is assigned.
	/// </summary>
	internal bool ReadLengths(ref int propertyCount, ref int multiPropertyCount)
	{
		string propertyText = "";
		string multiPropertyText = "";
		Hashtable propertyValues = new Hashtable();
		string sql = "";
		int ordinal = default;
		int index = default;
		OleDbDataReader propertyReader = default;
		int value = default;
		DataTable propertyTable = new DataTable();
		OleDbDataReader multiReader = default;
		DataTable multiTable = new DataTable();
		try
		{
			sql = ("select * from spareskuproperty order by id");
			if ((StringEquality.pmg(ProviderName2, "odbc")))
			{
				CommandRunner.plg(oleDbCommand, sql);
				propertyReader = SelfInstanceHolder060.qrh(oleDbCommand, CommandBehavior.Default);
				try
				{
				if ((SelfInstanceHolder061.qrj(propertyReader)))
				{
					while ((ReaderAdvancer2.pjy(propertyReader)))
					{
						propertyText = "";
						// propertyValues is cleared on each record but is never read.
						HashtableClearer.qev(propertyValues);
						ordinal = SelfInstanceHolder062.qrl(propertyReader, "skuProperty");
						if (!(SelfInstanceHolder070.qsb(propertyReader, ordinal)))
						{
							// skuProperty is read as an integer and turned into text. A null value
							// gives a fixed marker text instead.
							value = SelfInstanceHolder071.qsd(propertyReader, ordinal);
							propertyText = IntToString.pvz(ref value);
						}
						else
						{
							propertyText = "無";
						}

					}

				}

				}
				finally
				{
					SelfInstanceHolder063.qrn(propertyReader);
				}
			}
			else
			{
				propertyTable = TableFactory.pow();
				if ((StringEquality.pmg(ProviderName2, "mdb")))
				{
					sqliteAdapter = SelfInstanceHolder064.qrp(sql, sqliteConnection);
					SelfInstanceHolder065.qrr(sqliteAdapter, propertyTable);
				}
				else
				{
					sqlCeAdapter = SelfInstanceHolder066.qrt(sql, sqlCeConnection);
					SelfInstanceHolder065.qrr(sqlCeAdapter, propertyTable);
				}

				index = 0;
				// Each pass overwrites propertyText, so after the loop it holds the last row's
				// skuProperty, or stays empty for an empty table.
				while (index < IntWrapper.pik(RowCollectionGetter.pks(propertyTable)))
				{
					DataRow row = RowAccessor.pgq(RowCollectionGetter.pks(propertyTable), index);
					propertyText = "";
					propertyValues = null;
					propertyText = ObjectToString.ovo(ColumnValueGetter.pky(row, "skuProperty"));
					index = index + 1;
				}

				TableDisposer.pns(propertyTable);
				if (! (sqlCeAdapter == null))
				{
					SelfInstanceHolder058.qrd(sqlCeAdapter);
				}

				if (! (sqliteAdapter == null))
				{
					SelfInstanceHolder058.qrd(sqliteAdapter);
				}

			}

		}
		catch (Exception propertyError)
		{
			if ((StringLength.oox((ExceptionFormatter.qbt(propertyError))) > 6))
			{
				if ((StringComparer2.pho((StringSlicer.opn((ExceptionFormatter.qbt(propertyError)), 0, 7)), ("Timeout"))))
				{
					MessageDisplay.qef((ExceptionFormatter.qbt(propertyError)), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}

			}
			else
			{
				if ((StringLength.oox((ExceptionFormatter.qbt(propertyError))) > 20))
				{
					if ((StringComparer2.pho((StringSlicer.opn((ExceptionFormatter.qbt(propertyError)), 0, 19)), ("集合的成員數目")))){
						MessageDisplay.qef((ExceptionFormatter.qbt(propertyError)), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}

				}
				else
				{
					MessageDisplay.qef((ExceptionFormatter.qbt(propertyError)), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}

			}

		}

		try
		{
			// ErrorMessage is cleared before the second query.
			ErrorMessage = "";
			sql = ("select * from spareskumulti_propertyname order by mp_id");
			if ((StringEquality.pmg(ProviderName2, "odbc")))
			{
				CommandRunner.plg(oleDbCommand, sql);
				multiReader = SelfInstanceHolder060.qrh(oleDbCommand, CommandBehavior.Default);
				try
				{
				if ((SelfInstanceHolder061.qrj(multiReader)))
				{
					// Each record overwrites multiPropertyText, and a null mulpropname gives the
					// same fixed marker text as above.
					while ((ReaderAdvancer2.pjy(multiReader)))
					{
						ordinal = SelfInstanceHolder062.qrl(multiReader, "mulpropname");
						if (!(SelfInstanceHolder070.qsb(multiReader, ordinal)))
						{
							value = SelfInstanceHolder071.qsd(multiReader, ordinal);
							multiPropertyText = IntToString.pvz(ref value);
						}
						else
						{
							multiPropertyText = "無";
						}

					}

				}

				}
				finally
				{
					SelfInstanceHolder063.qrn(multiReader);
				}
			}
			else
			{
				multiTable = TableFactory.pow();
				if ((StringEquality.pmg(ProviderName2, "mdb")))
				{
					sqliteAdapter = SelfInstanceHolder064.qrp(sql, sqliteConnection);
					SelfInstanceHolder065.qrr(sqliteAdapter, multiTable);
				}
				else
				{
					sqlCeAdapter = SelfInstanceHolder066.qrt(sql, sqlCeConnection);
					SelfInstanceHolder065.qrr(sqlCeAdapter, multiTable);
				}

				index = 0;
				// The last row's mulpropname is the one that survives the loop.
				while (index < IntWrapper.pik(RowCollectionGetter.pks(multiTable)))
				{
					multiPropertyText = ObjectToString.ovo(ColumnValueGetter.pky(RowAccessor.pgq(RowCollectionGetter.pks(multiTable), index), "mulpropname"));
					index = index + 1;
				}

				TableDisposer.pns(multiTable);
				if (! (sqlCeAdapter == null))
				{
					SelfInstanceHolder058.qrd(sqlCeAdapter);
				}

				if (! (sqliteAdapter == null))
				{
					SelfInstanceHolder058.qrd(sqliteAdapter);
				}

			}

			// Both conversions run only after both queries. Text that fails IsNumericText sets the
			// count to 0 rather than leaving the caller's value.
			if (NumberParser2.IsNumericText(propertyText))
			{
				propertyCount = SelfInstanceHolder083.qtb(propertyText);
			}
			else
			{
				propertyCount = 0;
			}

			if (NumberParser2.IsNumericText(multiPropertyText))
			{
				multiPropertyCount = SelfInstanceHolder083.qtb(multiPropertyText);
			}
			else
			{
				multiPropertyCount = 0;
			}

		}
		catch (Exception multiError)
		{
			// Shows the exception text and returns false; counts not yet assigned keep the
			// caller's values.
			MessageDisplay.qef((ExceptionFormatter.qbt(multiError)), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return false;
		}

		// Returns true even when the first query failed and its message was suppressed. In that
		// case propertyText keeps whatever was read before the failure.
		return true;
	}
}
