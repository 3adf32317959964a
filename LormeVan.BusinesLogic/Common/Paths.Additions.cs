namespace LormeVan.BusinesLogic
{
    public static partial class Paths
    {
        /// <summary>
        /// Выгрузка в 1С (Россия)
        /// </summary>
        public static string GetPath1CRussia => CreateFolder(PathDataApp + @"1CRussia\");

        /// <summary>
        /// Выгрузка в 1С (Казахстан)
        /// </summary>
        public static string GetPath1CKazakhstan => CreateFolder(PathDataApp + @"1CKazakhstan\");

        /// <summary>
        /// Файлы устройств (настройки модулей, драйверов)
        /// </summary>
        public static string GetPathDevices => CreateFolder(PathDataApp + @"Devices\");

        /// <summary>
        /// Запросы консоли
        /// </summary>
        public static string GetPathConsole => CreateFolder(PathDataApp + @"Console\");

        /// <summary>
        /// Напечатанные чеки (файлы печати)
        /// </summary>
        public static string GetPathPrintReceipt => CreateFolder(PathDataApp + @"PrintReceipt\");

        /// <summary>
        /// Папка path, созданная при отсутствии
        /// </summary>
        public static string CheckPath(string path) => CreateFolder(path);
    }
}
