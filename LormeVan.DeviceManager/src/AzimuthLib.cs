using System;
using System.Runtime.InteropServices;

using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Оболочка драйверов
    /// </summary>
    public class AzimuthLib
    {
        /// <summary>
        /// Драйвер
        /// </summary>
        private const string AZIMUTH_DLL = ".\\Devices\\azimuth.dll";

        /// <summary>
        /// Открывает соединение с фискальным регистратором.
        /// </summary>
        /// <param name="opName">Имя оператора</param>
        /// <param name="psw">Пароль оператора</param>
        /// <param name="devName">Строка с параметрами подключения к устройству (COM порт)</param>
        /// <param name="baudrate">Скорость подключения к устройству</param>
        /// <param name="flagOem">Флаг инициализации дополнительного экземпляра ФР: 0 или 1</param>
        /// <returns>Код ответа (0 - успешно, 240 - порт не найден)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int OpenDLLPlus(string opName, string psw,
                                             string devName, string baudrate,
                                             int flagOem);

        /// <summary>
        /// Открывает соединение с фискальным регистратором.
        /// </summary>
        /// <param name="opName">Имя оператора</param>
        /// <param name="psw">Пароль оператора</param>
        /// <param name="devName">Строка с параметрами подключения к устройству (COM порт)</param>
        /// <param name="baudrate">Скорость подключения к устройству</param>
        /// <param name="flagOem">Флаг инициализации дополнительного экземпляра ФР: 0 или 1</param>
        /// <returns>Код ответа (0 - успешно, 240 - порт не найден)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int OpenDLLEx(string opName, string psw,
                                          string devName, string baudrate,
                                          int flagOem);

        /// <summary>
        /// Закрывает соединение с фискальным регистратором.
        /// </summary>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int CloseDLL();

        /// <summary>
        /// Устанавливает режим выдачи ответов (1 – с фискализацией, 0 – без фискализации).
        /// </summary>
        /// <param name="isEnable">1 – с фискализацией, 0 – без фискализации</param>
        /// <returns>Код ответа</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int LibEnable(byte isEnable);

        /// <summary>
        /// Внесение
        /// </summary>
        /// <param name="sum">Сумма в копейках</param>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int ToCash(int sum);

        /// <summary>
        /// Выплата
        /// </summary>
        /// <param name="sum">Сумма	в копейках</param>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int FromCash(int sum);

        /// <summary>
        ///  Формирование Z-отчёта
        /// </summary>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int ShiftClose();

        /// <summary>
        /// Х-отчет
        /// </summary>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int XReport();

        /// <summary>
        ///  Получает дату и время ККТ
        /// </summary>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int GetDate();

        /// <summary>
        /// Версия драйвера
        /// </summary>
        /// <param name="ver">Версия драйвера</param>
        /// <returns>Версия драйвера</returns>
        [DllImport(AZIMUTH_DLL, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr GetDllVer(IntPtr ver);

        /// <summary>
        /// Версия прошивки
        /// </summary>
        /// <param name="ver">Версия прошивки</param>
        /// <returns>Версия прошивки</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern IntPtr GetFWVer(IntPtr ver);

        /// <summary>
        /// Заводские номера ФР.
        /// </summary>
        /// <returns>Заводской номер ФР</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int GetFiscalNums();

        /// <summary>
        /// Считывание статуса фискального накопителя
        /// </summary>
        /// <param name="status">Байт состояния ККТ</param>
        /// <param name="docNum">Байт типа текущего документа</param>
        /// <param name="docData">Байт подтипа текущего документа</param>
        /// <param name="shiftState">Байт состояния смены</param>
        /// <param name="flags">Байт флагов</param>
        /// <param name="docDateLast">Дата и время последнего документа</param>
        /// <param name="fiscalNumber">Заводской номер</param>
        /// <param name="docNumberLast">Номер последнего фискального документа</param>
        /// <param name="validityFn">Срок действия фискального накопителя</param>
        /// <param name="versionFn">Версия ФФД ФН</param>
        /// <param name="typeFn">Тип ФН</param>
        /// <param name="shiftNumber">Номер текущей смены</param>
        /// <param name="receiptNumber">Номер текущего чека</param>
        /// <param name="errorCodeOfd">Код ошибки обмена с ОФД</param>
        /// <param name="lastMessageOfd">Сообщение последнего сформированного ФД для ОФД</param>
        /// <param name="count5years">Количество событий за последние 5 лет</param>
        /// <param name="count30days">Количество событий за последние 30 дней</param>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int FNGetStatus(out byte status, out byte docNum, out byte docData, out byte shiftState,
                                              out byte flags, out string docDateLast, out string fiscalNumber, out uint docNumberLast,
                                              out string validityFn, out string versionFn, out byte typeFn, out ushort shiftNumber,
                                              out ushort receiptNumber, out byte errorCodeOfd, out string lastMessageOfd,
                                              out uint count5years, out uint count30days);

        /// <summary>
        /// Открытие денежного ящика подключенного к ККТ
        /// </summary>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int CashDriverOpen();

        /// <summary>
        /// Аннулирование чека
        /// </summary>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int CancelReceipt();

        /// <summary>
        /// Закрытие чека
        /// </summary>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int CloseReceipt();

        /// <summary>
        /// Запрос состояния смены
        /// </summary>
        /// <param name="shift">Состояние смены</param>
        /// <param name="open">1 смена открыта</param>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int GetShiftState(out int shift, out int open);

        /// <summary>
        /// Открытие смены
        /// </summary>
        /// <param name="buf">Дополнительные данные</param>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int ShiftOpen(string buf);

        /// <summary>
        /// стартует документ.
        /// </summary>
        /// <param name="docType">Тип документа</param>
        /// <param name="copies">Количество копий чека</param>
        /// <param name="taxation">Система налогообложения</param>
        /// <param name="tableNo">Номер стола</param>
        /// <param name="placeNo">Номер места</param>
        /// <param name="accountNo">Номер счета</param>
        /// <param name="freeField">Дополнительный реквизит</param>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int StartReceiptPlus(byte docType, byte copies, byte taxation, string tableNo, string placeNo, string accountNo, string freeField);

        /// <summary>
        /// Печать товарной позиции
        /// </summary>
        /// <param name="wareName">Наименование товара</param>
        /// <param name="wareCode">Код товара</param>
        /// <param name="measure">Единица измерения</param>
        /// <param name="secId">Символ отдела</param>
        /// <param name="price">Цена в копейках</param>
        /// <param name="count">Количество</param>
        /// <param name="wareType">Ставки НДС и отдел печати</param>
        /// <param name="itemType">Тип предмета расчета</param>
        /// <param name="payItemType">Признак способа расчета</param>
        /// <param name="agentType">Тип агента</param>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int ItemReceiptPlus20(string wareName, string wareCode, string measure, string secId, int price, int count, ushort wareType, byte itemType, byte payItemType, ushort agentType);

        /// <summary>
        /// Печать итоговой позиции.
        /// </summary>
        /// <param name="payType">Номер типа оплаты</param>
        /// <param name="tenderSum">Сумма по строчке в копейках</param>
        /// <param name="cardName">Наименование банковской карты</param>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int TenderReceipt(byte payType, int tenderSum, string cardName);

        /// <summary>
        /// Состояние бланка проверки маркированного товара в ККТ
        /// </summary>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int KMGetState();

        /// <summary>
        /// Сброс данных бланка проверки маркированного товара в ККТ
        /// </summary>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int KMClearAll();

        /// <summary>
        /// Сохранение введенных данных проверки маркированного товара
        /// </summary>
        /// <param name="isSave">0 - очистка; 1 - сохранить</param>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int KMSave(byte isSave);

        /// <summary>
        /// Проверка введенных данных маркированного товара
        /// </summary>
        /// <param name="kmType">Тип кода маркировки</param>
        /// <param name="kmBuf">код КМ</param>
        /// <param name="pos91">код Тег1191</param>
        /// <param name="pos92">код Тег1192</param>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int KMCheck(byte kmType, string kmBuf, byte pos91, byte pos92);

        /// <summary>
        /// Передает сведения о позиции чека в ККТ
        /// </summary>
        /// <param name="kmState">Планируемый статус товара (Тег2110).</param>
        /// <param name="kmQuantityType">Мера количества товара.</param>
        /// <param name="kmQuantity">Количество товара.</param>
        /// <param name="kmQuantityInBox">Количество товара в упаковке.</param>
        /// <param name="kmTCP">Тип проверки.</param>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int KMCreateNoticeEx(byte kmState, byte kmQuantityType, string kmQuantity, byte kmQuantityInBox, byte kmTCP);

        /// <summary>
        /// 	Команда передачи в ККТ проверенных данных по маркированному товару.
        /// </summary>
        /// <param name="kmBuf">Код маркировки;</param>
        /// <param name="kmTeg">Тег;</param>
        /// <param name="kmGoodsPos">Позиция товара;</param>
        /// <param name="kmGoodsLen">Длина кода маркировки;</param>
        /// <param name="kmType">Тип кода КМ;</param>
        /// <param name="kmState">Статус товара (Тег2110);</param>
        /// <param name="kmMode">Режим обработки;</param>
        /// <param name="kmResult">Результат проверки кода маркировки.</param>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int KMItemSendData(string kmBuf, ushort kmTeg, byte kmGoodsPos, byte kmGoodsLen, byte kmType, byte kmState, byte kmMode, byte kmResult);

        /// <summary>
        /// Добавляет тэги.
        /// </summary>
        /// <param name="tlvId">Индификатор тэга</param>
        /// <param name="tlv">Значение тэга</param>
        /// <returns>Код ответа (0 - успешно)</returns>
        [DllImport(AZIMUTH_DLL)]
        public static extern int AddTLV(ushort tlvId, string tlv);

        /// <summary>
        /// Печать без фискализации
        /// </summary>
        public static void WithoutFp()
        {
            // 0 switches the driver into printing without fiscalization.
            LibEnable(0);
        }

        /// <summary>
        /// Печать с фискализацией
        /// </summary>
        public static void WithFp()
        {
            // 1 switches the driver back into fiscal mode.
            LibEnable(1);
        }

        /// <summary>
        /// Получить версию драйвера
        /// </summary>
        /// <returns>Версия драйвера</returns>
        public static string GetVersion()
        {
            // Any failure to load or call the driver, such as a missing DLL or entry point, gives
            // an empty string instead of an exception, so callers can show the version without
            // guarding.
            try
            {
                // The driver returns a pointer to an ANSI string. A null pointer becomes an empty
                // string, so this never returns null.
                return Marshal.PtrToStringAnsi(GetDllVer(IntPtr.Zero)) ?? string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Получить версию прошивки
        /// </summary>
        /// <returns>Версия прошивки</returns>
        public static string GetFirmware()
        {
            try
            {
                // A null pointer from the driver becomes an empty string, so this never returns
                // null.
                return Marshal.PtrToStringAnsi(GetFWVer(IntPtr.Zero)) ?? string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Получить номер текущего чека и смены
        /// </summary>
        /// <param name="shiftNumber">№ смены</param>
        /// <param name="receiptNumber">№ чека</param>
        public static void GetInfoReceipt(out ushort shiftNumber, out ushort receiptNumber)
        {
            // Both values start at zero. The driver's return code is not checked here, so callers
            // cannot tell a failed status read from real results.
            shiftNumber = 0;
            receiptNumber = 0;

            // Only the shift and receipt numbers are kept. Every other status field is discarded.
            FNGetStatus(out _, out _, out _,
                        out _, out _, out string _,
                        out _, out _, out string _,
                        out string _, out _, out shiftNumber,
                        out receiptNumber, out _, out string _,
                        out _, out _);
        }

        /// <summary>
        /// Оплата
        /// </summary>
        /// <param name="type">Тип платежа</param>
        /// <param name="sum">Сумма</param>
        /// <returns>Код ответа</returns>
        public static int Pay(int type, decimal sum)
        {
            int sumInKopecks;

            // The application payment type is cast to ECodeTypePay and mapped to a driver tender
            // number. Any value not listed, including unknown casts, becomes tender 0.
            byte payType = (ECodeTypePay)type switch
            {
                ECodeTypePay.Cash => 0,
                ECodeTypePay.Выплата => 2,
                ECodeTypePay.Внесение => 2,
                ECodeTypePay.Credit => 1,
                _ => 0,
            };
            // The amount is sent in kopecks, for example 150.25 becomes 15025. Convert.ToInt32
            // rounds half to even and throws OverflowException above int.MaxValue kopecks.
            sumInKopecks = Convert.ToInt32(sum * 100);
            // An empty card name is passed for every tender.
            return TenderReceipt(payType, sumInKopecks, string.Empty);
        }

        /// <summary>
        /// Открыть чек
        /// </summary>
        /// <param name="docType">Тип документа (0 - продажа, 2 - возврат)</param>
        /// <param name="taxSystem">Тип системы налогооблажения</param>
        /// <returns>Код ответа</returns>
        public static int OpenReceipt(byte docType, int taxSystem)
        {
            // Application tax systems 1..6 map to driver codes 0..5, shifted down by one. Any
            // other value, including 0, falls back to 5.
            byte tax = taxSystem switch
            {
                1 => 0,
                2 => 1,
                3 => 2,
                4 => 3,
                5 => 4,
                6 => 5,
                _ => 5,
            };
            // Zero copies are requested, and table, place, account and free field are always left
            // empty.
            return StartReceiptPlus(docType, 0, tax, string.Empty, string.Empty, string.Empty, string.Empty);
        }

        /// <summary>
        /// Сформировать поле wareType (секция и ставка НДС)
        /// </summary>
        /// <param name="department">ККТ секция</param>
        /// <param name="vatGroup">Ставка НДС</param>
        /// <returns>Ставка НДС нужного формата</returns>
        public static ushort MakeWareType(byte department, int vatGroup)
        {
            // The application VAT group is remapped to the driver's VAT index. Unknown groups fall
            // back to index 0, the same index as group 4.
            byte vat = vatGroup switch
            {
                1 => 5,
                2 => 4,
                3 => 1,
                4 => 0,
                5 => 3,
                6 => 2,
                _ => 0,
            };
            // The department goes in the high byte and the VAT index in the low byte. For example,
            // department 0 with vatGroup 3 gives 0x0001 = 1, and department 2 with vatGroup 1
            // gives 0x0205 = 517.
            return (ushort)((department << 8) | (vat));
        }
    }
}
