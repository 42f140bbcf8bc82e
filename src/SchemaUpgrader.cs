/*
 * Brings a stored schema up to date and rewrites stored records through a RecordLoader.
 * MigrateSchema walks a fixed ladder of thresholds taken from ConstantProvider.ohe. For each
 * threshold above the running version, it sends a batch of StringTable statements through
 * OpenConnection and then records that threshold in loader.Ratio. ProcessRecords uses the
 * instance's store field: FillRecordMaps reads rows, one column per row is adjusted, and a
 * statement built from two columns goes back through OpenConnection. The store field has to be
 * assigned before ProcessRecords is called, because the constructor leaves it unset.
 */
using System;
using System.Collections;

internal sealed class SchemaUpgrader
{
	/// <summary>
	/// Loader that ProcessRecords reads rows from and sends statements to. It stays null until a
	/// caller assigns it, so ProcessRecords must not run before that.
	/// </summary>
	internal RecordLoader store;

	/// <summary>
	/// Returns true once every step whose threshold exceeds the running version has run, or false
	/// at the first checked statement that OpenConnection rejects. The version argument is only a
	/// starting point: after each step it is replaced by loader.Ratio, so later checks compare
	/// against that read-back value. Ratio is written only after all of a step's checked statements
	/// succeed, so a failure leaves Ratio at the last step that finished. Example: if version is
	/// not below ohe(154) or ohe(155), those two blocks are skipped and the third check decides
	/// what runs next.
	/// </summary>
	internal static bool MigrateSchema(float version, ref RecordLoader loader)
	{
		string statement = "";
		// Each block follows one pattern: run its statements in order, return false on a checked
		// failure, then store the threshold in Ratio and reload version from it.
		if (version < ConstantProvider.ohe(154))
		{
			statement = StringTable.GetString(72421);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(72246);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(72178);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(72080);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			// Ratio is set only after all four statements above have succeeded. Version then takes
			// the value read back from Ratio, which the next comparison uses.
			loader.Ratio = ConstantProvider.ohe(154);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(155))
		{
			statement = StringTable.GetString(72033);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(71703);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(73605);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(73555);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(155);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(156))
		{
			statement = StringTable.GetString(73508);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(73460);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(73399);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(156);
			version = loader.Ratio;
		}
		// The checks run in the fixed order written here, not sorted by the argument passed to
		// ohe. A block runs whenever the current version is below its threshold, whatever earlier
		// blocks set.
		if (version < ConstantProvider.ohe(31))
		{
			statement = StringTable.GetString(73352);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(73290);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(72973);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(31);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(157))
		{
			// In this step the results of the first four statements are ignored, so a failing one
			// does not stop the step. Only the fifth statement's result can abort the migration.
			statement = StringTable.GetString(80315);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(81883);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(80029);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(80002);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(79882);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(157);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(158))
		{
			// The first statement's result is ignored here; only the second one can make the
			// method return false.
			statement = StringTable.GetString(81696);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(81535);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(158);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(159))
		{
			statement = StringTable.GetString(81475);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(81381);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(81288);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(81129);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(78831);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(159);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(160))
		{
			statement = StringTable.GetString(78784);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(78509);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(78319);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(78235);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(160);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(161))
		{
			statement = StringTable.GetString(78188);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(78109);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(161);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(3))
		{
			statement = StringTable.GetString(78062);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(77982);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(3);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(162))
		{
			statement = StringTable.GetString(77935);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(77855);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(162);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(142))
		{
			statement = StringTable.GetString(79856);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(79802);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(142);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(163))
		{
			statement = StringTable.GetString(79755);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(79693);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(163);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(164))
		{
			statement = StringTable.GetString(84548);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(169344);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(164);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(2))
		{
			statement = StringTable.GetString(169280);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(169199);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(2);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(47))
		{
			statement = StringTable.GetString(169152);
			// As in other mixed steps, only the last statement of the block is checked; an earlier
			// failure still lets Ratio advance.
			loader.OpenConnection(statement);
			statement = StringTable.GetString(169077);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(47);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(165))
		{
			statement = StringTable.GetString(178648);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(178540);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(178457);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(165);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(143))
		{
			statement = StringTable.GetString(178410);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(178327);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(143);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(166))
		{
			statement = StringTable.GetString(178280);
			// Two unchecked statements run before the checked one. If either of them fails, this
			// step is still recorded in Ratio as long as the third succeeds.
			loader.OpenConnection(statement);
			statement = StringTable.GetString(178201);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(180156);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(166);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(11))
		{
			// Same shape as the previous step: two unchecked statements, then one whose failure
			// returns false.
			statement = StringTable.GetString(180109);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(179916);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(179810);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(11);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(167))
		{
			// The first result is discarded, and only the second statement decides whether the
			// step completes.
			statement = StringTable.GetString(179763);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(176753);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(167);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(168))
		{
			// The first result is discarded, and only the second statement decides whether the
			// step completes.
			statement = StringTable.GetString(176660);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(138878);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(168);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(169))
		{
			// The first result is discarded, and only the second statement decides whether the
			// step completes.
			statement = StringTable.GetString(136874);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(136786);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(169);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(170))
		{
			// Two unchecked statements precede the checked third, so Ratio can advance past this
			// step even if they fail.
			statement = StringTable.GetString(136739);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(136604);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(136471);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(170);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(171))
		{
			// The longest unchecked run: six results are ignored and only the seventh statement
			// can stop the migration.
			statement = StringTable.GetString(136424);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(142216);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(136249);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(141968);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(136327);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(142329);
			loader.OpenConnection(statement);
			statement = StringTable.GetString(142048);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(171);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(172))
		{
			// This block returns to fully checked statements, so any one of the four failing
			// leaves Ratio at the previous threshold.
			statement = StringTable.GetString(141877);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(141791);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(141721);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(141640);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(172);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(173))
		{
			statement = StringTable.GetString(141591);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(141532);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(173);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(174))
		{
			statement = StringTable.GetString(141483);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(141417);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			statement = StringTable.GetString(141344);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(174);
			version = loader.Ratio;
		}
		if (version < ConstantProvider.ohe(175))
		{
			// Final step, with a single checked statement before Ratio takes its last threshold.
			statement = StringTable.GetString(143339);
			if (!loader.OpenConnection(statement))
			{
				return false;
			}
			loader.Ratio = ConstantProvider.ohe(175);
			version = loader.Ratio;
		}
		// Reached only when no checked statement failed. Ratio then holds the last threshold
		// applied, or was not written here at all if version was at or above every threshold.
		return true;
	}

