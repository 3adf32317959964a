/*
 * Runs QR payments and their reversals against an HTTP payment service. The host comes from the
 * device address, or a default URL when the address is blank. The register is identified by the
 * device serial number, and the token is kept in device.ID. SaveToken refreshes that token from
 * response headers and persists it through DevicesRegistry. PayQrAsync is the working entry point:
 * a purchase runs Pay, and any other operation runs CancelPay. Pay requests a QR (which sets
 * sessionId), polls until the customer is ready, posts the payment (which sets paymentId and
 * status), and then polls the payment status. These steps share the sessionId, paymentId and
 * status fields and must run in that order. GetTocken is a separate static call that fetches a
 * token by serial number. The report commands are not supported.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Resources;
using ZalvaLio.API.BY.OplatiBy;
using Item = ZalvaLio.API.BY.OplatiBy.Item;
using Newtonsoft.Json;
using RestSharp;
using static LormeVan.DeviceManager.Scripts;
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Драйвер эквайринга электронных денег.
    /// </summary>
    public class OplatiBy : IPos
    {
        #region Константы
        /// <summary>
        /// URL сервиса по умолчанию.
        /// </summary>
        private const string API_URL = "https://cashboxapi.o-plati.by";
        /// <summary>
        /// Получение токена.
        /// </summary>
        public const string TOKENS = "/tokens";
        /// <summary>
        /// Запрос на получение QR
        /// </summary>
        public const string DemandPayment = "/ms-pay/pos/demandPayment";
        /// <summary>
        /// Получения статуса QR
        /// </summary>
        public const string ConsumerStatus = "/ms-pay/pos/consumerStatus";
        /// <summary>
        /// Запрос POS устройству провести оплату
        /// </summary>
        public const string POS_PAYMENTS = "/ms-pay/pos/payments";
        #endregion

        #region Переменные
        private readonly PosDevice device;
        private readonly DataTemplate data;
        /// <summary>
        /// Set by GetQr from the service reply. GetStatus and PaymentSend send it, so a QR must be
        /// requested before either of them.
        /// </summary>
        private long sessionId;
        /// <summary>
        /// Set from ReceiptNumberRefund before a reversal, and from the reply after PaymentSend or
        /// CancelPay. PaymentSendStatus builds its URL from it.
        /// </summary>
        private long paymentId;
        /// <summary>
        /// Last payment status parsed from the service. In Pay, 1 ends with success, 0 keeps
        /// polling, and 2 to 5 end with failure.
        /// </summary>
        private int status;
        /// <summary>
        /// Resolved once in the constructor and used as the base URL of every instance request.
        /// </summary>
        private string host;
        #endregion

        #region Конструкторы
        /// <summary>
        /// Конструктор драйвера.
        /// </summary>
        /// <param name="device">Правила работы устройства</param>
        /// <param name="data">Данные для операции</param>
        public OplatiBy(PosDevice device, DataTemplate data)
        {
            this.device = device;
            this.data = data;

            // A blank or whitespace address falls back to API_URL. Otherwise the address is passed
            // through ConvertString.ToWithHttp.
            host = string.IsNullOrWhiteSpace(device.Address) ? API_URL : ConvertString.ToWithHttp(device.Address, true);
        }
        #endregion

        #region Методы
        /// <summary>
        /// Получение Токена
        /// </summary>
        /// <param name="device">Устройство, к которому необходимо получить токен</param>
        /// <param name="token">Сам токен</param>
        /// <returns>Удалось ли получить токен</returns>
        public static bool GetTocken(PosDevice device, out string token)
        {
            token = string.Empty;
            try
            {
                // Resolves the host by the same rule as the constructor, because this static
                // method has no instance to read it from.
                string host = string.IsNullOrWhiteSpace(device.Address) ? API_URL : ConvertString.ToWithHttp(device.Address, true);
                string regNum = device.SerialNumber;
                // The serial number is sent as regNum and is required; without it no request is
                // made.
                if (string.IsNullOrWhiteSpace(regNum))
                {
                    AppLogs.MessageLog(device.Name + ". Не указан регистрационный номер кассы при обращении к сервису.", ELogStatus.Error, false);
                    return false;
                }

                var client = new RestClient(host);
                // A timeout of 0 keeps RestSharp's default limit, so a silent service cannot block
                // this call for ever.
                client.Timeout = 0;
                var request = new RestRequest(TOKENS, Method.GET);

                // The registration number is the only identification sent. The token comes back in
                // a response header, not in the body.
                request.AddHeader("regNum", regNum);

                var response = client.Get(request);

                if (response == null)
                {
                    AppLogs.MessageLog(device.Name + ". Не удалось получить токен.", ELogStatus.Error, false);
                    return false;
                }

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    AppLogs.MessageLog($"{device.Name}. Не удалось получить токен. Ответ сервиса: {response.StatusCode} ({response.Content})", ELogStatus.Error, false);
                    return false;
                }

                // The header name is compared case-sensitively. If no "token" header is present,
                // head is null, reading Value throws, and the catch returns false. The token is
                // only returned; device.ID is left unchanged.
                var head = response.Headers.FirstOrDefault(h => h.Name.Equals("token"));

                token = head.Value.ToString();

                return true;
            }
            catch (Exception eTokenGet)
            {
                AppLogs.MessageLog(eTokenGet, device.Name + ". Не удалось получить токен.", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Отмена операции.
        /// </summary>
        /// <returns></returns>
        private bool CancelPay()
        {
            try
            {
                // Shows progress in the operation data before the blocking request starts.
                data.opData.SetResponse($"{device.Name}. Запрос к сервису для отмены операции.", (int)EResponseCodeDevice.Process);

                // The payment to reverse is identified by the receipt number stored for the
                // refund. For example, "12345" leads to a POST to
                // /ms-pay/pos/payments/12345/reversals.
                paymentId = ConvertString.ToLong(data.opData.ReceiptNumberRefund);

                // A payment with PayType 9 must exist; otherwise the null access throws, is
                // caught, and the method returns false. Unlike PaymentSend, no SessionId is sent.
                PaymentRequest posPayRequest = new PaymentRequest
                {
                    OrderNumber = data.DocNumber,
                    Sum = data.opData.Payments.FirstOrDefault(p => p.PayType == 9).PaySum
                };
                // The details mirror those built by PaymentSend: the total equals Sum, and each
                // printed item becomes one line.
                posPayRequest.Details = new Details();
                posPayRequest.Details.AmountTotal = posPayRequest.Sum;
                posPayRequest.Details.CashierName = data.opData.User.PrintName;
                posPayRequest.Details.RegNum = device.SerialNumber;
                posPayRequest.Details.Items = new System.Collections.Generic.List<Item>();
                foreach (ReceiptPrintItem item in data.opData.PrintItems)
                {
                    posPayRequest.Details.Items.Add(new Item
                    {
                        Name = item.PrintName,
                        Quantity = item.Quantity,
                        Price = item.PriceOut,
                        Cost = item.Total
                    });
                }
                string jsonBody = JsonConvert.SerializeObject(posPayRequest, Newtonsoft.Json.Formatting.Indented);

                var client = new RestClient(host);
                client.Timeout = 0;
                var request = new RestRequest($"{POS_PAYMENTS}/{paymentId}/reversals", Method.POST);
                // Authenticates with the token currently held in device.ID, which an earlier
                // SaveToken may have replaced.
                request.AddHeader("token", device.ID);
                request.AddHeader("regNum", device.SerialNumber);
                request.AddHeader("Content-type", "application/json");
                request.AddParameter("", jsonBody, "application/json", ParameterType.RequestBody);
                var response = client.Post(request);

                if (response == null)
                {
                    AppLogs.MessageLog($"{device.Name}. Не удалось получить статус отмены операции.", ELogStatus.Error, false);
                    return false;
                }

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    AppLogs.MessageLog($"{device.Name}.Не удалось получить состояние отправки данных для отмены операции, ответ: {response.StatusCode} ({response.Content})", ELogStatus.Error, false);
                    return false;
                }
                // сохраняем токекн
                SaveToken(response);

                OplatiByCommon oplatiByModel = JsonConvert.DeserializeObject<OplatiByCommon>(response.Content);
                if (oplatiByModel == null)
                    return false;

                // Both fields are overwritten from the reply. True means the service answered 200
                // with a parsable body; the status value itself is not checked here.
                status = Convert.ToInt32(oplatiByModel.Status);
                paymentId = Convert.ToInt64(oplatiByModel.PaymentId);

                AppLogs.MessageLog($"{device.Name}. Получено подтверждение отмены данных для оплаты.", ELogStatus.Success, false);

                return true;

            }
            catch (Exception eCancel)
            {
                AppLogs.MessageLog(eCancel, $"Method [OplatiBy.CancelPay]", ELogStatus.Success, false, true);

                return false;
            }
        }

        /// <summary>
        /// отправка данных в POS устройство
        /// </summary>
        /// <returns>Статус транзакции</returns>
        private async Task<bool> Pay(CancellationToken token)
        {
            // The whole purchase is one sequence: QR, customer readiness, payment post, then
            // payment status.
            data.opData.SetResponse($"{device.Name}. Создание QR-кода.", (int)EResponseCodeDevice.Process);

            var isQr = await GetQrAsync();
            if (!isQr)
                return false;

            // ожидание подтверждения начала оплоты по QR
            int tryCount = 0;
            // First phase: up to 20 checks about 3 seconds apart, roughly 60 seconds plus request
            // time.
            while (true)
            {
                // Every exit from this phase clears the image so the QR is no longer shown.
                if (token.IsCancellationRequested)
                {
                    data.opData.SetImage(null);
                    return false;
                }
                if (tryCount == 20)
                {
                    AppLogs.MessageLog($"{device.Name}. Получение статуса прервано по таймауту (60 секунд).", ELogStatus.Success, false);
                    data.opData.SetImage(null);
                    return false;
                }

                // The displayed attempt counter starts at 0.
                data.opData.SetResponse($"{device.Name}. Ожидание подтверждения начала оплаты по QR от клиента.\nПопытка {tryCount} из 20.", (int)EResponseCodeDevice.Process);

                if (await GetStatusAsync())
                {
                    AppLogs.MessageLog($"{device.Name}. Получено подтверждение начала оплаты по QR-коду.", ELogStatus.Success, false);
                    data.opData.SetImage(null);

                    break;
                }

                // Any failed status check, including an HTTP error or a not-ready consumer, just
                // waits and retries until the attempt limit or a cancel.
                await Task.WhenAny(Task.Delay(3000, token));
                tryCount++;
            }

            // Reached only after the customer is ready. The QR image has already been cleared.
            data.opData.SetResponse($"{device.Name}. Отправка данных для оплаты", (int)EResponseCodeDevice.Process);
            var isSend = await PaymentSendAsync();
            if (!isSend)
            {
                data.opData.SetImage(null);
                return false;
            }

            if (status == 1) //если статус=1 то сразу завершается т.е. без подтверждения клиента и исполнения
            {
                AppLogs.Info("{0}. Получено автоматическое подтверждение оплаты", device.Name);

                return true;
            }

            if (status != 0) // не ожидается подтверждения Оплаты
            {
                AppLogs.Warning("{0}. Не удалось завершить операцию статус оплаты [{1}].", device.Name, status);
                return false;
            }

            //ожидание подтверждения оплаты
            tryCount = 0;
            // Second phase: up to 10 checks about 3 seconds apart. A cancel here needs no image
            // reset, because it was cleared before this phase.
            while (true)
            {
                if (token.IsCancellationRequested)
                    return false;
                if (tryCount == 10)
                {
                    AppLogs.Info("{0}. Получение статуса прервано по таймауту (30 секунд).", device.Name);
                    return false;
                }

                data.opData.SetResponse($"{device.Name}. Ожидание подтверждения оплаты клиентом.\nПопытка {tryCount} из 20.", (int)EResponseCodeDevice.Process);

                // A failed status request does not end the wait; the loop delays and tries again.
                var isStatus = await PaymentSendStatusAsync();

                if (isStatus)
                {
                    // Any other value, such as 0, falls out of the switch and polling continues.
                    switch (status)
                    {
                        case 1:
                            return true;
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            return false;
                    }
                }

                // Wrapping the delay in WhenAny means a cancel during the wait does not throw. The
                // delay ends early, and the next pass sees IsCancellationRequested and returns
                // false.
                await Task.WhenAny(Task.Delay(3000, token));
                tryCount++;
            }

        }

        /// <summary>
        /// Запрос статуса POS устройства по исполнению платежа
        /// </summary>
        /// <returns>Статус выполнения</returns>
        private bool PaymentSendStatus()
        {
            // Reads the state of the payment created by PaymentSend. The id goes both in the path
            // and in a header. Only status is updated.
            try
            {
                var client = new RestClient(host);
                client.Timeout = 0;
                var request = new RestRequest($"{POS_PAYMENTS}/{paymentId}", Method.GET);
                request.AddHeader("paymentId", paymentId.ToString());
                request.AddHeader("regNum", device.SerialNumber);
                var response = client.Get(request);

                if (response == null)
                {
                    AppLogs.Warning("{0}. Не удалось получить статус оплаты.", device.Name);
                    return false;
                }

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    AppLogs.Warning("{0}.Не удалось получить статуса оплаты, ответ: {1} ({2})", device.Name, response.StatusCode, response.Content);
                    return false;
                }

                OplatiByCommon oplatiByModel = JsonConvert.DeserializeObject<OplatiByCommon>(response.Content);

                if (oplatiByModel == null)
                    return false;

                status = Convert.ToInt32(oplatiByModel.Status);

                AppLogs.MessageLog($"{device.Name}. Получен статус оплаты [{status}].", ELogStatus.Success, false);

                return true;
            }
            catch (Exception eSend)
            {
                AppLogs.MessageLog(eSend, $"Method [OplatiBy.PaymentSendStatus]", ELogStatus.Success, false, true);

                return false;
            }
        }

        /// <summary>
        /// Отправка данных об оплате
        /// </summary>
        /// <returns></returns>
        private bool PaymentSend()
        {
            try
            {
                // SessionId ties the payment to the QR session from GetQr. A missing PayType 9
                // payment throws, is caught, and makes this return false.
                PaymentRequest posPayRequest = new PaymentRequest
                {
                    OrderNumber = data.DocNumber,
                    Sum = data.opData.Payments.FirstOrDefault(p => p.PayType == 9).PaySum,
                    SessionId = sessionId
                };
                posPayRequest.Details = new Details();
                // The total is copied from Sum, not summed from the items.
                posPayRequest.Details.AmountTotal = posPayRequest.Sum;
                posPayRequest.Details.CashierName = data.opData.User.PrintName;
                posPayRequest.Details.RegNum = device.SerialNumber;
                posPayRequest.Details.Items = new System.Collections.Generic.List<Item>();
                // Each printed line maps PrintName, Quantity, PriceOut and Total to the item's
                // name, quantity, price and cost.
                foreach (ReceiptPrintItem item in data.opData.PrintItems)
                {
                    posPayRequest.Details.Items.Add(new Item
                    {
                        Name = item.PrintName,
                        Quantity = item.Quantity,
                        Price = item.PriceOut,
                        Cost = item.Total
                    });
                }
                string jsonBody = JsonConvert.SerializeObject(posPayRequest, Newtonsoft.Json.Formatting.Indented);

                AppLogs.Info("{0}. Отправка данных для оплаты.", device.Name);

                var client = new RestClient(host);
                client.Timeout = 0;
                var request = new RestRequest(POS_PAYMENTS, Method.POST);
                request.AddHeader("token", device.ID);
                request.AddHeader("regNum", device.SerialNumber);
                request.AddHeader("Content-type", "application/json");
                request.AddParameter("", jsonBody, "application/json", ParameterType.RequestBody);

                // Only 200 is accepted here, while GetQr also accepts 201.
                var response = client.Post(request);

                if (response == null)
                {
                    AppLogs.Warning("{0}. Не удалось получить состояние отправки данных для оплаты.", device.Name);

                    return false;
                }

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    AppLogs.Warning("{0}.Не удалось получить состояние отправки данных для оплаты, ответ: {1} ({2})", device.Name, response.StatusCode, response.Content);
                    return false;
                }

                // сохраняем токен
                SaveToken(response);

                OplatiByCommon oplatiByModel = JsonConvert.DeserializeObject<OplatiByCommon>(response.Content);

                if (oplatiByModel == null)
                    return false;

                // Pay reads status right after this returns. paymentId is then used by
                // PaymentSendStatus.
                status = Convert.ToInt32(oplatiByModel.Status);
                paymentId = Convert.ToInt64(oplatiByModel.PaymentId);

                AppLogs.Info("{0}. Получено подтверждение отправки данных для оплаты.", device.Name);

                return true;
            }
            catch (Exception eSend)
            {
                // Any exception, including a failed status conversion, yields false, and Pay
                // clears the QR image.
                AppLogs.MessageLog(eSend, $"Method [OplatiBy.PaymentSend]", ELogStatus.Success, false, true);

                return false;
            }
        }

        /// <summary>
        /// Получение статуса QR-кода
        /// </summary>
        /// <returns>Принят ли QR-код</returns>
        private bool GetStatus()
        {
            try
            {
                // Polled by Pay while waiting for the customer. Only regNum and sessionId are
                // sent, with no token header.
                var client = new RestClient(host);
                client.Timeout = 0;
                var request = new RestRequest(ConsumerStatus, Method.GET);

                request.AddHeader("regNum", device.SerialNumber);
                request.AddHeader("sessionId", sessionId.ToString());

                var response = client.Get(request);

                if (response == null)
                {
                    AppLogs.Warning("{0}. Не удалось получить статус QR-кода.", device.Name);
                    return false;
                }

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    AppLogs.Warning("{0}. Не удалось получить статус QR-кода. Ответ: {1} ({2})", device.Name, response.StatusCode, response.Content);

                    return false;
                }

                OplatiByResponseStatus oplatiByResponseStatus = JsonConvert.DeserializeObject<OplatiByResponseStatus>(response.Content);

                if (oplatiByResponseStatus == null)
                    return false;

                // A customer who is not ready yet gives the same false as a failed request, so Pay
                // simply keeps polling.
                if (!oplatiByResponseStatus.IsConsumerReady)
                    return false;

                AppLogs.Info("{0}. Получено подтверждение статуса QR-кода.", device.Name);

                return true;
            }
            catch (Exception eStatus)
            {
                AppLogs.MessageLog(eStatus, "Метод [SBP.GetStatus]", ELogStatus.Success, false, true);
                return false;
            }
        }

        /// <summary>
        /// Запрос QR на оплату
        /// </summary>
        /// <returns>Получил ли QR-код</returns>
        private async Task<bool> GetQrAsync()
        {
            // Each Async wrapper runs the blocking RestSharp call on the thread pool, so Pay can
            // await it between delays.
            return await Task.Run(() =>
            {
                return GetQr();
            });
        }

        /// <summary>
        /// Проверка статуса QR-кода
        /// </summary>
        /// <returns>Был ли отсканирован QR-код клиентом</returns>
        private async Task<bool> GetStatusAsync()
        {
            return await Task.Run(() =>
            {
                return GetStatus();
            });
        }

        /// <summary>
        /// Отправка данных для оплаты
        /// </summary>
        /// <returns>Данные успешно отправились</returns>
        private async Task<bool> PaymentSendAsync()
        {
            return await Task.Run(() =>
            {
                return PaymentSend();
            });
        }
        /// <summary>
        /// Проверка исполнения платежа POS устройством асинхронно
        /// </summary>
        /// <returns>Статус выполнения</returns>
        private async Task<bool> PaymentSendStatusAsync()
        {
            return await Task.Run(() =>
            {
                return PaymentSendStatus();
            });
        }

        /// <summary>
        /// Сохранить токен в устройство
        /// </summary>
        private void SaveToken(IRestResponse response)
        {
            // If the reply has no "token" header, nothing changes and nothing is saved.
            var head = response.Headers.FirstOrDefault(h => h.Name.Equals("token"));
            if (head?.Value == null)
                return;

            string token = head.Value.ToString();

            // The in-memory device and its registry copy (found by GUID) both receive the token.
            // Save runs even when no registry copy is found.
            device.ID = token;
            var devToSave = DevicesRegistry.FindByGuid<PosDevice>(device.GUID);
            if (devToSave != null)
            {
                devToSave.ID = token;
            }
            DevicesRegistry.Save();
        }

        /// <summary>
        /// Получение QR
        /// </summary>
        /// <returns></returns>
        private bool GetQr()
        {
            try
            {
                // Begins a purchase; the sessionId set here is needed by every later step.
                AppLogs.MessageLog(device.Name + ". Запрос QR.", ELogStatus.Error, false);

                // The request body carries only PaymentMode = 2.
                var oplatiByModel = new OplatiByCommon { PaymentMode = 2 };

                var client = new RestClient(host);
                client.Timeout = 0;
                var request = new RestRequest(DemandPayment, Method.POST);

                request.AddHeader("regNum", device.SerialNumber);
                request.AddHeader("token", device.ID);
                request.AddHeader("Content-type", "application/json");
                request.AddParameter("", oplatiByModel.ToSerializeJson(Newtonsoft.Json.Formatting.Indented), "application/json", ParameterType.RequestBody);

                var response = client.Post(request);

                if (response == null)
                {
                    AppLogs.Warning("{0}. Не удалось получить QR.", device.Name);
                    return false;
                }

                // Both 200 and 201 count as success; any other code is logged and returns false.
                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                    case HttpStatusCode.Created:
                        break;
                    default:
                        AppLogs.Warning("{0}. Не удалось получить QR, ответ: {1} ({2})", device.Name, response.StatusCode, response.Content);
                        return false;
                }
                // сохраняем токекн
                SaveToken(response);

                // The result is not checked for null. An empty or unparsable body throws, which
                // the catch turns into false after the token has already been saved.
                OplatiByCommon responseOplatiByModel = response.Content.ToDeSerializeJson<OplatiByCommon>();
                sessionId = Convert.ToInt64(responseOplatiByModel.SessionId);

                AppLogs.Info("{0}. Сформирован QR {1}", device.Name, responseOplatiByModel.DynamicQR);

                // The QR string is rendered to a bitmap for display and also set as the response
                // text.
                var bitmap = GlobalCommon.GenerateQR(responseOplatiByModel.DynamicQR);
                data.opData.SetImage(bitmap);
                data.opData.SetResponse(responseOplatiByModel.DynamicQR);

                return true;
            }

            catch (Exception eQr)
            {
                AppLogs.MessageLog(eQr, $"Method [OplatiBy.GetQr]", ELogStatus.Success, false, true);

                return false;
            }

        }
        #endregion
        #region Не реализовано
        /// <summary>
        /// These report commands are unsupported: each one sets the unsupported-command message and
        /// returns false.
        /// </summary>
        public bool ControlReport()
        {
            data.Response = string.Format(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, device.Name, "ControlReport");
            return false;
        }

        public bool ReportZ()
        {
            data.Response = string.Format(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, device.Name, "ReportZ");
            return false;
        }

        public bool ReportX()
        {
            data.Response = string.Format(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, device.Name, "ReportX");
            return false;
        }

        public bool Send()
        {
            data.Response = string.Format(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, device.Name, "Send");
            return false;
        }
        #endregion
        /// <summary>
        /// Does nothing for this device; success is decided inside Pay and CancelPay.
        /// </summary>
        public void CheckTransaction(bool isSuccessfully) { }

        public async Task<bool> PayQrAsync(CancellationToken token)
        {
            try
            {
                // Stops before any request when cancellation is already requested.
                if (token.IsCancellationRequested)
                {
                    return false;
                }

                // Purchase runs the full QR flow; every other operation type is sent as a
                // reversal.
                if (data.opData.OperType == ECodeOperationType.Purchase)
                {
                    // Task.Run unwraps the task returned by Pay. If the token is cancelled before
                    // the work starts, awaiting throws, and the catch below turns that into false.
                    return await Task.Run(() =>
                    {
                        return Pay(token);
                    }, token);
                }
                return await Task.Run(() =>
                {
                    return CancelPay();
                }, token);
            }
            catch
            {
                // Any exception from either path ends as false, with no message set here.
                return false;
            }
        }
    }
}
