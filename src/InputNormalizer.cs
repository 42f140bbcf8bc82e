/*
 * Classifies an input by comparing the Source and Mode fields with strings from StringTable, and
 * by checking code and number against thresholds from ConstantProvider. If the chosen level is
 * nonzero, it appends a formatted record to Result. ProcessInput walks three source groups: one
 * specific Source, a set of six Sources, and every other Source. Within each group, Mode picks a
 * label, and ranges of number plus offsets of code pick a level. Callers set Source and Mode
 * before calling it. ResolveCode is static and separate: it maps a number's text, a culture, a
 * variant and a level to one of a few table strings.
 */
using System;

internal sealed class InputNormalizer
{
    internal bool IsEnabled = false;

    /// <summary>
    /// Mode chooses the label and which code pattern applies; Source chooses the group of
    /// thresholds and is copied into Result.
    /// </summary>
    internal string Mode = "";
    internal string Source = "";
    /// <summary>
    /// Result is only appended to and never reset by this class, so repeated ProcessInput calls
    /// concatenate records; clear it before a call to get a single record.
    /// </summary>
    internal string Result = "";

    /// <summary>
    /// Computes level from Source, Mode, code and number, then appends a record built from Source,
    /// the label and number to Result when level is nonzero. A Mode that matches no branch, or a
    /// number outside every tested range, keeps the starting level and an empty label.
    /// </summary>
    internal bool ProcessInput(int code, int number)
    {
        const string emptyText = "";
        string label = emptyText;
        string numberText = emptyText;

        // level starts at the same provider value that the matching cases assign, so an input that
        // hits no branch is treated like one that matches.
        int level = ConstantProvider.GetValue(1);

        StringTrimmer2.Trim(Source);
        StringTrimmer2.Trim(Mode);

        // First group: one specific Source. Its non-matching cases use GetValue(3) as the level,
        // whereas the six-source group below uses GetValue(2).
        if (StringEquality.AreEqual(Source, StringTable.GetString(43333)))
        {
            if (StringEquality.AreEqual(Mode, StringTable.GetString(43314)))
            {
                label = StringTable.GetString(43312);
                // Both range bounds are exclusive, so a number equal to a bound fails this test
                // and falls through to the next else-if.
                if (number > ConstantProvider.GetValue(1) && number < ConstantProvider.GetValue(19))
                {
                    // The switch works on code relative to the base GetValue(3), so case 0 means
                    // code equals the base and case 4 means four above it. Offsets 0 to 3, 5, 7
                    // and 8 take the matching level. Offsets 4 and 6, anything above 8, and codes
                    // below the base (negative offsets) take the other level.
                    switch (code - ConstantProvider.GetValue(3))
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 5:
                        case 7:
                        case 8:
                            level = ConstantProvider.GetValue(1);
                            break;
                        default:
                            level = ConstantProvider.GetValue(3);
                            break;
                    }
                }
                else if (number > ConstantProvider.GetValue(18) && number < ConstantProvider.GetValue(21))
                {
                    // Same scheme with base GetValue(13): only offsets 0, 2, 4 and 5 match, so for
                    // example a code at base plus 3 falls to the default.
                    switch (code - ConstantProvider.GetValue(13))
                    {
                        case 0:
                        case 2:
                        case 4:
                        case 5:
                            level = ConstantProvider.GetValue(1);
                            break;
                        default:
                            level = ConstantProvider.GetValue(3);
                            break;
                    }
                }
                else if (number > ConstantProvider.GetValue(22))
                {
                    level = ConstantProvider.GetValue(3);
                }
            }
            else if (StringEquality.AreEqual(Mode, StringTable.GetString(43285)))
            {
                label = StringTable.GetString(43283);
                if (number > ConstantProvider.GetValue(1) && number < ConstantProvider.GetValue(19))
                {
                    level = ConstantProvider.GetValue(3);
                }
                else if (number > ConstantProvider.GetValue(18) && number < ConstantProvider.GetValue(21))
                {
                    // Casting the difference to uint turns base <= code <= base + GetValue(12)
                    // into one comparison when that bound is not negative. A code one below the
                    // base gives -1, which as uint is 4294967295 and fails. The equality test
                    // admits one further code outside that range.
                    if ((uint)(code - ConstantProvider.GetValue(3)) <= (uint)ConstantProvider.GetValue(12) || code == ConstantProvider.GetValue(18))
                        level = ConstantProvider.GetValue(1);
                    else
                        level = ConstantProvider.GetValue(3);
                }
                else if (number > ConstantProvider.GetValue(22))
                {
                    switch (code - ConstantProvider.GetValue(13))
                    {
                        case 0:
                        case 2:
                        case 4:
                        case 5:
                            level = ConstantProvider.GetValue(1);
                            break;
                        default:
                            level = ConstantProvider.GetValue(3);
                            break;
                    }
                }
            }
            else if (StringEquality.AreEqual(Mode, StringTable.GetString(43232)))
            {
                label = StringTable.GetString(44912);
                // This Mode tests one wide range from GetValue(1) to GetValue(21) instead of
                // splitting it at GetValue(18)/GetValue(19) as the other Modes do.
                if (number > ConstantProvider.GetValue(1) && number < ConstantProvider.GetValue(21))
                {
                    if ((uint)(code - ConstantProvider.GetValue(13)) <= (uint)ConstantProvider.GetValue(12))
                        level = ConstantProvider.GetValue(1);
                    else
                        level = ConstantProvider.GetValue(3);
                }
                else if (number > ConstantProvider.GetValue(22))
                {
                    // Same unsigned range check, here with base GetValue(3) and width
                    // GetValue(18).
                    if ((uint)(code - ConstantProvider.GetValue(3)) <= (uint)ConstantProvider.GetValue(18))
                        level = ConstantProvider.GetValue(1);
                    else
                        level = ConstantProvider.GetValue(3);
                }
            }
        }
        else
        {
            // Second group: any of six Source strings. Here every non-matching case sets level to
            // GetValue(2), the only level that can enable the suffix appended below.
            if (StringEquality.AreEqual(Source, StringTable.GetString(44905)) ||
                StringEquality.AreEqual(Source, StringTable.GetString(44895)) ||
                StringEquality.AreEqual(Source, StringTable.GetString(44851)) ||
                StringEquality.AreEqual(Source, StringTable.GetString(44848)) ||
                StringEquality.AreEqual(Source, StringTable.GetString(44843)) ||
                StringEquality.AreEqual(Source, StringTable.GetString(44821)))
            {
                if (StringEquality.AreEqual(Mode, StringTable.GetString(43314)))
                {
                    label = StringTable.GetString(43312);
                    if (number > ConstantProvider.GetValue(1) && number < ConstantProvider.GetValue(12))
                    {
                        switch (code - ConstantProvider.GetValue(3))
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 5:
                            case 7:
                            case 8:
                                level = ConstantProvider.GetValue(1);
                                break;
                            default:
                                level = ConstantProvider.GetValue(2);
                                break;
                        }
                    }
                    else if (number > ConstantProvider.GetValue(2) && number < ConstantProvider.GetValue(17))
                    {
                        switch (code - ConstantProvider.GetValue(13))
                        {
                            case 0:
                            case 2:
                            case 4:
                            case 5:
                                level = ConstantProvider.GetValue(1);
                                break;
                            default:
                                level = ConstantProvider.GetValue(2);
                                break;
                        }
                    }
                    else
                    {
                        // Unlike the first group, this else covers every remaining number, so with
                        // this Mode a six-source input never keeps the starting level.
                        level = ConstantProvider.GetValue(2);
                    }
                }
                else if (StringEquality.AreEqual(Mode, StringTable.GetString(43285)))
                {
                    label = StringTable.GetString(43283);
                    // Numbers that fail both tests of this Mode keep the starting level and still
                    // get this label.
                    if (number > ConstantProvider.GetValue(2) && number < ConstantProvider.GetValue(17))
                    {
                        if ((uint)(code - ConstantProvider.GetValue(3)) <= (uint)ConstantProvider.GetValue(12) || code == ConstantProvider.GetValue(18))
                            level = ConstantProvider.GetValue(1);
                        else
                            level = ConstantProvider.GetValue(2);
                    }
                    else if (number > ConstantProvider.GetValue(13))
                    {
                        switch (code - ConstantProvider.GetValue(13))
                        {
                            case 0:
                            case 2:
                            case 4:
                            case 5:
                                level = ConstantProvider.GetValue(1);
                                break;
                            default:
                                level = ConstantProvider.GetValue(2);
                                break;
                        }
                    }
                }
                else if (StringEquality.AreEqual(Mode, StringTable.GetString(43232)))
                {
                    label = StringTable.GetString(44912);
                    if (number > ConstantProvider.GetValue(1) && number < ConstantProvider.GetValue(17))
                    {
                        if ((uint)(code - ConstantProvider.GetValue(13)) <= (uint)ConstantProvider.GetValue(12))
                            level = ConstantProvider.GetValue(1);
                        else
                            level = ConstantProvider.GetValue(2);
                    }
                    else if (number > ConstantProvider.GetValue(13))
                    {
                        if ((uint)(code - ConstantProvider.GetValue(3)) <= (uint)ConstantProvider.GetValue(18))
                            level = ConstantProvider.GetValue(1);
                        else
                            level = ConstantProvider.GetValue(2);
                    }
                }
            }
            else
            {
                // Third group: every other Source. Like the first group it uses GetValue(3) for
                // non-matching cases, but its range boundaries sit at GetValue(15) and
                // GetValue(16).
                if (StringEquality.AreEqual(Mode, StringTable.GetString(43314)))
                {
                    label = StringTable.GetString(43312);
                    if (number > ConstantProvider.GetValue(1) && number < ConstantProvider.GetValue(16))
                    {
                        switch (code - ConstantProvider.GetValue(3))
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 5:
                            case 7:
                            case 8:
                                level = ConstantProvider.GetValue(1);
                                break;
                            default:
                                level = ConstantProvider.GetValue(3);
                                break;
                        }
                    }
                    else if (number > ConstantProvider.GetValue(15) && number < ConstantProvider.GetValue(21))
                    {
                        switch (code - ConstantProvider.GetValue(13))
                        {
                            case 0:
                            case 2:
                            case 4:
                            case 5:
                                level = ConstantProvider.GetValue(1);
                                break;
                            default:
                                level = ConstantProvider.GetValue(3);
                                break;
                        }
                    }
                    else
                    {
                        level = ConstantProvider.GetValue(3);
                    }
                }
                else if (StringEquality.AreEqual(Mode, StringTable.GetString(43285)))
                {
                    label = StringTable.GetString(43283);
                    if (number > ConstantProvider.GetValue(15) && number < ConstantProvider.GetValue(21))
                    {
                        if ((uint)(code - ConstantProvider.GetValue(3)) <= (uint)ConstantProvider.GetValue(12) || code == ConstantProvider.GetValue(18))
                            level = ConstantProvider.GetValue(1);
                        else
                            level = ConstantProvider.GetValue(3);
                    }
                    else if (number > ConstantProvider.GetValue(22))
                    {
                        switch (code - ConstantProvider.GetValue(13))
                        {
                            case 0:
                            case 2:
                            case 4:
                            case 5:
                                level = ConstantProvider.GetValue(1);
                                break;
                            default:
                                level = ConstantProvider.GetValue(3);
                                break;
                        }
                    }
                }

