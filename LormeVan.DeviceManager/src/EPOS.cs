/*
 * Drives a fiscal device over HTTP by posting JSON commands to one endpoint and writing its
 * replies back into the shared fiscal context. Print and PrintReport are the entry points. Print
 * routes to Sale or Refund, and each of those first calls OpenShift, then sends a receipt built
 * from the context's print items and payments. PrintReport routes a Z report to ReportZ. Every
 * command goes through SendRequest, which hands back the raw body only on HTTP 200; callers
 * deserialize it and check its Error flag. Results and error texts land in _context.Data, where
 * callers read Response, ReceiptInfo and ReceiptNumber after a call returns.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.EposModel;
using LormeVan.DeviceManager.Models;
using LormeVan.Resources;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Net;
using Convert = System.Convert;

namespace LormeVan.DeviceManager
{
    public class EPOS :
      FiscalPrintBase
    {
        /// <summary>
        /// Relative path that every request in SendRequest is sent to, appended to the client's
        /// base address.
        /// </summary>
        private const string ENTRY_POINT = "/uzpos";
        /// <summary>
        /// Captured once at construction and passed as the flag argument to AppLogs.MessageLog for
        /// connection and status failures in SendRequest.
        /// </summary>
        private readonly bool isOpenMsgBox;
        /// <summary>
        /// Built once per instance from the device address and reused for every command, so all
        /// calls on this instance talk to the same host.
        /// </summary>
        private readonly RestClient client;
        private readonly MethodsFiscalPrint methodsFiscal;

        public EPOS(
          IFiscalPrinterContext context)
          : base(context)
        {
            // True only when Data.Response is null or empty at construction time; later writes to
            // Response do not change it.
            this.isOpenMsgBox = string.IsNullOrEmpty(this._context.Data.Response);
            this.methodsFiscal = new MethodsFiscalPrint(this._context.Data);
            // A blank configured address falls back to a local default, so the client always gets
            // a non-empty base address.
            string address = string.IsNullOrEmpty(this._context.Device.Address) ? "localhost:8347" : this._context.Device.Address;
            this.client = new RestClient(address.ToWithHttp(false));
        }

        /// <summary>
        /// Asks the device for its version and fills a FiscalPrintInfo; on a transport failure, an
        /// error reply or an exception, the same empty info object is returned rather than null.
        /// </summary>
        public override FiscalPrintInfo GetInfo()
        {
            FiscalPrintInfo info = new FiscalPrintInfo();
            try
            {
                // The version query carries only the command name, with no parameters.
                string jsonToSend = new Base("getVersion").ToSerializeJson(Formatting.Indented);
                string content;
                if (!this.SendRequest(jsonToSend, out content, Method.POST))
                    return info;
                BaseResponse fromDeserializeJson = content.ToDeSerializeJson<BaseResponse>();
                if (fromDeserializeJson.Error)
                    return info;
                info.ModelName = "E-POS";
                info.VersionFirmware = fromDeserializeJson.Message;
                // The serial number comes from the device configuration, not from the device
                // reply; only the firmware version is read from the response.
                info.SerialNumber = this._context.Device.SerialNumber;
                info.VersionFfd = Lang.НетДанных;
                return info;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [EPOS.GetInfo]");
                return info;
            }
        }

        /// <summary>
        /// Service prints succeed without contacting the device. Any operation type other than
        /// Select is sent as a refund.
        /// </summary>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            if (ePrintTypeCode == EPrintTypeCode.Service)
                return true;
            if (this._context.Data.opData.OperType == ECodeOperationType.Select)
                return this.Sale();
            return this.Refund();
        }

        /// <summary>
        /// Only the Z report reaches the device. An X report fails with a message in Response,
        /// opening the cash drawer is logged as unsupported but reported as success, and any other
        /// type returns false.
        /// </summary>
        public override bool PrintReport(EReceiptType receiptType)
        {
            switch (receiptType)
            {
                case EReceiptType.ReportX:
                    this._context.Data.Response =  "Данное устройство не поддерживает X отчёт.";
                    AppLogs.Info(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, (object)this._context.Device.Name, (object)"PrintReport");
                    return false;
                case EReceiptType.ReportZ:
                    return this.ReportZ();
                case EReceiptType.OpenCashDrawer:
                    AppLogs.Info(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, (object)this._context.Device.Name, (object)"PrintReport");
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Builds and sends a sale receipt. The shift is opened first, items and payment splits are
        /// converted to the device's integer units, and on success the receipt sequence, date,
        /// fiscal sign and QR link are stored in the context.
        /// </summary>
        private bool Sale()
        {
            try
            {

                // The device must have an open shift before a receipt is accepted; OpenShift also
                // treats an already open shift as success, so calling it before every sale is
                // harmless.
                if (!this.OpenShift())
                    return false;
                ReceiptRequest request = new ReceiptRequest("sale")
                {
                    CompanyName = this._context.Data.opData.Organization.PrintName,
                    CompanyAddress = this._context.Data.opData.Organization.Address,
                    CompanyINN = this._context.Data.opData.Organization.IdentityNumber,
                    StaffName = this._context.Data.User
                };
                // The support-info setting is cast straight to string, so the setting must hold a
                // string or null.
                request.Params.ExtraInfos.COTY = (string)CurrentSettings_v2.ToSetting("SupportInfo", null);
                decimal semitotal = 0;
                // With no print items the receipt is sent with an empty item list, and semitotal
                // stays 0.
                if (_context.Data.opData.PrintItems.Count > 0)
                {
                    foreach (ReceiptPrintItem item in _context.Data.GetReceiptPrintItems(true))
                    {
                        this.methodsFiscal.FillDataRow(item, this._context.Data);
                        // Money is sent in hundredths and quantity in thousandths, both truncated
                        // by the int cast: PriceOut 12.345 gives Price 1234, and Quantity 1.5
                        // gives Amount 1500.
                        Items itm = new Items()
                        {
                            Price = (int)(item.PriceOut * 100.00m),
                            Name = item.PrintName,
                            Amount = (int)(item.Quantity * 1000.00m),
                            VatPercent = (item.Operation.VatOutGroup.VatValue).ToInt(),
                            ClassCode = item.Good.Property.CodeUnique,
                            PackageCode = item.Good.Property.CodeAP
                        };
                        
                        decimal vat = 0;
                        Convert.ToDouble(item.Total);
                        if (item.Operation.VatOutGroup.VatValue > 0.0m)
                        {
                            // Extracts the VAT included in a gross total: Total 112 at VatValue 12
                            // gives 112*12/112 = 12, sent as Vat 1200. Items with zero VAT leave
                            // Vat unset.
                            vat = (item.Total * item.Operation.VatOutGroup.VatValue) / (100.00m + item.Operation.VatOutGroup.VatValue);
                            itm.Vat = (int)(vat * 100.0m);
                        }
                        // Only marked goods carry a Label; unmarked items leave it at its default.
                        if (item.ItemMark != null)
                            itm.Label = item.ItemMark.Value;
                        request.Params.Items.Add(itm);
                        // semitotal accumulates the gross item totals so that card payments can be
                        // subtracted from it below.
                        semitotal += item.Total;
                    }
                }
                foreach (Payment_v2 payment in _context.Data.opData.Payments)
                {
                    if (payment.PayType == (int)EPaymentType.Card || payment.PayType == (int)EPaymentType.Iforce)
                    {
                        if (payment.PaySum != 0)
                        {
                            // Card amounts accumulate across all non-zero card-type payments,
                            // matching what semitotal subtracts.
                            request.Params.ReceivedCard += (int)(payment.PaySum * 100);
                            semitotal -= payment.PaySum;
                        }
                    }
                }
                // Cash is sent only while card payments leave part of the total uncovered. With a
                // total of 100 and a card payment of 60, semitotal is 40 and the cash payments are
                // added; if cards cover 100, no cash is sent.
                if (semitotal > 0)
                {
                    foreach (Payment_v2 payment in _context.Data.opData.Payments)
                    {
                        if (payment.PayType != (int)EPaymentType.Card && payment.PayType != (int)EPaymentType.Iforce)
                        {
                            if (payment.PaySum != 0)
                            {
                                // Every non-zero non-card payment is summed in full, converted to
                                // hundredths and truncated, not capped at the remaining semitotal.
                                request.Params.ReceivedCash += (int)(payment.PaySum * 100);
                            }
                        }
                    }
                }

                // The serialized request is passed to SendRequest as the raw JSON body.
                string jsonToSend = request.ToSerializeJson(Formatting.Indented);
                string content;
                if (!this.SendRequest(jsonToSend, out content))
                    return false;

                // The reply is deserialized and its Error flag checked even on HTTP 200, because
                // the device reports command failures inside the body.
                ReceiptResponse fromJson = content.ToDeSerializeJson<ReceiptResponse>();
                if (fromJson.Error)
                {
                    this._context.Data.Response = string.Format("{0}. Ошибка при проведении продажи: {1}", (object)this._context.Device.Name, (object)fromJson.Message);
                    return false;
                }
                // The sale's sequence, date and fiscal sign are stored in the same ReceiptRefund
                // shape that Refund later reads from opData.ReceiptRefund to reference the
                // original receipt.
                this._context.Data.ReceiptInfo = new ReceiptRefund()
                {
                    Number = fromJson.Info.ReceiptSeq,
                    DateTimeString = fromJson.Info.DateTime,
                    FiscalSign = fromJson.Info.FiscalSign,
                    DeviceId = this._context.Device.SerialNumber
                };
                // The QR link returned for the receipt is kept in UrlUTM for later use by the
                // caller.
                this._context.Data.UrlUTM = fromJson.Info.QrCodeURL;
                this._context.Data.ReceiptNumber = fromJson.Info.ReceiptSeq.ToInt(false);
                AppLogs.Info(Lang.ЧекРаспечатанУспешноДокументЗакрыт, (object)this._context.Device.Name, (object)this._context.Data.ReceiptNumber);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [EPOS.Sale]");
                return false;
            }
        }

        /// <summary>
        /// Same flow as Sale, sent as a refund and carrying RefundInfo that identifies the original
        /// receipt by its date, fiscal sign, sequence and terminal id.
        /// </summary>
        private bool Refund()
        {
            try
            {
                if (!this.OpenShift())
                    return false;
                ReceiptRequest request = new ReceiptRequest("refund")
                {
                    CompanyName = this._context.Data.opData.Organization.PrintName,
                    CompanyAddress = this._context.Data.opData.Organization.Address,
                    CompanyINN = this._context.Data.opData.Organization.IdentityNumber,
                    StaffName = this._context.Data.User
                };
                request.Params.ExtraInfos.COTY = (string)CurrentSettings_v2.ToSetting("SupportInfo", null);
                // These values come from opData.ReceiptRefund, which has to describe the original
                // sale before Refund is called.
                request.RefundInfo = new Info()
                {
                    DateTime = this._context.Data.opData.ReceiptRefund.DateTimeString,
                    FiscalSign = this._context.Data.opData.ReceiptRefund.FiscalSign,
                    ReceiptSeq = this._context.Data.opData.ReceiptRefund.Number,
                    TerminalId = this._context.Device.SerialNumber
                };
                // Item conversion and the card-then-cash payment split below follow the same rules
                // and worked numbers as in Sale.
                decimal semitotal = 0;
                if (_context.Data.opData.PrintItems.Count > 0)
                {
                    foreach (ReceiptPrintItem item in _context.Data.GetReceiptPrintItems(true))
                    {
                        this.methodsFiscal.FillDataRow(item, this._context.Data);
                        Items itm = new Items()
                        {
                            Price = (int)(item.PriceOut * 100.00m),
                            Name = item.PrintName,
                            Amount = (int)(item.Quantity * 1000.00m),
                            VatPercent = (item.Operation.VatOutGroup.VatValue).ToInt(),
                            ClassCode = item.Good.Property.CodeUnique,
                            PackageCode = item.Good.Property.CodeAP
                        };
                        decimal vat = 0.0m;
                        Convert.ToDouble(item.Total);
                        if (item.Operation.VatOutGroup.VatValue > 0.0m)
                        {
                            vat = (item.Total * item.Operation.VatOutGroup.VatValue) / (100.00m + item.Operation.VatOutGroup.VatValue);
                            itm.Vat = (int)(vat * 100.0m);
                        }
                        if (item.ItemMark != null)
                            itm.Label = item.ItemMark.Value;
                        request.Params.Items.Add(itm);
                        semitotal += item.Total;
                    }
                }
                foreach (Payment_v2 payment in _context.Data.opData.Payments)
                {
                    if (payment.PayType == (int)EPaymentType.Card || payment.PayType == (int)EPaymentType.Iforce)
                    {
                        if (payment.PaySum != 0)
                        {
                            request.Params.ReceivedCard += (int)(payment.PaySum * 100);
                            semitotal -= payment.PaySum;
                        }
                    }
                }
                // As in Sale, cash payments are sent only when card payments leave semitotal above
                // zero.
                if (semitotal > 0)
                {
                    foreach (Payment_v2 payment in _context.Data.opData.Payments)
                    {
                        if (payment.PayType != (int)EPaymentType.Card && payment.PayType != (int)EPaymentType.Iforce)
                        {
                            if (payment.PaySum != 0)
                            {
                                request.Params.ReceivedCash += (int)(payment.PaySum * 100);
                            }
                        }
                    }
                }
                string jsonToSend = request.ToSerializeJson(Formatting.Indented);
                string content;
                if (!this.SendRequest(jsonToSend, out content))
                    return false;
                // A reply with Error set puts a refund-specific message into Response and returns
                // false.
                ReceiptResponse fromJson = content.ToDeSerializeJson<ReceiptResponse>();
                if (fromJson.Error)
                {
                    this._context.Data.Response = string.Format("{0}. Ошибка при проведении возврата: {1}", (object)this._context.Device.Name, (object)fromJson.Message);
                    return false;
                }
                // The refund's own sequence, date and fiscal sign replace the receipt info in the
                // context.
                this._context.Data.ReceiptInfo = new ReceiptRefund()
                {
                    Number = fromJson.Info.ReceiptSeq,
                    DateTimeString = fromJson.Info.DateTime,
                    FiscalSign = fromJson.Info.FiscalSign,
                    DeviceId = this._context.Device.SerialNumber
                };
                this._context.Data.ReceiptNumber = fromJson.Info.ReceiptSeq.ToInt(false);
                AppLogs.Info(Lang.ЧекРаспечатанУспешноДокументЗакрыт, (object)this._context.Device.Name, (object)this._context.Data.ReceiptNumber);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [EPOS.Sale]");
                return false;
            }
        }
        /// <summary>
        /// Opens a shift on the device. The device's already-open error counts as success, so this
        /// can be called before every receipt; any other error is written to Response.
        /// </summary>
        private bool OpenShift()
        {
            try
            {
                string jsonToSend = new Base("openZreport").ToSerializeJson(Formatting.Indented);
                string content;
                if (!this.SendRequest(jsonToSend, out content))
                    return false;
                BaseResponse fromDeserializeJson = content.ToDeSerializeJson<BaseResponse>();
                if (fromDeserializeJson.Error)
                {
                    // The device reports an already-open shift as an error, and matching on its
                    // message text keeps repeated openings from failing a sale.
                    if (fromDeserializeJson.Message.Contains("ERROR_ZREPORT_IS_ALREADY_OPEN"))
                        return true;

                    this._context.Data.Response = string.Format("{0}. Ошибка при открытии смены: {1}",
                        (object)this._context.Device.Name, (object)fromDeserializeJson.Message);
                    return false;
                }
                AppLogs.Info("{0}. Смена успешно открыта.", (object)this._context.Device.Name);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [EPOS.OpenShift]");
                return false;
            }
        }

        /// <summary>
        /// Closes the shift by requesting a Z report. The device's not-open error counts as
        /// success, so a Z report with no open shift does not fail.
        /// </summary>
        private bool ReportZ()
        {
            try
            {
                string jsonToSend = new Base("closeZreport").ToSerializeJson(Formatting.Indented);
                string content;
                if (!this.SendRequest(jsonToSend, out content))
                    return false;
                BaseResponse fromDeserializeJson = content.ToDeSerializeJson<BaseResponse>();
                if (fromDeserializeJson.Error)
                {
                    // This is matched on the message text in the same way as the already-open
                    // error in OpenShift.
                    if (fromDeserializeJson.Message.Contains("ERROR_ZREPORT_IS_NOT_OPEN"))
                        return true;
                    this._context.Data.Response = string.Format("{0}. Ошибка при снятии Z отчета: {1}", (object)this._context.Device.Name, (object)fromDeserializeJson.Message);
                    return false;
                }
                AppLogs.Info(Lang.ZОтчетСнятУспешно, (object)this._context.Device.Name);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [EPOS.ReportZ]");
                return false;
            }
        }
        /// <summary>
        /// Sends one JSON command and returns true only on HTTP 200, with the body in content.
        /// Every failure path records a device-specific message in Response, except an exception,
        /// which is only logged.
        /// </summary>
        private bool SendRequest(string jsonToSend, out string content, Method method = Method.POST)
        {
            // The out parameter has to be assigned on every path, so callers always get an empty
            // string when a request fails.
            content = string.Empty;
            try
            {
                RestRequest request = new RestRequest(ENTRY_POINT, method);
                request.AddHeader("Content-Type", "application/json");
                request.RequestFormat = DataFormat.Json;

                // A blank body is not attached, so the request is sent with headers only.
                if (!string.IsNullOrWhiteSpace(jsonToSend))
                    request.AddParameter("application/json", (object)jsonToSend, ParameterType.RequestBody);
                IRestResponse response = this.client.Execute((IRestRequest)request);

                if (response == null)
                {
                    this._context.Data.Response = AppLogs.MessageLog(this._context.Device.Name + ". Невозможно продолжить работу с устройством. Ответ от устройства не получен.", ELogStatus.Warning, this.isOpenMsgBox);
                    return false;
                }
                // The raw body is logged for every reply that arrives, whatever its status.
                AppLogs.MessageLog(response.Content, ELogStatus.Information, false);
                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                        content = response.Content;
                        return true;
                    // A zero status code is what RestSharp reports when no HTTP response was
                    // received, for example when the connection fails, and so it gets its own
                    // no-connection message.
                    case (HttpStatusCode)0:
                        this._context.Data.Response = AppLogs.MessageLog(this._context.Device.Name + ". Нет соединения с устройством.", ELogStatus.Warning, this.isOpenMsgBox);
                        AppLogs.Warning(response.Content);
                        AppLogs.Warning("{0}. Ответ от устройства: {1}", (object)this._context.Device.Name, (object)response.StatusCode);
                        return false;
                    // Any other status, including other 2xx codes, is treated as a failure and
                    // logged with its status and body.
                    default:
                        this._context.Data.Response = AppLogs.MessageLog(this._context.Device.Name + ". Невозможно продолжить работу с устройством.", ELogStatus.Warning, this.isOpenMsgBox);
                        AppLogs.Warning("{0}. Ответ от устройства: {1}\n{2}", (object)this._context.Device.Name, (object)response.StatusCode, (object)response.Content);
                        return false;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [EPOS.SendRequest]");
                return false;
            }
        }

        /// <summary>
        /// Adds nothing of its own and forwards disposal to the base class; the RestClient is not
        /// disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
