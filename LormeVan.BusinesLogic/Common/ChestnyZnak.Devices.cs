using System;

namespace LormeVan.BusinesLogic.API.ChestnyZnak
{
    /// <summary>
    /// Ответ проверки марок (онлайн и ТС ПИоТ): codes, reqId, reqTimestamp; inst/version при оффлайн-проверке
    /// </summary>
    public class ResponseCheckMark
    {
        public Code[] Codes { get; set; }
        public string ReqId { get; set; }
        public long ReqTimestamp { get; set; }
        public bool IsCheckedOffline { get; set; }
        public string Inst { get; set; }
        public string Version { get; set; }
    }

    /// <summary>
    /// Ответ проверки марок локальным модулем: results[]
    /// </summary>
    public class ResponseLocalCheckMark
    {
        public ResponseCheckMark[] Results { get; set; }
    }

    /// <summary>
    /// Состояние одной марки в ответе проверки
    /// </summary>
    public class Code
    {
        public string CIS { get; set; }
        public int ErrorCode { get; set; }
        public bool IsBlocked { get; set; }
        public DateTime? ExpireDate { get; set; }

        /// <summary>
        /// Марка не прошла проверку (ответ с кодом ошибки или марка заблокирована); descr - текст для кассира
        /// </summary>
        public bool IsCheck(ref string descr, bool isOffline = false)
        {
            if (ErrorCode == 0 && !IsBlocked)
                return false;

            descr = $"Марка [{CIS}] не прошла проверку{(isOffline ? " (оффлайн)" : string.Empty)}" + (IsBlocked ? ". Товар заблокирован по решению ОГВ." : $", код ошибки {ErrorCode}.");
            return true;
        }

        /// <summary>
        /// Срок годности не истёк (или не указан)
        /// </summary>
        public bool IsCheckExpirationDate() => ExpireDate == null || ExpireDate > DateTime.Now;
    }
}
