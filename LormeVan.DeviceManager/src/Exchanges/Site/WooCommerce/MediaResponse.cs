namespace LormeVan.DeviceManager.Exchanges.Site.WooCommerce
{
    // Класс MediaResponse нужен для десериализации ответа медиабиблиотеки WordPress
    public class MediaResponse
    {
        /// <summary>
        /// Zero when the reply carried no id.
        /// </summary>
        public int Id { get; set; }                    // ID файла в WP Media Library
        public string SourceUrl { get; set; }          // URL полного размера (source_url)
        public string Title { get; set; }
        public string AltText { get; set; }

        // Детали: изменённые размеры и URL (включая thumbnail)
        public MediaMediaDetails MediaDetails { get; set; }
    }

    /// <summary>
    /// Any level may be null when the reply omits it, so callers need null checks on MediaDetails,
    /// Sizes and each size.
    /// </summary>
    public class MediaMediaDetails
    {
        public MediaSizes Sizes { get; set; }
    }

    public class MediaSizes
    {
        // Ключи JSON: "thumbnail", "medium", "large", "full" → мапятся на свойства с тем же именем
        public MediaSize Thumbnail { get; set; }
        /// <summary>
        /// Sizes not generated for the upload stay null.
        /// </summary>
        public MediaSize Medium { get; set; }
        public MediaSize Large { get; set; }
        public MediaSize Full { get; set; }
    }

    public class MediaSize
    {
        /// <summary>
        /// Differs from the top-level SourceUrl, which always points at the original file.
        /// </summary>
        public string SourceUrl { get; set; }  // URL этого размера (изменённого)
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
