/*
 * Runs a fiscal cash register through a COM driver object that is created late-bound from a
 * ProgID. Receipt data held in a shared Scripts.DataTemplate is turned into XML packages the
 * driver accepts. Each public operation follows the same order: LoadLibrary creates the driver
 * object once, DeviceEnabled sets the port and baud rate and opens a session, the shift state is
 * read and fixed up where needed, an XmlSerializer turns an Alpha object graph into a string, the
 * driver call runs, and its LastErrorCode is stored in ResultCode and judged by CheckError. Shift
 * and receipt numbers returned by the driver are written into the data field. Printed text lines
 * come from a TemplateReceipt, filled per detail row through MethodsFiscalPrint and
 * Scripts.GetDataRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Holds one register's driver object, the current session ID and the last error code between
    /// calls, so one instance carries state from one operation to the next.
    /// </summary>
    public class AlphaTK : IDisposable
    {
        /// <summary>
        /// COM type resolved from the ProgID in LoadLibrary. When both this and FPC are non-null,
        /// the driver counts as loaded and LoadLibrary returns at once.
        /// </summary>
        private Type FPObject;
        /// <summary>
        /// Late-bound driver instance. Every device call goes through dynamic dispatch, so a wrong
        /// member name or argument shape fails only at run time, with an exception.
        /// </summary>
        private dynamic FPC;
        /// <summary>
        /// Receives the driver's output text from OpenShift and CloseShift.
        /// </summary>
        private string OutputParameters;

        /// <summary>
        /// Номер порта
        /// </summary>
        private string COMNumber { get; set; }
        /// <summary>
        /// Скорость порта
        /// </summary>
        private int BaudRate { get; set; }

        /// <summary>
        /// Copied from the driver's LastErrorCode right after each driver call. CheckError reads
        /// only this field, so it must be set before CheckError runs.
        /// </summary>
        private int ResultCode { get; set; }
        /// <summary>
        /// Session ID that OpenConnection fills through ref and that every later driver call passes
        /// back, so OpenConnection must run first in each operation.
        /// </summary>
        private string DeviceUUID;

        /// <summary>
        /// Шаблон документа
        /// </summary>
        private TemplateReceipt Template;

        /// <summary>
        /// Печатаемая строка
        /// </summary>
        private Scripts.DataTemplate data;

        /// <summary>
        /// Подчищаем всякое ...)))
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Loads each detail row's values into data before the row becomes a fiscal or text line.
        /// Only the four-argument constructor creates it.
        /// </summary>
        private MethodsFiscalPrint methodsFiscal;

        public AlphaTK(TemplateReceipt Template, ref Scripts.DataTemplate data, string COMNumber, int BaudRate)
        {
            this.Template = Template;
            this.data = data;
            // Only string.Empty is swapped for COM1. A null port name is kept as null and reaches
            // SetDriverSetting unchanged.
            this.COMNumber = COMNumber == string.Empty ? "COM1" : COMNumber;
            this.BaudRate = BaudRate;
            methodsFiscal = new MethodsFiscalPrint();
        }
        /// <summary>
        /// Constructor with port settings only: Template, data and methodsFiscal stay null.
        /// OpenDrawer assigns its own data before it touches the device.
        /// </summary>
        public AlphaTK(string COMNumber, int BaudRate)
        {
            this.COMNumber = COMNumber == string.Empty ? "COM1" : COMNumber;
            this.BaudRate = BaudRate;
        }

        #region Настройки драйвера
        /// <summary>Установка параметра драйвера</summary>
        /// <param name="KeyName">Имя параметра (например, PortName)</param>
        /// <param name="KeyValue">Значение параметра</param>
        private void SetDriverSetting(string KeyName, string KeyValue)
        {
            // Passes a name/value pair to the driver's settings. DeviceEnabled uses it for
            // PortName and BaudRate before opening the session.
            FPC.SetDriverSetting(KeyName, KeyValue);
        }
        #endregion

        #region КККМетоды
        /// <summary>Открытие подключения к устройству</summary>
        /// <returns>Признак успешности выполнения операции</returns>
        private bool OpenConnection()
        {
            // DeviceUUID goes by ref, so the driver writes the new session ID into the field.
            // Callers ignore the returned flag and judge the outcome by LastErrorCode instead.
            return FPC.OpenConnection(ref DeviceUUID);
        }
        /// <summary>Закрытие подключения к ККТ</summary>
        /// <returns>Признак успешности выполнения операции</returns>
        private bool CloseConnection()
        {
            // Ends the session named by DeviceUUID. It runs on success paths and, inside
            // CheckError, on several error paths.
            return FPC.CloseConnection(DeviceUUID);
        }
        /// <summary>Печать X-отчета</summary>
        /// <param name="InputParameters">Входные параметры (xml)<br />
        /// &lt;InputParameters&gt;
        ///     &lt;Parameters
        ///         CashierName="Продавец Продавцов"/&gt;
        /// &lt;/InputParameters&gt;
        /// </param>
        /// <returns>Признак успешности выполнения операции</returns>
        private bool PrintXReport(string InputParameters)
        {
            return FPC.PrintXReport(DeviceUUID, InputParameters);
        }
        /// <summary>Открытие новой смены</summary>
        /// <param name="InputParameters">Входные параметры (xml)<br />
        /// &lt;InputParameters&gt;
        ///     &lt;Parameters
        ///         CashierName="Продавец Продавцов"/&gt;
        /// &lt;/InputParameters&gt;
        /// </param>
        /// <returns>Признак успешности выполнения операции</returns>
        private bool OpenShift(string InputParameters)
        {
            // The driver returns shift and receipt numbers through out parameters. They are copied
            // into data so that callers see the counters after the shift opens.
            int ShiftNumber = 0;
            int ReceiptNumber = 0;
            var result = FPC.OpenShift(DeviceUUID, InputParameters, out OutputParameters, out ShiftNumber, out ReceiptNumber);
            data.ShiftNumber = ShiftNumber;
            data.ReceiptNumber = ReceiptNumber;

            return result;
        }
        /// <summary>Закрытие смены</summary>
        /// <param name="InputParameters">Входные параметры (xml) <br />
        /// &lt;InputParameters&gt;
        ///     &lt;Parameters
        ///         CashierName="Продавец Продавцов"/&gt;
        /// &lt;/InputParameters&gt;
        /// </param>
        /// <returns>Признак успешности выполнения операции</returns>
        private bool CloseShift(string InputParameters)
        {
            int ShiftNumber = 0;
            int ReceiptNumber = 0;
            // After closing, data.ReceiptNumber holds the driver's count, which ReportZ passes to
            // InsertReceipt when it runs automatically.
            var result = FPC.CloseShift(DeviceUUID, InputParameters, out OutputParameters, out ShiftNumber, out ReceiptNumber);
            data.ShiftNumber = ShiftNumber;
            data.ReceiptNumber = ReceiptNumber;
            return result;
        }
        /// <summary>Внесение/выплата наличных денежных средств</summary>
        /// <param name="InputParameters">Входные параметры (xml) <br />
        /// &lt;InputParameters&gt;
        ///     &lt;Parameters
        ///         CashierName="Продавец Продавцов"/&gt;
        /// &lt;/InputParameters&gt;
        /// </param>
        /// <param name="amount">Сумма, >0 - сумма внесения, <0 - выплаты</param>
        /// <returns>Признак успешности выполнения операции</returns>
        private bool Encashment(string InputParameters, double amount)
        {
            // MoneyInOut passes data.SumMoneyInOut here, converted to double. The sign of the
            // amount carries the direction.
            return FPC.Encashment(DeviceUUID, InputParameters, amount);
        }
        /// <summary>Код ошибки последней операции</summary>
        /// <returns>Код ошибки последней операции</returns>
        private int LastErrorCode => FPC.LastErrorCode;
        /// <summary>Формирование фискального документа</summary>
        /// <param name="CheckData">Данные фискального документа (xml) <br />
        /// &lt;CheckPackage&gt;
        ///     &lt;Parameters CashierName="Продавец Продавцов"
        ///                 PaymentType="0"
        ///                 TaxVariant="0"/&gt;   
        ///     &lt;Positions&gt;
        ///         &lt;FiscalString Name="Описание товарной позиции"
        ///                     Quantity="1"
        ///                     PriceWithDiscount="123.52"
        ///                     SumWithDiscount="123.52"
        ///                     Tax="20"/&gt;
        ///         &lt;TextString Text="Спасибо за покупку!"/&gt;         
        ///     &lt;/Positions&gt;    
        ///     &lt;Payments Cash="123.52"
        ///                ElectronicPayment="0,01" /&gt;                        
        /// &lt;/CheckPackage&gt;
        /// </param>
        /// <returns>Признак успешности выполнения операции</returns>
        private bool FormCheck(string CheckData)
        {
            int ShiftNumber = 0;
            int ReceiptNumber = 0;

            string FiscalSign = string.Empty;
            string FiscalDocDateTime = string.Empty;

            // Out order here is receipt number and then shift number, the reverse of OpenShift and
            // CloseShift. Both are copied into data afterwards.
            var result = FPC.FormCheck(DeviceUUID, CheckData, out ReceiptNumber, out ShiftNumber, FiscalSign, out FiscalDocDateTime);
            data.ShiftNumber = ShiftNumber;
            data.ReceiptNumber = ReceiptNumber;
            return result;
        }
        /// <summary>Состояние смены</summary>
        /// <remarks>Для ShiftState: –1 = ошибка чтения, 0 = закрыта,
        /// 1 = открыта, 2 = истекла(прошло более 24 часов)</remarks>
        /// <returns>Состояние фискального регистратора</returns>
        private EShiftState GetFiscalRegisterStatus()
        {
            int ShiftNumber = 0;
            int ReceiptNumber = 0;
            int ShiftState = 0;
            // The shift state comes back as an int and is cast straight to EShiftState. A value
            // outside -1..2 becomes an unnamed enum value that no shift switch case matches, so
            // the operation goes on.
            string DocDateTime = FPC.GetFiscalRegisterStatus(DeviceUUID, out ReceiptNumber, out ShiftNumber, out ShiftState);
            data.ShiftNumber = ShiftNumber;
            data.ReceiptNumber = ReceiptNumber;
            return (EShiftState)ShiftState;
        }
        /// <summary>Откроет выдвижной денежный ящик</summary>
        /// <returns>Признак успешности выполнения операции</returns>
        private bool OpenCashDrawer()
        {
            return FPC.OpenCashDrawer(DeviceUUID);
        }
        /// <summary>Печать текста документа</summary>
        /// <param name="document">XML-документ с текстом документа<br />
        /// &lt;Document&gt;
        /// &lt;Positions&gt;
        /// &lt;TextString Text = "" /&gt;
        /// &lt;/Positions&gt;
        /// &lt;/Document&gt;
        /// </param>
        /// <returns></returns>
        private bool PrintTextDocument(string document)
        {
            return FPC.PrintTextDocument(DeviceUUID, document);
        }
        #endregion

        /// <summary>
        /// Сформирует X отчет
        /// </summary>
        /// <returns></returns>
        public bool ReportX()
        {
            // Every public operation starts with these two checks. On failure, LoadLibrary has
            // already logged the reason, or CheckError has put it into data.Response.
            if (!LoadLibrary()) return false;
            if (!DeviceEnabled()) return false;
            // Only the cashier's name and tax number are sent. The serialized form of this object
            // is the InputParameters XML the driver expects.
            Alpha.InputParameters InputSale = new Alpha.InputParameters()
            {
                Parameters = new Alpha.Parameters()
                {
                    CashierName = data.User,
                    CashierVATIN = data.UserUCode
                }
            };
            XmlSerializer serializer = new XmlSerializer(typeof(Alpha.InputParameters));
            string XMLInputdata = string.Empty;
            using (MemoryStream ms = new MemoryStream())
            {
                // Serializes into a memory stream, rewinds to position 0 and reads the bytes back
                // as UTF-8 text. Without the rewind the reader would start at the end and return
                // an empty string. The same pattern is used for every package in this class.
                serializer.Serialize(ms, InputSale); ms.Position = 0;
                XMLInputdata = new System.IO.StreamReader(ms, Encoding.UTF8).ReadToEnd();
            }

            // The returned flag is ignored. Success is judged only by LastErrorCode below.
            PrintXReport(XMLInputdata);

            ResultCode = LastErrorCode;
            // For codes 9, 4096 and unknown codes, CheckError closes the session itself, so the
            // early return skips CloseConnection here.
            if (!CheckError(EventType.Standart)) return false;

            CloseConnection();
            BusinesLogic.AppLogs.MessageLog("Альфа. X отчет снят успешно.", BusinesLogic.ELogStatus.Information, false);

            return true;
        }
        /// <summary>
        /// Сформирует Z отчет
        /// </summary>
        /// <returns></returns>
        public bool ReportZ(bool IsAuto = false)
        {
            // Captured before any step writes data.Response: true when no message is stored yet.
            // It is passed as the flag of the messages this call stores.
            var log = string.IsNullOrEmpty(data.Response);
            if (!LoadLibrary()) return false;
            if (!DeviceEnabled()) return false;
            // A shift that is already closed counts as success. The message goes to data.Response
            // and true is returned without calling CloseShift, so a repeated Z report does nothing
            // on the device.
            if (GetFiscalRegisterStatus() == EShiftState.Closed)
            {
                data.Response = BusinesLogic.AppLogs.MessageLog("Альфа. Смена уже закрыта. Не возможно снять Z отчет повторно", BusinesLogic.ELogStatus.Information, log);
                CloseConnection();
                return true;
            }
            Alpha.InputParameters InputSale = new Alpha.InputParameters()
            {
                Parameters = new Alpha.Parameters()
                {
                    CashierName = data.User,
                    CashierVATIN = data.UserUCode
                }
            };
            XmlSerializer serializer = new XmlSerializer(typeof(Alpha.InputParameters));
            string XMLInputdata = string.Empty;
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.Serialize(ms, InputSale); ms.Position = 0;
                XMLInputdata = new System.IO.StreamReader(ms, Encoding.UTF8).ReadToEnd();
            }

            // Besides closing the shift, this overwrites data.ShiftNumber and data.ReceiptNumber
            // with the driver's values.
            CloseShift(XMLInputdata);

            ResultCode = LastErrorCode;
            // Passing EventType.ReportZ lets CheckError turn code 512 into the
            // already-closed-shift message and close the session.
            if (!CheckError(EventType.ReportZ)) return false;

            CloseConnection();
            // Within this class, IsAuto is true only when Sale, RefundSale or MoneyInOut close an
            // over-24-hour shift. Only then is a Z-report record inserted, using the receipt
            // number CloseShift just returned.
            if (IsAuto) BusinesLogic.Receipts.InsertReceipt(BusinesLogic.ECodeOperationType.ZReport_10, 0, data.ReceiptNumber, 6, data.FiscalPrinterName, 0, "");
            BusinesLogic.AppLogs.MessageLog("Альфа. Z отчет снят успешно.", BusinesLogic.ELogStatus.Information, false);

            return true;
        }
        /// <summary>
        /// Сформирует документ с дополнительной информацией
        /// </summary>
        /// <returns></returns>
        public bool ServiceDoc()
        {
            if (!LoadLibrary()) return false;
            if (!DeviceEnabled()) return false;
            // Builds a text-only document: header lines, one block of detail lines per selected
            // row, then footer lines, all as TextString entries in a single list.
            Alpha.Document geninfo = new Alpha.Document();
            Alpha.Positions posGeninfo = new Alpha.Positions();
            posGeninfo.TextString = new List<Alpha.TextString>();
            PrintString(EPartTemplate.Header, posGeninfo.TextString);
            if (data.dsDetails != null)
            {
                // Select(data.PrintGroups) keeps the rows matching the filter held in PrintGroups.
                // Each row is loaded into data first, so the Details template lines take that
                // row's values. A null dsDetails prints only the header and footer.
                foreach (DataRow dt in data.dsDetails.Tables["Details"].Select((data.PrintGroups)))
                {
                    //Подгружаем или очищаем данные для печати
                    methodsFiscal.FillDataRow(dt, ref data);

                    PrintString(EPartTemplate.Details, posGeninfo.TextString);
                }
            }
            // If a footer line holds [PayTypeSum], PrintString walks data.dtPayClientSum, so that
            // table must be set for this document too.
            PrintString(EPartTemplate.Footer, posGeninfo.TextString);

            geninfo.Positions = posGeninfo;

            XmlSerializer serializer = new XmlSerializer(typeof(Alpha.Document));
            string messageFISCALP = string.Empty;
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.Serialize(ms, geninfo); ms.Position = 0; messageFISCALP = new System.IO.StreamReader(ms, Encoding.UTF8).ReadToEnd();
            }
            // Here the driver's boolean result is checked instead of LastErrorCode. A failure
            // closes the session and returns false without writing data.Response.
            if (!PrintTextDocument(messageFISCALP))
            {
                CloseConnection();
                return false;
            }
            BusinesLogic.AppLogs.MessageLog("Альфа. Служебный чек распечатан успешно.", BusinesLogic.ELogStatus.Information, false);
            CloseConnection();
            return true;
        }
        /// <summary>
        /// Сформирует чек продажи
        /// </summary>
        /// <param name="IsRestart">Это повторный запуск</param>
        /// <returns></returns>
        public bool Sale(bool IsRestart = false)
        {
            // Any exception in the steps below closes the session and returns false. RefundSale
            // and MoneyInOut have no such catch, so their exceptions reach the caller.
            try
            {
                if (!LoadLibrary()) return false;
                if (!DeviceEnabled()) return false;
                Alpha.InputParameters InputSale = new Alpha.InputParameters()
                {
                    Parameters = new Alpha.Parameters()
                    {
                        CashierName = data.User,
                        CashierVATIN = data.UserUCode
                    }
                };
                XmlSerializer serializer = new XmlSerializer(typeof(Alpha.InputParameters));
                string XMLInputdata = string.Empty;
                using (MemoryStream ms = new MemoryStream())
                {
                    serializer.Serialize(ms, InputSale); ms.Position = 0;
                    XMLInputdata = new System.IO.StreamReader(ms, Encoding.UTF8).ReadToEnd();
                }

                // Fixes the shift before the receipt. A closed shift is opened. A shift older than
                // 24 hours gets an automatic Z report, and Sale runs again with IsRestart true,
                // reopening the session through DeviceEnabled. If that second run still sees an
                // over-24-hour shift, it returns false instead of looping. Opened and Error states
                // fall through unchanged.
                switch (GetFiscalRegisterStatus())
                {
                    case EShiftState.Closed:
                        OpenShift(XMLInputdata);
                        ResultCode = LastErrorCode;
                        // With EventType.OpenShift, CheckError treats code 512 as an already-open
                        // shift and returns true, so the sale goes on.
                        if (!CheckError(EventType.OpenShift)) return false;
                        break;
                    case EShiftState.Session24Hours:
                        if (IsRestart) return false;
                        BusinesLogic.AppLogs.MessageLog("Смена превысила 24 часа будет предпринята попытка выполнения закрытия смены", BusinesLogic.ELogStatus.Warning, false);
                        if (!ReportZ(true)) return false;
                        BusinesLogic.AppLogs.MessageLog("Закрытие смены выполнено успешно", BusinesLogic.ELogStatus.Information, false);
                        return Sale(true);
                }

                // UTM.SendCheque runs before anything reaches the register. If it returns false,
                // data.ReceiptNumber is raised by one, the session closes and no fiscal receipt is
                // formed.
                if (!UTM.SendCheque(ref data))
                {
                    data.ReceiptNumber += 1;
                    CloseConnection();
                    return false;
                }

                Alpha.CheckPackage packageChequePetrol = new Alpha.CheckPackage();
                Alpha.Positions pos = new Alpha.Positions();
                Alpha.Payments pay = new Alpha.Payments();
                pos.FiscalString = new List<Alpha.FiscalString>();
                pos.TextString = new List<Alpha.TextString>();
                // Supplier data is attached below only when the partner has a non-blank tax
                // number; otherwise PurveyorData is null.
                Alpha.PurveyorData purveyorData = new Alpha.PurveyorData()
                {
                    PurveyorName = data.Partner.PrintName,
                    PurveyorVATIN = data.Partner.IdentityNumber
                };
                // Turns null or blank into an empty string so the Contains checks cannot throw. An
                // address with '@' goes out as the customer's e-mail and any other as the phone;
                // an empty address sets both to empty.
                data.ClientAddress = string.IsNullOrWhiteSpace(data.ClientAddress) ? string.Empty : data.ClientAddress;
                // PaymentType is 1 here and 2 in RefundSale; everything else in the parameters is
                // built the same way.
                packageChequePetrol.Parameters = new Alpha.Parameters()
                {
                    CashierName = data.User,
                    CashierVATIN = data.UserUCode,
                    PaymentType = 1,
                    TaxVariant = GetTaxSystem(),
                    CustomerEmail = data.ClientAddress.Contains("@") ? data.ClientAddress : string.Empty,
                    CustomerPhone = data.ClientAddress.Contains("@") ? string.Empty : data.ClientAddress,
                    PurveyorData = (string.IsNullOrWhiteSpace(data.Partner.IdentityNumber)) ? null : purveyorData
                };
                var sumGoodIsZero = default(double);
                BusinesLogic.AppLogs.MessageLog("Передачи товарных позиций в чек", BusinesLogic.ELogStatus.Information, false);
                if (data.dsDetails != null)
                {
                    foreach (DataRow dt in data.dsDetails.Tables["Details"].Select((data.PrintGroups)))
                    {
                        // A blank NotPrint cell counts as not flagged. A filled one is cast to
                        // bool, so the column must hold a boolean. Flagged rows get no fiscal
                        // line; their price times quantity is added to sumGoodIsZero.
                        if (!string.IsNullOrWhiteSpace(dt["NotPrint"].ToString()) && (bool)dt["NotPrint"])
                        {
                            sumGoodIsZero += Convert.ToDouble(dt["PriceOut"]) * Convert.ToDouble(dt["Quantity"]);
                            continue;
                        }
                        //Подгружаем или очищаем данные для печати
                        methodsFiscal.FillDataRow(dt, ref data);

                        // SumWithDiscount is rounded to two places, with halves away from zero;
                        // for example, quantity 0.5 at price 10.25 gives 5.125, sent as 5.13.
                        // Quantity and price go out unrounded. Tax comes from GetVatGroup and
                        // ItemCode from GetItemCode.
                        Alpha.FiscalString fiscalString = new Alpha.FiscalString()
                        {
                            Name = data.GoodName,
                            Quantity = Convert.ToDouble(data.Quantity),
                            PriceWithDiscount = Convert.ToDouble(data.PriceOut),
                            SumWithDiscount = Convert.ToDouble(Math.Round(data.Quantity * data.PriceOut,2,MidpointRounding.AwayFromZero)),
                            Tax = GetVatGroup(Convert.ToInt32(dt["VatGroupCode"])),
                            SignMethodCalculation = 4,
                            SignCalculationObject = Convert.ToInt32(dt["TypeGoodFPID"]),
                            ItemCode = GetItemCode(dt)
                        };
                        pos.FiscalString.Add(fiscalString);

                        // The Details template text for the row is added alongside its fiscal
                        // line. RefundSale builds no TextString list.
                        PrintString(EPartTemplate.Details, pos.TextString);
                    }
                }

                BusinesLogic.AppLogs.MessageLog("Передачи данных об оплате.", BusinesLogic.ELogStatus.Information, false);
                // Each payment type adds up the rows of its kind, and unknown IDs are booked as
                // cash. Rows whose sum is zero are skipped.
                foreach (DataRow dt in data.dtPayClientSum.Rows)
                {
                    // Null and DBNull are tested first, so Convert.ToDecimal never sees them.
                    // Negative sums are not skipped and lower the total of their kind.
                    if (dt["Sum"] == null || dt["Sum"] == DBNull.Value || Convert.ToDecimal(dt["Sum"]) == 0) continue;
                    // IDs 3 and 9 go to ElectronicPayment; 1 and every other ID go to Cash. For
                    // example, rows (1, 100), (9, 50) and (7, 20) give Cash 120 and
                    // ElectronicPayment 50.
                    switch (Convert.ToInt32(dt["ID"]))
                    {
                        case 1: pay.Cash += Convert.ToDecimal(dt["Sum"]); break; //Наличные

                        case 3: //КИСКАРТА
                        case 9: //КСС топлива
                            pay.ElectronicPayment += Convert.ToDecimal(dt["Sum"]); break;
                        default: pay.Cash += Convert.ToDecimal(dt["Sum"]); break;
                    }
                }

                packageChequePetrol.Positions = pos;
                packageChequePetrol.Payments = pay;


                XmlSerializer serializerF = new XmlSerializer(typeof(Alpha.CheckPackage));
                XMLInputdata = string.Empty;
                using (MemoryStream ms = new MemoryStream())
                {
                    serializerF.Serialize(ms, packageChequePetrol); ms.Position = 0; XMLInputdata = new System.IO.StreamReader(ms, Encoding.UTF8).ReadToEnd();
                }

                //Отправим
                FormCheck(XMLInputdata);

                //product errors -- 666 -- Произошла не фискальная ошибка, критическая ошибка, передвидленная
                //ErrorCommon -- 9 --Предварительная проверка ККТ не пройдена (ВЕРОЯТНО КОНЧИЛАСЬ БУМАГА)
                ResultCode = LastErrorCode;
                if (!CheckError(EventType.Standart)) return false;

                // data.ReceiptNumber here is the number FormCheck copied back from the driver.
                BusinesLogic.AppLogs.MessageLog($"Альфа. Чек №{data.ReceiptNumber.ToString()} распечатан успешно. Документ закрыт.", BusinesLogic.ELogStatus.Information, false);

                CloseConnection();
                // IsNotPrintGood starts a second, non-fiscal document after the receipt. The flag
                // is cleared first, ServiceDoc opens its own session, and its result does not
                // change Sale's return value.
                if (data.IsNotPrintGood)
                {
                    BusinesLogic.AppLogs.MessageLog("Запуск печати служебного чека для не печатаеых товаров.", BusinesLogic.ELogStatus.Information, false);
                    data.IsNotPrintGood = false;
                    ServiceDoc();
                }
                return true;
            }
            catch
            {
                // Closes the session on any exception; the exception itself is not logged here.
                CloseConnection();
                return false;
            }
        }
        /// <summary>
        /// Сформирует чек возврата
        /// </summary>
        /// <param name="IsRestart">Это повторный запуск</param>
        /// <returns></returns>
        public bool RefundSale(bool IsRestart = false)
        {
            // Follows the same sequence as Sale, but with PaymentType 2, no Details template text,
            // no try/catch and no service document afterwards.
            var log = string.IsNullOrEmpty(data.Response);
            if (!LoadLibrary()) return false;
            if (!DeviceEnabled()) return false;

            Alpha.InputParameters InputSale = new Alpha.InputParameters()
            {
                Parameters = new Alpha.Parameters()
                {
                    CashierName = data.User,
                    CashierVATIN = data.UserUCode
                }
            };
            XmlSerializer serializer = new XmlSerializer(typeof(Alpha.InputParameters));
            string XMLInputdata = string.Empty;
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.Serialize(ms, InputSale); ms.Position = 0;
                XMLInputdata = new System.IO.StreamReader(ms, Encoding.UTF8).ReadToEnd();
            }

            // An over-24-hour shift is closed by ReportZ(true), and RefundSale reruns once with
            // IsRestart true; a second over-24-hour result returns false.
            switch (GetFiscalRegisterStatus())
            {
                case EShiftState.Closed:
                    OpenShift(XMLInputdata);
                    ResultCode = LastErrorCode;
                    if (!CheckError(EventType.OpenShift)) return false;
                    break;
                case EShiftState.Session24Hours:
                    if (IsRestart) return false;
                    BusinesLogic.AppLogs.MessageLog("Смена превысила 24 часа будет предпринята попытка выполнения закрытия смены", BusinesLogic.ELogStatus.Warning, false);
                    if (!ReportZ(true)) return false;
                    BusinesLogic.AppLogs.MessageLog("Закрытие смены выполнено успешно", BusinesLogic.ELogStatus.Information, false);
                    return RefundSale(true);
            }

            // As in Sale, a false result here raises data.ReceiptNumber by one and ends without
            // forming a receipt.
            if (!UTM.SendCheque(ref data))
            {
                data.ReceiptNumber += 1;
                CloseConnection();
                return false;
            }

            Alpha.CheckPackage packageChequePetrol = new Alpha.CheckPackage();
            Alpha.Positions pos = new Alpha.Positions();
            Alpha.Payments pay = new Alpha.Payments();
            pos.FiscalString = new List<Alpha.FiscalString>();
            Alpha.PurveyorData purveyorData = new Alpha.PurveyorData()
            {
                PurveyorName = data.Partner.PrintName,
                PurveyorVATIN = data.Partner.IdentityNumber
            };
            data.ClientAddress = string.IsNullOrWhiteSpace(data.ClientAddress) ? string.Empty : data.ClientAddress;
            packageChequePetrol.Parameters = new Alpha.Parameters()
            {
                CashierName = data.User,
                CashierVATIN = data.UserUCode,
                PaymentType = 2,
                TaxVariant = GetTaxSystem(),
                CustomerEmail = data.ClientAddress.Contains("@") ? data.ClientAddress : string.Empty,
                CustomerPhone = data.ClientAddress.Contains("@") ? string.Empty : data.ClientAddress,
                PurveyorData = (string.IsNullOrWhiteSpace(data.Partner.IdentityNumber)) ? null : purveyorData
            };
            var sumGoodIsZero = default(double);
            BusinesLogic.AppLogs.MessageLog("Передачи товарных позиций в чек", BusinesLogic.ELogStatus.Information, false);
            if (data.dsDetails != null)
            {
                foreach (DataRow dt in data.dsDetails.Tables["Details"].Select((data.PrintGroups)))
                {
                    if (!string.IsNullOrWhiteSpace(dt["NotPrint"].ToString()) && (bool)dt["NotPrint"])
                    {
                        sumGoodIsZero += Convert.ToDouble(dt["PriceOut"]) * Convert.ToDouble(dt["Quantity"]);
                        continue;
                    }
                    //Подгружаем или очищаем данные для печати
                    methodsFiscal.FillDataRow(dt, ref data);

                    Alpha.FiscalString fiscalString = new Alpha.FiscalString()
                    {
                        Name = data.GoodName,
                        Quantity = Convert.ToDouble(data.Quantity),
                        PriceWithDiscount = Convert.ToDouble(data.PriceOut),
                        SumWithDiscount = Convert.ToDouble(Math.Round(data.Quantity * data.PriceOut,2,MidpointRounding.AwayFromZero)),
                        Tax = GetVatGroup(Convert.ToInt32(dt["VatGroupCode"])),
                        SignMethodCalculation = 4,
                        SignCalculationObject = Convert.ToInt32(dt["TypeGoodFPID"]),
                        ItemCode = GetItemCode(dt)
                    };
                    pos.FiscalString.Add(fiscalString);
                }
            }

            BusinesLogic.AppLogs.MessageLog("Передачи данных об оплате.", BusinesLogic.ELogStatus.Information, false);
            foreach (DataRow dt in data.dtPayClientSum.Rows)
            {
                if (dt["Sum"] == null || dt["Sum"] == DBNull.Value || Convert.ToDecimal(dt["Sum"]) == 0) continue;
                switch (Convert.ToInt32(dt["ID"]))
                {
                    case 1: pay.Cash += Convert.ToDecimal(dt["Sum"]); break; //Наличные

                    case 3: //КИСКАРТА
                    case 9: //КСС топлива
                        pay.ElectronicPayment += Convert.ToDecimal(dt["Sum"]); break;
                    default: pay.Cash += Convert.ToDecimal(dt["Sum"]); break;
                }
            }

            packageChequePetrol.Positions = pos;
            packageChequePetrol.Payments = pay;

            XmlSerializer serializerF = new XmlSerializer(typeof(Alpha.CheckPackage));
            XMLInputdata = string.Empty;
            using (MemoryStream ms = new MemoryStream())
            {
                serializerF.Serialize(ms, packageChequePetrol); ms.Position = 0; XMLInputdata = new System.IO.StreamReader(ms, Encoding.UTF8).ReadToEnd();
            }

            // The returned flag is ignored; the outcome is read from LastErrorCode below.
            FormCheck(XMLInputdata);

            //product errors -- 666 -- Произошла не фискальная ошибка, критическая ошибка, передвидленная
            //ErrorCommon -- 9 --Предварительная проверка ККТ не пройдена (ВЕРОЯТНО КОНЧИЛАСЬ БУМАГА)

            ResultCode = LastErrorCode;
            if (!CheckError(EventType.Standart)) return false;
            BusinesLogic.AppLogs.MessageLog($"Альфа. Чек №{data.ReceiptNumber.ToString()} распечатан успешно. Документ закрыт.", BusinesLogic.ELogStatus.Information, false);

            CloseConnection();
            return true;
        }
        /// <summary>
        /// Builds a hexadecimal item code from the row's PropertyType, Mark and GTIN columns. A
        /// blank PropertyType returns null, so ItemCode stays null. A type other than 1, 5, 10 or
        /// 1520 returns an empty string. Any exception is logged and also returns an empty string.
        /// </summary>
        private string GetItemCode(DataRow good)
        {
            try
            {
                string itemCode = "0";
                if (string.IsNullOrWhiteSpace(good["PropertyType"].ToString())) return null;
                string code = string.Empty;
                string markInBarCode = good["Mark"].ToString();
                string hex = string.Empty;
                string hex1 = string.Empty;
                string hex2 = string.Empty;
                string hex3 = string.Empty;
                // GTIN is converted before the switch, so a row with a PropertyType but no GTIN
                // convertible to long ends in the catch, even for type 1, which does not use it.
                long gtin = Convert.ToInt64(good["GTIN"]);
                itemCode = good["PropertyType"].ToString().Trim();
                switch (itemCode)
                {
                    case "1": //Товар маркированный
                        // A 150-character mark encodes its first 14 characters. Any other length
                        // encodes 31 characters from index 9, so such a mark must be at least 40
                        // characters long or Substring throws.
                        if (markInBarCode.Length == 150)  // Была ли проверка марки в GS1
                        {
                            hex2 = "C51E";      // Тег признак код товара - проверка пройдена
                            hex = HexadecimalEncoding.ToHexString(markInBarCode.Substring(0, 14));
                        }
                        else // 0, 150
                        {
                            hex2 = "C514";      // Тег признак код товара - проверка не пройдена
                            hex = HexadecimalEncoding.ToHexString(markInBarCode.Substring(9, 31));     // Берем после кода маркировки (4 символа) и до кода проверки
                        }

                        code = hex2 + hex;
                        break;
                    case "5": // Ювелирные изделия 
                        hex2 = "444D";       // Для всех тегов 
                        // X12 writes the GTIN as uppercase hex, zero-padded to at least 12 digits;
                        // a GTIN of 255 becomes 0000000000FF.
                        hex = gtin.ToString("X12");
                        // Добавляем пробел - это обязательное условие для нормальной работы ККТ
                        hex1 = HexadecimalEncoding.ToHexString(markInBarCode.Substring(14, 11).PadRight(13));
                        // hex1 comes from 11 characters at index 14, padded to 13, so the mark
                        // must be at least 25 characters long. The code is the tag, then the GTIN
                        // hex, then this fixed-width part.
                        code = hex2 + hex + hex1;
                        break;
                    case "10": // Альк - 20 символов
                    case "1520": // tob - 20 символов + 44 символа код проверки
                        // Splits at the ASCII group separator. Everything after the first 18
                        // characters of the first group and the whole second group are encoded. A
                        // mark without the separator gives one element, so arrMark[1] throws and
                        // the catch returns an empty string.
                        var arrMark = good["Mark"].ToString().Split('\x1D');
                        hex2 = "444D";
                        hex = gtin.ToString("X12");
                        hex1 = HexadecimalEncoding.ToHexString(arrMark[0].Substring(18));
                        hex3 = HexadecimalEncoding.ToHexString(arrMark[1]);
                        code = hex2 + hex + hex1 + hex3;
                        break;
                }
                return code;
            }
            catch (Exception e)
            {
                BusinesLogic.AppLogs.MessageLog(e, "", BusinesLogic.ELogStatus.Information, false, true);
                return string.Empty;
            }
        }

        /// <summary>
        /// Внесение или изьятие денежных средств
        /// </summary>
        public bool MoneyInOut(bool IsRestart = false)
        {
            // Unlike Sale, the over-24-hour branch below logs no warning before closing the shift
            // and retrying.
            var log = string.IsNullOrEmpty(data.Response);
            if (!LoadLibrary()) return false;
            if (!DeviceEnabled()) return false;

            Alpha.InputParameters InputSale = new Alpha.InputParameters()
            {
                Parameters = new Alpha.Parameters()
                {
                    CashierName = data.User,
                    CashierVATIN = data.UserUCode
                }
            };
            XmlSerializer serializer = new XmlSerializer(typeof(Alpha.InputParameters));
            string XMLInputdata = string.Empty;
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.Serialize(ms, InputSale); ms.Position = 0;
                XMLInputdata = new System.IO.StreamReader(ms, Encoding.UTF8).ReadToEnd();
            }

            switch (GetFiscalRegisterStatus())
            {
                case EShiftState.Closed:
                    OpenShift(XMLInputdata);
                    ResultCode = LastErrorCode;
                    if (!CheckError(EventType.OpenShift)) return false;
                    break;
                case EShiftState.Session24Hours:
                    if (IsRestart) return false;
                    if (!ReportZ(true)) return false;
                    return MoneyInOut(true);
            }

            // The outcome is judged by LastErrorCode. Code 4096 gives the message about a shift
            // that is not open, and CheckError closes the session.
            Encashment(XMLInputdata, Convert.ToDouble(data.SumMoneyInOut));

            ResultCode = LastErrorCode;
            if (!CheckError(EventType.Standart)) return false;

            // The log flag captured at the start goes with the success message, and the sum is
            // formatted with two decimals.
            BusinesLogic.AppLogs.MessageLog($"Альфа. Операция внесения/выплата на сумму {data.SumMoneyInOut:0.00} выполнена успешно.", BusinesLogic.ELogStatus.Information, log);
            CloseConnection();
            return true;
        }

        /// <summary>
        /// Проверит доступность устройства
        /// </summary>
        /// <returns></returns>
        public bool DeviceEnabled()
        {
            // Port and baud rate are set before every connection, so values changed on the
            // instance take effect on the next operation. BaudRate is sent as its decimal string.
            SetDriverSetting("PortName", COMNumber);
            SetDriverSetting("BaudRate", BaudRate.ToString());
            // The returned flag is ignored; LastErrorCode decides success. Code 16 gives the
            // no-connection message and leaves the session state as the driver left it.
            OpenConnection();
            ResultCode = LastErrorCode;
            if (!CheckError(EventType.Standart)) return false;
            return true;
        }
        /// <summary>
        /// Проверит наличие драйвера (библиотеки)
        /// </summary>
        /// <returns></returns>
        public bool LoadLibrary()
        {
            try
            {
                // The driver object is created once per instance and reused by later operations,
                // including the recursive retries in Sale, RefundSale and MoneyInOut.
                if (FPObject != null && FPC != null) return true;
                // With false as the second argument, GetTypeFromProgID returns null instead of
                // throwing when the ProgID is not registered, which the null check below handles.
                FPObject = Type.GetTypeFromProgID("AlfaFiscalPrinterDriver_x86_1.AxAfpDriver", false);
                if (FPObject == null)
                {
                    BusinesLogic.AppLogs.MessageLog("Не найдена компонента драйвера Альфа.", BusinesLogic.ELogStatus.Warning, true);
                    return false;
                }
                // Creating the COM object can throw, for example when the class is registered but
                // cannot be started. Such exceptions land in the catch, which logs them as errors.
                FPC = Activator.CreateInstance(FPObject);

                if (FPC == null)
                {
                    BusinesLogic.AppLogs.MessageLog("Не удается создать объект компоненты.", BusinesLogic.ELogStatus.Warning, true);
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                BusinesLogic.AppLogs.MessageLog(e,
                    "Не предвиденная ошибка. Не удается создать объект компоненты.",
                    BusinesLogic.ELogStatus.Error, true, true);
                return false;
            }
        }
        /// <summary>
        /// Открыть денежный ящик
        /// </summary>
        public void OpenDrawer()
        {
            // Replaces data with a fresh DataTemplate before connecting, so CheckError has an
            // object to write data.Response into. Any receipt data this instance held before is
            // dropped.
            data = new Scripts.DataTemplate();
            if (!LoadLibrary()) return;
            if (!DeviceEnabled()) return;
            OpenCashDrawer();
        }

        /// <summary>
        /// Состояния фискального регистратора
        /// </summary>
        enum EShiftState
        {
            /// <summary>
            /// Values match the ShiftState numbers cast in GetFiscalRegisterStatus. Error and
            /// Opened have no branch in the shift switches, so the operation goes on as if the
            /// shift were open.
            /// </summary>
            Error = -1,
            Closed = 0,
            Opened = 1,
            Session24Hours = 2
        }
        /// <summary>
        /// Код ошибки
        /// </summary>
        enum ErrorFP
        {
            /// <summary>
            /// Values match the integers the driver reports in LastErrorCode. CheckError casts
            /// ResultCode to this type, and any number not listed reaches its default branch.
            /// </summary>
            NotError = 0,

            /// <summary>
            /// Предварительная проверка ККТ не пройдена.
            /// Некорректная сумма оплаты, кассиром не заполнены данные о ставках НДС, ошибочные номера документов
            /// </summary>
            ErrorCommon = 9,
            /// <summary>
            /// Не установлен параметр или формат недействителен
            /// Ошибка свойств объекта, Некорректный формат даты / времени
            /// </summary> 
            NotAvailablePort = 16,

            /// <summary>Произошла не фискальная ошибка, критическая ошибка, передвидленная</summary>
            Critical = 666,
            /// <summary>Абстрактная графа. Возможно ошибка открытия смены</summary>
            ShifOperationtError = 512,
            /// <summary>Не возможно выполнить операцию внесение/выплата.
            /// </summary>
            EncashmentError = 4096
        }
        /// <summary>
        /// Проверит код ошибки
        /// </summary>
        /// <returns></returns>
        private bool CheckError(EventType eventType = EventType.Standart)
        {
            // log is true when data.Response holds no message yet. It goes with each message, and
            // the text MessageLog returns replaces data.Response.
            var log = string.IsNullOrEmpty(data.Response);
            // Outcome by code: 0 passes. Code 16 fails without closing the session. Codes 9, 4096
            // and unknown codes close it and fail. Code 512 closes and fails for ReportZ, passes
            // for OpenShift with a note in data.Response, and otherwise fails without closing.
            // Code 666 has no branch of its own and goes to default.
            switch ((ErrorFP)ResultCode)
            {
                case ErrorFP.NotError:
                    return true;
                case ErrorFP.NotAvailablePort:
                    data.Response = BusinesLogic.AppLogs.MessageLog("Альфа. Отсутствует соединения с устройством", BusinesLogic.ELogStatus.Warning, log); return false;

                case ErrorFP.ErrorCommon:
                    data.Response = BusinesLogic.AppLogs.MessageLog("Альфа. Предварительная проверка ККТ не пройдена. Попробуйте проверить бумагу.", BusinesLogic.ELogStatus.Warning, log);
                    CloseConnection(); return false;
                case ErrorFP.ShifOperationtError:
                    if (eventType == EventType.ReportZ)
                    {
                        data.Response = BusinesLogic.AppLogs.MessageLog("Альфа. Вероятно смена уже закрыта. Повторное снятие Z отчета не возможно.", BusinesLogic.ELogStatus.Warning, log);
                        CloseConnection(); return false;
                    }
                    if (eventType == EventType.OpenShift)
                    {
                        data.Response = BusinesLogic.AppLogs.MessageLog("Альфа. Вероятно смена уже открыта. Повторное открытие не возможно.", BusinesLogic.ELogStatus.Warning, log);
                        // Returning true lets Sale, RefundSale and MoneyInOut go on when the
                        // register reports the shift as already open.
                        return true;
                    }
                    return false;
                case ErrorFP.EncashmentError:
                    data.Response = BusinesLogic.AppLogs.MessageLog("Альфа. Вероятно смена не открыта. Операция внесение/выпалата не возможна.", BusinesLogic.ELogStatus.Warning, log);
                    CloseConnection(); return false;

                default:
                    data.Response = BusinesLogic.AppLogs.MessageLog("Альфа. Устройство вернуло не опознанную ошибку. Пожалуйста свяжитесь со специалистом!", BusinesLogic.ELogStatus.Warning, log);
                    // The raw code is logged separately from the user message, so unknown codes
                    // can be identified from the log.
                    BusinesLogic.AppLogs.MessageLog("Альфа. Возникла не опознанная ошибка. Ответ устройства: " + ResultCode.ToString(), BusinesLogic.ELogStatus.Warning, false);
                    CloseConnection();
                    return false;
            }
        }
        /// <summary>
        /// Печать строк шаблона
        /// </summary>
        /// <param name="ePart">Тип части печатаемой стороки из шаблона</param>
        /// <returns></returns>
        private void PrintString(EPartTemplate ePart, List<Alpha.TextString> listText)
        {
            // With no template nothing is added. Template is null after the two-argument
            // constructor.
            if (Template == null) return;
            string PrintLine;
            // For a template whose name contains «Слип банка», only the Header part prints. The
            // first header line is filled with data and split on line breaks with empty pieces
            // dropped, and each piece becomes its own text line. Pieces containing "~S" or the
            // characters 0x12 or 0x01 are skipped.
            if (Template.Name.Contains("Слип банка"))
            {
                if (ePart != EPartTemplate.Header) return;
                var headerText = Scripts.GetDataRow(Template.Header[0].Line, data);
                string[] vals = headerText.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in vals)
                {
                    if (item.Contains("~S") || item.Any(c => c == 0x12 || c == 0x01))
                    {
                        continue;
                    }
                    Alpha.TextString liner = new Alpha.TextString()
                    {
                        Text = item
                    };
                    listText.Add(liner);
                }
                return;
            }
            // Other templates map each part to its own row list. Each line passes through
            // Scripts.GetDataRow with the current data, so Details must be called after data has
            // been filled for the row.
            switch (ePart)
            {
                case EPartTemplate.Header:
                    foreach (TemplateRow item in Template.Header.ToArray())
                    {
                        PrintLine = item.Line;

                        Alpha.TextString textString = new Alpha.TextString()
                        {
                            Text = Scripts.GetDataRow(PrintLine, data)
                        };
                        listText.Add(textString);
                        PrintLine = string.Empty;
                    }
                    break;
                case EPartTemplate.Details:
                    foreach (TemplateRow item in Template.Detail.ToArray())
                    {
                        PrintLine = item.Line;
                        Alpha.TextString textString = new Alpha.TextString()
                        {
                            Text = Scripts.GetDataRow(PrintLine, data)
                        };
                        listText.Add(textString);
                        PrintLine = string.Empty;
                    }
                    break;
                case EPartTemplate.Footer:
                    foreach (TemplateRow item in Template.Footer.ToArray())
                    {
                        PrintLine = item.Line;
                        // A line holding [PayTypeSum] is not printed itself. It becomes one "name:
                        // sum" line per payment row with a positive sum, formatted with two
                        // decimals. When no row is positive, a single «БЕЗ ОПЛАТЫ» line is added
                        // instead.
                        if (item.Line.Contains("[PayTypeSum]"))
                        {
                            var SumPay = default(decimal);
                            foreach (DataRow dt in data.dtPayClientSum.Rows)
                            {
                                // Negative and zero rows are left out here, unlike in the receipt
                                // payments, where negative sums still count.
                                if (dt["Sum"] != null && dt["Sum"] != DBNull.Value && Convert.ToDouble(dt["Sum"]) > 0)
                                {
                                    SumPay += Convert.ToDecimal(dt["Sum"]);
                                    Alpha.TextString textString = new Alpha.TextString()
                                    {
                                        Text = $"{dt["Name"]}: {dt["Sum"]:0.00}"
                                    };
                                    listText.Add(textString);
                                }
                            }
                            if (SumPay == 0)
                            {
                                Alpha.TextString textString = new Alpha.TextString()
                                {
                                    Text = "БЕЗ ОПЛАТЫ"
                                };
                                listText.Add(textString);
                            }
                            continue;
                        }
                        {
                            Alpha.TextString textString = new Alpha.TextString()
                            {
                                Text = Scripts.GetDataRow(PrintLine, data)
                            };
                            listText.Add(textString);
                            PrintLine = string.Empty;
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Maps the VAT group code to the driver's Tax string. Code 4 and any unknown code give
        /// "none", so an unexpected code is sent as no VAT rather than failing.
        /// </summary>
        private string GetVatGroup(int VatGroupCode)
        {
            //    'Ставка НДС 20% на товары
            //'Ставка НДС 10% на товары
            //'Ставка НДС 0% на товары
            //'Без НДС (Отсутствие ставки НДС)
            //'НДС по ставке 20/120
            //'НДС по ставке 10/110    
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
        /// OSN = 0,       //Общая СН
        /// USN_income = 1,    //Упрощенная СН (доходы)
        /// USN_outcome = 2,   //Упрощенная СН (доходы минус расходы)
        /// ENVD = 3,      //Единый налог на вмененный доход
        /// ESN = 4,       //Единый сельскохозяйственный налог
        /// Patent = 5     //Патентная СН
        /// </summary>
        /// <returns></returns>
        public long GetTaxSystem()
        {
            // Shifts the stored code down by one, so 1..6 become 0..5; for example, 3 becomes 2.
            // Any other value, including 0, gives 3.
            switch (data.TaxSystem)
            {
                case 1: return 0;    //Общая СН - 0
                case 2: return 1;    //Упрощенная СН (доходы) - 1
                case 3: return 2;    //'Упрощенная СН (доходы минус расходы) - 2
                case 4: return 3;    //'Единый налог на вмененный доход - 3
                case 5: return 4;    //'Единый сельскохозяйственный налог - 4
                case 6: return 5;    //'Патентная СН - 5
                default: return 3;
            }
        }

        #region IDisposable Support
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Only marks the instance as disposed and suppresses finalization; Dispose(bool)
            // touches no other field.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls do nothing.
            if (!disposed)
            {
                if (disposing)
                {
                }
                disposed = true;
            }
        }
        /// <summary>
        /// The finalizer passes false, so the disposing branch is skipped on that path.
        /// </summary>
        ~AlphaTK()
        {
            Dispose(false);
        }
        #endregion
    }
}
