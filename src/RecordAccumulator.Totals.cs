/*
 * Keeps running totals in a Hashtable and counts in a Dictionary, where each amount or count is
 * added under its own key, under an overall entry, and under one of two split entries chosen by
 * CultureTags.IsKnownAlias. ProcessEntries feeds the amount side. It walks the rows stored under a
 * group key and drops rows whose level is below a configured limit or that fail gen's key lists.
 * For each remaining row it loads a record to gather notes and status, sums the row's amount
 * columns, and may route that sum through ScenarioCalculator. It then passes the result through
 * CultureTags.BuildEntry before AccumulateAmount adds it under the row's code. Shared state comes
 * from gen, Loader and RetryCount, and results go into the caller's totals table.
 */
using System.Collections;
using System.Collections.Generic;

internal sealed partial class RecordAccumulator {

    /// <summary>
    /// Adds amount under key, then rolls it into entry 533160 and into exactly one of 532961 or
    /// 532953. Example: on a table holding none of these keys, adding 4 and then 3 under the same
    /// non-alias key leaves 7 under the key, 7 under 533160 and 7 under 532961.
    /// </summary>
    private void AccumulateAmount ( ref Hashtable table , string key , double amount ) {
        var value = ConstantProvider.ohf ( 0 );
        // A key that is itself one of the three bucket entries is ignored; otherwise that bucket
        // could receive the same amount twice, once as the key and once as the bucket.
        if ( StringEquality.pmg ( key , StringTable.GetString ( 533160 ) ) || StringEquality.pmg ( key , StringTable.GetString ( 532961 ) ) || StringEquality.pmg ( key , StringTable.GetString ( 532953 ) ) )
            return;
        // The update pattern for an existing key reads the stored object, turns it into text with
        // ovo, parses it with ParseDouble, adds, and writes back with pfw. A first occurrence is
        // stored through qbp with the bare amount.
        if ( KeyChecker.ppa ( table , key ) ) {
            value = NumberParser2.ParseDouble ( ObjectToString.ovo ( HashtableReader.ppc ( table , key ) ) );
            value += amount;
            HashtableWriter2.pfw ( table , key , SelfInstanceHolder020.qof ( ref value ) );
        } else {
            HashtableWriter.qbp ( table , key , SelfInstanceHolder020.qof ( ref amount ) );
        }
        if ( KeyChecker.ppa ( table , StringTable.GetString ( 533160 ) ) ) {
            value = NumberParser2.ParseDouble ( ObjectToString.ovo ( HashtableReader.ppc ( table , StringTable.GetString ( 533160 ) ) ) );
            value += amount;
            HashtableWriter2.pfw ( table , StringTable.GetString ( 533160 ) , SelfInstanceHolder020.qof ( ref value ) );
        } else {
            HashtableWriter.qbp ( table , StringTable.GetString ( 533160 ) , SelfInstanceHolder020.qof ( ref amount ) );
        }
        // Each branch updates only one split entry and then returns. The amounts this method adds
        // to 532961 and 532953 therefore always sum to what it adds to 533160.
        if ( ! CultureTags.IsKnownAlias ( key ) ) {
            if ( KeyChecker.ppa ( table , StringTable.GetString ( 532961 ) ) ) {
                value = NumberParser2.ParseDouble ( ObjectToString.ovo ( HashtableReader.ppc ( table , StringTable.GetString ( 532961 ) ) ) );
                value += amount;
                HashtableWriter2.pfw ( table , StringTable.GetString ( 532961 ) , SelfInstanceHolder020.qof ( ref value ) );
                return;
            }
            HashtableWriter.qbp ( table , StringTable.GetString ( 532961 ) , SelfInstanceHolder020.qof ( ref amount ) );
            return;
        }
        if ( KeyChecker.ppa ( table , StringTable.GetString ( 532953 ) ) ) {
            value = NumberParser2.ParseDouble ( ObjectToString.ovo ( HashtableReader.ppc ( table , StringTable.GetString ( 532953 ) ) ) );
            value += amount;
            HashtableWriter2.pfw ( table , StringTable.GetString ( 532953 ) , SelfInstanceHolder020.qof ( ref value ) );
            return;
        }
        HashtableWriter.qbp ( table , StringTable.GetString ( 532953 ) , SelfInstanceHolder020.qof ( ref amount ) );
    }

