/*
 * Drives a card terminal over plain HTTP through the IPos interface. Each supported command
 * becomes a GET to a fixed path on the terminal, and the result is written back into the shared
 * DataTemplate. Send picks sale, refund or reversal from the operation data, ReportZ closes the
 * shift, and CheckTransaction commits or rolls back afterwards. Every request goes through
 * SendRequest, which turns transport errors and non-200 replies into false.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Resources;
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
    public class Http2Cashless : IPos
    {
        #region Константы
        /// <summary>
        /// /v2/sale
        /// </summary>
        private const string SALE_OPERATION = "/v2/sale";
        /// <summary>
        /// /v2/refund
        /// </summary>
        private const string REFUND_OPERATION = "/v2/refund";
        /// <summary>
        /// /v2/reversal
        /// </summary>
        private const string REVERSAL_OPERATION = "/v2/reversal";
        /// <summary>
        /// /v2/close_shift
        /// </summary>
        private const string CLOSE_SHIFT = "/v2/close_shift";
        /// <summary>
        /// /v2/commit
        /// </summary>
        private const string COMMIT_OPERATION = "/v2/commit";
        /// <summary>
        /// /v2/rollback
        /// </summary>
        private const string ROLLBACK_OPERATION = "/v2/rollback";
        #endregion

        #region Переменные
        /// <summary>
        /// One client is built per driver and reused by every request. The operation paths are
        /// appended to its base URL.
        /// </summary>
        private readonly RestClient client;
        private readonly PosDevice device;
        /// <summary>
        /// Shared with the caller: operations are read from data.opData, and results go back
        /// through data.Response and data.BankSlip.
        /// </summary>
        private DataTemplate data;
        #endregion

        #region Конструкторы
        /// <summary>
        /// Конструктор драйвера.
        /// </summary>
        /// <param name="device">Правила работы устройства</param>
        /// <param name="data">Данные для операции</param>
        public Http2Cashless(PosDevice device, DataTemplate data)
        {
            this.device = device;
            this.data = data;

            client = new RestClient("http://" + device.Address);
        }
        #endregion

        #region Методы
        public bool ControlReport()
        {
            // This terminal has no such command; the message names the device and the command, and
            // false means nothing was sent.
            data.Response = string.Format(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, device.Name, "ControlReport");
            return false;
        }
        public bool ReportX()
        {
            data.Response = string.Format(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, device.Name, "ReportX");
            return false;
        }

        /// <summary> 
        /// Закрытие смены 
        /// </summary> 
        public bool ReportZ()
        {
            // Closing the shift takes no parameters, and the reply body is not parsed, so any 200
            // answer counts as success.
            var request = new RestRequest(CLOSE_SHIFT, Method.GET);

            if (!SendRequest(request, out string content))
                return false;

            // The slip is cleared rather than filled from the reply. The fixed success text
            // replaces whatever an earlier call left in Response.
            data.BankSlip = string.Empty;
            data.Response = "Успешно";
            return true;
        }
        /// <summary>
        /// выполнения функции
        /// </summary>
        public bool Send()
        {
            // For any type other than Purchase, SetResponse runs first and its bool result is part
            // of the condition. Refund is chosen only when it returns true and TransactionNumber
            // is non-zero. Otherwise the reversal path runs, for example when TransactionNumber is
            // 0.
            return data.opData.OperType == ECodeOperationType.Purchase
                ? Sale()
                : (data.opData.SetResponse(string.Empty, 6) && data.opData.TransactionNumber != 0L ? Refund() : RefundWithoutRRN());
        }
        /// <summary>
        /// Оплата
        /// </summary>
        /// <returns>удалось ли выполнить оплату</returns>
        private bool Sale()
        {
            // A payment with PayType 3 must exist. Otherwise payment is null, and reading PaySum
            // throws before any request is sent; nothing here catches that.
            var payment = data.opData.Payments.FirstOrDefault(p => p.PayType == 3);

            var request = new RestRequest(SALE_OPERATION, Method.GET);
            // A comma decimal separator is replaced by a dot, so a sum printed as 12,50 under a
            // comma culture is sent as amount=12.50.
            request.AddParameter("amount", payment.PaySum.ToString().Replace(",", "."), ParameterType.QueryString);
            request.AddParameter("currency", "BYN", ParameterType.QueryString);

            if (!SendRequest(request, out string content))
                return false;

            data.BankSlip = string.Empty;
            data.Response = "Успешно";
            return true;
        }

        /// <summary>
        /// Возвращает оплату (чек с RRN)
        /// </summary>
        /// <returns>Удалось ли выполнить запрос</returns>
        private bool Refund()
        {
            var payment = data.opData.Payments.FirstOrDefault(p => p.PayType == 3);
            var request = new RestRequest(REFUND_OPERATION, Method.GET);
            request.AddParameter("amount", payment.PaySum.ToString().Replace(",", "."),ParameterType.QueryString);
            request.AddParameter("currency", "BYN", ParameterType.QueryString);

            if (!SendRequest(request, out string content))
                return false;

            data.BankSlip = string.Empty;
            data.Response = "Успешно";
            return true;
        }

        /// <summary>
        /// Возвращает оплату (ввод RRN на кассе)
        /// </summary>
        /// <returns>Удалось ли выполнить запрос</returns>
        private bool RefundWithoutRRN()
        {
            var request = new RestRequest(REVERSAL_OPERATION, Method.GET);
            // The reversal sends no amount; only the transaction number goes out, as the rrn query
            // parameter.
            request.AddParameter("rrn", data.opData.TransactionNumber, ParameterType.QueryString);

            if (!SendRequest(request, out string content))
                return false;

            data.BankSlip = string.Empty;
            data.Response = "Успешно";
            return true;
        }

        /// <summary>
        /// True commits the last operation and false rolls it back. A failed request returns
        /// silently, leaving SendRequest's message in data.Response. The log entry is written only
        /// after a 200 reply.
        /// </summary>
        public void CheckTransaction(bool isSuccessfully = true)
        {
            const string operationDescriptionCommit = "Подтверждение транзакции.";
            const string operationDescriptionRollback = "Отклонение транзакции.";

            if (isSuccessfully)
            {
                var request = new RestRequest(COMMIT_OPERATION, Method.GET);
                if (!SendRequest(request, out string content))
                    return;
                AppLogs.MessageLog($"{operationDescriptionCommit}", ELogStatus.Success, false);
            }
            else
            {
                var request = new RestRequest(ROLLBACK_OPERATION, Method.GET);
                if (!SendRequest(request, out string content))
                    return;
                AppLogs.MessageLog($"{operationDescriptionRollback}", ELogStatus.Error, false);
            }
        }
        public async Task<bool> PayQrAsync(CancellationToken token)
        {
            data.Response = string.Format(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, device.Name, "PayQrAsync");
            return false;
        }
        /// <summary>
        /// Отправка запроса
        /// </summary>
        /// <param name="request">Запрос</param>
        /// <param name="content">Ответ сервера</param>
        /// <returns>Удалось ли выполнить запрос</returns>
        private bool SendRequest(RestRequest request, out string content)
        {
            // On every failure path content stays empty; only a 200 reply hands a body back.
            content = string.Empty;
            try
            {
                var response = client.Execute(request);

                if (response == null)
                {
                    data.Response = AppLogs.MessageLog($"{device.Name}. Невозможно продолжить работу с устройством. Ответ от устройства не получен.", ELogStatus.Error, false);
                    return false;
                }

                // Each reply body is logged before its status is checked, including error replies.
                AppLogs.MessageLog(response.Content, ELogStatus.Success, false);

                switch (response.StatusCode)
                {
                    // RestSharp reports status 0 when no HTTP reply arrived at all, so this case
                    // is reported as a lost connection.
                    case 0:
                        data.Response = $"{device.Name}. Отсутствует соединение с терминалом.";
                        return false;
                    case HttpStatusCode.OK:
                        content = response.Content;
                        return true;
                    default:
                        // Any other code, including other 2xx codes, is a failure. The message
                        // carries the code and the body.
                        data.Response = string.Format(Lang._0ВозниклаНеопознаннаяОшибка1, device.Name, $"{response.StatusCode} ({response.Content})");
                        return false;

                }
            }
            catch (Exception eSendRequest)
            {
                // data.Response is not updated on this path, so it keeps its previous text.
                AppLogs.MessageLog(eSendRequest, "Method [Http2Cashless.SendRequest]", ELogStatus.Success, false, true);

                return false;
            }
        }
        #endregion
    }
}
