/*
 * Drives a fiscal register service over HTTP. Each document or report operation runs the same
 * chain: it starts or reuses a session, fetches the first token and authorizes with the device
 * PIN, checks the shift where needed, sends one request and then ends the session. Every request
 * is a JSON message posted by SendRequest. SendRequest returns false on a transport failure or on
 * a device error that CheckError does not accept, and CheckError can itself open a shift or start
 * a new session. The calls share the static session id, the token from GetTokens, and eventType,
 * which each entry point sets first. Results go back through context data: receipt number,
 * SignUTM, report totals and the cashier text in Response.
 */
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using LormeVan.DeviceManager.ModelTsrv;
using Message = LormeVan.DeviceManager.ModelTsrv.Message;
using Item = LormeVan.DeviceManager.ModelTsrv.Item;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Reads all device settings and document data through _context, which is passed to the
    /// FiscalPrintBase constructor.
    /// </summary>
    public class Tsrv : FiscalPrintBase
    {
        #region Fields
        
        /// <summary>
        /// App names passed to the Message constructor. Each request pairs one of them with a
        /// header name. For example, open_shift, close_shift and get_x_report all go with
        /// IkServiceTokenShift, while get_tokens and get_token_state share IkServiceToken.
        /// </summary>
        private const string IkServiceApp = "ik.service.app";

        private const string IkServiceToken = "ik.service.token";

        private const string IkServiceTokenAuthority = "ik.service.token.authority";

        private const string IkServiceTokenShift = "ik.service.token.shift";

        private const string IkServiceTokenDeposit = "ik.service.token.deposit";

        private const string IkServiceTokenWithdraw = "ik.service.token.withdraw";

        /// <summary>
        /// Shared by CreateSale and CreatePrepayment, which both send a create_sale header.
        /// </summary>
        private const string IkServiceTokenSalesRetail = "ik.service.token.sales.retail";

        /// <summary>
        /// Used only with the create_money_back header in CreateMoneyBack.
        /// </summary>
        private const string IkServiceTokenMoneyback = "ik.service.token.moneyback";

        /// <summary>
        /// Built once in the constructor with the device base URL. Every SendRequest posts through
        /// this one client.
        /// </summary>
        private readonly RestClient client;

        /// <summary>
        /// Set by GetTokens from the first entry of the token list. Its Serial is sent as the Token
        /// header by authorize and by every later call, so nothing after GetTokens can run until
        /// this is set.
        /// </summary>
        private TokenInformation tokenSKO;

        /// <summary>
        /// Most MessageLog calls pass this flag. The 24-hour shift message, the pending-shift error
        /// and the one-item refund message pass false instead, so they never open a box.
        /// </summary>
        private readonly bool isOpenMsgBox;
        /// <summary>
        /// Written at the top of each entry point before any request is sent. GetTokenState and
        /// CheckError read it to pick their outcome and message for the current operation.
        /// </summary>
        private EventType eventType;
        /// <summary>
        /// Fixed in the constructor. It is sent as the header cashier for sales, refunds,
        /// prepayments, deposits and withdrawals, and in the close-shift data.
        /// </summary>
        private string cashier;
        /// <summary>
        /// Used only by CreateSale, to get the rounding amount that becomes the cheque discount.
        /// </summary>
        private MethodsFiscalPrint methodsFiscal;

        /// <summary>
        /// Null or blank means there is no open session. ClearSession sets it to null only after
        /// the service confirms, and CheckError drops it on an invalid-session error.
        /// </summary>
        private static string sessionGuid;

        /// <summary>
        /// Guards the single session restart in CheckError. True means a restart may still be tried
        /// on this instance.
        /// </summary>
        private bool isRestart = true;

        #endregion Fields

        #region Constants

        /// <summary>
        /// CheckError matches the service's error name to these member names with Enum.TryParse.
        /// Enum.TryParse also accepts numeric strings, so an error name such as "3" would map to
        /// the member with that value. Reordering the members therefore changes that mapping.
        /// </summary>
        private enum ErrorFP
        {
            /// <summary>
            /// There is no case for None in CheckError, so an error named None gets the generic
            /// unrecognised-error message.
            /// </summary>
            None = 0,

            SM_SESSION_EXISTS,

            SM_INVALID_SESSION,

            TIN_CODE_LEN,

            AVQFR_BAD_KEY_AUTH_DATA,

            AVQFR_SESSION_ALREADY_AUTHORIZED,

            AVQFR_SHIFT_IS_CLOSED,

            AVQFR_SHIFT_IS_PENDING,

            AVQFR_NEGATIVE_SHIFT_BALANCE,

            TIN_NOT_ENOUGH_MONEY
        }

        #endregion Constants

        #region Ctors

        /// <summary>
        /// Nothing is sent to the device here. The constructor only prepares the cashier name, the
        /// rounding helper and the HTTP client for later calls.
        /// </summary>
        public Tsrv(IFiscalPrinterContext context) : base(context)
        {
            // Message boxes are shown only when the caller has not already stored a response text.
            // Every later MessageLog call passes this flag.
            isOpenMsgBox = string.IsNullOrEmpty(_context.Data.Response);
            // Cashier names are cut to 16 characters before being sent in receipt headers.
            cashier = _context.Data.User.Length > 16 ? _context.Data.User.Substring(0, 16) : _context.Data.User;
            // Takes the same document data that the rest of the class reads, so GetRoundSum later
            // works on the current receipt.
            methodsFiscal = new MethodsFiscalPrint(_context.Data);

            // The device Address is placed straight after the scheme, so any port or path it holds
            // becomes part of the base URL.
            var url = $"http://{_context.Device.Address}";
            client = new RestClient(url);
        }

        #endregion Ctors

        #region Methods - override

        /// <summary>
        /// Service printing always goes through the sale path. Any other operation type that is not
        /// Sale is sent as a refund.
        /// </summary>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            if (ePrintTypeCode == EPrintTypeCode.Service)
                return Sale(ePrintTypeCode);

            // For any type other than Service, OperType decides the document. Only Sale goes to
            // the sale path.
            if (_context.Data.opData.OperType == ECodeOperationType.Sale)
               return Sale(ePrintTypeCode);

            return RefundSale(ePrintTypeCode);
        }

        /// <summary>
        /// Every document operation follows the same order: connect and authorize, check the shift
        /// and open it if it is closed, send the document, then end the session. The session is
        /// ended on every failure after Connection. Connection cleans up its own failures.
        /// </summary>
        private bool Sale(EPrintTypeCode ePrintTypeCode)
        {
            // Standart makes GetTokenState refuse a shift older than 24 hours. It also gives
            // AVQFR_NEGATIVE_SHIFT_BALANCE its general message.
            eventType = EventType.Standart;
            if (!Connection())
                return false;

            // A false result here also covers a shift older than 24 hours, which GetTokenState
            // rejects for this event type.
            if (!GetTokenState(out var shiftState))
            {
                ClearSession();
                return false;
            }

            // A null shift state means no shift is open.
            if (shiftState == null)
            {
                // This runs only when get_token_state reported no open shift.
                if (!OpenShift())
                {
                    ClearSession();
                    return false;
                }
            }

            // CreateSale returns true without sending anything when there are no print items, so a
            // sale with no items still ends as a success.
            if (!CreateSale())
            {
                ClearSession();
                return false;
            }

            ClearSession();
            return true;
        }

        /// <summary>
        /// Same chain as Sale, but the document is sent through CreateMoneyBack. That method
        /// accepts only one item.
        /// </summary>
        private bool RefundSale(EPrintTypeCode ePrintTypeCode)
        {
            // A refund uses the same event type as a sale, so the 24-hour refusal and the error
            // messages are the same.
            eventType = EventType.Standart;
            if (!Connection())
                return false;

            if (!GetTokenState(out var shiftState))
            {
                ClearSession();
                return false;
            }

            if (shiftState == null)
            {
                if (!OpenShift())
                {
                    ClearSession();
                    return false;
                }
            }

            // CreateMoneyBack can fail before sending anything, for example when there is more
            // than one item. The session is still cleared here.
            if (!CreateMoneyBack())
            {
                ClearSession();
                return false;
            }

            ClearSession();
            return true;
        }

        /// <summary>
        /// Same chain as Sale, but the document is a single advance item built from the payments.
        /// Unlike CreateSale, CreatePrepayment has no check for empty print items.
        /// </summary>
        public override bool Prepayment()
        {
            eventType = EventType.Standart;
            if (!Connection())
                return false;

            if (!GetTokenState(out var shiftState))
            {
                ClearSession();
                return false;
            }

            if (shiftState == null)
            {
                if (!OpenShift())
                {
                    ClearSession();
                    return false;
                }
            }

            if (!CreatePrepayment())
            {
                ClearSession();
                return false;
            }

            ClearSession();
            return true;
        }

        public override bool MoneyInOut()
        {
            // MoneyInOut lets GetTokenState accept a shift older than 24 hours. It also gives
            // AVQFR_NEGATIVE_SHIFT_BALANCE the "not enough cash to withdraw" message.
            eventType = EventType.MoneyInOut;
            if (!Connection())
                return false;

            if (!GetTokenState(out var shiftState))
            {
                ClearSession();
                return false;
            }

            if (shiftState == null)
            {
                if (!OpenShift())
                {
                    ClearSession();
                    return false;
                }
            }

            // The sign of SumMoneyInOut picks the operation: positive is a deposit, zero or
            // negative is a withdrawal. The amount sent to the device is always the absolute
            // value.
            if (_context.Data.SumMoneyInOut > decimal.Zero)
            {
                // Example: SumMoneyInOut of 150 goes to CreateDeposit, which sends "150.00".
                if (!CreateDeposit())
                {
                    ClearSession();
                    return false;
                }
            }
            else
            {
                // Example: SumMoneyInOut of -200 goes to CreateWithdraw, which sends "200.00". A
                // value of exactly 0 also comes here and sends "0.00".
                if (!CreateWithdraw())
                {
                    ClearSession();
                    return false;
                }
            }

            ClearSession();
            return true;
        }

        public override bool PrintReport(EReceiptType receiptType)
        {
            // Only X and Z reports are handled. Any other receipt type returns false before any
            // session is opened, and Response is left unchanged.
            switch (receiptType)
            {
                case EReceiptType.ReportX:
                    return ReportX();

                case EReceiptType.ReportZ:
                    return ReportZ();

                default:
                    return false;
            }
        }

        #endregion Methods - override

        #region Methods

        private bool ReportX()
        {
            // ReportX sets this so that a closed shift reported by the device is refused in
            // CheckError instead of being opened.
            eventType = EventType.ReportX;
            if (!Connection())
                return false;

            // Unlike the document paths, there is no get_token_state call here. A closed shift is
            // only found through the device error on get_x_report.
            if (!GetReportX())
            {
                ClearSession();
                return false;
            }

            ClearSession();
            return true;
        }

        /// <summary>
        /// The Z report is produced by closing the shift.
        /// </summary>
        private bool ReportZ()
        {
            // With ReportZ, CheckError refuses a closed shift and asks for a withdrawal when the
            // shift balance is negative.
            eventType = EventType.ReportZ;
            if (!Connection())
                return false;

            // There is no GetTokenState call before closing the shift, so the 24-hour block does
            // not apply. A Z report can still be taken on an old shift.
            if (!CloseShift())
            {
                ClearSession();
                return false;
            }

            ClearSession();
            return true;
        }

        /// <summary>
        /// The order is fixed: a session id must exist before tokens are requested, and tokenSKO
        /// must be set before Authorize reads its Serial.
        /// </summary>
        private bool Connection()
        {
            // InitSession returns true at once when a session id is already held, so an existing
            // session is reused without a request.
            if (!InitSession())
                return false;

            // GetTokens failing leaves tokenSKO unchanged. The session just created or reused is
            // ended here.
            if (!GetTokens())
            {
                ClearSession();
                return false;
            }

            // A session that is already authorized counts as success, because CheckError accepts
            // AVQFR_SESSION_ALREADY_AUTHORIZED.
            if (!Authorize())
            {
                ClearSession();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Every call goes to a single "tsrv" endpoint as a JSON POST, and the operation is chosen
        /// by the message type and header name. Success means HTTP 200 or 201 and either a body
        /// that is not of type "error" or an error that CheckError treats as recoverable. On
        /// failure, content may still hold the body of a 200 or 201 response.
        /// </summary>
        private bool SendRequest(string jsonToSend, out string content)
        {
            content = string.Empty;
            try
            {
                // Logs the base host on every request, before the call is made.
                AppLogs.Info(client.BaseHost);
                // The path is relative to the base URL built in the constructor, so every call
                // reaches the same "tsrv" resource.
                var request = new RestRequest("tsrv", Method.POST);
                request.AddParameter("application/json", jsonToSend, ParameterType.RequestBody);
                request.RequestFormat = DataFormat.Json;
                // RestSharp's Execute reports network failures through the response status rather
                // than by throwing, which is why status 0 is handled below.
                var responces = client.Execute(request);
                if (responces == null)
                {
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Невозможно продолжить работу с устройством.", ELogStatus.Error, isOpenMsgBox);
                    AppLogs.Warning("{0}. Ответ от устройства: {1}", _context.Device.Name, responces.StatusCode);
                    return false;
                }

                switch (responces.StatusCode)
                {
                    case HttpStatusCode.Created:
                    case HttpStatusCode.OK:
                        {
                            // Set before the error check, so when CheckError turns the call into a
                            // failure the caller can still log the raw error body.
                            content = responces.Content;
                            // Content that is not valid JSON, or that has no Type, throws here and
                            // ends in the catch below with a false result.
                            var message = JsonConvert.DeserializeObject<Message>(content);
                            // A 200 or 201 response can still carry a device error in its body.
                            // When the type is "error", CheckError decides whether the call still
                            // counts as a success.
                            if (message.Type.ToLower() == TypeAnswer.Error.ToString().ToLower())
                            {
                                // The error details are read from the Data token of the same
                                // message.
                                var err = (Error)message.Data.ToObject<Error>();
                                // CheckError may send its own requests, such as open_shift or
                                // init_session, through this same method before it returns. When
                                // it returns true, content still holds the error body, and the
                                // caller parses that body as its answer.
                                if (!CheckError(err))
                                    return false;
                            }
                            break;
                        }
                    // RestSharp reports a status of 0 when no HTTP response arrived, for example
                    // when the connection was refused or timed out.
                    case 0:
                        {
                            _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Нет соединения с устройством.", ELogStatus.Error, isOpenMsgBox);
                            AppLogs.Warning("{0}. Ответ от устройства: {1}", _context.Device.Name, responces.StatusCode);
                            return false;
                        }
                    default:
                        {
                            _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Невозможно продолжить работу с устройством.", ELogStatus.Error, isOpenMsgBox);
                            AppLogs.Warning("{0}. Ответ от устройства: {1}\n{2}", _context.Device.Name, responces.StatusCode, responces.Content);
                            return false;
                        }
                }

                return true;
            }
            catch (Exception er)
            {
                // The exception is logged, but Response is not set here. Callers that set a
                // message in their own catch do so only for their own exceptions.
                AppLogs.MessageLog(er, $"Method [{GetType().Name}.{MethodBase.GetCurrentMethod().Name}]");
                return false;
            }
        }

        private bool InitSession()
        {
            try
            {
                // sessionGuid is static, so one session id is shared by every Tsrv instance in the
                // process. A second instance reuses an open session instead of calling
                // init_session again.
                if (!string.IsNullOrWhiteSpace(sessionGuid))
                    return true;

                // Runs only when no session id is held, either on the first call or after
                // ClearSession or CheckError has reset it.
                AppLogs.Info("{0}. Начата инициализация сессии.", _context.Device.Name);
                // init_session is the only request sent without a session id in its headers.
                var message = new Message(IkServiceApp)
                {
                    Headers = new Headers("init_session")
                };

                var jsonToSend = JsonConvert.SerializeObject(message);
                // On failure sessionGuid stays null, so the next Connection tries init_session
                // again.
                if (!SendRequest(jsonToSend, out string content))
                    return false;

                var answer = JsonConvert.DeserializeObject<Message>(content);
                // The init_session answer carries the session id as the whole Data value, which is
                // why ToString is used rather than a typed object.
                sessionGuid = answer.Data.ToString();
                AppLogs.Info("{0}. Инициализация сессии [{1}] выполнена.", _context.Device.Name, sessionGuid);

                return true;
            }
            catch (Exception er)
            {
                AppLogs.MessageLog(er, $"Method [{GetType().Name}.{MethodBase.GetCurrentMethod().Name}]");
                return false;
            }
        }

        private bool ClearSession()
        {
            try
            {
                // With no session held there is nothing to end. That counts as success, so calling
                // this twice in a row is harmless.
                if (string.IsNullOrWhiteSpace(sessionGuid))
                    return true;

                AppLogs.Info("{0}. Начато завершение активной сессии.", _context.Device.Name);
                // The session id travels in Data for clear_session, not in the headers as for the
                // other calls.
                var message = new Message(IkServiceApp)
                {
                    Data = sessionGuid,
                    Headers = new Headers("clear_session")
                };

                var jsonToSend = JsonConvert.SerializeObject(message);
                // Callers never check this result. A failed clear does not change the outcome of
                // the operation that called it.
                if (!SendRequest(jsonToSend, out string content))
                    return false;

                var answer = JsonConvert.DeserializeObject<Message>(content);
                // Any answer type other than "send" counts as not ended. The static id is kept, so
                // the next operation reuses that session.
                if (answer.Type.ToLower() != TypeAnswer.Send.ToString().ToLower())
                {
                    AppLogs.Warning("{0}. Не удалось завершить ({1}) сессию [{2}].", _context.Device.Name, answer.Type, sessionGuid);
                    return false;
                }
                AppLogs.Info("{0}. Завершена сессия [{1}].", _context.Device.Name, sessionGuid);

                // The shared id is cleared only after the service confirms with a "send" answer.
                // On any failure it is kept, and the next InitSession reuses it.
                sessionGuid = null;
                return true;
            }
            catch (Exception er)
            {
                AppLogs.MessageLog(er, $"Method [{GetType().Name}.{MethodBase.GetCurrentMethod().Name}]");
                return false;
            }
        }

        private bool GetTokens()
        {
            try
            {
                AppLogs.Info("{0}. Начато получение информации о доступных СКО.", _context.Device.Name);
                // get_tokens carries the session id but no Token header, because no token has been
                // chosen yet.
                var message = new Message(IkServiceToken)
                {
                    Headers = new Headers("get_tokens", sessionGuid)
                };

                var jsonToSend = JsonConvert.SerializeObject(message);
                if (!SendRequest(jsonToSend, out string content))
                    return false;

                var answer = JsonConvert.DeserializeObject<Message>(content);

                // An empty token list is treated as a configuration problem. When the list is not
                // empty, only the first token is used for every later call.
                if (((JArray)answer.Data).Count == 0)
                {
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось получить доступные СКО. Пожалуйста свяжитесь со специалистом.", ELogStatus.Error, isOpenMsgBox);
                    AppLogs.Warning(content);
                    return false;
                }

                // Replaces any token left from an earlier call on this instance, so each
                // Connection works with the current first token.
                tokenSKO = ((JArray)answer.Data)[0].ToObject<TokenInformation>();
                AppLogs.Info("{0}. Получена информация по СКО ({1}).", _context.Device.Name, tokenSKO.DeviceId);

                return true;
            }
            catch (Exception er)
            {
                AppLogs.MessageLog(er, $"Method [{GetType().Name}.{MethodBase.GetCurrentMethod().Name}]");
                return false;
            }
        }

        /// <summary>
        /// The PIN is the device password. A bad PIN comes back as TIN_CODE_LEN or
        /// AVQFR_BAD_KEY_AUTH_DATA and is turned into a message by CheckError.
        /// </summary>
        private bool Authorize()
        {
            try
            {
                AppLogs.Info("{0}. Начата авторизация в СКО", _context.Device.Name);
                // The Token header chooses which token the session is authorized for, and the PIN
                // travels in Data.
                var message = new Message(IkServiceTokenAuthority)
                {
                    Headers = new Headers("authorize", sessionGuid)
                    {
                        Token = tokenSKO.Serial
                    },
                    Data = new Common()
                    {
                        PIN = _context.Device.Password
                    }
                };

                var jsonToSend = JsonConvert.SerializeObject(message);
                // The answer body is not read. Success depends only on SendRequest, which also
                // covers the already-authorized case.
                if (!SendRequest(jsonToSend, out string content))
                    return false;


                AppLogs.Info("{0}. Выполнена авторизация в СКО", _context.Device.Name);
                return true;
            }
            catch (Exception er)
            {
                AppLogs.MessageLog(er, $"Method [{GetType().Name}.{MethodBase.GetCurrentMethod().Name}]");
                return false;
            }
        }

        private bool GetTokenState(out ShiftState shiftState)
        {
            // Set to null first, so every early return and exception leaves the caller with a
            // closed-shift value.
            shiftState = null;
            
            try
            {
                AppLogs.Info("{0}. Начата получение состояния СКО", _context.Device.Name);
                // The PIN is sent again with the state request, as well as in authorize.
                var message = new Message(IkServiceToken)
                {
                    Headers = new Headers("get_token_state", sessionGuid)
                    {
                        Token = tokenSKO.Serial
                    },
                    Data = new Common()
                    {
                        PIN = _context.Device.Password
                    }
                };

                var jsonToSend = JsonConvert.SerializeObject(message);
                if (!SendRequest(jsonToSend, out string content))
                    return false;

                var answer = JsonConvert.DeserializeObject<Message>(content);
                // A missing ShiftState in the answer is read as a closed shift, which makes
                // callers open one.
                shiftState = ((State)answer.Data.ToObject<State>()).ShiftState;
                if (shiftState == null)
                {
                    AppLogs.Info("{0}. Получена информация о состоянии СКО. Смена закрыта.", _context.Device.Name);
                }
                else
                {
                    // The shift age is measured from ShiftOpenDate against local DateTime.Now.
                    // Example: a shift opened at 09:00 yesterday and checked at 09:00 today gives
                    // TotalHours of 24, which is blocked.
                    var x = DateTime.Now - shiftState.ShiftOpenDate;
                    if (x.TotalHours >= 24)
                    {
                        AppLogs.Warning("{0}. Получена информация о состоянии СКО. Смена превысила 24 часа.", _context.Device.Name);
                        // Deposits and withdrawals may go ahead on a shift older than 24 hours, so
                        // cash can still be moved before the Z report. Sales, refunds and
                        // prepayments are refused until a Z report is taken.
                        if (eventType == EventType.MoneyInOut)
                            return true;

                        // This message is written to Response with the box flag forced to false.
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Смена превысила 24 часа. Cнимите Z отчёт и повторите операцию.", ELogStatus.Error, false);
                        return false;
                    }
                    AppLogs.Info("{0}. Получена информация о состоянии СКО. Смена открыта.", _context.Device.Name);
                }

                return true;
            }
            catch (Exception er)
            {
                // Any exception, including one from parsing the answer, gives the generic
                // unrecognised-error text and leaves shiftState null.
                _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                AppLogs.MessageLog(er, $"Method [{GetType().Name}.{MethodBase.GetCurrentMethod().Name}]");
                return false;
            }
        }

        private bool OpenShift()
        {
            try
            {
                AppLogs.Info("{0}. Начато открытие смены", _context.Device.Name);
                // Opens a shift for the authorized token. This can also run from CheckError while
                // another request is in progress.
                var message = new Message(IkServiceTokenShift)
                {
                    Headers = new Headers("open_shift", sessionGuid)
                    {
                        Token = tokenSKO.Serial
                    }
                };

                var jsonToSend = JsonConvert.SerializeObject(message);
                if (!SendRequest(jsonToSend, out string content))
                    return false;

                var answer = JsonConvert.DeserializeObject<Message>(content);
                // Example: an answer typed "send" counts as opened. Any other type sets the
                // failure text in Response and returns false.
                if (answer.Type.ToLower() != TypeAnswer.Send.ToString().ToLower())
                {
                   _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось открыть смену.", ELogStatus.Error, isOpenMsgBox);
                    return false;
                }

                AppLogs.Info("{0}. Выполнено открытие смены", _context.Device.Name);
                return true;
            }
            catch (Exception er)
            {
                AppLogs.MessageLog(er, $"Method [{GetType().Name}.{MethodBase.GetCurrentMethod().Name}]");
                return false;
            }
        }

        private bool CloseShift()
        {
            try
            {
                AppLogs.Info("{0}. Начато закрытие смены", _context.Device.Name);
                // PrinterDummy is sent as an empty string together with the cashier, as in the
                // document requests.
                var message = new Message(IkServiceTokenShift)
                {
                    Headers = new Headers("close_shift", sessionGuid)
                    {
                        Token = tokenSKO.Serial,
                        PrinterDummy = string.Empty,
                    },
                    Data = new Common()
                    {
                        Cashier = cashier
                    }
                };

                var jsonToSend = JsonConvert.SerializeObject(message);
                // On failure, content may be the body of a 200 or 201 error answer or an empty
                // string, and either is written to the warning log.
                if (!SendRequest(jsonToSend, out string content))
                {
                    AppLogs.Warning(content);
                    return false;
                }

                var answer = JsonConvert.DeserializeObject<Message>(content);
                // The same content is parsed twice. Both objects hold the same data.
                var answer2 = JsonConvert.DeserializeObject<Message>(content);

                // Only the first counter set goes into the report totals, and any further entries
                // are not read.
                var counters = ((Report)answer2.Data.ToObject<Report>()).Counters;
                // With no counters, an empty Counter is reported, so the report fields get
                // whatever TryParse leaves for missing values, which is zero on failure.
                if (counters.Count == 0)
                    counters.Add(new Counter());

                PreparingReceiptReport(counters[0]);

                // The receipt number comes from the report Number. If that value is text that is
                // not an integer, Convert.ToInt32 throws and the catch sets the generic message.
                _context.Data.ReceiptNumber = Convert.ToInt32(((Report)answer.Data.ToObject<Report>()).Number);
                // SignUTM takes the report Uid. Data is converted again for each field rather than
                // once.
                _context.Data.SignUTM = ((Report)answer.Data.ToObject<Report>()).Uid;

                AppLogs.Info("{0}. Получены данные по Z отчёту.\n{1}", _context.Device.Name, content);
                return true;
            }
            catch (Exception er)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                AppLogs.MessageLog(er, $"Method [{GetType().Name}.{MethodBase.GetCurrentMethod().Name}]");
                return false;
            }
        }

        private bool GetReportX()
        {
            try
            {
                // Unlike close_shift, the X report request sends no cashier data and no
                // PrinterDummy.
                var message = new Message(IkServiceTokenShift)
                {
                    Headers = new Headers("get_x_report", sessionGuid)
                    {
                        Token = tokenSKO.Serial
                    }
                };

                var jsonToSend = JsonConvert.SerializeObject(message);
                if (!SendRequest(jsonToSend, out string content))
                    return false;

                var answer = JsonConvert.DeserializeObject<Message>(content);
                // Same handling as the Z report: a missing first counter set is replaced by an
                // empty Counter, so every total becomes 0.
                var counters = ((Report)answer.Data.ToObject<Report>()).Counters;
                if (counters.Count == 0)
                    counters.Add(new Counter());

                PreparingReceiptReport(counters[0]);

                // An X report also writes a receipt number and SignUTM, so callers get the same
                // fields for X and Z.
                _context.Data.ReceiptNumber = Convert.ToInt32(((Report)answer.Data.ToObject<Report>()).Number);
                _context.Data.SignUTM = ((Report)answer.Data.ToObject<Report>()).Uid;

                AppLogs.Info("{0}. Получены данные по X отчёту.\n{1}", _context.Device.Name, content);
                return true;
            }
            catch (Exception er)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                AppLogs.MessageLog(er, $"Method [{GetType().Name}.{MethodBase.GetCurrentMethod().Name}]");
                return false;
            }
        }

        /// <summary>
        /// Turns the device's string counters into report totals. Any value that fails to parse
        /// becomes 0. PayType codes follow PaidMode: 1 is cash, 3 is cashless and 0 is other.
        /// </summary>
        private void PreparingReceiptReport(Counter counter)
        {
            // Each string goes through ConvertString.ChangeSeparator and then decimal.TryParse
            // with the current culture. A value that still does not parse leaves 0 without any
            // error. For example, SalesSum "1500.50" becomes 1500.50 when the separator then
            // matches the culture.
            decimal.TryParse(ConvertString.ChangeSeparator(counter.SalesSum), out decimal SalesSum);
            decimal.TryParse(ConvertString.ChangeSeparator(counter.DepositsSum), out decimal DepositsSum);
            decimal.TryParse(ConvertString.ChangeSeparator(counter.WithdrawsSum), out decimal WithdrawsSum);

            decimal.TryParse(ConvertString.ChangeSeparator(counter.SalesCashSum), out decimal SalesCashSum);
            decimal.TryParse(ConvertString.ChangeSeparator(counter.SalesCashlessSum), out decimal SalesCashlessSum);
            decimal.TryParse(ConvertString.ChangeSeparator(counter.SalesOtherSum), out decimal SalesOtherSum);

            // The refund total is parsed the same way, and its payment split follows below.
            decimal.TryParse(ConvertString.ChangeSeparator(counter.MoneyBacksSum), out decimal MoneyBacksSum);

            decimal.TryParse(ConvertString.ChangeSeparator(counter.MoneyBacksCashSum), out decimal MoneyBacksCashSum);
            decimal.TryParse(ConvertString.ChangeSeparator(counter.MoneyBacksCashlessSum), out decimal MoneyBacksCashlessSum);
            decimal.TryParse(ConvertString.ChangeSeparator(counter.MoneyBacksOtherSum), out decimal MoneyBacksOtherSum);

            // Replaces the whole Receipts object on each report, so totals from an earlier report
            // on the same data never carry over.
            _context.Data.Receipts = new Receipts()
            {
                TotalSale = SalesSum,
                TotalMoneyIn = DepositsSum,
                TotalMoneyOut = WithdrawsSum,

                TotalSalePayments = new System.Collections.Generic.List<Payment_v2>()
                {
                    new Payment_v2(){ PaySum = SalesCashSum, PayType = 1 },
                    new Payment_v2(){ PaySum = SalesCashlessSum, PayType = 3 },
                    new Payment_v2(){ PaySum = SalesOtherSum, PayType = 0 },
                },

                TotalRefund = MoneyBacksSum,
                TotalRefundPayments = new System.Collections.Generic.List<Payment_v2>()
                {
                    new Payment_v2(){ PaySum = MoneyBacksCashSum, PayType = 1 },
                    new Payment_v2(){ PaySum = MoneyBacksCashlessSum, PayType = 3 },
                    new Payment_v2(){ PaySum = MoneyBacksOtherSum, PayType = 0 },
                }
            };
        }

        private bool CreateDeposit()
        {
            try
            {
                AppLogs.Info("{0}. Начата операция внесение", _context.Device.Name);
                // The amount is formatted with two decimals using the current culture's separator.
                // For example, 150.5 becomes "150.50".
                var message = new Message(IkServiceTokenDeposit)
                {
                    Headers = new Headers("create_deposit", sessionGuid)
                    {
                        Token = tokenSKO.Serial,
                        PrinterDummy = string.Empty
                    },
                    Data = new Common()
                    {
                        SumChequeData = new SumChequeData()
                        {
                            Header = new ModelTsrv.Header() { Cashier = cashier },
                            Sum = $"{Math.Abs(_context.Data.SumMoneyInOut):0.00}"
                        }
                    }
                };

                var jsonToSend = JsonConvert.SerializeObject(message);
                if (!SendRequest(jsonToSend, out string content))
                    return false;

                var answer = JsonConvert.DeserializeObject<Message>(content);
                // Number and Uid are taken straight from the answer header, without the
                // Convert.ToInt32 step the sale paths use.
                _context.Data.ReceiptNumber = answer.Data.ToObject<Common>().Header.Number;
                _context.Data.SignUTM = answer.Data.ToObject<Common>().Header.Uid;

                // The success message shows the signed SumMoneyInOut and uses the normal box flag.
                AppLogs.MessageLog($"{_context.Device.Name}. Операция внесения на сумму {_context.Data.SumMoneyInOut:0.00} выполнена успешно.", ELogStatus.Success, isOpenMsgBox);
                return true;
            }
            catch (Exception er)
            {
                AppLogs.MessageLog(er, $"Method [{GetType().Name}.{MethodBase.GetCurrentMethod().Name}]");
                return false;
            }
        }

        private bool CreateWithdraw()
        {
            try
            {
                // Built like the deposit request with a different app name and header. There is no
                // start log here.
                var message = new Message(IkServiceTokenWithdraw)
                {
                    Headers = new Headers("create_withdraw", sessionGuid)
                    {
                        Token = tokenSKO.Serial,
                        PrinterDummy = string.Empty,
                    },
                    Data = new Common()
                    {
                        SumChequeData = new SumChequeData()
                        {
                            Header = new ModelTsrv.Header() { Cashier = cashier },
                            Sum = $"{Math.Abs(_context.Data.SumMoneyInOut):0.00}"
                        }
                    }
                };

                var jsonToSend = JsonConvert.SerializeObject(message);
                if (!SendRequest(jsonToSend, out string content))
                    return false;

                var answer = JsonConvert.DeserializeObject<Message>(content);
                _context.Data.ReceiptNumber = answer.Data.ToObject<Common>().Header.Number;
                _context.Data.SignUTM = answer.Data.ToObject<Common>().Header.Uid;

                // This shows the signed amount, so a withdrawal of 200 is logged as -200.00.
                AppLogs.MessageLog($"{_context.Device.Name}. Операция изъятия на сумму {_context.Data.SumMoneyInOut:0.00} выполнена успешно.", ELogStatus.Success, isOpenMsgBox);
                return true;
            }
            catch (Exception er)
            {
                AppLogs.MessageLog(er, $"Method [{GetType().Name}.{MethodBase.GetCurrentMethod().Name}]");
                return false;
            }
        }

        private bool CreateSale()
        {
            try
            {
                // The message and headers are built before the empty-items check, but nothing is
                // sent when that check returns early.
                var message = new Message(IkServiceTokenSalesRetail);
                message.Headers = new Headers("create_sale", sessionGuid)
                {
                    Token = tokenSKO.Serial,
                    PrinterDummy = string.Empty,
                };

                // With no print items, the sale reports success without sending anything to the
                // device.
                if (_context.Data.opData.PrintItems.Count == 0)
                    return true;

                // The payload is a SaleRequest whose Sale holds the header, items, payments and
                // cheque discount.
                message.Data = new SaleRequest();
                ((SaleRequest)message.Data).Sale = new Sale();
                ((SaleRequest)message.Data).Sale.Header = new ModelTsrv.Header() { Cashier = cashier };

                // An email address is attached only when the client address contains "@". Other
                // contact forms are ignored.
                if (!string.IsNullOrWhiteSpace(_context.Data.ClientAddress) && _context.Data.ClientAddress.Contains("@"))
                    message.Headers.Emails = _context.Data.ClientAddress;

                // Items marked IsNotPrint are skipped here and the sale goes on with the rest,
                // unlike the refund path, which aborts.
                foreach (var item in _context.Data.GetReceiptPrintItems(true))
                {
                    if (!item.IsNotPrint)
                    {
                        // Item names are cut to 128 characters.
                        var namePosition = item.PrintName.Length > 128
                            ? item.PrintName.Substring(0, 128)
                            : item.PrintName.ToString();

                        // Non-numeric goods codes give 0.
                        long.TryParse(item.Good.Code, out long code);

                        var newItem = new Item()
                        {
                            Price = $"{item.PriceOut:0.00}",
                            Quantity = $"{item.Quantity:0.000}",
                            Name = _context.Device.PrintType == 2 ? "Товар_1" : namePosition,
                            TaxRate = GetVatGroup(item.VatGroupCode),
                            Discount = "0.00"
                        };

                        // Marked goods are sent with their mark scan instead of a numeric code.
                        if (item.ItemMark != null)
                        {
                            newItem.Code = new ItemCode()
                            {
                                Scan = new System.Collections.Generic.List<Scan>()
                                {
                                    new Scan()
                                    {
                                        UKZ = item.ItemMark.Value
                                    }
                                }
                            };
                        }
                        else
                        {
                            // Unmarked goods carry the numeric goods code parsed above, which is 0
                            // when the code is not numeric.
                            newItem.Code = new ItemCode(code, 0);
                        }
                        ((SaleRequest)message.Data).Sale.Items.Add(newItem);
                    }
                }

                foreach (var item in _context.Data.opData.Payments)
                {
                    // Zero payments are left out of the payment list.
                    if (item.PaySum == decimal.Zero)
                        continue;

                    var newItem = new Payment()
                    {
                        PaymentType = PaidMode(item.PayType),
                        Value = $"{item.PaySum:0.00}",
                    };

                    ((SaleRequest)message.Data).Sale.Payments.Add(newItem);
                }

                // A positive rounding amount is sent as a cheque-wide discount. Zero or a negative
                // value sends "0.00".
                decimal discount = (decimal)methodsFiscal.GetRoundSum(_context.Data.TotalSum, _context.Data);
                if (discount > decimal.Zero)
                {
                    ((SaleRequest)message.Data).Sale.ChequeDiscount = $"{discount:0.00}";
                }
                else
                {
                    ((SaleRequest)message.Data).Sale.ChequeDiscount = "0.00";
                }

                var jsonToSend = JsonConvert.SerializeObject(message);
                if (!SendRequest(jsonToSend, out string content))
                    return false;

                var answer = JsonConvert.DeserializeObject<Message>(content);
                // The receipt number comes from the answer's sale header. SignUTM takes the header
                // Uid.
                _context.Data.ReceiptNumber = Convert.ToInt32(((Sale)answer.Data.ToObject<Sale>()).Header.Number);
                _context.Data.SignUTM = ((Sale)answer.Data.ToObject<Sale>()).Header.Uid;
                // Only a log entry is written on success, and Response is not set here.
                AppLogs.Info(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber);
                return true;
            }
            catch (Exception er)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                AppLogs.MessageLog(er, $"Method [{GetType().Name}.{MethodBase.GetCurrentMethod().Name}]");
                return false;
            }
        }

        private bool CreatePrepayment()
        {
            try
            {
                var message = new Message(IkServiceTokenSalesRetail);
                message.Headers = new Headers("create_sale", sessionGuid)
                {
                    Token = tokenSKO.Serial,
                    PrinterDummy = string.Empty,
                };

                // Built like a sale, but there is no PrintItems check, so a prepayment is sent
                // even when the receipt has no items.
                message.Data = new SaleRequest();
                ((SaleRequest)message.Data).Sale = new Sale();
                ((SaleRequest)message.Data).Sale.Header = new ModelTsrv.Header() { Cashier = cashier };

                if (!string.IsNullOrWhiteSpace(_context.Data.ClientAddress) && _context.Data.ClientAddress.Contains("@"))
                    message.Headers.Emails = _context.Data.ClientAddress;

                // The prepayment is a single item priced at the sum of all payments.
                var item = new Item()
                {
                    Price = $"{_context.Data.opData.Payments.Sum(p => p.PaySum):0.00}",
                    Quantity = $"{1:0.000}",
                    Name = "Аванс",
                    TaxRate = GetVatGroup(4),
                    Code = new ItemCode(0, 4),
                    Discount = "0.00",
                };

                ((SaleRequest)message.Data).Sale.Items.Add(item);

                foreach (var itemPayment in _context.Data.opData.Payments)
                {
                    if (itemPayment.PaySum == decimal.Zero)
                        continue;

                    var newItem = new Payment()
                    {
                        PaymentType = PaidMode(itemPayment.PayType),
                        Value = $"{itemPayment.PaySum:0.00}",
                    };

                    ((SaleRequest)message.Data).Sale.Payments.Add(newItem);
                }

                ((SaleRequest)message.Data).Sale.ChequeDiscount = "0.00";

                var jsonToSend = JsonConvert.SerializeObject(message);
                if (!SendRequest(jsonToSend, out string content))
                    return false;

                var answer = JsonConvert.DeserializeObject<Message>(content);
                _context.Data.ReceiptNumber = Convert.ToInt32(((Sale)answer.Data.ToObject<Sale>()).Header.Number);
                _context.Data.SignUTM = ((Sale)answer.Data.ToObject<Sale>()).Header.Uid;
                AppLogs.Info(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber);
                return true;
            }
            catch (Exception er)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                AppLogs.MessageLog(er, $"Method [{GetType().Name}.{MethodBase.GetCurrentMethod().Name}]");
                return false;
            }
        }

        private bool CreateMoneyBack()
        {
            try
            {
                // Refunds use their own app name and header but the same SaleRequest payload,
                // filled through Refund instead of Sale.
                var message = new Message(IkServiceTokenMoneyback);
                message.Headers = new Headers("create_money_back", sessionGuid)
                {
                    Token = tokenSKO.Serial,
                    PrinterDummy = string.Empty,
                };

                // As in CreateSale, a refund with no print items reports success without sending
                // anything.
                if (_context.Data.opData.PrintItems.Count == 0)
                    return true;

                message.Data = new SaleRequest();
                ((SaleRequest)message.Data).Refund = new Sale();
                ((SaleRequest)message.Data).Refund.Header = new ModelTsrv.Header() { Cashier = cashier };

                if (!string.IsNullOrWhiteSpace(_context.Data.ClientAddress) && _context.Data.ClientAddress.Contains("@"))
                    message.Headers.Emails = _context.Data.ClientAddress;

                // Example: two printable items are rejected before any request. One item passes
                // and fills Refund.Item below.
                var printItems = _context.Data.GetReceiptPrintItems(true);
                // The device takes only one refund item per document. More than one item is
                // rejected before anything is sent.
                if (printItems.Count > 1)
                {
                    // This refusal is logged with the Success status and with the box flag forced
                    // to false.
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Данное устройство позволяет возвращать только одну позицию за раз.", ELogStatus.Success, false);
                    return false;
                }

                // The loop runs at most once because of the count check above.
                foreach (var item in printItems)
                {
                    // A non-printable item aborts the refund without setting any message.
                    if (item.IsNotPrint)
                        return false;

                    long.TryParse(item.Good.Code, out long code);

                    // The refund item sets no Discount, and the refund sends no cheque discount,
                    // unlike a sale.
                    var newItem = new Item()
                    {
                        Price = $"{item.PriceOut:0.00}",
                        Quantity = $"{item.Quantity:0.000}",
                        Name = item.PrintName.Length > 128 ? item.PrintName.Substring(0, 128) : item.PrintName,
                        TaxRate = GetVatGroup(item.VatGroupCode)
                    };

                    if (item.ItemMark != null)
                    {
                        newItem.Code = new ItemCode()
                        {
                            Scan = new System.Collections.Generic.List<Scan>()
                            {
                                new Scan()
                                {
                                    UKZ = item.ItemMark.Value
                                }
                            }
                        };
                    }
                    else
                    {
                        // Unmarked goods use the parsed numeric code, as in CreateSale.
                        newItem.Code = new ItemCode(code, 0);
                    }
                    ((SaleRequest)message.Data).Refund.Item = newItem;
                }

                // Payments follow the same rules as a sale: zero sums are left out and pay types
                // go through PaidMode.
                foreach (var item in _context.Data.opData.Payments)
                {
                    if (item.PaySum == decimal.Zero)
                        continue;

                    var newItem = new Payment()
                    {
                        PaymentType = PaidMode(item.PayType),
                        Value = $"{item.PaySum:0.00}",
                    };

                    ((SaleRequest)message.Data).Refund.Payments.Add(newItem);
                }

                var jsonToSend = JsonConvert.SerializeObject(message);
                if (!SendRequest(jsonToSend, out string content))
                    return false;

                var answer = JsonConvert.DeserializeObject<Message>(content);
                // As in CreateSale, the receipt number and SignUTM come from the answer header
                // read as a Sale.
                _context.Data.ReceiptNumber = Convert.ToInt32(((Sale)answer.Data.ToObject<Sale>()).Header.Number);
                _context.Data.SignUTM = ((Sale)answer.Data.ToObject<Sale>()).Header.Uid;
                AppLogs.Info(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber);
                return true;
            }
            catch
            {
                // Any exception, including one from parsing the answer, sets the generic
                // unrecognised-error text and returns false.
                _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Error, isOpenMsgBox);                
                return false;
            }
        }

        /// <summary>
        /// Pay types other than 1 (cash) and 3 (cashless) are all sent as "other".
        /// </summary>
        private string PaidMode(int payType)
        {
            switch (payType)
            {
                case 1:
                    return "cash";
                case 3:
                    return "cashless";
                case 9:
                    return "other";
            }

            return "other";
        }

        /// <summary>
        /// Codes 4 and any unknown code give a null tax rate.
        /// </summary>
        private string GetVatGroup(int vatGroupCode)
        {
            switch (vatGroupCode)
            {
                // Example: VAT group 1 is sent as "tax20", and 5 is sent as "tax25".
                case 1: return "tax20";
                case 2: return "tax10";
                case 3: return "tax0";
                case 4: return null;
                case 5: return "tax25";
            }
            return null;
        }

        private bool CheckError(Error error)
        {

            try
            {
                // An error body whose Data turns into null does not block the call, so SendRequest
                // treats it as a success.
                if (error == null)
                    return true;

                // Error names that parse into ErrorFP get a specific cashier message or a recovery
                // step. Any other name, and any name that fails to parse, falls through to the
                // generic "unrecognised error" message below and returns false. Enum.TryParse is
                // case-sensitive here, so the ErrorFP member names must match the service's error
                // names exactly.
                if(Enum.TryParse(error.Name, out ErrorFP errorFP))
                {
                    switch (errorFP)
                    {
                        // The session is already authorized, so the request counts as a success
                        // and the caller carries on as if the call had gone through.
                        case ErrorFP.AVQFR_SESSION_ALREADY_AUTHORIZED:
                            return true;

                        case ErrorFP.SM_SESSION_EXISTS:
                            {
                                // The running session is not ended or replaced here. The cashier
                                // is told to restart the service instead.
                                _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Уже существует активная сессия. Перезапустите сервис.", ELogStatus.Error, isOpenMsgBox);
                                return false;
                            }

                        // Recovery from a stale session id: the static sessionGuid is dropped and
                        // a new session is started once. isRestart stays false while that new
                        // InitSession runs, so another SM_INVALID_SESSION inside it returns false
                        // instead of recursing again.
                        case ErrorFP.SM_INVALID_SESSION:
                            {
                                AppLogs.Warning("{0}. Не верный идентификатор сесси. Будет предпринято получение нового идентификтора.", _context.Device.Name);
                                // The id is dropped before the guard, so even when no restart is
                                // allowed the next operation starts a new session.
                                sessionGuid = null;

                                if (!isRestart)
                                    return false;

                                isRestart = false;

                                if (!InitSession())
                                {
                                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось получить новый идентификатор сесси. Пожалуйста свяжитесь со специалистом.", ELogStatus.Error, isOpenMsgBox);
                                    return false;
                                }

                                // isRestart is reset only on a successful re-init. After a failed
                                // re-init it stays false, so later invalid-session errors on this
                                // instance are not retried.
                                isRestart = true;
                                // The original request was rejected and is not resent, so it is
                                // reported as failed and the operation must be repeated.
                                _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Сессия была перезапущена. Повторите операцию.", ELogStatus.Error, isOpenMsgBox);
                                return false;
                            }

                        case ErrorFP.TIN_CODE_LEN:
                        case ErrorFP.AVQFR_BAD_KEY_AUTH_DATA:
                            {
                                _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Указан не верный ПИН код.", ELogStatus.Error, isOpenMsgBox);
                                return false;
                            }

                        // Reports need an open shift, so for X and Z this is a hard error. For any
                        // other event, a closed shift is opened here and the outcome of OpenShift
                        // becomes the outcome of the original request, which is not resent.
                        case ErrorFP.AVQFR_SHIFT_IS_CLOSED:
                            {
                                // The report refusal depends only on eventType, so document and
                                // cash operations always try OpenShift here.
                                if (eventType == EventType.ReportX || eventType == EventType.ReportZ)
                                {
                                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Смена уже закрыта. Снятие отчета невозможно.", ELogStatus.Error, isOpenMsgBox);
                                    return false;
                                }

                                AppLogs.Info("{0}. Смена закрыта. Будет выполнено открытие смены", _context.Device.Name);
                                return OpenShift();
                            }

                        case ErrorFP.AVQFR_SHIFT_IS_PENDING:
                            {
                                // Like the 24-hour check in GetTokenState, this message passes
                                // false for the box flag.
                                _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Смена превысила 24 часа. Снимите Z отчёт и повторите операцию.", ELogStatus.Error, false);
                                return false;
                            }

                        case ErrorFP.TIN_NOT_ENOUGH_MONEY:
                            {
                                // This is reported when the device does not have enough cash for
                                // change.
                                _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Недостаточно наличных для выдачи сдачи.", ELogStatus.Error, isOpenMsgBox);
                                return false;
                            }

                        // The same device error gets a different cashier message depending on
                        // eventType. That is why every public entry point sets eventType before it
                        // sends anything.
                        case ErrorFP.AVQFR_NEGATIVE_SHIFT_BALANCE:
                            {
                                if (eventType == EventType.ReportZ)
                                {
                                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Требуется выполнить изъятие наличных перед закрытием смены.", ELogStatus.Error, isOpenMsgBox);
                                    return false;
                                }
                                if (eventType == EventType.MoneyInOut)
                                {
                                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Недостаточно наличных для изъятия.", ELogStatus.Error, isOpenMsgBox);
                                    return false;
                                }
                                _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Недостаточно наличных.", ELogStatus.Error, isOpenMsgBox);
                                return false;
                            }
                    }
                }

                // Reached for names missing from ErrorFP and for ErrorFP values that have no case
                // in the switch, such as None. If error.Name is null, Enum.TryParse returns false
                // and the flow ends up here as well.
                _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                // The service's own error name and description go only to the warning log. The
                // cashier sees the generic text.
                AppLogs.Warning("{0}. Ответ от устройства: {1} ({2})", _context.Device.Name, error.Name, error.Description);
                
                return false;
            }
            catch (Exception er)
            {
                // An exception inside error handling, for example from a nested OpenShift or
                // InitSession, ends with the generic text and a false result.
                _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                AppLogs.MessageLog(er, $"Method [{GetType().Name}.{MethodBase.GetCurrentMethod().Name}]");
                return false;
            }

        }

        protected override void Dispose(bool disposing)
        {
            // Adds nothing to the base class disposal.
            base.Dispose(disposing);
        }

        #endregion Methods
    }
}
