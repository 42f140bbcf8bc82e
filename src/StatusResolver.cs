/*
 * Computes a status string for one configuration held in a Hashtable of string-keyed values, and
 * fills three outcome fields as a side effect. ResolveStatus runs a switch loop that seeds locals
 * and the outcome fields, then hands the locals to EvaluateRules. EvaluateRules checks a run of
 * slot keys, reads a type code and sub-type, derives a label when none is given, and then runs
 * every rule block whose type-code group matches. Most blocks set status from the label, culture
 * and counted slots, then set the outcome fields. The returned string is the highest of status and
 * the three fields by parsed integer value, unless a final label rule replaces it.
 */
using System.Collections;

/// <summary>
/// ResolveStatus writes the three instance fields during the call, so two overlapping calls on one
/// instance would mix their outcomes.
/// </summary>
internal sealed class StatusResolver
{
    /// <summary>
    /// Set from the rules on the entry under key 368724 in several blocks; the final result is
    /// raised to it when its parsed integer is larger.
    /// </summary>
    internal string FirstOutcome = "";
    /// <summary>
    /// Set in most blocks from the entry under key 370227 and compared with the result last, after
    /// FirstOutcome and ThirdOutcome.
    /// </summary>
    internal string SecondOutcome = "";
    /// <summary>
    /// Most blocks set this to the string for id 290045; in the first type-code group it is
    /// assigned only by case 95 of the inner loop.
    /// </summary>
    internal string ThirdOutcome = "";

    /// <summary>
    /// Resolves the status for one configuration. Callers read FirstOutcome, SecondOutcome and
    /// ThirdOutcome after the call, because this method overwrites them as a side effect. An empty
    /// label means the category is derived from the type code, the sub-type, the mode and
    /// model.Culture.
    /// </summary>
    internal string ResolveStatus(Hashtable values, string mode, ReportModel model, string label = "")
    {
        // These locals are handed unchanged to EvaluateRules; any the loop never assigns arrive
        // with their declared defaults (null, 0 or false).
        string status = null;
        string subType = null;
        int count = 0;
        int index = 0;
        bool found = false;

        // Each pass XORs the state with Constant(44) before the switch, so the next-state value a
        // case writes is matched only after that XOR. An unmatched state restarts from the
        // Compute(43) seed, and the loop ends only through the return in case -75.
        int defaultLoopState = NorroRix.frmAutoBackup.Compute(43);
        while (true)
        {
            defaultLoopState ^= Constant(44);
            switch (defaultLoopState)
            {
                case -88:
                    // Seeds FirstOutcome so that, if EvaluateRules returns early or no type-code
                    // block touches it, the field still holds a string and not the initial empty
                    // one.
                    FirstOutcome = Lookup(290045);
                    defaultLoopState = -11;
                    break;
                case -87:
                    index = Constant(3);
                    defaultLoopState = -20;
                    break;
                case -86:
                    // The cast keeps only the low eight bits of Constant(3), so found becomes true
                    // only when those bits are nonzero.
                    found = (byte)Constant(3) != 0;
                    defaultLoopState = -15;
                    break;
                case -85:
                    index = Constant(1);
                    defaultLoopState = -13;
                    break;
                case -84:
                    SecondOutcome = Lookup(290045);
                    // This next state comes from ActionTextColumn.DecodeState(61) and is XORed
                    // with Constant(44) on the next pass like every other assigned state.
                    defaultLoopState = ActionTextColumn.DecodeState(61);
                    break;
                case -83:
                    count = Constant(1);
                    defaultLoopState = -19;
                    break;
                case -82:
                    status = "";
                    defaultLoopState = -23;
                    break;
                case -81:
                    defaultLoopState = -12;
                    break;
                case -80:
                    defaultLoopState = -22;
                    break;
                case -79:
                    ThirdOutcome = Lookup(290045);
                    defaultLoopState = -16;
                    break;
                case -78:
                    subType = "";
                    defaultLoopState = -10;
                    break;
                case -77:
                    defaultLoopState = -21;
                    break;
                case -76:
                    defaultLoopState = -14;
                    break;
                case -75:
                    // Hands over the locals as the visited cases left them; status and subType may
                    // still be null here, and EvaluateRules replaces subType only when its key is
                    // present.
                    return EvaluateRules(values, mode, model, label, status, subType, count, index, found);
                default:
                    defaultLoopState = NorroRix.frmAutoBackup.Compute(43);
                    break;
            }
        }
    }

