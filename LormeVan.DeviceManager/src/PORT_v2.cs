/*
 * Drives a fiscal cash register through a late-bound COM component. LoadFP creates that component
 * once into static fields, and DeviceEnabled checks the connection and, if it is down, connects
 * over a serial port or a socket. The public operations (sale and refund receipts, X and Z
 * reports, cash in and out, date checks, the drawer, goods export and goods import) then call
 * driver methods in a fixed order. Each wrapper copies the driver's ResultCode into the shared
 * ResultCode field, and the next driver call overwrites it, so a caller must test it right after
 * the step it cares about. A receipt goes through these steps in turn: document parameters, open,
 * header template, positions with their detail lines, payments via Total, footer, close.
 * Disconnect releases the component only when the device is set to unload the driver, so otherwise
 * the component and its connection carry over to later operations and instances.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// One register model on top of FiscalPrintBase. Each instance holds its own template, data and
    /// device settings, but the COM type and component object are static and shared by every
    /// instance in the process.
    /// </summary>
    public class PORT_v2 : FiscalPrintBase
    {
        #region Constructors

        /// <summary>
        /// ККТ ПОРТ из контекста: подключение (COM или адрес IP:Port) берётся из настроек устройства.
        /// </summary>
        public PORT_v2(IFiscalPrinterContext context)
            : this(context.Template, context.Data,
                   new Devices_v2 { Name = context.Device.Name, ConnectType = context.Device.ConnectType, COM = context.Device.COM, BaudRate = context.Device.BaudRate, IPPort = context.Device.Address, IsUnloadDriver = context.Device.IsUnloadDriver },
                   context)
        {
        }

        /// <summary>
        /// Builds an instance with no context; the private constructor hands null to the base
        /// constructor. ImportDataDevices uses this overload with a null template and an empty data
        /// object.
        /// </summary>
        public PORT_v2(LormeVan.DeviceManager.TemplateReceipt Template, Scripts.DataTemplate data, Devices_v2 device) : this(Template, data, device, null)
        {
        }

        /// <summary>
        /// Stores the template, data and device, then reduces a serial port name to its bare
        /// number, which DeviceEnabled later passes to Connect. The device object is changed in
        /// place, so the caller's Devices_v2 sees the new COM value too.
        /// </summary>
        private PORT_v2(TemplateReceipt Template, Scripts.DataTemplate data, Devices_v2 device, IFiscalPrinterContext context) : base(context)
        {
            this.Template = Template;
            this.data = data;
            this.device = device;
            // Only ConnectType 0 is normalised; for IP devices COM is left exactly as given and is
            // never read.
            if (device.ConnectType == 0) // USB или COM соединение
            {

                // Replace is case-sensitive and removes every "COM": "COM5" parses as 5, while
                // "com5", "USB" or an empty string fail to parse and become port "1".
                if (!int.TryParse(device.COM.Replace("COM", ""), out int com))
                {
                    device.COM = "1";
                }
                else
                {
                    // Writing back the parsed int drops leading zeros and surrounding spaces, so
                    // "COM03" is stored as "3".
                    device.COM = com.ToString();
                }
                
            }
            // Sale and RefundSale use this to copy each detail row into data before RegisterSale
            // and the Details template read data.
            methodsFiscal = new MethodsFiscalPrint();
        }

        #endregion

        #region Enums

        /// <summary>
        /// Дополнительные параметры документа
        /// </summary>
        enum EParamType
        {
            /// <summary>
            /// Телефон покупателя
            /// </summary>
            PhoneClient = 0,

            /// <summary>
            /// Email покупателя
            /// </summary>
            EmailClient = 1,

            /// <summary>
            /// Номер чека коррекции, который отменяется
            /// </summary>
            DocNumber = 6,

            #region ФФД 1.2

            /// <summary>
            /// Наименование покупателя\организации
            /// </summary>
            NameClient = 1227,

            /// <summary>
            /// Идентификационный номер покупателя\организации
            /// </summary>
            InnClient = 1228,

            # endregion ФФД 1.2
        }

        /// <summary>
        /// Типы фискальных документов
        /// </summary>
        enum EReceiptType
        {
            /// <summary>
            /// Приход (продажа)
            /// </summary>
            Sale = 0,

            /// <summary>
            /// Возврат прихода (возврат продажи)
            /// </summary>
            RefundSale = 1,

            /// <summary>
            /// Расход (аренда)
            /// </summary>
            SaleOut = 2,

            /// <summary>
            /// Возврат расхода (возврат аренды) 
            /// </summary>
            RefundSaleOut = 3,

            /// <summary>
            /// Открытие смены
            /// </summary>
            OpenShift = 4,

            # region ФФД 1.05

            /// <summary>
            /// Карректирующий приход
            /// </summary>
            EditSale = 10,

            /// <summary>
            /// Зарезервировано
            /// </summary>
            Reserved11 = 11,

            /// <summary>
            /// Карректирующий расход
            /// </summary>
            EditSaleOut = 12,

            /// <summary>
            /// Зарезервировано
            /// </summary>
            Reserved13 = 13,

            #endregion ФФД 1.05
        }

        /// <summary>
        /// PrintBarCode sends the decimal digit of these values as a character byte, so EAN8 goes
        /// to the driver as '1' and QRCode as '4'.
        /// </summary>
        enum EBarcodeType
        {
            /// <summary>
            /// Штрих код EAN8
            /// </summary>
            EAN8 = 1,
            /// <summary>
            /// Штрих код EAN13
            /// </summary>
            EAN13 = 2,
            /// <summary>
            /// Штрих код code128
            /// </summary>
            Code128 = 3,
            /// <summary>
            /// QR код
            /// </summary>
            QRCode = 4
        }

        /// <summary>
        /// Коды ошибок ПОРТ
        /// </summary>
        enum ErrorFP
        {
            /// <summary>
            /// ResultCode values from the driver are cast to this enum in switch statements. Any
            /// int can be cast, so codes not listed here simply fall into the default branches.
            /// </summary>
            NotError = 0,                   // Нет ошибок
            CommandError = 100001,          // Ошибка при работе с буфером команд
            /// <summary>
            /// Negative and positive driver codes share one enum; switches also compare some of
            /// them as plain ints.
            /// </summary>
            PortUsed = -3,                  // Ошибка при работе с портом
            NotPossible = 111003,           // Невозможно провести операцию (недостаточно средств в кассе, например)
            NotCashInFP = 111017,           // Для возврата прихода или расхода денег
            DocSumZero = 111050,            // Сумма документа = 0
            NotPaper = 112006,              // Отсутствует бумага
            NotValidIdentityNumber = -3809, // Введён неверный ИНН покупателя

            #region ФФД 1.05

            /// <summary>
            /// Sale and RefundSale react to Session24Hours by taking an automatic Z report, and to
            /// SessionClose by opening a shift and retrying once.
            /// </summary>
            Session24Hours = 111024,     //  Смена превысила 24 часа
            SessionOpen = 110108,        // Смена открыта (не возможно снова выполнить команду “Открыть смену”).
            SessionClose = 110109,       // Смена закрыта (не возможно выполнить операцию, требующую открытой смены).

            /// <summary>
            /// Sale and RefundSale answer FiscalReceiptOpen with CancelFiscalInv and
            /// ServiceReceiptOpen with CloseServiceInv, then retry once.
            /// </summary>
            FiscalReceiptOpen = 111015,  // Ошибка при попытке печати фискального документа после открытия нефискального.
            ReceiptRefundOpen = -3821,   // Чек возврата открыт (не возможно добавить позицию в чек).
            ServiceReceiptOpen = 111046, // Ошибка при попытке печати не фискального документа после открытия фискального. Например, открыт чек возврата прихода, а потом выделенная команда “Отрезка чека”.

            /// <summary>
            /// ReportX and ReportZ turn this code into a "register not registered" message.
            /// </summary>
            NotRegister = 110209,        // Кассовый аппарат не зарегистрирован (касса в складской таблице отсутствует или зарегистрирована по другому id_address).

            # endregion ФФД 1.05

            ///<summary>
            /// Непонятная ошибка. Вместо 0x6F1F Smartbox208 выдавал код ошибки 110969. При запиче через ПОРТ позиция добаваляеля.
            /// после этого выполнялась команда ЗавершитьПечатьФискальногоДокумента и документ закрывался и выполнялась команда ПродолжитьПечатьФискальногоДокумента
            /// </summary>
            Error110969 = 110969,

            /// <summary>
            /// ChangeDateTime reads this code as a refused date change and logs that receipts dated
            /// later than the new time are the likely cause.
            /// </summary>
            FP_BAD_PARAM_1 = 112201, // Ошибка ПОРТА

            /// <summary>
            /// PrgAndReadArticleFF skips a goods code when the device answers with this value, so
            /// items the device does not know are left out of the import.
            /// </summary>
            GoodNotFind = 111004, // Товар не найден в базе устройства

            Critical = 666
        }

        #endregion

        #region Variables

        /// <summary>
        /// Класс позволяет создавать новые объекты определенного типа или получить доступ к статическим членам этого типа
        /// </summary>
        static Type FPObject;

        /// <summary>
        /// Компонента ПОРТ
        /// </summary>
        static dynamic FPC;

        /// <summary>
        /// Код текущей ошибки
        /// </summary>
        int ResultCode;

        /// <summary>
        /// Структура шаблона
        /// </summary>
        LormeVan.DeviceManager.TemplateReceipt Template;

        /// <summary>
        /// Структура данных
        /// </summary>
        Scripts.DataTemplate data;

        /// <summary>
        /// Команды для печати документов
        /// </summary>
        MethodsFiscalPrint methodsFiscal;

        /// <summary>
        /// Текущее устройство для соединения
        /// </summary>
        Devices_v2 device;

        /// <summary>
        /// Текущая операция согласно документу
        /// </summary>
        private EPrintTypeCode ePrintTypeCode { get; set; }

        /// <summary>
        /// Guards Dispose(bool) so that its body runs at most once per instance.
        /// </summary>
        private bool disposed = false;
        #endregion

        #region Methods

        /// <summary>
        /// Инициализация компоненты
        /// </summary>
        private bool LoadFP()
        {
            // Creates the component on first use: it resolves the COM type by ProgID, creates an
            // instance, calls Init and turns on SaveLog. Each failure is logged and returns false.
            // An exception anywhere in creation or Init is caught and also returns false, so
            // callers only ever see a bool.
            try
            {
                // Both static members must be set for reuse. Once set, any instance returns true
                // here without calling Init again; Disconnect clears both, which forces a fresh
                // create-and-Init next time.
                if (FPObject != null & FPC != null)
                    return true;

                // With false as the second argument, GetTypeFromProgID returns null instead of
                // throwing when the ProgID is not registered, and the next check handles that
                // case.
                FPObject = Type.GetTypeFromProgID("AddIn.PortKKT54FZ", false);

                if (FPObject == null)
                {
                    AppLogs.MessageLog("Не найдена компонента драйвера ПОРТ.", ELogStatus.Error, true);
                    return false;
                }

                // FPC is dynamic, so every later member call on it is bound at run time; a member
                // the component lacks only fails when that call is reached, and it is then caught
                // by the nearest surrounding try.
                FPC = Activator.CreateInstance(FPObject);

                if (FPC == null)
                {
                    AppLogs.MessageLog("Не удается создать объект компоненты.", ELogStatus.Error, true);
                    return false;
                }

                // Init and SaveLog are applied only when the component is first created, not when
                // a cached one is reused.
                FPC.Init();
                FPC.SaveLog = 1;
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog("Не предвиденная ошибка. Не удается создать объект компоненты. \nСообщение:" + ex.Message, ELogStatus.Critical, true);
                return false;
            }
        }

        /// <summary>
        /// Отключиться от ФР
        /// Работает только если в настройках драйвера 
        /// установлено выгружать драйвер после выполнения запроса
        /// </summary>
        private void Disconnect()
        {
            // When IsUnloadDriver is off this returns at once, so the static component and its
            // connection stay alive and the next DeviceEnabled starts from them.
            if (!device.IsUnloadDriver)
                return;

            // After the driver's Disconnect, both static fields are cleared. Because they are
            // shared, every other instance loses the component too, and the next LoadFP anywhere
            // creates and initialises a new one.
            FPC.Disconnect();
            FPObject = null;
            FPC = null;
        }

        /// <summary>
        /// Проверка подключения
        /// </summary>
        private void CheckConnection()
        {
            // DeviceEnabled reads this copy of the driver code; 0 means the device already answers
            // and no Connect call is made.
            FPC.CheckConnection();
            ResultCode = FPC.ResultCode;
        }

        /// <summary>
        /// Получить информацию о ККТ
        /// </summary>
        private void DiagnosticInfo()
        {
            string Info1, Info2, Info3, Info4, Info5, Info6, Info7;

            FPC.DiagnosticInfo(out Info1, out Info2, out Info3, out Info4, out Info5, out Info6, out Info7);

            ResultCode = FPC.ResultCode;
        }

        /// <summary>
        /// Открыть денежный ящик
        /// </summary>
        /// <param name="MSec">Время, на которое подается сигнал срабатывания денежного ящика, мс</param>
        private void OpenCashDrawer(int MSec = 500)
        {
            // MSec defaults to 500 ms. This call does not touch ResultCode, so OpenDrawer learns
            // nothing about its outcome.
            FPC.OpenCashDrawer(MSec);
        }

        /// <summary>
        /// Печать отчетов
        /// </summary>
        /// <param name="Type">Тип отчета</param>
        private object[] PrintReport(byte Type)
        {
            // Only two slots of Args are filled: index 1 with the document number and index 3 with
            // a derived sum. ReportX and ReportZ read exactly these two.
            object[] Args = new object[35];

            int _ResultCode;
            int DocNumber;
            int ShiftNumber;
            double SumInCash;
            double SumOutCash;
            double SumInCard;
            double SumStartCash;
            double SumStartCard;
            double SumReportedCash;
            double SumReportedCard;
            double SumSoldCash;
            double SumSoldCard;
            double SumReturnSold;
            double SumReportedCashReturn;
            double SumReportedCardReturn;
            double SumServiceCashIn;
            double SumServiceCashOut;
            double SumServiceCorrectionIn;
            double SumServiceCorrectionOut;
            double SumReportedServiceCorrectionIn;
            double SumReportedServiceCorrectionOut;
            double SumBuy;
            double SumReturnBuy;

            double BalanceCash;
            double BalanceCard;
            double BalanceCashIn;
            double BalanceCashOut;
            double BalanceCardIn;
            double BalanceCardOut;
            double CashBalance;
            double CardBalance;

            double Reserved1;
            double Reserved2;
            double Reserved3;
            double Reserved4;

            // Type is the character byte 'X' or 'Z' passed in by ReportX or ReportZ. Of the many
            // out values, only DocNumber and the sixteen sums used below are kept.
            FPC.PrintReport(Type, out _ResultCode, out DocNumber, out ShiftNumber, out SumInCash, out SumOutCash, out SumInCard, out SumStartCash, out SumStartCard, out SumReportedCash, out SumReportedCard, out SumSoldCash, out SumSoldCard, out SumReturnSold, out SumReportedCashReturn, out SumReportedCardReturn, out SumServiceCashIn, out SumServiceCashOut, out SumServiceCorrectionIn, out SumServiceCorrectionOut, out SumReportedServiceCorrectionIn, out SumReportedServiceCorrectionOut, out SumBuy, out SumReturnBuy, out BalanceCash, out BalanceCard, out BalanceCashIn, out BalanceCashOut, out BalanceCardIn, out BalanceCardOut, out CashBalance, out CardBalance, out Reserved1, out Reserved2, out Reserved3, out Reserved4);

            Args[1] = DocNumber;
            // Adds eight returned sums (SumInCash through SumSoldCash) and subtracts the next
            // eight (SumSoldCard through SumServiceCorrectionOut). For example, SumInCash 500,
            // SumSoldCash 1200, SumReturnSold 200 and every other value 0 give 500 + 1200 − 200 =
            // 1500, which the report methods store as ReportCashSum.
            Args[3] = SumInCash + SumOutCash + SumInCard + SumStartCash + SumStartCard + SumReportedCash + SumReportedCard + SumSoldCash - (SumSoldCard + SumReturnSold + SumReportedCashReturn + SumReportedCardReturn + SumServiceCashIn + SumServiceCashOut + SumServiceCorrectionIn + SumServiceCorrectionOut);

            // ResultCode is read after Args is filled, so callers must check it before trusting
            // the two slots.
            ResultCode = FPC.ResultCode;

            return Args;
        }

        /// <summary>
        /// Внесение\выплата денег из кассы
        /// </summary>
        /// <returns></returns>
        private object[] ParishOrConsumption()
        {
            // Sends a cash deposit or withdrawal based on data.SumMoneyInOut and leaves the
            // outcome in ResultCode.
            object[] Args = new object[3];

            // A positive amount sends the character '0'; zero or a negative amount sends '1'. The
            // amount itself is always sent as its absolute value, so −250 becomes type '1' with
            // 250, and 0 becomes type '1' with 0.
            byte TypeInOut = data.SumMoneyInOut > 0 ? Encoding.Default.GetBytes("0")[0] : Encoding.Default.GetBytes("1")[0];// 0-Внесение 1-Выплата 
            double Amount = Convert.ToDouble(Math.Abs(data.SumMoneyInOut));

            double DocNumber;
            double ShiftNumber;
            double SumInCash;

            FPC.ParishOrConsumption(
                TypeInOut,
                Amount,
                out DocNumber,
                out ShiftNumber,
                out SumInCash);

            // Only the document number is placed in Args[0]; the outcome of the call is carried by
            // ResultCode.
            Args[0] = DocNumber;

            ResultCode = FPC.ResultCode;

            return Args;
        }

        /// <summary>
        /// Добавление данных открытие устройства для возможности снятия Y отчётов
        /// Данные будут заменены после пробития первого документа\смены
        /// </summary>
        /// <returns></returns>
        private object[] OpenShift()
        {
            // Opens a shift with indicator 1, an empty password and operator 1, plus address,
            // tax-system code, operator name and operator tax number from data. The device's
            // document, shift and model numbers are received but not stored, and the returned
            // array stays empty.
            object[] Args = new object[3];

            int Indicator = 1;
            string AccessPassword = string.Empty;
            int OperatorNumber = 1;
            string SetAddress = data.ClientAddress;
            // GetTaxSystem maps data.TaxSystem to the device's code, which is sent as a decimal
            // string; for example, TaxSystem 3 is sent as "4".
            string SetTaxSystem = GetTaxSystem().ToString();
            string OperatorName = data.User;
            string OperatorINN = data.UserUCode;
            int NumberDocumentDevice;
            int NumberShiftDevice; ;
            int NumberModel;

            FPC.OpenShift(Indicator, AccessPassword, OperatorNumber, SetAddress, SetTaxSystem, OperatorName, OperatorINN, out NumberDocumentDevice, out NumberShiftDevice, out NumberModel);

            ResultCode = FPC.ResultCode;

            return Args;
        }

        /// <summary>
        /// Закрыть чек
        /// </summary>
        /// <returns></returns>
        private object[] CloseFiscalInv()
        {
            // Closes the open fiscal document and writes the device's document and shift numbers
            // into data; Sale and RefundSale use ReceiptNumber in their success messages. Args
            // stays empty.
            object[] Args = new object[5];

            int DocType;
            int DocNumber;
            string MarkingCode;
            int Reserved;
            int ShiftNumber;

            FPC.CloseFiscalInv(out DocType, out DocNumber, out MarkingCode, out Reserved, out ShiftNumber);

            // These values replace the ones OpenFiscalInv stored when the document was opened.
            data.ReceiptNumber = DocNumber;
            data.ShiftNumber = ShiftNumber;

            ResultCode = FPC.ResultCode;

            return Args;
        }

        /// <summary>
        /// Печать свободного текста в чеке
        /// </summary>
        /// <param name="Text">Текст для печати</param>
        /// <param name="Bold">Жирный шрифт</param>
        /// <param name="Italic">Курсивный шрифт</param>
        /// <param name="DoubleH">Двойная высота символа</param>
        /// <param name="Underline">Подчеркнутый шрифт</param>
        /// <param name="Alignment">Выравнивание</param>
        /// <param name="Compress">Компрессия шрифта</param>
        private void NotFiscalRow(string Text, string Bold = "0", string Italic = "0", string DoubleH = "0", string Underline = "0", string Alignment = "0", string Compress = "0")
        {
            // ePrintTypeCode chooses between the service-document and fiscal-document print calls.
            // Sale sets it before printing; RefundSale does not, so refunds use whatever value the
            // property already held.
            if (ePrintTypeCode == EPrintTypeCode.Service)
            {
                // Each formatting flag is sent as the first byte of its string: "1" goes as the
                // character '1', only the first character counts, and an empty flag string makes
                // the indexer throw IndexOutOfRangeException.
                FPC.PrintFreeTextInServiceInv(Text, Encoding.Default.GetBytes(Bold)[0], Encoding.Default.GetBytes(Italic)[0], Encoding.Default.GetBytes(DoubleH)[0], Encoding.Default.GetBytes(Underline)[0], Encoding.Default.GetBytes(Alignment)[0], Encoding.Default.GetBytes(Compress)[0]);
            }
            else
            {
                FPC.PrintFreeTextInFiscalInv(Text, Encoding.Default.GetBytes(Bold)[0], Encoding.Default.GetBytes(Italic)[0], Encoding.Default.GetBytes(DoubleH)[0], Encoding.Default.GetBytes(Underline)[0], Encoding.Default.GetBytes(Alignment)[0], Encoding.Default.GetBytes(Compress)[0]);
            }
        }

        /// <summary>
        /// Открытие фискального чека
        /// </summary>
        /// <param name="ReceiptType"></param>
        private object[] OpenFiscalInv(EReceiptType ReceiptType)
        {
            // Takes the same operator and tax-system arguments as OpenShift plus the receipt type.
            // On return, data.ReceiptNumber and data.ShiftNumber hold the device counters until
            // CloseFiscalInv overwrites them.
            object[] Args = new object[3];

            int Indicator = 1;
            string AccessPassword = string.Empty;
            int OperatorNumber = 1;

            string SetAddress = data.ClientAddress;
            string SetTaxSystem = GetTaxSystem().ToString();
            string OperatorName = data.User;
            string OperatorINN = data.UserUCode;
            int NumberDocumentDevice;
            int NumberShiftDevice; ;
            int NumberModel;

            // The out order here is model, document, shift, which differs from OpenShift's
            // document, shift, model; keep it in this order when editing the call.
            FPC.OpenFiscalInv(Indicator, AccessPassword, OperatorNumber, (int)ReceiptType, SetAddress, SetTaxSystem, OperatorName, OperatorINN, out NumberModel, out NumberDocumentDevice, out NumberShiftDevice);

            ResultCode = FPC.ResultCode;
            data.ReceiptNumber = NumberDocumentDevice;
            data.ShiftNumber = NumberShiftDevice;

            return Args;
        }

        /// <summary>
        /// Открытие служебного чека
        /// </summary>
        private int OpenServiceInv()
        {
            // Opens a non-fiscal document with indicator 0 and returns its device number. Sale and
            // RefundSale ignore that number and test ResultCode instead.
            int Indicator = 0;

            int NumberDocumentDevice;

            FPC.OpenServiceInv(Indicator, out NumberDocumentDevice);

            ResultCode = FPC.ResultCode;

            return NumberDocumentDevice;
        }


        /// <summary>
        /// Closes the open service document and stores its number in data.ReceiptNumber for the
        /// success message. Sale and RefundSale also call it to clear a service document left open
        /// on the device before retrying.
        /// </summary>
        private int CloseServiceInv()
        {
            int Indicator = 0;
            int NumberDocumentDevice = 0;

            FPC.CloseServiceInv(Indicator, out NumberDocumentDevice);

            data.ReceiptNumber = NumberDocumentDevice;

            ResultCode = FPC.ResultCode;

            return NumberDocumentDevice;

        }
        /// <summary>
        /// Установить параметры фискального документа
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="Data"></param>
        private void SetFiscalInvParam(EParamType Type, string Data)
        {
            // Sends the enum's numeric tag with its text and does not update ResultCode.
            // OpenFiscalReceipt checks only the result of OpenFiscalInv, after all parameters have
            // been set.
            FPC.SetFiscalInvParam((int)Type, Data);
        }

        /// <summary>
        /// Аннулировать фискальный документ
        /// </summary>
        /// <returns></returns>
        private int CancelFiscalInv()
        {
            int Indicator;

            // Annuls the open document and returns the driver's indicator. It is called after
            // failures in Sale, RefundSale, CheckError and MoneyInOut; only the FiscalReceiptOpen
            // recovery paths check ResultCode afterwards.
            FPC.CancelFiscalInv(out Indicator);

            ResultCode = FPC.ResultCode;

            return Indicator;
        }

        /// <summary>
        /// Отрезка чека
        /// </summary>
        private void CutPaper()
        {
            // PrintString's bank-slip path calls this when a line carries a cut marker. It logs at
            // Information level and leaves ResultCode unchanged.
            FPC.CutPaper();
            AppLogs.MessageLog("ПОРТ. Отрезка чека", ELogStatus.Information, false);
        }

        /// <summary>
        /// Печать штрих кода или QR кодов
        /// </summary>
        /// <param name="BarcodeType">Тип кода</param>
        /// <param name="Data">Информация для печати в штрих коде или QRкоде</param>
        /// <param name="QRCodeSize">Размер печати QR кода. 0 - значение по умолчанию, 7 -максимальный размер QR кода</param>
        private void PrintBarCode(EBarcodeType BarcodeType, string Data, int QRCodeSize = 0)
        {
            // The type is sent as the character byte of its number, so QRCode (4) goes as '4'.
            // QRCodeSize 0 asks for the device default; PrintString passes 6 for QR codes.
            byte BarType = Encoding.Default.GetBytes(((int)BarcodeType).ToString())[0];

            FPC.PrintBarCode(BarType, Data, QRCodeSize);
        }

        /// <summary>
        /// Регистрация продаж/возврата товара
        /// </summary>
        /// <param name="good">Данные с одной строкой из документа продажи</param>
        private int RegisterSale(DataRow good)
        {
            #region Registration Parameters

            // Name, price and quantity come from data, which methodsFiscal.FillDataRow filled from
            // this same row just before. Only the tax group, the payment-method sign and the
            // marking fields are read from the row directly.
            string Name = data.GoodName; //Название товара
            // Only the first character of VatGroupCode is sent, as its byte. A two-character code
            // loses its second character, and an empty or DBNull value throws in the indexer.
            byte TaxCode = Encoding.Default.GetBytes(good["VatGroupCode"].ToString())[0];
            double Price = Convert.ToDouble(data.PriceOut);
            double Quant = Convert.ToDouble(data.Quantity);
            int DepartmentNumber = 0; // Номер отдела. 0. Свободная продажа. без привязки к отделу
            int QuantPointPosition = 1; // Количество десятичных знаков в дробной части количества
            byte ResetValue = Encoding.Default.GetBytes("0")[0]; // Единица измерения
            double Mark = 0; // Наценка 
            double TaxVal = 0; //Сумма налога в рублях или копейках
            // The value passed in the Discount slot is the line total PriceOut × Quantity, rounded
            // to two places with halves away from zero; 10.005 × 1 gives 10.01.
            double Discount = Convert.ToDouble(Math.Round(data.PriceOut * data.Quantity, 2, MidpointRounding.AwayFromZero));

            #region ФФД 1.05

            #region Параметры товарной позиции

            // Convert.ToInt32 throws on DBNull, so every registered row needs a TypeGoodFPID
            // value.
            int TypeGoodFPID = Convert.ToInt32(good["TypeGoodFPID"]); // Признак способа расчета
            int TypeGoodFnsiId = 0; // Отраслевой реквизит 
            string TypeProperty = string.Empty; // Признак маркированного товара
            string GTIN = string.Empty; // Код маркировки продукции
            string Serial = string.Empty; // Серийный номер продукции
            // An empty PropertyType leaves all marking fields empty. Otherwise the row's code is
            // mapped to the value sent to the device: "5" stays "5", "10" and "1520" become
            // "1520", "3" becomes "2", and any other code clears the field.
            if (!string.IsNullOrEmpty(good["PropertyType"].ToString()))
            {
                TypeProperty = good["PropertyType"].ToString();
                if (TypeProperty == "5")
                {
                    TypeProperty = "5"; //Товар
                    // GTIN is zero-padded to 14 digits, so 4601234567890 becomes "04601234567890".
                    // An empty, DBNull or non-numeric GTIN throws in Convert.ToInt64 and aborts
                    // the receipt.
                    GTIN = string.Format("{0:00000000000000}", Convert.ToInt64(good["GTIN"]));
                    Serial = good["Serial"].ToString();
                }
                else if (TypeProperty == "10" || TypeProperty == "1520")
                {
                    TypeProperty = "1520"; //Меховой товар
                    GTIN = string.Format("{0:00000000000000}", Convert.ToInt64(good["GTIN"]));
                    Serial = good["Serial"].ToString();
                }
                else if (TypeProperty == "3")
                {
                    TypeProperty = "2"; //Обувь и товары из нее
                    // For code "3" the serial slot carries the row's Mark column, and GTIN is left
                    // empty.
                    Serial = good["Mark"].ToString();
                }
                else
                {
                    TypeProperty = string.Empty;
                }
            }
            #endregion

            #region Дополнительные данные

            // Customer contact and extra attributes are sent empty for each position.
            // OpenFiscalReceipt sends the customer's phone or email once, at document level.
            string ClientPhone_EMail = string.Empty; // Телефон или электронный адрес покупателя 
            string AdditionalAttribute = string.Empty; // Дополнительный реквизит предмета расчета 
            string Reserved1 = string.Empty; // Зарезервировано
            string Reserved2 = string.Empty; // Зарезервировано
            #endregion

            #endregion ФФД 1.05

            #endregion Registration Parameters

            int OperationError;

            // The operation error is returned to the caller, but Sale and RefundSale check only
            // ResultCode after this call.
            FPC.RegisterSale(Name, TaxCode, Price, Quant, DepartmentNumber, QuantPointPosition, ResetValue, Mark, TaxVal, Discount, TypeGoodFPID, TypeGoodFnsiId, TypeProperty, GTIN, Serial, ClientPhone_EMail, AdditionalAttribute, Reserved1, Reserved2, null, out OperationError);

            ResultCode = FPC.ResultCode;

            return OperationError;
        }

        /// <summary>
        /// Returns the Base64 form of the string's UTF-8 bytes; "Ab" becomes "QWI=". A null
        /// argument throws from GetBytes.
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Возвращает размер списка с позициями товаров и выгружает этот список во внутреннюю память ДТО. 
        /// Загрузка списка товаров из внутренней памяти ДТО по одной позиции. 
        /// Сохранение всех позиций товаров на диск и перевод ДТО в учетный режим.
        /// </summary>
        /// <param name="bsGoods">Таблица товаров</param>
        /// <param name="receiptDetails">Список по которому будет выполняться резервное копирование</param>
        private void PrgAndReadArticleFF(BindingSource bsGoods, out List<ReceiptDetail> receiptDetails)
        {
            // Queries the device for each catalogue code and builds one ReceiptDetail from the
            // device's stored price and quantity, keyed by the row's ID. The out list is created
            // first, so callers get an empty list rather than null when nothing matches.
            receiptDetails = new List<ReceiptDetail>();

            foreach (DataRowView row in bsGoods)
            {
                // Rows whose Code is not a whole number, such as "A12" or "12.5", are skipped,
                // because the driver call takes an integer code.
                if (!(int.TryParse(row["Code"].ToString(), out int intCode)))
                    continue;

                // Every local from here on is passed as an out argument, so its starting value is
                // replaced by the driver. Only Price and Quantity are used afterwards.
                byte TaxSystem = 1; // Режим работы (ФФД 1.05 Номер СНО)
                int DepartmentNumber = 1; // Номер отдела по умолчанию.Если данный параметр содержит 0, то значение будет установлено в 1.
                int HID = 1; // Код группы товара (Код родительской группы)
                byte TypeFlag = 0;

                double Price = 0; // Цена товара
                double Price1 = 0;
                double Quantity = 0; // Количество товара
                double Discount = 0;
                string Barcode1 = row["Barcode"].ToString(); // Штрихкод
                string UnitOfMeasurements = string.Empty; // Торговая единица измерения
                string Name = string.Empty; // Наименования товара
                string Description = string.Empty;
                string Reserved1 = string.Empty;
                string PriceChange = "1"; // Если 0 - цена фиксирована, 1 – цена переменная.
                string Reserved2 = string.Empty;
                string ReservedField = "0"; // Зарезервировано
                string Art = string.Empty; // Артикул, не используется
                int CodeAttribute = 0; // Код характеристики, не используется
                int TypeGood = 0;
                string PropertyTag1260 = string.Empty;
                string PropertyTag1261 = string.Empty;
                string Reserved3 = string.Empty;
                string Reserved4 = string.Empty;

                FPC.PrgAndReadArticleFF(intCode,
                                     out TaxSystem,
                                     out DepartmentNumber,
                                     out HID,
                                     out TypeFlag,
                                     out Price,
                                     out Price1,
                                     out Quantity,
                                     out Discount,
                                     out Barcode1,
                                     out UnitOfMeasurements,
                                     out Name,
                                     out Description,
                                     out Reserved1,
                                     out PriceChange,
                                     out Reserved2,
                                     out ReservedField,
                                     out Art,
                                     out CodeAttribute,
                                     out TypeGood,
                                     out PropertyTag1260,
                                     out PropertyTag1261,
                                     out Reserved3,
                                     out Reserved4);

                // ResultCode is overwritten for each row, so after the loop it holds only the last
                // row's status.
                ResultCode = FPC.ResultCode;

                #region Нет такого товара в базе ФН
                // Only GoodNotFind skips the row. Any other code, including other errors, still
                // adds a detail built from the Price and Quantity the call left behind.
                if (ResultCode == (int)ErrorFP.GoodNotFind)
                    continue;
                #endregion Нет такого товара в базе ФН

                // (int)row["ID"] is an unboxing cast, so the ID column must hold Int32 values. The
                // doubles are converted to decimal: quantity 2.5 at price 30 becomes Quantity 2.5
                // and PriceOut 30.
                ReceiptDetail details = new ReceiptDetail() { GoodID = (int)row["ID"], Quantity = Convert.ToDecimal(Quantity), PriceOut = Convert.ToDecimal(Price) };
                receiptDetails.Add(details);
            }
        }

        /// <summary>
        /// Перезаписать таблицу товаров
        /// </summary>
        /// <param name="exchange">Параметры обмена данными</param>
        /// <param name="dsGlobalData">Глобальные данные справочников из приложения "Сommerce"</param>
        public static bool ImportDataDevices(ExchangeOptions exchange, DataSet dsGlobalData)
        {
            // Reads goods quantities from every configured device of this model and records each
            // device's reading as one purchase document with a matching payment.
            try
            {
                // With PartnerID 0 the import stops with false before any dialog is shown.
                if (exchange.PartnerID == 0)
                {
                    AppLogs.MessageLog("Не указан партнёр для импортирования операций.", ELogStatus.Error, true);
                    return false;
                }

                // If the user declines the confirmation, the method returns true, so a cancelled
                // import is not reported as a failure.
                if (!exchange.SetResponse($"Будет выполнен импорт документов из {exchange.Name}. Желаете продолжить?", 1))
                    return true;

                MethodsOperations methodsOperations = new MethodsOperations(); // Методы для работы с таблицей операций

                BindingSource bsObjects = new BindingSource(dsGlobalData, "Objects");
                BindingSource bsPartners = new BindingSource(dsGlobalData, "Partners");
                BindingSource bsGoods = new BindingSource(dsGlobalData, "Goods");
                // dtGoodProperty is loaded once and reused for every catalogue lookup below.
                DataTable dtGoodProperty = Good_v2.GetAllProperties();

                // Object and partner are resolved once and shared by every device's document.
                var _Object = new Object_v2() { ID = exchange.ObjectID, bsDictionary = bsObjects };
                _Object.Find(string.Empty, exchange.ObjectID);

                var _Partner = new Partner_v2() { ID = exchange.PartnerID };
                _Partner.Find(bsPartners, "");

                // Only devices whose DeviceType equals this model's enum value are visited.
                BindingSource bsDevices = new BindingSource()
                {
                    DataSource = Devices.GetDevices,
                    Filter = string.Format("DeviceType = {0}", (int)EModelDevice.Port)
                };

                // res is reset for each device, so the final return reflects only the last device
                // that was processed.
                bool res = false;

                foreach (DataRowView row in bsDevices)
                {
                    res = false;

                    exchange.SetResponse($"Состояние: соединение с устройством");
                    // FindDevice loads the settings of the row's GUID into a fresh Devices_v2; the
                    // constructor then normalises its port name.
                    Devices_v2 device = new Devices_v2(bsDevices);
                    device.FindDevice(row["GUID"].ToString());

                    // Constructed with null template and empty data, as OpenDrawer does, so that
                    // DeviceEnabled can write Response when the device does not connect.
                    PORT_v2 FRPORT = new PORT_v2(null, new Scripts.DataTemplate(), device);

                    // If the component cannot be created, the whole import ends with false and the
                    // remaining devices are not tried.
                    if (!FRPORT.LoadFP())
                        return false;

                    // DeviceEnabled returns 0 when the device answers. Any other code moves on to
                    // the next device, with res still false and the message written to that
                    // instance's throwaway data object.
                    if (FRPORT.DeviceEnabled(true) != 0)
                        continue;

                    // Таблица с операциями
                    DataTable dtOperations = null;
                    // dtOperations starts as null for each device and is filled through the ref
                    // parameter, so rows from different devices are not mixed.
                    methodsOperations.GetDataTableOperations(ref dtOperations);


                    OperationData operation = new OperationData()
                    {
                        TypeOperation = (int)ECodeOperationType.Purchase, // Поступление
                        Object = _Object,
                        Partner = _Partner
                    };

                    // One document number from MaxDocNumber is used for every row of this device's
                    // document and for its payment.
                    int DocNumber = Operations.MaxDocNumber(exchange.ObjectID, operation.TypeOperation); // Получить маскимальный номер документа по объекту
                    // dtReg's date is part of the duplicate-check key below, so the same reading
                    // taken on another day is not flagged.
                    DateTime dtReg = DateTime.Now; // Дата операции
                    List<ReceiptDetail> receiptDetails;
                    // Выгружает список для резервного копирования
                    FRPORT.PrgAndReadArticleFF(bsGoods, out receiptDetails);

                    // The device is released (when set to unload) right after reading, before any
                    // database work.
                    FRPORT.Disconnect();

                    // If no codes were read, a message is logged and res stays false for this
                    // device.
                    if (receiptDetails.Count == 0)
                    {
                        AppLogs.MessageLog("Нет документов для импорта.", ELogStatus.Information, true);
                    }
                    else
                    {
                        // TotalSum and TotalQuantity cover all details read, including those later
                        // skipped as unknown goods, and TotalSum is also the payment amount
                        // written at the end.
                        decimal TotalSum = 0;
                        decimal TotalQuantity = 0;
                        foreach (var item in receiptDetails)
                        {
                            TotalSum += item.PriceOut * item.Quantity;
                            TotalQuantity += item.Quantity;
                        }
                        // The key combines the date, the position count, the total quantity and
                        // the total sum. For example, 3 positions, quantity 5 and sum 420.50 on
                        // the same day produce the same key as any earlier reading with those
                        // figures, which triggers the question below.
                        string GUID = $"Date:{dtReg.ToShortDateString()}Positions:{receiptDetails.Count}_Quantities{TotalQuantity}_TotalSum{TotalSum}";

                        // When a document with this key exists, the user is asked. Declining skips
                        // this device with res false; confirming logs the decision at Error level
                        // and imports again.
                        if (Operations.GetExistDoc(GUID))
                        {
                            if (!exchange.SetResponse($"Такой документ на сумму: {TotalSum} за эту дату уже возможно импортировался . Желаете его импортировать?", 1))
                            {
                                res = false;
                                continue;
                            }
                            else
                                ApplicationLog.AddRecord(AppLogs.MessageLog($"Пользователь подтвердил импорт документа на сумму: {TotalSum}, который возможно уже импортировался.", ELogStatus.Error, false), ELogStatus.Error, "TeltaRex Commerce");
                        }

                        operation.GUID = GUID;

                        foreach (var item in receiptDetails)
                        {
                            // Товарный справочник
                            Good_v2 _Good = new Good_v2();
                            // Details whose GoodID is not found in bsGoods are skipped without any
                            // other effect.
                            bool Exist = _Good.GetFind(bsGoods, dtGoodProperty, (item.GoodID));
                            // Если возникла ошибка при поиске элемента справочника

                            if (!Exist)
                                continue;

                            // Each detail becomes one operation row with the device's price and
                            // quantity; the catalogue price is kept as PriceOutNotEdit.
                            Operation operation1 = new Operation()
                            {
                                Good = _Good,
                                GroupID = _Good.GroupID,
                                GoodID = _Good.ID,
                                PriceOutNotEdit = _Good.PriceOut,
                                PriceOut = item.PriceOut,
                                Quantity = item.Quantity,
                            };
                            decimal res1 = 0;
                            // Adds a purchase row under the shared document number, object prefix,
                            // partner and date, with a comment naming the source device.
                            methodsOperations.AddRowTableOperations(dtOperations, ref res1, operation1, DocNumber, operation.TypeOperation, operation.Object.ID, operation1.Quantity, operation.Object.DocPrefix, operation.Partner.ID, dtReg, operation1.Good.ID, GetSign.SignDoc(operation.TypeOperation, 0, operation1.TypeID), 0, 0, $"Импортировано из {device.Name}", operation, true, 1);
                        }

                        // If every detail was skipped, nothing is written and res stays false.
                        if (dtOperations.Rows.Count == 0)
                        {
                            AppLogs.MessageLog("Нет документов для импорта.", ELogStatus.Information, true);
                            res = false;
                        }
                        else
                        {
                            exchange.SetResponse("Состояние: импортирование операций в базу");
                            // A failed insert ends the whole method with false, so no payment is
                            // written and later devices are not processed.
                            if (!Operations.NewOperation(dtOperations))
                                return false;

                            // The payment uses the same document number and TotalSum as the
                            // operations just written.
                            Payments.InsertPayment(operation.TypeOperation, operation.Object.DocPrefix, DocNumber, operation.Partner.ID, operation.Object.ID, TotalSum, 1, GetSign.SignPay(operation.TypeOperation));
                            ApplicationLog.AddRecord(AppLogs.MessageLog($"Выполнен импорт документов из {device.Name}", ELogStatus.Information, false), ELogStatus.Information, "TeltaRex Commerce");
                            res = true;
                        }
                    }
                }
                // The final message appears only when the last processed device succeeded.
                if (res)
                    AppLogs.MessageLog($"Выполнен импорт документов из ФР ПОРТ.", ELogStatus.Information, true);
                return res;
            }
            catch (Exception ex)
            {
                // Any exception ends the import with false and is logged with Information status.
                AppLogs.MessageLog(ex, $"Метод [PORT_v2.ImportDataDevices]", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Выгрузить данные со справочника на устройство
        /// </summary>
        /// <param name="bsDictionary">Источник данных с справочника товаров</param>
        /// <param name="bsGoodProperty">Источник данных с характиристикой товара</param>
        /// <param name="IsQuantity">True - Перезаписать список товаров</param>
        private void PrgAndReadArticleP(BindingSource bsDictionary, BindingSource bsGoodProperty, bool IsQuantity = false)
        {
            // For each catalogue row, builds one device goods record and sends it. Rejected items
            // are logged one by one and the loop goes on, so one bad row does not stop the export.
            foreach (DataRowView rowDict in bsDictionary)
            {
                // Commas and dots are removed from the code, so "12.5" is sent as "125", while the
                // unmodified code goes in the article field.
                string Param1 = rowDict["Code"].ToString().Replace(",", "").Replace(".", "");  // Код
                // Only the first character of VatGroupCode is sent, as its byte; an empty value
                // throws and ends the export through ExportGoods' catch.
                byte stHandPos = Encoding.Default.GetBytes(rowDict["VatGroupCode"].ToString())[0]; // СНО
                int stHandPos1 = 1; // // Битовая маска. Если установлены биты 0 и 1 (со значени¤ми 1 и 2), то значение будет противоположным. Т.е. если установлен 0 бит, но будет выполнено то же самое, что и с установленным 1 битом.
                int stHandPos2 = 1; //Группа товаров в базе ФН
                byte stHandPos3 = Convert.ToDouble(rowDict["PriceOut"].ToString()) > 0 ? Encoding.Default.GetBytes("0")[0] : Encoding.Default.GetBytes("1")[0]; // 0 – переменная цена, 1 - фиксированная цена
                double scrName = Convert.ToDouble(rowDict["PriceOut"].ToString()); // Цена
                byte stHandPos5 = Encoding.Default.GetBytes("A")[0]; // Без значения
                double stHandPos6 = 0; // Стартовая цена товара
                string scrKey = rowDict["Barcode"].ToString(); // Штрих-код
                string stHandPos8 = string.Empty;  // Торговая единица измерения
                string scrName1 = string.Empty; // Дополнительное описание
                string scrName2 = string.Empty; // Единица измерения (отображается в кассовом документе)
                // Names longer than 128 characters are cut to the first 128.
                string stHandPos9 = rowDict["PrintName"].ToString().Length > 128 ? rowDict["PrintName"].ToString().Substring(0, 128) : rowDict["PrintName"].ToString(); // Наименование товара (отображается в кассовом документе)
                string stHandPos10 = "1"; // Отображение количества по умолчанию
                string scrName4 = rowDict["Code"].ToString(); // Артикул
                // "1" when the barcode text contains "ww", otherwise "0"; the match is
                // case-sensitive.
                string stHandPos11 = rowDict["Barcode"].ToString().Contains("ww") ? "1" : "0"; // Не ищется в принятом коде

                string TypeGood = "0";  // Признак товаров

                // The shared property source is re-filtered and sorted for each good, so after the
                // export it keeps the last good's filter.
                bsGoodProperty.Filter = string.Format("GoodID = {0}", Convert.ToInt32(rowDict["ID"]));
                bsGoodProperty.Sort = "TypeID";

                foreach (DataRowView row in bsGoodProperty)
                {
                    // (int)row["TypeID"] is an unboxing cast, so TypeID must be stored as Int32.
                    switch (((int)row["TypeID"]))
                    {
                        // Only TypeID 10 counts. Its Value maps like RegisterSale's PropertyType:
                        // "5" stays "5", "10" or "1520" become "1520", "3" becomes "2". Unlike
                        // RegisterSale, any other value leaves TypeGood as it was, and when
                        // several rows match, each recognised value overwrites the one before it.
                        case 10:
                            //Признак товаров
                            if (string.IsNullOrWhiteSpace(row["Value"].ToString()))
                            {
                                break;
                            }
                            string Value = row["Value"].ToString();
                            if (Value == "5")
                            {
                                TypeGood = "5";
                            }
                            else if (Value == "10" || Value == "1520")
                            {
                                TypeGood = "1520";
                            }
                            else if (Value == "3")
                            {
                                TypeGood = "2";
                            }
                            break;
                        default:
                            break;
                    }
                }
                
                #region ФФД 1.05

                // DBNull in TypeGoodFPID throws here, and ExportGoods' catch then returns false
                // for the whole export.
                int stHandPos12 = Convert.ToInt32(rowDict["TypeGoodFPID"]); // Признак способа расчета
                int Param2 = 0;                                             // Отраслевой реквизит (ФФД 1.1)
                // The marking fields are sent empty here; the marking sign travels in TypeGood
                // instead.
                string Param3 = string.Empty;                               // Признак маркированного товара
                string Param4 = string.Empty;                               // Код маркировки товара
                string Param5 = string.Empty;                               // Серийный номер товара
                string Param6 = string.Empty;                               // Телефон или электронный адрес покупателя
                #endregion ФФД 1.05

                FPC.PrgAndReadArticleP(Param1,
                                     stHandPos,
                                     stHandPos1,
                                     stHandPos2,
                                     stHandPos3,
                                     scrName,
                                     stHandPos5,
                                     stHandPos6,
                                     scrKey,
                                     stHandPos8,
                                     scrName1,
                                     scrName2,
                                     stHandPos9,
                                     stHandPos10,
                                     scrName4,
                                     stHandPos11,
                                    TypeGood,
                                    stHandPos12,
                                    Param2,
                                    Param3,
                                    Param4,
                                    Param5,
                                    Param6);

                ResultCode = FPC.ResultCode;

                // Non-zero codes are only logged, at Information level, and ExportGoods still
                // returns true.
                if (ResultCode != 0)
                    AppLogs.MessageLog($"ПОРТ. Загрузка товаров. Код устройства: {ResultCode}. Товар ID:{rowDict["ID"]}, Код:{Param1}", ELogStatus.Information, false);
            }
        }

        /// <summary>
        /// Выполняет закрытие фискального документа с заранее оплаченной суммой
        /// </summary>
        /// <param name="PaidMode">Вид оплаты</param>
        /// <param name="Amount">Сумма оплаты</param>
        /// <returns></returns>
        private object[] Total(int PaidMode, double Amount)
        {
            // Args returns the close state, the change and the operation error, but Sale and
            // RefundSale judge the call only through ResultCode in CheckError.
            object[] Args = new object[3];
             
            /// <summary>
            /// Полный расчет
            /// </summary>
            byte StorChange = 0;

            byte CloseState;

            /// <summary>
            /// Вывод сдачи
            /// </summary>
            double TakeChange;

            /// <summary>
            /// Ошибка команды
            /// </summary>
            int OperationError;

            // StorChange is always 0 here. The amount comes from the payment row, after Sale
            // subtracts DeltaLost where it applies.
            FPC.Total(PaidMode, Amount, StorChange, out CloseState, out TakeChange, out OperationError);

            ResultCode = FPC.ResultCode;

            Args[0] = CloseState;
            Args[1] = TakeChange;
            Args[2] = OperationError;

            return Args;
        }

        /// <summary>
        /// Открыть фискальный документ.
        /// если в чек необходимо добавить телефон или Email покупателя, то допустимо использовать метод соответствующей команды
        /// </summary>
        private void OpenFiscalReceipt(EReceiptType ReceiptType = EReceiptType.Sale)
        {
            // Contact text containing '@' is sent as email (tag 1); any other non-blank text,
            // digits only for instance, is sent as a phone number (tag 0).
            if (!string.IsNullOrWhiteSpace(data.ClientAddress))
            {
                if (data.ClientAddress.Contains("@"))
                    SetFiscalInvParam(EParamType.EmailClient, data.ClientAddress);
                else
                    SetFiscalInvParam(EParamType.PhoneClient, data.ClientAddress);
            }

            // Name and tax number are sent only as a pair: if either is blank, neither is sent.
            // data.Partner itself is dereferenced, so it must not be null.
            if (!string.IsNullOrWhiteSpace(data.Partner.PrintName) && !string.IsNullOrWhiteSpace(data.Partner.IdentityNumber))
            {
                SetFiscalInvParam(EParamType.NameClient, data.Partner.PrintName); // Обязательный параметр
                SetFiscalInvParam(EParamType.InnClient, data.Partner.IdentityNumber);
            }

            // Only refunds send tag 6 with data.ReceiptNumberRefund.
            if (ReceiptType == EReceiptType.RefundSale)
            {
                SetFiscalInvParam(EParamType.DocNumber, data.ReceiptNumberRefund);
            }

            // Every parameter is set before opening, and the ResultCode callers test afterwards
            // comes from OpenFiscalInv alone.
            OpenFiscalInv(ReceiptType);
        }



        /// <summary>
        /// Открытие денежного ящика. Прокол устройства
        /// </summary>
        public override void OpenDrawer()
        {
            // Returns silently if the component cannot be created.
            if (!LoadFP())
                return;

            // data is replaced with a new empty object, so DeviceEnabled has somewhere to write
            // Response; any data given at construction is dropped for this instance.
            data = new Scripts.DataTemplate();
            if (DeviceEnabled() != 0)
                return;

            OpenCashDrawer();
            Disconnect();
        }

        /// <summary>
        /// Проверка даты и времени в кассе
        /// </summary>
        public override bool CheckDateTime()
        {
            try
            {
                // If the component cannot be loaded or the device does not connect, the method
                // returns true, and the check counts as passed.
                if (!LoadFP())
                    return true;

                if (DeviceEnabled() != 0)
                    return true;

                string Date = string.Empty;

                // The device string is split at a space into date and time, each parsed with the
                // current culture. A string without a space throws IndexOutOfRangeException, and
                // the catch returns false.
                FPC.GetDateTime(out Date);

                DateTime Date_Device = Convert.ToDateTime(Date.Split(' ')[0]);
                DateTime Time_Device = Convert.ToDateTime(Date.Split(' ')[1]);

                bool Result = true;
                // Any device date other than today's fails, whether earlier or later.
                if (Date_Device < DateTime.Now.Date || Date_Device > DateTime.Now.Date)
                {
                    Result = false;
                    AppLogs.MessageLog($"Дата {Date_Device} на кассе отличается от даты {DateTime.Now} на компьютере", ELogStatus.Error, false);
                }

                // Only the time of day is compared, as an absolute difference. Device 10:03
                // against computer 10:00 is 3 minutes and passes; 10:05 is exactly 5 and fails.
                // For 23:59 against 00:01 the difference is 1438 minutes, and the date check fails
                // as well.
                double DTMinutes = Math.Abs(Time_Device.TimeOfDay.Subtract(DateTime.Now.TimeOfDay).TotalMinutes);

                if (DTMinutes >= 5)
                {
                    Result = false;
                    AppLogs.MessageLog($"Время {Time_Device.TimeOfDay} на кассе отличается от времени {DateTime.Now.TimeOfDay} на компьютере более чем на 5 минут", ELogStatus.Error, false);
                }

                // Response is written on every path that reaches here, including when Result is
                // true.
                data.Response = "Имеется разница в дате\\времени между кассой и компьютером.";
                return Result;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Метод [PORT_v2.CheckDateTime]", ELogStatus.Error, false, false);
                return false;
            }
        }

        /// <summary>
        /// Смена даты и времени в кассе
        /// </summary>
        public override bool ChangeDateTime()
        {
            // A component that cannot be created returns false. A device that does not connect
            // returns true, with DeviceEnabled's message left in data.Response.
            if (!LoadFP())
                return false;

            if (DeviceEnabled() != 0)
                return true;

            // The format is day-month-two-digit-year and 24-hour time; in .NET custom formats ':'
            // is the culture's time separator, so it is not always a colon.
            string DateTimeNow = DateTime.Now.ToString("dd-MM-yy HH:mm:ss"); // Текущая дата и время по ПК

            FPC.SetDateTime(DateTimeNow);

            ResultCode = FPC.ResultCode;

            // Only NotError returns true; both failure branches set the same user message and
            // differ only in the log text.
            switch ((ErrorFP)ResultCode)
            {
                case ErrorFP.NotError:  // Дата\время выравнены успешно
                    AppLogs.MessageLog("Выполнено автоматическое выравнивание даты\\времени в кассе", ELogStatus.Information, false);
                    return true;
                case ErrorFP.FP_BAD_PARAM_1: //Вероятно имеются чеки с датой позже устанавливаемой даты, операция будет пропущена
                    data.Response = "Имеется разница в дате\\времени между кассой и компьютером. Не удалось выполнить автоматическое выравнивание.";
                    AppLogs.MessageLog($"ПОРТ. Возникла ошибка [{ResultCode}] при выравнивании даты. Вероятно имеются чеки с датой позже устанавливаемой даты [{DateTimeNow}]", ELogStatus.Error, false);
                    return false;
                default:
                    data.Response = "Имеется разница в дате\\времени между кассой и компьютером. Не удалось выполнить автоматическое выравнивание.";
                    AppLogs.MessageLog("ПОРТ. Возникла ошибка при выравнивании даты. Ответ устройства: " + ResultCode.ToString(), ELogStatus.Error, false);
                    return false;
            }
        }

        /// <summary>
        /// Печать X-отчета
        /// </summary>
        public bool ReportX()
        {
            // Records whether Response was empty on entry and passes that as the last MessageLog
            // argument for every message below.
            bool IsResponse = string.IsNullOrEmpty(data.Response);
            if (!LoadFP()) return false;
            if (DeviceEnabled() != 0) return false;

            // The report type is the character byte of "X".
            byte[] _TypeRep = Encoding.Default.GetBytes("X");

            object[] Args = PrintReport(_TypeRep[0]);

            // Disconnect runs before the switch; it does not read the driver code, so ResultCode
            // still holds PrintReport's result.
            Disconnect();

            switch (ResultCode)
            {
                case (int)ErrorFP.NotError:  // Нет ошибок
                    // On success, PrintReport's document number and derived sum are copied into
                    // data.
                    data.ReceiptNumber = Convert.ToInt32(Args[1]);
                    data.ReportCashSum = Convert.ToDecimal(Args[3]);
                    AppLogs.MessageLog("ПОРТ. X отчет снят успешно.", ELogStatus.Information, false);
                    return true;
                case (int)ErrorFP.CommandError:  // Ошибка при работе с буфером команд
                    data.Response = AppLogs.MessageLog("ПОРТ. Не возможно снять X отчет. Нет связи с фискальным регистратором.", ELogStatus.Error, IsResponse);
                    return false;
                case (int)ErrorFP.NotRegister:  // Кассовый аппарат не зарегистрирован (касса в складской таблице отсутствует или зарегистрирована по другому id_address).
                    data.Response = AppLogs.MessageLog("ПОРТ. Касса не зарегистрирована, не возможно снять X отчет", ELogStatus.Error, IsResponse);
                    return false;
                case (int)ErrorFP.NotPaper:  // Отсутствует бумага.
                    data.Response = AppLogs.MessageLog("ПОРТ. Отсутствует бумага, не возможно снять X отчет", ELogStatus.Error, IsResponse);
                    return false;
                default:
                    data.Response = AppLogs.MessageLog("ПОРТ. Возникла ошибка при снятии X отчета.", ELogStatus.Error, IsResponse);
                    AppLogs.MessageLog("ПОРТ. Возникла ошибка при снятии X отчета. Ответ устройства: " + ResultCode.ToString(), ELogStatus.Error, false);
                    return false;
            }
        }

        /// <summary>
        /// Печать Z-отчета
        /// </summary>
        public bool ReportZ(bool IsAuto = false)
        {
            // Same sequence as ReportX with type "Z", plus extra branches for an already closed
            // shift and for code 110969.
            bool IsResponse = string.IsNullOrEmpty(data.Response);
            if (!LoadFP()) return false;
            if (DeviceEnabled() != 0) return false;

            byte[] _TypeRep = Encoding.Default.GetBytes("Z");

            object[] Args = PrintReport(_TypeRep[0]);

            Disconnect();

            switch (ResultCode)
            {
                case (int)ErrorFP.NotError:  // Нет ошибок
                    data.ReceiptNumber = Convert.ToInt32(Args[1]);
                    data.ReportCashSum = Convert.ToDecimal(Args[3]);
                    // With IsAuto, as in the 24-hour recovery of Sale and RefundSale, the report
                    // is also saved through Receipts.InsertReceipt with its number and derived
                    // sum.
                    if (IsAuto)
                        Receipts.InsertReceipt(0, 0, data.ReceiptNumber, 6, data.FiscalPrinterName, data.ReportCashSum, string.Empty);
                    AppLogs.MessageLog("ПОРТ. Z отчет снят успешно.", ELogStatus.Information, false);
                    return true;
                case (int)ErrorFP.CommandError:  // Ошибка при работе с буфером команд
                    data.Response = AppLogs.MessageLog("ПОРТ. Не возможно снять Z отчет. Нет связи с фискальным регистратором.", ELogStatus.Error, IsResponse);
                    return false;
                case (int)ErrorFP.NotRegister:  // Кассовый аппарат не зарегистрирован (касса в складской таблице отсутствует или зарегистрирована по другому id_address).
                    data.Response = AppLogs.MessageLog("ПОРТ. Касса не зарегистрирована, не возможно снять Z отчет.", ELogStatus.Error, IsResponse);
                    return false;
                // 110109 equals ErrorFP.SessionClose. Here it means the shift is already closed,
                // so a second Z report is refused.
                case 110109:  // Смена уже закрыта.
                    data.Response = AppLogs.MessageLog("ПОРТ. Смена уже закрыта. Не возможно снять Z отчет повторно", ELogStatus.Information, IsResponse);
                    return false;
                case (int)ErrorFP.NotPaper:  // Отсутствует бумага.
                    data.Response = AppLogs.MessageLog("ПОРТ. Отсутствует бумага, не возможно снять X отчет", ELogStatus.Error, IsResponse);
                    return false;
                case (int)ErrorFP.Error110969:
                    data.Response = AppLogs.MessageLog("ПОРТ. Возникла ошибка при снятии Z отчета. Если ФР ПОРТ 100Ф, попробуйте выполнить снятиие Z отчёта напрямую в устройстве.", ELogStatus.Error, IsResponse);
                    return false;
                default:
                    data.Response = AppLogs.MessageLog("ПОРТ. Возникла ошибка при снятии Z отчета.", ELogStatus.Error, IsResponse);
                    AppLogs.MessageLog("ПОРТ. Возникла ошибка при снятии Z отчета. Ответ устройства: " + ResultCode.ToString(), ELogStatus.Error, false);
                    return false;
            }
        }

        /// <summary>
        /// Печать длинного наименования
        /// </summary>
        /// <param name="Text">Текст печати</param>
        /// <param name="Bold">Жирный шрифт</param>
        /// <param name="Italic">Курсивный шрифт</param>
        /// <param name="DoubleH">Двойная высота символа</param>
        /// <param name="Underline">Подчеркнутый шрифт</param>
        /// <param name="Alignment">Выравнивание</param>
        /// <param name="Compress">Компрессия шрифта</param>
        private void LargeName(string Text, string Bold = "0", string Italic = "0", string DoubleH = "0", string Underline = "0", string Alignment = "0", string Compress = "0", int LengthString = 32)
        {
            object[] Args = new object[7];
            // The number of rows is the length divided by LengthString, rounded up. 70 characters
            // at 32 give 3 rows of 32, 32 and 6; at 48 they give 2 rows of 48 and 22. An empty
            // text gives 0 rows, so nothing is printed.
            int RowOnText = Convert.ToInt32(Math.Ceiling(Text.Length / Convert.ToDouble(LengthString)));
            if (RowOnText == 1)
            {
                NotFiscalRow(Text, Bold, Italic, DoubleH, Underline, Alignment, Compress);
            }
            else
            {
                int Leng = 0;
                for (int i = 0; i < RowOnText; i++)
                {
                    // Math.Min keeps the last slice within the string.
                    NotFiscalRow(Text.Substring(Leng, Math.Min(LengthString, Text.Length - Leng)), Bold, Italic, DoubleH, Underline, Alignment, Compress);
                    Leng += LengthString;
                }
            }
        }

        /// <summary>
        /// Экспорт прайса на устройство
        /// </summary>
        /// <param name="bsDictionary"></param>
        /// <returns></returns>
        public bool ExportGoods(BindingSource bsDictionary, BindingSource bsGoodProperty)
        {
            // Loads and connects, then pushes every catalogue row. The device is not disconnected
            // here, and rejected items still leave the result true.
            try
            {
                // Устанавливаем параметры и подключаемся к автоматической кассе
                if (!LoadFP()) return false;

                // Проверка связи с автоматической кассой
                if (DeviceEnabled() != 0) return false;

                PrgAndReadArticleP(bsDictionary, bsGoodProperty);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "PORT_v2: ExportGoods", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Печать фискального чека
        /// </summary>
        /// <returns></returns>
        public bool Sale(int TypePrint, bool IsFirstStart = true)
        {
            // IsResponse is captured before any call, from Response as it was on entry.
            bool IsResponse = string.IsNullOrEmpty(data.Response);

            // Передаем значение с основной формы
            ePrintTypeCode = (EPrintTypeCode)TypePrint;

            // Устанавливаем параметры и подключаемся к автоматической кассе
            if (!LoadFP()) return false;

            // Проверка связи с автоматической кассой
            if (DeviceEnabled() != 0) return false;

            // Открытие фискального чека
            if (TypePrint == (int)EPrinterServiceType.Service)
                OpenServiceInv();
            else
                OpenFiscalReceipt();

            // ResultCode comes from OpenServiceInv or OpenFiscalInv. Each recovery branch retries
            // the whole method once, with IsFirstStart false, so a second failure returns false
            // instead of looping.
            switch ((ErrorFP)ResultCode)
            {
                case ErrorFP.NotError:
                    break;

                case ErrorFP.FiscalReceiptOpen: // Ошибка при попытке печати фискального документа после открытия нефискального.
                    AppLogs.MessageLog("ПОРТ. Есть открытый чек, будет предпринята попытка аннулирования.", ELogStatus.Error, false);
                    // An open fiscal document is annulled; if the annulment itself fails, the
                    // method stops without retrying.
                    CancelFiscalInv();
                    if (ResultCode != (int)ErrorFP.NotError)
                    {
                        AppLogs.MessageLog("ПОРТ. Ошибка аннулирования документа: " + ResultCode.ToString(), ELogStatus.Error, false);
                        return false;
                    }
                    if (IsFirstStart)
                    {
                        return Sale(TypePrint, false);
                    }
                    return false;

                case ErrorFP.ServiceReceiptOpen:
                    AppLogs.MessageLog("ПОРТ. Открыт служебный чек. Будет предпринята попытка закрытия ранее открытого чека.", ELogStatus.Error, false);
                    // A service document left open is closed first; the retry happens only if that
                    // close succeeds.
                    CloseServiceInv();
                    if (ResultCode != (int)ErrorFP.NotError)
                    {
                        AppLogs.MessageLog("ПОРТ. Открыт служебный чек. Автоматическое закрытие не возможно.", ELogStatus.Error, false);
                        return false;
                    }
                    if (IsFirstStart)
                    {
                        return Sale(TypePrint, false);
                    }
                    return false;
                case ErrorFP.CommandError:
                    data.Response = AppLogs.MessageLog("ПОРТ. Нет связи с фискальным регистратором.", ELogStatus.Error, IsResponse);
                    // A lost connection is reported and the component is released before
                    // returning.
                    Disconnect();
                    return false;

                case ErrorFP.Session24Hours:
                    AppLogs.MessageLog("ПОРТ. Смена превысила 24 часа. Будет предпринята попытка снятия Z отчета.", ELogStatus.Error, false);
                    // Even when the automatic Z report succeeds, the method returns false and
                    // leaves a message asking the user to repeat the operation.
                    if (!ReportZ(true))
                        return false;
                    data.Response = "ПОРТ. Смена превысила 24 часа, было выполнено снятие Z отчета, повторите операцию.";
                    return false;

                case ErrorFP.SessionClose:
                    AppLogs.MessageLog("ПОРТ. Смена закрыта. Будет выполнено открытие смены", ELogStatus.Information, false);
                    // After a closed shift, OpenShift opens one and the sale is retried once.
                    OpenShift();
                    if (ResultCode != (int)ErrorFP.NotError)
                    {
                        AppLogs.MessageLog("ПОРТ. Ошибка открытия смены: " + ResultCode.ToString(), ELogStatus.Error, false);
                        return false;
                    }
                    if (IsFirstStart)
                    {
                        return Sale(0, false);
                    }
                    return false;
                case ErrorFP.NotPaper:
                    data.Response = AppLogs.MessageLog("ПОРТ. Отсутствует бумага.", ELogStatus.Error, IsResponse);
                    return false;
                default:
                    data.Response = AppLogs.MessageLog("ПОРТ. Устройство вернуло не опознанную ошибку. Пожалуйста свяжитесь со специалистом!", ELogStatus.Error, IsResponse);
                    AppLogs.MessageLog("ПОРТ. Возникла не опознанная ошибка. Ответ устройства: " + ResultCode.ToString(), ELogStatus.Error, false);
                    return false;
            }

            // The header prints after opening, so its lines go into the open document.
            PrintString(EPartTemplate.Header);
            // For fiscal receipts, UTM.SendCheque must succeed before any position is registered;
            // if it fails, the open document is annulled and the device released.
            if (TypePrint == (int)EPrinterServiceType.Fiscal)
                if (!UTM.SendCheque(ref data))
                {
                    CancelFiscalInv();
                    Disconnect();
                    return false;
                }

            // DeltaLost adds up the value of rows flagged NotPrint, so that value can be taken off
            // the first non-zero payment.
            decimal DeltaLost = 0;

            // Регистрация позиций по продаже
            if (data.dsDetails != null)
            {
                // PrintGroups is used as a DataTable filter expression; an empty or null filter
                // returns every row.
                foreach (DataRow goods in data.dsDetails.Tables["Details"].Select(data.PrintGroups))
                {
                    methodsFiscal.FillDataRow(goods, ref data);

                    if (TypePrint == (int)EPrinterServiceType.Fiscal)
                    {
                        // NotPrint is tested as text first, so DBNull and empty values count as
                        // printed. A true flag skips both registration and the Details template
                        // for that row.
                        if (!string.IsNullOrWhiteSpace(goods["NotPrint"].ToString()) && (bool)goods["NotPrint"])
                        {
                            DeltaLost += (Convert.ToDecimal(goods["PriceOut"]) * Convert.ToDecimal(goods["Quantity"]));
                            continue;
                        }

                        RegisterSale(goods);

                        // Any non-zero code after a position annuls the whole document and
                        // releases the device.
                        if (ResultCode != 0)
                        {
                            AppLogs.MessageLog($"ПОРТ. Ошибка добавления позиции [{goods["PrintName"].ToString()}] в чек. Ответ устройства: {ResultCode.ToString()}", ELogStatus.Error, false);
                            data.Response = AppLogs.MessageLog("ПОРТ. Устройство вернуло не опознанную ошибку. Пожалуйста свяжитесь со специалистом!", ELogStatus.Error, IsResponse);
                            CancelFiscalInv();
                            Disconnect();
                            return false;
                        }
                    }

                    // Details lines print after each row, using the data FillDataRow just filled;
                    // for service documents this is the only per-row output.
                    PrintString(EPartTemplate.Details);
                }
            }

            // Закрытие операции
            string Comment = string.Empty;
            if (TypePrint == (int)EPrinterServiceType.Service)
            {
                PrintString(EPartTemplate.Footer);
                // A failed service close is still logged and the method returns true.
                CloseServiceInv();
                switch ((ErrorFP)ResultCode)
                {
                    case ErrorFP.NotError:
                        Comment = $"ПОРТ. Служебный чек №{data.ReceiptNumber.ToString()} распечатан успешно. Документ закрыт.";
                        break;
                    default:
                        Comment = $"ПОРТ. Возникла не опознанная ошибка при закрытии служебного чека. Ответ устройства: {ResultCode}. Операция продолжена.";
                        break;
                }
            }
            else
            {
                // Закрытие операции по типу оплаты ЭЛЕКТРОННЫМИ
                foreach (DataRow item in data.dtPayClientSum.Rows)
                {
                    // Payment rows with ID 3 go first and all others in a second pass, so Total is
                    // called in that order; rows that are empty, DBNull or 0 are skipped.
                    if (Convert.ToInt32(item["ID"]) != 3)
                        continue;

                    if (item["Sum"] == null || item["Sum"] == DBNull.Value || Convert.ToDecimal(item["Sum"]) == 0)
                        continue;

                    // DeltaLost is subtracted once, from the first non-zero payment row. For example, a
                    // hidden position of 2 × 50 = 100 turns a payment of 300 into 200.
                    Total(PaidMode(Convert.ToInt32(item["ID"]), item["Name"].ToString()), Convert.ToDouble((Convert.ToDecimal(item["Sum"])) - DeltaLost));
                    // Cleared after one use, so every later payment is sent in full.
                    DeltaLost = 0;
                    // CheckError annuls the open document for most codes and returns false.
                    if (!CheckError(IsResponse)) return false;
                }

                // Закрытие операции по типу оплаты НАЛИЧНЫМИ
                foreach (DataRow item in data.dtPayClientSum.Rows)
                {
                    if (Convert.ToInt32(item["ID"]) == 3)
                        continue;

                    if (item["Sum"] == null || item["Sum"] == DBNull.Value || Convert.ToDecimal(item["Sum"]) == 0)
                        continue;

                    Total(PaidMode(Convert.ToInt32(item["ID"]), item["Name"].ToString()), Convert.ToDouble((Convert.ToDecimal(item["Sum"])) - DeltaLost));
                    DeltaLost = 0;
                    if (!CheckError(IsResponse)) return false;
                }

                PrintString(EPartTemplate.Footer);
                // The footer is printed before closing so its lines belong to this document.
                CloseFiscalInv();  // Закрыть чек

                switch ((ErrorFP)ResultCode)
                {
                    case ErrorFP.NotError:
                        Comment = $"ПОРТ. Фискальный чек №{data.ReceiptNumber.ToString()} распечатан успешно. Документ закрыт.";
                        break;
                    // A zero-sum document is annulled and the method returns false.
                    case ErrorFP.DocSumZero:
                        data.Response = AppLogs.MessageLog("ПОРТ. Чек отменен. Сумма документа должна быть больше нуля.", ELogStatus.Error, IsResponse);
                        CancelFiscalInv();
                        return false;

                    default:
                        data.Response = AppLogs.MessageLog("ПОРТ. Возникла не опознанная ошибка. Пожалуйста обратитесь к специалисту.", ELogStatus.Error, IsResponse);
                        AppLogs.MessageLog($"ПОРТ. Возникла не опознанная ошибка. Ответ устройства: " + ResultCode.ToString(), ELogStatus.Error, false);
                        CancelFiscalInv();
                        return false;
                }
            }

            AppLogs.MessageLog(Comment, ELogStatus.Information, false);
            return true;
        }

        /// <summary>
        /// Проверка ответа устройства
        /// </summary>
        /// <param name="IsOpenMsgBox">True - Обработать ответ здесь.</param>
        private bool CheckError(bool IsOpenMsgBox = false)
        {
            // Judges ResultCode after a payment or close. NotCashInFP, NotPossible and unknown
            // codes annul the open document, while NotPaper leaves it open; only NotError returns
            // true.
            switch ((ErrorFP)ResultCode)
            {
                case ErrorFP.NotError:
                    return true;

                case ErrorFP.NotCashInFP:
                    data.Response = AppLogs.MessageLog("ПОРТ. Недостаточно наличных для выплаты. Сделайте внесение, после повторите операцию.", ELogStatus.Error, IsOpenMsgBox);
                    CancelFiscalInv();
                    return false;

                case ErrorFP.NotPossible:
                    data.Response = AppLogs.MessageLog("ПОРТ. При комбинированной оплате невозможна выдача сдачи. Укажите точную сумму и повторите операцию.", ELogStatus.Error, IsOpenMsgBox);
                    CancelFiscalInv();
                    return false;

                case ErrorFP.NotPaper:
                    data.Response = AppLogs.MessageLog("ПОРТ. Отсутствует бумага.", ELogStatus.Error, IsOpenMsgBox);
                    return false;

                default:
                    data.Response = AppLogs.MessageLog("ПОРТ. Возникла не опознанная ошибка. Пожалуйста обратитесь к специалисту.", ELogStatus.Error, IsOpenMsgBox);
                    AppLogs.MessageLog($"ПОРТ. Возникла не опознанная ошибка. Ответ устройства: " + ResultCode.ToString(), ELogStatus.Error, false);
                    CancelFiscalInv();
                    return false;
            }
        }

        /// <summary>
        /// Печать фискального чека возврата
        /// </summary>
        /// <returns></returns>
        public bool RefundSale(int TypePrint, bool IsFirstStart = true)
        {
            // Follows Sale for a refund receipt: it opens with the refund type and sends the
            // refunded document number. It does not set ePrintTypeCode, skip NotPrint rows or
            // apply DeltaLost, and it judges the final close through CheckError.
            bool IsResponse = string.IsNullOrEmpty(data.Response);
            // Устанавливаем параметры и подключаемся к автоматической кассе
            if (!LoadFP()) return false;

            // Проверка связи с автоматической кассой
            if (DeviceEnabled() != 0) return false;
            // Открытие фискального чека

            if (TypePrint == (int)EPrinterServiceType.Service)
            {
                // Service refunds open the same non-fiscal document as service sales.
                OpenServiceInv();
            }
            else
            {
                OpenFiscalReceipt(EReceiptType.RefundSale);
            }

            switch ((ErrorFP)ResultCode)
            {
                case ErrorFP.NotError:
                    break;

                case ErrorFP.FiscalReceiptOpen:
                    AppLogs.MessageLog("ПОРТ. Есть открытый чек, будет предпринята попытка аннулирования.", ELogStatus.Error, false);
                    CancelFiscalInv();
                    if (ResultCode != (int)ErrorFP.NotError)
                    {
                        AppLogs.MessageLog("ПОРТ. Ошибка аннулирования документа: " + ResultCode.ToString(), ELogStatus.Error, false);
                        return false;
                    }
                    if (IsFirstStart)
                    {
                        return RefundSale(TypePrint, false);
                    }
                    return false;

                case ErrorFP.ServiceReceiptOpen:
                    AppLogs.MessageLog("ПОРТ. Открыт служебный чек. Будет предпринята попытка закрытия ранее открытого чека.", ELogStatus.Error, false);
                    CloseServiceInv();
                    if (ResultCode != (int)ErrorFP.NotError)
                    {
                        AppLogs.MessageLog("ПОРТ. Открыт не фискальный чек. Автоматическое закрытие не возможно.", ELogStatus.Error, false);
                        return false;
                    }
                    if (IsFirstStart)
                    {
                        return RefundSale(TypePrint, false);
                    }
                    return false;

                case ErrorFP.CommandError:
                    data.Response = AppLogs.MessageLog("ПОРТ. Нет связи с фискальным регистратором.", ELogStatus.Error, IsResponse);
                    Disconnect();
                    return false;

                case ErrorFP.Session24Hours:
                    AppLogs.MessageLog("ПОРТ. Смена превысила 24 часа. Будет предпринята попытка снятия Z отчета.", ELogStatus.Error, false);
                    if (!ReportZ(true))
                        return false;
                    data.Response = "ПОРТ. Смена превысила 24 часа, было выполнено снятие Z отчета, повторите операцию.";
                    return false;

                case ErrorFP.SessionClose:
                    AppLogs.MessageLog("ПОРТ. Смена закрыта. Будет выполнено открытие смены", ELogStatus.Information, false);
                    OpenShift();
                    if (ResultCode != (int)ErrorFP.NotError)
                    {
                        AppLogs.MessageLog($"ПОРТ. Ошибка открытия смены: {ResultCode}", ELogStatus.Error, false);
                        return false;
                    }
                    if (IsFirstStart)
                    {
                        return RefundSale(0, false);
                    }
                    return false;

                case ErrorFP.NotPaper:
                    data.Response = AppLogs.MessageLog("ПОРТ. Отсутствует бумага.", ELogStatus.Error, IsResponse);
                    return false;

                default:
                    data.Response = AppLogs.MessageLog("ПОРТ. Устройство вернуло не опознанную ошибку. Пожалуйста свяжитесь со специалистом!", ELogStatus.Error, IsResponse);
                    AppLogs.MessageLog("ПОРТ. Возникла не опознанная ошибка. Ответ устройства: " + ResultCode.ToString(), ELogStatus.Error, false);
                    return false;
            }


            PrintString(EPartTemplate.Header);
            if (TypePrint == (int)EPrinterServiceType.Fiscal)
            {
                // If UTM.SendCheque fails, the open document is annulled, but the device is not
                // disconnected here.
                if (!UTM.SendCheque(ref data))
                {
                    CancelFiscalInv();
                    return false;
                }
            }

            // Регистрация позиций по продаже
            if (data.dsDetails != null)
            {
                foreach (DataRow goods in data.dsDetails.Tables["Details"].Select(data.PrintGroups))
                {
                    methodsFiscal.FillDataRow(goods, ref data);

                    if (TypePrint == (int)EPrinterServiceType.Fiscal)
                    {
                        // Every selected row is registered; there is no NotPrint check on this
                        // path.
                        RegisterSale(goods);

                        if (ResultCode != 0)
                        {
                            AppLogs.MessageLog($"ПОРТ. Ошибка добавления позиции [{goods["PrintName"].ToString()}] в чек. Ответ устройства: {ResultCode.ToString()}", ELogStatus.Error, false);
                            data.Response = AppLogs.MessageLog("ПОРТ. Устройство вернуло не опознанную ошибку. Пожалуйста свяжитесь со специалистом!", ELogStatus.Error, IsResponse);
                            CancelFiscalInv();
                            Disconnect();
                            return false;
                        }
                    }

                    PrintString(EPartTemplate.Details);
                }
            }

            // Закрытие операции
            string Comment = string.Empty;
            if (TypePrint == (int)EPrinterServiceType.Service)
            {
                PrintString(EPartTemplate.Footer);
                CloseServiceInv();
                switch ((ErrorFP)ResultCode)
                {
                    case ErrorFP.NotError:
                        Comment = $"ПОРТ. Служебный чек №{data.ReceiptNumber} распечатан успешно. Документ закрыт.";
                        break;
                    default:
                        Comment = $"ПОРТ. Возникла не опознанная ошибка при закрытии служебного чека. Ответ устройства: {ResultCode}. Операция продолжена.";
                        break;
                }
            }
            else
            {
                // Закрытие операции по типу оплаты ЭЛЕКТРОННЫМИ
                foreach (DataRow item in data.dtPayClientSum.Rows)
                {
                    if (Convert.ToInt32(item["ID"]) != 3)
                        continue;

                    if (item["Sum"] == null || item["Sum"] == DBNull.Value || Convert.ToDecimal(item["Sum"]) == 0)
                        continue;

                    // Each non-zero payment row is sent at its full amount.
                    Total(PaidMode(Convert.ToInt32(item["ID"]), item["Name"].ToString()), Convert.ToDouble(Convert.ToDecimal(item["Sum"])));
                    if (!CheckError(IsResponse)) return false;
                }

                // Закрытие операции по типу оплаты НАЛИЧНЫМИ
                foreach (DataRow item in data.dtPayClientSum.Rows)
                {
                    if (Convert.ToInt32(item["ID"]) == 3)
                        continue;

                    if (item["Sum"] == null || item["Sum"] == DBNull.Value || Convert.ToDecimal(item["Sum"]) == 0)
                        continue;

                    Total(PaidMode(Convert.ToInt32(item["ID"]), item["Name"].ToString()), Convert.ToDouble(Convert.ToDecimal(item["Sum"])));
                    if (!CheckError(IsResponse)) return false;
                }

                PrintString(EPartTemplate.Footer);
                CloseFiscalInv();  // Закрыть чек
                // The close result goes through CheckError, so DocSumZero falls to its default
                // branch, which annuls the document and returns false.
                if (!CheckError(IsResponse)) return false;
                Comment = $"ПОРТ. Фискальный чек возврата №{data.ReceiptNumber} распечатан успешно. Документ закрыт.";
            }

            AppLogs.MessageLog(Comment, ELogStatus.Information, false);
            return true;
        }

        /// <summary>
        /// Проверить подключение, при необходимости включить
        /// </summary>
        /// <param name="Enabled">false - Только проверить подключение</param>
        private int DeviceEnabled(bool Enabled = true)
        {
            // data may be null when a caller built the instance without data, so ?. keeps this
            // line from throwing.
            bool IsResponse = string.IsNullOrEmpty(data?.Response);

            // Проверка подключения
            CheckConnection();

            // Результат равен 0 -  произошло подключение
            if (ResultCode == 0)
                return ResultCode;

            // Connects only when CheckConnection did not return 0. ConnectType 0 uses the bare
            // port number prepared by the constructor, and 1 uses the Address value as host and
            // port.
            if (device.ConnectType == 0) // USB или COM соединение
            {
                FPC.Connect(device.COM, device.BaudRate);
            }
            else if (device.ConnectType == 1) // IP соединение
            {
                // The address must be "host:port". A value without ':' throws
                // IndexOutOfRangeException, and a port that is not a number throws
                // FormatException.
                var IPPort = device.IPPort.Split(':');
                FPC.ConnectToSocket(IPPort[0], Convert.ToInt32(IPPort[1]));
            }

            // For a ConnectType other than 0 or 1 no connect call is made, and the driver code is
            // simply read again.
            ResultCode = FPC.ResultCode;

            // Every non-zero code writes data.Response and disconnects before it is returned.
            switch (ResultCode)
            {
                case (int)ErrorFP.NotError:  // Нет ошибок
                    return ResultCode;
                case (int)ErrorFP.CommandError:  // Ошибка при работе с буфером команд
                    data.Response = AppLogs.MessageLog("ПОРТ. Нет связи с фискальным регистратором.", ELogStatus.Error, IsResponse);
                    Disconnect();
                    return ResultCode;
                default:
                    data.Response = AppLogs.MessageLog("ПОРТ. Устройство вернуло не опознанную ошибку. Пожалуйста свяжитесь со специалистом!", ELogStatus.Error, IsResponse);
                    AppLogs.MessageLog("ПОРТ. Возникла не опознанная ошибка. Ответ устройства: " + ResultCode.ToString(), ELogStatus.Error, false);
                    Disconnect();
                    return ResultCode;
            }
        }

        /// <summary>
        /// Внесение\выплата денег из кассы
        /// </summary>
        /// <summary>Чек: возврат для возврата от покупателя, иначе продажа</summary>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            // A null opData makes the comparison false, so the receipt prints as a sale.
            return data.opData?.OperType == ECodeOperationType.RefundClient ? RefundSale((int)ePrintTypeCode) : Sale((int)ePrintTypeCode);
        }

        public override bool PrintReport(LormeVan.DeviceManager.EReceiptType receiptType)
        {
            // Only X and Z reports are handled; any other type goes to the base Unsupported
            // helper.
            switch (receiptType)
            {
                case LormeVan.DeviceManager.EReceiptType.ReportX: return ReportX();
                case LormeVan.DeviceManager.EReceiptType.ReportZ: return ReportZ();
                default: return Unsupported(nameof(PrintReport));
            }
        }

        public override bool MoneyInOut()
        {
            // Same load-and-connect pattern as the report methods. The device is released on every
            // branch after the cash operation.
            bool IsResponse = string.IsNullOrEmpty(data.Response);
            if (!LoadFP())
                return false;

            if (DeviceEnabled() != 0)
                return false;

            byte[] TypeInOut = data.SumMoneyInOut > 0 ? Encoding.Default.GetBytes("0") : Encoding.Default.GetBytes("1");

            object[] Args = ParishOrConsumption();

            switch ((ErrorFP)ResultCode)
            {
                case ErrorFP.NotError:
                    AppLogs.MessageLog($"ПОРТ. Операция внесения/выплата на сумму {data.SumMoneyInOut:0.00} выполнена успешно.", ELogStatus.Information, IsResponse);
                    Disconnect();
                    return true;

                case ErrorFP.NotCashInFP:
                    data.Response = AppLogs.MessageLog("ПОРТ. Недостаточно наличных для выплаты.", ELogStatus.Error, IsResponse);
                    // NotCashInFP also calls CancelFiscalInv before releasing the device.
                    CancelFiscalInv();
                    Disconnect();
                    return false;
                case ErrorFP.SessionClose:
                    AppLogs.MessageLog("ПОРТ. Смена закрыта. Будет выполнено открытие смены", ELogStatus.Information, false);
                    // On a closed shift, a shift is opened and the cash operation is repeated
                    // once; the second attempt counts only as success or failure.
                    OpenShift();
                    if (ResultCode != (int)ErrorFP.NotError)
                    {
                        AppLogs.MessageLog("ПОРТ. Ошибка открытия смены: " + ResultCode.ToString(), ELogStatus.Error, false);
                        Disconnect();
                        return false;
                    }
                    Args = ParishOrConsumption();
                    Disconnect();
                    if (ResultCode != (int)ErrorFP.NotError)
                    {
                        data.Response = AppLogs.MessageLog("ПОРТ. Не удалось выполнить операцию внесения\\выплаты. Пожалуйста обратитесь к специалисту.", ELogStatus.Error, IsResponse);
                        AppLogs.MessageLog("ПОРТ. Не удалось выполнить операцию внесения\\выплаты. Ответ устройства: " + ResultCode.ToString(), ELogStatus.Error, false);
                        return false;
                    }
                    AppLogs.MessageLog($"ПОРТ. Операция внесения/выплата на сумму {data.SumMoneyInOut:0.00} выполнена успешно.", ELogStatus.Information, IsResponse);
                    return true;
                case ErrorFP.NotPaper:
                    data.Response = AppLogs.MessageLog("ПОРТ. Отсутствует бумага.", ELogStatus.Error, IsResponse);
                    Disconnect();
                    return false;
                default:
                    data.Response = AppLogs.MessageLog("ПОРТ. Не удалось выполнить операцию внесения\\выплаты. Пожалуйста обратитесь к специалисту.", ELogStatus.Error, IsResponse);
                    AppLogs.MessageLog("ПОРТ. Не удалось выполнить операцию внесения\\выплаты. Ответ устройства: " + ResultCode.ToString(), ELogStatus.Error, false);
                    Disconnect();
                    return false;
            }
        }

        /// <summary>
        /// Печать шаблона
        /// </summary>
        /// <param name="ePart">Часть шаблона</param>
        private void PrintString(EPartTemplate ePart)
        {
            // A null Template prints nothing, which lets instances built without a template, such
            // as the import instance, run without template output.
            if (Template == null) return;

            // Templates whose name contains the bank slip title print only at Header: the first
            // header line is expanded through Scripts.GetDataRow, split into lines, and empty
            // lines are dropped.
            if (Template.Name.Contains("Слип банка"))
            {
                if (ePart != EPartTemplate.Header) return;

                string[] SlipBank = Scripts.GetDataRow(Template.Header[0].Line, data).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in SlipBank)
                {
                    // A line containing "~" (which also covers "~S") or the control character 0x12
                    // or 0x01 cuts the paper instead of being printed.
                    if (item.Contains(@"~S") || item.Contains(@"~") || item.Any(c => c == 0x12  || c == 0x01))
                        CutPaper();
                    else
                        NotFiscalRow(item);
                }
                return;
            }

            // Header, Details and Footer apply the same markup. A barcode tag prints the expanded
            // line as that barcode and skips formatting; otherwise each style tag is removed from
            // the text and sets its flag, and the rest is expanded and wrapped by LargeName.
            switch (ePart)
            {
                case EPartTemplate.Header:
                    foreach (TemplateRow item in Template.Header.ToArray())
                    {
                        string _Text;
                        string _Bold = "0", _Italic = "0", _DoubleH = "0", _Underline = "0", _Alignment = "0", _Compress = "0"; int leng = 32;
                        _Text = item.Line;

                        // The barcode tag stays in the text handed to GetDataRow; its presence
                        // only selects the barcode type, and the four tags are tested in order.
                        if (item.Line.Contains("[EAN]"))
                        {
                            _Text = Scripts.GetDataRow(_Text, data);
                            PrintBarCode(EBarcodeType.EAN13, _Text);
                            _Text = string.Empty;
                            continue;
                        }
                        else if (item.Line.Contains("[EAN8]"))
                        {
                            _Text = Scripts.GetDataRow(_Text, data);
                            PrintBarCode(EBarcodeType.EAN8, _Text);
                            _Text = string.Empty;
                            continue;
                        }
                        else if (item.Line.Contains("[Code128]"))
                        {
                            _Text = Scripts.GetDataRow(_Text, data);
                            PrintBarCode(EBarcodeType.Code128, _Text);
                            _Text = string.Empty;
                            continue;
                        }
                        else if (item.Line.Contains("[QR]"))
                        {
                            _Text = Scripts.GetDataRow(_Text, data);
                            PrintBarCode(EBarcodeType.QRCode, _Text, 6);
                            _Text = string.Empty;
                            continue;
                        }

                        if (item.Line.Contains("[TH]"))
                        {
                            _Text = _Text.Replace("[TH]", string.Empty);
                            _DoubleH = "1";
                        }

                        if (item.Line.Contains("[Bold]"))
                        {
                            _Text = _Text.Replace("[Bold]", string.Empty);
                            _Bold = "1";
                        }

                        if (item.Line.Contains("[Italic]"))
                        {
                            _Text = _Text.Replace("[Italic]", string.Empty);
                            _Italic = "1";
                        }

                        if (item.Line.Contains("[Underline]"))
                        {
                            _Text = _Text.Replace("[Underline]", string.Empty);
                            _Underline = "1";
                        }

                        // When several alignment tags appear, the last check wins: [C] beats [R],
                        // which beats [L], so "[R][C]Total" prints centred.
                        if (item.Line.Contains("[L]"))
                        {
                            _Text = _Text.Replace("[L]", string.Empty);
                            _Alignment = "0";
                        }

                        if (item.Line.Contains("[R]"))
                        {
                            _Text = _Text.Replace("[R]", string.Empty);
                            _Alignment = "3";
                        }

                        if (item.Line.Contains("[C]"))
                        {
                            _Text = _Text.Replace("[C]", string.Empty);
                            _Alignment = "2";
                        }

                        if (item.Line.Contains("[Small]"))
                        {
                            _Text = _Text.Replace("[Small]", string.Empty);
                            _Compress = "1";
                        }

                        // Only 48 is recognised as a width; any other [LEN:n] tag stays in the
                        // printed text.
                        if (item.Line.Contains("[LEN:48]"))
                        {
                            _Text = _Text.Replace("[LEN:48]", string.Empty);
                            leng = 48;
                        }

                        // Tags are removed before GetDataRow expands the placeholders that remain.
                        LargeName(Scripts.GetDataRow(_Text, data), _Bold, _Italic, _DoubleH, _Underline, _Alignment, _Compress, leng);

                        _Text = string.Empty;
                    }
                    break;
                case EPartTemplate.Details:
                    // Runs once per detail row from Sale or RefundSale, so placeholders see the
                    // row FillDataRow last copied into data.
                    foreach (TemplateRow item in Template.Detail.ToArray())
                    {
                        string _Text;
                        string _Bold = "0", _Italic = "0", _DoubleH = "0", _Underline = "0", _Alignment = "0", _Compress = "0"; int leng = 32;
                        _Text = item.Line;

                        if (item.Line.Contains("[EAN]"))
                        {
                            _Text = Scripts.GetDataRow(_Text, data);
                            PrintBarCode(EBarcodeType.EAN13, _Text);
                            _Text = string.Empty;
                            continue;
                        }
                        else if (item.Line.Contains("[EAN8]"))
                        {
                            _Text = Scripts.GetDataRow(_Text, data);
                            PrintBarCode(EBarcodeType.EAN8, _Text);
                            _Text = string.Empty;
                            continue;
                        }
                        else if (item.Line.Contains("[Code128]"))
                        {
                            _Text = Scripts.GetDataRow(_Text, data);
                            PrintBarCode(EBarcodeType.Code128, _Text);
                            _Text = string.Empty;
                            continue;
                        }
                        else if (item.Line.Contains("[QR]"))
                        {
                            _Text = Scripts.GetDataRow(_Text, data);
                            PrintBarCode(EBarcodeType.QRCode, _Text, 6);
                            _Text = string.Empty;
                            continue;
                        }

                        if (item.Line.Contains("[TH]"))
                        {
                            _Text = _Text.Replace("[TH]", string.Empty);
                            _DoubleH = "1";
                        }

                        if (item.Line.Contains("[Bold]"))
                        {
                            _Text = _Text.Replace("[Bold]", string.Empty);
                            _Bold = "1";
                        }

                        if (item.Line.Contains("[Italic]"))
                        {
                            _Text = _Text.Replace("[Italic]", string.Empty);
                            _Italic = "1";
                        }

                        if (item.Line.Contains("[Underline]"))
                        {
                            _Text = _Text.Replace("[Underline]", string.Empty);
                            _Underline = "1";
                        }

                        if (item.Line.Contains("[L]"))
                        {
                            _Text = _Text.Replace("[L]", string.Empty);
                            _Alignment = "0";
                        }

                        if (item.Line.Contains("[R]"))
                        {
                            _Text = _Text.Replace("[R]", string.Empty);
                            _Alignment = "3";
                        }

                        if (item.Line.Contains("[C]"))
                        {
                            _Text = _Text.Replace("[C]", string.Empty);
                            _Alignment = "2";
                        }

                        if (item.Line.Contains("[Small]"))
                        {
                            _Text = _Text.Replace("[Small]", string.Empty);
                            _Compress = "1";
                        }
                        
                        if (item.Line.Contains("[LEN:48]"))
                        {
                            _Text = _Text.Replace("[LEN:48]", string.Empty);
                            leng = 48;
                        }

                        LargeName(Scripts.GetDataRow(_Text, data), _Bold, _Italic, _DoubleH, _Underline, _Alignment, _Compress, leng);

                        _Text = string.Empty;
                    }
                    break;
                case EPartTemplate.Footer:
                    // The footer uses the same tags as the header, plus [PayTypeSum] handled
                    // below.
                    foreach (TemplateRow item in Template.Footer.ToArray())
                    {
                        string _Text;
                        string _Bold = "0", _Italic = "0", _DoubleH = "0", _Underline = "0", _Alignment = "0", _Compress = "0"; int leng = 32;
                        _Text = item.Line;

                        if (item.Line.Contains("[EAN]"))
                        {
                            _Text = Scripts.GetDataRow(_Text, data);
                            PrintBarCode(EBarcodeType.EAN13, _Text);
                            _Text = string.Empty;
                            continue;
                        }
                        else if (item.Line.Contains("[EAN8]"))
                        {
                            _Text = Scripts.GetDataRow(_Text, data);
                            PrintBarCode(EBarcodeType.EAN8, _Text);
                            _Text = string.Empty;
                            continue;
                        }
                        else if (item.Line.Contains("[Code128]"))
                        {
                            _Text = Scripts.GetDataRow(_Text, data);
                            PrintBarCode(EBarcodeType.Code128, _Text);
                            _Text = string.Empty;
                            continue;
                        }
                        else if (item.Line.Contains("[QR]"))
                        {
                            _Text = Scripts.GetDataRow(_Text, data);
                            PrintBarCode(EBarcodeType.QRCode, _Text, 6);
                            _Text = string.Empty;
                            continue;
                        }


                        if (item.Line.Contains("[TH]"))
                        {
                            _Text = _Text.Replace("[TH]", string.Empty);
                            _DoubleH = "1";
                        }

                        if (item.Line.Contains("[Bold]"))
                        {
                            _Text = _Text.Replace("[Bold]", string.Empty);
                            _Bold = "1";
                        }

                        if (item.Line.Contains("[Italic]"))
                        {
                            _Text = _Text.Replace("[Italic]", string.Empty);
                            _Italic = "1";
                        }

                        if (item.Line.Contains("[Underline]"))
                        {
                            _Text = _Text.Replace("[Underline]", string.Empty);
                            _Underline = "1";
                        }

                        if (item.Line.Contains("[L]"))
                        {
                            _Text = _Text.Replace("[L]", string.Empty);
                            _Alignment = "0";
                        }

                        if (item.Line.Contains("[R]"))
                        {
                            _Text = _Text.Replace("[R]", string.Empty);
                            _Alignment = "3";
                        }

                        if (item.Line.Contains("[C]"))
                        {
                            _Text = _Text.Replace("[C]", string.Empty);
                            _Alignment = "2";
                        }

                        if (item.Line.Contains("[Small]"))
                        {
                            _Text = _Text.Replace("[Small]", string.Empty);
                            _Compress = "1";
                        }

                        if (item.Line.Contains("[LEN:48]"))
                        {
                            _Text = _Text.Replace("[LEN:48]", string.Empty);
                            leng = 48;
                        }

                        // [PayTypeSum] replaces the whole line with one row per positive payment,
                        // formatted as name and sum with two decimals, such as "Name: 123.40", or
                        // with "БЕЗ ОПЛАТЫ" when no sum is positive. These rows skip LargeName
                        // wrapping and the line's other text.
                        if (item.Line.Contains("[PayTypeSum]"))
                        {
                            decimal Sum = 0;
                            foreach (DataRow row in data.dtPayClientSum.Rows)
                            {
                                if (row["Sum"] != null && row["Sum"] != DBNull.Value && Convert.ToDouble(row["Sum"]) > 0)
                                {
                                    Sum += Convert.ToDecimal(row["Sum"]);
                                    NotFiscalRow($"{row["Name"]}: {row["Sum"]:0.00}", _Bold, _Italic, _DoubleH, _Underline, _Alignment, _Compress);
                                }
                            }
                            if(Sum == 0)
                            {
                                NotFiscalRow($"БЕЗ ОПЛАТЫ", _Bold, _Italic, _DoubleH, _Underline, _Alignment, _Compress);
                            }
                        }
                        else
                        {
                            LargeName(Scripts.GetDataRow(_Text, data), _Bold, _Italic, _DoubleH, _Underline, _Alignment, _Compress, leng);
                        }

                        _Text = string.Empty;
                    }
                    break;
            }
        }

        /// <summary>
        /// Признак способа оплаты
        /// </summary>
        /// <param name="PayType"></param>
        /// <returns></returns>
        private int PaidMode(int PayType, string name = "")
        {
            // ID 1 gives 0, and IDs 3 and 9 give 1. Any other ID is decided by name,
            // case-sensitively: "Аванс" gives 2, "Кредит" gives 3, anything else 0. ID 5 named
            // "Кредит" therefore gives 3.
            switch (PayType)
            {
                case 1:
                    return 0;
                case 3:
                case 9:
                    return 1;
                default:
                    break;
            }
            if (name.Contains("Аванс"))
                return 2;
            else if (name.Contains("Кредит"))
                return 3;

            return 0;
        }

        /// <summary>
        /// Система налогообложения ФР ПОРТ
        /// </summary>
        /// <returns></returns>
        private int GetTaxSystem()
        {
            // Values 1 to 6 map to 1, 2, 4, 8, 16 and 32, each a single bit. Any other value,
            // including 0, gives 8.
            switch (data.TaxSystem)
            {
                case 1: //СНО 1.1
                    return 1; //СН 1.1 Общая СН
                case 2: //СНО 1.2
                    return 2; //СН 1.2 Упрощённая СН (Доходы)
                case 3: //СНО 1.3
                    return 4; //СН 1.3 Упрощённая СН (Доходы минус Расходы)
                case 4: //СНО 1.4
                    return 8; //СН 1.4 Единый налог на вменённый доход
                case 5: //СНО 1.5
                    return 16; //Единый сельхоз
                case 6: //СНО 1.6
                    return 32; //Патент
                default:
                    return 8; //Единый налог на вменённый доход
            }
        }
        #endregion
        #region Implementing IDisposable

        // The bulk of the clean-up code is implemented in Dispose(bool)
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                }
                disposed = true;
            }
        }

        /// <summary>
        /// Dispose(true) then SuppressFinalize, so the finalizer does not run for an instance
        /// already disposed; the shared static component is not touched here.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Use C# destructor syntax for finalization code.
        ~PORT_v2()
        {
            // Simply call Dispose(false).
            Dispose(false);
        }
        #endregion
    }
}
