/*
 * Runs one QR payment against the bank's order API using RestSharp. It gets an OAuth token for the
 * order-creation scope, then creates an order whose form URL is drawn as a QR image on the shared
 * OperationData. It then gets a second token for the status scope and polls the order until the
 * status reads PAID, the 12 polls run out or the caller cancels. The bearer token, the order ID
 * and the last parsed status are kept in instance fields, so each step depends on the one before
 * it. Each HTTP step runs synchronously inside Task.Run, retries once on a 500 response, and turns
 * an exception into a logged false.
 */
using Newtonsoft.Json;
using NLog;
using QRCoder;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace LormeVan.BusinesLogic.API
{
    /// <summary>
    /// One instance carries a single payment's state between calls; a second CreateOrder on the
    /// same instance overwrites the stored order ID, and every GetToken overwrites the token.
    /// </summary>
    public class SberPayQR_api
    {
        private const string ApiURL_test = "https://dev.api.sberbank.ru/ru/prod";//тестовый url
        /// <summary>
        /// All three endpoints are built from the one base constant when the instance is created,
        /// so changing the base moves all of them together.
        /// </summary>
        readonly string ApiURL_CreateOrder = string.Format("{0}/order/v1/creation", ApiURL_test);//запрос на создание операции
        readonly string ApiURL_Token = string.Format("{0}/tokens/v2/oauth", ApiURL_test);//запрос на получение токена
        readonly string ApiURL_Status = string.Format("{0}/order/v1/status", ApiURL_test);//запрос на получение статуса заказа
        /// <summary>
        /// Pay requests ScopeOrder before CreateOrder and ScopeStatus before polling, so the token
        /// in use carries the scope of the next call.
        /// </summary>
        private const string ScopeOrder = "https://api.sberbank.ru/order.create";//нужен для создания заказа
        private const string ScopeStatus = "https://api.sberbank.ru/order.status";//нужен для получения статуса заказа
        private const string ClientID_test = "YOUR_TEST_CLIENT_ID";//тестовый client_id
        private const string ClientSecret_test = "YOUR_TEST_CLIENT_SECRET";//тестовый client_secret
        /// <summary>
        /// Field initialisers run before the constructor body, so these two settings values are
        /// already read when the constructor builds apiKey from them.
        /// </summary>
        private string ClientID = CurrentSettings_v2.PayQrClientID;//рабочий client_id
        private string ClientSecret = CurrentSettings_v2.PayQrClientSecret;//рабочий client_secret

        /// <summary>
        /// Базовый токен авторизации
        /// </summary>
        private string apiKey;

        /// <summary>
        /// Written only by a successful GetToken and sent in the Bearer header by CreateOrder and
        /// GetStatus.
        /// </summary>
        private string BearerToken { get; set; } = string.Empty;//токен авторизации

        /// <summary>
        /// Filled by CreateOrder from the response's Status.OrderId and sent by GetStatus as
        /// OrderId; it stays empty until an order is created.
        /// </summary>
        private string responseOrderID = string.Empty;//ID операция в сервисе

        /// <summary>
        /// Changed only by a GetStatus call that succeeds; Pay's loop returns true when it reads
        /// PAID.
        /// </summary>
        private EOrderStatus orderStatus = EOrderStatus.New; //статус операции в сервисе

        /// <summary>
        /// Supplies the document number and date, partner, total and detail rows for the order, and
        /// receives progress text, the QR image and the form URL through SetResponse and SetImage.
        /// </summary>
        private OperationData opData; //данные операции

        #region Конструктор

        public SberPayQR_api(OperationData opData)
        {
            this.opData = opData;

            // The Basic credential is the Base64 of "id:secret"; for example, id abc and secret
            // xyz give the Base64 of "abc:xyz". GetToken sends it as the Authorization header.
            apiKey = ConvertString.Base64Encode(ClientID + ":" + ClientSecret);
        }

        #endregion

        #region Функции оплаты

        /// <summary>
        /// Оплата через Сбербанк, вызов большой диалоговой формы и в формке с QR
        /// </summary>
        /// <returns>True - Успех, False - нет</returns>
        public async Task<bool> PayAsync(CancellationTokenSource ctsPayQR)
        {
            // If the token is already cancelled, the method returns false without starting any
            // work. If the token is cancelled between that check and Task.Run, the awaited task is
            // cancelled, the exception reaches the catch and the result is also false.
            try
            {
                CancellationToken ct = ctsPayQR.Token;
                if (ctsPayQR.IsCancellationRequested || ctsPayQR.Token.IsCancellationRequested) return false;

                // Pay also checks the token between status polls, so cancelling stops the polling.
                return await Task.Run(() => { return Pay(ct); }, ctsPayQR.Token);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Оплата через Cбербанк QR
        /// </summary>
        /// <returns>True - Успех, False - нет</returns>
        public async Task<bool> PayTestAsync()
        {
            // Runs the demo flow on the thread pool. No order is created, and the result is true
            // after the two waits if a status-scope token was obtained.
            return await Task.Run(() => { return PayTest(); });
        }

        private async Task<bool> PayTest()
        {
            // Shows a QR for a fixed placeholder URL and passes the same URL with code 5, the same
            // way CreateOrder does with the real form URL.
            GenerateQR("https://vendor.example");
            opData.SetResponse("https://vendor.example", 5);

            // Only the status-scope token is requested here; if no token is obtained, the demo
            // ends with false.
            await GetTokenAsync(ScopeStatus);

            if (string.IsNullOrWhiteSpace(BearerToken)) return false;

            opData.SetResponse("Сканируйте QR код через приложение Сбербанка.\nОжидание получения статуса операции от Сбербанк Плати QR.", 2);
            // The two 5.5-second pauses imitate the polling wait, and the QR image is removed
            // between them.
            await Task.Delay(5500);

            opData.SetImage(null);
            opData.SetResponse("Ожидание получения статуса операции от Сбербанк Плати QR.", 2);
            await Task.Delay(5500);

            return true;
        }


        /// <summary>
        /// Оплата через Cбербанк QR
        /// </summary>
        /// <returns>True - Успех, False - нет</returns>
        private async Task<bool> Pay(CancellationToken ct)
        {
            #region Запрашиваем токен

            // Step one gets a token with the order-creation scope, which CreateOrder sends.
            opData.SetResponse("Получение токена от Сбербанк Плати QR", 2);
            await GetTokenAsync(ScopeOrder);

            // GetToken writes BearerToken only on success, so a blank value here means no token
            // has been obtained by this instance.
            if (string.IsNullOrWhiteSpace(BearerToken)) return false;

            #endregion

            #region Создаем заказ

            opData.SetResponse("Создание операции в Сбербанк Плати QR", 2);
            // Step two: on success, responseOrderID is set and the QR with the form URL is already
            // shown.
            if (await CreateOrderAsync() == false) return false;

            #endregion

            #region Запрашиваем токен

            // Step three replaces the token with one for the status scope before polling starts.
            await GetTokenAsync(ScopeStatus);

            if (string.IsNullOrWhiteSpace(BearerToken)) return false;

            #endregion

            // The counter runs from 0 to 11, so at most 12 status requests are made. Each request
            // is followed by a 5.5-second pause, which adds up to 66 seconds of waiting plus
            // request time before the count == 12 branch returns false.
            for (int count = 0; ; count++)
            {
                // Checked before every poll; this check is how a cancelled wait turns into a
                // return of false.
                if (ct.IsCancellationRequested)
                    return false;
                if (count == 12)
                {
                    AppLogs.MessageLog("Получение статуса от банка прервано по таймауту (60 секунд).", ELogStatus.Information);
                    return false;
                }

                opData.SetResponse(string.Format("Ожидание получения статуса операции \nот Сбербанк Плати QR. Попытка {0} из 12.", count), 2);
                var statusRes = await GetStatusAsync();
                // A failed status request, or any status other than PAID (CREATED, REFUNDED, or an
                // unknown value parsed as New), falls through to the next wait.
                if (statusRes)
                {
                    if (orderStatus == EOrderStatus.PAID)
                    {
                        // Removes the QR from the form once payment is confirmed.
                        opData.SetImage(null);
                        return true;
                    }
                }
                // WhenAny completes even when the delay is cancelled, so cancellation does not
                // throw here; the check at the top of the next pass sees it and returns false.
                await Task.WhenAny(Task.Delay(5500, ct));
            }
        }
        #endregion

        #region Функции общего назначения

        /// <summary>
        /// Получение статуса операции
        /// </summary>
        /// <param name="isReturn">флаг для внутренного использования. Используется для повторного запроса статуса после неудачного получения</param>
        /// <returns></returns>
        public bool GetStatus(bool isReturn = true)
        {
            // Sends the stored order ID with a fresh request UID. On 200, it parses
            // Status.OrderState into orderStatus and returns true. A 500 is retried once by
            // calling itself with isReturn false, so at most two requests are made. Any other
            // status, a null response or an exception returns false and leaves orderStatus
            // unchanged.
            try
            {
                DateTime now = DateTime.Now;

                // RqUid is a GUID with the dashes removed (32 hex characters). The same value is
                // sent in the x-Introspect-RqUID header, so the body and the header match.
                SberPayQrStatus path = new SberPayQrStatus()
                {
                    RqUid = Guid.NewGuid().ToString().Replace("-", ""),
                    RqTm = now.ToString("yyyy-MM-ddTHH:mm:ssZ"),
                    OrderId = responseOrderID,
                };

                string jsonString = JsonConvert.SerializeObject(path, Newtonsoft.Json.Formatting.Indented);

                AppLogs.MessageLog("Получение статуса заказа от " + ApiURL_Status, ELogStatus.Warning);

                RestClient client = new RestClient(ApiURL_Status);
                client.Timeout = 0;
                var request = new RestRequest();
                request.Method = Method.POST;
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Bearer " + BearerToken);
                request.AddHeader("Content-type", "application/json");
                request.AddHeader("X-IBM-Client-Id", ClientID);
                request.AddHeader("x-Introspect-RqUID", path.RqUid);
                request.AddParameter("", jsonString, "application/json", ParameterType.RequestBody);
                var response = client.Post(request);

                if (response == null)
                {
                    AppLogs.MessageLog("Не удалось получить статус заказа от " + ApiURL_Status, ELogStatus.Warning);
                    return false;
                }

                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                        break;

                    case HttpStatusCode.InternalServerError:
                        if (isReturn)
                        {
                            AppLogs.MessageLog("Не удалось получить статус заказа от " + ApiURL_Status + ", ответ: " + response.StatusDescription + ". Будет предпринята повторная попытка.", ELogStatus.Warning);
                            return GetStatus(false);
                        }
                        AppLogs.MessageLog("Не удалось получить статус заказа от " + ApiURL_Status + ", ответ: " + response.StatusDescription, ELogStatus.Warning);
                        return false;

                    default:
                        AppLogs.MessageLog("Не удалось получить статус заказа от " + ApiURL_Status + ", ответ: " + response.StatusDescription, ELogStatus.Warning);
                        return false;
                }

                string content = response.Content;
                SberPayQrCommon resposeObj = JsonConvert.DeserializeObject<SberPayQrCommon>(content);

                // A state that is unknown or missing becomes New through ParseStatus. A body
                // without Status throws here, and the catch reports it as false.
                orderStatus = ParseStatus(resposeObj.Status.OrderState);

                AppLogs.MessageLog("Получен статус заказа на " + ApiURL_Status, ELogStatus.Information);

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [SberPayQR.GetStatus]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Получение статуса операции
        /// </summary>
        /// <returns></returns>
        private async Task<bool> GetStatusAsync()
        {
            // Runs the blocking GetStatus on the thread pool with the default isReturn, so the
            // single retry on 500 still applies.
            return await Task.Run(() => { return GetStatus(); });
        }

        /// <summary>
        /// Получение токена авторизации
        /// </summary>
        /// <param name="scope">Необходимые права для получения токена авторизации</param>
        /// <returns></returns>
        private async Task<bool> GetTokenAsync(string scope)
        {
            // Runs the blocking GetToken on the thread pool; the caller reads BearerToken
            // afterwards instead of using the returned flag.
            return await Task.Run(() => { return GetToken(scope); });
        }

        /// <summary>
        /// Создание заказа на оплату через apk
        /// </summary>
        /// <returns>да - успех, нет - фейл</returns>
        private async Task<bool> CreateOrderAsync()
        {
            // Runs the blocking CreateOrder on the thread pool with its single retry on 500
            // enabled.
            return await Task.Run(() => { return CreateOrder(); });
        }

        #endregion

        #region Вспомогательные функции

        /// <summary>
        /// Создание заказа на оплату через Сбербанк, QR код приходит в ответ
        /// </summary>
        /// <param name="isReturn">флаг для внутренного использования. Используется для повторного создания заказа после неудачного создания заказа</param>
        /// <returns>да - успех, нет - фейл</returns>
        private bool CreateOrder(bool isReturn = true)
        {
            // Builds the order from opData and posts it with the current bearer token. On 200, it
            // stores Status.OrderId and shows Status.OrderFormUrl as a QR. A 500 triggers one
            // recursive retry with isReturn false, which builds the body again with a new request
            // UID. Any other status logs the response body as well and returns false.
            try
            {
                AppLogs.MessageLog("Создание заказа на " + ApiURL_CreateOrder, ELogStatus.Warning);

                string rqUid = Guid.NewGuid().ToString().Replace("-", "");

                #region Формирование json

                // Amounts are sent in minor units, so a TotalSum of 123.45 becomes an OrderSum of
                // 12345. RqTm and OrderCreateDate both come from the document date, not from the
                // current time.
                var path = new SberPayQrOrder()
                {
                    RqUid = rqUid,
                    RqTm = opData.CurrentDocDate.ToString("yyyy-MM-ddTHH:mm:ssZ"),
                    OrderNumber = opData.CurrentDoc.ToString(),
                    OrderCreateDate = opData.CurrentDocDate.ToString("yyyy-MM-ddTHH:mm:ssZ"),
                    MemberId = opData.Partner.ID.ToString(),
                    Description = "Операция с [" + opData.MachineName + "]",
                    IdQr = CurrentSettings_v2.PayQrDeviceID,
                    Currency = "643",
                    OrderSum = Convert.ToInt32(opData.TotalSum * 100),
                    positions = new List<SberPayQrOrderPosition>
                    {
                    },
                };

                // Adds one position per Details row with its name and PriceOut times 100; a row
                // priced 49.90 becomes a PositionSum of 4990. Quantity is not sent, and a DBNull
                // PriceOut fails the conversion and ends in the catch.
                foreach (System.Data.DataRow dr in opData.dsDetails.Tables["Details"].Rows)
                {
                    SberPayQrOrderPosition path2 = new SberPayQrOrderPosition()
                    {
                        PositionName = dr["PrintName"].ToString(),
                        PositionSum = Convert.ToInt32(Convert.ToDecimal(dr["PriceOut"]) * 100),
                    };

                    path.positions.Add(path2);
                }


                string jsonString = JsonConvert.SerializeObject(path, Newtonsoft.Json.Formatting.Indented);

                #endregion

                #region Отправка запроса

                RestClient client = new RestClient(ApiURL_CreateOrder);
                client.Timeout = 0;
                var request = new RestRequest();
                request.Method = Method.POST;
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Bearer " + BearerToken);
                request.AddHeader("Content-type", "application/json");
                request.AddHeader("X-IBM-Client-Id", ClientID);
                // The same UID as the body's RqUid.
                request.AddHeader("x-Introspect-RqUID", rqUid);
                request.AddParameter("", jsonString, "application/json", ParameterType.RequestBody);
                var response = client.Post(request);

                #endregion

                #region Проверка ответа

                if (response == null)
                {
                    AppLogs.MessageLog("Не удалось создать заказ на " + ApiURL_CreateOrder, ELogStatus.Warning);
                    return false;
                }

                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                        break;

                    case HttpStatusCode.InternalServerError:
                        if (isReturn)
                        {
                            AppLogs.MessageLog("Не удалось создать заказ на " + ApiURL_CreateOrder + ", ответ: " + response.StatusDescription + ". Будет предпринята повторная попытка.", ELogStatus.Warning);
                            return CreateOrder(false);
                        }
                        AppLogs.MessageLog("Не удалось создать заказ на " + ApiURL_CreateOrder + ", ответ: " + response.StatusDescription, ELogStatus.Warning);
                        return false;

                    default:
                        AppLogs.MessageLog("Не удалось создать заказ на " + ApiURL_CreateOrder + ", ответ: " + response.StatusDescription + ": " + response.Content, ELogStatus.Warning);
                        return false;
                }

                string content = response.Content;
                SberPayQrCommon resposeObj = JsonConvert.DeserializeObject<SberPayQrCommon>(content);

                // Kept for GetStatus; the next successful CreateOrder overwrites it.
                responseOrderID = resposeObj.Status.OrderId;

                #endregion

                AppLogs.MessageLog("Создан заказ на " + ApiURL_CreateOrder, ELogStatus.Information);

                // The form URL is both drawn as a QR image and passed as text with code 5.
                GenerateQR(resposeObj.Status.OrderFormUrl);
                opData.SetResponse(resposeObj.Status.OrderFormUrl, 5);

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [SberPayQR.CreateOrder]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Генерация QR
        /// </summary>
        /// <param name="url"></param>
        private void GenerateQR(string url)
        {
            // QRCoder encodes the URL with error-correction level Q and renders it at 20 pixels
            // per module; the image replaces whatever opData showed before.
            QRCodeGenerator qrGenerator = new QRCodeGenerator();
            QRCodeData qrCodeData = qrGenerator.CreateQrCode(url, QRCodeGenerator.ECCLevel.Q);
            QRCode qrCode = new QRCode(qrCodeData);

            opData.SetImage(qrCode.GetGraphic(20));
        }


        /// <summary>
        /// Получение токена авторизации
        /// </summary>
        /// <param name="isReturn">флаг для внутренного использования. Используется для повторного запроса токена после неудачного получения</param>
        /// <param name="scope">Необходимые права для получения токена авторизации</param>
        /// <returns></returns>
        private bool GetToken(string scope, bool isReturn = true)
        {
            // Makes an OAuth client-credentials request: Basic auth with apiKey, a form body with
            // grant_type and the scope, and a fresh RqUID header. On 200, the access token is
            // stored in BearerToken. A 500 is retried once by recursion, and every other outcome
            // returns false without changing BearerToken.
            try
            {
                AppLogs.MessageLog("Получение токена от " + ApiURL_Token, ELogStatus.Warning);

                RestClient client = new RestClient(ApiURL_Token);
                client.Timeout = 0;
                var request = new RestRequest();
                request.Method = Method.POST;
                request.AddHeader("Accept", "application/json");
                request.AddHeader("Authorization", "Basic " + apiKey);
                request.AddHeader("Content-type", "application/x-www-form-urlencoded");
                request.AddHeader("RqUID", Guid.NewGuid().ToString().Replace("-", ""));
                request.AddHeader("x-ibm-client-id", ClientID);
                // The body is built by plain concatenation: grant_type=client_credentials&scope=
                // followed by the scope string exactly as passed, with no URL encoding.
                request.AddParameter("application/x-www-form-urlencoded", "grant_type=client_credentials&scope=" + scope, ParameterType.RequestBody);
                var response = client.Post(request);

                if (response == null)
                {
                    AppLogs.MessageLog("Не удалось получить токен от " + ApiURL_Token, ELogStatus.Warning);
                    return false;
                }

                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                        break;

                    case HttpStatusCode.InternalServerError:
                        if (isReturn)
                        {
                            AppLogs.MessageLog("Не удалось получить токен от " + ApiURL_Token + ", ответ: " + response.StatusDescription + ". Будет предпринята повторная попытка.", ELogStatus.Warning);
                            return GetToken(scope, false);
                        }
                        AppLogs.MessageLog("Не удалось получить токен от " + ApiURL_Token + ", ответ: " + response.StatusDescription, ELogStatus.Warning);
                        return false;

                    default:
                        AppLogs.MessageLog("Не удалось получить токен от " + ApiURL_Token + ", ответ: " + response.StatusDescription, ELogStatus.Warning);
                        return false;
                }

                string content = response.Content;
                SberPayQrToken resposeObj = JsonConvert.DeserializeObject<SberPayQrToken>(content);

                // A reply without an access token throws here, and the catch reports it as false.
                BearerToken = resposeObj.AccessToken.ToString();

                AppLogs.MessageLog("Получен токен на " + ApiURL_Token, ELogStatus.Information);

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [SberPayQR.GetToken]", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Парсинг статуса операции
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private EOrderStatus ParseStatus(string status)
        {
            // TryParse is case-sensitive and, on failure, leaves the default value, which is the
            // first member, New. "PAID" gives PAID, a numeric string such as "3" maps by value to
            // PAID, and "paid", null or an unlisted state give New.
            Enum.TryParse(status, out EOrderStatus value);
            return value;
        }

        /// <summary>
        /// New is declared first, so it is the zero value that ParseStatus falls back to; the other
        /// names must match the incoming state strings exactly.
        /// </summary>
        public enum EOrderStatus
        {
            New,
            CREATED,
            REFUNDED,
            PAID
        }

        #endregion
    }
}
