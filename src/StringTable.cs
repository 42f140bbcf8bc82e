using System.Globalization;

/// <summary>
/// Stand-in for the program's hidden string table. It returns the id itself as invariant decimal
/// digits (735184 gives "735184") and never the hidden text: it reads no data file and decodes
/// nothing. Distinct ids stay distinct, so code that compares or keys by them still runs.
/// </summary>
internal static class StringTable
{
    internal static string GetString(int id) => id.ToString(CultureInfo.InvariantCulture);
}
