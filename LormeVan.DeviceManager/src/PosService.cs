/*
 * Routes card and SBP payments, transaction commits and terminal reports to the driver configured
 * for each PosDevice. Get turns a device's Driver number into an IPos object, and the payment,
 * commit and report methods build a fresh one on each call instead of keeping a terminal between
 * calls. EPosModel.Sberbank has no case in Get and is instead driven through static SBRF calls, so
 * every method that handles it branches on that model first. RequestPOS returns the chosen device
 * in currentPos, and the caller passes that same device to CheckTransaction to finish the payment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Resources;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Фасад для работы с эквайринговыми терминалами и СБП.
    /// </summary>
    public static class PosService
    {
        /// <summary>
        /// Список доступных моделей POS-терминалов.
        /// </summary>
        public static List<DeviceItem> PosTerminals =>
            new List<DeviceItem>
            {
                new DeviceItem(0, "Фиктивный POS терминал"), // Эмуляция эквайринга для теста
                new DeviceItem(7, "АТОЛ Pay (Arcus2 Driver)"),
                new DeviceItem(12, "СБП (НСПК)"),
                new DeviceItem(13, "СБП (НСПК: Кассовая ссылка)"),
                new DeviceItem(11, "СБП (Оплати.by)"),
                new DeviceItem(10, "СБП (Сбербанк)"),
                new DeviceItem(1, "Сбербанк (sbrf.dll)"),
                new DeviceItem(6, "Http2Cashless (Беларусь)"),
                new DeviceItem(2,  "Ingenico (Arcus2 Driver)"),
                new DeviceItem(3,  "INPAS (DualConnector 1.0)"),
                new DeviceItem(4,  "INPAS (DualConnector 2.0)"),
                new DeviceItem(5,  "UCS"),
                new DeviceItem(8,  "PBF Group (POSConnector)"),
                new DeviceItem(9, "TransLink.iQ"),
            };

        #region Признак СБП и двухуровневый интерфейс

        /// <summary>
        /// Является ли драйвер СБП (квази-касса).
        /// </summary>
        public static bool IsSbp(int driver)
        {
            // The int is cast to EPosModel without a range check, so a number with no matching
            // member falls to default and counts as a card terminal.
            switch ((EPosModel)driver)
            {
                case EPosModel.SberbankSbp:
                case EPosModel.OplatiBy:
                case EPosModel.NspkSbp:
                case EPosModel.CashRegisterSbp:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A null device is not SBP, so this yields false rather than throwing.
        /// </summary>
        public static bool IsSbp(PosDevice device) => device != null && IsSbp(device.Driver);

        /// <summary>
        /// Эквайринговые терминалы (без СБП).
        /// </summary>
        public static IEnumerable<PosDevice> ActiveCardTerminals()
        {
            // Filters the registry's active PosDevice entries with the device overload of IsSbp;
            // RequestPOS searches this set when taking a card payment.
            return DevicesRegistry.OfTypeActive<PosDevice>().Where(d => !IsSbp(d));
        }

        /// <summary>
        /// СБП-терминалы.
        /// </summary>
        public static IEnumerable<PosDevice> ActiveSbpTerminals()
        {
            // The method group resolves to IsSbp(PosDevice), so null entries are dropped from this
            // list.
            return DevicesRegistry.OfTypeActive<PosDevice>().Where(IsSbp);
        }

        #endregion

        #region Фабрика / регистрация

        /// <summary>
        /// Создать интерфейс по конфигурации устройства. Возвращает null, если драйвер неизвестен.
        /// </summary>
        public static IPos Get(PosDevice pos, DataTemplate data)
        {
            // A null device gives null, the same result as an unrecognised driver, so callers need
            // only one null check.
            if (pos == null)
                return null;

            // A new terminal object is built from the device settings and the current DataTemplate
            // on every call. EPosModel.Sberbank and any unlisted value reach default and return
            // null.
            switch ((EPosModel)pos.Driver)
            {
                case EPosModel.Emulator: return new VirtualTestPOS(pos, data);
                case EPosModel.UCS: return new UCS(pos, data);
                case EPosModel.Ingenico: return new Arcus2(pos, data);
                case EPosModel.INPASv1: return new PosDualConnector(pos, data);
                case EPosModel.INPASv2: return new PosDualConnector_v2(pos, data);
                case EPosModel.Http2Cashless: return new Http2Cashless(pos, data);
                case EPosModel.AtolPay: return new AtolPay(pos, data);
                case EPosModel.PBF: return new PBF(pos, data);
                case EPosModel.TransLinkIQ: return new TransLinkIQ(pos, data);
                case EPosModel.SberbankSbp: return new SberSbp(pos, data);
                case EPosModel.OplatiBy: return new OplatiBy(pos, data);
                case EPosModel.NspkSbp: return new UniversalSbp(pos, data);
                case EPosModel.CashRegisterSbp: return new CashRegisterSbp(pos, data);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Привязать кассовую QR-ссылку к устройству.
        /// </summary>
        public static bool BindCashRegisterQrc(PosDevice device, out string message)
        {
            // Delegates to CashRegisterSbp.Bind; the out message is whatever Bind assigns.
            return CashRegisterSbp.Bind(device, out message);
        }

        /// <summary>
        /// QR-оплата на одном терминале. Не бросает исключений.
        /// </summary>
        public static async System.Threading.Tasks.Task<bool> PayQrAsync(PosDevice pos, DataTemplate data,
            System.Threading.CancellationToken token)
        {
            // Any exception, including a cancellation raised inside the terminal call, is caught
            // and reported as false, so callers see only success or failure.
            try
            {
                // A token that is already cancelled stops the payment before any terminal object
                // is created.
                if (token.IsCancellationRequested || pos == null)
                    return false;

                var terminal = Get(pos, data);
                // Unknown drivers, and the Sberbank model that Get does not build, end here with
                // false.
                if (terminal == null)
                    return false;

                return await terminal.PayQrAsync(token);
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Основные функции

        /// <summary>
        /// Инициализация POS-терминала и запуск транзакции оплаты.
        /// </summary>
        public static bool RequestPOS(IDeviceResponse fiscalHost, DataTemplate data, out bool isPayPOS,
            int departmentPos, string posTerminalId, out PosDevice currentPos)
        {
            // Both out values are cleared first so that every early return leaves them defined.
            isPayPOS = false;
            currentPos = null;

            // Offline POS mode reports success without contacting a terminal and leaves isPayPOS
            // false.
            if (data?.opData != null && data.opData.IsOfflinePOS)
                return true;

            // Takes the first card payment whose multi-card status is None or ApprovedPay; any
            // later card payments are ignored. Example: with a cash line and a card line of 500,
            // the card line of 500 is chosen.
            var payment = data?.opData?.Payments?.FirstOrDefault(
                p => p.PayType == (int)ECodeTypePay.Card &&
                     (p.StatusMultiCardPay == EStatusMultiCardPay.None ||
                      p.StatusMultiCardPay == EStatusMultiCardPay.ApprovedPay));

            // No card payment, or a card sum of zero, means nothing to charge and also counts as
            // success with isPayPOS false.
            if (payment == null || payment.PaySum == 0)
                return true;

            // Every path through the body returns, so only the first eligible terminal is tried; a
            // later terminal is not used when the first one fails.
            foreach (var pos in ActiveCardTerminals())
            {
                // An empty or whitespace posTerminalId accepts any terminal; otherwise only the
                // device whose SerialNumber equals it exactly is used.
                if (!string.IsNullOrWhiteSpace(posTerminalId) && posTerminalId != pos.SerialNumber)
                    continue;

                // Set before sending so the caller knows which device was attempted even when the
                // method returns false.
                currentPos = pos;

                data.Response = AppLogs.MessageLog($"Передача данных в банковский терминал: {pos.Name}");
                fiscalHost?.SetResponse(data.Response);

                // Built before the Sberbank check; for Sberbank it is null and is not used.
                var posTerminal = Get(pos, data);

                if ((EPosModel)pos.Driver == EPosModel.Sberbank)
                {
                    // Sberbank sends through SBRF with the department number; on failure the
                    // transaction is closed as unsuccessful with SBRF.CheckTransaction(false)
                    // before returning.
                    if (!SBRF.Send(data, departmentPos))
                    {
                        fiscalHost?.SetResponse(data.Response);
                        SBRF.CheckTransaction(false);
                        return false;
                    }

                    isPayPOS = true;
                    return isPayPOS;
                }

                // After a failed Send, the listed models push data.Response to fiscalHost, so the
                // host sees whatever text the attempt left there; the remaining models, such as
                // UCS and INPAS, return false without that update. A null terminal counts as a
                // failed Send.
                switch ((EPosModel)pos.Driver)
                {
                    case EPosModel.Emulator:
                    case EPosModel.Ingenico:
                    case EPosModel.Http2Cashless:
                    case EPosModel.AtolPay:
                    case EPosModel.PBF:
                    case EPosModel.TransLinkIQ:
                        if (!(posTerminal?.Send() ?? false))
                        {
                            fiscalHost?.SetResponse(data.Response);
                            return false;
                        }
                        break;
                    default:
                        if (!(posTerminal?.Send() ?? false))
                            return false;
                        break;
                }

                // Reached only after a successful Send.
                isPayPOS = true;
                return isPayPOS;
            }

            // No active card terminal matched, so nothing was charged; the result is still true,
            // with isPayPOS false and currentPos null.
            return true;
        }

        /// <summary>
        /// Коммит транзакции. Для Sberbank содержит блокирующий цикл ожидания (до 10 попыток).
        /// </summary>
        public static bool CheckTransaction(PosDevice currentPos, DataTemplate data, bool isSuccessfully = true, IDeviceResponse responseHost = null)
        {
            // Without a device from RequestPOS there is nothing to commit.
            if (currentPos == null)
                return false;

            // Null for Sberbank, which is handled through SBRF below.
            var posTerminal = Get(currentPos, data);

            switch ((EPosModel)currentPos.Driver)
            {
                case EPosModel.Sberbank:
                    // Первая попытка — без ожидания.
                    if (SBRF.CheckTransaction(isSuccessfully))
                        return true;

                    // Retry loop: each pass waits one second and asks SBRF again. After ten failed
                    // retries the retry question goes through opData.SetResponse; a true result
                    // resets the counter for ten more, and anything else returns false.
                    int count = 0;
                    while (true)
                    {
                        count++;
                        // count reaches 11 only after the tenth retry has failed, because the
                        // increment comes before the wait and the check.
                        if (count > 10)
                        {
                            string message = string.Format("{0}. Превышено максимальное количество попыток обработки транзакции. Повторить отправку?",
                                currentPos.Name);

                            // Without opData the question cannot be asked, so the loop ends with
                            // false.
                            if (data?.opData != null && data.opData.SetResponse(message, EResponseCodeDevice.Error))
                            {
                                count = 0;
                                continue;
                            }

                            return false;
                        }

                        // Thread.Sleep holds the calling thread, about ten seconds for each full
                        // round of retries.
                        System.Threading.Thread.Sleep(1000);
                        // Example: on the third retry the text ends with "[3 из 10]".
                        data.Response = $"{currentPos.Name}. Попытка обработки транзакции [{count} из 10].";
                        responseHost?.SetResponse(data.Response);
                        // Sent as a Warning so progress is shown without the Error code that the
                        // retry question uses.
                        data.opData?.SetResponse(data.Response, EResponseCodeDevice.Warning);

                        if (SBRF.CheckTransaction(isSuccessfully))
                            break;
                    }
                    return true;
                case EPosModel.Emulator:
                case EPosModel.Ingenico:
                case EPosModel.Http2Cashless:
                case EPosModel.AtolPay:
                case EPosModel.PBF:
                case EPosModel.TransLinkIQ:
                    // The terminal's own result is discarded, and these models always report
                    // success.
                    posTerminal?.CheckTransaction(isSuccessfully);
                    return true;
                // The remaining models, including UCS, INPAS and the SBP drivers, get no commit
                // call and report success.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Снять у терминала эквайринга итоговый (Z) отчет.
        /// </summary>
        public static bool TerminalReportZ(PosDevice pos, DataTemplate data, IDeviceResponse responseHost = null)
        {
            // The synchronous report methods write a start message into data.Response and show it
            // before running the shared core, so data must not be null here.
            data.Response = AppLogs.MessageLog($"Начата процедура снятия сверки итогов по терминалу: {pos?.Name}");
            responseHost?.SetResponse(data.Response);
            return TerminalReportZCore(pos, data);
        }

        /// <summary>
        /// Снять у терминала эквайринга краткий отчет (X).
        /// </summary>
        public static bool TerminalReportX(PosDevice pos, DataTemplate data, IDeviceResponse responseHost = null)
        {
            data.Response = AppLogs.MessageLog($"Начата процедура снятия краткого отчета по терминалу: {pos?.Name}");
            responseHost?.SetResponse(data.Response);
            return TerminalReportXCore(pos, data);
        }

        /// <summary>
        /// Снять у терминала эквайринга полный контрольный отчет.
        /// </summary>
        public static bool TerminalControlReport(PosDevice pos, DataTemplate data, IDeviceResponse responseHost = null)
        {
            data.Response = AppLogs.MessageLog($"Начата процедура снятия полного отчета по терминалу: {pos?.Name}");
            responseHost?.SetResponse(data.Response);
            return TerminalControlReportCore(pos, data);
        }

        /// <summary>
        /// Асинхронная Z-сверка итогов (выполняется в фоновом потоке).
        /// </summary>
        public static async System.Threading.Tasks.Task<bool> TerminalReportZAsync(PosDevice pos, DataTemplate data,
            IDeviceResponse responseHost = null)
        {
            // Unlike the synchronous versions, no start message is written; the host is shown
            // whatever data.Response already holds, and data may be null.
            responseHost?.SetResponse(data?.Response);
            // The core runs on a thread-pool thread so that a slow terminal does not hold the
            // caller; exceptions from it surface when the task is awaited.
            return await System.Threading.Tasks.Task.Run(() => TerminalReportZCore(pos, data));
        }

        /// <summary>
        /// Асинхронный X — краткий отчет.
        /// </summary>
        public static async System.Threading.Tasks.Task<bool> TerminalReportXAsync(PosDevice pos, DataTemplate data,
            IDeviceResponse responseHost = null)
        {
            responseHost?.SetResponse(data?.Response);
            // Same pattern as the Z version, running the X report core.
            return await System.Threading.Tasks.Task.Run(() => TerminalReportXCore(pos, data));
        }

        /// <summary>
        /// Асинхронный полный контрольный отчет.
        /// </summary>
        public static async System.Threading.Tasks.Task<bool> TerminalControlReportAsync(PosDevice pos, DataTemplate data,
            IDeviceResponse responseHost = null)
        {
            responseHost?.SetResponse(data?.Response);
            // Same pattern, running the control report core.
            return await System.Threading.Tasks.Task.Run(() => TerminalControlReportCore(pos, data));
        }

        /// <summary>
        /// Shared by both Z report methods: Sberbank goes through SBRF with the device's
        /// IsControlReport flag, other drivers through the built IPos, and an unknown driver yields
        /// false. The log entry is written only when the report succeeded.
        /// </summary>
        private static bool TerminalReportZCore(PosDevice device, DataTemplate data)
        {
            if (device == null)
                return false;

            var posTerminal = Get(device, data);
            bool isAnyActionExecuted;

            // data is passed by ref, so SBRF may replace the local reference.
            if (device.Driver == (int)EPosModel.Sberbank)
                isAnyActionExecuted = SBRF.ReportZ(ref data, device.IsControlReport);
            else
                isAnyActionExecuted = posTerminal?.ReportZ() ?? false;

            if (isAnyActionExecuted)
                ApplicationLog.Add(Lang._0ВыполненаСверкаИтоговПоТерминалу, device.Name);

            return isAnyActionExecuted;
        }

        /// <summary>
        /// Same structure as the Z core: it calls ReportX and logs a short-report entry only on
        /// success.
        /// </summary>
        private static bool TerminalReportXCore(PosDevice device, DataTemplate data)
        {
            if (device == null)
                return false;

            var posTerminal = Get(device, data);
            bool isAnyActionExecuted;

            if (device.Driver == (int)EPosModel.Sberbank)
                isAnyActionExecuted = SBRF.ReportX(ref data);
            else
                isAnyActionExecuted = posTerminal?.ReportX() ?? false;

            if (isAnyActionExecuted)
                ApplicationLog.Add(Lang._0СнятКраткийОтчётПоТерминалу, device.Name);

            return isAnyActionExecuted;
        }

        /// <summary>
        /// Same structure again for the full control report, which logs its own entry only on
        /// success.
        /// </summary>
        private static bool TerminalControlReportCore(PosDevice device, DataTemplate data)
        {
            if (device == null)
                return false;

            var posTerminal = Get(device, data);
            bool isAnyActionExecuted;

            if (device.Driver == (int)EPosModel.Sberbank)
                isAnyActionExecuted = SBRF.ControlReport(ref data);
            else
                isAnyActionExecuted = posTerminal?.ControlReport() ?? false;

            if (isAnyActionExecuted)
                ApplicationLog.Add(Lang._0СнятПолныйОтчётПоТерминалу, device.Name);

            return isAnyActionExecuted;
        }

        #endregion
    }
}
