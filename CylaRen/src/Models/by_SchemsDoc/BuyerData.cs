using System;

namespace CylaRen.Models.by_SchemsDoc
{
    /// <summary>
    /// Message header for a notice sent from the buyer side; it carries both GLN and numeric
    /// participant IDs for sender and receiver, while the supplier-side header carries GLNs only.
    /// Dates are DateTime, so the +03:00 offset must come from serialization settings.
    /// </summary>
    public class BuyerData
    {
        /// <summary>
        /// Дата и время формирования извещения о получении сообщения (формат: YYYY-MM-DDTHH:mm:SS+03:00)
        /// </summary>
        public DateTime dateCreate { get; set; }
        /// <summary>
        /// GLN отправителя сообщения
        /// </summary>
        public string msgSenderGln { get; set; }
        /// <summary>
        /// ID участника обмена отправителя сообщения. В рамках взаимодействия поставщика с оператором ЭДО это ID YYYY-Номер партии-E-gruz-NOTIFYADPSC
        /// </summary>
        public int msgSenderId { get; set; }
        /// <summary>
        /// GLN получателя 
        /// </summary>
        public string msgReceiverGln { get; set; }
        /// <summary>
        /// ID участника обмена получателя сообщения
        /// </summary>
        public int msgReceiverId { get; set; }
        /// <summary>
        /// Номер документа
        /// </summary>
        public string msgNumber { get; set; }
        /// <summary>
        /// Тип сообщения: IRECADV - извещение о получении электронного сообщения (ТРАНС-2015), IRECIN- извещение о получении электронного ЭСЧФ
        /// </summary>
        public string msgType { get; set; }
        /// <summary>
        /// Дата документа
        /// </summary>
        public DateTime msgDate { get; set; }
    }
}
