/*
 * Drives a fiscal printer through a late-bound COM driver object and turns sale, refund, service
 * text, X/Z report, cash in/out, drawer and info requests into driver calls. Most public
 * operations run the same sequence. LoadLibrary creates the driver object once, and DeviceEnabled
 * applies port settings and opens a connection. The input is then built as an XML string with
 * XmlSerializer, the driver method is called, LastErrorCode is copied into ResultCode, CheckError
 * checks it, and CloseConnection ends the call. All driver calls share the deviceUUID obtained
 * when the connection opens. Shift and receipt numbers returned by the driver are written back
 * into _context.Data.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models;
using LormeVan.Resources;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LormeVan.DeviceManager.Alpha;
using Document = LormeVan.DeviceManager.Alpha.Document;
using Payments = LormeVan.DeviceManager.Alpha.Payments;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Every driver call takes deviceUUID as its first argument, so the connection must be opened
    /// through DeviceEnabled before any of the private wrappers below can be used.
    /// </summary>
    public class AlphaTKold : FiscalPrintBase
    {
        // Объект драйвера
        private Type FPObject;
        /// <summary>
        /// Declared dynamic, so each driver method is bound at run time; a misspelled member or
        /// wrong argument type fails only when that call runs, not at build time.
        /// </summary>
        private dynamic FPC;
        /// <summary>
        /// Receives the output text of OpenShift and CloseShift by reference; FormCheck declares a
        /// local of the same name, so receipts do not touch this field.
        /// </summary>
        private string OutputParameters;
        /// <summary>
        /// Starts unset and is passed by reference to the driver's OpenConnection, so the value
        /// held after DeviceEnabled is the one that all later calls send back to the driver.
        /// </summary>
        private string deviceUUID;
        /// <summary>
        /// Must be set from LastErrorCode right after a driver call and before CheckError runs,
        /// because CheckError reads only this property and never queries the driver itself.
        /// </summary>
        private int ResultCode { get; set; }

        /// <summary>
        /// Built once from the context data; ServiceDoc and SaleOrRefund call its FillDataRow for
        /// each item before that item's template rows are rendered.
        /// </summary>
        private MethodsFiscalPrint methodsFiscal;

        /// <summary>
        /// Тип устройства - Alpha
        /// </summary>
        /// <param name="context"></param>
        public AlphaTKold(IFiscalPrinterContext context) : base(context)
        {
            methodsFiscal = new MethodsFiscalPrint(_context.Data);
        }

        /// <summary>
        /// Получить состояние ФН
        /// </summary>
        public string GetFiscalRegisterDescription()
        {
            // The driver returns the description as an XML string; GetInfo deserializes it into
            // Parameters to read firmware, serial number and format version.
            return FPC.GetFiscalRegisterDescription(deviceUUID);
        }
        /// <summary>
        /// Устанавливает параметры драйвера ККМ для текущего подключения
        /// </summary>
        /// <param name="KeyName"></param>
        /// <param name="KeyValue"></param>
        private void SetDriverSetting(string KeyName, string KeyValue)
        {
            // Applies a setting to the connection named by deviceUUID; DeviceEnabled sets PortName
            // and BaudRate this way before opening the connection.
            FPC.SetDriverSetting(deviceUUID, KeyName, KeyValue);
        }
        /// <summary>
        /// Открывает соединение с ККМ
        /// </summary>
        /// <returns></returns>
        private bool OpenConnection()
        {
            // By reference, so the driver can assign the connection id that every later wrapper
            // passes in.
            return FPC.OpenConnection(ref deviceUUID);
        }
        /// <summary>
        /// Закрывает соединение с ККМ
        /// </summary>
        /// <returns></returns>
        private bool CloseConnection()
        {
            // Called on the success path and on most error paths, so that each public operation
            // releases the connection it opened.
            return FPC.CloseConnection(deviceUUID);
        }
        /// <summary>
        /// Печатает отчет без гашения
        /// </summary>
        private bool PrintXReport(string InputParameters)
        {
            return FPC.PrintXReport(deviceUUID, InputParameters);
        }
        /// <summary>
        /// Открывает новую смену
        /// </summary>
        private bool OpenShift(string InputParameters)
        {
            int ShiftNumber, DocNumber;
            ShiftNumber = DocNumber = 0;
            // Both counters start at 0 and are copied into the context even when the call returns
            // false, so a failed open can leave 0 in ShiftNumber and ReceiptNumber.
            bool ret = FPC.OpenShift(deviceUUID, InputParameters, ref OutputParameters, ref ShiftNumber, ref DocNumber);
            _context.Data.ShiftNumber = ShiftNumber;
            _context.Data.ReceiptNumber = DocNumber;
            return ret;
        }
        /// <summary>
        /// Закрывает смену
        /// </summary>
        private bool CloseShift(string InputParameters)
        {
            int ShiftNumber, DocNumber;
            ShiftNumber = DocNumber = 0;
            // As in OpenShift, the numbers the driver returns are copied into the context; ReportZ
            // later passes this ReceiptNumber on when the Z report runs automatically.
            bool ret = FPC.CloseShift(deviceUUID, InputParameters, ref OutputParameters, ref ShiftNumber, ref DocNumber);
            _context.Data.ShiftNumber = ShiftNumber;
            _context.Data.ReceiptNumber = DocNumber;
            return ret;
        }
        /// <summary>
        /// Внесение/Изъятие денег из кассы.
        /// </summary>
        private bool Encashment(string InputParameters, double amount)
        {
            // The amount is the only value sent besides the cashier XML; MoneyInOut converts the
            // decimal SumMoneyInOut to double before calling.
            return FPC.Encashment(deviceUUID, InputParameters, amount);
        }
        /// <summary>
        /// Возвращает код последней ошибки.
        /// </summary>
        private int LastErrorCode { get => FPC.LastErrorCode; }

        /// <summary>
        /// Формирование фискального чека
        /// </summary>
        /// <param name="CheckData"></param>
        private bool FormCheck(string CheckData)
        {
            int ShiftNumber, ReceiptNumber;
            ShiftNumber = ReceiptNumber = 0;
            string InputParameters = string.Empty;
            string OutputParameters = string.Empty;
            // The receipt and shift numbers come back by reference in the reverse order of
            // OpenShift's arguments (receipt first), and are then stored in the context for the
            // success log line.
            bool ret = FPC.FormCheck(deviceUUID, CheckData, ref ReceiptNumber, ref ShiftNumber, InputParameters, ref OutputParameters);
            _context.Data.ShiftNumber = ShiftNumber;
            _context.Data.ReceiptNumber = ReceiptNumber;
            return ret;
        }
        /// <summary>
        /// Возвращает состояние смены
        /// </summary>
        private EShiftState GetFiscalRegisterStatus()
        {
            int ShiftNumber = 0, ReceiptNumber = 0, ShiftState = 0;
            // The shift state arrives as an int through the ref argument and is cast straight to
            // EShiftState. A value the enum does not list, such as 3, matches no case in the
            // callers' switches and is treated like an open shift.
            string result = FPC.GetFiscalRegisterStatus(deviceUUID, ref ReceiptNumber, ref ShiftNumber, ref ShiftState);
            _context.Data.ShiftNumber = ShiftNumber;
            _context.Data.ReceiptNumber = ReceiptNumber;
            return (EShiftState)ShiftState;
        }
        private bool OpenCashDrawer()
        {
            return FPC.OpenCashDrawer(deviceUUID);
        }
        private bool PrintTextDocument(string document)
        {
            return FPC.PrintTextDocument(deviceUUID, document);
        }
        public override bool PrintReport(EReceiptType receiptType)
        {
            // Any receipt type other than X, Z or front report returns false without loading the
            // driver or opening a connection.
            switch (receiptType)
            {
                case EReceiptType.ReportX:
                    {
                        return ReportX();
                    }
                case EReceiptType.ReportZ:
                    {
                        return ReportZ();
                    }
                case EReceiptType.ReportFront:
                    {
                        return ReportFront();
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Печать отчета из фронта
        /// </summary>
        /// <returns></returns>
        private bool ReportFront()
        {
            try
            {
                if (!LoadLibrary())
                    return false;
                if (!DeviceEnabled())
                    return false;
                // Each line of ReportFrontText becomes one TextString in the document; an empty
                // list still sends a document with no lines.
                Document inputDocument = new Document();
                Positions positions = new Positions();
                positions.TextString = new List<TextString>();
                foreach (var text in _context.Data.ReportFrontText)
                {
                    var row = new TextString { Text = text };
                    positions.TextString.Add(row);
                }

                inputDocument.Positions = positions;
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Document));
                string inputParameters = string.Empty;
                using (var stream = new MemoryStream())
                {
                    serializer.Serialize(stream, inputDocument);
                    // The stream must be rewound after serializing, otherwise the reader starts at
                    // the end and ReadToEnd returns an empty string.
                    stream.Position = 0;
                    inputParameters = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                }
                // The connection is closed on both the failure and the success path; any exception
                // instead goes to the catch, which logs the report name and returns false.
                if (!PrintTextDocument(inputParameters))
                {
                    CloseConnection();
                    return false;
                }
                CloseConnection();
                AppLogs.Info(Lang.ВыполненаПечатьОтчётаИзФронта, _context.Device.Name, _context.Data.ReportFrontName);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, string.Format(Lang.НеУдалосьВыполнитьПечатьОтчётаИзФронта, _context.Device.Name, _context.Data.ReportFrontName));
                return false;
            }
        }

        /// <summary>
        /// Печать X отчета
        /// </summary>
        /// <returns></returns>
        private bool ReportX()
        {
            if (!LoadLibrary())
                return false;
            if (!DeviceEnabled())
                return false;
            // The X report only needs the cashier name and VATIN, wrapped in InputParameters and
            // serialized to XML the same way as in the other operations.
            var objParametrs = new InputParameters();
            objParametrs.Parameters = new Parameters
            {
                CashierName = _context.Data.User,
                CashierVATIN = _context.Data.UserUCode
            };
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(InputParameters));
            string inputParameters = string.Empty;
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, objParametrs);
                stream.Position = 0;
                inputParameters = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            }

            // The boolean result is not checked; success is decided only by the error code read on
            // the next line and checked by CheckError.
            PrintXReport(inputParameters);
            ResultCode = LastErrorCode;
            if (!CheckError())
                return false;
            CloseConnection();
            AppLogs.Info(Lang.XОтчетСнятУспешно, _context.Device.Name);

            return true;
        }

        /// <summary>
        /// Печать Z отчета
        /// </summary>
        /// <returns></returns>
        private bool ReportZ(bool IsAuto = false)
        {
            //Если сообщение шаблона уже выводилось то вывод этого сообщения не требуется
            bool isResponse = string.IsNullOrEmpty(_context.Data.Response);
            // isResponse is computed before any call that may fill Response, so it reflects
            // whether a message was already stored when this report began.
            if (!LoadLibrary())
                return false;
            if (!DeviceEnabled())
                return false;
            // An already closed shift counts as success, so SaleOrRefund and MoneyInOut can go on
            // after calling ReportZ(true).
            if (GetFiscalRegisterStatus() == EShiftState.Closed)
            {
                _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Смена уже закрыта. Не возможно снять Z отчет повторно", ELogStatus.Success, isResponse);
                CloseConnection();
                return true;
            }
            var objParametrs = new InputParameters();
            objParametrs.Parameters = new Parameters
            {
                CashierName = _context.Data.User,
                CashierVATIN = _context.Data.UserUCode
            };
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(InputParameters));
            string inputParameters = string.Empty;
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, objParametrs);
                stream.Position = 0;
                inputParameters = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            }

            // Closing the shift produces the Z report. CheckError gets EventType.ReportZ, so a
            // shift-operation error is reported as a shift that was probably already closed.
            CloseShift(inputParameters);
            ResultCode = LastErrorCode;
            if (!CheckError(EventType.ReportZ))
                return false;
            CloseConnection();
            // Only the automatic close from SaleOrRefund or MoneyInOut passes IsAuto, which
            // records the Z report with the receipt number returned by CloseShift. An object id
            // that is null along the opData chain is passed on as null.
            if (IsAuto)
                new Receipt(_context.Data.opData?.Object?.ID, 0, _context.Device.Name).ReportZ(_context.Data.ReceiptNumber);
            AppLogs.Info(Lang.ZОтчетСнятУспешно, _context.Device.Name);
            return true;
        }

        /// <summary>
        /// Печать служебного чека
        /// </summary>
        private bool ServiceDoc()
        {
            if (!LoadLibrary())
                return false;
            if (!DeviceEnabled())
                return false;

            // Builds a non-fiscal text document in a fixed order: template header, one detail
            // block per item, then the footer.
            var fiscalPrint = new Document();
            var printText = new Positions();
            printText.TextString = new List<TextString>();

            PrintString(EPartTemplate.Header, printText.TextString);
            if (_context.Data.opData.PrintItems.Count > 0)
            {
                foreach (var cb in _context.Data.GetReceiptPrintItems(true))
                {
                    // FillDataRow runs before PrintString for the same item, so the detail
                    // template is rendered after the context data has been filled for that item.
                    methodsFiscal.FillDataRow(cb, _context.Data);
                    PrintString(EPartTemplate.Details, printText.TextString, cb);
                }
            }
            PrintString(EPartTemplate.Footer, printText.TextString);

            fiscalPrint.Positions = printText;
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Document));
            string inputParameters = string.Empty;
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, fiscalPrint);
                stream.Position = 0;
                inputParameters = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            }
            // The result is not run through CheckError; only the driver's boolean decides failure
            // here, and both paths close the connection.
            if (!PrintTextDocument(inputParameters))
            {
                CloseConnection();
                return false;
            }
            AppLogs.Info(Lang.СлужебныйЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name);
            CloseConnection();
            return true;
        }

        /// <summary>
        /// Данные о платёжном агенте
        /// </summary>
        /// <param name="printItem"></param>
        private AgentData SendAgentData(ReceiptPrintItem printItem)
        {
            AgentData agentData = null;
            // A blank AgentType means the item has no agent, and null is returned; otherwise
            // Partner is read and must not be null.
            if (string.IsNullOrWhiteSpace(printItem.AgentType))
                return agentData;

            agentData = new AgentData
            {
                PayingAgentOperation = printItem.PrintName, //Операция платежного агента
                MoneyTransferOperatorName = printItem.Partner.PrintName, //Наименование оператора перевода
                MoneyTransferOperatorPhone = printItem.Partner.Phone, //Телефон оператора перевода
                MoneyTransferOperatorVATIN = printItem.Partner.IdentityNumber //ИНН оператора перевода
            };
            return agentData;
        }

        /// <summary>
        /// ИНН поставщика
        /// </summary>
        ///<param name="printItem"></param>
        private PurveyorData GetPurveyorData(ReceiptPrintItem printItem)
        {
            PurveyorData purveyorData = null;
            // Same rule as SendAgentData: the supplier block exists only for items with a
            // non-blank AgentType. SaleOrRefund uses a non-null result to mark the line with the
            // Agent sign.
            if (string.IsNullOrWhiteSpace(printItem.AgentType))
                return purveyorData;
            
            purveyorData = new PurveyorData
            {
                PurveyorName = printItem.Partner.PrintName, //Наименование поставщика
                PurveyorVATIN = printItem.Partner.IdentityNumber //Компания/сотрудник ИНН
            };
            return purveyorData;
        }

        /// <summary>
        /// Печать чека, возврат или отмена
        /// </summary>
        /// <returns></returns>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            // Service documents go to ServiceDoc; every other code, whatever the operation type,
            // goes to SaleOrRefund.
            if (ePrintTypeCode == EPrintTypeCode.Service)
            {
                return ServiceDoc();
            }
            var eOperType = _context.Data.opData.OperType;
            return SaleOrRefund();
        }

        /// <summary>
        /// IsRestart is true only on the second pass after an automatic Z report, which limits the
        /// shift-over-24-hours recovery to one retry.
        /// </summary>
        private bool SaleOrRefund(bool IsRestart = false)
        {
            try
            {
                if (!LoadLibrary())
                    return false;

                if (!DeviceEnabled())
                    return false;

                var objParametrs = new InputParameters();
                objParametrs.Parameters = new Parameters
                {
                    CashierName = _context.Data.User,
                    CashierVATIN = _context.Data.UserUCode
                };
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(InputParameters));
                string inputParameters = string.Empty;
                using (var stream = new MemoryStream())
                {
                    serializer.Serialize(stream, objParametrs);
                    stream.Position = 0;
                    inputParameters = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                }
                //Открыта ли смена
                var status = GetFiscalRegisterStatus();
                // A closed shift is opened first. An open shift, or any state the enum does not
                // list, goes straight on to the receipt.
                switch (status)
                {
                    case EShiftState.Closed:
                        {
                            OpenShift(inputParameters);
                            ResultCode = LastErrorCode;
                            if (!CheckError(EventType.OpenShift))
                                return false;
                        }
                        break;
                    case EShiftState.Session24Hours:
                        {
                            // If the shift still reports over 24 hours after one automatic Z
                            // report, the sale fails instead of repeating the close.
                            if (IsRestart)
                                return false;
                            AppLogs.MessageLog(_context.Device.Name + ". Смена превысила 24 часа будет предпринята попытка выполнения закрытия смены", ELogStatus.Warning, false);
                            if (!ReportZ(true))
                                return false;
                            AppLogs.MessageLog(_context.Device.Name + ". Закрытие смены выполнено успешно", ELogStatus.Success, false);
                            // The whole method restarts, so the driver is loaded, the connection
                            // reopened and the shift state read again after the Z report closed
                            // the connection.
                            return SaleOrRefund(true);
                        }
                    default: break;
                }

                // This check runs before any receipt data is built. On failure the receipt number
                // in the context is incremented by one and the connection is closed.
                if (!Devices.SendChequeGlobal(_context.Data))
                {
                    _context.Data.ReceiptNumber++;
                    CloseConnection();
                    return false;
                }

                var checkPackage = new CheckPackage();
                var positions = new Positions();
                var payments = new Payments();
                positions.FiscalString = new List<FiscalString>();
                positions.TextString = new List<TextString>();

                var purveyorData = new PurveyorData
                {
                    PurveyorName = _context.Data.Partner.PrintName,
                    PurveyorVATIN = _context.Data.Partner.IdentityNumber //Компания/сотрудник ИНН
                };

                // Replacing null with an empty string lets the Contains checks below run without a
                // null reference.
                _context.Data.ClientAddress = string.IsNullOrWhiteSpace(_context.Data.ClientAddress) ? string.Empty : _context.Data.ClientAddress;

                checkPackage.Parameters = new Parameters
                {
				CashierName = _context.Data.User,
                    CashierVATIN = _context.Data.UserUCode,
                    PaymentType = _context.Data.opData.OperType == ECodeOperationType.Sale ? 1 : 2,
                    TaxVariant = GetTaxSystem(),
					CustomerEmail = _context.Data.ClientAddress.Contains("@") ? _context.Data.ClientAddress : string.Empty,
                    CustomerPhone = _context.Data.ClientAddress.Contains("@") ? string.Empty : _context.Data.ClientAddress,
                    PurveyorData = string.IsNullOrWhiteSpace(_context.Data.Partner.IdentityNumber) ? null : purveyorData
                };

               // Items marked IsNotPrint add their Total here and are not sent as fiscal lines;
               // they are left for the service document that may follow the receipt.
               decimal NotPrint = 0;
                if (_context.Data.opData.Payments.Count > 0)
                {
                    AppLogs.MessageLog(_context.Device.Name + ". Передачи товарных позиций в чек", ELogStatus.Success, false);
                    foreach (var cb in _context.Data.GetReceiptPrintItems(true))
                    {
                        // Item lines are added only when there is at least one payment, so an
                        // operation with no payments produces a check with no positions.
                        if (cb.IsNotPrint)
                        {
                            NotPrint += cb.Total;
                        }
                        else
                        {
                            methodsFiscal.FillDataRow(cb, _context.Data);
                            // The flag is true only when the good's type id is 8, and it is passed
                            // to GetPaymentTypeSign to choose the calculation method sign.
                            bool isTypePrepayment = cb.Good.TypeID == 8;
                            var fiscalString = new FiscalString
                            {
                                Name = cb.PrintName,
                                Quantity = Convert.ToDouble(cb.Quantity),
                                PriceWithDiscount = Convert.ToDouble(cb.PriceOut),
                                SumWithDiscount = Convert.ToDouble(cb.Total),
                                Tax = GetVatGroup(cb.VatGroupCode),
                                SignMethodCalculation = MethodsFiscalPrint.GetPaymentTypeSign(_context.Data.opData.Payments, _context.Data.opData, isTypePrepayment),
                                SignCalculationObject = cb.FPID,
                                ItemCode = GetItemCode(cb),
                                PurveyorData = GetPurveyorData(cb)
                            };
                            // The sign is set only when GetPurveyorData returned a block, that is,
                            // when the item has a non-blank AgentType.
                            if (fiscalString.PurveyorData != null)
                                fiscalString.SignSubjectCalculationAgent = (long)EAgentType.Agent;

                            positions.FiscalString.Add(fiscalString);

                            PrintString(EPartTemplate.Details, positions.TextString, cb);
                        }
                    }
                }

                AppLogs.MessageLog(_context.Device.Name + ". Передачи данных об оплате.", ELogStatus.Success, false);
                foreach (var cb in _context.Data.opData.Payments)
                {
                    // Zero-sum payments are skipped.
                    if (cb.PaySum == 0)
                        continue;
                    // Each bucket adds up the payments that map to it. For example, ELECTRON 300
                    // followed by MOBILLE 200 gives ElectronicPayment = 500.
                    switch ((ECodeTypePay)cb.PayType)
                    {
                        case ECodeTypePay.Cash:
                            payments.Cash += cb.PaySum;
                            break;
                        case ECodeTypePay.Electron:
                        case ECodeTypePay.MOBILLE:
                            payments.ElectronicPayment += cb.PaySum;
                            break;
                        case ECodeTypePay.ABON:
                        case ECodeTypePay.COUPON:
                        case ECodeTypePay.VOUCHER:
                            payments.AdvancePayment += cb.PaySum;
                            break;
                        case ECodeTypePay.Credit:
                            payments.Credit += cb.PaySum;
                            break;
                        // Any pay type not listed is sent as cash and added to the cash sum.
                        default:
                            payments.Cash += cb.PaySum;
                            break;
                    }
                }

                // Positions and payments are attached only after both loops have finished, and the
                // whole package is then serialized again into inputParameters.
                checkPackage.Positions = positions;
                checkPackage.Payments = payments;
                var serializer2 = new System.Xml.Serialization.XmlSerializer(typeof(CheckPackage));
                inputParameters = string.Empty;
                using (var stream = new MemoryStream())
                {
                    serializer2.Serialize(stream, checkPackage);
                    stream.Position = 0;
                    inputParameters = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                }

                AppLogs.MessageLog(inputParameters, ELogStatus.Success, false);
                // Success is judged by LastErrorCode through CheckError, not by the boolean result
                // of FormCheck.
                FormCheck(inputParameters);
                ResultCode = LastErrorCode;

                if (!CheckError())
                    return false;

                AppLogs.Info($"{Lang.ЧекРаспечатанУспешноДокументЗакрыт}", _context.Device.Name, _context.Data.ReceiptNumber.ToString());
                CloseConnection();

                // The flag is cleared before ServiceDoc runs. The result of ServiceDoc is ignored,
                // and the method still returns true once the fiscal receipt has passed.
                if (_context.Data.IsNotPrintGood)
                {
                    AppLogs.MessageLog(_context.Device.Name + ". Запуск печати служебного чека для не печатаеых товаров.", ELogStatus.Success, false);
                    _context.Data.IsNotPrintGood = false;
                    ServiceDoc();
                }
                return true;
            }
            catch
            {
                // Any exception, including one from a failed late-bound call, closes the
                // connection and returns false without logging.
                CloseConnection();
                return false;
            }
        }

        /// <summary>
        /// Builds the hex item code sent with a fiscal line. A null mark gives null, a sub type
        /// with no branch gives an empty string, and any exception in the substring or split steps
        /// is logged and also gives an empty string.
        /// </summary>
        private string GetItemCode(ReceiptPrintItem printItem)
        {
            try
            {
                if (printItem.ItemMark == null)
                    return null;
                //ТЕГ 9599
                string itemCode = string.Empty;

                string mark = printItem.ItemMark.Value;                 //марка товара
                string tagMark = string.Empty;                          //Тег для записи маркированного товара
                string tagOK = string.Empty;                            //Тег для записи КМ заказа для товаров размаркированных с 01.09.20 до 31.01.21                                                                        
                string tagGTIN = string.Empty;                          //Тег для записи GTIN 
                string tagKM = string.Empty;                            //Тег для записи КМ
                if (printItem.GoodSubType == EGoodSubType.HMLocal)      //Марка ИС
                {
                    // A local mark of exactly 150 characters uses only its first 14 characters.
                    // Any other length takes the 31 characters from index 9, so it needs at least
                    // 40 characters; a shorter mark throws and ends in the catch.
                    if (mark.Length == 150) //АИ с длинным КИ                    
                    {
                        tagMark = "C51E"; //тег для КМ со счётчиком
                        tagKM = HexadecimalEncoding.ToHexString(mark.Substring(0, 14));
                    }
                    else // весь остальной
                    {
                       
                        tagMark = "C514"; //тег для КМ
                        tagKM = HexadecimalEncoding.ToHexString(mark.Substring(9, 31));
                    }
                    itemCode = tagMark + tagKM;
                }
                else if (printItem.GoodSubType == EGoodSubType.IfNotMark)//Размаркированные товар с 01.09.20 - 31.01.21.
                {                    
                    tagOK = "444D";//тег для составного из GTIN + КМ оС + КМ
                    // X12 writes the GTIN as 12 uppercase hex digits with leading zeros, so 255
                    // gives "0000000000FF".
                    tagGTIN = printItem.ItemMark.GTIN.ToString("X12"); 
                    // Takes 11 characters from index 14, so the mark needs at least 25 characters,
                    // and pads them to 13 with trailing spaces before hex encoding.
                    tagKM = HexadecimalEncoding.ToHexString(mark.Substring(14, 11).PadRight(13));
                    itemCode = tagOK + tagGTIN + tagKM;
                }
                else if ((int)printItem.GoodSubType == 1520)  // Товар с уничтоженной маркой
                {
                    string[] arrayMarks;
                    // The GS character (0x1D) splits the mark. With no separator there is no
                    // second element, so arrayMarks[1] throws and the method returns an empty
                    // string.
                    arrayMarks = mark.Split('\u001D');//делим марку на две части по разделителю GS
                    tagOK = "444D";//тег для составного из GTIN + КМ оС + КМ
                    tagGTIN = printItem.ItemMark.GTIN.ToString("X12"); 
                    // The first part is used from index 18 and the second part is used whole; both
                    // hex strings are joined after the fixed prefix and the GTIN.
                    tagKM = HexadecimalEncoding.ToHexString(arrayMarks[0].Substring(18));
                    tagKM += HexadecimalEncoding.ToHexString(arrayMarks[1]);
                    itemCode = tagOK + tagGTIN + tagKM;
                }
                return itemCode;
            }
            catch(Exception ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Success, false, true);
                return string.Empty;
            }

        }



        /// <summary>
        /// Регистрация внесения/выплаты
        /// </summary>
        /// <returns></returns>
        public override bool MoneyInOut()
        {
            return MoneyInOut(false);
        }

        /// <summary>
        /// Follows the same open-shift and 24-hour rules as SaleOrRefund: a closed shift is opened,
        /// an over-24-hour shift is closed once through ReportZ(true) and the method retried with
        /// IsRestart set.
        /// </summary>
        public bool MoneyInOut(bool IsRestart)
        {
            //Если сообщение шаблона уже выводилось то вывод этого сообщения не требуется и присвоить соответсвующие значения
            bool isResponse = string.IsNullOrEmpty(_context.Data.Response);

            if (!LoadLibrary())
                return false;
            if (!DeviceEnabled())
                return false;
            var objParametrs = new InputParameters();
            objParametrs.Parameters = new Parameters
            {
                CashierName = _context.Data.User,
                CashierVATIN = _context.Data.UserUCode
            };
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(InputParameters));
            string inputParameters = string.Empty;
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, objParametrs);
                stream.Position = 0;
                inputParameters = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            }
            //Открыта ли смена
            var status = GetFiscalRegisterStatus();
            // Only Closed and Session24Hours have cases; Opened and states the enum does not list
            // go straight on to the encashment.
            switch (status)
            {
                case EShiftState.Closed:
                    {
                        OpenShift(inputParameters);
                        ResultCode = LastErrorCode;
                        if (!CheckError(EventType.OpenShift))
                            return false;
                    }
                    break;
                case EShiftState.Session24Hours:
                    {
                        if (IsRestart)
                            return false;
                        if (!ReportZ(true))
                            return false;
                        // The retry reloads nothing new, since LoadLibrary returns its cached
                        // objects, but it reopens the connection that ReportZ closed.
                        return MoneyInOut(true);
                    }
            }
            // The driver's boolean is ignored; CheckError on the copied error code decides the
            // outcome.
            Encashment(inputParameters, Convert.ToDouble(_context.Data.SumMoneyInOut));
            ResultCode = LastErrorCode;
            if (!CheckError())
                return false;

            AppLogs.MessageLog($"{_context.Device.Name}. Операция внесения/выплата на сумму {_context.Data.SumMoneyInOut:0.00} выполнена успешно.", ELogStatus.Success, isResponse);
            CloseConnection();

            return true;
        }

        /// <summary>
        /// Запуск устройства для работы с ним
        /// </summary>
        public bool DeviceEnabled()
        {
            // Port and baud rate are applied before OpenConnection, and the connection error is
            // checked through ResultCode like every other driver call.
            SetDriverSetting("PortName", _context.Device.COM);
            SetDriverSetting("BaudRate", _context.Device.BaudRate.ToString());
            OpenConnection();
            ResultCode = LastErrorCode;
            if (!CheckError())
                return false;
            return true;
        }

        public bool LoadLibrary()
        {
            try
            {
                // Both the type and the instance are cached in fields, so the COM object is
                // created once per instance and reused by every later operation.
                if (FPObject != null && FPC != null)
                    return true;
                // With throwOnError set to false, an unregistered ProgID returns null instead of
                // throwing, which leads to the warning below.
                FPObject = Type.GetTypeFromProgID("AlfaFiscalPrinterDriver_x86_1.AxAfpDriver", false);
                if (FPObject == null)
                {
                    AppLogs.MessageLog("Не найдена компонента драйвера Альфа.", ELogStatus.Warning, true);
                    return false;
                }
                // Creates the COM object from the type found above; any exception while creating
                // it goes to the catch and returns false.
                FPC = Activator.CreateInstance(FPObject);
                if (FPC == null)
                {
                    AppLogs.MessageLog($"{_context.Device.Name}. Не удается создать объект компоненты.", ELogStatus.Warning, true);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Не предвиденная ошибка. Не удается создать объект компоненты.", ELogStatus.Error, true);
                return false;
            }
        }

        public override FiscalPrintInfo GetInfo()
        {
            var info = new FiscalPrintInfo();
            try
            {
                if (!LoadLibrary())
                    return info;
                if (!DeviceEnabled())
                    return info;

                // If the description cannot be read into Parameters, the info object is returned
                // with only its default values.
                var fn = Serializing_v2.DeserializeFromXmlString<Parameters>(GetFiscalRegisterDescription());
                if (fn == null)
                    return info;
                // Joins the firmware version from the description with the driver's own Version
                // property, for example "1.2| Драйвер: 3.4".
                info.VersionFirmware = "" + fn.FirmwareVersion + "| Драйвер: " + FPC.Version;
                info.ModelName = _context.Device.Name;
                info.SerialNumber = fn.FNSerialNumber;
                info.VersionFfd = fn.FFDVersionKKT;

                CloseConnection();
                return info;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Methods [AlphaTKold.GetInfo]", ELogStatus.Success, false, true);
                CloseConnection();
                return info;
            }
        }

        public override void OpenDrawer()
        {
            if (!LoadLibrary())
                return;
            if (!DeviceEnabled())
                return;
            OpenCashDrawer();
        }

        /// <summary>
        /// Maps ResultCode to true (go on) or false (stop), storing a user message in Response. It
        /// returns true only for no error, or for a shift-operation error while opening a shift.
        /// </summary>
        private bool CheckError(EventType eventType = EventType.Standart)
        {
            //Если сообщение шаблона уже выводилось то вывод этого сообщения не требуется и присвоить соответсвующие значения
            bool isResponse = string.IsNullOrEmpty(_context.Data.Response);
            // The cast does not check the value, so codes the enum does not list, and Critical,
            // which has no case here, fall to the default branch.
            switch ((ErrorFP)ResultCode)
            {
                case ErrorFP.NotError:
                    return true;
                case ErrorFP.NotAvailablePort:
                    // Unlike the other error branches, this one does not call CloseConnection.
                    _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.ОтсутствуетСоединенияСУстройством, _context.Device.Name), ELogStatus.Warning, isResponse);
                    return false;
                case ErrorFP.ErrorCommon: // бумага
                    _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Предварительная проверка ККТ не пройдена. Попробуйте проверить бумагу.", ELogStatus.Warning, isResponse);
                    CloseConnection();
                    return false;
                case ErrorFP.ShifOperationtError:
                    {
                        // During a Z report, a shift-operation error is read as a shift that is
                        // already closed, and the operation stops.
                        if (eventType == EventType.ReportZ)
                        {
                            _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Вероятно смена уже закрыта. Повторное снятие Z отчета не возможно.", ELogStatus.Warning, isResponse);
                            CloseConnection();
                            return false;
                        }
                        // During an automatic shift open, the same error is read as a shift that
                        // is already open, and true lets the sale or encashment go on. For any
                        // other event type the branch returns false.
                        if (eventType == EventType.OpenShift)
                        {
                            _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Вероятно смена уже открыта. Повторное открытие не возможно.", ELogStatus.Warning, isResponse);
                            return true;
                        }
                        return false;
                    }
                case ErrorFP.EncashmentError:
                    _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Вероятно смена не открыта. Операция внесение/выпалата не возможна.", ELogStatus.Warning, isResponse);
                    CloseConnection();
                    return false;
                // Two messages are written: a general one stored in Response, and a log line that
                // holds the raw numeric code.
                default:
                    _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Устройство вернуло не опознанную ошибку. Пожалуйста свяжитесь со специалистом!", ELogStatus.Warning, isResponse);
                    AppLogs.MessageLog(_context.Device.Name + ". Возникла не опознанная ошибка. Ответ устройства: " + ResultCode.ToString(), ELogStatus.Warning, false);
                    CloseConnection();
                    return false;
            }
        }

        /// <summary>
        /// Формирование строчки для отправки в ККТ в зависимости от этапа шаблона
        /// </summary>
        /// <param name="ePart">Часть шаблона которую нужно вывести на печать</param>
        private void PrintString(EPartTemplate ePart, List<TextString> listText, ReceiptPrintItem printItem = null)
        {
            // Without a template nothing is added, so the service document or the receipt's text
            // lines stay empty for this part.
            if (_context.Template == null)
                return;

            // Templates of this type print only the first header line, and only for the Header
            // part. Details and Footer requests add nothing.
            if (_context.Template.Type == EReceiptTemplateType.ServiceApplicationPOS)
            {
                if (ePart != EPartTemplate.Header)
                    return;
                // The rendered text is split on CR and LF with empty lines dropped, so "A\r\nB"
                // gives two rows; lines that IsCutSymbol matches are left out.
                var text = Scripts.GetDataRow(_context.Template.Header[0].Line, _context.Data, out VisualEffect _, null);
                var lines = text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var line in lines)
                {
                    if (!Validations.IsCutSymbol(line))
                    {
                        var row = new TextString { Text = line };
                        listText.Add(row);
                    }                       
                }
                return;
            }

            switch (ePart)
            {
                case EPartTemplate.Header:
                    {
                        foreach (var row in _context.Template.Header.ToArray())
                        {
                            string print_str = string.Empty;
                            VisualEffect effect = null;
                            print_str = Scripts.GetDataRow(row.Line, _context.Data, out effect);
                            var textString = new TextString
                            {
                                Text = print_str
                            };
                            listText.Add(textString);
                        }
                        break;
                    }
                case EPartTemplate.Details:
                    {
                        foreach (var row in _context.Template.Detail.ToArray())
                        {
                            string print_str = string.Empty;
                            VisualEffect effect = null;
                            print_str = Scripts.GetDataRow(row.Line, _context.Data, out effect, printItem);
                            // When the rendered detail row carries modifiers, each '\n'-separated
                            // line becomes its own TextString; otherwise the whole string is one
                            // row.
                            if (effect.IsModifiers)
                            {
                                foreach (var line in print_str.Split('\n'))
                                {
                                    TextString dp = new DeviceManager.Alpha.TextString();
                                    dp.Text = line;
                                    listText.Add(dp);
                                }
                            }
                            else
                            {
                                TextString row1 = new DeviceManager.Alpha.TextString();
                                row1.Text = print_str;
                                listText.Add(row1);
                            }
                        }
                        break;
                    }
                case EPartTemplate.Footer:
                    {
                        string print_str = string.Empty;
                        foreach (var row in _context.Template.Footer.ToArray())
                        {
                            print_str = Scripts.GetDataRow(row.Line, _context.Data, out VisualEffect effect);
                            // A pay-type-sum row is not printed itself. It is replaced by one line
                            // per non-zero payment, such as "Cash: 150.50" for 150.5. If no
                            // non-zero payments exist, a single "БЕЗ ОПЛАТЫ" row is printed.
                            if (effect.IsPayTypeSum)
                            {
                                decimal SummAllPayTypes = 0;
                                foreach (Payment_v2 row2 in _context.Data.opData.Payments)
                                {
                                    if (row2.PaySum == 0)
                                        continue;
                                    SummAllPayTypes += row2.PaySum;
                                    var textString1 = new TextString
                                    {
                                        Text = $"{row2.Name}: {row2.PaySum:0.00}"
                                    };
                                    listText.Add(textString1);
                                }
                                // The check is on the sum, not the count, so payments of 100 and
                                // -100 print both lines and then the no-payment row as well.
                                if (SummAllPayTypes == decimal.Zero)
                                {
                                    var noPaymentRow = new TextString
                                    {
                                        Text = "БЕЗ ОПЛАТЫ"
                                    };
                                    listText.Add(noPaymentRow);
                                }
                                continue;
                            }
                            var textString2 = new TextString
                            {
                                Text = print_str
                            };
                            listText.Add(textString2);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Ставка НДС
        /// </summary>
        private string GetVatGroup(int VatGroupCode)
        {
            // Maps the VAT group code to the rate string the driver expects. For example, code 5
            // gives "20/120". Any code outside 1–6 gives "none", the same as code 4.
            switch (VatGroupCode)
            {
                case 1: return "20"; 
                case 2: return "10";
                case 3: return "0";
                case 4: return "none";
                case 5: return "20/120";
                case 6: return "10/110";
                default: return "none";
            }
        }

        /// <summary>
        /// Shifts the 1-based tax system code down by one, so code 3 gives 2. Any code outside 1–6
        /// returns 3, the same as code 4.
        /// </summary>
        private long GetTaxSystem()
        {
            switch (_context.Data.TaxSystem)
            {
                case 1: //ОСН = Общая система налогообложения
                    return 0;
                case 2: //УСН° = Упрощенная система налогообложения (доход)
                    return 1;
                case 3: //УСН◊ = Упрощенная система налогообложения (доход минус расход)                         
                    return 2;
                case 4: //ЕНВД = Единый налог на вмененный доход
                    return 3;
                case 5: //ЕСН  = Единый сельскохозяйственный налог
                    return 4;
                case 6: //ПАТЕНТ = Патентная система налогообложения
                    return 5;
                default:
                    return 3;
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Error codes compared with LastErrorCode in CheckError, written as the numbers the driver
        /// returns.
        /// </summary>
        private enum ErrorFP
        {
            NotError = 0,
            ErrorCommon = 9,
            NotAvailablePort = 0x10,
            ShifOperationtError = 0x200,
            EncashmentError = 0x1000,
            Critical = 0x29A
        }
        /// <summary>
        /// Shift states as the driver reports them through GetFiscalRegisterStatus; SaleOrRefund
        /// and MoneyInOut act only on Closed and Session24Hours.
        /// </summary>
        private enum EShiftState
        {
            Error = -1,
            Closed = 0,
            Opened = 1,
            Session24Hours = 2,
        }

        /// <summary>
        /// Only Agent is used in this class, cast to long as the agent sign of a fiscal line.
        /// </summary>
        private enum EAgentType
        {
            BankPayAgent = 0,
            BankPaySubAgent = 1,
            PayAgent = 2,
            PaySubagent = 3,
            Trusted = 4,
            CommissionAgent = 5,
            Agent = 6
        }
    }
}
