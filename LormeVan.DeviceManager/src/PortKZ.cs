/*
 * Drives a fiscal printer through a late-bound COM driver object, turning the shared context data
 * into fiscal receipts, service (non-fiscal) receipts, X, Z and front-end reports, cash in/out
 * operations, drawer opening and date/time checks. Public operations that reach the device first
 * call LoadFP to create or reuse the static driver object, then DeviceEnabled to check or open the
 * serial or socket link, then issue driver commands. After each command the driver's ResultCode is
 * stored, and IsCheckError maps it to log messages and recovery steps. Receipt text comes from the
 * context template, whose header, detail and footer rows PrintString and GetStyleText render as
 * free-text lines or barcodes inside whichever document is open. Receipt number, shift number,
 * cash sum and user-facing error text are written back into the context data.
 */
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using System;
using System.Linq;
using System.Text;

namespace LormeVan.DeviceManager
{
    public class PortKZ : FiscalPrintBase
    {
        #region Variables
        /// <summary>
        /// Static, so the ProgID type is resolved once and shared by every instance; LoadFP returns
        /// early only while both this and FPC are set.
        /// </summary>
        static Type FPObject;
        /// <summary>
        /// Late-bound driver object, also static and shared by every instance; each call on it is
        /// resolved at run time, so a wrong member name or argument type fails only when that line
        /// runs, as an exception.
        /// </summary>
        static dynamic FPC;
        /// <summary>
        /// Result of the last driver command, copied after each call and read by IsCheckError and
        /// DeviceEnabled; zero means success.
        /// </summary>
        private int ResultCode;
        /// <summary>
        /// Decides whether NotFiscalRow writes with the service-document command or the
        /// fiscal-document command; Print and ReportFront set it before any row is printed.
        /// </summary>
        private EPrintTypeCode ePrintTypeCode;
        private readonly MethodsFiscalPrint methodsFiscal;
        /// <summary>
        /// Fixed in the constructor: true when the context had no response text at that moment. It
        /// is passed to the logger as the message-box flag for errors shown to the user.
        /// </summary>
        private readonly bool isOpenMsgBox;
        /// <summary>
        /// Document type sent by OpenFiscalInv and checked by IsCheckError on a closed shift. It
        /// starts as Other and only Print changes it, so until Print has run on this instance a
        /// closed shift is reported rather than reopened.
        /// </summary>
        private EReceiptType eReceiptType = EReceiptType.Other;
        #endregion

        #region Constructor

        /// <summary>
        /// Sent to the driver by PrintBarCode as the first byte of the value's decimal text, so
        /// QRCode (4) goes out as the byte of the character '4'.
        /// </summary>
        private enum EBarcodeType
        {
            EAN8 = 1,
            EAN13 = 2,
            Code128 = 3,
            QRCode = 4
        }
        /// <summary>
        /// Identifiers for SetFiscalInvParam, cast to int; ClearData is the default that method
        /// uses when called with no arguments.
        /// </summary>
        private enum EParamType
        {
            Phone = 0,
            Email = 1,
            ClearData = 2,
            IIN_BIN = 3,
            FN = 4,
            DateTime = 5,
            RRN = 6,
            Summ = 7,
            Autonom = 8
        }

        /// <summary>
        /// OpenFiscalInv takes the first digit of the value as the document type: Sale sends '0',
        /// RefundSale '1'. OpenShift (4) matches the '4' that OpenShift() passes directly.
        /// </summary>
        enum EReceiptType
        {
            Sale = 0,
            RefundSale = 1,
            SaleOut = 2,
            RefundSaleOut = 3,
            OpenShift = 4,
            Other = 99,

        }
        /// <summary>
        /// For serial connections (ConnectType 0) the COM setting is reduced to a bare port number:
        /// "COM3" becomes "3", while null or text that does not parse as an integer becomes "1".
        /// DeviceEnabled later passes this value to the driver's Connect.
        /// </summary>
        public PortKZ(IFiscalPrinterContext context) : base(context)
        {
            isOpenMsgBox = String.IsNullOrEmpty(_context.Data?.Response);
            if (_context.Device.ConnectType == 0)
            {
                if(!int.TryParse(_context.Device.COM?.Replace("COM", ""), out int result))
                {
                    _context.Device.COM = "1";
                }
                else
                {
                    _context.Device.COM = result.ToString();
                }
            }
            // Helper built from the context data; Sale and Service call its FillDataRow on every
            // print item before deciding whether the item is printed.
            methodsFiscal = new MethodsFiscalPrint(_context.Data);

        }

        #endregion

        #region Private Methods


        /// <summary>
        /// Подключение к драйверу
        /// </summary>
        /// <returns>true - подключен успешно; false - ошибка подключения</returns>
        private bool LoadFP()
        {
            try
            {
                // Reuses the shared driver object, so later calls, and other instances, create
                // nothing new.
                if (FPObject != null && FPC != null) return true;

                // With false as the second argument, a ProgID that is not registered yields null
                // instead of an exception, which the next check turns into a logged error.
                FPObject = Type.GetTypeFromProgID("AddIn.DrvFR_KZ", false);
                if(FPObject == null)
                {
                    _ = AppLogs.MessageLog("Не найдена компонента драйвера ПОРТ.", ELogStatus.Error, true);
                    return false;
                }

                FPC = Activator.CreateInstance(FPObject);
                if (FPC == null)
                {
                    _ = AppLogs.MessageLog(String.Format(Lang.НеУдаетсяСоздатьОбъектКомпоненты, _context.Device.Name), ELogStatus.Error, true);
                    return false;
                }

                // Init and the SaveLog setting run only when a new object has just been created,
                // not when an existing one is reused.
                FPC.Init();
                FPC.SaveLog = 1;
                return true;

            }
            catch (Exception ex)
            {
                // If an exception is raised after FPObject was set but before FPC was, the early
                // return above does not fire next time, so the whole creation is retried.
                AppLogs.MessageLog("Не предвиденная ошибка. Не удается создать объект компоненты. \nСообщение:" + ex.Message, ELogStatus.Critical, true);
                return false;
            }
        }