	public SchemaUpgrader()
	{
	}

	/// <summary>
	/// Returns false if FillRecordMaps fails or any per-row statement is rejected, and true
	/// otherwise, including when no rows come back. Rows handled before a failure are not undone
	/// here.
	/// </summary>
	public bool ProcessRecords()
	{
		string recordKey = "";
		string recordValue = "";
		DateTime parsedDate = default(DateTime);
		// The list from ListFactory2.qcv is passed by reference to FillRecordMaps, which can fill
		// or replace it.
		ArrayList records = ListFactory2.qcv();
		Hashtable row = null;
		string statement = "";
		if (!this.store.FillRecordMaps(ref records, StringTable.GetString(146833), StringTable.GetString(146774), "", false))
		{
			return false;
		}
		// With zero rows the loop is skipped and the method returns true.
		if (ListCounter.qdr(records) > 0)
		{
			for (int i = 0; i < ListCounter.qdr(records); i++)
			{
				row = (Hashtable)ListAccess.qdb(records, i);
				// Both values are reset for each row, so a row lacking either key does not inherit
				// the previous row's value; that field stays an empty string.
				recordKey = "";
				recordValue = "";
				if (KeyChecker.ppa(row, StringTable.GetString(146726)))
				{
					recordKey = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(146726)));
				}
				if (KeyChecker.ppa(row, StringTable.GetString(146714)))
				{
					recordValue = ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(146714)));
				}
				// The value is changed only when pho with an empty string passes and sfm, which
				// writes into parsedDate by reference, returns false. Values that sfm accepts pass
				// through unchanged.
				if (StringComparer2.pho(recordValue, ""))
				{
					if (!SelfInstanceHolder580.sfm(recordValue, ref parsedDate))
					{
						// Decoding runs before the replacement, so plo works on the decoded text
						// rather than the stored form.
						recordValue = ShapeSerialization.EnsureDecoded(recordValue);
						recordValue = StringReplacer.plo(recordValue, StringTable.GetString(146698), StringTable.GetString(146636));
					}
				}
				// A statement is sent only when the key passes the same pho check; otherwise the
				// row is skipped without error.
				if (StringComparer2.pho(recordKey, ""))
				{
					// The statement is four pieces joined by phc, in this order: a fixed prefix,
					// the value, a fixed middle part, then the key.
					statement = FormatJoiner.phc(StringTable.GetString(146633), recordValue, StringTable.GetString(146603), recordKey);
					// The first rejected statement ends the loop with false, leaving any later
					// rows unprocessed.
					if (!this.store.OpenConnection(statement))
					{
						return false;
					}
				}
			}
		}
		return true;
	}
}
