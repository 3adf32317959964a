/*
 * Keeps the fiscal printer's clock and shift state in line with the computer, working through the
 * FPC driver object, whose Password, Date or Time properties are set before each command call.
 * ResultCode holds the latest driver result and is read by CheckError and by the shift checks. A
 * shift confirmed open is recorded through SetShiftStatus as valid for 24 hours from now.
 */
using System;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {
        public override bool ChangeDateTime()
        {
            if (!LoadFP()) return false;
            
            FPC.Password = DEFAULT_PASSWORD;
            // Only the date part is sent here; SetTime below takes the full current DateTime.
            FPC.Date = DateTime.Now.Date;
            ResultCode = FPC.SetDate();
            // Each step runs only if the previous one succeeded, so the first failing result
            // reaches the CheckError check below.
            if (ResultCode == (int)ErrorFP.NotError) ResultCode = FPC.ConfirmDate();

            // The password is set again before the time command, just as before the date command.
            FPC.Password = DEFAULT_PASSWORD;
            FPC.Time = DateTime.Now;
            if (ResultCode == (int)ErrorFP.NotError) ResultCode = FPC.SetTime();
            
            // The connection is closed whatever the result, and CheckError then decides the
            // outcome.
            CloseConnection();

            if (CheckError(EventType.Standart))
            {
                AppLogs.Info(Resources.Lang.ВыполненоАвтоматическоеВыравниваниеДатыВремениВКассе, _context.Device.Name);
                return true;
            }
            _context.Data.Response = $"{_context.Device.Name}. Имеется разница в дате/времени между кассой и компьютером. Не удалось выполнить автоматическое выравнивание.";
            return false;
        }

        /// <summary>
        /// Проверка и автоматическое открытие смены
        /// </summary>
        public override bool ForcedOpenShift()
        {
            // Returns at once, without connecting, when CheckShiftStatus already reports the shift
            // as valid.
            if (CheckShiftStatus()) return true;

            if (!ConnectionOpen(EPrintTypeCode.Fiscal)) return false;

            try
            {
                CheckOpenDocument();

                int ecrMode = FPC.ECRMode;

                if (ecrMode == (int)ERomModeNamber.OpenSession)
                {
                    SetShiftStatus(DateTime.Now.AddHours(24));
                    CloseConnection();
                    return true;
                }

                // A shift older than 24 hours is not reopened here; the message asks for a
                // Z-report instead.
                if (ecrMode == (int)ERomModeNamber.Session24Hour || ResultCode == (int)ErrorFP.Session24Hours || ResultCode == (int)ErrorFP.Session24Hours_v2)
                {
                    _context.Data.Response = AppLogs.MessageLog(_context.Device.Name + ". Смена превысила 24 часа. Необходимо снять Z-отчёт.");
                    CloseConnection();
                    return false;
                }

                // For a closed shift, a new one is opened and ECRMode is read again to confirm it.
                if (ResultCode == (int)ErrorFP.SessionClose || ecrMode == (int)ERomModeNamber.CloseSharp)
                {
                    FNOpenSession();
                    CheckOpenDocument();    // На всякий случай проверяем документ

                    if (FPC.ECRMode == (int)ERomModeNamber.OpenSession)
                    {
                        SetShiftStatus(DateTime.Now.AddHours(24));
                        CloseConnection();
                        return true;
                    }
                    else
                    {
                        _context.Data.Response = AppLogs.MessageLog($"{_context.Device.Name}. Не удалось открыть смену.");
                        CloseConnection();
                        return false;
                    }
                }

                // No mode matched, so the stored ResultCode settles whether the shift counts as
                // open.
                if (CheckError(EventType.Standart))
                {
                    SetShiftStatus(DateTime.Now.AddHours(24));
                    CloseConnection();
                    return true;
                }
                else 
                    return false;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [R2Electro.ForcedOpenShift]");
                // Errors from closing are ignored so the method still returns false.
                try { CloseConnection();  } catch { }
                return false;
            }

        }
    }
}