    /// <summary>
    /// Single-key form of the same read, add and write-back step, with no reserved keys and no
    /// bucket entries.
    /// </summary>
    private void AddToAmount ( ref Hashtable table , string key , double amount ) {
        double value = ConstantProvider.ohf ( 0 );
        if ( KeyChecker.ppa ( table , key ) ) {
            value = NumberParser2.ParseDouble ( ObjectToString.ovo ( HashtableReader.ppc ( table , key ) ) );
            value += amount;
            HashtableWriter2.pfw ( table , key , SelfInstanceHolder020.qof ( ref value ) );
            return;
        }
        HashtableWriter.qbp ( table , key , SelfInstanceHolder020.qof ( ref amount ) );
    }

    /// <summary>
    /// Counting counterpart of AccumulateAmount on a Dictionary&lt;string,int&gt;. Entry 532713 is
    /// the overall bucket, and 532646 or 532638 is chosen by IsKnownAlias. Keys equal to any of
    /// these three are skipped.
    /// </summary>
    private void AccumulateCount ( ref Dictionary <string , int> counts , string key , int count ) {
        var value = ConstantProvider.ohc ( 1 );
        if ( StringEquality.pmg ( key , StringTable.GetString ( 532713 ) ) || StringEquality.pmg ( key , StringTable.GetString ( 532646 ) ) || StringEquality.pmg ( key , StringTable.GetString ( 532638 ) ) )
            return;
        if ( DictionaryContains.qir ( counts , key ) ) {
            value = DictionaryReader.qiv ( counts , key );
            // checked makes an int overflow throw OverflowException instead of wrapping. The key's
            // own count is written before the bucket updates, so a throw on a bucket leaves the
            // key already increased.
            value = checked ( value + count );
            DictionaryWriter2.qix ( counts , key , value );
        } else {
            DictionaryAdder.qit ( counts , key , count );
        }
        if ( DictionaryContains.qir ( counts , StringTable.GetString ( 532713 ) ) ) {
            value = DictionaryReader.qiv ( counts , StringTable.GetString ( 532713 ) );
            value = checked ( value + count );
            DictionaryWriter2.qix ( counts , StringTable.GetString ( 532713 ) , value );
        } else {
            DictionaryAdder.qit ( counts , StringTable.GetString ( 532713 ) , count );
        }
        if ( ! CultureTags.IsKnownAlias ( key ) ) {
            if ( DictionaryContains.qir ( counts , StringTable.GetString ( 532646 ) ) ) {
                value = DictionaryReader.qiv ( counts , StringTable.GetString ( 532646 ) );
                value = checked ( value + count );
                DictionaryWriter2.qix ( counts , StringTable.GetString ( 532646 ) , value );
                return;
            }
            DictionaryAdder.qit ( counts , StringTable.GetString ( 532646 ) , count );
            return;
        }
        if ( DictionaryContains.qir ( counts , StringTable.GetString ( 532638 ) ) ) {
            value = DictionaryReader.qiv ( counts , StringTable.GetString ( 532638 ) );
            value = checked ( value + count );
            DictionaryWriter2.qix ( counts , StringTable.GetString ( 532638 ) , value );
            return;
        }
        DictionaryAdder.qit ( counts , StringTable.GetString ( 532638 ) , count );
    }

