/*
 * Takes QR payments through a Sberbank ecommerce gateway over REST and leaves the receipt and
 * report commands unsupported. PayQrAsync drives the flow: RegisterAsync creates the order, saves
 * its orderId and shows a QR image built from the returned FormUrl. GetStatusAsync then polls
 * about once a second until the order is paid, cancelled, rejected or 120 polls pass. If the order
 * was registered but not paid, CancelAsync sends a decline. All three requests share the client
 * and orderId fields, so RegisterAsync must run before GetStatusAsync.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.DeviceManager.POS.RU.Sber;
using LormeVan.Resources;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace LormeVan.DeviceManager
{
    public class SberSbp : IPos
    {
        /// <summary>
        /// Default host, used when the device has no address; the three paths below are appended to
        /// whichever host is chosen.
        /// </summary>
        private const string API_URL = "https://epay.sberbank.ru";
        private const string API_URL_REGISTER = "/ecomm/gw/partner/api/v1/register.do";
        private const string API_URL_ORDER_STATUS = "/ecomm/gw/partner/api/v1/getOrderStatusExtended.do";
        private const string API_URL_DECLINE = "/ecomm/gw/partner/api/v1/decline.do";

        private readonly PosDevice device;
        private readonly Scripts.DataTemplate data;
        /// <summary>
        /// OrderStatus values that PayQrAsync acts on; any other value is handled like NotPay and
        /// polling continues.
        /// </summary>
        private enum EStatusQr : int
        {
            NotPay = 0,
            Pay = 2,
            AuthCancel = 3,
            AuthRejected = 6,
        }

        /// <summary>
        /// Created by RegisterAsync and reused by GetStatusAsync, which does not create one itself.
        /// </summary>
        private RestSharp.RestClient client;
        /// <summary>
        /// Set from the register response; CancelAsync does nothing while it is blank.
        /// </summary>
        private string orderId;
        private int statusQr;
        private readonly string host;

        public SberSbp(PosDevice device, Scripts.DataTemplate data)
        {
            this.device = device;
            this.data = data;
            // A blank or whitespace device.Address falls back to API_URL; otherwise the address
            // goes through ConvertString.ToWithHttp.
            host = string.IsNullOrWhiteSpace(device.Address) ? API_URL : ConvertString.ToWithHttp(device.Address, true);
        }


        public void CheckTransaction(bool isSuccessfully)
        {

        }

        /// <summary>
        /// These four commands write an unsupported-command message to data.Response and return
        /// false.
        /// </summary>
        public bool ControlReport()
        {
            data.Response = string.Format(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, device.Name, "ControlReport");
            return false;
        }

        public bool ReportX()
        {
            data.Response = string.Format(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, device.Name, "ReportX");
            return false;
        }

        public bool ReportZ()
        {
            data.Response = string.Format(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, device.Name, "ReportZ");
            return false;
        }

        public bool Send()
        {
            data.Response = string.Format(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, device.Name, "Send");
            return false;
        }

        /// <summary>
        /// Returns true only when the gateway reports the Pay status; every other exit returns
        /// false, with the reason in data.Response or the log.
        /// </summary>
        public async Task<bool> PayQrAsync(System.Threading.CancellationToken token)
        {
            var isCreated = false;
            var isResult = false;
            try
            {
                data.opData.SetResponse("Создание QR-кода в СБП", 2);
                // A failed registration returns before isCreated is set, so the finally block
                // sends no decline for an order that does not exist.
                if (!await RegisterAsync()) { return false; }
                isCreated = true;

                var count = 0;
                while (true)
                {
                    // The token is checked once per loop, and Task.Delay is not given it, so a
                    // cancellation can go unnoticed for about a second.
                    if (token.IsCancellationRequested)
                    {
                        AppLogs.Warning("{0}. Получение статуса аварийно прервано.", device.Name);
                        return false;
                    }
                    // count grows only after a NotPay or unknown status and a one-second delay, so
                    // polls run with count 0 through 119 and the 121st pass times out.
                    if (count >= 120)
                    {
                        data.Response = string.Format("{0}. Получение статуса от СБП прервано по таймауту (120 секунд).", device.Name);
                        AppLogs.Warning(data.Response);
                        data.opData.SetImage(null);
                        return false;
                    }

                    data.opData.SetResponse(string.Format("{0}.\nОжидание [{1} из 120] получения статуса оплаты по QR.", device.Name, count), 2);
                    // A failed status call ends the wait, and because the order already exists,
                    // the finally block declines it.
                    if (!await GetStatusAsync()) { return false; }

                    switch (statusQr)
                    {
                        case (int)EStatusQr.Pay:
                            AppLogs.Info("{0}. Получено подтверждение оплаты по QR. Ответ сервиса: {1}.", device.Name, statusQr);
                            data.opData.SetImage(null);
                            // Set before returning so that the finally block does not decline a
                            // paid order.
                            isResult = true;
                            return true;
                        case (int)EStatusQr.AuthCancel:
                            AppLogs.Warning("{0}. Отмена оплаты по QR. Ответ сервиса: {1}.", device.Name, statusQr);
                            data.Response = "Отмена оплаты по QR";
                            data.opData.SetImage(null);
                            return false;
                        case (int)EStatusQr.AuthRejected:
                            AppLogs.Warning("{0}. Получен отказ оплаты по QR. Ответ сервиса: {1}.", device.Name, statusQr);
                            data.Response = "Отказ оплаты по QR";
                            data.opData.SetImage(null);
                            return false;
                        case (int)EStatusQr.NotPay:
                        default:
                            await Task.Delay(1000);
                            count++;
                            break;
                    }
                }
            }
            finally
            {
                // This covers every non-paid exit after registration: timeout, token cancellation,
                // a cancel or reject status, a status error or an exception.
                if (isCreated && !isResult)
                {
                    // Not awaited, so PayQrAsync returns before the decline request finishes.
                    CancelAsync();
                }

            }
        }

        public async Task<bool> RegisterAsync()
        {
            try
            {
                // The order number joins the document number and the local time, such as
                // "42-20240131153000", so repeated attempts for one document differ. The amount is
                // in hundredths: a TotalSum of 123.45 gives 12345, and the int cast drops anything
                // smaller.
                var body = new Register(string.Format("{0}-{1:yyyyMMddHHmmss}", data.DocNumber, DateTime.Now), (int)(data.opData.TotalSum * 100))
                {
                    UserName = device.AuthLogin,
                    Password = device.AuthPassword,
                }.ToSerializeJson(Formatting.Indented);

                // A new client is made for every registration and replaces the previous one.
                client = new RestSharp.RestClient(host);
                var request = new RestSharp.RestRequest(API_URL_REGISTER, RestSharp.Method.POST);

                request.AddHeader("Content-Type", "application/json");
                request.AddParameter("application/json", body, RestSharp.ParameterType.RequestBody);

                // ServicePointManager settings apply to the whole process, so they are set again
                // before each request; the callback accepts only certificates with no SSL policy
                // errors.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

                var response = await client.PostAsync<RegisterResponse>(request);

                if (response == null)
                {
                    data.Response = "Сервер не вернул ответ.";
                    return false;
                }
                else if (!response.ErrorCode.Equals("0"))
                {
                    data.Response = response.ErrorMessage + "(" + response.ErrorCode + ")";
                    return false;
                }

                AppLogs.MessageLog("Получен ссылка [" + response.FormUrl + "] для формирования QR", ELogStatus.Debug, false);

                // Kept for the status polls and the decline.
                orderId = response.OrderId;
                var qrImage = GlobalCommon.GenerateQR(response.FormUrl);
                data.opData.SetImage(qrImage);
                // The payment link is also shown as text next to the QR image.
                data.opData.SetResponse(response.FormUrl, 5);

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [SberSbp.RegisterAsync]", ELogStatus.Debug, false, true);
                return false;
            }
        }

        public async Task<bool> GetStatusAsync()
        {
            try
            {
                // The status request carries the orderId saved by RegisterAsync plus the device
                // credentials.
                var request = new StatusRequest(orderId)
                {
                    UserName = device.AuthLogin,
                    Password = device.AuthPassword,
                };

                var requestRest = new RestSharp.RestRequest(API_URL_ORDER_STATUS, RestSharp.Method.POST);
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
                requestRest.AddHeader("Content-Type", "application/json");
                requestRest.AddParameter("application/json", request.ToSerializeJson(Formatting.Indented), RestSharp.ParameterType.RequestBody);
                var response = await client.PostAsync<StatusResponse>(requestRest);

                if (response == null)
                {
                    data.Response = "Сервер не вернул ответ.";
                    return false;
                }

                // Action codes 0 and -100 count as a valid answer, and their OrderStatus is stored
                // for PayQrAsync to read. Any other code fails the poll, with the gateway's
                // description and code.
                switch (response.ActionCode)
                {
                    case -100:
                    case 0:
                        statusQr = response.OrderStatus;
                        return true;

                    default:
                        data.Response = string.Format("{0}. {1}({2})", device.Name, response.ActionCodeDescription, response.ActionCode);
                        AppLogs.Warning(data.Response);
                        return false;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [SberSbp.GetStatusAsync]", ELogStatus.Debug, false, true);
                return false;
            }
        }

        /// <summary>
        /// Being async void, callers cannot await it or see its result; exceptions are caught and
        /// logged here, and failures only set data.Response.
        /// </summary>
        public async void CancelAsync()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(orderId)) { return; }

                var body = new StatusRequest(orderId)
                {
                    UserName = device.AuthLogin,
                    Password = device.AuthPassword,
                }.ToSerializeJson(Formatting.Indented);

                // Reuses the registration client when there is one, so a decline still works if
                // this is called without RegisterAsync.
                client = client ?? new RestSharp.RestClient(host);
                var request = new RestSharp.RestRequest(API_URL_DECLINE, RestSharp.Method.POST);

                request.AddHeader("Content-Type", "application/json");
                request.AddParameter("application/json", body, RestSharp.ParameterType.RequestBody);

                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

                var response = await client.PostAsync<Base>(request);

                if (response == null)
                {
                    data.Response = "Сервер не вернул ответ.";
                    return;
                }
                else if (!response.ErrorCode.Equals("0"))
                {
                    data.Response = response.ErrorMessage + "(" + response.ErrorCode + ")";
                    return;
                }

                // Success is only logged; data.Response keeps whatever reason PayQrAsync set
                // before.
                AppLogs.Warning("{0}. Выполнена отмена заказа для OrderId: {1}.", device.Name, orderId);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [SberSbp.CancelAsync]", ELogStatus.Debug, false, true);
            }
        }
    }
}