        /// Отключение от драйвера
        private void Disconnect()
        {
            // Unless the device is set to unload the driver, the connection and the static object
            // stay alive for the next operation. Clearing both statics makes the next LoadFP build
            // a fresh object and call Init again.
            if (!_context.Device.IsUnloadDriver || FPC == null) return;
            FPC.Disconnect();
            FPObject = null;
            FPC = null;
        }

        /// Проверка соединения с устройством
        private void CheckConnection()
        {
            FPC.CheckConnection();
            // DeviceEnabled reads this code to decide whether a new Connect is needed.
            ResultCode = Convert.ToInt32(FPC.ResultCode);
        }


        /// Запрос о состоянии устройства
        private void DiagnosticInfo()
        {
            // All seven text outputs are discarded; only the result code is kept.
            FPC.DiagnosticInfo(out string _, out string _, out string _, out string _, out string _, out string _, out string _);
            ResultCode = Convert.ToInt32(FPC.ResultCode);
        }


        /// Открытие денежного ящика
        private void OpenCashDrawer(int MSec = 500)
        {
            // The value is passed straight to the driver, and no result code is read afterwards.
            FPC.OpenCashDrawer(MSec);
        }

        /// Функция печати отчета
        private bool PrintReport(char type)
        {
            // Callers pass 'X' or 'Z'. Of the many totals returned, only the receipt number and
            // the cash-related sums are used below.
            FPC.PrintReport(type, out int receiptNumber, out double totalIn, out double totalSales, out double totalRefundIn, out double totalOut, out double totalPurchases, out double totalRefundOut, out double totalCheck, out double dailyRevenue, out double dailyPayment, out double equipRegistration, out double withoutNumerator, out double withoutDenominator);
            ResultCode = Convert.ToInt32(FPC.ResultCode);

            // On failure IsCheckError has already logged and possibly disconnected, and nothing is
            // written to the context.
            if (!IsCheckError()) return false;

            _context.Data.ReceiptNumber = receiptNumber;
            // Cash figure: money in plus sales plus refund-in, minus money out, refund-out and
            // purchases. Example: 1000 + 5000 + 200 − (300 + 100 + 0) gives 5800.
            _context.Data.ReportCashSum = Convert.ToDecimal(totalIn + totalSales + totalRefundIn - (totalOut + totalRefundOut + totalPurchases));
            return true;
        }

        /// Принятие или расход
        /// Принятие или расход
        private bool ParishOrConsumption()
        {
            // A positive SumMoneyInOut is sent as '0', and zero or a negative value as '1', always
            // with the absolute amount. Example: −250 sends '1' with 250.
            char parishOrConsumption = _context.Data.SumMoneyInOut > 0 ? '0' : '1';
            double sum = Convert.ToDouble(Math.Abs(_context.Data.SumMoneyInOut));
            FPC.ParishOrConsumption(parishOrConsumption, sum, out double _, out double _, out double _);
            ResultCode = Convert.ToInt32(FPC.ResultCode);
            return IsCheckError();
        }



        /// Закрыть чек
        private bool CloseFiscalInv()
        {
            // Of the outputs, docNo becomes the receipt number and sessionNumber the shift number;
            // the rest are discarded.
            FPC.CloseFiscalInv(out int paymentsSum, out string docExt, out int sessionNumber, out int operNo, out int docNo);
            ResultCode = Convert.ToInt32(FPC.ResultCode);

            if (!IsCheckError()) return false;

            _context.Data.ReceiptNumber = docNo;
            _context.Data.ShiftNumber = sessionNumber;

            return true;
        }

        /// Печать служебного чека
        /// Строка
        /// Полужирный шрифт
        /// Курсив
        /// Двойная высота
        /// Подчеркивание
        /// Выравнивание (0-без выравнивания,1-по левому краю,2-по центру,3-по правому краю)
        private void NotFiscalRow(string Text, string Bold = "0", string Italic = "0", string DoubleH = "0", string Underline = "0", string Alignment = "0")
        {
            try
            {
                // Each style argument is a one-character string, and only its first byte in the
                // default encoding is passed, so "1" sends the byte of the character '1', not the
                // value 1. An empty string throws on [0], which the catch below logs.
                if (ePrintTypeCode == EPrintTypeCode.Service)
                    FPC.PrintFreeTextInServiceInv(Text, 
                        Encoding.Default.GetBytes(Bold)[0], 
                        Encoding.Default.GetBytes(Italic)[0], 
                        Encoding.Default.GetBytes(DoubleH)[0], 
                        Encoding.Default.GetBytes(Underline)[0], 
                        Encoding.Default.GetBytes(Alignment)[0]);
                else
                    FPC.PrintFreeTextInFiscalInv(Text, 
                        Encoding.Default.GetBytes(Bold)[0], 
                        Encoding.Default.GetBytes(Italic)[0], 
                        Encoding.Default.GetBytes(DoubleH)[0], 
                        Encoding.Default.GetBytes(Underline)[0], 
                        Encoding.Default.GetBytes(Alignment)[0]);
            }
            catch (Exception ex)
            {
                // Errors are only logged; the caller is not told, and printing continues with the
                // next row.
                _ = AppLogs.MessageLog(ex);
            }
        }

        /// <summary>
        /// Opens a shift by setting the operator name from the context user and opening a document
        /// of type '4'. On success it records the document and shift numbers. IsCheckError calls it
        /// when a command fails because the shift is closed and the current receipt type is not
        /// Other.
        /// </summary>
        bool OpenShift()
        {
            FPC.Programming("OperName", 0, _context.Data.User);
            string number = "1";
            int quantity = 1;
            int a_iQuantity = 1;
            int sessionNumber, operNo, docNo;
            sessionNumber = operNo = docNo = 0;
            char documentType = '4';

            FPC.OpenFiscalInv(quantity, number, a_iQuantity, documentType, out sessionNumber, out operNo, out docNo);

            // The result goes through IsCheckError like any other command, with the same logging
            // and recovery rules.
            ResultCode = Convert.ToInt32(FPC.ResultCode);
            if (!IsCheckError())
            {
                return false;
            }

            _context.Data.ReceiptNumber = docNo;
            _context.Data.ShiftNumber = sessionNumber;
            return true;
        }

