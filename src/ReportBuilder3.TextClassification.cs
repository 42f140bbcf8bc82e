internal sealed partial class ReportBuilder3
{
    /// <summary>
    /// Maps text to a category code. The text is parsed to a double and compared against a chain of
    /// half-open ranges [lower, upper) whose bounds come from ConstantProvider.ohf, and the code
    /// from ConstantProvider.ohc for the first matching range is returned.
    /// </summary>
    private int ClassifyText(string text)
    {
        double num = NumberParser.qez(text);
        // Any value below this bound, including negative infinity, returns here without further
        // tests.
        if (num < ConstantProvider.ohf(192))
        {
            return ConstantProvider.ohc(3);
        }
        // Each later test reuses the previous test's upper bound as its lower bound. The tests run
        // top to bottom, so the first range that matches decides the result.
        if (num >= ConstantProvider.ohf(192) && num < ConstantProvider.ohf(128))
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
        // Any value at or above this bound returns here, with no upper limit.
        if (num >= ConstantProvider.ohf(180))
        {
            return ConstantProvider.ohc(52);
        }
        // Reached only when no test matched, for example when num is NaN, because every comparison
        // with NaN is false.
        return ConstantProvider.ohc(1);
    }
}
