/*
 * Drives a fiscal cash register over HTTP by posting JSON bodies to one "v1" endpoint on the
 * device address, with the INTENT_OPERATION_TYPE header naming the operation. The public entry
 * points Print, PrintReport and MoneyInOut first call Connection to get an auth token, which is
 * kept in a static field shared by every instance. Most paths then call OpenShift, then an
 * operation method that builds a request object from _context.Data and sends it through
 * SendRequest. That method checks the device ResultCode against ErrorFP and writes the receipt
 * number and UID back into _context.Data. Failures return false, and most device refusals also
 * store the logged message in _context.Data.Response.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

using Newtonsoft.Json;
using RestSharp;
using LormeVan.DeviceManager.SmartXCommon;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Every public override authenticates again before it does anything, so each call works on its
    /// own and needs no earlier call on the same instance.
    /// </summary>
    public class SmartX : FiscalPrintBase
    {
        /// <summary>
        /// Codes read from the ResultCode field of the JSON body, not from the HTTP status. Casting
        /// an int to this enum never throws, so any code not listed here reaches the default branch
        /// of each switch.
        /// </summary>
        private enum ErrorFP
        {
            Success = 200,
            OpenShiftRequired = 400,
            ShiftAlreadyOpen = 406,
            ShiftAlreadyClosed = 408,
            ShiftOpenForMoreThan24Hours = 412,
            InsufficientFundsInCashRegister = 425
        }

        private readonly RestClient client;
        /// <summary>
        /// Static, so all SmartX instances share one token. Connection replaces it only when the
        /// device accepts the PIN; after a refused AUTH the previous value stays and SendRequest
        /// keeps attaching it.
        /// </summary>
        private static string token;
        private const string EntryPoint = "v1";
        /// <summary>
        /// These values are sent as they stand in the INTENT_OPERATION_TYPE header. Since every
        /// request goes to the same path, this header is the only thing that selects the device
        /// operation. AUTH is also compared in SendRequest to leave out the token header.
        /// </summary>
        private const string AUTH = "AUTH";
        private const string OPEN_SHIFT = "OPEN_SHIFT";
        private const string CLOSE_SHIFT = "CLOSE_SHIFT";
        private const string DEPOSIT = "DEPOSIT";
        private const string WITHDRAW = "WITHDRAW";
        private const string X_REPORT = "X_REPORT";
        private const string SALE = "SALE";
        private const string MONEY_BACK = "MONEY_BACK";
        private const string SEND_EMAIL = "SEND_EMAIL";
        private const string PRINT_BASE64 = "PRINT_BASE64";
        /// <summary>
        /// Passed as the last argument to the MessageLog calls that report failures and completed
        /// cash operations.
        /// </summary>
        private bool isOpenMsgBox;
        public SmartX(IFiscalPrinterContext context) : base(context)
        {
            // Evaluated once, at construction. Later writes to _context.Data.Response by this
            // class do not change it.
            isOpenMsgBox = string.IsNullOrEmpty(_context.Data.Response);
            client = new RestClient("http://" + _context.Device.Address);
        }

        /// <summary>
        /// Sends the device Password as Pin with intent AUTH and stores the returned token. Returns
        /// false when the transport fails or ResultCode is not 200, without setting Response. It
        /// has no try/catch, so a deserialization exception reaches the public caller.
        /// </summary>
        private bool Connection()
        {
            Auth auth = new Auth()
            {
                Pin = _context.Device.Password
            };
            string jsonString = JsonConvert.SerializeObject(auth);
            string content;
            if (!SendRequest(jsonString, out content, AUTH))
            {
                return false;
            }
            var authResponse = JsonConvert.DeserializeObject<AuthResponse>(content);
            // Only a 200 result replaces the shared token.
            if ((ErrorFP)authResponse.ResultCode == ErrorFP.Success)
            {
                token = authResponse.Token;
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Posts a default Shift object with intent OPEN_SHIFT. Because an already open shift
        /// counts as success, callers can run it before every sale, deposit or refund without
        /// tracking shift state. Exceptions are logged at Information level and return false
        /// without setting Response.
        /// </summary>
        private bool OpenShift()
        {
            try
            {
                AppLogs.MessageLog($"{_context.Device.Name}. Начато открытие смены", ELogStatus.Information);
                string jsonString = JsonConvert.SerializeObject(new Shift());
                string content;
                if (!SendRequest(jsonString, out content, OPEN_SHIFT))
                {
                    return false;
                }
                var response = JsonConvert.DeserializeObject<BaseResponse>(content);
                switch ((ErrorFP)response.ResultCode)
                {
                    case ErrorFP.Success:
                        break;
                    // 406 means the shift is already open, which is the state callers want, so it
                    // returns true without the completion log line.
                    case ErrorFP.ShiftAlreadyOpen:
                        AppLogs.MessageLog($"{_context.Device.Name}. Смена уже открыта.", ELogStatus.Information);
                        return true;
                    default:
                        _context.Data.Response =
                            AppLogs.MessageLog(
                                $"{_context.Device.Name}. Не удалось открыть смену. Ответ устройства: {response.MessageDetail}",
                                ELogStatus.Error, isOpenMsgBox);
                        return false;
                }
                AppLogs.MessageLog($"{_context.Device.Name}. Выполнено открытие смены", ELogStatus.Information);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [SmartX.OpenShift]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Appends one template section to sb, one line per template row resolved by
        /// Scripts.GetDataRow against _context.Data. It does nothing when either the template or sb
        /// is null. Only the Details case passes printItem, so only detail rows can draw on the
        /// current receipt item.
        /// </summary>
        private void PrintString(StringBuilder sb, EPartTemplate ePart, ReceiptPrintItem printItem = null)
        {
            if (_context.Template == null)
                return;
            if (sb == null)
                return;
            string stringP;
            VisualEffect VisualEffect;
            switch (ePart)
            {
                case EPartTemplate.Header:
                    {
                        // ToArray iterates over a snapshot of the rows.
                        foreach (TemplateRow temp in _context.Template.Header.ToArray())
                        {
                            stringP = Scripts.GetDataRow(temp.Line, _context.Data, out VisualEffect);
                            sb.AppendLine(stringP);
                        }
                        break;
                    }
                case EPartTemplate.Details:
                    {
                        foreach (TemplateRow temp in _context.Template.Detail.ToArray())
                        {
                            stringP = Scripts.GetDataRow(temp.Line, _context.Data, out VisualEffect, printItem);
                            sb.AppendLine(stringP);
                        }
                        break;
                    }

                case EPartTemplate.Footer:
                    {
                        foreach (TemplateRow temp in _context.Template.Footer.ToArray())
                        {
                            stringP = Scripts.GetDataRow(temp.Line, _context.Data, out VisualEffect);
                            // A row flagged IsPayTypeSum is replaced by one line per payment whose
                            // sum is not zero, formatted as name, colon, sum with two decimals.
                            // For example, cash 10 and card 0 give only the cash line with 10.00.
                            // If the added sums come to zero, a fixed no-payment line is printed
                            // instead.
                            if (VisualEffect.IsPayTypeSum)
                            {
                                decimal sum = 0;
                                foreach (Payment_v2 payItem in _context.Data.opData.Payments)
                                {
                                    if (payItem.PaySum == 0)
                                        continue;
                                    sum += payItem.PaySum;
                                    // string.Format without a culture uses the current culture, so
                                    // the decimal separator follows the machine settings.
                                    sb.AppendLine(string.Format("{0}: {1:0.00}", payItem.Name, payItem.PaySum));
                                }
                                if (sum == 0)
                                    sb.AppendLine("БЕЗ ОПЛАТЫ");
                            }
                            else
                            {
                                sb.AppendLine(stringP);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Prints a non-fiscal receipt: header, one Details block for each printable item, then
        /// footer, all as plain text. The text is Base64-encoded and posted with intent
        /// PRINT_BASE64. Service reaches it after Connection only, so no shift is opened for it. On
        /// refusal the raw response body is logged before the error message.
        /// </summary>
        private bool CreateService()
        {
            try
            {
                var sb = new StringBuilder();
                //Печать заголовка
                var printBase64 = new PrintBase64();
                PrintString(sb, EPartTemplate.Header);
                //Печать позиций в чеке
                foreach (ReceiptPrintItem item in _context.Data.GetReceiptPrintItems(true))
                {
                    if (item.IsNotPrint)
                        continue;
                    PrintString(sb, EPartTemplate.Details, item);
                }
                //Печать футера
                PrintString(sb, EPartTemplate.Footer);
                // The whole receipt travels as one Base64 string in the DataBase64 field of the
                // request.
                printBase64.DataBase64 = ConvertString.Base64Encode(sb.ToString());
                string jsonString = JsonConvert.SerializeObject(printBase64);
                string content;
                if (!SendRequest(jsonString, out content, PRINT_BASE64))
                {
                    return false;
                }
                var response = JsonConvert.DeserializeObject<BaseResponse>(content);
                if ((ErrorFP)response.ResultCode != ErrorFP.Success)
                {
                    AppLogs.MessageLog(content, ELogStatus.Information);
                    _context.Data.Response =
                        AppLogs.MessageLog(
                              $"{_context.Device.Name}. Не удалось завершить печать нефискального чека. Ответ устройства: {response.MessageDetail}",
                              ELogStatus.Error, isOpenMsgBox);
                    return false;
                }
                AppLogs.MessageLog(
                    $"{_context.Device.Name}. Нефискальный чек No:{_context.Data.ReceiptNumber} успешно распечатан.",
                    ELogStatus.Information);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [SmartX.CreateService]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Closes the shift, which takes the Z report, sending the cashier and the
        /// BankShiftRequired flag. On success it copies the shift totals into
        /// _context.Data.Receipts, then the check number and UID. Exceptions set Response to the
        /// translated generic device error.
        /// </summary>
        private bool CloseShift(bool bankShiftRequired = true)
        {
            try
            {
                AppLogs.MessageLog($"{_context.Device.Name}. Начато закрытие смены", ELogStatus.Information);
                string jsonString = JsonConvert.SerializeObject(new Shift
                {
                    Cashier = _context.Data.User,
                    BankShiftRequired = bankShiftRequired
                });
                string content;
                if (!SendRequest(jsonString, out content, CLOSE_SHIFT))
                {
                    return false;
                }
                // Report responses expose the identifier as Uid, while BaseResponse exposes it as
                // UID; each method reads the one on the type it deserialized.
                var response = JsonConvert.DeserializeObject<ReportResponse>(content);
                switch ((ErrorFP)response.ResultCode)
                {
                    case ErrorFP.Success:
                        break;
                    // 408 means the shift is already closed, so no Z report can be taken, and the
                    // call fails with that message.
                    case ErrorFP.ShiftAlreadyClosed:
                        _context.Data.Response =
                            AppLogs.MessageLog($"{_context.Device.Name}. Смена уже закрыта. Снятие отчета невозможно.", ELogStatus.Error, isOpenMsgBox);
                        return false;
                    default:
                        AppLogs.MessageLog(content, ELogStatus.Information);
                        _context.Data.Response =
                            AppLogs.MessageLog(
                                $"{_context.Device.Name}. Не удалось закрыть смену. Ответ устройства: {response.MessageDetail}",
                                ELogStatus.Error, isOpenMsgBox);
                        return false;
                }

                // Receipts is filled before ReceiptNumber and SignUTM are set; all three come from
                // the same response.
                PreparingReceiptReport(response);
                _context.Data.ReceiptNumber = ConvertString.ToInt(response.NumberCheck);
                _context.Data.SignUTM = response.Uid;
                AppLogs.MessageLog($"{_context.Device.Name}. Получены данные по Z отчёту.\n{content}", ELogStatus.Information);
                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response =
                            AppLogs.MessageLog(
                                string.Format(Translate.GetString("ErrorDeviceUnidentified"), _context.Device.Name),
                                ELogStatus.Error, isOpenMsgBox);
                AppLogs.MessageLog(ex, "Method [SmartX.CloseShift]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Deposits cash. The amount is the absolute value formatted with two decimals in the
        /// current culture, so 150.5 becomes "150.50", or "150,50" under a comma culture. On
        /// success it stores the check number and UID from the response.
        /// </summary>
        private bool CreateDeposit()
        {
            try
            {
                string jsonString = JsonConvert.SerializeObject(new Sum
                {
                    Cashier = _context.Data.User,
                    SumValue = string.Format("{0:0.00}", Math.Abs(_context.Data.SumMoneyInOut))
                });
                string content;
                if (!SendRequest(jsonString, out content, DEPOSIT))
                {
                    return false;
                }
                var response = JsonConvert.DeserializeObject<BaseResponse>(content);
                if ((ErrorFP)response.ResultCode != ErrorFP.Success)
                {
                    _context.Data.Response =
                        AppLogs.MessageLog(
                              $"{_context.Device.Name}. Не удалось выполнить внесение. Ответ устройства: {response.MessageDetail}",
                              ELogStatus.Error, isOpenMsgBox);
                    return false;
                }
                _context.Data.ReceiptNumber = ConvertString.ToInt(response.NumberCheck);
                _context.Data.SignUTM = response.UID;
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [SmartX.CreateDeposit]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// MoneyInOut calls this for any SumMoneyInOut of zero or less. Math.Abs turns -200 into
        /// "200.00", and a zero sum is sent as "0.00". The request shape and result handling match
        /// CreateDeposit.
        /// </summary>
        private bool CreateWithdraw()
        {
            try
            {
                string jsonString = JsonConvert.SerializeObject(new Sum
                {
                    Cashier = _context.Data.User,
                    SumValue = string.Format("{0:0.00}", Math.Abs(_context.Data.SumMoneyInOut))
                });
                string content;
                if (!SendRequest(jsonString, out content, WITHDRAW))
                {
                    return false;
                }
                var response = JsonConvert.DeserializeObject<BaseResponse>(content);
                if ((ErrorFP)response.ResultCode != ErrorFP.Success)
                {
                    _context.Data.Response =
                        AppLogs.MessageLog(
                              $"{_context.Device.Name}. Не удалось выполнить изъятие. Ответ устройства: {response.MessageDetail}",
                              ELogStatus.Error, isOpenMsgBox);
                    return false;
                }
                _context.Data.ReceiptNumber = ConvertString.ToInt(response.NumberCheck);
                _context.Data.SignUTM = response.UID;
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [SmartX.CreateWithdraw]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Takes an X report, which leaves the shift open. The success bookkeeping is the same as
        /// in CloseShift: totals into Receipts, then check number and UID. ReportX does not call
        /// OpenShift first, so with no open shift the device answers 400 and this method fails with
        /// a shift-closed message.
        /// </summary>
        private bool GetReportX()
        {
            try
            {
                string jsonString = JsonConvert.SerializeObject(new BaseRequest()
                {
                    Cashier = _context.Data.User                    
                });
                string content;
                if (!SendRequest(jsonString, out content, X_REPORT))
                {
                    return false;
                }
                var response = JsonConvert.DeserializeObject<ReportResponse>(content);
                switch ((ErrorFP)response.ResultCode)
                {
                    case ErrorFP.Success:
                        break;
                    case ErrorFP.OpenShiftRequired:
                        _context.Data.Response =
                            AppLogs.MessageLog($"{_context.Device.Name}. Смена уже закрыта. Снятие отчета невозможно.", ELogStatus.Error, isOpenMsgBox);
                        return false;
                    default:
                        _context.Data.Response =
                            AppLogs.MessageLog(
                                $"{_context.Device.Name}. Не удалось снять X отчёт. Ответ устройства: {response.MessageDetail}",
                                ELogStatus.Error, isOpenMsgBox);
                        return false;
                }
                PreparingReceiptReport(response);
                _context.Data.ReceiptNumber = ConvertString.ToInt(response.NumberCheck);
                _context.Data.SignUTM = response.Uid;
                AppLogs.MessageLog($"{_context.Device.Name}. Получены данные по X отчёту.\n{content}", ELogStatus.Information);

                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(Translate.GetString("ErrorDeviceUnidentified"), _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                AppLogs.MessageLog(ex, "Method [SoftKassa.GetReportX]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Returns true without a request when ClientAddress is blank or lacks "@", so a missing
        /// address is not an error. It reads ReceiptNumber, so it must run after the sale or refund
        /// has stored the new check number. The device ResultCode is not checked, and any exception
        /// becomes false.
        /// </summary>
        private bool SendEmail()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(_context.Data.ClientAddress) || !_context.Data.ClientAddress.Contains("@"))
                    return true;
                string jsonString = JsonConvert.SerializeObject(new SendEmail
                {
                    ChequeNumber = _context.Data.ReceiptNumber,
                    Emails = new[] { _context.Data.ClientAddress }
                });
                string content;
                if (!SendRequest(jsonString, out content, SEND_EMAIL))
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true before building any request when PrintItems is empty, even though
        /// Connection and OpenShift have already run. Each printable item becomes one SaleItem. The
        /// price has two decimals and the quantity three, so a quantity of 1.5 becomes "1.500" in
        /// the current culture.
        /// </summary>
        private bool CreateSale()
        {
            try
            {
                var body = new Sale()
                {
                    Cashier = _context.Data.User
                };
                if (_context.Data.opData.PrintItems.Count == 0)
                    return true;

                foreach (ReceiptPrintItem item in _context.Data.GetReceiptPrintItems(true))
                {
                    if (item.IsNotPrint)
                        continue;
                    // TryParse leaves code at 0 when the goods code is not numeric, so such items
                    // are sent with code "0". Leading zeros are lost: "000123" is sent as "123".
                    long code;
                    long.TryParse(item.Good.Code, out code);
                    var printItem = new SaleItem()
                    {
                        CodeNumber = code.ToString(),
                        NameTitle = _context.Device.PrintType == 2 ? "Товар_1" : item.PrintName,
                        Price = string.Format("{0:0.00}", item.PriceOut),
                        Amount = string.Format("{0:0.000}", item.Quantity),
                        TaxRate = GetVatGroup(item.VatGroupCode)
                    };
                    body.ItemList.Add(printItem);
                }
               
                // Only cash, POS terminal and certificate payments are mapped. Other pay types are
                // dropped from the request. Several payments of one type are added together.
                foreach (Payment_v2 payItem in _context.Data.opData.Payments)
                {
                    if (payItem.PaySum == 0)
                        continue;
                    switch ((ECodeTypePay)payItem.PayType)
                    {
                        case ECodeTypePay.Cash:
                            body.Cash += payItem.PaySum;
                            break;
                        case ECodeTypePay.Card:
                            body.Cashless += payItem.PaySum;
                            // One nonzero card payment is enough to mark the whole receipt as
                            // INTERNAL cashless.
                            body.PaymentMethod = CashlessType.INTERNAL;
                            break;
                        case ECodeTypePay.Certificate:
                            body.Certificate += payItem.PaySum;
                            break;
                    }
                }
                string jsonString = JsonConvert.SerializeObject(body);
                // The full request body is logged before sending.
                AppLogs.MessageLog(jsonString, ELogStatus.Information);
                if (!SendRequest(jsonString, out string content, SALE))
                {
                    return false;
                }
                var response = JsonConvert.DeserializeObject<BaseResponse>(content);
                switch ((ErrorFP)response.ResultCode)
                {
                    case ErrorFP.Success:
                        break;
                    // 412 means the shift has run past 24 hours; unlike the other refusals, this
                    // message is logged without the isOpenMsgBox argument.
                    case ErrorFP.ShiftOpenForMoreThan24Hours:
                        _context.Data.Response =
                            AppLogs.MessageLog($"{_context.Device.Name}. Смена превысила 24 часа. Снимите Z отчёт и повторите операцию.", ELogStatus.Error);
                        return false;                       
                    default:
                        AppLogs.MessageLog(content, ELogStatus.Information);
                        _context.Data.Response =
                            AppLogs.MessageLog(
                                $"{_context.Device.Name}. Не удалось завершить операцию продажа. Ответ устройства: {response.MessageDetail}",
                                ELogStatus.Error, isOpenMsgBox);
                        return false;
                }
                _context.Data.ReceiptNumber = ConvertString.ToInt(response.NumberCheck);
                _context.Data.SignUTM = response.UID;                
                AppLogs.MessageLog(
                    $"{_context.Device.Name}. Чек No:{_context.Data.ReceiptNumber} Успешно распечатан.", ELogStatus.Information);

                // The result is ignored: the receipt is already printed, so a failed mail send
                // does not fail the sale.
                SendEmail();
                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(Translate.GetString("ErrorDeviceUnidentified"), _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                AppLogs.MessageLog(ex, "Method [SmartX.CreateSale]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Refunds exactly one position. The count check runs before IsNotPrint filtering, so a
        /// hidden extra item also blocks the refund, and a single IsNotPrint item returns false
        /// without a message. Cash and card payments are mapped. A card refund also sends
        /// ReceiptNumberRefund as RRN, and any other pay type is dropped. Exceptions log under the
        /// CreateSale method label.
        /// </summary>
        private bool CreateMoneyBack()
        {
            try
            {
                var body = new MoneyBack()
                {
                    Cashier = _context.Data.User                    
                };
                
                if (_context.Data.opData.PrintItems.Count == 0)
                    return true;
                List<ReceiptPrintItem> ReceiptItems = _context.Data.GetReceiptPrintItems(true);
                // More than one item is refused with a message in Response, before any request
                // reaches the device.
                if (ReceiptItems.Count > 1)
                {
                    _context.Data.Response =
                            AppLogs.MessageLog($"{_context.Device.Name}. Данное устройство позволяет возвращать только одну позицию за раз.", ELogStatus.Information);
                    return false;
                }
                foreach (ReceiptPrintItem item in ReceiptItems)
                {
                    if (item.IsNotPrint)
                        return false;
                    long code;
                    long.TryParse(item.Good.Code, out code);
                    body.CodeNumber = code.ToString();
                    body.NameTitle = _context.Device.PrintType == 2 ? "Товар_1" : item.PrintName;
                    body.Price = string.Format("{0:0.00}", item.PriceOut);
                    body.Amount = string.Format("{0:0.000}", item.Quantity);
                    // After the count check the list has at most one item, so only the first is
                    // copied into the flat refund body.
                    break;
                }
                foreach (Payment_v2 payItem in _context.Data.opData.Payments)
                {
                    if (payItem.PaySum == 0)
                        continue;
                    switch ((ECodeTypePay)payItem.PayType)
                    {
                        case ECodeTypePay.Cash:
                            body.Cash += payItem.PaySum;
                            break;
                        case ECodeTypePay.Card:
                            body.PaymentMethod = CashlessType.INTERNAL;
                            body.Cashless += payItem.PaySum;
                            body.RRN = _context.Data.opData.ReceiptNumberRefund;
                            break;
                    }
                }
                string jsonString = JsonConvert.SerializeObject(body);
                if (!SendRequest(jsonString, out string content, MONEY_BACK))
                {
                    return false;
                }
                // Unlike CreateSale, the body is logged only after the transport succeeded.
                AppLogs.MessageLog(jsonString, ELogStatus.Information);
                var response = JsonConvert.DeserializeObject<BaseResponse>(content);
                switch ((ErrorFP)response.ResultCode)
                {
                    case ErrorFP.Success:
                        break;
                    case ErrorFP.ShiftOpenForMoreThan24Hours:
                        _context.Data.Response =
                            AppLogs.MessageLog($"{_context.Device.Name}. Смена превысила 24 часа. Снимите Z отчёт и повторите операцию.", ELogStatus.Error);
                        return false;
                    default:
                        _context.Data.Response =
                            AppLogs.MessageLog(
                                $"{_context.Device.Name}. Не удалось завершить операцию возврат. Ответ устройства: {response.MessageDetail}",
                                ELogStatus.Error, isOpenMsgBox);
                        return false;
                }
                _context.Data.ReceiptNumber = ConvertString.ToInt(response.NumberCheck);
                _context.Data.SignUTM = response.UID;
                AppLogs.MessageLog(
                    $"{_context.Device.Name}. Чек No:{_context.Data.ReceiptNumber} Успешно распечатан.", ELogStatus.Information);
                SendEmail();
                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(Translate.GetString("ErrorDeviceUnidentified"), _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                AppLogs.MessageLog(ex, "Method [SmartX.CreateSale]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Authenticates, makes sure a shift is open, then uses the sign of SumMoneyInOut: above
        /// zero it deposits, zero or below it withdraws. The success message shows the signed sum,
        /// so a withdrawal of -200 is reported as -200.00.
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
            if (_context.Data.SumMoneyInOut > 0) // Внесение
            {
                AppLogs.MessageLog($"{_context.Device.Name}. Начата операция внесение", ELogStatus.Information);
                if (!CreateDeposit())
                {
                    return false;
                }
                AppLogs.MessageLog(
                    $"{_context.Device.Name}. Операция внесения на сумму {_context.Data.SumMoneyInOut:0.00} выполнена успешно.",
                    ELogStatus.Information, isOpenMsgBox);
            }
            else
            {
                AppLogs.MessageLog($"{_context.Device.Name}. Начата операция изъятие", ELogStatus.Information);
                if (!CreateWithdraw())
                {
                    return false;
                }
                AppLogs.MessageLog(
                    $"{_context.Device.Name}. Операция изъятия на сумму {_context.Data.SumMoneyInOut:0.00} выполнена успешно.",
                    ELogStatus.Information, isOpenMsgBox);
            }
            return true;
        }

        /// <summary>
        /// Only Z and X reports are handled; any other receipt type returns false without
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

        private bool ReportX()
        {
            if (!Connection())
            {
                return false;
            }
            return GetReportX();
        }

        private bool ReportZ()
        {
            if (!Connection())
            {
                return false;
            }
            // First tries to close with BankShiftRequired true. If that fails for any reason,
            // including a transport error or an already closed shift, it retries once with false.
            // The second attempt's messages overwrite Response.
            return CloseShift() || CloseShift(false);
        }

        /// <summary>
        /// Service print types go to the non-fiscal path. Otherwise OperType Sale prints a sale,
        /// and every other operation type is sent as a refund.
        /// </summary>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            if (ePrintTypeCode == EPrintTypeCode.Service)
                return Service();

            if (_context.Data.opData.OperType == ECodeOperationType.Sale)
                return Sale();

            return RefundSale();
        }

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
            if (!CreateSale())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// No OpenShift here: the non-fiscal receipt is printed without checking shift state.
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

        private bool RefundSale()
        {
            if (!Connection())
            {
                return false;
            }
            if (!OpenShift())
            {
                return false;
            }            
            return CreateMoneyBack();
        }

        /// <summary>
        /// Sets content to empty first, so the out parameter is assigned on every path, including
        /// exceptions. It posts the JSON body with the intent header. HTTP 200, 201 and 400 pass
        /// the body back so callers can read ResultCode from it. Status 0 is what RestSharp reports
        /// when no HTTP response arrived, and it is logged as a lost connection. Any other status
        /// fails with the body logged.
        /// </summary>
        private bool SendRequest(string jsonToSend, out string content, string intentOperationType)
        {
            content = string.Empty;
            try
            {
                var request = new RestRequest(EntryPoint, Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("INTENT_OPERATION_TYPE", intentOperationType);
                // The token goes out on every request except AUTH itself, and only once a token
                // has been obtained.
                if (!string.IsNullOrWhiteSpace(token) && !intentOperationType.Equals(AUTH))
                {
                    request.AddHeader("Auth-token", token);
                }
                request.AddParameter("application/json", jsonToSend, ParameterType.RequestBody);
                request.RequestFormat = DataFormat.Json;
                var response = client.Execute(request);
                if (response == null)
                {
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Невозможно продолжить работу с устройством.", ELogStatus.Error, isOpenMsgBox);
                    AppLogs.MessageLog(string.Format("{0}. Ответ от устройства: {1}",
                        _context.Device.Name, response.StatusCode), ELogStatus.Error);
                    return false;
                }
                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:                    
                    case HttpStatusCode.Created:
                    // 400 is accepted here because the device's business results, such as 406 for
                    // an already open shift, are decided by the ResultCode in the body.
                    case HttpStatusCode.BadRequest:
                        break;
                    case 0:
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Нет соединения с устройством.", ELogStatus.Error, isOpenMsgBox);
                        AppLogs.MessageLog(response.Content, ELogStatus.Information);
                        AppLogs.MessageLog(string.Format("{0}. Ответ от устройства: {1}",
                            _context.Device.Name, response.StatusCode), ELogStatus.Error);
                        return false;
                    default:
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Невозможно продолжить работу с устройством.", ELogStatus.Error, isOpenMsgBox);
                        AppLogs.MessageLog(string.Format("{0}. Ответ от устройства: {1}\n{2}",
                            _context.Device.Name, response.StatusCode, response.Content), ELogStatus.Error);
                        return false;
                }
                content = response.Content; 
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [SmartX.SendRequest]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Parses six shift totals from strings after ConvertString.ChangeSeparator. A failed parse
        /// leaves that total at 0, so a malformed field reads as zero rather than raising. The
        /// whole Receipts object is replaced. The sale breakdown holds the cash and cashless totals
        /// plus a zero entry. The refund breakdown is all zeros, and only TotalRefund carries a
        /// value.
        /// </summary>
        private void PreparingReceiptReport(ReportResponse response)
        {
            decimal.TryParse(ConvertString.ChangeSeparator(response.SumSalePaymentsPerShift), out decimal totalSaleSum);
            decimal.TryParse(ConvertString.ChangeSeparator(response.SumDepositPerShift), out decimal totalMoneyInSum);
            decimal.TryParse(ConvertString.ChangeSeparator(response.SumWithdrawPerShift), out decimal totalMoneyOutSum);
            decimal.TryParse(ConvertString.ChangeSeparator(response.SumSaleCashPerShift), out decimal totalSaleCash);
            decimal.TryParse(ConvertString.ChangeSeparator(response.SumSaleCashlessPerShift), out decimal totalSaleCashless);
            decimal.TryParse(ConvertString.ChangeSeparator(response.SumMoneyBackPerShift), out decimal totalRefundSum);

            _context.Data.Receipts = new Receipts()
            {
                TotalSale = totalSaleSum,
                TotalMoneyIn = totalMoneyInSum,
                TotalMoneyOut = totalMoneyOutSum,
                TotalSalePayments = new List<Payment_v2>
                {
                    new Payment_v2 {PaySum = totalSaleCash, PayType = 1},
                    new Payment_v2 {PaySum = totalSaleCashless, PayType = 3},
                    new Payment_v2 {PaySum = 0, PayType = 0},
                },
                TotalRefund = totalRefundSum,
                TotalRefundPayments = new List<Payment_v2>
                {
                    new Payment_v2 {PaySum = 0, PayType = 1},
                    new Payment_v2 {PaySum = 0, PayType = 3},
                    new Payment_v2 {PaySum = 0, PayType = 0},
                }
            };
        }

        /// <summary>
        /// VAT group codes 1, 2 and 5 map to Tax20, Tax10 and Tax25. Codes 3 and 4, and any other
        /// value including 0 or negatives, map to Tax0. Placing default first does not change C#
        /// switch matching.
        /// </summary>
        private TaxRate GetVatGroup(int vatGroupCode)
        {
            switch (vatGroupCode)
            {
                default:
                    return TaxRate.Tax0;
                case 1:
                    return TaxRate.Tax20;
                case 2:
                    return TaxRate.Tax10;
                case 3:
                    return TaxRate.Tax0;
                case 4:
                    return TaxRate.Tax0;
                case 5:
                    return TaxRate.Tax25;
            }
        }

        /// <summary>
        /// Only forwards to the base class; the static token outlives the instance and is reused by
        /// the next SmartX.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
