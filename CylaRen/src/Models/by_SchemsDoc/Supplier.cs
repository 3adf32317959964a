namespace CylaRen.Models.by_SchemsDoc
{
    /// <summary>
    /// Supplier identity. The UNP is kept as a string of at most 13 characters, so leading zeros
    /// and letters survive; nothing here checks the length.
    /// </summary>
    public class Supplier
    {
        /// <summary>
        /// ID участника обмена
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// GLN поставщика
        /// </summary>
        public string gln { get; set; }
        /// <summary>
        /// Назначение юр. лица
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// Адрес
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// Буквенно-цифровой код значение не более 13 символов
        /// </summary>
        public string unp { get; set; }
        /// <summary>
        /// Телефон участника
        /// </summary>
        public string contactPhone { get; set; }

    }
}
