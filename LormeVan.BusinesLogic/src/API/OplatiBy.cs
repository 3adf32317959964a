/*
 * Runs a QR payment, or the reversal of one, for a single cash-register operation against the
 * ОПЛАТИ.BY REST service. It uses connection settings from CurrentSettings_v2 and the operation
 * data passed to the constructor. PayAsync chooses the path. For a sale, Pay requests a dynamic QR
 * code and shows it, polls until the consumer has scanned it, posts the order with its items, then
 * polls the payment status. For any other operation type, CancelPay posts a reversal. The fields
 * sessionId, paymentId and status carry values from one request to the next, so these steps must
 * run in that order. GetTocken separately fetches a token by registration number.
 */
using ZalvaLio.API.BY.OplatiBy;
using Item = ZalvaLio.API.BY.OplatiBy.Item;
using Newtonsoft.Json;
using QRCoder;
using RestSharp;
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using static QRCoder.QRCodeGenerator;

namespace LormeVan.BusinesLogic.API
{
    /// <summary>
    /// Класс реализующий работу с сервисом ОПЛАТИ.BY
    /// v1.0
    /// </summary>
    public class OplatiBy
    {
        #region Изменить 
        /// <summary>
        /// Used as the {0} prefix of formatted log and progress messages; the plain messages spell
        /// out the same text themselves.
        /// </summary>
        public const string ServiceName = "ОПЛАТИ.BY";
        #endregion

        #region Константы запросов
        /// <summary>
        /// продавец может работать тольког с активным "access_token" после авторизации сотрудника
        /// срок жизни токена 3 часа
        /// </summary>
        public const string TOKENS = "tokens";



        /// <summary>
        /// These relative paths are appended only when the base URL ends with "/". Otherwise each
        /// method appends its own literal path with a leading slash, so editing a constant changes
        /// only the first case.
        /// </summary>
        public const string DemandPayment = "pos/demandPayment";
        public const string ConsumerStatus = "pos/consumerStatus"; //для регистрации расчетных операций продавцом
        /// <summary>
        /// Used as is to post a payment, with "/{paymentId}" appended to read its status, and with
        /// "/{paymentId}/reversals" appended for a reversal.
        /// </summary>
        public const string PosPayments = "pos/payments";
        #endregion

        /// <summary>
        /// Supplies the operation type, payments, printed items and cashier. It also receives
        /// progress text and the QR image through SetResponse and SetImage.
        /// </summary>
        OperationData opData;

        #region Конструктор
        public OplatiBy(OperationData opData)
        {
            this.opData = opData;
        }
        #endregion
        #region Общие методы



