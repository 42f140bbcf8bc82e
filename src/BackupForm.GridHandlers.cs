/*
 * Loads record files into four DataGridViews on one form and connects each grid's buttons and
 * check box to shared helpers. Each grid has its own loader, label, check box, four key buttons,
 * file-name field, and index and coordinate fields. The per-grid handlers pass these by reference
 * to LoadFileIntoGrid, ApplyCheckBoxToGrid, RefreshSortState or ApplyGridSort, so each helper
 * writes straight back into the form's fields. The four file-name fields are shared state. Loading
 * refuses a file any grid already holds, saving refuses them as output, the check-box helper
 * ignores a grid whose name is empty, and ResetLayoutState empties them all.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;

internal sealed partial class BackupForm : Form
{
	/// <summary>
	/// Lets the user pick a file, chooses a provider from the file name's ending, connects the
	/// loader and rebuilds the grid from the fetched records. Because fileName is passed by ref, it
	/// writes directly into the form's file-name field for that grid, which the duplicate checks in
	/// this method and in OnSaveFileClick read.
	/// </summary>
	private void LoadFileIntoGrid(ref RecordLoader loader, ref Label statusLabel, ref DataGridView grid, ref string fileName)
	{
		string shortName = null;
		string line = null;
		int index = 0;
		string selected = null;
		int number = 0;

		try
		{
			// Filled by loader.FillOrderedDictionary, then read back by key in the row loop below.
			OrderedDictionary records = new OrderedDictionary();

			// A cancelled dialog returns without touching the grid, label, loader or file name.
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				selected = openFileDialog.FileName;

				// a file can only be loaded into one grid at a time
				if (StringEquality.AreEqual(selected, fileNameOne) || StringEquality.AreEqual(selected, fileNameTwo) || StringEquality.AreEqual(selected, fileNameThree) || StringEquality.AreEqual(selected, fileNameFour))
				{
					MessageBox.Show(StringTable.GetString(503411), StringTable.GetString(503368), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.Get(14));
					return;
				}

				// The file name is recorded before the provider check, so every later failure path
				// has to reset it to "" for the grid to count as empty again.
				fileName = selected;

				// The selected path is split on a single separator character. The element chosen
				// by ArrayAccess.GetIndex becomes both the label text and the string whose ending
				// is tested below.
				string[] parts = selected.Split(new char[] { (char)ConstantProvider.Get(177) });
				shortName = parts[ArrayAccess.GetIndex(parts, 0)];
				statusLabel.Text = shortName;
				loader.ConnectionString = selected;

				// determine the database type from the end of the file name
				if (StringEquality.AreEqual(StringSlicer.Slice(shortName, checked(StringLength.Of(shortName) - ConstantProvider.Get(13)), ConstantProvider.Get(13)), StringTable.GetString(503362)))
				{
					// Each branch compares the last ConstantProvider.Get(13) or Get(17) characters
					// of shortName with a string-table entry. The first match sets ProviderName2,
					// so branch order decides any overlapping endings.
					loader.ProviderName2 = StringTable.GetString(503357);
				}
				else if (StringEquality.AreEqual(StringSlicer.Slice(shortName, checked(StringLength.Of(shortName) - ConstantProvider.Get(17)), ConstantProvider.Get(17)), StringTable.GetString(503351)))
				{
					loader.ProviderName2 = StringTable.GetString(503345);
				}
				else if (StringEquality.AreEqual(StringSlicer.Slice(shortName, checked(StringLength.Of(shortName) - ConstantProvider.Get(13)), ConstantProvider.Get(13)), StringTable.GetString(503338)))
				{
					loader.ProviderName2 = StringTable.GetString(503331);
				}
				else
				{
					// No ending matched: the file name is cleared before returning, but the label
					// text and the loader's ConnectionString already hold the new file.
					MessageBox.Show(StringTable.GetString(503314), StringTable.GetString(503368), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.Get(14));
					fileName = "";
					return;
				}

				loader.Connect();

				// The rows are cleared only after the fill succeeds, so a failed fill leaves the
				// previous contents on screen.
				if (loader.FillOrderedDictionary(ref records))
				{
					// Row 0 is built from a string-table line split on the same separator as the
					// records. Its first cell is replaced, and the row is added but hidden, so
					// data rows start at index 1.
					line = StringTable.GetString(503231);
					string[] values = line.Split(new char[] { (char)ConstantProvider.Get(16) });
					grid.Rows.Clear();
					values[0] = StringTable.GetString(503225);
					grid.Rows.Add(values);
					grid.Rows[0].Visible = false;

					// Records are fetched by key rather than position: the key is
					// IntToString.FromInt of the 1-based number. For Count 3, the loop asks for
					// the keys produced for 1, 2 and 3. Each value is split into cells and its
					// first cell is overwritten with that same number, so grid row n shows number
					// n.
					for (index = 0; index < records.Count; index = checked(index + 1))
					{
						number = checked(index + 1);
						line = IntToString.FromInt(ref number);
						line = ObjectToString.FromObject(records[line]);
						values = line.Split(new char[] { (char)ConstantProvider.Get(16) });
						values[0] = IntToString.FromInt(ref number);
						grid.Rows.Add(values);
					}
				}
				else
				{
					// Fill failed: the name is cleared so the grid is treated as empty, while any
					// earlier rows stay in the grid.
					MessageBox.Show(StringTable.GetString(503221), StringTable.GetString(503368), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.Get(14));
					fileName = "";
				}
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ExceptionFormatter.Format(ex), StringTable.GetString(503177), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.Get(14));
			// The name is cleared only if it already equals the new selection. An exception thrown
			// before the assignment above therefore keeps the previously loaded file's name.
			if (selected != null && StringEquality.AreEqual(fileName, selected))
			{
				fileName = "";
			}
		}
	}

	/// <summary>
	/// Ignores grids with no loaded file. When the box is checked, it calls SetFlag with false and
	/// clears the grid. When the box is unchecked, it calls SetFlag with true and refreshes the
	/// grid.
	/// </summary>
	private void ApplyCheckBoxToGrid(ref DataGridView grid, ref string fileName, ref CheckBox checkBox)
	{
		if (StringEquality.AreEqual(fileName, ""))
		{
			return;
		}

		if (checkBox.Checked)
		{
			SelfInstanceHolder295.SetFlag(grid, false);
			GridClearer.Clear(grid);
			return;
		}

		SelfInstanceHolder295.SetFlag(grid, true);
		GridRefresher.Refresh(grid);
	}

	/// <summary>
	/// Each Refresh handler hands one grid, its four key buttons and its five index and coordinate
	/// fields to ApplyGridSort. Because these are refs, the method can update that grid's stored
	/// state in place.
	/// </summary>
	private void OnGridOneRefreshClick(object sender, EventArgs e)
	{
		ApplyGridSort(ref gridOne, ref FirstKeyAscendingButton, ref FirstKeyDescendingButton, ref SecondKeyAscendingButton, ref SecondKeyDescendingButton, ref gridOneFirstX, ref gridOneFirstY, ref gridOneSecondX, ref gridOneSecondY, ref gridOneIndex);
	}

	/// <summary>
	/// The four navigation handlers per grid differ only in the first button argument and the code
	/// they pass: Get(2), Get(12), Get(13) or Get(17). The first button argument matches one of the
	/// four that follow, and the grid's four buttons and state fields are always passed in the same
	/// order.
	/// </summary>
	private void OnGridOneFirstClick(object sender, EventArgs e)
	{
		RefreshSortState(ref gridOne, ref FirstKeyAscendingButton, ref FirstKeyAscendingButton, ref FirstKeyDescendingButton, ref SecondKeyAscendingButton, ref SecondKeyDescendingButton, ConstantProvider.Get(2), ref gridOneFirstX, ref gridOneFirstY, ref gridOneSecondX, ref gridOneSecondY, ref gridOneIndex);
	}

	private void OnGridOnePrevClick(object sender, EventArgs e)
	{
		RefreshSortState(ref gridOne, ref FirstKeyDescendingButton, ref FirstKeyAscendingButton, ref FirstKeyDescendingButton, ref SecondKeyAscendingButton, ref SecondKeyDescendingButton, ConstantProvider.Get(12), ref gridOneFirstX, ref gridOneFirstY, ref gridOneSecondX, ref gridOneSecondY, ref gridOneIndex);
	}

	private void OnGridOneNextClick(object sender, EventArgs e)
	{
		RefreshSortState(ref gridOne, ref SecondKeyAscendingButton, ref FirstKeyAscendingButton, ref FirstKeyDescendingButton, ref SecondKeyAscendingButton, ref SecondKeyDescendingButton, ConstantProvider.Get(13), ref gridOneFirstX, ref gridOneFirstY, ref gridOneSecondX, ref gridOneSecondY, ref gridOneIndex);
	}

	private void OnGridOneLastClick(object sender, EventArgs e)
	{
		RefreshSortState(ref gridOne, ref SecondKeyDescendingButton, ref FirstKeyAscendingButton, ref FirstKeyDescendingButton, ref SecondKeyAscendingButton, ref SecondKeyDescendingButton, ConstantProvider.Get(17), ref gridOneFirstX, ref gridOneFirstY, ref gridOneSecondX, ref gridOneSecondY, ref gridOneIndex);
	}

	/// <summary>
	/// Grid two uses the Third and Fourth key buttons in the same positions that grid one gives
	/// First and Second.
	/// </summary>
	private void OnGridTwoRefreshClick(object sender, EventArgs e)
	{
		ApplyGridSort(ref gridTwo, ref ThirdKeyAscendingButton, ref ThirdKeyDescendingButton, ref FourthKeyAscendingButton, ref FourthKeyDescendingButton, ref gridTwoFirstX, ref gridTwoFirstY, ref gridTwoSecondX, ref gridTwoSecondY, ref gridTwoIndex);
	}

	private void OnGridTwoFirstClick(object sender, EventArgs e)
	{
		RefreshSortState(ref gridTwo, ref ThirdKeyAscendingButton, ref ThirdKeyAscendingButton, ref ThirdKeyDescendingButton, ref FourthKeyAscendingButton, ref FourthKeyDescendingButton, ConstantProvider.Get(2), ref gridTwoFirstX, ref gridTwoFirstY, ref gridTwoSecondX, ref gridTwoSecondY, ref gridTwoIndex);
	}

	private void OnGridTwoPrevClick(object sender, EventArgs e)
	{
		RefreshSortState(ref gridTwo, ref ThirdKeyDescendingButton, ref ThirdKeyAscendingButton, ref ThirdKeyDescendingButton, ref FourthKeyAscendingButton, ref FourthKeyDescendingButton, ConstantProvider.Get(12), ref gridTwoFirstX, ref gridTwoFirstY, ref gridTwoSecondX, ref gridTwoSecondY, ref gridTwoIndex);
	}

	private void OnGridTwoNextClick(object sender, EventArgs e)
	{
		RefreshSortState(ref gridTwo, ref FourthKeyAscendingButton, ref ThirdKeyAscendingButton, ref ThirdKeyDescendingButton, ref FourthKeyAscendingButton, ref FourthKeyDescendingButton, ConstantProvider.Get(13), ref gridTwoFirstX, ref gridTwoFirstY, ref gridTwoSecondX, ref gridTwoSecondY, ref gridTwoIndex);
	}

	private void OnGridTwoLastClick(object sender, EventArgs e)
	{
		RefreshSortState(ref gridTwo, ref FourthKeyDescendingButton, ref ThirdKeyAscendingButton, ref ThirdKeyDescendingButton, ref FourthKeyAscendingButton, ref FourthKeyDescendingButton, ConstantProvider.Get(17), ref gridTwoFirstX, ref gridTwoFirstY, ref gridTwoSecondX, ref gridTwoSecondY, ref gridTwoIndex);
	}

	/// <summary>
	/// For grid three the Sixth key buttons fill the first pair of positions and the Fifth the
	/// second pair. Grid four does the same with Eighth before Seventh.
	/// </summary>
	private void OnGridThreeRefreshClick(object sender, EventArgs e)
	{
		ApplyGridSort(ref gridThree, ref SixthKeyAscendingButton, ref SixthKeyDescendingButton, ref FifthKeyAscendingButton, ref FifthKeyDescendingButton, ref gridThreeFirstX, ref gridThreeFirstY, ref gridThreeSecondX, ref gridThreeSecondY, ref gridThreeIndex);
	}

	private void OnGridThreeFirstClick(object sender, EventArgs e)
	{
		RefreshSortState(ref gridThree, ref SixthKeyAscendingButton, ref SixthKeyAscendingButton, ref SixthKeyDescendingButton, ref FifthKeyAscendingButton, ref FifthKeyDescendingButton, ConstantProvider.Get(2), ref gridThreeFirstX, ref gridThreeFirstY, ref gridThreeSecondX, ref gridThreeSecondY, ref gridThreeIndex);
	}

	private void OnGridThreePrevClick(object sender, EventArgs e)
	{
		RefreshSortState(ref gridThree, ref SixthKeyDescendingButton, ref SixthKeyAscendingButton, ref SixthKeyDescendingButton, ref FifthKeyAscendingButton, ref FifthKeyDescendingButton, ConstantProvider.Get(12), ref gridThreeFirstX, ref gridThreeFirstY, ref gridThreeSecondX, ref gridThreeSecondY, ref gridThreeIndex);
	}

	private void OnGridThreeNextClick(object sender, EventArgs e)
	{
		RefreshSortState(ref gridThree, ref FifthKeyAscendingButton, ref SixthKeyAscendingButton, ref SixthKeyDescendingButton, ref FifthKeyAscendingButton, ref FifthKeyDescendingButton, ConstantProvider.Get(13), ref gridThreeFirstX, ref gridThreeFirstY, ref gridThreeSecondX, ref gridThreeSecondY, ref gridThreeIndex);
	}

	private void OnGridThreeLastClick(object sender, EventArgs e)
	{
		RefreshSortState(ref gridThree, ref FifthKeyDescendingButton, ref SixthKeyAscendingButton, ref SixthKeyDescendingButton, ref FifthKeyAscendingButton, ref FifthKeyDescendingButton, ConstantProvider.Get(17), ref gridThreeFirstX, ref gridThreeFirstY, ref gridThreeSecondX, ref gridThreeSecondY, ref gridThreeIndex);
	}

	private void OnGridFourRefreshClick(object sender, EventArgs e)
	{
		ApplyGridSort(ref gridFour, ref EighthKeyAscendingButton, ref EighthKeyDescendingButton, ref SeventhKeyAscendingButton, ref SeventhKeyDescendingButton, ref gridFourFirstX, ref gridFourFirstY, ref gridFourSecondX, ref gridFourSecondY, ref gridFourIndex);
	}

	private void OnGridFourFirstClick(object sender, EventArgs e)
	{
		RefreshSortState(ref gridFour, ref EighthKeyAscendingButton, ref EighthKeyAscendingButton, ref EighthKeyDescendingButton, ref SeventhKeyAscendingButton, ref SeventhKeyDescendingButton, ConstantProvider.Get(2), ref gridFourFirstX, ref gridFourFirstY, ref gridFourSecondX, ref gridFourSecondY, ref gridFourIndex);
	}

	private void OnGridFourPrevClick(object sender, EventArgs e)
	{
		RefreshSortState(ref gridFour, ref EighthKeyDescendingButton, ref EighthKeyAscendingButton, ref EighthKeyDescendingButton, ref SeventhKeyAscendingButton, ref SeventhKeyDescendingButton, ConstantProvider.Get(12), ref gridFourFirstX, ref gridFourFirstY, ref gridFourSecondX, ref gridFourSecondY, ref gridFourIndex);
	}

	private void OnGridFourNextClick(object sender, EventArgs e)
	{
		RefreshSortState(ref gridFour, ref SeventhKeyAscendingButton, ref EighthKeyAscendingButton, ref EighthKeyDescendingButton, ref SeventhKeyAscendingButton, ref SeventhKeyDescendingButton, ConstantProvider.Get(13), ref gridFourFirstX, ref gridFourFirstY, ref gridFourSecondX, ref gridFourSecondY, ref gridFourIndex);
	}

	private void OnGridFourLastClick(object sender, EventArgs e)
	{
		RefreshSortState(ref gridFour, ref SeventhKeyDescendingButton, ref EighthKeyAscendingButton, ref EighthKeyDescendingButton, ref SeventhKeyAscendingButton, ref SeventhKeyDescendingButton, ConstantProvider.Get(17), ref gridFourFirstX, ref gridFourFirstY, ref gridFourSecondX, ref gridFourSecondY, ref gridFourIndex);
	}

	/// <summary>
	/// Each Load handler pairs one grid with its own loader, label and file-name field, which
	/// LoadFileIntoGrid overwrites through ref.
	/// </summary>
	private void OnGridOneLoadClick(object sender, EventArgs e)
	{
		LoadFileIntoGrid(ref gridOneData, ref gridOneLabel, ref gridOne, ref fileNameOne);
	}

	private void OnGridTwoLoadClick(object sender, EventArgs e)
	{
		LoadFileIntoGrid(ref gridTwoData, ref gridTwoLabel, ref gridTwo, ref fileNameTwo);
	}

	private void OnGridThreeLoadClick(object sender, EventArgs e)
	{
		LoadFileIntoGrid(ref gridThreeData, ref gridThreeLabel, ref gridThree, ref fileNameThree);
	}

	private void OnGridFourLoadClick(object sender, EventArgs e)
	{
		LoadFileIntoGrid(ref gridFourData, ref gridFourLabel, ref gridFour, ref fileNameFour);
	}

	/// <summary>
	/// Each check handler pairs a grid with its own file-name field and check box, so an unloaded
	/// grid ignores its box.
	/// </summary>
	private void OnGridOneCheckChanged(object sender, EventArgs e)
	{
		ApplyCheckBoxToGrid(ref gridOne, ref fileNameOne, ref gridOneCheck);
	}

	private void OnGridTwoCheckChanged(object sender, EventArgs e)
	{
		ApplyCheckBoxToGrid(ref gridTwo, ref fileNameTwo, ref gridTwoCheck);
	}

	private void OnGridThreeCheckChanged(object sender, EventArgs e)
	{
		ApplyCheckBoxToGrid(ref gridThree, ref fileNameThree, ref gridThreeCheck);
	}

	private void OnGridFourCheckChanged(object sender, EventArgs e)
	{
		ApplyCheckBoxToGrid(ref gridFour, ref fileNameFour, ref gridFourCheck);
	}

	/// <summary>
	/// Picks an output path and puts it into outputBox after several checks. This handler only
	/// records the path and the exportCancelled flag; it writes no file itself.
	/// </summary>
	private void OnSaveFileClick(object sender, EventArgs e)
	{
		string targetFile = null;

		try
		{
			// Reset on every click, so a flag set by an earlier dialog never carries over. It
			// stays false when the dialog is cancelled.
			exportCancelled = false;

			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			targetFile = saveFileDialog.FileName;

			// The target may not equal selectedFileName. The next check extends this rule to the
			// four grids' files.
			if (StringEquality.AreEqual(selectedFileName, targetFile))
			{
				MessageBox.Show(StringTable.GetString(500487), StringTable.GetString(500264), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.Get(14));
				return;
			}

			// the output file must not be one of the loaded files
			if (StringEquality.AreEqual(fileNameOne, targetFile) || StringEquality.AreEqual(fileNameTwo, targetFile) || StringEquality.AreEqual(fileNameThree, targetFile) || StringEquality.AreEqual(fileNameFour, targetFile))
			{
				MessageBox.Show(StringTable.GetString(500242), StringTable.GetString(500264), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.Get(14));
				return;
			}

			// When the check on the path derived by PathHelper.GetPath succeeds, the user must
			// decide through ConfirmSaveDialog. Otherwise the path is taken as is.
			if (PathExistsChecker.Exists(PathHelper.GetPath(targetFile)))
			{
				DialogResult result = new ConfirmSaveDialog().ShowDialog();

				// The dialog result is compared as an int with three codes. The first empties
				// outputBox and returns. Any result matching none of the three leaves outputBox
				// unchanged.
				if ((int)result == ConstantProvider.Get(2))
				{
					outputBox.Text = "";
					return;
				}

				// Both remaining codes accept the path and differ only in the exportCancelled
				// value they store.
				if ((int)result == ConstantProvider.Get(18))
				{
					exportCancelled = true;
					outputBox.Text = targetFile;
				}
				else if ((int)result == ConstantProvider.Get(19))
				{
					exportCancelled = false;
					outputBox.Text = targetFile;
				}
			}
			else
			{
				outputBox.Text = targetFile;
			}
		}
		catch (Exception ex)
		{
			// Any exception is reported in a message box and leaves exportCancelled as it was set
			// before the failure.
			MessageBox.Show(ExceptionFormatter.Format(ex), StringTable.GetString(500146), MessageBoxButtons.OK, (MessageBoxIcon)ConstantProvider.Get(14));
		}
	}

	/// <summary>
	/// Saves the four grid loaders, then allData, then closes the form. There is no catch, so an
	/// exception from one Save skips the later saves and Close.
	/// </summary>
	private void OnCommitAllClick(object sender, EventArgs e)
	{
		gridOneData.Save();
		gridTwoData.Save();
		gridThreeData.Save();
		gridFourData.Save();
		allData.Save();
		Close();
	}

	/// <summary>
	/// Restores every grid to its starting state. Index 1 points past the hidden header row 0.
	/// </summary>
	private void ResetLayoutState(object sender, EventArgs e)
	{
		gridOneIndex = 1;
		// All four coordinate fields of each grid get the same ConstantProvider.Get(142) value.
		gridOneFirstX = ConstantProvider.Get(142);
		gridOneFirstY = ConstantProvider.Get(142);
		gridOneSecondX = ConstantProvider.Get(142);
		gridOneSecondY = ConstantProvider.Get(142);

		gridTwoIndex = 1;
		gridTwoFirstX = ConstantProvider.Get(142);
		gridTwoFirstY = ConstantProvider.Get(142);
		gridTwoSecondX = ConstantProvider.Get(142);
		gridTwoSecondY = ConstantProvider.Get(142);

		gridThreeIndex = 1;
		gridThreeFirstX = ConstantProvider.Get(142);
		gridThreeFirstY = ConstantProvider.Get(142);
		gridThreeSecondX = ConstantProvider.Get(142);
		gridThreeSecondY = ConstantProvider.Get(142);

		gridFourIndex = 1;
		gridFourFirstX = ConstantProvider.Get(142);
		gridFourFirstY = ConstantProvider.Get(142);
		gridFourSecondX = ConstantProvider.Get(142);
		gridFourSecondY = ConstantProvider.Get(142);

		// Emptying the names lets any file be loaded again and makes ApplyCheckBoxToGrid ignore
		// every grid until a new load.
		fileNameOne = "";
		fileNameTwo = "";
		fileNameThree = "";
		fileNameFour = "";
		// modeCode is reset with the layout state on every call.
		modeCode = 1;
	}
}
