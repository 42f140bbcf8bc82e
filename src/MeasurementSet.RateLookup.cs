/*
 * Computes a rate for a named item from coefficients stored in hashtables, picking which field of
 * a stored row to use according to a category string. TryCalculate normalizes the name, fills the
 * shared Value1–Value9 fields through LookupValue and LookupTableValue, and then calls
 * CalculateRate, which reads only those fields and its numeric arguments. Both lookup methods fill
 * the tables through RegisterOptions on first use, whenever primaryTable has no entries.
 * CalculateRate depends on the fields being loaded first, so calling it directly uses whatever the
 * last TryCalculate left behind.
 */
#region Using Directives

using System.Collections;

#endregion

internal sealed partial class MeasurementSet
{
    /// <summary>
    /// Loads the coefficients for the given item and category and calculates the rate.
    /// </summary>
    internal bool TryCalculate(string name, string category, double first, double second, double third, ref double result)
    {
        double rate = ConstantProvider.GetDouble(0);

        // The key and all nine coefficients go back to defaults first, so if a lookup below
        // throws, the fields hold defaults rather than the previous item's coefficients.
        currentKey = "";
        Value1 = ConstantProvider.GetDouble(0);
        Value2 = ConstantProvider.GetDouble(0);
        Value3 = ConstantProvider.GetDouble(0);
        Value4 = ConstantProvider.GetDouble(0);
        Value5 = ConstantProvider.GetDouble(0);
        Value6 = ConstantProvider.GetDouble(0);
        Value7 = ConstantProvider.GetDouble(0);
        Value8 = ConstantProvider.GetDouble(0);
        Value9 = ConstantProvider.GetDouble(0);

        // Only the name is normalized here; the category is trimmed separately inside each lookup.
        currentKey = NormalizeKey(name);

        // Value1 comes from primaryTable, and the other eight come from the ItemTable chosen by
        // each table number.
        Value1 = LookupValue(category, currentKey);
        Value2 = LookupTableValue(category, currentKey, ConstantProvider.GetInt(3));
        Value3 = LookupTableValue(category, currentKey, ConstantProvider.GetInt(2));
        Value4 = LookupTableValue(category, currentKey, ConstantProvider.GetInt(12));
        Value5 = LookupTableValue(category, currentKey, ConstantProvider.GetInt(13));
        Value6 = LookupTableValue(category, currentKey, ConstantProvider.GetInt(17));
        Value7 = LookupTableValue(category, currentKey, ConstantProvider.GetInt(18));
        Value8 = LookupTableValue(category, currentKey, ConstantProvider.GetInt(19));
        Value9 = LookupTableValue(category, currentKey, ConstantProvider.GetInt(15));

        // The arguments are reordered: second becomes the reference, first becomes the value and
        // third becomes the amount.
        rate = CalculateRate(category, name, second, first, third);
        result = rate;
        // The return value comes from ConstantProvider alone and does not depend on whether any
        // lookup found the key.
        return ConstantProvider.GetInt(3) != 0;
    }

    internal double CalculateRate(string category, string name, double reference, double value, double amount)
    {
        double scale = ConstantProvider.GetDouble(0);
        double exponent = ConstantProvider.GetDouble(0);
        double ratio = ConstantProvider.GetDouble(0);
        double result = ConstantProvider.GetDouble(0);

        // A zero reference makes this division, and the value/reference term below, produce an
        // infinite or undefined double instead of throwing.
        ratio = amount / reference;
        // The scale compares the transformed ratio with the transformed Value1, both taken away
        // from the same constant, so it can only be as large as the Value1 denominator allows.
        scale = (ConstantProvider.GetDouble(1) - MathFunctions.Apply(ratio)) / (ConstantProvider.GetDouble(1) - MathFunctions.Apply(Value1));
        exponent = Value5 * Arithmetic.Power(ratio, ConstantProvider.GetDouble(8))
            + Value6 * Approximation.Evaluate(ratio + ConstantProvider.GetDouble(221))
            + Value7 * MathFunctions.Apply(ratio)
            + Value8 * (value / reference)
            + Value9 * Arithmetic.Power(ConstantProvider.GetDouble(222), ratio);
        // The result multiplies four factors: Value2, value raised to Value3, Value4 raised to
        // value, and scale raised to the weighted exponent built above.
        result = Value2 * Arithmetic.Power(value, Value3) * Arithmetic.Power(Value4, value) * Arithmetic.Power(scale, exponent);

        // A result flagged by either check is replaced with the default rather than passed on to
        // TryCalculate's caller.
        if (InfinityChecker.IsInfinity(result) || SelfInstanceHolder018.IsInvalid(result))
        {
            result = ConstantProvider.GetDouble(0);
        }
        return result;
    }

