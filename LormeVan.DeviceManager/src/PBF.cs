/*
 * Drives a payment terminal through COM components that are looked up by ProgID and called
 * late-bound, and implements IPos for sales, refunds, cancellation and terminal reports. Each
 * operation that reaches the terminal first calls Load, which creates and caches a connector and
 * two packet objects. It then fills properties on Request, passes Request and Response to
 * Connector.Exchange, and compares the integer result with EFunc.NotError. Results go back to the
 * caller through the shared DataTemplate: data.Response holds status or error text, and
 * data.BankSlip holds the slip that GetSlip extracts from Response.ReceiptData. Send chooses Sale
 * or Refund from the operation type, and both recurse to retry while the caller confirms a
 * busy-terminal prompt.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using static LormeVan.DeviceManager.Scripts;
using LormeVan.Resources;
namespace LormeVan.DeviceManager
{
    public class PBF : IPos
    {
        /// <summary>
        /// Supplies Name for messages, SerialNumber (sent as TerminalID in every request) and the
        /// CurrencyCode read once in the constructor.
        /// </summary>
        private readonly PosDevice device;

        /// <summary>
        /// Shared with the caller: input is read from opData, and output is written to Response and
        /// BankSlip. Failure paths write their text here instead of throwing.
        /// </summary>
        private DataTemplate data;

        /// <summary>
        /// Each Type/dynamic pair is filled by its Load method and kept for the object's lifetime.
        /// A pair counts as loaded only when both halves are non-null.
        /// </summary>
        private Type ConnectorObject;
        private dynamic Connector;

        /// <summary>
        /// Request and Response are created once and reused by every operation. Properties set by
        /// an earlier call, such as CommandMode2, Amount or ReferenceNumber, are not cleared here
        /// before the next Exchange.
        /// </summary>
        private Type RequestObject;
        private dynamic Request;

        private Type ResponseObject;
        private dynamic Response;


        /// <summary>
        /// Values assigned to Request.OperationCode. CodeReportX and CodeControlReport share 63, so
        /// the two reports differ only in CommandMode2 (20 versus 0x15, which is 21).
        /// </summary>
        private const int
            CODE_SALE = 1,
            CODE_CANCEL = 4,
            CODE_REFUND_SALE = 29,
            CodeReportX = 63,
            CodeReportZ = 59,
            CodeControlReport = 63;

        /// <summary>
        /// Holds the return value of the latest Exchange. It is overwritten by each operation and
        /// read only within the method that set it.
        /// </summary>
        private int resultCode;

        private string currencyCode;

        public PBF(PosDevice device, DataTemplate data)
        {
            this.device = device;
            // A null, empty or whitespace CurrencyCode falls back to 643 as text, so Sale and
            // Refund always send a non-empty currency code.
            currencyCode = string.IsNullOrWhiteSpace(device.CurrencyCode)
                ? 643.ToString()
                : device.CurrencyCode;
            this.data = data;
        }

        /// <summary>
        /// LoadConnector - Загрузка объекта коннектора.
        /// </summary>
        /// <returns></returns>
        private bool LoadConnector()
        {
            try
            {
                // When the connector is cached, the COM lookup is skipped. If the Type was found
                // but the instance came back null, Connector stays null and the next call tries
                // again.
                if (ConnectorObject != null && Connector != null)
                    return true;

                // With throwOnError false, an unregistered ProgID gives null instead of an
                // exception, which leads into the branch below.
                ConnectorObject = Type.GetTypeFromProgID("POSConnectorInterface-posconlib.1", false);//Загружаем класс POSConnection
                if (ConnectorObject == null)
                {
                    data.Response = AppLogs.MessageLog("PBF [POSConnectorInterface-posconlib.1]. Не найдена компонента.", ELogStatus.Error);//данные для ответа сервера
                    return false; //выход с результатом
                }
                // Exceptions thrown while creating the instance are not handled here; they reach
                // the catch, which writes a generic message.
                Connector = Activator.CreateInstance(ConnectorObject);//объект POSConnection
                if (Connector == null)
                {
                    data.Response = AppLogs.MessageLog("PBF [POSConnectorInterface-posconlib.1]. Не удается создать объект компоненты.", ELogStatus.Error);//данные для ответа сервера
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "PBF [POSConnectorInterface-posconlib.1]. Возникла не опознанная ошибка. Продолжить работу с устройством не возможно.");//данные для ответа сервера
                return false; //выход с результатом
            }
        }
        /// <summary>
        /// LoadRequest - Загрузка объекта транзакций.
        /// </summary>
        /// <returns></returns>
        private bool LoadRequest()
        {
            try
            {
                if (RequestObject != null && Request != null)
                    return true;

                RequestObject = Type.GetTypeFromProgID("SAPacket-posconlib.1", false);//Загружаем класс
                if (RequestObject == null)
                {
                    data.Response = AppLogs.MessageLog("PBF [SAPacketRequest]. Не найдена компонента.", ELogStatus.Error);//данные для ответа сервера
                    return false; //выход с результатом
                }
                Request = Activator.CreateInstance(RequestObject);//объект 
                if (Request == null)
                {
                    data.Response = AppLogs.MessageLog("PBF [SAPacketRequest]. Не удается создать объект компоненты.", ELogStatus.Error);//данные для ответа сервера
                    return false;//выход с результатом
                }

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "PBF [SAPacketRequest]. Возникла не опознанная ошибка. Продолжить работу с устройством не возможно.");//данные для ответа сервера
                return false;//выход с результатом
            }
        }
        /// <summary>
        /// LoadResponse - Ведер ответа от библиотеки.
        /// </summary>
        /// <returns></returns>
        private bool LoadResponse()
        {
            try
            {
                if (ResponseObject != null && Response != null)
                    return true;

                // Uses the same ProgID as LoadRequest, giving a second, separate packet instance
                // that Exchange fills with the reply.
                ResponseObject = Type.GetTypeFromProgID("SAPacket-posconlib.1", false);//Загружаем класс
                if (ResponseObject == null)
                {
                    data.Response = AppLogs.MessageLog("PBF [SAPacketResponse]. Не найдена компонента.", ELogStatus.Error);//данные для ответа сервера
                    return false; //выход с результатом
                }
                Response = Activator.CreateInstance(ResponseObject);//объект 
                if (Response == null)
                {
                    data.Response = AppLogs.MessageLog("PBF [SAPacketResponse]. Не удается создать объект компоненты.", ELogStatus.Error);//данные для ответа сервера
                    return false;//выход с результатом
                }

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "PBF [SAPacketResponse]. Возникла не опознанная ошибка. Продолжить работу с устройством не возможно.");//данные для ответа сервера
                return false;//выход с результатом
            }
        }
        /// <summary>
        /// Load - Загрузка среды оборудования.
        /// </summary>
        /// <returns></returns>
        private bool Load()
        {
            // Loads in the order connector, request, response and stops at the first failure. The
            // message from the failing step stays in data.Response, and the later objects are not
            // created.
            if (!LoadConnector())
                return false;

            if (!LoadRequest())
                return false;

            if (!LoadResponse())
                return false;

            return true;
        }
        /// <summary>
        /// ControlReport
        /// </summary>
        /// <returns></returns>
        public bool ControlReport()
        {
            try
            {
                if (!Load())
                    return false;

                Request.OperationCode = CodeControlReport; //Код операции.
                Request.CommandMode2 = 0x15; //printing 
                Request.TerminalID = device.SerialNumber; //серийный номер терминала

                // Every Exchange call in this class passes 0 as its third argument. A nonzero
                // result is reported with its number, and no slip is read.
                resultCode = (int)Connector.Exchange(Request, Response, 0); //Обмен сообщениями с TXControl.exe

                if (resultCode != (int)EFunc.NotError)
                {
                    data.Response = $"Ошибка [{resultCode}] снятия отчёта по всем типам карт по терминалу.";
                    return false;
                }

                // Reports judge success by the Exchange result alone. Unlike Sale and Refund, they
                // do not check Response.Status.
                data.BankSlip = GetSlip(Response.ReceiptData); //слип - квитанция эквайера

                data.Response = AppLogs.MessageLog(Lang.ОтчетПоВсемТипамКартПолныйОтчетВыполненУспешно);
                AppLogs.MessageLog("Cheque от терминала:\n" + data.BankSlip);
                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, Lang.ОшибкаСнятияПолногоОтчётаПоТерминалу);
                return false;
            }
        }
        /// <summary>
        /// ReportZ
        /// </summary>
        /// <returns></returns>
        public bool ReportZ()
        {
            try
            {
                if (!Load())
                    return false;

                // ReportZ sets no CommandMode2, so the reused Request keeps whatever value an
                // earlier report call assigned.
                Request.OperationCode = CodeReportZ; //Код операции.
                Request.TerminalID = device.SerialNumber; //серийный номер терминала

                resultCode = (int)Connector.Exchange(Request, Response, 0); //Обмен сообщениями с TXControl.exe

                if (resultCode != (int)EFunc.NotError)
                {
                    data.Response = $"Ошибка [{resultCode}] выполения сверки итогов по терминалу.";
                    return false;
                }

                data.BankSlip = GetSlip(Response.ReceiptData); //слип - квитанция эквайера

                data.Response = AppLogs.MessageLog(Lang.СверкаИтоговПоТерминалуВыполненаУспешно);
                AppLogs.MessageLog("Cheque от терминала:\n" + data.BankSlip);
                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, Lang.ОшибкаВыполненияСверкиИтоговПоТерминалу);
                return false;
            }
        }
        /// <summary>
        /// ReportX
        /// </summary>
        /// <returns></returns>
        public bool ReportX()
        {
            try
            {
                if (!Load())
                    return false;

                Request.OperationCode = CodeReportX; //Код операции.
                Request.CommandMode2 = 20; //Код операции.
                Request.TerminalID = device.SerialNumber; //серийный номер терминала

                resultCode = (int)Connector.Exchange(Request, Response, 0); //Обмен сообщениями с TXControl.exe

                if (resultCode != (int)EFunc.NotError)
                {
                    data.Response = AppLogs.MessageLog($"Ошибка [{resultCode}] снятия краткого отчёта по терминалу.", ELogStatus.Error);
                    return false;
                }

                data.BankSlip = GetSlip(Response.ReceiptData); //слип - квитанция эквайера

                data.Response = AppLogs.MessageLog(Lang.ХОтчетПоКартамКраткийОтчетВыполненУспешно);
                AppLogs.MessageLog("Cheque от терминала:\n" + data.BankSlip);
                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, Lang.ОшибкаСнятияКраткогоОтчётаПоТерминалу);
                return false;
            }
        }
        /// <summary>
        /// CheckTransaction
        /// </summary>
        /// <param name="isSuccessfully">Результат транзакции. - Не успешно.</param>
        public void CheckTransaction(bool isSuccessfully)
        {
            try
            {
                // A successful transaction needs no action; only false sends a cancel request.
                if (isSuccessfully)
                    return;

                AppLogs.Warning("{0}. Отклонение транзакции по терминалу.", device.Name);

                if (!Load())
                    return;

                // The cancel sets only the operation code and terminal ID. Amount, currency and
                // reference from the previous Sale or Refund stay on the reused Request.
                Request.OperationCode = CODE_CANCEL; //Код операции.
                Request.TerminalID = device.SerialNumber; //серийный номер терминала

                resultCode = (int)Connector.Exchange(Request, Response, 0); //Обмен сообщениями с TXControl.exe

                // Failures are reported only through data.Response. The method returns nothing, so
                // the caller has to read that field to learn of them.
                if (resultCode != (int)EFunc.NotError)
                    data.Response = $"{device.Name}. Ошибка [{resultCode}] выполения отката транзакции.";
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, $"{device.Name}. Ошибка отката транзакции.");
            }
        }
        /// <summary>
        /// Send
        /// </summary>
        /// <returns></returns>
        public bool Send()
        {
            // Sale types go straight to Sale. Every other type is handled as a refund, which needs
            // a transaction number.
            if (data.opData.OperType == ECodeOperationType.Sale)
                return Sale();

            // For other types, SetResponse is called first with an empty string and 6. A false
            // result stops here with the transaction-number message.
            if (!data.opData.SetResponse(string.Empty, 6))
            {
                data.Response = AppLogs.MessageLog($"{device.Name}. Номер транзакции обязателен для ввода.", ELogStatus.Error);
                return false;
            }

            // Zero counts as not entered. For example, TransactionNumber 0 fails here, while
            // 123456 goes on to Refund, which sends it as ReferenceNumber.
            if (data.opData.TransactionNumber == 0)
            {
                data.Response = AppLogs.MessageLog($"{device.Name}. Номер транзакции обязателен для ввода.", ELogStatus.Error);
                return false;
            }

            return Refund();
        }
        /// <summary>
        /// Sale
        /// </summary>
        /// <returns></returns>
        public bool Sale()
        {
            try
            {
                if (!Load())
                    return false;

                // Only the first payment with PayType 3 is charged. If none matches, payment is
                // null, reading PaySum throws, and the catch reports the generic operation error.
                var payment = data.opData.Payments.FirstOrDefault(p => p.PayType == 3);

                // Sale can also be called for non-sale types. It then sends the refund code
                // without setting ReferenceNumber itself.
                Request.OperationCode = data.opData.OperType == ECodeOperationType.Sale ? CODE_SALE : CODE_REFUND_SALE; //Код операции.
                // The amount is sent in minor units as decimal text: a PaySum of 123.45 becomes
                // 12345 and is sent as "12345". Convert.ToInt32 rounds rather than truncates, and
                // it throws OverflowException past the int range, which the catch handles.
                Request.Amount = Convert.ToInt32(payment.PaySum * 100).ToString(); //Сумма операции. В копейках,центах.

                Request.CurrencyCode = currencyCode; //Код валюты.
                Request.TerminalID = device.SerialNumber; //серийный номер терминала

                resultCode = (int)Connector.Exchange(Request, Response, 0); //Обмен сообщениями с TXControl.exe

                // Success is checked in two stages. A nonzero Exchange result means the exchange
                // itself failed, and even a zero result also needs Response.Status equal to 1.
                if (resultCode != (int)EFunc.NotError)
                {
                    data.Response = AppLogs.MessageLog($"Ошибка [{resultCode}] проведения операции по терминалу.", ELogStatus.Error);
                    return false;
                }

                if (Response.Status != 1) //проверяем статус (1 - успешно/0 - ошибка)
                {
                    string responseCode = Response.ResponseCodeHost; //код ответа эквайера
                    string responseText = Response.TextResponse; //примичание ответа эмитента

                    // Response code TB shows the busy prompt through SetResponse with 3. If
                    // SetResponse returns true, the whole sale is sent again by a recursive call,
                    // so retries repeat for as long as it keeps returning true, each one adding a
                    // stack frame.
                    if (responseCode == "TB")
                    {
                        if (!data.opData.SetResponse(string.Format("{0}. Терминал занят. Повторить операцию?", device.Name), 3))
                        {
                            data.Response = string.Format("Ошибка [{0}] ({1}) проведения операции по терминалу.", responseCode, responseText);
                            return false;
                        }
                        return Sale();
                    }
                    data.Response = string.Format("Ошибка [{0}] ({1}) проведения операции по терминалу.", responseCode, responseText);
                    return false;
                }

                // A slip is read only after an approved status. Error paths leave data.BankSlip as
                // it was.
                data.BankSlip = GetSlip(Response.ReceiptData); //слип - квитанция эквайера

                data.Response = "Успешно";
                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "Ошибка проведения операции по терминалу.");
                return false;
            }
        }
        /// <summary>
        /// Refund
        /// </summary>
        /// <returns></returns>
        public bool Refund()
        {
            try
            {
                if (!Load())
                    return false;

                // Selects the payment and converts the amount exactly as Sale does, with the same
                // null and overflow behaviour.
                var payment = data.opData.Payments.FirstOrDefault(p => p.PayType == 3);

                Request.OperationCode = CODE_REFUND_SALE; //Код операции.
                Request.Amount = Convert.ToInt32(payment.PaySum * 100).ToString(); //Сумма операции. В копейках,центах.
                Request.CurrencyCode = currencyCode; //Код валюты.
                Request.TerminalID = device.SerialNumber; //серийный номер терминала
                // The transaction number is sent as plain decimal text, so 123456 becomes
                // "123456". Send has already rejected zero, but Refund called directly performs no
                // such check.
                Request.ReferenceNumber = data.opData.TransactionNumber.ToString(); //Код транзакции.

                resultCode = (int)Connector.Exchange(Request, Response, 0); //Обмен сообщениями с TXControl.exe

                if (resultCode != (int)EFunc.NotError)
                {
                    data.Response = AppLogs.MessageLog($"Ошибка [{resultCode}] проведения операции по терминалу.", ELogStatus.Error);
                    return false;
                }

                if (Response.Status != 1) //проверяем статус (1 - успешно/0 - ошибка)
                {
                    string responseCode = Response.ResponseCodeHost; //код ответа эквайера
                    string responseText = Response.TextResponse; //примичание ответа эмитента
                    // Handles TB the same way as Sale: if SetResponse with 3 returns true, the
                    // whole refund is resent recursively.
                    if (responseCode == "TB")
                    {
                        if (!data.opData.SetResponse(string.Format("{0}. Терминал занят. Повторить операцию?", device.Name), 3))
                        {
                            data.Response = string.Format("Ошибка [{0}] ({1}) проведения операции по терминалу.", responseCode, responseText);
                            return false;
                        }
                        return Refund();
                    }
                    data.Response = string.Format("Ошибка [{0}] ({1}) проведения операции по терминалу.", responseCode, responseText);
                    return false;
                }

                data.BankSlip = GetSlip(Response.ReceiptData); //слип - квитанция эквайера

                data.Response = "Успешно";
                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "Ошибка проведения операции по терминалу.");
                return false;
            }
        }

        public async Task<bool> PayQrAsync(CancellationToken token)
        {
            // Always fails without touching the terminal. It sets an unsupported-command message
            // naming the device and returns false, and the token is not used.
            data.Response = string.Format(Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, this.device.Name, "PayQrAsync");
            return false;
        }

        private string GetSlip(string receiptData)
        {
            // The local name shadows the data field. The text is split on '^' and the third field
            // is returned, so "a^b^c^d" gives "c". With fewer than three fields, such as "a^b",
            // the whole string is returned unchanged. A null receiptData throws, and every
            // caller's catch handles that.
            var data = receiptData.Split('^');
            if (data.Length < 3)
                return receiptData;

            return data[2];
        }

        /// <summary>
        /// Only the success value is named. Any other Exchange result appears in messages as its
        /// raw number.
        /// </summary>
        private enum EFunc
        {
            NotError = 0x00000000,  // Обработка без ошибок, результат можем забрать из объекта Response
        }
    }
}