        /// <summary>
        /// продавец получает токен для авторизации от сервера ОПЛАТИ.BY
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public static bool GetTocken(string regNum, string apiUrl, out string token)
        {
            // An out parameter must be assigned on every return path, so every failure returns
            // false with an empty token.
            token = string.Empty;
            try
            {
                if (string.IsNullOrWhiteSpace(regNum))
                {
                    AppLogs.MessageLog("ОПЛАТИ.BY. Не указан регистрационный номер кассы при обращении к сервису.", ELogStatus.Warning);
                    return false;
                }
                if (string.IsNullOrWhiteSpace(apiUrl))
                {
                    AppLogs.MessageLog("ОПЛАТИ.BY. Не указан URL адрес для связи с сервисом.", ELogStatus.Warning);
                    return false;
                }
                // Both a base ending in "/api" and one ending in "/api/" become ".../api/tokens",
                // because the slash is added only when missing.
                apiUrl = apiUrl.EndsWith("/") ? apiUrl + TOKENS : apiUrl + "/" + TOKENS;

                var client = new RestClient(apiUrl);
                // 0 keeps RestSharp's default timeout, so a silent server cannot block this call
                // for ever.
                client.Timeout = 0;
                var request = new RestRequest(Method.GET);
                // Only the registration number identifies the register here; no stored token is
                // sent with this request.
                request.AddHeader("regNum", regNum);
                IRestResponse response = client.Get(request);

                if (response == null)
                {
                    AppLogs.MessageLog("ОПЛАТИ.BY. Не удалось получить токен от " + apiUrl + ".", ELogStatus.Warning);
                    return false;
                }
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    AppLogs.MessageLog(String.Format("{0}. Не удалось получить токен от {1}. Ответ сервиса: {2} ({3})", ServiceName, apiUrl, response.StatusCode, response.Content), ELogStatus.Warning);
                    return false;
                }
                // The header name is matched exactly. If no "token" header is present, data is
                // null, the next line throws, and the catch returns false.
                var data = response.Headers.FirstOrDefault(h => h.Name.Equals("token"));
                token = data.Value.ToString();
                return true;
            }
            catch (Exception ex)
            {
                // By this point apiUrl may already end in "/tokens", so the logged address is the
                // one actually called.
                AppLogs.MessageLog(ex, "ОПЛАТИ.BY. Не удалось получить токен от " + apiUrl + ".", ELogStatus.Warning, false, true);
                return false;
            }
        }
        /// <summary>
        /// Оплата по QR коду
        /// </summary>
        /// <returns></returns>
        public async Task<bool> PayAsync(System.Threading.CancellationTokenSource ctsPayQR)
        {
            try
            {
                // Checked before starting work; once a Task.Run has begun, the token does not stop
                // CancelPay part way, while Pay checks it between polls.
                var token = ctsPayQR.Token;
                if (ctsPayQR.IsCancellationRequested || ctsPayQR.Token.IsCancellationRequested)
                {
                    return false;
                }
                // Every operation type other than Sale takes the reversal path, not only refunds.
                if (opData.OperType == ECodeOperationType.Sale)
                {
                    // Task.Run with an async lambda unwraps the inner task, so the await yields
                    // Pay's bool rather than a Task.
                    return await Task.Run(() => Pay(token), ctsPayQR.Token);
                }
                else
                {
                    return await Task.Run(() => CancelPay(), ctsPayQR.Token);
                }
            }
            catch
            {
                // Any exception gives false, including the cancellation Task.Run raises when the
                // token is cancelled before the work starts.
                return false;
            }
        }
        /// <summary>
        /// GetQr sets this from the QR response; GetStatus sends it as a header and PaymentSend
        /// puts it in the order body.
        /// </summary>
        long sessionId;
        /// <summary>
        /// Set by PaymentSend from the service response, or by CancelPay from the refund receipt
        /// number. PaymentSendStatus and CancelPay build their URLs from it.
        /// </summary>
        long paymentId;
        /// <summary>
        /// Written by PaymentSend, PaymentSendStatus and CancelPay. Pay treats 1 as paid, 2 to 5 as
        /// failed and 0 as still waiting.
        /// </summary>
        int status;
        #endregion
        /// <summary>
        /// post запрос для отмены операции через qr код
        /// </summary>
        /// <returns></returns>
        private bool CancelPay()
        {
            try
            {
                opData.SetResponse("ОПЛАТИ.BY. Запрос к сервису для отмены операции.");

               
                // The refund receipt number is used directly as the payment id in the reversal
                // path.
                paymentId = ConvertString.ToLong(opData.ReceiptNumberRefund);

               
                // With paymentId 42, either branch yields a path ending in
                // "pos/payments/42/reversals".
                var apiUrl = CurrentSettings_v2.PayQrURL.EndsWith("/")? CurrentSettings_v2.PayQrURL +  PosPayments + String.Format("/{0}", paymentId) + "/reversals" : CurrentSettings_v2.PayQrURL + "/pos/payments" + String.Format("/{0}", paymentId) + "/reversals";

                
                // OrderNumber joins the object ID and current document, so ID 5 and document 17
                // give "5_17". Sum is the PaySum of the first payment whose PayType is 9.
                var request = new PaymentRequest()
                {
                    OrderNumber = String.Format("{0}_{1}", opData.Object.ID, opData.CurrentDoc),
                    Sum = opData.Payments.FirstOrDefault(p => p.PayType == 9).PaySum
                };
                // SessionId is never set on this path, so it is sent as 0. The property is a
                // non-nullable long, and NullValueHandling.Ignore only drops nulls.
                request.Details = new Details();
                request.Details.AmountTotal = request.Sum;
                request.Details.CashierName = opData.User.PrintName;
                request.Details.RegNum = CurrentSettings_v2.PayQrDeviceID;
                request.Details.Items = new System.Collections.Generic.List<Item>();
                foreach (var item in opData.PrintItems)
                {
                    request.Details.Items.Add(new Item()
                    {
                        Name = item.PrintName,
                        Quantity = item.Quantity,
                        Price = item.PriceOut,
                        Cost = item.Total
                    });
                }
                // Indented formatting changes only whitespace in the body, not its content.
                string stringData = Newtonsoft.Json.JsonConvert.SerializeObject(request, Formatting.Indented); 
                var client = new RestClient(apiUrl);
                client.Timeout = 0;
                var vRequest = new RestRequest(Method.POST);
                // Sends the token that SaveToken stored from the last successful POST; each POST
                // may replace it.
                vRequest.AddHeader("token", CurrentSettings_v2.PayQrClientSecret);
                vRequest.AddHeader("regNum", CurrentSettings_v2.PayQrDeviceID);
                vRequest.AddHeader("Content-type", "application/json");

                // A parameter with an empty name and RequestBody type sends stringData as the raw
                // JSON body.
                vRequest.AddParameter("", stringData, "application/json",
                                 ParameterType.RequestBody);
                IRestResponse response = client.Post(vRequest);

                if (response == null)
                {
                    AppLogs.MessageLog("ОПЛАТИ.BY. Не удалось получить статус отмены операции.", ELogStatus.Warning);
                    return false;
                }
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    AppLogs.MessageLog(String.Format("{0}.Не удалось получить состояние отправки данных для отмены операции, ответ: {1} ({2})", ServiceName, response.StatusCode, response.Content), ELogStatus.Warning);
                    return false;
                }

                // The token is saved before the body is parsed. If the response has no token
                // header, SaveToken throws and the catch returns false despite the 200 status.
                SaveToken(response);
                var oplatiByResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<OplatiByCommon>(response.Content);
                if (oplatiByResponse == null)
                {
                    return false;
                }

                // A missing status or payment id maps to 0, because Convert.ToInt32 and
                // Convert.ToInt64 take the nullable as object and return 0 for null. The method's
                // result does not depend on these values.
                status = Convert.ToInt32(oplatiByResponse.Status);
                paymentId = Convert.ToInt64(oplatiByResponse.PaymentId);

                AppLogs.MessageLog("ОПЛАТИ.BY. Получено подтверждение отмены данных для оплаты.", ELogStatus.Information);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [OplatiBy.CancelPay]", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// запрос для оплаты через QR код
        /// </summary>
        /// <returns></returns>
        private async Task<bool> Pay(System.Threading.CancellationToken token)
        {
            //отправить запрос на получение QR
            opData.SetResponse("ОПЛАТИ.BY. Создание QR-кода.");
            // GetQr stores sessionId and displays the code. If it fails, polling never starts.
            var stageGetQr = await GetQrAsync();
            if (!stageGetQr)
            {
                return false;
            }
            int count = 0;
            // At most 20 GetStatus calls, 3 seconds apart, give about 60 seconds plus request
            // time. The attempt number shown starts at 0.
            while (true)
            {
                // Cancellation is checked before the attempt limit. Every exit from this loop
                // clears the displayed QR image.
                if (token.IsCancellationRequested)
                {
                    opData.SetImage(null);
                    return false;
                }
                if (count == 20)
                {
                    AppLogs.MessageLog("ОПЛАТИ.BY. Получение статуса прервано по таймауту (60 секунд).", ELogStatus.Information);
                    opData.SetImage(null);
                    return false;
                }
                opData.SetResponse(String.Format("{0}. Ожидание подтверждения начала оплаты по QR от клиента.\nПопытка {1} из 20.", ServiceName, count));
                var stageGetStatus = await GetStatusAsync();
                if (stageGetStatus)
                {
                    AppLogs.MessageLog("ОПЛАТИ.BY. Получено подтверждение начала оплаты по QR-коду.", ELogStatus.Information);
                    opData.SetImage(null);
                    break;
                }
                // Task.WhenAny returns normally even when the cancelled delay faults. The loop
                // therefore goes on to the token check instead of ending in an exception.
                await Task.WhenAny(Task.Delay(3000, token));
                count++;
            }
            // отправить на сервер opData для его оплаты
            opData.SetResponse("ОПЛАТИ.BY. Отправка данных для оплаты");
            // PaymentSend fills status and paymentId from the response. A status of 1 finishes at
            // once, 0 leads to the polling below, and any other value fails.
            var sendPayment = await PaymentSendAsync();
            if (!sendPayment)
            {
                opData.SetImage(null);
                return false;
            }

            // проверить статус платежа 1 раз
            if (status == 1)
            {
                // The QR image was already cleared when the scan was confirmed, so none of the
                // later exits clear it.
                AppLogs.MessageLog("ОПЛАТИ.BY. Получено автоматическое подтверждение оплаты", ELogStatus.Information);
                return true;
            }
            else if (status != 0)
            {
                AppLogs.MessageLog(String.Format("{0}. Не удалось завершить операцию статус оплаты [{1}].",ServiceName, status), ELogStatus.Warning);
                return false;
            }
            // нужно проверить статус 10 раз т.к. оплаты статус скорее всего "ожидает оплаты"
            count = 0;
            // At most 10 status polls, 3 seconds apart. A failed request, or a status of 0 or
            // anything outside 1 to 5, just waits for the next attempt.
            while (true)
            {
                if (token.IsCancellationRequested)
                {
                    return false;
                }
                if (count == 10)
                {
                    AppLogs.MessageLog("ОПЛАТИ.BY. Получение статуса прервано по таймауту (30 секунд).", ELogStatus.Information);
                    return false;
                }
                opData.SetResponse(String.Format("{0}. Ожидание подтверждения оплаты клиентом.\nПопытка {1} из 20.", ServiceName, count));
                var payStatus = await PaymentSendStatusAsync();
                if (payStatus)
                {
                    // Only 1 ends in success and only 2 to 5 end in failure. Other codes fall
                    // through to the delay.
                    switch (status)
                    {
                        // Платеж выполнен
                        case 1:
                            return true;
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            return false;
                    }
                }
                await Task.WhenAny(Task.Delay(3000, token));
                count++;
            }
        }
        /// <summary>
        /// метод для проверки статуса платежа
        /// </summary>
        private bool PaymentSendStatus()
        {
            try
            {
                // With paymentId 42, either branch gives a path ending in "pos/payments/42".
                var apiUrl = CurrentSettings_v2.PayQrURL.EndsWith("/")? CurrentSettings_v2.PayQrURL +  PosPayments + String.Format("/{0}", paymentId) : CurrentSettings_v2.PayQrURL + "/pos/payments" + String.Format("/{0}", paymentId);
                var client = new RestSharp.RestClient(apiUrl);
                client.Timeout = 0;
                var request = new RestRequest(Method.GET);
                // The payment id goes both in the path and in a header. No token header is sent
                // and the response token is not saved, so the stored token stays unchanged.
                request.AddHeader("paymentId", paymentId.ToString());
                request.AddHeader("regNum", CurrentSettings_v2.PayQrDeviceID);

                IRestResponse response = client.Get(request);
                if (response == null)
                {
                    AppLogs.MessageLog("ОПЛАТИ.BY. Не удалось получить статус оплаты.", ELogStatus.Warning);
                    return false;
                }
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    AppLogs.MessageLog(String.Format("{0}.Не удалось получить статуса оплаты, ответ: {1} ({2})", ServiceName, response.StatusCode, response.Content), ELogStatus.Warning);
                    return false;
                }
                var oplatiByResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<OplatiByCommon>(response.Content);
                if (oplatiByResponse == null)
                {
                    return false;
                }
                // A null status becomes 0, which Pay's second loop treats as still waiting.
                status = Convert.ToInt32(oplatiByResponse.Status);
                AppLogs.MessageLog(String.Format("{0}. Получен статус оплаты [{1}].", ServiceName, status), ELogStatus.Information);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [OplatiBy.PaymentSendStatus]", ELogStatus.Information, false, true);
                return false;
            }
        }
        /// <summary>
        /// метод для перехода в режим ожидания оплаты
        /// </summary>
        private bool PaymentSend()
        {
            try
            {
                // Same base path as CancelPay, without the payment id or reversal suffix.
                var apiUrl = CurrentSettings_v2.PayQrURL.EndsWith("/")? CurrentSettings_v2.PayQrURL +  PosPayments : CurrentSettings_v2.PayQrURL + "/pos/payments";

                // SessionId from GetQr links this order to the session the consumer scanned. Sum
                // and Details are built exactly as in CancelPay.
                var request = new PaymentRequest()
                {
                    OrderNumber = String.Format("{0}_{1}", opData.Object.ID, opData.CurrentDoc),
                    Sum = opData.Payments.FirstOrDefault(p => p.PayType == 9).PaySum,
                    SessionId = sessionId
                };
                request.Details = new Details();
                request.Details.AmountTotal = request.Sum;
                request.Details.CashierName = opData.User.PrintName;
                request.Details.RegNum = CurrentSettings_v2.PayQrDeviceID;
                request.Details.Items = new System.Collections.Generic.List<Item>();
                foreach (var item in opData.PrintItems)
                {
                    request.Details.Items.Add(new Item()
                    {
                        Name = item.PrintName,
                        Quantity = item.Quantity,
                        Price = item.PriceOut,
                        Cost = item.Total
                    });
                }
                string stringData = Newtonsoft.Json.JsonConvert.SerializeObject(request, Formatting.Indented);
                AppLogs.MessageLog("ОПЛАТИ.BY. Отправка данных для оплаты.", ELogStatus.Warning);

                var client = new RestClient(apiUrl);
                client.Timeout = 0;

                var vRequest = new RestRequest(Method.POST);
                vRequest.AddHeader("token", CurrentSettings_v2.PayQrClientSecret);
                vRequest.AddHeader("regNum", CurrentSettings_v2.PayQrDeviceID);
                vRequest.AddHeader("Content-type", "application/json");

                vRequest.AddParameter("", stringData, "application/json",
                                 ParameterType.RequestBody);
                IRestResponse response = client.Post(vRequest);

                if (response == null)
                {
                    AppLogs.MessageLog("ОПЛАТИ.BY. Не удалось получить состояние отправки данных для оплаты.", ELogStatus.Warning);
                    return false;
                }
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    AppLogs.MessageLog(String.Format("{0}.Не удалось получить состояние отправки данных для оплаты, ответ: {1} ({2})", ServiceName, response.StatusCode, response.Content), ELogStatus.Warning);
                    return false;
                }
                //токен 
                SaveToken(response);
                // SaveToken has already run, so the new token is kept even if the body turns out
                // empty and the method returns false.
                var oplatiByResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<OplatiByCommon>(response.Content);
                if (oplatiByResponse == null)
                {
                    return false;
                }
                // PAYMENT SUCCESSFUL(1):  Автоматическое подтверждение оплаты 
                status = Convert.ToInt32(oplatiByResponse.Status);
                // Replaces any earlier paymentId. PaymentSendStatus then polls this id, and a null
                // from the service gives 0.
                paymentId = Convert.ToInt64(oplatiByResponse.PaymentId);

                AppLogs.MessageLog("ОПЛАТИ.BY. Получено подтверждение отправки данных для оплаты.", ELogStatus.Information);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [OplatiBy.PaymentSend]", ELogStatus.Information, false, true);
                return false;
            }
        }
        /// <summary>
        /// метод для проверки состояния генерации qr кода
        /// </summary>
        /// <returns></returns>
        private bool GetStatus()
        {
            try
            {
                // The same path is reached whether or not the base URL ends in "/".
                var apiUrl = CurrentSettings_v2.PayQrURL.EndsWith("/")? CurrentSettings_v2.PayQrURL + ConsumerStatus : CurrentSettings_v2.PayQrURL + "/pos/consumerStatus";
                var client = new RestClient(apiUrl);
                client.Timeout = 0;
                var request = new RestRequest(Method.GET);
                request.AddHeader("regNum", CurrentSettings_v2.PayQrDeviceID);
                // The sessionId from GetQr tells the service which displayed code to report on.
                request.AddHeader("sessionId", sessionId.ToString());

                IRestResponse response = client.Get(request);
                if (response == null)
                {
                    AppLogs.MessageLog("ОПЛАТИ.BY. Не удалось получить статус QR-кода.", ELogStatus.Warning);
                    return false;
                }
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    AppLogs.MessageLog(String.Format("{0}. Не удалось получить статус QR-кода., ответ: {1} ({2})", ServiceName,response.StatusCode, response.Content), ELogStatus.Warning);
                    return false;
                }
                var qrResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<OplatiByResponseStatus>(response.Content);
                if (qrResponse == null)
                {
                    return false;
                }
                // A consumer who is not ready is a normal false, not an error. Pay retries after
                // its delay, and the loyalty cards in the response are not read.
                if (!qrResponse.IsConsumerReady)
                {
                    return false;
                }
                AppLogs.MessageLog("ОПЛАТИ.BY. Получено подтверждение статуса QR-кода.", ELogStatus.Information);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [SBP.GetStatus]", ELogStatus.Information, false, true);
                return false;
            }
        }
        /// <summary>
        /// метод для генерации QR кода
        /// </summary>
        ///  session_id получаем при любом успешном ответе и передаем потом в заголовке
        /// <returns></returns>
        private bool GetQr()
        { 
            try
            {
                var apiUrl = CurrentSettings_v2.PayQrURL.EndsWith("/")? CurrentSettings_v2.PayQrURL +  DemandPayment : CurrentSettings_v2.PayQrURL + "/pos/demandPayment";

                AppLogs.MessageLog("ОПЛАТИ.BY. Запрос QR.", ELogStatus.Warning);

                // Only PaymentMode is non-nullable, so the serialized body contains paymentMode 2
                // alone; the null properties are skipped.
                var request = new OplatiByCommon()
                {
                    // динамический QR-код
                    PaymentMode = 2
                };
                var stringData = Newtonsoft.Json.JsonConvert.SerializeObject(request, Formatting.Indented);
                
                var client = new RestClient(apiUrl);
                client.Timeout = 0;
                var vRequest = new RestRequest(Method.POST);
                vRequest.AddHeader("regNum", CurrentSettings_v2.PayQrDeviceID);
                vRequest.AddHeader("token", CurrentSettings_v2.PayQrClientSecret);
                vRequest.AddHeader("Content-type", "application/json");

                vRequest.AddParameter("", stringData, "application/json",
                                 ParameterType.RequestBody);
                IRestResponse response = client.Post(vRequest);
                // если запрос не удачный 
                if (response == null)
                {
                    AppLogs.MessageLog("ОПЛАТИ.BY. Не удалось получить QR.", ELogStatus.Warning);
                    return false;
                }
                // This request accepts Created as well as OK; the other requests accept only OK.
                switch(response.StatusCode)
                {
                    case HttpStatusCode.OK:
                    case HttpStatusCode.Created:
                        break;
                    default:
                        AppLogs.MessageLog(String.Format("{0}. Не удалось получить QR, ответ: {1} ({2})", ServiceName, response.StatusCode, response.Content), ELogStatus.Warning);
                        return false;

                }
                //если запрос удачный то сохранить токен
                SaveToken(response);
                var qrResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<OplatiByCommon>(response.Content);
                // An empty body makes qrResponse null, this line throws, and the catch returns
                // false. A missing sessionId becomes 0.
                sessionId = Convert.ToInt64(qrResponse.SessionId);
                AppLogs.MessageLog("ОПЛАТИ.BY. Сформирован QR "+qrResponse.DynamicQR, ELogStatus.Information);
                
                // The code is shown in two forms: as a bitmap through GenerateQR, and as the raw
                // string passed to SetResponse with the QR_Image response type.
                GenerateQR(qrResponse.DynamicQR);
                // выводит QR на форму 
                opData.SetResponse(qrResponse.DynamicQR, (int)EResponseType.QR_Image);

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [SBP.GetQr]", ELogStatus.Information, false, true);
                return false;
            }
        }

        #region Вспомогательные методы

        /// <summary>
        /// для запросов в ассинхронном режиме
        /// </summary>
        /// <returns></returns>
        private async Task<bool> GetQrAsync()
        {
            // Task.Run keeps the blocking RestSharp call off the caller's thread. No token is
            // passed, so cancellation cannot stop a request already sent.
            return await Task.Run(() => GetQr());
        }
        /// <summary>
        /// для проверки состояния генерации qr кода
        /// </summary>
        /// <returns></returns>
        private async Task<bool> GetStatusAsync()
        {
            // Called once per attempt in Pay's first loop; each call is a separate blocking GET on
            // the thread pool.
            return await Task.Run(() => GetStatus());
        }
        /// <summary>
        /// метод для перехода в режим ожидания оплаты
        /// </summary>
        private async Task<bool> PaymentSendAsync()
        {
            // Runs once per payment. Its result, together with the status it stores, decides
            // whether Pay needs to poll.
            return await Task.Run(() => PaymentSend());
        }
        /// <summary>
        /// метод для проверки статуса платежа
        /// </summary>
        private async Task<bool> PaymentSendStatusAsync()
        {
            // Runs once per attempt in Pay's second loop. It updates status only when it returns
            // true.
            return await Task.Run(() => PaymentSendStatus());
        }
        /// <summary>
        /// сохранить токен
        /// </summary>
        private void SaveToken(IRestResponse response)
        {
            // If no header is named exactly "token", data is null and the next line throws into
            // the calling method's catch.
            var data = response.Headers.FirstOrDefault(h => h.Name.Equals("token"));
            CurrentSettings_v2.PayQrClientSecret = data.Value.ToString();
            // The token is kept both in memory and in settings, so the next request uses the
            // newest token the service issued.
            CurrentSettings_v2.SetSetting("PayQrClientSecret", CurrentSettings_v2.PayQrClientSecret, true);
        }

        // формирование изображения QR-кода и передача его на форму
        private void GenerateQR(string url)
        {
            var qrGenerator = new QRCodeGenerator();
            // Error-correction level Q lets the code still be read with part of the image damaged,
            // at the cost of a denser pattern.
            var qrCodeData = qrGenerator.CreateQrCode(url, ECCLevel.Q);
            QRCode qrCode = new QRCode(qrCodeData);
            // Each QR module is drawn 20 pixels wide, so the bitmap grows with the length of the
            // encoded string.
            Bitmap qrCodeImage = qrCode.GetGraphic(20);
            opData.SetImage(qrCodeImage);
        }
        #endregion
    }
}
