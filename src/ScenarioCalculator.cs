/*
 * Computes a score for one scenario from stored records and turns it into weighted breakdowns of
 * five numbers. Each Build method takes a weight table from the model, or falls back to one direct
 * score. It gets each score through CachedScore, which saves ComputeScore results in
 * model.RowCache under a key made from the arguments. ComputeScore builds query strings and runs
 * them through Store: first a lookup by code, then a lookup by mode if nothing matched. It keeps
 * only rows whose culture matches. ApplyRates derives three rates from each score, and Sanitize
 * cleans every output before it is stored. NeedsRecalc is reset and set only inside ComputeScore.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed class ScenarioCalculator
{
    /// <summary>
    /// Record source for every lookup in ComputeScore. It must be assigned before ComputeScore
    /// runs, because the method calls it without a null check.
    /// </summary>
    internal RecordLoader Store;
    /// <summary>
    /// Set to false at the start of each ComputeScore call. It becomes true when model.LayoutType
    /// is 2 and a detail lookup returned true. It describes only the most recent call, and a cache
    /// hit in CachedScore does not touch it.
    /// </summary>
    internal bool NeedsRecalc;

    private Hashtable entries = HashtableFactory.qer();

    /// <summary>
    /// Turns a level string into a bucket index with CultureTags.GetBucketIndex and returns that
    /// index as a string. ComputeScore puts this string into every detail query, so the same level
    /// always gives the same bucket text.
    /// </summary>
    private string BucketKey(string value)
    {
        int index = CultureTags.GetBucketIndex(value);
        return IntToString.pvz(ref index);
    }

    /// <summary>
    /// True when any of the four flag-and-value pairs matches. For each pair, the flag in model.dpk
    /// must equal the shared enabled string, and the value, after InputValidator.opf, must equal
    /// that pair's string. A listed value keeps its opf form and skips CultureTags.NormalizeCulture
    /// in ComputeScore.
    /// </summary>
    private static bool IsListedCulture(string value, ReportModel model)
    {
        // The same enabled string is compared against all four flags, and ComputeScore also uses
        // it as the first mode value to remap.
        string enabled = StringTable.GetString(16967);
        return (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(model.dpk, StringTable.GetString(16911))), enabled) && StringEquality.pmg(InputValidator.opf(value), StringTable.GetString(16894)))
            || (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(model.dpk, StringTable.GetString(16891))), enabled) && StringEquality.pmg(InputValidator.opf(value), StringTable.GetString(16859)))
            || (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(model.dpk, StringTable.GetString(16856))), enabled) && StringEquality.pmg(InputValidator.opf(value), StringTable.GetString(16835)))
            || (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(model.dpk, StringTable.GetString(16832))), enabled) && StringEquality.pmg(InputValidator.opf(value), StringTable.GetString(16817)));
    }

    /// <summary>
    /// Appends filter clauses to query in a fixed order: option (when its check passes), category,
    /// items, amount, then period. Each clause is made by FormatJoiner.phc, which wraps the value
    /// in a prefix and suffix taken from StringTable. Both lookup paths in ComputeScore call it, so
    /// they share exactly the same filters.
    /// </summary>
    private static string AppendFilters(string query, string option, string category, string items, string[] parts, string amount, string period)
    {
        // The option clause is added only when StringComparer2.pho accepts option against this
        // string. The category clause below is added on every call.
        if (StringComparer2.pho(option, StringTable.GetString(71311)))
        {
            query = FormatJoiner.phc(query, StringTable.GetString(71309), option, StringTable.GetString(71297));
        }
        query = FormatJoiner.phc(query, StringTable.GetString(71256), category, StringTable.GetString(71241));
        // The items clause is built only when both pho checks on items pass. Otherwise the query
        // gets no items filter at all, and parts is not read.
        if (StringComparer2.pho(items, "") && StringComparer2.pho(items, StringTable.GetString(71194)))
        {
            query = StringAppender.ovq(query, StringTable.GetString(71192));
            // Adds one clause per element of parts, and the loop stops before the last index.
            // parts comes from splitting items in ComputeScore.
            for (int i = 0; i < parts.Length - 1; i++)
            {
                query = FormatJoiner.phc(query, StringTable.GetString(71172), parts[i], StringTable.GetString(71318));
            }
            // Cuts the last four characters off the query built so far, then appends the closing
            // text for the items clause.
            query = StringSlicer.opn(query, 0, StringLength.oox(query) - 4);
            query = StringAppender.ovq(query, StringTable.GetString(71156));
        }
        // The amount and period clauses are always added. ComputeScore may already have replaced
        // amount with a StringTable value before this point.
        query = FormatJoiner.phc(query, StringTable.GetString(71107), amount, StringTable.GetString(71095));
        query = FormatJoiner.phc(query, StringTable.GetString(71054), period, StringTable.GetString(71042));
        return query;
    }

    /// <summary>
    /// Returns a float score for one account, code and level, and sets NeedsRecalc along the way.
    /// The first pass queries by code and keeps only rows whose culture matches. For each kept row
    /// it runs a detail query by name and bucket, and each non-empty result overwrites score, so
    /// the last matching row wins. If that pass never produced a score, a second pass queries by
    /// mode instead. If neither pass matches, the ConstantProvider.ohe(15) default stays.
    /// </summary>
    internal float ComputeScore(string culture, string account, string mode, string option, string category, string items, string amount, string period, string level, string code, ReportModel model)
    {
        ArrayList rows = ListFactory2.qcv();
        ArrayList details = ListFactory2.qcv();
        string name = "";
        string bucket = "";
        string query = "";
        string[] parts = null;
        // Default score, returned when no detail row is found in either pass. With LayoutType 2 it
        // is then subtracted from this same constant.
        float score = ConstantProvider.ohe(15);
        bool found = false;
        // Reset here so that a value left from an earlier call cannot leak into this one.
        NeedsRecalc = false;
        // The bucket depends only on level, so it is computed once and reused in every detail
        // query below.
        bucket = BucketKey(level);
        // Splits items on the character given by ConstantProvider.ohc(115). AppendFilters later
        // reads these parts.
        parts = StringSplitter.qgj(items, new char[] { (char)ConstantProvider.ohc(115) });

        // Remaps three specific mode values to other strings before any query is built. Any other
        // mode passes through unchanged. The remapped mode is used only by the fallback query.
        if (StringEquality.pmg(mode, StringTable.GetString(16967)))
        {
            mode = StringTable.GetString(16959);
        }
        else if (StringEquality.pmg(mode, StringTable.GetString(16919)))
        {
            mode = StringTable.GetString(16917);
        }
        else if (StringEquality.pmg(mode, StringTable.GetString(16915)))
        {
            mode = StringTable.GetString(16913);
        }

        // Brings the requested culture to the same form that rows are reduced to below: the opf
        // form for listed cultures and NormalizeCulture otherwise. The equality test in the row
        // loops relies on both sides getting the same treatment.
        culture = IsListedCulture(culture, model) ? InputValidator.opf(culture) : CultureTags.NormalizeCulture(culture);

        // When the trimmed amount equals this string, a fixed StringTable value replaces it before
        // it goes into any query.
        if (StringEquality.pmg(StringTrimmer2.psr(amount), StringTable.GetString(16807)))
        {
            amount = StringTable.GetString(125905);
        }

        // First-pass query: the account and the code, plus the shared filters. Mode is not part of
        // this query.
        query = StringJoiner.ConcatThree(StringTable.GetString(126588), account, StringTable.GetString(126559));
        query = FormatJoiner.phc(query, StringTable.GetString(71351), code, StringTable.GetString(71318));
        query = AppendFilters(query, option, category, items, parts, amount, period);

        // The loop runs only when LoadDetails reports success and returned at least one row. The
        // same rows list is later handed to the fallback lookup.
        if (Store.LoadDetails(ref rows, query) && ListCounter.qdr(rows) > 0)
        {
            for (int i = 0; i < ListCounter.qdr(rows); i++)
            {
                Hashtable entry = (Hashtable)ListAccess.qdb(rows, i);
                name = ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(84823)));
                // Each row's culture gets the same listed-or-normalized treatment as the requested
                // culture, so the comparison below matches like with like.
                string rowCulture = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(84806))));
                if (!IsListedCulture(rowCulture, model))
                {
                    rowCulture = CultureTags.NormalizeCulture(rowCulture);
                }
                // A row is skipped only when its culture differs from the request and is not blank
                // after trimming. Rows with a blank culture match every requested culture.
                if (!StringEquality.pmg(culture, rowCulture) && !StringEquality.pmg(StringTrimmer.pmy(rowCulture), ""))
                {
                    continue;
                }
                // The detail query is five pieces joined in order: fixed text, the row name, fixed
                // text, the bucket key, and fixed text.
                string[] request = new string[5];
                request[0] = StringTable.GetString(84784);
                request[1] = name;
                request[2] = StringTable.GetString(84748);
                request[3] = bucket;
                request[4] = StringTable.GetString(84713);
                query = StringJoiner2.pke(request);
                // The details list is passed by ref and reused on every row. Only its first entry
                // is read after each call.
                if (Store.FillRecordMaps(ref details, StringTable.GetString(84711), StringTable.GetString(84823), query, false))
                {
                    if (ListCounter.qdr(details) > 0)
                    {
                        Hashtable row = (Hashtable)ListAccess.qdb(details, 0);
                        // Score is (C - v) / C, where C = ConstantProvider.ohe(34) and v is the
                        // parsed stored value. For example, v = 0 gives 1, v = C/4 gives 0.75, and
                        // v = C gives 0.
                        score = (ConstantProvider.ohe(34) - NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(84670))))) / ConstantProvider.ohe(34);
                        found = true;
                        // With LayoutType 2, a successful detail call sets NeedsRecalc whether or
                        // not it returned rows. The else branch covers the empty case.
                        if (model.LayoutType == 2)
                        {
                            NeedsRecalc = true;
                        }
                    }
                    else if (model.LayoutType == 2)
                    {
                        NeedsRecalc = true;
                    }
                }
            }
        }

        // found is set only in the first pass. The second pass runs only when no first-pass detail
        // row existed, and it can still overwrite score.
        if (!found)
        {
            // For these four code values the mode filter below is built from an empty string.
            if (StringEquality.pmg(code, StringTable.GetString(16915)) || StringEquality.pmg(code, StringTable.GetString(84659)) || StringEquality.pmg(code, StringTable.GetString(87225)) || StringEquality.pmg(code, StringTable.GetString(87223)))
            {
                mode = "";
            }
            // Fallback query: the same account prefix, with the mode clause where the first pass
            // had the code clause, then the same shared filters.
            query = StringJoiner.ConcatThree(StringTable.GetString(126588), account, StringTable.GetString(126559));
            query = FormatJoiner.phc(query, StringTable.GetString(87221), mode, StringTable.GetString(87104));
            query = AppendFilters(query, option, category, items, parts, amount, period);

            // The fallback list comes from FillRecordMaps with a different first argument than the
            // detail calls use. The rows go through the same culture filter as the first pass.
            if (Store.FillRecordMaps(ref rows, StringTable.GetString(93067), StringTable.GetString(84823), query, false) && ListCounter.qdr(rows) > 0)
            {
                for (int i = 0; i < ListCounter.qdr(rows); i++)
                {
                    Hashtable entry = (Hashtable)ListAccess.qdb(rows, i);
                    name = ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(84823)));
                    string rowCulture = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(entry, StringTable.GetString(84806))));
                    if (!IsListedCulture(rowCulture, model))
                    {
                        rowCulture = CultureTags.NormalizeCulture(rowCulture);
                    }
                    if (!StringEquality.pmg(culture, rowCulture) && !StringEquality.pmg(StringTrimmer.pmy(rowCulture), ""))
                    {
                        continue;
                    }
                    string[] request = new string[5];
                    request[0] = StringTable.GetString(84784);
                    request[1] = name;
                    request[2] = StringTable.GetString(84748);
                    request[3] = bucket;
                    request[4] = StringTable.GetString(84713);
                    query = StringJoiner2.pke(request);
                    // Detail rows here come from LoadPrimaryRows rather than FillRecordMaps. The
                    // score formula and the NeedsRecalc rule are the same as in the first pass.
                    if (Store.LoadPrimaryRows(ref details, query))
                    {
                        if (ListCounter.qdr(details) > 0)
                        {
                            Hashtable row = (Hashtable)ListAccess.qdb(details, 0);
                            score = (ConstantProvider.ohe(34) - NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(row, StringTable.GetString(84670))))) / ConstantProvider.ohe(34);
                            if (model.LayoutType == 2)
                            {
                                NeedsRecalc = true;
                            }
                        }
                        else if (model.LayoutType == 2)
                        {
                            NeedsRecalc = true;
                        }
                    }
                }
            }
        }

        // LayoutType 2 reports the complement. For example, a derived 0.75 is returned as ohe(15)
        // - 0.75. This also applies to the default score when nothing matched.
        if (model.LayoutType == 2)
        {
            score = ConstantProvider.ohe(15) - score;
        }
        return score;
    }

    /// <summary>
    /// Memoizes ComputeScore in model.RowCache. The key joins ten arguments with separator between
    /// them, so calls that differ in any one of them get their own entry. On a hit, the stored
    /// value is returned without any query, and NeedsRecalc keeps whatever value it had before.
    /// </summary>
    private static double CachedScore(ReportModel model, string separator, string account, string mode, string option, string level, string category, string items, string amount, string period, string group, string code)
    {
        string key = StringJoiner2.pke(new string[]
        {
            account, separator, mode, separator, option, separator, level, separator, category, separator,
            items, separator, amount, separator, period, separator, group, separator, code
        });
        // Looks up the key first, so repeated levels in the Build loops run the store queries only
        // once per key.
        if (SelfInstanceHolder021.qoh(model.RowCache, key))
        {
            return SelfInstanceHolder022.qoj(model.RowCache, key);
        }
        // Goes through model.ScenarioCalculator rather than this instance, because this method is
        // static. The float result is widened to double, both here and in the cache.
        double score = model.ScenarioCalculator.ComputeScore(account, mode, option, level, category, items, amount, period, group, code, model);
        SelfInstanceHolder152.qyj(model.RowCache, key, score);
        return score;
    }

    /// <summary>
    /// Derives three rates from one score. With a positive span, first and second share one formula
    /// and third is ohe(108) / span * score, so doubling span halves all three. Otherwise the rates
    /// come from rate, and third also divides by size * size.
    /// </summary>
    private static void ApplyRates(double score, double rate, double size, float span, out double first, out double second, out double third)
    {
        // The branch depends only on whether span is above the ConstantProvider.ohe(0) threshold.
        // rate is read only in the else branch.
        if (span > ConstantProvider.ohe(0))
        {
            // first and second are always equal on this branch. They grow with size through
            // NumberParser2.Square and shrink as span grows.
            first = second = ConstantProvider.ohf(77) * NumberParser2.Square(size / ConstantProvider.ohf(204)) / (span / ConstantProvider.ohe(108)) * score;
            third = ConstantProvider.ohe(108) / span * score;
        }
        else
        {
            // Without a usable span, first and second are both rate * score. For example, rate 0.2
            // and score 0.5 give 0.1 for each.
            first = rate * score;
            second = rate * score;
            // third falls with the square of size, so doubling size quarters it. A size of 0
            // divides by zero, which gives an infinite or NaN double that the callers then pass
            // through Sanitize.
            third = rate * ConstantProvider.ohf(127) / (size * size) * score;
        }
    }

    /// <summary>
    /// Returns ConstantProvider.ohf(0) in place of any value flagged by InfinityChecker.pur or
    /// SelfInstanceHolder018.qob. Otherwise the value is returned unchanged. Every Build method
    /// runs all five outputs through it before storing them.
    /// </summary>
    private static double Sanitize(double value)
    {
        if (InfinityChecker.pur(value) || SelfInstanceHolder018.qob(value))
        {
            return ConstantProvider.ohf(0);
        }
        return value;
    }

    /// <summary>
    /// Breakdown driven by model.GroupPresets[mode], a table of level keys mapped to weights. A
    /// first pass sums all the weights. With expand, it scores every level and blends the results
    /// by weight share. Without expand, only the requested level is scored, unweighted. If mode has
    /// no preset, it calls ComputeScore directly with a fixed level string. The result has five
    /// values under StringTable keys.
    /// </summary>
    internal Dictionary<string, double> BuildPrimaryBreakdown(ReportModel model, bool expand, double baseAmount, double rate, double factor, string account, string mode, string option, string level, string category, string items, string amount, string period, string group, string code, float span)
    {
        double total = ConstantProvider.ohf(0);
        double score = ConstantProvider.ohf(1);
        double first = ConstantProvider.ohf(0);
        double second = ConstantProvider.ohf(0);
        double third = ConstantProvider.ohf(0);
        double weightSum = ConstantProvider.ohf(0);
        double weight = ConstantProvider.ohf(0);
        double size = ConstantProvider.ohf(0);
        string separator = StringTable.GetString(93359);
        Hashtable weights = null;
        Dictionary<string, double> result = DictionaryFactory2.qff();
        // size is parsed from group and feeds ApplyRates. The same group string also goes to
        // CachedScore and ComputeScore.
        size = NumberParser2.ParseDouble(group);

        // If mode has a preset but level is not in it and expand is false, no branch runs. Score
        // then stays ohf(1), and total and the three rates stay ohf(0).
        if (KeyChecker.ppa(model.GroupPresets, mode))
        {
            weights = (Hashtable)HashtableReader.ppc(model.GroupPresets, mode);
            // The enumerator is disposed in finally when it is IDisposable, the same cleanup a
            // foreach loop performs.
            IEnumerator keys = EnumeratorFactory.qbz(EnumerableSource.qbx(weights));
            IDisposable disposable;
            try
            {
                while (EnumeratorMover.opj(keys))
                {
                    string key = (string)EnumeratorCurrent2.pei(keys);
                    weight = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weights, key)));
                    // The total over all keys is the divisor for each share in the expand loop. A
                    // zero sum makes each share 0/0 (NaN) or x/0 (infinite).
                    weightSum += weight;
                }
            }
            finally
            {
                // The same disposal runs whether the loop finishes or throws.
                disposable = (object)keys as IDisposable;
                if (disposable != null)
                {
                    DisposeHelper.ont(disposable);
                }
            }

            // A second enumeration of the same table. weightSum is complete by now, so each share
            // is final when it is used.
            if (expand)
            {
                keys = EnumeratorFactory.qbz(EnumerableSource.qbx(weights));
                try
                {
                    while (EnumeratorMover.opj(keys))
                    {
                        string key = (string)EnumeratorCurrent2.pei(keys);
                        // Each preset key is passed as the level, so every level gets its own
                        // cache entry and score.
                        score = CachedScore(model, separator, account, mode, option, key, category, items, amount, period, group, code);
                        weight = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weights, key)));
                        // For example, weights 2 and 6 give a weightSum of 8 and shares of 0.25
                        // and 0.75.
                        double share = weight / weightSum;
                        // With baseAmount 100 and scores 0.5 and 0.9 on those shares, total =
                        // 100*0.5*0.25 + 100*0.9*0.75 = 12.5 + 67.5 = 80.
                        total += baseAmount * score * share;
                        double a, b, c;
                        // Each level's rates are weighted by the same share as its total, so the
                        // three rates are blended the same way.
                        ApplyRates(score, rate, size, span, out a, out b, out c);
                        first += a * share;
                        second += b * share;
                        third += c * share;
                    }
                }
                finally
                {
                    disposable = (object)keys as IDisposable;
                    if (disposable != null)
                    {
                        DisposeHelper.ont(disposable);
                    }
                }
            }
            else if (KeyChecker.ppa(weights, level))
            {
                // Single-level case: the score is cached under the requested level.
                score = CachedScore(model, separator, account, mode, option, level, category, items, amount, period, group, code);
                weight = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weights, level)));
                // Here total is baseAmount * score with no share applied, so it is not scaled the
                // way the expand path is.
                total = baseAmount * score;
                ApplyRates(score, rate, size, span, out first, out second, out third);
            }
        }
        else
        {
            // Without a preset, the level is a fixed StringTable value, and the result does not
            // pass through RowCache.
            score = model.ScenarioCalculator.ComputeScore(account, mode, option, StringTable.GetString(93311), category, items, amount, period, group, code, model);
            total = baseAmount * score;
            ApplyRates(score, rate, size, span, out first, out second, out third);
        }

        // Every output is sanitized, including a score that came straight from the cache or the
        // store.
        score = Sanitize(score);
        total = Sanitize(total);
        first = Sanitize(first);
        second = Sanitize(second);
        third = Sanitize(third);
        // Five entries, each under its own StringTable key: score, total, then the three rates in
        // ApplyRates order.
        SelfInstanceHolder152.qyj(result, StringTable.GetString(90879), score);
        SelfInstanceHolder152.qyj(result, StringTable.GetString(90849), total);
        SelfInstanceHolder152.qyj(result, StringTable.GetString(90608), first);
        SelfInstanceHolder152.qyj(result, StringTable.GetString(90603), second);
        SelfInstanceHolder152.qyj(result, StringTable.GetString(90593), third);
        return result;
    }

    /// <summary>
    /// Breakdown driven by model.GroupTotals[category], a sorted map of group keys to weight
    /// tables. Only entries whose key equals mode count. Each group key becomes the level passed to
    /// CachedScore. Apart from that lookup, its separator and its result keys, it follows
    /// BuildPrimaryBreakdown step for step.
    /// </summary>
    internal Dictionary<string, double> BuildSecondaryBreakdown(ReportModel model, bool expand, double baseAmount, double rate, double factor, string account, string mode, string option, string level, string category, string items, string amount, string period, string group, string code, float span)
    {
        double total = ConstantProvider.ohf(0);
        double score = ConstantProvider.ohf(1);
        double first = ConstantProvider.ohf(0);
        double second = ConstantProvider.ohf(0);
        double third = ConstantProvider.ohf(0);
        double weightSum = ConstantProvider.ohf(0);
        double weight = ConstantProvider.ohf(0);
        double size = ConstantProvider.ohf(0);
        string separator = StringTable.GetString(91867);
        Hashtable weights = null;
        Dictionary<string, double> result = DictionaryFactory2.qff();
        size = NumberParser2.ParseDouble(group);

        // If category is absent, the method falls back to a direct ComputeScore call with a fixed
        // level.
        if (KeyChecker.ppa(model.GroupTotals, category))
        {
            // A SortedDictionary enumerates its keys in sorted order, so the groups are summed and
            // scored in a fixed sequence.
            SortedDictionary<string, Hashtable> groups = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(model.GroupTotals, category);
            SortedDictionary<string, Hashtable>.KeyCollection.Enumerator groupKeys = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(groups));
            IEnumerator keys;
            IDisposable disposable;
            try
            {
                // groupKeys is a struct enumerator, so it is moved and read by ref to keep its
                // position between calls.
                while (SelfInstanceHolder031.qpb(ref groupKeys))
                {
                    string groupKey = SelfInstanceHolder030.qoz(ref groupKeys);
                    weights = DictionaryGetter2.qgt(groups, groupKey);
                    keys = EnumeratorFactory.qbz(EnumerableSource.qbx(weights));
                    try
                    {
                        while (EnumeratorMover.opj(keys))
                        {
                            string key = (string)EnumeratorCurrent2.pei(keys);
                            // Only the mode entry of each group's table counts toward weightSum. A
                            // group with no mode entry adds nothing and is skipped in the expand
                            // loop.
                            if (StringEquality.pmg(key, mode))
                            {
                                weight = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weights, key)));
                                weightSum += weight;
                            }
                        }
                    }
                    finally
                    {
                        disposable = (object)keys as IDisposable;
                        if (disposable != null)
                        {
                            DisposeHelper.ont(disposable);
                        }
                    }
                }
            }
            finally
            {
                // Disposes the group-key enumerator after the summing pass, even if a weight fails
                // to parse.
                groupKeys.Dispose();
            }

            // A second pass over the groups, now with the full weightSum. Groups with a larger
            // mode weight get a larger share of total and of the rates.
            if (expand)
            {
                groupKeys = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(groups));
                try
                {
                    while (SelfInstanceHolder031.qpb(ref groupKeys))
                    {
                        string groupKey = SelfInstanceHolder030.qoz(ref groupKeys);
                        weights = DictionaryGetter2.qgt(groups, groupKey);
                        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(weights));
                        try
                        {
                            while (EnumeratorMover.opj(keys))
                            {
                                string key = (string)EnumeratorCurrent2.pei(keys);
                                if (StringEquality.pmg(key, mode))
                                {
                                    // The group key, not level, goes into the cache key and the
                                    // score.
                                    score = CachedScore(model, separator, account, mode, option, groupKey, category, items, amount, period, group, code);
                                    weight = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weights, key)));
                                    // The share is this group's mode weight over the sum of mode
                                    // weights across all groups. For example, weights 1, 1 and 2
                                    // give shares of 0.25, 0.25 and 0.5.
                                    double share = weight / weightSum;
                                    total += baseAmount * score * share;
                                    double a, b, c;
                                    ApplyRates(score, rate, size, span, out a, out b, out c);
                                    first += a * share;
                                    second += b * share;
                                    third += c * share;
                                }
                            }
                        }
                        finally
                        {
                            disposable = (object)keys as IDisposable;
                            if (disposable != null)
                            {
                                DisposeHelper.ont(disposable);
                            }
                        }
                    }
                }
                finally
                {
                    groupKeys.Dispose();
                }
            }
            else if (agl.qgp(groups, level))
            {
                // When agl.qgp accepts groups and level, only that group is scored, and total is
                // baseAmount * score with no share.
                score = CachedScore(model, separator, account, mode, option, level, category, items, amount, period, group, code);
                weights = DictionaryGetter2.qgt(groups, level);
                weight = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(weights, mode)));
                total = baseAmount * score;
                ApplyRates(score, rate, size, span, out first, out second, out third);
            }
        }
        else
        {
            // Same direct fallback as the primary method, with its own fixed level string.
            score = model.ScenarioCalculator.ComputeScore(account, mode, option, StringTable.GetString(91836), category, items, amount, period, group, code, model);
            total = baseAmount * score;
            ApplyRates(score, rate, size, span, out first, out second, out third);
        }

        // Sanitized and stored just as in BuildPrimaryBreakdown, but under this method's own
        // StringTable keys.
        score = Sanitize(score);
        total = Sanitize(total);
        first = Sanitize(first);
        second = Sanitize(second);
        third = Sanitize(third);
        SelfInstanceHolder152.qyj(result, StringTable.GetString(96970), score);
        SelfInstanceHolder152.qyj(result, StringTable.GetString(96895), total);
        SelfInstanceHolder152.qyj(result, StringTable.GetString(96885), first);
        SelfInstanceHolder152.qyj(result, StringTable.GetString(96859), second);
        SelfInstanceHolder152.qyj(result, StringTable.GetString(96849), third);
        return result;
    }

    /// <summary>
    /// Same weighted-group scheme as BuildSecondaryBreakdown, but its groups come from
    /// model.ScenarioResults[section]. category is still passed through to the score and cache key,
    /// and section serves only to pick the group map.
    /// </summary>
    internal Dictionary<string, double> BuildTertiaryBreakdown(ReportModel model, bool expand, double baseAmount, double rate, double factor, string account, string mode, string option, string level, string category, string section, string items, string amount, string period, string group, string code, float span)
    {
        double total = ConstantProvider.ohf(0);
        double score = ConstantProvider.ohf(1);
        double first = ConstantProvider.ohf(0);
        double second = ConstantProvider.ohf(0);
        double third = ConstantProvider.ohf(0);
        double weightSum = ConstantProvider.ohf(0);
        double weight = ConstantProvider.ohf(0);
        double size = ConstantProvider.ohf(0);
        string separator = StringTable.GetString(97693);
        Hashtable weights = null;
        Dictionary<string, double> result = DictionaryFactory2.qff();
        size = NumberParser2.ParseDouble(group);

        // When section has no entry, it falls back to a direct ComputeScore call with a fixed
        // level.
        if (KeyChecker.ppa(model.ScenarioResults, section))
        {
            // A sorted map of group keys to weight tables. The two passes below read it in the
            // same key order.
            SortedDictionary<string, Hashtable> groups = (SortedDictionary<string, Hashtable>)HashtableReader.ppc(model.ScenarioResults, section);
            SortedDictionary<string, Hashtable>.KeyCollection.Enumerator groupKeys = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(groups));
            IEnumerator keys;
            IDisposable disposable;
            try
            {
                while (SelfInstanceHolder031.qpb(ref groupKeys))
                {
                    string groupKey = SelfInstanceHolder030.qoz(ref groupKeys);
                    weights = DictionaryGetter2.qgt(groups, groupKey);
                    keys = EnumeratorFactory.qbz(EnumerableSource.qbx(weights));
                    try
                    {
                        while (EnumeratorMover.opj(keys))
                        {
                            string key = (string)EnumeratorCurrent2.pei(keys);
                            // As in the secondary method, only each table's mode entry adds to
                            // weightSum.
                            if (StringEquality.pmg(key, mode))
                            {
                                weight = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weights, key)));
                                weightSum += weight;
                            }
                        }
                    }
                    finally
                    {
                        disposable = (object)keys as IDisposable;
                        if (disposable != null)
                        {
                            DisposeHelper.ont(disposable);
                        }
                    }
                }
            }
            finally
            {
                groupKeys.Dispose();
            }

            // The expand pass weights each group's score by its mode weight over weightSum. It
            // calls CachedScore once per group that has a mode entry.
            if (expand)
            {
                groupKeys = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(groups));
                try
                {
                    while (SelfInstanceHolder031.qpb(ref groupKeys))
                    {
                        string groupKey = SelfInstanceHolder030.qoz(ref groupKeys);
                        weights = DictionaryGetter2.qgt(groups, groupKey);
                        keys = EnumeratorFactory.qbz(EnumerableSource.qbx(weights));
                        try
                        {
                            while (EnumeratorMover.opj(keys))
                            {
                                string key = (string)EnumeratorCurrent2.pei(keys);
                                if (StringEquality.pmg(key, mode))
                                {
                                    // The group key acts as the level, so every group has its own
                                    // RowCache entry.
                                    score = CachedScore(model, separator, account, mode, option, groupKey, category, items, amount, period, group, code);
                                    weight = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weights, key)));
                                    double share = weight / weightSum;
                                    total += baseAmount * score * share;
                                    double a, b, c;
                                    ApplyRates(score, rate, size, span, out a, out b, out c);
                                    first += a * share;
                                    second += b * share;
                                    third += c * share;
                                }
                            }
                        }
                        finally
                        {
                            disposable = (object)keys as IDisposable;
                            if (disposable != null)
                            {
                                DisposeHelper.ont(disposable);
                            }
                        }
                    }
                }
                finally
                {
                    groupKeys.Dispose();
                }
            }
            else if (agl.qgp(groups, level))
            {
                // The non-expand path scores only the requested level, and total is not weighted.
                score = CachedScore(model, separator, account, mode, option, level, category, items, amount, period, group, code);
                weights = DictionaryGetter2.qgt(groups, level);
                weight = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(weights, mode)));
                total = baseAmount * score;
                ApplyRates(score, rate, size, span, out first, out second, out third);
            }
        }
        else
        {
            // With no section entry there is no weighting: the score comes straight from
            // ComputeScore with this method's fixed level string.
            score = model.ScenarioCalculator.ComputeScore(account, mode, option, StringTable.GetString(97680), category, items, amount, period, group, code, model);
            total = baseAmount * score;
            ApplyRates(score, rate, size, span, out first, out second, out third);
        }

        // Removes any value that Sanitize flags, such as a NaN from a zero weightSum or a zero
        // size, before storing.
        score = Sanitize(score);
        total = Sanitize(total);
        first = Sanitize(first);
        second = Sanitize(second);
        third = Sanitize(third);
        // The five result keys are this method's own, so a caller can tell its results from those
        // of the other two builders.
        SelfInstanceHolder152.qyj(result, StringTable.GetString(97661), score);
        SelfInstanceHolder152.qyj(result, StringTable.GetString(97658), total);
        SelfInstanceHolder152.qyj(result, StringTable.GetString(97450), first);
        SelfInstanceHolder152.qyj(result, StringTable.GetString(97440), second);
        SelfInstanceHolder152.qyj(result, StringTable.GetString(97430), third);
        return result;
    }
}
