using System;
using System.Collections;
using System.Windows.Forms;

internal sealed partial class GridEditorForm2 : Form
{
	private void ApplyModeSelection(object sender, EventArgs e)
	{
		this.Options.WeeklySchedule = false;
		this.ScheduleWeeklyRadio.Checked = false;
		this.Options.UseAlternate = this.compressionNoneRadio.Checked;
		this.Options.DifferentialMode = false;
		if (this.cacheMemoryRadio.Checked)
		{
			this.Options.UseAlternate = true;
			this.Options.IncrementalMode = false;
			this.IncrementalModeRadio.Checked = false;
			this.DefaultRadio.Checked = true;
			this.Options.WeeklySchedule = true;
			this.ScheduleWeeklyRadio.Checked = true;
			this.PathTextBox.Text = StringTable.GetString(836045);
			this.ValidateEntry(this.PathTextBox.Text, StringTable.GetString(836042), false);
			this.ValidateEntry(StringTable.GetString(836032), StringTable.GetString(836030), false);
		}
		else if (this.compressionNoneRadio.Checked)
		{
			this.ValidateEntry(StringTable.GetString(836011), StringTable.GetString(836030), false);
			if (this.Options.IncrementalMode)
			{
				this.ScheduleWeeklyRadio.Checked = true;
			}
		}
		else if (this.DifferentialRadio.Checked)
		{
			this.Options.DifferentialMode = true;
			this.ValidateEntry(StringTable.GetString(836009), StringTable.GetString(836030), false);
			this.Options.IncrementalMode = false;
			this.IncrementalModeRadio.Checked = false;
			this.DefaultRadio.Checked = true;
			this.Options.UseAlternate = true;
			this.ScheduleDailyRadio.Checked = true;
		}
		else
		{
			this.ValidateEntry(StringTable.GetString(836007), StringTable.GetString(836030), false);
			this.ScheduleDailyRadio.Checked = true;
		}
		if (this.Options.IncrementalMode)
		{
			this.PathTextBox.Text = this.Options.UseAlternate ? StringTable.GetString(836045) : StringTable.GetString(836005);
			this.ValidateEntry(this.PathTextBox.Text, StringTable.GetString(836042), false);
		}
		if (this.DifferentialRadio.Checked && !this.isLoading2 && MessageBox.Show(StringTable.GetString(836002), StringTable.GetString(835958), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
		{
			this.detailGrid.Rows.Clear();
			this.AddDetailRow(842659, 836721, 835938, 836718);
			this.AddDetailRow(842656, 842665, 835938, 836005);
			this.AddDetailRow(842653, 836721, 835938, 836718);
			this.AddDetailRow(836724, 836721, 835938, 836718);
			this.AddDetailRow(836715, 835943, 835938, 835935);
			this.AddDetailRow(836712, 836721, 835938, 836718);
			this.AddDetailRow(842671, 835943, 835938, 835935);
			this.AddDetailRow(842668, 842665, 835938, 836005);
			this.AddDetailRow(842662, 835943, 835938, 835935);
			this.AddDetailRow(842680, 836721, 835938, 836718);
			this.AddDetailRow(842677, 835943, 835938, 835935);
			this.AddDetailRow(842674, 835943, 835938, 835935);
			this.AddDetailRow(835946, 835943, 835938, 835935);
			this.AddDetailRow(835930, 835943, 835938, 835935);
			this.AddDetailRow(835927, 835943, 835938, 835935);
			int[] setupQueryIds = new int[]
			{
				837118, 837065, 841797, 842137, 842305, 841969, 837626, 842650,
				843677, 837458, 837286, 842478, 836709, 836897, 835751, 835924
			};
			this.Store.OpenConnection(StringTable.GetString(setupQueryIds[0]));
			for (int i = 1; i < setupQueryIds.Length; i++)
			{
				this.Store.OpenConnection(StringTable.GetString(setupQueryIds[i]));
				this.detailGrid[0, i - 1].Value = this.Store.LastIndex.ToString();
			}
		}
	}

	private void AddDetailRow(int nameId, int typeId, int modeId, int valueId)
	{
		this.detailGrid.Rows.Add(new string[]
		{
			"",
			CultureTags.NormalizeCulture(StringTable.GetString(nameId)),
			StringTable.GetString(typeId),
			StringTable.GetString(modeId),
			StringTable.GetString(valueId)
		});
	}

	private void ExportDetail(object sender, EventArgs e)
	{
		string escaped = this.cachePathBox.Text.Replace(StringTable.GetString(843509), StringTable.GetString(843507));
		string text = StringTable.GetString(843504) + escaped + StringTable.GetString(843509);
		this.Store.OpenConnection(text);
	}

	private void DeleteSelectedEntries(string sqlquery = "", string sqlQuery = "")
	{
		string diagnosticDump = "";
		ArrayList arrayList = new ArrayList();
		string text = "";
		if (sqlquery != "")
		{
			text = StringTable.GetString(843432) + sqlquery + StringTable.GetString(843423);
			diagnosticDump = StringTable.GetString(843421) + sqlquery;
		}
		if (sqlQuery != "")
		{
			text = StringTable.GetString(843409) + sqlQuery + StringTable.GetString(843423);
			diagnosticDump = StringTable.GetString(843400) + sqlQuery;
		}
		if (text == "")
		{
			return;
		}
		if (this.Store.FillRecordMaps(ref arrayList, StringTable.GetString(843389), StringTable.GetString(843381), text, false) && arrayList.Count == 0)
		{
			return;
		}
		if (MessageBox.Show(StringTable.GetString(843371) + diagnosticDump + StringTable.GetString(843330), StringTable.GetString(843319), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
		{
			return;
		}
		int[] deleteQueryIds = new int[] { 843295, 842944, 843203, 842982, 842903, 843118, 843164, 843070, 843026, 843254 };
		foreach (object obj in arrayList)
		{
			Hashtable hashtable = (Hashtable)obj;
			string name = GridEditorForm2.EscapeSql(Convert.ToString(hashtable[StringTable.GetString(843307)]));
			foreach (int queryId in deleteQueryIds)
			{
				text = StringTable.GetString(queryId) + name;
				this.Store.OpenConnection(text);
			}
		}
		this.completionHandler.Invoke();
	}

	private void RunExport(object sender, EventArgs e)
	{
		if (MessageBox.Show(StringTable.GetString(842859), StringTable.GetString(842792), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
		{
			new CultureTags
			{
				Context = this.Options
			}.ImportRecords();
			MessageBox.Show(StringTable.GetString(842781), StringTable.GetString(842781), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
	}

	private void ComputeTotals(object sender, EventArgs e)
	{
		ArrayList arrayList = new ArrayList();
		ArrayList counts = new ArrayList();
		int done = 0;
		int total = 0;
		string text = "";
		if (this.Options.Loader.FillRecordMaps(ref arrayList, StringTable.GetString(842776), StringTable.GetString(842768), "", false))
		{
			for (int i = 0; i < arrayList.Count; i++)
			{
				Hashtable hashtable = (Hashtable)arrayList[i];
				if (text == "")
				{
					text = Convert.ToString(hashtable[StringTable.GetString(842768)]);
				}
				string text2 = Convert.ToString(hashtable[StringTable.GetString(842763)]);
				if (text != Convert.ToString(hashtable[StringTable.GetString(842768)]))
				{
					float percent = (float)done / (float)total * 100f;
					for (int row = 0; row < this.BackupGrid.Rows.Count - 1; row++)
					{
						if (this.BackupGrid[1, row].Value != null && Convert.ToString(this.BackupGrid[1, row].Value) == text)
						{
							this.BackupGrid[6, row].Value = percent.ToString(StringTable.GetString(840703));
							string logQuery = StringTable.GetString(840700) + percent.ToString(StringTable.GetString(840703)) + StringTable.GetString(840633) + GridEditorForm2.EscapeSql(Convert.ToString(this.BackupGrid[0, row].Value).Trim());
							this.Store.OpenConnection(logQuery);
							break;
						}
					}
					total = 0;
					done = 0;
					text = Convert.ToString(hashtable[StringTable.GetString(842768)]);
				}
				string region = GridEditorForm2.EscapeSql(text2);
				if (this.Options.Loader.FillRecordMaps(ref counts, StringTable.GetString(840612), StringTable.GetString(840606), StringTable.GetString(840594) + region + StringTable.GetString(840578), false))
				{
					total += counts.Count;
				}
				if (this.Options.Loader.FillRecordMaps(ref counts, StringTable.GetString(840612), StringTable.GetString(840606), StringTable.GetString(840594) + region + StringTable.GetString(840488), false))
				{
					done += counts.Count;
				}
			}
		}
		MessageBox.Show(StringTable.GetString(840352), StringTable.GetString(840325), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
	}
}
