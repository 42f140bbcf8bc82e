using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

internal static class Base64Encoder
{
    internal static string qct(byte[] data) => Convert.ToBase64String(data);
}

internal static class BitmapFactory
{
    internal static Bitmap tej(int width, int height) => new Bitmap(width, height);
}

internal static class BoolMapFactory
{
    internal static Dictionary<string, bool> qfv() => new Dictionary<string, bool>();
    internal static Dictionary<string, bool> Create() => qfv();
}

internal static class BoolReader
{
    internal static bool tif(DataGridViewRow row) => row.IsNewRow;
    internal static bool IsNewRow(DataGridViewRow row) => tif(row);
}

internal static class BoundsReader
{
    internal static Rectangle sut(PrintPageEventArgs e) => e.PageBounds;
    internal static Rectangle GetBounds(PrintPageEventArgs e) => sut(e);
}

internal static class BrushProvider
{
    internal static Brush qmb() => Brushes.Black;
    internal static Brush Get() => qmb();
    internal static Brush GetBrush() => qmb();
    internal static Brush GetTextBrush() => qmb();
}

internal static class ByteConverter
{
    internal static byte[] prl(Encoding encoding, string text) => encoding.GetBytes(text);
}

internal static class BytesToTextDecoder
{
    internal static string pmw(Encoding encoding, byte[] bytes) => encoding.GetString(bytes);
}
