/*
 * Drives a Microinvest relay block either over a COM port or over HTTP, chosen by
 * ConnectionSettings.ConnectType (0 for COM, 1 for TCP/IP). OnOff is the only public entry: it
 * opens the link with Connection, checks the table code, sends one command through SendCommand,
 * and calls Disconnection on every path after a successful Connection. On COM, the workCom object
 * created in Connection is the one SendCommandCom writes to and Disconnection closes, so those
 * calls must keep that order. The HTTP path keeps no session and builds a new RestClient for each
 * command.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using RestSharp;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Управление реле столов/зон по протоколу Microinvest.
    /// По COM — кадр {STX}Cnn;99999; или Rnn;00000;{ETX}; по TCP/IP
    /// (ConnectType = 1) — HTTP CGI-запрос <c>relay_cgi.cgi</c> на блоке реле
    /// с параметрами type=0&amp;relay=N&amp;on=0|1&amp;time=0&amp;pwd=X,
    /// где N = код_стола - 1 (0..98), pwd — пароль контроллера (по умолчанию "0").
    /// </summary>
    public class MiController
    {
        /// <summary>
        /// Used when ConnectionSettings.TimeOut is zero or negative.
        /// </summary>
        private const int DefaultHttpTimeoutMs = 3000;

        /// <summary>
        /// Пароль по умолчанию для команд включения/выключения реле.
        /// Используется, если у устройства не задано поле Password.
        /// </summary>
        private const string DefaultCgiPassword = "0";

        private readonly ControllerDevice device;
        private readonly IDeviceResponse responseHost;

        /// <summary>
        /// Set only by Connection on the COM path; SendCommandCom uses it without a null check, so
        /// Connection must run first.
        /// </summary>
        private WorkCom workCom;
        /// <summary>
        /// Holds the last raw reply from the COM device; it is only checked for being empty.
        /// </summary>
        private byte[] response;

        public MiController(ControllerDevice device, IDeviceResponse responseHost = null)
        {
            this.device = device;
            this.responseHost = responseHost;
        }

        private bool IsEthernet(ConnectionSettings connection)
        {
            return connection != null && connection.ConnectType == 1;
        }

        private bool Connection()
        {
            // A device without Connection settings gets an empty ConnectionSettings object, so the
            // type checks below never see null.
            var connection = device.Connection ?? new ConnectionSettings();

            if (connection.ConnectType == 0)
            {
                // Opens the serial port named in the settings; the result of WorkCom.Connection
                // decides whether OnOff continues.
                workCom = new WorkCom(connection.COM, connection.BaudRate, device.Name, 300);
                return workCom.Connection();
            }

            if (IsEthernet(connection))
            {
                // Для HTTP-контроллера сессия не нужна; достаточно непустого IP.
                if (string.IsNullOrWhiteSpace(connection.IP))
                {
                    responseHost?.SetResponse(AppLogs.MessageLog(device.Name + ". Не указан IP-адрес устройства.", ELogStatus.Error, false), (int)EResponse.OK);
                    return false;
                }
                return true;
            }

            // Any ConnectType other than 0 or 1 is reported as unsupported.
            responseHost?.SetResponse(AppLogs.MessageLog(device.Name + ". Не поддерживается данный тип подключения.", ELogStatus.Error, false), (int)EResponse.OK);
            return false;
        }

        private bool Disconnection()
        {
            var connection = device.Connection ?? new ConnectionSettings();

            if (IsEthernet(connection))
            {
                return true; // HTTP-соединение без сессии
            }

            // On the COM path this closes the port opened by Connection.
            if (workCom != null)
            {
                return workCom.Disconnection();
            }

            responseHost?.SetResponse(AppLogs.MessageLog(device.Name + ". Не поддерживается данный тип подключения.", ELogStatus.Error, false), (int)EResponse.OK);
            return false;
        }

        private static string ResolveCgiPassword(ConnectionSettings connection)
        {
            // A password of only spaces counts as unset; other values are trimmed, so " 1234 "
            // becomes "1234".
            if (!string.IsNullOrWhiteSpace(connection?.Password))
            {
                return connection.Password.Trim();
            }
            return DefaultCgiPassword;
        }

        private bool SendCommandCom(int code, bool isEnabled)
        {
            // Example: code 5 switched on sends STX, the ASCII text "C05;99999;" and ETX, 12 bytes
            // in all; switched off the text is "R05;00000;". The d2 format pads one-digit codes to
            // two digits.
            List<byte> list = new List<byte>();
            list.Add(0x02); // STX

            if (isEnabled)
            {
                list.AddRange(Encoding.ASCII.GetBytes($"C{code:d2};99999;"));
            }
            else
            {
                list.AddRange(Encoding.ASCII.GetBytes($"R{code:d2};00000;"));
            }

            list.Add(0x03); // ETX

            // Any non-empty reply counts as success; its content is not checked.
            response = workCom.ExecuteCommand(list.ToArray(), list.Count);
            // ExecuteCommand returns null when the write or the read fails.
            if (response == null || response.Length == 0)
            {
                responseHost?.SetResponse(AppLogs.MessageLog(device.Name + ". Не получен ответ от устройства.", ELogStatus.Error, false), (int)EResponse.OK);
                return false;
            }
            return true;
        }

        private bool SendCommandHttp(int code, bool isEnabled)
        {
            var connection = device.Connection ?? new ConnectionSettings();
            int relay = code - 1;            // код стола 1..99 -> реле 0..98
            int on = isEnabled ? 1 : 0;
            // Example: TimeOut 0 gives 3000 ms, while TimeOut 5000 is used as is.
            int timeout = connection.TimeOut > 0 ? connection.TimeOut : DefaultHttpTimeoutMs;
            string baseAddress = connection.ToAddress();

            try
            {
                var restClient = new RestClient(baseAddress.ToWithHttp());
                restClient.Timeout = timeout;

                // Example: table code 12 switched on with no password set requests
                // relay_cgi.cgi?type=0&relay=11&on=1&time=0&pwd=0.
                var request = new RestRequest("relay_cgi.cgi", Method.GET);
                request.AddQueryParameter("type", "0");
                request.AddQueryParameter("relay", relay.ToString());
                request.AddQueryParameter("on", on.ToString());
                request.AddQueryParameter("time", "0");
                request.AddQueryParameter("pwd", ResolveCgiPassword(connection));

                IRestResponse result = restClient.Execute(request);
                // A transport failure (ResponseStatus not Completed) and any status other than 200
                // OK both fail the command before the body is read.
                if (result.ResponseStatus != ResponseStatus.Completed || result.StatusCode != HttpStatusCode.OK)
                {
                    responseHost?.SetResponse(AppLogs.MessageLog($"{device.Name}. HTTP {(int)result.StatusCode} при управлении реле [{relay}]. {result.ErrorMessage}", ELogStatus.Error, false), (int)EResponse.OK);
                    return false;
                }

                string body = result.Content ?? string.Empty;
                // A 200 reply is a success only when its body also reports code 0.
                if (!TryParseRelayCgiSuccess(body, out string errorCode))
                {
                    responseHost?.SetResponse(AppLogs.MessageLog($"{device.Name}. Ошибка реле [{relay}]: код ответа [{errorCode}], тело [{body}].", ELogStatus.Error, false), (int)EResponse.OK);
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                // Exceptions are logged, shown through the host if there is one, and reported as a
                // failed command.
                responseHost?.SetResponse(AppLogs.MessageLog(e, $"{device.Name}. Ошибка HTTP-команды к реле [{relay}].", ELogStatus.Success, false, true), (int)EResponse.OK);
                return false;
            }
        }

        /// <summary>
        /// Разбор ответа CGI реле вида «текст&amp;код». Успех — второй сегмент равен 0.
        /// </summary>
        private static bool TryParseRelayCgiSuccess(string body, out string errorCode)
        {
            // Examples: "ok&0" succeeds with errorCode "0"; "ok&3" fails with "3"; "ok" fails with
            // "format"; a blank body fails with "empty". Only the second segment is checked, so
            // any segments after it are ignored.
            errorCode = string.Empty;
            if (string.IsNullOrWhiteSpace(body))
            {
                errorCode = "empty";
                return false;
            }

            string[] parts = body.Split(new[] { '&' }, StringSplitOptions.None);
            if (parts.Length < 2)
            {
                errorCode = "format";
                return false;
            }

            errorCode = parts[1];
            return parts[1] == "0";
        }

        private bool SendCommand(int code, bool isEnabled)
        {
            var connection = device.Connection ?? new ConnectionSettings();
            // ConnectType 1 selects HTTP; anything else reaching here goes to COM, which
            // Connection has already limited to type 0.
            if (IsEthernet(connection))
            {
                return SendCommandHttp(code, isEnabled);
            }
            return SendCommandCom(code, isEnabled);
        }

        /// <summary>
        /// ВКЛ/ВЫКЛ
        /// </summary>
        /// <param name="code">Код места</param>
        /// <param name="isEnabled">Состояние</param>
        public bool OnOff(string code, bool isEnabled)
        {
            // A failed Connection returns without calling Disconnection.
            if (!Connection())
            {
                return false;
            }

            int result = code.ToInt();
            // Code 0 and values above 99 are rejected; 99 becomes frame "C99" on COM or relay 98
            // over HTTP.
            if (result == 0 || result > 99)
            {
                responseHost?.SetResponse(AppLogs.MessageLog(device.Name + ". Не удалось изменить соостояни для места с кодом [" + code + "]. Некорректный код места.", ELogStatus.Error, false), (int)EResponse.OK);
                Disconnection();
                return false;
            }

            if (!SendCommand(result, isEnabled))
            {
                Disconnection();
                return false;
            }

            // Success is only logged, with no message to responseHost.
            AppLogs.MessageLog($"{device.Name}. Изменено соостояни на [{isEnabled}] для места с кодом [{code}].", ELogStatus.Success, false);
            Disconnection();
            return true;
        }
    }
}
