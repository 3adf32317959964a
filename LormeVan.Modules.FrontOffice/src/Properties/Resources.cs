using System.Drawing;

namespace LormeVan.Modules.FrontOffice.Properties
{
    /// <summary>
    /// Изображения окна запроса возраста. Оригинальных картинок нет: каждая - пустой прозрачный рисунок своего размера.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank(int size) => new Bitmap(size, size);

        internal static Bitmap RequestAge => Blank(256);
        internal static Bitmap MaxRequestAge => Blank(256);
    }
}