        /// Открыть фискальный чек
        bool OpenFiscalInv()
        {
            FPC.Programming("OperName", 0, _context.Data.User);
            int iQuantity = 1;
            string number = iQuantity.ToString();
            int a_iQuantity = 1;
            // Takes the first digit of the receipt type's value: Sale (0) gives '0', RefundSale
            // (1) gives '1'.
            char documentType = ((int)eReceiptType).ToString()[0];

            FPC.OpenFiscalInv(iQuantity, number, a_iQuantity, documentType, out int sessionNumber, out int operNo, out int docNo);
            ResultCode = Convert.ToInt32(FPC.ResultCode);

            if (!IsCheckError()) return false;
            _context.Data.ReceiptNumber = docNo;
            _context.Data.ShiftNumber = sessionNumber;
            return true;
        }

        /// Открытие служебного чека
        private bool OpenServiceInv()
        {
            FPC.OpenServiceInv(out int _, out int _);
            ResultCode = Convert.ToInt32(FPC.ResultCode);
            return IsCheckError();
        }

        /// Закрыть не фискальный чек
        private bool CloseServiceInv()
        {
            // The second output, the document number, becomes the receipt number on success.
            FPC.CloseServiceInv(out int _, out int number);
            ResultCode = Convert.ToInt32(FPC.ResultCode);

            if (!IsCheckError()) return false;
            _context.Data.ReceiptNumber = number;
            return true;
        }

        /// Аннулировать чек
        private int CancelFiscalInv()
        {
            // Overwrites ResultCode with the cancel command's own result. IsCheckError reads that
            // code afterwards to choose its message, so the original error code is no longer in
            // the field.
            FPC.CancelFiscalInv(out int _, out int number);
            ResultCode = Convert.ToInt32(FPC.ResultCode);
            return number;
        }

        /// Отрезка чека
        private void CutPaper()
        {
            // The cut is logged under the device name; no result code is read.
            FPC.CutPaper();
            AppLogs.MessageLog(_context.Device.Name + ". Отрезка чека");
        }

        /// Печать штрих кода
        /// 1 = EAN8, 2 = EAN13, 3 = Code128, 4 = QRCode
        /// Штрих код
        /// Размер при необходимости
        private void PrintBarCode(EBarcodeType BarcodeType, string Data, int QRCodeSize = 0)
        {
            // Same byte encoding as the style flags: the enum's decimal text, first byte only.
            byte BarcodeTypeb = Encoding.Default.GetBytes(((int)BarcodeType).ToString())[0];
            FPC.PrintBarCode(BarcodeTypeb, Data, QRCodeSize);
        }


        /// Получить  номер налоговой группы
        private char GetTaxGroup(int code)
        {
            // VAT codes 1, 2 and 3 map to the characters '1', '2' and '3'. Any other code,
            // including 0 or a negative one, also gives '3'.
            switch (code)
            {
                case 1:
                    return '1';
                case 2:
                    return '2';
                case 3:
                    return '3';
                default:
                    return '3';
            }
        }

        /// Регистрация товара в чеке.
        private bool RegisterSale(ReceiptPrintItem printItem)
        {

            string Name = printItem.PrintName;     // Наименование товара
            char TaxGroup = GetTaxGroup(printItem.VatGroupCode);   // Налоговая группа
            double Price = Convert.ToDouble(printItem.PriceOut);  // цена
            double Quantity = Convert.ToDouble(printItem.Quantity);  // Количество
            char DisType = '0';    // 0-скидка, 1-надбавка
            double Discount = 0;    // сумма скидки в % 
            int NumDevice = 1;   // Номер устройства  
            // Marked goods carry their mark value; an item without ItemMark sends an empty code.
            string ProductCode = printItem.ItemMark == null ? String.Empty : printItem.ItemMark.Value;      // код маркируемой продукции
            // An unmarked item sends its line Total as Money; a marked item sends its unit
            // PriceOut. Example: price 500, quantity 3, total 1500 sends 1500 if unmarked and 500
            // if marked.
            double Money = printItem.ItemMark == null ? Convert.ToDouble(printItem.Total) : Convert.ToDouble(printItem.PriceOut);
            int CheckArticleCode = 0;   // Не маркируемый товар
            string NotMarkingProdCode = String.Empty;
            string NotMarkingBarcodeProd = string.Empty;
            int MeasureUnit = 0;   //0-шт,15-кг
            // An extra identifier is filled in only when a mark code exists: the good's barcode,
            // or, when that is blank, the good's ID as text. For unmarked items both stay empty.
            if (!String.IsNullOrEmpty(ProductCode))
            {
                string barcode = printItem.Good.Barcode;
                if (string.IsNullOrWhiteSpace(barcode))
                    NotMarkingProdCode = printItem.Good.ID + ""; //Для немаркированного товара, свой код
                else
                    NotMarkingBarcodeProd = barcode;
            }
            string UNIT = printItem.Good.Property.CodeUnique;

            // The total and register outputs are discarded; success is judged only from
            // ResultCode.
            FPC.RegisterSale(Name, TaxGroup, Price, Quantity, DisType, Discount, NumDevice, ProductCode, Money, CheckArticleCode, NotMarkingProdCode, NotMarkingBarcodeProd, MeasureUnit, UNIT, out int TotalSum, out int RegisterNumber);
            ResultCode = Convert.ToInt32(FPC.ResultCode);
            return IsCheckError();
        }