    private string EvaluateRules(Hashtable values, string mode, ReportModel model, string label, string status, string subType, int count, int index, bool found)
    {
        string typeCode = "";
        string candidate;
        string result;

        // Runs from the index passed in up to Constant(40), exclusive, in steps of Constant(3);
        // checked makes an overflowing step throw OverflowException instead of wrapping.
        for (; index < Constant(40); index = checked(index + Constant(3)))
        {
            // SlotKey joins the string for id 290007 with the text of index; index goes by
            // reference, so the loop counter is shared with that formatting call.
            string key = SlotKey(ref index);
            if (!KeyChecker.ppa(values, key))
            {
                // Only a missing key assigns found, and always from the same Constant(1) byte
                // test, so after the loop found is either its incoming value or that test's result
                // if any slot key was absent.
                found = (byte)Constant(1) != 0;
            }
        }

        // Returning here skips every rule block, so the outcome fields keep whatever ResolveStatus
        // wrote before the call.
        if (!found)
        {
            return "";
        }

        // typeCode stays empty when the key is absent, and the trimmed value is what each
        // type-code group below compares against.
        if (KeyChecker.ppa(values, Lookup(289937)))
        {
            typeCode = ValueOf(values, 289937);
            typeCode = StringTrimmer2.psr(typeCode);
        }

        // Without this key subType keeps the value ResolveStatus passed in; the rule blocks below
        // read the raw entry again instead of this variable.
        if (KeyChecker.ppa(values, Lookup(361119)))
        {
            subType = ValueOf(values, 361119);
            subType = StringTrimmer2.psr(subType);
        }

        // An empty label, whether passed by the caller or the default, is replaced by the category
        // CultureTags derives from typeCode, subType, mode and model.Culture.
        if (StringEquality.pmg(label, ""))
        {
            label = CultureTags.GetCategoryLabel(typeCode, subType, mode, model.Culture);
        }

        // Trimming after the derivation means caller and derived labels are both compared
        // untrimmed-free against the three label ids below.
        label = StringTrimmer2.psr(label);

        // Each type-code group below is its own if, not an else-if, so a type code whose string
        // matches ids in more than one group runs each of those blocks, and later ones overwrite
        // status and the fields.
        if (IsOneOf(typeCode, 361108, 361105))
        {
            // extra counts slots moved out of count by ShiftIfPresent; it and count are reseeded
            // to Constant(1) before each culture rule so no rule sees the previous rule's totals.
            int extra;

            // These label tests run one after another, so for one label the last matching test
            // sets status.
            if (Is(label, 361083))
            {
                status = Lookup(290045);
            }

            if (Is(label, 361081) && IsOneOf(model.Culture, 361079, 361077, 361075))
            {
                status = Lookup(290045);
            }

            if (Is(label, 361081) && IsOneOf(model.Culture, 361051, 361049, 361047, 361045, 361043, 361041))
            {
                count = CountSlots(values, count);
                status = RateCount(count);
            }

            extra = Constant(1);
            count = Constant(1);
            // Worked trace with c1 = Constant(1) and c3 = Constant(3): two filled slots make count
            // c1+2·c3; one present key among 361001, 360992 and 367962 shifts it to count c1+c3
            // and extra c1+c3, so the string for 361039 is chosen.
            if (Is(label, 361037) && IsOneOf(model.Culture, 361079, 361077, 361075))
            {
                status = Lookup(290045);
                count = CountSlots(values, count);
                // Entries under 361013 or 361008 take precedence: they set the string for 361003
                // before any slot counting is weighed.
                if (HasEntry(values, 361013) || HasEntry(values, 361008))
                {
                    status = Lookup(361003);
                }
                else if (count > Constant(1))
                {
                    ShiftIfPresent(values, 361001, ref extra, ref count);
                    ShiftIfPresent(values, 360992, ref extra, ref count);
                    ShiftIfPresent(values, 367962, ref extra, ref count);
                    // The string for 290045 is kept only when extra reached exactly Constant(3)
                    // and count fell to literal zero; any other mix yields 361039.
                    if (extra == Constant(3) && count == 0)
                    {
                        status = Lookup(290045);
                    }
                    else
                    {
                        status = Lookup(361039);
                    }
                }
            }

            extra = Constant(1);
            count = Constant(1);
            if (Is(label, 361037) && IsOneOf(model.Culture, 361051, 361043))
            {
                status = Lookup(290045);
                count = CountSlots(values, count);
                if (count > Constant(1))
                {
                    ShiftIfPresent(values, 360992, ref extra, ref count);
                    ShiftIfPresent(values, 367896, ref extra, ref count);
                    ShiftIfPresent(values, 367962, ref extra, ref count);
                    // Unlike the rule above, this one picks 361039 when either total is above its
                    // bound, so it tests extra and count with an or.
                    if (extra > Constant(3) || count > Constant(1))
                    {
                        status = Lookup(361039);
                    }
                    else
                    {
                        status = Lookup(290045);
                    }
                }
            }

            extra = Constant(1);
            count = Constant(1);
            if (Is(label, 361037) && IsOneOf(model.Culture, 361049, 361047, 361045))
            {
                status = Lookup(290045);
                count = CountSlots(values, count);
                if (count > Constant(1))
                {
                    ShiftIfPresent(values, 367896, ref extra, ref count);
                    ShiftIfPresent(values, 360992, ref extra, ref count);
                    if (extra > Constant(3) || count > Constant(1))
                    {
                        status = Lookup(361039);
                    }
                    else
                    {
                        status = Lookup(290045);
                    }
                }
            }

            extra = Constant(1);
            count = Constant(1);
            if (Is(label, 361037) && Is(model.Culture, 361041))
            {
                status = Lookup(290045);
                count = CountSlots(values, count);
                if (HasEntry(values, 361013) || HasEntry(values, 361008))
                {
                    status = Lookup(361003);
                }
                else if (count > Constant(1))
                {
                    ShiftIfPresent(values, 361001, ref extra, ref count);
                    ShiftIfPresent(values, 360992, ref extra, ref count);
                    ShiftIfPresent(values, 367896, ref extra, ref count);
                    ShiftIfPresent(values, 367962, ref extra, ref count);
                    // This culture shifts four keys, one more than the rules above, so a present
                    // 367896 entry also moves a slot from count to extra.
                    if (extra > Constant(3) || count > Constant(1))
                    {
                        status = Lookup(361039);
                    }
                    else
                    {
                        status = Lookup(290045);
                    }
                }
            }

            // The test re-reads the raw entry under key 361119 rather than the trimmed subType, so
            // surrounding spaces in that entry make it miss these ids.
            candidate = Lookup(290045);
            if (IsOneOf(ValueOf(values, 361119), 361003, 367790, 368854))
            {
                candidate = RateByModelStrict(label, model);
            }

            // Status only rises: the candidate replaces it only when its parsed integer is
            // strictly larger, so equal values keep status.
            if (NumberParser2.ParseInt(candidate) > NumberParser2.ParseInt(status))
            {
                status = candidate;
            }

            // The checks on key 368724 run in order and a later match overwrites candidate; the
            // 368715 case assigns the same string as the default.
            candidate = Lookup(290045);
            if (Is(ValueOf(values, 368724), 368715))
            {
                candidate = Lookup(290045);
            }

            if (Is(ValueOf(values, 368724), 368710))
            {
                if (MatchesFirstGroup(label, model))
                {
                    candidate = Lookup(290045);
                }
                else
                {
                    candidate = Lookup(361039);
                }
            }

            if (Is(ValueOf(values, 368724), 367790))
            {
                candidate = RateByModelStrict(label, model);
            }

            if (Is(ValueOf(values, 368724), 370297))
            {
                if (MatchesFirstGroup(label, model))
                {
                    candidate = Lookup(290045);
                }
                else
                {
                    candidate = Lookup(361039);
                }
            }

            FirstOutcome = candidate;

            // Starts from Constant(17) and XORs with Constant(44) before each switch; matched
            // stays -1 until case 94 or 96 settles it, which ends the loop.
            int innerState = Constant(17);
            int matched = -1;
            while (matched < 0)
            {
                innerState ^= Constant(44);
                switch (innerState)
                {
                    case 92:
                        candidate = Lookup(290045);
                        innerState = 6;
                        break;
                    case 93:
                        candidate = Lookup(290045);
                        innerState = 7;
                        break;
                    case 94:
                        // The break leaves only the switch; the while then stops because matched
                        // is no longer negative.
                        if (!Is(ValueOf(values, 370227), 361045))
                        {
                            matched = 1;
                            break;
                        }

                        innerState = 57;
                        break;
                    case 95:
                        // In this group ThirdOutcome is written only here, so if this case is
                        // never reached the field keeps its earlier value.
                        ThirdOutcome = candidate;
                        innerState = 4;
                        break;
                    case 96:
                        matched = 0;
                        break;
                    default:
                        innerState = Constant(17);
                        break;
                }
            }

            // With matched 0 the candidate is rated by RateByModelStrict; with matched 1
            // SecondOutcome takes candidate as cases 92 or 93 left it, or else the FirstOutcome
            // value.
            if (matched == 0)
            {
                candidate = RateByModelStrict(label, model);
            }

            SecondOutcome = candidate;
        }

        // In this group the slot rules depend on model.dmq instead of model.Culture, and
        // ThirdOutcome is fixed to the string for 290045.
        if (IsOneOf(typeCode, 370046, 370023, 370020, 370002))
        {
            if (Is(label, 361083))
            {
                status = Lookup(290045);
            }

            if (Is(label, 361081))
            {
                status = RateCount(CountSlots(values, Constant(1)));
            }

            count = Constant(1);
            if (Is(label, 361037))
            {
                // Both branches stop at 361003 for the 361013 or 361008 entries or more than
                // Constant(12); they differ only in which entries let exactly Constant(3) keep
                // 290045.
                if (Is(model.dmq, 369930))
                {
                    count = CountSlots(values, count);
                    if (HasEntry(values, 361013) || HasEntry(values, 361008) || count > Constant(12))
                    {
                        status = Lookup(361003);
                    }
                    else if (count == 0 || (count == Constant(3) && (HasEntry(values, 361001) || HasEntry(values, 360992) || HasEntry(values, 367962))))
                    {
                        // count is compared with literal zero here although it is seeded with
                        // Constant(1), so this test holds only when counting ends at zero.
                        status = Lookup(290045);
                    }
                    else
                    {
                        status = Lookup(361039);
                    }
                }
                else
                {
                    count = CountSlots(values, count);
                    if (HasEntry(values, 361013) || HasEntry(values, 361008) || count > Constant(12))
                    {
                        status = Lookup(361003);
                    }
                    else if (count == 0 || (count == Constant(3) && HasEntry(values, 369837)))
                    {
                        status = Lookup(290045);
                    }
                    else
                    {
                        status = Lookup(361039);
                    }
                }
            }

            candidate = Lookup(290045);
            if (IsOneOf(ValueOf(values, 361119), 361003, 367790, 368854))
            {
                // ByLabel maps the three labels to 290045, 361039 and 361003 in turn; any other
                // label keeps the default candidate.
                candidate = ByLabel(label, candidate, 290045, 361039, 361003);
            }

            if (NumberParser2.ParseInt(candidate) > NumberParser2.ParseInt(status))
            {
                status = candidate;
            }

            candidate = Lookup(290045);
            // The label 361083 keeps 290045 for these entries; any other label, including one that
            // matches none of the three, gets 361039.
            if (IsOneOf(ValueOf(values, 368724), 290045, 361039))
            {
                if (Is(label, 361083))
                {
                    candidate = Lookup(290045);
                }
                else
                {
                    candidate = Lookup(361039);
                }
            }

            if (Is(ValueOf(values, 368724), 361003))
            {
                candidate = ByLabel(label, candidate, 290045, 361039, 361003);
            }

            FirstOutcome = candidate;
            candidate = Lookup(290045);
            ThirdOutcome = candidate;
            candidate = Lookup(290045);
            if (Is(ValueOf(values, 370227), 361045))
            {
                candidate = ByLabel(label, candidate, 290045, 361039, 361003);
            }

            SecondOutcome = candidate;
        }

        if (IsOneOf(typeCode, 369667, 329881, 329855))
        {
            if (Is(label, 361083))
            {
                status = Lookup(290045);
            }

            if (Is(label, 361081))
            {
                status = RateCount(CountSlots(values, Constant(1)));
            }

            count = Constant(1);
            // This else-if chain picks the first matching dmq or culture case, so the order of the
            // branches decides which counting rule applies.
            if (IsOneOf(model.dmq, 329819, 369930, 331748, 331725) && Is(label, 361037))
            {
                // Slots whose keys equal the strings for 367896 or 361001 are left out of count
                // because RateOptions weighs those two entries on their own.
                count = CountSlotsOtherThan(values, count, 367896, 361001);
                status = RateOptions(values, count);
            }
            else if (Is(label, 361037) && (Is(model.dmq, 331616) || (Is(model.Culture, 361079) && Is(model.dmq, 331589))))
            {
                count = CountSlots(values, count);
                if (HasEntry(values, 361013) || HasEntry(values, 361008) || count > Constant(12))
                {
                    status = Lookup(361003);
                }
                else
                {
                    status = RateCount(count);
                }
            }
            else if (Is(label, 361037) && Is(model.Culture, 361051) && Is(model.dmq, 332645))
            {
                count = CountSlotsOtherThan(values, count, 367896, 361001);
                status = RateOptions(values, count);
            }
            else if (CultureTags.ega(model) && Is(label, 361037))
            {
                // Same tiers as RateOptions except the 360992 entry here lowers the outcome to
                // 361039 instead of 361003.
                count = CountSlotsOtherThan(values, count, 367896, 361001);
                if (HasEntry(values, 361013) || HasEntry(values, 361008) || count > Constant(12)
                    || (count == Constant(12) && (HasEntry(values, 367896) || HasEntry(values, 361001)))
                    || (count == Constant(2) && HasEntry(values, 367896) && HasEntry(values, 361001)))
                {
                    status = Lookup(361003);
                }
                else if (HasEntry(values, 367962) || HasEntry(values, 369837) || HasEntry(values, 331644) || HasEntry(values, 360992) || count > Constant(3)
                    || (count == Constant(3) && (HasEntry(values, 367896) || HasEntry(values, 361001))))
                {
                    status = Lookup(361039);
                }
                else
                {
                    status = Lookup(290045);
                }
            }
            else
            {
                if (Is(label, 361037) && Is(model.Culture, 361079))
                {
                    // count holds the other filled slots and special holds the six listed ones,
                    // each seeded with Constant(1), and the tiers below weigh the two totals
                    // against each other.
                    count = CountSlotsOtherThan(values, count, 367896, 361001, 360992, 331644, 369837, 367962);
                    int special = CountSlotsAmong(values, Constant(1), 367896, 361001, 360992, 331644, 369837, 367962);
                    if (HasEntry(values, 361013) || HasEntry(values, 361008) || count > Constant(12) || special > Constant(12)
                        || (count == Constant(12) && special > Constant(1))
                        || (count == Constant(2) && special > Constant(3))
                        || (count == Constant(3) && special > Constant(2)))
                    {
                        status = Lookup(361003);
                    }
                    else if (count == Constant(12) || (count == Constant(2) && special > Constant(1)) || special > Constant(3))
                    {
                        // This branch and the next both give 361039 and both contain special above
                        // Constant(3), so reaching either yields the same status.
                        status = Lookup(361039);
                    }
                    else if (count == Constant(2) || (count == Constant(3) && special > Constant(1)) || special > Constant(3))
                    {
                        status = Lookup(361039);
                    }
                    else
                    {
                        status = Lookup(290045);
                    }
                }

                // These culture rules are separate ifs inside the else branch, so a later match
                // overwrites the status set by the 361079 rule above.
                count = Constant(1);
                if (Is(label, 361037) && IsOneOf(model.Culture, 361077, 361075))
                {
                    count = CountSlotsOtherThan(values, count, 367896, 361001);
                    status = RateOptions(values, count);
                }

                count = Constant(1);
                if (Is(label, 361037) && IsOneOf(model.Culture, 361051, 361049, 361047, 361045, 361043, 361041, 333165, 333159))
                {
                    count = CountSlots(values, count);
                    if (HasEntry(values, 361013) || HasEntry(values, 361008) || count > Constant(12))
                    {
                        status = Lookup(361003);
                    }
                    else if (count > Constant(1) && count < Constant(13))
                    {
                        // Count strictly between Constant(1) and Constant(13) gives 361039; a
                        // value at or below the seed falls through to 290045.
                        status = Lookup(361039);
                    }
                    else
                    {
                        status = Lookup(290045);
                    }
                }
            }

            candidate = Lookup(290045);
            if (IsOneOf(ValueOf(values, 361119), 361003, 367790, 368854))
            {
                candidate = ByLabel(label, candidate, 290045, 361039, 361003);
            }

            if (NumberParser2.ParseInt(candidate) > NumberParser2.ParseInt(status))
            {
                status = candidate;
            }

            candidate = Lookup(290045);
            ThirdOutcome = candidate;
            candidate = Lookup(290045);
            if (Is(ValueOf(values, 370227), 361045))
            {
                candidate = ByLabel(label, candidate, 290045, 361039, 361003);
            }

            SecondOutcome = candidate;
        }

        // This group rates the sub-type with RateByPrimaryLabel and, unlike most groups, lets the
        // SecondOutcome candidate raise status too.
        if (Is(typeCode, 338935))
        {
            if (Is(label, 361083))
            {
                status = Lookup(290045);
            }

            if (Is(label, 361081))
            {
                status = RateCount(CountSlots(values, Constant(1)));
            }

            if (Is(label, 361037) && IsOneOf(model.Culture, 361079, 361077, 361075))
            {
                status = RateCount(CountSlots(values, Constant(1)));
            }

            if (Is(label, 361037) && IsOneOf(model.Culture, 361051, 361049, 361047, 361045, 361043, 361041, 333165, 333159, 433073))
            {
                count = CountSlots(values, Constant(1));
                if (HasEntry(values, 361013) || HasEntry(values, 361008))
                {
                    status = Lookup(361003);
                }
                else if (count > Constant(1))
                {
                    status = Lookup(361039);
                }
                else if (Is(ValueOf(values, 361119), 367790))
                {
                    // A sub-type entry of 367790 gives 361039 even when no slot raised count above
                    // its seed.
                    status = Lookup(361039);
                }
                else
                {
                    status = Lookup(290045);
                }
            }

            candidate = Lookup(290045);
            // Here 367790 is absent from the sub-type list, unlike the other groups, because that
            // entry is already handled in the slot rule above.
            if (IsOneOf(ValueOf(values, 361119), 361003, 368854))
            {
                candidate = RateByPrimaryLabel(label, model);
            }

            if (NumberParser2.ParseInt(candidate) > NumberParser2.ParseInt(status))
            {
                status = candidate;
            }

            candidate = Lookup(290045);
            if (IsOneOf(ValueOf(values, 368724), 290045, 361039, 361003))
            {
                if (Is(label, 361083))
                {
                    candidate = Lookup(290045);
                }
                else
                {
                    candidate = Lookup(361039);
                }
            }

            FirstOutcome = candidate;
            candidate = Lookup(290045);
            ThirdOutcome = candidate;
            candidate = Lookup(290045);
            if (Is(ValueOf(values, 370227), 361045))
            {
                // The candidate both raises status and becomes SecondOutcome, so the final result
                // meets it from either side.
                candidate = RateByPrimaryLabel(label, model);
                if (NumberParser2.ParseInt(candidate) > NumberParser2.ParseInt(status))
                {
                    status = candidate;
                }
            }

            SecondOutcome = candidate;
        }

        // This group rates the second and third labels alike: every ByLabel call passes 361039 for
        // both.
        if (IsOneOf(typeCode, 431973, 431773))
        {
            if (Is(label, 361083))
            {
                status = Lookup(290045);
            }

            if (Is(label, 361081))
            {
                status = RateCount(CountSlots(values, Constant(1)));
            }

            if (Is(label, 361037))
            {
                status = RateCount(CountSlots(values, Constant(1)));
            }

            candidate = Lookup(290045);
            if (IsOneOf(ValueOf(values, 361119), 361003, 367790, 368854))
            {
                candidate = ByLabel(label, candidate, 290045, 361039, 361039);
            }

            if (NumberParser2.ParseInt(candidate) > NumberParser2.ParseInt(status))
            {
                status = candidate;
            }

            candidate = Lookup(290045);
            // A 437535 entry sets 361039 first; the later tests on the same key overwrite it only
            // when the entry matches one of their ids.
            if (Is(ValueOf(values, 368724), 437535))
            {
                candidate = Lookup(361039);
            }

            if (IsOneOf(ValueOf(values, 368724), 290045, 361039))
            {
                if (Is(label, 361083))
                {
                    candidate = Lookup(290045);
                }
                else
                {
                    candidate = Lookup(361039);
                }
            }

            if (Is(ValueOf(values, 368724), 361003))
            {
                candidate = ByLabel(label, candidate, 290045, 361039, 361039);
            }

            FirstOutcome = candidate;
            candidate = Lookup(290045);
            ThirdOutcome = candidate;
            candidate = Lookup(290045);
            if (Is(ValueOf(values, 370227), 361045))
            {
                candidate = ByLabel(label, candidate, 290045, 361039, 361039);
            }

            SecondOutcome = candidate;
        }

        if (Is(typeCode, 434717))
        {
            if (Is(label, 361083))
            {
                status = Lookup(290045);
            }

            if (Is(label, 361081))
            {
                status = RateCount(CountSlots(values, Constant(1)));
            }

            if (Is(label, 361037))
            {
                // Counting skips the slot whose index equals Constant(15), so that slot never
                // affects the status for the 361037 label.
                status = RateCount(CountSlotsSkipping(values, Constant(1), 15));
            }

            candidate = Lookup(290045);
            if (IsOneOf(ValueOf(values, 361119), 361003, 367790, 368854))
            {
                candidate = ByLabel(label, candidate, 290045, 361039, 361039);
            }

            if (NumberParser2.ParseInt(candidate) > NumberParser2.ParseInt(status))
            {
                status = candidate;
            }

            candidate = Lookup(290045);
            if (IsOneOf(ValueOf(values, 368724), 290045, 361039))
            {
                if (Is(label, 361083))
                {
                    candidate = Lookup(290045);
                }
                else
                {
                    candidate = Lookup(361039);
                }
            }

            if (Is(ValueOf(values, 368724), 361003))
            {
                candidate = ByLabel(label, candidate, 290045, 361039, 361039);
            }

            FirstOutcome = candidate;
            candidate = Lookup(290045);
            ThirdOutcome = candidate;
            candidate = Lookup(290045);
            if (Is(ValueOf(values, 370227), 361045))
            {
                candidate = ByLabel(label, candidate, 290045, 361039, 361039);
            }

            SecondOutcome = candidate;
        }

        // This group rates the sub-type and SecondOutcome with RateByModel, which for the 361037
        // label outside the three listed cultures gives 361003.
        if (IsOneOf(typeCode, 443568, 443544, 443529, 443452, 455412, 455392))
        {
            if (Is(label, 361083))
            {
                status = Lookup(290045);
            }

            if (Is(label, 361081) && IsOneOf(model.Culture, 361079, 361077, 361075))
            {
                status = Lookup(290045);
            }
            else if (Is(label, 361081))
            {
                status = RateCount(CountSlots(values, Constant(1)));
            }

            if (Is(label, 361037) && IsOneOf(model.Culture, 361079, 361077, 361075))
            {
                count = CountSlots(values, Constant(1));
                if (HasEntry(values, 361013) || HasEntry(values, 361008) || count > Constant(3))
                {
                    status = Lookup(361039);
                }
                else
                {
                    status = Lookup(290045);
                }
            }
            else if (Is(label, 361037))
            {
                count = CountSlots(values, Constant(1));
                if (HasEntry(values, 361013) || HasEntry(values, 361008))
                {
                    status = Lookup(361003);
                }
                else
                {
                    status = RateCount(count);
                }
            }

            candidate = Lookup(290045);
            if (IsOneOf(ValueOf(values, 361119), 361003, 367790, 368854))
            {
                candidate = RateByModel(label, model);
            }

            if (NumberParser2.ParseInt(candidate) > NumberParser2.ParseInt(status))
            {
                status = candidate;
            }

            candidate = Lookup(290045);
            if (Is(ValueOf(values, 368724), 368715))
            {
                candidate = Lookup(290045);
            }

            if (Is(ValueOf(values, 368724), 368710))
            {
                if (MatchesFirstGroup(label, model))
                {
                    candidate = Lookup(290045);
                }
                else
                {
                    candidate = Lookup(361039);
                }
            }

            if (Is(ValueOf(values, 368724), 367790))
            {
                // When model.dor is false the 367790 entry ignores the label and picks by culture
                // alone; only when it is true does RateByModel apply.
                if (!model.dor)
                {
                    if (IsOneOf(model.Culture, 361079, 361077, 361075))
                    {
                        candidate = Lookup(361039);
                    }
                    else
                    {
                        candidate = Lookup(361003);
                    }
                }
                else
                {
                    candidate = RateByModel(label, model);
                }
            }

            FirstOutcome = candidate;
            candidate = Lookup(290045);
            ThirdOutcome = candidate;
            candidate = Lookup(290045);
            if (Is(ValueOf(values, 370227), 361045))
            {
                candidate = RateByModel(label, model);
            }

            SecondOutcome = candidate;
        }

        // Slot counting here applies to the 361037 label in every culture, with 361013 or 361008
        // entries overriding it to 361003.
        if (IsOneOf(typeCode, 394978, 394958, 394923, 400576))
        {
            if (Is(label, 361083))
            {
                status = Lookup(290045);
            }

            if (Is(label, 361081))
            {
                status = RateCount(CountSlots(values, Constant(1)));
            }

            if (Is(label, 361037))
            {
                count = CountSlots(values, Constant(1));
                if (HasEntry(values, 361013) || HasEntry(values, 361008))
                {
                    status = Lookup(361003);
                }
                else
                {
                    status = RateCount(count);
                }
            }

            candidate = Lookup(290045);
            if (IsOneOf(ValueOf(values, 361119), 361003, 367790, 368854))
            {
                candidate = ByLabel(label, candidate, 290045, 361039, 361003);
            }

            if (NumberParser2.ParseInt(candidate) > NumberParser2.ParseInt(status))
            {
                status = candidate;
            }

            candidate = Lookup(290045);
            ThirdOutcome = candidate;
            candidate = Lookup(290045);
            if (Is(ValueOf(values, 370227), 361045))
            {
                candidate = ByLabel(label, candidate, 290045, 361039, 361003);
            }

            SecondOutcome = candidate;
        }

        if (Is(typeCode, 408090))
        {
            // The if and else here always assign status, so whatever an earlier block set is
            // replaced for this type code.
            if (Is(label, 361081) && IsOneOf(model.Culture, 333159, 433073))
            {
                status = RateCount(CountSlotsSkipping(values, Constant(1), 15));
            }
            else
            {
                status = Lookup(290045);
            }

            if (Is(label, 361037) && IsOneOf(model.Culture, 333159, 433073))
            {
                status = RateCount(CountSlotsSkipping(values, Constant(1), 15));
            }
            else if (Is(label, 361037))
            {
                status = Lookup(290045);
            }

            // This fourth label id, 406247, is tested only in this group and the next, and only
            // for the 333159 and 433073 cultures.
            if (Is(label, 406247) && IsOneOf(model.Culture, 333159, 433073))
            {
                status = Lookup(290045);
            }

            candidate = Lookup(290045);
            if (IsOneOf(ValueOf(values, 361119), 361003, 367790, 368854))
            {
                // RateByRestrictedModel returns the current candidate for a label it does not
                // handle, so unlisted labels keep 290045.
                candidate = RateByRestrictedModel(label, model, candidate);
            }

            if (NumberParser2.ParseInt(candidate) > NumberParser2.ParseInt(status))
            {
                status = candidate;
            }

            candidate = Lookup(290045);
            ThirdOutcome = candidate;
            candidate = Lookup(290045);
            if (Is(ValueOf(values, 370227), 361045))
            {
                candidate = RateByRestrictedModel(label, model, candidate);
            }

            SecondOutcome = candidate;
        }

        if (Is(typeCode, 412029))
        {
            // For these cultures the 361081 label starts at 290045 and rises to 361039 when either
            // the 361013 or 361008 entry is present.
            if (Is(label, 361081) && IsOneOf(model.Culture, 333159, 433073))
            {
                status = Lookup(290045);
                if (HasEntry(values, 361013) || HasEntry(values, 361008))
                {
                    status = Lookup(361039);
                }
            }
            else if (Is(label, 361083) || Is(label, 361081))
            {
                status = Lookup(290045);
            }

            if (Is(label, 361037) && IsOneOf(model.Culture, 333159, 433073))
            {
                count = CountSlotsSkipping(values, Constant(1), 15);
                if (HasEntry(values, 361013) || HasEntry(values, 361008))
                {
                    status = Lookup(361003);
                }
                else
                {
                    status = RateCount(count);
                }
            }
            else if (Is(label, 361037))
            {
                status = RateCount(CountSlots(values, Constant(1)));
            }

            if (Is(label, 406247) && IsOneOf(model.Culture, 333159, 433073))
            {
                status = Lookup(290045);
            }

            candidate = Lookup(290045);
            if (IsOneOf(ValueOf(values, 361119), 361003, 367790, 368854))
            {
                // The first matching label case wins; the 406247 label matches none of them and
                // keeps the default candidate.
                if (Is(label, 361083))
                {
                    candidate = Lookup(290045);
                }
                else if (Is(label, 361081) && IsOneOf(model.Culture, 333159, 433073))
                {
                    candidate = Lookup(361039);
                }
                else if (Is(label, 361081))
                {
                    candidate = Lookup(290045);
                }
                else if (Is(label, 361037) && IsOneOf(model.Culture, 333159, 433073))
                {
                    candidate = Lookup(361003);
                }
                else if (Is(label, 361037))
                {
                    candidate = Lookup(361039);
                }
            }

            if (NumberParser2.ParseInt(candidate) > NumberParser2.ParseInt(status))
            {
                status = candidate;
            }

            candidate = Lookup(290045);
            ThirdOutcome = candidate;
            candidate = Lookup(290045);
            if (Is(ValueOf(values, 370227), 361045))
            {
                if (Is(label, 361083))
                {
                    candidate = Lookup(290045);
                }
                else if (Is(label, 361081))
                {
                    candidate = Lookup(290045);
                }
                else if (Is(label, 361037) && IsOneOf(model.Culture, 333159, 433073))
                {
                    candidate = Lookup(361003);
                }
                else if (Is(label, 361037))
                {
                    candidate = Lookup(361039);
                }
            }

            SecondOutcome = candidate;
        }

        // ByLabel gets 290045 twice here, so the first two labels rate the same and only 361037
        // can give 361039.
        if (IsOneOf(typeCode, 420004, 419925, 419861))
        {
            if (Is(label, 361083) || Is(label, 361081))
            {
                status = Lookup(290045);
            }

            if (Is(label, 361037))
            {
                status = RateCount(CountSlots(values, Constant(1)));
            }

            candidate = Lookup(290045);
            if (IsOneOf(ValueOf(values, 361119), 361003, 367790, 368854))
            {
                candidate = ByLabel(label, candidate, 290045, 290045, 361039);
            }

            if (NumberParser2.ParseInt(candidate) > NumberParser2.ParseInt(status))
            {
                status = candidate;
            }

            candidate = Lookup(290045);
            ThirdOutcome = candidate;
            candidate = Lookup(290045);
            if (Is(ValueOf(values, 370227), 361045))
            {
                candidate = ByLabel(label, candidate, 290045, 290045, 361039);
            }

            SecondOutcome = candidate;
        }

        // Only status is forced; the three outcome fields keep whatever ResolveStatus or an
        // earlier block wrote.
        if (IsOneOf(typeCode, 421946, 494013))
        {
            status = Lookup(290045);
        }

        if (Is(typeCode, 505881))
        {
            if (Is(label, 361083) || Is(label, 361081))
            {
                status = Lookup(290045);
            }

            if (Is(label, 361037))
            {
                status = RateCount(CountSlots(values, Constant(1)));
            }

            candidate = Lookup(290045);
            if (IsOneOf(ValueOf(values, 361119), 361003, 367790, 368854))
            {
                candidate = ByLabel(label, candidate, 290045, 290045, 361039);
            }

            if (NumberParser2.ParseInt(candidate) > NumberParser2.ParseInt(status))
            {
                status = candidate;
            }

            candidate = Lookup(290045);
            ThirdOutcome = candidate;
            candidate = Lookup(290045);
            if (Is(ValueOf(values, 370227), 361045))
            {
                candidate = ByLabel(label, candidate, 290045, 290045, 361039);
            }

            SecondOutcome = candidate;
        }

        if (IsOneOf(typeCode, 503932, 505777))
        {
            // For the 361037 label with CultureTags.egb true, status is decided by a numeric
            // threshold instead of slot counting.
            if (Is(label, 361037) && CultureTags.egb(model))
            {
                status = Lookup(361039);
                // The entry under 504890 is parsed as a float and compared with
                // ConstantProvider.ohe(192); at or above it status drops back to 290045.
                if (NumberParser2.ParseFloat(ValueOf(values, 504890)) >= ConstantProvider.ohe(192))
                {
                    status = Lookup(290045);
                }
            }
            else
            {
                if (Is(label, 361083))
                {
                    status = Lookup(290045);
                }

                if (Is(label, 361081))
                {
                    status = RateCount(CountSlots(values, Constant(1)));
                }

                count = Constant(1);
                if (Is(label, 361037)
                    && (IsOneOf(model.Culture, 361079, 361077, 361075, 333165)
                        || (Is(model.Culture, 361043) && Is(model.dmq, 523735))
                        || (Is(model.Culture, 361041) && Is(model.dmq, 523677))))
                {
                    // Slots at indexes Constant(15) and Constant(16) are skipped, and having both
                    // the 369837 and 367962 entries is enough for 361039 even without counted
                    // slots.
                    count = CountSlotsSkipping(values, count, 15, 16);
                    if (count > Constant(1) || (HasEntry(values, 369837) && HasEntry(values, 367962)))
                    {
                        status = Lookup(361039);
                    }
                    else
                    {
                        status = Lookup(290045);
                    }
                }
                else if (Is(label, 361037))
                {
                    // This path skips only the slot at index Constant(35) before rating the count.
                    status = RateCount(CountSlotsSkipping(values, count, 35));
                }
            }

            candidate = Lookup(290045);
            if (IsOneOf(ValueOf(values, 361119), 361003, 367790, 368854))
            {
                candidate = ByLabel(label, candidate, 290045, 361039, 361039);
            }

            if (NumberParser2.ParseInt(candidate) > NumberParser2.ParseInt(status))
            {
                status = candidate;
            }

            candidate = Lookup(290045);
            ThirdOutcome = candidate;
            candidate = Lookup(290045);
            if (Is(ValueOf(values, 370227), 361045))
            {
                candidate = ByLabel(label, candidate, 290045, 361039, 361039);
            }

            SecondOutcome = candidate;
        }

        // The id list includes 361083, which is also tested as a label id, so the two are compared
        // as strings in separate places.
        if (IsOneOf(typeCode, 461812, 461796, 361083))
        {
            if (Is(label, 361083))
            {
                status = Lookup(290045);
            }

            if (Is(label, 361081))
            {
                status = RateCount(CountSlots(values, Constant(1)));
            }

            if (Is(label, 361037))
            {
                status = RateCount(CountSlots(values, Constant(1)));
            }

            candidate = Lookup(290045);
            if (IsOneOf(ValueOf(values, 361119), 361003, 367790, 368854))
            {
                candidate = ByLabel(label, candidate, 290045, 361039, 361039);
            }

            if (NumberParser2.ParseInt(candidate) > NumberParser2.ParseInt(status))
            {
                status = candidate;
            }

            candidate = Lookup(290045);
            ThirdOutcome = candidate;
            candidate = Lookup(290045);
            if (Is(ValueOf(values, 370227), 361045))
            {
                candidate = ByLabel(label, candidate, 290045, 361039, 361039);
            }

            SecondOutcome = candidate;
        }

        // The final result starts from status and can only rise through the steps below, except
        // for the last label rule.
        result = status;
        // The string for 290045 is bumped to 361039 whenever the entry under 368724 matches any
        // listed id, regardless of type code.
        if (Is(result, 290045) && IsOneOf(ValueOf(values, 368724), 290045, 361039, 361003, 437535, 368710, 370297))
        {
            result = Lookup(361039);
        }

        // Each outcome field replaces the result only when its parsed integer is strictly larger,
        // so the result ends as the maximum of the four.
        if (NumberParser2.ParseInt(FirstOutcome) > NumberParser2.ParseInt(result))
        {
            result = FirstOutcome;
        }

        if (NumberParser2.ParseInt(ThirdOutcome) > NumberParser2.ParseInt(result))
        {
            result = ThirdOutcome;
        }

        if (NumberParser2.ParseInt(SecondOutcome) > NumberParser2.ParseInt(result))
        {
            result = SecondOutcome;
        }

        // For the 361083 label, when pho holds between the normalized type code and the string for
        // 443568, the result is forced to 290045 after all the maxima.
        if (Is(label, 361083) && StringComparer2.pho(StringTrimmer2.psr(CultureTags.NormalizeCulture(typeCode)), Lookup(443568)))
        {
            result = Lookup(290045);
        }

        return result;
    }

