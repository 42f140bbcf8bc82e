/*
 * Computes an integer for an amount and a key: two filter checks can end the work early with zero;
 * otherwise the amount chooses one of 24 delimited rows fetched from StringTable and the key
 * chooses a field in that row, which is parsed as an integer. ParseFields drives the flow. It
 * calls MatchesFilter or MatchesExtended depending on the normalized key, and ClassifyToken to
 * turn the key into a column index. Both matchers test their arguments against the list that
 * GetTags returns for the same range, and ClassifyToken can depend on the shared
 * Context.ReportMode.
 */
using System.Collections.Generic;

internal sealed partial class CultureTags {

    /// <summary>
    /// Returns 0 when a filter matches or when either index falls outside the table. Otherwise it
    /// returns the parsed field at row GetRowIndex(amount, true) and column ClassifyToken(key). The
    /// parameters first, second and third are only passed along to the matchers.
    /// </summary>
    internal int ParseFields(double amount, string key, string first = "", string second = "", string third = "", string fourth = "", string fifth = "", string sixth = "", string seventh = "", string category = "", int rangeStart = 0, int rangeEnd = 0) {
        int result = 0;
        int rowIndex = 0;
        int columnIndex = 0;
        List<string> rows = new List<string>();
        // Arguments are passed by position: fourth becomes primary, fifth becomes secondary and
        // seventh becomes code, while sixth is skipped here.
        if (NormalizeCulture(key) == StringTable.GetString(150398)
                && MatchesFilter(first, second, third, fourth, fifth, seventh, rangeStart, rangeEnd)) {
            return 0;
        }
        if (NormalizeCulture(key) == StringTable.GetString(154975)) {
            // The extended check runs only for one of the three listed categories. It receives
            // fourth, fifth and sixth as primary, secondary and tertiary.
            if ((category == StringTable.GetString(152542)
                        || category == StringTable.GetString(152519)
                        || category == StringTable.GetString(152514))
                        && MatchesExtended(first, second, third, fourth, fifth, sixth, category, rangeStart, rangeEnd)) {
                return 0;
            }
        }
        // The column comes from ClassifyToken, which returns 0 for an unrecognized key, so such a
        // key reads the first field of the chosen row.
        rowIndex = GetRowIndex(amount, true);
        columnIndex = ClassifyToken(key);
        // The order of these 24 additions fixes which row each rowIndex selects; index 0 is the
        // first string added.
        rows.Add(StringTable.GetString(152331));
        rows.Add(StringTable.GetString(158142));
        rows.Add(StringTable.GetString(158058));
        rows.Add(StringTable.GetString(158312));
        rows.Add(StringTable.GetString(158227));
        rows.Add(StringTable.GetString(152682));
        rows.Add(StringTable.GetString(152587));
        rows.Add(StringTable.GetString(153395));
        rows.Add(StringTable.GetString(153307));
        rows.Add(StringTable.GetString(158510));
        rows.Add(StringTable.GetString(158404));
        rows.Add(StringTable.GetString(153034));
        rows.Add(StringTable.GetString(152948));
        rows.Add(StringTable.GetString(152503));
        rows.Add(StringTable.GetString(152417));
        rows.Add(StringTable.GetString(157973));
        rows.Add(StringTable.GetString(157881));
        rows.Add(StringTable.GetString(152860));
        rows.Add(StringTable.GetString(152768));
        rows.Add(StringTable.GetString(153206));
        rows.Add(StringTable.GetString(153120));
        rows.Add(StringTable.GetString(152178));
        rows.Add(StringTable.GetString(152089));
        rows.Add(StringTable.GetString(152264));
        // Any rowIndex of 24 or more returns 0 instead of indexing past the list.
        if (rows.Count <= rowIndex) {
            return result;
        }
        string row = rows[rowIndex];
        // Each row is split on a single separator character, so a row with n separators yields n +
        // 1 fields.
        char[] separators = new char[1];
        separators[0] = (char)ConstantProvider.GetValue(115);
        string[] fields = row.Split(separators);
        // For example, columnIndex 3 on a row that splits into 3 fields (indices 0 to 2) returns 0
        // instead of throwing.
        if (fields.Length <= columnIndex) {
            return result;
        }
        result = NumberParser2.ParseInt(fields[columnIndex]);
        return result;
    }