    private double LookupValue(string category, string key)
    {
        string separators = StringTable.GetString(600594);

        // The tables are filled lazily, so the first lookup of any kind triggers registration.
        if (CollectionCounter.Count(primaryTable) == 0)
        {
            RegisterOptions();
        }

        category = StringTrimmer2.Trim(category);
        if (!KeyChecker.ContainsKey(primaryTable, key))
        {
            return ConstantProvider.GetDouble(0);
        }

        string row = ObjectToString.Convert(HashtableReader.GetValue(primaryTable, key));
        // The separator array has several slots, but only one is set from the separators string;
        // the remaining slots keep the default char.
        char[] separator = new char[ConstantProvider.GetInt(3)];
        separator[ConstantProvider.GetInt(1)] = CharAccessor.GetChar(separators, ConstantProvider.GetInt(1));
        // If a row has fewer fields than the index a category group selects, the array access
        // below throws rather than returning the default.
        string[] fields = StringSplitter.Split(row, separator);

        // Each group of category strings selects a different column of the same row, and a
        // category that matches no group returns the default even when the key exists.
        if (StringEquality.AreEqual(category, StringTable.GetString(600592))
            || StringEquality.AreEqual(category, StringTable.GetString(600590))
            || StringEquality.AreEqual(category, StringTable.GetString(600588)))
        {
            return NumberParser2.ParseDouble(fields[ConstantProvider.GetInt(3)]);
        }

        if (StringEquality.AreEqual(category, StringTable.GetString(600586))
            || StringEquality.AreEqual(category, StringTable.GetString(600584))
            || StringEquality.AreEqual(category, StringTable.GetString(600563))
            || StringEquality.AreEqual(category, StringTable.GetString(600561))
            || StringEquality.AreEqual(category, StringTable.GetString(602222))
            || StringEquality.AreEqual(category, StringTable.GetString(602217))
            || StringEquality.AreEqual(category, StringTable.GetString(602201)))
        {
            return NumberParser2.ParseDouble(fields[ConstantProvider.GetInt(2)]);
        }

        if (StringEquality.AreEqual(category, StringTable.GetString(602199))
            || StringEquality.AreEqual(category, StringTable.GetString(602197)))
        {
            return NumberParser2.ParseDouble(fields[ConstantProvider.GetInt(12)]);
        }

        return ConstantProvider.GetDouble(0);
    }

    private double LookupTableValue(string category, string key, int tableNumber)
    {
        string separators = StringTable.GetString(602158);
        // If tableNumber matches none of the switch cases, table stays the one from
        // HashtableFactory.Create and the lookup runs against it.
        Hashtable table = HashtableFactory.Create();

        category = StringTrimmer2.Trim(category);
        // Emptiness is checked on primaryTable even though this method reads the ItemTables, so
        // registration is expected to fill both.
        if (CollectionCounter.Count(primaryTable) == 0)
        {
            RegisterOptions();
        }

        // Table numbers are offsets from a ConstantProvider base, so the switch maps a block of
        // consecutive numbers onto ItemTable0 through ItemTable7.
        switch (tableNumber - ConstantProvider.GetInt(3))
        {
            case 0:
                table = ItemTable0;
                break;
            case 1:
                table = ItemTable1;
                break;
            case 2:
                table = ItemTable2;
                break;
            case 3:
                table = ItemTable3;
                break;
            case 4:
                table = ItemTable4;
                break;
            case 5:
                table = ItemTable5;
                break;
            case 6:
                table = ItemTable6;
                break;
            case 7:
                table = ItemTable7;
                break;
        }

        // A missing key falls through to the default at the end, just as an unmatched category
        // does.
        if (KeyChecker.ContainsKey(table, key))
        {
            string row = ObjectToString.Convert(HashtableReader.GetValue(table, key));
            char[] separator = new char[ConstantProvider.GetInt(3)];
            separator[ConstantProvider.GetInt(1)] = CharAccessor.GetChar(separators, ConstantProvider.GetInt(1));
            string[] fields = StringSplitter.Split(row, separator);

            // These category groups use different string-table entries from LookupValue's, so the
            // two methods can route the same category to different columns.
            if (StringEquality.AreEqual(category, StringTable.GetString(602145))
                || StringEquality.AreEqual(category, StringTable.GetString(602143))
                || StringEquality.AreEqual(category, StringTable.GetString(602141)))
            {
                return NumberParser2.ParseDouble(fields[ConstantProvider.GetInt(3)]);
            }

            if (StringEquality.AreEqual(category, StringTable.GetString(602139))
                || StringEquality.AreEqual(category, StringTable.GetString(602129))
                || StringEquality.AreEqual(category, StringTable.GetString(604091))
                || StringEquality.AreEqual(category, StringTable.GetString(604089))
                || StringEquality.AreEqual(category, StringTable.GetString(604087))
                || StringEquality.AreEqual(category, StringTable.GetString(604085))
                || StringEquality.AreEqual(category, StringTable.GetString(604083)))
            {
                return NumberParser2.ParseDouble(fields[ConstantProvider.GetInt(2)]);
            }

            if (StringEquality.AreEqual(category, StringTable.GetString(604081))
                || StringEquality.AreEqual(category, StringTable.GetString(604079)))
            {
                return NumberParser2.ParseDouble(fields[ConstantProvider.GetInt(12)]);
            }
        }

        return ConstantProvider.GetDouble(0);
    }

    private string NormalizeKey(string key)
    {
        // Keys are trimmed before culture normalization so that surrounding whitespace never
        // affects the table match.
        key = StringTrimmer2.Trim(key);
        key = CultureTags.NormalizeCulture(key);
        return key;
    }
}
