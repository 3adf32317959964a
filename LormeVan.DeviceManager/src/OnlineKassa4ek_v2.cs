/*
 * Drives a fiscal cash register over a local HTTP JSON API through RestSharp, turning the shared
 * fiscal-printer context into requests and writing results back into it. The public entry points
 * Print, PrintReport and MoneyInOut first ping the device and then call a step-specific builder.
 * Sales and refunds also open a shift before the receipt is sent. Every network call goes through
 * SendRequest, which returns true only for HTTP 200 or 201 and keeps the response body for success
 * and 400, so callers can read either the result or the device error code. Document number and
 * unique code are written into _context.Data, while failures are logged and their text is stored
 * in _context.Data.Response.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Kassa4ek_v2;
using LormeVan.Resources;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Implements FiscalPrintBase for this device. One instance holds one RestClient bound to the
    /// configured address, so every request made during its lifetime goes to that host.
    /// </summary>
    public class OnlineKassa4ek_v2 : FiscalPrintBase
    {
        private readonly RestClient client;
        /// <summary>
        /// Captured once at construction and passed to the error-reporting MessageLog calls, so
        /// later changes to Response do not change how this instance reports errors.
        /// </summary>
        private readonly bool isOpenMsgBox;
        /// <summary>
        /// Sent only with the shift-opening request in OpenShift.
        /// </summary>
        private const string _SoftwareCode = "zEvui";

        public OnlineKassa4ek_v2(IFiscalPrinterContext context)
            : base(context)
        {
            //Если Response пуст, то демонстрируем ошибки через MessageBox.
            isOpenMsgBox = string.IsNullOrEmpty(_context.Data.Response);
            string endpoint;

            //Если адрес не указан, то подставляем значение по умолчанию
            endpoint = string.IsNullOrEmpty(_context.Device.Address) ? "127.0.0.1:18081" : _context.Device.Address;
            // The base URL is fixed for the life of the instance, so a changed device address
            // needs a new instance.
            client = new RestClient("http://" + endpoint);
        }

        /// <summary>
        /// Liveness check: a GET on ping with no body, because SendRequest adds no body when the
        /// JSON is empty. It is true only on HTTP 200 or 201, and on failure SendRequest has
        /// already set Response.
        /// </summary>
        private bool Connection()
        {
            string responceContent;
            return SendRequest(string.Empty, "ping", out responceContent);
        }

        /// <summary>
        /// Service prints succeed at once without contacting the device. Any operation type other
        /// than Sale, not only a refund, is sent as a refund.
        /// </summary>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            if (ePrintTypeCode == EPrintTypeCode.Service)
            {
                return true;
            }

            if (_context.Data.opData.OperType == ECodeOperationType.Sale)
            {
                return SaleOrRefund();
            }
            else
            {
                return Refund();
            }
        }


        /// <summary>
        /// A Z report closes the shift through CloseShift, while an X report only reads totals. Any
        /// other receipt type returns false without contacting the device.
        /// </summary>
        public override bool PrintReport(EReceiptType receiptType)
        {
            bool result;
            switch (receiptType)
            {
                case EReceiptType.ReportZ:
                    result = ReportZ();
                    break;
                case EReceiptType.ReportX:
                    result = ReportX();
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }
        /// <summary>
        /// Order matters here: ping, then open the shift, then send the receipt. The first failing
        /// step stops the chain, and its message is already in Response. This method produces only
        /// the sale receipt, through CreateDoc.
        /// </summary>
        private bool SaleOrRefund()
        {
            if (!Connection())
            {
                return false;
            }

            //Смена должна быть открыта, чтобы работал запрос печати чека.
            if (!OpenShift())
            {
                return false;
            }

            return CreateDoc();
        }
        /// <summary>
        /// Runs the same sequence as SaleOrRefund but ends in CreateDocRefund, which posts to the
        /// refund entry point.
        /// </summary>
        private bool Refund()
        {
            if (!Connection())
            {
                return false;
            }

            //Смена должна быть открыта, чтобы работал запрос печати чека.
            if (!OpenShift())
            {
                return false;
            }

            return CreateDocRefund();
        }

        /// <summary>
        /// Builds a ReceiptRequest from the context, posts it to receipt and, on success, stores
        /// the returned document number and unique code. A fresh GUID identifies each call, so a
        /// retry after a failure is sent as a new request. Any exception is caught, logged and
        /// turned into false with a generic device message.
        /// </summary>
        private bool CreateDoc()
        {
            try
            {
                var number = Guid.NewGuid();

                //Создаем запрос на печать чека и заполняем необходимыми полями.
                var checkRequest = new ReceiptRequest(number.ToString());
                // No items means there is nothing to fiscalize, so this returns true without
                // sending anything, although the ping and the shift opening have already run.
                if (_context.Data.opData.PrintItems.Count == 0)
                {
                    return true;
                }

                // Only an address containing @ is treated as an e-mail for the electronic copy;
                // any other value is ignored.
                if (!string.IsNullOrWhiteSpace(_context.Data.ClientAddress) && _context.Data.ClientAddress.Contains("@"))
                {
                    checkRequest.SendEmail = _context.Data.ClientAddress;
                }

                // The header is filled before the positions and the footer after the payments.
                // Both come from the template and are skipped when no template is set.
                PrintString(checkRequest, EPartTemplate.Header);

                // GetReceiptPrintItems(true) supplies the lines, and items flagged IsNotPrint are
                // left out of the fiscal document.
                foreach (var item in _context.Data.GetReceiptPrintItems(true))
                {
                    if (item.IsNotPrint)
                        continue;


                    // All numbers are sent as strings: F2 for money and F3 for quantity, with any
                    // comma replaced by a dot, so 12,5 formatted in a comma culture becomes
                    // "12.50". Amount is price times quantity, for example 12.50 × 2 gives
                    // "25.00".
                    var pos = new Position()
                    {
                        Name = item.PrintName,
                        AmountUnit = item.PriceOut.ToString("F2").Replace(",", "."), //Чек выводит в поле цена сумму за все количество товара.
                        Count = item.Quantity.ToString("F3").Replace(",", "."),
                        Tax = PreparingTax(item),
                        Amount = (item.PriceOut * item.Quantity).ToString("F2").Replace(",", "."), //У товара цена умножаем на кол-во
                        ChangePercent = 0.ToString("F3").Replace(",", ".")
                    };

                    //GS1
                    if (item.ItemMark != null)
                    {
                        // Marking codes go to UkzCode and any other mark type goes to SiCode. GTIN
                        // and Tag = 1 are set in both cases.
                        if (item.ItemMark.MarkCodeType == EMarkCodeType.Marking)
                        {
                            pos.UkzCode = item.ItemMark.Value;
                        }
                        else
                        {
                            pos.SiCode = item.ItemMark.Value;
                        }
                        pos.GTIN = item.ItemMark.GTIN.ToString();
                        pos.Tag = 1; 
                    }


                    checkRequest.Positions.Add(pos);
                }

                // Zero payments are skipped. A later payment of the same type overwrites the field
                // set by an earlier one.
                foreach (var pay in _context.Data.opData.Payments)
                {
                    if (pay.PaySum == decimal.Zero)
                        continue;

                    switch ((ECodeTypePay)pay.PayType)
                    {
                        case ECodeTypePay.Cash:
                            // Cash is split into tendered and kept amounts. A PaySum of 1000 with
                            // a RestSum of 150 gives DepositAmount "1000.00", Change "150.00" and
                            // CashAmount "850.00".
                            checkRequest.CashAmount = (pay.PaySum - _context.Data.opData.RestSum).ToString("F2").Replace(',', '.');
                            checkRequest.DepositAmount = pay.PaySum.ToString("F2").Replace(',', '.');
                            checkRequest.Change = _context.Data.opData.RestSum.ToString("F2").Replace(',', '.');
                            break;
                        case ECodeTypePay.Card:
                            checkRequest.CardAmount = pay.PaySum.ToString("F2").Replace(',', '.');
                            break;
                        case ECodeTypePay.Other:
                            checkRequest.AnotherAmount = pay.PaySum.ToString("F2").Replace(',', '.');
                            break;
                    }
                }


                PrintString(checkRequest, EPartTemplate.Footer);

                //Сериализуем объект в строку.

                string jsonToSend = JsonConvert.SerializeObject(checkRequest);
                string content;

                //Передаем строку с запросом серверу и разбираем ответ.
                if (!SendRequest(jsonToSend, "receipt", out content, Method.POST))
                {
                    var checkResponce = JsonConvert.DeserializeObject<BaseResponse>(content);
                    if (checkResponce == null)
                    {
                        return false;
                    }

                    // Known device codes get specific text, and any other code shows the raw code
                    // and message. The resulting text is kept in Response for the caller.
                    switch (checkResponce.ErrorCode)
                    {
                        //Касса: Недостаточно наличных.
                        case "243":
                            _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Недостаточно наличных в кассе, сделайте внесение и повторите операцию.", ELogStatus.Warning, isOpenMsgBox);
                            break;

                        //Действие прервано пользователем на устройстве или истекло время ожидания.
                        case "553":
                            _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Операция прервана пользователем на устройстве или истекло время ожидания.", ELogStatus.Warning, isOpenMsgBox);
                            break;

                        default:
                            _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Невозможно продолжить работу с устройством. Ответ от устройства: " + checkResponce.ErrorCode + "(" + checkResponce.ErrorMessage + ")", ELogStatus.Warning, isOpenMsgBox);
                            break;
                    }

                    return false;
                }

                // Reached only on HTTP 200 or 201. DocumentNumber becomes the receipt number and
                // UniqueCode is stored as SignUTM.
                var response = JsonConvert.DeserializeObject<CommonResponse>(content);
                _context.Data.ReceiptNumber = response.DocumentNumber;
                _context.Data.SignUTM = response.UniqueCode;
                AppLogs.MessageLog(string.Format("{0}. Чек No:{1} Успешно распечатан.", _context.Device.Name, _context.Data.ReceiptNumber));

                return true;
            }
            catch (Exception e)
            {
                // Any exception ends here, including a failure to parse the success body, with a
                // generic localized message and false.
                _context.Data.Response = AppLogs.MessageLog(string.Format(Translate.GetString("ErrorDeviceUnidentified"), _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                AppLogs.MessageLog(e, "Method [OnlineKassa4ek_v2.CreateDoc]");
            }
            return false;
        }
        /// <summary>
        /// Mirrors CreateDoc for the refund entry point. It adds a total Amount computed from the
        /// positions and the card transaction number. A cash refund sets CashAmount and Change but
        /// no DepositAmount.
        /// </summary>
        private bool CreateDocRefund()
        {
            try
            {
                var number = Guid.NewGuid();

                //Создаем запрос на печать чека и заполняем необходимыми полями.
                var checkRequest = new RefundRequest(number.ToString());
                if (_context.Data.opData.PrintItems.Count == 0)
                {
                    return true;
                }

                if (!string.IsNullOrWhiteSpace(_context.Data.ClientAddress) && _context.Data.ClientAddress.Contains("@"))
                {
                    checkRequest.SendEmail = _context.Data.ClientAddress;
                }

                // A RefundRequest is passed where PrintString takes a ReceiptRequest, so header
                // and footer handling is shared with the sale path.
                PrintString(checkRequest, EPartTemplate.Header);

                foreach (var item in _context.Data.GetReceiptPrintItems(true))
                {
                    if (item.IsNotPrint)
                        continue;


                    var pos = new Position()
                    {
                        Name = item.PrintName,
                        AmountUnit = item.PriceOut.ToString("F2").Replace(",", "."), //Чек выводит в поле цена сумму за все количество товара.
                        Count = item.Quantity.ToString("F3").Replace(",", "."),
                        Tax = PreparingTax(item),
                        Amount = (item.PriceOut * item.Quantity).ToString("F2").Replace(",", "."), //У товара цена умножаем на кол-во
                        ChangePercent = 0.ToString("F3").Replace(",", ".")
                    };

                    //GS1
                    if (item.ItemMark != null)
                    {
                        if (item.ItemMark.MarkCodeType == EMarkCodeType.Marking)
                        {
                            pos.UkzCode = item.ItemMark.Value;
                        }
                        else
                        {
                            pos.SiCode = item.ItemMark.Value;
                        }
                        pos.GTIN = item.ItemMark.GTIN.ToString();
                        pos.Tag = 1; 
                    }


                    checkRequest.Positions.Add(pos);
                }

                //Cумма по товарам допускает расхождение на 0.01 рублей.
                checkRequest.Amount = checkRequest.Positions.Sum(x => { return x.Amount.ToDecimal(); }).ToString("F2").Replace(",", ".");

                foreach (var pay in _context.Data.opData.Payments)
                {
                    if (pay.PaySum == decimal.Zero)
                        continue;

                    switch ((ECodeTypePay)pay.PayType)
                    {
                        case ECodeTypePay.Cash:
                            checkRequest.CashAmount = (pay.PaySum - _context.Data.opData.RestSum).ToString("F2").Replace(',', '.');
                            checkRequest.Change = _context.Data.opData.RestSum.ToString("F2").Replace(',', '.');
                            break;
                        case ECodeTypePay.Card:
                            // Card refunds carry the transaction number from the operation data;
                            // it is set once for each non-zero card payment.
                            checkRequest.TransactionRrn = _context.Data.opData.TransactionNumber.ToString();
                            checkRequest.CardAmount = pay.PaySum.ToString("F2").Replace(',', '.');
                            break;
                        case ECodeTypePay.Other:
                            checkRequest.AnotherAmount = pay.PaySum.ToString("F2").Replace(',', '.');
                            break;
                    }
                }

                PrintString(checkRequest, EPartTemplate.Footer);

                //Сериализуем объект в строку.
                string jsonToSend = JsonConvert.SerializeObject(checkRequest);
                string content;

                //Передаем строку с запросом серверу и разбираем ответ.
                if (!SendRequest(jsonToSend, "refund", out content, Method.POST))
                {
                    var checkResponce = JsonConvert.DeserializeObject<BaseResponse>(content);
                    if (checkResponce == null)
                    {
                        return false;
                    }

                    switch (checkResponce.ErrorCode)
                    {
                        //Касса: Недостаточно наличных.
                        case "243":
                            _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Недостаточно наличных в кассе, сделайте внесение и повторите операцию.", ELogStatus.Warning, isOpenMsgBox);
                            break;

                        //Действие прервано пользователем на устройстве или истекло время ожидания.
                        case "553":
                            _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Операция прервана пользователем на устройстве или истекло время ожидания.", ELogStatus.Warning, isOpenMsgBox);
                            break;

                        default:
                            _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Невозможно продолжить работу с устройством. Ответ от устройства: " + checkResponce.ErrorCode + "(" + checkResponce.ErrorMessage + ")", ELogStatus.Warning, isOpenMsgBox);
                            break;
                    }

                    return false;
                }

                var response = JsonConvert.DeserializeObject<CommonResponse>(content);
                _context.Data.ReceiptNumber = response.DocumentNumber;
                _context.Data.SignUTM = response.UniqueCode;
                AppLogs.MessageLog(string.Format("{0}. Чек No:{1} Успешно распечатан.", _context.Device.Name, _context.Data.ReceiptNumber));

                return true;
            }
            catch (Exception e)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(Translate.GetString("ErrorDeviceUnidentified"), _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                AppLogs.MessageLog(e, "Method [OnlineKassa4ek_v2.CreateDoc]");
            }
            return false;
        }

        /// <summary>
        /// Печать строки.
        /// </summary>
        /// <param name="templateRow"></param>
        /// <returns></returns>
        private string SetStyleText(TemplateRow templateRow)
        {
            // Resolves the template line against the current data through Scripts.GetDataRow. The
            // visual effect it reports is discarded, so only the text is sent.
            VisualEffect visualAtributes;
            return Scripts.GetDataRow(templateRow.Line, _context.Data, out visualAtributes);
        }
        /// <summary>
        /// Печатает строку
        /// </summary>
        /// <param name="checkRequest">Запрос чека.</param>
        /// <param name="ePart">Часть документа.</param>
        private void PrintString(ReceiptRequest checkRequest, EPartTemplate ePart)
        {
            // With no template or no request, Header and Footer are left untouched.
            if (_context.Template == null)
                return;

            if (checkRequest == null)
                return;

            var template = new List<string>();

            switch (ePart)
            {
                //Header
                case EPartTemplate.Header:
                    #region [.Печать шапки чека.]
                    // Each template row becomes one text line. An empty row list leaves Header
                    // unset rather than sending an empty array.
                    foreach (var item in _context.Template.Header.ToArray())
                    {
                        template.Add(SetStyleText(item));
                    }

                    if (template.Count > 0)
                    {
                        //Фискализация закрытого чека не поддерживается.
                        checkRequest.Header = template.ToArray();
                    }
                    #endregion
                    break;

                //Footer
                case EPartTemplate.Footer:
                    #region [.Печать подвала чека.]
                    // The footer follows the same rule, and it is filled after the payments are
                    // set.
                    foreach (var item in _context.Template.Footer.ToArray())
                    {
                        template.Add(SetStyleText(item));
                    }

                    if (template.Count > 0)
                    {
                        checkRequest.Footer = template.ToArray();
                    }
                    #endregion
                    break;

            }
        }

        /// <summary>
        /// The sign of SumMoneyInOut picks the operation: positive is a deposit, and zero or
        /// negative is a withdrawal, so -500 withdraws "500.00". Success messages are logged with
        /// the message-box flag, while failures leave their text in Response.
        /// </summary>
        public override bool MoneyInOut()
        {
            if (!Connection())
            {
                return false;
            }

            if (_context.Data.SumMoneyInOut > decimal.Zero)
            {
                AppLogs.MessageLog(_context.Device.Name + ". Начата операция внесение");
                if (!CreateDeposit())
                {
                    return false;
                }
                AppLogs.MessageLog(string.Format("{0}. Операция внесения на сумму {1:0.00} выполнена успешно.", _context.Device.Name, _context.Data.SumMoneyInOut),
                    ELogStatus.Information, isOpenMsgBox);
            }
            else
            {
                AppLogs.MessageLog(_context.Device.Name + ". Начата операция изъятие");

                if (!CreateWithdraw())
                {
                    return false;
                }
                AppLogs.MessageLog(string.Format("{0}. Операция изъятия на сумму {1:0.00} выполнена успешно.", _context.Device.Name, _context.Data.SumMoneyInOut),
                    ELogStatus.Information, isOpenMsgBox);
            }



            return true;
        }

        /// <summary>
        /// Posts the absolute amount with a fresh GUID and, on success, stores the document number
        /// and unique code as a receipt does. Exceptions are only logged, so Response is not
        /// updated on that path.
        /// </summary>
        private bool CreateDeposit()
        {
            try
            {
                var request = new DepositRequest(Guid.NewGuid().ToString())
                {
                    Amount = Math.Abs(_context.Data.SumMoneyInOut).ToString("F2").Replace(",", ".")
                };

                string jsonToSend = JsonConvert.SerializeObject(request);
                string content;
                if (!SendRequest(jsonToSend, "deposit ", out content, Method.POST))
                {
                    // Every device error code gets the same generic message here.
                    var response = JsonConvert.DeserializeObject<CommonResponse>(content);
                    if (response == null)
                    {
                        return false;
                    }
                    switch (response.ErrorCode)
                    {
                        default:
                            _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Невозможно продолжить работу с устройством. Ответ от устройства: " + response.ErrorCode + "(" + response.ErrorMessage + ")", ELogStatus.Warning, isOpenMsgBox);
                            break;
                    }
                    return false;
                }

                var output = JsonConvert.DeserializeObject<CommonResponse>(content);
                _context.Data.ReceiptNumber = output.DocumentNumber;
                _context.Data.SignUTM = output.UniqueCode;
                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [OnlineKassa4ek_v2.CreateDeposit]");
                return false;
            }
        }

        /// <summary>
        /// Uses the same request shape and flow as CreateDeposit, sent to the withdraw entry point.
        /// </summary>
        private bool CreateWithdraw()
        {
            try
            {
                var request = new DepositRequest(Guid.NewGuid().ToString())
                {
                    Amount = Math.Abs(_context.Data.SumMoneyInOut).ToString("F2").Replace(",", ".")
                };

                string jsonToSend = JsonConvert.SerializeObject(request);
                string content;
                if (!SendRequest(jsonToSend, "withdraw ", out content, Method.POST))
                {
                    var response = JsonConvert.DeserializeObject<CommonResponse>(content);
                    if (response == null)
                    {
                        return false;
                    }

                    // Device code 500 in the body is reported as not enough cash for the payout;
                    // any other code shows the raw code and message.
                    if (response.ErrorCode == "500")
                    {
                        _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Недостаточно наличных в кассе для выплаты!", ELogStatus.Warning, isOpenMsgBox);
                    }
                    else
                    {
                        _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Невозможно продолжить работу с устройством. Ответ от устройства: " + response.ErrorCode + "(" + response.ErrorMessage + ")", ELogStatus.Warning, isOpenMsgBox);
                    }

                    return false;
                }

                var output = JsonConvert.DeserializeObject<CommonResponse>(content);
                _context.Data.ReceiptNumber = output.DocumentNumber;
                _context.Data.SignUTM = output.UniqueCode;
                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [OnlineKassa4ek_v2 . CreateDeposit]");
                return false;
            }
        }

        /// <summary>
        /// Pings first, then fetches the X report data and copies it into Receipts.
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
        /// Pings first; the Z report is produced by closing the shift.
        /// </summary>
        private bool ReportZ()
        {
            if (!Connection())
            {
                return false;
            }
            return CloseShift();
        }

        /// <summary>
        /// Posts an empty BaseRequest to xReport, fills _context.Data.Receipts from the first
        /// report part and stores the document number. Unlike CloseShift it does not set SignUTM.
        /// The raw response body is logged on success.
        /// </summary>
        private bool GetReportX()
        {
            try
            {
                //Сериализуем объект в строку.
                var requestX = new BaseRequest();
                string jsonToSend = JsonConvert.SerializeObject(requestX);
                string content;

                //Передаем строку с запросом серверу и разбираем ответ.
                if (!SendRequest(jsonToSend, "xReport", out content, Method.POST))
                {
                    var checkResponce = JsonConvert.DeserializeObject<ReportResponse>(content);
                    if (checkResponce == null)
                    {
                        return false;
                    }

                    switch (checkResponce.ErrorCode)
                    {
                        default:
                            _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Невозможно продолжить работу с устройством. Ответ от устройства: " + checkResponce.ErrorCode + "(" + checkResponce.ErrorMessage + ")", ELogStatus.Warning, isOpenMsgBox);
                            break;
                    }

                    return false;
                }

                var response = JsonConvert.DeserializeObject<ReportResponse>(content);
                PreparingReceiptReport(response);

                _context.Data.ReceiptNumber = response.DocumentNumber;

                AppLogs.MessageLog(_context.Device.Name + ". Получены данные по X отчёту.\n" + content);
                return true;
            }
            catch (Exception e)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(Translate.GetString("ErrorDeviceUnidentified"), _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                AppLogs.MessageLog(e, "Method [OnlineKassa4ek_v2.ReportX]");
            }
            return false;
        }
        /// <summary>
        /// Posts to zreport. Code 215 means the shift is already closed; it is reported at
        /// information level with a localized text and still returns false.
        /// </summary>
        private bool CloseShift()
        {
            try
            {
                AppLogs.MessageLog(_context.Device.Name + ". Начато закрытие смены");
                //Сериализуем объект в строку.
                var requestZ = new BaseRequest();
                string jsonToSend = JsonConvert.SerializeObject(requestZ);
                string content;

                //Передаем строку с запросом серверу и разбираем ответ.
                if (!SendRequest(jsonToSend, "zreport", out content, Method.POST))
                {
                    var checkResponce = JsonConvert.DeserializeObject<ReportResponse>(content);
                    if (checkResponce == null)
                    {
                        return false;
                    }

                    switch (checkResponce.ErrorCode)
                    {
                        case "215":
                            _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.СменаУжеЗакрытаПовторноеСнятиеZОтчетаНеВозможно, _context.Device.Name), ELogStatus.Information, isOpenMsgBox);
                            return false;
                        default:
                            _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Невозможно продолжить работу с устройством. Ответ от устройства: " + checkResponce.ErrorCode + "(" + checkResponce.ErrorMessage + ")", ELogStatus.Warning, isOpenMsgBox);
                            break;
                    }

                    return false;
                }

                var response = JsonConvert.DeserializeObject<ReportResponse>(content);
                PreparingReceiptReport(response);

                _context.Data.ReceiptNumber = response.DocumentNumber;
                _context.Data.SignUTM = response.UniqueCode;

                AppLogs.MessageLog(_context.Device.Name + ". Получены данные по Z отчёту.\n" + content);

                return true;
            }
            catch (Exception e)
            {
                _context.Data.Response = AppLogs.MessageLog(string.Format(Translate.GetString("ErrorDeviceUnidentified"), _context.Device.Name), ELogStatus.Warning, isOpenMsgBox);
                AppLogs.MessageLog(e, "Method [OnlineKassa4ek_v2.CloseShift]");
            }
            return false;
        }

        /// <summary>
        /// Maps the VAT group code to a rate and derives the VAT included in the unit price as
        /// price × rate / (100 + rate). For example, code 1 with price 120 gives 120 × 20 / 120 =
        /// "20.00". Code 4 and unknown codes return null, which leaves the position without a tax
        /// object.
        /// </summary>
        public Tax PreparingTax(ReceiptPrintItem printItem)
        {
            var tax = new Tax()
            {
                TaxCode = printItem.VatGroupCode.ToString()
            };

            switch (printItem.VatGroupCode)
            {
                case 1: tax.TaxPercent = "20.00"; break;
                case 2: tax.TaxPercent = "10.00"; break;
                case 3: tax.TaxPercent = "0.00"; break;
                case 4: return null;
                case 5: tax.TaxPercent = "25.00"; break;
                default: return null;
            }

            // TaxAmountUnit is based on the unit price, not the line amount, so quantity does not
            // affect it.
            var nds = tax.TaxPercent.ToDecimal();
            tax.TaxAmountUnit = (printItem.PriceOut * nds / (100 + nds)).ToString("F2").Replace(',', '.');
            return tax;
        }

        /// <summary>
        /// Copies totals from the first report part only. Parts must hold at least one element,
        /// otherwise the indexer throws and the caller's catch turns that into a failure. The
        /// refund payment breakdown is always filled with zeros, and the third payment entry uses
        /// PayType 0 for the other amounts.
        /// </summary>
        private void PreparingReceiptReport(ReportResponse response)
        {
            var part = response.Parts[0];
            _context.Data.Receipts = new Receipts()
            {
                TotalSale = part.Amount,
                TotalMoneyIn = part.DepositAmount,
                TotalMoneyOut = part.WithdrawAmount,
                TotalSalePayments = new List<Payment_v2>()
                {
                   new Payment_v2(){PaySum=part.CashAmount, PayType =(int)ECodeTypePay.Cash},
                   new Payment_v2(){PaySum=part.CardAmount, PayType =(int)ECodeTypePay.Card},
                   new Payment_v2(){PaySum=part.AnotherAmount, PayType =0}
                },
                TotalRefund = part.RefundsAmount,
                TotalRefundPayments = new List<Payment_v2>() {
                    new Payment_v2(){PaySum=decimal.Zero, PayType =(int)ECodeTypePay.Cash},
                    new Payment_v2(){PaySum=decimal.Zero, PayType =(int)ECodeTypePay.Card},
                    new Payment_v2(){PaySum=decimal.Zero, PayType =0} }
            };
        }

        /// <summary>
        /// Called before every receipt, so it must tolerate an already open shift: codes 14 and
        /// cashbox_already_opened count as success. It sends IsPrint = false together with the
        /// software code. Exceptions are logged, but Response is not set.
        /// </summary>
        private bool OpenShift()
        {
            try
            {
                AppLogs.MessageLog(_context.Device.Name + ". Начато открытие смены");
                //Сериализуем объект в строку.
                var requestZ = new BaseRequest() { IsPrint = false, SoftwareCode = _SoftwareCode };
                string jsonToSend = JsonConvert.SerializeObject(requestZ);
                string content;

                //Передаем строку с запросом серверу и разбираем ответ.
                if (!SendRequest(jsonToSend, "shift", out content, Method.POST))
                {
                    var checkResponce = JsonConvert.DeserializeObject<ReportResponse>(content);
                    if (checkResponce == null)
                    {
                        return false;
                    }

                    switch (checkResponce.ErrorCode)
                    {
                        case "14":
                        case "cashbox_already_opened":
                            return true;
                        default:
                            _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Невозможно продолжить работу с устройством. Ответ от устройства: " + checkResponce.ErrorCode + "(" + checkResponce.ErrorMessage + ")", ELogStatus.Warning, isOpenMsgBox);
                            break;
                    }

                    return false;
                }

                AppLogs.MessageLog(_context.Device.Name + ". Выполнено открытие смены");
                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [OnlineKassa4ek_v2.OpenShift]");
            }
            return false;
        }

        /// <summary>
        /// The single HTTP path for the class. It logs the JSON and the entry point, sends the
        /// request with JSON headers, and returns true only for 200 or 201, with the body in
        /// content. For 400 it returns false but keeps the body, so callers can read the device
        /// error. Status 0 and any other code set a message in Response and leave content empty.
        /// </summary>
        private bool SendRequest(string jsonToSend, string entryPoint, out string content, Method method = Method.GET)
        {
            content = string.Empty;

            AppLogs.MessageLog("Запрос JSON:\n" + jsonToSend);
            try
            {
                AppLogs.MessageLog(entryPoint);

                var request = new RestRequest(entryPoint, method);
                request.AddHeader("Connection", "keep-alive");
                request.AddHeader("Content-Type", "application/json; charset=utf-8");
                request.RequestFormat = DataFormat.Json;
                // Empty JSON, as sent by Connection, results in a request with no body.
                if (!string.IsNullOrWhiteSpace(jsonToSend))
                    request.AddParameter("application/json", jsonToSend, ParameterType.RequestBody);
                

                var responce = client.Execute(request);

                if (responce == null)
                {
                    _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Невозможно продолжить работу с устройством.", ELogStatus.Warning, isOpenMsgBox);
                    AppLogs.MessageLog(string.Format("{0}. Ответ от устройства: {1}", _context.Device.Name, responce.StatusCode), ELogStatus.Warning, false);
                    return false;
                }

                AppLogs.MessageLog(responce.StatusCode.ToString());
                switch (responce.StatusCode)
                {
                    //Действие успешно выполнено
                    case System.Net.HttpStatusCode.OK:
                    // Both 200 and 201 count as success for every entry point.
                    case System.Net.HttpStatusCode.Created:
                        content = responce.Content;
                        return true;
                    //Ошибка с данными запроса
                    case System.Net.HttpStatusCode.BadRequest:
                        content = responce.Content;
                        break;
                    //Устройство не отвечает
                    case 0:
                        // RestSharp reports status 0 when no HTTP response was received, for
                        // example when the device service is not listening.
                        _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Нет соединения с устройством.", ELogStatus.Warning, isOpenMsgBox);
                        AppLogs.MessageLog(string.Format("{0}. Ответ от устройства: {1}", _context.Device.Name, responce.StatusCode), ELogStatus.Warning, false);
                        break;

                    default:
                        _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Невозможно продолжить работу с устройством.", ELogStatus.Warning, isOpenMsgBox);
                        AppLogs.MessageLog(string.Format("{0}. Ответ от устройства: {1}\n{2}", _context.Device.Name, responce.StatusCode, responce.Content), ELogStatus.Warning, false);
                        break;
                }
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [OnlineKassa4ek_v2.SendRequest]");
            }
            return false;
        }

        /// <summary>
        /// Delegates to the base class only.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