    /// <summary>
    /// Nothing happens unless source holds groupKey and mode passes pmg against entry 539623. The
    /// parameters category, label, region, tag, rate and factor are only handed on to the resolver,
    /// calculator and BuildEntry.
    /// </summary>
    private void ProcessEntries ( Hashtable source , ref Hashtable totals , string groupKey , string mode , string category , string configKey , string label , string region , string tag , double rate , float factor ) {
        var resolver = new StatusResolver ();
        var calculator = new ScenarioCalculator ();
        var tags = new CultureTags ();
        tags.Helper = Loader;
        tags.Context = gen;
        // breakdown and records are created once and reused across rows. records is passed by ref
        // to LoadOrders for every row, and breakdown is cleared before each recalculation.
        var breakdown = DictionaryFactory2.qff ();
        var records = ListFactory2.qcv ();
        // extraCost keeps this starting value for the whole loop, because nothing in the method
        // assigns it again.
        var extraCost = ConstantProvider.ohf ( 0 );
        if ( ! KeyChecker.ppa ( source , groupKey ) )
            return;
        if ( ! StringEquality.pmg ( mode , StringTable.GetString ( 539623 ) ) )
            return;
        // The value under groupKey and every row read from it are cast to ArrayList, so any other
        // type throws InvalidCastException.
        var rows = (ArrayList) HashtableReader.ppc ( source , groupKey );
        for ( int index = ConstantProvider.ohc ( 1 ); index < ListCounter.qdr ( rows ); index = checked ( index + ConstantProvider.ohc ( 3 ) ) ) {
            var row = (ArrayList) ListAccess.qdb ( rows , index );
            // Rows with count at most ohc(13) are skipped before any column is read. A row
            // therefore needs more than ohc(13) elements to contribute anything.
            if ( ListCounter.qdr ( row ) <= ConstantProvider.ohc ( 13 ) )
                continue;
            string number = ObjectToString.ovo ( ListAccess.qdb ( row , ConstantProvider.ohc ( 1 ) ) );
            string code = ObjectToString.ovo ( ListAccess.qdb ( row , ConstantProvider.ohc ( 2 ) ) );
            string kind = ObjectToString.ovo ( ListAccess.qdb ( row , ConstantProvider.ohc ( 13 ) ) );
            string level = ObjectToString.ovo ( ListAccess.qdb ( row , ConstantProvider.ohc ( 12 ) ) );
            // configured is read from gen.Settings under configKey for each row and selects which
            // limit table applies below.
            bool configured = StringEquality.pmg ( ConfigReader.qhb ( gen.Settings , configKey ) , StringTable.GetString ( 540703 ) );
            bool belowLimit = false;
            // Which limit table applies depends on the configuration flag and gen.ReportMode; when only
            // the flag fails, gen.Thresholds is used, and a code found in neither table is never treated
            // as below the limit.
            if ( configured && StringEquality.pmg ( gen.ReportMode , StringTable.GetString ( 540701 ) ) ) {
                if ( KeyChecker.ppa ( gen.AlternateThresholds , CultureTags.NormalizeCulture ( code ) ) ) {
                    string limit = ObjectToString.ovo ( HashtableReader.ppc ( (Hashtable) HashtableReader.ppc ( gen.AlternateThresholds , CultureTags.NormalizeCulture ( code ) ) , StringTable.GetString ( 540698 ) ) );
                    // Both the row's level and the table's value under entry 540698 are parsed as
                    // floats. A row is dropped only when its level is strictly lower, so a level
                    // equal to the limit is kept.
                    belowLimit = NumberParser2.ParseFloat ( level ) < NumberParser2.ParseFloat ( limit );
                }
            } else if ( KeyChecker.ppa ( gen.Thresholds , CultureTags.NormalizeCulture ( code ) ) ) {
                string limit = ObjectToString.ovo ( HashtableReader.ppc ( (Hashtable) HashtableReader.ppc ( gen.Thresholds , CultureTags.NormalizeCulture ( code ) ) , StringTable.GetString ( 540698 ) ) );
                belowLimit = NumberParser2.ParseFloat ( level ) < NumberParser2.ParseFloat ( limit );
            }
            if ( belowLimit )
                continue;
            string entryKey = StringJoiner.ConcatThree ( groupKey , StringTable.GetString ( 540675 ) , number );
            // Entries already present in gen.MappedKeys have their kind collapsed to one of two values,
            // so the later grouping and selection checks see only those.
            if ( KeyChecker.ppa ( gen.MappedKeys , entryKey ) ) {
                if ( StringEquality.pmg ( kind , StringTable.GetString ( 540673 ) ) || StringEquality.pmg ( kind , StringTable.GetString ( 542695 ) ) || StringEquality.pmg ( kind , StringTable.GetString ( 542629 ) ) || StringEquality.pmg ( kind , StringTable.GetString ( 542627 ) ) )
                    kind = StringTable.GetString ( 542627 );
                else
                    kind = StringTable.GetString ( 542625 );
            }
            string group = StringTable.GetString ( 542623 );
            // group starts as entry 542623 and switches to 542621 only for the three kinds listed.
            // It is used only as an argument to BuildPrimaryBreakdown.
            if ( StringEquality.pmg ( kind , StringTable.GetString ( 540673 ) ) || StringEquality.pmg ( kind , StringTable.GetString ( 542695 ) ) || StringEquality.pmg ( kind , StringTable.GetString ( 542629 ) ) )
                group = StringTable.GetString ( 542621 );
            string notes = "";
            string status = "";
            string categoryLabel = "";
            string query = FormatJoiner.phc ( StringTable.GetString ( 542619 ) , groupKey , StringTable.GetString ( 542594 ) , number );
            // When LoadOrders fails, notes, status and categoryLabel stay empty strings and are
            // still passed on to the calculator.
            if ( Loader.LoadOrders ( ref records , query , "" , ConstantProvider.ohc ( 1 ) != 0 ) ) {
                var record = (Hashtable) ListAccess.qdb ( records , ConstantProvider.ohc ( 1 ) );
                // Each of the four record fields is trimmed and tested with pho against an empty
                // string. Each field that passes appends its own fixed text to notes, in this
                // order.
                if ( StringComparer2.pho ( StringTrimmer.pmy ( ObjectToString.ovo ( HashtableReader.ppc ( record , StringTable.GetString ( 542574 ) ) ) ) , "" ) )
                    notes = StringAppender.ovq ( notes , StringTable.GetString ( 542560 ) );
                if ( StringComparer2.pho ( StringTrimmer.pmy ( ObjectToString.ovo ( HashtableReader.ppc ( record , StringTable.GetString ( 542557 ) ) ) ) , "" ) )
                    notes = StringAppender.ovq ( notes , StringTable.GetString ( 542551 ) );
                if ( StringComparer2.pho ( StringTrimmer.pmy ( ObjectToString.ovo ( HashtableReader.ppc ( record , StringTable.GetString ( 542537 ) ) ) ) , "" ) )
                    notes = StringAppender.ovq ( notes , StringTable.GetString ( 542531 ) );
                if ( StringComparer2.pho ( StringTrimmer.pmy ( ObjectToString.ovo ( HashtableReader.ppc ( record , StringTable.GetString ( 542524 ) ) ) ) , "" ) )
                    notes = StringAppender.ovq ( notes , StringTable.GetString ( 553311 ) );
                categoryLabel = CultureTags.GetCategoryLabel ( code , kind , region , gen.Culture );
                // ResolveStatus receives categoryLabel, so the label has to be computed first.
                status = resolver.ResolveStatus ( record , region , gen , categoryLabel );
            }
            double amount = ConstantProvider.ohf ( 0 );
            // The amount is summed from column ohc(17) in steps of ohc(3) up to the end of the
            // row, with each cell parsed as a double. A row shorter than the start column leaves
            // amount at its ohf(0) start.
            for ( int column = ConstantProvider.ohc ( 17 ); column < ListCounter.qdr ( row ); column = checked ( column + ConstantProvider.ohc ( 3 ) ) ) {
                amount += NumberParser2.ParseDouble ( ObjectToString.ovo ( ListAccess.qdb ( row , column ) ) );
            }
            // Unless the kind matches entry 542627, the row counts only when its group-and-number
            // key is listed in gen.PrimaryKeys.
            if ( ! StringComparer2.pho ( kind , StringTable.GetString ( 542627 ) ) && ! ListContains.qdl ( gen.PrimaryKeys , StringJoiner.ConcatThree ( groupKey , StringTable.GetString ( 540675 ) , number ) ) )
                continue;
            // A kind not matching 542625 must still equal it under pmg and be listed in gen.SecondaryKeys,
            // so the two comparers decide together which rows pass.
            if ( ! StringComparer2.pho ( kind , StringTable.GetString ( 542625 ) ) ) {
                if ( ! StringEquality.pmg ( kind , StringTable.GetString ( 542625 ) ) )
                    continue;
                if ( ! ListContains.qdl ( gen.SecondaryKeys , StringJoiner.ConcatThree ( groupKey , StringTable.GetString ( 540675 ) , number ) ) )
                    continue;
            }
            // Only the gen.LayoutType modes from ohc(3) and ohc(2) route the amount through the cost
            // scenario; the breakdown is cleared first so no entries from the previous row remain.
            if ( gen.LayoutType == ConstantProvider.ohc ( 3 ) || gen.LayoutType == ConstantProvider.ohc ( 2 ) ) {
                // primary comes from ohc(1) normally and from ohc(3) when RetryCount is zero, each
                // compared with zero to give a bool.
                bool primary = ConstantProvider.ohc ( 1 ) != 0;
                if ( RetryCount == 0 )
                    primary = ConstantProvider.ohc ( 3 ) != 0;
                CacheClearer.qgf ( breakdown );
                breakdown = calculator.BuildPrimaryBreakdown ( gen , primary , amount , rate , extraCost , code , category , status , label , configKey , notes , categoryLabel , group , level , kind , factor );
                // The calculated amount replaces the summed one and is read from the breakdown
                // under entry 553308 through qoj.
                amount = SelfInstanceHolder022.qoj ( breakdown , StringTable.GetString ( 553308 ) );
            }
            // The final amount always passes through BuildEntry, whatever the mode, and is read back from
            // the result under entry 553301 before it is added to the totals.
            amount = NumberParser2.ParseDouble ( ObjectToString.ovo ( HashtableReader.ppc ( tags.BuildEntry ( groupKey , category , region , number , code , kind , level , tag , rate , amount , ConstantProvider.ohc ( 1 ) != 0 , factor ) , StringTable.GetString ( 553301 ) ) ) );
            // Totals are keyed by the row's code rather than its number, so rows sharing a code
            // add into one entry. AccumulateAmount also adds each amount to the bucket entries,
            // and it skips a code that equals one of them.
            AccumulateAmount ( ref totals , code , amount );
        }
    }
}
