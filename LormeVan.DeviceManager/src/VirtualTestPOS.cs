/*
 * Simulates a card POS terminal: each operation shows the operator a Yes/No message box, and the
 * answer alone decides the outcome. On Yes, the data template gets the fixed slip text and a
 * success response, and the method returns true. On No, the shared ResultCode becomes the test
 * error, an error text goes into Response, and the method returns false. Sale also totals some
 * payment rows and may ask the device object a follow-up question. Any exception is logged, turned
 * into a Response text, and reported as false.
 */
using LormeVan.BusinesLogic;
using System;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
    public partial class VirtualTestPOS
    {
        /// <summary>
        /// Объект содержит ссылку на раннее переданный объект управления устройством
        /// </summary>
        private readonly Devices_v2 device;

        /// <summary>
        /// Готовый текст сообщения
        /// </summary>
        private const string MessageQuestion = "Если желаете успешно завершить операцию по [тестовому POS терминалу] нажмите [Да]. Для выхода с ошибкой нажмите [Нет].";
        /// <summary>
        /// Every successful call copies this same text into BankSlip, so the slip never depends on
        /// the operation or the amount.
        /// </summary>
        private const string FakeSlipReport = "##############################\n#     Это тестовый слип      #\n##############################\n#   Тут какая-то информация  #\n#      полученная успешно    #\n##############################\n                              \n                              \n~S                            ";

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="device">Ссылка устройства для вызова базовых методов</param>
        public VirtualTestPOS(Devices_v2 device)
        {
            // Only Sale reads this field, and only when TypeOperation is not 2; the parameterless
            // constructor leaves it null.
            this.device = device;
        }

        /// <summary>
        /// Пустой конструктор
        /// </summary>
        public VirtualTestPOS()
        { }

        /// <summary>
        /// Варианты ошибок 
        /// </summary>
        private enum EFunc
        {
            /// <summary>
            /// The report methods switch on this value: zero passes, and any other value, such as
            /// 999 after a No answer, takes the error branch.
            /// </summary>
            NotError = 0,
            /// <summary>
            /// Условная тестовая ошибка
            /// </summary>
            TestError = 999
        }

        /// <summary>
        /// Получить последний код ошибки
        /// </summary>
        private int ResultCode { get; set; }

        /// <summary>
        /// Снять отчёт по всем типам карт[полный отчет].
        /// </summary>
        public bool ControlReport(Scripts.DataTemplate data)
        {
            try
            {
                // ResultCode is shared by all operations, so it is reset first; otherwise an
                // earlier No answer would still read as an error here.
                ResultCode = (int)EFunc.NotError;
                // ServiceNotification makes the box appear on the active desktop even without an
                // owner window. Answering No sets ResultCode to 999.
                if (MessageBox.Show(MessageQuestion, "Выбор действия", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification) == DialogResult.No) ResultCode = (int)EFunc.TestError;

                switch ((EFunc)ResultCode)
                {
                    case EFunc.NotError: break;
                    // Example: after a No answer, Response becomes the text with [999] and the
                    // method returns false, leaving BankSlip as it was.
                    default: data.Response = string.Format("Ошибка [{0}] снятия отчёта по всем типам карт по [тестовому POS терминалу]. Обратитесь к специалисту.", ResultCode); return false;
                }

                data.BankSlip = FakeSlipReport;
                // The value returned by AppLogs.MessageLog is what the caller receives as
                // Response.
                data.Response = AppLogs.MessageLog("Отчет по всем типам карт [полный отчет] выполнен успешно!", ELogStatus.Information);
                // The slip text is logged as a separate entry after the success message.
                AppLogs.MessageLog("Cheque от [тестовый POS терминал]:\n" + data.BankSlip, ELogStatus.Information);
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged at Information level, and the returned text becomes the
                // Response shown to the caller.
                data.Response = AppLogs.MessageLog(ex, "Ошибка снятия отчёта по всем типам карт по [тестовому POS терминалу]. Обратитесь к специалисту.", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Закрыть смену
        /// </summary>
        public bool ReportZ(Scripts.DataTemplate data)
        {
            try
            {
                // Same flow as ControlReport; only the error and success texts differ.
                ResultCode = (int)EFunc.NotError;
                if (MessageBox.Show(MessageQuestion, "Выбор действия", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification) == DialogResult.No) ResultCode = (int)EFunc.TestError;

                switch ((EFunc)ResultCode)
                {
                    case EFunc.NotError: break;
                    default: data.Response = string.Format("Ошибка [{0}] выполения сверки итогов по [тестовому POS терминалу]. Обратитесь к специалисту.", ResultCode); return false;
                }

                data.BankSlip = FakeSlipReport;
                data.Response = AppLogs.MessageLog("Сверка итогов выполнена успешно", ELogStatus.Information);
                AppLogs.MessageLog("Cheque от [тестовый POS терминал]:\n" + data.BankSlip, ELogStatus.Information);
                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "Ошибка выполнения сверки итогов по [тестовому POS терминалу]. Обратитесь к специалисту.", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Снятие сокращённого отчёта по операциям
        /// </summary>
        public bool ReportX(Scripts.DataTemplate data)
        {
            try
            {
                // Same flow as ControlReport, with texts for the short card report.
                ResultCode = (int)EFunc.NotError;
                if (MessageBox.Show(MessageQuestion, "Выбор действия", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification) == DialogResult.No) ResultCode = (int)EFunc.TestError;

                switch ((EFunc)ResultCode)
                {
                    case EFunc.NotError: break;
                    default: data.Response = string.Format("Ошибка [{0}] снятия краткого отчёта по [тестовому POS терминалу]. Обратитесь к специалисту.", ResultCode); return false;
                }

                data.BankSlip = FakeSlipReport;
                data.Response = AppLogs.MessageLog("Х-отчет по картам [краткий отчет] выполнен успешно!", ELogStatus.Information);
                AppLogs.MessageLog("Cheque от [тестовый POS терминал]:\n" + data.BankSlip, ELogStatus.Information);
                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "Ошибка снятия краткого отчёта по [тестовому POS терминалу]. Обратитесь к специалисту.", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Провести операцию по карте через тестовый POS терминал
        /// </summary>
        public bool Sale(Scripts.DataTemplate data)
        {
            try
            {
                // Only rows with ID 3 are summed; for example, rows (1, 500), (3, 200) and (3, 50)
                // give 250. A non-numeric ID or Sum throws and ends in the catch block. The total
                // is used only in the log line below.
                decimal sum = 0;
                foreach (System.Data.DataRow dr in data.dtPayClientSum.Rows)
                {
                    if (Convert.ToInt32(dr["ID"]) == 3) sum += Convert.ToDecimal(dr["Sum"]);
                }

                ResultCode = (int)EFunc.NotError;
                // Unlike the report methods, this box uses no ServiceNotification option or
                // explicit default button.
                if (MessageBox.Show(MessageQuestion, "Выбор действия", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) ResultCode = (int)EFunc.TestError;

                if (ResultCode != (int)EFunc.NotError)
                {
                    // Here the error text is both logged as a Warning and used as the Response.
                    data.Response = AppLogs.MessageLog(string.Format("Ошибка [{0}] проведения операции по [тестовому POS терминалу]. Обратитесь к специалисту.", ResultCode), ELogStatus.Warning);
                    return false;
                }

                // When TypeOperation is 2, short-circuit evaluation skips the device call
                // entirely. Otherwise SetResponse is asked with argument 1, and a false result
                // only adds a cancel or refund log line; the sale still completes as successful.
                if (data.TypeOperation != 2 && !device.SetResponse("Для возврата в пределах текущей смены работы терминала выберите [Отмена операции], иначе выберите [Возврат].", 1)) AppLogs.MessageLog("Отмена(возврат) операци по [тестовому POS терминалу].", ELogStatus.Information);

                // C2 formats the sum as currency with two decimals in the current culture.
                AppLogs.MessageLog(string.Format("Проведена операция по [тестовому POS терминалу] на сумму {0:C2}", sum), ELogStatus.Information);

                data.BankSlip = FakeSlipReport;
                // Unlike the reports, the success Response here is a fixed word and not a logged
                // message.
                data.Response = "Успешно";

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "Ошибка проведения операции по [тестовому POS терминалу]. Обратитесь к специалисту.", ELogStatus.Information);
                return false;
            }
        }
    }
}
