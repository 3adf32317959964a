/*
 * Runs fiscal operations against a remote HTTP service rather than a local printer. Each public
 * operation first gets a bearer token from the OAuth endpoint, then posts a request and reads the
 * JSON reply into a response type that CheckError inspects. Sales and refunds also open a shift,
 * then post a receipt built from the context's print items and payments. Amounts are sent as
 * integer hundredths and quantities as thousandths. Deposits and withdrawals are chosen by the
 * sign of the money amount. A Z report closes the shift and writes its number and UUID back into
 * the context, and the private methods catch exceptions, log them and return false.
 */
using System;
using System.Collections.Generic;
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using RestSharp;
using LormeVan.DeviceManager.iKassaCloud;

namespace LormeVan.DeviceManager
{
    public class KassaCloud : FiscalPrintBase
    {
        /// <summary>
        /// Base address for every request; all endpoint paths below are relative to it.
        /// </summary>
        private const string API_URL = "https://accounts.dev.imlab.by";
        /// <summary>
        /// True when the context had no response text at construction time. It is passed as the
        /// third argument of the success log for deposits and withdrawals.
        /// </summary>
        private readonly bool isOpenMsgBox;
        private readonly RestClient client;
        /// <summary>
        /// Set only by GetToken on success and reused as the bearer header by every later request;
        /// it holds the last token obtained, or null before the first success.
        /// </summary>
        private string token;
        /// <summary>
        /// Its FillDataRow is called for each printed item before that item's SaleItem is built.
        /// </summary>
        private MethodsFiscalPrint methodsFiscal;

        /// <summary>
        /// Reads _context.Data.Response here, before any failure path in this class can overwrite
        /// it.
        /// </summary>
        public KassaCloud(IFiscalPrinterContext context) : base(context)
        {
            isOpenMsgBox = string.IsNullOrEmpty(_context.Data.Response);
            methodsFiscal = new MethodsFiscalPrint(_context.Data);
            this.client = new RestClient(API_URL);
        }

        /// <summary>
        /// Requests a token with a device-code grant, using the device login as client id and its
        /// serial number as device code. Returns false on a null reply, an error in the reply or an
        /// exception; only on success does it replace the stored token.
        /// </summary>
        private bool GetToken()
        {
            try
            {
                var request = new RestRequest("oauth/token", Method.POST);
                request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                request.AddQueryParameter("grant_type", "urn:ietf:params:oauth:grant-type:device_code");
                request.AddQueryParameter("client_id", _context.Device.Login);
                request.AddQueryParameter("device_code", _context.Device.SerialNumber);
                IRestResponse response = this.client.Execute(request);
                if (response is null)
                {
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Невозможно продолжить работу с устройством.", ELogStatus.Error);
                    AppLogs.MessageLog($"{_context.Device.Name}. Ответ от устройства: {response.StatusCode}", ELogStatus.Error);
                    return false;
                }

                // Json.NET returns null for an empty body, and CheckError then reports failure.
                Auth auth = JsonConvert.DeserializeObject<Auth>(response.Content);
                if (!this.CheckError(auth))
                {
                    return false;
                }

                this.token = auth.AccessToken;
                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [KassaCloud.GetToken]");
                return false;
            }
        }

        /// <summary>
        /// Posts a shift-open call with the current token. Success means only that the reply parses
        /// and carries no error text; nothing else from the reply is kept. SaleOrRefund calls it
        /// before every receipt.
        /// </summary>
        private bool OpenSession()
        {
            try
            {
                var request = new RestRequest("api/workstations.shift.open", Method.POST);
                request.AddHeader("Authorization", $"Bearer {this.token}");
                IRestResponse response = this.client.Execute(request);
                if (response is null)
                {
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Невозможно продолжить работу с устройством.", ELogStatus.Error);
                    AppLogs.MessageLog($"{_context.Device.Name}. Ответ от устройства: {response.StatusCode}", ELogStatus.Error);
                    return false;
                }

                Base session = JsonConvert.DeserializeObject<Base>(response.Content);
                return this.CheckError(session);
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [KassaCloud.CreateWithdraw]");
                return false;
            }
        }

