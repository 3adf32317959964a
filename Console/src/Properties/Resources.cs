using System.Drawing;

namespace Console.Properties
{
    /// <summary>
    /// The console's toolbar images. The first commit ships no image files, so each is a blank placeholder of
    /// its size.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank(int size) => new Bitmap(size, size);

        internal static Bitmap Plus16 => Blank(16);
        internal static Bitmap Plus32 => Blank(32);
        internal static Bitmap Minus16 => Blank(16);
        internal static Bitmap Minus32 => Blank(32);
        internal static Bitmap Play32 => Blank(32);
        internal static Bitmap Exit => Blank(16);
        internal static Bitmap Help32 => Blank(32);
        internal static Bitmap HotKeys24 => Blank(24);
        internal static Bitmap DatabaseOpen32 => Blank(32);
        internal static Bitmap btnTest => Blank(16);
    }
}
