namespace LormeVan.BusinesLogic
{
    ///<summary>
    /// Класс для массового учета состояния счета по ID операции
    ///</summary>
    public class BulkPay
    {
        /// <summary>
        /// Тип операции
        /// </summary>
        public int TypeOperation { get;  set; }
        /// <summary>
        /// Идентификатор контрагента
        /// </summary>
        public int PartnerID { get;  set; }
        /// <summary>
        /// Идентификатор организации
        /// </summary>
        public int ObjectID { get;  set; }
        /// <summary>
        /// Номер документа
        /// </summary>
        public int DocNumber { get;  set; }
        /// <summary>
        /// Префикс документа
        /// </summary>
        public string DocPrefix { get;  set; }

        /// <summary>
        /// Every property keeps its default value (0 or null) until it is set.
        /// </summary>
        public BulkPay()
        {
        }
    }
}
