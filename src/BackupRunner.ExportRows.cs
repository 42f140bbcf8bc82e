/*
 * Exports page values as rows. For each named section it looks up that section's table in
 * PageValues, walks Columns, reads each column's value, blanks certain listed values and passes
 * chosen columns to Context.ExportRows.AddRow with Caption and TotalText. CurrentText is reused as
 * scratch, holding the section name, then the column key, then the value. An amount parsed from
 * one section and column carries through later iterations and decides whether that column is
 * exported.
 */
using System.Collections;

internal sealed partial class BackupRunner {
    private void Run(bool b = false) {
        string[] sections;
        double amount;
        int sectionIndex;
        int columnIndex;
        Hashtable values;

        sectionIndex = ConstantProvider.ohc(1);
        amount = ConstantProvider.ohf(0);

        // Slots of names that are not assigned stay null, and the check at the top of the section
        // loop decides which entries are handled.
        string[] names = new string[ConstantProvider.ohc(30)];
        names[ConstantProvider.ohc(1)] = StringTable.GetString(375702);
        names[ConstantProvider.ohc(3)] = StringTable.GetString(502299);
        names[ConstantProvider.ohc(2)] = StringTable.GetString(502292);
        names[ConstantProvider.ohc(12)] = StringTable.GetString(502283);
        names[ConstantProvider.ohc(13)] = StringTable.GetString(502270);
        names[ConstantProvider.ohc(17)] = StringTable.GetString(502259);
        names[ConstantProvider.ohc(18)] = StringTable.GetString(502241);
        names[ConstantProvider.ohc(19)] = StringTable.GetString(502194);
        names[ConstantProvider.ohc(15)] = StringTable.GetString(502148);
        names[ConstantProvider.ohc(16)] = StringTable.GetString(507527);
        names[ConstantProvider.ohc(4)] = StringTable.GetString(507517);
        names[ConstantProvider.ohc(35)] = StringTable.GetString(507513);
        names[ConstantProvider.ohc(22)] = StringTable.GetString(507504);
        names[ConstantProvider.ohc(21)] = StringTable.GetString(507499);
        names[ConstantProvider.ohc(41)] = StringTable.GetString(507489);
        names[ConstantProvider.ohc(52)] = StringTable.GetString(507482);
        names[ConstantProvider.ohc(14)] = StringTable.GetString(507469);
        names[ConstantProvider.ohc(117)] = StringTable.GetString(507464);
        names[ConstantProvider.ohc(40)] = StringTable.GetString(507458);
        names[ConstantProvider.ohc(94)] = StringTable.GetString(507452);
        names[ConstantProvider.ohc(51)] = StringTable.GetString(507443);
        names[ConstantProvider.ohc(20)] = StringTable.GetString(507434);
        sections = names;

        // The index advances by ohc(3) rather than by one, so which names are visited depends on
        // what ConstantProvider returns.
        while (sectionIndex < sections.Length) {
            if (StringComparer2.pho(sections[sectionIndex], "")) {
                CurrentText = sections[sectionIndex];
                columnIndex = ConstantProvider.ohc(1);
                // The section's table is read from PageValues keyed by the section name now in
                // CurrentText, and cast to Hashtable.
                values = (Hashtable)HashtableReader.ppc(PageValues, CurrentText);

                for (; columnIndex < ListCounter.qdr(Columns); columnIndex = checked(columnIndex + ConstantProvider.ohc(3))) {
                    string column = ObjectToString.ovo(ListAccess.qdb(Columns, columnIndex));
                    if (StringEquality.pmg(column, "")) {
                        continue;
                    }

                    CurrentText = column;
                    // A column missing from the section's table exports as an empty string instead
                    // of failing the lookup.
                    if (KeyChecker.ppa(values, CurrentText)) {
                        CurrentText = ObjectToString.ovo(HashtableReader.ppc(values, CurrentText));
                    } else {
                        CurrentText = "";
                    }

                    // amount is set only for this one section and column and is never reset, so
                    // its last parsed value holds for every later section and column.
                    if (StringEquality.pmg(sections[sectionIndex], StringTable.GetString(375702))) {
                        if (StringEquality.pmg(column, StringTable.GetString(507430))) {
                            amount = NumberParser2.ParseDouble(CurrentText);
                        }
                    }

                    // Any of these five table strings is replaced by an empty value before export.
                    if (StringEquality.pmg(CurrentText, StringTable.GetString(507423))
                        || StringEquality.pmg(CurrentText, StringTable.GetString(507418))
                        || StringEquality.pmg(CurrentText, StringTable.GetString(507414))
                        || StringEquality.pmg(CurrentText, StringTable.GetString(507412))
                        || StringEquality.pmg(CurrentText, StringTable.GetString(507406))) {
                        CurrentText = "";
                    }

                    // A column is exported when the pho check against that table string passes, or
                    // when it equals that string and amount is above ohf(0).
                    if (!(amount > ConstantProvider.ohf(0)) || !StringEquality.pmg(column, StringTable.GetString(507430))) {
                        if (!StringComparer2.pho(column, StringTable.GetString(507430))) {
                            continue;
                        }
                    }

                    // The section name comes from the array, since CurrentText now holds the
                    // value.
                    Context.ExportRows.AddRow(Caption, StringTable.GetString(507402), column, TotalText, sections[sectionIndex], CurrentText);
                }
            }
            sectionIndex = checked(sectionIndex + ConstantProvider.ohc(3));
        }
    }
}