        /// Закрытие чека
        private bool Total(int payType, double amount)
        {
            // The payment type is first mapped to the driver's payment mode character by PaidMode.
            char paidMode = PaidMode(payType);
            FPC.Total(paidMode, amount, out int _, out double _, out int _);

            ResultCode = Convert.ToInt32(FPC.ResultCode);
            return IsCheckError();
        }


        ///  Подытог
        private bool SubTotal()
        {
            // Runs only when RemainRoundSum is positive; zero or a negative value skips the driver
            // call and counts as success. Sale does not check this method's return value, but a
            // failure is still handled by IsCheckError.
            if (_context.Data.opData.RemainRoundSum <= 0) return true;
            char discOrCharge = '0'; //! Исправлено с "1" на "0" в признаке печати скидок и наценок на подытоге (отображения)
            char typeNotAccount = '0'; //РНМ - 0 НМ - 1, Печатать - 0 НеПечатать - 1
            char typeSubTotal = '4'; //0 - Наличные, 1 - Картой, 2 - Предоплата или Аванс, 3 - Кредит, 4 - Другое; 
            double roundSum = Convert.ToDouble(_context.Data.opData.RemainRoundSum);
            FPC.Subtotal(discOrCharge, typeNotAccount, typeSubTotal, roundSum, out int _, out double _, out double _, out double _, out double _);

            ResultCode = Convert.ToInt32(FPC.ResultCode);
            return IsCheckError();
        }
        #endregion

        #region Public Methods definition
        /// Открытие денежного ящика
        public override void OpenDrawer()
        {
            // A failed connection returns silently here, because DeviceEnabled has already logged
            // it and set the response text.
            if (!LoadFP()) return;
            if (DeviceEnabled() != 0) return;
            OpenCashDrawer();
            Disconnect();
        }
        /// Проверка даты и времени
        public override bool CheckDateTime()
        {
            try
            {
                // A missing driver or an unreachable device returns true, so the check counts as
                // passed when it cannot be made.
                if (!LoadFP()) return true;
                if (DeviceEnabled() != 0) return true;

                FPC.GetDateTime(out string dateTimeString);
                // The driver string is split on a space into a date part and a time part, each
                // parsed separately with the current culture. The time parse carries its own date,
                // so only TimeOfDay is used from it below.
                DateTime dFP = Convert.ToDateTime(dateTimeString.Split(' ')[0]);
                DateTime tFP = Convert.ToDateTime(dateTimeString.Split(' ')[1]);


                RememberFiscalDateTime(dFP, tFP);

                bool result = true;

                // Dates are compared by day only: any day other than today's fails.
                if (dFP < DateTime.Now.Date || dFP > DateTime.Now.Date)
                {
                    result = false;
                    AppLogs.MessageLog($"Дата {dFP} на кассе отличается от даты {DateTime.Now} на компьютере", ELogStatus.Error);
                }
                // Whole-minute gap between the two clock times, ignoring the date, rounded to the
                // nearest integer by Convert.ToInt32. Example: 10:00:00 against 10:04:40 is 4.67
                // minutes, which becomes 5.
                int minutes = Convert.ToInt32(Math.Abs((tFP.TimeOfDay - DateTime.Now.TimeOfDay).TotalMinutes));
                // The limit comes from the ValidTimeDifference setting; a gap equal to it already
                // fails.
                if (minutes >= CurrentSettings_v2.ToSetting("ValidTimeDifference", null))
                {
                    result = false;
                    AppLogs.MessageLog($"Время {tFP.TimeOfDay} на кассе отличается от времени {DateTime.Now.TimeOfDay} на компьютере более чем на {CurrentSettings_v2.CheckDateTimeFP} минут", ELogStatus.Error);
                }

                // The response text is set every time the check completes, whether or not it
                // passed.
                _context.Data.Response = String.Format(Lang.ИмеетсяРазницаВДатеВремениМеждуКассойИКомпьютером, _context.Device.Name);
                return result;
            }
            catch (Exception ex)
            {
                // A parse failure or driver exception fails the check and is logged without a
                // message box.
                AppLogs.MessageLog(ex, "Метод [PortKZ.CheckDateTime]", ELogStatus.Error, false, false);
                return false;
            }
        }

        /// Установка даты и времени
        public override bool ChangeDateTime()
        {
            // Unlike CheckDateTime, a missing driver returns false here, while a failed connection
            // returns true.
            if (!LoadFP()) return false;
            if (DeviceEnabled() != 0) return true;

            string dt = DateTime.Now.ToString("dd-MM-yy HH:mm:ss");
            FPC.SetDateTime(dt);
            ResultCode = Convert.ToInt32(FPC.ResultCode);
            // The result is handled here rather than through IsCheckError, so no cancel or
            // reconnect is attempted. The two failure branches set the same user text and differ
            // only in the log line.
            switch ((ErrorFP)ResultCode)
            {
                case ErrorFP.NotError:
                    _ = AppLogs.MessageLog(String.Format(Lang.ВыполненоАвтоматическоеВыравниваниеДатыВремениВКассе, _context.Device.Name), ELogStatus.Information);
                    return true;
                case ErrorFP.FP_BAD_PARAM_1:
                    _context.Data.Response = String.Format(Lang.ИмеетсяРазницаВДатеВремениМеждуКассойИКомпьютеромНеУдалосьВыполнитьАвтоматическоеВыравнивание, _context.Device.Name);
                    _ = AppLogs.MessageLog($"{_context.Device.Name}. Возникла ошибка [{ResultCode}] при выравнивании даты. Вероятно имеются чеки с датой позже устанавливаемой даты [{dt}]", ELogStatus.Error);
                    break;
                default:
                    _context.Data.Response = String.Format(Lang.ИмеетсяРазницаВДатеВремениМеждуКассойИКомпьютеромНеУдалосьВыполнитьАвтоматическоеВыравнивание, _context.Device.Name);
                    _ = AppLogs.MessageLog(_context.Device.Name + ". Возникла ошибка при выравнивании даты. Ответ устройства: " + ResultCode, ELogStatus.Error);
                    break;
            }

            return false;
        }

