/*
 * Gathers string values from nested record tables into positions of a caller's ArrayList, reorders
 * rows of a list, maps category aliases to canonical names and computes a weighted numeric total.
 * CollectMatchingValues walks ActiveRecords and CollectAllValues walks PendingRecords. Both filter
 * each record on a text field and then copy the value under one key from each of a fixed series of
 * named sub-tables into fixed list positions. The two methods share their first thirteen
 * section-to-position pairings, and CollectAllValues adds four numeric positions.
 * MergeOrderedPairs orders rows by a three-column key, using SwapContents to exchange row contents
 * while every row object stays at its position.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed partial class ReportBuilder2
{
    /// <summary>
    /// Writes values only for records that pass the filters below. If several records match, they
    /// are handled in the dictionary's key order, so the last matching record that has a given
    /// section decides that position's final value. The list reference itself is not replaced, only
    /// its elements.
    /// </summary>
    private void CollectMatchingValues(ref ArrayList values, string tableName, string key)
    {
        // With no active record table the caller's list is left exactly as it was passed in.
        if (ActiveRecords == null)
        {
            return;
        }
        // Iterates the dictionary's keys and looks up each record by key. The struct enumerator is
        // held in a local so the finally block can dispose the same instance the loop advanced.
        Dictionary<int, Hashtable>.KeyCollection.Enumerator enumerator = SelfInstanceHolder117.GetEnumerator(SelfInstanceHolder116.GetKeys(ActiveRecords));
        try
        {
            // The enumerator is passed by ref because Dictionary key enumerators are structs, and
            // a copy would advance without moving this loop forward.
            while (SelfInstanceHolder119.MoveNext(ref enumerator))
            {
                // The key is only used to fetch its record, so the record's position in the
                // dictionary does not affect which slot it writes to.
                int recordKey = SelfInstanceHolder118.GetCurrent(ref enumerator);
                Hashtable record = SelfInstanceHolder111.GetValue(ActiveRecords, recordKey);
                // The first filter drops records whose table field, converted to text, differs
                // from tableName.
                if (StringComparer2.Differs(ObjectToString.Convert(HashtableReader.Read(record, StringTable.GetString(154729))), tableName))
                {
                    continue;
                }
                // Records are also skipped when they lack the table field or when a second field
                // does not contain the marker text. A Find result of -1 or lower counts as not
                // found.
                if (!KeyChecker.HasKey(record, StringTable.GetString(154729))
                    || StringIndexOf.Find(ObjectToString.Convert(HashtableReader.Read(record, StringTable.GetString(154700))), StringTable.GetString(154696)) <= -1)
                {
                    continue;
                }
                // A record reaching the section reads has passed the difference test, the
                // key-presence and marker tests, and this equality test on the same field.
                if (!StringEquality.AreEqual(ObjectToString.Convert(HashtableReader.Read(record, StringTable.GetString(154729))), tableName))
                {
                    continue;
                }

                // Each section is cast to Hashtable, so a section stored as any other type throws
                // InvalidCastException here. A null section or one without the requested key
                // leaves that position untouched.
                Hashtable section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(154685));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    // The stored value is converted to text, so the list receives strings even
                    // when the section held another type.
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(51), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                // The remaining sections follow the same pattern. Each fills its own position in
                // the same order that CollectAllValues uses for its first thirteen sections, so
                // both methods place corresponding values at the same indexes.
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(151925));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(20), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(151918));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(95), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(158965));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(96), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(158948));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(31), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(158918));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(53), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(158910));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(34), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(158899));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(111), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(158884));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(121), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(158866));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(32), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(158850));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(122), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(158841));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(123), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(158828));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(54), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
            }
        }
        finally
        {
            // Disposal runs even when a cast or conversion inside the loop throws part way through
            // the records.
            enumerator.Dispose();
        }
    }

    /// <summary>
    /// Like CollectMatchingValues, but with no table-name test and a fixed lookup key. Four extra
    /// sections are stored as reformatted numbers instead of raw text.
    /// </summary>
    private void CollectAllValues(ref ArrayList values)
    {
        // record and section are reused on every pass, and each pass reassigns them before
        // reading.
        Hashtable record = null;
        Hashtable section = null;
        // Every section is read with this single key, whereas CollectMatchingValues takes its key
        // from the caller.
        string key = StringTable.GetString(156478);
        // With no pending record table the list is returned unchanged.
        if (PendingRecords == null)
        {
            return;
        }
        // The struct enumerator is advanced through ref calls and disposed in the finally block,
        // for the same reason as in CollectMatchingValues.
        Dictionary<int, Hashtable>.KeyCollection.Enumerator enumerator = SelfInstanceHolder117.GetEnumerator(SelfInstanceHolder116.GetKeys(PendingRecords));
        try
        {
            while (SelfInstanceHolder119.MoveNext(ref enumerator))
            {
                int recordKey = SelfInstanceHolder118.GetCurrent(ref enumerator);
                record = SelfInstanceHolder111.GetValue(PendingRecords, recordKey);
                // A record contributes only if this field's text contains the marker. Records
                // without the field convert to whatever text ObjectToString produces and are
                // tested the same way.
                if (StringIndexOf.Find(ObjectToString.Convert(HashtableReader.Read(record, StringTable.GetString(156457))), StringTable.GetString(156441)) <= -1)
                {
                    continue;
                }

                // These thirteen sections map to the same list positions, in the same order, as
                // the thirteen sections in CollectMatchingValues.
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(156434));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(51), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(156425));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(20), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(156418));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(95), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(156409));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(96), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(157634));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(31), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(157607));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(53), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(157529));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(34), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(157501));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(111), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(161319));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(121), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(237432));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(32), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(237281));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(122), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(237233));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(123), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(237212));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(54), ObjectToString.Convert(HashtableReader.Read(section, key)));
                }
                // The last four sections are parsed as floats and formatted again with one shared
                // format string, so these positions hold numbers in a uniform text form rather
                // than the raw stored text.
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(237146));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(35), NumberParser2.FormatFloat(NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Read(section, key))), StringTable.GetString(249089)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(249080));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(21), NumberParser2.FormatFloat(NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Read(section, key))), StringTable.GetString(249089)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(246312));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(41), NumberParser2.FormatFloat(NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Read(section, key))), StringTable.GetString(249089)));
                }
                section = (Hashtable)HashtableReader.Read(record, StringTable.GetString(246304));
                if (section != null && KeyChecker.HasKey(section, key))
                {
                    ListItemSetter.SetItem(values, ConstantProvider.GetInt(14), NumberParser2.FormatFloat(NumberParser2.ParseFloat(ObjectToString.Convert(HashtableReader.Read(section, key))), StringTable.GetString(249089)));
                }
            }
        }
        finally
        {
            // Runs even if a cast or a number parse inside the loop throws.
            enumerator.Dispose();
        }
    }

    /// <summary>
    /// Treats entries as rows spaced a fixed stride apart, beginning at the position given by
    /// ConstantProvider.GetInt(1). Each row is an ArrayList, and rows are compared on the text of
    /// three columns joined together. When a row's key compares above a later row's key by more
    /// than the threshold, the two rows exchange contents, so smaller keys move toward earlier rows
    /// in exchange-sort fashion.
    /// </summary>
    private void MergeOrderedPairs(ref ArrayList entries)
    {
        // These locals are declared outside the loops and overwritten on each comparison.
        ArrayList other = null;
        string otherKey = "";
        int i = ConstantProvider.GetInt(1);
        // Checked arithmetic raises OverflowException instead of wrapping if the subtraction
        // overflows. The bound leaves the final row without a later partner to compare against.
        while (i < checked(ListCounter.GetCount(entries) - ConstantProvider.GetInt(3)))
        {
            // j starts one stride after i, so each row is compared only with rows after it.
            for (int j = checked(i + ConstantProvider.GetInt(3)); j < ListCounter.GetCount(entries); j = checked(j + ConstantProvider.GetInt(3)))
            {
                // The row at i is fetched again on each inner pass. After a swap it is the same
                // list object holding the new contents, so later comparisons use the key that
                // moved in.
                ArrayList current = (ArrayList)ListAccess.GetItem(entries, i);
                other = (ArrayList)ListAccess.GetItem(entries, j);
                string currentKey = StringJoiner.ConcatThree(
                    ObjectToString.Convert(ListAccess.GetItem(current, ConstantProvider.GetInt(18))),
                    ObjectToString.Convert(ListAccess.GetItem(current, ConstantProvider.GetInt(40))),
                    ObjectToString.Convert(ListAccess.GetItem(current, ConstantProvider.GetInt(126))));
                otherKey = StringJoiner.ConcatThree(
                    ObjectToString.Convert(ListAccess.GetItem(other, ConstantProvider.GetInt(18))),
                    ObjectToString.Convert(ListAccess.GetItem(other, ConstantProvider.GetInt(40))),
                    ObjectToString.Convert(ListAccess.GetItem(other, ConstantProvider.GetInt(126))));
                // Rows whose comparison result is at or below the threshold are left in place.
                if (StringOrdering.Compare(currentKey, otherKey) <= ConstantProvider.GetInt(1))
                {
                    continue;
                }
                // Exchanging contents instead of list slots keeps every row object at its index
                // within entries.
                SwapContents(current, other);
            }
            i = checked(i + ConstantProvider.GetInt(3));
        }
    }

    /// <summary>
    /// Exchanges the elements of two lists in place: first receives second's items, then second
    /// receives first's former items. Each item is cast to string, so a non-string element throws
    /// InvalidCastException part way through the exchange.
    /// </summary>
    private void SwapContents(ArrayList first, ArrayList second)
    {
        // first's original items must be held before first is cleared, because they are the source
        // for refilling second afterwards.
        ArrayList copy = SelfInstanceHolder043.Copy(first);
        ListClearer.Clear(first);
        // second is read before it is cleared, so its items survive in first.
        IEnumerator enumerator = SelfInstanceHolder181.GetEnumerator(second);
        IDisposable disposable;
        try
        {
            while (EnumeratorMover.MoveNext(enumerator))
            {
                string item = (string)EnumeratorCurrent2.GetCurrent(enumerator);
                ListAppender.Append(first, item);
            }
        }
        finally
        {
            // The enumerator is released only if it implements IDisposable, and the null check
            // covers enumerators that do not.
            disposable = enumerator as IDisposable;
            if (disposable != null)
            {
                DisposeHelper.Dispose(disposable);
            }
        }
        // second is cleared only after its items have been appended to first. If both arguments
        // are the same list, first is cleared, the loop finds nothing, and the list is then
        // refilled from the held items.
        ListClearer.Clear(second);
        enumerator = SelfInstanceHolder181.GetEnumerator(copy);
        try
        {
            while (EnumeratorMover.MoveNext(enumerator))
            {
                string item = (string)EnumeratorCurrent2.GetCurrent(enumerator);
                ListAppender.Append(second, item);
            }
        }
        finally
        {
            // The same conditional disposal is applied to the enumerator over the held items.
            disposable = enumerator as IDisposable;
            if (disposable != null)
            {
                DisposeHelper.Dispose(disposable);
            }
        }
    }

    /// <summary>
    /// Trims and validates the name, then maps it through twelve alias groups to canonical strings.
    /// The first matching group wins, and unmatched names come back in their trimmed, validated
    /// form.
    /// </summary>
    private string ResolveCategoryName(string name)
    {
        string result = "";
        name = StringTrimmer.Trim(name);
        // Aliases are compared against the validated text, so any change InputValidator makes
        // happens before matching.
        name = InputValidator.Validate(name);
        if (StringEquality.AreEqual(name, StringTable.GetString(246012))
            || StringEquality.AreEqual(name, StringTable.GetString(245996)))
        {
            result = StringTable.GetString(245978);
        }
        else if (StringEquality.AreEqual(name, StringTable.GetString(245962))
            || StringEquality.AreEqual(name, StringTable.GetString(245938)))
        {
            result = StringTable.GetString(245936);
        }
        else if (StringEquality.AreEqual(name, StringTable.GetString(245933))
            || StringEquality.AreEqual(name, StringTable.GetString(245909)))
        {
            result = StringTable.GetString(245907);
        }
        else if (StringEquality.AreEqual(name, StringTable.GetString(245904))
            || StringEquality.AreEqual(name, StringTable.GetString(245868)))
        {
            result = StringTable.GetString(245866);
        }
        else if (StringEquality.AreEqual(name, StringTable.GetString(245841))
            || StringEquality.AreEqual(name, StringTable.GetString(247514))
            || StringEquality.AreEqual(name, StringTable.GetString(247511))
            || StringEquality.AreEqual(name, StringTable.GetString(247494)))
        {
            // This group accepts four aliases for one canonical name, while the other groups
            // accept one or two.
            result = StringTable.GetString(247480);
        }
        else if (StringEquality.AreEqual(name, StringTable.GetString(247477))
            || StringEquality.AreEqual(name, StringTable.GetString(247474)))
        {
            result = StringTable.GetString(247472);
        }
        else if (StringEquality.AreEqual(name, StringTable.GetString(247469)))
        {
            result = StringTable.GetString(247466);
        }
        else if (StringEquality.AreEqual(name, StringTable.GetString(247463))
            || StringEquality.AreEqual(name, StringTable.GetString(247460)))
        {
            result = StringTable.GetString(247458);
        }
        else if (StringEquality.AreEqual(name, StringTable.GetString(247455)))
        {
            result = StringTable.GetString(247452);
        }
        else if (StringEquality.AreEqual(name, StringTable.GetString(247449))
            || StringEquality.AreEqual(name, StringTable.GetString(247447)))
        {
            result = StringTable.GetString(247444);
        }
        else if (StringEquality.AreEqual(name, StringTable.GetString(247441))
            || StringEquality.AreEqual(name, StringTable.GetString(247439)))
        {
            result = StringTable.GetString(247436);
        }
        else if (StringEquality.AreEqual(name, StringTable.GetString(247433))
            || StringEquality.AreEqual(name, StringTable.GetString(247430)))
        {
            result = StringTable.GetString(247427);
        }
        else
        {
            // The fallback returns the processed name, not the argument as originally passed.
            result = name;
        }
        return result;
    }

    private string NormalizePath(string path)
    {
        ListFactory2.Create();
        HashtableFactory.Create();
        // The result comes from PathResolver.ReadConfigOrDefault, called with this instance's
        // Resolver.
        return PathResolver.ReadConfigOrDefault(path, Resolver);
    }

    /// <summary>
    /// Starts at the position given by ConstantProvider.GetInt(42) and steps through values by a
    /// fixed stride. Each visited value is multiplied by a factor parsed from the label table and
    /// divided by divisor, and the products are summed and then rounded. An empty or short list
    /// skips the loop and yields a rounded zero. A zero divisor gives an infinite or NaN factor
    /// under float rules instead of throwing.
    /// </summary>
    private float ParseWeightedTotal(ArrayList values, float divisor)
    {
        float factor;
        float total;
        string[] labels;
        int index;
        float value = ConstantProvider.GetFloat(0);

        index = ConstantProvider.GetInt(42);
        factor = ConstantProvider.GetFloat(0);
        // Only the listed indexes of this array are assigned, and all other entries stay null.
        string[] names = new string[ConstantProvider.GetInt(53)];
        names[ConstantProvider.GetInt(1)] = StringTable.GetString(247152);
        names[ConstantProvider.GetInt(3)] = StringTable.GetString(247127);
        names[ConstantProvider.GetInt(2)] = StringTable.GetString(247108);
        names[ConstantProvider.GetInt(12)] = StringTable.GetString(247089);
        names[ConstantProvider.GetInt(13)] = StringTable.GetString(247070);
        names[ConstantProvider.GetInt(17)] = StringTable.GetString(247051);
        names[ConstantProvider.GetInt(18)] = StringTable.GetString(247033);
        names[ConstantProvider.GetInt(19)] = StringTable.GetString(247005);
        names[ConstantProvider.GetInt(15)] = StringTable.GetString(246987);
        names[ConstantProvider.GetInt(16)] = StringTable.GetString(246969);
        names[ConstantProvider.GetInt(4)] = StringTable.GetString(246951);
        names[ConstantProvider.GetInt(35)] = StringTable.GetString(246933);
        names[ConstantProvider.GetInt(22)] = StringTable.GetString(246915);
        names[ConstantProvider.GetInt(21)] = StringTable.GetString(246889);
        names[ConstantProvider.GetInt(41)] = StringTable.GetString(246847);
        names[ConstantProvider.GetInt(52)] = StringTable.GetString(246790);
        names[ConstantProvider.GetInt(14)] = StringTable.GetString(249890);
        names[ConstantProvider.GetInt(117)] = StringTable.GetString(251893);
        names[ConstantProvider.GetInt(40)] = StringTable.GetString(251875);
        names[ConstantProvider.GetInt(94)] = StringTable.GetString(251857);
        names[ConstantProvider.GetInt(51)] = StringTable.GetString(251840);
        names[ConstantProvider.GetInt(20)] = StringTable.GetString(251805);
        names[ConstantProvider.GetInt(30)] = StringTable.GetString(251788);
        names[ConstantProvider.GetInt(95)] = StringTable.GetString(251419);
        names[ConstantProvider.GetInt(54)] = StringTable.GetString(254564);
        names[ConstantProvider.GetInt(97)] = StringTable.GetString(254536);
        names[ConstantProvider.GetInt(31)] = StringTable.GetString(258818);
        names[ConstantProvider.GetInt(96)] = StringTable.GetString(258796);
        labels = names;
        total = ConstantProvider.GetFloat(0);

        // The loop stops a fixed distance before the end of the list, and checked arithmetic
        // guards the bound and the step against overflow.
        for (; index < checked(ListCounter.GetCount(values) - ConstantProvider.GetInt(2)); index = checked(index + ConstantProvider.GetInt(3)))
        {
            value = NumberParser2.ParseFloat(ObjectToString.Convert(ListAccess.GetItem(values, index)));
            // The label index is the distance from the starting position. With start s and stride
            // t, the value at s + 2t uses labels[2t].
            factor = NumberParser2.ParseFloat(labels[checked(index - ConstantProvider.GetInt(42))]) / divisor;
            value *= factor;
            total += value;
        }
        // A total that IsZero reports as zero is replaced by the float zero constant before
        // rounding.
        if (SelfInstanceHolder101.IsZero(total))
        {
            total = ConstantProvider.GetFloat(0);
        }
        // The rounded result is cast back to float, which is the value returned.
        total = (float)Rounder.Round(total, ConstantProvider.GetInt(1));
        return total;
    }
}
