using System;
using System.Data;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Класс работы с банковским терминалом через DualConnector.
    /// </summary>
    public class DualConnector
    {
        /// <summary>
        /// These are result codes returned by InitResources and Exchange. Any value that is not
        /// listed here is handled as a generic failure.
        /// </summary>
        private enum EFunc
        {
            /// <summary>
            /// Без ошибки.
            /// </summary>
            NotError = 0,
            /// <summary>
            /// Терминал не доступен.
            /// </summary>
            NotAvalible = 13
        }
        /// <summary>
        /// Код операции Sale
        /// </summary>
        private const int CodeSale = 1;
        /// <summary>
        /// Код операции RefundSale
        /// </summary>
        private const int CodeRefundSale = 29;
        /// <summary>
        /// Код операции ReportX
        /// </summary>
        private const int CodeReportX = 63;
        /// <summary>
        /// Код операции ReportZ
        /// </summary>
        private const int CodeReportZ = 59;
        /// <summary>
        /// Код операции ControlReport
        /// </summary>
        private const int CodeControlReport = 7;
        /// <summary>
        /// Время ожидания.
        /// </summary>
        private const int TimeOut = 180 * 1000;
        /// <summary>
        /// Объект DualConnector.
        /// </summary>
        private Type ConnectorObject;
        /// <summary>
        /// Объект DualConnector.
        /// </summary>
        private dynamic Connector;
        /// <summary>
        /// Объект запроса к терминалу.
        /// </summary>
        private Type RequestObject;
        /// <summary>
        /// Объект запроса к терминалу.
        /// </summary>
        private dynamic Request;
        /// <summary>
        /// Объект ответа терминала.
        /// </summary>
        private Type ResponseObject;
        /// <summary>
        /// Объект ответа терминала.
        /// </summary>
        private dynamic Response;
        /// <summary>
        /// Результат операции.
        /// </summary>
        private int ResultCode { get; set; }
        /// <summary>
        /// Код валюты операции.
        /// </summary>
        private string CurrencyCode { get; set; }
        /// <summary>
        /// Идентификатор терминала.
        /// </summary>
        private string TerminalID { get; set; }
        /// <summary>
        /// Конструктор для класса DualConnector.
        /// </summary>
        /// <param name="TerminalID">Идентификатор терминала.</param>
        /// <param name="CurrencyCode">Код валюты операции.</param>
        public DualConnector(string TerminalID, string CurrencyCode = "643")
        {
            // An empty or whitespace currency code falls back to "643", the same value as the
            // parameter default.
            this.TerminalID = TerminalID;
            this.CurrencyCode = string.IsNullOrWhiteSpace(CurrencyCode) ? "643" : CurrencyCode;
        }
        /// <summary>
        /// Метод загрузки объекта DualConnector.
        /// </summary>
        /// <param name="data">Шаблон данных.</param>
        /// <returns>Результат попытки загрузки объекта DualConnector.</returns>
        private bool LoadConnector(ref Scripts.DataTemplate data)
        {
            // The ProgID lookup and the instance creation happen only when no connector is
            // cached. Later calls reuse the cached object until CloseConnection disposes it and
            // resets Connector to null.
            try
            {
                //проверка загрузки библиотеки связи
                if (ConnectorObject != null && Connector != null) return true;

                //проверка наличия библиотеки связи в системе
                ConnectorObject = Type.GetTypeFromProgID("DualConnector.DCLink", false);
                if (ConnectorObject == null)
                {
                    data.Response = AppLogs.MessageLog(
                        "DualConnector [DCLink]. Не найдена компонента.", ELogStatus.Error, false);
                    return false;
                }
                //создание объекта библиотеки связи
                Connector = Activator.CreateInstance(ConnectorObject);
                //проверка инициализации объекта библиотеки связи
                if (Connector == null)
                {
                    data.Response = AppLogs.MessageLog(
                        "DualConnector [DCLink]. Не удается создать объект компоненты.", ELogStatus.Error, false);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any COM or runtime exception during loading is logged with its details, and the
                // method returns false instead of throwing it.
                data.Response = AppLogs.MessageLog(ex, 
                    "DualConnector [DCLink]. Возникла не опознанная ошибка. Продолжить работу с устройством не возможно.", ELogStatus.Warning, false, true);
                return false;
            }
        }
        /// <summary>
        /// Метод загрузки объекта SAPacket.
        /// </summary>
        /// <param name="data">Шаблон данных.</param>
        /// <returns>Результат попытки загрузки объекта SAPacket.</returns>
        private bool LoadRequest(ref Scripts.DataTemplate data)
        {
            try
            {
                //проверка загрузки библиотеки запроса от терминала
                if (RequestObject != null && Request != null) return true;

                //проверка наличия библиотеки запроса к терминалу в системе
                RequestObject = Type.GetTypeFromProgID("DualConnector.SAPacket", false);
                if (RequestObject == null)
                {
                    data.Response = AppLogs.MessageLog(
                        "DualConnector [SAPacket]. Не найдена компонента.", ELogStatus.Error, false);
                    return false;
                }
                //создание объекта библиотеки запроса к терминалу
                Request = Activator.CreateInstance(RequestObject);
                //проверка инициализации объекта библиотеки запроса к терминалу
                if (Request == null)
                {
                    data.Response = AppLogs.MessageLog(
                        "DualConnector [SAPacket]. Не удается создать объект компоненты.", ELogStatus.Error, false);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // As with the connector, an exception while creating the request packet is logged
                // and turned into a false result.
                data.Response = AppLogs.MessageLog(ex,
                    "DualConnector [SAPacket]. Возникла не опознанная ошибка. Продолжить работу с устройством не возможно.", ELogStatus.Warning, false, true);
                return false;
            }
        }
        /// <summary>
        /// Метод загрузки объекта SAPacket.
        /// </summary>
        /// <param name="data">Шаблон данных.</param>
        /// <returns>Результат попытки загрузки объекта SAPacket.</returns>
        private bool LoadResponse(ref Scripts.DataTemplate data)
        {
            try
            {
                //проверка загрузки библиотеки ответа от терминала
                if (ResponseObject != null && Response != null) return true;

                //проверка наличия библиотеки ответа от терминала в системе
                ResponseObject = Type.GetTypeFromProgID("DualConnector.SAPacket", false);
                if (ResponseObject == null)
                {
                    data.Response = AppLogs.MessageLog(
                        "DualConnector [SAPacket]. Не найдена компонента.", ELogStatus.Error, false);
                    return false;
                }
                //создание объекта библиотеки ответа от терминала
                Response = Activator.CreateInstance(ResponseObject);
                //проверка инициализации объекта библиотеки ответа от терминала
                if (Response == null)
                {
                    data.Response = AppLogs.MessageLog(
                        "DualConnector [SAPacket]. Не удается создать объект компоненты.", ELogStatus.Error, false);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // As with the connector, an exception while creating the response packet is logged
                // and turned into a false result.
                data.Response = AppLogs.MessageLog(ex,
                    "DualConnector [SAPacket]. Возникла не опознанная ошибка. Продолжить работу с устройством не возможно.", ELogStatus.Warning, false, true);
                return false;
            }
        }
        /// <summary>
        /// Метод загрузки необходимых компонентов.
        /// </summary>
        /// <param name="data">Ссылка на шаблон данных.</param>
        /// <returns>Результат попытки загрузки компонентов.</returns>
        private bool Load(ref Scripts.DataTemplate data)
        {
            // The order matters: the connector must exist before the packets are used. If any step
            // fails, the method stops and leaves the message from the failing loader in
            // data.Response.
            if (!LoadConnector(ref data)) return false;
            if (!LoadRequest(ref data)) return false;
            if (!LoadResponse(ref data)) return false;
            AppLogs.MessageLog("Выполнена загрузка компонентов DualConnector", ELogStatus.Warning, false);
            return true;
        }
        /// <summary>
        /// Метод выполнения контрольного отчета.
        /// </summary>
        /// <param name="data">Ссылка на шаблон данных.</param>
        /// <returns>Результат попытки выполнения контрольного отчета.</returns>
        public bool ControlReport(ref Scripts.DataTemplate data)
        {
            try
            {
                //Загрузка необходимых компонентов.
                if (!Load(ref data))
                {
                    CloseConnection();
                    return false;
                }
                //Создание соединения с терминалом.
                if (!Connection(data)) return false;
                //Код валюты операции
                Request.CurrencyCode = CurrencyCode;
                //Код операции.
                Request.OperationCode = CodeReportX;
                //Код отчета.
                Request.CommandMode2 = 21;
                //Идентификатор терминала.
                Request.TerminalID = TerminalID;
                //Выполнение запроса к терминалу.
                ResultCode = (int) Connector.Exchange(ref Request, ref Response, TimeOut);
                //Проверка результата запроса
                if ((EFunc) ResultCode != EFunc.NotError)
                {
                    data.Response = AppLogs.MessageLog(
                        $"Ошибка [{ResultCode}] снятия отчёта по всем типам карт по терминалу. Обратитесь к специалисту.",
                        ELogStatus.Error, false);

                    CloseConnection();
                    return false;
                }
                // The report result is read without checking Response.Status. Only the Exchange
                // result code decides success.
                data.BankSlip = (string)Response.ReceiptData;
                // The success text says "short report" even though this method requests the full
                // report.
                data.Response = AppLogs.MessageLog("Х-отчет по картам [краткий отчет] выполнен успешно!", ELogStatus.Warning, false);
                CloseConnection();
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions, including a failed dynamic call on the COM object, are logged, and
                // the connection is then closed.
                data.Response = AppLogs.MessageLog(ex, 
                    "Ошибка снятия отчёта по всем типам карт по терминалу. Обратитесь к специалисту.", ELogStatus.Warning, false, true);
                
                CloseConnection();
                return false;
            }
        }
        /// <summary>
        /// Метод соединения с терминалом.
        /// </summary>
        /// <param name="data">Ссылка на шаблон данных.</param>
        /// <returns>Результат попытки выполнения соединения с терминалом.</returns>
        private bool Connection(Scripts.DataTemplate data)
        {
            // InitResources must succeed before any Exchange call. Every failure path here closes
            // the connection, so callers return at once without calling CloseConnection again.
            ResultCode = (int) Connector.InitResources();
            switch ((EFunc)ResultCode)
            {
                case EFunc.NotError:
                    return true;
                case EFunc.NotAvalible:
                    // This message is assigned directly and is not written to the log, unlike the
                    // default branch.
                    data.Response = "Не удалось соединиться. Терминал не доступен.";
                    CloseConnection();
                    return false;
                default:
                    data.Response = AppLogs.MessageLog(
                        $"Не удалось соединениться с DualConnector. Ответ: {ResultCode}", ELogStatus.Warning, false);
                    CloseConnection();
                    return false;
            }
        }
        /// <summary>
        /// Метод выполнения закрытия смены.
        /// </summary>
        /// <param name="data">Ссылка на шаблон данных.</param>
        /// <returns>Результат попытки выполнения закрытия смены.</returns>
        public bool ReportZ(ref Scripts.DataTemplate data)
        {
            try
            {
                //Загрузка необходимых компонентов.
                if (!Load(ref data))
                {
                    CloseConnection();
                    return false;
                }
                //Создание соединения с терминалом.
                if (!Connection(data)) return false;
                //Код валюты операции
                Request.CurrencyCode = CurrencyCode;
                //Код операции.
                Request.OperationCode = CodeReportZ;
                //Идентификатор терминала.
                Request.TerminalID = TerminalID;
                //Выполнение запроса к терминалу.
                ResultCode = (int)Connector.Exchange(ref Request, ref Response, TimeOut);
                //Проверка результата запроса
                switch ((EFunc)ResultCode)
                {
                    case EFunc.NotError:
                        break;
                    case EFunc.NotAvalible:
                        data.Response = "Не удалось выполнить сверку итогов. Терминал не доступен.";
                        CloseConnection();
                        return false;
                    default:
                        data.Response = $"Ошибка [{ResultCode}] выполения сверки итогов по терминалу. Обратитесь к специалисту.";
                        CloseConnection();
                        return false;
                }
                data.BankSlip = (string)Response.ReceiptData;
                data.Response = AppLogs.MessageLog("Сверка итогов по терминалу выполнена успешно!", ELogStatus.Warning, false);
                CloseConnection();
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions during reconciliation are logged, and the connection is then closed.
                data.Response = AppLogs.MessageLog(ex, "Ошибка выполнения сверки итогов по терминалу. Обратитесь к специалисту.", ELogStatus.Warning, false, true);
                CloseConnection();
                return false;
            }
        }
        /// <summary>
        /// Метод выполнения кратткого отчета.
        /// </summary>
        /// <param name="data">Ссылка на шаблон данных.</param>
        /// <returns>Результат попытки выполнения кратткого отчета.</returns>
        public bool ReportX(ref Scripts.DataTemplate data)
        {
            try
            {
                //Загрузка необходимых компонентов.
                if (!Load(ref data))
                {
                    CloseConnection();
                    return false;
                }
                //Создание соединения с терминалом.
                if (!Connection(data)) return false;
                //Код валюты операции
                Request.CurrencyCode = CurrencyCode;
                //Код операции.
                Request.OperationCode = CodeReportX;
                //Код отчета.
                Request.CommandMode2 = 20;
                //Идентификатор терминала.
                Request.TerminalID = TerminalID;
                //Выполнение запроса к терминалу.
                ResultCode = (int)Connector.Exchange(ref Request, ref Response, TimeOut);
                //Проверка результата запроса
                if ((EFunc)ResultCode != EFunc.NotError)
                {
                    data.Response = AppLogs.MessageLog(
                        $"Ошибка [{ResultCode}] снятия краткого отчёта по терминалу. Обратитесь к специалисту.",
                        ELogStatus.Error, false);

                    CloseConnection();
                    return false;
                }
                data.BankSlip = (string)Response.ReceiptData;
                data.Response = AppLogs.MessageLog("Х-отчет по картам [краткий отчет] выполнен успешно!", ELogStatus.Warning, false);
                CloseConnection();
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions during the short report are logged, and the connection is then
                // closed.
                data.Response = AppLogs.MessageLog(ex, "Ошибка снятия краткого отчёта по терминалу. Обратитесь к специалисту.", ELogStatus.Warning, false, true);
                CloseConnection();
                return false;
            }
        }
        /// <summary>
        /// Метод выполнения продажи.
        /// </summary>
        /// <param name="data">Ссылка на шаблон данных.</param>
        /// <returns>Результат попытки выполнения продажи.</returns>
        public bool Sale(ref Scripts.DataTemplate data)
        {
            try
            {
                //Загрузка необходимых компонентов.
                if (!Load(ref data))
                {
                    CloseConnection();
                    return false;
                }
                //Создание соединения с терминалом.
                if (!Connection(data)) return false;

                // The amount is sent in minor currency units as a string. For example, 1234.56
                // becomes "123456". Convert.ToInt32 rounds any fraction below a kopeck to even,
                // and it throws OverflowException above int.MaxValue / 100, which the catch below
                // reports.
                decimal sum = 0;

                foreach (DataRow row in data.dtPayClientSum.Rows)
                {
                    // Only rows whose ID is 3 are summed, so the terminal is charged for the card
                    // share of the payment and not the whole check. If no row has ID 3, the sum
                    // stays 0 and a zero amount is sent.
                    if (Convert.ToInt32(row["ID"]) == 3) sum += Convert.ToDecimal(row["Sum"]); 
                }
                //Сумма операции.
                Request.Amount = Convert.ToInt32(sum * 100).ToString();
                //Код валюты операции
                Request.CurrencyCode = CurrencyCode;
                //Код операции.
                Request.OperationCode = ((data.TypeOperation == 2) ? CodeSale : CodeRefundSale);
                //Идентификатор терминала.
                Request.TerminalID = TerminalID;
                //Выполнение запроса к терминалу.
                ResultCode = (int) Connector.Exchange(ref Request, ref Response, TimeOut);
                //Проверка результата запроса
                if (ResultCode != 0)
                {
                    data.Response = AppLogs.MessageLog(
                        $"Ошибка [{ResultCode}] проведения операции по терминалу. Обратитесь к специалисту.",
                        ELogStatus.Error, false);

                    CloseConnection();
                    return false;
                }

                //Проверка результатов обработки статусов ответов терминала.
                if (!CheckStatusCode(Response.Status, data)) return false;
                
                // ReceiptData is the bank slip text. It is read only after both the result code
                // and the status have passed.
                data.BankSlip = (string)Response.ReceiptData;
                // Unlike the reports, a successful sale sets a fixed short message and does not
                // write it to the log.
                data.Response = "Успешно";
                CloseConnection();
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions during the sale or refund, including a bad Sum value in a row, are
                // logged, and the connection is then closed.
                data.Response = AppLogs.MessageLog(ex, "Ошибка проведения операции по терминалу. Обратитесь к специалисту.", ELogStatus.Warning, false, true);
                CloseConnection();
                return false;
            }
        }

        /// <summary>
        /// Метод проверки статусов обработки ответа терминала.
        /// </summary>
        /// <param name="statusCode">Код результата обработки.</param>
        /// <param name="data">Шаблон данных.</param>
        /// <returns>Результат попытки обработки результатов обработки ответа терминала.</returns>
        private bool CheckStatusCode(int statusCode, Scripts.DataTemplate data)
        {
            // Status 1 is the only success value. Every other code, including -1 and 0, fails the
            // operation and closes the connection here, so callers must not close it again.
            switch (statusCode)
            {
                case -1:
                    data.Response = "Не возможно провести операцию по терминалу. Не получен номер транзакции.";
                    break;
                case 0:
                    data.Response = "Не возможно провести операцию по терминалу. Транзакция не выполнена.";
                    break;
                case 1:
                    return true;
                case 16:
                    data.Response = "Не возможно провести операцию по терминалу. Транзакция отклонена.";
                    break;
                case 34:
                    data.Response = "Не возможно провести операцию по терминалу. Нет соединения.";
                    break;
                case 53:
                    data.Response = "Не возможно провести операцию по терминалу. Операция прервана.";
                    break;
                default:
                    data.Response = $"Ошибка [{statusCode}] проведения операции по терминалу. Обратитесь к специалисту.";
                    break;
            }
            CloseConnection();
            return false;
        }
        /// <summary>
        /// Метод закрытия соединения с терминалом.
        /// </summary>
        private void CloseConnection()
        {
            // When loading fails before Connector is created, there is nothing to free, so the
            // method just returns. Otherwise FreeResources runs before Dispose, which reverses
            // InitResources.
            if (Connector == null) return;
            try
            {
                Connector.FreeResources();
                Connector.Dispose();
            }
            finally
            {
                Connector = null;
            }
        }
    }
}
