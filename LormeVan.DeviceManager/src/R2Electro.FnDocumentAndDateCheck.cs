/*
 * Prints a copy of a fiscal document from the driver's receipt database and checks the register's
 * date and time against the computer's clock. Both methods go through the FPC driver object. They
 * set the default password first, store each driver result in ResultCode, close the connection
 * when done and report problems through _context.Data.Response.
 */
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using System;

namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {
        public bool PrintFnDocument(int documentNumber)
        {
            // Zero or negative numbers are rejected before any connection is opened, so no close
            // is needed here.
            if (documentNumber <= 0) return false;
            if (!ConnectionOpen(EPrintTypeCode.Fiscal)) return false;
            try
            {
                FPC.Password = DEFAULT_PASSWORD;
                FPC.DocumentNumber = documentNumber;
                // Any exception from clearing these two properties is swallowed, so the print call
                // below still runs.
                try
                {
                    FPC.SerialNumber = string.Empty;
                }
                catch { }
                try
                {
                    FPC.DBFilePath = string.Empty;
                }
                catch { }
                ResultCode = (int)FPC.DBPrintDocument();
                // These two codes get their own messages (document not in the driver's receipt
                // database, database file missing) and bypass CheckError.
                if (ResultCode == -41 || ResultCode == -42)
                {
                    var message = ResultCode == -41
                        ? "документ не найден в базе чеков драйвера"
                        : "файл базы чеков драйвера не найден"; 
                    _context.Data.Response = AppLogs.MessageLog(
                        $"{_context.Device.Name}. Не удалось напечатать копию ФД {documentNumber}: {message}.");
                    return false;
                }
                // The copy counts as printed only when CheckError returns true; otherwise the
                // method returns false.
                if (CheckError(EventType.Standart))
                {
                    AppLogs.MessageLog($"{_context.Device.Name}. Напечатана копия документа ФД {documentNumber}.",
                        ELogStatus.Success);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                _context.Data.Response = AppLogs.MessageLog(ex,
                    $"{_context.Device.Name}. Не удалось напечатать копию ФД {documentNumber}.", addInResult: true);
                return false;
            }
            finally
            {
                // The finally block closes the connection after every return taken once the
                // connection is open. A failure while closing is swallowed so it cannot replace
                // the method's result.
                try
                {
                    CloseConnection();
                }
                catch { }
            }
        }

        public override bool CheckDateTime()
        {
            if (!LoadFP()) return true;
            FPC.Password = DEFAULT_PASSWORD;
            ResultCode = (int)FPC.GetECRStatus();

            // Connection errors and the wrong-mode error close the connection and fail the check.
            // Any other code continues to read the date and time.
            switch ((ErrorFP)ResultCode)
            {
                case ErrorFP.ConnectTimeout:
                case ErrorFP.PortUsed:
                case ErrorFP.NotAvailablePort:
                case ErrorFP.NotConn:
                    _context.Data.Response = AppLogs.MessageLog(string.Format(Resources.Lang.ОтсутствуетСоединенияСУстройством, _context.Device.Name));
                    CloseConnection();
                    return false;
                case ErrorFP.NotForCurrentMode:
                    _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Команда не поддерживается в данном режиме");
                    CloseConnection();
                    return false;
            }

            var fiscalDate = Convert.ToDateTime(FPC.Date);
            var fiscalTime = Convert.ToDateTime(FPC.Time);
            // The values are remembered and the connection is closed before the comparison, which
            // needs no device access.
            RememberFiscalDateTime(fiscalDate, fiscalTime);
            CloseConnection();

            bool result = true;

            if (fiscalDate != DateTime.Now.Date)
            {
                result = false;
                AppLogs.MessageLog($"Дата {fiscalDate} на кассе отличается от даты {DateTime.Now} на компьютере");
            }

            // Only times of day are compared, so register 23:59 against computer 00:01 gives 1438
            // minutes, not 2. Convert.ToInt32 rounds a fraction to the nearest even number, so 2.5
            // becomes 2.
            int diffTimeMinutes = Convert.ToInt32(Math.Abs((fiscalTime.TimeOfDay - DateTime.Now.TimeOfDay).TotalMinutes));

            if (diffTimeMinutes >= CurrentSettings_v2.ToSetting("ValidTimeDifference"))
            {
                result = false;
                AppLogs.MessageLog(
                    $"Время {fiscalTime.TimeOfDay} на кассе отличается от времени {DateTime.Now.TimeOfDay} на компьютере более чем на {CurrentSettings_v2.CheckDateTimeFP} минут");
            }

            _context.Data.Response = string.Format(Lang.ИмеетсяРазницаВДатеВремениМеждуКассойИКомпьютером, _context.Device.Name);

            return result;
        }
    }
}
