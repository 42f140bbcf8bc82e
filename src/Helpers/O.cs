using Microsoft.VisualBasic.CompilerServices;

internal static class ObjectToString
{
    internal static string ovo(object value) => Conversions.ToString(value);
    internal static string Convert(object value) => ovo(value);
    internal static string FromObject(object value) => ovo(value);
    internal static string ToText(object value) => ovo(value);
}
