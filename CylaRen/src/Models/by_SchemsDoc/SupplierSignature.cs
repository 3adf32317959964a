using System;

namespace CylaRen.Models.by_SchemsDoc
{
    /// <summary>
    /// Supplier-side signature block with the same layout as BuyerSignature; the time string is
    /// kept apart from the DateTime signing date.
    /// </summary>
    public class SupplierSignature
    {
        /// <summary>
        /// Сертификат пользователя участника обмена
        /// </summary>
        public string certificate { get; set; }
        /// <summary>
        /// ФИО владельца сертификата пользователя
        /// </summary>
        public string certificateUserName { get; set; }
        /// <summary>
        /// Дата истечения действия сертификата пользователя
        /// </summary>
        public DateTime certificateExpireDate { get; set; }
        /// <summary>
        /// Значение подписи
        /// </summary>
        public string securityParty { get; set; }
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
