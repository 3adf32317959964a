/*
 * Drives a fiscal device over HTTP by posting JSON messages to a single "tsrv" endpoint and
 * turning its replies into results stored in _context.Data. Each public entry point (Print,
 * Prepayment, MoneyInOut, PrintReport) first sets eventType and then calls Connection, which
 * fetches the available tokens, keeps the first one and authorizes with the device password.
 * Sale-type operations then read the token state and open a shift when none is open before posting
 * their document, while reports go straight to the report request. Every request passes through
 * SendRequest, which maps transport failures, non-success HTTP codes and device "error" replies to
 * false, handing device errors to CheckError. CheckError reads eventType to choose its reaction,
 * so eventType must be set before the first request of an operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LormeVan.BusinesLogic;
using RestSharp;
using static LormeVan.DeviceManager.Scripts;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LormeVan.Resources;
using LormeVan.DeviceManager.ModelTsrv_v2;
using Item = LormeVan.DeviceManager.ModelTsrv_v2.Item;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Keeps per-operation state in fields: tokenSKO is filled by GetTokens and eventType by each
    /// entry point. Every method that reads tokenSKO.Serial therefore depends on Connection having
    /// already run on the same instance. Until then tokenSKO is null.
    /// </summary>
    public class Tsrv_v2 : FiscalPrintBase
    {
        /// <summary>The header of this driver's messages (ModelTsrv_v2), not the receipt template's LormeVan.DeviceManager.Header.</summary>
        private class Header : ModelTsrv_v2.Header { }

        #region Constants

        /// <summary>
        /// Service names placed in each Message's constructor. Each request method picks the one
        /// that matches its command: token queries, authorization, shift handling, deposit,
        /// withdraw, retail sale and money back.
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

        #region Private Fields

        private readonly RestClient client;
        /// <summary>
        /// Filled only by GetTokens from element 0 of the returned array. Its Serial is sent as the
        /// Token header by every later request.
        /// </summary>
        private TokenInformation tokenSKO;
        /// <summary>
        /// Captured once at construction from whether _context.Data.Response was empty. Later
        /// writes to Response by this class do not change it. It is passed to AppLogs.MessageLog
        /// along with the user-facing messages.
        /// </summary>
        private readonly bool isOpenMsgBox;
        /// <summary>
        /// Set at the start of each entry point. GetTokenState and CheckError read it to decide
        /// whether an over-age shift, a closed shift or a negative balance is fatal for the current
        /// operation.
        /// </summary>
        private EventType eventType;
        /// <summary>
        /// The user name is cut to at most 20 characters by SafeSubstring. It is sent as the
        /// Cashier in sale, refund, deposit and withdraw headers.
        /// </summary>
        private readonly string cashier;
        /// <summary>
        /// Used only by CreateSale, through GetRoundSum, to compute the cheque discount.
        /// </summary>
        private readonly MethodsFiscalPrint methodsFiscal;

        #endregion

        #region Constructor

        /// <summary>
        /// _context is supplied by the base constructor, which runs before this body. That is why
        /// the fields below can read the device and data from it.
        /// </summary>
        public Tsrv_v2(IFiscalPrinterContext context) : base(context)
        {
            isOpenMsgBox = string.IsNullOrEmpty(_context.Data.Response);
            cashier = ConvertString.SafeSubstring(_context.Data.User, 0, 20);
            methodsFiscal = new MethodsFiscalPrint(_context.Data);
            client = new RestClient($"http://{_context.Device.Address}");
        }

        #endregion

        #region Override Methods
        
        /// <summary>
        /// Service print requests succeed at once without contacting the device. An operation of
        /// type Sale goes to Sale, and every other operation type is handled as a refund.
        /// </summary>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            if (ePrintTypeCode == EPrintTypeCode.Service)
                return true;

            if (_context.Data.opData.OperType == ECodeOperationType.Sale)
                return Sale();

            return Refund();
        }
        
        /// <summary>
        /// Order matters: connect and authorize, read the shift state, open a shift if needed, then
        /// post the sale. With eventType Standart, a shift older than 24 hours stops the sale in
        /// GetTokenState, and a closed-shift error from the device leads CheckError to open a
        /// shift.
        /// </summary>
        private bool Sale()
        {
            eventType = EventType.Standart;

            if (!Connection())
                return false;

            if (!GetTokenState(out ShiftState shiftState))
                return false;

            // A null state means GetTokenState found no open shift and returned true. An open
            // shift must exist before a document can be posted.
            if (shiftState == null)
            {
                if (!OpenShift())
                    return false;
            }

            if (!CreateSale())
                return false;

            return true;
        }

        /// <summary>
        /// Follows the same sequence as Sale, but finishes with CreateMoneyBack, which posts a
        /// money-back document instead of a sale.
        /// </summary>
        private bool Refund()
        {
            eventType = EventType.Standart;

            if (!Connection())
                return false;

            if (!GetTokenState(out ShiftState shiftState))
                return false;

            if (shiftState == null)
            {
                if (!OpenShift())
                    return false;
            }

            if (!CreateMoneyBack())
                return false;

            return true;
        }
        
        /// <summary>
        /// Follows the same connect, state and open-shift sequence as Sale, then posts a single
        /// advance-payment item built by CreatePrepayment.
        /// </summary>
        public override bool Prepayment()
        {
            eventType = EventType.Standart;

            if (!Connection())
                return false;

            if (!GetTokenState(out ShiftState shiftState))
                return false;

            if (shiftState == null)
            {
                if (!OpenShift())
                    return false;
            }

            if (!CreatePrepayment())
                return false;

            return true;
        }

        public override bool MoneyInOut()
        {
            // MoneyInOut is the only event type for which GetTokenState lets an over-24-hour shift
            // continue. It also selects the cash-specific message for a negative balance in
            // CheckError.
            eventType = EventType.MoneyInOut;
            
            if (!Connection())
                return false;

            if (!GetTokenState(out ShiftState shiftState))
                return false;

            if (shiftState == null)
            {
                if (!OpenShift())
                    return false;
            }
            
            // Only a strictly positive sum is a deposit. Zero and negative sums go to
            // CreateWithdraw. Both methods send the absolute value, so -15.5 becomes a withdraw of
            // "15.50".
            if (_context.Data.SumMoneyInOut > 0)
            {
                if (!CreateDeposit())
                    return false;
            }
            else
            {
                if (!CreateWithdraw())
                    return false;
            }

            return true;
        }
        
        /// <summary>
        /// Only Z and X reports are handled. Any other receipt type returns false without
        /// contacting the device and without setting Response.
        /// </summary>
        public override bool PrintReport(EReceiptType receiptType)
        {
            switch (receiptType)
            {
                case EReceiptType.ReportZ:
                    return ReportZ();

                case EReceiptType.ReportX:
                    return ReportX();
            }
            
            return false;
        }

        /// <summary>
        /// No shift state check and no OpenShift call is made here. A device reply that the shift
        /// is closed is turned into a failure by CheckError, because eventType is ReportX.
        /// </summary>
        private bool ReportX()
        {
            eventType = EventType.ReportX;

            if (!Connection())
                return false;
            
            if (!GetReportX())
                return false;

            return true;
        }

        /// <summary>
        /// The Z report is produced by closing the shift. With eventType ReportZ, a
        /// negative-balance error asks the user for a cash withdrawal first, and a closed-shift
        /// error fails instead of opening a new shift.
        /// </summary>
        private bool ReportZ()
        {
            eventType = EventType.ReportZ;

            if (!Connection())
                return false;

            if (!CloseShift())
                return false;

            return true;
        }
        
        #endregion
        
        #region Methods

        /// <summary>
        /// GetTokens must come first, because Authorize sends tokenSKO.Serial, which is null until
        /// GetTokens succeeds.
        /// </summary>
        private bool Connection()
        {
            if (!GetTokens())
                return false;

            if (!Authorize())
                return false;

            return true;
        }

        private bool SendRequest(string jsonToSend, out string content)
        {
            // Set before any work so that callers see an empty string, not an unassigned value, on
            // every failure path.
            content = string.Empty;
            try
            {
                // Every command uses the same POST to "tsrv". The command itself travels inside
                // the JSON body, in the service name and header.
                var request = new RestRequest("tsrv", Method.POST);
                request.AddParameter("application/json", jsonToSend, ParameterType.RequestBody);
                request.RequestFormat = DataFormat.Json;
                IRestResponse response = client.Execute(request);

                if (response == null)
                {
                    _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Невозможно продолжить работу с устройством.", ELogStatus.Warning, isOpenMsgBox);
                    AppLogs.Warning("{0}. Ответ от устройства: {1}", _context.Device.Name, response.StatusCode);
                    return false;
                }

                // RestSharp reports a status of 0 when no HTTP response arrived at all. That case
                // is handled separately from real error codes.
                switch (response.StatusCode)
                {
                    // Both 200 and 201 count as delivery success. The body may still be a device
                    // error, recognised by a Type of "error" compared after ToLower.
                    case System.Net.HttpStatusCode.OK:
                    case System.Net.HttpStatusCode.Created:
                        content = response.Content;
                        Message serializeAnswer = content.ToDeSerializeJson<Message>();
                        // When CheckError accepts the error (for example already authorized), the
                        // method still returns true. content then holds the error reply, which the
                        // caller goes on to parse.
                        if (serializeAnswer.Type.ToLower() == "error")
                        {
                            AppLogs.Warning("{0}. Ошибка: {1}", _context.Device.Name, serializeAnswer.Data.ToString());
                            Error error = serializeAnswer.Data.ToObject<Error>();
                            // CheckError may itself send further requests, such as OpenShift for a
                            // closed shift. The request that drew the error is not sent again
                            // here.
                            if (!CheckError(error))
                                return false;
                        }
                        break;

                    // No connection was made, so a no-connection message is stored in Response and
                    // the call fails.
                    case 0:
                        _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Нет соединения с устройством.", ELogStatus.Warning, isOpenMsgBox);
                        AppLogs.Warning("{0}. Ответ от устройства: {1}", _context.Device.Name, response.StatusCode);
                        return false;

                    // Any other HTTP status fails. The status and body are written to the warning
                    // log.
                    default:
                        _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Невозможно продолжить работу с устройством.", ELogStatus.Warning, isOpenMsgBox);
                        AppLogs.Warning("{0}. Ответ от устройства: {1}\n{2}", _context.Device.Name, response.StatusCode, response.Content);
                        return false;
                }
                return true;
            }
            catch (Exception hz)
            {
                AppLogs.MessageLog(hz, "Method [Tsrv_v2.SendRequest]", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Получение информации о доступных СКО
        /// </summary>
        /// <returns>True - В случае успешного выполнения, False - В случае неуспешного выполнения</returns>
        private bool GetTokens()
        {
            // Sends "get_tokens" without a token header, since no token is known yet at this
            // point.
            try
            {
                AppLogs.Info("{0}. Начато получение информации о доступных СКО.", _context.Device.Name);

                string msg = new Message(IkServiceToken)
                {
                    Headers = new Headers("get_tokens")
                }.ToSerializeJson(Formatting.Indented);

                if (!SendRequest(msg, out string response))
                    return false;

                Message serializeResponse = response.ToDeSerializeJson<Message>();

                // Data is expected to be a JSON array of tokens. An empty array stores a message
                // in Response and fails, so that no later request is sent with a null token.
                if (((JArray) serializeResponse.Data).Count == 0)
                {
                    _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Не удалось получить доступные СКО. Пожалуйста свяжитесь со специалистом.", ELogStatus.Warning, isOpenMsgBox);
                    AppLogs.Warning(response);
                    return false;
                }

                // Only the first token is used, even when the device lists several.
                tokenSKO = ((JArray) serializeResponse.Data)[0].ToObject<TokenInformation>();

                AppLogs.Info("{0}. Получена информация по СКО ({1})", _context.Device.Name, tokenSKO.DeviceId);
                return true;
            }
            catch (Exception hz)
            {
                AppLogs.MessageLog(hz, "Method [Tsrv_v2.GetTokens]", ELogStatus.Error, false, true);
                return false;
            }
        }
    
        /// <returns>True - В случае успешного выполнения, False - В случае неуспешного выполнения</returns>
        private bool Authorize()
        {
            // Authorization sends the token serial and the configured device password as PIN.
            try
            {
                AppLogs.Info("{0}. Начата авторизация в СКО.", _context.Device.Name);

                string msg = new Message(IkServiceTokenAuthority)
                {
                    Headers = new Headers("authorize")
                    {
                        Token = tokenSKO.Serial
                    },
                    Data = new Common
                    {
                        PIN = _context.Device.Password
                    }
                }.ToSerializeJson(Formatting.Indented);
                // The reply body is not needed. An "already authorized" error is accepted by
                // CheckError, so calling Connection again on an active session still succeeds.
                if (!SendRequest(msg, out _))
                    return false;

                AppLogs.Info("{0}. Выполнена авторизация в СКО.", _context.Device.Name);
                return true;
            }
            catch (Exception hz)
            {
                AppLogs.MessageLog(hz, "Method [Tsrv_v2.Authorize]", ELogStatus.Error, false, true);
                return false;
            }
        }
    
        /// <param name="shiftState">Состояние смены</param>
        /// <returns>True - В случае успешного выполнения, False - В случае неуспешного выполнения</returns>
        private bool GetTokenState(out ShiftState shiftState)
        {
            // Initialised to null so that failure paths leave the caller with "no shift" rather
            // than an unassigned value.
            shiftState = null;
            try
            {
                AppLogs.Info("{0}. Начата получение состояния СКО.", _context.Device.Name);

                string msg = new Message(IkServiceToken)
                {
                    Headers = new Headers("get_token_state")
                    {
                        Token = tokenSKO.Serial
                    },
                    Data = new Common
                    {
                        PIN = _context.Device.Password
                    }
                }.ToSerializeJson(Formatting.Indented);
                if (!SendRequest(msg, out string response))
                    return false;

                Message serializeAnswer = response.ToDeSerializeJson<Message>();
                // The reply Data is read as a State. Its ShiftState is null when the device
                // reports no open shift.
                State state = serializeAnswer.Data.ToObject<State>();

                shiftState = state.ShiftState;

                // A closed shift is not an error here. The method returns true and leaves it to
                // the caller to open one.
                if (shiftState == null)
                {
                    AppLogs.Info("{0}. Получена информация о состоянии СКО. Смена закрыта.", _context.Device.Name);
                    return true;
                }

                // The shift age is measured against the local clock. For example, a shift opened
                // 25 hours ago gives TotalHours 25, which is at least 24.
                TimeSpan timeSpan = DateTime.Now - shiftState.ShiftOpenDate;
                if (timeSpan.TotalHours >= 24)
                {
                    AppLogs.Info("{0}. Получена информация о состоянии СКО. Смена превысила 24 часа.", _context.Device.Name);
                    
                    // Cash in or out may go ahead on an over-age shift. Every other operation
                    // stops and asks for a Z report, with Response set and false returned.
                    if (eventType == EventType.MoneyInOut)
                        return true;
                    _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Смена превысила 24 часа. Cнимите Z отчёт и повторите операцию.", ELogStatus.Warning, false);
                    return false;
                }

                AppLogs.Info("{0}. Получена информация о состоянии СКО. Смена открыта.", _context.Device.Name);
                return true;
            }
            catch (Exception hz)
            {
                // Unlike most methods here, a failure in this method also stores the generic
                // device-error message in Response.
                _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                AppLogs.MessageLog(hz, "Method [Tsrv_v2.GetTokenState]", ELogStatus.Error, false, true);
                return false;
            }
        }
    
        /// <returns>True - В случае успешного выполнения, False - В случае неуспешного выполнения</returns>
        private bool OpenShift()
        {
            // Opens a shift on the token that Connection selected. It is called by the entry
            // points and also by CheckError on a closed-shift error.
            try
            {
                AppLogs.Info("{0}. Начато открытие смены.", _context.Device.Name);

                string msg = new Message(IkServiceTokenShift)
                {
                    Headers = new Headers("open_shift")
                    {
                        Token = tokenSKO.Serial
                    }
                }.ToSerializeJson(Formatting.Indented);
                if (!SendRequest(msg, out string response))
                    return false;

                Message serializeAnswer = response.ToDeSerializeJson<Message>();

                // Success requires a reply Type of "send", compared case-insensitively. Any other
                // type, including an error reply that SendRequest let through, stores a failure
                // message and returns false.
                if (serializeAnswer.Type.ToLower() != "send")
                {
                    _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Не удалось открыть смену.", ELogStatus.Warning, isOpenMsgBox);
                    return false;
                }

                AppLogs.Info("{0}. Выполнено открытие смены.", _context.Device.Name);
                return true;
            }
            catch (Exception hz)
            {
                AppLogs.MessageLog(hz, "Method [Tsrv_v2.OpenShift]", ELogStatus.Error, false, true);
                return false;
            }
        }
    
        /// <summary>
        /// Closing the shift is what produces the Z report. Its reply carries the report counters
        /// that PreparingReceiptReport copies into _context.Data.Receipts.
        /// </summary>
        private bool CloseShift()
        {
            try
            {
                AppLogs.Info("{0}. Начато закрытие смены.", _context.Device.Name);

                Message msg = new Message(IkServiceTokenShift)
                {
                    Headers = new Headers("close_shift")
                    {
                        Token = tokenSKO.Serial,
                        PrinterDummy = String.Empty
                    }
                };

                string msgString = msg.ToSerializeJson(Formatting.Indented);

                if (!SendRequest(msgString, out string response))
                {
                    AppLogs.MessageLog(response, ELogStatus.Error, false);
                    return false;
                }
                
                Message serializeAnswer = response.ToDeSerializeJson<Message>();
                Report reportClose = serializeAnswer.Data.ToObject<Report>();
                
                // A reply without currency counters gets an empty CurrencyCounter.
                // PreparingReceiptReport reads its members without null checks.
                if (reportClose.CurrencyCounters == null)
                {
                    reportClose.CurrencyCounters = new CurrencyCounter();
                }
                PreparingReceiptReport(reportClose);

                // The report Number fills both ReceiptNumber and ShiftNumber, and the report Uid
                // fills SignUTM.
                _context.Data.ReceiptNumber = reportClose.Number;
                _context.Data.ShiftNumber = reportClose.Number;
                _context.Data.SignUTM = reportClose.Uid;

                AppLogs.Info("{0}. Получены данные по Z отчёту.\n{1}", _context.Device.Name, response);
                return true;
            }
            catch (Exception hz)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                AppLogs.MessageLog(hz, "Method [Tsrv_v2.CloseShift]", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Requests the X report for the open shift without closing it. The reply is handled the
        /// same way as in CloseShift: counters go to Receipts, and Number and Uid go to the receipt
        /// fields.
        /// </summary>
        private bool GetReportX()
        {
            try
            {
                Message msgX = new Message(IkServiceTokenShift)
                {
                    Headers = new Headers("get_x_report")
                    {
                        Token = tokenSKO.Serial
                    }
                };

                string msgString = msgX.ToSerializeJson(Formatting.Indented);

                if (!SendRequest(msgString, out string response))
                    return false;
                
                Message serializeAnswer = response.ToDeSerializeJson<Message>();
                Report reportClose = serializeAnswer.Data.ToObject<Report>();
                
                // Same guard as in CloseShift, so that PreparingReceiptReport can read the counter
                // members.
                if (reportClose.CurrencyCounters == null)
                {
                    reportClose.CurrencyCounters = new CurrencyCounter();
                }
                PreparingReceiptReport(reportClose);

                _context.Data.ReceiptNumber = reportClose.Number;
                _context.Data.ShiftNumber = reportClose.Number;
                _context.Data.SignUTM = reportClose.Uid;

                AppLogs.MessageLog($"{_context.Device.Name}. Получены данные по X отчёту.\n" + response, ELogStatus.Error, false);
                return true;
            }
            catch (Exception hz)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                AppLogs.MessageLog(hz, "Method [Tsrv_v2.GetReportX]", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Replaces _context.Data.Receipts with a new object built only from the BYN counters of
        /// the report. Sums are converted from the report strings by ConvertString.ToDecimal. Sales
        /// and refunds are each split into three payment rows, with PayType 1 for cash, 3 for card
        /// and 0 for other.
        /// </summary>
        private void PreparingReceiptReport(Report report)
        {
            _context.Data.Receipts = new Receipts
            {
                ShiftOpen = report.OpenDate,
                ShiftClose = report.CloseDate,
                FirstReceiptNumber = report.FirstSaleNumber,
                LastReceiptNumber = report.LastSaleNumber,
                CountSales = report.SalesCount,
                CountRefunds = report.CurrencyCounters.BYN.MoneyBacks.Count,
                CountMoneyIn = report.CurrencyCounters.BYN.Deposits.Count,
                CountMoneyOut = report.CurrencyCounters.BYN.Withdraws.Count,
                TotalSale = ConvertString.ToDecimal(report.CurrencyCounters.BYN.Sales.Sum),
                TotalMoneyIn = ConvertString.ToDecimal(report.CurrencyCounters.BYN.Deposits.Sum),
                TotalMoneyOut = ConvertString.ToDecimal(report.CurrencyCounters.BYN.Withdraws.Sum),
                TotalSalePayments = new List<Payment_v2>
                {
                    new Payment_v2
                    {
                        // The PayType codes here are the application's own. Codes 1 and 3 match
                        // the cash and cashless cases of PaidMode.
                        PaySum = ConvertString.ToDecimal(report.CurrencyCounters.BYN.Sales.Cash),
                        PayType = 1
                    },
                    new Payment_v2
                    {
                        PaySum = ConvertString.ToDecimal(report.CurrencyCounters.BYN.Sales.Card),
                        PayType = 3
                    },
                    new Payment_v2
                    {
                        PaySum = ConvertString.ToDecimal(report.CurrencyCounters.BYN.Sales.Other),
                        PayType = 0
                    }
                },
                TotalRefund = ConvertString.ToDecimal(report.CurrencyCounters.BYN.MoneyBacks.Sum),
                TotalRefundPayments = new List<Payment_v2>
                {
                    new Payment_v2
                    {
                        PaySum = ConvertString.ToDecimal(report.CurrencyCounters.BYN.MoneyBacks.Cash),
                        PayType = 1
                    },
                    new Payment_v2
                    {
                        PaySum = ConvertString.ToDecimal(report.CurrencyCounters.BYN.MoneyBacks.Card),
                        PayType = 3
                    },
                    new Payment_v2
                    {
                        PaySum = ConvertString.ToDecimal(report.CurrencyCounters.BYN.MoneyBacks.Other),
                        PayType = 0
                    }
                },
            };
        }

        /// <summary>
        /// Posts a cash deposit for the absolute value of SumMoneyInOut. It is called by MoneyInOut
        /// only when that sum is positive.
        /// </summary>
        private bool CreateDeposit()
        {
            try
            {
                AppLogs.Info("{0}. Начата операция внесение.", _context.Device.Name);

               // The sum is formatted with two decimals, so 12.5 becomes "12.50". The cashier goes
               // in the document header.
               Message msg = new Message(IkServiceTokenDeposit)
                {
                    Headers = new Headers("create_deposit")
                    {
                        Token = tokenSKO.Serial,
                        PrinterDummy = String.Empty
                    },
                    Data = new Common
                    {
                        SumChequeData = new SumChequeData
                        {
                            Header = new Header
                            {
                                Cashier = cashier
                            },
                            Sum = $"{Math.Abs(_context.Data.SumMoneyInOut):0.00}"
                        }
                    }
                };

                string msgString = msg.ToSerializeJson(Formatting.Indented);
                if (!SendRequest(msgString, out string response))
                    return false;

                Message serializeAnswer = response.ToDeSerializeJson<Message>();

                // The reply Data is read as Common. Its header gives the document number and Uid
                // that are stored in the receipt fields.
                _context.Data.ReceiptNumber = serializeAnswer.Data.ToObject<Common>().Header.Number;
                _context.Data.SignUTM = serializeAnswer.Data.ToObject<Common>().Header.Uid;

                AppLogs.Info($"{_context.Device.Name}. Операция внесения на сумму {_context.Data.SumMoneyInOut:0.00} выполнена успешно.", ELogStatus.Error, isOpenMsgBox);
                return true;
            }
            catch (Exception hz)
            {
                AppLogs.MessageLog(hz, "Method [Tsrv_v2.CreateDeposit]", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Posts a cash withdrawal. MoneyInOut sends zero and negative sums here, and Math.Abs
        /// turns -40 into "40.00".
        /// </summary>
        private bool CreateWithdraw()
        {
            try
            {
                Message msg = new Message(IkServiceTokenWithdraw)
                {
                    Headers = new Headers("create_withdraw")
                    {
                        Token = tokenSKO.Serial,
                        PrinterDummy = String.Empty
                    },
                    Data = new Common
                    {
                        SumChequeData = new SumChequeData
                        {
                            Header = new Header
                            {
                                Cashier = cashier
                            },
                            Sum = $"{Math.Abs(_context.Data.SumMoneyInOut):0.00}"
                        }
                    }
                };

                string msgString = msg.ToSerializeJson(Formatting.Indented);

                if (!SendRequest(msgString, out string response))
                    return false;

                Message serializeAnswer = response.ToDeSerializeJson<Message>();

                // The reply is read the same way as for a deposit, giving the receipt number and
                // Uid.
                _context.Data.ReceiptNumber = serializeAnswer.Data.ToObject<Common>().Header.Number;
                _context.Data.SignUTM = serializeAnswer.Data.ToObject<Common>().Header.Uid;

                AppLogs.MessageLog($"{_context.Device.Name}. Операция изъятия на сумму {_context.Data.SumMoneyInOut:0.00} выполнена успешно.", ELogStatus.Error, isOpenMsgBox);
                return true;
            }
            catch (Exception hz)
            {
                AppLogs.MessageLog(hz, "Method [Tsrv_v2.CreateWithdraw]", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Builds one retail sale from the printable receipt items and the non-zero payments, then
        /// stores the returned number and Uid.
        /// </summary>
        private bool CreateSale()
        {
            try
            {
                Message msg = new Message(IkServiceTokenSalesRetail)
                {
                    Headers = new Headers("create_sale")
                    {
                        Token = tokenSKO.Serial,
                        PrinterDummy = String.Empty
                    }
                };

                // With no print items the method reports success without sending anything.
                // ReceiptNumber and SignUTM are then left as they were.
                if (_context.Data.opData.PrintItems.Count == 0)
                    return true;

                msg.Data = new SaleRequest();

                msg.Data.Sale = new Sale();
                msg.Data.Sale.Header = new Header {Cashier = cashier};
                
                // A receipt email is added only when the client address is not blank and contains
                // "@". Other addresses, such as phone numbers, are not sent.
                if (!String.IsNullOrWhiteSpace(_context.Data.ClientAddress) && _context.Data.ClientAddress.Contains("@"))
                {
                    msg.Headers.Emails = _context.Data.ClientAddress;
                }

                foreach (ReceiptPrintItem o in _context.Data.GetReceiptPrintItems(true))
                {
                    // A sale skips items that are not to be printed, and so does a refund.
                    if (o.IsNotPrint) continue;

                    // Names are cut to 128 characters. The parsed code falls back to 0 when
                    // Good.Code is not a whole number, because TryParse leaves its out value at 0
                    // on failure.
                    string printName = ConvertString.SafeSubstring(o.PrintName, 0, 128);
                    long.TryParse(o.Good.Code, out long codeGoods);

                    // Price uses two decimals and quantity three, so 1.5 units at 3 becomes "3.00"
                    // × "1.500". With device PrintType 2 every item is sent under the same fixed
                    // name instead of its print name.
                    Item item = new Item()
                    {
                        Price = $"{o.PriceOut:0.00}",
                        Quantity = $"{o.Quantity:0.000}",
                        Name = _context.Device.PrintType == 2 ? "Товар_1" : printName,
                        TaxRate = GetVatGroup(o.VatGroupCode),
                        Discount = "0.00"
                    };
                    // A marked item sends two Scan entries. The first holds the mark value as UKZ
                    // for Section marks and as SI otherwise, and the second holds the GTIN.
                    // Unmarked items send only the numeric code.
                    if(o.ItemMark != null)
                    {
                        ItemCode_v2 itemCode = new ItemCode_v2
                        {
                            Scan = new List<Scan>()
                        };
                        Scan scan = new Scan();
                        if(o.ItemMark.MarkCodeType == EMarkCodeType.Section)
                        {
                            scan.UKZ = o.ItemMark.Value;
                        }
                        else
                        {
                            scan.SI = o.ItemMark.Value;
                        }
                        itemCode.Scan.Add(scan);
                        itemCode.Scan.Add(new Scan
                        {
                            GTIN = o.ItemMark.GTIN.ToString()
                        });
                        item.Code = itemCode;
                    } else
                    {
                        item.Code = new ItemCode_v2 { Code = codeGoods.ToString() };
                    }
                    msg.Data.Sale.Items.Add(item);
                }

                // Zero payments are left out. Pay types are mapped to device strings by PaidMode,
                // and amounts use two decimals.
                foreach (Payment_v2 pay in _context.Data.opData.Payments)
                {
                    if (pay.PaySum == 0) continue;

                    Payment payment = new Payment()
                    {
                        PaymentType = PaidMode(pay.PayType), Value = $"{pay.PaySum:0.00}"
                    };
                    msg.Data.Sale.Payments.Add(payment);
                }

                // Only a positive rounded amount from GetRoundSum becomes the cheque discount.
                // Zero or negative results are sent as "0.00".
                decimal totalSumDiscount = (decimal) methodsFiscal.GetRoundSum(_context.Data.TotalSum,_context.Data);
                if (totalSumDiscount > 0)
                    msg.Data.Sale.ChequeDiscount = $"{totalSumDiscount:0.00}";
                else
                    msg.Data.Sale.ChequeDiscount = "0.00";

                msg.Data.Sale.ChequeMarkUp = "0.00";

                string msgString = msg.ToSerializeJson(Formatting.Indented);

                if (!SendRequest(msgString, out string response))
                    return false;

                Message serializeAnswer = response.ToDeSerializeJson<Message>();

                // The reply Data is read as a Sale. Its header Number is converted to int for
                // ReceiptNumber, so a non-numeric number throws and lands in the catch.
                _context.Data.ReceiptNumber = Convert.ToInt32(((Sale) serializeAnswer.Data.ToObject<Sale>()).Header.Number);
                _context.Data.SignUTM = ((Sale) serializeAnswer.Data.ToObject<Sale>()).Header.Uid;

                AppLogs.Info(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber);
                return true;
            }
            catch (Exception hz)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                AppLogs.MessageLog(hz, "Method [Tsrv_v2.CreateSale]", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Unlike CreateSale, this runs without checking PrintItems. It always sends one advance
        /// item whose price is the total of all payments.
        /// </summary>
        private bool CreatePrepayment()
        {
            try
            {
                Message msg = new Message(IkServiceTokenSalesRetail)
                {
                    Headers = new Headers("create_sale")
                    {
                        Token = tokenSKO.Serial,
                        PrinterDummy = String.Empty
                    }
                };

                msg.Data = new SaleRequest();

                msg.Data.Sale = new Sale();
                msg.Data.Sale.Header = new Header { Cashier = cashier };

                if (!String.IsNullOrWhiteSpace(_context.Data.ClientAddress) && _context.Data.ClientAddress.Contains("@"))
                {
                    msg.Headers.Emails = _context.Data.ClientAddress;
                }

                // The price sums every payment, zero ones included. For payments of 30 and 20 the
                // item is "50.00" × "1.000". VAT group 4 maps to null in GetVatGroup.
                Item item = new Item()
                {
                    Price = $"{_context.Data.opData.Payments.Sum(p => p.PaySum):0.00}",
                    Quantity = $"{1:0.000}",
                    Name = "Аванс",
                    TaxRate = GetVatGroup(4),
                    Discount = "0.00"
                };

                msg.Data.Sale.Items.Add(item);

                // The same non-zero payment filter as in CreateSale applies, so the item total and
                // the paid total agree.
                foreach (Payment_v2 pay in _context.Data.opData.Payments)
                {
                    if (pay.PaySum == 0) continue;

                    Payment payment = new Payment
                    {
                        PaymentType = PaidMode(pay.PayType),
                        Value = $"{pay.PaySum:0.00}"
                    };
                    msg.Data.Sale.Payments.Add(payment);
                }

                msg.Data.Sale.ChequeDiscount = "0.00";

                string msgString = msg.ToSerializeJson(Formatting.Indented);

                if (!SendRequest(msgString, out string response))
                    return false;

                Message serializeAnswer = response.ToDeSerializeJson<Message>();

                // The receipt number and Uid are read from the reply exactly as in CreateSale.
                _context.Data.ReceiptNumber = Convert.ToInt32(((Sale) serializeAnswer.Data.ToObject<Sale>()).Header.Number);
                _context.Data.SignUTM = ((Sale) serializeAnswer.Data.ToObject<Sale>()).Header.Uid;

                AppLogs.Info(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber);
                return true;
            }
            catch (Exception hz)
            {
                _context.Data.Response = AppLogs.MessageLog(
                    string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом,
                        _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                AppLogs.MessageLog(hz, "Method [Tsrv_v2.CreatePrepayment]", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Builds a money-back document. It differs from CreateSale in using Data.Refund, in
        /// sending no item Discount or cheque discount, and in always using the real print name.
        /// </summary>
        private bool CreateMoneyBack()
        {
            try
            {
                Message msg = new Message(IkServiceTokenMoneyback)
                {
                    Headers = new Headers("create_money_back")
                    {
                        Token = tokenSKO.Serial,
                        PrinterDummy = String.Empty
                    }
                };
                
                // With no print items the method succeeds without contacting the device, as
                // CreateSale does.
                if (_context.Data.opData.PrintItems.Count == 0)
                    return true;

                msg.Data = new SaleRequest();

                msg.Data.Refund = new Sale();
                msg.Data.Refund.Header = new Header {Cashier = cashier};

                if (!String.IsNullOrWhiteSpace(_context.Data.ClientAddress) && _context.Data.ClientAddress.Contains("@"))
                {
                    msg.Headers.Emails = _context.Data.ClientAddress;
                }
                
                // Items flagged not to print are skipped, exactly as in CreateSale.
                foreach (ReceiptPrintItem o in _context.Data.GetReceiptPrintItems(true))
                {
                    if(o.IsNotPrint)
                    {
                        continue;
                    }

                    long.TryParse(o.Good.Code, out long codeGoods);

                    Item item = new Item()
                    {
                        Price = $"{o.PriceOut:0.00}",
                        Quantity = $"{o.Quantity:0.000}",
                        Name = ConvertString.SafeSubstring(o.PrintName, 0, 128),
                        TaxRate = GetVatGroup(o.VatGroupCode),
                    };
                    // Marked items send the same two-entry Scan list as in CreateSale, and
                    // unmarked items send the numeric code or 0.
                    if(o.ItemMark != null)
                    {
                        ItemCode_v2 itemCode = new ItemCode_v2
                        {
                            Scan = new List<Scan>()
                        };
                        Scan scan = new Scan();
                        if(o.ItemMark.MarkCodeType == EMarkCodeType.Section)
                        {
                            scan.UKZ = o.ItemMark.Value;
                        }
                        else
                        {
                            scan.SI = o.ItemMark.Value;
                        }
                        itemCode.Scan.Add(scan);
                        itemCode.Scan.Add(new Scan
                        {
                            GTIN = o.ItemMark.GTIN.ToString()
                        });
                        item.Code = itemCode;
                    } else
                    {
                        item.Code = new ItemCode_v2 { Code = codeGoods.ToString() };
                    }
                    msg.Data.Refund.Items.Add(item);
                }

                // Zero payments are skipped. Each remaining payment is mapped through PaidMode
                // with a two-decimal amount.
                foreach (Payment_v2 pay in _context.Data.opData.Payments)
                {
                    if (pay.PaySum == 0) continue;

                    Payment payment = new Payment()
                    {
                        PaymentType = PaidMode(pay.PayType), Value = $"{pay.PaySum:0.00}"
                    };
                    msg.Data.Refund.Payments.Add(payment);
                }

                string msgString = msg.ToSerializeJson(Formatting.Indented);

                if (!SendRequest(msgString, out string response))
                    return false;

                Message serializeAnswer = response.ToDeSerializeJson<Message>();

                // The reply is read as a Sale header, in the same way as for a sale.
                _context.Data.ReceiptNumber = Convert.ToInt32(((Sale) serializeAnswer.Data.ToObject<Sale>()).Header.Number);
                _context.Data.SignUTM = ((Sale) serializeAnswer.Data.ToObject<Sale>()).Header.Uid;

                AppLogs.Info(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber);
                return true;
            }
            catch
            {
                // This catch stores only the generic message in Response. The exception itself is
                // not written to the log.
                _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                return false;
            }
        }

        /// <summary>
        /// Maps the application's pay-type codes to the strings the device expects. 1 becomes
        /// "cash", 3 becomes "cashless", and 9 or any unknown code becomes "other".
        /// </summary>
        private string PaidMode(int payType)
        {
            switch (payType)
            {
                case 1:
                    //Наличные
                    return "cash";
                case 3:
                    //Безналичные
                    return "cashless";
                case 9:
                    //Прочие
                    return "other";
                default:
                    return "other";
            }
        }

        private string GetVatGroup(int vatGroupCode)
        {
            // Codes 1, 2, 3 and 5 give a rate string. Code 4 and every unlisted code give null, so
            // such items carry no TaxRate value.
            switch (vatGroupCode)
            {
                //"tax0"-Ставка НДС 0%. Также используется когда налогоплательщик не применяет нормы НК РБ
                //"tax10" - Ставка НДС 10%. Также в соответствии с НК определяется код группы 13 - на некоторые виды малотоварной продукции(соль, сахар и некоторые др.)
                //"tax20" - Ставка НДС 20%. Также в соответствии с НК определяется код группы 14 - на жилищно-коммунальные услуги и некоторые др. услуги 
                //"tax25" - Alternative 25% tax as described in the NK RB.

                case 1:  //ТТГО - СТАВКА НДС 20%
                    return "tax20";
                case 2:  //ТТГО - СТАВКА НДС 10%
                    return "tax10";
                case 3:  //ТТГО - 0 ПРОЦЕНТОВ
                    return "tax0";
                case 4:  //Вне алгоритма НДС - Без НДС
                    return null;
                case 5:  //Alternative 25% tax as described in the NK RB.
                    return "tax25";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Проверка ошибки и попытка её решения
        /// </summary>
        /// <param name="error">Ошибка с устройства</param>
        /// <returns>true - в случае успешного выполнения или решения ошибки, false - в случае неуспешного выполнения</returns>
        private bool CheckError(Error error)
        {
            // Returns true only when the operation may be treated as successful. Every false path
            // stores a message in Response for the user.
            try
            {
                // A missing error object counts as no error, so an error reply with no Data does
                // not stop SendRequest.
                if (error == null)
                    return true;

                // Error names are matched to ErrorFP members by exact text. A name that does not
                // match falls through to the literal name check and then to the generic message.
                if (Enum.TryParse(error.Name, out ErrorFP errorFP))
                {
                    switch (errorFP)
                    {
                        // Repeated authorization is harmless, so Connection can be called again on
                        // a session that is already authorized.
                        case ErrorFP.AVQFR_SESSION_ALREADY_AUTHORIZED:
                            return true;

                        case ErrorFP.TIN_CODE_LEN:
                        case ErrorFP.AVQFR_BAD_KEY_AUTH_DATA:
                            _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Указан не верный ПИН код.", ELogStatus.Warning, isOpenMsgBox);
                            return false;

                        // For reports a closed shift is final. For sales, refunds, prepayments and
                        // cash moves the shift is opened and that result is returned.
                        case ErrorFP.AVQFR_SHIFT_IS_CLOSED:
                            if (eventType == EventType.ReportX || eventType == EventType.ReportZ)
                            {
                                _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Смена уже закрыта. Снятие отчета невозможно.", ELogStatus.Warning, isOpenMsgBox);
                                return false;
                            }

                            AppLogs.Info("{0}. Смена закрыта. Будет выполнено открытие смены.", _context.Device.Name);
                            return OpenShift();

                        // A pending shift always fails and asks for a Z report. Unlike most
                        // messages here, it passes false instead of isOpenMsgBox.
                        case ErrorFP.AVQFR_SHIFT_IS_PENDING:
                            _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Смена превысила 24 часа. Снимите Z отчёт и повторите операцию.", ELogStatus.Warning, false);
                            return false;

                        case ErrorFP.TIN_NOT_ENOUGH_MONEY:
                            _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Недостаточно наличных для выдачи сдачи.", ELogStatus.Warning, isOpenMsgBox);
                            return false;

                        // The message depends on the operation. A Z report asks for a cash
                        // withdrawal first, a cash move reports too little cash to withdraw, and
                        // anything else reports too little cash.
                        case ErrorFP.AVQFR_NEGATIVE_SHIFT_BALANCE:
                            if (eventType == EventType.ReportZ)
                            {
                                _context.Data.Response =
                                    AppLogs.MessageLog(
                                        _context.Device.Name +
                                        ". Требуется выполнить изъятие наличных перед закрытием смены.",
                                        ELogStatus.Warning, isOpenMsgBox);
                                return false;
                            }
                            if (eventType == EventType.MoneyInOut)
                            {
                                _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Недостаточно наличных для изъятия.", ELogStatus.Warning, isOpenMsgBox);
                                return false;
                            }

                            _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Недостаточно наличных.", ELogStatus.Warning, isOpenMsgBox);
                            return false;
                    }
                }

                // This error name is accepted as success, just like the enum's already-authorized
                // case.
                if (error.Name == "$.avtpcr.auth.already")
                    return true;

                // Any unrecognised error stores the generic message in Response. The device's name
                // and description for the error go to the warning log.
                _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                AppLogs.Warning("{0}. Ответ от устройства: {1} ({2})", _context.Device.Name, error.Name, error.Description);
                return false;
            }
            catch (Exception e)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                AppLogs.MessageLog(e, "Method [Tsrv_v2.CheckError]", ELogStatus.Error, false, true);
                return false;
            }
        }
        
        #endregion

        #region Origin

        /// <summary>
        /// Adds nothing of its own and passes disposal straight to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        
        #endregion
        
        /// <summary>
        /// Member names must match the device's error names exactly for Enum.TryParse in CheckError
        /// to recognise them. None has no case in the switch.
        /// </summary>
        private enum ErrorFP
        {
            None,
            TIN_CODE_LEN,
            AVQFR_BAD_KEY_AUTH_DATA,
            AVQFR_SESSION_ALREADY_AUTHORIZED,
            AVQFR_SHIFT_IS_CLOSED,
            AVQFR_SHIFT_IS_PENDING,
            AVQFR_NEGATIVE_SHIFT_BALANCE,
            TIN_NOT_ENOUGH_MONEY
        }
    }
}