        /// <summary>
        /// Fetches a token, opens a shift, builds the receipt body, posts it to urlPoint and stores
        /// the reply's UID in SignUTM. Any failed step returns false before the receipt is sent.
        /// </summary>
        private bool SaleOrRefund(string urlPoint = "api/workstations.doc.sale")
        {
            decimal total = 0, notPrintItemSum = 0;
            try
            {
                if (!this.GetToken())
                {
                    return false;
                }

                if (!this.OpenSession())
                {
                    return false;
                }

                Common data = new Common();
                data.Items = new List<SaleItem>();
                data.Payments = new List<PaymentItem>();
                // With no print items, the receipt is still posted, with an empty item list and
                // only the payments.
                if (_context.Data.opData.PrintItems.Count > 0)
                {
                    foreach (ReceiptPrintItem item in _context.Data.GetReceiptPrintItems(true))
                    {
                        // Items flagged IsNotPrint are left off the receipt, and their totals go
                        // to notPrintItemSum instead.
                        if (item.IsNotPrint)
                        {
                            notPrintItemSum += item.Total;
                            continue;
                        }

                        methodsFiscal.FillDataRow(item, _context.Data);
                        // Price goes out in hundredths and quantity in thousandths, e.g. PriceOut
                        // 12.345 gives 1234.5, which Convert.ToInt32 rounds to even as 1234, and
                        // Quantity 1.5 gives 1500. A value beyond the int range throws, and the
                        // catch below turns that into false.
                        SaleItem d = new SaleItem
                        {
                            Name = item.PrintName,
                            Price = Convert.ToInt32(item.PriceOut * 100),
                            Quantity = Convert.ToInt32(item.Quantity * 1000.0M),
                            Tax = GetVatGroup(item.TaxSystem)
                        };
                        // A marked item gets its mark as a single Scan entry; unmarked items leave
                        // Code unset.
                        if (item.ItemMark != null)
                        {
                            ItemCode itemCode = new ItemCode();
                            itemCode.Scan = new List<Scan>();
                            itemCode.Scan.Add(new Scan
                            {
                                UKZ = item.ItemMark.Value
                            });
                            d.Code = itemCode;
                        }

                        data.Items.Add(d);
                        total += item.Total;
                    }
                }

                foreach (Payment_v2 payment in _context.Data.opData.Payments)
                {
                    // Zero-sum payments are not sent at all.
                    if(payment.PaySum == 0)
                    {
                        continue;
                    }
                    PaymentItem paymentItem = new PaymentItem
                    {
                        Type = Convert.ToInt32(payment.PaySum * 100)
                    };
                    // Cash maps to 0, CashCashless to 1 and IdCode to 2; any other pay type keeps
                    // the value set in the initializer above.
                    switch ((ECodeTypePay)payment.PayType)
                    {
                        case ECodeTypePay.Cash:
                            paymentItem.Type = 0;
                            break;

                        case ECodeTypePay.CashCashless:
                            paymentItem.Type = 1;
                            break;

                        case ECodeTypePay.IdCode:
                            paymentItem.Type = 2;
                            break;
                    }

                    data.Payments.Add(paymentItem);
                }

                // Serialized only after all items and payments are gathered.
                string requestJson = JsonConvert.SerializeObject(data);
                var request = new RestRequest(urlPoint, Method.POST);
                request.AddHeader("Authorization", $"Bearer {this.token}");
                request.AddParameter("application/json", requestJson, ParameterType.RequestBody);
                IRestResponse response = this.client.Execute(request);
                if (response is null)
                {
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Невозможно продолжить работу с устройством.", ELogStatus.Error);
                    AppLogs.MessageLog($"{_context.Device.Name}. Ответ от устройства: {response.StatusCode}", ELogStatus.Error);
                    return false;
                }

                Base respData = JsonConvert.DeserializeObject<Base>(response.Content);
                if (!this.CheckError(respData))
                {
                    return false;
                }

                // Only the UID comes from the reply; the receipt number in the log is whatever the
                // context already held.
                _context.Data.SignUTM = respData.UID;
                AppLogs.MessageLog($"{_context.Device.Name}. Чек No:{_context.Data.ReceiptNumber} Успешно распечатан.");
                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [KassaCloud.SaleOrRefund]");
                return false;
            }
        }

