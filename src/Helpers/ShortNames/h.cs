internal static class ht
{
    internal static string GetString(int id) => StringTable.GetString(id);
}
