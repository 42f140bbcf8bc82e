/*
 * Builds a costing summary in the shared Records list and can then write it to disk. eui stores
 * the progress bar in euc, runs BuildReport, and on success writes Records as tab-separated text
 * or, for an .xlsx name, as a one-sheet workbook. BuildReport walks the records loaded through
 * Context and runs three single-row lookups per record plus a list of detail rows. It combines
 * these with DetailsByIndex and the counts and group totals held by Record, then turns each text
 * row from BuildReportRows into an amount. Each amount is added into Rates, Adjustments and either
 * a new or a matching row of Records, so these fields grow across calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Xl = DocumentFormat.OpenXml.Spreadsheet;

internal sealed partial class ReportBuilder3
{
	/// <summary>
	/// Supplies per-record overrides and counts read by BuildReport: dse date labels, GroupTotals,
	/// SectionCounts, ExtraCounts and the UseFixedRates switch.
	/// </summary>
	internal ReportModel Record;
	/// <summary>
	/// Runs every lookup through FillRecordMaps, which refills a list of Hashtable rows by
	/// reference and returns false when the load fails.
	/// </summary>
	internal RecordLoader Context;
	internal Dictionary<int, Hashtable> HeadersByIndex;
	/// <summary>
	/// Scanned in full for each detail row that passes the filters; when null, tool costs, counts
	/// and divisor keep their per-row reset values.
	/// </summary>
	internal Dictionary<int, Hashtable> DetailsByIndex;
	/// <summary>
	/// Output rows, each an ArrayList of cells; BuildReport appends new rows and adds into matching
	/// ones, and eui writes each entry as one line.
	/// </summary>
	internal ArrayList Records;
	/// <summary>
	/// Totals keyed by record id, then normalized specification, then either a tool type or one of
	/// three fixed summary keys.
	/// </summary>
	internal Dictionary<string, Dictionary<string, Dictionary<string, float>>> Rates;
	/// <summary>
	/// Totals keyed by record id, then a column name taken from ColumnNames, then specification.
	/// </summary>
	internal Dictionary<string, Dictionary<string, Dictionary<string, float>>> Adjustments;
	/// <summary>
	/// Indexed by the classified category column less a constant offset; its entries also seed the
	/// per-record maps in Adjustments.
	/// </summary>
	internal string[] ColumnNames;
	/// <summary>
	/// Text built from the quotation, process and row index whenever a normalized label comes out
	/// too short; each new value includes the previous one, so entries pile up.
	/// </summary>
	private string CachedKey;
	/// <summary>
	/// Set when the trimmed brand matches one of three table strings; nothing in BuildReport clears
	/// it, so it stays set for later records and calls.
	/// </summary>
	private bool IsShortForm;
	/// <summary>
	/// Progress bar passed to eui; when it is null, every progress call is skipped.
	/// </summary>
	private ProgressBar euc;
	// The twin ReportBuilder2 uses these two.
	internal int Classify(string text) => ClassifyText(text);
	/// <summary>
	/// Passes every argument on to CollectRows in the same order; t and x default to -1 and 0 when
	/// they are left out.
	/// </summary>
	internal ArrayList BuildDetailRows(string b, string d, string e, string g, string l, string m, string n, string p, double r, int t = -1, float x = 0f) => CollectRows(b, d, e, g, l, m, n, p, r, t, x);

	/// <summary>
	/// Builds the costing summary (MainForm.ExportToText, SectionDataLoader) with progress shown
	/// on progress. When write is set and the build succeeds, Records is written to fileName, one
	/// line per row: an .xlsx name gets a spreadsheet, any other name tab-separated text.
	/// </summary>
	internal void eui(ref ProgressBar progress, string fileName, bool write)
	{
		// Stored before the build so BuildReport can drive the bar; it stays set for later calls.
		euc = progress;
		// Nothing is written when the build fails or write is false, but Records still keeps any
		// rows that were added before a failure.
		if (!BuildReport() || !write)
			return;
		// The extension test ignores case, so .XLSX also produces a workbook; a name with any
		// other extension, or none, gets text.
		if (!string.Equals(Path.GetExtension(fileName), ".xlsx", StringComparison.OrdinalIgnoreCase))
		{
			List<string> lines = new List<string>();
			// string.Join converts each cell with ToString, so a null cell gives an empty field;
			// File.WriteAllLines replaces any existing file.
			foreach (ArrayList row in Records)
				lines.Add(string.Join("\t", row.ToArray()));
			File.WriteAllLines(fileName, lines);
			return;
		}
		// Create replaces an existing file, and leaving the using block saves and closes the
		// package.
		using (SpreadsheetDocument document = SpreadsheetDocument.Create(fileName, SpreadsheetDocumentType.Workbook))
		{
			WorkbookPart book = document.AddWorkbookPart();
			WorksheetPart part = book.AddNewPart<WorksheetPart>();
			Xl.SheetData data = new Xl.SheetData();
			foreach (ArrayList row in Records)
			{
				Xl.Row line = new Xl.Row();
				// Each cell is stored as a string-typed cell, so a number such as 27.5 opens as
				// the text 27.5 and not as a numeric value.
				foreach (object value in row)
					line.Append(new Xl.Cell { DataType = Xl.CellValues.String, CellValue = new Xl.CellValue(Convert.ToString(value)) });
				data.Append(line);
			}
			part.Worksheet = new Xl.Worksheet(data);
			// The sheet entry links to the worksheet through the relationship id from GetIdOfPart;
			// that id is how the workbook finds its single sheet, Sheet1.
			book.Workbook = new Xl.Workbook(new Xl.Sheets(new Xl.Sheet { Id = book.GetIdOfPart(part), SheetId = 1U, Name = "Sheet1" }));
		}
	}
	/// <summary>
	/// Returns the normal-end value after walking all records, or the catch value after showing the
	/// error; eui writes output only when the result is true. A failed first load of rows skips the
	/// loop but still reaches the normal return.
	/// </summary>
	private bool BuildReport()
	{
		// Text locals start empty and are reassigned only where a lookup holds their key.
		string filter = "";
		string qciNumber = "";
		string recordId = "";
		string typeText = "";
		string paybackText = "";
		string toolType = "";
		string ceText = "";
		string specification = "";
		string brand = "";
		string category = "";
		string text = "";
		string customerPart = "";
		string vendorPart = "";
		string process = "";
		string revision = "";
		string molding = "";
		string dateLabel = "";
		string moldType = "";
		string masterText = "";
		string panelValueA = "";
		string panelValueB = "";
		string ownerText = "";
		string toolCost1 = "";
		string toolCost2 = "";
		string toolCost3 = "";
		string toolCost4 = "";
		string toolCost5 = "";
		string toolCost6 = "";
		string toolCost7 = "";
		string toolCost8 = "";
		string toolCost9 = "";
		string toolCost10 = "";
		string toolCost11 = "";
		string toolCost12 = "";
		string toolCost13 = "";
		string toolCost14 = "";
		string toolCost15 = "";
		string paletteValue = "";
		string frameValue = "";
		string labelKey = "";
		string flagText = "";
		string boardText = "";
		string[] parts = null;
		// Several locals such as divisor, baseCount, panelFactor and paletteValue are
		// never reset per quotation. A record whose detail lookup does not assign them keeps the
		// values from an earlier one.
		int columnIndex = ConstantProvider.ohc(1);
		int totalCount = ConstantProvider.ohc(1);
		double amount = ConstantProvider.ohf(0);
		double sum = ConstantProvider.ohf(0);
		double divisor = ConstantProvider.ohf(0);
		double typeNumber = ConstantProvider.ohf(0);
		double baseCount = ConstantProvider.ohf(0);
		double runningTotal = ConstantProvider.ohf(0);
		float panelFactor = ConstantProvider.ohe(0);
		bool found = (byte)ConstantProvider.ohc(1) != 0;
		// data is refilled by each FillRecordMaps call through ref, so each table read below
		// points into the latest lookup.
		ArrayList rows = ListFactory2.qcv();
		ArrayList data = ListFactory2.qcv();
		ArrayList reportRows = ListFactory2.qcv();
		ArrayList existing = ListFactory2.qcv();
		ArrayList newRow = ListFactory2.qcv();
		Hashtable table = HashtableFactory.qer();
		Hashtable current = HashtableFactory.qer();
		bool result;
		try
		{
			// The default date label is built from three parts of the current clock, with
			// separator strings between them, and then joined; it is used unless a record supplies
			// its own label.
			string[] dateParts = new string[ConstantProvider.ohc(17)];
			DateTime now = Clock.otr();
			int datePart = DateMonthPart.prb(ref now);
			dateParts[ConstantProvider.ohc(1)] = IntToString.pvz(ref datePart);
			dateParts[ConstantProvider.ohc(3)] = StringTable.GetString(51455);
			now = Clock.otr();
			datePart = DateSlotReader.prd(ref now);
			dateParts[ConstantProvider.ohc(2)] = IntToString.pvz(ref datePart);
			dateParts[ConstantProvider.ohc(12)] = StringTable.GetString(51455);
			now = Clock.otr();
			datePart = DateDayPart.pqz(ref now);
			dateParts[ConstantProvider.ohc(13)] = StringSlicer.opn(IntToString.pvz(ref datePart), ConstantProvider.ohc(2), ConstantProvider.ohc(2));
			dateLabel = StringJoiner2.pke(dateParts);
			// Loads the top-level records into rows; when this load returns false, the loop is
			// skipped and the method still reaches its normal return.
			if (Context.FillRecordMaps(ref rows, StringTable.GetString(51261), StringTable.GetString(51213), "", ConstantProvider.ohc(1) != 0))
			{
				if (euc != null)
				{
					ActionRunnerC.qhl(euc, ConstantProvider.ohc(1));
					// The bar is set up with the record count before the loop starts.
					ProgressHelper.qdv(euc, ListCounter.qdr(rows));
					ActionRunnerD.qhp(euc, ConstantProvider.ohc(3));
				}
				// Each pass reads one record, runs three single-row lookups for its quotation and
				// then walks the quotation's detail rows.
				for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(rows); i = checked(i + ConstantProvider.ohc(3)))
				{
					if (euc != null)
					{
						ProgressReset.qdz(euc);
						SelfInstanceHolder175.rae(euc);
					}
					UiPump.qeb();
					// current remains the outer record for the whole pass; the new-row branch
					// reads two of its fields.
					current = (Hashtable)ListAccess.qdb(rows, i);
					recordId = ObjectToString.ovo(HashtableReader.ppc(current, StringTable.GetString(51213)));
					vendorPart = ObjectToString.ovo(HashtableReader.ppc(current, StringTable.GetString(53108)));
					customerPart = ObjectToString.ovo(HashtableReader.ppc(current, StringTable.GetString(52959)));
					revision = ObjectToString.ovo(HashtableReader.ppc(current, StringTable.GetString(52954)));
					molding = ObjectToString.ovo(HashtableReader.ppc(current, StringTable.GetString(52779)));
					boardText = ObjectToString.ovo(HashtableReader.ppc(current, StringTable.GetString(52774)));
					qciNumber = ObjectToString.ovo(HashtableReader.ppc(current, StringTable.GetString(52567)));
					// brand is cleared for each record, so the empty test below lets the second
					// lookup supply it.
					brand = "";
					// The filter embeds qciNumber with its quotes doubled; the same filter is
					// rebuilt before the third and fourth lookups.
					filter = StringAppender.ovq(StringTable.GetString(52553), EscapeQuotes(qciNumber));
					// A failed header lookup throws, and the outer catch turns that into the error
					// message, which ends the whole build.
					if (!Context.FillRecordMaps(ref data, StringTable.GetString(52383), StringTable.GetString(49709), filter, ConstantProvider.ohc(1) != 0))
					{
						throw ExceptionFactory.pwd(StringTable.GetString(49582));
					}
					// Only the first returned row is used.
					table = (Hashtable)ListAccess.qdb(data, ConstantProvider.ohc(1));
					text = "";
					if (KeyChecker.ppa(table, StringTable.GetString(49697)))
					{
						text = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(49697)));
					}
					// Date label precedence: the lookup's text replaces the default when it passes
					// this comparison, and an entry in Record.dse for the record id then replaces
					// both.
					if (StringComparer2.pho(text, ""))
					{
						dateLabel = text;
					}
					if (SelfInstanceHolder176.rag(Record.dse, recordId))
					{
						dateLabel = ConfigReader.qhb(Record.dse, recordId);
					}
					// masterText has one table string removed before it is stored.
					if (KeyChecker.ppa(table, StringTable.GetString(49687)))
					{
						masterText = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(49687)));
						masterText = StringReplacer.plo(masterText, StringTable.GetString(49661), "");
					}
					// ownerText joins up to three fields, so 'AB' and '12' give 'AB12'; when the
					// first key is missing, the text left from an earlier record is extended
					// instead.
					if (KeyChecker.ppa(table, StringTable.GetString(49659)))
					{
						ownerText = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(49659)));
					}
					if (KeyChecker.ppa(table, StringTable.GetString(49609)))
					{
						ownerText = StringAppender.ovq(ownerText, ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(49609))));
					}
					if (KeyChecker.ppa(table, StringTable.GetString(49595)))
					{
						ownerText = StringAppender.ovq(ownerText, ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(49595))));
					}
					// The second lookup has no filter, so the same first row comes back for every
					// record.
					if (!Context.FillRecordMaps(ref data, StringTable.GetString(49546), StringTable.GetString(49709), "", ConstantProvider.ohc(1) != 0))
					{
						throw ExceptionFactory.pwd(StringTable.GetString(49448));
					}
					table = (Hashtable)ListAccess.qdb(data, ConstantProvider.ohc(1));
					if (StringEquality.pmg(brand, ""))
					{
						if (KeyChecker.ppa(table, StringTable.GetString(49525)))
						{
							brand = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(49525)));
						}
					}
					// Panel values are read only on the pass where i is 0, and later records reuse
					// them.
					if (i == 0)
					{
						if (KeyChecker.ppa(table, StringTable.GetString(49494)))
						{
							panelValueA = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(49494)));
						}
						if (KeyChecker.ppa(table, StringTable.GetString(49473)))
						{
							panelValueB = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(49473)));
						}
					}
					// Compares the trimmed brand with three table strings.
					if (StringEquality.pmg(StringTrimmer2.psr(brand), StringTable.GetString(49397)) || StringEquality.pmg(StringTrimmer2.psr(brand), StringTable.GetString(49395)) || StringEquality.pmg(StringTrimmer2.psr(brand), StringTable.GetString(49393)))
					{
						IsShortForm = ConstantProvider.ohc(3) != 0;
					}
					filter = StringAppender.ovq(StringTable.GetString(52553), EscapeQuotes(qciNumber));
					if (!Context.FillRecordMaps(ref data, StringTable.GetString(49391), StringTable.GetString(49709), filter, ConstantProvider.ohc(1) != 0))
					{
						throw ExceptionFactory.pwd(StringTable.GetString(49182));
					}
					// The third lookup supplies the mold type, a flag text and the panel factor.
					table = (Hashtable)ListAccess.qdb(data, ConstantProvider.ohc(1));
					if (KeyChecker.ppa(table, StringTable.GetString(49383)))
					{
						moldType = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(49383)));
					}
					// moldType keeps its earlier value when the key is missing, so typeNumber can
					// repeat the previous record's number.
					typeNumber = NumberParser2.ParseDouble(moldType);
					if (KeyChecker.ppa(table, StringTable.GetString(53108)))
					{
						// flagText is trimmed because it is later compared exactly with two table
						// strings when a row is written.
						flagText = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(53108))));
					}
					if (KeyChecker.ppa(table, StringTable.GetString(49204)))
					{
						// The panel factor is scaled only when Record.UseFixedRates is set. Otherwise the
						// value from an earlier quotation, or the initial value, stays in use.
						if (Record.UseFixedRates)
						{
							panelFactor = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(49204)))) * ConstantProvider.ohe(108);
						}
					}
					filter = StringAppender.ovq(StringTable.GetString(52553), EscapeQuotes(qciNumber));
					// A failed detail lookup only skips this record, unlike the three lookups
					// above, which throw.
					if (!Context.FillRecordMaps(ref data, StringTable.GetString(51154), StringTable.GetString(51148), filter, ConstantProvider.ohc(1) != 0))
					{
						continue;
					}
					for (int j = ConstantProvider.ohc(1); j < ListCounter.qdr(data); j = checked(j + ConstantProvider.ohc(3)))
					{
						table = (Hashtable)ListAccess.qdb(data, j);
						// Detail rows whose trimmed field contains one given character are
						// skipped.
						if (SelfInstanceHolder115.qvn(StringTrimmer2.psr(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(51092)))), (char)ConstantProvider.ohc(23)) > -1)
						{
							continue;
						}
						// These three are cleared for each row, while process, ceText,
						// specification and labelKey keep earlier values when their keys are
						// absent.
						typeText = "";
						toolType = "";
						paybackText = "";
						if (KeyChecker.ppa(table, StringTable.GetString(51148)))
						{
							process = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(51148)));
						}
						if (KeyChecker.ppa(table, StringTable.GetString(49383)))
						{
							typeText = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(49383)));
						}
						if (KeyChecker.ppa(table, StringTable.GetString(51213)))
						{
							toolType = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(51213)));
						}
						if (KeyChecker.ppa(table, StringTable.GetString(52959)))
						{
							paybackText = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(52959)));
						}
						if (KeyChecker.ppa(table, StringTable.GetString(53108)))
						{
							ceText = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(53108)));
						}
						if (KeyChecker.ppa(table, StringTable.GetString(51086)))
						{
							specification = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(51086)));
						}
						if (KeyChecker.ppa(table, StringTable.GetString(51070)))
						{
							labelKey = ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(51070)));
						}
						// The row goes on only when paybackText, typeText and toolType each pass
						// the comparison used for the date label.
						if (!StringComparer2.pho(paybackText, "") || !StringComparer2.pho(typeText, "") || !StringComparer2.pho(toolType, ""))
						{
							continue;
						}
						// The outer record's molding must equal one of two table strings.
						if (!StringEquality.pmg(molding, StringTable.GetString(51026)) && !StringEquality.pmg(molding, StringTable.GetString(50972)))
						{
							continue;
						}
						if (!StringComparer2.pho(ceText, StringTable.GetString(50968)) || !StringComparer2.pho(ceText, StringTable.GetString(50320)))
						{
							continue;
						}
						// Counts, divisor and tool costs are reset for each row, so values from an
						// earlier row do not leak into this one when no matching detail is found.
						baseCount = ConstantProvider.ohf(0);
						totalCount = ConstantProvider.ohc(1);
						sum = ConstantProvider.ohf(0);
						divisor = ConstantProvider.ohf(0);
						toolCost1 = "";
						toolCost4 = "";
						toolCost2 = "";
						toolCost3 = "";
						toolCost5 = "";
						toolCost6 = "";
						toolCost7 = "";
						toolCost8 = "";
						toolCost9 = "";
						toolCost10 = "";
						toolCost11 = "";
						toolCost12 = "";
						toolCost13 = "";
						toolCost14 = "";
						toolCost15 = "";
						frameValue = "";
						// Every detail in DetailsByIndex is scanned for each kept row, so the work
						// grows with rows times details.
						if (DetailsByIndex != null)
						{
							Dictionary<int, Hashtable>.KeyCollection.Enumerator indexes = SelfInstanceHolder117.qvr(SelfInstanceHolder116.qvp(DetailsByIndex));
							try
							{
								while (SelfInstanceHolder119.qvv(ref indexes))
								{
									int index = SelfInstanceHolder118.qvt(ref indexes);
									Hashtable detail = SelfInstanceHolder111.qvf(DetailsByIndex, index);
									// Details whose record id field passes this comparison with
									// recordId are skipped before any work is done on them.
									if (StringComparer2.pho(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(50318))), recordId))
									{
										continue;
									}
									sum = ConstantProvider.ohf(0);
									// sum is rebuilt for every detail. Across all groups in
									// Record.GroupTotals for this record, only entries whose key equals
									// the revision are added. For example, 1.5 and 2.5 under that
									// key give 4.
									if (KeyChecker.ppa(Record.GroupTotals, recordId))
									{
										// GroupTotals[recordId] must be a SortedDictionary, or the
										// cast throws; its groups are visited in key order.
										SortedDictionary<string, Hashtable> sorted = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(Record.GroupTotals, recordId);
										SortedDictionary<string, Hashtable>.KeyCollection.Enumerator sortedKeys = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(sorted));
										try
										{
											while (SelfInstanceHolder031.qpb(ref sortedKeys))
											{
												string sortedKey = SelfInstanceHolder030.qoz(ref sortedKeys);
												Hashtable inner = DictionaryGetter2.qgt(sorted, sortedKey);
												IEnumerator innerKeys = EnumeratorFactory.qbz(EnumerableSource.qbx(inner));
												try
												{
													while (EnumeratorMover.opj(innerKeys))
													{
														string innerKey = (string)EnumeratorCurrent2.pei(innerKeys);
														if (StringEquality.pmg(innerKey, revision))
														{
															sum += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(inner, innerKey)));
														}
													}
												}
												finally
												{
													// Mirrors foreach: the enumerator is disposed only
													// when it implements IDisposable.
													IDisposable disposable = innerKeys as IDisposable;
													if (disposable != null)
													{
														DisposeHelper.ont(disposable);
													}
												}
											}
										}
										finally
										{
											sortedKeys.Dispose();
										}
									}
									// Only details whose field contains a marker string go on to
									// set the divisor and read costs.
									if (KeyChecker.ppa(detail, StringTable.GetString(50318)) && StringIndexOf.qgl(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(50303))), StringTable.GetString(50283)) > -1)
									{
										if (KeyChecker.ppa(detail, StringTable.GetString(50303)))
										{
											// divisor is this field parsed as a number after one
											// table substring is removed; it later divides
											// totalCount and two tool costs.
											divisor = NumberParser2.ParseDouble(StringReplacer.plo(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(50303))), StringTable.GetString(50261), ""));
										}
										// Costs, counts and the frame value come only from the
										// detail whose record id equals recordId exactly.
										if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(detail, StringTable.GetString(50318))), recordId))
										{
											// The tool type is normalized once and used as the key
											// inside each cost group.
											string cultureKey = CultureTags.NormalizeCulture(toolType);
											// Each ReadGroupValue call passes the current value as
											// its fallback, so a missing group or key leaves that
											// cost unchanged.
											toolCost1 = ReadGroupValue(detail, 58203, cultureKey, toolCost1);
											toolCost2 = ReadGroupValue(detail, 58163, cultureKey, toolCost2);
											toolCost3 = ReadGroupValue(detail, 58123, cultureKey, toolCost3);
											toolCost4 = ReadGroupValue(detail, 58088, cultureKey, toolCost4);
											toolCost5 = ReadGroupValue(detail, 58057, cultureKey, toolCost5);
											toolCost6 = ReadGroupValue(detail, 58034, cultureKey, toolCost6);
											toolCost7 = ReadGroupValue(detail, 58015, cultureKey, toolCost7);
											toolCost8 = ReadGroupValue(detail, 57990, cultureKey, toolCost8);
											toolCost9 = ReadGroupValue(detail, 57905, cultureKey, toolCost9);
											toolCost10 = ReadGroupValue(detail, 57880, cultureKey, toolCost10);
											toolCost11 = ReadGroupValue(detail, 57857, cultureKey, toolCost11);
											toolCost12 = ReadGroupValue(detail, 57832, cultureKey, toolCost12);
											toolCost13 = ReadGroupValue(detail, 57766, cultureKey, toolCost13);
											toolCost14 = ReadGroupValue(detail, 57712, cultureKey, toolCost14);
											// paletteValue is read with a fixed key and only for
											// one culture key; otherwise it keeps any earlier
											// value.
											if (StringEquality.pmg(cultureKey, StringTable.GetString(57576)))
											{
												paletteValue = ReadGroupValue(detail, 57633, StringTable.GetString(57559), paletteValue);
											}
											toolCost15 = ReadGroupValue(detail, 57551, cultureKey, toolCost15);
											// frame may be absent, and the null test keeps the key
											// lookup from running on null.
											Hashtable frame = (Hashtable)HashtableReader.ppc(detail, StringTable.GetString(57528));
											if (frame != null && KeyChecker.ppa(frame, StringTable.GetString(57513)))
											{
												frameValue = NumberParser2.FormatFloat(NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(frame, StringTable.GetString(57513)))), StringTable.GetString(57485));
											}
											// SectionCounts must hold a boxed int for revision; a
											// missing entry or one of another type throws here and
											// aborts the report.
											baseCount = (int)HashtableReader.ppc(Record.SectionCounts, revision);
											// totalCount is the base count plus the count from
											// Record.ExtraCounts, for example 100 + 10 = 110. checked
											// makes an overflow abort the report.
											totalCount = checked((int)baseCount + (int)HashtableReader.ppc(Record.ExtraCounts, revision));
										}
									}
								}
							}
							finally
							{
								indexes.Dispose();
							}
						}
						// table is the current detail row; BuildReportRows returns text rows that
						// are split below.
						reportRows = BuildReportRows(table, toolType, brand, SelfInstanceHolder177.rai(paybackText), SelfInstanceHolder177.rai(typeText), ConstantProvider.ohf(0), ConstantProvider.ohf(92), recordId, vendorPart, revision, customerPart, qciNumber, boardText, typeNumber, panelFactor);
						try
						{
							for (int k = ConstantProvider.ohc(1); k < ListCounter.qdr(reportRows); k = checked(k + ConstantProvider.ohc(3)))
							{
								text = ObjectToString.ovo(ListAccess.qdb(reportRows, k));
								char[] separators = new char[ConstantProvider.ohc(3)];
								separators[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(115);
								// Each text row is split on one separator character, and rows with
								// too few parts are skipped.
								parts = StringSplitter.qgj(text, separators);
								if (parts.Length <= ConstantProvider.ohc(12))
								{
									continue;
								}
								// The category picks the output column, the amount is scaled
								// below, and the label is normalized with labelKey and ceText
								// before it is used as a key.
								category = parts[ConstantProvider.ohc(3)];
								amount = NumberParser2.ParseDouble(parts[ConstantProvider.ohc(12)]);
								specification = parts[ConstantProvider.ohc(2)];
								specification = NormalizeLabel(specification, labelKey, ceText);
								// A too-short label is noted in CachedKey, but the row is still
								// processed.
								if (StringLength.oox(specification) < ConstantProvider.ohc(2))
								{
									string[] message = new string[ConstantProvider.ohc(15)];
									message[ConstantProvider.ohc(1)] = CachedKey;
									message[ConstantProvider.ohc(3)] = StringTable.GetString(57482);
									message[ConstantProvider.ohc(2)] = qciNumber;
									message[ConstantProvider.ohc(12)] = StringTable.GetString(57459);
									message[ConstantProvider.ohc(13)] = process;
									message[ConstantProvider.ohc(17)] = StringTable.GetString(57447);
									message[ConstantProvider.ohc(18)] = IntToString.pvz(ref k);
									message[ConstantProvider.ohc(19)] = StringTable.GetString(57425);
									CachedKey = StringJoiner2.pke(message);
								}
								// columnIndex is the category class plus a constant offset; the
								// same index, less another offset, picks the column name, and
								// checked makes an overflow throw.
								columnIndex = checked(ClassifyText(category) + ConstantProvider.ohc(127));
								// Example: a part amount of 10 with baseCount 100 and sum 4 gives
								// 10 / 100 * 4 = 0.4.
								amount = amount / baseCount * sum;
								// Known alias tool types add zero, but their keys are still
								// created below.
								if (CultureTags.IsKnownAlias(toolType))
								{
									amount = ConstantProvider.ohf(0);
								}
								// Rates entries are created on first use, and a new specification
								// starts with three summary keys set to zero.
								if (!SelfInstanceHolder178.rak(Rates, recordId))
								{
									Rates.Add(recordId, SelfInstanceHolder179.ram());
								}
								if (!SelfInstanceHolder166.qzl(Rates[recordId], specification))
								{
									Rates[recordId].Add(specification, DictionaryFactory.qcz());
									DictionarySetter.qdj(Rates[recordId][specification], StringTable.GetString(57513), ConstantProvider.ohe(0));
									DictionarySetter.qdj(Rates[recordId][specification], StringTable.GetString(57559), ConstantProvider.ohe(0));
									DictionarySetter.qdj(Rates[recordId][specification], StringTable.GetString(57422), ConstantProvider.ohe(0));
								}
								if (!ContainsCheck.qhr(Rates[recordId][specification], toolType))
								{
									DictionarySetter.qdj(Rates[recordId][specification], toolType, ConstantProvider.ohe(0));
								}
								Dictionary<string, float> totals = Rates[recordId][specification];
								string totalKey = toolType;
								// The amount is added under the tool type and one summary key,
								// then under a second key for aliases or a third for other types;
								// 0.4 followed by 0.6 for one tool type leaves 1.0 under each key
								// touched.
								DictionarySetValue.qdp(totals, totalKey, DictionaryGetter.qdn(totals, totalKey) + (float)amount);
								totals = Rates[recordId][specification];
								DictionarySetValue.qdp(totals, StringTable.GetString(57513), DictionaryGetter.qdn(totals, StringTable.GetString(57513)) + (float)amount);
								if (CultureTags.IsKnownAlias(toolType))
								{
									totals = Rates[recordId][specification];
									DictionarySetValue.qdp(totals, StringTable.GetString(57422), DictionaryGetter.qdn(totals, StringTable.GetString(57422)) + (float)amount);
								}
								else
								{
									totals = Rates[recordId][specification];
									DictionarySetValue.qdp(totals, StringTable.GetString(57559), DictionaryGetter.qdn(totals, StringTable.GetString(57559)) + (float)amount);
								}
								// The first time a record id is seen, one empty map is created for
								// each ColumnNames entry from the starting index on.
								if (!SelfInstanceHolder178.rak(Adjustments, recordId))
								{
									Adjustments.Add(recordId, SelfInstanceHolder179.ram());
									for (int column = ConstantProvider.ohc(1); column < ColumnNames.Length; column = checked(column + ConstantProvider.ohc(3)))
									{
										Adjustments[recordId].Add(ColumnNames[column], DictionaryFactory.qcz());
									}
								}
								// The column name must be among those seeded entries, since
								// Adjustments[recordId][columnName] is indexed without a check.
								string columnName = ColumnNames[checked(columnIndex - ConstantProvider.ohc(42))];
								if (!ContainsCheck.qhr(Adjustments[recordId][columnName], specification))
								{
									DictionarySetter.qdj(Adjustments[recordId][columnName], specification, ConstantProvider.ohe(0));
								}
								totals = Adjustments[recordId][columnName];
								totalKey = specification;
								DictionarySetValue.qdp(totals, totalKey, DictionaryGetter.qdn(totals, totalKey) + (float)amount);
								// found starts at the not-found value and changes only on a match.
								found = (byte)ConstantProvider.ohc(1) != 0;
								try
								{
									// Linear search for a row already holding the same record id,
									// mapped tool type and specification, in the cells the new-row
									// branch fills with those three values.
									for (int recordIndex = ConstantProvider.ohc(1); recordIndex < ListCounter.qdr(Records); recordIndex = checked(recordIndex + ConstantProvider.ohc(3)))
									{
										existing = (ArrayList)ListAccess.qdb(Records, recordIndex);
										if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(existing, ConstantProvider.ohc(18))), recordId) && StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(existing, ConstantProvider.ohc(40))), MapColumnType(toolType)) && StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(existing, ConstantProvider.ohc(126))), specification))
										{
											found = (byte)ConstantProvider.ohc(3) != 0;
											break;
										}
									}
									if (!found)
									{
										// A new row is padded with empty strings to the full
										// column count, so every indexed set below lands on an
										// existing cell.
										newRow = ListFactory2.qcv();
										for (int column = ConstantProvider.ohc(1); column < ConstantProvider.ohc(136); column = checked(column + ConstantProvider.ohc(3)))
										{
											ListAppender.qex(newRow, "");
										}
										char[] marks = new char[ConstantProvider.ohc(3)];
										marks[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(129);
										if (StringSplitter.qgj(dateLabel, marks).Length > ConstantProvider.ohc(2))
										{
											text = dateLabel;
										}
										else
										{
											text = dateLabel;
										}
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(1), text);
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(3), panelValueA);
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(2), StringReplacer.plo(panelValueB, StringTable.GetString(49661), StringTable.GetString(57415)));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(12), StringReplacer.plo(masterText, StringTable.GetString(49661), StringTable.GetString(57415)));
										// These two cells come from the outer record current, not
										// from the detail row.
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(13), ObjectToString.ovo(HashtableReader.ppc(current, StringTable.GetString(49204))));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(17), ObjectToString.ovo(HashtableReader.ppc(current, StringTable.GetString(49383))));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(18), recordId);
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(19), "");
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(15), "");
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(16), "");
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(4), ownerText);
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(35), frameValue);
										// Example: totalCount 110 and divisor 4 give 27.5.
										double rounded = Rounder.qih(totalCount / divisor, ConstantProvider.ohc(2));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(22), SelfInstanceHolder020.qof(ref rounded));
										// The extra count, such as 110 - 100 = 10, computed with
										// checked arithmetic.
										int intValue = checked(totalCount - (int)baseCount);
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(21), IntToString.pvz(ref intValue));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(41), SelfInstanceHolder020.qof(ref baseCount));
										// The relative extra, such as (110 - 100) / 100 = 0.1,
										// rounded.
										rounded = Rounder.qih((totalCount - (float)baseCount) / (float)baseCount, ConstantProvider.ohc(2));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(52), SelfInstanceHolder020.qof(ref rounded));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(14), IntToString.pvz(ref totalCount));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(117), SelfInstanceHolder020.qof(ref divisor));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(40), MapColumnType(toolType));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(94), "");
										rounded = Rounder.qih(NumberParser2.ParseFloat(toolCost1), ConstantProvider.ohc(1));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(51), SelfInstanceHolder020.qof(ref rounded));
										rounded = Rounder.qih(NumberParser2.ParseFloat(toolCost2), ConstantProvider.ohc(1));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(20), SelfInstanceHolder020.qof(ref rounded));
										rounded = Rounder.qih(NumberParser2.ParseFloat(toolCost1) / divisor, ConstantProvider.ohc(1));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(30), SelfInstanceHolder020.qof(ref rounded));
										// This cost-per-divisor value is stored unrounded first,
										// then parsed back and rounded once the ratio cell has
										// been set.
										rounded = NumberParser2.ParseFloat(toolCost2) / divisor;
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(95), SelfInstanceHolder020.qof(ref rounded));
										// The ratio divides by the rounded toolCost2 cell written
										// just above, so it depends on that earlier write.
										rounded = Rounder.qih(NumberParser2.ParseFloat(toolCost12) / NumberParser2.ParseFloat(ObjectToString.ovo(ListAccess.qdb(newRow, ConstantProvider.ohc(20)))) * ConstantProvider.ohe(34), ConstantProvider.ohc(3));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(54), SelfInstanceHolder020.qof(ref rounded));
										// When the formatted ratio matches either of two table
										// strings, a third table string is stored in its place.
										if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(newRow, ConstantProvider.ohc(54))), StringTable.GetString(57366)) || StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(newRow, ConstantProvider.ohc(54))), StringTable.GetString(59288)))
										{
											ListItemSetter.qhx(newRow, ConstantProvider.ohc(54), StringTable.GetString(59274));
										}
										rounded = Rounder.qih(NumberParser2.ParseFloat(ObjectToString.ovo(ListAccess.qdb(newRow, ConstantProvider.ohc(95)))), ConstantProvider.ohc(1));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(95), SelfInstanceHolder020.qof(ref rounded));
										// runningTotal is written as it currently stands; only the
										// matched-row branch adds to it.
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(97), SelfInstanceHolder020.qof(ref runningTotal));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(31), NumberParser2.FormatDouble(Rounder.qih(NumberParser2.ParseFloat(toolCost4), ConstantProvider.ohc(2)), StringTable.GetString(59229)));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(96), NumberParser2.FormatDouble(Rounder.qih(NumberParser2.ParseFloat(toolCost3), ConstantProvider.ohc(2)), StringTable.GetString(59229)));
										rounded = Rounder.qih(NumberParser2.ParseFloat(toolCost5), ConstantProvider.ohc(1));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(53), SelfInstanceHolder020.qof(ref rounded));
										rounded = Rounder.qih(NumberParser2.ParseFloat(toolCost6), ConstantProvider.ohc(3));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(34), SelfInstanceHolder020.qof(ref rounded));
										rounded = Rounder.qih(NumberParser2.ParseFloat(toolCost7), ConstantProvider.ohc(3));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(111), SelfInstanceHolder020.qof(ref rounded));
										rounded = Rounder.qih(NumberParser2.ParseFloat(toolCost8), ConstantProvider.ohc(3));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(121), SelfInstanceHolder020.qof(ref rounded));
										rounded = Rounder.qih(NumberParser2.ParseFloat(toolCost9), ConstantProvider.ohc(3));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(32), SelfInstanceHolder020.qof(ref rounded));
										rounded = Rounder.qih(NumberParser2.ParseFloat(toolCost10), ConstantProvider.ohc(3));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(122), SelfInstanceHolder020.qof(ref rounded));
										rounded = Rounder.qih(NumberParser2.ParseFloat(toolCost11), ConstantProvider.ohc(3));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(123), SelfInstanceHolder020.qof(ref rounded));
										// Three tool costs are summed as integers with checked
										// arithmetic, so an overflow throws.
										intValue = checked(NumberParser2.ParseInt(toolCost13) + NumberParser2.ParseInt(toolCost14) + NumberParser2.ParseInt(toolCost15));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(112), IntToString.pvz(ref intValue));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(55), NumberParser2.FormatFloat(NumberParser2.ParseFloat(toolCost13), StringTable.GetString(57485)));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(124), NumberParser2.FormatFloat(NumberParser2.ParseFloat(toolCost14), StringTable.GetString(57485)));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(113), NumberParser2.FormatFloat(NumberParser2.ParseFloat(toolCost15), StringTable.GetString(57485)));
										rounded = Rounder.qih(NumberParser2.ParseFloat(paletteValue), ConstantProvider.ohc(3));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(125), SelfInstanceHolder020.qof(ref rounded));
										ListItemSetter.qhx(newRow, ConstantProvider.ohc(126), specification);
										// The scaled amount goes into the category column, and the
										// other category columns stay empty.
										ListItemSetter.qhx(newRow, columnIndex, SelfInstanceHolder020.qof(ref amount));
										// The flagged cell is blanked when the trimmed flag
										// matches either of two table strings, and the matched-row
										// branch does the same.
										if (StringEquality.pmg(flagText, StringTable.GetString(59151)) || StringEquality.pmg(flagText, StringTable.GetString(58969)))
										{
											ListItemSetter.qhx(newRow, ConstantProvider.ohc(134), "");
										}
										ListAppender.qex(Records, SelfInstanceHolder043.qpz(newRow));
									}
									else
									{
										if (StringEquality.pmg(flagText, StringTable.GetString(59151)) || StringEquality.pmg(flagText, StringTable.GetString(58969)))
										{
											ListItemSetter.qhx(existing, ConstantProvider.ohc(134), "");
										}
										// A matching row accumulates: its category cell gains the
										// new amount, so a stored 0.4 plus 0.6 gives 1.
										amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(existing, columnIndex))) + amount;
										ListItemSetter.qhx(existing, columnIndex, SelfInstanceHolder020.qof(ref amount));
										// runningTotal becomes the stored cell plus its own
										// current value and is written back; because the local
										// carries over, 5 stored and 3 held turn both the cell and
										// the local into 8.
										runningTotal = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(existing, ConstantProvider.ohc(97)))) + runningTotal;
										ListItemSetter.qhx(existing, ConstantProvider.ohc(97), SelfInstanceHolder020.qof(ref runningTotal));
									}
								}
								catch (Exception error)
								{
									throw error;
								}
							}
						}
						catch (Exception failure)
						{
							throw failure;
						}
					}
				}
			}
		}
		catch (Exception ex)
		{
			// Any failure in the build shows one message with the exception text and returns the
			// catch value, so eui writes nothing.
			MessageDisplay.qef(StringAppender.ovq(StringTable.GetString(58966), ExceptionFormatter.qbt(ex)), StringTable.GetString(58928), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
			result = ConstantProvider.ohc(1) != 0;
			return result;
		}
		return ConstantProvider.ohc(3) != 0;
	}

	/// <summary>
	/// Reads detail[group name][valueKey] as text. A missing group, a null entry or a missing key
	/// returns fallback, and a group that is not a Hashtable makes the cast throw.
	/// </summary>
	private static string ReadGroupValue(Hashtable detail, int groupId, string valueKey, string fallback)
	{
		Hashtable group = (Hashtable)HashtableReader.ppc(detail, StringTable.GetString(groupId));
		if (group != null && KeyChecker.ppa(group, valueKey))
		{
			return ObjectToString.ovo(HashtableReader.ppc(group, valueKey));
		}
		return fallback;
	}

	/// <summary>
	/// Doubles each single quote, the usual escape inside a single-quoted literal, so ab'c becomes
	/// ab''c in the filter; null stays null.
	/// </summary>
	private static string EscapeQuotes(string value)
	{
		return value == null ? null : value.Replace("'", "''");
	}
}
