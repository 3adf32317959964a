/*
 * Drives a fiscal printer through PiritLib native calls. It prints fiscal sale and refund receipts
 * with product marks and payments, template-based service documents, X and Z reports and cash in
 * or out, and it has a static query for device details. Each operation follows one frame: open the
 * port from the device settings, push the local date and time, issue commands, and pass each
 * command's return code through CheckError. CheckError puts a user message into data.Response and
 * usually closes the port. The shared DataTemplate carries inputs such as user, goods, payments
 * and partner, plus outputs such as Response, ShiftNumber and ReceiptNumber. Device replies are
 * byte buffers that GetData splits on byte 28 and ConvertToText decodes from CP866.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace LormeVan.DeviceManager
{

    /// <summary>
    /// Each successful operation closes the port before returning true, so no connection is kept
    /// between calls.
    /// </summary>
    public class VikiPrint_v2 : FiscalPrintBase
    {
        /// <summary>
        /// CheckError gives these PiritLib return codes their own handling; any other value,
        /// including ones not listed here, goes to its default branch.
        /// </summary>
        private enum ErrorFP
        {
            NotError = 0,
            MarkNotCheck = 126,
            NotUseFuncCurrentStatus = 1,
            NotCorrectCommand = 3,
            Session24Hours = 10,
            MinusResult = 14,
            /// <summary>
            /// Codes 1009 and 1007 share one branch in CheckError and produce the same connection
            /// message.
            /// </summary>
            DreamKassAgentNotConnection = 1009,
            DreamKassAgentNotConnection2 = 1007,
        }
        /// <summary>
        /// These values are cast to byte and passed as the document type when a document is opened;
        /// in Sale, Sale and Refund also choose mark status 1 or 3.
        /// </summary>
        private enum EDocType
        {
            Service = 1,
            Sale = 2,
            Refund = 3,
            CashIn = 4,
            CashOut = 5
        }

        /// <summary>
        /// Shared with the caller: inputs are read from it, and Response, ShiftNumber and
        /// ReceiptNumber are written back during an operation.
        /// </summary>
        Scripts.DataTemplate data;
        /// <summary>
        /// Null when the instance is built with the two-argument constructor, in which case
        /// PrintString prints nothing.
        /// </summary>
        readonly TemplateReceipt Template;
        readonly Devices_v2 device;
        /// <summary>
        /// Each checked PiritLib call stores its code here, and CheckError reads it right after; a
        /// call whose result is not stored leaves the previous code in place.
        /// </summary>
        private int ResultCode { get; set; }
        /// <summary>
        /// Captured once at construction: true when data.Response was empty at that time. It is
        /// passed to AppLogs.MessageLog as the flag on user-facing messages.
        /// </summary>
        private bool IsOpenMsgBox { get; set; }
        private MethodsFiscalPrint methodsFiscal = new MethodsFiscalPrint();
        /// <summary>
        /// CheckMarksFfd120 fills it and SetMark120 reads it; while it is empty or differs from
        /// "1.2", SetMark120 sends no marks.
        /// </summary>
        string ffdVersion = string.Empty;

        /// <summary>
        /// Lightweight constructor with no template and no printer context; GetInfo uses it.
        /// </summary>
        public VikiPrint_v2(Devices_v2 device, ref Scripts.DataTemplate data) : base(null)
        {
            this.device = device;
            this.data = data;
            IsOpenMsgBox = string.IsNullOrEmpty(data.Response);
        }

        /// <summary>
        /// Delegates to the private constructor with a null context.
        /// </summary>
        public VikiPrint_v2(Devices_v2 device, ref Scripts.DataTemplate data, TemplateReceipt Template) : this(device, data, Template, null)
        {
        }

        /// <summary>
        /// ККТ из контекста (PrinterService): порт и скорость берутся из настроек устройства, как у PORT_v2.
        /// </summary>
        public VikiPrint_v2(IFiscalPrinterContext context)
            : this(new Devices_v2 { Name = context.Device.Name, ConnectType = context.Device.ConnectType, COM = context.Device.COM, BaudRate = context.Device.BaudRate, IPPort = context.Device.Address, IsUnloadDriver = context.Device.IsUnloadDriver },
                   context.Data, context.Template, context)
        {
        }

        /// <summary>
        /// Common target of the template-aware constructors; the context, possibly null, goes to
        /// the base class.
        /// </summary>
        private VikiPrint_v2(Devices_v2 device, Scripts.DataTemplate data, TemplateReceipt Template, IFiscalPrinterContext context) : base(context)
        {
            this.device = device;
            this.data = data;
            this.Template = Template;
            IsOpenMsgBox = string.IsNullOrEmpty(data.Response);
        }

        /// <summary>Чек: возврат для возврата от покупателя, иначе продажа</summary>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            // Only a refund from a client prints a refund; a missing opData or any other operation
            // type goes to Sale.
            return data.opData?.OperType == ECodeOperationType.RefundClient ? RefundSale(ePrintTypeCode) : Sale(ePrintTypeCode);
        }

        public override bool PrintReport(EReceiptType receiptType)
        {
            // Only X and Z reports are handled; other report types go to the base class
            // Unsupported helper with this method's name.
            switch (receiptType)
            {
                case EReceiptType.ReportX: return ReportX();
                case EReceiptType.ReportZ: return ReportZ();
                default: return Unsupported(nameof(PrintReport));
            }
        }

        /// <summary>
        /// Always routed to Unsupported, so the result is whatever that helper returns.
        /// </summary>
        public bool PrintFnDocument(int documentNumber) => Unsupported(nameof(PrintFnDocument));

        #region Internal/Privat Methods

        /// <summary>
        ///  Метод преобразует текст из кодировки windows-1251 в CP866
        /// </summary>
        /// <param name="Text">Текст который нужно перекородировать</param>
        /// <returns>Перекодированный текст</returns>
        private string ConvertTo866(string Text)
        {
            // Encodes the text as windows-1251, converts those bytes to CP866, then reads the
            // CP866 bytes back into a string with Encoding.Default. Each CP866 byte survives as
            // one character only when Encoding.Default maps bytes one to one, as windows-1251
            // does.
            return Encoding.Default.GetString(Encoding.Convert(Encoding.GetEncoding("windows-1251"), Encoding.GetEncoding("CP866"), Encoding.GetEncoding("windows-1251").GetBytes(Text)));
        }
        private string ConvertToText(byte[] mData)
        {
            // Reverse of ConvertTo866 for reply fields: CP866 bytes from the device are turned
            // into windows-1251 bytes and read with Encoding.Default.
            return Encoding.Default.GetString(Encoding.Convert(Encoding.GetEncoding("CP866"), Encoding.GetEncoding("windows-1251"), mData));
        }

        /// <summary>
        /// Splits a reply buffer into fields on byte 28, which is dropped. The last field is always
        /// added, so there is one more field than there are separators: bytes A,28,B,C,28 give [A],
        /// [B,C] and an empty field, and an empty buffer gives one empty field. Callers pick fields
        /// by position, and index 0 is whatever comes before the first separator.
        /// </summary>
        private List<List<byte>> GetData(byte[] data)
        {
            List<List<byte>> lstReqResult = new List<List<byte>>();
            List<byte> mPath = new List<byte>();
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] == 28)
                {
                    lstReqResult.Add(mPath);
                    mPath = new List<byte>();
                }
                else
                    mPath.Add(data[i]);
            }
            // Adds the trailing field, which is empty when the buffer ends with a separator.
            lstReqResult.Add(mPath);
            return lstReqResult;
        }

        private bool Connection()
        {
            // Opens the port named in the device settings. On failure CheckError closes the port
            // again, except for codes 0 and 126.
            ResultCode = PiritLib.openPort(device.COM, device.BaudRate);
            return CheckError();
        }
        private void Disconnection()
        {
            PiritLib.closePort();
        }

        private bool CheckDateTime()
        {
            // Sends the local clock to the device before each operation; a non-zero reply stops
            // the operation through CheckError's standard handling.
            DateTime now = DateTime.Now;
            PiritLib.MPiritDate date = new PiritLib.MPiritDate
            {
                year = Convert.ToInt32(now.Year),
                month = Convert.ToByte(now.Month),
                day = Convert.ToByte(now.Day)
            };
            PiritLib.MPiritTime time = new PiritLib.MPiritTime
            {
                hour = Convert.ToByte(now.Hour),
                minute = Convert.ToByte(now.Minute),
                second = Convert.ToByte(now.Second)
            };
            ResultCode = PiritLib.libCommandStart(date, time);
            return CheckError(EventType.Standart);
        }

        /// <summary>
        /// Closes the open document and stores the return code in ResultCode for the caller to
        /// check. With IsAllData, the literal 1227, the CP866 text ПОКУПАТЕЛЬ and the partner's
        /// print name are sent; otherwise zeros and empty strings are sent.
        /// </summary>
        private void CloseDocument(bool IsAllData = false)
        {
            PiritLib.MData mData = new PiritLib.MData();
            if (IsAllData)
            {
                ResultCode = PiritLib.libCloseDocument(ref mData, 0, 1227, 0, ConvertTo866("ПОКУПАТЕЛЬ"), ConvertTo866(((Dictionarу)data.Partner).PrintName));
            }
            else
                ResultCode = PiritLib.libCloseDocument(ref mData, 0, 0, 0, "", "");
        }

        /// <summary>
        /// Reads the shift reply: field 1 becomes ShiftNumber, and field 3 plus one becomes
        /// ReceiptNumber, so 41 gives 42.
        /// </summary>
        private void GetReceiptInfo()
        {
            PiritLib.MData mData = new PiritLib.MData();
            PiritLib.libGetInfoFromECT(ref mData, (uint)PiritLib.PritnProperties.Shift, 0, 0);
            List<List<byte>> lstReqResult = GetData(mData.data);

            // TryParse leaves 0 on failure, so an unreadable reply gives shift 0 and receipt
            // number 1.
            Int32.TryParse(ConvertToText(lstReqResult[1].ToArray()), out int val1);
            data.ShiftNumber = val1;
            Int32.TryParse(ConvertToText(lstReqResult[3].ToArray()), out int val);
            data.ReceiptNumber = val + 1;
        }

        /// <summary>
        /// Requests the device info reply and maps field 5 through GetVersionFFD; an unreadable
        /// field parses as 0 and maps to "1.0".
        /// </summary>
        private string FNGetVersion()
        {
            PiritLib.MData mData = new PiritLib.MData();
            PiritLib.libGetInfoFromECT(ref mData, (uint)PiritLib.PritnProperties.KKTInfo, 0, 0);
            List<List<byte>> lstReqResult = GetData(mData.data);
            _ = Int32.TryParse(ConvertToText(lstReqResult[5].ToArray()), out int val);
            return GetVersionFFD(val);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Creates a throwaway instance over an empty DataTemplate to reuse the connection and
        /// parsing helpers, then fills FFD version, serial, firmware version and model name in that
        /// order. If the port cannot be opened, the result comes back with a DeviceInfo holding
        /// only defaults. If a later step throws, the fields already set are kept, the port is
        /// closed and the exception is logged.
        /// </summary>
        public static ATOLWEBServer.ATOLWEBCommon GetInfo(Devices_v2 device)
        {
            Scripts.DataTemplate data = new Scripts.DataTemplate();
            VikiPrint_v2 vikiPrint_V2 = new VikiPrint_v2(device, ref data);
            ATOLWEBServer.ATOLWEBCommon result = new ATOLWEBServer.ATOLWEBCommon() { DeviceInfo = new ATOLWEBServer.DeviceInfo() };
            try
            {
                if (!vikiPrint_V2.Connection()) return result;
                // One buffer is reused for each query, and every call refills it before it is
                // split.
                PiritLib.MData mData = new PiritLib.MData();
                PiritLib.libGetInfoFromECT(ref mData, (uint)PiritLib.PritnProperties.KKTInfo, 0, 0);
                List<List<byte>> lstReqResult = vikiPrint_V2.GetData(mData.data);
                Int32.TryParse(vikiPrint_V2.ConvertToText(lstReqResult[5].ToArray()), out int val);
                result.DeviceInfo.FFDVersion = vikiPrint_V2.GetVersionFFD(val);

                // The serial is field 1 of the serial reply, kept as text.
                PiritLib.libGetInfoFromECT(ref mData, (uint)PiritLib.PritnProperties.KKTSerial, 0, 0);
                lstReqResult = vikiPrint_V2.GetData(mData.data);
                result.DeviceInfo.Serial = vikiPrint_V2.ConvertToText(lstReqResult[1].ToArray());

                PiritLib.libGetKKTInfo(ref mData, (uint)PiritLib.PritnProperties.Firmware);
                lstReqResult = vikiPrint_V2.GetData(mData.data);
                // Firmware fields 1 to 3 are joined with dots, so replies 1, 2 and 3 give "1.2.3".
                result.DeviceInfo.FirmwareVersion = vikiPrint_V2.ConvertToText(lstReqResult[1].ToArray()) + "." +
                    vikiPrint_V2.ConvertToText(lstReqResult[2].ToArray()) + "." +
                    vikiPrint_V2.ConvertToText(lstReqResult[3].ToArray());

                PiritLib.libGetKKTInfo(ref mData, (uint)PiritLib.PritnProperties.ModelName);
                lstReqResult = vikiPrint_V2.GetData(mData.data);
                result.DeviceInfo.ModelName = vikiPrint_V2.ConvertToText(lstReqResult[1].ToArray());
                vikiPrint_V2.Disconnection();
                return result;
            }
            catch (Exception ex)
            {
                vikiPrint_V2.Disconnection();
                AppLogs.MessageLog(ex, $"Метод [{nameof(VikiPrint_v2)}.{nameof(GetInfo)}]", ELogStatus.Information, false, true);
                return result;
            }
        }

        /// <summary>
        /// Maps the numeric format code: 0 gives "1.0", 2 gives "1.05", 4 gives "1.2", and every
        /// other value, 1 and 3 included, also gives "1.05". Only "1.2" turns on the mark steps in
        /// CheckMarksFfd120 and SetMark120.
        /// </summary>
        private string GetVersionFFD(int version)
        {
            switch (version)
            {
                case 0:
                    return "1.0";
                case 2:
                    return "1.05";
                case 4:
                    return "1.2";
                default:
                    return "1.05";
            }
        }

        /// <summary>
        ///  Метод выполняет запись информации кассовому модулю об ЮЛ или ИП.
        /// </summary>
        private void SetPartnerData()
        {
            // Does nothing unless the partner has an identity number. When a number is present,
            // data.Partner is cast to Dictionarу for the printed name, so it must be of that type.
            if (string.IsNullOrWhiteSpace(data.Partner.IdentityNumber)) return;
            AppLogs.MessageLog(device.Name + ". Подготовка данных клиента для передачи в устройство. Клиент [" + ((Dictionarу)data.Partner).PrintName + "] и ИНН [" + data.Partner.IdentityNumber + "].");
            PiritLib.libSetBuyerName(ConvertTo866(((Dictionarу)data.Partner).PrintName));
            int value = PiritLib.libSetBuyerInn(ConvertTo866(data.Partner.IdentityNumber));
            // Success is logged only when libSetBuyerInn returns a positive value.
            if (value > 0) AppLogs.MessageLog(device.Name + ". Успешная передача имени клиента [" + ((Dictionarу)data.Partner).PrintName + "] и ИНН [" + data.Partner.IdentityNumber + "]");
        }

        /// <summary>
        ///  Метод передаёт кассовому модулю адрес покупателя (e-mail или телефон).
        /// </summary>
        private void SetClientAddress()
        {
            if (string.IsNullOrWhiteSpace(data.ClientAddress)) return;
            // A value containing "@" is sent as it is; any other value gets a leading "+", so
            // "123" is sent as "+123".
            string address = data.ClientAddress.Contains("@") ? data.ClientAddress : "+" + data.ClientAddress;
            PiritLib.libSetBuyerAddress(address);
        }


        /// <summary>
        /// Builds a hex string from the row's Mark and GTIN and sends it with libPrintRequsit under
        /// the literal 1162. PropertyType picks the layout: "1" uses a slice of the mark behind
        /// prefix C51E or C514, while "5", "10" and "1520" use prefix 444D, the GTIN in hex and
        /// pieces of the mark. Other non-blank types send nothing. Any exception is logged and the
        /// row gets no requisite.
        /// </summary>
        private void GetItemCode(DataRow good)
        {
            try
            {
                string PropType = "0";
                // A blank PropertyType returns before GTIN is converted, so such rows may hold any
                // GTIN value.
                if (string.IsNullOrWhiteSpace(good["PropertyType"].ToString())) return;
                string HexValues = string.Empty;
                string ItemCode = good["Mark"].ToString();
                string ItemFPID = string.Empty;
                string Val = string.Empty;
                string Part2 = string.Empty;
                string Part3 = string.Empty;

                // Runs for every non-blank type, so an empty or non-numeric GTIN throws here and
                // is caught below.
                long Value = Convert.ToInt64(good["GTIN"]);
                PropType = good["PropertyType"].ToString().Trim();
                if (PropType == "1")
                {
                    // A 150-character mark uses its first 14 characters with prefix C51E. Any
                    // other length uses the 31 characters from index 9 with prefix C514, so it
                    // needs at least 40 characters.
                    if (ItemCode.Length == 150)
                    {
                        Part2 = "C51E"; ItemFPID = HexadecimalEncoding.ToHexString(ItemCode.Substring(0, 14));
                    }
                    else
                    {
                        Part2 = "C514"; ItemFPID = HexadecimalEncoding.ToHexString(ItemCode.Substring(9, 31));
                    }
                    HexValues = Part2 + ItemFPID;
                    PiritLib.libPrintRequsit(1162, 1, string.Empty, HexValues);
                }
                else if (PropType == "5")
                {
                    Part2 = "444D";
                    // The GTIN as 12 upper-case hex digits, zero-padded: 255 gives 0000000000FF.
                    ItemFPID = Value.ToString("X12");
                    // Takes 11 characters from index 14 and pads them with spaces to 13 before hex
                    // encoding, so the mark needs at least 25 characters.
                    Val = HexadecimalEncoding.ToHexString(ItemCode.Substring(14, 11).PadRight(13));
                    HexValues = Part2 + ItemFPID + Val;
                    PiritLib.libPrintRequsit(1162, 1, string.Empty, HexValues);
                }
                else if (PropType == "10" || PropType == "1520")
                {
                    string[] parts = good["Mark"].ToString().Split('\u001D');
                    Part2 = "444D";
                    ItemFPID = Value.ToString("X12");
                    Val = HexadecimalEncoding.ToHexString(parts[0].Substring(18));
                    Part3 = HexadecimalEncoding.ToHexString(parts[1]);
                    HexValues = Part2 + ItemFPID + Val + Part3;
                    PiritLib.libPrintRequsit(1162, 1, string.Empty, HexValues);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; data.Response and ResultCode are not changed.
                AppLogs.MessageLog(ex, "Метод [GetItemCode]", ELogStatus.Error, false, false);
            }
        }


        /// <summary>
        ///  Метод снятия Z-отчета.
        /// </summary>
        /// <param name="IsAuto"> Вид снятия Z-отчета. True-Автоматическое, по расписанию!</param>
        /// <returns>Результат выполнения печати операции</returns>
        public bool ReportZ(bool IsAuto = false)
        {
            // Connects, syncs the clock and prints the Z report with the user name in CP866. The
            // return code is checked with EventType.ReportZ, so code 1 gives the
            // shift-already-closed message. With IsAuto, after the port is closed, a record is
            // stored through Receipts.InsertReceipt using the current ReceiptNumber, printer name
            // and ReportCashSum.
            try
            {
                if (!Connection()) { return false; }
                if (!CheckDateTime()) { return false; }
                ResultCode = PiritLib.libPrintZReport(ConvertTo866(data.User), 0);
                if (!CheckError(EventType.ReportZ))
                {
                    Disconnection();
                    return false;
                }
                Disconnection();
                if (IsAuto) Receipts.InsertReceipt(0, 0, data.ReceiptNumber, 6, data.FiscalPrinterName, data.ReportCashSum);

                AppLogs.MessageLog(device.Name + ". Z отчет снят успешно.");
                return true;
            }
            catch (Exception ex)
            {
                Disconnection();
                // Exceptions close the port and put the logged text into data.Response for the
                // caller.
                data.Response = AppLogs.MessageLog(ex, device.Name + ". Возникла ошибка при снятии Z отчета. Пожалуйста обратитесь к специалисту.", ELogStatus.Error, IsOpenMsgBox, false);
                return false;
            }

        }

        /// <summary>
        ///  Метод снятия X-отчета.
        /// </summary>
        /// <returns>Результат выполнения печати операции</returns>
        public bool ReportX()
        {
            // Same frame as ReportZ, but with standard error handling and no record stored
            // afterwards.
            try
            {
                if (!Connection()) { return false; }
                if (!CheckDateTime()) { return false; }
                ResultCode = PiritLib.libPrintXReport(ConvertTo866(data.User));
                if (!CheckError())
                {
                    Disconnection();
                    return false;
                }
                Disconnection();
                AppLogs.MessageLog(device.Name + ". X отчет снят успешно.");
                return true;
            }
            catch (Exception ex)
            {
                Disconnection();
                data.Response = AppLogs.MessageLog(ex, device.Name + ". Возникла ошибка при снятии X отчета. Пожалуйста обратитесь к специалисту.", ELogStatus.Error, IsOpenMsgBox, false);
                return false;
            }
        }

        /// <summary>
        ///  Метод для внесения/выплаты денежной суммы.
        /// </summary>
        /// <returns>Результат выполнения печати операции</returns>
        public override bool MoneyInOut()
        {
            try
            {
                int intSum = 0;
                // Starts as CashIn and is replaced once the sign of the sum is known.
                byte typeOperation = (byte)EDocType.CashIn;
                if (!Connection()) { return false; }
                if (!CheckDateTime()) { return false; }
                // The amount becomes an integer count of hundredths, rounded to nearest with ties
                // to even: -150.5 gives -15050.
                intSum = Convert.ToInt32(data.SumMoneyInOut * 100);
                // A positive sum is a cash-in; zero or negative is a cash-out. The absolute value
                // is sent, so -15050 is paid out as 15050.
                if (intSum > 0)
                {
                    typeOperation = (byte)EDocType.CashIn;
                }
                else
                {
                    typeOperation = (byte)EDocType.CashOut;
                }
                // The document is opened with the chosen type before the amount is sent.
                ResultCode = PiritLib.libOpenDocument(typeOperation, 2, ConvertTo866(data.User), 1);
                if (!CheckError()) { return false; }
                // Checked with EventType.MoneyInOut, so a code 14 reply shows the not-enough-cash
                // message and cancels the document.
                ResultCode = PiritLib.libCashInOut(ConvertTo866(data.User), Convert.ToUInt64(Math.Abs(intSum)));
                if (!CheckError(EventType.MoneyInOut)) { return false; }
                // CloseDocument stores its code in ResultCode, which the next CheckError reads.
                CloseDocument();
                if (!CheckError()) { return false; }
                Disconnection();
                AppLogs.MessageLog(device.Name + ". Операция внесения/выплата выполнена успешно");
                return true;
            }
            catch (Exception ex)
            {
                Disconnection();
                data.Response = AppLogs.MessageLog(ex, device.Name + ". Возникла ошибка при выполнении операции внесения/выплата. Пожалуйста обратитесь к специалисту.", ELogStatus.Error, IsOpenMsgBox, false);
                return false;
            }
        }

        /// <summary>
        ///  Метод возвращает необходимый чек продажа или возврат.
        /// </summary>
        /// <param name="TypePrint">Тип печати служебный или фискальный.</param>
        /// <returns>Результат печати документа</returns>
        public bool Sale(EPrintTypeCode TypePrint)
        {
            // Fiscal printing opens a sale document; any other print type prints a service
            // document from the template.
            if (TypePrint == EPrintTypeCode.Fiscal)
                return Sale(EDocType.Sale);
            else
                return ServiceDoc();
        }

        /// <summary>
        ///  Метод возвращает необходимый чек продажа или возврат.
        /// </summary>
        /// <param name="TypePrint">Тип печати служебный или фискальный.</param>
        /// <returns>Результат печати документа</returns>
        public bool RefundSale(EPrintTypeCode TypePrint)
        {
            // Same choice as Sale, except the fiscal path opens a refund document; the service
            // path is the same.
            if (TypePrint == EPrintTypeCode.Fiscal)
                return Sale(EDocType.Refund);
            else
                return ServiceDoc();
        }

        private bool CheckMarksFfd120(DataRow[] goods, int status = 1)
        {
            // Reads the FFD version from the device on every call and stores it for SetMark120, so
            // it must run before the per-row mark calls. For versions other than "1.2" nothing is
            // checked. Otherwise each row with a mark is validated in turn. The first rejection
            // writes data.Response and returns false; rows without a mark are skipped.
            ffdVersion = FNGetVersion();
            if (ffdVersion != "1.2") return true;
            AppLogs.MessageLog(device.Name + ". Запущена проверка марок по ФФД 1.2");
            foreach (DataRow good in goods)
            {
                string mark = good["Mark"].ToString();
                if (string.IsNullOrWhiteSpace(mark)) continue;
                PiritLib.MData mData = new PiritLib.MData { };
                // The reply fields 1 to 5 are all logged as text, then fields 1 and 2 are parsed
                // as mode and result.
                PiritLib.libMarkCodeValidation(ref mData, mark, "1", status, 0, 0);
                List<List<byte>> lstReqResult = GetData(mData.data);
                string Mode = ConvertToText(lstReqResult[1].ToArray());
                string Result = ConvertToText(lstReqResult[2].ToArray());
                string ErrorText = ConvertToText(lstReqResult[3].ToArray());
                string ExtIndentify = ConvertToText(lstReqResult[4].ToArray());
                string FPID = ConvertToText(lstReqResult[5].ToArray());
                AppLogs.MessageLog($"{device.Name}. Результат проверки марки. 2106=[{Mode};{Result}] 2005=[{ErrorText}] 2105=[{ExtIndentify}] 2109=[{FPID}]");
                Int32.TryParse(ConvertToText(lstReqResult[1].ToArray()), out int mode);
                Int32.TryParse(ConvertToText(lstReqResult[2].ToArray()), out int result);

                // Mode 2 fails at once, whatever the result.
                if (mode == 2)
                {
                    data.Response = "Локальная проверка кодов марок не пройдена.";
                    return false;
                }
                // Results -1, 0, 1 and 5 are accepted and any other value fails; a result field
                // that does not parse becomes 0 and is accepted.
                if (result == -1 || result == 0 || result == 1 || result == 5) { continue; }
                data.Response = "Проверка кодов марок не пройдена.";
                return false;
            }
            AppLogs.MessageLog(device.Name + ". Проверка марок завершена успешно.");
            return true;
        }

        private bool CheckMark(DataRow good, int status = 1)
        {
            // Rows with a blank Mark or a blank PropertyType pass without any device call.
            if (string.IsNullOrWhiteSpace(good["Mark"].ToString())) return true;
            if (string.IsNullOrWhiteSpace(good["PropertyType"].ToString())) return true;
            return SetMark120(good, status);
        }

        private bool SetMark120(DataRow good, int status = 1)
        {
            // Returns true without sending when ffdVersion, set earlier by CheckMarksFfd120, is
            // not "1.2".
            if (ffdVersion != "1.2") return true;
            if (string.IsNullOrWhiteSpace(good["PropertyType"].ToString())) return true;
            AppLogs.MessageLog(device.Name + ". Передача значения марки по ФФД 1.2");
            string mark = good["Mark"].ToString();
            PiritLib.MData mData = new PiritLib.MData { };
            PiritLib.libMarkCodeValidation(ref mData, mark, "0", status, 0, 1);
            List<List<byte>> lstReqResult = GetData(mData.data);
            // Field 1 of the validation reply is parsed into the value passed as the last argument
            // of libAddMarkCode; a failed parse passes 0.
            Int32.TryParse(ConvertToText(lstReqResult[1].ToArray()), out int measure);
            // The mark is confirmed before it is added; only the libAddMarkCode result is checked.
            PiritLib.libConfirmMarkCode(ref mData, 1);
            ResultCode = PiritLib.libAddMarkCode(mark, status, 0, measure);
            return CheckError();
        }

        /// <summary>
        ///  Метод возвращает необходимый чек продажа или возврат.
        /// </summary>
        /// <param name="eDocType">Тип документа для печати</param>
        /// <returns>Результат печати документа</returns>
        private bool Sale(EDocType eDocType = EDocType.Sale)
        {
            try
            {
                if (!Connection()) { return false; }
                if (!CheckDateTime()) { return false; }
                // Opens the fiscal document with the given type and the tax system code from
                // GetTaxSystem.
                ResultCode = PiritLib.libOpenDocumentEx((byte)eDocType, 1, ConvertTo866(data.User), 1, GetTaxSystem());
                if (!CheckError()) { return false; }
                // Shift and receipt numbers go into data right after opening, before
                // UTM.SendCheque receives data by reference.
                GetReceiptInfo();
                // If UTM.SendCheque reports failure, the opened document is cancelled and the port
                // closed.
                if (!UTM.SendCheque(ref data))
                {
                    PiritLib.libCancelDocument();
                    Disconnection();
                    return false;
                }
                if (data.dsDetails != null)
                {
                    // Every mark of the selected rows is validated before any position is added,
                    // so a rejection cancels a document that is still empty. This pass does not
                    // skip NotPrint rows.
                    if (!CheckMarksFfd120(data.dsDetails.Tables["Details"].Select(data.PrintGroups)))
                    {
                        PiritLib.libCancelDocument();
                        Disconnection();
                        return false;
                    }
                }

                if (data.dsDetails != null)
                {
                    foreach (DataRow good in data.dsDetails.Tables["Details"].Select(data.PrintGroups))
                    {
                        // A blank NotPrint cell skips the cast; a non-blank one must hold a bool,
                        // and true leaves the row out.
                        if (!string.IsNullOrWhiteSpace(good["NotPrint"].ToString()) && (bool)good["NotPrint"]) continue;
                        // FillDataRow loads the row into data, which supplies GoodName, Quantity
                        // and PriceOut for the position below.
                        methodsFiscal.FillDataRow(good, ref data);
                        // Mark status 1 is used for a sale and 3 for a refund. A rejected mark
                        // cancels the receipt.
                        if (!CheckMark(good, eDocType == EDocType.Sale ? 1 : 3))
                        {
                            PiritLib.libCancelDocument();
                            Disconnection();
                            return false;
                        }
                        // Adds the position with the name in CP866, quantity, price, VAT index
                        // from GetVatGroup and the row's TypeGoodFPID; the other arguments are
                        // fixed literals.
                        ResultCode = PiritLib.libAddPosition(ConvertTo866(data.GoodName), string.Empty, Convert.ToDouble(data.Quantity), Convert.ToDouble(data.PriceOut), GetVatGroup(good["VatGroupCode"].ToString()), 0, 1, 0, string.Empty, 0.0, 4, Convert.ToInt32(good["TypeGoodFPID"]));
                        if (!CheckError())
                        {
                            PiritLib.libCancelDocument();
                            Disconnection();
                            return false;
                        }
                    }
                }
                // The subtotal comes after all positions; rounding and payments follow it.
                ResultCode = PiritLib.libSubTotal();
                if (!CheckError()) { return false; }
                // A positive rounding sum from GetRoundSum is added as a discount named
                // Округление; zero or negative adds nothing.
                int roundingSum = methodsFiscal.GetRoundSum(data.TotalSum, data, true);
                if (roundingSum > 0) PiritLib.libAddDiscount(1, "Округление", roundingSum);
                foreach (DataRow PayCash in data.dtPayClientSum.Rows)
                {
                    // Each payment is sent in hundredths, rounded with ties to even: 12.345 gives
                    // 1234.5 and then 1234. The payment type comes from PaidMode.
                    int intSum = Convert.ToInt32(Convert.ToDecimal(PayCash["Sum"]) * 100);
                    PiritLib.libAddPayment(PaidMode(Convert.ToInt32(PayCash["ID"])), intSum, string.Empty);
                }
                // Buyer details and address are sent after payments and before the document is
                // closed.
                SetPartnerData();
                SetClientAddress();
                // Closes without the extra buyer fields; the code is checked on the next line.
                CloseDocument();
                if (!CheckError()) { return false; }
                Disconnection();
                AppLogs.MessageLog($"{device.Name}. Чек №{data.ReceiptNumber} распечатан успешно. Документ закрыт.");
                return true;
            }
            catch (Exception ex)
            {
                Disconnection();
                data.Response = AppLogs.MessageLog(ex, device.Name + ". Возникла ошибка при печати чека продажи. Пожалуйста обратитесь к специалисту.", ELogStatus.Error, IsOpenMsgBox, false);
                return false;
            }
        }

        /// <summary>
        ///  Метод для печати документа на ККТ с используемым шаблоном.
        /// </summary>
        /// <returns>Результат печати документа</returns>
        private bool ServiceDoc()
        {
            try
            {
                // Prints a non-fiscal document. It opens a Service document, prints the header
                // once and the Details template once per selected row after FillDataRow loads it,
                // then prints the footer and closes.
                if (!Connection()) { return false; }
                if (!CheckDateTime()) { return false; }
                ResultCode = PiritLib.libOpenDocumentEx((byte)EDocType.Service, 1, ConvertTo866(data.User), 1, GetTaxSystem());
                if (!CheckError()) { return false; }
                PrintString(EPartTemplate.Header);
                if (data.dsDetails != null)
                {
                    foreach (DataRow row in data.dsDetails.Tables["Details"].Select(data.PrintGroups))
                    {
                        methodsFiscal.FillDataRow(row, ref data);
                        PrintString(EPartTemplate.Details);
                    }
                }
                PrintString(EPartTemplate.Footer);
                CloseDocument();
                Disconnection();
                AppLogs.MessageLog(device.Name + ". Служебный чек распечатан успешно. Документ закрыт.");

                return true;
            }
            catch (Exception ex)
            {
                Disconnection();
                data.Response = AppLogs.MessageLog(ex, device.Name + ". Возникла ошибка при печати чека продажи. Пожалуйста обратитесь к специалисту.", ELogStatus.Error, IsOpenMsgBox, false);
                return false;
            }
        }
        #endregion
        /// <summary>
        /// Метод печати документов по шаблону.
        /// </summary>
        /// <param name="ePart">Часть шаблона для печати</param>
        private void PrintString(EPartTemplate ePart)
        {
            string strTemplate = string.Empty;
            string Height = string.Empty;
            string Width = string.Empty;
            string Bold = string.Empty;
            int Font = 1;
            // Without a template nothing is printed. Each line of the chosen part is printed in
            // turn. A line with [EAN], [EAN8], [Code128] or [QR] (first match in that order) is
            // filled by Scripts.GetDataRow and sent to libPrintBarCode without conversion. Any
            // other line has its style markers removed, is filled, converted to CP866 and printed
            // with a font code.
            if (Template is null)
            {
                return;
            }
            switch (ePart)
            {
                case EPartTemplate.Header:
                    // Header, Details and Footer follow the same rules; only Footer adds
                    // [PayTypeSum].
                    foreach (TemplateRow rowHeader in Template.Header.ToArray())
                    {
                        Bold = "1";
                        strTemplate = rowHeader.Line;

                        if (rowHeader.Line.Contains("[EAN]"))
                        {
                            strTemplate = Scripts.GetDataRow(strTemplate, data);
                            PiritLib.libPrintBarCode(2, 6, 50, 2, strTemplate);
                            strTemplate = string.Empty;
                        }
                        else if (rowHeader.Line.Contains("[EAN8]"))
                        {
                            strTemplate = Scripts.GetDataRow(strTemplate, data);
                            PiritLib.libPrintBarCode(2, 6, 50, 3, strTemplate);
                            strTemplate = string.Empty;
                        }
                        else if (rowHeader.Line.Contains("[Code128]"))
                        {
                            strTemplate = Scripts.GetDataRow(strTemplate, data);
                            PiritLib.libPrintBarCode(2, 6, 50, 9, strTemplate);
                            strTemplate = string.Empty;
                        }
                        else if (rowHeader.Line.Contains("[QR]"))
                        {
                            strTemplate = Scripts.GetDataRow(strTemplate, data);
                            PiritLib.libPrintBarCode(0, 6, 50, 8, strTemplate);
                            strTemplate = string.Empty;
                        }
                        else
                        {
                            //Работа с текстом
                            if (rowHeader.Line.Contains("[TH]"))
                            {
                                strTemplate = strTemplate.Replace("[TH]", string.Empty);
                                Width = "4";
                            }
                            if (rowHeader.Line.Contains("[TW]"))
                            {
                                strTemplate = strTemplate.Replace("[TW]", string.Empty);
                                Height = "5";
                            }
                            if (rowHeader.Line.Contains("[Bold]"))
                            {
                                strTemplate = strTemplate.Replace("[Bold]", string.Empty);
                                Bold = "2";
                            }
                            // The font code is the Bold, Width and Height digits joined and read
                            // as a number. A plain line is 1, [TH] alone gives 14, [TW] with
                            // [Bold] gives 25, and all three give 245, which still fits in a byte.
                            Font = Convert.ToInt32(Bold + Width + Height);
                            PiritLib.libPrintString(ConvertTo866(Scripts.GetDataRow(strTemplate, data)), (byte)Font);
                            // Reset after each line so styles do not carry over; Bold is set back
                            // to 1 at the top of the loop.
                            Width = string.Empty;
                            Height = string.Empty;
                            Bold = string.Empty;
                            strTemplate = string.Empty;
                        }
                    }
                    break;
                case EPartTemplate.Details:
                    foreach (TemplateRow rowDetail in Template.Detail.ToArray())
                    {
                        Bold = "1";
                        strTemplate = rowDetail.Line;

                        if (rowDetail.Line.Contains("[EAN]"))
                        {
                            strTemplate = Scripts.GetDataRow(strTemplate, data);
                            PiritLib.libPrintBarCode(2, 6, 50, 2, strTemplate);
                            strTemplate = string.Empty;
                        }
                        else if (rowDetail.Line.Contains("[EAN8]"))
                        {
                            strTemplate = Scripts.GetDataRow(strTemplate, data);
                            PiritLib.libPrintBarCode(2, 6, 50, 3, strTemplate);
                            strTemplate = string.Empty;
                        }
                        else if (rowDetail.Line.Contains("[Code128]"))
                        {
                            strTemplate = Scripts.GetDataRow(strTemplate, data);
                            PiritLib.libPrintBarCode(2, 6, 50, 9, strTemplate);
                            strTemplate = string.Empty;
                        }
                        else if (rowDetail.Line.Contains("[QR]"))
                        {
                            strTemplate = Scripts.GetDataRow(strTemplate, data);
                            PiritLib.libPrintBarCode(0, 6, 50, 8, strTemplate);
                            strTemplate = string.Empty;
                        }
                        else
                        {
                            //Работа с текстом
                            if (rowDetail.Line.Contains("[TH]"))
                            {
                                strTemplate = strTemplate.Replace("[TH]", string.Empty);
                                Width = "4";
                            }
                            if (rowDetail.Line.Contains("[TW]"))
                            {
                                strTemplate = strTemplate.Replace("[TW]", string.Empty);
                                Height = "5";
                            }
                            if (rowDetail.Line.Contains("[Bold]"))
                            {
                                strTemplate = strTemplate.Replace("[Bold]", string.Empty);
                                Bold = "2";
                            }
                            Font = Convert.ToInt32(Bold + Width + Height);
                            PiritLib.libPrintString(ConvertTo866(Scripts.GetDataRow(strTemplate, data)), (byte)Font);
                            Width = string.Empty;
                            Height = string.Empty;
                            Bold = string.Empty;
                            strTemplate = string.Empty;
                        }

                    }
                    break;
                case EPartTemplate.Footer:
                    // Footer lines follow the header rules, and a line containing [PayTypeSum] is
                    // replaced by payment lines.
                    foreach (TemplateRow rowFooter in Template.Footer.ToArray())
                    {
                        Bold = "1";
                        strTemplate = rowFooter.Line;

                        if (rowFooter.Line.Contains("[EAN]"))
                        {
                            strTemplate = Scripts.GetDataRow(strTemplate, data);
                            PiritLib.libPrintBarCode(2, 6, 50, 2, strTemplate);
                            strTemplate = string.Empty;
                        }
                        else if (rowFooter.Line.Contains("[EAN8]"))
                        {
                            strTemplate = Scripts.GetDataRow(strTemplate, data);
                            PiritLib.libPrintBarCode(2, 6, 50, 3, strTemplate);
                            strTemplate = string.Empty;
                        }
                        else if (rowFooter.Line.Contains("[Code128]"))
                        {
                            strTemplate = Scripts.GetDataRow(strTemplate, data);
                            PiritLib.libPrintBarCode(2, 6, 50, 9, strTemplate);
                            strTemplate = string.Empty;
                        }
                        else if (rowFooter.Line.Contains("[QR]"))
                        {
                            strTemplate = Scripts.GetDataRow(strTemplate, data);
                            PiritLib.libPrintBarCode(0, 6, 50, 8, strTemplate);
                            strTemplate = string.Empty;
                        }
                        else
                        {
                            //Работа с текстом
                            if (rowFooter.Line.Contains("[TH]"))
                            {
                                strTemplate = strTemplate.Replace("[TH]", string.Empty);
                                Width = "4";
                            }
                            if (rowFooter.Line.Contains("[TW]"))
                            {
                                strTemplate = strTemplate.Replace("[TW]", string.Empty);
                                Height = "5";
                            }
                            if (rowFooter.Line.Contains("[Bold]"))
                            {
                                strTemplate = strTemplate.Replace("[Bold]", string.Empty);
                                Bold = "2";
                            }
                            Font = Convert.ToInt32(Bold + Width + Height);
                            // The payment lines replace the whole template line. Each payment row
                            // with a positive Sum prints as name and amount with two decimals in
                            // the current culture, such as "Cash: 12.50".
                            if (rowFooter.Line.Contains("[PayTypeSum]"))
                            {
                                decimal GetSumNotZero = 0;
                                foreach (DataRow row in data.dtPayClientSum.Rows)
                                {
                                    if (row["Sum"] != DBNull.Value && Convert.ToDouble(row["Sum"]) > 0)
                                    {
                                        GetSumNotZero += Convert.ToDecimal(row["Sum"]);
                                        PiritLib.libPrintString(ConvertTo866(string.Format("{0}: {1:0.00}", row["Name"], row["Sum"])), (byte)Font);
                                    }
                                }

                                // When no row had a positive sum, one БЕЗ ОПЛАТЫ line is printed
                                // instead.
                                if (GetSumNotZero == 0)
                                {
                                    PiritLib.libPrintString(ConvertTo866("БЕЗ ОПЛАТЫ"), (byte)Font);
                                }

                            }
                            else
                            {
                                PiritLib.libPrintString(ConvertTo866(Scripts.GetDataRow(strTemplate, data)), (byte)Font);
                            }
                            Width = string.Empty;
                            Height = string.Empty;
                            Bold = string.Empty;
                            strTemplate = string.Empty;
                        }
                    }
                    break;
                
            }
        }

        /// <summary>
        /// Метод определения типа оплаты для ККТ
        /// </summary>
        /// <param name="PayType">Тип оплаты от сервера данных</param>
        /// <returns>Тип оплаты для ккт</returns>
        private byte PaidMode(int PayType)
        {
            // Cash maps to 0 and Card to 1; every other payment type is sent as 0.
            switch ((ECodeTypePay)PayType)
            {
                case ECodeTypePay.Cash:
                    return 0;
                case ECodeTypePay.Card:
                    return 1;

                default:
                    return 0;
            }

        }

        /// <summary>
        /// Метод определения системы налогообложения для ККТ.
        /// </summary>
        /// <returns>Код системы налогообложения для ккт</returns>
        private byte GetTaxSystem()
        {
            // Tax systems 1 to 6 shift down by one to 0 to 5; any other value, 0 included, gives
            // 3.
            switch (data.TaxSystem)
            {
                case 1:
                    return 0;
                case 2:
                    return 1;
                case 3:
                    return 2;
                case 4:
                    return 3;
                case 5:
                    return 4;
                case 6:
                    return 5;
                default:
                    return 3;
            }
        }

        /// <summary>
        /// Метод поиска соответствия ставки в ккт.
        /// </summary>
        private byte GetVatGroup(string VatGroupCode)
        {
            // Codes "1" to "6" map to 0 to 5; any other string, including an empty cell, gives 3.
            switch (VatGroupCode)
            {
                case "1":
                    return 0;
                case "2":
                    return 1;
                case "3":
                    return 2;
                case "4":
                    return 3;
                case "5":
                    return 4;
                case "6":
                    return 5;
                default:
                    return 3;
            }
        }

        /// <summary>
        /// Метод обработки ошибок при запросах ккт.
        /// </summary>
        /// <param name="eventType">Тип выполняемой операции</param>
        /// <returns>True, если ошибки нет</returns>
        private bool CheckError(EventType eventType = EventType.Standart)
        {
            // Turns ResultCode into true for 0, or into false with a message in data.Response.
            // Every failing branch except code 126 also closes the port, so callers can return
            // right after a false. eventType changes only the handling of codes 1 and 14.
            switch ((ErrorFP)ResultCode)
            {
                case ErrorFP.NotError:
                    return true;
                // Code 126 is logged with a false flag instead of IsOpenMsgBox, and the port stays
                // open.
                case ErrorFP.MarkNotCheck:
                    data.Response = AppLogs.MessageLog("В реквизите 2007 содержится КМ, который ранее не проверялся в ФН", ELogStatus.Warning, false);
                    return false;
                case ErrorFP.NotCorrectCommand:
                    data.Response = AppLogs.MessageLog(device.Name + ". Некорректный формат или параметр команды.", ELogStatus.Warning, IsOpenMsgBox);
                    Disconnection();
                    return false;
                case ErrorFP.Session24Hours:
                    data.Response = AppLogs.MessageLog(device.Name + ". Смена превысила 24 часа. Требуется снять Z отчёт и повторить операцию.", ELogStatus.Warning, IsOpenMsgBox);
                    Disconnection();
                    return false;
                case ErrorFP.DreamKassAgentNotConnection:
                case ErrorFP.DreamKassAgentNotConnection2:
                    data.Response = AppLogs.MessageLog(device.Name + ". Не возможно установить соединение. Вероятная причина Дримкас Агент не установил соединение с ККТ.", ELogStatus.Warning, IsOpenMsgBox);
                    Disconnection();
                    return false;
                // For a Z report, code 1 means the shift may already be closed. For standard calls
                // the open document is cancelled; for other event types only the messages are
                // logged.
                case ErrorFP.NotUseFuncCurrentStatus:
                    if (eventType == EventType.ReportZ)
                    {
                        data.Response = AppLogs.MessageLog(device.Name + ". Не возможно снять Z отчет. \nВозможно смена уже закрыта.", ELogStatus.Warning, IsOpenMsgBox);
                    }
                    else if (eventType == EventType.Standart)
                    {
                        data.Response = AppLogs.MessageLog(device.Name + ". Не возможно завершить операцию. \nБудет выполнена отмена документа, попробуйте повторить операцию.", ELogStatus.Warning, IsOpenMsgBox);
                        AppLogs.MessageLog($"{device.Name}. Не возможно завершить операцию. Ответ устройства: {ResultCode}", ELogStatus.Warning, false);
                        PiritLib.libCancelDocument();
                    }
                    else
                    {
                        data.Response = AppLogs.MessageLog(device.Name + ". Возникла не предвиденная ошибка. Пожалуйста обратитесь к специалисту.", ELogStatus.Warning, IsOpenMsgBox);
                        AppLogs.MessageLog($"{device.Name}. Возникла не предвиденная ошибка. Ответ устройства: {ResultCode}", ELogStatus.Warning, false);
                    }
                    Disconnection();
                    return false;
                // Code 14 gets a message and a cancel only during cash in or out; for other events
                // data.Response is left unchanged.
                case ErrorFP.MinusResult:
                    if (eventType == EventType.MoneyInOut)
                    {
                        data.Response = AppLogs.MessageLog(device.Name + ". Убедитесь, что наличности в кассе хватает для выплаты и повторите операцию.", ELogStatus.Warning, IsOpenMsgBox);
                        PiritLib.libCancelDocument();
                    }
                    Disconnection();
                    return false;
                // Any unlisted code closes the port and logs the raw value in a separate entry.
                default:
                    Disconnection();
                    data.Response = AppLogs.MessageLog(device.Name + ". Устройство вернуло не опознанную ошибку. Пожалуйста свяжитесь со специалистом!", ELogStatus.Warning, IsOpenMsgBox);
                    AppLogs.MessageLog($"{device.Name}. Возникла не опознанная ошибка. Ответ устройства: {ResultCode}", ELogStatus.Warning, false);
                    return false;
            }
        }
        #region Dispose
        /// <summary>
        /// Makes repeated Dispose calls no-ops.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        public void Dispose()
        {
            // The finalizer is suppressed because disposal has already run.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Освобождение ресурсов по вызову из деструктора (обычно сборщиком мусора).
        /// </summary>
        /// <param name="disposing">Если true - вызов из Dispose.</param>
        protected override void Dispose(bool disposing)
        {
            // Neither branch releases anything; the call only marks the object disposed.
            if (!disposed)
            {
                if (disposing)
                {
                    // освобождаем управляемые ресурсы
                }

                //освобождаем неуправляемые объекты

                disposed = true;
            }
        }

        /// <summary>
        /// Деструктор
        /// </summary>
        ~VikiPrint_v2()
        {
            // Runs Dispose(false) when finalization was not suppressed.
            Dispose(false);
        } 
        #endregion
    }

}
