using System;
using Newtonsoft.Json;
using System.Dynamic;
using System.Windows.Forms.VisualStyles;
using RestSharp;
using ESCPOS_NET.Emitters;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihSmartpos : FiscalPrintBase
    {
        #region Константы

        enum EDataType
        {
            String = 7
        }

        /// <summary>
        /// Codes the device reports for failures. Negative values are connection-level results or
        /// codes returned as negatives, and the positive values are the device's own error numbers.
        /// </summary>
        enum ErrorFP
        {
            //Общие коды ошибок
            NotError = 0,
            NotConn = -1,
            NotAvailablePort = -2,
            PortUsed = -3,
            ConnectTimeout = -8,

            //Код ошибки
            NotLoginOperator = 196,//Неверный пароль Оператора

            NotForCurrentFP = 55,//Команда не предусмотрена в данном Устройстве
            NotForCurrentMode = 115,//Команда не допустима в данном режиме (ККТ заблокирован)
            NotCashInFP = 70,//Невозможно закрыть Документ НЕ наличностью

            NotCorrectData = 148,//Неверные данные
            NotPaper = 107,//Печать и взрезка невозможна (Печатающее устройство не готово)
            /// <summary>
            /// This is a separate value from NotPaper (107) because a paper shortage can arrive as
            /// either code, so a check for paper out needs to test both.
            /// </summary>
            NotPaper34 = -34,//Недостаточно бумаги для выполнения операции
            NotCorrectMark = 211,//Ошибка КМ - Проверьте подключение сканера
            /// <summary>
            /// Session24Hours (78) means the same expired-shift condition, so both codes call for
            /// closing the shift.
            /// </summary>
            Session24Hours_v2 = 22,//Кончились 24 часа
            Session24Hours = 78,//Переход через 24-00 Необходимо закрыть смену

            /// <summary>
            /// Despite the name, this code means the shift is not open.
            /// </summary>
            SessionOpen = -3837,//Смена не открыта
            SessionClose = 73,//Смена уже закрыта Необходимо открыть смену

            BufferFull = 75,//Буфер документа заполнен (лимит строк и позиций)
            NoCorrectCardSum = 77,//Сумма платежей не совпадает с суммой документа
            ReceiptRefundOpen = -3821,//Чек возврата уже открыт

            ReceiptOpen = 82,//Чек открыт
            WaitCommandPrint = 88,//Не закрыт документ
            NotFullPay = 69,//Табличная оплата

            SyncTime = 218,
            PrintError145 = 145
        }
        #endregion

    }
}
