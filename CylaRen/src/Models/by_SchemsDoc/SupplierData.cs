using System;

namespace CylaRen.Models.by_SchemsDoc
{
    /// <summary>
    /// Supplier-side message header. Unlike BuyerData it has no numeric participant IDs but carries
    /// a message version. The msgType values listed select which notice this header describes.
    /// </summary>
    public class SupplierData
    {
        /// <summary>
        /// Дата и время формирования уведомления 
        /// </summary>
        public DateTime dateCreate { get; set; }
        /// <summary>
        /// GLN отправителя сообщения
        /// </summary>
        public string msgSenderGln { get; set; }
        /// <summary>
        /// GLN получателя сообщения  
        /// </summary>
        public string msgReceiverGln { get; set; }
        /// <summary>
        /// Номер документа
        /// </summary>
        public string msgNumber { get; set; }
        /// <summary>
        /// Тип сообщения: NOTIFYADP - Уведомление о выполнении административных процедур по обмену ТРАНС-2015, AWRNESF – извещение об доставке электронного счета-фактуры
        /// </summary>
        public string msgType { get; set; }
        /// <summary>
        /// Дата документа
        /// </summary>
        public DateTime msgDate { get; set; }
        /// <summary>
        /// Версия
        /// </summary>
        public string msgVersion { get; set; }
    }
}
