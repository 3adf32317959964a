/*
 * Reprints a fiscal document by its number from the driver's receipt database, and checks the
 * device clock against the computer's. Both methods drive the shared FPC driver object in the same
 * order: open or load the device, set the password and inputs, call a driver method, then read the
 * shared resultCode. Each close the connection before returning. Outcomes go to the application
 * log, and in some cases to _context.Data.Response.
 */
using System;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Класс для работы со Штрих-М Смарт
    /// Для работы нужна только DLL
    /// Реализован дополнительный функционал:
    /// 1. Печать копии чека
    /// Учитывает номера секций 1 и 2 как 0 и 1( Документа).
    /// </summary>
    public partial class ShtrihSmartpos : FiscalPrintBase
    {
        /// <summary>
        /// Повторить печать документа
        /// </summary>
        /// <param name="documentNumber">номер документа</param>
        /// <returns>true - напечатан, false - ошибка печати</returns>
        public bool PrintFnDocument(int documentNumber)
        {
            // Document numbers start at 1, so zero or negative input fails before the device is
            // touched.
            if (documentNumber <= 0)
            {
                return false;
            }

            // Without an open fiscal connection nothing is sent, and the finally block below is
            // never reached.
            if (!ConnectionOpen(EPrintTypeCode.Fiscal))
            {
                return false; //Ошибка
            }

            try
            {
                FPC.Password = DEFAULT_PASSWORD;
                FPC.DocumentNumber = documentNumber;
                // A failure to set this property is ignored, so it does not stop the reprint.
                try
                {
                    FPC.SerialNumber = string.Empty;
                }
                catch
                {
                }

                try
                {
                    FPC.DBFilePath = string.Empty;
                }
                catch
                {
                }

                // DBPrintDocument reads the document from the driver's local receipt database, so
                // the result depends on that database.
                resultCode = FPC.DBPrintDocument();

                // Per the messages below, -41 means the document is missing from the driver's
                // receipt database and -42 means the database file is missing. Both become a
                // warning instead of going through CheckError.
                if (resultCode == -41 || resultCode == -42)
                {
                    string error = resultCode == -41 ? "документ не найден в базе чеков драйвера" : "файл базы чеков драйвера не найден";
                    _context.Data.Response = AppLogs.MessageLog(string.Format("{0}. Не удалось напечатать копию ФД {1}: {2}.", _context.Device.Name, documentNumber, error), ELogStatus.Warning);

                    return false;
                }

                // All other non-success codes are handled and reported by CheckError.
                if (!CheckError(EventType.Standart))
                {
                    return false;
                }

                AppLogs.MessageLog(string.Format("{0}. Напечатана копия документа ФД {1}.", _context.Device.Name, documentNumber), ELogStatus.Normal);

                return true;
            }
            catch (Exception ex)
            {
                _context.Data.Response = AppLogs.MessageLog(ex, string.Format("{0}. Не удалось напечатать копию ФД {1}.", _context.Device.Name, documentNumber));
                return false;
            }
            finally
            {
                // Closing runs on every exit path after the connection opened, and a close failure
                // is swallowed so it cannot change the returned result.
                try
                {
                    CloseConnection();
                }
                catch
                {

                }
            }
        }

       /// <summary>
        /// Проверить корректность установленной даты
        /// </summary>
        /// <returns></returns>
        public override bool CheckDateTime()
        {
            // If the driver can't be loaded, the check reports the clock as valid.
            if (!LoadFP())
            {
                return true;
            }

            //код пароля
            FPC.Password = DEFAULT_PASSWORD;

            //код результата
            resultCode = FPC.GetECRStatus();

            // Connection-type errors and the wrong-mode error end the check with false. Every
            // other code falls through, and Date and Time are read as usual.
            switch (resultCode)
            {
                case (int)ErrorFP.ConnectTimeout:
                case (int)ErrorFP.PortUsed:
                case (int)ErrorFP.NotAvailablePort:
                case (int)ErrorFP.NotConn:
                    _context.Data.Response = AppLogs.MessageLog(String.Format(Resources.Lang.ОтсутствуетСоединенияСУстройством, _context.Device.Name), ELogStatus.Warning);
                    CloseConnection();
                    return false;

                case (int)ErrorFP.NotForCurrentMode:
                    _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Команда не поддерживается в данном режиме", ELogStatus.Warning);
                    CloseConnection();
                    return false;

                default:
                    break;
            }

            DateTime DateFp = Convert.ToDateTime(FPC.Date);
            DateTime TimeFp = Convert.ToDateTime(FPC.Time);

            // The device's date and time are stored before the connection closes.
            RememberFiscalDateTime(DateFp, TimeFp);

            CloseConnection();

            //сверяем дату
            bool resultValidity = true;

            // The device date must equal today's computer date exactly.
            if (DateFp < DateTime.Now.Date || DateFp > DateTime.Now.Date)
            {
                resultValidity = false;
                AppLogs.MessageLog(String.Format("Дата {0} на кассе отличается от даты {1} на компьютере", DateFp, DateTime.Now), ELogStatus.Warning);
            }

            //сверяем время
            int diffTime = Convert.ToInt32(Math.Abs(TimeFp.TimeOfDay.Subtract(DateTime.Now.TimeOfDay).TotalMinutes));

            // A difference equal to the configured limit already counts as invalid.
            if (diffTime >= CurrentSettings_v2.ToSetting("ValidTimeDifference"))
            {
                resultValidity = false;
                AppLogs.MessageLog(String.Format("Время {0} на кассе отличается от времени {1} на компьютере более чем на {2} минут", TimeFp.TimeOfDay, DateTime.Now.TimeOfDay, CurrentSettings_v2.CheckDateTimeFP), ELogStatus.Warning);
            }

            _context.Data.Response = String.Format(Resources.Lang.ИмеетсяРазницаВДатеВремениМеждуКассойИКомпьютером, _context.Device.Name);

            return resultValidity;
        }
    }
}