        /// <summary>
        /// Dispatches to the three report kinds; any other type returns false without touching the
        /// device.
        /// </summary>
        public override bool PrintReport(LormeVan.DeviceManager.EReceiptType receiptType)
        {
            switch (receiptType)
            {
                case LormeVan.DeviceManager.EReceiptType.ReportX: return ReportX();
                case LormeVan.DeviceManager.EReceiptType.ReportZ: return ReportZ();
                case LormeVan.DeviceManager.EReceiptType.ReportFront: return ReportFront();
                default: return false;
            }
        }
        private bool ReportFront()
        {
            try
            {
                // Set before anything is printed, so each row goes through the service-document
                // command.
                ePrintTypeCode = EPrintTypeCode.Service;
                if (!LoadFP()) return false; 
                if (DeviceEnabled() != 0) return false;
                if (!OpenServiceInv()) return false;
                // One unstyled row per line of the front-end report text. A row that fails is only
                // logged, so the document is still closed.
                foreach (var itemRows in _context.Data.ReportFrontText)
                {
                    NotFiscalRow(itemRows, "0", "0", "0", "0", "0");
                }
                if (!CloseServiceInv()) return false;
                _ = AppLogs.MessageLog(String.Format(Lang.ВыполненаПечатьОтчётаИзФронта, _context.Device.Name, _context.Data.ReportFrontName));
                return true;
            }
            catch (Exception ex)
            {
                _ = AppLogs.MessageLog(ex, String.Format(Lang.НеУдалосьВыполнитьПечатьОтчётаИзФронта, _context.Device.Name, _context.Data.ReportFrontName));
                return false;
            }
        }

        private bool ReportX()
        {
            if (!LoadFP()) return false;
            if (DeviceEnabled() != 0) return false;
            // The driver connection is released on both the failure and the success path.
            if (!PrintReport('X'))
            {
                Disconnect();
                return false;
            }

            Disconnect();

            AppLogs.Info(Lang.XОтчетСнятУспешно, _context.Device.Name);
            return true;
        }

        private bool ReportZ()
        {
            return ReportZ(false);
        }

        /// <summary>
        /// The isAuto variant is used by IsCheckError after a shift has run past 24 hours. In that
        /// case a Receipt is built from the object ID, the cash sum and the device name, and its
        /// ReportZ is called with the receipt number; PrintReport('Z') has just filled both values.
        /// </summary>
        private bool ReportZ(bool isAuto)
        {
            if (!LoadFP()) return false;
            if (DeviceEnabled() != 0) return false;
            if (!PrintReport('Z'))
            {
                Disconnect();
                return false;
            }
            if(isAuto)
            {
                new Receipt(_context.Data.opData?.Object?.ID, _context.Data.ReportCashSum, _context.Device.Name).ReportZ(_context.Data.ReceiptNumber);
            }
            Disconnect();
            AppLogs.Info(Lang.ZОтчетСнятУспешно, _context.Device.Name);
            return true;
        }

        /// <summary>
        /// Driver result codes that IsCheckError and ChangeDateTime recognise; any other value
        /// falls into their default branches.
        /// </summary>
        private enum ErrorFP
        {
            NotError = 0,
            CommandError = 100001,
            PortUsed = -3,
            NotPossible = 111003,
            NotCashInFP = 111017,
            DocSumZero = 111050,
            NotPaper = 112006,
            NotValidIdentityNumber = -3809,
            Session24Hours=111024,
            SessionOpen = 110108,
            SessionClose = 110109,
            FiscalReceiptOpen = 111015,
            FiscalReceiptOpen2 = 111047,
            ReceiptRefundOpen = -3821,
            ServiceReceiptOpen = 111046,
            NotRegister = 110209,
            Error110969 = 110969,
            FP_BAD_PARAM_1 = 112201,
            GoodNotFind = 111004,
            NoLicenseDriver=100050,
            Critical = 666

        }

        /// <summary>
        /// Wraps text into rows of at most LengthString characters. Example: 70 characters at 32
        /// gives ceil(70/32) = 3 rows of 32, 32 and 6. Empty text gives a count of 0, so nothing is
        /// printed.
        /// </summary>
        private void LargeName(string Text, string Bold = "0", string Italic = "0", string DoubleH = "0", string Underline = "0", string Alignment = "0", int LengthString = 32)
        {
            int count = Convert.ToInt32(Math.Ceiling(Text.Length / Convert.ToDouble(LengthString)));
            if (count == 1)
            {
                NotFiscalRow(Text, Bold, Italic, DoubleH, Underline, Alignment);
                return;
            }
            int index = 0;
            for (int i = 0; i < count; i++)
            {
                NotFiscalRow(Text.Substring(index, Math.Min(LengthString, Text.Length - index)), Bold, Italic, DoubleH, Underline, Alignment);
                
                index += LengthString;
            }
        }

        /// Печать чека
        /// Service / Fiscal
        /// Service / Fiscal
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            // ePrintTypeCode is stored only after the device is connected, and it is read by every
            // NotFiscalRow call that follows.
            if (!LoadFP()) return false;
            if (DeviceEnabled() != 0) return false; 
            this.ePrintTypeCode = ePrintTypeCode;
            if (ePrintTypeCode == EPrintTypeCode.Service)
            {
                return Service();                
            }
            else
            {
                // A Purchase prints as a sale; any other operation type is printed as a refund,
                // with refund parameters set first.
                if (_context.Data.opData.OperType == ECodeOperationType.Purchase)
                {
                    eReceiptType = EReceiptType.Sale;
                    return Sale();
                }
                else
                {
                    eReceiptType = EReceiptType.RefundSale;
                    SetParamForRefund();
                    return Sale();
                }
            }
        }

