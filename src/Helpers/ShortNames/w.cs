internal static class wt
{
    internal static string png(string format, object value) => string.Format(format, value);
}
