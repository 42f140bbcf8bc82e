/*
 * Exports the loaded data in a format picked by the tail of a format string, opens a database
 * file, saves state when the form closes, and checks that data can be saved. RunExport compares
 * the end of the format string against a chain of endings and hands off to the first matching
 * export routine. For some endings it first scans the loaded items for codes that share a group.
 * OpenFile takes a path from its argument or from the open dialog, moves it to the front of
 * pendingItems and the recent-files menu, connects databaseLoader, migrates the schema and
 * configures the controls. MainForm_Closing writes page settings and pendingItems to the
 * current-user registry, then encrypts configuration text and stores it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

internal sealed partial class MainForm : Form
{
	/// <summary>
	/// Returns true once a branch finishes, and also when no ending matches. The last branch is the
	/// only one that returns its routine's result. Exceptions reach the caller. The first matching
	/// ending wins, so the order of the else-if chain decides which export runs.
	/// </summary>
	private bool RunExport(string fileName, string caption, string format, string option1, string option2, ref ProgressBar progress)
	{
		ExportJob job;
		ArrayList items;
		string warnings;
		List<string> groups, subGroups, codes, subCodes;
		Hashtable row;
		BucketClassifier classifier;

		// Tail returns the last length characters of format. Substring throws if format is shorter
		// than length, and that exception escapes RunExport.
		string Tail(int length) => format.Substring(format.Length - length, length);

		try
		{
			if (options.dtx.ecb)
			{
				// The duplicate-code check runs only for these four format endings and only when
				// options.dtx.ecb is set.
				if (Tail(ConstantProvider.ohc(13)) == StringTable.GetString(659395)
					|| Tail(ConstantProvider.ohc(13)) == StringTable.GetString(659390)
					|| Tail(ConstantProvider.ohc(17)) == StringTable.GetString(659385)
					|| Tail(ConstantProvider.ohc(13)) == StringTable.GetString(659373))
				{
					items = new ArrayList();
					warnings = "";
					// LoadItems fills items by ref. If it fails, the scan is skipped, but the
					// message box below still appears with only its header text.
					if (databaseLoader.LoadItems(ref items, "", ""))
					{
						groups = new List<string>();
						subGroups = new List<string>();
						codes = new List<string>();
						subCodes = new List<string>();
						// Each row is checked only against earlier rows. A warning is added when
						// an earlier row had the same group key, from
						// ShapeSerialization.RightPart, but a different code. For example, a
						// second row with a code identical to an earlier one adds nothing, while a
						// new code whose group key matches an earlier row's adds a warning naming
						// that code.
						for (int i = 0; i < items.Count; i++)
						{
							row = (Hashtable)items[i];

							string code = Convert.ToString(row[StringTable.GetString(659325)]);
							string codeGroup = ShapeSerialization.RightPart(code, ConstantProvider.ohc(2));
							// The code's length only picks which closing text follows the code in
							// the warning.
							if (code.Length > ConstantProvider.ohc(2))
							{
								if (groups.Contains(codeGroup) && !codes.Contains(code))
									warnings = warnings + StringTable.GetString(659320) + code + StringTable.GetString(659310);
							}
							else if (groups.Contains(codeGroup) && !codes.Contains(code))
							{
								warnings = warnings + StringTable.GetString(659320) + code + StringTable.GetString(659057);
							}
							// Groups and codes are added after the check, so a row never matches
							// itself. Repeats are stored again, which is harmless to Contains.
							groups.Add(codeGroup);
							codes.Add(code);

							// Sub-codes go through the same group check in their own lists. Here
							// the length threshold that picks the closing text uses ohc(12) rather
							// than ohc(2).
							string subCode = Convert.ToString(row[StringTable.GetString(658978)]);
							string subGroup = ShapeSerialization.RightPart(subCode, ConstantProvider.ohc(2));
							if (subCode.Length > ConstantProvider.ohc(12))
							{
								if (subGroups.Contains(subGroup) && !subCodes.Contains(subCode))
									warnings = warnings + StringTable.GetString(658973) + subCode + StringTable.GetString(658965);
							}
							else if (subGroups.Contains(subGroup) && !subCodes.Contains(subCode))
							{
								warnings = warnings + StringTable.GetString(658973) + subCode + StringTable.GetString(658855);
							}
							subGroups.Add(subGroup);
							subCodes.Add(subCode);
						}
					}
					// The header is prepended and the box is shown whenever this format branch
					// ran, even with no warnings.
					warnings = StringTable.GetString(658775) + warnings;
					MessageBox.Show(warnings, StringTable.GetString(655555), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(8));
				}
			}

			// The ExportJob branches take the file name from saveFileDialog.FileName, which
			// replaces the fileName argument.
			if (Tail(ConstantProvider.ohc(13)) == StringTable.GetString(659395))
			{
				fileName = saveFileDialog.FileName;
				new ExportJob(fileName, currentPath) { eno = databaseLoader, enq = options }.ens(ref progress, StringTable.GetString(657333));
			}
			else if (Tail(ConstantProvider.ohc(13)) == StringTable.GetString(659390)
				|| Tail(ConstantProvider.ohc(17)) == StringTable.GetString(659385)
				|| Tail(ConstantProvider.ohc(13)) == StringTable.GetString(659373))
			{
				fileName = saveFileDialog.FileName;
				job = new ExportJob(fileName, currentPath);
				job.eno = databaseLoader;
				job.enq = options;
				// enp is set only for the ending that is compared over ohc(17) characters.
				if (Tail(ConstantProvider.ohc(17)) == StringTable.GetString(659385))
					job.enp = true;
				job.ens(ref progress, StringTable.GetString(657329));
			}
			else if (Tail(ConstantProvider.ohc(13)) == StringTable.GetString(657323))
			{
				fileName = saveFileDialog.FileName;
				new ExportJob(fileName, currentPath) { eno = databaseLoader, enq = options }.enu(ref progress, StringTable.GetString(657318));
			}
			else if (Tail(ConstantProvider.ohc(13)) == StringTable.GetString(657314)
				|| Tail(ConstantProvider.ohc(17)) == StringTable.GetString(657309)
				|| Tail(ConstantProvider.ohc(13)) == StringTable.GetString(657303)
				|| Tail(ConstantProvider.ohc(17)) == StringTable.GetString(657298))
			{
				// After a notice, one character is cut from both fileName and format when the
				// extension matches either of two values. Then the group table is exported twice,
				// the second time with the same suffix appended to both strings.
				MessageBox.Show(StringTable.GetString(657292), StringTable.GetString(655555), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(8));
				if (Path.GetExtension(fileName) == StringTable.GetString(657298) || Path.GetExtension(fileName) == StringTable.GetString(657309))
				{
					fileName = ShapeSerialization.SubstringFromStart(fileName, fileName.Length - 1);
					format = ShapeSerialization.SubstringFromStart(format, format.Length - 1);
				}
				ExportGroupTableWithFormProgress(fileName, format);
				fileName = fileName + StringTable.GetString(657133);
				format = format + StringTable.GetString(657133);
				ExportGroupTableWithFormProgress(fileName, format);
			}
			else if (ShapeSerialization.RightPart(format, ConstantProvider.ohc(15)) == StringTable.GetString(657131))
			{
				classifier = new BucketClassifier();
				classifier.Status = databaseLoader;
				classifier.Options = options;
				// The dialog result is cast to int and compared with ohc(18). Only that answer
				// sets IsDone before Configure runs.
				if ((int)MessageBox.Show(StringTable.GetString(657122), StringTable.GetString(657086), (MessageBoxButtons)ConstantProvider.ohc(13)) == ConstantProvider.ohc(18))
					classifier.IsDone = true;
				classifier.Configure(ref progress, fileName, option1, option2);
			}
			else if (Tail(ConstantProvider.ohc(18)) == StringTable.GetString(657074))
			{
				ExportToHtml(fileName, caption, FilePath, ref progress);
			}
			else if (Tail(ConstantProvider.ohc(13)) == StringTable.GetString(657067))
			{
				ExportToText(fileName, caption, FilePath, ref progress);
			}
			else if (Tail(ConstantProvider.ohc(13)) == StringTable.GetString(657062))
			{
				ExportToCsv(fileName, caption, format, ref progress);
			}
			else if (Tail(ConstantProvider.ohc(13)) == StringTable.GetString(657057))
			{
				ExportToExcel(fileName, caption, format, ref progress);
			}
			else if (Tail(ConstantProvider.ohc(13)) == StringTable.GetString(657052))
			{
				ExportToAccess(fileName, caption, format, ref progress);
			}
			else if (Tail(ConstantProvider.ohc(13)) == StringTable.GetString(657047))
			{
				ExportAllFormats(fileName, caption, format, ref progress);
			}
			else if (Tail(ConstantProvider.ohc(18)) == StringTable.GetString(657042))
			{
				ExportPeriodReport(fileName, caption, format, ref progress);
			}
			else if (Tail(ConstantProvider.ohc(18)) == StringTable.GetString(657035))
			{
				ExportRecordRows(fileName, caption, format, ref progress);
			}
			else if (Tail(ConstantProvider.ohc(4)) == StringTable.GetString(657028))
			{
				ExportOpenableGroupTable(fileName, caption, format, ref progress);
			}
			else if (Tail(ConstantProvider.ohc(19)) == StringTable.GetString(657017))
			{
				// This job gets fileName as both constructor arguments and is given databaseLoader
				// but not options.
				new ExportJob(fileName, fileName) { eno = databaseLoader }.ent(fileName, caption, format, ref progress);
			}
			else if (Tail(ConstantProvider.ohc(19)) == StringTable.GetString(657009))
			{
				ExportRecordsWithItems(fileName, caption, format, ref progress);
			}
			else if (Tail(ConstantProvider.ohc(4)) == StringTable.GetString(657001))
			{
				ExportGroupTable(fileName, caption, format, ref progress, false);
			}
			else if (Tail(ConstantProvider.ohc(35)) == StringTable.GetString(656990))
			{
				ExportGroupTable(fileName, caption, format, ref progress, true);
			}
			else if (Tail(ConstantProvider.ohc(17)) == StringTable.GetString(656978))
			{
				// Here the export result is returned. The other branches discard any result and
				// fall through to return true.
				return ExportRecordsWithItems(fileName, caption, format, ref progress);
			}
		}
		catch (Exception)
		{
			throw;
		}
		return true;
	}

	/// <summary>
	/// The order matters: cdy.ubs, then ConfirmAndSave, then the registry writes, then the
	/// configuration is encrypted and stored through configStore.
	/// </summary>
	private void MainForm_Closing(object sender, CancelEventArgs e)
	{
		RegistryKey rootKey;
		RegistryKey settingsKey;
		string configText;
		string recentList = "";
		bool landscape;
		int value;

		cdy.ubs(this);
		ConfirmAndSave();
		rootKey = Registry.CurrentUser;
		// The key is opened writable. If it does not exist, page settings and the recent list are
		// both skipped.
		settingsKey = rootKey.OpenSubKey(StringTable.GetString(662787), true);
		if (settingsKey != null)
		{
			if (pageSettings != null)
			{
				// Orientation is stored as a bool, and each of the four margin-derived values is
				// stored as a string.
				landscape = cdz.ubu(pageSettings);
				settingsKey.SetValue(StringTable.GetString(662682), landscape);

				value = MarginMath.sur(pageSettings.Margins);
				settingsKey.SetValue(StringTable.GetString(662652), value.ToString());

				value = ceb.uby(pageSettings.Margins);
				settingsKey.SetValue(StringTable.GetString(662624), value.ToString());

				value = cea.ubw(pageSettings.Margins);
				settingsKey.SetValue(StringTable.GetString(662597), value.ToString());

				value = HeightCalc.sux(pageSettings.Margins);
				settingsKey.SetValue(StringTable.GetString(662567), value.ToString());
			}
			// Blank entries are skipped. Each kept entry is followed by the separator, so a
			// non-empty list ends with one.
			for (int i = 0; i < pendingItems.Count; i++)
			{
				if (Convert.ToString(pendingItems[i]).Trim() != "")
					recentList = recentList + Convert.ToString(pendingItems[i]) + StringTable.GetString(660475);
			}
			settingsKey.SetValue(StringTable.GetString(660473), recentList);
			settingsKey.Close();
		}
		rootKey.Close();

		// The text from FileLocator.epm is encrypted before controller.com runs and before it is
		// stored under options.dnc.
		configText = FileLocator.epm();
		configText = new RsaCryptoService().EncryptText(configText);
		controller.com();
		configStore.eps(options.dnc, configText);
	}

	/// <summary>
	/// Copies the two range values held in options.dtx into options.dok and options.dol.
	/// </summary>
	private void ApplyDefaultRange()
	{
		options.dok = options.dtx.ebr;
		options.dol = options.dtx.ebs;
	}

	/// <summary>
	/// Returns true only after a full open. It returns false on a cancelled dialog, a rejected file
	/// ending, a failed connection, a failed record read or most exceptions. It also returns true
	/// when the exception message contains one particular text.
	/// </summary>
	protected bool OpenFile(string fileName)
	{
		string path = "";
		string title;
		string[] parts;
		string text;
		bool selected = false;
		bool found = false;
		ArrayList records;

		try
		{
			// A non-blank argument skips the dialog. Either way ConfirmAndSave runs before the
			// current path and names are cleared.
			if (fileName.Trim() != "")
			{
				ConfirmAndSave();
				path = fileName;
				selected = true;
			}
			else if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				ConfirmAndSave();
				selected = true;
				path = openFileDialog.FileName;
			}

			if (selected)
			{
				currentPath = "";
				currentName = "";
				FilePath = "";
				// When the path starts with this two-character text, the same text is prepended
				// again.
				if (ShapeSerialization.SubstringFromStart(path, ConstantProvider.ohc(2)) == StringTable.GetString(660458))
					path = StringTable.GetString(660458) + path;

				// The path is split on the character from ohc(177), and the last part becomes the
				// title.
				parts = path.Split(new char[] { (char)ConstantProvider.ohc(177) });

				// When the path is already listed, it moves to index 0 and the menu is rebuilt
				// from pendingItems in order.
				for (int i = 0; i < recentFilesItem.DropDownItems.Count; i++)
				{
					// Menu items and pendingItems are assumed to share indexes, because the menu index is
					// used to remove from pendingItems.
					if (Convert.ToString(recentFilesItem.DropDownItems[i]) == path)
					{
						found = true;
						pendingItems.RemoveAt(i);
						pendingItems.Insert(0, path);
						recentFilesItem.DropDownItems.Clear();
						for (int j = 0; j < pendingItems.Count; j++)
						{
							text = Convert.ToString(pendingItems[j]);
							recentFilesItem.DropDownItems.Add(text, null, new EventHandler(OpenRecentFile));
						}
						break;
					}
				}

				// A new path goes to the front. When the list already holds ohc(13) entries, the
				// last one is removed first, so the count stays at that cap.
				if (!found)
				{
					recentFilesItem.DropDownItems.Clear();
					if (pendingItems.Count > 0)
					{
						if (pendingItems.Count == ConstantProvider.ohc(13))
							pendingItems.RemoveAt(pendingItems.Count - 1);
						pendingItems.Insert(0, path);
					}
					else
					{
						pendingItems.Add(path);
					}
					for (int j = 0; j < pendingItems.Count; j++)
					{
						text = Convert.ToString(pendingItems[j]);
						recentFilesItem.DropDownItems.Add(text, null, new EventHandler(OpenRecentFile));
					}
				}

				currentName = InstanceHolder120.psv(path);
				title = parts[parts.GetUpperBound(0)];
				if (cef.ucg() != null)
					SelfInstanceHolder302.rka(cef.ucg(), StringTable.GetString(660455) + title);
				currentPath = path;

				FilePath = title;
				options.dmt = title;
				options.dmu = path;
				databaseLoader.ConnectionString = path;

				// Only a title whose last ohc(13) characters, after StringTrimmer2.psr, match the
				// expected text is accepted. A shorter title makes Substring throw, which lands in
				// the catch below.
				if (StringTrimmer2.psr(title.Substring(title.Length - ConstantProvider.ohc(13), ConstantProvider.ohc(13))) == StringTable.GetString(660441))
				{
					databaseLoader.ProviderName2 = options.ProviderName;
				}
				else
				{
					MessageBox.Show(StringTable.GetString(660436), StringTable.GetString(660372), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
					return false;
				}

				if (!databaseLoader.Connect())
				{
					MessageBox.Show(StringTable.GetString(660436), StringTable.GetString(660372), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
					return false;
				}

				// The schema is migrated after connecting and before any records are read.
				SchemaUpgrader.MigrateSchema(databaseLoader.Ratio, ref databaseLoader);
				options.dom = false;
				records = new ArrayList();
				text = StringTable.GetString(660366);
				if (!options.UseFixedRates)
				{
					// A failed read aborts the open. Any returned records only cause an
					// informational message.
					if (databaseLoader.FillRecordMaps(ref records, StringTable.GetString(660351), StringTable.GetString(660343), text, false))
					{
						if (records.Count > 0)
						{
							MessageBox.Show(StringTable.GetString(660333), StringTable.GetString(660284), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(8));
							if (options.UseFixedRates)
								options.dom = true;
						}
					}
					else
					{
						MessageBox.Show(StringTable.GetString(660276), StringTable.GetString(660372), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
						return false;
					}
				}

				// Registration, FillTables, Save and OpenConnection run in this order before
				// mkj.dot is set from mtg() and the controls are configured.
				options.dtz();
				ItemVisibilitySetter.trj(exportToolButton, true);
				options.RegisterLoader(StringTable.GetString(660069), ref databaseLoader);
				databaseLoader.FillTables();
				databaseLoader.Save("");
				text = StringTable.GetString(660231);
				databaseLoader.OpenConnection(text);
				mkj.dot = false;
				if (mtg())
				{
					CheckBoxSetter.trl(mjn, true);
					mkj.dot = true;
				}
				ConfigureControls();
				BuildBackupPath();
				return true;
			}
		}
		catch (Exception ex)
		{
			// An exception whose message contains this text is reported but treated as a
			// successful open.
			if (ex.Message.IndexOf(StringTable.GetString(660061)) > -1)
			{
				MessageBox.Show(StringTable.GetString(661367) + ex.Message, StringTable.GetString(660372), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
				return true;
			}
			MessageBox.Show(StringTable.GetString(661316) + ex.Message, StringTable.GetString(660372), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
			return false;
		}
		return false;
	}

	/// <summary>
	/// Saves through options.Loader. On failure it shows an error and returns false. Passing false
	/// suppresses only the success message.
	/// </summary>
	internal bool CheckReady(bool showMessage = true)
	{
		ceg.uci(splitContainer);
		if (!options.Loader.Save(""))
		{
			MessageBox.Show(StringTable.GetString(666206), StringTable.GetString(666179), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(14));
			return false;
		}
		if (showMessage)
			MessageBox.Show(StringTable.GetString(666166), StringTable.GetString(666145), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.ohc(171));
		return true;
	}

	private void NoOp_Click(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Passing an empty name makes OpenFile show the open dialog.
	/// </summary>
	private void OpenMenuItem_Click(object sender, EventArgs e)
	{
		OpenFile("");
	}
}
