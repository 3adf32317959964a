using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Журнал приложения: запись в файл Logs\yyyy-MM-dd.log и сообщение пользователю
    /// </summary>
    public static class AppLogs
    {
        private static readonly object lockFile = new object();

        /// <summary>
        /// Показ сообщения пользователю (по умолчанию - MessageBox)
        /// </summary>
        public static Action<string, ELogStatus> ShowMessage { get; set; } = ShowMessageBox;

        /// <summary>
        /// Записать сообщение в лог и при необходимости показать его пользователю
        /// </summary>
        /// <returns>Текст сообщения</returns>
        /// <param name="isShow">то же, что showMessage (имя, которым его передают окна)</param>
        /// <param name="isCloseMsgBox">то же, что showMessage (имя, которым его передают драйверы устройств)</param>
        /// <param name="showInfo">то же, что showMessage</param>
        /// <param name="doShow">то же, что showMessage (имя, которым его передаёт ChZMethods)</param>
        public static string MessageLog(string message, ELogStatus status = ELogStatus.Information, bool showMessage = true, bool writeLogFile = true,
            bool? isShow = null, bool? isCloseMsgBox = null, bool? showInfo = null, bool isThrowException = false, bool? doShow = null)
        {
            showMessage = isShow ?? isCloseMsgBox ?? showInfo ?? doShow ?? showMessage;

            if (writeLogFile)
                WriteFile(status, message);

            if (showMessage)
                ShowMessage(message, status);

            if (isThrowException)
                throw new Exception(message);

            return message;
        }

        /// <summary>
        /// Записать исключение в лог и при необходимости показать его пользователю
        /// </summary>
        /// <returns>Текст сообщения</returns>
        /// <param name="LogHeader">то же, что caption</param>
        /// <param name="showInfo">то же, что showMessage</param>
        /// <param name="isShowInTrayForm">показать сообщение пользователю</param>
        /// <param name="isFirstError">ошибка первая в операции (нет ответа устройства); иначе сообщение пользователю не показывается</param>
        /// <param name="isError">запись со статусом ошибки</param>
        /// <param name="addInResult">текст возвращается для ответа устройства (он возвращается всегда)</param>
        /// <param name="debugDisplay">показать сообщение только в отладочной сборке</param>
        /// <param name="isLocalLog">записать в локальный файл лога</param>
        /// <param name="silent">не показывать сообщение пользователю</param>
        public static string MessageLog(Exception ex, string caption = "", ELogStatus status = ELogStatus.Error, bool showMessage = true, bool writeLogFile = true,
            string LogHeader = null, bool? showInfo = null, bool isShowInTrayForm = false, bool isFirstError = true, bool isError = false, bool addInResult = false, bool debugDisplay = false,
            bool isThrowException = false, bool isLocalLog = true, bool silent = false)
        {
            caption = LogHeader ?? caption;
            showMessage = (showInfo ?? showMessage || isShowInTrayForm) && isFirstError && !silent;
            writeLogFile &= isLocalLog;
            if (isError)
                status = ELogStatus.Error;
#if DEBUG
            showMessage |= debugDisplay;
#endif
            string message = string.IsNullOrWhiteSpace(caption) ? ex?.Message : caption + Environment.NewLine + ex?.Message;

            if (writeLogFile)
                WriteFile(status, caption + Environment.NewLine + ex);

            if (showMessage)
                ShowMessage(message, status);

            if (isThrowException)
                throw ex;

            return message;
        }

        /// <summary>
        /// Информация в лог (без сообщения пользователю)
        /// </summary>
        public static void Info(string message, params object[] args) => WriteFile(ELogStatus.Information, Format(message, args));

        /// <summary>
        /// Предупреждение в лог (без сообщения пользователю)
        /// </summary>
        public static void Warning(string message, params object[] args) => WriteFile(ELogStatus.Warning, Format(message, args));

        /// <summary>
        /// Информационное сообщение пользователю
        /// </summary>
        public static void ShowInfo(string message, params object[] args) => MessageLog(Format(message, args), ELogStatus.Information, true, true);

        /// <summary>
        /// Предупреждение пользователю
        /// </summary>
        public static void ShowWarning(string message, params object[] args) => MessageLog(Format(message, args), ELogStatus.Warning, true, true);

        /// <summary>
        /// Сообщение о лицензии: в лог и в журнал приложения
        /// </summary>
        public static void SendLicenceMessage(string message)
        {
            WriteFile(ELogStatus.Information, message);
            ApplicationLog.AddRecord(message, ELogStatus.Information, "TeltaRex License");
        }

        private static string Format(string message, object[] args)
        {
            if (args == null || args.Length == 0)
                return message;
            try
            {
                return string.Format(message, args);
            }
            catch (FormatException)
            {
                return message + " " + string.Join(" ", args);
            }
        }

        private static void ShowMessageBox(string message, ELogStatus status)
        {
            MessageBoxIcon icon;
            switch (status)
            {
                case ELogStatus.Warning:
                    icon = MessageBoxIcon.Warning;
                    break;
                case ELogStatus.Error:
                case ELogStatus.Critical:
                    icon = MessageBoxIcon.Error;
                    break;
                default:
                    icon = MessageBoxIcon.Information;
                    break;
            }
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, icon);
        }

        private static void WriteFile(ELogStatus status, string message)
        {
            try
            {
                string path = Paths.PathDataApp + @"Logs\";
                lock (lockFile)
                {
                    Directory.CreateDirectory(path);
                    File.AppendAllText(path + DateTime.Now.ToString("yyyy-MM-dd") + ".log",
                        $"{DateTime.Now:HH:mm:ss.fff} [{status}] {message}{Environment.NewLine}", Encoding.UTF8);
                }
            }
            catch (Exception)
            {
                // Журнал недоступен: запись пропускается
            }
        }
    }
}
