/*
 * Builds report rows in this.reportRows from component records loaded through this.Status, running
 * a chain of header, height, line and pricing lookups through this.Status, this.detailLine and
 * this.messageLine for each component. Each qualifying line record is split into segments by a
 * MeasurementSet. Each segment's weight is scaled, priced and then either written into a new
 * fixed-width row or added onto a matching existing row. Rows are matched on item id, normalized
 * line id and resolved color, so repeated segments build up in one row. An exception inside the
 * main try ends the run with an error dialog and a false result, and a too-short resolved color
 * also ends it with false.
 */
using System;
using System.Collections;
using System.Windows.Forms;

internal sealed partial class BucketClassifier {
    /// <summary>
    /// Returns true when the component query yields nothing or when every component has been
    /// processed. Returns false after the error dialog, or when a segment's resolved color is
    /// shorter than two characters. Nothing here clears or rolls back this.reportRows, so rows
    /// added before a false return stay there. The only fields changed outside the locals are
    /// this.reportRows and this.isRunning.
    /// </summary>
    private bool BuildReport() {
        // All working values are declared once here and reused across components, line records and
        // segments. Several are overwritten only when a record has the matching key, so a value
        // can carry over from an earlier record or component; the notes at each read point these
        // out.
        string filter = "";
        string modelCode = "";
        string itemId = "";
        string heightValue = "";
        string sizeCode = "";
        string lineId = "";
        string styleCode = "";
        string colorCode = "";
        string accountCode = "";
        string bucketSource = "";
        string text = "";
        string sizeKey = "";
        string modeValue = "";
        string lineCode = "";
        string groupCode = "";
        string kindCode = "";
        string rateText = "";
        string rateColumn = "";
        string stamp = "";
        string heightText = "";
        string typeText = "";
        string extraText = "";
        string noteText = "";
        string locationText = "";
        string amountText = "";
        string priceText = "";
        string marginText = "";
        string costText = "";
        string feeText = "";
        string baseText = "";
        string surchargeText = "";
        string labourText = "";
        string handlingText = "";
        string firstBundle = "";
        string secondBundle = "";
        string thirdBundle = "";
        string secondBundleValue = "";
        string thirdBundleValue = "";
        string patternText = "";
        string keyText = "";
        string shareText = "";
        string packCode = "";
        string styleName = "";
        string[] parts = null;
        int column = 0;
        int groupIndex = 0;
        int itemIndex = 0;
        int slotIndex = 0;
        int maxCount = 0;
        // weight and sizeSquared are also passed by ref into measurements.kxc for each segment, so
        // whatever that call leaves in them is the starting point for the scaling further down.
        double weight = ConstantProvider.ohf(0);
        double sizeSquared = ConstantProvider.ohf(0);
        double unitPrice = ConstantProvider.ohf(0);
        double discount = ConstantProvider.ohf(0);
        double rate = ConstantProvider.ohf(0);
        double factor = ConstantProvider.ohf(0);
        double netAmount = ConstantProvider.ohf(0);
        double netTotal = ConstantProvider.ohf(0);
        double divisor = ConstantProvider.ohf(0);
        double heightNumber = ConstantProvider.ohf(0);
        double baseAmount = ConstantProvider.ohf(0);
        double grossAmount = ConstantProvider.ohf(0);
        double grossTotal = ConstantProvider.ohf(0);
        bool found = false;
        // These lists and maps are refilled through ref by FillRecordMaps, so each query replaces
        // the list held in the same variable. records alone is reused by four queries per
        // component, and lookup by most of the pricing queries.
        ArrayList components = ListFactory2.qcv();
        ArrayList records = ListFactory2.qcv();
        ArrayList segments = ListFactory2.qcv();
        ArrayList existingRow = ListFactory2.qcv();
        ArrayList newRow = ListFactory2.qcv();
        ArrayList lookup = ListFactory2.qcv();
        Hashtable record = HashtableFactory.qer();
        Hashtable component = HashtableFactory.qer();
        Hashtable lookupRecord = HashtableFactory.qer();
        // The MeasurementSet is given this.messageLine and this.Options once, and the same
        // instance then serves every component and segment through its kxf, kwq and kxc calls.
        MeasurementSet measurements = new MeasurementSet();
        measurements.Secondary = this.messageLine;
        measurements.ScanModel = this.Options;
        DateTime now;
        int intValue;
        double rounded;
        float floatValue;
        try {
            // The default stamp has five pieces: text from three separate Clock.otr() readings
            // with the table separator between them. The last piece is cut down by
            // StringSlicer.opn with arguments 2 and 2. A component's header record can replace the
            // stamp, and column 0 of each new row is derived from it.
            string[] stampParts = new string[5];
            now = Clock.otr();
            intValue = DateMonthPart.prb(ref now);
            stampParts[0] = IntToString.pvz(ref intValue);
            stampParts[1] = StringTable.GetString(52153);
            now = Clock.otr();
            intValue = DateSlotReader.prd(ref now);
            stampParts[2] = IntToString.pvz(ref intValue);
            stampParts[3] = StringTable.GetString(52153);
            now = Clock.otr();
            intValue = DateDayPart.pqz(ref now);
            stampParts[4] = StringSlicer.opn(IntToString.pvz(ref intValue), 2, 2);
            stamp = StringJoiner2.pke(stampParts);
            // Loads the components. When FillRecordMaps returns false no component is processed,
            // and the method still reaches the final return true.
            if (this.Status.FillRecordMaps(ref components, StringTable.GetString(52151), StringTable.GetString(52110), "", false)) {
                // The progress bar is prepared with the component count from ListCounter.qdr
                // before the loop, then touched once at the top of each component's pass before
                // any lookup runs.
                ActionRunnerC.qhl(this.progressBar, 0);
                ProgressHelper.qdv(this.progressBar, ListCounter.qdr(components));
                ActionRunnerD.qhp(this.progressBar, 1);
                for (int i = 0; i < ListCounter.qdr(components); i++) {
                    ProgressReset.qdz(this.progressBar);
                    SelfInstanceHolder175.rae(this.progressBar);
                    UiPump.qeb();
                    component = (Hashtable)ListAccess.qdb(components, i);
                    // Six component fields are read per pass. itemId, modeValue, sizeKey and
                    // groupCode feed the lookups and the MeasurementSet calls, kindCode decides
                    // whether any line record is used, and modelCode filters the header, height
                    // and line queries.
                    itemId = ObjectToString.ovo(HashtableReader.ppc(component, StringTable.GetString(52110)));
                    modeValue = ObjectToString.ovo(HashtableReader.ppc(component, StringTable.GetString(51978)));
                    sizeKey = ObjectToString.ovo(HashtableReader.ppc(component, StringTable.GetString(51266)));
                    groupCode = ObjectToString.ovo(HashtableReader.ppc(component, StringTable.GetString(51223)));
                    kindCode = ObjectToString.ovo(HashtableReader.ppc(component, StringTable.GetString(51218)));
                    modelCode = ObjectToString.ovo(HashtableReader.ppc(component, StringTable.GetString(53206)));
                    // accountCode is cleared for each component so that the empty check after the
                    // second header query lets that query fill it afresh.
                    accountCode = "";
                    // The same modelCode filter is rebuilt before the height query and before the
                    // line query as well.
                    filter = StringAppender.ovq(StringTable.GetString(53128), modelCode);
                    // First header query. Only the first returned record is used, and a false
                    // result throws; the outer handler turns that into the error dialog and a
                    // false return.
                    if (this.Status.FillRecordMaps(ref records, StringTable.GetString(53113), StringTable.GetString(53103), filter, false)) {
                        record = (Hashtable)ListAccess.qdb(records, 0);
                        text = "";
                        if (KeyChecker.ppa(record, StringTable.GetString(53093))) {
                            text = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(53093)));
                        }
                        // The header's field replaces the stamp when StringComparer2.pho accepts
                        // it against the empty string. stamp is not rebuilt per component, so a
                        // later component without this value keeps whatever an earlier one set.
                        if (StringComparer2.pho(text, "")) {
                            stamp = text;
                        }
                        // Every occurrence of the table string is removed from typeText. typeText
                        // is not reset per component, so a header without this key leaves the
                        // previous component's value in place.
                        if (KeyChecker.ppa(record, StringTable.GetString(53083))) {
                            typeText = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(53083)));
                            typeText = StringReplacer.plo(typeText, StringTable.GetString(53059), "");
                        }
                        // locationText is built by appending up to two more fields to the first.
                        // It is not cleared per component, so when the first key is missing the
                        // new fields are appended onto the previous component's text.
                        if (KeyChecker.ppa(record, StringTable.GetString(53042))) {
                            locationText = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(53042)));
                        }
                        if (KeyChecker.ppa(record, StringTable.GetString(53020))) {
                            locationText = StringAppender.ovq(locationText, ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(53020))));
                        }
                        if (KeyChecker.ppa(record, StringTable.GetString(52910))) {
                            locationText = StringAppender.ovq(locationText, ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(52910))));
                        }
                    } else {
                        // A failed header query fails the whole report, not just this component,
                        // because the throw leaves all loops.
                        throw ExceptionFactory.pwd(StringTable.GetString(52882));
                    }
                    // Second header query runs without a filter and again uses only its first
                    // record.
                    if (this.Status.FillRecordMaps(ref records, StringTable.GetString(52800), StringTable.GetString(53103), "", false)) {
                        record = (Hashtable)ListAccess.qdb(records, 0);
                        // accountCode is always empty at this point because it was cleared for
                        // this component, so the presence of the key alone decides whether it is
                        // set.
                        if (StringEquality.pmg(accountCode, "")) {
                            if (KeyChecker.ppa(record, StringTable.GetString(49481))) {
                                accountCode = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(49481)));
                            }
                        }
                        // noteText and extraText are read only while processing the first
                        // component and are then reused in every row built for later components.
                        if (i == 0) {
                            if (KeyChecker.ppa(record, StringTable.GetString(49280)))
                            {
                                noteText = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(49280)));
                            }
                            if (KeyChecker.ppa(record, StringTable.GetString(49267)))
                            {
                                extraText = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(49267)));
                            }
                        }
                    } else {
                        throw ExceptionFactory.pwd(StringTable.GetString(49254));
                    }
                    // The trimmed account code is compared against three table strings. A match
                    // sets this.isRunning, and nothing in this method clears it again.
                    if (StringEquality.pmg(StringTrimmer2.psr(accountCode), StringTable.GetString(49214)) || StringEquality.pmg(StringTrimmer2.psr(accountCode), StringTable.GetString(49199)) || StringEquality.pmg(StringTrimmer2.psr(accountCode), StringTable.GetString(49197))) {
                        this.isRunning = true;
                    }
                    filter = StringAppender.ovq(StringTable.GetString(53128), modelCode);
                    // Third query supplies the height and the style name. heightText is not reset,
                    // so a record without that key reuses the previous value before it is parsed
                    // into heightNumber.
                    if (this.Status.FillRecordMaps(ref records, StringTable.GetString(49195), StringTable.GetString(53103), filter, false)) {
                        record = (Hashtable)ListAccess.qdb(records, 0);
                        if (KeyChecker.ppa(record, StringTable.GetString(49187))) {
                            heightText = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(49187)));
                        }
                        // heightNumber multiplies every segment's weight scale for this component,
                        // so it is parsed once here rather than per segment.
                        heightNumber = NumberParser2.ParseDouble(heightText);
                        if (KeyChecker.ppa(record, StringTable.GetString(51978))) {
                            styleName = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(51978))));
                        }
                    } else {
                        throw ExceptionFactory.pwd(StringTable.GetString(51192));
                    }
                    filter = StringAppender.ovq(StringTable.GetString(53128), modelCode);
                    // Each line record of the model is examined. From here on, record refers to
                    // the current line record; kwq receives it whole, and kxf's first argument is
                    // read from it.
                    if (this.Status.FillRecordMaps(ref records, StringTable.GetString(51136), StringTable.GetString(51130), filter, false)) {
                        for (int j = 0; j < ListCounter.qdr(records); j++) {
                            record = (Hashtable)ListAccess.qdb(records, j);
                            // Only records for which SelfInstanceHolder115.qvn returns -1 or less,
                            // given the trimmed field and the character from
                            // ConstantProvider.ohc(23), are processed. Other records are passed
                            // over with no variable changed.
                            if (SelfInstanceHolder115.qvn(StringTrimmer2.psr(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(51118)))), (char)ConstantProvider.ohc(23)) <= -1) {
                                // Only heightValue, lineId and sizeCode are cleared per record.
                                // lineCode, styleCode, colorCode and packCode keep their earlier
                                // value when the key is absent, and that value then flows into
                                // ResolveColor, the filters and the row key.
                                heightValue = "";
                                lineId = "";
                                sizeCode = "";
                                if (KeyChecker.ppa(record, StringTable.GetString(51130))) {
                                    lineCode = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(51130)));
                                }
                                if (KeyChecker.ppa(record, StringTable.GetString(49187))) {
                                    heightValue = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(49187)));
                                }
                                if (KeyChecker.ppa(record, StringTable.GetString(52110))) {
                                    lineId = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(52110)));
                                }
                                if (KeyChecker.ppa(record, StringTable.GetString(51266))) {
                                    sizeCode = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(51266)));
                                }
                                if (KeyChecker.ppa(record, StringTable.GetString(51978))) {
                                    styleCode = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(51978)));
                                }
                                if (KeyChecker.ppa(record, StringTable.GetString(51112))) {
                                    colorCode = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(51112)));
                                }
                                if (KeyChecker.ppa(record, StringTable.GetString(51100))) {
                                    packCode = ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(51100)));
                                }
                                // The nested tests require sizeCode, heightValue and lineId each
                                // to pass StringComparer2.pho against the empty string before any
                                // pricing happens. A record that fails any test falls through to
                                // the next record.
                                if (StringComparer2.pho(sizeCode, "")) {
                                    if (StringComparer2.pho(heightValue, "")) {
                                        if (StringComparer2.pho(lineId, "")) {
                                            // kindCode comes from the component, not from the
                                            // record. If it matches neither table string, every
                                            // line record of this component hits continue and the
                                            // component adds no rows.
                                            if (!StringEquality.pmg(kindCode, StringTable.GetString(51094)) && !StringEquality.pmg(kindCode, StringTable.GetString(51080))) {
                                                continue;
                                            }
                                            // styleCode must also pass StringComparer2.pho against
                                            // two table strings before the pricing block runs.
                                            if (StringComparer2.pho(styleCode, StringTable.GetString(51072))) {
                                                if (StringComparer2.pho(styleCode, StringTable.GetString(51064)))
                                                {
                                                    // Initial rate lookup, keyed on the line filter and
                                                    // groupCode. GetRateColumn picks the column from
                                                    // sizeCode. The rate is forced to
                                                    // ConstantProvider.ohf(0) when the record's flag
                                                    // equals the table value and styleCode is one of
                                                    // three table strings, and the per-price-row lookups
                                                    // below repeat this rule.
                                                    rateColumn = "";
                                                    rate = ConstantProvider.ohf(0);
                                                    rateColumn = this.GetRateColumn(sizeCode);
                                                    text = FormatJoiner.phc(this.BuildFilter(StringTable.GetString(51062), lineId), StringTable.GetString(51054), groupCode, StringTable.GetString(51040));
                                                    this.detailLine.FillRecordMaps(ref lookup, StringTable.GetString(51024), StringTable.GetString(51062), text, false);
                                                    if (ListCounter.qdr(lookup) > 0)
                                                    {
                                                        lookupRecord = (Hashtable)ListAccess.qdb(lookup, 0);
                                                        rate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(lookupRecord, rateColumn)));
                                                        if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(50998))), StringTable.GetString(50976)))
                                                        {
                                                            if (StringEquality.pmg(styleCode, StringTable.GetString(50974)) || StringEquality.pmg(styleCode, StringTable.GetString(50970)) || StringEquality.pmg(styleCode, StringTable.GetString(50966)))
                                                                rate = ConstantProvider.ohf(0);
                                                        }
                                                        // slotIndex is overwritten only when the lookup
                                                        // returns a row. Otherwise the value left by an
                                                        // earlier record or component is used to build the
                                                        // next filter.
                                                        slotIndex = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(50964))));
                                                    }
                                                    // The slot is looked up again in a second table, and
                                                    // its field replaces slotIndex. As above, the old
                                                    // value stays when nothing comes back.
                                                    text = StringAppender.ovq(StringTable.GetString(50949), IntToString.pvz(ref slotIndex));
                                                    this.detailLine.FillRecordMaps(ref lookup, StringTable.GetString(50931), StringTable.GetString(50813), text, false);
                                                    if (ListCounter.qdr(lookup) > 0)
                                                    {
                                                        lookupRecord = (Hashtable)ListAccess.qdb(lookup, 0);
                                                        slotIndex = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(50813))));
                                                    }
                                                    // groupIndex and itemIndex are reset to 0 before
                                                    // their lookups, unlike slotIndex. A missing row
                                                    // therefore puts 0 into the price filter built for
                                                    // each segment.
                                                    groupIndex = 0;
                                                    text = StringAppender.ovq(StringTable.GetString(50804), groupCode);
                                                    this.detailLine.FillRecordMaps(ref lookup, StringTable.GetString(50796), StringTable.GetString(50751), text, false);
                                                    if (ListCounter.qdr(lookup) > 0)
                                                    {
                                                        lookupRecord = (Hashtable)ListAccess.qdb(lookup, 0);
                                                        groupIndex = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(50813))));
                                                    }
                                                    itemIndex = 0;
                                                    text = StringJoiner.ConcatThree(StringTable.GetString(50742), itemId, StringTable.GetString(50730));
                                                    this.detailLine.FillRecordMaps(ref lookup, StringTable.GetString(50697), StringTable.GetString(50813), text, false);
                                                    if (ListCounter.qdr(lookup) > 0)
                                                    {
                                                        lookupRecord = (Hashtable)ListAccess.qdb(lookup, 0);
                                                        itemIndex = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(50813))));
                                                    }
                                                    // factor starts at ConstantProvider.ohf(1) and is
                                                    // replaced by the quote record's field when one is
                                                    // found. The quote filter combines itemId, groupCode
                                                    // and the line filter, and factor multiplies the
                                                    // height scale of every segment.
                                                    factor = ConstantProvider.ohf(1);
                                                    string[] quoteParts = new string[6];
                                                    quoteParts[0] = StringTable.GetString(50742);
                                                    quoteParts[1] = itemId;
                                                    quoteParts[2] = StringTable.GetString(50674);
                                                    quoteParts[3] = groupCode;
                                                    quoteParts[4] = StringTable.GetString(50656);
                                                    quoteParts[5] = this.BuildFilter(StringTable.GetString(57407), lineId);
                                                    text = StringJoiner2.pke(quoteParts);
                                                    this.messageLine.FillRecordMaps(ref lookup, StringTable.GetString(57392), StringTable.GetString(50751), text, false);
                                                    if (ListCounter.qdr(lookup) > 0)
                                                    {
                                                        lookupRecord = (Hashtable)ListAccess.qdb(lookup, 0);
                                                        factor = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(57362))));
                                                    }
                                                    // baseAmount and maxCount come from one record.
                                                    // baseAmount divides each segment's weight and feeds
                                                    // row columns 13 to 15. maxCount is not reset here,
                                                    // so when no row is found it keeps its previous
                                                    // value.
                                                    baseAmount = ConstantProvider.ohf(0);
                                                    text = FormatJoiner.phc(StringTable.GetString(50742), itemId, StringTable.GetString(50674), groupCode);
                                                    this.messageLine.FillRecordMaps(ref lookup, StringTable.GetString(59391), StringTable.GetString(50751), text, false);
                                                    if (ListCounter.qdr(lookup) > 0)
                                                    {
                                                        lookupRecord = (Hashtable)ListAccess.qdb(lookup, 0);
                                                        baseAmount = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(59369))));
                                                        maxCount = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(59351))));
                                                    }
                                                    // When IsDone is set, segments come from kxf, using
                                                    // the line record's own field rather than the
                                                    // lineCode variable. Otherwise kwq gets the whole
                                                    // record plus the parsed size and height and two
                                                    // constants. Each returned entry is turned to text
                                                    // and split below.
                                                    if (this.IsDone)
                                                    {
                                                        segments = measurements.kxf(ObjectToString.ovo(HashtableReader.ppc(record, StringTable.GetString(51130))), itemId, modeValue, groupCode, sizeKey);
                                                    }
                                                    else
                                                    {
                                                        segments = measurements.kwq(record, lineId, accountCode, SelfInstanceHolder177.rai(sizeCode), SelfInstanceHolder177.rai(heightValue), ConstantProvider.ohf(0), ConstantProvider.ohf(92), itemId, modeValue, groupCode, sizeKey);
                                                    }
                                                    try
                                                    {
                                                        for (int k = 0; k < ListCounter.qdr(segments); k++)
                                                        {
                                                            // Each segment entry is split on the character from
                                                            // ConstantProvider.ohc(115). Entries with fewer than
                                                            // three parts are skipped entirely; parts[1] picks
                                                            // the bucket and parts[2] the raw color.
                                                            text = ObjectToString.ovo(ListAccess.qdb(segments, k));
                                                            char[] separators = new char[1];
                                                            separators[0] = (char)ConstantProvider.ohc(115);
                                                            parts = StringSplitter.qgj(text, separators);
                                                            if (parts.Length > 2)
                                                            {
                                                                bucketSource = parts[1];
                                                                intValue = checked(k + 1);
                                                                // k + 1 is passed as the segment's one-based number
                                                                // in text form. weight enters kxc holding whatever
                                                                // the previous segment left in it. sizeSquared is
                                                                // overwritten from sizeCode right after this call,
                                                                // so only kxc's weight result carries forward.
                                                                measurements.kxc(itemId, sizeKey, modeValue, groupCode, lineId, lineCode, IntToString.pvz(ref intValue), ref this.messageLine, ref sizeSquared, ref weight);
                                                                colorCode = parts[2];
                                                                // ResolveColor turns the raw color into the final
                                                                // one, using packCode and styleCode. packCode and
                                                                // styleCode may be carried over from an earlier
                                                                // record when this record lacks their keys.
                                                                colorCode = this.ResolveColor(colorCode, packCode, styleCode);
                                                                // A resolved color under two characters stops the
                                                                // whole report. A message naming the model, the line
                                                                // code and the zero-based segment index goes to
                                                                // SelfInstanceHolder046.qqf, and the method returns
                                                                // false without the error dialog, keeping any rows
                                                                // already added.
                                                                if (StringLength.oox(colorCode) < 2)
                                                                {
                                                                    string[] skipParts = new string[6];
                                                                    skipParts[0] = StringTable.GetString(59338);
                                                                    skipParts[1] = modelCode;
                                                                    skipParts[2] = StringTable.GetString(59313);
                                                                    skipParts[3] = lineCode;
                                                                    skipParts[4] = StringTable.GetString(59303);
                                                                    skipParts[5] = IntToString.pvz(ref k);
                                                                    SelfInstanceHolder046.qqf(StringJoiner2.pke(skipParts));
                                                                    return false;
                                                                }
                                                                // The target column is ComputeBucket's result offset
                                                                // by ConstantProvider.ohc(127). The addition is
                                                                // checked, so an overflow throws into the outer
                                                                // handler.
                                                                column = checked(this.ComputeBucket(bucketSource) + ConstantProvider.ohc(127));
                                                                // Scaling, with K the value of
                                                                // ConstantProvider.ohf(127): weight = heightNumber ×
                                                                // K / size² × factor × weight / baseAmount. For
                                                                // example, sizeCode "4", heightNumber 8, factor 2, a
                                                                // kxc weight of 3 and baseAmount 6 give size² 16,
                                                                // scale 8K/16×2 = K, and weight 3K/6 = K/2.
                                                                sizeSquared = NumberParser2.ParseDouble(sizeCode);
                                                                sizeSquared *= sizeSquared;
                                                                double scale = heightNumber * ConstantProvider.ohf(127) / sizeSquared * factor;
                                                                // This discount is replaced inside the price-row
                                                                // loop before it is ever used. If that loop finds no
                                                                // rows, it is not used at all.
                                                                discount = rate / ConstantProvider.ohf(6);
                                                                weight = scale * weight;
                                                                weight /= baseAmount;
                                                                unitPrice = ConstantProvider.ohf(0);
                                                                // divisor comes from the first record of the item's
                                                                // lookup. It is stored in column 17 and later
                                                                // divides the amount and the price for columns 22
                                                                // and 23.
                                                                text = StringJoiner.ConcatThree(StringTable.GetString(50742), itemId, StringTable.GetString(50730));
                                                                this.detailLine.FillRecordMaps(ref lookup, StringTable.GetString(50697), StringTable.GetString(11844), text, false);
                                                                lookupRecord = (Hashtable)ListAccess.qdb(lookup, 0);
                                                                divisor = ConstantProvider.ohf(0);
                                                                divisor = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(11830))));
                                                                unitPrice = ConstantProvider.ohf(0);
                                                                netTotal = ConstantProvider.ohf(0);
                                                                grossTotal = ConstantProvider.ohf(0);
                                                                // The price-row filter combines groupIndex and
                                                                // itemIndex, so both default to 0 in the filter when
                                                                // their lookups found nothing.
                                                                string[] priceParts = new string[5];
                                                                priceParts[0] = StringTable.GetString(8298);
                                                                priceParts[1] = IntToString.pvz(ref groupIndex);
                                                                priceParts[2] = StringTable.GetString(8237);
                                                                priceParts[3] = IntToString.pvz(ref itemIndex);
                                                                priceParts[4] = StringTable.GetString(9951);
                                                                text = StringJoiner2.pke(priceParts);
                                                                this.detailLine.FillRecordMaps(ref lookup, StringTable.GetString(9506), StringTable.GetString(9317), text, false);
                                                                // Each price row adds weight × its unit price to
                                                                // grossTotal, and the same amount less the discount
                                                                // to netTotal. Example: weight 2 and unit price 50
                                                                // give a gross of 100; with a discount of 0.1 the
                                                                // net is 100 − 10 = 90.
                                                                for (int l = 0; l < ListCounter.qdr(lookup); l++)
                                                                {
                                                                    lookupRecord = (Hashtable)ListAccess.qdb(lookup, l);
                                                                    unitPrice = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(20441))));
                                                                    // slotIndex is set to -1 for every price row and is
                                                                    // replaced only when the row's linked record is
                                                                    // found, so the rate filter carries -1 otherwise.
                                                                    slotIndex = -1;
                                                                    ArrayList subLookup = ListFactory2.qcv();
                                                                    // The linked record is found through the price row's
                                                                    // own field, so two price rows of one item can
                                                                    // resolve to different slots and therefore different
                                                                    // rates.
                                                                    text = StringAppender.ovq(StringTable.GetString(20436), ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(20405))));
                                                                    this.detailLine.FillRecordMaps(ref subLookup, StringTable.GetString(50931), StringTable.GetString(50813), text, false);
                                                                    if (ListCounter.qdr(subLookup) > 0 && ListCounter.qdr(lookup) > 0)
                                                                    {
                                                                        slotIndex = NumberParser2.ParseInt(ObjectToString.ovo(HashtableReader.ppc((Hashtable)ListAccess.qdb(subLookup, 0), StringTable.GetString(50964))));
                                                                    }
                                                                    rateColumn = "";
                                                                    rate = ConstantProvider.ohf(0);
                                                                    rateColumn = this.GetRateColumn(sizeCode);
                                                                    string[] rateParts = new string[5];
                                                                    rateParts[0] = this.BuildFilter(StringTable.GetString(51062), lineId);
                                                                    rateParts[1] = StringTable.GetString(51054);
                                                                    rateParts[2] = groupCode;
                                                                    rateParts[3] = StringTable.GetString(20354);
                                                                    rateParts[4] = IntToString.pvz(ref slotIndex);
                                                                    text = StringJoiner2.pke(rateParts);
                                                                    // Rate lookup for this price row's slot. When it
                                                                    // returns nothing, a second filter with a different
                                                                    // table suffix and no slot is tried. Either way,
                                                                    // subLookup ends up holding whichever result came
                                                                    // last.
                                                                    this.detailLine.FillRecordMaps(ref subLookup, StringTable.GetString(51024), StringTable.GetString(51062), text, false);
                                                                    if (ListCounter.qdr(subLookup) > 0)
                                                                    {
                                                                        Hashtable rateRecord = (Hashtable)ListAccess.qdb(subLookup, 0);
                                                                        rate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateRecord, rateColumn)));
                                                                        if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(rateRecord, StringTable.GetString(50998))), StringTable.GetString(50976)))
                                                                        {
                                                                            if (StringEquality.pmg(styleCode, StringTable.GetString(50974)) || StringEquality.pmg(styleCode, StringTable.GetString(50970)) || StringEquality.pmg(styleCode, StringTable.GetString(50966)))
                                                                                rate = ConstantProvider.ohf(0);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        text = FormatJoiner.phc(this.BuildFilter(StringTable.GetString(51062), lineId), StringTable.GetString(51054), groupCode, StringTable.GetString(20265));
                                                                        this.detailLine.FillRecordMaps(ref subLookup, StringTable.GetString(51024), StringTable.GetString(51062), text, false);
                                                                        if (ListCounter.qdr(subLookup) > 0)
                                                                        {
                                                                            Hashtable fallbackRecord = (Hashtable)ListAccess.qdb(subLookup, 0);
                                                                            rate = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(fallbackRecord, rateColumn)));
                                                                            if (StringEquality.pmg(ObjectToString.ovo(HashtableReader.ppc(fallbackRecord, StringTable.GetString(50998))), StringTable.GetString(50976)))
                                                                            {
                                                                                if (StringEquality.pmg(styleCode, StringTable.GetString(50974)) || StringEquality.pmg(styleCode, StringTable.GetString(50970)) || StringEquality.pmg(styleCode, StringTable.GetString(50966)))
                                                                                    rate = ConstantProvider.ohf(0);
                                                                            }
                                                                        }
                                                                    }
                                                                    // discount is rate divided by
                                                                    // ConstantProvider.ohf(6). It is applied to the net
                                                                    // only when the last rate lookup returned a row;
                                                                    // otherwise net and gross are equal for this price
                                                                    // row.
                                                                    discount = rate / ConstantProvider.ohf(6);
                                                                    if (ListCounter.qdr(subLookup) > 0)
                                                                    {
                                                                        netAmount = weight * unitPrice;
                                                                        netAmount -= netAmount * discount;
                                                                        grossAmount = weight * unitPrice;
                                                                    }
                                                                    else
                                                                    {
                                                                        netAmount = weight * unitPrice;
                                                                        grossAmount = weight * unitPrice;
                                                                    }
                                                                    netTotal += netAmount;
                                                                    grossTotal += grossAmount;
                                                                }
                                                                // The discounted total now replaces weight. The
                                                                // value stored in the bucket column, or added onto
                                                                // an existing row, is therefore the net priced
                                                                // amount, not the scaled weight.
                                                                weight = netTotal;
                                                                // One summary record for the item and line supplies
                                                                // twelve text values. They are parsed and rounded
                                                                // only when a new row is built, and are ignored when
                                                                // the segment merges into an existing row.
                                                                text = FormatJoiner.phc(StringTable.GetString(19913), itemId, StringTable.GetString(19881), this.BuildFilter(StringTable.GetString(57407), lineId));
                                                                this.messageLine.FillRecordMaps(ref lookup, StringTable.GetString(19706), StringTable.GetString(50751), text, false);
                                                                lookupRecord = (Hashtable)ListAccess.qdb(lookup, 0);
                                                                rateText = ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(19672)));
                                                                priceText = ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(19651)));
                                                                amountText = ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(19639)));
                                                                marginText = ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(19614)));
                                                                costText = ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(19601)));
                                                                feeText = ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(19585)));
                                                                baseText = ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(19559)));
                                                                surchargeText = ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(19539)));
                                                                labourText = ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(19514)));
                                                                handlingText = ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(19475)));
                                                                keyText = ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(16787)));
                                                                shareText = ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(16760)));
                                                                // Three bundle sums follow the same pattern: pick a
                                                                // middle filter string by lineId, query the same
                                                                // table, and keep a running sum of each row's field
                                                                // rounded to whole units. The sum is kept as text
                                                                // and reparsed on every pass. The six ids tested for
                                                                // the first and third sums include the three tested
                                                                // for the second.
                                                                firstBundle = "";
                                                                if (StringEquality.pmg(lineId, StringTable.GetString(22772)) || StringEquality.pmg(lineId, StringTable.GetString(22770)) || StringEquality.pmg(lineId, StringTable.GetString(22767)) || StringEquality.pmg(lineId, StringTable.GetString(22558)) || StringEquality.pmg(lineId, StringTable.GetString(22556)) || StringEquality.pmg(lineId, StringTable.GetString(24514)))
                                                                {
                                                                    text = FormatJoiner.phc(StringTable.GetString(19913), itemId, StringTable.GetString(24334), this.BuildFilter(StringTable.GetString(57407), lineId));
                                                                }
                                                                else
                                                                {
                                                                    text = FormatJoiner.phc(StringTable.GetString(19913), itemId, StringTable.GetString(23942), this.BuildFilter(StringTable.GetString(57407), lineId));
                                                                }
                                                                this.messageLine.FillRecordMaps(ref lookup, StringTable.GetString(19706), StringTable.GetString(50751), text, false);
                                                                if (ListCounter.qdr(lookup) > 0)
                                                                {
                                                                    for (int m = 0; m < ListCounter.qdr(lookup); m++)
                                                                    {
                                                                        lookupRecord = (Hashtable)ListAccess.qdb(lookup, m);
                                                                        // Each row's value is rounded before it is added, so
                                                                        // the sum is a total of whole units. Rows 2.4 and
                                                                        // 2.4, for example, give 2 + 2 = 4, not 5.
                                                                        rounded = NumberParser2.ParseFloat(firstBundle) + Rounder.qih(NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(19651)))), 0);
                                                                        firstBundle = SelfInstanceHolder020.qof(ref rounded);
                                                                    }
                                                                }
                                                                secondBundle = "";
                                                                secondBundleValue = "";
                                                                if (StringEquality.pmg(lineId, StringTable.GetString(22558)) || StringEquality.pmg(lineId, StringTable.GetString(22556)) || StringEquality.pmg(lineId, StringTable.GetString(24514)))
                                                                {
                                                                    text = FormatJoiner.phc(StringTable.GetString(19913), itemId, StringTable.GetString(21072), this.BuildFilter(StringTable.GetString(57407), lineId));
                                                                }
                                                                else
                                                                {
                                                                    text = FormatJoiner.phc(StringTable.GetString(19913), itemId, StringTable.GetString(100858), this.BuildFilter(StringTable.GetString(57407), lineId));
                                                                }
                                                                this.messageLine.FillRecordMaps(ref lookup, StringTable.GetString(19706), StringTable.GetString(50751), text, false);
                                                                if (ListCounter.qdr(lookup) > 0)
                                                                {
                                                                    for (int n = 0; n < ListCounter.qdr(lookup); n++)
                                                                    {
                                                                        lookupRecord = (Hashtable)ListAccess.qdb(lookup, n);
                                                                        rounded = NumberParser2.ParseFloat(secondBundle) + Rounder.qih(NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(19651)))), 0);
                                                                        secondBundle = SelfInstanceHolder020.qof(ref rounded);
                                                                        // secondBundleValue sums a different field without
                                                                        // rounding, kept as text through
                                                                        // SelfInstanceHolder082.qsz. The third bundle does
                                                                        // the same, and the two value sums are later
                                                                        // combined into one column.
                                                                        floatValue = NumberParser2.ParseFloat(secondBundleValue) + NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(100518))));
                                                                        secondBundleValue = SelfInstanceHolder082.qsz(ref floatValue);
                                                                    }
                                                                }
                                                                thirdBundle = "";
                                                                thirdBundleValue = "";
                                                                if (StringEquality.pmg(lineId, StringTable.GetString(22772)) || StringEquality.pmg(lineId, StringTable.GetString(22770)) || StringEquality.pmg(lineId, StringTable.GetString(22767)) || StringEquality.pmg(lineId, StringTable.GetString(22558)) || StringEquality.pmg(lineId, StringTable.GetString(22556)) || StringEquality.pmg(lineId, StringTable.GetString(24514)))
                                                                {
                                                                    text = FormatJoiner.phc(StringTable.GetString(19913), itemId, StringTable.GetString(102643), this.BuildFilter(StringTable.GetString(57407), lineId));
                                                                }
                                                                else
                                                                {
                                                                    text = FormatJoiner.phc(StringTable.GetString(19913), itemId, StringTable.GetString(109657), this.BuildFilter(StringTable.GetString(57407), lineId));
                                                                }
                                                                this.messageLine.FillRecordMaps(ref lookup, StringTable.GetString(19706), StringTable.GetString(50751), text, false);
                                                                if (ListCounter.qdr(lookup) > 0)
                                                                {
                                                                    for (int p = 0; p < ListCounter.qdr(lookup); p++)
                                                                    {
                                                                        lookupRecord = (Hashtable)ListAccess.qdb(lookup, p);
                                                                        rounded = NumberParser2.ParseFloat(thirdBundle) + Rounder.qih(NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(19651)))), 0);
                                                                        thirdBundle = SelfInstanceHolder020.qof(ref rounded);
                                                                        floatValue = NumberParser2.ParseFloat(thirdBundleValue) + NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(100518))));
                                                                        thirdBundleValue = SelfInstanceHolder082.qsz(ref floatValue);
                                                                    }
                                                                }
                                                                // patternText is cleared for each segment. When the
                                                                // item's record exists, it is replaced by that
                                                                // record's field rounded to whole units, and it
                                                                // fills column 11.
                                                                patternText = "";
                                                                text = StringJoiner.ConcatThree(StringTable.GetString(107506), itemId, StringTable.GetString(50730));
                                                                this.messageLine.FillRecordMaps(ref lookup, StringTable.GetString(107478), StringTable.GetString(50751), text, false);
                                                                if (ListCounter.qdr(lookup) > 0)
                                                                {
                                                                    lookupRecord = (Hashtable)ListAccess.qdb(lookup, 0);
                                                                    patternText = ObjectToString.ovo(HashtableReader.ppc(lookupRecord, StringTable.GetString(107450)));
                                                                    rounded = Rounder.qih(NumberParser2.ParseFloat(patternText), 0);
                                                                    patternText = SelfInstanceHolder020.qof(ref rounded);
                                                                }
                                                                // A row matches when column 6 equals itemId, column
                                                                // 18 equals the normalized lineId, and the column at
                                                                // ConstantProvider.ohc(126) equals the resolved
                                                                // color. The first match ends the search and leaves
                                                                // existingRow pointing at it.
                                                                found = false;
                                                                try
                                                                {
                                                                    for (int r = 0; r < ListCounter.qdr(this.reportRows); r++)
                                                                    {
                                                                        existingRow = (ArrayList)ListAccess.qdb(this.reportRows, r);
                                                                        if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(existingRow, 6)), itemId) && StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(existingRow, 18)), this.NormalizeLine(lineId)) && StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(existingRow, ConstantProvider.ohc(126))), colorCode))
                                                                        {
                                                                            found = true;
                                                                            break;
                                                                        }
                                                                    }
                                                                    if (!found)
                                                                    {
                                                                        // A new row starts as ConstantProvider.ohc(136)
                                                                        // empty strings, so every column set below,
                                                                        // including the computed bucket column, can be
                                                                        // assigned by index.
                                                                        newRow = ListFactory2.qcv();
                                                                        for (int c = 0; c < ConstantProvider.ohc(136); c++)
                                                                        {
                                                                            ListAppender.qex(newRow, "");
                                                                        }
                                                                        // Column 0 is derived from the stamp through
                                                                        // SelfInstanceHolder244.rfn, given the stamp, its
                                                                        // length minus 2 and a table string.
                                                                        text = SelfInstanceHolder244.rfn(stamp, checked(StringLength.oox(stamp) - 2), StringTable.GetString(107420));
                                                                        ListItemSetter.qhx(newRow, 0, text);
                                                                        ListItemSetter.qhx(newRow, 1, noteText);
                                                                        ListItemSetter.qhx(newRow, 2, StringReplacer.plo(extraText, StringTable.GetString(53059), StringTable.GetString(107396)));
                                                                        ListItemSetter.qhx(newRow, 3, StringReplacer.plo(typeText, StringTable.GetString(53059), StringTable.GetString(107396)));
                                                                        ListItemSetter.qhx(newRow, 4, ObjectToString.ovo(HashtableReader.ppc(component, StringTable.GetString(107372))));
                                                                        ListItemSetter.qhx(newRow, 5, ObjectToString.ovo(HashtableReader.ppc(component, StringTable.GetString(49187))));
                                                                        ListItemSetter.qhx(newRow, 6, itemId);
                                                                        ListItemSetter.qhx(newRow, 7, "");
                                                                        ListItemSetter.qhx(newRow, 8, "");
                                                                        ListItemSetter.qhx(newRow, 9, "");
                                                                        ListItemSetter.qhx(newRow, 10, locationText);
                                                                        ListItemSetter.qhx(newRow, 11, patternText);
                                                                        // Column 12 takes GetRatio's value as text; it does
                                                                        // not depend on this segment's values.
                                                                        floatValue = this.GetRatio();
                                                                        ListItemSetter.qhx(newRow, 12, SelfInstanceHolder082.qsz(ref floatValue));
                                                                        // Columns 13 to 16 compare maxCount with baseAmount.
                                                                        // Example: maxCount 120 and baseAmount 100 give 20
                                                                        // in column 13, 100 in column 14, 0.2 in column 15
                                                                        // (rounded to two places) and 120 in column 16. Only
                                                                        // column 13 casts baseAmount to int, which truncates
                                                                        // toward zero.
                                                                        intValue = checked(maxCount - (int)baseAmount);
                                                                        ListItemSetter.qhx(newRow, 13, IntToString.pvz(ref intValue));
                                                                        ListItemSetter.qhx(newRow, 14, SelfInstanceHolder020.qof(ref baseAmount));
                                                                        rounded = Rounder.qih((maxCount - (float)baseAmount) / (float)baseAmount, 2);
                                                                        ListItemSetter.qhx(newRow, 15, SelfInstanceHolder020.qof(ref rounded));
                                                                        ListItemSetter.qhx(newRow, 16, IntToString.pvz(ref maxCount));
                                                                        ListItemSetter.qhx(newRow, 17, SelfInstanceHolder020.qof(ref divisor));
                                                                        ListItemSetter.qhx(newRow, 18, this.NormalizeLine(lineId));
                                                                        ListItemSetter.qhx(newRow, 19, "");
                                                                        // Columns 20 and 21 hold the amount and the price
                                                                        // rounded to whole units. Column 22 holds the amount
                                                                        // divided by divisor, rounded likewise.
                                                                        rounded = Rounder.qih(NumberParser2.ParseFloat(amountText), 0);
                                                                        ListItemSetter.qhx(newRow, 20, SelfInstanceHolder020.qof(ref rounded));
                                                                        rounded = Rounder.qih(NumberParser2.ParseFloat(priceText), 0);
                                                                        ListItemSetter.qhx(newRow, 21, SelfInstanceHolder020.qof(ref rounded));
                                                                        rounded = Rounder.qih(NumberParser2.ParseFloat(amountText) / divisor, 0);
                                                                        ListItemSetter.qhx(newRow, 22, SelfInstanceHolder020.qof(ref rounded));
                                                                        // Column 23 first holds the unrounded price per
                                                                        // divisor. Column 24 reads it back before it is
                                                                        // rounded, so these steps must stay in this order.
                                                                        rounded = NumberParser2.ParseFloat(priceText) / divisor;
                                                                        ListItemSetter.qhx(newRow, 23, SelfInstanceHolder020.qof(ref rounded));
                                                                        // Column 24 is shareText divided by the unrounded
                                                                        // column 23 value, times ConstantProvider.ohe(34),
                                                                        // rounded to one place. When its text equals one
                                                                        // table string, it is swapped for another.
                                                                        rounded = Rounder.qih(NumberParser2.ParseFloat(shareText) / NumberParser2.ParseFloat(ObjectToString.ovo(ListAccess.qdb(newRow, 23))) * ConstantProvider.ohe(34), 1);
                                                                        ListItemSetter.qhx(newRow, 24, SelfInstanceHolder020.qof(ref rounded));
                                                                        if (StringEquality.pmg(ObjectToString.ovo(ListAccess.qdb(newRow, 24)), StringTable.GetString(107385)))
                                                                        {
                                                                            ListItemSetter.qhx(newRow, 24, StringTable.GetString(107343));
                                                                        }
                                                                        rounded = Rounder.qih(NumberParser2.ParseFloat(ObjectToString.ovo(ListAccess.qdb(newRow, 23))), 0);
                                                                        ListItemSetter.qhx(newRow, 23, SelfInstanceHolder020.qof(ref rounded));
                                                                        // The remaining columns are addressed through
                                                                        // ConstantProvider.ohc indices: the gross total, two
                                                                        // values rounded to two places and formatted with a
                                                                        // table format string, and seven values rounded to
                                                                        // zero or one place.
                                                                        ListItemSetter.qhx(newRow, ConstantProvider.ohc(97), SelfInstanceHolder020.qof(ref grossTotal));
                                                                        ListItemSetter.qhx(newRow, ConstantProvider.ohc(31), NumberParser2.FormatDouble(Rounder.qih(NumberParser2.ParseFloat(keyText), 2), StringTable.GetString(107333)));
                                                                        ListItemSetter.qhx(newRow, ConstantProvider.ohc(96), NumberParser2.FormatDouble(Rounder.qih(NumberParser2.ParseFloat(rateText), 2), StringTable.GetString(107333)));
                                                                        rounded = Rounder.qih(NumberParser2.ParseFloat(marginText), 0);
                                                                        ListItemSetter.qhx(newRow, ConstantProvider.ohc(53), SelfInstanceHolder020.qof(ref rounded));
                                                                        rounded = Rounder.qih(NumberParser2.ParseFloat(costText), 1);
                                                                        ListItemSetter.qhx(newRow, ConstantProvider.ohc(34), SelfInstanceHolder020.qof(ref rounded));
                                                                        rounded = Rounder.qih(NumberParser2.ParseFloat(feeText), 1);
                                                                        ListItemSetter.qhx(newRow, ConstantProvider.ohc(111), SelfInstanceHolder020.qof(ref rounded));
                                                                        rounded = Rounder.qih(NumberParser2.ParseFloat(baseText), 1);
                                                                        ListItemSetter.qhx(newRow, ConstantProvider.ohc(121), SelfInstanceHolder020.qof(ref rounded));
                                                                        rounded = Rounder.qih(NumberParser2.ParseFloat(surchargeText), 1);
                                                                        ListItemSetter.qhx(newRow, ConstantProvider.ohc(32), SelfInstanceHolder020.qof(ref rounded));
                                                                        rounded = Rounder.qih(NumberParser2.ParseFloat(labourText), 1);
                                                                        ListItemSetter.qhx(newRow, ConstantProvider.ohc(122), SelfInstanceHolder020.qof(ref rounded));
                                                                        rounded = Rounder.qih(NumberParser2.ParseFloat(handlingText), 1);
                                                                        ListItemSetter.qhx(newRow, ConstantProvider.ohc(123), SelfInstanceHolder020.qof(ref rounded));
                                                                        // The bundle total column adds the three sums parsed
                                                                        // as integers under checked arithmetic. The
                                                                        // individual sums are stored beside it unchanged.
                                                                        intValue = checked(NumberParser2.ParseInt(firstBundle) + NumberParser2.ParseInt(secondBundle) + NumberParser2.ParseInt(thirdBundle));
                                                                        ListItemSetter.qhx(newRow, ConstantProvider.ohc(112), IntToString.pvz(ref intValue));
                                                                        ListItemSetter.qhx(newRow, ConstantProvider.ohc(55), firstBundle);
                                                                        ListItemSetter.qhx(newRow, ConstantProvider.ohc(124), secondBundle);
                                                                        ListItemSetter.qhx(newRow, ConstantProvider.ohc(113), thirdBundle);
                                                                        // The two value sums are added and rounded to one
                                                                        // place into a single column. Example: 1.25 and 2.1
                                                                        // give 3.35, stored as 3.4 or 3.3 depending on
                                                                        // Rounder.qih's midpoint rule.
                                                                        rounded = Rounder.qih(NumberParser2.ParseFloat(secondBundleValue) + NumberParser2.ParseFloat(thirdBundleValue), 1);
                                                                        ListItemSetter.qhx(newRow, ConstantProvider.ohc(125), SelfInstanceHolder020.qof(ref rounded));
                                                                        ListItemSetter.qhx(newRow, ConstantProvider.ohc(126), colorCode);
                                                                        // The priced weight goes into this segment's bucket
                                                                        // column. It also goes into the
                                                                        // ConstantProvider.ohc(134) column when styleName
                                                                        // equals either of two table strings.
                                                                        ListItemSetter.qhx(newRow, column, SelfInstanceHolder020.qof(ref weight));
                                                                        if (StringEquality.pmg(styleName, StringTable.GetString(107320)) || StringEquality.pmg(styleName, StringTable.GetString(107308)))
                                                                        {
                                                                            ListItemSetter.qhx(newRow, ConstantProvider.ohc(134), SelfInstanceHolder020.qof(ref weight));
                                                                        }
                                                                        // The row is appended as returned by
                                                                        // SelfInstanceHolder043.qpz(newRow). A fresh newRow
                                                                        // list is created for every new row, so rows do not
                                                                        // share a list through this variable.
                                                                        ListAppender.qex(this.reportRows, SelfInstanceHolder043.qpz(newRow));
                                                                    }
                                                                    else
                                                                    {
                                                                        // On a match, only three things change: the ohc(134)
                                                                        // column for the two styles, the bucket column, and
                                                                        // the gross total column each get this segment's
                                                                        // value added. All other columns keep what the first
                                                                        // segment wrote. weight and grossTotal are left
                                                                        // holding the accumulated sums, and that weight
                                                                        // enters the next kxc call.
                                                                        if (StringEquality.pmg(styleName, StringTable.GetString(107320)) || StringEquality.pmg(styleName, StringTable.GetString(107308)))
                                                                        {
                                                                            rounded = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(existingRow, ConstantProvider.ohc(134)))) + weight;
                                                                            ListItemSetter.qhx(existingRow, ConstantProvider.ohc(134), SelfInstanceHolder020.qof(ref rounded));
                                                                        }
                                                                        weight = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(existingRow, column))) + weight;
                                                                        ListItemSetter.qhx(existingRow, column, SelfInstanceHolder020.qof(ref weight));
                                                                        grossTotal = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(existingRow, ConstantProvider.ohc(97)))) + grossTotal;
                                                                        ListItemSetter.qhx(existingRow, ConstantProvider.ohc(97), SelfInstanceHolder020.qof(ref grossTotal));
                                                                    }
                                                                }
                                                                catch (Exception rowError)
                                                                {
                                                                    // The handler rethrows the same exception, so a
                                                                    // failure while matching or filling a row ends the
                                                                    // whole run at the outer handler.
                                                                    throw rowError;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    catch (Exception segmentError)
                                                    {
                                                        // This handler also rethrows, so a failure in any
                                                        // segment reaches the outer handler and ends the
                                                        // whole report, not just this record.
                                                        throw segmentError;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // The outer handler shows the exception, formatted by ExceptionFormatter.qbt and
            // prefixed with a table string, in an error message box, then returns false. Rows
            // added before the failure stay in this.reportRows.
            MessageDisplay.qef(StringAppender.ovq(StringTable.GetString(107246), ExceptionFormatter.qbt(ex)), StringTable.GetString(107202), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
        // Reached after all components are processed, or straight away when the component query
        // returns false.
        return true;
    }
}