    /// <summary>
    /// Treats a value as unset when it is empty or equals the sentinel string 157710. When both
    /// primary and secondary are unset, the result depends only on code. Otherwise, any value
    /// outside the two recognized strings matches at once. A recognized value matches only when the
    /// tags contain it or the shared string 157700.
    /// </summary>
    internal bool MatchesFilter(string first, string second, string third, string primary, string secondary, string code, int rangeStart, int rangeEnd) {
        List<string> tags = null;
        tags = GetTags(rangeStart, rangeEnd);
        bool primarySet = primary != "" && primary != StringTable.GetString(157710);
        bool secondarySet = secondary != "" && secondary != StringTable.GetString(157710);
        // With no primary or secondary filter, code matches either the one fixed string or any
        // entry in the tags list.
        if (!primarySet && !secondarySet) {
            if (code == StringTable.GetString(157706)) {
                return true;
            }
            if (tags.Contains(code)) {
                return true;
            }
            return false;
        }
        // An unset primary skips this test, so a set secondary still reaches its own check below.
        if (primary != StringTable.GetString(157704)
                    && primary != StringTable.GetString(157702)
                    && primary != ""
                    && primary != StringTable.GetString(157710)) {
            return true;
        }
        if (secondary != StringTable.GetString(157704)
                    && secondary != StringTable.GetString(157702)
                    && secondary != ""
                    && secondary != StringTable.GetString(157710)) {
            return true;
        }
        // From here each value is one of the two recognized strings, or unset. Each recognized
        // value is accepted when the tags list has that exact string or the string 157700, which
        // both share.
        if (primary == StringTable.GetString(157704)) {
            if (tags.Contains(StringTable.GetString(157704))
                        || tags.Contains(StringTable.GetString(157700))) {
                return true;
            }
        }
        if (primary == StringTable.GetString(157702)) {
            if (tags.Contains(StringTable.GetString(157700))
                        || tags.Contains(StringTable.GetString(157702))) {
                return true;
            }
        }
        if (secondary == StringTable.GetString(157704)) {
            if (tags.Contains(StringTable.GetString(157704))
                        || tags.Contains(StringTable.GetString(157700))) {
                return true;
            }
        }
        if (secondary == StringTable.GetString(157702)) {
            if (tags.Contains(StringTable.GetString(157700))
                        || tags.Contains(StringTable.GetString(157702))) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Follows the same scheme as MatchesFilter, but over three values and a different string set.
    /// Empty values and the string 159648 count as unset. Any other value outside 159655 and 159650
    /// matches at once. Those two recognized values need a tag equal to themselves or to 159646.
    /// There is no branch for all values being unset; that case returns false.
    /// </summary>
    internal bool MatchesExtended(string first, string second, string third, string primary, string secondary, string tertiary, string category, int rangeStart, int rangeEnd) {
        List<string> tags = null;
        tags = GetTags(rangeStart, rangeEnd);
        if (primary != StringTable.GetString(159655)
                    && primary != StringTable.GetString(159650)
                    && primary != ""
                    && primary != StringTable.GetString(159648)) {
            return true;
        }
        if (secondary != StringTable.GetString(159655)
                    && secondary != StringTable.GetString(159650)
                    && secondary != ""
                    && secondary != StringTable.GetString(159648)) {
            return true;
        }
        if (tertiary != StringTable.GetString(159655)
                    && tertiary != StringTable.GetString(159650)
                    && tertiary != ""
                    && tertiary != StringTable.GetString(159648)) {
            return true;
        }
        // These checks apply in turn to primary, secondary and tertiary; the first success returns
        // true.
        if (primary == StringTable.GetString(159655)) {
            if (tags.Contains(StringTable.GetString(159655))
                        || tags.Contains(StringTable.GetString(159646))) {
                return true;
            }
        }
        if (primary == StringTable.GetString(159650)) {
            if (tags.Contains(StringTable.GetString(159646))
                        || tags.Contains(StringTable.GetString(159650))) {
                return true;
            }
        }
        if (secondary == StringTable.GetString(159655)) {
            if (tags.Contains(StringTable.GetString(159655))
                        || tags.Contains(StringTable.GetString(159646))) {
                return true;
            }
        }
        if (secondary == StringTable.GetString(159650)) {
            if (tags.Contains(StringTable.GetString(159646))
                        || tags.Contains(StringTable.GetString(159650))) {
                return true;
            }
        }
        if (tertiary == StringTable.GetString(159655)) {
            if (tags.Contains(StringTable.GetString(159655))
                        || tags.Contains(StringTable.GetString(159646))) {
                return true;
            }
        }
        if (tertiary == StringTable.GetString(159650)) {
            if (tags.Contains(StringTable.GetString(159646))
                        || tags.Contains(StringTable.GetString(159650))) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Maps a normalized token to a column index for ParseFields. A null key, or a key matching no
    /// branch, gives 0.
    /// </summary>
    internal int ClassifyToken(string token) {
        int kind = 0;
        string key = NormalizeCulture(token);
        if (key != null) {
            // A one-character key is classified by its offset from a base character supplied by
            // ConstantProvider.
            if (key.Length == 1) {
                char letter = key[0];
                // Offsets 5, 7, 8 and 9, negative offsets, and offsets above 10 are not listed as
                // cases, so they fall to the default branch.
                switch (letter - ConstantProvider.GetValue(38)) {
                    case 0: {
                        kind = ConstantProvider.GetValue(19);
                        break;
                    }
                    case 1: {
                        kind = ConstantProvider.GetValue(17);
                        break;
                    }
                    case 2: {
                        kind = ConstantProvider.GetValue(52);
                        break;
                    }
                    case 3: {
                        kind = ConstantProvider.GetValue(117);
                        break;
                    }
                    case 4: {
                        // For this offset the column depends on Context.ReportMode. If the mode
                        // matches none of the four strings, kind stays 0.
                        if (Context.ReportMode == StringTable.GetString(159343)) {
                            kind = 1;
                        }
                        else {
                            if (Context.ReportMode == StringTable.GetString(159341)) {
                                kind = ConstantProvider.GetValue(2);
                            }
                            else {
                                if (Context.ReportMode == StringTable.GetString(159273)) {
                                    kind = 3;
                                }
                                else {
                                    if (Context.ReportMode == StringTable.GetString(159269)) {
                                        kind = ConstantProvider.GetValue(13);
                                    }
                                }
                            }
                        }
                        break;
                    }
                    case 6: {
                        kind = ConstantProvider.GetValue(18);
                        break;
                    }
                    case 10: {
                        kind = ConstantProvider.GetValue(21);
                        break;
                    }
                    // The default branch compares the character itself against two specific values
                    // rather than using its offset.
                    default: {
                        if (letter == ConstantProvider.GetValue(101)) {
                            kind = ConstantProvider.GetValue(15);
                        }
                        else {
                            if (letter == ConstantProvider.GetValue(44)) {
                                kind = ConstantProvider.GetValue(16);
                            }
                        }
                        break;
                    }
                }
            }
            else {
                // A key longer than one character is compared against seven whole strings in
                // order; the first equal one decides the kind.
                if (key == StringTable.GetString(159457)) {
                    kind = ConstantProvider.GetValue(94);
                }
                else if (key == StringTable.GetString(159490)) {
                    kind = ConstantProvider.GetValue(14);
                }
                else if (key == StringTable.GetString(159493)) {
                    kind = ConstantProvider.GetValue(41);
                }
                else if (key == StringTable.GetString(159511)) {
                    kind = ConstantProvider.GetValue(35);
                }
                else if (key == StringTable.GetString(159482)) {
                    kind = ConstantProvider.GetValue(40);
                }
                else if (key == StringTable.GetString(159548)) {
                    kind = ConstantProvider.GetValue(4);
                }
                else if (key == StringTable.GetString(159502)) {
                    kind = ConstantProvider.GetValue(22);
                }
            }
        }
        return kind;
    }
}
