using System.Drawing;

namespace NorroRix.Properties
{
    /// <summary>The images the forms name. The original images are gone: each is a blank placeholder.</summary>
    internal static class Resources
    {
        internal static Bitmap globe => new Bitmap(16, 16);
        internal static Bitmap gridpanelselectrightfade => new Bitmap(16, 16);
        internal static Bitmap helpicon => new Bitmap(16, 16);
    }
}
