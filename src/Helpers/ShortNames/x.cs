using System;
using System.Globalization;

internal static class xb
{
    internal static bool pnw(string text, string format, IFormatProvider provider, DateTimeStyles style, ref DateTime result) => DateTime.TryParseExact(text, format, provider, style, out result);
}
