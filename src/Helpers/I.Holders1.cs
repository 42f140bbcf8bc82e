using System.IO;

internal static class InstanceHolder120
{
    internal static string psv(string path) => Path.GetFileNameWithoutExtension(path);
}
