using System.IO;

internal static class ze
{
    internal static string psd(string path1, string path2) => Path.Combine(path1, path2);
}

internal static class zj
{
    internal static void psn(string path) => File.Delete(path);
}