    /// <summary>
    /// Every id in this class passes through here, so string comparisons depend on what StringTable
    /// returns for each id.
    /// </summary>
    private static string Lookup(int id)
    {
        return StringTable.GetString(id);
    }

    /// <summary>
    /// Numeric bounds, seeds and steps all come from ConstantProvider.ohc, so loop ranges and
    /// counting increments change with its table.
    /// </summary>
    private static int Constant(int id)
    {
        return ConstantProvider.ohc(id);
    }

    /// <summary>
    /// The raw hashtable entry is read through HashtableReader.ppc and turned to text by
    /// ObjectToString.ovo before any comparison.
    /// </summary>
    private static string ValueOf(Hashtable values, string key)
    {
        return ObjectToString.ovo(HashtableReader.ppc(values, key));
    }

    private static string ValueOf(Hashtable values, int keyId)
    {
        return ValueOf(values, Lookup(keyId));
    }

    /// <summary>
    /// Applies StringComparer2.pho to the entry and an empty string; DiffersFrom uses the same
    /// call, so both read pho the same way.
    /// </summary>
    private static bool HasEntry(Hashtable values, string key)
    {
        return StringComparer2.pho(ValueOf(values, key), "");
    }

    private static bool HasEntry(Hashtable values, int keyId)
    {
        return HasEntry(values, Lookup(keyId));
    }