                // This is a separate if, not part of the preceding else-if chain, so it runs after
                // that chain; when it matches, it replaces any label and level set there.
                if (StringEquality.AreEqual(Mode, StringTable.GetString(43232)))
                {
                    label = StringTable.GetString(44912);
                    if (number > ConstantProvider.GetValue(1) && number < ConstantProvider.GetValue(21))
                    {
                        if ((uint)(code - ConstantProvider.GetValue(13)) <= (uint)ConstantProvider.GetValue(12))
                            level = ConstantProvider.GetValue(1);
                        else
                            level = ConstantProvider.GetValue(3);
                    }
                    else if (number > ConstantProvider.GetValue(22))
                    {
                        if ((uint)(code - ConstantProvider.GetValue(3)) <= (uint)ConstantProvider.GetValue(18))
                            level = ConstantProvider.GetValue(1);
                        else
                            level = ConstantProvider.GetValue(3);
                    }
                }
            }
        }

        InputValidator.Validate(Source);

        // number is this method's own copy of the argument, so any change made through ref stays
        // local; numberText is the form written into Result.
        numberText = IntToString.Convert(ref number);

        if (level != 0)
        {
            // The suffix can only be added for two of the six Sources of the second group, because
            // GetValue(2) is assigned as a level only inside that group.
            bool withSuffix = level == ConstantProvider.GetValue(2) &&
                (StringEquality.AreEqual(Source, StringTable.GetString(44851)) ||
                 StringEquality.AreEqual(Source, StringTable.GetString(44848)));

            // Record layout: a leading table string, Source, a separator, label, another separator
            // and numberText, then the suffix if needed. Each Append result is stored back into
            // Result, so the pieces accumulate in this order after any earlier content.
            Result = StringAppender.Append(Result, StringTable.GetString(44818));
            Result = StringAppender.Append(Result, Source);
            Result = StringAppender.Append(Result, StringTable.GetString(41931));
            Result = StringAppender.Append(Result, label);
            Result = StringAppender.Append(Result, StringTable.GetString(44790));
            Result = StringAppender.Append(Result, numberText);
            if (withSuffix)
            {
                Result = StringAppender.Append(Result, StringTable.GetString(41954));
            }
        }

        // The return value depends neither on the inputs nor on the computed level; it is fixed by
        // whatever GetValue(3) returns.
        return ConstantProvider.GetValue(3) != 0;
    }

    /// <summary>
    /// Returns one table string chosen from the text of number, the culture, the variant and level;
    /// every other outcome returns the default string loaded first. Comparisons use numberText, so
    /// number is matched by its string form from IntToString, not by numeric value.
    /// </summary>
    internal static string ResolveCode(string culture, int number, int level, string variant)
    {
        string numberText = default(string);

        string result = StringTable.GetString(42898);

        numberText = IntToString.Convert(ref number);
        StringTrimmer2.Trim(culture);
        StringTrimmer2.Trim(variant);
        // isAlias decides which level threshold applies below.
        bool isAlias = CultureTags.IsKnownAlias(culture);

        // Two number texts return the fixed result at once, whatever the culture, variant or
        // level.
        if (StringEquality.AreEqual(numberText, StringTable.GetString(42894)) ||
            StringEquality.AreEqual(numberText, StringTable.GetString(52173)))
        {
            result = StringTable.GetString(52171);
            return result;
        }

        // Any number text outside these three returns the default without looking at culture,
        // variant or level.
        if (!StringEquality.AreEqual(numberText, StringTable.GetString(52169)) &&
            !StringEquality.AreEqual(numberText, StringTable.GetString(52167)) &&
            !StringEquality.AreEqual(numberText, StringTable.GetString(52165)))
        {
            return result;
        }

        if (isAlias)
        {
            // For alias cultures, two normalized cultures combined with two variants use
            // GetValue(16) as the threshold. NormalizeCulture is called separately for each
            // comparison.
            if ((StringEquality.AreEqual(CultureTags.NormalizeCulture(culture), StringTable.GetString(52163)) ||
                 StringEquality.AreEqual(CultureTags.NormalizeCulture(culture), StringTable.GetString(52160))) &&
                (StringEquality.AreEqual(variant, StringTable.GetString(52157)) ||
                 StringEquality.AreEqual(variant, StringTable.GetString(52155))) &&
                level < ConstantProvider.GetValue(16))
            {
                result = StringTable.GetString(52171);
                return result;
            }

            // Other alias cultures, and the combination above with a level not below GetValue(16),
            // are tested against GetValue(17); a level at or above it leaves the default.
            if (level < ConstantProvider.GetValue(17))
            {
                result = StringTable.GetString(52171);
            }
        }
        else
        {
            // Non-alias cultures use GetValue(21) as the only threshold.
            if (level < ConstantProvider.GetValue(21))
            {
                result = StringTable.GetString(52171);
            }
        }

        return result;
    }
}
