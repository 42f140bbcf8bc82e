internal sealed partial class BucketClassifier
{
    /// <summary>
    /// Maps the text b to an integer bucket: b is parsed to a double, then tested against a chain
    /// of half-open ranges [low, high) whose bounds come from ConstantProvider.ohf, and the
    /// ConstantProvider.ohc value of the first matching range is returned.
    /// </summary>
    private int ComputeBucket(string b)
    {
        double num = NumberParser.qez(b);

        // The tests run top to bottom and the first match returns, so reordering these blocks
        // changes which bucket a value gets.
        if (num < ConstantProvider.ohf(116))
        {
            return ConstantProvider.ohc(3);
        }

        // Each lower bound repeats the previous upper bound, so a value exactly equal to ohf(128)
        // fails this test and goes to the next block.
        if (num >= ConstantProvider.ohf(116) && num < ConstantProvider.ohf(128))
        {
            return ConstantProvider.ohc(2);
        }

        if (num >= ConstantProvider.ohf(128) && num < ConstantProvider.ohf(172))
        {
            return ConstantProvider.ohc(12);
        }

        if (num >= ConstantProvider.ohf(172) && num < ConstantProvider.ohf(129))
        {
            return ConstantProvider.ohc(13);
        }

        if (num >= ConstantProvider.ohf(129) && num < ConstantProvider.ohf(108))
        {
            return ConstantProvider.ohc(17);
        }

        if (num >= ConstantProvider.ohf(108) && num < ConstantProvider.ohf(193))
        {
            return ConstantProvider.ohc(18);
        }

        if (num >= ConstantProvider.ohf(193) && num < ConstantProvider.ohf(173))
        {
            return ConstantProvider.ohc(19);
        }

        if (num >= ConstantProvider.ohf(173) && num < ConstantProvider.ohf(112))
        {
            return ConstantProvider.ohc(15);
        }

        if (num >= ConstantProvider.ohf(112) && num < ConstantProvider.ohf(174))
        {
            return ConstantProvider.ohc(16);
        }

        if (num >= ConstantProvider.ohf(174) && num < ConstantProvider.ohf(175))
        {
            return ConstantProvider.ohc(4);
        }

        if (num >= ConstantProvider.ohf(175) && num < ConstantProvider.ohf(119))
        {
            return ConstantProvider.ohc(35);
        }

        if (num >= ConstantProvider.ohf(119) && num < ConstantProvider.ohf(176))
        {
            return ConstantProvider.ohc(22);
        }

        if (num >= ConstantProvider.ohf(176) && num < ConstantProvider.ohf(177))
        {
            return ConstantProvider.ohc(21);
        }

        if (num >= ConstantProvider.ohf(177) && num < ConstantProvider.ohf(180))
        {
            return ConstantProvider.ohc(41);
        }

        // This top range has no upper bound, so any value at or above its bound lands here.
        if (num >= ConstantProvider.ohf(180))
        {
            return ConstantProvider.ohc(52);
        }

        // This line runs only when every test above is false, for example when num is NaN, because
        // any comparison with NaN is false.
        return ConstantProvider.ohc(1);
    }
}
