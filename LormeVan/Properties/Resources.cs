using System.Drawing;

namespace LorbeTor.Properties
{
    /// <summary>
    /// Изображения планировщика. Оригинальных картинок нет: каждая - пустой прозрачный рисунок своего размера.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank(int size) => new Bitmap(size, size);

        internal static Bitmap Add24 => Blank(24);
        internal static Bitmap ClearTable => Blank(24);
        internal static Bitmap DocumentEdit => Blank(24);
        internal static Bitmap FavoritesDarkOrange48 => Blank(48);
        internal static Bitmap Options => Blank(24);
        internal static Bitmap btnAbout => Blank(24);
    }
}
