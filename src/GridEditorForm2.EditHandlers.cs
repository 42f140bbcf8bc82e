using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

    internal sealed partial class GridEditorForm2 : Form
    {
        private void ApplyClick(object b, EventArgs d)
        {
            string e = "";
            if (isLoading2)
            {
                return;
            }
            if (SelfInstanceHolder436.IsChecked(FirstModeRadio))
            {
                e = StringTable.GetString(835237);
            }
            else if (SelfInstanceHolder436.IsChecked(SecondModeRadio))
            {
                e = StringTable.GetString(835235);
            }
            ValidateEntry(e, StringTable.GetString(835233), false);
        }

        private void ValidateCodeField(object b, EventArgs d)
        {
            ValidateEntry(SelfInstanceHolder324.GetText(NoteBox), StringTable.GetString(835205), true);
        }

        private void ValidateNameField(object b, EventArgs d)
        {
            ValidateEntry(SelfInstanceHolder324.GetText(LabelBox), StringTable.GetString(835179), true);
        }

        private void ValidateDateField(object b, EventArgs d)
        {
            ValidateEntry(SelfInstanceHolder324.GetText(DetailBox), StringTable.GetString(835155), true);
        }

        private void GridRowValidated(object b, DataGridViewRowEventArgs d)
        {
            int num = checked(CellTypeResolver.GetIndex(EventArgsReader.GetRow(d)) - 1);
            string text = StringJoiner.ConcatThree(StringTable.GetString(835125), IntToString.Convert(ref num), StringTable.GetString(835068));
            if (!Store.OpenConnection(text))
            {
                MessageDisplay.Show(StringTable.GetString(835066), StringTable.GetString(835009), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            CellWriter.SetValue(GridCellAccessor.GetCell(FileGrid2, 0, num), IntToString.Convert(ref Store.LastIndex));
        }

        private void GridRowDeleting(object b, DataGridViewRowCancelEventArgs d)
        {
            if (BoolReader.IsNewRow(RowArgsReader.GetRow(d)))
            {
                return;
            }
            if (ConfirmDialog.Show(StringTable.GetString(835003), StringTable.GetString(834989), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                CancelSetter.SetCancel(d, true);
                return;
            }
            string text = "";
            text = StringTrimmer.Trim(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(FileGrid2, 0, CellTypeResolver.GetIndex(RowArgsReader.GetRow(d))))));
            if (NumberParser2.IsNumericText(text))
            {
                text = StringAppender.Append(StringTable.GetString(834977), text);
                if (!Store.OpenConnection(text))
                {
                    MessageDisplay.Show(StringTable.GetString(834922), StringTable.GetString(834876), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void GridCellEndEdit(object b, DataGridViewCellEventArgs d)
        {
            if (isLoading2)
            {
                return;
            }
            string text = "";
            string text2 = "";
            if (CellValueReader.GetValue(GridCellAccessor.GetCell(FileGrid2, CellArgsReader.GetColumnIndex(d), CellColumnIndexer.GetRowIndex(d))) == null)
            {
                CellWriter.SetValue(GridCellAccessor.GetCell(FileGrid2, CellArgsReader.GetColumnIndex(d), CellColumnIndexer.GetRowIndex(d)), "");
            }
            if (BoolReader.IsNewRow(CellIndexGetter.GetAt(GridRows.GetRows(FileGrid2), CellColumnIndexer.GetRowIndex(d))))
            {
                return;
            }
            text2 = StringTrimmer.Trim(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(FileGrid2, CellArgsReader.GetColumnIndex(d), CellColumnIndexer.GetRowIndex(d)))));
            if (StringComparer2.Check(text2, ""))
            {
                ApplyPlaceholder.Apply(Options, ref text2, StringTable.GetString(834870), 1);
            }
            text2 = StringReplacer.Replace(text2, StringTable.GetString(834860), "");
            text2 = StringReplacer.Replace(text2, StringTable.GetString(834858), "");
            CellWriter.SetValue(GridCellAccessor.GetCell(FileGrid2, CellArgsReader.GetColumnIndex(d), CellColumnIndexer.GetRowIndex(d)), text2);
            if (CellArgsReader.GetColumnIndex(d) == 1)
            {
                text = FormatJoiner.Concat(StringTable.GetString(834856), text2, StringTable.GetString(834785), StringTrimmer.Trim(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(FileGrid2, 0, CellColumnIndexer.GetRowIndex(d))))));
            }
            else if (CellArgsReader.GetColumnIndex(d) == 2)
            {
                text = FormatJoiner.Concat(StringTable.GetString(834764), text2, StringTable.GetString(834785), StringTrimmer.Trim(ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(FileGrid2, 0, CellColumnIndexer.GetRowIndex(d))))));
            }
            if (!Store.OpenConnection(text))
            {
                MessageDisplay.Show(StringTable.GetString(834693), StringTable.GetString(834636), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ModeChanged(object b, EventArgs d)
        {
            RunCopyCommand(ObjectToString.Convert(SelfInstanceHolder428.GetSelectedItem(ModeCombo2)), StringTable.GetString(834630), StringTable.GetString(834592), true);
        }

        private void ValueChanged(object b, EventArgs d)
        {
            RunCopyCommand(SelfInstanceHolder324.GetText(ValueTextBox), StringTable.GetString(834587), StringTable.GetString(832506), true);
        }

        private void TrimValueText(object b, EventArgs d)
        {
            if (StringEquality.AreEqual(StringTrimmer.Trim(SelfInstanceHolder324.GetText(ValueTextBox)), "") && StringLength.Get(SelfInstanceHolder324.GetText(pathBox2)) > 0)
            {
                SelfInstanceHolder302.SetText(ValueTextBox, ShapeSerialization.RightPart(SelfInstanceHolder324.GetText(pathBox2), checked(StringLength.Get(SelfInstanceHolder324.GetText(pathBox2)) - 1)));
            }
        }

        private void DeleteSelectedRow(object b, DataGridViewRowCancelEventArgs d)
        {
            int num = CellTypeResolver.GetIndex(RowArgsReader.GetRow(d));
            string cmdText = "";
            if (BoolReader.IsNewRow(RowArgsReader.GetRow(d)))
            {
                return;
            }
            if (ConfirmDialog.Show(StringTable.GetString(832501), StringTable.GetString(832396), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                CancelSetter.SetCancel(d, true);
            }
            else
            {
                cmdText = StringAppender.Append(StringTable.GetString(832373), ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(columnGridB, 0, num))));
                if (!Store.OpenConnection(cmdText))
                {
                    MessageDisplay.Show(StringTable.GetString(832314), StringTable.GetString(832246), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                cmdText = StringAppender.Append(StringTable.GetString(832240), ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(columnGridB, 0, num))));
                if (!Store.OpenConnection(cmdText))
                {
                    MessageDisplay.Show(StringTable.GetString(832314), StringTable.GetString(832246), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                for (int num2 = 4; num2 < CellTypeResolver.GetIndex(comboColumn); num2 = checked(num2 + 1))
                {
                    if (CellGetter.GetValue(ColumnAccessor.GetAt(ColumnAccess.GetColumns(DetailsGrid), num2)) != null && StringEquality.AreEqual(ObjectToString.Convert(CellGetter.GetValue(ColumnAccessor.GetAt(ColumnAccess.GetColumns(DetailsGrid), num2))), ObjectToString.Convert(CellValueReader.GetValue(GridCellAccessor.GetCell(columnGridB, 0, num)))))
                    {
                        ItemRemover.RemoveAt(ColumnAccess.GetColumns(DetailsGrid), num2);
                        break;
                    }
                }
                RecalculateColumnTotals();
            }
        }

        private void ToggleRetryOption(object b, EventArgs d)
        {
            BuildFlagArgument(SelfInstanceHolder312.IsChecked(ExpandedCheck), StringTable.GetString(832181));
        }

        private void ToggleSkipOption(object b, EventArgs d)
        {
            BuildFlagArgument(SelfInstanceHolder312.IsChecked(VisibleCheck), StringTable.GetString(832151));
        }

        private void ToggleEnableOption(object b, EventArgs d)
        {
            BuildFlagArgument(SelfInstanceHolder312.IsChecked(EnabledCheck), StringTable.GetString(832121));
        }

        private void ImportFile(object b, EventArgs d)
        {
            string CharAt(string line, int position)
            {
                char c = CharAccessor.CharAt(line, position);
                return CharToString.Convert(ref c);
            }

            string Escape(string value)
            {
                return StringReplacer.Replace(value, StringTable.GetString(831915), StringTable.GetString(831913));
            }

            bool flag = false;
            SelfInstanceHolder380.SetFilter(openFileDialog, StringTable.GetFilter(832088));
            if (SelfInstanceHolder322.ShowDialog(openFileDialog) != DialogResult.OK)
            {
                return;
            }
            try
            {
                string text = "";
                StreamReader streamReader = SelfInstanceHolder240.CreateReader(SelfInstanceHolder323.GetFileName(openFileDialog), EncodingProvider.Get());
                string cmdText = StringTable.GetString(832026);
                Options.Loader.OpenConnection(cmdText);
                while ((text = SelfInstanceHolder241.ReadLine(streamReader)) != null)
                {
                    if (StringEquality.AreEqual(ShapeSerialization.SubstringFromStart(text, 4), StringTable.GetString(831988)))
                    {
                        flag = true;
                    }
                    if (flag)
                    {
                        string separator = StringTable.GetString(831971);
                        if (StringEquality.AreEqual(ShapeSerialization.SubstringFromStart(text, 11), StringTable.GetString(831983)))
                        {
                            text = StringAppender.Append(StringTable.GetString(831990), text);
                            string[] fields = new string[13];
                            fields[0] = CharAt(text, 12);
                            fields[1] = CharAt(text, 13);
                            fields[2] = CharAt(text, 14);
                            fields[3] = CharAt(text, 15);
                            fields[4] = StringJoiner2.Join(new string[6] { CharAt(text, 16), CharAt(text, 17), CharAt(text, 18), CharAt(text, 19), separator, CharAt(text, ConstantProvider.Value(51)) });
                            fields[5] = StringJoiner2.Join(new string[6] { CharAt(text, ConstantProvider.Value(20)), CharAt(text, ConstantProvider.Value(30)), CharAt(text, ConstantProvider.Value(95)), CharAt(text, ConstantProvider.Value(54)), separator, CharAt(text, ConstantProvider.Value(97)) });
                            fields[6] = StringJoiner2.Join(new string[6] { CharAt(text, ConstantProvider.Value(31)), CharAt(text, ConstantProvider.Value(96)), CharAt(text, ConstantProvider.Value(53)), CharAt(text, ConstantProvider.Value(34)), separator, CharAt(text, ConstantProvider.Value(111)) });
                            fields[7] = CharAt(text, ConstantProvider.Value(121));
                            fields[8] = CharAt(text, 32);
                            fields[9] = FormatJoiner.Concat(CharAt(text, ConstantProvider.Value(122)), CharAt(text, ConstantProvider.Value(123)), CharAt(text, ConstantProvider.Value(112)), CharAt(text, ConstantProvider.Value(55)));
                            fields[10] = StringJoiner2.Join(new string[5] { CharAt(text, ConstantProvider.Value(124)), CharAt(text, ConstantProvider.Value(113)), CharAt(text, ConstantProvider.Value(125)), CharAt(text, ConstantProvider.Value(126)), CharAt(text, ConstantProvider.Value(127)) });
                            fields[11] = CharAt(text, ConstantProvider.Value(42));
                            fields[12] = CharAt(text, ConstantProvider.Value(128));
                            cmdText = StringJoiner2.Join(new string[15]
                            {
                                StringTable.GetString(831969),
                                StringTrimmer.Trim(Escape(fields[2])),
                                StringTable.GetString(831910),
                                StringTrimmer.Trim(Escape(fields[1])),
                                StringTable.GetString(831879),
                                StringTrimmer.Trim(Escape(fields[12])),
                                StringTable.GetString(831844),
                                StringTrimmer.Trim(Escape(fields[5])),
                                StringTable.GetString(831811),
                                StringTrimmer.Trim(Escape(fields[6])),
                                StringTable.GetString(831780),
                                StringTrimmer.Trim(Escape(fields[4])),
                                StringTable.GetString(831743),
                                StringTrimmer.Trim(Escape(fields[11])),
                                StringTable.GetString(831915)
                            });
                        }
                        else
                        {
                            text = StringAppender.Append(StringTable.GetString(831990), text);
                            string[] parts = new string[3];
                            parts[0] = StringJoiner.ConcatThree(CharAt(text, 12), CharAt(text, 13), CharAt(text, 14));
                            parts[1] = StringJoiner2.Join(new string[5] { CharAt(text, 15), CharAt(text, 16), CharAt(text, 17), separator, CharAt(text, 18) });
                            parts[2] = StringJoiner2.Join(new string[5] { CharAt(text, 19), CharAt(text, ConstantProvider.Value(51)), CharAt(text, ConstantProvider.Value(20)), separator, CharAt(text, ConstantProvider.Value(30)) });
                            cmdText = StringJoiner2.Join(new string[5]
                            {
                                StringTable.GetString(831598),
                                StringTrimmer.Trim(Escape(parts[1])),
                                StringTable.GetString(833534),
                                StringTrimmer.Trim(Escape(parts[2])),
                                StringTable.GetString(833530)
                            });
                        }
                        if (!Options.Loader.OpenConnection(cmdText))
                        {
                            MessageDisplay.Show(StringTable.GetString(831629), StringTable.GetString(831604), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else
                    {
                        string[] array = StringSplitter.Split(text, new char[1] { (char)ConstantProvider.Value(139) });
                        if (StringEquality.AreEqual(ShapeSerialization.SubstringFromStart(text, 1), StringTable.GetString(833527)))
                        {
                            if (array.Length > 9)
                            {
                                cmdText = StringJoiner2.Join(new string[19]
                                {
                                    StringTable.GetString(831969),
                                    Escape(array[1]),
                                    StringTable.GetString(831910),
                                    Escape(array[2]),
                                    StringTable.GetString(831879),
                                    Escape(array[3]),
                                    StringTable.GetString(831844),
                                    Escape(array[4]),
                                    StringTable.GetString(831811),
                                    Escape(array[5]),
                                    StringTable.GetString(831780),
                                    Escape(array[6]),
                                    StringTable.GetString(833525),
                                    Escape(array[7]),
                                    StringTable.GetString(833488),
                                    Escape(array[8]),
                                    StringTable.GetString(833451),
                                    Escape(array[9]),
                                    StringTable.GetString(831915)
                                });
                                if (!Options.Loader.OpenConnection(cmdText))
                                {
                                    MessageDisplay.Show(StringTable.GetString(831629), StringTable.GetString(831604), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                            }
                        }
                        else if (array.Length > 1)
                        {
                            cmdText = StringJoiner2.Join(new string[5]
                            {
                                StringTable.GetString(831598),
                                Escape(array[0]),
                                StringTable.GetString(833534),
                                Escape(array[1]),
                                StringTable.GetString(833530)
                            });
                            if (!Options.Loader.OpenConnection(cmdText))
                            {
                                MessageDisplay.Show(StringTable.GetString(831629), StringTable.GetString(831604), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                    }
                }
                ListRefresher.Release(streamReader);
                LoadFirstItems();
            }
            catch (Exception ex)
            {
                MessageDisplay.Show(StringAppender.Append(StringTable.GetString(833411), ExceptionFormatter.Format(ex)), StringTable.GetString(831604), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
