/*
 * Loads a fixed-width text file into memory and turns each kept line into one statement string,
 * which it passes to the Output loader. ReadFile first buffers the file's lines. It then has an
 * ArgumentListBuilder fill a list of field specs and a list of field names, and cuts each line at
 * the start and end offsets each spec carries. The fields go into a column list and a value list,
 * which are wrapped with the record counter and sent through Output.OpenConnection. Output must be
 * set before ReadFile runs, and failures show up only as text appended to ErrorLog.
 */
using System;
using System.Collections;
using System.IO;

internal sealed class LineParser
{
	internal ReportModel Options;

	internal RecordLoader Output;

	/// <summary>
	/// Holds the lines buffered from the file; it is never cleared here, so a second ReadFile call
	/// appends to the lines of the first.
	/// </summary>
	private ArrayList lines = ListFactory2.qcv();

	/// <summary>
	/// Accumulates error text across calls; nothing in this class resets it.
	/// </summary>
	internal string ErrorLog = "";

	internal void ReadFile(string path)
	{
		string readLine = "";
		string columns = "";
		string values = "";
		string line = "";
		string field = "";
		bool failed = false;
		int start;
		int end;
		int recordNumber;
		ArrayList fieldSpecs = ListFactory2.qcv();
		ArrayList fieldNames = ListFactory2.qcv();
		ArgumentListBuilder builder = new ArgumentListBuilder();
		if (IsNullOrEmpty.pne(path))
		{
			StreamReader reader = SelfInstanceHolder242.rfj(path);
			// The first line read is discarded before the loop, so it never enters the buffer.
			SelfInstanceHolder241.rfh(reader);
			while ((readLine = SelfInstanceHolder241.rfh(reader)) != null)
			{
				ListAppender.qex(lines, readLine);
			}
			ListRefresher.pzh(reader);
		}
		// The two lists are read at the same index j below, so each field spec pairs with the
		// field name at that position.
		builder.Populate(StringTable.GetString(61187), StringTable.GetString(62961), StringTable.GetString(62938), ref fieldSpecs, ref fieldNames);
		try
		{
			columns = "";
			values = "";
			start = ConstantProvider.ohc(1);
			end = ConstantProvider.ohc(1);
			recordNumber = ConstantProvider.ohc(1);
			checked
			{
				for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(lines); i += ConstantProvider.ohc(3))
				{
					line = ObjectToString.ovo(ListAccess.qdb(lines, i));
					if (StringComparer2.pho(ShapeSerialization.SubstringFromStart(line, ConstantProvider.ohc(13)), StringTable.GetString(62933)))
						continue;
					// recordNumber advances only for lines not skipped by the prefix test, and its
					// current value is embedded in that line's statement.
					recordNumber += ConstantProvider.ohc(3);
					if (failed)
					{
						break;
					}
					for (int j = ConstantProvider.ohc(1); j < ListCounter.qdr(fieldNames); j += ConstantProvider.ohc(3))
					{
						string spec = ObjectToString.ovo(ListAccess.qdb(fieldSpecs, j));
						char[] separator = new char[ConstantProvider.ohc(3)];
						separator[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(139);
						// Splits each spec on a single separator character; its parts give the
						// start offset, the end offset and an optional digit count.
						string[] fieldSpec = StringSplitter.qgj(spec, separator);
						field = "";
						start = NumberParser2.ParseInt(fieldSpec[ConstantProvider.ohc(2)]);
						end = NumberParser2.ParseInt(fieldSpec[ConstantProvider.ohc(12)]);
						// A line shorter than the start offset leaves the field empty.
						if (StringLength.oox(line) > start)
						{
							if (StringLength.oox(line) > end)
							{
								field = StringSlicer.opn(line, start, checked(end - start + ConstantProvider.ohc(3)));
								if (ValueConverter.ppe(SelfInstanceHolder075.qsl(fieldSpec, ConstantProvider.ohc(17))) > ConstantProvider.ohc(1) && StringLength.oox(field) > ConstantProvider.ohc(1) && StringComparer2.pho(StringTrimmer.pmy(field), "") && NumberParser2.IsNumericText(StringTrimmer.pmy(field)) && SelfInstanceHolder204.rck(field) > ConstantProvider.ohc(1))
								{
									// For a trimmed numeric field longer than the spec's digit
									// count, the last count characters are split off and rejoined
									// to the rest with a table string between them.
									field = checked(StringJoiner.ConcatThree(StringSlicer.opn(field, ConstantProvider.ohc(1), StringLength.oox(field) - ValueConverter.ppe(SelfInstanceHolder075.qsl(fieldSpec, ConstantProvider.ohc(17)))), StringTable.GetString(62904), StringSlicer.opn(field, StringLength.oox(field) - ValueConverter.ppe(SelfInstanceHolder075.qsl(fieldSpec, ConstantProvider.ohc(17))), ValueConverter.ppe(SelfInstanceHolder075.qsl(fieldSpec, ConstantProvider.ohc(17))))));
								}
							}
							else
							{
								// A line that ends before the end offset yields the rest of the
								// line rather than an out-of-range slice.
								field = StringSlicer.opn(line, start, checked(StringLength.oox(line) - start));
							}
							if (j == 0 && StringComparer2.pho(field, StringTable.GetString(18599)))
							{
								break;
							}
							field = StringTrimmer.pmy(field);
						}
						// Only named fields past the first index whose text passes the empty check
						// are added, and each name and value carries its own trailing delimiter.
						if (StringComparer2.pho(ObjectToString.ovo(ListAccess.qdb(fieldNames, j)), StringTable.GetString(22945)) && StringComparer2.pho(field, "") && j > ConstantProvider.ohc(1))
						{
							columns = StringJoiner.ConcatThree(columns, ObjectToString.ovo(ListAccess.qdb(fieldNames, j)), StringTable.GetString(22933));
							values = FormatJoiner.phc(values, StringTable.GetString(22929), field, StringTable.GetString(22927));
						}
					}
					if (StringComparer2.pho(columns, ""))
					{
						// Cuts the trailing delimiter left by the last append from both lists
						// before they are wrapped.
						values = StringSlicer.opn(values, ConstantProvider.ohc(1), checked(StringLength.oox(values) - ConstantProvider.ohc(3)));
						columns = StringSlicer.opn(columns, ConstantProvider.ohc(1), checked(StringLength.oox(columns) - ConstantProvider.ohc(3)));
						columns = StringAppender.ovq(StringTable.GetString(22901), columns);
						columns = StringJoiner2.pke(new string[] { columns, StringTable.GetString(22924), IntToString.pvz(ref recordNumber), StringTable.GetString(22927), values, StringTable.GetString(22912) });
						// A false result stops the whole file: the error text is logged and the
						// outer loop exits, so later lines are not sent.
						if (!Output.OpenConnection(columns))
						{
							ErrorLog = StringAppender.ovq(ErrorLog, StringTable.GetString(22840));
							failed = true;
							break;
						}
						IntToString.pvz(ref Output.LastIndex);
						columns = "";
						values = "";
					}
				}
			}
		}
		catch (Exception)
		{
			// Any exception, including an overflow from the checked arithmetic, ends processing
			// with the same error text as a rejected statement.
			ErrorLog = StringAppender.ovq(ErrorLog, StringTable.GetString(22840));
		}
	}
}
