using System.IO;

internal static class lx
{
    internal static MemoryStream ort() => new MemoryStream();
}