    private static bool Is(string value, int id)
    {
        return StringEquality.pmg(value, Lookup(id));
    }

    /// <summary>
    /// Stops at the first id whose string matches; an empty id list returns false.
    /// </summary>
    private static bool IsOneOf(string value, params int[] ids)
    {
        foreach (int id in ids)
        {
            if (Is(value, id))
            {
                return true;
            }
        }

        return false;
    }

    private static bool DiffersFrom(string value, int id)
    {
        return StringComparer2.pho(value, Lookup(id));
    }

    /// <summary>
    /// Returns false as soon as one id fails DiffersFrom; an empty id list returns true.
    /// </summary>
    private static bool DiffersFromAll(string value, int[] ids)
    {
        foreach (int id in ids)
        {
            if (!DiffersFrom(value, id))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// The key text combines the string for 290007 with the index text; index is passed by
    /// reference to IntToString.pvz.
    /// </summary>
    private static string SlotKey(ref int index)
    {
        return StringAppender.ovq(Lookup(290007), IntToString.pvz(ref index));
    }

    /// <summary>
    /// Walks indexes from Constant(17) up to Constant(21), exclusive, adding Constant(3) for each
    /// slot key present with an entry; the caller supplies the starting count.
    /// </summary>
    private static int CountSlots(Hashtable values, int count)
    {
        for (int index = Constant(17); index < Constant(21); index = checked(index + Constant(3)))
        {
            string key = SlotKey(ref index);
            if (KeyChecker.ppa(values, key) && HasEntry(values, key))
            {
                count = checked(count + Constant(3));
            }
        }

        return count;
    }

    /// <summary>
    /// Unlike CountSlots this checks only HasEntry, not key presence, and skipping compares the
    /// numeric index with Constant(id), not a string.
    /// </summary>
    private static int CountSlotsSkipping(Hashtable values, int count, params int[] skippedIds)
    {
        for (int index = Constant(17); index < Constant(21); index = checked(index + Constant(3)))
        {
            string key = SlotKey(ref index);
            if (HasEntry(values, key) && !IsSkipped(index, skippedIds))
            {
                count = checked(count + Constant(3));
            }
        }

        return count;
    }

    /// <summary>
    /// The ids are constant ids, so each is resolved through Constant before it is compared with
    /// the slot index.
    /// </summary>
    private static bool IsSkipped(int index, int[] skippedIds)
    {
        foreach (int id in skippedIds)
        {
            if (index == Constant(id))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The excluded ids name string keys; a slot is counted only when its key differs from every
    /// listed key string.
    /// </summary>
    private static int CountSlotsOtherThan(Hashtable values, int count, params int[] excludedKeyIds)
    {
        for (int index = Constant(17); index < Constant(21); index = checked(index + Constant(3)))
        {
            string key = SlotKey(ref index);
            if (KeyChecker.ppa(values, key) && HasEntry(values, key) && DiffersFromAll(key, excludedKeyIds))
            {
                count = checked(count + Constant(3));
            }
        }

        return count;
    }

    /// <summary>
    /// The complement of CountSlotsOtherThan: only slots whose key matches a listed string are
    /// counted.
    /// </summary>
    private static int CountSlotsAmong(Hashtable values, int count, params int[] includedKeyIds)
    {
        for (int index = Constant(17); index < Constant(21); index = checked(index + Constant(3)))
        {
            string key = SlotKey(ref index);
            if (KeyChecker.ppa(values, key) && HasEntry(values, key) && IsOneOf(key, includedKeyIds))
            {
                count = checked(count + Constant(3));
            }
        }

        return count;
    }

    /// <summary>
    /// Moves one step of Constant(3) from count to extra when the entry is present, so extra and
    /// count always change together.
    /// </summary>
    private static void ShiftIfPresent(Hashtable values, int keyId, ref int extra, ref int count)
    {
        if (HasEntry(values, keyId))
        {
            extra = checked(extra + Constant(3));
            count = checked(count - Constant(3));
        }
    }

    /// <summary>
    /// Callers seed count with Constant(1), so 361039 is returned exactly when counting pushed
    /// count above that seed.
    /// </summary>
    private static string RateCount(int count)
    {
        if (count > Constant(1))
        {
            return Lookup(361039);
        }

        return Lookup(290045);
    }

    /// <summary>
    /// Tiers run from the 361003 outcome down to 290045; the three middle tests all return 361039,
    /// so among them the first match does not change the result.
    /// </summary>
    private static string RateOptions(Hashtable values, int count)
    {
        if (HasEntry(values, 360992) || HasEntry(values, 361013) || HasEntry(values, 361008) || count > Constant(12)
            || (count == Constant(12) && (HasEntry(values, 367896) || HasEntry(values, 361001)))
            || (count == Constant(2) && HasEntry(values, 367896) && HasEntry(values, 361001)))
        {
            return Lookup(361003);
        }

        if (HasEntry(values, 367962) || HasEntry(values, 369837) || HasEntry(values, 331644))
        {
            return Lookup(361039);
        }

        if (count == Constant(12)
            || (count == Constant(2) && (HasEntry(values, 367896) || HasEntry(values, 361001)))
            || (count == Constant(3) && HasEntry(values, 367896) && HasEntry(values, 361001)))
        {
            return Lookup(361039);
        }

        if (count == Constant(2) || (count == Constant(3) && (HasEntry(values, 367896) || HasEntry(values, 361001))))
        {
            return Lookup(361039);
        }

        return Lookup(290045);
    }

    /// <summary>
    /// The current value is returned only when the label matches none of the three label ids.
    /// </summary>
    private static string ByLabel(string label, string current, int firstId, int secondId, int thirdId)
    {
        if (Is(label, 361083))
        {
            return Lookup(firstId);
        }

        if (Is(label, 361081))
        {
            return Lookup(secondId);
        }

        if (Is(label, 361037))
        {
            return Lookup(thirdId);
        }

        return current;
    }

    /// <summary>
    /// True for the 361083 label in any culture, or for the 361081 label in the three listed
    /// cultures.
    /// </summary>
    private static bool MatchesFirstGroup(string label, ReportModel model)
    {
        return Is(label, 361083) || (Is(label, 361081) && IsOneOf(model.Culture, 361079, 361077, 361075));
    }

    /// <summary>
    /// For the 361037 label, the three listed cultures give 361039 and any other culture gives
    /// 361003.
    /// </summary>
    private static string RateByModel(string label, ReportModel model)
    {
        if (MatchesFirstGroup(label, model))
        {
            return Lookup(290045);
        }

        if (Is(label, 361081))
        {
            return Lookup(361039);
        }

        if (Is(label, 361037) && IsOneOf(model.Culture, 361079, 361077, 361075))
        {
            return Lookup(361039);
        }

        return Lookup(361003);
    }

    /// <summary>
    /// Reverses RateByModel for the 361037 label: the listed cultures, which include 361041 here,
    /// give 361003 and all others give 361039.
    /// </summary>
    private static string RateByModelStrict(string label, ReportModel model)
    {
        if (MatchesFirstGroup(label, model))
        {
            return Lookup(290045);
        }

        if (Is(label, 361081))
        {
            return Lookup(361039);
        }

        if (Is(label, 361037) && IsOneOf(model.Culture, 361079, 361077, 361075, 361041))
        {
            return Lookup(361003);
        }

        return Lookup(361039);
    }

    /// <summary>
    /// Unlike RateByModel this gives 361039 for the 361081 label even in the three cultures
    /// MatchesFirstGroup accepts.
    /// </summary>
    private static string RateByPrimaryLabel(string label, ReportModel model)
    {
        if (Is(label, 361083))
        {
            return Lookup(290045);
        }

        if (Is(label, 361081))
        {
            return Lookup(361039);
        }

        if (Is(label, 361037) && IsOneOf(model.Culture, 361079, 361077, 361075))
        {
            return Lookup(361039);
        }

        return Lookup(361003);
    }

    /// <summary>
    /// The second and third labels give 290045 unless the culture is 333159 or 433073, where they
    /// give 361039; other labels keep current.
    /// </summary>
    private static string RateByRestrictedModel(string label, ReportModel model, string current)
    {
        if (Is(label, 361083)
            || (IsOneOf(label, 361081, 361037) && DiffersFrom(model.Culture, 333159) && DiffersFrom(model.Culture, 433073)))
        {
            return Lookup(290045);
        }

        if (Is(label, 361081))
        {
            return Lookup(361039);
        }

        if (Is(label, 361037))
        {
            return Lookup(361039);
        }

        return current;
    }
}
