/*
 * Drives a Soft-kassa fiscal device over HTTP by posting JSON messages to its tsrv endpoint and
 * writing receipt numbers, signatures, report totals or error text back into the shared data
 * template. Each printing or report operation first runs Connection (open or reuse a session, take
 * the first available token, authorize with the device PIN), then its own device requests, and
 * clears the session after success or after any step that fails past Connection. The session id
 * lives in a static field, so every instance in the process shares it until ClearSession succeeds
 * or the device reports it invalid. SendRequest is the single transport point; it turns HTTP
 * failures and device error replies into false, and CheckError maps known device error names to
 * user messages and, for some, to recovery requests.
 */
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using static LormeVan.BusinesLogic.AppLogs;
using LormeVan.DeviceManager.SoftKassaCommon;
using Item = LormeVan.DeviceManager.SoftKassaCommon.Item;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Драйвер устройст Soft-kassa
    /// </summary>
    public class SoftKassa : IDisposable
    {
        #region Константы
        /// <summary>
        /// Service names passed to the Message constructor; each request pairs one of them with a
        /// command name in Headers, for example ik.service.token.shift with open_shift, close_shift
        /// and get_x_report.
        /// </summary>
        private const string IkServiceApp = "ik.service.app";
        private const string IkServiceToken = "ik.service.token";
        private const string IkServiceTokenAuthority = "ik.service.token.authority";
        private const string IkServiceTokenShift = "ik.service.token.shift";
        private const string IkServiceTokenDeposit = "ik.service.token.deposit";
        private const string IkServiceTokenWithdraw = "ik.service.token.withdraw";
        private const string IkServiceTokenSalesRetail = "ik.service.token.sales.retail";
        private const string IkServiceTokenMoneyback = "ik.service.token.moneyback";
        #endregion

        #region Перечисления
        /// <summary>
        /// CheckError matches Error.Name against these members with Enum.TryParse without
        /// ignoreCase, so each member must be spelled exactly as the device reports it. Names that
        /// do not parse fall through to the generic error message.
        /// </summary>
        private enum ErrorFP
        {
            None,
            SM_SESSION_EXISTS,
            SM_INVALID_SESSION,
            TIN_CODE_LEN,
            AVQFR_BAD_KEY_AUTH_DATA,
            AVQFR_SESSION_ALREADY_AUTHORIZED,
            AVQFR_SHIFT_IS_CLOSED,
            AVQFR_SHIFT_IS_PENDING,
            AVQFR_NEGATIVE_SHIFT_BALANCE,
            TIN_NOT_ENOUGH_MONEY,
        }
        #endregion

        #region Поля
        /// <summary>
        /// Device settings used for the base address, the PIN (Password), the print type and the
        /// name prefix of every log line.
        /// </summary>
        private Devices_v2 device;
        /// <summary>
        /// Shared in-and-out template: operations read items, payments and sums from it and write
        /// Response, ReceiptNumber, SignUTM and Receipts back into it.
        /// </summary>
        private Scripts.DataTemplate data;
        private RestClient client;
        /// <summary>
        /// First token returned by GetTokens; its Serial goes into the Token header of every later
        /// command, so GetTokens must run before any of them.
        /// </summary>
        private TokenInformation tokenSKO;
        /// <summary>
        /// Set once in the constructor and passed to MessageLog with user-facing messages.
        /// </summary>
        private bool isOpenMsgBox;
        /// <summary>
        /// Set at the start of each public operation; GetTokenState and CheckError read it to
        /// choose error texts and to decide whether an over-24-hour shift still lets the operation
        /// run.
        /// </summary>
        private EventType eventType;
        private string cashier;
        private readonly MethodsFiscalPrint methodsFiscal;
        /// <summary>
        /// Static, so it is shared by all instances: InitSession skips the init_session request
        /// while it holds a value, and only a confirmed clear_session or an SM_INVALID_SESSION
        /// reply resets it to null.
        /// </summary>
        private static string sessionGuid;
        private bool disposed = false;
        /// <summary>
        /// Guards the re-initialisation in CheckError against recursion: InitSession calls
        /// SendRequest, which can call CheckError again. It is false while the nested InitSession
        /// runs and is set back to true only when a new session id was obtained.
        /// </summary>
        private bool isRestart = true;
        #endregion

        #region Конструктор
        /// <summary>
        /// Конструктор для взаимодействия с устройством
        /// </summary>
        /// <param name="device">Устройство на которое будет посылаться команда</param>
        /// <param name="data">Данные для печати</param>
        public SoftKassa(Devices_v2 device, Scripts.DataTemplate data)
        {
            this.device = device;
            this.data = data;
            // True when the template arrives with no Response text.
            isOpenMsgBox = string.IsNullOrEmpty(data.Response);
            // The cashier name sent to the device is capped at 16 characters; a 20-character user
            // name keeps only its first 16.
            cashier = data.User.Length > 16 ? data.User.Substring(0, 16) : data.User;
            methodsFiscal = new MethodsFiscalPrint(data);
            client = new RestClient("http://" + device.IPPort);
        }
        #endregion

        #region Методы

        #region Методы взаимодействия с ККТ

        /// <summary>
        /// Метод печати чека
        /// </summary>
        /// <param name="ePrintTypeCode">Тип печати чека</param>
        public bool Print(EPrintTypeCode? ePrintTypeCode = null)
        {
            // With no argument, the device's configured PrintType is cast to the print type code.
            ePrintTypeCode = ePrintTypeCode ?? (EPrintTypeCode)device.PrintType;
            // Routing: a Service print type or a PaymentsView operation goes to Sale, every other
            // combination goes to RefundSale.
            return (ePrintTypeCode == EPrintTypeCode.Service || (data.opData.OperType == ECodeOperationType.PaymentsView)
                ? Sale((EPrintTypeCode)ePrintTypeCode)
                : RefundSale((EPrintTypeCode)ePrintTypeCode));
        }

        /// <summary>
        /// Процедура печати чека продажи
        /// </summary>
        private bool Sale(EPrintTypeCode ePrintTypeCode)
        {
            // Standart means GetTokenState rejects an open shift older than 24 hours and
            // CheckError uses the plain "not enough cash" text.
            eventType = EventType.Standart;

            // Connection already clears the session when token retrieval or authorization fails,
            // and no session exists when InitSession fails, so this path returns without
            // ClearSession.
            if (!Connection())
                return false;

            // A null shiftState with a true result means the shift is closed; false means the
            // request failed or the shift is over 24 hours old.
            if (GetTokenState(out ShiftState shiftState) == false)
            {
                ClearSession();
                return false;
            }

            // Short-circuit: OpenShift is sent only when the device reported no open shift.
            if (shiftState == null && OpenShift() == false)
            {
                ClearSession();
                return false;
            }

            // CreateSale returns true without any request when there are no print items, so an
            // empty receipt counts as success and leaves ReceiptNumber unchanged.
            if (CreateSale() == false)
            {
                ClearSession();
                return false;
            }

            // The session is cleared after success as well, so the next operation starts from
            // init_session; if clear_session fails, sessionGuid stays set and the next InitSession
            // reuses it.
            ClearSession();
            return true;
        }

        /// <summary>
        /// Процедура печати чека возврата
        /// </summary>
        private bool RefundSale(EPrintTypeCode ePrintTypeCode)
        {
            // Same sequence as Sale, with the refund request in place of the sale request.
            eventType = EventType.Standart;

            if (!Connection())
                return false;

            if (GetTokenState(out ShiftState shiftState) == false)
            {
                ClearSession();
                return false;
            }

            if (shiftState == null && !OpenShift())
            {
                ClearSession();
                return false;
            }

            // CreateMoneyBack fails when more than one item is to be returned or when the item is
            // marked not to print.
            if (CreateMoneyBack() == false)
            {
                ClearSession();
                return false;
            }

            ClearSession();
            return true;
        }


        /// <summary>
        /// Процедура открытия денежного ящика
        /// </summary>
        public void OpenDrawer()
        {

        }

        /// <summary>
        /// Процедура печати чека предоплаты (зачёт денежного залога)
        /// </summary>
        public bool Prepayment()
        {
            // Same sequence as Sale; the receipt built by CreatePrepayment has one advance item
            // whose price is the sum of the payments.
            eventType = EventType.Standart;

            if (!Connection())
                return false;

            if (GetTokenState(out ShiftState shiftState) == false)
            {
                ClearSession();
                return false;
            }

            if (shiftState == null && !OpenShift())
            {
                ClearSession();
                return false;
            }

            if (CreatePrepayment() == false)
            {
                ClearSession();
                return false;
            }

            ClearSession();
            return true;
        }

        /// <summary>
        /// Процедура печати чеков операций из стека денежных операций
        /// (внесение/изъятие денег)
        /// </summary>
        public bool MoneyInOut()
        {
            // MoneyInOut lets GetTokenState accept a shift older than 24 hours and makes
            // CheckError report a negative balance as not enough cash to withdraw.
            eventType = EventType.MoneyInOut;
            if (!Connection())
                return false;

            if (GetTokenState(out ShiftState shiftState) == false)
            {
                ClearSession();
                return false;
            }

            if (shiftState == null && !OpenShift())
            {
                ClearSession();
                return false;
            }

            // The sign of the amount selects the request: positive sends a deposit, zero or
            // negative sends a withdrawal. Both send Math.Abs of the amount, so -150 becomes a
            // withdrawal of "150.00" and 0 a withdrawal of "0.00".
            if (data.SumMoneyInOut > 0)
            {
                if (CreateDeposit() == false)
                {
                    ClearSession();
                    return false;
                }
            }
            else
            {
                if (CreateWithdraw() == false)
                {
                    ClearSession();
                    return false;
                }
            }

            ClearSession();
            return true;
        }

        /// <summary>
        /// Процедура печати отчётов по счётчикам
        /// </summary>
        public bool PrintReport(EReceiptType receiptType)
        {
            // Only X and Z reports are handled; any other receipt type returns false without
            // contacting the device.
            switch (receiptType)
            {
                case EReceiptType.ReportX: return ReportX();
                case EReceiptType.ReportZ: return ReportZ();
            }

            return false;
        }

        /// <summary>
        /// Кассовый отчет без гашения
        /// </summary>
        private bool ReportX()
        {
            // No shift-state check is made here; when the shift is closed the device reply
            // AVQFR_SHIFT_IS_CLOSED reaches CheckError, which for report events sets an error
            // message instead of opening a shift.
            eventType = EventType.ReportX;
            if (!Connection())
                return false;

            if (GetReportX() == false)
            {
                ClearSession();
                return false;
            }

            ClearSession();
            return true;
        }

        /// <summary>
        /// Кассовый отчет с гашением
        /// </summary>
        /// <returns></returns>
        private bool ReportZ()
        {
            // CloseShift both closes the shift and fills the report totals from the reply.
            eventType = EventType.ReportZ;
            if (!Connection())
                return false;

            if (CloseShift() == false)
            {
                ClearSession();
                return false;
            }

            ClearSession();
            return true;
        }

        #region Подключение

        /// <summary>
        /// The order is required: get_tokens needs the session id from InitSession, and authorize
        /// needs both the session id and the token serial from GetTokens.
        /// </summary>
        private bool Connection()
        {
            if (InitSession() == false)
                return false;

            if (GetTokens() == false)
            {
                ClearSession();
                return false;
            }

            if (Authorize() == false)
            {
                ClearSession();
                return false;
            }

            return true;
        }

        #region Методы SoftKassa

        /// <summary>
        /// Posts one JSON message and reports success only for HTTP 200 or 201 whose reply is not a
        /// device error, or whose error CheckError accepts. content holds the reply body for any
        /// 200/201 response, including one that ends in false.
        /// </summary>
        private bool SendRequest(string jsonToSend, out string content)
        {
            content = string.Empty;
            try
            {
                // Logs the target host before every request.
                MessageLog(client.BaseHost, ELogStatus.Information, false);
                var request = new RestRequest("tsrv", Method.POST);
                // The JSON is sent as the raw request body with content type application/json.
                request.AddParameter("application/json", jsonToSend, ParameterType.RequestBody);
                request.RequestFormat = DataFormat.Json;
                IRestResponse response = client.Execute(request);
                if (response == null)
                {
                    data.Response = MessageLog(device.Name + ". Невозможно продолжить работу с устройством.", ELogStatus.Error, isOpenMsgBox);
                    MessageLog($@"{device.Name}. Ответ от устройства: {response.StatusCode}", ELogStatus.Error, false);
                    return false;
                }

                // Only 200 and 201 proceed; a status of 0 means no HTTP response was received at
                // all and gets the "no connection" message, any other status logs the body too.
                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                    case HttpStatusCode.Created:
                        content = response.Content;
                        break;
                    case 0:
                        data.Response = MessageLog(device.Name + ". Нет соединения с устройством.", ELogStatus.Error, isOpenMsgBox);
                        MessageLog($@"{device.Name}. Ответ от устройства: {response.StatusCode}", ELogStatus.Error, false);
                        return false;
                    default:
                        data.Response = MessageLog(device.Name + ". Невозможно продолжить работу с устройством.", ELogStatus.Error, isOpenMsgBox);
                        MessageLog($"{device.Name}. Ответ от устройства: {response.StatusCode}\n{response.Content}", ELogStatus.Error, false);
                        return false;
                }

                // Every reply is a Message envelope; a Type of "error", compared
                // case-insensitively, means Data holds an Error object.
                var message = JsonConvert.DeserializeObject<Message>(content);
                if (message.Type.ToLower() == "error")
                {
                    Error error = message.Data.ToObject<Error>();
                    // When CheckError accepts the error (already authorized, or a closed shift it
                    // reopened), this method returns true and content still holds the error reply.
                    if (!CheckError(error))
                        return false;
                }

                return true;
            }
            catch (Exception e)
            {
                // Any exception, from the network, the JSON parser or a reply without Type, is
                // logged and turned into false.
                MessageLog(e, @"Method [SoftCassa.SendRequest]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Метод запускающий сессию
        /// </summary>
        private bool InitSession()
        {
            try
            {
                // An id left over from an earlier instance or a failed clear_session is reused
                // without asking the device.
                if (!string.IsNullOrWhiteSpace(sessionGuid))
                    return true;

                MessageLog(device.Name + ". Начата инициализация сессии", ELogStatus.Information);
                // init_session is sent without a session id in the headers.
                string jsonToSend = JsonConvert.SerializeObject(new Message(IkServiceApp)
                {
                    Headers = new Headers("init_session")
                });

                if (SendRequest(jsonToSend, out string json) == false)
                    return false;

                Message message = JsonConvert.DeserializeObject<Message>(json);
                // The new session id is whatever Data holds, taken as its string form.
                sessionGuid = message.Data.ToString();
                MessageLog(device.Name + ". Инициализация сессии [" + sessionGuid + "] выполнена.", ELogStatus.Information);
                return true;
            }
            catch (Exception e)
            {
                MessageLog(e, @"Method [SoftKassa.InitSession]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Метод закрывает сессию
        /// </summary>
        private bool ClearSession()
        {
            try
            {
                // With no session id there is nothing to close, and this counts as success.
                if (string.IsNullOrWhiteSpace(sessionGuid))
                    return true;

                MessageLog(device.Name + ". Начато завершение активной сессии", ELogStatus.Information);
                // clear_session carries the id in Data; its headers are built without a session
                // argument.
                string jsonToSend = JsonConvert.SerializeObject(new Message(IkServiceApp)
                {
                    Data = sessionGuid,
                    Headers = new Headers("clear_session")
                });

                if (SendRequest(jsonToSend, out string json) == false)
                    return false;

                Message message = JsonConvert.DeserializeObject<Message>(json);
                // Only a "send" reply confirms the close; otherwise sessionGuid is kept.
                if (message.Type.ToLower() != "send")
                {
                    MessageLog(device.Name + ". Не удалось завершить (" + message.Type + ") сессию [" + sessionGuid + "].", ELogStatus.Information);
                    return false;
                }
                MessageLog(device.Name + ". Завершена сессия [" + sessionGuid + "].", ELogStatus.Information);
                // Reset only after confirmation, so InitSession asks for a new session next time.
                sessionGuid = null;
                return true;
            }
            catch (Exception e)
            {
                MessageLog(e, @"Method [SoftKassa.ClearSession]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Метод получения информации о доступных СКО
        /// </summary>
        bool GetTokens()
        {
            try
            {
                MessageLog(device.Name + ". Начато получение информации о доступных СКО", ELogStatus.Information);
                // Data in the reply must be a JSON array of tokens; any other shape throws at the
                // cast and ends in the catch block.
                string jsonToSend = JsonConvert.SerializeObject(new Message(IkServiceToken)
                {
                    Headers = new Headers("get_tokens", sessionGuid)
                });

                if (SendRequest(jsonToSend, out string json) == false)
                    return false;

                Message message = JsonConvert.DeserializeObject<Message>(json);
                // An empty token list stops the connection with a user message and the raw reply
                // in the log.
                if (((JArray)message.Data).Count == 0)
                {
                    data.Response = MessageLog(device.Name + ". Не удалось получить доступные СКО. Пожалуйста свяжитесь со специалистом.", ELogStatus.Error, isOpenMsgBox);
                    MessageLog(json, ELogStatus.Information);
                    return false;
                }
                // Only the first token in the list is used, whatever the others are.
                tokenSKO = ((JArray)message.Data)[0].ToObject<TokenInformation>();
                MessageLog($"{device.Name}. Получена информация по СКО ({tokenSKO.DeviceId})", ELogStatus.Information);
                return true;
            }
            catch (Exception e)
            {
                MessageLog(e, @"Method [SoftKassa.GetTokens]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Метод авторизации в СКО
        /// </summary>
        private bool Authorize()
        {
            try
            {
                MessageLog(device.Name + ". Начата авторизация в СКО", ELogStatus.Information);
                // The PIN comes from device.Password; when a reused session is already authorized,
                // CheckError accepts AVQFR_SESSION_ALREADY_AUTHORIZED and this step still
                // succeeds.
                string jsonToSend = JsonConvert.SerializeObject(new Message(IkServiceTokenAuthority)
                {
                    Headers = new Headers("authorize", sessionGuid)
                    {
                        Token = tokenSKO.Serial
                    },
                    Data = new Common
                    {
                        PIN = device.Password
                    }
                });

                if (SendRequest(jsonToSend, out string json) == false)
                    return false;

                MessageLog(device.Name + ". Выполнена авторизация в СКО", ELogStatus.Information);
                return true;
            }
            catch (Exception e)
            {
                MessageLog(e, @"Method [SoftKassa.Authorize]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Метод получения состояния СКО
        /// </summary>
        bool GetTokenState(out ShiftState shiftState)
        {
            // Null on every failure path, so callers must check the result before reading it.
            shiftState = null;
            try
            {
                MessageLog(device.Name + ". Начата получение состояния СКО", ELogStatus.Information);
                string jsonToSend = JsonConvert.SerializeObject(new Message(IkServiceToken)
                {
                    Headers = new Headers("get_token_state", sessionGuid)
                    {
                        Token = tokenSKO.Serial
                    },
                    Data = new Common
                    {
                        PIN = device.Password
                    }
                });

                if (SendRequest(jsonToSend, out string json) == false)
                    return false;

                Message message = JsonConvert.DeserializeObject<Message>(json);
                // Data is read as State; a missing ShiftState means the shift is closed.
                State state = message.Data.ToObject<State>();
                shiftState = state.ShiftState;
                // A closed shift is not an error; the caller opens a new one.
                if (shiftState == null)
                {
                    MessageLog(device.Name + ". Получена информация о состоянии СКО. Смена закрыта.", ELogStatus.Information);
                    return true;
                }
                // Shift age is local time minus ShiftOpenDate; a shift opened 25 hours ago gives
                // 25 total hours and fails this check.
                TimeSpan ts = DateTime.Now - shiftState.ShiftOpenDate;
                if (ts.TotalHours >= 24)
                {
                    MessageLog(device.Name + ". Получена информация о состоянии СКО. Смена превысила 24 часа.", ELogStatus.Information);
                    // Cash deposits and withdrawals may still run in an over-24-hour shift; sales,
                    // refunds and prepayments stop here.
                    if (eventType == EventType.MoneyInOut)
                        return true;

                    // This message is logged without the message-box flag, while Response still
                    // carries it back to the caller.
                    data.Response = MessageLog(device.Name + ". Смена превысила 24 часа. Cнимите Z отчёт и повторите операцию.", ELogStatus.Error, false);
                    return false;
                }

                MessageLog(device.Name + ". Получена информация о состоянии СКО. Смена открыта.", ELogStatus.Information);
                return true;
            }
            catch (Exception e)
            {
                // Unlike the other request methods, an exception here also sets a user-facing
                // Response.
                data.Response = MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, device.Name),
                    ELogStatus.Error, isOpenMsgBox);
                MessageLog(e, @"Method [SoftKassa.GetTokenState]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Метод открытия смены СКО
        /// </summary>
        bool OpenShift()
        {
            try
            {
                MessageLog(device.Name + ". Начато открытие смены", ELogStatus.Information);
                // open_shift sends only the session and token; no cashier is attached.
                string jsonToSend = JsonConvert.SerializeObject(new Message(IkServiceTokenShift)
                {
                    Headers = new Headers("open_shift", sessionGuid)
                    {
                        Token = tokenSKO.Serial
                    }
                });

                if (SendRequest(jsonToSend, out string json) == false)
                    return false;

                Message message = JsonConvert.DeserializeObject<Message>(json);
                // Only a "send" reply type counts as an opened shift.
                if (message.Type.ToLower() != "send")
                {
                    data.Response = MessageLog(device.Name + ". Не удалось открыть смену.", ELogStatus.Error, isOpenMsgBox);
                    return false;
                }
                MessageLog(device.Name + ". Выполнено открытие смены", ELogStatus.Information);
                return true;
            }
            catch (Exception e)
            {
                MessageLog(e, @"Method [SoftKassa.OpenShift]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Метод закрытия смены СКО
        /// </summary>
        bool CloseShift()
        {
            try
            {
                MessageLog(device.Name + ". Начато закрытие смены", ELogStatus.Information);
                // close_shift carries the cashier; PrinterDummy is sent as an empty string.
                string jsonToSend = JsonConvert.SerializeObject(new Message(IkServiceTokenShift)
                {
                    Headers = new Headers("close_shift", sessionGuid)
                    {
                        Token = tokenSKO.Serial,
                        PrinterDummy = string.Empty
                    },
                    Data = new Common
                    {
                        Cashier = cashier
                    }
                });

                // On failure json is empty unless the device replied 200/201 with an error that
                // CheckError rejected.
                if (SendRequest(jsonToSend, out string json) == false)
                {
                    MessageLog(json, ELogStatus.Information);
                    return false;
                }

                Message message = JsonConvert.DeserializeObject<Message>(json);
                Message message2 = JsonConvert.DeserializeObject<Message>(json);
                // The reply Data is read as a Report; an empty Counters list gets one default
                // Counter so counters[0] exists for PreparingReceiptReport.
                List<Counter> counters = ((Report)message2.Data.ToObject<Report>()).Counters;
                if (counters.Count == 0)
                    counters.Add(new Counter());
                PreparingReceiptReport(counters[0]);
                // The report number and Uid go into ReceiptNumber and SignUTM, the same fields a
                // sale receipt fills.
                data.ReceiptNumber = ((Report)message.Data.ToObject<Report>()).Number;
                data.SignUTM = ((Report)message.Data.ToObject<Report>()).Uid;
                MessageLog(device.Name + $". Получены данные по Z отчёту.\n" + json, ELogStatus.Information);
                return true;
            }
            catch (Exception e)
            {
                data.Response = MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, device.Name),
                    ELogStatus.Error, isOpenMsgBox);
                MessageLog(e, @"Method [SoftKassa.CloseShift]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Получение X отчёта
        /// </summary>
        bool GetReportX()
        {
            try
            {
                // get_x_report runs in the current shift and, unlike close_shift, sends no
                // cashier.
                string jsonToSend = JsonConvert.SerializeObject(new Message(IkServiceTokenShift)
                {
                    Headers = new Headers("get_x_report", sessionGuid)
                    {
                        Token = tokenSKO.Serial
                    }
                });

                if (SendRequest(jsonToSend, out string json) == false)
                    return false;

                Message message = JsonConvert.DeserializeObject<Message>(json);
                // Counters are handled as in CloseShift: an empty list gets one default Counter.
                List<Counter> counters = ((Report)message.Data.ToObject<Report>()).Counters;
                if (counters.Count == 0)
                    counters.Add(new Counter());
                PreparingReceiptReport(counters[0]);
                data.ReceiptNumber = ((Report)message.Data.ToObject<Report>()).Number;
                data.SignUTM = ((Report)message.Data.ToObject<Report>()).Uid;
                MessageLog(device.Name + $". Получены данные по X отчёту.\n" + json, ELogStatus.Information);
                return true;
            }
            catch (Exception e)
            {
                data.Response = MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, device.Name),
                    ELogStatus.Error, isOpenMsgBox);
                MessageLog(e, @"Method [SoftKassa.GetReportX]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Copies the first counter set of an X or Z report into data.Receipts. Each string passes
        /// through ConvertString.ChangeSeparator and then decimal.TryParse with the current
        /// culture; any value TryParse rejects becomes 0 with no error.
        /// </summary>
        private void PreparingReceiptReport(Counter counter)
        {
            decimal.TryParse(ConvertString.ChangeSeparator(counter.SalesSum), out decimal TotalSale);
            decimal.TryParse(ConvertString.ChangeSeparator(counter.DepositsSum), out decimal TotalMoneyIn);
            decimal.TryParse(ConvertString.ChangeSeparator(counter.WithdrawsSum), out decimal TotalMoneyOut);

            decimal.TryParse(ConvertString.ChangeSeparator(counter.SalesCashSum), out decimal salesCashSum);
            decimal.TryParse(ConvertString.ChangeSeparator(counter.SalesCashlessSum), out decimal salesCashlessSum);
            decimal.TryParse(ConvertString.ChangeSeparator(counter.SalesOtherSum), out decimal salesOtherSum);

            // The refund total is parsed separately from its cash, cashless and other parts; no
            // check is made that the parts add up to the total.
            decimal.TryParse(ConvertString.ChangeSeparator(counter.MoneyBacksSum), out decimal TotalRefund);

            decimal.TryParse(ConvertString.ChangeSeparator(counter.MoneyBacksCashSum), out decimal refundCashSum);
            decimal.TryParse(ConvertString.ChangeSeparator(counter.MoneyBacksCashlessSum), out decimal refundCashlessSum);
            decimal.TryParse(ConvertString.ChangeSeparator(counter.MoneyBacksOtherSum), out decimal refundOtherSum);

            // PayType codes here are 1 for cash, 3 for cashless and 0 for other. In the other
            // direction PaidMode maps 1 to "cash", 3 to "cashless" and 0 to "other".
            data.Receipts = new Receipts
            {
                TotalSale = TotalSale,
                TotalMoneyIn = TotalMoneyIn,
                TotalMoneyOut = TotalMoneyOut,
                TotalSalePayments = new List<Payment_v2>
                {
                    new Payment_v2 { PaySum = salesCashSum, PayType = 1 },
                    new Payment_v2 { PaySum = salesCashlessSum, PayType = 3 },
                    new Payment_v2 { PaySum = salesOtherSum, PayType = 0 }
                },
                TotalRefund = TotalRefund,
                TotalRefundPayments = new List<Payment_v2>
                {
                    new Payment_v2 { PaySum = refundCashSum, PayType = 1 },
                    new Payment_v2 { PaySum = refundCashlessSum, PayType = 3 },
                    new Payment_v2 { PaySum = refundOtherSum, PayType = 0 }
                }
            };
        }

        /// <summary>
        /// Метод создаёт чек внесения
        /// </summary>
        private bool CreateDeposit()
        {
            try
            {
                MessageLog(device.Name + ". Начата операция внесение", ELogStatus.Information);
                // A cash deposit with the cashier name in its header; the amount is always sent as
                // a positive value.
                string jsonToSend = JsonConvert.SerializeObject(new Message(IkServiceTokenDeposit)
                {
                    Headers = new Headers("create_deposit", sessionGuid)
                    {
                        Token = tokenSKO.Serial,
                        PrinterDummy = string.Empty
                    },
                    Data = new Common
                    {
                        SumChequeData = new SumChequeData()
                        {
                            Header = new SoftKassaCommon.Header { Cashier = cashier },
                            Sum = $"{Math.Abs(data.SumMoneyInOut):0.00}"
                        }
                    }
                });

                // The whole outgoing deposit request is logged before it is sent.
                MessageLog(jsonToSend, ELogStatus.Information);

                if (SendRequest(jsonToSend, out string json) == false)
                    return false;

                Message message = JsonConvert.DeserializeObject<Message>(json);
                // Number and Uid from the reply header become the receipt number and signature in
                // the template.
                data.ReceiptNumber = message.Data.ToObject<Common>().Header.Number;
                data.SignUTM = message.Data.ToObject<Common>().Header.Uid;
                // The success text is shown with the message-box flag and prints the signed
                // amount.
                MessageLog($"{device.Name}. Операция внесения на сумму {data.SumMoneyInOut:0.00} выполнена успешно.", ELogStatus.Information, isOpenMsgBox);
                return true;
            }
            catch (Exception e)
            {
                MessageLog(e, @"Method [SoftKassa.CreateDeposit]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Метод создаёт чек изъятия
        /// </summary>
        private bool CreateWithdraw()
        {
            try
            {
                // Built like CreateDeposit with the withdraw service and command; unlike the
                // deposit, the request is not logged.
                string jsonToSend = JsonConvert.SerializeObject(new Message(IkServiceTokenWithdraw)
                {
                    Headers = new Headers("create_withdraw", sessionGuid)
                    {
                        Token = tokenSKO.Serial,
                        PrinterDummy = string.Empty
                    },
                    Data = new Common
                    {
                        SumChequeData = new SumChequeData()
                        {
                            Header = new SoftKassaCommon.Header { Cashier = cashier },
                            Sum = $"{Math.Abs(data.SumMoneyInOut):0.00}"
                        }
                    }
                });

                if (SendRequest(jsonToSend, out string json) == false)
                    return false;

                Message message = JsonConvert.DeserializeObject<Message>(json);
                data.ReceiptNumber = message.Data.ToObject<Common>().Header.Number;
                data.SignUTM = message.Data.ToObject<Common>().Header.Uid;
                MessageLog($"{device.Name}. Операция изъятия на сумму {data.SumMoneyInOut:0.00} выполнена успешно.", ELogStatus.Information, isOpenMsgBox);
                return true;
            }
            catch (Exception e)
            {
                MessageLog(e, @"Method [SoftKassa.CreateWithdraw]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Метод создаёт чек
        /// </summary>
        private bool CreateSale()
        {
            try
            {
                // The sale message is built in steps, because Data stays unset when there is
                // nothing to print.
                Message jsonObject = new Message(IkServiceTokenSalesRetail)
                {
                    Headers = new Headers("create_sale", sessionGuid)
                    {
                        Token = tokenSKO.Serial,
                        PrinterDummy = string.Empty
                    }
                };

                // Returns before any request; the caller treats this as a printed receipt.
                if (data.opData.PrintItems.Count == 0)
                {
                    return true;
                }
                jsonObject.Data = new SaleRequest();
                jsonObject.Data.Sale = new Sale();
                jsonObject.Data.Sale.Header = new SoftKassaCommon.Header { Cashier = cashier };
                // The client address is sent as the email header only when it is non-blank and
                // contains "@".
                if (!string.IsNullOrWhiteSpace(data.ClientAddress) && data.ClientAddress.Contains("@"))
                    jsonObject.Headers.Emails = data.ClientAddress;

                // Items flagged IsNotPrint are left off the receipt while the rest are sent.
                foreach (ReceiptPrintItem item in data.GetReceiptPrintItems(true))
                {
                    if (item.IsNotPrint)
                        continue;
                    // Names longer than 128 characters are cut to their first 128.
                    var name = item.PrintName.Length > 128 ? item.PrintName.Substring(0, 128) : item.PrintName.ToString();
                    // A non-numeric goods code leaves i at 0.
                    long.TryParse(item.Good.Code, out long i);
                    // Price and quantity are fixed-format strings: a price of 12.5 becomes "12.50"
                    // and a quantity of 2.5 becomes "2.500". Discount per item is always "0.00".
                    Item packet = new Item
                    {
                        Price = $"{item.PriceOut:0.00}",
                        Quantity = $"{item.Quantity:0.000}",
                        Name = device.PrintType == 2 ? "Товар_1" : name,
                        TaxRate = GetVatGroup(item.VatGroupCode),
                        Discount = "0.00",
                    };

                    // A marked item sends its mark value as UKZ in Code.Scan; an unmarked item
                    // sends the numeric goods code through ItemCode(i, 0).
                    if (item.ItemMark != null)
                    {
                        packet.Code = new ItemCode
                        {
                            Scan = new List<Scan>()
                        };
                        packet.Code.Scan.Add(new Scan
                        {
                            UKZ = item.ItemMark.Value
                        });
                    }
                    else
                    {
                        packet.Code = new ItemCode(i, 0);
                    }
                    jsonObject.Data.Sale.Items.Add(packet);
                }

                // Zero-amount payments are skipped; the others are mapped through PaidMode.
                foreach (Payment_v2 pay in data.opData.Payments)
                {
                    if (pay.PaySum == 0)
                        continue;
                    var payment = new Payment
                    {
                        PaymentType = PaidMode(pay.PayType),
                        Value = $"{pay.PaySum:0.00}"
                    };

                    jsonObject.Data.Sale.Payments.Add(payment);
                }

                // The rounding amount from methodsFiscal.GetRoundSum goes into the cheque discount
                // only when positive: 0.37 gives "0.37", while 0 or -0.20 gives "0.00".
                decimal roundSum = (decimal)methodsFiscal.GetRoundSum(data.TotalSum, data);
                jsonObject.Data.Sale.ChequeDiscount = roundSum > 0 ? $"{roundSum:0.00}" : "0.00";

                string jsonToSend = JsonConvert.SerializeObject(jsonObject);

                if (SendRequest(jsonToSend, out string json) == false)
                    return false;

                Message message = JsonConvert.DeserializeObject<Message>(json);
                // The reply Data is read as a Sale, and its header number is converted to int for
                // ReceiptNumber.
                data.ReceiptNumber = Convert.ToInt32(((Sale)message.Data.ToObject<Sale>()).Header.Number);
                data.SignUTM = ((Sale)message.Data.ToObject<Sale>()).Header.Uid;

                MessageLog($"{device.Name}. Чек No:{data.ReceiptNumber} Успешно распечатан.", ELogStatus.Information, false);
                return true;
            }
            catch (Exception e)
            {
                data.Response = MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, device.Name),
                    ELogStatus.Error, isOpenMsgBox);
                MessageLog(e, @"Method [SoftCassa.CreateSale]", ELogStatus.Information);
                return false;
            }
        }

        private bool CreatePrepayment()
        {
            try
            {
                // Uses the same create_sale command as CreateSale, but Data is set at once because
                // the receipt always has its one advance item.
                var jsonObject = new Message(IkServiceTokenSalesRetail)
                {
                    Headers = new Headers("create_sale", sessionGuid)
                    {
                        Token = tokenSKO.Serial,
                        PrinterDummy = string.Empty
                    },
                    Data = new SaleRequest()
                };

                jsonObject.Data.Sale = new Sale();
                jsonObject.Data.Sale.Header = new SoftKassaCommon.Header { Cashier = cashier };
                if (!string.IsNullOrWhiteSpace(data.ClientAddress) && data.ClientAddress.Contains("@"))
                    jsonObject.Headers.Emails = data.ClientAddress;

                // The advance amount is the sum of all payments. The item is one unit at that
                // price, with VAT code 4, which GetVatGroup maps to no tax rate.
                var item = new Item
                {
                    Price = $"{data.opData.Payments.Sum(p => p.PaySum):0.00}",
                    Quantity = $"{1:0.000}",
                    Name = "Аванс",
                    TaxRate = GetVatGroup(4),
                    Code = new ItemCode(0, 4),
                    Discount = "0.00"
                };

                // No receipt print items are sent for a prepayment.
                jsonObject.Data.Sale.Items.Add(item);

                // With payments of 300 cash and 200 cashless the advance item is "500.00" at
                // quantity "1.000", followed by payments of "300.00" cash and "200.00" cashless;
                // zero payments add nothing to either.
                foreach (Payment_v2 p in data.opData.Payments)
                {
                    if (p.PaySum == 0)
                        continue;
                    var payment = new Payment
                    {
                        PaymentType = PaidMode(p.PayType),
                        Value = $"{p.PaySum:0.00}"
                    };

                    jsonObject.Data.Sale.Payments.Add(payment);
                }

                // No rounding discount is applied to a prepayment.
                jsonObject.Data.Sale.ChequeDiscount = "0.00";

                string jsonToSend = JsonConvert.SerializeObject(jsonObject);

                if (SendRequest(jsonToSend, out string json) == false)
                    return false;

                Message message = JsonConvert.DeserializeObject<Message>(json);
                // The reply is read the same way as a sale reply.
                data.ReceiptNumber = Convert.ToInt32(((Sale)message.Data.ToObject<Sale>()).Header.Number);
                data.SignUTM = ((Sale)message.Data.ToObject<Sale>()).Header.Uid;

                MessageLog(device.Name + $". Чек No:{data.ReceiptNumber} Успешно распечатан.", ELogStatus.Information, false);
                return true;
            }
            catch (Exception e)
            {
                data.Response = MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, device.Name),
                    ELogStatus.Error, isOpenMsgBox);
                MessageLog(e, @"Method [SoftKassa.CreatePrepayment]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Метод создаёт чек возврата
        /// </summary>
        private bool CreateMoneyBack()
        {
            try
            {
                // Refund message, filled only when there are items to return.
                Message jsonObject = new Message(IkServiceTokenMoneyback)
                {
                    Headers = new Headers("create_money_back", sessionGuid)
                    {
                        Token = tokenSKO.Serial,
                        PrinterDummy = string.Empty
                    }
                };

                // An empty item list returns true with no request, as in CreateSale.
                if (data.opData.PrintItems.Count == 0)
                {
                    return true;
                }
                jsonObject.Data = new SaleRequest();
                jsonObject.Data.Refund = new Sale();
                jsonObject.Data.Refund.Header = new SoftKassaCommon.Header { Cashier = cashier };
                if (!string.IsNullOrWhiteSpace(data.ClientAddress) && data.ClientAddress.Contains("@"))
                    jsonObject.Headers.Emails = data.ClientAddress;

                // The refund carries a single Item, not a list, so more than one printable item is
                // refused with a message before anything is sent.
                List<ReceiptPrintItem> receiptPrintItems = data.GetReceiptPrintItems(true);
                if (receiptPrintItems.Count > 1)
                {
                    data.Response = MessageLog(device.Name + ". Данное устройство позволяет возвращать только одну позицию за раз.", ELogStatus.Information);
                    return false;
                }
                foreach (ReceiptPrintItem item in receiptPrintItems)
                {
                    // An item flagged IsNotPrint fails the whole refund without a message, where
                    // CreateSale only skips it.
                    if (item.IsNotPrint)
                        return false;
                    long.TryParse(item.Good.Code, out long i);
                    // Unlike sale items, no Discount is set on the refund item.
                    Item packet = new Item
                    {
                        Price = $"{item.PriceOut:0.00}",
                        Quantity = $"{item.Quantity:0.000}",
                        Name = item.PrintName.Length > 128 ? item.PrintName.Substring(0, 128) : item.PrintName,
                        TaxRate = GetVatGroup(item.VatGroupCode)
                    };

                    if (item.ItemMark != null)
                    {
                        packet.Code = new ItemCode
                        {
                            Scan = new List<Scan>()
                        };
                        packet.Code.Scan.Add(new Scan
                        {
                            UKZ = item.ItemMark.Value
                        });
                    }
                    else
                    {
                        packet.Code = new ItemCode(i, 0);
                    }
                    // With at most one item, this assignment runs at most once.
                    jsonObject.Data.Refund.Item = packet;
                }

                // Payments are filtered and mapped exactly as in CreateSale; no cheque discount is
                // set on a refund.
                foreach (Payment_v2 pay in data.opData.Payments)
                {
                    if (pay.PaySum == 0)
                        continue;
                    var payment = new Payment
                    {
                        PaymentType = PaidMode(pay.PayType),
                        Value = $"{pay.PaySum:0.00}"
                    };

                    jsonObject.Data.Refund.Payments.Add(payment);
                }

                string jsonToSend = JsonConvert.SerializeObject(jsonObject);

                if (SendRequest(jsonToSend, out string json) == false)
                    return false;

                Message message = JsonConvert.DeserializeObject<Message>(json);
                // The refund reply is read as a Sale, the same as a sale reply.
                data.ReceiptNumber = Convert.ToInt32(((Sale)message.Data.ToObject<Sale>()).Header.Number);
                data.SignUTM = ((Sale)message.Data.ToObject<Sale>()).Header.Uid;
                MessageLog($"{device.Name}. Чек No:{data.ReceiptNumber} Успешно распечатан.", ELogStatus.Information, false);
                return true;
            }
            catch
            {
                // Any failure while building, sending or reading the refund gets the generic
                // device-error message.
                data.Response = MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, device.Name),
                    ELogStatus.Error, isOpenMsgBox);
                return false;
            }
        }

        #endregion

        #region Методы конвертации команд

        /// <summary>
        /// Maps internal payment codes to device payment types: 1 is cash, 3 is cashless, and 9 or
        /// any other code, for example 2, is "other".
        /// </summary>
        private string PaidMode(int payType)
        {
            switch (payType)
            {
                case 1: return "cash";
                case 3: return "cashless";
                case 9: return "other";
            }

            return "other";
        }

        /// <summary>
        /// Maps VAT group codes to device tax rates: 1 tax20, 2 tax10, 3 tax0, 5 tax25; code 4 and
        /// any unknown code give null, meaning no tax rate.
        /// </summary>
        private string GetVatGroup(int vatGroupCode)
        {
            string result = null;
            switch (vatGroupCode)
            {
                case 1: result = "tax20"; break;
                case 2: result = "tax10"; break;
                case 3: result = "tax0"; break;
                case 4: result = null; break;
                case 5: result = "tax25"; break;
            }
            return result;
        }

        /// <summary>
        /// Метод проверки ошибок пришедших с устройства
        /// </summary>
        /// <param name="error">Обьект с описанием ошибки</param>
        bool CheckError(Error error)
        {
            // Returns true when the error may be ignored and SendRequest should report success,
            // false when the operation must stop.
            try
            {
                // A null error is accepted as no error.
                if (error == null)
                    return true;

                // Only names that parse to a member reach the switch; the rest, and None, take the
                // generic message at the end.
                if (Enum.TryParse(error.Name, out ErrorFP errorFP))
                {
                    switch (errorFP)
                    {
                        // A reused session may already be authorized, so Authorize proceeds.
                        case ErrorFP.AVQFR_SESSION_ALREADY_AUTHORIZED:
                            {
                                return true;
                            }
                        case ErrorFP.SM_SESSION_EXISTS:
                            {
                                // The device refuses to start another session; no id is cleared
                                // and the user is told to restart the service.
                                data.Response = MessageLog(device.Name + ". Уже существует активная сессия. Перезапустите сервис.",
                                ELogStatus.Error, isOpenMsgBox);
                                return false;
                            }
                        case ErrorFP.SM_INVALID_SESSION:
                            {
                                // Recovery runs once: the id is dropped, isRestart is set to
                                // false, and InitSession sends init_session. If that nested
                                // request fails with SM_INVALID_SESSION again, the nested
                                // CheckError sees isRestart false and returns false, ending the
                                // recursion.
                                MessageLog(device.Name + ". Не верный идентификатор сесси. Будет предпринято получение нового идентификтора.",
                                    ELogStatus.Error, false);
                                sessionGuid = null;
                                if (isRestart == false)
                                    return false;

                                isRestart = false;

                                // When re-initialisation fails, isRestart remains false for this
                                // instance.
                                if (InitSession() == false)
                                {
                                    data.Response = MessageLog(device.Name + ". Не удалось получить новый идентификатор сесси. Пожалуйста свяжитесь со специалистом."
                                        , ELogStatus.Error, isOpenMsgBox);
                                    return false;
                                }
                                isRestart = true;
                                // The request that raised this error was not repeated, so the
                                // operation is reported as failed and the user is asked to retry.
                                data.Response = MessageLog(device.Name + ". Получен новый идентификатор сессии. Повторите операцию.",
                                    ELogStatus.Error, isOpenMsgBox);
                                return false;
                            }
                        // Both a wrong code length and rejected key data are reported as a wrong
                        // PIN.
                        case ErrorFP.TIN_CODE_LEN:
                        case ErrorFP.AVQFR_BAD_KEY_AUTH_DATA:
                            {
                                data.Response = MessageLog(device.Name + ". Указан не верный ПИН код.",
                                    ELogStatus.Error, isOpenMsgBox);
                                return false;
                            }
                        // For X or Z reports a closed shift is an error; for every other event a
                        // shift is opened and the result of OpenShift becomes the result of the
                        // failed request.
                        case ErrorFP.AVQFR_SHIFT_IS_CLOSED:
                            {
                                if (eventType == EventType.ReportX || eventType == EventType.ReportZ)
                                {
                                    data.Response = MessageLog(device.Name + ". Смена уже закрыта. Снятие отчета невозможно.",
                                        ELogStatus.Error, isOpenMsgBox);
                                    return false;
                                }
                                MessageLog(device.Name + ". Смена закрыта. Будет выполнено открытие смены", ELogStatus.Information);
                                return OpenShift();
                            }
                        // The over-24-hour message is logged without the message-box flag, the
                        // same as in GetTokenState.
                        case ErrorFP.AVQFR_SHIFT_IS_PENDING:
                            {
                                data.Response = MessageLog(device.Name + ". Смена превысила 24 часа. Снимите Z отчёт и повторите операцию.",
                                    ELogStatus.Error, false);
                                return false;
                            }
                        // The device reports that there is not enough cash to give change.
                        case ErrorFP.TIN_NOT_ENOUGH_MONEY:
                            {
                                data.Response = MessageLog(device.Name + ". Недостаточно наличных для выдачи сдачи.",
                                    ELogStatus.Error, isOpenMsgBox);
                                return false;
                            }
                        // The same device error gets three texts: before a Z report a withdrawal
                        // is required, in a money operation there is not enough cash to withdraw,
                        // otherwise not enough cash.
                        case ErrorFP.AVQFR_NEGATIVE_SHIFT_BALANCE:
                            {
                                if (eventType == EventType.ReportZ)
                                {
                                    data.Response = MessageLog(device.Name + ". Требуется выполнить изъятие наличных перед закрытием смены.",
                                    ELogStatus.Error, isOpenMsgBox);
                                    return false;
                                }
                                if (eventType == EventType.MoneyInOut)
                                {
                                    data.Response = MessageLog(device.Name + ". Недостаточно наличных для изъятия.",
                                    ELogStatus.Error, isOpenMsgBox);
                                    return false;
                                }
                                data.Response = MessageLog(device.Name + ". Недостаточно наличных.",
                                    ELogStatus.Error, isOpenMsgBox);
                                return false;
                            }
                    }
                }

                // Unknown errors get a generic user message, and the raw name and description go
                // to the log.
                data.Response = MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, device.Name),
                    ELogStatus.Error, isOpenMsgBox);
                MessageLog(device.Name + $". Ответ от устройства: {error.Name} ({error.Description})",
                    ELogStatus.Error, false);
                return false;
            }
            catch (Exception e)
            {
                // Any exception while handling the error, for example from MessageLog, is logged
                // and treated as a rejected error.
                data.Response = MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, device.Name),
                    ELogStatus.Error, isOpenMsgBox);
                MessageLog(e, @"Method [SoftCassa.CheckError]", ELogStatus.Information);
                return false;
            }
        }

        #endregion

        #endregion

        #region Освобождение неуправляемых ресурсов

        /// <summary>
        /// Метод освобождения неуправляемых ресурсов
        /// </summary>
        public void Dispose()
        {
            // Standard dispose pattern; the finalizer is suppressed after an explicit Dispose.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Метод освобождения неуправляемых ресурсов
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Dispose(bool) only sets the disposed flag, so a second call does nothing more.
            if (!this.disposed)
            {
                this.disposed = true;
            }
        }

        /// <summary>
        /// Деструктор
        /// </summary>
        ~SoftKassa()
        {
            // The finalizer calls Dispose(false) when Dispose was never called.
            Dispose(false);
        }

        #endregion

        #endregion

        #endregion
    }
}
