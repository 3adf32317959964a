using System.Drawing;

namespace ReportEditor.Properties
{
    /// <summary>
    /// The designers' toolbar images. The first commit ships no image files, so each is a blank placeholder of
    /// its size.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank(int size) => new Bitmap(size, size);

        internal static Bitmap Add24 => Blank(24);
        internal static Bitmap Plus24 => Blank(24);
        internal static Bitmap Edit32 => Blank(32);
        internal static Bitmap Save22 => Blank(22);
        internal static Bitmap Report32 => Blank(32);
    }
}
