using System;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager.Models
{
    /// <summary>
    /// Сведения о фискальном устройстве (ответ на запрос GetInfo).
    /// </summary>
    public class FiscalPrintInfo
    {
        /// <summary>Команда поддерживается устройством.</summary>
        public bool IsSupported { get; set; } = true;

        /// <summary>Сообщение для пользователя.</summary>
        public string Message { get; set; }

        public string ModelName { get; set; }
        public string SerialNumber { get; set; }
        public string VersionFirmware { get; set; }
        public string VersionFfd { get; set; }

        /// <summary>Сведения о ФН получены</summary>
        public bool IsInfoValidityFn { get; set; }

        /// <summary>Осталось дней до окончания срока ФН</summary>
        public int ValidityDaysFn { get; set; }

        /// <summary>Неотправленные в ОФД документы: количество и дата первого</summary>
        public int NotSentDocsCount { get; set; }
        public DateTime FirstNotSentDoc { get; set; }

        /// <summary>
        /// Предупредить о скором окончании срока ФН и о неотправленных в ОФД документах.
        /// </summary>
        public void Check()
        {
            if (IsInfoValidityFn && ValidityDaysFn <= 30)
                AppLogs.MessageLog($"{Message}: до окончания срока фискального накопителя осталось {ValidityDaysFn} дн.", ELogStatus.Warning, true);
            if (NotSentDocsCount > 0)
                AppLogs.MessageLog($"{Message}: не отправлено в ОФД документов: {NotSentDocsCount} (первый от {FirstNotSentDoc:dd.MM.yyyy HH:mm}).", ELogStatus.Warning, true);
        }
    }
}
