internal sealed partial class BackupForm : global::System.Windows.Forms.Form
{
	/// <summary>
	/// Copies records from source into target in two phases and returns ConstantProvider.ohc(3) !=
	/// 0 when both phases finish, or ConstantProvider.ohc(1) != 0 after showing any exception from
	/// the outer try in a message box. The first phase must run first: it fills idMap, and the
	/// second phase sends its new-row statement only for rows whose 586835 value is already a key
	/// in idMap. The rowCount and altRowCount fields are read and advanced here, so their values
	/// carry over between calls.
	/// </summary>
	internal bool SyncRecords(ref RecordLoader target, ref RecordLoader source)
	{
		global::System.Collections.ArrayList sourceRows = ListFactory2.qcv();
		global::System.Collections.ArrayList targetRows = ListFactory2.qcv();
		global::System.Collections.Hashtable sourceRow = HashtableFactory.qer();
		global::System.Collections.Hashtable targetRow = HashtableFactory.qer();
		// Maps a source row's 586835 value to a value on the target side. A match stores the
		// target row's own 586835 value, and a new row stores the rowCount text it was given. The
		// second phase reads this map for both its filter and its first value.
		global::System.Collections.Hashtable idMap = HashtableFactory.qer();
		string sql = "";
		string sourceKey1 = "";
		string sourceKey2 = "";
		string targetKey1 = "";
		string targetKey2 = "";
		bool result;
		try
		{
			// Loads the first table's rows from target into targetRows as hashtables. The bool
			// result is kept because both the rowCount seed below and the fallback at the source
			// step depend on it.
			bool targetLoaded = target.FillRecordMaps(ref targetRows, StringTable.GetString(565787), StringTable.GetString(565765), "", ConstantProvider.ohc(1) != 0);
			// Only seeds rowCount from the target when the list extends past position
			// ConstantProvider.ohc(1). That position is the one read as the first row here and the
			// one both loops start from.
			if (targetLoaded && ListCounter.qdr(targetRows) > ConstantProvider.ohc(1))
			{
				global::System.Collections.Hashtable firstRow = (global::System.Collections.Hashtable)ListAccess.qdb(targetRows, ConstantProvider.ohc(1));
				// Derives the next number to hand out from the first target row. If field 565750
				// there reads 41, rowCount becomes 41 plus ConstantProvider.ohc(3). The checked
				// add throws on overflow, and the outer catch turns that into the error dialog and
				// a failed result.
				rowCount = checked(NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(firstRow, StringTable.GetString(565750)))) + ConstantProvider.ohc(3));
			}
			// The source is read with 565750 as its second argument, where the target read used
			// 565765. If this load fails, the first phase is skipped entirely and idMap stays
			// empty.
			if (source.FillRecordMaps(ref sourceRows, StringTable.GetString(565787), StringTable.GetString(565750), "", ConstantProvider.ohc(1) != 0))
			{
				// When the target gave no usable first row, rowCount falls back to the list's
				// count instead. This branch runs only when the source loaded, so a failed source
				// load leaves rowCount at its earlier value.
				if (!targetLoaded || ListCounter.qdr(targetRows) <= ConstantProvider.ohc(1))
				{
					rowCount = ListCounter.qdr(targetRows);
				}
				// Walks sourceRows with the same start and step used for targetRows. Each source
				// row is handled on its own against the full target list.
				for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(sourceRows); i = checked(i + ConstantProvider.ohc(3)))
				{
					sourceRow = (global::System.Collections.Hashtable)ListAccess.qdb(sourceRows, i);
					// Adds field 565740 as empty text when the source row lacks it, so every
					// statement built below finds the key. This writes into the hashtable held in
					// sourceRows itself.
					if (!KeyChecker.ppa(sourceRow, StringTable.GetString(565740)))
					{
						HashtableWriter.qbp(sourceRow, StringTable.GetString(565740), "");
					}
					// These two values are the match key and are read once per source row. They
					// are compared as text against each target row's same two fields.
					sourceKey1 = ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565718)));
					sourceKey2 = ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565698)));
					// Clearing sql marks the row as unmatched. After the inner loop, an empty sql
					// means no target row matched.
					sql = "";
					// Linear scan of every target row for each source row, so the cost grows with
					// the product of the two list sizes. The first match ends the scan.
					for (int j = ConstantProvider.ohc(1); j < ListCounter.qdr(targetRows); j = checked(j + ConstantProvider.ohc(3)))
					{
						targetRow = (global::System.Collections.Hashtable)ListAccess.qdb(targetRows, j);
						targetKey1 = ObjectToString.ovo(HashtableReader.ppc(targetRow, StringTable.GetString(565718)));
						targetKey2 = ObjectToString.ovo(HashtableReader.ppc(targetRow, StringTable.GetString(565698)));
						if (StringEquality.pmg(sourceKey1, targetKey1) && StringEquality.pmg(sourceKey2, targetKey2))
						{
							// The source values are written over a matched target row only when
							// its fields 565614 and 565579 are both empty text. Otherwise nothing
							// is sent, but the row still counts as matched and still gets an idMap
							// entry.
							if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(targetRow, StringTable.GetString(565614))), "") && StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(targetRow, StringTable.GetString(565579))), ""))
							{
								// Alternates fixed fragments with source field values, each passed
								// through EscapeSql. The two match keys come last, so the
								// statement is tied to the matched pair.
								sql = StringJoiner2.pke(new string[]
								{
									StringTable.GetString(565558),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565515)))),
									StringTable.GetString(565495),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565471)))),
									StringTable.GetString(569607),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(569583)))),
									StringTable.GetString(569449),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(569428)))),
									StringTable.GetString(569413),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(569389)))),
									StringTable.GetString(569376),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(569353)))),
									StringTable.GetString(571386),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571365)))),
									StringTable.GetString(571338),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571317)))),
									StringTable.GetString(571304),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571284)))),
									StringTable.GetString(571272),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571253)))),
									StringTable.GetString(571242),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571214)))),
									StringTable.GetString(571194),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571173)))),
									StringTable.GetString(571160),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565614)))),
									StringTable.GetString(571132),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565579)))),
									StringTable.GetString(571103),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565718)))),
									StringTable.GetString(571075),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565698)))),
									StringTable.GetString(571046),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571017)))),
									StringTable.GetString(570996),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(570967)))),
									StringTable.GetString(570909),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(570873)))),
									StringTable.GetString(570843),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(576660)))),
									StringTable.GetString(576540),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(574365)))),
									StringTable.GetString(574348),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(574222)))),
									StringTable.GetString(574066),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(573980)))),
									StringTable.GetString(581652),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(583655)))),
									StringTable.GetString(583630),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(583549)))),
									StringTable.GetString(587520),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(587408)))),
									StringTable.GetString(587298),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565740)))),
									StringTable.GetString(587177),
									EscapeSql(sourceKey1),
									StringTable.GetString(587042),
									EscapeSql(sourceKey2),
									StringTable.GetString(586931)
								});
								// The built text is passed to target.OpenConnection. Any exception
								// it throws leaves through the outer catch and ends the whole
								// sync.
								target.OpenConnection(sql);
								// rowCount also advances after each of these statements. So the
								// numbers later handed to new rows skip one step for each updated
								// row.
								rowCount = checked(rowCount + ConstantProvider.ohc(3));
							}
							// Records the pairing even when no statement was sent, so the second
							// phase can still find this source row's 586835 value.
							HashtableWriter.qbp(idMap, ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(586835))), ObjectToString.ovo(HashtableReader.ppc(targetRow, StringTable.GetString(586835))));
							// sql is given a value so the test after the loop sees the row as
							// matched and skips the new-row statement. That test relies on this
							// text not being empty.
							sql = StringTable.GetString(527321);
							break;
						}
					}
					// A new row is sent only when no target row matched and both keys pass the pho
					// comparison against empty text.
					if (StringEquality.pmg(sql, "") && StringComparer2.pho(sourceKey1, "") && StringComparer2.pho(sourceKey2, ""))
					{
						// Builds a second statement whose first value is the current rowCount as
						// text. The source fields follow, each escaped and joined by the same
						// separator fragment, in an order that differs slightly from the
						// matched-row statement.
						sql = StringJoiner2.pke(new string[]
						{
							StringTable.GetString(527234),
							IntToString.pvz(ref rowCount),
							StringTable.GetString(526586),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565515)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565471)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(569583)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(569428)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(569389)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571365)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(569353)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571317)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571284)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571253)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571214)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571173)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565614)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565579)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565718)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565698)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571017)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(570967)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(570873)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(576660)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(574365)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(574222)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(573980)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(583655)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(583549)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(587408)))),
							StringTable.GetString(526501),
							EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565740)))),
							StringTable.GetString(527964)
						});
						target.OpenConnection(sql);
						// Stores the rowCount text the new row was given, so second-phase rows
						// with the same 586835 value receive it as their first value.
						HashtableWriter.qbp(idMap, ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(586835))), IntToString.pvz(ref rowCount));
						// Advancing after use keeps new rows distinct. Starting from R, three new
						// rows with no updates between them get R, R plus ConstantProvider.ohc(3),
						// and R plus twice that.
						rowCount = checked(rowCount + ConstantProvider.ohc(3));
					}
				}
			}
			// The second phase reuses targetRows and sourceRows through ref, so the first phase's
			// lists are replaced here. Only idMap carries information forward.
			bool childTargetLoaded = target.FillRecordMaps(ref targetRows, StringTable.GetString(527953), StringTable.GetString(565765), "", ConstantProvider.ohc(1) != 0);
			// Unlike rowCount, altRowCount has no fallback. When the target gives no usable first
			// row, it keeps its previous value.
			if (childTargetLoaded && ListCounter.qdr(targetRows) > ConstantProvider.ohc(1))
			{
				global::System.Collections.Hashtable firstRow = (global::System.Collections.Hashtable)ListAccess.qdb(targetRows, ConstantProvider.ohc(1));
				// Seeded the same way as rowCount, from field 565750 of the first target row plus
				// ConstantProvider.ohc(3), with the same overflow behaviour.
				altRowCount = checked(NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(firstRow, StringTable.GetString(565750)))) + ConstantProvider.ohc(3));
			}
			// If this load fails, the second phase does nothing and the method still returns the
			// success value.
			if (source.FillRecordMaps(ref sourceRows, StringTable.GetString(527953), StringTable.GetString(565750), "", ConstantProvider.ohc(1) != 0))
			{
				for (int i = ConstantProvider.ohc(1); i < ListCounter.qdr(sourceRows); i = checked(i + ConstantProvider.ohc(3)))
				{
					sourceRow = (global::System.Collections.Hashtable)ListAccess.qdb(sourceRows, i);
					if (!KeyChecker.ppa(sourceRow, StringTable.GetString(565740)))
					{
						HashtableWriter.qbp(sourceRow, StringTable.GetString(565740), "");
					}
					sourceKey1 = ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565718)));
					sourceKey2 = ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565698)));
					sql = "";
					// Same two-key scan as the first phase. Here a match adds nothing to idMap.
					for (int j = ConstantProvider.ohc(1); j < ListCounter.qdr(targetRows); j = checked(j + ConstantProvider.ohc(3)))
					{
						targetRow = (global::System.Collections.Hashtable)ListAccess.qdb(targetRows, j);
						targetKey1 = ObjectToString.ovo(HashtableReader.ppc(targetRow, StringTable.GetString(565718)));
						targetKey2 = ObjectToString.ovo(HashtableReader.ppc(targetRow, StringTable.GetString(565698)));
						if (StringEquality.pmg(sourceKey1, targetKey1) && StringEquality.pmg(sourceKey2, targetKey2))
						{
							// Same condition as the first phase: matched target rows are
							// overwritten only while their fields 565614 and 565579 are empty
							// text.
							if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(targetRow, StringTable.GetString(565614))), "") && StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(targetRow, StringTable.GetString(565579))), ""))
							{
								if (!KeyChecker.ppa(sourceRow, StringTable.GetString(565740)))
								{
									HashtableWriter.qbp(sourceRow, StringTable.GetString(565740), "");
								}
								// Same layout as the first phase's matched-row statement, except
								// for its opening fragment and one field. Field 538732 with
								// fragment 524507 takes the place of 587408 with 587520.
								sql = StringJoiner2.pke(new string[]
								{
									StringTable.GetString(527792),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565515)))),
									StringTable.GetString(565495),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565471)))),
									StringTable.GetString(569607),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(569583)))),
									StringTable.GetString(569449),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(569428)))),
									StringTable.GetString(569413),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(569389)))),
									StringTable.GetString(569376),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(569353)))),
									StringTable.GetString(571386),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571365)))),
									StringTable.GetString(571338),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571317)))),
									StringTable.GetString(571304),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571284)))),
									StringTable.GetString(571272),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571253)))),
									StringTable.GetString(571242),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571214)))),
									StringTable.GetString(571194),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571173)))),
									StringTable.GetString(571160),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565614)))),
									StringTable.GetString(571132),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565579)))),
									StringTable.GetString(571103),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565718)))),
									StringTable.GetString(571075),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565698)))),
									StringTable.GetString(571046),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571017)))),
									StringTable.GetString(570996),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(570967)))),
									StringTable.GetString(570909),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(570873)))),
									StringTable.GetString(570843),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(576660)))),
									StringTable.GetString(576540),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(574365)))),
									StringTable.GetString(574348),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(574222)))),
									StringTable.GetString(574066),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(573980)))),
									StringTable.GetString(581652),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(583655)))),
									StringTable.GetString(583630),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(583549)))),
									StringTable.GetString(524507),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(538732)))),
									StringTable.GetString(587298),
									EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565740)))),
									StringTable.GetString(587177),
									EscapeSql(sourceKey1),
									StringTable.GetString(587042),
									EscapeSql(sourceKey2),
									StringTable.GetString(586931)
								});
								target.OpenConnection(sql);
							}
							// Marks the row as matched so the new-row branch below is skipped.
							sql = StringTable.GetString(527321);
							break;
						}
					}
					// Beyond the first phase's conditions, the row's 586835 value must already be
					// a key in idMap. Unmatched rows whose value the first phase never recorded
					// are passed over without any statement.
					if (StringEquality.pmg(sql, "") && StringComparer2.pho(sourceKey1, "") && StringComparer2.pho(sourceKey2, "") && KeyChecker.ppa(idMap, ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(586835)))))
					{
						// Lists the fields read into the statement below, including the 586835 key
						// used for the idMap lookup.
						string[] requiredFields = new string[]
						{
							StringTable.GetString(586835),
							StringTable.GetString(565515),
							StringTable.GetString(565471),
							StringTable.GetString(569583),
							StringTable.GetString(569428),
							StringTable.GetString(569389),
							StringTable.GetString(571365),
							StringTable.GetString(569353),
							StringTable.GetString(571317),
							StringTable.GetString(571284),
							StringTable.GetString(571253),
							StringTable.GetString(571214),
							StringTable.GetString(571173),
							StringTable.GetString(565614),
							StringTable.GetString(565579),
							StringTable.GetString(565718),
							StringTable.GetString(565698),
							StringTable.GetString(571017),
							StringTable.GetString(570967),
							StringTable.GetString(570873),
							StringTable.GetString(576660),
							StringTable.GetString(574365),
							StringTable.GetString(574222),
							StringTable.GetString(573980),
							StringTable.GetString(583655),
							StringTable.GetString(583549),
							StringTable.GetString(538732),
							StringTable.GetString(565740)
						};
						// Any listed field missing from the row is added as empty text before the
						// statement is built. The loop uses the same start and step as the row
						// loops.
						for (int k = ConstantProvider.ohc(1); k < requiredFields.Length; k = checked(k + ConstantProvider.ohc(3)))
						{
							if (!KeyChecker.ppa(sourceRow, requiredFields[k]))
							{
								HashtableWriter.qbp(sourceRow, requiredFields[k], "");
							}
						}
						try
						{
							// The first value is the idMap entry for the row's 586835 value, which
							// is either the matched target row's value or the rowCount text from
							// the first phase. Unlike the fields after it, this value is spliced
							// in without EscapeSql.
							sql = StringJoiner2.pke(new string[]
							{
								StringTable.GetString(540173),
								ObjectToString.ovo(HashtableReader.ppc(idMap, ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(586835))))),
								StringTable.GetString(526586),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565515)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565471)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(569583)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(569428)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(569389)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571365)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(569353)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571317)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571284)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571253)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571214)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571173)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565614)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565579)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565718)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565698)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(571017)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(570967)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(570873)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(576660)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(574365)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(574222)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(573980)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(583655)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(583549)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(538732)))),
								StringTable.GetString(526501),
								EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sourceRow, StringTable.GetString(565740)))),
								StringTable.GetString(527964)
							});
							// Failures here stay inside this row's own try. One bad row does not
							// end the phase.
							target.OpenConnection(sql);
						}
						catch (global::System.Exception ex)
						{
							// The exception text is searched for 565740, but the result is not
							// used. The failure is absorbed and the loop moves to the next source
							// row.
							StringIndexOf.qgl(ExceptionFormatter.qbt(ex), StringTable.GetString(565740));
						}
						// altRowCount advances for every attempted new row, whether or not the
						// statement above threw.
						altRowCount = checked(altRowCount + ConstantProvider.ohc(3));
					}
				}
			}
			// Reached after both phases, even if either source load returned false.
			result = (ConstantProvider.ohc(3) != 0);
		}
		catch (global::System.Exception ex)
		{
			// Shows the exception text in a dialog titled with text 542719. Statements already
			// passed to target before the failure are not undone here.
			MessageDisplay.qef(ExceptionFormatter.qbt(ex), StringTable.GetString(542719), global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Hand);
			// The failure value is returned after the dialog is closed. Callers can tell this
			// apart from the success value above.
			result = (ConstantProvider.ohc(1) != 0);
		}
		return result;
	}
}
