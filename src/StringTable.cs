using System.Globalization;

/// <summary>
/// Stand-in for the program's hidden string table. It returns the id itself as invariant decimal
/// digits (735184 gives "735184") and never the hidden text: it reads no data file and decodes
/// nothing. Distinct ids stay distinct, so code that compares or keys by them still runs.
/// </summary>
internal static class StringTable
{
    internal static string GetString(int id) => id.ToString(CultureInfo.InvariantCulture);

    // A file dialog's filter: the stand-in's id text alone is no valid filter (a description and
    // a pattern), so it stands as the description of one pattern for every file.
    internal static string GetFilter(int id) => GetString(id) + "|*.*";
}