        /// <summary>
        /// Fetches a token and posts a deposit without opening a shift. The cashier name is cut to
        /// 20 characters, and the sum is sent as absolute hundredths, e.g. 150.25 becomes 15025.
        /// </summary>
        private bool CreateDeposit()
        {
            try
            {
                if (!this.GetToken())
                {
                    return false;
                }

                Common data = new Common();
                data.Header.Cashier = ConvertString.SafeSubstring(_context.Data.User, 0, 20);
                data.Sum = Convert.ToInt32(Math.Abs(_context.Data.SumMoneyInOut) * 100);
                string requestJson = JsonConvert.SerializeObject(data);

                var request = new RestRequest("api/workstations.doc.deposit", Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", $"Bearer {this.token}");
                request.AddParameter("application/json", requestJson, ParameterType.RequestBody);
                IRestResponse response = this.client.Execute(request);
                if (response is null)
                {
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Невозможно продолжить работу с устройством.", ELogStatus.Error);
                    AppLogs.MessageLog($"{_context.Device.Name}. Ответ от устройства: {response.StatusCode}", ELogStatus.Error);
                    return false;
                }

                Base respData = JsonConvert.DeserializeObject<Base>(response.Content);
                if (!this.CheckError(respData))
                {
                    return false;
                }

                AppLogs.MessageLog($"{_context.Device.Name}. Операция внесения на сумму {_context.Data.SumMoneyInOut:0.00} выполнена успешно.", ELogStatus.Success, isOpenMsgBox);
                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [KassaCloud.CreateDeposit]");
                return false;
            }
        }

        /// <summary>
        /// Same flow as CreateDeposit but posts to the withdraw endpoint. Because of Math.Abs, a
        /// SumMoneyInOut of -50 is sent as 5000.
        /// </summary>
        private bool CreateWithdraw()
        {
            try
            {
                if (!this.GetToken())
                {
                    return false;
                }

                Common data = new Common();
                data.Header.Cashier = ConvertString.SafeSubstring(_context.Data.User, 0, 20);
                data.Sum = Convert.ToInt32(Math.Abs(_context.Data.SumMoneyInOut) * 100);
                string requestJson = JsonConvert.SerializeObject(data);

                var request = new RestRequest("api/workstations.doc.withdraw", Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", $"Bearer {this.token}");
                request.AddParameter("application/json", requestJson, ParameterType.RequestBody);
                IRestResponse response = this.client.Execute(request);
                if (response is null)
                {
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Невозможно продолжить работу с устройством.", ELogStatus.Error);
                    AppLogs.MessageLog($"{_context.Device.Name}. Ответ от устройства: {response.StatusCode}", ELogStatus.Error);
                    return false;
                }

                Base respData = JsonConvert.DeserializeObject<Base>(response.Content);
                if (!this.CheckError(respData))
                {
                    return false;
                }

                AppLogs.MessageLog($"{_context.Device.Name}. Операция изъятия на сумму {_context.Data.SumMoneyInOut:0.00} выполнена успешно.", ELogStatus.Success, isOpenMsgBox);
                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [KassaCloud.CreateWithdraw]");
                return false;
            }
        }

        /// <summary>
        /// A positive sum means a deposit; zero or negative means a withdrawal. A token is fetched
        /// here, and CreateDeposit and CreateWithdraw each fetch one again.
        /// </summary>
        public override bool MoneyInOut()
        {
            if (!this.GetToken())
            {
                return false;
            }

            if (_context.Data.SumMoneyInOut > 0)
            {
                return this.CreateDeposit();
            }

            return this.CreateWithdraw();
        }

        /// <summary>
        /// Service documents succeed without any request. Sale operations go to the sale endpoint,
        /// and every other operation type goes to the refund endpoint.
        /// </summary>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            if (ePrintTypeCode == EPrintTypeCode.Service)
            {
                return true;
            }

            if (_context.Data.opData.OperType == ECodeOperationType.Sale)
                return SaleOrRefund("api/workstations.doc.sale");

            return SaleOrRefund("api/workstations.doc.refund");
        }

        /// <summary>
        /// Only a Z report reaches the service; every other receipt type returns false.
        /// </summary>
        public override bool PrintReport(EReceiptType receiptType)
        {
            switch(receiptType)
            {
                case EReceiptType.ReportX:
                    // The service has no X report call, so an X report fails.
                    return false;
                case EReceiptType.ReportZ:
                    return ReportZ();
                default:
                    return false;
            }
        }

        /// <summary>
        /// Closes the shift with a fresh token and copies the reply's Number into ReceiptNumber and
        /// its UUID into SignUTM, so callers read the Z report result from the context.
        /// </summary>
        private bool ReportZ()
        {
            try
            {
                if (!this.GetToken())
                {
                    return false;
                }

                var request = new RestRequest("api/workstations.shift.close", Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", $"Bearer {this.token}");
                IRestResponse response = this.client.Execute(request);
                if (response is null)
                {
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Невозможно продолжить работу с устройством.", ELogStatus.Error);
                    AppLogs.MessageLog($"{_context.Device.Name}. Ответ от устройства: {response.StatusCode}", ELogStatus.Error);
                    return false;
                }

                CloseShift respData = JsonConvert.DeserializeObject<CloseShift>(response.Content);
                if (!this.CheckError(respData))
                {
                    return false;
                }

                _context.Data.ReceiptNumber = respData.Number;
                _context.Data.SignUTM = respData.UUID;
                AppLogs.MessageLog($"{_context.Device.Name}. Получены данные по Z отчёту.");
                return true;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [KassaCloud.ReportZ]");
                return false;
            }
        }

        /// <summary>
        /// True only when the reply parsed to a non-null object and its Error is null, empty or
        /// whitespace. It neither logs nor sets Response, so callers that return false after it do
        /// so without a message.
        /// </summary>
        private bool CheckError(Base response)
        {
            if (response is null)
            {
                return false;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(response.Error))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Maps the item's TaxSystem code to the string sent in SaleItem.Tax: 1 gives "20", 2 gives
        /// "10" and 5 gives "25", while 3, 4 and any other code give "0".
        /// </summary>
        private string GetVatGroup(int vatGroupCode)
        {
            switch (vatGroupCode)
            {
                case 1:
                    return "20";
                case 2:
                    return "10";
                case 3:
                    return "0";
                case 4:
                    return "0";
                case 5:
                    return "25";
                default:
                    return "0";
            }
        }

        /// <summary>
        /// Nothing of its own is released here; disposal is left entirely to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
