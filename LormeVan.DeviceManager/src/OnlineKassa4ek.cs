/*
 * Drives a fiscal cash register through a JSON HTTP API, implementing the FiscalPrintBase
 * operations for device info, receipts, cash deposit and withdrawal, and X and Z reports. Every
 * device call goes through SendRequest, which returns true only for HTTP 200 or 201 and passes the
 * reply body back through an out parameter. On HTTP 400 the body is passed back too, so callers
 * can parse an ErrorResponse from it. Public entry points usually ping the device first, then
 * build a request object, serialize it with Json.NET and copy the reply onto the shared context
 * data: ReceiptNumber, SignUTM, Receipts and the Response message. Failures are logged and
 * returned as false rather than thrown.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Kassa4ek;
using Item = LormeVan.DeviceManager.Kassa4ek.Item;
using LormeVan.DeviceManager.Models;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Holds one RestClient per instance, bound to the configured device address; all other state
    /// it reads or writes lives in the injected context.
    /// </summary>
    public class OnlineKassa4ek : FiscalPrintBase
    {
        /// <summary>
        /// Created once in the constructor with an http base URL; each SendRequest adds only the
        /// relative endpoint name to it.
        /// </summary>
        private readonly RestClient client;

        /// <summary>
        /// Fixed at construction: true when the context's Response text was empty at that moment.
        /// It is passed as the third argument of every user-facing AppLogs.MessageLog call, so
        /// later writes to Response do not change it.
        /// </summary>
        private readonly bool isOpenMsgBox;

        public OnlineKassa4ek(IFiscalPrinterContext context) : base(context)
        {
            this.isOpenMsgBox = string.IsNullOrEmpty(this._context.Data.Response);

            var clientAddress = string.IsNullOrEmpty(this._context.Device.Address)
              ? "127.0.0.1:18081"
              : this._context.Device.Address;

            this.client = new RestClient($"http://{clientAddress}");
        }

        /// <summary>
        /// Liveness check: a GET to the ping endpoint with no body. It is true only when the device
        /// answers 200 or 201, and the reply body is discarded.
        /// </summary>
        private bool Connection()
        {
            return SendRequest(string.Empty, "ping", out var _);
        }

        /// <summary>
        /// Returns a FiscalPrintInfo whose fields stay at their defaults when the ping, the
        /// deviceInfo call or the parse fails, so callers get an empty object rather than null or
        /// an exception.
        /// </summary>
        public override FiscalPrintInfo GetInfo()
        {
            var result = new FiscalPrintInfo();

            try
            {
                if (!this.Connection()) return result;

                if (!SendRequest(string.Empty, "deviceInfo", out var response)) return result;

                // Parsed with the project's Serializing_v2 helper rather than JsonConvert; a null
                // result is treated like a failed call.
                var deviceResponse = Serializing_v2.ToDeSerializeJson<DeviceResponse>(response);

                if (deviceResponse == null) return result;

                result.VersionFirmware = deviceResponse.Version;
                result.ModelName = deviceResponse.Model;
                result.SerialNumber = deviceResponse.Identifier;
                result.VersionFfd = deviceResponse.Manufacturer;

                return result;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Methods [OnlineKassa4ek.GetInfo]");
                return result;
            }
        }

        /// <summary>
        /// Asks the device to open a shift and print a slip. A failed call is parsed as an
        /// ErrorResponse, and error code 14 counts as success, so MoneyInOut can still continue.
        /// Any other error code is written to the context Response, and the method returns false.
        /// </summary>
        private bool OpenShift()
        {
            try
            {
                AppLogs.MessageLog(this._context.Device.Name + ". Начато открытие смены");

                var jsonToSend = JsonConvert.SerializeObject(new Request
                {
                    IsNeedToPrint = true
                }
                );

                if (!SendRequest(jsonToSend, "openShift", out var response))
                {
                    // When SendRequest failed without an HTTP 400, the body is empty and Json.NET
                    // returns null for it. The method then returns false without setting Response
                    // here, because SendRequest has already logged the failure.
                    var errorResponse = JsonConvert.DeserializeObject<ErrorResponse>(response);

                    if (errorResponse == null) return false;

                    if (errorResponse.ErrorCode == "14") // Смена уже открыта
                    {
                        return true;
                    }

                    // The device's error code and description are combined into the message stored
                    // in Response, with isOpenMsgBox passed along.
                    this._context.Data.Response = AppLogs.MessageLog(
                        this._context.Device.Name + ". Невозможно продолжить работу с устройством. Ответ от устройства: " + errorResponse.ErrorCode + "(" + errorResponse.ErrorDescription + ")",
                        ELogStatus.Error,
                        this.isOpenMsgBox);
                    return false;
                }

                AppLogs.MessageLog(this._context.Device.Name + ". Выполнено открытие смены");
                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [OnlineKassa4ek.OpenShift]");
                return false;
            }
        }

        /// <summary>
        /// Every print type code, Service included, ends in SaleOrRefund.
        /// </summary>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            if (ePrintTypeCode == EPrintTypeCode.Service) return SaleOrRefund();

            return SaleOrRefund();
        }

        /// <summary>
        /// The result depends only on CreateDoc.
        /// </summary>
        private bool SaleOrRefund()
        {
            if (!CreateDoc()) return false;

            return true;
        }

        /// <summary>
        /// Builds and posts one receipt. Print blocks are appended in this order: header rows, then
        /// the detail rows for each printed item, then the footer rows, and the device receives
        /// them in that sequence. On success the document number and unique code from the reply are
        /// stored in the context.
        /// </summary>
        private bool CreateDoc()
        {
            try
            {
                // The check type is sell for Sale operations and returnSell for any other
                // operation type.
                var request = new CheckRequest
                {
                    TypeCheck = this._context.Data.opData.OperType == ECodeOperationType.Sale ? "sell" : "returnSell",
                };

                // An operation with no print items returns true without contacting the device, so
                // ReceiptNumber and SignUTM are not set in that case.
                if (this._context.Data.opData.PrintItems.Count == 0)
                    return true;

                // A client address containing '@' is used as an e-mail address: the receipt is
                // sent there and paper printing is switched off. Any other address is ignored.
                if (!string.IsNullOrWhiteSpace(this._context.Data.ClientAddress)
                    && this._context.Data.ClientAddress.Contains("@"))
                {
                    request.SendToEmail = this._context.Data.ClientAddress;
                    request.IsNeedToPrint = false;
                }

                PrintString(request, EPartTemplate.Header);

                // Items come from GetReceiptPrintItems(true), not from the opData.PrintItems list
                // used in the emptiness check above.
                var receiptPrintItems = this._context.Data.GetReceiptPrintItems(true);

                foreach (var printItem in receiptPrintItems)
                {
                    if (printItem.IsNotPrint)
                        continue;

                    // A goods code that does not parse as a long leaves Code at 0; for example
                    // "A-17" gives 0, while "4601234" gives 4601234.
                    var longItem = 0L;
                    long.TryParse(printItem.Good.Code, out longItem);

                    // Price is sent in hundredths and quantity in thousandths: a PriceOut of 12.34
                    // becomes 1234 and a Quantity of 1.5 becomes 1500. Convert.ToInt32 rounds to
                    // the nearest whole number with halves going to even, so a price of 0.005
                    // gives 0. Values beyond the Int32 range throw OverflowException, which the
                    // catch below turns into false.
                    var item = new Item
                    {
                        Code = longItem,
                        Name = printItem.PrintName,
                        Price = Convert.ToInt32(printItem.PriceOut * 100),
                        Quantity = Convert.ToInt32(printItem.Quantity * 1000),
                    };

                    // A marking code, when present, is sent as a single-element ScannedCode array.
                    if (printItem.ItemMark != null)
                    {
                        item.ScannedCode = new[] { printItem.ItemMark.Value };
                    }

                    // Detail template rows are rendered with this item, which is passed to
                    // Scripts.GetDataRow so per-item fields can be filled.
                    PrintString(request, EPartTemplate.Details, printItem);

                    request.Items.Add(item);
                }

                // Payments with a zero sum are skipped. Pay types other than Cash, Card and Bonus
                // match no case and are left out of the request.
                foreach (var payment_v2 in this._context.Data.opData.Payments)
                {
                    var sum = payment_v2.PaySum;

                    if (sum == 0M)
                        continue;

                    switch ((ECodeTypePay)payment_v2.PayType)
                    {
                        case ECodeTypePay.Cash:
                            request.Payments.Add(new Payment("cash", sum));
                            break;

                        case ECodeTypePay.Card:
                            request.Payments.Add(new Payment("card", sum));
                            break;

                        case ECodeTypePay.Bonus:
                            request.Payments.Add(new Payment("bonus", sum));
                            break;
                    }
                }

                PrintString(request, EPartTemplate.Footer);

                var jsonToSend = JsonConvert.SerializeObject(request);

                // The receipt is POSTed to the check endpoint. On failure only an HTTP 400 body
                // can be parsed; each recognised error code puts its own message in the context
                // Response, and every branch returns false.
                if (!SendRequest(jsonToSend, "check", out var response, Method.POST))
                {
                    var errorResponse = JsonConvert.DeserializeObject<ErrorResponse>(response);

                    if (errorResponse == null) return false;

                    switch (errorResponse.ErrorCode)
                    {
                        case "243": // Недостаточно наличности в кассе
                            this._context.Data.Response = AppLogs.MessageLog(
                                $"{this._context.Device.Name}. Недостаточно наличных в кассе, сделайте внесение и повторите операцию.",
                                ELogStatus.Error,
                                this.isOpenMsgBox);
                            return false;
                        case "553": // Операция прервана пользователем на устройстве или истекло время ожидания
                            this._context.Data.Response = AppLogs.MessageLog(
                                $"{this._context.Device.Name}. Операция прервана пользователем на устройстве или истекло время ожидания.",
                                ELogStatus.Error,
                                this.isOpenMsgBox);
                            return false;
                        default:
                            this._context.Data.Response = AppLogs.MessageLog(
                               this._context.Device.Name + ". Невозможно продолжить работу с устройством. Ответ от устройства: " + errorResponse.ErrorCode + "(" + errorResponse.ErrorDescription + ")",
                               ELogStatus.Error,
                               this.isOpenMsgBox);
                            return false;
                    }
                }

                // The raw reply is logged before parsing, so it is on record even if the lines
                // below throw.
                AppLogs.MessageLog(response);

                // NumDoc from the reply becomes the receipt number, and UniqueCode is stored as
                // SignUTM.
                var checkResponse = JsonConvert.DeserializeObject<CheckResponse>(response);

                this._context.Data.ReceiptNumber = checkResponse.NumDoc;
                this._context.Data.SignUTM = checkResponse.UniqueCode;

                AppLogs.MessageLog($"{this._context.Device.Name}. Чек No:{this._context.Data.ReceiptNumber} Успешно распечатан.");

                return true;
            }
            catch (Exception e)
            {
                // Any exception, including an overflow from Convert or a failed parse, sets a
                // localized device-unidentified message in Response before the exception itself is
                // logged.
                this._context.Data.Response = AppLogs.MessageLog(string.Format(Translate.GetString("ErrorDeviceUnidentified"), this._context.Device.Name), ELogStatus.Error, this.isOpenMsgBox);
                AppLogs.MessageLog(e, "Method [OnlineKassa4ek.CreateDoc]");
                return false;
            }
        }

        /// <summary>
        /// Turns one template row into one PrintBlock holding a single line. Scripts.GetDataRow
        /// fills the row from the context data and, when given, the current item, and it returns
        /// the row's visual effect. Bold, double height and double width each map to a style name;
        /// a default effect leaves the style array empty.
        /// </summary>
        private void SetStyleText(CheckRequest checkRequest, TemplateRow templateRow, ReceiptPrintItem printItem = null)
        {
            // The block list is created on first use, so repeated calls append to the same list.
            checkRequest.PrintBlocks ??= new List<PrintBlock>();

            var styles = new List<string>();
            var line = Scripts.GetDataRow(templateRow.Line, this._context.Data, out var visualEffect, printItem);

            if (!visualEffect.IsDefault)
            {
                if (visualEffect.IsBold) styles.Add("bold");
                if (visualEffect.IsTwoHeight) styles.Add("doubleHeight");
                if (visualEffect.IsTwoWidth) styles.Add("doubleWidth");
            }

            checkRequest.PrintBlocks.Add(new PrintBlock()
            {
                Lines = new[] { line },
                Styles = styles.ToArray(),
            });
        }

        /// <summary>
        /// Appends the rows of one template section to the request. It does nothing when there is
        /// no template or no request, or for any other section value. ToArray copies each section
        /// first, so the loop runs over a snapshot.
        /// </summary>
        private void PrintString(CheckRequest checkRequest, EPartTemplate ePart, ReceiptPrintItem printItem = null)
        {
            if (this._context.Template == null) return;

            if (checkRequest == null) return;

            switch (ePart)
            {
                case EPartTemplate.Header:
                    {
                        foreach (var row in this._context.Template.Header.ToArray())
                            SetStyleText(checkRequest, row, printItem);
                    }
                    break;

                case EPartTemplate.Details:
                    {
                        foreach (var row in this._context.Template.Detail.ToArray())
                            SetStyleText(checkRequest, row, printItem);
                    }

                    break;

                case EPartTemplate.Footer:
                    {
                        foreach (var row in this._context.Template.Footer.ToArray())
                            SetStyleText(checkRequest, row, printItem);
                    }
                    break;
            }
        }

        /// <summary>
        /// Cash movement: pings the device, makes sure a shift is open, then deposits when
        /// SumMoneyInOut is positive and withdraws otherwise. A zero sum therefore takes the
        /// withdrawal path with a value of 0. The success message shows the signed sum; for
        /// example, a withdrawal of 250.50 is shown as -250.50.
        /// </summary>
        public override bool MoneyInOut()
        {
            if (!this.Connection()) return false;

            if (!OpenShift()) return false;

            if (this._context.Data.SumMoneyInOut > 0)
            {
                AppLogs.MessageLog(this._context.Device.Name + ". Начата операция внесение");

                if (!CreateDeposit()) return false;

                AppLogs.MessageLog(
                    $"{this._context.Device.Name}. Операция внесения на сумму {this._context.Data.SumMoneyInOut:0.00} выполнена успешно.",
                    ELogStatus.Information,
                    this.isOpenMsgBox);
            }
            else
            {
                AppLogs.MessageLog(this._context.Device.Name + ". Начата операция изъятие");

                if (!CreateWithdraw()) return false;

                AppLogs.MessageLog(
                    $"{this._context.Device.Name}. Операция изъятия на сумму {this._context.Data.SumMoneyInOut:0.00} выполнена успешно.",
                    ELogStatus.Information,
                    this.isOpenMsgBox);
            }

            return true;
        }

        /// <summary>
        /// Posts a cashIn encashment with the sum in hundredths, so 1500.75 becomes 150075. On
        /// success the reply's document number and unique code go to ReceiptNumber and SignUTM.
        /// Every error code takes the default branch.
        /// </summary>
        private bool CreateDeposit()
        {
            try
            {
                var jsonToSend = JsonConvert.SerializeObject(new Request
                {
                    IsNeedToPrint = true,
                    Type = "cashIn",
                    Value = Convert.ToInt32(this._context.Data.SumMoneyInOut * 100),
                });

                if (!SendRequest(jsonToSend, "encashment ", out var response, Method.POST))
                {
                    var errorResponse = JsonConvert.DeserializeObject<ErrorResponse>(response);

                    if (errorResponse is null) return false;

                    switch (errorResponse.ErrorCode)
                    {
                        default:
                            this._context.Data.Response = AppLogs.MessageLog(
                                this._context.Device.Name + ". Невозможно продолжить работу с устройством. Ответ от устройства: " + errorResponse.ErrorCode + "(" + errorResponse.ErrorDescription + ")",
                                ELogStatus.Error,
                                this.isOpenMsgBox);
                            return false;
                    }
                }

                var encashmentResponse = JsonConvert.DeserializeObject<EncashmentResponse>(response);

                this._context.Data.ReceiptNumber = encashmentResponse.NumDoc;
                this._context.Data.SignUTM = encashmentResponse.UniqueCode;

                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [OnlineKassa4ek.CreateDeposit]");
                return false;
            }
        }

        /// <summary>
        /// Same flow as CreateDeposit but for cashOut. The sign is dropped with Math.Abs, so
        /// -250.50 becomes 25050, and error code 500 gets its own insufficient-cash message.
        /// </summary>
        private bool CreateWithdraw()
        {
            try
            {
                var jsonToSend = JsonConvert.SerializeObject(new Request
                {
                    IsNeedToPrint = true,
                    Type = "cashOut",
                    Value = Convert.ToInt32(Math.Abs(this._context.Data.SumMoneyInOut) * 100),
                });

                if (!SendRequest(jsonToSend, "encashment ", out var response, Method.POST))
                {
                    var errorResponse = JsonConvert.DeserializeObject<ErrorResponse>(response);

                    if (errorResponse is null) return false;

                    switch (errorResponse.ErrorCode)
                    {
                        case "500":
                            this._context.Data.Response = AppLogs.MessageLog(
                                this._context.Device.Name + ". Недостаточно наличных в кассе для выплаты!",
                                ELogStatus.Error,
                                this.isOpenMsgBox);
                            return false;

                        default:
                            this._context.Data.Response = AppLogs.MessageLog(
                                this._context.Device.Name + ". Невозможно продолжить работу с устройством. Ответ от устройства: " + errorResponse.ErrorCode + "(" + errorResponse.ErrorDescription + ")",
                                ELogStatus.Error,
                                this.isOpenMsgBox);
                            return false;
                    }
                }

                var encashmentResponse = JsonConvert.DeserializeObject<EncashmentResponse>(response);

                this._context.Data.ReceiptNumber = encashmentResponse.NumDoc;
                this._context.Data.SignUTM = encashmentResponse.UniqueCode;
                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [OnlineKassa4ek.CreateDeposit]");
                return false;
            }
        }

        /// <summary>
        /// Only Z and X reports are handled; every other receipt type returns false without
        /// contacting the device.
        /// </summary>
        public override bool PrintReport(EReceiptType receiptType)
        {
            switch (receiptType)
            {
                case EReceiptType.ReportZ: return ReportZ();
                case EReceiptType.ReportX: return ReportX();
                default: return false;
            }
        }

        // Печать X отчета
        private bool ReportX()
        {
            if (!this.Connection()) return false;

            return GetReportX();
        }

        // Печать Z отчета с закрытием смены
        private bool ReportZ()
        {
            // After the ping it goes straight to CloseShift, without opening or checking the shift
            // first.
            if (!this.Connection()) return false;

            return CloseShift();
        }

        // Выполнение X отчета
        private bool GetReportX()
        {
            // Requests a printed X report, logs the raw reply, fills the context Receipts totals
            // from it and sets ReceiptNumber. Unlike CloseShift, it leaves SignUTM untouched.
            try
            {
                var jsonToSend = JsonConvert.SerializeObject(new Request
                {
                    IsNeedToPrint = true,
                });

                if (!SendRequest(jsonToSend, "xReport", out var response))
                {
                    var errorResponse = JsonConvert.DeserializeObject<ErrorResponse>(response);

                    if (errorResponse is null) return false;

                    switch (errorResponse.ErrorCode)
                    {
                        default:
                            this._context.Data.Response = AppLogs.MessageLog(
                                this._context.Device.Name + ". Невозможно продолжить работу с устройством. Ответ от устройства: " + errorResponse.ErrorCode + "(" + errorResponse.ErrorDescription + ")",
                                ELogStatus.Error,
                                this.isOpenMsgBox);
                            return false;
                    }
                }

                AppLogs.MessageLog(response);
                var reportResponse = JsonConvert.DeserializeObject<ReportResponse>(response);

                PreparingReceiptReport(reportResponse);

                this._context.Data.ReceiptNumber = reportResponse.NumDoc;

                AppLogs.MessageLog(
                    this._context.Device.Name + ". Получены данные по X отчёту.\n" + response);
                return true;

            }
            catch (Exception e)
            {
                this._context.Data.Response = AppLogs.MessageLog(string.Format(Translate.GetString("ErrorDeviceUnidentified"), this._context.Device.Name), ELogStatus.Error, this.isOpenMsgBox);
                AppLogs.MessageLog(e, "Method [SoftKassa.GetReportX]");
                return false;
            }
        }

        // Закрытие смены без опроса
        private bool CloseShift()
        {
            // Sends zReport, which closes the shift on the device. Error code 215 produces a
            // localized message logged as Information rather than Error, but the method still
            // returns false. On success the totals, document number and unique code are stored as
            // in the X report path.
            try
            {
                AppLogs.MessageLog(this._context.Device.Name + ". Начато закрытие смены");

                var jsonToSend = JsonConvert.SerializeObject(new Request
                {
                    IsNeedToPrint = true,
                });

                if (!SendRequest(jsonToSend, "zReport", out var response))
                {
                    var errorResponse = JsonConvert.DeserializeObject<ErrorResponse>(response);

                    if (errorResponse == null) return false;

                    switch (errorResponse.ErrorCode)
                    {
                        case "215":
                            this._context.Data.Response = AppLogs.MessageLog(
                                string.Format(Resources.Lang.СменаУжеЗакрытаПовторноеСнятиеZОтчетаНеВозможно, this._context.Device.Name),
                                ELogStatus.Information,
                                this.isOpenMsgBox);
                            return false;

                        default:
                            this._context.Data.Response = AppLogs.MessageLog(
                                this._context.Device.Name + ". Невозможно продолжить работу с устройством. Ответ от устройства: " + errorResponse.ErrorCode + "(" + errorResponse.ErrorDescription + ")",
                                ELogStatus.Error,
                                this.isOpenMsgBox);
                            return false;
                    }
                }

                var reportResponse = JsonConvert.DeserializeObject<ReportResponse>(response);

                PreparingReceiptReport(reportResponse);

                this._context.Data.ReceiptNumber = reportResponse.NumDoc;
                this._context.Data.SignUTM = reportResponse.UniqueCode;

                AppLogs.MessageLog(
                    this._context.Device.Name + ". Получены данные по Z отчёту.\n" + response);

                return true;
            }
            catch (Exception e)
            {
                this._context.Data.Response = AppLogs.MessageLog(string.Format(Translate.GetString("ErrorDeviceUnidentified"), this._context.Device.Name), ELogStatus.Error, this.isOpenMsgBox);
                AppLogs.MessageLog(e, "Method [OnlineKassa4ek.CloseShift]");
                return false;
            }
        }

        /// <summary>
        /// Copies report totals into a new Receipts object that replaces any previous one in the
        /// context. Sale payments are split into cash, card and an other amount filed under
        /// NotDefined; the refund total comes from AmountOfRefunds.
        /// </summary>
        private void PreparingReceiptReport(ReportResponse response)
        {
            this._context.Data.Receipts = new Receipts()
            {
                TotalSale = response.TotalAmount,
                TotalMoneyIn = response.AmountOfDeposit,
                TotalMoneyOut = response.AmountOfWithdraw,
                TotalSalePayments = new List<Payment_v2>()
                {
                    new Payment_v2() { PaySum = response.AmountOfCash, PayType = (byte)ECodeTypePay.Cash },
                    new Payment_v2() { PaySum = response.AmountOfCard, PayType = (byte)ECodeTypePay.Card },
                    new Payment_v2() { PaySum = response.AmountOfAnother, PayType = (byte)ECodeTypePay.NotDefined }
                },
                TotalRefund = response.AmountOfRefunds,
                TotalRefundPayments = new List<Payment_v2>()
                {
                    new Payment_v2() { PaySum = 0M, PayType = (byte)ECodeTypePay.Cash },
                    new Payment_v2() { PaySum = 0M, PayType = (byte)ECodeTypePay.Card },
                    new Payment_v2() { PaySum = 0M, PayType = (byte)ECodeTypePay.NotDefined }
                },
            };
        }

        #region Запросы к девайсу
        /// <summary>
        /// Single transport point for all device calls. It logs the outgoing JSON, builds a request
        /// for the relative endpoint and runs it synchronously. A body is attached only when JSON
        /// is given, so empty payloads such as ping are sent without one. It returns true with the
        /// body for 200 and 201 and false for every other outcome, keeping the body only for 400 so
        /// callers can read the device's error code.
        /// </summary>
        private bool SendRequest(string jsonToSend, string entryPoint, out string content, Method method = Method.GET)
        {
            // Cleared first, so every path that does not set content leaves an empty string;
            // Json.NET deserializes that to null, and callers check for null to skip error
            // parsing.
            content = string.Empty;

            AppLogs.MessageLog("Запрос JSON:\n" + jsonToSend);

            try
            {
                var request = new RestRequest(entryPoint, method);
                request.AddHeader("Content-Type", "application/json; charset=utf-8");
                request.RequestFormat = DataFormat.Json;

                if (!string.IsNullOrWhiteSpace(jsonToSend))
                    request.AddParameter("application/json", jsonToSend, ParameterType.RequestBody);

                var response = this.client.Execute(request);

                if (response is null)
                {
                    this._context.Data.Response = AppLogs.MessageLog(this._context.Device.Name + ". Невозможно продолжить работу с устройством.", ELogStatus.Error, this.isOpenMsgBox);
                    AppLogs.MessageLog(string.Format("{0}. Ответ от устройства: {1}", this._context.Device.Name, response.StatusCode), ELogStatus.Error);

                    return false;
                }
                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                    case HttpStatusCode.Created:
                        {
                            content = response.Content;
                        }
                        return true;

                    case HttpStatusCode.BadRequest:
                        {
                            content = response.Content;
                        }
                        return false;

                    // RestSharp reports status 0 when no HTTP response arrived, for example on a
                    // refused connection or a timeout; this case gets the no-connection message.
                    case 0:
                        {
                            this._context.Data.Response = AppLogs.MessageLog(this._context.Device.Name + ". Нет соединения с устройством.", ELogStatus.Error, this.isOpenMsgBox);
                            AppLogs.MessageLog(string.Format("{0}. Ответ от устройства: {1}", this._context.Device.Name, response.StatusCode), ELogStatus.Error);
                        }
                        return false;

                    // Any other status writes a generic message to Response and logs the status
                    // code together with the reply body.
                    default:
                        {
                            this._context.Data.Response = AppLogs.MessageLog(this._context.Device.Name + ". Невозможно продолжить работу с устройством.", ELogStatus.Error, this.isOpenMsgBox);
                            AppLogs.MessageLog(string.Format("{0}. Ответ от устройства: {1}\n{2}", this._context.Device.Name, response.StatusCode, response.Content), ELogStatus.Error);
                        }
                        return false;
                }
            }
            catch (Exception e)
            {
                // Exceptions from building or running the request are only logged: Response is not
                // set here, and content stays empty.
                AppLogs.MessageLog(e, "Method [OnlineKassa4ek.SendRequest]");
                return false;
            }
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
