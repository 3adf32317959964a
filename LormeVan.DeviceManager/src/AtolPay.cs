/*
 * Drives a bank card terminal through COM components, created by ProgID and called late-bound
 * through dynamic, to run card sales, cancels, refunds, terminal total reconciliation and
 * transaction rollback. Each public operation first calls Load, which creates the connector,
 * request packet and response packet in that order and stops at the first failure. The operation
 * then fills Request, calls Connector.Exchange(Request, Response, 0) and reads Response. The three
 * COM objects are static, so every AtolPay instance in the process shares them and each call
 * overwrites the same packets. Every outcome, success or failure, is reported to the caller
 * through data.Response, plus a Boolean result on most methods.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LormeVan.DeviceManager
{
    public class AtolPay : IPos
    {
        #region private
        /// <summary>
        /// Operation codes written to Request.OperationCode before an exchange; Send picks among
        /// sale, cancel and refund, ReportZ uses the Z code, and CheckTransaction uses the cancel
        /// code.
        /// </summary>
        private const Int32 CodeSale = 1;
        private const Int32 CODE_CANCEL = 2;
        private const Int32 CodeRefundSale = 3;        
        private const Int32 CodeReportX = 8;
        private const Int32 CodeReportZ = 10;
        private const Int32 CodeControlReport = 7;
        
        /// <summary>
        /// Static COM types and instances, created on first successful Load and reused by all
        /// instances afterwards.
        /// </summary>
        private static Type ConnectorObject;
        private static dynamic Connector;
        private static Type RequestObject;
        private static dynamic Request;
        private static Type ResponseObject;
        private static dynamic Response;
        /// <summary>
        /// Exchange returns 0 on success; any other value is treated as an error code and shown to
        /// the user.
        /// </summary>
        private enum EFunc { NotError = 0 }
        private Int32 ResultCode { get; set; }

        private Scripts.DataTemplate data;
        private String currencyCode;
        private PosDevice device;

        public AtolPay(PosDevice device, Scripts.DataTemplate data) {
            this.device = device;
            // A blank or whitespace currency code on the device falls back to "643"; otherwise the
            // device value is sent unchanged with each payment.
            this.currencyCode = String.IsNullOrWhiteSpace(device.CurrencyCode) ? "643" : device.CurrencyCode;
            this.data = data;
        }

        private Boolean LoadConnector() {
            try
            {
                // Creates the connector when either the COM type or the instance is missing, so a
                // failed earlier attempt is retried on the next call.
                if (!(ConnectorObject != null) || Connector == null)
                {
                    ConnectorObject = Type.GetTypeFromProgID("ArcCom.PCPOSTConnectorObj.1");

                    if (ConnectorObject == null)
                    {
                        data.Response = AppLogs.MessageLog("Arcus2 [PCPOSTConnector]. Не найдена компонента.", ELogStatus.Information);
                        // Returns false with a message in data.Response instead of throwing, so
                        // callers only need to check the Boolean.
                        return false;
                    }

                    Connector = Activator.CreateInstance(ConnectorObject);

                    if (Connector == null)
                    {
                        data.Response = AppLogs.MessageLog("Arcus2 [PCPOSTConnector]. Не удается создать объект компоненты.", ELogStatus.Information);
                        return false;
                    }
                  }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception during lookup or creation, such as an unregistered or failing COM
                // server, is logged and turned into false.
                data.Response = AppLogs.MessageLog(ex, "Arcus2 [PCPOSTConnector]. Возникла не опознанная ошибка. Продолжить работу с устройством не возможно.", ELogStatus.Error, false, true);
                return false;
            }
        }

        private Boolean LoadRequest() {
            try
            {
                // Builds the request packet used to send operation code, reference number, amount
                // and currency to the terminal.
                if (!(RequestObject != null) || Request == null)
                {
                    RequestObject = Type.GetTypeFromProgID("ArcCom.SAPacketObj.1");

                    if (RequestObject == null)
                    {
                        data.Response = AppLogs.MessageLog("Arcus2 [SAPacketRequest]. Не найдена компонента.", ELogStatus.Information);
                        return false;
                    }

                    Request = Activator.CreateInstance(RequestObject);

                    if (Request == null)
                    {
                        data.Response = AppLogs.MessageLog("Arcus2 [SAPacketRequest]. Не удается создать объект компоненты.", ELogStatus.Information);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "Arcus2 [SAPacketRequest]. Возникла не опознанная ошибка. Продолжить работу с устройством не возможно.", ELogStatus.Error, false, true);
                return false;
            }
        }

        private Boolean LoadResponse() {
            try
            {
                // Builds the packet the connector fills with the result, from which Slip and
                // ResponseCodeHost are read.
                if (!(ResponseObject != null) || Response == null)
                {
                    ResponseObject = Type.GetTypeFromProgID("ArcCom.SAPacketObj.1");

                    if (ResponseObject == null)
                    {
                        data.Response = AppLogs.MessageLog("Arcus2 [SAPacketResponse]. Не найдена компонента.", ELogStatus.Information);
                        return false;
                    }

                    Response = Activator.CreateInstance(ResponseObject);

                    if (Response == null)
                    {
                        data.Response = AppLogs.MessageLog("Arcus2 [SAPacketResponse]. Не удается создать объект компоненты.", ELogStatus.Information);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "Arcus2 [SAPacketResponse]. Возникла не опознанная ошибка. Продолжить работу с устройством не возможно.", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Loads the three objects in a fixed order and stops at the first failure, so a missing
        /// connector leaves request and response untouched; the failing loader has already set
        /// data.Response.
        /// </summary>
        private Boolean Load() {
            if (!this.LoadConnector())
                return false;
            else
                if (!this.LoadRequest())
                return false;
            else if (!this.LoadResponse())
                return false;

            return true;
        }
        #endregion
        #region public

        /// <summary>
        /// Not supported on this terminal: always sets an explanatory message and returns false.
        /// </summary>
        public Boolean ControlReport() {
            data.Response = String.Format("{0}. Не поддерживается для данного устройства.", device.Name);
            return false;
        }

        public Boolean ReportZ() {
            try
            {
                if (!this.Load())
                    return false;

                // Only OperationCode is set; the other request fields keep whatever values the
                // previous exchange left in the shared packet.
                Request.OperationCode = CodeReportZ;
                this.ResultCode = Connector.Exchange(Request, Response, 0);

                if (this.ResultCode != (Int32)EFunc.NotError)
                {
                    data.Response = String.Format("{0}. Ошибка [{1}] выполения сверки итогов по терминалу.", device.Name, this.ResultCode);
                    return false;
                }

                // On success the terminal slip is kept in data.BankSlip and also written to the
                // log.
                this.data.BankSlip = Response.Slip;
                this.data.Response = AppLogs.MessageLog(Resources.Lang.СверкаИтоговПоТерминалуВыполненаУспешно);
                AppLogs.MessageLog("Cheque от терминала:\n" + this.data.BankSlip);

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, Resources.Lang.ОшибкаВыполненияСверкиИтоговПоТерминалу, ELogStatus.Error, false, true);
                return false;
            }
        }

        public Boolean ReportX() {
            data.Response = String.Format("{0}. Не поддерживается для данного устройства.", device.Name);
            return false;
        }

        /// <summary>
        /// Rolls back the last terminal transaction when the caller reports that the overall
        /// operation failed; when isSuccessfully is true it does nothing.
        /// </summary>
        public void CheckTransaction(Boolean isSuccessfully) {
            try
            {
                if (isSuccessfully)
                    return;

                AppLogs.Warning("{0}. Отклонение транзакции по терминалу.", device.Name);

                if (!this.Load())
                    return;

                // Sends a cancel using the shared request as left by the previous exchange, so
                // only the operation code changes here.
                Request.OperationCode = CODE_CANCEL;
                this.ResultCode = Connector.Exchange(Request, Response, 0);

                // A failed rollback is only reported through data.Response; the method returns
                // nothing and never throws, since exceptions are caught below.
                if (this.ResultCode != (Int32)EFunc.NotError)
                    data.Response = String.Format("{0}. Ошибка [{1}] выполения отката транзакции.", device.Name, this.ResultCode);
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, String.Format("{0}. Ошибка отката транзакции.", device.Name), ELogStatus.Error, false, true);
            }
        }

        public Boolean Send() {
            try
            {
                // A CANCEL needs a transaction number; SetResponse is called first, and a false
                // result or a number of 0 stops the operation before the terminal is touched.
                if (data.opData.OperType == BusinesLogic.ECodeOperationType.CANCEL)
                {
                    if (!data.opData.SetResponse(String.Empty, 6))
                    {
                        data.Response = AppLogs.MessageLog(
                            String.Format("{0}. Номер транзакции обязателен для ввода.", device.Name)
                            , ELogStatus.Information);

                        return false;
                    }

                    if (data.opData.TransactionNumber == 0L)
                    {
                        data.Response = AppLogs.MessageLog(
                            String.Format("{0}. Номер транзакции обязателен для ввода.", device.Name)
                            , ELogStatus.Information);

                        return false;
                    }
                }

                if (!this.Load())
                    return false;

                // The amount is taken from the first payment with PayType 3.
                var currentPay = data.opData.Payments.FirstOrDefault(p => p.PayType == 3);

                // SALE is sent as a sale, CANCEL as a cancel of the entered transaction number, and
                // any other operation type as a refund.
                Request.OperationCode = (data.opData.OperType == BusinesLogic.ECodeOperationType.Sale ? CodeSale : data.opData.OperType == BusinesLogic.ECodeOperationType.CANCEL ? CODE_CANCEL : CodeRefundSale);
                // The reference number is sent only for a CANCEL; sale and refund send an empty
                // string.
                Request.ReferenceNumber = (data.opData.OperType == BusinesLogic.ECodeOperationType.CANCEL ? data.opData.TransactionNumber.ToString() : String.Empty);
                // The sum is sent in minor units as a whole-number string, e.g. a PaySum of 12.34
                // gives 1234 and is sent as "1234".
                Request.Amount = Convert.ToInt32(currentPay.PaySum * 100).ToString();
                Request.CurrencyCode = this.currencyCode;
                this.ResultCode = Connector.Exchange(Request, Response, 0);

                // A nonzero Exchange result means the exchange itself failed, so the host response
                // code is not read.
                if (this.ResultCode != (Int32)EFunc.NotError)
                {
                    data.Response = AppLogs.MessageLog(string.Format("{0}. Ошибка [{1}] проведения операции по терминалу."
                            , device.Name, ResultCode), ELogStatus.Information);
                    return false;
                }

                // The host code is matched only when it has exactly three characters: the switch
                // goes by its last character, then by the full code. For example, "205" enters
                // case '5' and matches "205"; "105" enters case '5', matches nothing, and falls
                // through to the generic error below.
                String responseCode = Response.ResponseCodeHost;
                if (responseCode != null && responseCode.Length == 3)
                    switch (responseCode[2])
                    {
                        case '5':
                            switch (responseCode)
                            {
                                case "005":
                                    data.Response = "Недостаточно суммы на балансе для оплаты.";
                                    return false;
                                case "205":
                                    data.Response = "Отказ ввода ссылки на терминале.";
                                    return false;
                            }
                            break;

                        case '3':
                            switch (responseCode)
                            {
                                case "993":
                                    data.Response = "Код не был введен в отведённое время или выполнена отмена на терминале.";
                                    return false;
                            }
                            break;

                        case '1':
                            switch (responseCode)
                            {
                                case "411":
                                    data.Response = "Истекло время ожидание установки карты.";
                                    return false;
                            }
                            break;

                        case '2':
                            switch (responseCode)
                            {
                                case "992":
                                    data.Response = "Операция прервана кассиром или клиентом";
                                    return false;
                            }
                            break;

                        case '9':
                            switch (responseCode)
                            {
                                case "999":
                                    data.Response = "Нет связи ПИН-падом";
                                    return false;
                            }
                            break;

                        case '0':
                            switch (responseCode)
                            {
                                case "000":
                                    // "000" is the only code that succeeds: the slip is stored in
                                    // data.BankSlip and true is returned.
                                    this.data.BankSlip = Response.Slip;
                                    data.Response = "Успешно";
                                    return true;
                            }
                            break;
                    }

                // Reached for a null host code, a code of another length and any three-character
                // code not listed above; the raw code goes into the message.
                data.Response = String.Format("Ошибка [{0}] проведения операции по терминалу.", responseCode);
                return false;
            }
            catch (Exception ex)
            {
                // Exceptions, including those thrown by the dynamic COM calls, are logged and
                // returned as false.
                data.Response = AppLogs.MessageLog(
                    ex, String.Format("{0}. Ошибка проведения операции по терминалу.", device.Name)
                    , ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// QR payment is not supported on this terminal: the method sets a message naming the
        /// command and returns false without using the token.
        /// </summary>
        public async Task<Boolean> PayQrAsync(CancellationToken token) {
            data.Response = string.Format(Resources.Lang._0НеПоддерживаемаяКоманда1ДляДанногоУстройства, device.Name, "PayQrAsync");
            return false;
        }
        #endregion
    }
}
