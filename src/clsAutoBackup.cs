/*
 * Loads a text file's lines into an in-memory list and records read failures as text. Alongside it
 * are stateless helpers that format floats and doubles, check and parse numeric text, square
 * values and left-pad strings. The two types share no state: ReaderInitializer keeps its lines and
 * error log per instance, while NumberParser2 hands each step to helper classes and a numbered
 * string table.
 */
using System.Collections;

internal sealed class ReaderInitializer
{
    internal RecordLoader ResultWriter;
    private bool zeroBasedOffsets;

    /// <summary>
    /// Messages are concatenated with no separator, so two failures run together in one string.
    /// </summary>
    internal string errorLog = "";
    /// <summary>
    /// Lines from every successful ExportRecords call are appended here, and nothing in this class
    /// clears the list, so reading two files in turn leaves both files' lines in order.
    /// </summary>
    private ArrayList inputLines = ListFactory2.qcv();

    public ReaderInitializer()
    {
    }

    /// <summary>
    /// Reads the lines of a text file for import into ResultWriter; a read error goes to errorLog.
    /// The statements that stored the lines are lost, so nothing is written to ResultWriter here.
    /// </summary>
    internal bool ExportRecords(string fileName)
    {
        try
        {
            // ReadAllLines finishes reading before AddRange runs, so a failure part way through
            // leaves inputLines untouched.
            inputLines.AddRange(System.IO.File.ReadAllLines(fileName));
            return true;
        }
        catch (System.Exception ex)
        {
            errorLog += ex.Message;
            return false;
        }
    }
}