        /// <summary>
        /// Reads the register number through the driver's Programming call. When that number is
        /// blank, no refund parameters are set. Otherwise it sets the original receipt's number,
        /// its date and time formatted with hyphens in the time part, its total, the register
        /// number as RRN, and the Autonom flag "1".
        /// </summary>
        private void SetParamForRefund()
        {
            if (_context.Data.opData.OperType == ECodeOperationType.Purchase)
            {
                return;
            }
            string number = string.Empty;
            FPC.Programming("REGnumber", "", ref number);
            if (string.IsNullOrWhiteSpace(number)) return;
            SetFiscalInvParam(EParamType.FN, _context.Data.opData.ReceiptRefund.Number);
            SetFiscalInvParam(EParamType.DateTime, _context.Data.opData.ReceiptRefund.DateTime.ToString("dd-MM-yy HH-mm-ss"));
            SetFiscalInvParam(EParamType.Summ, _context.Data.opData.ReceiptRefund.TotalSum.ToString());
            SetFiscalInvParam(EParamType.RRN, number);
            SetFiscalInvParam(EParamType.Autonom, "1");
        }

        #endregion

        #region  Private Methods definition


        /// <summary>
        /// With no arguments it sends ClearData with empty text.
        /// </summary>
        private void SetFiscalInvParam(EParamType type = EParamType.ClearData, string text = "")
        {
            FPC.SetFiscalInvParam((int)(type), text);
        }

        /// Печать фискального чека
        private bool Sale()
        {
            SetFiscalInvParam();
            if (!OpenFiscalInv()) return false;

            PrintString(EPartTemplate.Header);


            // Sum of items marked not to print. They are never registered, so this amount is taken
            // off the payments to keep them in line with the registered total.
            decimal totalNotPrint = decimal.Zero;

            #region   Корзина
            if (_context.Data.opData.PrintItems.Count > 0)
            {
                foreach (var printItem in _context.Data.GetReceiptPrintItems(true))
                {

                    // FillDataRow runs on every item before IsNotPrint is read.
                    methodsFiscal.FillDataRow(printItem, _context.Data);

                    if (printItem.IsNotPrint)
                    {
                        totalNotPrint += printItem.Total;
                        continue;
                    }

                    if (!RegisterSale(printItem))
                    {
                        AppLogs.MessageLog($"{_context.Device.Name}. Ошибка добавления позиции [{printItem.PrintName}] в чек.", ELogStatus.Error);
                        return false;
                    }

                    // Detail rows are printed as free text in the fiscal document, right after
                    // their item is registered.
                    PrintString(EPartTemplate.Details, printItem);
                }
            }
            #endregion

            SubTotal();

            #region   Опалата
            foreach (var payment in _context.Data.opData.Payments)
            {
                // Payments of type 3 are always sent to Total before all other types. The
                // totalNotPrint is taken off the amounts in that order, each giving up at most its
                // own sum. Example: PaySum 1000 with 150 of hidden items sends 850.
                if (payment.PayType == 3 && payment.PaySum != decimal.Zero && !Total(payment.PayType, Convert.ToDouble(TakeNotPrint(payment.PaySum, ref totalNotPrint))))
                    return false;
            }

            // Second pass: every non-zero payment of another type, in list order, with whatever is
            // left of totalNotPrint deducted.
            foreach (var payment in _context.Data.opData.Payments)
            {
                if (payment.PayType != 3 && payment.PaySum != decimal.Zero && !Total(payment.PayType, Convert.ToDouble(TakeNotPrint(payment.PaySum, ref totalNotPrint))))
                    return false;
            }
            #endregion

            PrintString(EPartTemplate.Footer);

            if (!CloseFiscalInv()) return false;

            AppLogs.Info(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber);
            return true;
        }

        /// <summary>
        /// Deducts as much of notPrint as this payment can cover and returns the rest. Example:
        /// with notPrint 300 and payments 200 then 500, the first sends 0 and leaves 100, the
        /// second sends 400.
        /// </summary>
        private static decimal TakeNotPrint(decimal paySum, ref decimal notPrint)
        {
            decimal part = Math.Min(paySum, notPrint);
            notPrint -= part;
            return paySum - part;
        }

        /// <summary>
        /// Same template flow as Sale, but inside a service document, with no item registration,
        /// subtotal or payments.
        /// </summary>
        private bool Service()
        {
            if (!OpenServiceInv()) return false;

            PrintString(EPartTemplate.Header);

            decimal totalNotPrint = decimal.Zero;

            if (_context.Data.opData.PrintItems.Count > 0)
            {
                foreach (var printItem in _context.Data.GetReceiptPrintItems(true))
                {
                    methodsFiscal.FillDataRow(printItem, _context.Data);

                    if (printItem.IsNotPrint)
                    {
                        totalNotPrint += printItem.Total;
                        continue;
                    }
                    PrintString(EPartTemplate.Details, printItem);
                }
            }

            PrintString(EPartTemplate.Footer);

            if (!CloseServiceInv()) return false;

            AppLogs.Info($"{_context.Device.Name}. Служебный чек №{_context.Data.ReceiptNumber} распечатан успешно. Документ закрыт.");
            return true;
        }

