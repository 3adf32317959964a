namespace LormeVan.Resources
{
    /// <summary>
    /// Перевод имени (настройки, типа операции и т.п.) по строковым ресурсам Lang
    /// </summary>
    public static class Translate_v2
    {
        /// <summary>
        /// Текст ресурса с именем key; если ресурса нет - сам ключ
        /// </summary>
        public static string Get(string key)
        {
            if (string.IsNullOrEmpty(key))
                return key;
            return Lang.ResourceManager.GetString(key, Lang.Culture) ?? key;
        }
    }
}
