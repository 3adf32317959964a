/*
 * Drives a card payment terminal over HTTP. Each public operation opens a session with openpos and
 * sends UNLOCKDEVICE. It then either polls getEvent for the transaction outcome or asks for a
 * totals printout, and finishes with LOCKDEVICE and closepos from a finally block. Connection
 * stores the bearer token that every later request in the same operation reuses, so it must run
 * first. Results flow back through the shared DataTemplate: Response carries the message for the
 * caller, BankSlip the receipt text, and opData.TransactionNumber the RRN. SendRequest and
 * CheckError check every exchange and write data.Response when they fail.
 */
using System;
using System.Linq;
using System.Net;
using RestSharp;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.Resources;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.DeviceManager.POS.TransLink;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// One instance is bound to a single device and DataTemplate, and calls on it share the
    /// accessToken and operationId fields.
    /// </summary>
    public class TransLinkIQ : IPos
    {
        // коды
        private const string EXECUTE_POS_CMD   = "/v105/executeposcmd";
        /// <summary>
        /// Every terminal command (unlock, authorize, close document, totals, close day, lock,
        /// remove card) is posted to this one path with its command name in the Header. getEvent is
        /// polled for the terminal's answers.
        /// </summary>
        private const string GET_EVENT         = "/v105/getEvent";

        private const string CLOSE_POS         = "/v105/closepos";
        /// <summary>
        /// openpos returns the token used as Bearer in later requests. closepos ends that session
        /// and is sent from each public operation's finally block once openpos succeeded.
        /// </summary>
        private const string OPEN_POS          = "/v105/openpos";

        private const string GET_VERSION       = "/getsoftwareversions";

        /// <summary>
        /// Event names matched in GetEvent; any other name is ignored and polling goes on.
        /// </summary>
        private const string EVENT_ONPRINT     = "ONPRINT";
        private const string EVENT_ONTRNSTATUS = "ONTRNSTATUS";
        private const string EVENT_ONCARD      = "ONCARD";
        private const string EVENT_ONCARDREMOVE = "ONCARDREMOVE";

        // начальные переменные
        private readonly RestClient client;
        private readonly PosDevice device;

        // переменные
        private DataTemplate data;
        /// <summary>
        /// Set by Connection and sent as Bearer on each request after it. It stays empty until a
        /// session is open.
        /// </summary>
        private string accessToken = string.Empty;
        private string currencyCode;
        /// <summary>
        /// Set by GetEvent from an approved ONTRNSTATUS event and read by CloseDoc, which lists it
        /// in the document's Operations when it is not blank.
        /// </summary>
        private string operationId = string.Empty;

        #region --- TransLinkIQ ---
        public TransLinkIQ(PosDevice device, DataTemplate data)
        {
            this.device = device;
            this.data   = data;

            // A blank device currency falls back to the fixed code 981. The value is sent as
            // CurrenceCode in UNLOCKDEVICE and AUTHORIZE.
            currencyCode = string.IsNullOrWhiteSpace(device.CurrencyCode) ? "981" : device.CurrencyCode;

            // The endpoint constants are relative paths resolved against this base, which is built
            // from the device address over plain http.
            client = new RestClient("http://" + device.Address);
        }
        #endregion

        public void CheckTransaction(bool isSuccessfully)
        {
        }

        #region --- PayQrAsync ---
        public async Task<bool> PayQrAsync(CancellationToken token)
        {
            // QR payment is not offered for this terminal. The method only writes the
            // unsupported-command message into data.Response and reports failure, without
            // contacting the device.
            data.Response = string.Format(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, device.Name, "PayQrAsync");
            return false;
        }
        #endregion

        #region --- ControlReport ---
        /// <summary>
        /// Sequence: open session, unlock with AUTHORIZE, log versions, PRINTTOTALS, then wait for
        /// the receipt event. flagConnection and flagComplete record how far it got, so the finally
        /// block undoes only the steps that succeeded.
        /// </summary>
        public bool ControlReport()
        {
            bool flagComplete = false;
            bool flagConnection = false;

            try
            {
                if (!Connection()) return false;
                flagConnection = true;

                // If the unlock fails, flagComplete is still false, so the device is not locked
                // again and only the session is closed.
                if (!UnlockDevice("AUTHORIZE")) return false;

                // Only logged; a failed version request does not stop the report.
                GetVersion();

                // запрашиваем итоги
                flagComplete = true;

                // flagComplete is already true here, so LockDevice runs even when PRINTTOTALS is
                // rejected.
                if (!PrintTotals()) return false;

                Event respEvent;
                // isWaitNextStatus is false, so the first ONPRINT event ends the wait and no
                // ONTRNSTATUS is expected for a report.
                if (!GetEvent(out _, out respEvent, false)) return false;

                // respEvent is non-null whenever GetEvent returns true, because it only succeeds
                // after parsing an event that has a name.
                data.BankSlip = respEvent.Properties.ReceiptText;
                data.Response = AppLogs.MessageLog("Х-отчет по картам [полный отчет] выполнен успешно!");
                return true;
            }
            finally
            {
                // Runs before Disconection so the lock goes out while the session opened by
                // Connection is still active.
                if (flagComplete)   LockDevice();
                if (flagConnection) Disconection();
            }
        }
        #endregion

        #region --- ReportX ---
        /// <summary>
        /// The X report is the same full totals printout as ControlReport.
        /// </summary>
        public bool ReportX()
        {
            return ControlReport();
        }
        #endregion

        #region --- ReportZ ---
        /// <summary>
        /// Prints totals like the X report, waits for the receipt, then sends CLOSEDAY. A success
        /// message is returned only when CLOSEDAY comes back with result code OK.
        /// </summary>
        public bool ReportZ()
        {
            bool flagConnection = false;
            bool flagComplete = false;

            try
            {
                if (!Connection()) return false;
                flagConnection = true;

                if (!UnlockDevice("AUTHORIZE")) return false;

                // запрашиваем итоги
                if (!PrintTotals()) return false;

                Event respEvent;
                if (!GetEvent(out _, out respEvent, false)) return false;

                // Set only after the totals receipt arrived, so unlike ControlReport a failed
                // PRINTTOTALS or event wait skips LockDevice here.
                flagComplete = true;

                // закрываем смену
                var data = new Base
                {
                    Header = new POS.TransLink.Header("CLOSEDAY"),
                    Params = new Params
                    {
                        OperatorId   = string.Empty,
                        OperatorName = string.Empty
                    }
                };

                // The local data declared above shadows the DataTemplate field, which is why the
                // field is reached through this.data below.
                var request = new RestRequest(EXECUTE_POS_CMD, Method.POST);
                request.AddHeader("Content-Type",  "application/json");
                request.AddHeader("Authorization", "Bearer " + accessToken);
                request.AddParameter("application/json; charset=utf-8", data.ToSerializeJson(), ParameterType.RequestBody);
                // RestSharp timeouts are in milliseconds, so CLOSEDAY may take up to 130 seconds
                // before SendRequest reports a failure.
                request.Timeout = 130000;

                if (!SendRequest(request, out string response)) return false;

                // CheckError accepts the body only when its result code is OK; otherwise it puts
                // the terminal's message into data.Response.
                if (!CheckError(response)) return false;

                // BankSlip was filled by GetEvent from the PRINTTOTALS receipt; the CLOSEDAY
                // answer itself is not stored.
                AppLogs.MessageLog("Cheque от терминала:\n" + this.data.BankSlip);
                this.data.Response = AppLogs.MessageLog("Сверка итогов по терминалу выполнена успешно!");
                return true;
            }
            finally
            {
                AppLogs.MessageLog("LockDevice");
                if (flagComplete) LockDevice();

                AppLogs.MessageLog("Disconection");
                if (flagConnection) Disconection();
            }
        }
        #endregion

        #region --- TransLink ---
        #region --- Send ---
        /// <summary>
        /// Routes by operation type: a payment goes to Sale. Anything else is treated as a return
        /// and first needs a transaction number, which Refund sends to the terminal as RRN.
        /// </summary>
        public bool Send()
        {
            if (data.opData.OperType == ECodeOperationType.Payment)
            {
                return Sale();
            }

            // When SetResponse with GetTransactionNumber returns false, no session is opened and a
            // warning is returned instead.
            if (!data.opData.SetResponse(string.Empty, EResponseCodeDevice.GetTransactionNumber))
            {
                data.Response = AppLogs.MessageLog(string.Format("{0}. Номер транзакции обязателен для ввода.", device.Name), ELogStatus.Warning, false);
                return false;
            }

            return Refund();
        }
        #endregion

        #region --- Sale ---
        /// <summary>
        /// Unlocks the terminal for AUTHORIZE with the payment amount, then lets GetEvent drive the
        /// card dialogue until a status and a receipt arrive. The document is closed with CLOSEDOC
        /// on both the success and the failure path.
        /// </summary>
        public bool Sale()
        {
            bool flagConnection = false;
            bool flagComplete = false;

            try
            {
                if (!Connection()) return false;
                flagConnection = true;

                if (!UnlockDevice("AUTHORIZE")) return false;
                // Set right after the unlock so LockDevice runs for every later outcome.
                flagComplete = true;

                // When CheckError fails or an exception occurs, responseMessage stays empty and
                // the reason is already in data.Response, which the next lines fall back to.
                if (!GetEvent(out string response, out _))
                {
                    if (string.IsNullOrEmpty(response))
                        response = data.Response;

                    // The document is closed even on failure, but a failed close is only logged.
                    // The message is saved first because CloseDoc may overwrite data.Response
                    // through SendRequest or CheckError.
                    if (!CloseDoc())
                        AppLogs.Warning("{0}. Не удалось закрыть документ транзакции на терминале.", device.Name);

                    data.Response = response;
                    return false;
                }

                // After an approved transaction, a failed CLOSEDOC still makes the whole sale
                // fail, although GetEvent has already stored the RRN in opData.TransactionNumber.
                if (!CloseDoc())
                {
                    data.Response = string.Format("{0}. Не удалось закрыть документ транзакции на терминале.", device.Name);
                    AppLogs.Warning(data.Response);
                    return false;
                }

                data.Response = "Успешно";
                return true;
            }
            finally
            {
                if (flagComplete)   LockDevice();
                if (flagConnection) Disconection();
            }
        }
        #endregion

        #region --- Refund ---
        /// <summary>
        /// Same flow as Sale, except the unlock uses CREDIT. That makes UnlockDevice also send the
        /// document number and the current opData.TransactionNumber as RRN.
        /// </summary>
        public bool Refund()
        {
            bool flagConnection = false;
            bool flagComplete = false;

            try
            {
                if (!Connection()) return false;
                flagConnection = true;

                if (!UnlockDevice("CREDIT")) return false;
                flagComplete = true;

                if (!GetEvent(out string response, out _))
                {
                    if (string.IsNullOrEmpty(response))
                        response = data.Response;

                    if (!CloseDoc())
                        AppLogs.Warning("{0}. Не удалось закрыть документ транзакции на терминале.", device.Name);

                    data.Response = response;
                    return false;
                }

                if (!CloseDoc())
                {
                    data.Response = string.Format("{0}. Не удалось закрыть документ транзакции на терминале.", device.Name);
                    AppLogs.Warning(data.Response);
                    return false;
                }

                data.Response = "Успешно";
                return true;
            }
            finally
            {
                if (flagComplete)   LockDevice();
                if (flagConnection) Disconection();
            }
        }
        #endregion
        #endregion

        #region --- private void ---

        #region --- Connection ---
        // общая проверка
        private bool Connection()
        {
            // Opens the session by posting the device serial number as LicenseToken to openpos,
            // without an Authorization header, and keeps the returned token in accessToken.
            AppLogs.MessageLog("Запуск: Connection (OPEN_POS)");

            var opRequest = new Base
            {
                LicenseToken = device.SerialNumber
            };

            var request = new RestRequest(OPEN_POS, Method.POST);
            request.AddParameter("application/json; charset=utf-8", opRequest.ToSerializeJson(), ParameterType.RequestBody);

            if (!SendRequest(request, out string response)) return false;
            AppLogs.MessageLog("Ответ Connection (OPEN_POS) получен");

            // A reply without a usable token counts as failure: an empty or whitespace AccessToken
            // returns false even after HTTP 200.
            var result = response.ToDeSerializeJson<TypeResult>();
            accessToken = result.AccessToken;
            return !string.IsNullOrWhiteSpace(accessToken);
        }
        #endregion

        #region --- Disconnection ---
        /// <summary>
        /// Ends the session opened by Connection. Its result is ignored because it only runs from
        /// finally blocks.
        /// </summary>
        private void Disconection()
        {
            AppLogs.MessageLog("Запуск: Disconection (CLOSE_POS)");
            var request = new RestRequest(CLOSE_POS, Method.POST);

            request.AddHeader("Authorization", "Bearer " + accessToken);
            SendRequest(request, out _);
        }
        #endregion

        #region --- GetVersion ---
        /// <summary>
        /// Queries software versions without a token and only logs the reply; on failure the logged
        /// text is empty.
        /// </summary>
        private void GetVersion()
        {
            AppLogs.MessageLog("Запуск: GetVersion");
            var request = new RestRequest(GET_VERSION, Method.GET);

            SendRequest(request, out string response);
            AppLogs.MessageLog("Ответ от GetVersion?\n" + response);
        }
        #endregion

        #region --- OnTrnStatus - статус транзакции ---
        /// <summary>
        /// Only the exact, case-sensitive state Approved counts as success. Declined and any other
        /// or missing state are treated as a refusal.
        /// </summary>
        private bool IsOnTrnStatus(string state)
        {
            switch (state)
            {
                case "Declined":
                    return false;

                case "Approved":
                    return true;

                default:
                    return false;
            }
        }
        #endregion

        #region --- GetEvent ---
        /// <summary>
        /// Polls getEvent about once a second and reacts to terminal events until the transaction
        /// resolves. timeout counts polls, not elapsed time: it starts at 60, drops by one per
        /// poll, and is reset to 60 after a card is inserted or to 15 while waiting for the second
        /// of ONTRNSTATUS and ONPRINT. It returns true once both a status and a receipt are known,
        /// or on the first receipt when isWaitNextStatus is false.
        /// </summary>
        private bool GetEvent(out string responseMessage, out Event responseEvent, bool isWaitNextStatus = true)
        {
            AppLogs.Info("Запущено ожидание: Event");
            responseMessage = string.Empty;
            responseEvent   = null;

            try
            {
                var request= new RestRequest(GET_EVENT, Method.GET);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", "Bearer " + accessToken);

                int timeout = 60;
                bool isOnTrans = false;
                string response;
                while (true)
                {
                    if (timeout <= 0)
                    {
                        // Refusals and timeouts report through responseMessage, while CheckError
                        // failures and exceptions report through data.Response.
                        responseMessage = string.Format("{0}. Операция прервана. Не получен ответ от устройства в течении 60 секунд.", device.Name);
                        AppLogs.Warning(responseMessage);
                        return false;
                    }

                    timeout--;

                    // A failed HTTP call is retried after a one-second pause and still uses up one
                    // poll, so about 60 failed calls end the wait.
                    if (!SendRequest(request, out response))
                    {
                        Thread.Sleep(1000);
                        continue;
                    }

                    // A reply whose result code is not OK ends the wait at once; CheckError has
                    // already put the reason into data.Response.
                    if (!CheckError(response))
                        return false;

                    responseEvent = response.ToDeSerializeJson<Event>();
                    // A reply without an event name means nothing has happened yet, so polling
                    // continues after a pause.
                    if (string.IsNullOrWhiteSpace(responseEvent?.EventName))
                    {
                        Thread.Sleep(1000);
                        continue;
                    }

                    AppLogs.Info("Получено событие: " + responseEvent.EventName);
                    switch (responseEvent.EventName)
                    {
                        // выставлен статус
                        case EVENT_ONTRNSTATUS:
                            // Remembered so that a later ONPRINT knows the status has already
                            // arrived.
                            isOnTrans = true;
                            if (!IsOnTrnStatus(responseEvent.Properties.State))
                            {
                                responseMessage = string.Format("{0}. Операция прервана. Получен отказ в проведении транзакции.", device.Name);
                                return false;
                            }

                            // The approved status supplies the operation id for CLOSEDOC and the
                            // RRN, which is stored as the transaction number.
                            operationId = responseEvent.Properties.OperationId;
                            data.opData.TransactionNumber = responseEvent.Properties.RRN.ToLong();

                            // If the receipt came first, BankSlip is already set and both halves
                            // are in hand.
                            if (!string.IsNullOrWhiteSpace(data.BankSlip))
                                return true;

                            // Otherwise allow 15 more polls for the receipt. continue skips the
                            // one-second pause at the end of the loop, so the next poll goes out
                            // at once.
                            timeout = 15;
                            continue;

                        // вывод чека
                        case EVENT_ONPRINT:
                            // Each ONPRINT overwrites BankSlip, so the latest receipt text wins.
                            data.BankSlip = responseEvent.Properties.ReceiptText;
                            if (isOnTrans)
                                return true;

                            // Receipt before status: a transaction waits up to 15 polls for
                            // ONTRNSTATUS, while a report (isWaitNextStatus false) is done here.
                            if (isWaitNextStatus)
                            {
                                timeout = 15;
                                continue;
                            }
                            return true;

                        // карта установлена
                        case EVENT_ONCARD:
                            // When the terminal will not authorize the inserted card, it is asked
                            // to show a remove-card prompt before the wait fails.
                            if (!responseEvent.Properties.AllowAuthorize)
                            {
                                responseMessage = "Получен отказ от терминала: запрещена авторизация";
                                RemoveCard();
                                return false;
                            }

                            // A card restarts the 60-poll budget, since the wait for a status
                            // starts anew once AUTHORIZE is sent.
                            timeout = 60;

                            // AUTHORIZE is sent from inside the loop. Its answer is only logged,
                            // and the outcome arrives later as ONTRNSTATUS.
                            if (!Authorize())
                            {
                                responseMessage = "Получен отказ от терминала: авторизация не прошла";
                                return false;
                            }
                            continue;

                        // кард удалена
                        case EVENT_ONCARDREMOVE:
                            // A removed card ends the wait as a refusal, whatever state had been
                            // reached.
                            responseMessage = "Получено отказ от терминала: карта не доступна";
                            return false;
                    }

                    // Unknown event names land here and cost one poll plus the pause.
                    Thread.Sleep(1000);
                }
            }
            catch (Exception exc)
            {
                // Any exception ends the wait with the error in data.Response and responseMessage
                // left empty.
                data.Response = AppLogs.MessageLog(exc, "Ошибка проведения операции по терминалу.");
                return false;
            }
        }
        #endregion

        #region --- Authorize ---
        private bool Authorize()
        {
            AppLogs.Info("Запуск: AUTHORIZE");
            // The amount comes from the first payment with PayType 3 and is sent in hundredths:
            // PaySum 12.34 times 100 gives 1234.
            var payment = data.opData.Payments.FirstOrDefault(p => p.PayType == 3);

            var qActive = new Base
            {
                Header = new POS.TransLink.Header("AUTHORIZE"),
                Params = new Params
                {
                    Amount       = Convert.ToInt32(payment.PaySum * 100),
                    CurrenceCode = currencyCode,
                    DocumentNr   = data.DocNumberWithoutPrefix.ToString()
                }
            };

            var request = new RestRequest(EXECUTE_POS_CMD, Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", "Bearer " + accessToken);
            request.AddParameter("application/json; charset=utf-8", qActive.ToSerializeJson(), ParameterType.RequestBody);
            // Up to 100 seconds, given in milliseconds as RestSharp expects.
            request.Timeout = 100000;

            // Only the HTTP exchange is checked; the body is logged without going through
            // CheckError.
            if (!SendRequest(request, out string response)) return false;

            AppLogs.Info("Ответ на AUTHORIZE:\n" + response);
            return true;
        }
        #endregion

        #region --- RemoveCard ---
        /// <summary>
        /// Sends REMOVECARD with a prompt text. The answer is not checked, since the caller fails
        /// right after.
        /// </summary>
        private void RemoveCard()
        {
            AppLogs.Info("Запуск: REMOVECARD");

            var qActive = new Base
            {
                Header = new POS.TransLink.Header("REMOVECARD"),
                Params = new Params
                {
                    Text = "Please remove card"
                }
            };

            var request = new RestRequest(EXECUTE_POS_CMD, Method.POST);

            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", "Bearer " + accessToken);
            request.AddParameter("application/json; charset=utf-8", qActive.ToSerializeJson(), ParameterType.RequestBody);
            SendRequest(request, out _);
        }
        #endregion

        #region --- GetLanguage ---
        /// <summary>
        /// Maps the application language setting to the terminal code sent in UNLOCKDEVICE.
        /// </summary>
        private string GetLanguage()
        {
            switch ((LANGUAGE)CurrentSettings_v2.Language)
            {
                case LANGUAGE.ქართული:
                    return "GE";
                case LANGUAGE.Русский:
                    return "RU";
                case LANGUAGE.English:
                    return "EN";
            }

            // Any other setting falls back to GE.
            return "GE";
        }
        #endregion

        #region --- UnlockDevice ---
        /// <summary>
        /// Arms the terminal for one operation. AUTHORIZE sends only the amount, currency and
        /// display fields. Any other operation, such as CREDIT from Refund, also sends the document
        /// number and the current opData.TransactionNumber as RRN.
        /// </summary>
        private bool UnlockDevice(string posOperation = "AUTHORIZE")
        {
            const int kf = 100;

            AppLogs.MessageLog("Запуск: UnlockDevice");

            // Null-conditionals make a missing payment give an amount of 0, because the nullable
            // product goes to Convert.ToInt32(object), which returns 0 for null. With a payment,
            // PaySum 5.5 gives 550.
            var payment = data?.opData?.Payments?.FirstOrDefault(p => p.PayType == 3);
            var opData = new Base
            {
                Header = new POS.TransLink.Header("UNLOCKDEVICE"),
                Params = new Params
                {
                    Amount        = Convert.ToInt32(payment?.PaySum * kf),
                    CurrenceCode  = currencyCode,
                    DocumentNr    = posOperation.Equals("AUTHORIZE") ? null : data?.DocNumberWithoutPrefix.ToString(),
                    RRN           = posOperation.Equals("AUTHORIZE") ? null : data?.opData.TransactionNumber.ToString(),
                    PosOperation  = posOperation,
                    IdleText      = "Waiting",
                    Language      = GetLanguage(),
                    EcrVersion    = "TeltaRexUNO-NoInfo-" + CurrentSettings_v2.SoftwareVersion
                }
            };

            var request   = new RestRequest(EXECUTE_POS_CMD, Method.POST);

            request.AddHeader("Content-Type",  "application/json");
            request.AddHeader("Authorization", "Bearer " + accessToken);
            request.AddParameter("application/json; charset=utf-8", opData.ToSerializeJson(), ParameterType.RequestBody);
            AppLogs.MessageLog("Запрос UnlockDevice: " + opData.ToSerializeJson());

            // Success means HTTP 200 only; the body is logged but not run through CheckError.
            if (!SendRequest(request, out string response)) return false;
            AppLogs.MessageLog("Ответ на UnlockDevice: " + response);
            return true;
        }
        #endregion

        #region --- LockDevice ---
        /// <summary>
        /// Returns the terminal to idle text. Its result is ignored because it only runs from
        /// finally blocks, and the local data shadows the DataTemplate field only inside this
        /// method.
        /// </summary>
        private void LockDevice()
        {
            AppLogs.MessageLog("Запуск: LockDevice");

            var data = new Base
            {
                Header = new POS.TransLink.Header("LOCKDEVICE"),
                Params = new Params
                {
                    IdleText = "LockDevice"
                }
            };

            var request = new RestRequest(EXECUTE_POS_CMD, Method.POST);

            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", "Bearer " + accessToken);
            request.AddParameter("application/json; charset=utf-8", data.ToSerializeJson(), ParameterType.RequestBody);

             SendRequest(request, out _);
        }
        #endregion

        #region --- CloseDoc ---
        /// <summary>
        /// Closes the terminal's document for the current document number, listing the operation id
        /// from the last approved status when there is one. It succeeds only when the reply has
        /// result code OK.
        /// </summary>
        private bool CloseDoc()
        {
            AppLogs.Info("Запуск: CLOSEDOC");

            // закрываем документ
            var doc = new Base
            {
                Header = new POS.TransLink.Header("CLOSEDOC"),
                Params = new Params
                {
                    DocumentNr = data.DocNumberWithoutPrefix.ToString()
                }
            };

            // operationId is empty until an approved ONTRNSTATUS has been seen, and then
            // Operations is left unset.
            if (!string.IsNullOrWhiteSpace(operationId))
            {
                doc.Params.Operations = new List<string> { operationId };
            }

            AppLogs.Info("Запрос к CLOSEDOC:\n" + doc.ToSerializeJson());
            var request = new RestRequest(EXECUTE_POS_CMD, Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", "Bearer " + accessToken);
            request.AddParameter("application/json; charset=utf-8", doc.ToSerializeJson(), ParameterType.RequestBody);
            if (!SendRequest(request, out string response)) return false;

            AppLogs.Info("Ответ на CLOSEDOC:\n" + response);
            return CheckError(response);
        }
        #endregion

        #region --- PrintTotals ---
        /// <summary>
        /// Requests the totals printout. The receipt itself arrives later as an ONPRINT event, so
        /// both callers follow this with GetEvent.
        /// </summary>
        private bool PrintTotals()
        {
            AppLogs.MessageLog("Запуск: PrintTotals");

            var data = new Base
            {
                Header = new POS.TransLink.Header("PRINTTOTALS"),
                Params = new Params
                {
                    OperatorId   = string.Empty,
                    OperatorName = string.Empty
                }
            };

            var request = new RestRequest(EXECUTE_POS_CMD, Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", "Bearer " + accessToken);
            request.AddParameter("application/json; charset=utf-8", data.ToSerializeJson(), ParameterType.RequestBody);
            AppLogs.MessageLog("Запрос PrintTotals: " + data.ToSerializeJson());

            if (!SendRequest(request, out string response)) return false;
            AppLogs.MessageLog("Ответ на PrintTotals:\n" + response);

            return CheckError(response);
        }
        #endregion

        #region --- CheckError ---
        /// <summary>
        /// Reads the result code from a reply in one of two shapes: at the top level, or, when that
        /// is absent, nested under the TypeResult of an event.
        /// </summary>
        private bool CheckError(string content)
        {
            if (string.IsNullOrWhiteSpace(content))
            {
                // An empty or whitespace body is reported as an unidentified error with the text
                // Нет данных.
                data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, "Нет данных");
                return false;
            }

            AppLogs.MessageLog("CheckError: " + content);
            var resp = content.ToDeSerializeJson<TypeResult>();
            string errCode, errMess;

            if (resp.ResultCode == null)
            {
                var result = content.ToDeSerializeJson<Event>();
                errCode = result.TypeResult.ResultCode;
                errMess = result.TypeResult.ResultMessage;
            }
            else
            {
                errCode = resp.ResultCode;
                errMess = resp.ResultMessage;
            }


            // Anything other than exactly OK fails and puts the terminal's message into
            // data.Response, so a lower-case ok also fails.
            if (errCode != "OK")
            {
                data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, errMess);
                return false;
            }

            return true;
        }
        #endregion

        #region --- SendRequest ---
        /// <summary>
        /// Single place that runs requests on the shared client. Only HTTP 200 counts as success
        /// and yields the body. Every other outcome returns false with empty content and, except
        /// for exceptions, a message in data.Response.
        /// </summary>
        private bool SendRequest(RestRequest request, out string content)
        {
            content = string.Empty;

            try
            {
                var response = client.Execute(request);

                if (response == null)
                {
                    data.Response = AppLogs.MessageLog(device.Name + ". Невозможно продолжить работу с устройством. Ответ от устройства не получен.", ELogStatus.Warning, false);
                    return false;
                }

                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                        content = response.Content;
                        return true;

                    default:
                        // RestSharp reports status 0 when no HTTP response was received, and this
                        // is reported as a missing connection to the terminal.
                        if (response.StatusCode == 0)
                        {
                            data.Response = string.Format("{0}. Отсутствует соединение с терминалом.", device.Name);
                            return false;
                        }
                        data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, string.Format("{0} ({1})", response.StatusCode, response.Content));
                        return false;
                }

            }
            catch (Exception exc)
            {
                // Exceptions are only logged; data.Response is not changed here.
                AppLogs.MessageLog(exc, "Method [TransLinkIQ.SendRequest]");
                return false;
            }
        }
        #endregion

        #endregion


    }
}