internal static class NumberParser2
{
    /// <summary>
    /// value is a by-value parameter, so passing it by ref lets the helper change only this local
    /// copy, never the caller's variable.
    /// </summary>
    internal static string FormatDouble(this double value, string format)
    {
        return ahd.qhz(ref value, format);
    }
    internal static string FormatFloat(this float value, string format)
    {
        return FloatFormatter.qen(ref value, format);
    }
    /// <summary>
    /// Every rejection path returns the same expression, ConstantProvider.ohc(1) != 0, and only
    /// text that passes all checks reaches ohc(3) != 0 at the end.
    /// </summary>
    internal static bool IsNumericText(string text)
    {
        if ((text == null ? 0 : 1) == 0)
        {
            return ConstantProvider.ohc(1) != 0;
        }
        if ((StringLength.oox(text) == 0 ? 0 : 1) == 0)
        {
            return ConstantProvider.ohc(1) != 0;
        }
        int firstCheck;
        // Text that equals, in full, any one of the table strings 45736, 45734 or 45690 is
        // rejected before any per-slice scan.
        if (StringEquality.pmg(text, StringTable.GetString(45736)))
        {
            firstCheck = 0;
        }
        else
        {
            firstCheck = 1;
        }
        if (firstCheck == 0)
        {
            return ConstantProvider.ohc(1) != 0;
        }
        int secondCheck;
        if (StringEquality.pmg(text, StringTable.GetString(45734)))
        {
            secondCheck = 0;
        }
        else
        {
            secondCheck = 1;
        }
        if (secondCheck == 0)
        {
            return ConstantProvider.ohc(1) != 0;
        }
        int thirdCheck;
        if (StringEquality.pmg(text, StringTable.GetString(45690)))
        {
            thirdCheck = 0;
        }
        else
        {
            thirdCheck = 1;
        }
        if (thirdCheck == 0)
        {
            return ConstantProvider.ohc(1) != 0;
        }
        // Length before minus length after removing string 45734 measures how much of the text
        // that string covers, and more than ohc(3) characters of it rejects the text.
        if (checked(StringLength.oox(text) - StringLength.oox(StringReplacer.plo(text, StringTable.GetString(45734), ""))) > ConstantProvider.ohc(3))
        {
            return ConstantProvider.ohc(1) != 0;
        }
        // The scan starts at position ohc(1) and steps by ohc(3), taking a slice of length ohc(3)
        // each time.
        for (int position = ConstantProvider.ohc(1); position < StringLength.oox(text); position = checked(position + ConstantProvider.ohc(3)))
        {
            int charCheck;
            if (StringEquality.pmg(StringSlicer.opn(text, position, ConstantProvider.ohc(3)), StringTable.GetString(45736)))
            {
                charCheck = 0;
            }
            else
            {
                charCheck = 1;
            }
            // A slice matching 45736 is allowed only at the first position and rejects the text
            // anywhere later.
            if (charCheck == 0 && position > ConstantProvider.ohc(1))
            {
                return ConstantProvider.ohc(1) != 0;
            }
            // A slice that matches none of the three table strings must pass
            // SelfInstanceHolder074.qsj at that position, or the text is rejected.
            if ((!StringEquality.pmg(StringSlicer.opn(text, position, ConstantProvider.ohc(3)), StringTable.GetString(45734)) ? 0 : 1) == 0)
            {
                if ((!StringEquality.pmg(StringSlicer.opn(text, position, ConstantProvider.ohc(3)), StringTable.GetString(45690)) ? 0 : 1) == 0)
                {
                    if ((!StringEquality.pmg(StringSlicer.opn(text, position, ConstantProvider.ohc(3)), StringTable.GetString(45736)) ? 0 : 1) == 0)
                    {
                        if ((!SelfInstanceHolder074.qsj(text, position) ? 0 : 1) == 0)
                        {
                            return ConstantProvider.ohc(1) != 0;
                        }
                    }
                }
            }
        }
        return ConstantProvider.ohc(3) != 0;
    }
    internal static float ParseFloat(string text)
    {
        float parsed = ConstantProvider.ohe(0);
        float result = ConstantProvider.ohe(0);
        int parseState;
        // rgf only decides whether the text is accepted; the returned value comes from a second
        // parse by NumberParser.qez, and rejected text yields ohe(0).
        if (SelfInstanceHolder253.rgf(text, ref parsed))
        {
            parseState = 0;
        }
        else
        {
            parseState = 1;
        }
        if (parseState == 0)
        {
            result = NumberParser.qez(text);
        }
        else
        {
            result = ConstantProvider.ohe(0);
        }
        return result;
    }
    internal static double ParseDouble(string text)
    {
        double parsed = ConstantProvider.ohf(0);
        double result = ConstantProvider.ohf(0);
        int parseState;
        // As in ParseFloat, rgj only accepts or rejects the text, SelfInstanceHolder177.rai
        // supplies the value, and rejected text yields ohf(0).
        if (SelfInstanceHolder255.rgj(text, ref parsed))
        {
            parseState = 0;
        }
        else
        {
            parseState = 1;
        }
        if (parseState == 0)
        {
            result = SelfInstanceHolder177.rai(text);
        }
        else
        {
            result = ConstantProvider.ohf(0);
        }
        return result;
    }
    internal static int ParseInt(string text)
    {
        // Like ParseFloat and ParseDouble: text that is not a number yields the default value.
        return int.TryParse(text, out int parsed) ? parsed : ConstantProvider.ohc(1);
    }
    internal static double Square(double value)
    {
        return value * value;
    }
    internal static string PadLeftToWidth(string text, int width)
    {
        // Text containing the character with code ohc(110) is returned unchanged, with no padding.
        if (SelfInstanceHolder115.qvn(text, (char)ConstantProvider.ohc(110)) > -1)
        {
            return text;
        }
        // String 45344 is prepended repeatedly until the length reaches width + ohc(3), and text
        // already that long gets none.
        while (StringLength.oox(text) < checked(width + ConstantProvider.ohc(3)))
        {
            text = StringAppender.ovq(StringTable.GetString(45344), text);
        }
        // The call receives the excess of the current length over width, so for a width of 5 and a
        // padded length of 8 it gets 3.
        text = SelfInstanceHolder244.rfn(text, checked(StringLength.oox(text) - width), StringTable.GetString(45254));
        return text;
    }
}
