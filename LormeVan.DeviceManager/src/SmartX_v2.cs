/*
 * Drives a fiscal cash register over HTTP with JSON messages. The public entry points (MoneyInOut,
 * PrintReport, Print, SendDoc, GetDocs) authenticate through Connection before sending any other
 * request, and Connection stores the session token in a static field. Sales, refunds and cash
 * in/out then open a shift before posting their operation. Every device call goes through
 * SendRequest, which POSTs to the single "v1" endpoint and picks the operation with an
 * INTENT_OPERATION_TYPE header; the decoded ResultCode is compared with ErrorFP. Results are
 * written back into _context.Data (ReceiptNumber, SignUTM, Receipts, Response), and multi-payment
 * sales pay a pre-cheque part by part, rolling it back on failure.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Linq;
using LormeVan.DeviceManager.ModelSmartX_v2;
using Newtonsoft.Json;
using RestSharp;
using System.Text;   
using static LormeVan.BusinesLogic.Translate;
using Payment = LormeVan.DeviceManager.ModelSmartX_v2.Payment;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// One instance serves one IFiscalPrinterContext: the device address, password and print type
    /// come from _context.Device, and the operation data and all results live in _context.Data. The
    /// instance's own state is the HTTP client, the message-box flag and the pre-cheque uuid of the
    /// current multi-payment sale.
    /// </summary>
    public class SmartX_v2 : FiscalPrintBase
    {
        #region Константы
        /// <summary>
        /// Входная точка в API
        /// </summary>
        const string EntryPoint = "v1";

        /// <summary>
        /// Авторизация
        /// </summary>
        const string AUTH = "AUTH";

        /// <summary>
        /// Открытие смены
        /// </summary>
        const string OPEN_SHIFT = "OPEN_SHIFT";

        /// <summary>
        /// Закрытие смены
        /// </summary>
        const string CLOSE_SHIFT = "CLOSE_SHIFT";

        /// <summary>
        /// Внесение
        /// </summary>
        const string DEPOSIT = "DEPOSIT";

        /// <summary>
        /// Изьятие
        /// </summary>
        const string WITHDRAW = "WITHDRAW";

        /// <summary>
        /// Отчет X 
        /// </summary>
        const string X_REPORT = "X_REPORT";

        /// <summary>
        /// Продажа
        /// </summary>
        const string SALE = "SALE";

        /// <summary>
        /// Список документов для расчета
        /// </summary>
        const string ADD_CHEQUES = "ADD_CHEQUES";

        /// <summary>
        /// Добавляет предчек в ККТ или изменяет предчек с таким uuid, если он существует.
        /// </summary>
        const string ADD_OR_EDIT_CHEQUES = "ADD_OR_EDIT_CHEQUES";

        /// <summary>
        /// Фискализация предчека и распечатка его на ККТ.
        /// </summary>
        const string CHEQUE_PAYMENT = "CHEQUE_PAYMENT";

        /// <summary>
        /// Отмена частичной оплаты предчека. Необходимо при мультиоплате (карта + наличка),
        /// когда терминал списал безналичную часть, но наличная касса не справилась.
        /// </summary>
        const string CHEQUE_ROLLBACK = "CHEQUE_ROLLBACK";

        /// <summary>
        /// Удаляет список предчеков по uuid.
        /// </summary>
        const string REMOVE_CHEQUES = "REMOVE_CHEQUES";

        /// <summary>
        /// Выгрузка списка чеков для сверки документов
        /// </summary>
        const string GET_CHEQUES = "GET_CHEQUES";

        /// <summary>
        /// Выгрузка списка документов за смену
        /// </summary>
        const string GET_SHIFT_DOCUMENTS = "GET_SHIFT_DOCUMENTS";

        /// <summary>
        /// ОПЕРАЦИЯ ОПЛАТА 
        /// </summary>
        const string OPERATION_ID = "OPERATION_ID";

        /// <summary>
        /// Операция возврата
        /// </summary>
        const string MONEY_BACK = "MONEY_BACK";

        /// <summary>
        /// Отправка Email
        /// </summary>
        const string SEND_EMAIL = "SEND_EMAIL";

        /// <summary>
        /// Печать нефискального чека
        /// </summary>
        const string PRINT_BASE64 = "PRINT_BASE64";

        /// <summary>
        /// Таймаут операции оплаты предчека в миллисекундах (платежные провайдеры
        /// работают медленнее обычных команд ККТ). 2 минуты.
        /// </summary>
        const int ChequePaymentTimeoutMs = 120000;

        /// <summary>
        /// Коды ошибок
        /// <remarks>200 - Успех</remarks>
        /// </summary>
        enum ErrorFP
        {
            /// <summary>
            /// Every response's ResultCode is cast to this enum before the switch. A code not
            /// listed here still converts, matches no named case and falls into the default branch,
            /// which reports a failure with the device's MessageDetail.
            /// </summary>
            Success = 200,
            /// <summary>
            /// Only GetReportX handles this code, and it reports it to the user as an already
            /// closed shift.
            /// </summary>
            OpenShiftRequired = 400,
            /// <summary>
            /// OpenShift treats this code as success, so callers can open a shift before every
            /// operation without first checking whether one is already open.
            /// </summary>
            ShiftAlreadyOpen = 406,
            /// <summary>
            /// Handled only by CloseShift; the Z report then fails with a warning rather than being
            /// retried.
            /// </summary>
            ShiftAlreadyClosed = 408,
            /// <summary>
            /// Sale, refund, pre-cheque and payment paths report this code with the message box
            /// turned off (false is passed instead of isOpenMsgBox) and ask for a Z report before
            /// the operation is repeated.
            /// </summary>
            ShiftOpenForMoreThan24Hours = 412,
            /// <summary>
            /// None of the switches in this class names this code, so a response carrying it is
            /// handled by their default branches.
            /// </summary>
            InsufficientFundsInCashRegister = 425
        }
        #endregion

        #region Конструктор
        public SmartX_v2(IFiscalPrinterContext context) : base(context)
        {
            isOpenMsgBox = string.IsNullOrEmpty(_context.Data.Response);
            client = new RestClient(@"http://" + _context.Device.Address);
        }

        #endregion

        #region Приватные переменные и поля

        /// <summary>
        /// Created once in the constructor and reused for every request this instance sends.
        /// </summary>
        readonly RestClient client;
        /// <summary>
        /// Passed as the last argument of AppLogs.MessageLog on failure paths; some success
        /// messages in MoneyInOut also use it.
        /// </summary>
        readonly bool isOpenMsgBox;

        /// <summary>
        /// uuid документа прогрессивно оплачиваемого предчека (мультиоплата)
        /// </summary>
        string chequeUuid;



        /// <summary>
        /// Static, so one token is shared by every SmartX_v2 instance in the process. Connection
        /// overwrites it after each successful AUTH and never clears it; SendRequest attaches it to
        /// every non-AUTH request whenever it is not blank.
        /// </summary>
        static string token;
        #endregion

        #region *** СОЕДИНЕНИЕ ***

        /// <summary>
        /// Sends the device password as an AUTH request; SendRequest leaves out the Auth-token
        /// header for this operation type. Returns true only when the transport accepted the
        /// response and the decoded ResultCode is 200. A non-200 code returns false and leaves the
        /// previously stored token unchanged.
        /// </summary>
        private bool Connection()
        {
            string json = Serializing_v2.ToSerializeJson(new Auth(_context.Device.Password));
            if (!SendRequest(json, out string content, AUTH))
            {
                return false;
            }
            var result = Serializing_v2.ToDeSerializeJson<AuthResponse>(content);

            if (result.ResultCode == (int)ErrorFP.Success)
            {
                token = result.Token;
            }
            else
            {
                return false;
            }

            return true;
        }
        #endregion

        #region *** СМЕНА ***

        /// <summary>
        /// Posts an empty Shift object as OPEN_SHIFT. Success and 406 (already open) both return
        /// true, so the call can be repeated safely before each sale, refund or cash movement.
        /// Other codes set _context.Data.Response and return false. Exceptions are only logged and
        /// also return false, with Response left as it was.
        /// </summary>
        private bool OpenShift()
        {
            try
            {
                AppLogs.MessageLog($"{_context.Device.Name}. Начато открытие смены", ELogStatus.Information, false);
                string json = Serializing_v2.ToSerializeJson(new Shift());

                if (!SendRequest(json, out string content, OPEN_SHIFT))
                {
                    return false;
                }
                var result = Serializing_v2.ToDeSerializeJson<BaseResponse>(content);

                // ResultCode is converted to int and then to ErrorFP, so any numeric code gets
                // through the cast. Unknown codes reach the default branch.
                switch ((ErrorFP)(int)result.ResultCode)
                {
                    case ErrorFP.Success:
                        AppLogs.MessageLog($"{_context.Device.Name}. Выполнено открытие смены", ELogStatus.Information, false);
                        break;
                    case ErrorFP.ShiftAlreadyOpen:
                        AppLogs.MessageLog($"{_context.Device.Name}. Смена уже открыта.", ELogStatus.Information, false);
                        return true;
                    default:
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось открыть смену. Ответ устройства: {result.MessageDetail}", ELogStatus.Warning, isOpenMsgBox);
                        return false;

                }

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [SmartX_v2.OpenShift]", ELogStatus.Information);
            }

            return false;
        }

        #endregion

        #region *** ПЕЧАТЬ ЧЕКА ***

        /// <summary>
        /// Appends the template rows of one receipt part to sb, one line per row, after
        /// Scripts.GetDataRow has filled in the data fields. Nothing is appended when the context
        /// has no template or sb is null. Only the Details part passes printItem to the row
        /// resolver, so item-level fields can be filled only there.
        /// </summary>
        private void PrintString(StringBuilder sb, EPartTemplate ePart, ReceiptPrintItem printItem = null)
        {
            if (_context.Template == null)
            {
                return;
            }

            if (sb == null)
            {
                return;
            }

            switch (ePart)
            {
                case EPartTemplate.Header:

                    foreach (TemplateRow row in _context.Template.Header.ToArray())
                    {
                        // The visual effect returned here is ignored; only the footer looks at it.
                        string strLine = Scripts.GetDataRow(row.Line, _context.Data, out VisualEffect effect);
                        sb.AppendLine($"{strLine}");
                    }
                    break;

                case EPartTemplate.Details:

                    foreach (TemplateRow row in _context.Template.Detail.ToArray())
                    {
                        // Called once per printable item by CreateService, so the whole Detail
                        // block repeats for each item.
                        string strLine = Scripts.GetDataRow(row.Line, _context.Data, out VisualEffect effect, printItem);
                        sb.AppendLine($"{strLine}");
                    }
                    break;

                case EPartTemplate.Footer:

                    foreach (TemplateRow row in _context.Template.Footer.ToArray())
                    {
                        string strLine = Scripts.GetDataRow(row.Line, _context.Data, out VisualEffect effect);

                        // A row flagged IsPayTypeSum is not printed itself; its resolved text is
                        // dropped and replaced by one line per non-zero payment. For example, cash
                        // 10 and card 5.5 give two lines, "<cash name>: 10.00" and "<card name>:
                        // 5.50", with a running total of 15.50.
                        if (effect.IsPayTypeSum)
                        {
                            decimal payTotal = 0;
                            foreach (Payment_v2 payment in _context.Data.opData.Payments)
                            {
                                // Zero payments are skipped, but a non-zero negative sum is
                                // printed and also lowers payTotal.
                                if (payment.PaySum == 0)
                                {
                                    continue;
                                }

                                payTotal += payment.PaySum;
                                sb.AppendLine($"{payment.Name}: {payment.PaySum:0.00}");
                            }

                            // The fixed no-payment line is written when nothing was added or when
                            // the sums cancel out, for example +5.00 and -5.00 give a total of 0.
                            if (payTotal == 0)
                            {
                                sb.AppendLine("БЕЗ ОПЛАТЫ");
                            }
                        }
                        else
                        {
                            sb.AppendLine($"{strLine}");
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the text of a non-fiscal receipt in memory: the header, then the Details block
        /// for each item not marked IsNotPrint, then the footer. The text is passed through
        /// Base64Encode, put into PrintBase64.DataBase64 and posted as PRINT_BASE64. Only a 200
        /// result counts as printed. Exceptions are logged and return false without setting
        /// Response.
        /// </summary>
        private bool CreateService()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                PrintBase64 model = new PrintBase64();

                PrintString(sb, EPartTemplate.Header);

                foreach (ReceiptPrintItem printItem in _context.Data.GetReceiptPrintItems(true))
                {
                    if (printItem.IsNotPrint)
                    {
                        continue;
                    }

                    PrintString(sb, EPartTemplate.Details, printItem);
                }

                PrintString(sb, EPartTemplate.Footer);

                // The whole receipt goes to the device as one encoded string in a single request,
                // so nothing is printed if any earlier step throws.
                model.DataBase64 = sb.ToString().Base64Encode();
                string json = Serializing_v2.ToSerializeJson(model);

                if (!SendRequest(json, out string content, PRINT_BASE64))
                {
                    return false;
                }
                var result = Serializing_v2.ToDeSerializeJson<BaseResponse>(content);

                // On failure the raw response body is logged first, then a user-facing warning
                // goes into Response.
                if (result.ResultCode != (int)ErrorFP.Success)
                {
                    AppLogs.MessageLog(content, ELogStatus.Information, false);
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось завершить печать нефискального чека. Ответ устройства: {result.MessageDetail}", ELogStatus.Warning, isOpenMsgBox);
                    return false;
                }

                AppLogs.MessageLog($"{_context.Device.Name}. Нефискальный чек No:{_context.Data.ReceiptNumber} успешно распечатан.", ELogStatus.Information, false);

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [SmartX_v2.CreateService]", ELogStatus.Information);
            }

            return false;
        }
        /// <summary>
        /// Closes the shift, which is the Z report. bankShiftRequired is sent as
        /// Shift.BankShiftRequired; ReportZ first tries with true and, if that fails, tries again
        /// with false. On 200 the shift totals go into _context.Data.Receipts, and the report's
        /// number and Uid go into ReceiptNumber and SignUTM. Exceptions set a generic localized
        /// device error in Response.
        /// </summary>
        private bool CloseShift(bool bankShiftRequired = true)
        {
            try
            {
                AppLogs.MessageLog($"{_context.Device.Name}. Начато закрытие смены", ELogStatus.Information, false);

                Shift shift = new Shift()
                {
                    Cashier = _context.Data.User,
                    BankShiftRequired = bankShiftRequired
                };

                string json = Serializing_v2.ToSerializeJson(shift);

                if (!SendRequest(json, out string content, CLOSE_SHIFT))
                {
                    return false;
                }
                // Decoded as ReportResponse, not BaseResponse, because the shift totals read by
                // PreparingReceiptReport are part of this reply.
                var result = Serializing_v2.ToDeSerializeJson<ReportResponse>(content);

                switch ((ErrorFP)(int)result.ResultCode)
                {
                    case ErrorFP.Success:
                        // Receipts is filled before the number and UID are stored; all three come
                        // from the same response.
                        PreparingReceiptReport(result);
                        _context.Data.ReceiptNumber = ConvertString.ToInt(result.NumberCheck);
                        _context.Data.SignUTM = result.Uid;

                        AppLogs.MessageLog($"{_context.Device.Name}. Получены данные по Z отчёту.\n{content}", ELogStatus.Information, false);
                        break;
                    case ErrorFP.ShiftAlreadyClosed:
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Смена уже закрыта. Снятие отчета невозможно.", ELogStatus.Warning, isOpenMsgBox);
                        return false;

                    default:
                        // The raw body is logged before the warning so the full device reply is
                        // kept even when MessageDetail is short.
                        AppLogs.MessageLog(content, ELogStatus.Information, false);
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось закрыть смену. Ответ устройства: {result.MessageDetail}", ELogStatus.Warning, isOpenMsgBox);
                        return false;
                }
            }
            catch (Exception ex)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(GetString("ErrorDeviceUnidentified"), _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                AppLogs.MessageLog(ex, "Method [SmartX_v2.CloseShift]", ELogStatus.Information);
                return false;
            }

            return true;
        }

        #endregion

        #region *** ВНЕСЕНИЕ ***

        /// <summary>
        /// Posts a cash deposit. The amount is the absolute value of SumMoneyInOut formatted with
        /// two decimals in the current culture, so 150.5 is sent as "150.50". On 200 the document
        /// number and UID are stored; other codes set Response. Exceptions are only logged.
        /// </summary>
        private bool CreateDeposit()
        {
            try
            {
                Sum model = new Sum()
                {
                    Cashier = _context.Data.User,
                    SumValue = $"{Math.Abs(_context.Data.SumMoneyInOut):0.00}"
                };

                string json = Serializing_v2.ToSerializeJson(model);

                if (!SendRequest(json, out string content, DEPOSIT))
                {
                    return false;
                }
                var result = Serializing_v2.ToDeSerializeJson<BaseResponse>(content);

                if (result.ResultCode != (int)ErrorFP.Success)
                {
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось выполнить внесение. Ответ устройства: {result.MessageDetail}", ELogStatus.Warning, isOpenMsgBox);
                    return false;
                }

                // BaseResponse supplies UID here, while the report methods read Uid from
                // ReportResponse.
                _context.Data.ReceiptNumber = ConvertString.ToInt(result.NumberCheck);
                _context.Data.SignUTM = result.UID;

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [SmartX_v2.CreateDeposit]", ELogStatus.Information);
            }

            return false;
        }
        #endregion

        #region *** ИЗЪЯТИЕ ***

        /// <summary>
        /// Posts a cash withdrawal. MoneyInOut calls it whenever SumMoneyInOut is not positive, so
        /// a value of -200 is sent as "200.00" through Math.Abs, and zero is sent as "0.00". The
        /// result handling is the same as in CreateDeposit.
        /// </summary>
        private bool CreateWithdraw()
        {
            try
            {
                Sum model = new Sum()
                {
                    Cashier = _context.Data.User,
                    SumValue = $"{Math.Abs(_context.Data.SumMoneyInOut):0.00}"
                };

                string json = Serializing_v2.ToSerializeJson(model);

                if (!SendRequest(json, out string content, WITHDRAW))
                {
                    return false;
                }
                var result = Serializing_v2.ToDeSerializeJson<BaseResponse>(content);

                if (result.ResultCode != (int)ErrorFP.Success)
                {
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось выполнить изъятие. Ответ устройства: {result.MessageDetail}", ELogStatus.Warning, isOpenMsgBox);
                    return false;
                }

                _context.Data.ReceiptNumber = ConvertString.ToInt(result.NumberCheck);
                _context.Data.SignUTM = result.UID;

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [SmartX_v2.CreateWithdraw]", ELogStatus.Information);
            }
            return false;
        }

        #endregion

        #region *** ОТЧЕТ X ***

        /// <summary>
        /// Takes an X report with only the cashier in the request. It neither opens nor closes a
        /// shift. Code 400 means no open shift and is reported as a closed shift. On 200 the
        /// totals, number and UID are stored exactly as for the Z report.
        /// </summary>
        private bool GetReportX()
        {
            try
            {
                BaseRequest request = new BaseRequest()
                {
                    Cashier = _context.Data.User,
                };

                string json = Serializing_v2.ToSerializeJson(request);

                if (!SendRequest(json, out string content, X_REPORT))
                {
                    return false;
                }
                var result = Serializing_v2.ToDeSerializeJson<ReportResponse>(content);

                switch ((ErrorFP)(int)result.ResultCode)
                {
                    case ErrorFP.Success:
                        // PreparingReceiptReport replaces _context.Data.Receipts completely, so X
                        // and Z reports overwrite each other's totals.
                        PreparingReceiptReport(result);

                        _context.Data.ReceiptNumber = ConvertString.ToInt(result.NumberCheck);
                        _context.Data.SignUTM = result.Uid;
                        AppLogs.MessageLog($"{_context.Device.Name}. Получены данные по X отчёту.\n{content}", ELogStatus.Information, false);
                        break;
                    case ErrorFP.OpenShiftRequired:
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Смена уже закрыта. Снятие отчета невозможно.", ELogStatus.Warning, isOpenMsgBox);
                        return false;

                    default:
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось снять X отчёт. Ответ устройства: {result.MessageDetail}", ELogStatus.Warning, isOpenMsgBox);
                        return false;
                }
            }
            catch (Exception ex)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(GetString("ErrorDeviceUnidentified"), _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                AppLogs.MessageLog(ex, "Method [SoftKassa.GetReportX]", ELogStatus.Information);
                return false;
            }

            return true;
        }

        #endregion

        #region  *** ПРОЧЕЕ ***

        /// <summary>
        /// E-mails the receipt with the number in _context.Data.ReceiptNumber, so it must be called
        /// after the sale has stored that number. It returns true without a request when the client
        /// address is blank or has no "@". Only the transport result is returned; the response body
        /// is not decoded. Exceptions are swallowed and give false, and the callers ignore the
        /// return value.
        /// </summary>
        private bool SendEmail()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(_context.Data.ClientAddress) || !_context.Data.ClientAddress.Contains("@"))
                {
                    return true;
                }

                SendEmail email = new SendEmail
                {
                    ChequeNumber = _context.Data.ReceiptNumber,
                    Emails = new string[] { _context.Data.ClientAddress }
                };

                string json = Serializing_v2.ToSerializeJson(email);

                return SendRequest(json, out _, SEND_EMAIL);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the shift's documents with GET_SHIFT_DOCUMENTS and an empty JSON object as the
        /// body. Each document with a non-zero payment total is matched to an order in
        /// opData.orders by uuid. The matched order is marked paid and gets one Payment_v2 per
        /// document payment. Documents that match no order are ignored. A non-200 result sets
        /// Response and returns false.
        /// </summary>
        private bool GetReceipts()
        {
            var chequeUuidRequest = new ChequeUuidRequest();
            chequeUuidRequest.Uuids.AddRange(_context.Data.opData.orders.Select(s=> s.Guid));

            var json = Serializing_v2.ToSerializeJson(chequeUuidRequest, true);
            
            if (!SendRequest("{}", out var content, GET_SHIFT_DOCUMENTS))
            {
                return false;
            }

            var result = Serializing_v2.ToDeSerializeJson<ChequesResponse>(content);

            if (result.ResultCode != (int) ErrorFP.Success)
            {
                AppLogs.MessageLog(content, ELogStatus.Information, false);
                _context.Data.Response =
                    AppLogs.MessageLog(
                        $"{_context.Device.Name}. Не удалось завершить операцию продажа. Ответ устройства: {result.MessageDetail}",
                        ELogStatus.Warning, isOpenMsgBox);
                return false;
            }

            foreach (var chequeOrder in result.Documents)
            {
                // These checks skip documents whose payments are null, empty or cancel out; for
                // example "10.00" and "-10.00" sum to 0 and the document is skipped. The sums are
                // strings converted by ConvertString.ToDecimal.
                if(chequeOrder.Payments == null) continue;
                if(chequeOrder.Payments?.Count == 0) continue;
                if(chequeOrder.Payments.Sum(p=>ConvertString.ToDecimal(p.Sum)) == 0) continue;
                
                // The first order whose Guid equals the document's Uuid is used; any further
                // orders with the same Guid are left untouched.
                var order = _context.Data.opData.orders.FirstOrDefault(o => o.Guid.Equals(chequeOrder.Uuid));

                if (order == null) continue;
                // Payments are appended to the order's existing list, so each GetDocs call adds
                // the document's payments again.
                order.IsPaid = true;

                // "Cashless" becomes a card payment; "Cash" and any other type string become cash.
                // PaySum and SumDefault both get the document sum.
                foreach (var payment in chequeOrder.Payments)
                {
                    AppLogs.MessageLog(payment.Type, ELogStatus.Information, false);
                    switch (payment.Type)
                    {
                        case "Cash":
                            order.Payments.Add(new Payment_v2((int)ECodeTypePay.Cash)
                            {
                                PaySum = ConvertString.ToDecimal(payment.Sum),
                                SumDefault = ConvertString.ToDecimal(payment.Sum)
                            });
                            break;
                        case "Cashless":
                            order.Payments.Add(new Payment_v2((int)ECodeTypePay.Card)
                            {
                                PaySum = ConvertString.ToDecimal(payment.Sum),
                                SumDefault = ConvertString.ToDecimal(payment.Sum)
                            });
                            break;
                        default:
                            order.Payments.Add(new Payment_v2((int)ECodeTypePay.Cash)
                            {
                                PaySum = ConvertString.ToDecimal(payment.Sum),
                                SumDefault = ConvertString.ToDecimal(payment.Sum)
                            });
                            break;

                    }
                }
            }

            return true;
        }


        /// <summary>
        /// Uploads the current order as a pre-cheque with ADD_CHEQUES: the order's Guid and
        /// DocNumber, plus one item per printable line with name, price and quantity only. It
        /// returns true without any request when opData.PrintItems is empty. On 200 the device's
        /// RegisterNumberSKO, not NumberCheck, is stored as ReceiptNumber. Other codes and
        /// exceptions set Response and return false.
        /// </summary>
        private bool AddReceipt()
        {
            try
            {
                ChequeRequest chequeRequest = new ChequeRequest(_context.Data.Order.Guid, _context.Data.Order.DocNumber.ToString());

                if (_context.Data.opData.PrintItems.Count == 0)
                {
                    return true;
                }

                foreach (ReceiptPrintItem printItem in _context.Data.GetReceiptPrintItems(true))
                {
                    if (printItem.IsNotPrint)
                    {
                        continue;
                    }


                    long.TryParse(printItem.Good.Code, out var code);
                    // Device PrintType 2 replaces every item name with one fixed string; any other
                    // value sends the item's PrintName.
                    SaleItemRequest saleItem = new SaleItemRequest
                    {
                        Name = _context.Device.PrintType == 2 ? "Товар_1" : printItem.PrintName,
                        Price = printItem.PriceOut,
                        Quantity = printItem.Quantity,
                    };

                    chequeRequest.ItemList.Add(saleItem);

                }

                // Serialized as a plain one-element list; AddOrEditCheque wraps its cheque in
                // ChequesListRequest instead.
                string cheques = Serializing_v2.ToSerializeJson(new List<ChequeRequest> { chequeRequest }, true);

                if (!SendRequest(cheques, out string content, ADD_CHEQUES))
                {
                    return false;
                }
                var result = Serializing_v2.ToDeSerializeJson<BaseResponse>(content);

                switch ((ErrorFP)(int)result.ResultCode)
                {
                    case ErrorFP.Success:
                        _context.Data.ReceiptNumber = ConvertString.ToInt(result.RegisterNumberSKO);

                        AppLogs.MessageLog($"{_context.Device.Name}. Чек No:{_context.Data.ReceiptNumber} Успешно добавлен.", ELogStatus.Information, false);
                        break;
                    case ErrorFP.ShiftOpenForMoreThan24Hours:
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Смена превысила 24 часа. Снимите Z отчёт и повторите операцию.", ELogStatus.Warning, false);
                        return false;

                    default:
                        AppLogs.MessageLog(content, ELogStatus.Information, false);
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось завершить операцию продажа. Ответ устройства: {result.MessageDetail}", ELogStatus.Warning, isOpenMsgBox);
                        return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(GetString("ErrorDeviceUnidentified"), _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                AppLogs.MessageLog(ex, "Method [SmartX_v2.AddReceipt]", ELogStatus.Information);
                return false;
            }
        }

        #endregion

        #region *** ПРОДАЖА ***

        /// <summary>
        /// Builds a single SALE request: the printable items plus payment totals per type. It
        /// returns true without any request when opData.PrintItems is empty. On 200 it stores the
        /// receipt number and UID, then tries to e-mail the receipt. The 24-hour code and other
        /// failures set Response; exceptions set a generic localized error. This is the path used
        /// when no payment is a multi-card payment.
        /// </summary>
        private bool CreateSale()
        {
            try
            {
                Sale model = new Sale(_context.Data.User);

                // This checks opData.PrintItems, while the loop below reads
                // GetReceiptPrintItems(true). If every item is marked IsNotPrint, a SALE with an
                // empty item list is still sent.
                if (_context.Data.opData.PrintItems.Count == 0)
                {
                    return true;
                }

                foreach (ReceiptPrintItem printItem in _context.Data.GetReceiptPrintItems(true))
                {
                    if (printItem.IsNotPrint)
                    {
                        continue;
                    }


                    // A code that fails to parse leaves 0, so "A12" is sent as "0", and leading
                    // zeros are lost: "00123" becomes "123".
                    long.TryParse(printItem.Good.Code, out var code);
                    // Price and quantity are sent as strings in the current culture, so price 3
                    // becomes "3.00" and quantity 2.5 becomes "2.500".
                    SaleItem saleItem = new SaleItem
                    {
                        CodeNumber = code.ToString(),
                        NameTitle = _context.Device.PrintType == 2 ? "Товар_1" : printItem.PrintName,
                        Price = $"{printItem.PriceOut:0.00}",
                        Amount = $"{printItem.Quantity:0.000}",
                        TaxRate = GetVatGroup(printItem.VatGroupCode),
                    };

                    //Маркировка
                    if (printItem.ItemMark != null)
                    {
                        // Marked goods get TypeCode 1 and exactly one marking: the value goes into
                        // UKZ for UKZ-type marks and into SI for every other mark type.
                        saleItem.TypeCode = 1;
                        saleItem.Markings = new List<Markings>();

                        Markings mark = new Markings();
                        if (printItem.ItemMark.MarkCodeType == EMarkCodeType.UKZ)
                        {
                            mark.UKZ = printItem.ItemMark.Value;
                        }
                        else
                        {
                            mark.SI = printItem.ItemMark.Value;
                        }
                        saleItem.Markings.Add(mark);
                    }

                    model.ItemList.Add(saleItem);
                }
                
                //Даем инфомацию о типах оплаты   
                foreach (Payment_v2 payment in _context.Data.opData.Payments)
                {
                    if (payment.PaySum == 0)
                    {
                        continue;
                    }

                    // Only Cash, Card and Certificate are mapped; a payment of any other type adds
                    // nothing to the request, so its amount never reaches the device.
                    switch ((ECodeTypePay)payment.PayType)
                    {
                        // Each payment adds to its type's field, so two payments of one type are
                        // summed.
                        case ECodeTypePay.Cash: model.Cash += payment.PaySum; break;
                        // Any card payment switches the sale to the INTERNAL cashless method; it
                        // is set again for each card payment, with the same value.
                        case ECodeTypePay.Card:
                            model.Cashless += payment.PaySum;
                            model.PaymentMethod = CashlessType.INTERNAL;
                            break;
                        case ECodeTypePay.Certificate:

                            model.Certificate += payment.PaySum;
                            break;

                    }
                }

                string json = Serializing_v2.ToSerializeJson(model, true);

                if (!SendRequest(json, out string content, SALE))
                {
                    return false;
                }
                var result = Serializing_v2.ToDeSerializeJson<BaseResponse>(content);

                switch ((ErrorFP)(int)result.ResultCode)
                {
                    case ErrorFP.Success:
                        _context.Data.ReceiptNumber = ConvertString.ToInt(result.NumberCheck);
                        _context.Data.SignUTM = result.UID;

                        AppLogs.MessageLog($"{_context.Device.Name}. Чек No:{_context.Data.ReceiptNumber} Успешно распечатан.", ELogStatus.Information, false);
                        // The sale counts as successful even if sending the e-mail fails, because
                        // the result of SendEmail is not checked.
                        SendEmail();

                        break;
                    case ErrorFP.ShiftOpenForMoreThan24Hours:
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Смена превысила 24 часа. Снимите Z отчёт и повторите операцию.", ELogStatus.Warning, false);
                        return false;

                    default:
                        AppLogs.MessageLog(content, ELogStatus.Information, false);
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось завершить операцию продажа. Ответ устройства: {result.MessageDetail}", ELogStatus.Warning, isOpenMsgBox);
                        return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(GetString("ErrorDeviceUnidentified"), _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                AppLogs.MessageLog(ex, "Method [SmartX_v2.CreateSale]", ELogStatus.Information);
                return false;
            }
        }
        /// <summary>
        /// Создание чека возврата
        /// </summary>
        private bool CreateMoneyBack()
        {
            // Same construction as CreateSale, but posted as MONEY_BACK for a refund. It returns
            // true without any request when opData.PrintItems is empty. On success the refund
            // receipt's number and UID are stored and the receipt is e-mailed.
            try
            {

                MoneyBack model = new MoneyBack()
                {
                    Cashier = _context.Data.User,
                };

                if (_context.Data.opData.PrintItems.Count == 0)
                {
                    return true;
                }

                List<ReceiptPrintItem> printItems = _context.Data.GetReceiptPrintItems(true);
                bool isPrintAddress = !string.IsNullOrWhiteSpace(_context.Data.ClientAddress) ? _context.Data.ClientAddress.Contains("@") : false;

                // Set here explicitly before items are added, unlike the sale path, which relies
                // on the Sale constructor.
                model.ItemList = new List<SaleItem>();

                foreach (ReceiptPrintItem printItem in printItems)
                {
                    // As in the sale path, items marked IsNotPrint are skipped.
                    if (printItem.IsNotPrint)
                    {
                        continue;
                    }
                    long.TryParse(printItem.Good.Code, out var code);
                    SaleItem saleItem = new SaleItem();
                    saleItem.CodeNumber = code.ToString();
                    saleItem.NameTitle = _context.Device.PrintType == 2 ? "Товар_1" : printItem.PrintName;
                    saleItem.Price = $"{printItem.PriceOut:0.00}";
                    saleItem.Amount = $"{printItem.Quantity:0.000}";
                    saleItem.TaxRate = GetVatGroup(printItem.VatGroupCode);
                    
                    //Маркировка
                    if (printItem.ItemMark != null)
                    {
                        saleItem.TypeCode = 1;
                        saleItem.Markings = new List<Markings>();

                        Markings mark = new Markings();
                        if (printItem.ItemMark.MarkCodeType == EMarkCodeType.UKZ)
                        {
                            mark.UKZ = printItem.ItemMark.Value;
                        }
                        else
                        {
                            mark.SI = printItem.ItemMark.Value;
                        }
                        saleItem.Markings.Add(mark);
                    }

                    model.ItemList.Add(saleItem);
                }

                //Даем инфомацию о типах оплаты   
                foreach (Payment_v2 payment in _context.Data.opData.Payments)
                {
                    if (payment.PaySum == 0)
                    {
                        continue;
                    }
                    
                    // Only Cash and Card are mapped here; certificate and other payment types add
                    // nothing to the refund totals.
                    switch ((ECodeTypePay)payment.PayType)
                    {
                        case ECodeTypePay.Cash: model.Cash += payment.PaySum; break;
                        case ECodeTypePay.Card:
                            model.PaymentMethod = CashlessType.INTERNAL;
                            model.Cashless += payment.PaySum; 
                            // The RRN comes from opData.ReceiptNumberRefund, not from the payment,
                            // so several card payments all send the same value.
                            model.RRN = _context.Data.opData.ReceiptNumberRefund;
                            break;

                    }
                }

                string json = Serializing_v2.ToSerializeJson(model, true);

                if (!SendRequest(json, out string content, MONEY_BACK))
                {
                    return false;
                }
                var result = Serializing_v2.ToDeSerializeJson<BaseResponse>(content);

                switch ((ErrorFP)(int)result.ResultCode)
                {
                    case ErrorFP.Success:
                        _context.Data.ReceiptNumber = ConvertString.ToInt(result.NumberCheck);
                        _context.Data.SignUTM = result.UID;

                        AppLogs.MessageLog($"{_context.Device.Name}. Чек No:{_context.Data.ReceiptNumber} Успешно распечатан.", ELogStatus.Information, false);
                        SendEmail();
                        break;
                    case ErrorFP.ShiftOpenForMoreThan24Hours:
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Смена превысила 24 часа. Снимите Z отчёт и повторите операцию.", ELogStatus.Warning, false);
                        return false;

                    default:
                        // Unlike the sale path, the raw response body is not logged before the
                        // warning.
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось завершить операцию возврат. Ответ устройства: {result.MessageDetail}", ELogStatus.Warning, isOpenMsgBox);
                        return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(GetString("ErrorDeviceUnidentified"), _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                AppLogs.MessageLog(ex, "Method [SmartX_v2.CreateSale]", ELogStatus.Information);
                return false;
            }
        }
        #endregion

        #region *** МЕТОДЫ ОТ ОБЩЕГО ИНТЕРФЕЙСА ***

        /// <summary>
        /// Authenticates, makes sure a shift is open, then chooses the operation by the sign of
        /// SumMoneyInOut: a positive value is a deposit; zero or a negative value is a withdrawal.
        /// The success message formats the original signed value, so -40 is sent as "40.00" but
        /// reported as "-40.00".
        /// </summary>
        public override bool MoneyInOut()
        {
            if (!Connection())
            {
                return false;
            }

            if (!OpenShift())
            {
                return false;
            }

            // Zero is not rejected here; it goes to the withdrawal branch.
            if (_context.Data.SumMoneyInOut > 0)
            {
                AppLogs.MessageLog($"{_context.Device.Name}. Начата операция внесение", ELogStatus.Information);
                if (!CreateDeposit())
                {
                    return false;
                }

                // The success message uses isOpenMsgBox, so it appears in a message box only when
                // the context started with an empty Response.
                AppLogs.MessageLog($"{_context.Device.Name}. Операция внесения на сумму {_context.Data.SumMoneyInOut:0.00} выполнена успешно.", ELogStatus.Information, isOpenMsgBox);
            }
            else
            {
                AppLogs.MessageLog($"{_context.Device.Name}. Начата операция изъятие", ELogStatus.Information);
                if (!CreateWithdraw())
                {
                    return false;
                }

                AppLogs.MessageLog($"{_context.Device.Name}. Операция изъятия на сумму {_context.Data.SumMoneyInOut:0.00} выполнена успешно.", ELogStatus.Information, isOpenMsgBox);
            }

            return true;
        }

        /// <summary>
        /// Only Z and X reports are supported; any other receipt type returns false without
        /// contacting the device.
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
        /// Authenticates and takes the X report; no shift is opened, so with no open shift the
        /// device replies 400.
        /// </summary>
        private bool ReportX()
        {
            if (!Connection())
            {
                return false;
            }

            return GetReportX();
        }

        /// <summary>
        /// No shift is opened before closing. Because || short-circuits, CloseShift(false) runs
        /// only when the first attempt returns false, for any reason: a transport failure, code 408
        /// or an exception. Its Response then replaces the first attempt's message.
        /// </summary>
        private bool ReportZ()
        {
            if (!Connection())
            {
                return false;
            }
            return CloseShift() || CloseShift(false);
        }

        #endregion

        #region *** ПЕЧАТЬ ***

        /// <summary>
        /// Service prints the non-fiscal receipt. Any other print type is fiscal: a Purchase
        /// operation goes to Sale, and every other operation type goes to Refund.
        /// </summary>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {

            if (ePrintTypeCode == EPrintTypeCode.Service)
            {
                return Service();
            }

            return _context.Data.opData.OperType == ECodeOperationType.Purchase
                ? Sale()
                : Refund();
        }

        /// <summary>
        /// Authenticates and opens a shift, then takes the pre-cheque multi-payment path when any
        /// payment is flagged IsMultiCardPay, and otherwise the single SALE request.
        /// </summary>
        private bool Sale()
        {
            if (!Connection())
            {
                return false;
            }

            if (!OpenShift())
            {
                return false;
            }

            if (_context.Data.opData.Payments.Any(p => p.IsMultiCardPay))
            {

                if (!CreateMultiSale())
                {
                    return false;
                }
            }
            else
            {
                if (!CreateSale())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Мультиоплата: фискализация предчека прогрессивной оплатой
        /// (безналичная часть -> терминал, наличная -> денежный блок)
        /// </summary>
        private bool CreateMultiSale()
        {
            // Declared outside the try so the catch block can roll back whatever has already been
            // paid. It holds the device's own payment records (Type, Sum, Ref), not the local
            // Payment_v2 list.
            List<Payment> appliedPayments = new List<Payment>();
            try
            {
                // With no print items, nothing is created on the device and the sale counts as
                // done.
                if (_context.Data.opData.PrintItems.Count == 0)
                {
                    return true;
                }

                // A fresh uuid for every multi-payment sale. The field is read by AddOrEditCheque,
                // PayChequePart, RollbackAndRemoveCheque and RemoveCheque, so it must be set
                // before any of them runs, and it stays set after the sale ends.
                chequeUuid = Guid.NewGuid().ToString();
                AppLogs.MessageLog($"{_context.Device.Name}. Мультиоплата: создаём предчек uuid={chequeUuid}", ELogStatus.Information, false);

                // If the pre-cheque cannot be created, nothing has been paid yet, so the method
                // returns without a rollback or removal.
                if (!AddOrEditCheque())
                {
                    return false;
                }

                // Порядок фискализации: сначала безналичная часть (эквайринг),
                // и только после её успешного проведения — наличная, чтобы при
                // сбое оплаты можно было аннулировать безналичный платёж.
                List<Payment_v2> payments = _context.Data.opData.Payments.Where(p => p.PaySum != 0).ToList();
                // Zero-sum payments are dropped, and every non-cash payment comes before cash
                // while keeping its relative order. For example, Cash 30, Card 70 and Certificate
                // 10 are sent as Card 70, Certificate 10, Cash 30.
                List<Payment_v2> orderedPayments = payments.Where(p => p.PayType != ((int)ECodeTypePay.Cash))
                    .Concat(payments.Where(p => p.PayType == ((int)ECodeTypePay.Cash)))
                    .ToList();

                bool isFiscalized = false;
                foreach (Payment_v2 payment in orderedPayments)
                {
                    // Each part is its own CHEQUE_PAYMENT request. On the first failed part, the
                    // parts recorded from earlier successful responses are rolled back and the
                    // pre-cheque is removed; the failed part itself is not in the list.
                    if (!PayChequePart(payment, out ChequePaymentResponse paymentResponse, out List<Payment> responsePayments))
                    {
                        RollbackAndRemoveCheque(appliedPayments);
                        return false;
                    }

                    if (responsePayments != null && responsePayments.Count > 0)
                    {
                        // The list is replaced, not appended, with the payments of the latest
                        // non-empty response that carry a Ref. A null or empty response list keeps
                        // the previous one.
                        appliedPayments = responsePayments.Where(p => !string.IsNullOrWhiteSpace(p.Ref)).ToList();
                    }

                    // A part counts as fiscalized when the device returns a receipt number or
                    // reports the type SALE, in any letter case. A later part that also matches
                    // overwrites ReceiptNumber and SignUTM, so the last matching response wins.
                    if (!string.IsNullOrWhiteSpace(paymentResponse.NumberCheck) || string.Equals(paymentResponse.Type, SALE, StringComparison.OrdinalIgnoreCase))
                    {
                        _context.Data.ReceiptNumber = ConvertString.ToInt(paymentResponse.NumberCheck);
                        _context.Data.SignUTM = paymentResponse.UID;
                        isFiscalized = true;
                    }
                }

                // Every part was paid, but no response confirmed a receipt, so the payments are
                // cancelled and the pre-cheque is removed.
                if (!isFiscalized)
                {
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Мультиоплата: оплаты прошли, но фискализация не подтверждена устройством.", ELogStatus.Warning, isOpenMsgBox);
                    RollbackAndRemoveCheque(appliedPayments);
                    return false;
                }

                AppLogs.MessageLog($"{_context.Device.Name}. Чек No:{_context.Data.ReceiptNumber} Успешно распечатан (мультиоплата).", ELogStatus.Information, false);
                SendEmail();

                return true;
            }
            catch (Exception ex)
            {
                // The rollback runs only when a uuid has been assigned; the exception is logged
                // after the rollback attempt.
                if (!string.IsNullOrWhiteSpace(chequeUuid))
                {
                    RollbackAndRemoveCheque(appliedPayments);
                }

                _context.Data.Response = AppLogs.MessageLog(string.Format(GetString("ErrorDeviceUnidentified"), _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                AppLogs.MessageLog(ex, "Method [SmartX_v2.CreateMultiSale]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Создание/изменение предчека с позициями (ADD_OR_EDIT_CHEQUES)
        /// </summary>
        private bool AddOrEditCheque()
        {
            // Builds the pre-cheque for the current chequeUuid. The document number falls back to
            // a fixed string when DocNumber is blank. Type is "sale" and ChequeType is explicitly
            // null. Each printable item carries its name, price, quantity, VAT rate, an optional
            // code and marking. It returns true without any request when no item is printable, and
            // only 200 counts as created.
            try
            {
                string docNumber = string.IsNullOrWhiteSpace(_context.Data.DocNumber) ? "Продажа" : _context.Data.DocNumber;
                ChequeRequest chequeRequest = new ChequeRequest(chequeUuid, docNumber);
                chequeRequest.Info.Type = "sale";
                chequeRequest.Info.ChequeType = null;

                foreach (ReceiptPrintItem printItem in _context.Data.GetReceiptPrintItems(true))
                {
                    if (printItem.IsNotPrint)
                    {
                        continue;
                    }

                    long.TryParse(printItem.Good.Code, out var code);
                    SaleItemRequest saleItem = new SaleItemRequest
                    {
                        Name = _context.Device.PrintType == 2 ? "Товар_1" : printItem.PrintName,
                        Price = printItem.PriceOut,
                        Quantity = printItem.Quantity,
                        TaxRate = GetVatGroup(printItem.VatGroupCode),
                    };
                    // A code is attached only when the good's code parsed to a non-zero number.
                    // Its Type is "1" for marked goods and "0" otherwise, so an unparsable or zero
                    // code sends no Code object at all.
                    if (code != 0)
                    {
                        saleItem.Code = new ItemCode()
                        {
                            Type = printItem.ItemMark != null ? "1" : "0",
                            Value = code.ToString(),
                        };
                    }

                    // One marking per marked item: UKZ-type marks fill UKZ, and any other mark
                    // type fills SI.
                    if (printItem.ItemMark != null)
                    {
                        saleItem.Markings = new List<Markings>();
                        Markings mark = new Markings();
                        if (printItem.ItemMark.MarkCodeType == EMarkCodeType.UKZ)
                        {
                            mark.UKZ = printItem.ItemMark.Value;
                        }
                        else
                        {
                            mark.SI = printItem.ItemMark.Value;
                        }
                        saleItem.Markings.Add(mark);
                    }

                    chequeRequest.ItemList.Add(saleItem);
                }

                if (chequeRequest.ItemList.Count == 0)
                {
                    return true;
                }

                // Sent inside ChequesListRequest.Cheques, unlike AddReceipt's plain list.
                string cheques = Serializing_v2.ToSerializeJson(new ChequesListRequest { Cheques = { chequeRequest } }, true);

                if (!SendRequest(cheques, out string content, ADD_OR_EDIT_CHEQUES))
                {
                    return false;
                }

                var result = Serializing_v2.ToDeSerializeJson<BaseResponse>(content);

                switch ((ErrorFP)(int)result.ResultCode)
                {
                    case ErrorFP.Success:
                        AppLogs.MessageLog($"{_context.Device.Name}. Предчек uuid={chequeUuid} успешно создан.", ELogStatus.Information, false);
                        return true;

                    case ErrorFP.ShiftOpenForMoreThan24Hours:
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Смена превысила 24 часа. Снимите Z отчёт и повторите операцию.", ELogStatus.Warning, false);
                        return false;

                    default:
                        AppLogs.MessageLog(content, ELogStatus.Information, false);
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось создать предчек. Ответ устройства: {result.MessageDetail}", ELogStatus.Warning, isOpenMsgBox);
                        return false;
                }
            }
            catch (Exception ex)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(GetString("ErrorDeviceUnidentified"), _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                AppLogs.MessageLog(ex, "Method [SmartX_v2.AddOrEditCheque]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Фискализация одной части предчека (одна платежная форма)
        /// </summary>
        /// <param name="paymentResponse">Ответ устройства об оплате</param>
        /// <param name="responsePayments">Список платежей в ответе устройства (для отмены при сбое оплаты)</param>
        private bool PayChequePart(Payment_v2 payment, out ChequePaymentResponse paymentResponse, out List<Payment> responsePayments)
        {
            // Both out values are cleared first, so callers get null whenever the method returns
            // before a response is decoded. It pays one part of the pre-cheque: all four amount
            // fields start at "0", and only the field for this payment's type gets its amount,
            // formatted with two decimals. A type other than Cash, Card or Certificate fails
            // before any request is sent.
            paymentResponse = null;
            responsePayments = null;
            try
            {
                PaymentChequeRequest model = new PaymentChequeRequest
                {
                    Uuid = chequeUuid,
                    Cashier = _context.Data.User,
                    Cash = "0",
                    Cashless = "0",
                    Certificate = "0",
                    Oplati = "0",
                };

                switch ((ECodeTypePay)payment.PayType)
                {
                    case ECodeTypePay.Cash:
                        model.Cash = $"{payment.PaySum:0.00}";
                        break;
                    case ECodeTypePay.Card:
                        model.Cashless = $"{payment.PaySum:0.00}";
                        // Card parts also set the INTERNAL cashless method; cash and certificate
                        // parts leave PaymentMethod unset.
                        model.PaymentMethod = CashlessType.INTERNAL;
                        break;
                    case ECodeTypePay.Certificate:
                        model.Certificate = $"{payment.PaySum:0.00}";
                        break;
                    default:
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Мультиоплата: неподдерживаемый тип оплаты {payment.PayType}.", ELogStatus.Warning, isOpenMsgBox);
                        return false;
                }

                AppLogs.MessageLog($"{_context.Device.Name}. Мультиоплата: {payment.Name} на сумму {payment.PaySum:0.00}", ELogStatus.Information, false);

                string json = Serializing_v2.ToSerializeJson(model, true);

                // Uses the two-minute timeout of 120000 ms, not the client default, because the
                // payment may wait on a terminal.
                if (!SendRequest(json, out string content, CHEQUE_PAYMENT, ChequePaymentTimeoutMs))
                {
                    return false;
                }

                paymentResponse = Serializing_v2.ToDeSerializeJson<ChequePaymentResponse>(content);

                switch ((ErrorFP)(int)paymentResponse.ResultCode)
                {
                    case ErrorFP.Success:
                        // responsePayments is set only on 200; on every other path it stays null
                        // and paymentResponse may hold the failed reply.
                        responsePayments = paymentResponse.Payments;
                        return true;

                    case ErrorFP.ShiftOpenForMoreThan24Hours:
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Смена превысила 24 часа. Снимите Z отчёт и повторите операцию.", ELogStatus.Warning, false);
                        return false;

                    default:
                        AppLogs.MessageLog(content, ELogStatus.Information, false);
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Ошибка оплаты ({payment.Name} {payment.PaySum:0.00}). Ответ устройства: {paymentResponse.MessageDetail}", ELogStatus.Warning, isOpenMsgBox);
                        return false;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [SmartX_v2.PayChequePart]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Откат уже проведённых частей мультиоплаты (безналичные аннулируем через
        /// CHEQUE_ROLLBACK) и удаление предчека с ККТ.
        /// </summary>
        private void RollbackAndRemoveCheque(List<Payment> appliedPayments)
        {
            // Does nothing without a pre-cheque uuid. Otherwise it sends a CHEQUE_ROLLBACK for
            // each applied payment, using the Type, Sum and Ref that the device returned, and then
            // always tries to remove the pre-cheque, whatever the rollbacks returned. The INTERNAL
            // method is set only for payments typed "Cashless", in any letter case.
            if (string.IsNullOrWhiteSpace(chequeUuid))
            {
                return;
            }

            // Аннулируем проведённые безналичные части через терминал
            if (appliedPayments != null)
            {
                // AsEnumerable makes this call Enumerable.Reverse, which yields the payments
                // last-first without changing the list; List<T>.Reverse would reverse it in place
                // and return nothing.
                foreach (Payment applied in appliedPayments.AsEnumerable().Reverse())
                {
                    // Each rollback has its own try, so a failed or throwing rollback is logged
                    // and the remaining payments are still processed.
                    try
                    {
                        RollbackChequeRequest rollback = new RollbackChequeRequest
                        {
                            Uuid = chequeUuid,
                            Type = applied.Type,
                            Sum = applied.Sum,
                            Ref = applied.Ref,
                            PaymentMethod = string.Equals(applied.Type, "Cashless", StringComparison.OrdinalIgnoreCase) ? CashlessType.INTERNAL : (CashlessType?)null,
                        };

                        string rollbackJson = Serializing_v2.ToSerializeJson(rollback, true);

                        if (!SendRequest(rollbackJson, out string rollbackContent, CHEQUE_ROLLBACK, ChequePaymentTimeoutMs))
                        {
                            AppLogs.MessageLog($"{_context.Device.Name}. Не удалось выполнить CHEQUE_ROLLBACK для ref={applied.Ref}", ELogStatus.Warning, false);
                            continue;
                        }

                        BaseResponse rollbackResult = Serializing_v2.ToDeSerializeJson<BaseResponse>(rollbackContent);
                        if (rollbackResult.ResultCode != (int)ErrorFP.Success)
                        {
                            AppLogs.MessageLog($"{_context.Device.Name}. CHEQUE_ROLLBACK: {rollbackResult.MessageDetail}", ELogStatus.Warning, false);
                        }
                        else
                        {
                            AppLogs.MessageLog($"{_context.Device.Name}. Аннулирована оплата {applied.Type} {applied.Sum} ref={applied.Ref}", ELogStatus.Information, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        AppLogs.MessageLog(ex, "Method [SmartX_v2.RollbackAndRemoveCheque]", ELogStatus.Information);
                    }
                }
            }

            // The result of RemoveCheque is ignored; its failures only appear in the log.
            RemoveCheque();
        }

        /// <summary>
        /// Удаление предчека с ККТ (REMOVE_CHEQUES)
        /// </summary>
        private bool RemoveCheque()
        {
            // Asks the device to delete the single pre-cheque with the current chequeUuid.
            // Failures are logged as warnings but do not set _context.Data.Response, so the
            // user-facing message stays the one from the failure that caused the cleanup.
            try
            {
                ChequeUuidRequest request = new ChequeUuidRequest();
                request.Uuids.Add(chequeUuid);

                string json = Serializing_v2.ToSerializeJson(request, true);

                if (!SendRequest(json, out string content, REMOVE_CHEQUES))
                {
                    AppLogs.MessageLog($"{_context.Device.Name}. Не удалось удалить предчек uuid={chequeUuid}", ELogStatus.Warning, false);
                    return false;
                }

                var result = Serializing_v2.ToDeSerializeJson<BaseResponse>(content);
                if (result.ResultCode != (int)ErrorFP.Success)
                {
                    AppLogs.MessageLog($"{_context.Device.Name}. REMOVE_CHEQUES: {result.MessageDetail}", ELogStatus.Warning, false);
                    return false;
                }

                AppLogs.MessageLog($"{_context.Device.Name}. Предчек uuid={chequeUuid} удалён.", ELogStatus.Information, false);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [SmartX_v2.RemoveCheque]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Authenticates and prints the non-fiscal receipt; no shift is opened for this path.
        /// </summary>
        private bool Service()
        {
            if (!Connection())
            {
                return false;
            }
            if (!CreateService())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Authenticates, makes sure a shift is open, and posts the refund; each step stops the
        /// chain on failure.
        /// </summary>
        private bool Refund()
        {
            if (!Connection())
            {
                return false;
            }

            if (!OpenShift())
            {
                return false;
            }

            if (!CreateMoneyBack())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Public but not an override: authenticates, then uploads the order as a pre-cheque
        /// through AddReceipt, without opening a shift.
        /// </summary>
        public bool SendDoc()
        {
            if (!Connection())
            {
                return false;
            }

            return AddReceipt();
        }

        /// <summary>
        /// The result of GetReceipts is not passed back; callers see its effects only in the
        /// orders' IsPaid flags and Payments lists and in Response.
        /// </summary>
        public override void GetDocs()
        {
            if (!Connection())
            {
                return;
            }

            GetReceipts();
        }
        #endregion

        #region *** СЕРВИСНАЯ ЧАСТЬ ***

        /// <summary>
        /// POSTs jsonToSend as the raw body to "v1" on the client's base URL and names the
        /// operation in the INTENT_OPERATION_TYPE header. The token is added for every operation
        /// except AUTH when it is not blank. timeoutMs overrides the request timeout only when
        /// given. content stays an empty string unless the method returns true.
        /// </summary>
        private bool SendRequest(string jsonToSend, out string content, string intentOperationType, int? timeoutMs = null)
        {
            content = string.Empty;
            try
            {
                var request = new RestRequest(EntryPoint, Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("INTENT_OPERATION_TYPE", intentOperationType);

                if (!string.IsNullOrWhiteSpace(token) && !intentOperationType.Equals(AUTH))
                {
                    request.AddHeader("Auth-token", token);
                }

                if (timeoutMs.HasValue)
                {
                    request.Timeout = timeoutMs.Value;
                }

                request.AddParameter("application/json", jsonToSend, ParameterType.RequestBody);
                request.RequestFormat = DataFormat.Json;
                var response = client.Execute(request);

                if (response == null)
                {
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Невозможно продолжить работу с устройством.", ELogStatus.Warning, isOpenMsgBox);
                    AppLogs.MessageLog($"{_context.Device.Name}. Ответ от устройства: {response.StatusCode}", ELogStatus.Warning);
                    return false;
                }

                // RestSharp reports StatusCode 0 when no HTTP response arrived, for example when
                // the connection is refused or times out, so this case is reported as no
                // connection.
                switch (response.StatusCode)
                {
                    case 0:
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Нет соединения с устройством.", ELogStatus.Warning, isOpenMsgBox);
                        AppLogs.MessageLog(response.Content, ELogStatus.Information);
                        AppLogs.MessageLog($"{_context.Device.Name}. Ответ от устройства: {response.StatusCode}", ELogStatus.Warning);
                        return false;
                    case System.Net.HttpStatusCode.OK:
                    case System.Net.HttpStatusCode.Created:
                    // 400 is accepted as a transport success because the device puts its own error
                    // code in the body; callers then decode ResultCode and report MessageDetail.
                    case System.Net.HttpStatusCode.BadRequest:
                        break;

                    // Any other HTTP status ends the call with the status and body logged and a
                    // warning placed in Response.
                    default:
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Невозможно продолжить работу с устройством.", ELogStatus.Warning, isOpenMsgBox);
                        AppLogs.MessageLog($"{_context.Device.Name}. Ответ от устройства: {response.StatusCode}\n{response.Content}", ELogStatus.Warning);
                        return false;
                }

                content = response.Content;
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [SmartX_v2.SendRequest]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Формирует данные по отчету Z
        /// </summary>
        private void PreparingReceiptReport(ReportResponse response)
        {
            // Replaces _context.Data.Receipts with the shift totals from an X or Z reply, each
            // converted with ConvertString.ToDecimal. Sales and refunds are each split into three
            // entries in a fixed order: cash, card, then NotDefined for all other payment forms.
            _context.Data.Receipts = new Receipts
            {
                TotalSale = ConvertString.ToDecimal(response.SumSalePerShift),
                TotalMoneyIn = ConvertString.ToDecimal(response.SumDepositPerShift),
                TotalMoneyOut = ConvertString.ToDecimal(response.SumWithdrawPerShift),

                TotalSalePayments = new List<Payment_v2>
                    {
                        new Payment_v2 { PaySum = ConvertString.ToDecimal(response.SumSaleCashPerShift), PayType = (int)ECodeTypePay.Cash },  // Тип оплаты Наличные
                        new Payment_v2 { PaySum = ConvertString.ToDecimal(response.SumSaleCardPerShift), PayType = (int)ECodeTypePay.Card },   // Тип оплаты Банковская карта
                        new Payment_v2 { PaySum = ConvertString.ToDecimal(response.SumSaleOtherPerShift), PayType = (int)ECodeTypePay.NotDefined }// Тип оплаты Прочие платежи
                    },

                TotalRefund = ConvertString.ToDecimal(response.SumMoneyBackPerShift),

                TotalRefundPayments = new List<Payment_v2>
                    {
                        new Payment_v2 { PaySum = ConvertString.ToDecimal(response.SumMoneyBackCashPerShift), PayType =  (int)ECodeTypePay.Cash },  // Тип оплаты Наличные
                        new Payment_v2 { PaySum = ConvertString.ToDecimal(response.SumMoneyBackCardPerShift), PayType = (int)ECodeTypePay.Card },   // Тип оплаты Банковская карта
                        new Payment_v2 { PaySum = ConvertString.ToDecimal(response.SumMoneyBackOtherPerShift), PayType = (int)ECodeTypePay.NotDefined }// Тип оплаты Прочие платежи
                    }
            };
        }

        /// <summary>
        /// Maps the local VAT group to the device rate: 1→Tax20, 2→Tax10, 3 and 4→Tax0, 5→Tax25.
        /// Any other code, including 0 or a negative value, also gives Tax0.
        /// </summary>
        TaxRate GetVatGroup(int vatGroupCode)
        {
            switch (vatGroupCode)
            {
                case 1: return TaxRate.Tax20;
                case 2: return TaxRate.Tax10;
                case 3: return TaxRate.Tax0;
                case 4: return TaxRate.Tax0;
                case 5: return TaxRate.Tax25;
                default:
                    return TaxRate.Tax0;
            }
        }
        #endregion

        /// <summary>
        /// Only calls the base implementation; this class adds no dispose logic of its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
