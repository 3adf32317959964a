namespace LormeVan.BusinesLogic.API.ChestnyZnak
{
    /// <summary>
    /// Endpoint addresses are built once from url and the version strings. Changing _versionV3,
    /// _versionV4 or url at run time does not update fields that were already initialized.
    /// </summary>
    public static class urlEdo
    {
        /// <summary>
        /// Most endpoints use v3; code check and code search use v4.
        /// </summary>
        public static string _versionV3 = "v3";
        public static string _versionV4 = "v4";
        public static string url = "https://markirovka.crpt.ru/api/";

        /// <summary>
        /// Получения кода аутентификации(uid, data) 
        /// </summary>
        public static string urlAuth = url + _versionV3 + "/true-api/auth/key";
        /// <summary>
        /// Получения токена сессии
        /// </summary>
        public static string urlKeySession = url + _versionV3 + "/true-api/auth/simpleSignIn";
        /// <summary>
        /// Информация о кодах идентификации товаров
        /// </summary>
        public static string urlGetExciseInfo = url + _versionV3 + "/true-api/cises/info";
        /// <summary>
        /// Получение информации о состоянии чека 
        /// </summary>
        public static string urlGetExciseCheck = url + _versionV4 + "/true-api/codes/check";

        /// <summary>
        /// Отправка документа в Честный знак
        /// </summary>
        public static string urlCreateDoc = url + _versionV3 + "/true-api/lk/documents/create";
        /// <summary>
        /// Получение списка кодов идентификации
        /// </summary>
        public static string urlListExcises = url + _versionV4 + "/true-api/cises/search";
        public static string urlTasks = url + _versionV3 + "/true-api/dispenser/tasks";
        /// <summary>
        /// Проверка статуса загрузки крана
        /// </summary>
        public static string urlResults = url + _versionV3 + "/true-api/dispenser/results";
    }
}
