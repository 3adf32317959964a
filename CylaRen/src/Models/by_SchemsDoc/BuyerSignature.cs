using System;

namespace CylaRen.Models.by_SchemsDoc
{
    /// <summary>
    /// Buyer-side signature block. Signing date and time are separate fields: the date is a
    /// DateTime, the time a preformatted string, so both must describe the same moment.
    /// </summary>
    public class BuyerSignature
    {
        /// <summary>
        /// Сертификат пользователя участника обмена получателя сообщения
        /// </summary>
        public string certificate { get; set; }
        /// <summary>
        /// Имя владельца сертификата пользователя
        /// </summary>
        public string certificateUserName { get; set; }
        /// <summary>
        /// Дата истечения действия сертификата пользователя
        /// </summary>
        public DateTime certificateExpireDate { get; set; }
        /// <summary>
        /// Значение подписи
        /// </summary>
        public string securityParty { get;set; }
        /// <summary>
        /// Дата подписания (YYYY-MM-DD) 
        /// </summary>
        public DateTime signatureDate { get; set; }
        /// <summary>
        /// Время подписания xs:timePeriod (HH:Mm)
        /// </summary>
        public string signatureTime { get; set; }
    }
}