        /// <summary>
        /// Returns true only for NotError. Every other code logs, may try a recovery step, then
        /// calls Disconnect and returns false. The one exception is a closed shift that is reopened
        /// successfully, which returns the result of a new OpenFiscalInv and skips the disconnect.
        /// </summary>
        private bool IsCheckError()
        {
            switch ((ErrorFP)ResultCode)
            {
                case ErrorFP.NotError: return true;
                case ErrorFP.CommandError:
                    _context.Data.Response = AppLogs.MessageLog(String.Format(Lang.НетСвязиСФискальнымРегистратором, _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                    return false;
                // A service document is still open: it is closed, which runs IsCheckError again on
                // the close result, and the user is asked to repeat the operation.
                case ErrorFP.ServiceReceiptOpen:
                    _ = AppLogs.MessageLog($"{_context.Device.Name}. Есть открытый служебный чек, будет предпринята попытка его закрытия.", ELogStatus.Error);
                    if (!CloseServiceInv()) _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Ошибка аннулирования ранее открытого документа: {ResultCode}", ELogStatus.Error, isOpenMsgBox);
                    else _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Была выполнена отмена ранее открытого документа, повторите операцию.", ELogStatus.Error, isOpenMsgBox);
                    break;
                // A fiscal document is still open: it is cancelled, and the message is chosen from
                // the cancel's result code.
                case ErrorFP.FiscalReceiptOpen:
                case ErrorFP.FiscalReceiptOpen2:
                    _ = AppLogs.MessageLog($"{_context.Device.Name}. Есть открытый чек, будет предпринята попытка аннулирования.", ELogStatus.Error);
                    _ = CancelFiscalInv();
                    if (ResultCode != 0) _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Ошибка аннулирования ранее открытого документа: {ResultCode}", ELogStatus.Error, isOpenMsgBox);
                    else _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Была выполнена отмена ранее открытого документа, повторите операцию.", ELogStatus.Error, isOpenMsgBox);
                    break;
                case ErrorFP.NotCashInFP:
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Недостаточно наличных для выплаты.", ELogStatus.Error, isOpenMsgBox);
                    break;
                case ErrorFP.NotPaper:
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Отсутствует бумага.", ELogStatus.Error, isOpenMsgBox);
                    break;
                // Shift closed. While no fiscal receipt type is set, this is only reported.
                // Otherwise the shift is opened and the fiscal receipt opened again, and that
                // result is returned, so the OpenFiscalInv caller carries on as if the first open
                // had succeeded.
                case ErrorFP.SessionClose:
                    if (eReceiptType == EReceiptType.Other)
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Смена уже закрыта. Повторное закрытие невозможно.", isCloseMsgBox: isOpenMsgBox);
                    else
                    {
                        _ = AppLogs.MessageLog($"{_context.Device.Name}. Смена закрыта. Будет выполнено открытие смены", isCloseMsgBox: false);                        
                        if (!OpenShift()) _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Не удалось открыть смену.", ELogStatus.Error, isOpenMsgBox);
                        else
                        {
                            _ = AppLogs.MessageLog(_context.Device.Name + ". Выполнено открытие смены.", isCloseMsgBox: false);
                            return OpenFiscalInv();
                        }
                    }
                    break;
                // Shift older than 24 hours: ReportZ(true) connects, prints and records the
                // Z-report, then disconnects. The response text asking to repeat the operation is
                // set only when this succeeds.
                case ErrorFP.Session24Hours:
                    _ = AppLogs.MessageLog(String.Format(Lang.СменаПревысила24ЧасаБудетПредпринятаПопыткаСнятияZОтчета, _context.Device.Name), ELogStatus.Error);
                    if(ReportZ(true)) _context.Data.Response = String.Format(Lang.СменаПревысила24ЧасаБылоВыполненоСнятиеZОтчетаПовторитеОперацию, _context.Device.Name);
                    break;
                // The response is set before the document is cancelled, so the later cancel does
                // not change the message.
                case ErrorFP.DocSumZero:
                    _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Чек отменен. Сумма документа должна быть больше нуля.", ELogStatus.Error, isOpenMsgBox);
                    _ = CancelFiscalInv();
                    break;
                case ErrorFP.NoLicenseDriver:
                    _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Чек отменен. Драйвер не лицензирован. Без лицензии сумма не может быть больше 100!", ELogStatus.Error, isOpenMsgBox);
                    _ = CancelFiscalInv();
                    break;
                // Unknown codes give a generic message for the user plus a log line with the raw
                // code, then any open fiscal document is cancelled.
                default:
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Возникла не опознанная ошибка. Пожалуйста обратитесь к специалисту.", ELogStatus.Error, isOpenMsgBox);
                    _ = AppLogs.MessageLog($"{_context.Device.Name}. Возникла не опознанная ошибка. Ответ устройства: {ResultCode}", ELogStatus.Error);
                    _ = CancelFiscalInv();
                    break;

            }
            // Acts only when the device is set to unload the driver; otherwise the connection
            // stays up.
            Disconnect();
            return false;
        }


        /// <summary>
        /// Returns 0 when the device answers. If CheckConnection already succeeds, no new
        /// connection is made. Otherwise ConnectType 0 connects by serial port using the number set
        /// in the constructor and the baud rate, and ConnectType 1 connects by socket. For other
        /// ConnectType values no connect call is made and the current driver result is read again.
        /// </summary>
        private int DeviceEnabled(bool Enabled = true)
        {
            CheckConnection();
            if (ResultCode == 0)
                return ResultCode;

            if (_context.Device.ConnectType == 0)
            {
                FPC.Connect(_context.Device.COM, _context.Device.BaudRate);
            }
            else if (_context.Device.ConnectType == 1)
            {
                // Address is expected as host:port; an Address without ':' throws on ip[1].
                string[] ip = _context.Device.Address.Split(':');
                FPC.ConnectToSocket(ip[0], Convert.ToInt32(ip[1]));
            }
            ResultCode = Convert.ToInt32(FPC.ResultCode);
            switch (ResultCode)
            {
                case 0:
                    return ResultCode;
                // 100001 is the CommandError code and gets the same no-link message as in
                // IsCheckError.
                case 100001:
                    _context.Data.Response = AppLogs.MessageLog(String.Format(Lang.НетСвязиСФискальнымРегистратором, _context.Device.Name), ELogStatus.Error, isOpenMsgBox);
                    Disconnect();
                    return ResultCode;
                default:
                    _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Устройство вернуло не опознанную ошибку. Пожалуйста свяжитесь со специалистом!", ELogStatus.Error, isOpenMsgBox);
                    _ = AppLogs.MessageLog(_context.Device.Name + ". Возникла не опознанная ошибка. Ответ устройства: " + ResultCode, ELogStatus.Error);
                    Disconnect();
                    return ResultCode;
            }

        }

        /// Внесение/выплата
        public override bool MoneyInOut()
        {

            if (!LoadFP()) return false;
            if (DeviceEnabled() != 0) return false;
            // The sign of SumMoneyInOut chooses cash in or payout inside ParishOrConsumption.
            if (!ParishOrConsumption())
            {
                Disconnect();
                return false;
            }
            // The success message uses isOpenMsgBox as its message-box flag, and the driver is
            // then released as on the failure path.
            AppLogs.MessageLog($"{_context.Device.Name}. Операция внесения/выплата на сумму {_context.Data.SumMoneyInOut:0.00} выполнена успешно.", isCloseMsgBox: isOpenMsgBox);
            Disconnect();
            return true;
        }

        /// <summary>
        /// Renders one template row. Scripts.GetDataRow resolves its text and visual effect for the
        /// context and the optional item. Barcode effects are checked first, in the order EAN13,
        /// EAN8, Code128, QR; a QR size of 0 becomes 6. Otherwise the style flags become "1"
        /// strings. Among the alignments the last matching check wins, so right overrides center
        /// and center overrides left.
        /// </summary>
        private void GetStyleText(TemplateRow templateRow, ReceiptPrintItem printItem = null)
        {
            string TwoHeight = "0";
            string Bold = "0";
            string Italic = "0";
            string Underlined = "0";
            string Position = "0";
            int length = 32;
            string text = Scripts.GetDataRow(templateRow.Line, _context.Data, out VisualEffect effect, printItem);

            if (effect.IsEAN) PrintBarCode(EBarcodeType.EAN13, text, 0);
            else if (effect.IsEAN8) PrintBarCode(EBarcodeType.EAN8, text, 0);
            else if (effect.IsCode128) PrintBarCode(EBarcodeType.Code128, text, 0);
            else if (effect.IsQR) PrintBarCode(EBarcodeType.QRCode, text, effect.QrSize == 0 ? 6 : effect.QrSize);
            else
            {
                if (!effect.IsDefault)
                {
                    if (effect.IsTwoHeight) TwoHeight = "1";
                    if (effect.IsBold) Bold = "1";
                    if (effect.IsItalic) Italic = "1";
                    if (effect.IsUnderline) Underlined = "1";
                    if (effect.IsLeft) Position = "0";
                    if (effect.IsCenter) Position = "2";
                    if (effect.IsRight) Position = "3";
                }
                // The tag is removed from the text and the wrap width is raised from 32 to 48
                // characters.
                if (text.Contains("[LEN:48]")) // специальный тег для така длинных позиций
                {
                    text = text.Replace("[LEN:48]", string.Empty);
                    length = 48;
                }

                // The row text is ignored here. One line is printed per non-zero payment as name
                // and amount with two decimals, or a fixed no-payment line when every payment is
                // zero.
                if (effect.IsPayTypeSum)
                {
                    var sum = decimal.Zero;
                    foreach (var pay in _context.Data.opData.Payments)
                    {
                        if (pay.PaySum == 0) continue;
                        sum += pay.PaySum;
                        NotFiscalRow($"{pay.Name}: {pay.PaySum:0.00}", Bold, Italic, TwoHeight, Underlined, Position);
                    }

                    if (sum == decimal.Zero) NotFiscalRow("БЕЗ ОПЛАТЫ", Bold, Italic, TwoHeight, Underlined, Position);

                    return;
                }

                // Each newline-separated line is wrapped on its own, so the line breaks in the
                // modifier text survive.
                if (effect.IsModifiers)
                {
                    string[] lines = text.Split('\n');

                    foreach (var itemText in lines)
                        LargeName(itemText, Bold, Italic, TwoHeight, Underlined, Position,length);

                    return;

                }

                LargeName(text, Bold, Italic, TwoHeight, Underlined, Position, length);

            }
        }
        /// <summary>
        /// With no template nothing is printed. Templates whose name marks them as a bank slip use
        /// only the first header row: its text is split into non-empty lines, and any line
        /// containing '~' or a character with code 18 or 1 triggers a cut (when IsCut is set)
        /// instead of being printed. Detail and footer calls print nothing for such templates.
        /// </summary>
        private void PrintString(EPartTemplate ePart, ReceiptPrintItem printItem = null)
        {
            if (_context.Template == null) return;

            if (_context.Template.Name.Contains("Слип банка"))
            {
                if (ePart != EPartTemplate.Header) return;
                var data = Scripts.GetDataRow(_context.Template.Header[0].Line, _context.Data, out _);
                string[] strings = data.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var item in strings)
                {
                    if (item.Contains("~S") || item.Contains("~") || item.Any(c => c == 18 || c == 1))
                    {
                        if (_context.Device.IsCut == true)
                            CutPaper();
                    }
                    else
                        NotFiscalRow(item);
                }

                return;
            }

            // For normal templates every row of the chosen section goes through GetStyleText. The
            // item is passed for header and footer too, where callers leave it null.
            switch (ePart)
            {
                case EPartTemplate.Header:
                    {
                        foreach (var template_row in _context.Template.Header.ToArray())                        
                            GetStyleText(template_row, printItem);                        
                    }
                    break;
                case EPartTemplate.Details:
                    {
                        foreach (var template_row in _context.Template.Detail.ToArray())                        
                            GetStyleText(template_row, printItem);
                        
                    }
                    break;
                case EPartTemplate.Footer:
                    {
                        foreach (var template_row in _context.Template.Footer.ToArray())                        
                            GetStyleText(template_row, printItem);
                        
                    }
                    break;
            }
        }

        /// <summary>
        /// Maps a payment type to the driver's payment mode: 1 gives '0', 3 gives '1', 4 and 7 give
        /// '2', 8 gives '3'. Any other type falls back to '0', the same as type 1.
        /// </summary>
        private char PaidMode(int payType)
        {
            switch (payType)
            {
                case 1:
                    return '0';
                case 3:
                    return '1';
                case 4:
                    return '2';
                case 7:
                    return '2';
                case 8:
                    return '3';
                default:
                    return '0';
            }
        }

        /// <summary>
        /// Only the base disposal runs; the static driver object is left as it is.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion
    }
}
