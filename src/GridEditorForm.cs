/*
 * Loads one record into an editor form and reorders the form's main grid. ValidateAndSave clears
 * the form through ResetFields and asks DataSource.LoadCatalog to fill local lists, tables, images
 * and the settingsTable and lastKey fields, all passed by reference. It then runs those results
 * through lgm, LoadRecords, ApplyPrimaryValues, PopulateSecondaryGrid and ImportRowsFromList, and
 * stops with the same message at the first step that returns false. On success it copies
 * settingsTable values into boxes, builds several display strings, and sets a starting cell in
 * three grids. The sort handlers reorder MainGrid and rewrite a numbering column, and every long
 * handler sets IsBusy on entry and again on each exit path.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class GridEditorForm : Form
{
    /// <summary>
    /// Parameter b is only forwarded to LoadCatalog. The success return at the end uses
    /// ConstantProvider.ohc(3) and every failure return uses ohc(1), which are the same two
    /// constants used for IsBusy on entry and on exit.
    /// </summary>
    internal bool ValidateAndSave(string b)
    {
        // d and e start null and are passed by reference to LoadCatalog. After a successful load,
        // d goes to photoBox and e goes to both previewBox and chartBox.
        Bitmap d = null;
        Bitmap e = null;
        // These lists and tables are outputs of LoadCatalog. n and p later feed lgm for
        // SecondaryGrid and TertiaryGrid, the seven lists feed LoadRecords, and x alone feeds the
        // three fill steps after it.
        ArrayList g = ListFactory2.qcv();
        ArrayList l = ListFactory2.qcv();
        ArrayList m = ListFactory2.qcv();
        Hashtable n = HashtableFactory.qer();
        Hashtable p = HashtableFactory.qer();
        ArrayList r = ListFactory2.qcv();
        ArrayList t = ListFactory2.qcv();
        ArrayList x = ListFactory2.qcv();
        ArrayList y = ListFactory2.qcv();
        string text;
        // num seeds the scale value that LoadCatalog receives by reference. It is stored in the
        // scale field only after the load succeeds, so a failed load leaves scale unchanged.
        float num = ConstantProvider.ohe(142);
        // IsBusy is set here before any work, and each return below sets it again with the other
        // constant.
        IsBusy = ConstantProvider.ohc(3) != 0;
        // Under isDirty, rng runs on the three grids before ResetFields clears them. The
        // LoadCatalog failure branch calls ListDisposer.tgn on the same grids under the same flag.
        if (isDirty)
        {
            SelfInstanceHolder344.rng(SecondaryGrid);
            SelfInstanceHolder344.rng(TertiaryGrid);
            SelfInstanceHolder344.rng(ChildGrid);
        }
        // ResetFields runs before the load. Any box whose settingsTable key is absent therefore
        // keeps the reset value rather than the previous record's text.
        ResetFields();
        SelfInstanceHolder302.rka(AddButton, StringTable.GetString(367455));
        // Many parameters share a type (ArrayList, Hashtable, Bitmap), so a swapped argument still
        // compiles. The order here has to match LoadCatalog's parameter list exactly.
        if (!DataSource.LoadCatalog(ref settingsTable, ref n, ref p, ref g, ref l, ref r, ref t, ref y, ref x, b, ref d, ref e, ref lastKey, ref num, ConstantProvider.ohc(3) != 0, ref m))
        {
            // Only this failure branch calls tgn and resets isDirty. The later failure branches
            // leave isDirty and any grid contents already filled as they are.
            MessageDisplay.qef(StringTable.GetString(367406), StringTable.GetString(367362), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
            if (isDirty)
            {
                ListDisposer.tgn(SecondaryGrid);
                ListDisposer.tgn(TertiaryGrid);
                ListDisposer.tgn(ChildGrid);
            }
            isDirty = ConstantProvider.ohc(3) != 0;
            IsBusy = ConstantProvider.ohc(1) != 0;
            return ConstantProvider.ohc(1) != 0;
        }
        // These fields are set only after LoadCatalog succeeds, from DataSource.Parameters and
        // DataSource.Cache through HashtableCopier.qhj.
        cacheMap = HashtableCopier.qhj(DataSource.Parameters);
        lookupMap = HashtableCopier.qhj(DataSource.Cache);
        scale = num;
        // Each step from here to ImportRowsFromList shows the same message and returns on false.
        // Nothing filled by an earlier step is undone.
        if (!lgm(n, SecondaryGrid))
        {
            MessageDisplay.qef(StringTable.GetString(367406), StringTable.GetString(367362), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
            IsBusy = ConstantProvider.ohc(1) != 0;
            return ConstantProvider.ohc(1) != 0;
        }
        if (!lgm(p, TertiaryGrid))
        {
            MessageDisplay.qef(StringTable.GetString(367406), StringTable.GetString(367362), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
            IsBusy = ConstantProvider.ohc(1) != 0;
            return ConstantProvider.ohc(1) != 0;
        }
        if (!LoadRecords(g, l, r, t, y, x, m))
        {
            MessageDisplay.qef(StringTable.GetString(367406), StringTable.GetString(367362), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
            IsBusy = ConstantProvider.ohc(1) != 0;
            return ConstantProvider.ohc(1) != 0;
        }
        // x passes through three steps in a fixed order: ApplyPrimaryValues, then
        // PopulateSecondaryGrid, then ImportRowsFromList.
        if (!ApplyPrimaryValues(x))
        {
            MessageDisplay.qef(StringTable.GetString(367406), StringTable.GetString(367362), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
            IsBusy = ConstantProvider.ohc(1) != 0;
            return ConstantProvider.ohc(1) != 0;
        }
        if (!PopulateSecondaryGrid(x))
        {
            MessageDisplay.qef(StringTable.GetString(367406), StringTable.GetString(367362), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
            IsBusy = ConstantProvider.ohc(1) != 0;
            return ConstantProvider.ohc(1) != 0;
        }
        if (!ImportRowsFromList(x))
        {
            MessageDisplay.qef(StringTable.GetString(367406), StringTable.GetString(367362), (MessageBoxButtons)ConstantProvider.ohc(1), (MessageBoxIcon)ConstantProvider.ohc(14));
            IsBusy = ConstantProvider.ohc(1) != 0;
            return ConstantProvider.ohc(1) != 0;
        }
        // rwr gets one constant for companyBox, aliasTextBox and nameTextBox, and the other
        // constant for noteTextBox, headerBox and footerBox.
        SelfInstanceHolder466.rwr(companyBox, ConstantProvider.ohc(1) != 0);
        SelfInstanceHolder466.rwr(aliasTextBox, ConstantProvider.ohc(1) != 0);
        SelfInstanceHolder466.rwr(nameTextBox, ConstantProvider.ohc(1) != 0);
        SelfInstanceHolder466.rwr(noteTextBox, ConstantProvider.ohc(3) != 0);
        SelfInstanceHolder466.rwr(headerBox, ConstantProvider.ohc(3) != 0);
        SelfInstanceHolder466.rwr(footerBox, ConstantProvider.ohc(3) != 0);
        ComboIndexSetter.ski(pathComboBox, ConstantProvider.ohc(1));
        // The object returned by rtf for categoryComboBox is passed to rth, and then to rtj
        // together with an empty string.
        SelfInstanceHolder422.rth(SelfInstanceHolder421.rtf(categoryComboBox));
        SelfInstanceHolder423.rtj(SelfInstanceHolder421.rtf(categoryComboBox), string.Empty);
        // previewBox and chartBox are both handed the same bitmap e.
        SelfInstanceHolder522.saz(photoBox, d);
        SelfInstanceHolder522.saz(previewBox, e);
        SelfInstanceHolder522.saz(chartBox, e);
        // keyTextBox receives lastKey as LoadCatalog left it. ResetFields had cleared lastKey
        // before the load.
        SelfInstanceHolder302.rka(keyTextBox, lastKey);
        // roe pairs a box with ListAccessor.tgf(ChildGrid). The same pairing is applied to
        // fourteen more boxes after the settings block.
        SelfInstanceHolder356.roe(keyTextBox, ListAccessor.tgf(ChildGrid));
        // isLocked gets the same constant here and again after the settings block.
        isLocked = ConstantProvider.ohc(1) != 0;
        // The settings block runs only when CollectionCounter.qhv of settingsTable exceeds ohc(1).
        // When it is skipped, every box keeps its reset value, but the code from the roe calls
        // onward still runs.
        if (CollectionCounter.qhv(settingsTable) > ConstantProvider.ohc(1))
        {
            // Each value is read only after KeyChecker.ppa finds its key, so an absent key leaves
            // its box untouched.
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(367356)))
            {
                SelfInstanceHolder302.rka(companyBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(367356))));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(371012)))
            {
                SelfInstanceHolder302.rka(nameTextBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(371012))));
            }
            // Options.DefaultPath is only written while it compares equal to an empty string, so an
            // existing value is never replaced. The trimmed name text is used only for the test;
            // the untrimmed text is what gets stored.
            if (StringEquality.pmg(Options.DefaultPath, ""))
            {
                if (StringComparer2.pho(StringTrimmer.pmy(SelfInstanceHolder324.rls(nameTextBox)), ""))
                {
                    Options.DefaultPath = SelfInstanceHolder324.rls(nameTextBox);
                }
            }
            // Options.FirstHint is the fallback when the name box did not supply a value.
            if (StringEquality.pmg(Options.DefaultPath, ""))
            {
                Options.DefaultPath = Options.FirstHint;
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(370992)))
            {
                SelfInstanceHolder302.rka(noteTextBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370992))));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(370966)))
            {
                // Only key 370966 is checked. The other two keys joined into countryBox are read
                // whether or not they are present.
                SelfInstanceHolder302.rka(countryBox, StringJoiner.ConcatThree(ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370966))), ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370956))), ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370942)))));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(370929)))
            {
                SelfInstanceHolder302.rka(addressBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370929))));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(370914)))
            {
                SelfInstanceHolder302.rka(contactTextBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370914))));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(370899)))
            {
                SelfInstanceHolder302.rka(cityBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370899))));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(370882)))
            {
                SelfInstanceHolder302.rka(emailTextBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370882))));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(370847)))
            {
                SelfInstanceHolder302.rka(cityTextBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370847))));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(370831)))
            {
                SelfInstanceHolder302.rka(regionTextBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370831))));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(370819)))
            {
                SelfInstanceHolder302.rka(bodyBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370819))));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(370805)))
            {
                SelfInstanceHolder302.rka(codeTextBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370805))));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(370794)))
            {
                // These two values go to Options members rather than to a box on this form.
                Options.dmp = ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370794)));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(370777)))
            {
                Options.dmo = ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370777)));
            }
            // codeBox gets this base string alone unless all seven keys below are present. With
            // all seven present, three joined groups are appended to it.
            text = StringTable.GetString(370758);
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(370743))
                && KeyChecker.ppa(settingsTable, StringTable.GetString(370735))
                && KeyChecker.ppa(settingsTable, StringTable.GetString(370722))
                && KeyChecker.ppa(settingsTable, StringTable.GetString(370698))
                && KeyChecker.ppa(settingsTable, StringTable.GetString(372733))
                && KeyChecker.ppa(settingsTable, StringTable.GetString(372722))
                && KeyChecker.ppa(settingsTable, StringTable.GetString(372710)))
            {
                // Each pke call puts the current text first in its array, so the three groups
                // build up in order onto the base string.
                text = StringJoiner2.pke(new string[]
                {
                    text,
                    StringTable.GetString(372684),
                    ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370743))),
                    StringTable.GetString(372674),
                    ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370735))),
                    StringTable.GetString(372655),
                    ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370722))),
                    StringTable.GetString(372644)
                });
                text = StringJoiner2.pke(new string[]
                {
                    text,
                    StringTable.GetString(372641),
                    ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370698))),
                    StringTable.GetString(372655),
                    ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(372733))),
                    StringTable.GetString(372644)
                });
                text = StringJoiner2.pke(new string[]
                {
                    text,
                    StringTable.GetString(375693),
                    ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(372722))),
                    StringTable.GetString(388722),
                    ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(372710)))
                });
            }
            SelfInstanceHolder302.rka(codeBox, text);
            // outputTextBox is built in order from a base string, the header text, a script
            // segment, one closing piece, a fixed piece, and up to five label-value-suffix
            // segments.
            text = StringTable.GetString(388677);
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(388671)))
            {
                SelfInstanceHolder302.rka(headerTextBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(388671))));
                // The appended value is read back from headerTextBox through rls, not from
                // settingsTable. Any change the box makes to its text therefore carries into the
                // output.
                text = StringAppender.ovq(text, SelfInstanceHolder324.rls(headerTextBox));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(388640)))
            {
                SelfInstanceHolder302.rka(scriptTextBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(388640))));
                text = FormatJoiner.phc(text, StringTable.GetString(388602), SelfInstanceHolder324.rls(scriptTextBox), StringTable.GetString(372644));
            }
            // The closing piece is added once when either key is present. For example, with only
            // 388640 present, text becomes base, then the script segment, then this piece.
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(388671)) || KeyChecker.ppa(settingsTable, StringTable.GetString(388640)))
            {
                text = StringAppender.ovq(text, StringTable.GetString(388598));
            }
            text = StringAppender.ovq(text, StringTable.GetString(388569));
            // Each of the five optional segments below fills its box first and then appends that
            // box's text between a fixed label and suffix.
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(388525)))
            {
                SelfInstanceHolder302.rka(formatTextBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(388525))));
                text = FormatJoiner.phc(text, StringTable.GetString(388469), SelfInstanceHolder324.rls(formatTextBox), StringTable.GetString(388722));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(388378)))
            {
                SelfInstanceHolder302.rka(prefixTextBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(388378))));
                text = FormatJoiner.phc(text, StringTable.GetString(388354), SelfInstanceHolder324.rls(prefixTextBox), StringTable.GetString(388722));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(388132)))
            {
                SelfInstanceHolder302.rka(footerTextBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(388132))));
                text = FormatJoiner.phc(text, StringTable.GetString(385741), SelfInstanceHolder324.rls(footerTextBox), StringTable.GetString(388722));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(385734)))
            {
                SelfInstanceHolder302.rka(middleNameTextBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(385734))));
                text = FormatJoiner.phc(text, StringTable.GetString(385601), SelfInstanceHolder324.rls(middleNameTextBox), StringTable.GetString(388722));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(385581)))
            {
                SelfInstanceHolder302.rka(maxBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(385581))));
                text = FormatJoiner.phc(text, StringTable.GetString(385529), SelfInstanceHolder324.rls(maxBox), StringTable.GetString(388722));
            }
            // outputTextBox gets text even when none of the optional keys were present. In that
            // case it receives just the base string and the two fixed pieces.
            SelfInstanceHolder302.rka(outputTextBox, text);
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(385523)))
            {
                // infoTextBox gets a fixed prefix followed by the stored value.
                SelfInstanceHolder302.rka(infoTextBox, StringAppender.ovq(StringTable.GetString(334931), ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(385523)))));
            }
            // These three keys are read without a presence check. They are the same three keys
            // that were joined into countryBox above.
            SelfInstanceHolder434.ruf(pathComboBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370966))));
            SelfInstanceHolder434.ruf(categoryComboBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370956))));
            SelfInstanceHolder302.rka(emailBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(370942))));
            // text2 and text4 stay null when ppc returns null and are passed to phc as they are.
            object obj = HashtableReader.ppc(settingsTable, StringTable.GetString(334908));
            string text2 = obj == null ? null : ObjectToString.ovo(obj);
            string text3 = StringTable.GetString(372655);
            object obj3 = HashtableReader.ppc(settingsTable, StringTable.GetString(334865));
            string text4 = obj3 == null ? null : ObjectToString.ovo(obj3);
            text = FormatJoiner.phc(text2, text3, text4, StringTable.GetString(372644));
            // The joined string is written to the TertiaryGrid cell selected by ohc(19) and
            // ohc(1).
            CellWriter.sga(GridCellAccessor.qkb(TertiaryGrid, ConstantProvider.ohc(19), ConstantProvider.ohc(1)), text);
            // This check tests the value for null instead of calling KeyChecker.ppa. A key that is
            // present but holds null is skipped as well.
            if (HashtableReader.ppc(settingsTable, StringTable.GetString(336550)) != null)
            {
                SelfInstanceHolder302.rka(aliasTextBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(336550))));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(336411)))
            {
                SelfInstanceHolder302.rka(footerBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(336411))));
            }
            if (KeyChecker.ppa(settingsTable, StringTable.GetString(336352)))
            {
                SelfInstanceHolder302.rka(headerBox, ObjectToString.ovo(HashtableReader.ppc(settingsTable, StringTable.GetString(336352))));
            }
        }
        // These calls run whether or not the settings block above executed.
        SelfInstanceHolder356.roe(countryBox, ListAccessor.tgf(ChildGrid));
        SelfInstanceHolder356.roe(addressBox, ListAccessor.tgf(ChildGrid));
        SelfInstanceHolder356.roe(contactTextBox, ListAccessor.tgf(ChildGrid));
        SelfInstanceHolder356.roe(cityBox, ListAccessor.tgf(ChildGrid));
        SelfInstanceHolder356.roe(emailTextBox, ListAccessor.tgf(ChildGrid));
        SelfInstanceHolder356.roe(cityTextBox, ListAccessor.tgf(ChildGrid));
        SelfInstanceHolder356.roe(regionTextBox, ListAccessor.tgf(ChildGrid));
        SelfInstanceHolder356.roe(bodyBox, ListAccessor.tgf(ChildGrid));
        SelfInstanceHolder356.roe(nameTextBox, ListAccessor.tgf(ChildGrid));
        SelfInstanceHolder356.roe(noteTextBox, ListAccessor.tgf(ChildGrid));
        SelfInstanceHolder356.roe(aliasTextBox, ListAccessor.tgf(ChildGrid));
        SelfInstanceHolder356.roe(companyBox, ListAccessor.tgf(ChildGrid));
        SelfInstanceHolder356.roe(headerBox, ListAccessor.tgf(ChildGrid));
        SelfInstanceHolder356.roe(footerBox, ListAccessor.tgf(ChildGrid));
        isLocked = ConstantProvider.ohc(1) != 0;
        // Each of the three grids is pointed at its cell at (ohc(1), ohc(1)). tgl is then called
        // on the resulting current row of each grid.
        CellValueSetter.tgh(ChildGrid, GridCellAccessor.qkb(ChildGrid, ConstantProvider.ohc(1), ConstantProvider.ohc(1)));
        CellValueSetter.tgh(SecondaryGrid, GridCellAccessor.qkb(SecondaryGrid, ConstantProvider.ohc(1), ConstantProvider.ohc(1)));
        CellValueSetter.tgh(TertiaryGrid, GridCellAccessor.qkb(TertiaryGrid, ConstantProvider.ohc(1), ConstantProvider.ohc(1)));
        ListEnabler.tgl(CurrentRowGetter.tgj(ChildGrid), ConstantProvider.ohc(1) != 0);
        ListEnabler.tgl(CurrentRowGetter.tgj(SecondaryGrid), ConstantProvider.ohc(1) != 0);
        ListEnabler.tgl(CurrentRowGetter.tgj(TertiaryGrid), ConstantProvider.ohc(1) != 0);
        IsBusy = ConstantProvider.ohc(1) != 0;
        // Reached only when the load and all five fill steps succeeded.
        return ConstantProvider.ohc(3) != 0;
    }

    /// <summary>
    /// Calls rkc on chartBox with ohc(1); ClearSignatureBox calls it with ohc(3).
    /// </summary>
    private void ShowSignatureBox(object b, EventArgs d)
    {
        SelfInstanceHolder303.rkc(chartBox, ConstantProvider.ohc(1) != 0);
    }

    /// <summary>
    /// stg runs on chartBox before rkc, so whatever stg does happens before the state change.
    /// </summary>
    private void ClearSignatureBox(object b, EventArgs d)
    {
        ActionRunnerE.stg(chartBox);
        SelfInstanceHolder303.rkc(chartBox, ConstantProvider.ohc(3) != 0);
    }

    /// <summary>
    /// Empties settingsTable, the three images, lastKey and the text boxes, then resets grid rows
    /// and the six column arrays. ValidateAndSave calls it before every load.
    /// </summary>
    private void ResetFields()
    {
        Bitmap b = null;
        HashtableClearer.qev(settingsTable);
        SelfInstanceHolder522.saz(photoBox, b);
        SelfInstanceHolder522.saz(previewBox, b);
        SelfInstanceHolder522.saz(chartBox, b);
        // lastKey is cleared together with keyTextBox. The next value comes only from
        // LoadCatalog's ref parameter.
        SelfInstanceHolder302.rka(keyTextBox, "");
        lastKey = "";
        SelfInstanceHolder302.rka(companyBox, "");
        SelfInstanceHolder302.rka(nameTextBox, "");
        SelfInstanceHolder302.rka(noteTextBox, "");
        SelfInstanceHolder302.rka(countryBox, "");
        SelfInstanceHolder302.rka(addressBox, "");
        SelfInstanceHolder302.rka(contactTextBox, "");
        SelfInstanceHolder302.rka(cityBox, "");
        SelfInstanceHolder302.rka(emailTextBox, "");
        SelfInstanceHolder302.rka(cityTextBox, "");
        SelfInstanceHolder302.rka(regionTextBox, "");
        SelfInstanceHolder302.rka(bodyBox, "");
        SelfInstanceHolder302.rka(codeBox, "");
        SelfInstanceHolder302.rka(outputTextBox, "");
        SelfInstanceHolder302.rka(aliasTextBox, "");
        SelfInstanceHolder302.rka(headerBox, "");
        SelfInstanceHolder302.rka(footerBox, "");
        // The first three grids get both tfx and ResetRows. historyGrid, detailsDataGrid and
        // historyDataGrid only get tfx.
        ColumnReset.tfx(GridRows.qjt(SecondaryGrid));
        SecondaryGrid.ResetRows();
        ColumnReset.tfx(GridRows.qjt(TertiaryGrid));
        TertiaryGrid.ResetRows();
        ColumnReset.tfx(GridRows.qjt(ChildGrid));
        ChildGrid.ResetRows();
        ColumnReset.tfx(GridRows.qjt(historyGrid));
        ColumnReset.tfx(GridRows.qjt(detailsDataGrid));
        ColumnReset.tfx(GridRows.qjt(historyDataGrid));
        // Each array loop starts at ohc(1) and steps by ohc(3), so which elements get reset
        // depends on those two constants. The checked addition throws OverflowException instead of
        // wrapping.
        for (int d = ConstantProvider.ohc(1); d < columnWidths.Length; d = checked(d + ConstantProvider.ohc(3)))
        {
            columnWidths[d] = ConstantProvider.ohc(1);
        }
        for (int e = ConstantProvider.ohc(1); e < columnFlags.Length; e = checked(e + ConstantProvider.ohc(3)))
        {
            columnFlags[e] = ConstantProvider.ohc(1);
        }
        for (int g = ConstantProvider.ohc(1); g < fieldNames.Length; g = checked(g + ConstantProvider.ohc(3)))
        {
            // fieldNames, columnLabels, fieldTags and fieldFormats are all filled with the same
            // string 427078.
            fieldNames[g] = StringTable.GetString(427078);
        }
        for (int l = ConstantProvider.ohc(1); l < columnLabels.Length; l = checked(l + ConstantProvider.ohc(3)))
        {
            columnLabels[l] = StringTable.GetString(427078);
        }
        for (int m = ConstantProvider.ohc(1); m < fieldTags.Length; m = checked(m + ConstantProvider.ohc(3)))
        {
            fieldTags[m] = StringTable.GetString(427078);
        }
        for (int n = ConstantProvider.ohc(1); n < fieldFormats.Length; n = checked(n + ConstantProvider.ohc(3)))
        {
            fieldFormats[n] = StringTable.GetString(427078);
        }
        isLocked = ConstantProvider.ohc(1) != 0;
    }

    /// <summary>
    /// Does no work itself; it only calls lfj.
    /// </summary>
    private void RefreshItems(object b, EventArgs d)
    {
        lfj();
    }

    /// <summary>
    /// Sorts MainGrid on one column and then rewrites a numbering column, with IsBusy set from the
    /// start until the numbering is done.
    /// </summary>
    private void SortItemsAscending(object b, EventArgs d)
    {
        IsBusy = ConstantProvider.ohc(3) != 0;
        // Returns early without sorting when ColumnEnd.ten of MainGrid's rows is at most ohc(3).
        // IsBusy is restored before that return.
        if (ColumnEnd.ten(GridRows.qjt(MainGrid)) <= ConstantProvider.ohc(3))
        {
            IsBusy = ConstantProvider.ohc(1) != 0;
            return;
        }
        // Passes PreviousButton by reference with ohc(2); the descending handler passes NextButton
        // with ohc(12).
        lga(ref PreviousButton, ConstantProvider.ohc(2));
        // The sort column comes from ColumnAccessor.shk at index ohc(3) of MainGrid's columns.
        GridSorter.tgp(MainGrid, ColumnAccessor.shk(ColumnAccess.ssi(MainGrid), ConstantProvider.ohc(3)), (ListSortDirection)ConstantProvider.ohc(1));
        // The upper bound is recomputed on every pass and stops one ohc(3) step short of ten's
        // value. The checked arithmetic throws OverflowException on overflow.
        for (int e = ConstantProvider.ohc(3); e < checked(ColumnEnd.ten(GridRows.qjt(MainGrid)) - ConstantProvider.ohc(3)); e = checked(e + ConstantProvider.ohc(3)))
        {
            // The test reads a fixed cell that does not depend on e. The same branch is therefore
            // taken on every pass, and it decides whether numbers land at index e minus ohc(3) or
            // at e.
            if (StringComparer2.pho(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(MainGrid, ConstantProvider.ohc(3), ConstantProvider.ohc(1)))), ""))
            {
                // e is passed by reference to pvz, so the value written is the one pvz formats
                // from e.
                CellWriter.sga(GridCellAccessor.qkb(MainGrid, ConstantProvider.ohc(1), checked(e - ConstantProvider.ohc(3))), IntToString.pvz(ref e));
            }
            else
            {
                CellWriter.sga(GridCellAccessor.qkb(MainGrid, ConstantProvider.ohc(1), e), IntToString.pvz(ref e));
            }
        }
        // Restores IsBusy only after every cell has been renumbered.
        IsBusy = ConstantProvider.ohc(1) != 0;
    }

    /// <summary>
    /// Sorts the other way from SortItemsAscending; the renumbering below matches it; keep the two in step.
    /// </summary>
    private void SortItemsDescending(object b, EventArgs d)
    {
        // Uses the same busy flag and early-return threshold as SortItemsAscending.
        IsBusy = ConstantProvider.ohc(3) != 0;
        if (ColumnEnd.ten(GridRows.qjt(MainGrid)) <= ConstantProvider.ohc(3))
        {
            IsBusy = ConstantProvider.ohc(1) != 0;
            return;
        }
        // Passes NextButton and ohc(12) where the ascending handler passes PreviousButton and
        // ohc(2).
        lga(ref NextButton, ConstantProvider.ohc(12));
        // Sorts the same column as the ascending handler; only the ListSortDirection cast and the
        // lga arguments differ between the two.
        GridSorter.tgp(MainGrid, ColumnAccessor.shk(ColumnAccess.ssi(MainGrid), ConstantProvider.ohc(3)), (ListSortDirection)ConstantProvider.ohc(3));
        for (int e = ConstantProvider.ohc(3); e < checked(ColumnEnd.ten(GridRows.qjt(MainGrid)) - ConstantProvider.ohc(3)); e = checked(e + ConstantProvider.ohc(3)))
        {
            // Like the ascending loop, this tests one fixed cell on every pass rather than a cell
            // indexed by e.
            if (StringComparer2.pho(ObjectToString.ovo(CellValueReader.qjz(GridCellAccessor.qkb(MainGrid, ConstantProvider.ohc(3), ConstantProvider.ohc(1)))), ""))
            {
                CellWriter.sga(GridCellAccessor.qkb(MainGrid, ConstantProvider.ohc(1), checked(e - ConstantProvider.ohc(3))), IntToString.pvz(ref e));
            }
            else
            {
                CellWriter.sga(GridCellAccessor.qkb(MainGrid, ConstantProvider.ohc(1), e), IntToString.pvz(ref e));
            }
        }
        // Restores IsBusy once the renumbering loop ends.
        IsBusy = ConstantProvider.ohc(1) != 0;
    }
}
