using System.Drawing;

namespace LormeVan.Resources
{
    /// <summary>
    /// Общие изображения приложения. Оригинальных картинок нет: каждая - пустой прозрачный рисунок своего размера.
    /// </summary>
    public static class GlobalResources
    {
        private static Bitmap Blank(int size) => new Bitmap(size, size);

        public static Bitmap TeltaRex => Blank(64);
        public static Bitmap Goods32 => Blank(32);
        public static Bitmap Partners32 => Blank(32);
        public static Bitmap Refresh32 => Blank(32);
        public static Bitmap Report32 => Blank(32);
        public static Bitmap ReportManager32 => Blank(32);
        public static Bitmap TemplateEdit => Blank(32);
        public static Bitmap MAX32 => Blank(32);
        public static Bitmap Lock_White16 => Blank(16);
        public static Bitmap sbp64_logo => Blank(64);
    }
}
