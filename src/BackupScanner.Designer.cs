using System.Collections;
using System.Collections.Generic;

internal sealed partial class BackupScanner
{
  private void BuildReport(string groupKey)
  {
    ArrayList itemRows = ListFactory2.qcv();
    ArrayList detailRows = ListFactory2.qcv();
    ArrayList entryList = null;
    ArrayList entry = null;
    Hashtable table = null;
    Hashtable target = null;
    Hashtable shareC = HashtableFactory.qer(), shareA = HashtableFactory.qer(), shareB = HashtableFactory.qer(),
      shareSum = HashtableFactory.qer(), shareCScaled = HashtableFactory.qer();
    Hashtable shareAScaled = HashtableFactory.qer(), shareBScaled = HashtableFactory.qer(), shareSumScaled = HashtableFactory.qer(),
      adjustedRaw = HashtableFactory.qer(), adjustedScaled = HashtableFactory.qer(), shareARaw = HashtableFactory.qer(),
      shareCRaw = HashtableFactory.qer(), shareAAdjusted = HashtableFactory.qer();
    Hashtable shareCAdjusted = HashtableFactory.qer(), weightedProduct = HashtableFactory.qer(), weightedBase = HashtableFactory.qer(),
      weightedOffset = HashtableFactory.qer(), weightedTotal = HashtableFactory.qer(), weightedProductScaled = HashtableFactory.qer(),
      weightedBaseScaled = HashtableFactory.qer(), weightedOffsetScaled = HashtableFactory.qer(), weightedTotalScaled = HashtableFactory.qer(),
      unitRaw = HashtableFactory.qer();
    Hashtable unitScaled = HashtableFactory.qer(), recordTotalsA = HashtableFactory.qer(), recordTotalsB = HashtableFactory.qer(),
      recordTotalsC = HashtableFactory.qer(), recordScaledA = HashtableFactory.qer(), recordScaledB = HashtableFactory.qer(),
      recordScaledC = HashtableFactory.qer(), categoryBase = HashtableFactory.qer(), categoryAdjusted = HashtableFactory.qer(),
      categoryBaseTotal = HashtableFactory.qer();
    Hashtable categoryAdjustedTotal = HashtableFactory.qer(), lowBase = HashtableFactory.qer(), lowAdjusted = HashtableFactory.qer(),
      lowBaseTotal = HashtableFactory.qer(), lowAdjustedTotal = HashtableFactory.qer(), highBase = HashtableFactory.qer(),
      highAdjusted = HashtableFactory.qer(), highBaseTotal = HashtableFactory.qer(), highAdjustedTotal = HashtableFactory.qer(),
      periodTotals = HashtableFactory.qer();
    Hashtable residualTotals = HashtableFactory.qer(), residualCurrent = HashtableFactory.qer(), residualSquares = HashtableFactory.qer(),
      residualSquareTotals = HashtableFactory.qer(), residualWeighted = HashtableFactory.qer(), factorTotals = HashtableFactory.qer(),
      factorSquares = HashtableFactory.qer();
    Hashtable factorCurrent = HashtableFactory.qer(), factorScaled = HashtableFactory.qer(), netRaw = HashtableFactory.qer(),
      netScaled = HashtableFactory.qer(), netTotals = HashtableFactory.qer(), remainderRaw = HashtableFactory.qer(),
      remainderScaled = HashtableFactory.qer(), remainderTotals = HashtableFactory.qer(), remainderRatio = HashtableFactory.qer();
    Hashtable rateTotals = HashtableFactory.qer(), altRateTotals = HashtableFactory.qer(), rateRaw = HashtableFactory.qer(),
      rateScaled = HashtableFactory.qer(), rateAverage = HashtableFactory.qer();
    Hashtable altRateAverage = HashtableFactory.qer(), rateCurrent = HashtableFactory.qer(), altRateCurrent = HashtableFactory.qer(),
      weightTotals = HashtableFactory.qer(), weightCurrent = HashtableFactory.qer(), weightAverage = HashtableFactory.qer(),
      altWeightTotals = HashtableFactory.qer(), altWeightCurrent = HashtableFactory.qer();
    Hashtable altWeightAverage = HashtableFactory.qer(), detailRow = HashtableFactory.qer(), extraRaw = HashtableFactory.qer(),
      extraScaled = HashtableFactory.qer();
    Hashtable typedRaw = HashtableFactory.qer(), typedScaled = HashtableFactory.qer();
    Hashtable otherRaw = HashtableFactory.qer(), otherScaled = HashtableFactory.qer(), modeARaw = HashtableFactory.qer(),
      modeAScaled = HashtableFactory.qer(), modeBRaw = HashtableFactory.qer(), modeBScaled = HashtableFactory.qer(),
      modeCRaw = HashtableFactory.qer(), modeCScaled = HashtableFactory.qer(), modeDRaw = HashtableFactory.qer(),
      modeDScaled = HashtableFactory.qer();
    Hashtable baseRaw = HashtableFactory.qer(), baseScaled = HashtableFactory.qer(), eligibleScaled = HashtableFactory.qer(),
      eligibleRaw = HashtableFactory.qer(), specialRaw = HashtableFactory.qer(), specialScaled = HashtableFactory.qer();
    SortedDictionary<string, Hashtable> periodByStatus = DictionaryFactory5.qgb(), netByStatus = DictionaryFactory5.qgb();
    SortedDictionary<string, Hashtable> periodByStatusTotal = DictionaryFactory5.qgb(), netByStatusTotal = DictionaryFactory5.qgb(),
      lowPeriodByStatus = DictionaryFactory5.qgb(), lowPeriodByStatusTotal = DictionaryFactory5.qgb(),
      highPeriodByStatus = DictionaryFactory5.qgb(), highPeriodByStatusTotal = DictionaryFactory5.qgb(),
      lowNetByStatus = DictionaryFactory5.qgb(), lowNetByStatusTotal = DictionaryFactory5.qgb(),
      highNetByStatus = DictionaryFactory5.qgb(), highNetByStatusTotal = DictionaryFactory5.qgb();
    SortedDictionary<string, Dictionary<string, float>> allocations = NestedMapFactory.swr(), allocationTotals = NestedMapFactory.swr();
    Dictionary<string, double> breakdown = DictionaryFactory2.qff();
    Dictionaries.qfr();
    string query = "", entryType = "", itemId = "", unitKind = "", itemState = "", entryCode = "";
    string entryValue = "", filterKey = "", itemAge = "", entryId = "", entryFactor = "", columnKey = "",
      statusKey = "", flags = "";
    string categoryLabel = "", itemGroup = "", rangeKind = "", typeFilter = "", modeFilter = "", kindFilter = "", breakdownKey = "";
    int matchCount = ConstantProvider.ohc(1), eligibleCount = ConstantProvider.ohc(1), activeCount = ConstantProvider.ohc(1);
    int inactiveCount = ConstantProvider.ohc(1), activeTotal = ConstantProvider.ohc(1), inactiveTotal = ConstantProvider.ohc(1),
      unitCount = ConstantProvider.ohc(1);
    double baseValue = ConstantProvider.ohf(0), size = ConstantProvider.ohf(0), ratio = ConstantProvider.ohf(0),
      amount = ConstantProvider.ohf(0), residual = ConstantProvider.ohf(0), factor = ConstantProvider.ohf(0);
    double adjustment = ConstantProvider.ohf(1), scale = ConstantProvider.ohf(0), baseScale = ConstantProvider.ohf(0),
      combined = ConstantProvider.ohf(0), measured = ConstantProvider.ohf(0), periodAmount = ConstantProvider.ohf(0),
      periodSum = ConstantProvider.ohf(0);
    float filterWeight = ConstantProvider.ohe(0), totalWeight = ConstantProvider.ohe(0), filterTotal = ConstantProvider.ohe(0);
    double weight = ConstantProvider.ohf(0);
    double factorValue = ConstantProvider.ohf(0), residualProduct = ConstantProvider.ohf(0), residualValue = ConstantProvider.ohf(0),
      valueA = ConstantProvider.ohf(0), valueB = ConstantProvider.ohf(0), valueC = ConstantProvider.ohf(0),
      percentA = ConstantProvider.ohf(0), percentB = ConstantProvider.ohf(0), percentC = ConstantProvider.ohf(0);
    float overrideRate = ConstantProvider.ohe(0);
    StatusResolver statusResolver = new StatusResolver();
    CultureTags cultureTags = new CultureTags();
    ScenarioCalculator scenarioCalculator = new ScenarioCalculator();
    MeasurementSet measurementSet = new MeasurementSet();
    Hashtable shareCRatio;
    IEnumerator enumerator;
    System.IDisposable disposable;
    int filterIndex, itemIndex, multiplier, entryIndex, units, periodIndex, divisor, periodNumber;
    int categoryIndex, categoryDivisor, rowIndex, columnIndex, normalizeIndex;
    string itemEntry, labelColumn;
    double threshold, rate, lastAmount, netAmount, scaledAmount, lowSum, highSum, periodNet, categoryNet, altRate;
    string periodKey, code, codePrefix, detailA, detailB, detailC, detailState;
    string[] codeParts;
    string categoryCode, categoryColumn, categoryKey;
    bool noRecords, noRecords2, noRecords3, noRecords4;
    SortedDictionary<string, Hashtable>.KeyCollection.Enumerator statusEnumerator;
    SortedDictionary<string, Dictionary<string, float>>.KeyCollection.Enumerator allocationEnumerator;
    Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, double>>>>.KeyCollection.Enumerator sectionEnumerator;
    Dictionary<string, Dictionary<string, Dictionary<string, double>>>.KeyCollection.Enumerator pairEnumerator;
    Dictionary<string, double>.KeyCollection.Enumerator valueEnumerator;

    measurementSet.ScanModel = Context;
    cultureTags.Context = Context;
    cultureTags.Helper = Prompter;
    HashtableClearer.qev(GroupData);
    HashtableClearer.qev(netRaw);
    ListClearer.qet(ColumnKeys);
    ListAppender.qex(ColumnKeys, StringTable.GetString(325826));
    ListAppender.qex(ColumnKeys, StringTable.GetString(325815));
    lineSpacing = ConstantProvider.ohe(0);
    DictionaryWriter.qgr(periodByStatus, StringTable.GetString(325863), HashtableFactory.qer());
    DictionaryWriter.qgr(periodByStatus, StringTable.GetString(325859), HashtableFactory.qer());
    DictionaryWriter.qgr(periodByStatus, StringTable.GetString(325830), HashtableFactory.qer());
    DictionaryWriter.qgr(netByStatus, StringTable.GetString(325863), HashtableFactory.qer());
    DictionaryWriter.qgr(netByStatus, StringTable.GetString(325859), HashtableFactory.qer());
    DictionaryWriter.qgr(netByStatus, StringTable.GetString(325830), HashtableFactory.qer());
    DictionaryWriter.qgr(lowPeriodByStatus, StringTable.GetString(325863), HashtableFactory.qer());
    DictionaryWriter.qgr(lowPeriodByStatus, StringTable.GetString(325859), HashtableFactory.qer());
    DictionaryWriter.qgr(lowPeriodByStatus, StringTable.GetString(325830), HashtableFactory.qer());
    DictionaryWriter.qgr(lowPeriodByStatusTotal, StringTable.GetString(325863), HashtableFactory.qer());
    DictionaryWriter.qgr(lowPeriodByStatusTotal, StringTable.GetString(325859), HashtableFactory.qer());
    DictionaryWriter.qgr(lowPeriodByStatusTotal, StringTable.GetString(325830), HashtableFactory.qer());
    DictionaryWriter.qgr(highPeriodByStatus, StringTable.GetString(325863), HashtableFactory.qer());
    DictionaryWriter.qgr(highPeriodByStatus, StringTable.GetString(325859), HashtableFactory.qer());
    DictionaryWriter.qgr(highPeriodByStatus, StringTable.GetString(325830), HashtableFactory.qer());
    DictionaryWriter.qgr(highPeriodByStatusTotal, StringTable.GetString(325863), HashtableFactory.qer());
    DictionaryWriter.qgr(highPeriodByStatusTotal, StringTable.GetString(325859), HashtableFactory.qer());
    DictionaryWriter.qgr(highPeriodByStatusTotal, StringTable.GetString(325830), HashtableFactory.qer());
    DictionaryWriter.qgr(lowNetByStatus, StringTable.GetString(325863), HashtableFactory.qer());
    DictionaryWriter.qgr(lowNetByStatus, StringTable.GetString(325859), HashtableFactory.qer());
    DictionaryWriter.qgr(lowNetByStatus, StringTable.GetString(325830), HashtableFactory.qer());
    DictionaryWriter.qgr(lowNetByStatusTotal, StringTable.GetString(325863), HashtableFactory.qer());
    DictionaryWriter.qgr(lowNetByStatusTotal, StringTable.GetString(325859), HashtableFactory.qer());
    DictionaryWriter.qgr(lowNetByStatusTotal, StringTable.GetString(325830), HashtableFactory.qer());
    DictionaryWriter.qgr(highNetByStatus, StringTable.GetString(325863), HashtableFactory.qer());
    DictionaryWriter.qgr(highNetByStatus, StringTable.GetString(325859), HashtableFactory.qer());
    DictionaryWriter.qgr(highNetByStatus, StringTable.GetString(325830), HashtableFactory.qer());
    DictionaryWriter.qgr(highNetByStatusTotal, StringTable.GetString(325863), HashtableFactory.qer());
    DictionaryWriter.qgr(highNetByStatusTotal, StringTable.GetString(325859), HashtableFactory.qer());
    DictionaryWriter.qgr(highNetByStatusTotal, StringTable.GetString(325830), HashtableFactory.qer());

    if (recordsOnPage == 0)
    {
      ListClearer.qet(sections);
    }

    breakdownKey = groupKey;
    if (recordsOnPage == 0)
    {
      totalWeight = Context.dnv;
      breakdownKey = StringTable.GetString(325754);
    }
    else
    {
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(Context.GroupPresets));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          table = (Hashtable)HashtableReader.ppc(Context.GroupPresets, entryKey);
          if (KeyChecker.ppa(table, groupKey))
          {
            totalWeight += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, groupKey)));
          }
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }
    }

    for (filterIndex = ConstantProvider.ohc(1); filterIndex < ListCounter2.qel(filterKeys); filterIndex = checked(filterIndex + ConstantProvider.ohc(3)))
    {
      filterKey = ObjectToString.ovo(ListIndexer.qep(filterKeys, filterIndex));
      filterWeight = ConstantProvider.ohe(0);
      filterTotal = ConstantProvider.ohe(0);
      if (KeyChecker.ppa(Context.GroupPresets, filterKey))
      {
        table = (Hashtable)HashtableReader.ppc(Context.GroupPresets, filterKey);
        if (recordsOnPage == 0)
        {
          enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
          try
          {
            while (EnumeratorMover.opj(enumerator))
            {
              string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
              filterWeight += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, entryKey)));
            }
          }
          finally
          {
            disposable = enumerator as System.IDisposable;
            if (disposable != null)
            {
              DisposeHelper.ont(disposable);
            }
          }
        }
        else
        {
          if (KeyChecker.ppa(table, groupKey))
          {
            filterWeight += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, groupKey)));
          }
        }

        enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
        try
        {
          while (EnumeratorMover.opj(enumerator))
          {
            string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
            filterTotal += NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(table, entryKey)));
          }
        }
        finally
        {
          disposable = enumerator as System.IDisposable;
          if (disposable != null)
          {
            DisposeHelper.ont(disposable);
          }
        }
      }

      query = StringJoiner.pjo(StringTable.GetString(326898), filterKey, StringTable.GetString(326668));
      if (Prompter.LoadItems(ref itemRows, query, ""))
      {
        activeCount = ConstantProvider.ohc(1);
        inactiveCount = ConstantProvider.ohc(1);
        unitCount = ConstantProvider.ohc(1);
        for (itemIndex = ConstantProvider.ohc(1); itemIndex < ListCounter.qdr(itemRows); itemIndex = checked(itemIndex + ConstantProvider.ohc(3)))
        {
          currentItem = (Hashtable)ListAccess.qdb(itemRows, itemIndex);
          itemId = ObjectToString.ovo(HashtableReader.ppc(currentItem, StringTable.GetString(326663)));
          if (KeyChecker.ppa(currentItem, StringTable.GetString(324574)))
          {
            itemState = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(currentItem, StringTable.GetString(324574))));
          }

          if (KeyChecker.ppa(currentItem, StringTable.GetString(324564)))
          {
            itemAge = ObjectToString.ovo(HashtableReader.ppc(currentItem, StringTable.GetString(324564)));
          }

          if (StringEquality.pmg(itemState, StringTable.GetString(324295)))
          {
            activeCount = checked(activeCount + ConstantProvider.ohc(3));
            activeTotal = checked(activeTotal + ConstantProvider.ohc(3));
          }
          else
          {
            inactiveCount = checked(inactiveCount + ConstantProvider.ohc(3));
            inactiveTotal = checked(inactiveTotal + ConstantProvider.ohc(3));
          }

          itemGroup = ObjectToString.ovo(HashtableReader.ppc(currentItem, StringTable.GetString(324285)));
          query = StringJoiner.pjo(StringTable.GetString(324207), itemId, StringTable.GetString(326668));
          if (Prompter.LoadHistory(ref detailRows, query))
          {
            lookupTable = (Hashtable)ListAccess.qdb(detailRows, ConstantProvider.ohc(1));
            if (KeyChecker.ppa(lookupTable, StringTable.GetString(324285)))
            {
              unitKind = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(lookupTable, StringTable.GetString(324285))));
            }

            if (KeyChecker.ppa(lookupTable, StringTable.GetString(324175)))
            {
              baseValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(lookupTable, StringTable.GetString(324175))));
            }

            if (KeyChecker.ppa(lookupTable, StringTable.GetString(324151)))
            {
              if (Context.UseFixedRates)
              {
                overrideRate = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(lookupTable, StringTable.GetString(324151)))) * ConstantProvider.ohe(108);
              }
            }
          }

          residual = ConstantProvider.ohf(0);
          multiplier = ConstantProvider.ohc(1);
          if (KeyChecker.ppa(Context.ItemLines, itemId))
          {
            if (StringEquality.pmg(itemState, StringTable.GetString(324295)))
            {
              entryList = (ArrayList)HashtableReader.ppc(Context.ItemLines, itemId);
              for (entryIndex = ConstantProvider.ohc(1); entryIndex < ListCounter.qdr(entryList); entryIndex = checked(entryIndex + ConstantProvider.ohc(3)))
              {
                residual = ConstantProvider.ohf(0);
                entry = (ArrayList)ListAccess.qdb(entryList, entryIndex);
                if (ListCounter.qdr(entry) > ConstantProvider.ohc(13))
                {
                  amount = ConstantProvider.ohf(0);
                  entryId = ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(1)));
                  entryFactor = ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(3)));
                  entryCode = ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(2)));
                  entryType = ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(13)));
                  entryValue = ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(12)));
                  rangeKind = StringTable.GetString(324126);
                  if (StringEquality.pmg(entryType, StringTable.GetString(325830)) || StringEquality.pmg(entryType, StringTable.GetString(324047)) ||
                      StringEquality.pmg(entryType, StringTable.GetString(265406)))
                  {
                    rangeKind = StringTable.GetString(265400);
                  }

                  if (StringEquality.pmg(ConfigReader.qhb(Context.Settings, itemGroup), StringTable.GetString(265394)) &&
                      StringEquality.pmg(Context.ReportMode, StringTable.GetString(271349)))
                  {
                    if (KeyChecker.ppa(Context.AlternateThresholds, CultureTags.NormalizeCulture(entryCode)))
                    {
                      string minimumText = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.AlternateThresholds, CultureTags.NormalizeCulture(entryCode)), StringTable.GetString(277974)));
                      if (NumberParser2.ParseFloat(entryValue) < NumberParser2.ParseFloat(minimumText))
                      {
                        continue;
                      }
                    }
                  }
                  else
                  {
                    if (KeyChecker.ppa(Context.Thresholds, CultureTags.NormalizeCulture(entryCode)))
                    {
                      string minimumText = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.Thresholds, CultureTags.NormalizeCulture(entryCode)), StringTable.GetString(277974)));
                      if (NumberParser2.ParseFloat(entryValue) < NumberParser2.ParseFloat(minimumText))
                      {
                        continue;
                      }
                    }
                  }

                  itemEntry = StringJoiner.pjo(itemId, StringTable.GetString(324215), entryId);
                  if (KeyChecker.ppa(Context.MappedKeys, itemEntry))
                  {
                    if (StringEquality.pmg(entryType, StringTable.GetString(325830)) || StringEquality.pmg(entryType, StringTable.GetString(324047)) ||
                        StringEquality.pmg(entryType, StringTable.GetString(265406)) || StringEquality.pmg(entryType, StringTable.GetString(277962)))
                    {
                      entryType = StringTable.GetString(277962);
                    }
                    else
                    {
                      entryType = StringTable.GetString(282905);
                    }
                  }

                  if (KeyChecker.ppa(Context.dpr, filterKey))
                  {
                    if ((StringComparer2.pho(entryType, StringTable.GetString(277962)) ||
                         ListContains.qdl(Context.PrimaryKeys, StringJoiner.pjo(itemId, StringTable.GetString(324215), entryId))) &&
                        (StringComparer2.pho(entryType, StringTable.GetString(282905)) ||
                         StringEquality.pmg(entryType, StringTable.GetString(282905)) &&
                         ListContains.qdl(Context.SecondaryKeys, StringJoiner.pjo(itemId, StringTable.GetString(324215), entryId))))
                    {
                      matchCount = checked(matchCount + ConstantProvider.ohc(3));
                      if (StringEquality.pmg(unitKind, StringTable.GetString(282882)))
                      {
                        matchCount = checked(matchCount + ConstantProvider.ohc(3));
                      }
                    }
                  }

                  if (StringComparer2.pho(entryCode, SubtotalKey))
                  {
                    continue;
                  }

                  labelColumn = "";
                  if (StringEquality.pmg(LabelKey, StringTable.GetString(282880)) || StringEquality.pmg(LabelKey, StringTable.GetString(283880)))
                  {
                    labelColumn = StringTable.GetString(283860);
                  }
                  else
                  {
                    if (StringEquality.pmg(LabelKey, StringTable.GetString(283846)))
                    {
                      labelColumn = StringTable.GetString(289659);
                    }
                    else
                    {
                      if (StringEquality.pmg(LabelKey, StringTable.GetString(367221)) || StringEquality.pmg(LabelKey, StringTable.GetString(372694)))
                      {
                        labelColumn = StringTable.GetString(372680);
                      }
                      else
                      {
                        if (StringEquality.pmg(LabelKey, StringTable.GetString(372669)))
                        {
                          labelColumn = StringTable.GetString(372650);
                        }
                      }
                    }
                  }

                  flags = "";
                  statusKey = "";
                  categoryLabel = "";
                  query = FormatJoiner.phc(StringTable.GetString(324207), itemId, StringTable.GetString(372635), entryId);
                  columnKey = StringTable.GetString(368978);
                  HashtableClearer.qev(detailRow);
                  if (Prompter.LoadOrders(ref detailRows, query, "", ConstantProvider.ohc(1) != 0))
                  {
                    detailRow = (Hashtable)ListAccess.qdb(detailRows, ConstantProvider.ohc(1));
                    if (StringComparer2.pho(labelColumn, ""))
                    {
                      columnKey = StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, labelColumn)));
                    }

                    if (StringEquality.pmg(labelColumn, StringTable.GetString(283860)))
                    {
                      if (StringEquality.pmg(LabelKey, StringTable.GetString(283880)))
                      {
                        if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(283860)))), ""))
                        {
                          columnKey = StringTable.GetString(324215);
                        }
                      }
                    }

                    if (StringEquality.pmg(labelColumn, StringTable.GetString(372680)))
                    {
                      if (StringEquality.pmg(LabelKey, StringTable.GetString(372694)))
                      {
                        if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(372680)))), ""))
                        {
                          columnKey = StringTable.GetString(324215);
                        }
                      }
                    }

                    if (StringEquality.pmg(columnKey, ""))
                    {
                      if (Context.dnz)
                      {
                        if (StringEquality.pmg(labelColumn, StringTable.GetString(372650)))
                        {
                          if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(372650)))), ""))
                          {
                            columnKey = StringTable.GetString(325815);
                          }
                        }
                        else
                        {
                          if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(283860)))), ""))
                          {
                            if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(289659)))), ""))
                            {
                              if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(372680)))), ""))
                              {
                                if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(372650)))), ""))
                                {
                                  columnKey = StringTable.GetString(325815);
                                }
                              }
                            }
                          }
                        }
                      }
                      else
                      {
                        if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(283860)))), ""))
                        {
                          if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(289659)))), ""))
                          {
                            if (StringEquality.pmg(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(372680)))), ""))
                            {
                              columnKey = StringTable.GetString(325815);
                            }
                          }
                        }
                      }
                    }

                    if (StringEquality.pmg(StringTrimmer.pmy(columnKey), ""))
                    {
                      columnKey = StringTable.GetString(368978);
                    }

                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(372650)))), ""))
                    {
                      flags = StringAppender.ovq(flags, StringTable.GetString(368750));
                    }

                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(372680)))), ""))
                    {
                      flags = StringAppender.ovq(flags, StringTable.GetString(368718));
                    }

                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(289659)))), ""))
                    {
                      flags = StringAppender.ovq(flags, StringTable.GetString(368713));
                    }

                    if (StringComparer2.pho(StringTrimmer.pmy(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(283860)))), ""))
                    {
                      flags = StringAppender.ovq(flags, StringTable.GetString(368701));
                    }

                    categoryLabel = CultureTags.GetCategoryLabel(entryCode, entryType, itemAge, Context.Culture);
                    statusKey = statusResolver.ResolveStatus(detailRow, itemAge, Context, categoryLabel);
                  }

                  if (!KeyExists2.qgx(ColumnKeys, columnKey))
                  {
                    ListAppender.qex(ColumnKeys, columnKey);
                  }

                  if (!SortedContains.swb(sortedValues, entryCode))
                  {
                    SortedAdder.swd(sortedValues, entryCode, StringTable.GetString(325863));
                  }

                  ratio = ConstantProvider.ohf(1);
                  size = NumberParser2.ParseDouble(entryValue);
                  threshold = ConstantProvider.ohf(116);
                  if (StringEquality.pmg(ConfigReader.qhb(Context.Settings, itemGroup), StringTable.GetString(265394)) &&
                      StringEquality.pmg(Context.ReportMode, StringTable.GetString(271349)))
                  {
                    if (KeyChecker.ppa(Context.AlternateThresholds, CultureTags.NormalizeCulture(entryCode)))
                    {
                      string thresholdText = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.AlternateThresholds, CultureTags.NormalizeCulture(entryCode)), StringTable.GetString(368667)));
                      if (NumberParser2.ParseFloat(thresholdText) > ConstantProvider.ohf(0))
                      {
                        threshold = NumberParser2.ParseFloat(thresholdText);
                      }
                    }
                  }
                  else
                  {
                    if (KeyChecker.ppa(Context.Thresholds, CultureTags.NormalizeCulture(entryCode)))
                    {
                      string thresholdText = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.Thresholds, CultureTags.NormalizeCulture(entryCode)), StringTable.GetString(368667)));
                      if (NumberParser2.ParseFloat(thresholdText) > ConstantProvider.ohf(0))
                      {
                        threshold = NumberParser2.ParseFloat(thresholdText);
                      }
                    }
                  }

                  measurementSet.TryMeasure(entryCode, Context.Culture, size, NumberParser2.ParseDouble(entryFactor), threshold, ref measured, itemGroup);
                  adjustment = ConstantProvider.ohf(1);
                  adjustment = CultureTags.GetFactor(entryCode, filterKey, entryType, Context);
                  scale = baseValue * ConstantProvider.ohf(127) / (size * size) * ratio * adjustment;
                  baseScale = baseValue * ConstantProvider.ohf(127) / (size * size) * ratio * ConstantProvider.ohf(1);
                  if (overrideRate > ConstantProvider.ohe(0))
                  {
                    scale = ConstantProvider.ohe(108) / overrideRate;
                    baseScale = scale;
                  }

                  if ((StringComparer2.pho(entryType, StringTable.GetString(277962)) ||
                       ListContains.qdl(Context.PrimaryKeys, StringJoiner.pjo(itemId, StringTable.GetString(324215), entryId))) &&
                      (StringComparer2.pho(entryType, StringTable.GetString(282905)) ||
                       StringEquality.pmg(entryType, StringTable.GetString(282905)) &&
                       ListContains.qdl(Context.SecondaryKeys, StringJoiner.pjo(itemId, StringTable.GetString(324215), entryId))))
                  {
                    table = cultureTags.GetShareTable(itemId, entryId, entryCode, entryValue, entryType, itemAge);
                    percentA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(370651))));
                    percentB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(369784))));
                    percentC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, StringTable.GetString(369762))));
                    query = FormatJoiner.phc(StringTable.GetString(324207), itemId, StringTable.GetString(372635), entryId);
                    HashtableClearer.qev(detailRow);
                    if (Prompter.LoadOrders(ref detailRows, query, "", ConstantProvider.ohc(1) != 0))
                    {
                      detailRow = (Hashtable)ListAccess.qdb(detailRows, ConstantProvider.ohc(1));
                    }

                    if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(369749)))
                    {
                      valueB = ConstantProvider.ohf(0);
                      valueA = ConstantProvider.ohf(0);
                      valueC = ConstantProvider.ohf(0);
                      periodSum = ConstantProvider.ohf(0);
                      lowSum = ConstantProvider.ohf(0);
                      highSum = ConstantProvider.ohf(0);
                      for (periodIndex = ConstantProvider.ohc(19); periodIndex < checked(ListCounter.qdr(entry) - ConstantProvider.ohc(3)); periodIndex = checked(periodIndex + ConstantProvider.ohc(3)))
                      {
                        string[] keyParts = new string[ConstantProvider.ohc(17)];
                        keyParts[ConstantProvider.ohc(1)] = itemId;
                        keyParts[ConstantProvider.ohc(3)] = StringTable.GetString(324215);
                        keyParts[ConstantProvider.ohc(2)] = entryId;
                        keyParts[ConstantProvider.ohc(12)] = StringTable.GetString(324215);
                        periodNumber = checked(periodIndex - ConstantProvider.ohc(19));
                        keyParts[ConstantProvider.ohc(13)] = IntToString.pvz(ref periodNumber);
                        periodKey = StringJoiner2.pke(keyParts);
                        periodAmount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(entry, periodIndex)));
                        if (Context.LayoutType == ConstantProvider.ohc(3) || Context.LayoutType == ConstantProvider.ohc(2))
                        {
                          noRecords = ConstantProvider.ohc(1) != 0;
                          if (recordsOnPage == 0)
                          {
                            noRecords = ConstantProvider.ohc(3) != 0;
                          }

                          if (StringEquality.pmg(unitKind, StringTable.GetString(282882)))
                          {
                            periodAmount = periodAmount * ConstantProvider.ohf(8);
                          }

                          CacheClearer.qgf(breakdown);
                          breakdown = scenarioCalculator.BuildPrimaryBreakdown(Context, noRecords, periodAmount, baseValue, adjustment, entryCode, filterKey, statusKey, groupKey, itemGroup, flags, categoryLabel, rangeKind, entryValue, entryType, overrideRate);
                          periodAmount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(369729));
                        }

                        valueA = periodAmount * (percentA / ConstantProvider.ohf(6));
                        valueB = periodAmount * (percentB / ConstantProvider.ohf(6));
                        valueC = periodAmount * (percentC / ConstantProvider.ohf(6));
                        periodNet = periodAmount - valueB - valueA - valueC;
                        periodNet = scale * periodNet;
                        divisor = (int)HashtableReader.ppc(Context.SectionCounts, filterKey);
                        periodNet = periodNet / (float)divisor * filterWeight;
                        table = DictionaryGetter2.qgt(netByStatus, statusKey);
                        AddToBucketAndTotal(ref table, columnKey, periodNet);
                        if (KeyChecker.ppa(Context.ColumnValues, periodKey))
                        {
                          code = "";
                          codePrefix = "";
                          detailA = "";
                          detailB = "";
                          detailC = "";
                          detailState = "";
                          if (KeyChecker.ppa(Context.ColumnSources, periodKey))
                          {
                            code = ObjectToString.ovo(HashtableReader.ppc(Context.ColumnSources, periodKey));
                            char[] separators = new char[ConstantProvider.ohc(3)];
                            separators[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(115);
                            codeParts = StringSplitter.qgj(code, separators);
                            if (codeParts.Length > ConstantProvider.ohc(3))
                            {
                              codePrefix = codeParts[ConstantProvider.ohc(1)];
                              code = codeParts[ConstantProvider.ohc(3)];
                            }
                          }

                          if (KeyChecker.ppa(detailRow, StringTable.GetString(375707)))
                          {
                            detailA = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(375707)));
                          }

                          if (KeyChecker.ppa(detailRow, StringTable.GetString(388692)))
                          {
                            detailB = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(388692)));
                          }

                          if (KeyChecker.ppa(detailRow, StringTable.GetString(372650)))
                          {
                            detailC = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(372650)));
                          }

                          if (KeyChecker.ppa(detailRow, StringTable.GetString(324574)))
                          {
                            detailState = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(324574)));
                          }

                          valueC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(Context.ColumnValues, periodKey)));
                          valueB = checked(cultureTags.CalculateCharge(periodNet, valueC, percentA, entryCode, percentC, percentB, code, codePrefix, entryFactor, detailA, detailB, detailC, detailState, entryType,
                            periodIndex - ConstantProvider.ohc(18), ListCounter.qdr(entry) - ConstantProvider.ohc(15)));
                          periodSum = periodSum + valueB;
                          if (valueC < ConstantProvider.ohf(112))
                          {
                            table = DictionaryGetter2.qgt(lowNetByStatus, statusKey);
                            AddToBucketAndTotal(ref table, columnKey, periodNet);
                            lowSum = lowSum + valueB;
                          }

                          if (valueC >= ConstantProvider.ohf(112))
                          {
                            table = DictionaryGetter2.qgt(highNetByStatus, statusKey);
                            AddToBucketAndTotal(ref table, columnKey, periodNet);
                            highSum = highSum + valueB;
                          }

                          valueC = ConstantProvider.ohf(0);
                        }
                      }

                      table = DictionaryGetter2.qgt(periodByStatus, statusKey);
                      AddToBucketAndTotal(ref table, columnKey, periodSum);
                      AddToBucketAndTotal(ref periodTotals, columnKey, periodSum);
                      table = DictionaryGetter2.qgt(lowPeriodByStatus, statusKey);
                      AddToBucketAndTotal(ref table, columnKey, lowSum);
                      table = DictionaryGetter2.qgt(highPeriodByStatus, statusKey);
                      AddToBucketAndTotal(ref table, columnKey, highSum);
                      if (StringEquality.pmg(CultureTags.NormalizeCulture(entryCode), StringTable.GetString(388622)))
                      {
                        categoryCode = "";
                        categoryColumn = entryCode;
                        query = FormatJoiner.phc(StringTable.GetString(324207), itemId, StringTable.GetString(372635), entryId);
                        categoryCode = InputValidator.opf(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(372680))));
                        categoryColumn = columnKey;
                        periodSum = ConstantProvider.ohf(0);
                        for (categoryIndex = ConstantProvider.ohc(19); categoryIndex < checked(ListCounter.qdr(entry) - ConstantProvider.ohc(3)); categoryIndex = checked(categoryIndex + ConstantProvider.ohc(3)))
                        {
                          string[] keyParts = new string[ConstantProvider.ohc(17)];
                          keyParts[ConstantProvider.ohc(1)] = itemId;
                          keyParts[ConstantProvider.ohc(3)] = StringTable.GetString(324215);
                          keyParts[ConstantProvider.ohc(2)] = entryId;
                          keyParts[ConstantProvider.ohc(12)] = StringTable.GetString(324215);
                          periodNumber = checked(categoryIndex - ConstantProvider.ohc(19));
                          keyParts[ConstantProvider.ohc(13)] = IntToString.pvz(ref periodNumber);
                          categoryKey = StringJoiner2.pke(keyParts);
                          periodAmount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(entry, categoryIndex)));
                          if (Context.LayoutType == ConstantProvider.ohc(3) || Context.LayoutType == ConstantProvider.ohc(2))
                          {
                            noRecords2 = ConstantProvider.ohc(1) != 0;
                            if (recordsOnPage == 0)
                            {
                              noRecords2 = ConstantProvider.ohc(3) != 0;
                            }

                            if (StringEquality.pmg(unitKind, StringTable.GetString(282882)))
                            {
                              periodAmount = periodAmount * ConstantProvider.ohf(8);
                            }

                            CacheClearer.qgf(breakdown);
                            breakdown = scenarioCalculator.BuildPrimaryBreakdown(Context, noRecords2, periodAmount, baseValue, adjustment, entryCode, filterKey, statusKey, groupKey, itemGroup, flags, categoryLabel, rangeKind, entryValue, entryType, overrideRate);
                            periodAmount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(369729));
                          }

                          valueA = periodAmount * (percentA / ConstantProvider.ohf(6));
                          valueB = periodAmount * (percentB / ConstantProvider.ohf(6));
                          valueC = periodAmount * (percentC / ConstantProvider.ohf(6));
                          categoryNet = periodAmount - valueB - valueA - valueC;
                          categoryNet = scale * categoryNet;
                          categoryDivisor = (int)HashtableReader.ppc(Context.SectionCounts, filterKey);
                          categoryNet = categoryNet / (float)categoryDivisor * filterWeight;
                          AddToBucketAndTotal(ref categoryBase, categoryColumn, categoryNet);
                          if (KeyChecker.ppa(Context.ColumnValues, categoryKey))
                          {
                            valueC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(Context.ColumnValues, categoryKey)));
                            periodSum = cultureTags.CalculateCharge(categoryNet, valueC, percentA, entryCode, ConstantProvider.ohf(0), ConstantProvider.ohf(0), "", "", "", "", "", "", "", "", ConstantProvider.ohc(1), ConstantProvider.ohc(1));
                            periodSum = periodSum / categoryNet;
                            periodSum = periodSum - cultureTags.GetChargeDeduction(entryType, categoryCode);
                            periodSum = periodSum * categoryNet;
                            AddToBucketAndTotal(ref categoryAdjusted, categoryColumn, periodSum);
                            if (valueC < ConstantProvider.ohf(112))
                            {
                              AddToBucketAndTotal(ref lowBase, categoryColumn, categoryNet);
                              AddToBucketAndTotal(ref lowAdjusted, categoryColumn, periodSum);
                            }

                            if (valueC >= ConstantProvider.ohf(112))
                            {
                              AddToBucketAndTotal(ref highBase, categoryColumn, categoryNet);
                              AddToBucketAndTotal(ref highAdjusted, categoryColumn, periodSum);
                            }
                          }
                        }
                      }
                    }

                    valueB = ConstantProvider.ohf(0);
                    valueA = ConstantProvider.ohf(0);
                    valueC = ConstantProvider.ohf(0);
                    amount = ConstantProvider.ohf(0);
                    ratio = ConstantProvider.ohf(1);
                    weight = ConstantProvider.ohf(0);
                    rate = ConstantProvider.ohf(0);
                    if (Context.LayoutType == ConstantProvider.ohc(3) || Context.LayoutType == ConstantProvider.ohc(2))
                    {
                      noRecords3 = ConstantProvider.ohc(1) != 0;
                      if (recordsOnPage == 0)
                      {
                        noRecords3 = ConstantProvider.ohc(3) != 0;
                      }

                      amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(entry, checked(ListCounter.qdr(entry) - ConstantProvider.ohc(3)))));
                      CacheClearer.qgf(breakdown);
                      breakdown = scenarioCalculator.BuildPrimaryBreakdown(Context, noRecords3, amount, baseValue, adjustment, entryCode, filterKey, statusKey, groupKey, itemGroup, flags, categoryLabel, rangeKind, entryValue, entryType, overrideRate);
                      amount = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(369729));
                      weight = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(388447)) * adjustment;
                      rate = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(388417)) * adjustment;
                      ratio = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(388381));
                      if (overrideRate > ConstantProvider.ohe(0))
                      {
                        rate = ConstantProvider.ohe(108) / overrideRate * ratio;
                      }
                    }
                    else
                    {
                      amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(entry, checked(ListCounter.qdr(entry) - ConstantProvider.ohc(3)))));
                      weight = baseValue * adjustment;
                      rate = baseValue * ConstantProvider.ohf(127) / (size * size) * ratio * adjustment;
                      if (overrideRate > ConstantProvider.ohe(0))
                      {
                        rate = ConstantProvider.ohe(108) / overrideRate;
                        weight = ConstantProvider.ohf(77) * NumberParser2.Square(size / ConstantProvider.ohf(204)) / (overrideRate / ConstantProvider.ohe(108)) * ratio;
                      }
                    }

                    lastAmount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(entry, checked(ListCounter.qdr(entry) - ConstantProvider.ohc(3)))));
                    if (StringEquality.pmg(unitKind, StringTable.GetString(282882)))
                    {
                      lastAmount = lastAmount * ConstantProvider.ohf(8);
                    }

                    valueA = lastAmount * (percentA / ConstantProvider.ohf(6));
                    valueB = lastAmount * (percentB / ConstantProvider.ohf(6));
                    valueC = lastAmount * (percentC / ConstantProvider.ohf(6));
                    netAmount = lastAmount - valueA;
                    valueB = ConstantProvider.ohf(0);
                    valueA = ConstantProvider.ohf(0);
                    valueC = ConstantProvider.ohf(0);
                    scaledAmount = rate * netAmount;
                    AddToBucketAndTotal(ref weightedBase, columnKey, scaledAmount);
                    scaledAmount = rate * netAmount * (measured - ConstantProvider.ohf(195));
                    AddToBucketAndTotal(ref weightedOffset, columnKey, scaledAmount);
                    combined = lastAmount;
                    if (ListCounter.qdr(entry) > ConstantProvider.ohc(17))
                    {
                      combined += NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(17))));
                    }

                    if (ListCounter.qdr(entry) > ConstantProvider.ohc(18))
                    {
                      combined += NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(entry, ConstantProvider.ohc(18))));
                    }

                    scaledAmount = rate * combined;
                    AddToBucketAndTotal(ref weightedTotal, columnKey, scaledAmount);
                    scaledAmount = rate * NumberParser2.ParseDouble(entryFactor) * combined;
                    AddToBucketAndTotal(ref weightedProduct, columnKey, scaledAmount);
                    scaledAmount = amount * baseScale;
                    if (StringEquality.pmg(unitKind, StringTable.GetString(282882)))
                    {
                      scaledAmount = scaledAmount * ConstantProvider.ohf(8);
                    }

                    valueA = scaledAmount * (percentA / ConstantProvider.ohf(6));
                    valueB = scaledAmount * (percentB / ConstantProvider.ohf(6));
                    valueC = scaledAmount * (percentC / ConstantProvider.ohf(6));
                    scaledAmount = scaledAmount - valueC - valueB - valueA;
                    residual = scaledAmount;
                    units = ConstantProvider.ohc(1);
                    if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(271349)) && Context.UseAlternate)
                    {
                      if (DictionaryContains.qir(Context.LineCounts, StringJoiner.pjo(itemId, StringTable.GetString(324215), entryId)))
                      {
                        units = DictionaryReader.qiv(Context.LineCounts, StringJoiner.pjo(itemId, StringTable.GetString(324215), entryId));
                      }
                      else
                      {
                        units = ConstantProvider.ohc(1);
                      }
                    }
                    else
                    {
                      units = checked(ListCounter.qdr(entry) - ConstantProvider.ohc(15));
                    }

                    unitCount = checked(unitCount + units);
                    valueA = baseValue;
                    if (StringEquality.pmg(unitKind, StringTable.GetString(282882)))
                    {
                      valueA = valueA * ConstantProvider.ohf(8);
                    }

                    valueB = units * rate;
                    AddToBucket(ref unitRaw, columnKey, valueB);
                    scaledAmount = amount * scale;
                    if (StringEquality.pmg(unitKind, StringTable.GetString(282882)))
                    {
                      scaledAmount = scaledAmount * ConstantProvider.ohf(8);
                    }

                    valueA = scaledAmount * (percentA / ConstantProvider.ohf(6));
                    valueC = scaledAmount * (percentC / ConstantProvider.ohf(6));
                    AddToBucket(ref shareARaw, columnKey, valueA);
                    AddToBucket(ref shareCRaw, columnKey, valueC);
                    scaledAmount = amount;
                    if (StringEquality.pmg(unitKind, StringTable.GetString(282882)))
                    {
                      scaledAmount = scaledAmount * ConstantProvider.ohf(8);
                    }

                    scaledAmount *= scale;
                    AddToBucket(ref adjustedRaw, columnKey, scaledAmount);
                    amount *= scale;
                    if (StringEquality.pmg(unitKind, StringTable.GetString(282882)))
                    {
                      amount = amount * ConstantProvider.ohf(8);
                    }

                    AddToBucket(ref netRaw, columnKey, amount);
                    AddToBucketAndTotal(ref netTotals, columnKey, amount);
                    valueA = amount * (percentA / ConstantProvider.ohf(6));
                    AddToBucket(ref shareA, columnKey, valueA);
                    valueB = amount * (percentB / ConstantProvider.ohf(6));
                    AddToBucket(ref shareB, columnKey, valueB);
                    valueC = amount * (percentC / ConstantProvider.ohf(6));
                    AddToBucket(ref shareC, columnKey, valueC);
                    AddToBucket(ref shareSum, columnKey, valueA + valueB + valueC);
                    amount = amount - valueC - valueB - valueA;
                    AddToBucket(ref remainderRaw, columnKey, amount);
                    AddToBucketAndTotal(ref remainderTotals, columnKey, amount);
                    if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(271349)))
                    {
                      RuleEvaluator.AllocateCharges(itemId, entryId, entryCode, columnKey, unitKind, ratio, rate, percentA, percentB, percentC, Context, entry, ref allocations, ConstantProvider.ohc(1) != 0);
                    }

                    AddToBucketAndTotal(ref rateTotals, columnKey, rate);
                    AddToBucketAndTotal(ref rateCurrent, columnKey, rate);
                    AddToBucket(ref rateRaw, columnKey, rate);
                    AddToBucketAndTotal(ref weightTotals, columnKey, weight);
                    AddToBucketAndTotal(ref weightCurrent, columnKey, weight);
                    AddToBucket(ref baseRaw, columnKey, amount);
                    if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(271349)) && Context.UseAlternate)
                    {
                      if (StringEquality.pmg(ConfigReader.qhb(Context.Overrides, FormatJoiner.phc(itemId, StringTable.GetString(324215), entryId, StringTable.GetString(385864))), StringTable.GetString(385787)))
                      {
                        AddToBucket(ref eligibleRaw, columnKey, amount);
                      }

                      if (StringEquality.pmg(ConfigReader.qhb(Context.Overrides, FormatJoiner.phc(itemId, StringTable.GetString(324215), entryId, StringTable.GetString(385864))), StringTable.GetString(385787)) &&
                          !CultureTags.IsKnownAlias(entryCode))
                      {
                        AddToBucket(ref specialRaw, columnKey, amount);
                      }
                    }
                    else
                    {
                      if (CultureTags.IsKnownAlias(entryCode))
                      {
                        if (StringEquality.pmg(entryType, StringTable.GetString(385743)) || StringEquality.pmg(entryType, StringTable.GetString(265406)))
                        {
                          AddToBucket(ref eligibleRaw, columnKey, amount);
                        }
                        else
                        {
                          if (StringEquality.pmg(entryType, StringTable.GetString(325863)) || StringEquality.pmg(entryType, StringTable.GetString(325859)) ||
                              StringEquality.pmg(entryType, StringTable.GetString(325830)))
                          {
                            if ((StringEquality.pmg(CultureTags.NormalizeCulture(entryCode), StringTable.GetString(385609)) ||
                                 StringEquality.pmg(CultureTags.NormalizeCulture(entryCode), StringTable.GetString(385584))) &&
                                (StringEquality.pmg(Context.Culture, StringTable.GetString(385509)) || StringEquality.pmg(Context.Culture, StringTable.GetString(324126))) &&
                                NumberParser2.ParseInt(itemAge) < ConstantProvider.ohc(16))
                            {
                              AddToBucket(ref eligibleRaw, columnKey, amount);
                            }
                            else
                            {
                              if (NumberParser2.ParseInt(itemAge) < ConstantProvider.ohc(17))
                              {
                                AddToBucket(ref eligibleRaw, columnKey, amount);
                              }
                            }
                          }
                        }
                      }
                      else
                      {
                        if (StringEquality.pmg(entryType, StringTable.GetString(385743)) || StringEquality.pmg(entryType, StringTable.GetString(265406)))
                        {
                          AddToBucket(ref eligibleRaw, columnKey, amount);
                        }
                        else
                        {
                          if (StringEquality.pmg(entryType, StringTable.GetString(325863)) || StringEquality.pmg(entryType, StringTable.GetString(325859)) ||
                              StringEquality.pmg(entryType, StringTable.GetString(325830)))
                          {
                            if (NumberParser2.ParseInt(itemAge) < ConstantProvider.ohc(21))
                            {
                              AddToBucket(ref eligibleRaw, columnKey, amount);
                            }
                          }
                        }
                      }
                    }

                    if (StringEquality.pmg(entryType, StringTable.GetString(325863)) || StringEquality.pmg(entryType, StringTable.GetString(325859)) ||
                        StringEquality.pmg(entryType, StringTable.GetString(385402)) || StringEquality.pmg(entryType, StringTable.GetString(385743)) ||
                        StringEquality.pmg(Context.ReportMode, StringTable.GetString(271349)) && StringEquality.pmg(entryType, StringTable.GetString(282905)) && Context.UseAlternate)
                    {
                      AddToBucket(ref typedRaw, columnKey, amount);
                    }
                    else
                    {
                      if (StringEquality.pmg(entryType, StringTable.GetString(325830)) || StringEquality.pmg(entryType, StringTable.GetString(324047)) ||
                          StringEquality.pmg(entryType, StringTable.GetString(265406)) ||
                          StringEquality.pmg(entryType, StringTable.GetString(277962)) && StringEquality.pmg(Context.ReportMode, StringTable.GetString(271349)) && Context.UseAlternate)
                      {
                        AddToBucket(ref otherRaw, columnKey, amount);
                      }
                    }

                    if (StringEquality.pmg(InputValidator.opf(modeFilter), StringTable.GetString(385301)) || StringEquality.pmg(InputValidator.opf(modeFilter), StringTable.GetString(385191)))
                    {
                      AddToBucket(ref modeARaw, columnKey, amount);
                    }

                    if (StringEquality.pmg(InputValidator.opf(kindFilter), StringTable.GetString(385182)) || StringEquality.pmg(InputValidator.opf(kindFilter), StringTable.GetString(282882)) ||
                        StringEquality.pmg(InputValidator.opf(kindFilter), StringTable.GetString(385173)))
                    {
                      AddToBucket(ref modeBRaw, columnKey, amount);
                    }

                    if (StringEquality.pmg(InputValidator.opf(kindFilter), StringTable.GetString(385173)))
                    {
                      AddToBucket(ref modeCRaw, columnKey, amount);
                    }

                    if (StringEquality.pmg(InputValidator.opf(typeFilter), StringTable.GetString(325830)) &&
                        (StringEquality.pmg(CultureTags.NormalizeCulture(entryCode), StringTable.GetString(388622)) ||
                         StringEquality.pmg(CultureTags.NormalizeCulture(entryCode), StringTable.GetString(385109)) ||
                         StringEquality.pmg(CultureTags.NormalizeCulture(entryCode), StringTable.GetString(385092)) ||
                         StringEquality.pmg(CultureTags.NormalizeCulture(entryCode), StringTable.GetString(282882))))
                    {
                      AddToBucket(ref modeDRaw, columnKey, amount);
                    }
                    else if (StringEquality.pmg(InputValidator.opf(typeFilter), StringTable.GetString(324047)) &&
                             (StringEquality.pmg(CultureTags.NormalizeCulture(entryCode), StringTable.GetString(385787)) ||
                              StringEquality.pmg(CultureTags.NormalizeCulture(entryCode), StringTable.GetString(385041))))
                    {
                      AddToBucket(ref modeDRaw, columnKey, amount);
                    }
                    else if (StringEquality.pmg(InputValidator.opf(typeFilter), StringTable.GetString(385743)) &&
                             StringEquality.pmg(CultureTags.NormalizeCulture(entryCode), StringTable.GetString(385041)))
                    {
                      AddToBucket(ref modeDRaw, columnKey, amount);
                    }
                  }
                  else
                  {
                    amount = ConstantProvider.ohf(0);
                    ratio = ConstantProvider.ohf(1);
                    weight = ConstantProvider.ohf(0);
                    altRate = ConstantProvider.ohf(0);
                    if (Context.LayoutType == ConstantProvider.ohc(142))
                    {
                      noRecords4 = ConstantProvider.ohc(1) != 0;
                      if (recordsOnPage == 0)
                      {
                        noRecords4 = ConstantProvider.ohc(3) != 0;
                      }

                      amount = NumberParser2.ParseDouble(ObjectToString.ovo(ListAccess.qdb(entry, checked(ListCounter.qdr(entry) - ConstantProvider.ohc(3)))));
                      if (StringEquality.pmg(unitKind, StringTable.GetString(282882)))
                      {
                        amount = amount * ConstantProvider.ohf(8);
                      }

                      CacheClearer.qgf(breakdown);
                      breakdown = scenarioCalculator.BuildSecondaryBreakdown(Context, noRecords4, amount, baseValue, adjustment, entryCode, filterKey, statusKey, groupKey, itemGroup, flags, categoryLabel, rangeKind, entryValue, entryType, overrideRate);
                      weight = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(388447));
                      altRate = SelfInstanceHolder022.qoj(breakdown, StringTable.GetString(388417));
                    }
                    else
                    {
                      weight = baseValue * adjustment * ratio;
                      altRate = baseValue * ConstantProvider.ohf(127) / (size * size);
                      if (overrideRate > ConstantProvider.ohe(0))
                      {
                        altRate = ConstantProvider.ohe(108) / overrideRate;
                        weight = ConstantProvider.ohf(77) * NumberParser2.Square(size / ConstantProvider.ohf(204)) / (overrideRate / ConstantProvider.ohe(108));
                      }
                    }

                    AddToBucketAndTotal(ref altRateTotals, columnKey, altRate);
                    AddToBucketAndTotal(ref altRateCurrent, columnKey, altRate);
                    AddToBucketAndTotal(ref altWeightTotals, columnKey, weight);
                    AddToBucketAndTotal(ref altWeightCurrent, columnKey, weight);
                  }

                  if ((StringComparer2.pho(entryType, StringTable.GetString(277962)) ||
                       ListContains.qdl(Context.PrimaryKeys, StringJoiner.pjo(itemId, StringTable.GetString(324215), entryId))) &&
                      (StringComparer2.pho(entryType, StringTable.GetString(282905)) ||
                       StringEquality.pmg(entryType, StringTable.GetString(282905)) &&
                       ListContains.qdl(Context.SecondaryKeys, StringJoiner.pjo(itemId, StringTable.GetString(324215), entryId))))
                  {
                    AddToBucketAndTotal(ref residualTotals, columnKey, residual);
                    AddToBucketAndTotal(ref residualCurrent, columnKey, residual);
                  }
                }
              }

              enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(residualCurrent));
              try
              {
                while (EnumeratorMover.opj(enumerator))
                {
                  string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
                  residualValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(residualCurrent, entryKey)));
                  residualValue = NumberParser2.Square(residualValue);
                  AddToBucket(ref residualSquares, entryKey, residualValue);
                  AddToBucket(ref residualSquareTotals, entryKey, residualValue);
                  factor = baseValue * multiplier;
                  if (overrideRate > ConstantProvider.ohe(0))
                  {
                    factor = ConstantProvider.ohf(77) * NumberParser2.Square(size / ConstantProvider.ohf(204)) / (overrideRate / ConstantProvider.ohe(108)) * multiplier;
                  }

                  residualProduct = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(residualCurrent, entryKey))) * factor;
                  AddToBucketAndTotal(ref residualWeighted, entryKey, residualProduct);
                  AddToBucketAndTotal(ref factorTotals, entryKey, factor);
                  AddToBucketAndTotal(ref factorCurrent, entryKey, factor);
                  factor = factor * filterWeight;
                  AddToBucketAndTotal(ref factorScaled, entryKey, factor);
                }
              }
              finally
              {
                disposable = enumerator as System.IDisposable;
                if (disposable != null)
                {
                  DisposeHelper.ont(disposable);
                }
              }

              HashtableClearer.qev(residualCurrent);
              enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(factorCurrent));
              try
              {
                while (EnumeratorMover.opj(enumerator))
                {
                  string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
                  factorValue = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(factorCurrent, entryKey)));
                  factorValue = NumberParser2.Square(factorValue);
                  AddToBucket(ref factorSquares, entryKey, factorValue);
                }
              }
              finally
              {
                disposable = enumerator as System.IDisposable;
                if (disposable != null)
                {
                  DisposeHelper.ont(disposable);
                }
              }

              HashtableClearer.qev(factorCurrent);
              ProcessSection(Context.FirstGroupFilter, ref recordTotalsA, itemId, itemState, filterKey, itemGroup, groupKey, itemAge, unitKind, baseValue, columnKey, overrideRate);
              ProcessSection(Context.SecondGroupFilter, ref recordTotalsB, itemId, itemState, filterKey, itemGroup, groupKey, itemAge, unitKind, baseValue, columnKey, overrideRate);
              ProcessSection(Context.ThirdGroupFilter, ref recordTotalsC, itemId, itemState, filterKey, itemGroup, groupKey, itemAge, unitKind, baseValue, columnKey, overrideRate);
              continue;
            }
          }

          if (StringEquality.pmg(itemState, StringTable.GetString(385173)))
          {
            query = StringJoiner.pjo(StringTable.GetString(324207), itemId, StringTable.GetString(326668));
            if (Prompter.LoadOrders(ref detailRows, query, "", ConstantProvider.ohc(1) != 0))
            {
              for (rowIndex = ConstantProvider.ohc(1); rowIndex < ListCounter.qdr(detailRows); rowIndex = checked(rowIndex + ConstantProvider.ohc(3)))
              {
                detailRow = (Hashtable)ListAccess.qdb(detailRows, rowIndex);
                if (!StringComparer2.pho(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(324241))), StringTable.GetString(277962)) &&
                    !ListContains.qdl(Context.PrimaryKeys, StringJoiner.pjo(itemId, StringTable.GetString(324215), ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(741610))))))
                {
                  continue;
                }

                if (!StringComparer2.pho(ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(324241))), StringTable.GetString(282905)) &&
                    !ListContains.qdl(Context.SecondaryKeys, StringJoiner.pjo(itemId, StringTable.GetString(324215), ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(741610))))))
                {
                  continue;
                }

                entryValue = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(324229)));
                string rowGroup = ObjectToString.ovo(HashtableReader.ppc(detailRow, StringTable.GetString(324285)));
                if (StringEquality.pmg(ConfigReader.qhb(Context.Settings, itemGroup), StringTable.GetString(265394)) &&
                    StringEquality.pmg(Context.ReportMode, StringTable.GetString(271349)))
                {
                  if (KeyChecker.ppa(Context.AlternateThresholds, CultureTags.NormalizeCulture(rowGroup)))
                  {
                    string rowMinimum = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.AlternateThresholds, CultureTags.NormalizeCulture(rowGroup)), StringTable.GetString(277974)));
                    if (NumberParser2.ParseFloat(entryValue) < NumberParser2.ParseFloat(rowMinimum) && NumberParser2.ParseFloat(entryValue) > ConstantProvider.ohe(0))
                    {
                      continue;
                    }
                  }
                }
                else
                {
                  if (KeyChecker.ppa(Context.Thresholds, CultureTags.NormalizeCulture(rowGroup)))
                  {
                    string rowMinimum = ObjectToString.ovo(HashtableReader.ppc((Hashtable)HashtableReader.ppc(Context.Thresholds, CultureTags.NormalizeCulture(rowGroup)), StringTable.GetString(277974)));
                    if (NumberParser2.ParseFloat(entryValue) < NumberParser2.ParseFloat(rowMinimum) && NumberParser2.ParseFloat(entryValue) > ConstantProvider.ohe(0))
                    {
                      continue;
                    }
                  }
                }

                eligibleCount = checked(eligibleCount + ConstantProvider.ohc(3));
              }
            }
          }
        }
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netRaw));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netRaw, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref netScaled, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(remainderRaw));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(remainderRaw, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref remainderScaled, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(remainderRaw));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(remainderRaw, entryKey))) / activeCount * filterWeight / filterWeight;
          valueB = Rounder.qih(valueB, ConstantProvider.ohc(1));
          AddToBucketAndTotal(ref remainderRatio, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(typedRaw));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(typedRaw, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref typedScaled, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      HashtableClearer.qev(typedRaw);
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(otherRaw));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(otherRaw, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref otherScaled, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      HashtableClearer.qev(otherRaw);
      if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(369749)))
      {
        enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(eligibleRaw));
        try
        {
          while (EnumeratorMover.opj(enumerator))
          {
            string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
            valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(eligibleRaw, entryKey))) / activeCount * filterWeight;
            AddToBucketAndTotal(ref eligibleScaled, entryKey, valueB);
          }
        }
        finally
        {
          disposable = enumerator as System.IDisposable;
          if (disposable != null)
          {
            DisposeHelper.ont(disposable);
          }
        }

        HashtableClearer.qev(eligibleRaw);
      }

      if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(271349)))
      {
        enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(eligibleRaw));
        try
        {
          while (EnumeratorMover.opj(enumerator))
          {
            string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
            valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(eligibleRaw, entryKey))) / activeCount * filterWeight;
            AddToBucketAndTotal(ref eligibleScaled, entryKey, valueB);
          }
        }
        finally
        {
          disposable = enumerator as System.IDisposable;
          if (disposable != null)
          {
            DisposeHelper.ont(disposable);
          }
        }

        HashtableClearer.qev(eligibleRaw);
        enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(specialRaw));
        try
        {
          while (EnumeratorMover.opj(enumerator))
          {
            string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
            valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialRaw, entryKey))) / activeCount * filterWeight;
            AddToBucketAndTotal(ref specialScaled, entryKey, valueB);
          }
        }
        finally
        {
          disposable = enumerator as System.IDisposable;
          if (disposable != null)
          {
            DisposeHelper.ont(disposable);
          }
        }

        HashtableClearer.qev(specialRaw);
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(baseRaw));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(baseRaw, entryKey)));
          valueA = valueB / activeCount;
          double scaledBase = valueA * filterWeight;
          if (KeyChecker.ppa(modeARaw, entryKey))
          {
            double portion = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(modeARaw, entryKey))) / valueB * scaledBase;
            AddToBucketAndTotal(ref modeAScaled, entryKey, portion);
          }

          if (KeyChecker.ppa(modeBRaw, entryKey))
          {
            double portion = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(modeBRaw, entryKey))) / valueB * scaledBase;
            AddToBucketAndTotal(ref modeBScaled, entryKey, portion);
          }

          if (KeyChecker.ppa(modeCRaw, entryKey))
          {
            double portion = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(modeCRaw, entryKey))) / valueB * scaledBase;
            AddToBucketAndTotal(ref modeCScaled, entryKey, portion);
          }

          if (KeyChecker.ppa(modeDRaw, entryKey))
          {
            double portion = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(modeDRaw, entryKey))) / valueB * scaledBase;
            AddToBucketAndTotal(ref modeDScaled, entryKey, portion);
          }

          AddToBucketAndTotal(ref baseScaled, entryKey, scaledBase);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      HashtableClearer.qev(modeARaw);
      HashtableClearer.qev(modeBRaw);
      HashtableClearer.qev(modeCRaw);
      HashtableClearer.qev(modeDRaw);
      HashtableClearer.qev(baseRaw);
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(shareA));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareA, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref shareAScaled, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(shareC));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareC, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref shareCScaled, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(shareB));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareB, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref shareBScaled, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(shareSum));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareSum, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref shareSumScaled, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(extraRaw));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(extraRaw, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref extraScaled, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      HashtableClearer.qev(extraRaw);
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(recordTotalsA));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(recordTotalsA, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref recordScaledA, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(recordTotalsB));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(recordTotalsB, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref recordScaledB, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(recordTotalsC));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(recordTotalsC, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref recordScaledC, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      statusEnumerator = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(netByStatus));
      try
      {
        while (SelfInstanceHolder031.qpb(ref statusEnumerator))
        {
          string statusName = SelfInstanceHolder030.qoz(ref statusEnumerator);
          table = DictionaryGetter2.qgt(netByStatus, statusName);
          if (!agl.qgp(netByStatusTotal, statusName))
          {
            DictionaryWriter.qgr(netByStatusTotal, statusName, HashtableFactory.qer());
          }

          target = DictionaryGetter2.qgt(netByStatusTotal, statusName);
          enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
          try
          {
            while (EnumeratorMover.opj(enumerator))
            {
              string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
              valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, entryKey)));
              AddToBucketAndTotal(ref target, entryKey, valueB);
            }
          }
          finally
          {
            disposable = enumerator as System.IDisposable;
            if (disposable != null)
            {
              DisposeHelper.ont(disposable);
            }
          }
        }
      }
      finally
      {
        statusEnumerator.Dispose();
      }

      statusEnumerator = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(lowNetByStatus));
      try
      {
        while (SelfInstanceHolder031.qpb(ref statusEnumerator))
        {
          string statusName = SelfInstanceHolder030.qoz(ref statusEnumerator);
          table = DictionaryGetter2.qgt(lowNetByStatus, statusName);
          if (!agl.qgp(lowNetByStatusTotal, statusName))
          {
            DictionaryWriter.qgr(lowNetByStatusTotal, statusName, HashtableFactory.qer());
          }

          target = DictionaryGetter2.qgt(lowNetByStatusTotal, statusName);
          enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
          try
          {
            while (EnumeratorMover.opj(enumerator))
            {
              string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
              valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, entryKey)));
              AddToBucketAndTotal(ref target, entryKey, valueB);
            }
          }
          finally
          {
            disposable = enumerator as System.IDisposable;
            if (disposable != null)
            {
              DisposeHelper.ont(disposable);
            }
          }
        }
      }
      finally
      {
        statusEnumerator.Dispose();
      }

      statusEnumerator = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(highNetByStatus));
      try
      {
        while (SelfInstanceHolder031.qpb(ref statusEnumerator))
        {
          string statusName = SelfInstanceHolder030.qoz(ref statusEnumerator);
          table = DictionaryGetter2.qgt(highNetByStatus, statusName);
          if (!agl.qgp(highNetByStatusTotal, statusName))
          {
            DictionaryWriter.qgr(highNetByStatusTotal, statusName, HashtableFactory.qer());
          }

          target = DictionaryGetter2.qgt(highNetByStatusTotal, statusName);
          enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
          try
          {
            while (EnumeratorMover.opj(enumerator))
            {
              string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
              valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, entryKey)));
              AddToBucketAndTotal(ref target, entryKey, valueB);
            }
          }
          finally
          {
            disposable = enumerator as System.IDisposable;
            if (disposable != null)
            {
              DisposeHelper.ont(disposable);
            }
          }
        }
      }
      finally
      {
        statusEnumerator.Dispose();
      }

      statusEnumerator = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(periodByStatus));
      try
      {
        while (SelfInstanceHolder031.qpb(ref statusEnumerator))
        {
          string statusName = SelfInstanceHolder030.qoz(ref statusEnumerator);
          table = DictionaryGetter2.qgt(periodByStatus, statusName);
          if (!agl.qgp(periodByStatusTotal, statusName))
          {
            DictionaryWriter.qgr(periodByStatusTotal, statusName, HashtableFactory.qer());
          }

          target = DictionaryGetter2.qgt(periodByStatusTotal, statusName);
          enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
          try
          {
            while (EnumeratorMover.opj(enumerator))
            {
              string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
              valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, entryKey)));
              AddToBucketAndTotal(ref target, entryKey, valueB);
            }
          }
          finally
          {
            disposable = enumerator as System.IDisposable;
            if (disposable != null)
            {
              DisposeHelper.ont(disposable);
            }
          }
        }
      }
      finally
      {
        statusEnumerator.Dispose();
      }

      statusEnumerator = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(lowPeriodByStatus));
      try
      {
        while (SelfInstanceHolder031.qpb(ref statusEnumerator))
        {
          string statusName = SelfInstanceHolder030.qoz(ref statusEnumerator);
          table = DictionaryGetter2.qgt(lowPeriodByStatus, statusName);
          if (!agl.qgp(lowPeriodByStatusTotal, statusName))
          {
            DictionaryWriter.qgr(lowPeriodByStatusTotal, statusName, HashtableFactory.qer());
          }

          target = DictionaryGetter2.qgt(lowPeriodByStatusTotal, statusName);
          enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
          try
          {
            while (EnumeratorMover.opj(enumerator))
            {
              string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
              valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, entryKey)));
              AddToBucketAndTotal(ref target, entryKey, valueB);
            }
          }
          finally
          {
            disposable = enumerator as System.IDisposable;
            if (disposable != null)
            {
              DisposeHelper.ont(disposable);
            }
          }
        }
      }
      finally
      {
        statusEnumerator.Dispose();
      }

      statusEnumerator = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(highPeriodByStatus));
      try
      {
        while (SelfInstanceHolder031.qpb(ref statusEnumerator))
        {
          string statusName = SelfInstanceHolder030.qoz(ref statusEnumerator);
          table = DictionaryGetter2.qgt(highPeriodByStatus, statusName);
          if (!agl.qgp(highPeriodByStatusTotal, statusName))
          {
            DictionaryWriter.qgr(highPeriodByStatusTotal, statusName, HashtableFactory.qer());
          }

          target = DictionaryGetter2.qgt(highPeriodByStatusTotal, statusName);
          enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(table));
          try
          {
            while (EnumeratorMover.opj(enumerator))
            {
              string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
              valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(table, entryKey)));
              AddToBucketAndTotal(ref target, entryKey, valueB);
            }
          }
          finally
          {
            disposable = enumerator as System.IDisposable;
            if (disposable != null)
            {
              DisposeHelper.ont(disposable);
            }
          }
        }
      }
      finally
      {
        statusEnumerator.Dispose();
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(categoryBase));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryBase, entryKey)));
          AddToBucketAndTotal(ref categoryBaseTotal, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(lowBase));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(lowBase, entryKey)));
          AddToBucketAndTotal(ref lowBaseTotal, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(highBase));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(highBase, entryKey)));
          AddToBucketAndTotal(ref highBaseTotal, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(categoryAdjusted));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryAdjusted, entryKey)));
          AddToBucketAndTotal(ref categoryAdjustedTotal, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(lowAdjusted));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(lowAdjusted, entryKey)));
          AddToBucketAndTotal(ref lowAdjustedTotal, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(highAdjusted));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(highAdjusted, entryKey)));
          AddToBucketAndTotal(ref highAdjustedTotal, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(shareARaw));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareARaw, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref shareAAdjusted, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      HashtableClearer.qev(shareARaw);
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(shareCRaw));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareCRaw, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref shareCAdjusted, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      HashtableClearer.qev(shareCRaw);
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(adjustedRaw));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(adjustedRaw, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref adjustedScaled, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      HashtableClearer.qev(adjustedRaw);
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(unitRaw));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(unitRaw, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref unitScaled, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      HashtableClearer.qev(unitRaw);
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(rateRaw));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateRaw, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref rateScaled, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      HashtableClearer.qev(rateRaw);
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(weightCurrent));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightCurrent, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref weightAverage, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      HashtableClearer.qev(weightCurrent);
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(rateCurrent));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateCurrent, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref rateAverage, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      HashtableClearer.qev(rateCurrent);
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(altRateCurrent));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altRateCurrent, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref altRateAverage, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      HashtableClearer.qev(altRateCurrent);
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(altWeightCurrent));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altWeightCurrent, entryKey))) / activeCount * filterWeight;
          AddToBucketAndTotal(ref altWeightAverage, entryKey, valueB);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      HashtableClearer.qev(altWeightCurrent);
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(weightedTotal));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedProduct, entryKey))) / activeCount * filterWeight;
          valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedTotal, entryKey))) / activeCount * filterWeight;
          AddToBucket(ref weightedProductScaled, entryKey, valueB);
          AddToBucket(ref weightedTotalScaled, entryKey, valueA);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      HashtableClearer.qev(weightedProduct);
      HashtableClearer.qev(weightedTotal);
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(weightedBase));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedOffset, entryKey))) / activeCount * filterWeight;
          valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedBase, entryKey))) / activeCount * filterWeight;
          AddToBucket(ref weightedOffsetScaled, entryKey, valueB);
          AddToBucket(ref weightedBaseScaled, entryKey, valueA);
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      HashtableClearer.qev(weightedOffset);
      HashtableClearer.qev(weightedBase);
      if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(271349)))
      {
        for (columnIndex = ConstantProvider.ohc(1); columnIndex < ListCounter.qdr(ColumnKeys); columnIndex = checked(columnIndex + ConstantProvider.ohc(3)))
        {
          CurrentText = ObjectToString.ovo(ListAccess.qdb(ColumnKeys, columnIndex));
          allocationEnumerator = allocations.Keys.GetEnumerator();
          try
          {
            while (EnumeratorAdvanceValue.sxb(ref allocationEnumerator))
            {
              string allocationKey = CurrentKeyReader.swx(ref allocationEnumerator);
              Dictionary<string, float> allocation = allocations[allocationKey];
              if (!SelfInstanceHolder016.qnx(allocationTotals, allocationKey))
              {
                allocationTotals.Add(allocationKey, DictionaryFactory.qcz());
              }

              if (ContainsCheck.qhr(allocation, CurrentText))
              {
                float share = DictionaryGetter.qdn(allocation, CurrentText);
                share = share / activeCount * filterWeight;
                Dictionary<string, float> totals = allocationTotals[allocationKey];
                if (ContainsCheck.qhr(totals, CurrentText))
                {
                  DictionarySetValue.qdp(totals, CurrentText, DictionaryGetter.qdn(totals, CurrentText) + share);
                }
                else
                {
                  DictionarySetter.qdj(totals, CurrentText, share);
                }
              }
            }
          }
          finally
          {
            allocationEnumerator.Dispose();
          }
        }
      }

      IndexSetter.sxd(allocations);
      HashtableClearer.qev(shareSum);
      HashtableClearer.qev(recordTotalsA);
      HashtableClearer.qev(lowAdjusted);
      HashtableClearer.qev(highAdjusted);
      HashtableClearer.qev(netRaw);
      HashtableClearer.qev(recordTotalsB);
      HashtableClearer.qev(recordTotalsC);
      HashtableClearer.qev(residualTotals);
      HashtableClearer.qev(residualSquares);
      HashtableClearer.qev(lowBase);
      HashtableClearer.qev(highBase);
      HashtableClearer.qev(remainderRaw);
      HashtableClearer.qev(shareA);
      HashtableClearer.qev(shareC);
      HashtableClearer.qev(shareB);
      HashtableClearer.qev(factorTotals);
      HashtableClearer.qev(residualWeighted);
      HashtableClearer.qev(factorSquares);
      HashtableClearer.qev(factorScaled);
      HashtableClearer.qev(categoryBase);
      HashtableClearer.qev(categoryAdjusted);
      ItemSetter.sxf(periodByStatus);
      ItemSetter.sxf(netByStatus);
      ItemSetter.sxf(lowPeriodByStatus);
      ItemSetter.sxf(highPeriodByStatus);
      ItemSetter.sxf(lowNetByStatus);
      ItemSetter.sxf(highNetByStatus);
      DictionaryWriter.qgr(periodByStatus, StringTable.GetString(325863), HashtableFactory.qer());
      DictionaryWriter.qgr(periodByStatus, StringTable.GetString(325859), HashtableFactory.qer());
      DictionaryWriter.qgr(periodByStatus, StringTable.GetString(325830), HashtableFactory.qer());
      DictionaryWriter.qgr(netByStatus, StringTable.GetString(325863), HashtableFactory.qer());
      DictionaryWriter.qgr(netByStatus, StringTable.GetString(325859), HashtableFactory.qer());
      DictionaryWriter.qgr(netByStatus, StringTable.GetString(325830), HashtableFactory.qer());
      DictionaryWriter.qgr(lowPeriodByStatus, StringTable.GetString(325863), HashtableFactory.qer());
      DictionaryWriter.qgr(lowPeriodByStatus, StringTable.GetString(325859), HashtableFactory.qer());
      DictionaryWriter.qgr(lowPeriodByStatus, StringTable.GetString(325830), HashtableFactory.qer());
      DictionaryWriter.qgr(highPeriodByStatus, StringTable.GetString(325863), HashtableFactory.qer());
      DictionaryWriter.qgr(highPeriodByStatus, StringTable.GetString(325859), HashtableFactory.qer());
      DictionaryWriter.qgr(highPeriodByStatus, StringTable.GetString(325830), HashtableFactory.qer());
      DictionaryWriter.qgr(lowNetByStatus, StringTable.GetString(325863), HashtableFactory.qer());
      DictionaryWriter.qgr(lowNetByStatus, StringTable.GetString(325859), HashtableFactory.qer());
      DictionaryWriter.qgr(lowNetByStatus, StringTable.GetString(325830), HashtableFactory.qer());
      DictionaryWriter.qgr(highNetByStatus, StringTable.GetString(325863), HashtableFactory.qer());
      DictionaryWriter.qgr(highNetByStatus, StringTable.GetString(325859), HashtableFactory.qer());
      DictionaryWriter.qgr(highNetByStatus, StringTable.GetString(325830), HashtableFactory.qer());
    }

    needsHeader = ConstantProvider.ohc(1) != 0;
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netScaled, entryKey)));
        HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueB));
        if (valueB == ConstantProvider.ohf(0))
        {
          if (KeyExists2.qgx(ColumnKeys, entryKey))
          {
            bpi.syl(ColumnKeys, entryKey);
          }
        }
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(330075), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(remainderScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(remainderScaled, entryKey)));
        HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueB));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(330038), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(remainderScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(remainderScaled, entryKey))) / totalWeight;
        HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueB));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(330031), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(typedScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(typedScaled, entryKey)));
        HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueB));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(329431), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(otherScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(otherScaled, entryKey)));
        HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueB));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(334329), table);
    if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(271349)))
    {
      for (normalizeIndex = ConstantProvider.ohc(1); normalizeIndex < ListCounter.qdr(ColumnKeys); normalizeIndex = checked(normalizeIndex + ConstantProvider.ohc(3)))
      {
        CurrentText = ObjectToString.ovo(ListAccess.qdb(ColumnKeys, normalizeIndex));
        float allocatedTotal = ConstantProvider.ohe(0);
        float largestShare = ConstantProvider.ohe(0);
        string largestKey = "";
        allocationEnumerator = allocationTotals.Keys.GetEnumerator();
        try
        {
          while (EnumeratorAdvanceValue.sxb(ref allocationEnumerator))
          {
            string allocationKey = CurrentKeyReader.swx(ref allocationEnumerator);
            Dictionary<string, float> totals = allocationTotals[allocationKey];
            if (ContainsCheck.qhr(totals, CurrentText))
            {
              float allocated = DictionaryGetter.qdn(totals, CurrentText);
              float available = (float)NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(remainderScaled, CurrentText)));
              float percent = ConstantProvider.ohe(0);
              if (available > ConstantProvider.ohe(0))
              {
                percent = allocated / available * ConstantProvider.ohe(34);
              }

              percent = NumberParser2.ParseFloat(FloatFormatter.qen(ref percent, StringTable.GetString(334251)));
              DictionarySetValue.qdp(totals, CurrentText, percent);
              if (percent > largestShare)
              {
                largestKey = allocationKey;
                largestShare = percent;
              }
              else
              {
                if (percent == largestShare && StringComparer.sxj(allocationKey, largestKey) < ConstantProvider.ohc(1))
                {
                  largestKey = allocationKey;
                  largestShare = percent;
                }
              }

              allocatedTotal = allocatedTotal + percent;
            }
          }
        }
        finally
        {
          allocationEnumerator.Dispose();
        }

        if (allocatedTotal > ConstantProvider.ohe(34))
        {
          Dictionary<string, float> largest = allocationTotals[largestKey];
          DictionarySetValue.qdp(largest, CurrentText, largestShare - ConstantProvider.ohe(15));
          if (Rounder.qih(allocatedTotal, ConstantProvider.ohc(1)) - ConstantProvider.ohf(1) > ConstantProvider.ohf(6))
          {
            DictionarySetValue.qdp(largest, CurrentText, DictionaryGetter.qdn(largest, CurrentText) - ConstantProvider.ohe(15));
          }
        }
        else
        {
          if (allocatedTotal < ConstantProvider.ohe(34) && allocatedTotal > ConstantProvider.ohe(0))
          {
            Dictionary<string, float> largest = allocationTotals[largestKey];
            DictionarySetValue.qdp(largest, CurrentText, largestShare + ConstantProvider.ohe(15));
            if (Rounder.qih(allocatedTotal + ConstantProvider.ohe(15), ConstantProvider.ohc(1)) < ConstantProvider.ohf(6) && Rounder.qih(allocatedTotal, ConstantProvider.ohc(1)) > ConstantProvider.ohf(0))
            {
              DictionarySetValue.qdp(largest, CurrentText, DictionaryGetter.qdn(largest, CurrentText) + ConstantProvider.ohe(15));
            }
          }
        }
      }

      HashtableWriter.qbp(GroupData, StringTable.GetString(335330), new Dictionary<string, Dictionary<string, float>>(allocationTotals));
    }

    shareCRatio = HashtableFactory.qer();
    table = HashtableFactory.qer();
    if (KeyChecker.ppa(remainderScaled, StringTable.GetString(325826)))
    {
      valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(remainderScaled, StringTable.GetString(325826))));
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(remainderScaled));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(remainderScaled, entryKey)));
          valueC = valueA / valueB;
          valueC = valueC * ConstantProvider.ohf(6);
          HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
          if (KeyChecker.ppa(shareAScaled, entryKey))
          {
            valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareAScaled, entryKey)));
            valueC = valueA / NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netScaled, entryKey)));
            valueC = valueC * ConstantProvider.ohf(6);
            HashtableWriter2.pfw(shareA, entryKey, SelfInstanceHolder020.qof(ref valueC));
          }

          if (KeyChecker.ppa(shareCScaled, entryKey))
          {
            valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareCScaled, entryKey)));
            valueC = valueA / NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netScaled, entryKey)));
            valueC = valueC * ConstantProvider.ohf(6);
            HashtableWriter2.pfw(shareC, entryKey, SelfInstanceHolder020.qof(ref valueC));
            double remainder = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(remainderScaled, entryKey)));
            valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareCScaled, entryKey)));
            valueC = valueA / remainder;
            valueC = valueC * ConstantProvider.ohf(6);
            HashtableWriter.qbp(shareCRatio, entryKey, SelfInstanceHolder020.qof(ref valueC));
          }

          if (KeyChecker.ppa(shareBScaled, entryKey))
          {
            valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareBScaled, entryKey)));
            valueC = valueA / NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netScaled, entryKey)));
            valueC = valueC * ConstantProvider.ohf(6);
            HashtableWriter2.pfw(shareB, entryKey, SelfInstanceHolder020.qof(ref valueC));
          }

          if (KeyChecker.ppa(shareSumScaled, entryKey))
          {
            valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareSumScaled, entryKey)));
            valueC = valueA / NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netScaled, entryKey)));
            valueC = valueC * ConstantProvider.ohf(6);
            HashtableWriter2.pfw(shareSum, entryKey, SelfInstanceHolder020.qof(ref valueC));
          }
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(335204), table);
    HashtableWriter.qbp(GroupData, StringTable.GetString(335063), shareA);
    HashtableWriter.qbp(GroupData, StringTable.GetString(335023), shareC);
    HashtableWriter.qbp(GroupData, StringTable.GetString(334956), shareCRatio);
    HashtableWriter.qbp(GroupData, StringTable.GetString(331937), shareB);
    HashtableWriter.qbp(GroupData, StringTable.GetString(331884), shareSum);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(rateAverage));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateAverage, entryKey))) / totalWeight;
        HashtableWriter.qbp(table, entryKey, NumberParser2.FormatDouble(valueB, ""));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(331815), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(weightAverage));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        double average = ConstantProvider.ohf(0);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightAverage, entryKey)));
        average = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateAverage, entryKey)));
        valueB = ConstantProvider.ohf(204) * MathFunctions.oxo(valueB / (ConstantProvider.ohf(77) * average));
        HashtableWriter.qbp(table, entryKey, NumberParser2.FormatDouble(valueB, ""));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(333408), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(weightAverage));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightAverage, entryKey))) / totalWeight;
        HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueB));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(333365), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(altRateTotals));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altRateAverage, entryKey))) / totalWeight;
        HashtableWriter.qbp(table, entryKey, NumberParser2.FormatDouble(valueB, ""));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(333325), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(altWeightAverage));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        double average = ConstantProvider.ohf(0);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altWeightAverage, entryKey))) / activeTotal;
        average = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altRateAverage, entryKey))) / activeTotal;
        valueB = ConstantProvider.ohf(204) * MathFunctions.oxo(valueB / (ConstantProvider.ohf(77) * average));
        HashtableWriter.qbp(table, entryKey, NumberParser2.FormatDouble(valueB, ""));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(333240), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        double average = ConstantProvider.ohf(0);
        average = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateAverage, entryKey))) / totalWeight;
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netScaled, entryKey))) / (average * totalWeight);
        HashtableWriter.qbp(table, entryKey, NumberParser2.FormatDouble(valueB, ""));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(333208), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(remainderScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        double average = ConstantProvider.ohf(0);
        average = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateAverage, entryKey))) / totalWeight;
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(remainderScaled, entryKey))) / (average * totalWeight);
        HashtableWriter.qbp(table, entryKey, NumberParser2.FormatDouble(valueB, ""));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(333182), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(rateTotals));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateTotals, entryKey))) / totalWeight;
        HashtableWriter.qbp(table, entryKey, NumberParser2.FormatDouble(valueB, ""));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(333120), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(altRateTotals));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(altRateTotals, entryKey))) / filterWeight;
        HashtableWriter.qbp(table, entryKey, NumberParser2.FormatDouble(valueB, ""));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(333061), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(weightedTotalScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedProductScaled, entryKey))) / totalWeight;
        valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedTotalScaled, entryKey))) / totalWeight;
        valueC = valueB / valueA;
        HashtableWriter.qbp(table, entryKey, NumberParser2.FormatDouble(valueC, ""));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(333022), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(weightedBaseScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedOffsetScaled, entryKey))) / totalWeight;
        valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(weightedBaseScaled, entryKey))) / totalWeight;
        valueC = valueB / valueA;
        HashtableWriter.qbp(table, entryKey, NumberParser2.FormatDouble(valueC, ""));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(332968), table);
    table = HashtableFactory.qer();
    if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(271349)) && Context.UseAlternate)
    {
      valueA = ConstantProvider.ohf(0);
      target = HashtableFactory.qer();
      sectionEnumerator = Context.SectionAllocations.Keys.GetEnumerator();
      try
      {
        while (bph.syj(ref sectionEnumerator))
        {
          string sectionKey = bpg.syh(ref sectionEnumerator);
          pairEnumerator = Context.SectionAllocations[sectionKey].Keys.GetEnumerator();
          try
          {
            while (DoubleKeyMover.sxv(ref pairEnumerator))
            {
              string pairKey = DoubleKeyReader.sxr(ref pairEnumerator);
              char[] pairSeparators = new char[ConstantProvider.ohc(3)];
              pairSeparators[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(109);
              string[] pairParts = StringSplitter.qgj(pairKey, pairSeparators);
              if (StringEquality.pmg(pairParts[ConstantProvider.ohc(1)], LabelKey) && StringEquality.pmg(pairParts[ConstantProvider.ohc(3)], SubtotalKey) &&
                  DictionaryValueMatches.sxt(Context.SectionAllocations[sectionKey][pairKey], breakdownKey))
              {
                valueEnumerator = SelfInstanceHolder154.qyn(SelfInstanceHolder153.qyl(Context.SectionAllocations[sectionKey][pairKey][breakdownKey]));
                try
                {
                  while (SelfInstanceHolder156.qyr(ref valueEnumerator))
                  {
                    string valueKey = SelfInstanceHolder155.qyp(ref valueEnumerator);
                    double count = SelfInstanceHolder022.qoj(Context.SectionAllocations[sectionKey][pairKey][breakdownKey], valueKey);
                    AddToBucket(ref target, valueKey, count);
                  }
                }
                finally
                {
                  valueEnumerator.Dispose();
                }
              }
            }
          }
          finally
          {
            pairEnumerator.Dispose();
          }
        }
      }
      finally
      {
        sectionEnumerator.Dispose();
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(target));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          double count = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(target, entryKey)));
          valueC = ConstantProvider.ohf(0);
          if (KeyChecker.ppa(remainderScaled, entryKey))
          {
            valueC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(remainderScaled, entryKey)));
          }

          valueA = valueC / count;
          HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueA));
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }
    }
    else
    {
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(adjustedScaled));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          double units2 = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(unitScaled, entryKey)));
          double adjusted = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(adjustedScaled, entryKey)));
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareAAdjusted, entryKey)));
          valueC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(shareCAdjusted, entryKey)));
          adjusted = (adjusted - valueB - valueC) / units2;
          HashtableWriter.qbp(table, entryKey, NumberParser2.FormatDouble(adjusted, ""));
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(332870), table);
    table = HashtableFactory.qer();
    if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(271349)) && Context.UseAlternate)
    {
      valueA = ConstantProvider.ohf(0);
      target = HashtableFactory.qer();
      sectionEnumerator = Context.SectionAllocations.Keys.GetEnumerator();
      try
      {
        while (bph.syj(ref sectionEnumerator))
        {
          string sectionKey = bpg.syh(ref sectionEnumerator);
          pairEnumerator = Context.SectionAllocations[sectionKey].Keys.GetEnumerator();
          try
          {
            while (DoubleKeyMover.sxv(ref pairEnumerator))
            {
              string pairKey = DoubleKeyReader.sxr(ref pairEnumerator);
              char[] pairSeparators = new char[ConstantProvider.ohc(3)];
              pairSeparators[ConstantProvider.ohc(1)] = (char)ConstantProvider.ohc(109);
              string[] pairParts = StringSplitter.qgj(pairKey, pairSeparators);
              if (StringEquality.pmg(pairParts[ConstantProvider.ohc(1)], LabelKey) && StringEquality.pmg(pairParts[ConstantProvider.ohc(3)], SubtotalKey) &&
                  DictionaryValueMatches.sxt(Context.SectionAllocations[sectionKey][pairKey], breakdownKey))
              {
                valueEnumerator = SelfInstanceHolder154.qyn(SelfInstanceHolder153.qyl(Context.SectionAllocations[sectionKey][pairKey][breakdownKey]));
                try
                {
                  while (SelfInstanceHolder156.qyr(ref valueEnumerator))
                  {
                    string valueKey = SelfInstanceHolder155.qyp(ref valueEnumerator);
                    double count = SelfInstanceHolder022.qoj(Context.SectionAllocations[sectionKey][pairKey][breakdownKey], valueKey);
                    AddToBucket(ref target, valueKey, count);
                  }
                }
                finally
                {
                  valueEnumerator.Dispose();
                }
              }
            }
          }
          finally
          {
            pairEnumerator.Dispose();
          }
        }
      }
      finally
      {
        sectionEnumerator.Dispose();
      }

      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(target));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          double count = NumberParser2.ParseFloat(ObjectToString.ovo(HashtableReader.ppc(target, entryKey)));
          valueC = ConstantProvider.ohf(0);
          if (KeyChecker.ppa(netScaled, entryKey))
          {
            valueC = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(netScaled, entryKey)));
          }

          valueA = valueC / count;
          HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueA));
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }
    }
    else
    {
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(netTotals));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(unitScaled, entryKey)));
          valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(adjustedScaled, entryKey)));
          valueC = valueA / valueB;
          HashtableWriter.qbp(table, entryKey, NumberParser2.FormatDouble(valueC, ""));
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(332810), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(unitScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(unitScaled, entryKey)));
        valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(rateScaled, entryKey)));
        valueC = valueB / valueA;
        HashtableWriter.qbp(table, entryKey, NumberParser2.FormatDouble(valueC, ""));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(338923), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(remainderScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = ConstantProvider.ohf(0);
        if (KeyChecker.ppa(eligibleScaled, entryKey))
        {
          valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(eligibleScaled, entryKey)));
        }

        valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(remainderScaled, entryKey)));
        valueC = valueB / valueA * ConstantProvider.ohf(6);
        HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(338896), table);
    if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(271349)))
    {
      table = HashtableFactory.qer();
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(remainderScaled));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          if (StringEquality.pmg(entryKey, StringTable.GetString(427058)) ||
              !CultureTags.IsKnownAlias(entryKey) && StringComparer2.pho(entryKey, StringTable.GetString(325826)))
          {
            valueB = ConstantProvider.ohf(0);
            if (KeyChecker.ppa(specialScaled, entryKey))
            {
              valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(specialScaled, entryKey)));
            }

            valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(remainderScaled, entryKey)));
            valueC = valueB / valueA * ConstantProvider.ohf(6);
            HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
          }
          else
          {
            HashtableWriter.qbp(table, entryKey, StringTable.GetString(432756));
          }
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }

      HashtableWriter.qbp(GroupData, StringTable.GetString(432718), table);
    }

    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(remainderScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(remainderScaled, entryKey)));
        if (KeyChecker.ppa(recordScaledA, entryKey))
        {
          valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(recordScaledA, entryKey)));
          valueC = valueA / valueB * ConstantProvider.ohf(6);
          HashtableWriter.qbp(table, entryKey, NumberParser2.FormatDouble(valueC, ""));
        }
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(432690), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(remainderScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(remainderScaled, entryKey)));
        if (KeyChecker.ppa(recordScaledB, entryKey))
        {
          valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(recordScaledB, entryKey)));
          valueC = valueA / valueB * ConstantProvider.ohf(6);
          HashtableWriter.qbp(table, entryKey, NumberParser2.FormatDouble(valueC, ""));
        }
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(432681), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(remainderScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(remainderScaled, entryKey)));
        if (KeyChecker.ppa(recordScaledC, entryKey))
        {
          valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(recordScaledC, entryKey)));
          valueC = valueA / valueB * ConstantProvider.ohf(6);
          HashtableWriter.qbp(table, entryKey, NumberParser2.FormatDouble(valueC, ""));
        }
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(432667), table);
    table = HashtableFactory.qer();
    if (KeyChecker.ppa(extraScaled, StringTable.GetString(325826)))
    {
      double remainder = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(remainderScaled, StringTable.GetString(427058))));
      valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(extraScaled, StringTable.GetString(325826)))) / remainder * ConstantProvider.ohf(6);
      HashtableWriter.qbp(table, StringTable.GetString(325826), NumberParser2.FormatDouble(valueB, ""));
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(432649), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(modeAScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(modeAScaled, entryKey)));
        valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(baseScaled, entryKey)));
        valueC = valueB / valueA * ConstantProvider.ohf(6);
        HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(433597), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(modeBScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(modeBScaled, entryKey)));
        valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(baseScaled, entryKey)));
        valueC = valueB / valueA * ConstantProvider.ohf(6);
        HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(283846), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(modeCScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(modeCScaled, entryKey)));
        valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(baseScaled, entryKey)));
        valueC = valueB / valueA * ConstantProvider.ohf(6);
        HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(431983), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(modeDScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        valueB = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(modeDScaled, entryKey)));
        valueA = NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(baseScaled, entryKey)));
        valueC = valueB / valueA * ConstantProvider.ohf(6);
        HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(436795), table);
    table = HashtableFactory.qer();
    if (StringEquality.pmg(Context.ReportMode, StringTable.GetString(369749)))
    {
      table = HashtableFactory.qer();
      enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(remainderScaled));
      try
      {
        while (EnumeratorMover.opj(enumerator))
        {
          string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
          if (StringEquality.pmg(CultureTags.NormalizeCulture(SubtotalKey), StringTable.GetString(388622)))
          {
            valueB = ConstantProvider.ohf(0);
            valueA = ConstantProvider.ohf(0);
            valueB = valueB + NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryBaseTotal, entryKey)));
            valueA = valueA + NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(categoryAdjustedTotal, entryKey)));
            valueC = valueA / valueB;
            HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
          }
          else
          {
            valueB = ConstantProvider.ohf(0);
            valueA = ConstantProvider.ohf(0);
            statusEnumerator = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(periodByStatusTotal));
            try
            {
              while (SelfInstanceHolder031.qpb(ref statusEnumerator))
              {
                string statusName = SelfInstanceHolder030.qoz(ref statusEnumerator);
                target = DictionaryGetter2.qgt(periodByStatusTotal, statusName);
                if (KeyChecker.ppa(target, entryKey))
                {
                  valueB = valueB + NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(target, entryKey)));
                }

                target = DictionaryGetter2.qgt(netByStatusTotal, statusName);
                if (KeyChecker.ppa(target, entryKey))
                {
                  valueA = valueA + NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(target, entryKey)));
                }
              }
            }
            finally
            {
              statusEnumerator.Dispose();
            }

            valueC = valueB / valueA;
            HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
          }
        }
      }
      finally
      {
        disposable = enumerator as System.IDisposable;
        if (disposable != null)
        {
          DisposeHelper.ont(disposable);
        }
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(437730), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(remainderScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        if (StringEquality.pmg(CultureTags.NormalizeCulture(SubtotalKey), StringTable.GetString(388622)))
        {
          if (KeyChecker.ppa(lowBaseTotal, entryKey))
          {
            valueB = ConstantProvider.ohf(0);
            valueA = ConstantProvider.ohf(0);
            valueB = valueB + NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(lowBaseTotal, entryKey)));
            valueA = valueA + NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(lowAdjustedTotal, entryKey)));
            valueC = valueA / valueB;
            HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
          }
        }
        else
        {
          valueB = ConstantProvider.ohf(0);
          valueA = ConstantProvider.ohf(0);
          statusEnumerator = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(lowPeriodByStatusTotal));
          try
          {
            while (SelfInstanceHolder031.qpb(ref statusEnumerator))
            {
              string statusName = SelfInstanceHolder030.qoz(ref statusEnumerator);
              target = DictionaryGetter2.qgt(lowPeriodByStatusTotal, statusName);
              if (KeyChecker.ppa(target, entryKey))
              {
                valueB = valueB + NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(target, entryKey)));
              }

              target = DictionaryGetter2.qgt(lowNetByStatusTotal, statusName);
              if (KeyChecker.ppa(target, entryKey))
              {
                valueA = valueA + NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(target, entryKey)));
              }
            }
          }
          finally
          {
            statusEnumerator.Dispose();
          }

          valueC = valueB / valueA;
          HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
        }
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(396984), table);
    table = HashtableFactory.qer();
    enumerator = EnumeratorFactory.qbz(EnumerableSource.qbx(remainderScaled));
    try
    {
      while (EnumeratorMover.opj(enumerator))
      {
        string entryKey = (string)EnumeratorCurrent2.pei(enumerator);
        if (StringEquality.pmg(CultureTags.NormalizeCulture(SubtotalKey), StringTable.GetString(388622)))
        {
          if (KeyChecker.ppa(highBaseTotal, entryKey))
          {
            valueB = ConstantProvider.ohf(0);
            valueA = ConstantProvider.ohf(0);
            valueB = valueB + NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(highBaseTotal, entryKey)));
            valueA = valueA + NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(highAdjustedTotal, entryKey)));
            valueC = valueA / valueB;
            HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
          }
        }
        else
        {
          valueB = ConstantProvider.ohf(0);
          valueA = ConstantProvider.ohf(0);
          statusEnumerator = SelfInstanceHolder029.qox(SelfInstanceHolder028.qov(highPeriodByStatusTotal));
          try
          {
            while (SelfInstanceHolder031.qpb(ref statusEnumerator))
            {
              string statusName = SelfInstanceHolder030.qoz(ref statusEnumerator);
              target = DictionaryGetter2.qgt(highPeriodByStatusTotal, statusName);
              if (KeyChecker.ppa(target, entryKey))
              {
                valueB = valueB + NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(target, entryKey)));
              }

              target = DictionaryGetter2.qgt(highNetByStatusTotal, statusName);
              if (KeyChecker.ppa(target, entryKey))
              {
                valueA = valueA + NumberParser2.ParseDouble(ObjectToString.ovo(HashtableReader.ppc(target, entryKey)));
              }
            }
          }
          finally
          {
            statusEnumerator.Dispose();
          }

          valueC = valueB / valueA;
          HashtableWriter.qbp(table, entryKey, SelfInstanceHolder020.qof(ref valueC));
        }
      }
    }
    finally
    {
      disposable = enumerator as System.IDisposable;
      if (disposable != null)
      {
        DisposeHelper.ont(disposable);
      }
    }

    HashtableWriter.qbp(GroupData, StringTable.GetString(406230), table);
    if (recordsOnPage == ConstantProvider.ohc(3))
    {
      columnCount = matchCount;
      lineIndex = eligibleCount;
      pageNumber = activeTotal;
      totalPages = inactiveTotal;
    }

    pageRowIndex = checked(activeTotal + inactiveTotal);
    bpi.syl(ColumnKeys, StringTable.GetString(325826));
    bpi.syl(ColumnKeys, StringTable.GetString(325815));
    bpj.syn(ColumnKeys);
    SelfInstanceHolder023.qol(ColumnKeys, ConstantProvider.ohc(1), StringTable.GetString(325815));
    SelfInstanceHolder023.qol(ColumnKeys, ConstantProvider.ohc(1), StringTable.GetString(325826));
  }
}
