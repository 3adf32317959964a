/*
 * Gathers fiscal printer status into a FiscalPrintInfo by opening a fiscal connection, reading
 * values from FPC one command at a time, then closing the connection. A failed connection or any
 * exception returns the result as filled so far instead of throwing.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models;
using Timer = System.Windows.Forms.Timer;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Класс для работы c фискальным принтером
    /// </summary>
    public partial class R2Electro : FiscalPrintBase
    {
        #region Публичные методы

        /// <summary>
        /// Получить информацию о фискальном принтере
        /// </summary>
        /// <returns></returns>
        public override FiscalPrintInfo GetInfo()
        {
            var output = new FiscalPrintInfo();

            try
            {
                // When the connection can't be opened, the caller gets an empty info object with
                // default values.
                if (!ConnectionOpen(EPrintTypeCode.Fiscal))
                {
                    return output;
                }

                output.VersionFfd = FNGetVersion();
                FPC.Password = DEFAULT_PASSWORD;
                ResultCode = FPC.GetECRStatus();

                output.VersionFirmware = FPC.ECRSoftVersion + $"({FPC.ECRSoftDate})";
                output.SerialNumber = FPC.SerialNumber;

                FPC.Password = DEFAULT_PASSWORD;
                ResultCode = FPC.GetDeviceMetrics();
                output.ModelName = FPC.UDescription;

                // FPC.Date is shared by commands: here it holds the first unsent document's date,
                // and FNGetExpirationTime below overwrites it.
                FPC.FNGetInfoExchangeStatus();
                output.NotSentDocsCount = FPC.MessageCount;
                output.FirstNotSentDoc = FPC.Date;

                FPC.FNGetExpirationTime();
                output.IsInfoValidityFn = CheckError(EventType.Standart);
                // Days left is the expiration date minus today, so an expiry ten days ahead gives
                // 10 and a past date is negative.
                output.ValidityDaysFn = ((DateTime)FPC.Date - DateTime.Now.Date).Days;

                CloseConnection();
                return output;
            }
            catch (Exception exp)
            {
                // Logged as Information, and the fields read before the exception are kept in the
                // returned object.
                AppLogs.MessageLog(exp, "Метод [ShtrihM.GetInfo]", ELogStatus.Information, false, true);
                return output;
            }
        }

        #endregion
    }
}
