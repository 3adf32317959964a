/*
 * Accepts SBP payments through a bank cash-register link using JSON calls over HTTP. The static
 * Bind must succeed first: it posts the merchant and link ids and stores the returned terminal id
 * in device.SerialNumber, which the payment settings check requires. PayQrAsync then creates an
 * order for the document total and polls its status every two seconds, up to sixty times. Its
 * finally block revokes the order whenever one was created but not confirmed as paid. The order
 * id, partner order number and last status live in instance fields shared by CreateOrder,
 * GetStatus and Revoke, and failures reach the caller through data.Response.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.POS.RU.SBP;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Resources;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Эквайринг СБП через кассовую ссылку:
    /// привязка (bind) -> создание заказа -> статус -> отзыв при неоплате.
    /// </summary>
    public class CashRegisterSbp : IPos
    {
        /// <summary>Сценарий оплаты по кассовой ссылке.</summary>
        private const string ScenarioCashRegister = "C2B_CASH_REGISTER";

        /// <summary>
        /// Value of Message.Code in the bind response that counts as success; Bind also accepts a
        /// missing or empty code.
        /// </summary>
        private const string SuccessBindCode = "0";

        /// <summary>
        /// Value of ErrorCode in the create, status and revoke responses that counts as success;
        /// IsSuccessErrorCode also accepts a null or empty code.
        /// </summary>
        private const string SuccessErrorCode = "000000";

        /// <summary>
        /// Sent as the single PaymentServiceId in the bind request.
        /// </summary>
        private const string PaymentServiceSbp = "PS0000000001";

        /// <summary>Time-To-Live заказа в минутах (300 секунд = 5 минут).</summary>
        private const int DefaultTtlMinutes = 5;

        /// <summary>
        /// Together with StatusPollDelayMs, polling spends at most 60 × 2000 ms = 120 seconds in
        /// delays before timing out, plus the time each status request takes.
        /// </summary>
        private const int StatusPollAttempts = 60;

        private const int StatusPollDelayMs = 2000;

        private const string BindUrl = "/ecomm/gw/nspk/v1/cash-register-qrc";

        private const string CreateOrderUrl = "/ecomm/gw/nspk/v1/nspk-create-order";

        private const string OrderStatusUrl = "/ecomm/gw/nspk/v1/nspk-order-status";

        private const string OrderRevokeUrl = "/ecomm/gw/nspk/v1/nspk-order-revoke";

        private readonly PosDevice device;

        private readonly Scripts.DataTemplate data;

        /// <summary>
        /// Built once from device.Address; it is null when the device or its address is null, and
        /// ValidatePaySettings reports that before any request is sent.
        /// </summary>
        private readonly string host;

        /// <summary>
        /// Set only by a successful CreateOrder; GetStatus and Revoke identify the order by it when
        /// present, falling back to terminal id plus partner number.
        /// </summary>
        private string orderId;

        /// <summary>
        /// Regenerated at the start of every CreateOrder, even if the request that follows fails.
        /// </summary>
        private string partnerOrderNumber;

        /// <summary>
        /// Raw status text from the last successful GetStatus, parsed by PayQrAsync after each
        /// poll.
        /// </summary>
        private string orderStatus;

        public CashRegisterSbp(PosDevice device, Scripts.DataTemplate data)
        {
            this.device = device;
            this.data = data;
            host = device?.Address?.ToWithHttp();
        }

        /// <summary>
        /// Привязка кассовой ссылки (первичный шаг перед приёмом оплат).
        /// </summary>
        public static bool Bind(PosDevice device, out string message)
        {
            message = string.Empty;
            try
            {
                // The checks run in order and return the first missing setting's message, so no
                // request is sent until all of them pass.
                if (device == null)
                {
                    message = "Устройство не задано.";
                    return false;
                }

                if (string.IsNullOrWhiteSpace(device.Address))
                {
                    message = "Не указан адрес (host) банка.";
                    return false;
                }

                if (string.IsNullOrWhiteSpace(device.MerchantId))
                {
                    message = "Не указан MerchantId.";
                    return false;
                }

                if (string.IsNullOrWhiteSpace(device.QrcId))
                {
                    message = "Не указан QrcId кассовой ссылки.";
                    return false;
                }

                if (string.IsNullOrWhiteSpace(device.AuthLogin) ||
                    string.IsNullOrWhiteSpace(device.AuthPassword))
                {
                    message = "Не указаны логин/пароль для авторизации.";
                    return false;
                }

                // The ids are trimmed so whitespace stored in the settings is not sent to the
                // bank.
                var request = new CashRegisterBindRequest
                {
                    MerchantId = device.MerchantId.Trim(),
                    QrcId = device.QrcId.Trim(),
                    PaymentMethodData = new System.Collections.Generic.List<PaymentMethodData>
                    {
                        new PaymentMethodData { PaymentServiceId = PaymentServiceSbp }
                    }
                };

                AppLogs.Info("{0}. Привязка кассовой ссылки qrcId={1}", device.Name, device.QrcId);

                // Bind is static, so it builds the host from device.Address instead of using the
                // host field; ExecuteJson may return a parsed error body for a non-2xx reply,
                // which the code check below then handles.
                var response = ExecuteJson<CashRegisterBindResponse>(
                    device.Address.ToWithHttp(),
                    BindUrl,
                    Method.POST,
                    device,
                    request.ToSerializeJson());

                if (response == null)
                {
                    message = "Сервер не вернул ответ на привязку кассовой ссылки.";
                    return false;
                }

                var code = response.Message?.Code;
                // Any code other than empty or "0" fails, with the bank text and the code
                // appended, for example "Text (12)".
                if (!string.IsNullOrEmpty(code) && code != SuccessBindCode)
                {
                    message = response.Message?.Text ?? "Ошибка привязки";
                    message += " (" + code + ")";
                    AppLogs.Warning("{0}. {1}", device.Name, message);
                    return false;
                }

                var tid = response.NfcParams?.Tid;
                if (string.IsNullOrWhiteSpace(tid))
                {
                    message = "В ответе привязки отсутствует terminalId (tid).";
                    return false;
                }

                // Writes the terminal id back into the passed device, so a CashRegisterSbp built
                // from it passes the SerialNumber check in ValidatePaySettings and sends it as
                // TerminalId.
                device.SerialNumber = tid;
                message = "Кассовая ссылка привязана. terminalId=" + tid;
                AppLogs.Info("{0}. {1}", device.Name, message);
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown; their message becomes the result text and false is
                // returned.
                message = ex.Message;
                AppLogs.MessageLog(ex, $"Method [{nameof(CashRegisterSbp)}.{nameof(Bind)}]");
                return false;
            }
        }

        /// <summary>
        /// Returns true only after a poll reports PAID or CONFIRMED; every other exit returns
        /// false, and an order that was created is revoked on the way out.
        /// </summary>
        public async Task<bool> PayQrAsync(CancellationToken token)
        {
            // These two flags decide in the finally block whether an order exists and still needs
            // revoking.
            var isCreated = false;
            var isResult = false;
            try
            {
                // Leaving before CreateOrder means no order exists, so the finally block has
                // nothing to revoke.
                if (token.IsCancellationRequested) return false;

                if (!ValidatePaySettings(out var settingsError))
                {
                    data.Response = settingsError;
                    AppLogs.Warning("{0}. {1}", device.Name, settingsError);
                    return false;
                }

                data.opData.SetResponse("Активация кассовой ссылки СБП", 2);

                // CreateOrder runs synchronously on a pool thread; the token only stops the await
                // from starting, not the HTTP call itself, which ends at RestSharp's default
                // timeout.
                if (!await Task.Run(() => CreateOrder(), token))
                    return false;

                // Set only once CreateOrder succeeded, so a failed creation never triggers a
                // revoke.
                isCreated = true;

                for (var count = 0; count < StatusPollAttempts; count++)
                {
                    if (token.IsCancellationRequested)
                    {
                        AppLogs.Warning("{0}. Ожидание статуса кассовой ссылки прервано.", device.Name);
                        return false;
                    }

                    data.opData.SetResponse(string.Format("{0}.\nОжидание оплаты по кассовой ссылке.\nПопытка {1} из {2}.",
                        device.Name, count + 1, StatusPollAttempts), 2);

                    // A failed status request ends the payment at once without retrying, and the
                    // finally block then revokes the order.
                    if (!await Task.Run(() => GetStatus(), token))
                        return false;

                    // For example, a status text of " paid" is trimmed and upper-cased to PAID and
                    // ends the loop with success.
                    var status = ParseOrderStatus(orderStatus);
                    switch (status)
                    {
                        case ECashRegisterOrderStatus.Paid:
                        case ECashRegisterOrderStatus.Confirmed:
                            AppLogs.Info("{0}. Оплата по кассовой ссылке подтверждена. status={1}", device.Name, orderStatus);
                            isResult = true;
                            return true;
                        case ECashRegisterOrderStatus.Declined:
                        case ECashRegisterOrderStatus.Expired:
                        case ECashRegisterOrderStatus.Revoked:
                        case ECashRegisterOrderStatus.Reversed:
                            data.Response = device.Name + ". Оплата отклонена/отменена. status=" + orderStatus;
                            AppLogs.Warning(data.Response);
                            return false;
                        // CREATED, ON_PAYMENT, AUTHORIZED and any unrecognised text keep polling;
                        // the delay takes the token, so cancelling during the wait throws
                        // OperationCanceledException into the catch below.
                        default:
                            await Task.Delay(StatusPollDelayMs, token);
                            break;
                    }
                }

                // Reached only when all 60 polls came back with a pending or unknown status.
                data.Response = device.Name + ". Ожидание оплаты по кассовой ссылке прервано по таймауту.";
                AppLogs.Warning(data.Response);
                return false;
            }
            catch (OperationCanceledException)
            {
                // Covers cancellation thrown by Task.Run or Task.Delay; data.Response is left as
                // it was.
                AppLogs.Warning("{0}. Оплата по кассовой ссылке отменена.", device.Name);
                return false;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [{nameof(CashRegisterSbp)}.{nameof(PayQrAsync)}]");
                return false;
            }
            finally
            {
                // Runs after a timeout, cancellation, decline, failed status request or exception
                // once an order exists. Revoke catches its own exceptions, so this block cannot
                // replace the method's return value with an exception.
                if (isCreated && !isResult)
                    Revoke();
            }
        }

        private bool CreateOrder()
        {
            try
            {
                // For DocNumber "17" this yields "17-" followed by the 14-digit local timestamp;
                // two orders for the same document within one second get the same number.
                partnerOrderNumber = $"{data.DocNumber}-{DateTime.Now:yyyyMMddHHmmss}";

                // Trim on MerchantId, SerialNumber and QrcId relies on ValidatePaySettings having
                // rejected empty values first. Amount is TotalSum × 100 rounded half away from
                // zero, so 150.5 becomes 15050. Currency falls back to "643" when none is set, and
                // PaymentPurpose is null when there is no document number.
                var request = new CashRegisterCreateOrderRequest
                {
                    Scenario = ScenarioCashRegister,
                    MerchantId = device.MerchantId.Trim(),
                    TerminalId = device.SerialNumber.Trim(),
                    QrcId = device.QrcId.Trim(),
                    PartnerOrderNumber = partnerOrderNumber,
                    Amount = Convert.ToInt64(Math.Round(data.opData.TotalSum * 100, MidpointRounding.AwayFromZero)),
                    Currency = string.IsNullOrWhiteSpace(device.CurrencyCode) ? "643" : device.CurrencyCode.Trim(),
                    Ttl = DefaultTtlMinutes,
                    PaymentPurpose = string.IsNullOrWhiteSpace(data.DocNumber) ? null : data.DocNumber
                };

                AppLogs.Info("{0}. Создание заказа (активация кассовой ссылки) partnerOrderNumber={1}",
                    device.Name, partnerOrderNumber);

                var response = ExecuteJson<CashRegisterCreateOrderResponse>(
                    host,
                    CreateOrderUrl,
                    Method.POST,
                    device,
                    request.ToSerializeJson());

                if (response == null)
                {
                    data.Response = "Сервер не вернул ответ на создание заказа.";
                    return false;
                }

                // The error code is checked before the order id, so a reply with a success code
                // but no OrderId still fails below.
                if (!IsSuccessErrorCode(response.ErrorCode))
                {
                    data.Response = response.ErrorDescription ?? "Ошибка создания заказа";
                    data.Response += " (" + response.ErrorCode + ")";
                    AppLogs.Warning("{0}. {1}", device.Name, data.Response);
                    return false;
                }

                if (string.IsNullOrWhiteSpace(response.OrderId))
                {
                    data.Response = "В ответе создания заказа отсутствует orderId.";
                    return false;
                }

                // From here on, GetStatus and Revoke identify the order by this id.
                orderId = response.OrderId;
                AppLogs.Info("{0}. Заказ создан orderId={1}, paramsId={2}", device.Name, orderId, response.ParamsId);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [{nameof(CashRegisterSbp)}.{nameof(CreateOrder)}]");
                data.Response = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Builds its own GET request with query parameters instead of using ExecuteJson, and
        /// accepts only HTTP 200; on success it stores the status text in orderStatus for
        /// PayQrAsync.
        /// </summary>
        private bool GetStatus()
        {
            try
            {
                var request = new RestRequest(OrderStatusUrl, Method.GET);
                AddAuthHeaders(request, device);

                // The order is looked up by orderId when known, otherwise by terminal id together
                // with the partner order number.
                if (!string.IsNullOrWhiteSpace(orderId))
                    request.AddQueryParameter("orderId", orderId);
                else
                {
                    request.AddQueryParameter("terminalId", device.SerialNumber.Trim());
                    request.AddQueryParameter("partnerOrderNumber", partnerOrderNumber);
                }

                var client = CreateClient(host);
                var response = client.Execute(request);
                if (response == null)
                {
                    data.Response = "Сервер не вернул ответ на запрос статуса.";
                    return false;
                }

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    data.Response = $"Ошибка статуса HTTP {(int)response.StatusCode}: {response.StatusDescription}";
                    AppLogs.Warning("{0}. {1}", device.Name, data.Response);
                    return false;
                }

                // A body that is not valid JSON throws here, and the catch below turns that into
                // the result text.
                var parsed = JsonConvert.DeserializeObject<CashRegisterOrderStatusResponse>(response.Content);
                if (parsed == null)
                {
                    data.Response = "Не удалось разобрать ответ статуса заказа.";
                    return false;
                }

                if (!IsSuccessErrorCode(parsed.ErrorCode))
                {
                    data.Response = parsed.ErrorDescription ?? "Ошибка статуса";
                    data.Response += " (" + parsed.ErrorCode + ")";
                    AppLogs.Warning("{0}. {1}", device.Name, data.Response);
                    return false;
                }

                orderStatus = parsed.OrderStatus;
                AppLogs.Info("{0}. Статус заказа {1}: {2}", device.Name, orderId, orderStatus);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [{nameof(CashRegisterSbp)}.{nameof(GetStatus)}]");
                data.Response = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Revokes on a best-effort basis: failures are only logged and data.Response is left
        /// untouched, so the message explaining why the payment failed is kept.
        /// </summary>
        private void Revoke()
        {
            try
            {
                // Without either identifier there is no order to name, so nothing is sent.
                if (string.IsNullOrWhiteSpace(orderId) && string.IsNullOrWhiteSpace(partnerOrderNumber))
                    return;

                // When orderId is known it is sent alone; otherwise terminal id and partner order
                // number are sent, and the unused fields stay null.
                var request = new CashRegisterRevokeRequest
                {
                    OrderId = orderId,
                    TerminalId = string.IsNullOrWhiteSpace(orderId) ? device.SerialNumber?.Trim() : null,
                    PartnerOrderNumber = string.IsNullOrWhiteSpace(orderId) ? partnerOrderNumber : null
                };

                AppLogs.Info("{0}. Деактивация кассовой ссылки / отмена заказа orderId={1}", device.Name, orderId);

                var response = ExecuteJson<CashRegisterRevokeResponse>(
                    host,
                    OrderRevokeUrl,
                    Method.PUT,
                    device,
                    request.ToSerializeJson());

                if (response == null)
                {
                    AppLogs.Warning("{0}. Нет ответа на revoke.", device.Name);
                    return;
                }

                if (!IsSuccessErrorCode(response.ErrorCode))
                {
                    AppLogs.Warning("{0}. Revoke: {1} ({2})", device.Name, response.ErrorDescription, response.ErrorCode);
                    return;
                }

                AppLogs.Info("{0}. Заказ отозван. status={1}", device.Name, response.OrderStatus);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [{nameof(CashRegisterSbp)}.{nameof(Revoke)}]");
            }
        }

        /// <summary>
        /// Checks the same settings that CreateOrder and the auth headers read, in order, returning
        /// the first problem; error is null on success.
        /// </summary>
        private bool ValidatePaySettings(out string error)
        {
            if (string.IsNullOrWhiteSpace(host))
            {
                error = "Не указан адрес (host) банка.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(device.MerchantId))
            {
                error = "Не указан MerchantId.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(device.QrcId))
            {
                error = "Не указан QrcId кассовой ссылки.";
                return false;
            }

            // SerialNumber holds the terminal id that Bind stores, so a device that was never
            // bound stops here.
            if (string.IsNullOrWhiteSpace(device.SerialNumber))
            {
                error = "Не указан terminalId (SerialNumber). Выполните привязку кассовой ссылки.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(device.AuthLogin) || string.IsNullOrWhiteSpace(device.AuthPassword))
            {
                error = "Не указаны логин/пароль для Basic-авторизации.";
                return false;
            }

            error = null;
            return true;
        }

        /// <summary>
        /// Shared JSON POST/PUT helper. It returns null when there is no response, or when a reply
        /// other than 200 or 201 has an empty body.
        /// </summary>
        private static T ExecuteJson<T>(string host, string path, Method method, PosDevice device, string json)
            where T : class
        {
            // ServicePointManager settings are process-wide, so they also remain in effect for the
            // status requests, which don't set them.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            var client = CreateClient(host);
            var request = new RestRequest(path, method);
            AddAuthHeaders(request, device);
            request.AddHeader("Accept", "application/json");
            request.AddHeader("Content-Type", "application/json");
            request.AddParameter("application/json", json, ParameterType.RequestBody);

            var response = client.Execute(request);
            if (response == null)
                return null;

            // A non-2xx reply with a body falls through to deserialization, so the bank's error
            // code reaches the caller's own check; a body that is not JSON throws into the
            // caller's catch.
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.Created)
            {
                AppLogs.Warning("{0}. HTTP {1} {2}. Body: {3}",
                    device.Name, (int)response.StatusCode, response.StatusDescription, response.Content);
                if (string.IsNullOrWhiteSpace(response.Content))
                    return null;
            }

            return JsonConvert.DeserializeObject<T>(response.Content);
        }

        private static RestClient CreateClient(string host)
        {
            // A timeout of 0 keeps RestSharp's default limit, so a hung server cannot block the
            // calling thread indefinitely.
            return new RestClient(host) { Timeout = 0 };
        }

        /// <summary>
        /// The login and password, joined by a colon and passed through ConvertString.Base64Encode,
        /// form the Basic Authorization header; every request also gets a fresh rqUid.
        /// </summary>
        private static void AddAuthHeaders(RestRequest request, PosDevice device)
        {
            var credentials = ConvertString.Base64Encode(device.AuthLogin + ":" + device.AuthPassword);
            request.AddHeader("Authorization", "Basic " + credentials);
            request.AddHeader("rqUid", NewRqUid());
        }

        private static string NewRqUid()
        {
            // Format "N" gives 32 hex digits without hyphens, a new value for each request.
            return Guid.NewGuid().ToString("N");
        }

        private static bool IsSuccessErrorCode(string errorCode)
        {
            // A missing error code counts as success, the same as "000000".
            return string.IsNullOrEmpty(errorCode) || errorCode == SuccessErrorCode;
        }

        /// <summary>
        /// Only Paid and Confirmed end polling with success, and Declined through Reversed end it
        /// with failure; every other value keeps PayQrAsync polling.
        /// </summary>
        private enum ECashRegisterOrderStatus
        {
            Unknown = 0,
            Created,
            OnPayment,
            Authorized,
            Paid,
            Confirmed,
            Declined,
            Expired,
            Revoked,
            Reversed
        }

        /// <summary>
        /// Matching ignores case and surrounding spaces, so "expired " gives Expired; any text not
        /// listed below, and an empty one, gives Unknown.
        /// </summary>
        private static ECashRegisterOrderStatus ParseOrderStatus(string status)
        {
            if (string.IsNullOrWhiteSpace(status))
                return ECashRegisterOrderStatus.Unknown;

            switch (status.Trim().ToUpperInvariant())
            {
                case "PAID":
                    return ECashRegisterOrderStatus.Paid;
                case "CONFIRMED":
                    return ECashRegisterOrderStatus.Confirmed;
                case "CREATED":
                    return ECashRegisterOrderStatus.Created;
                case "ON_PAYMENT":
                    return ECashRegisterOrderStatus.OnPayment;
                case "AUTHORIZED":
                    return ECashRegisterOrderStatus.Authorized;
                case "DECLINED":
                    return ECashRegisterOrderStatus.Declined;
                case "EXPIRED":
                    return ECashRegisterOrderStatus.Expired;
                case "REVOKED":
                    return ECashRegisterOrderStatus.Revoked;
                case "REVERSED":
                    return ECashRegisterOrderStatus.Reversed;
                default:
                    return ECashRegisterOrderStatus.Unknown;
            }
        }

        /// <summary>
        /// This command, like ReportZ, ReportX and Send, is not supported by this device: each one
        /// only writes the localized not-supported message with the device and command name to
        /// data.Response and returns false.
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

        /// <summary>
        /// Проверяет транзакцию
        /// </summary>
        /// <param name="isSuccessfully">Проведена успешно?</param>
        public void CheckTransaction(bool isSuccessfully)
        {
        }
    }
}
