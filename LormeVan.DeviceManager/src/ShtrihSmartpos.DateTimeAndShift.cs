/*
 * Keeps the fiscal register's date, time and shift state in step with the computer. ChangeDateTime
 * sets the date, confirms it, then sets the time, and each step runs only while the result code is
 * still NotError. ForcedOpenShift reads the register mode, then records an open shift, refuses
 * when a Z-report is due, or opens a session and checks again. Each successful open marks the
 * shift as open for the next 24 hours.
 */
using System;
using LormeVan.BusinesLogic;
using LormeVan.Resources;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihSmartpos : FiscalPrintBase
    {
        public override bool ChangeDateTime()
        {
            // If the load fails, nothing is sent and no response message is set.
            if (!LoadFP())
                return false;

            FPC.Password = DEFAULT_PASSWORD;
            FPC.Date = DateTime.Now.Date;
            resultCode = FPC.SetDate();
            // A failed SetDate skips the confirm and the time steps, and its code is what
            // CheckError sees.
            if (resultCode == (int)ErrorFP.NotError)
                resultCode = FPC.ConfirmDate();
            if (resultCode == (int)ErrorFP.NotError)
            {
                FPC.Password = DEFAULT_PASSWORD;
                FPC.Time = DateTime.Now;
                resultCode = FPC.SetTime();
            }
            CloseConnection();

            if (CheckError(EventType.Standart))
            {
                AppLogs.Info(LormeVan.Resources.Lang.ВыполненоАвтоматическоеВыравниваниеДатыВремениВКассе, _context.Device.Name);
                return true;
            }

            _context.Data.Response = $@"{_context.Device.Name}. Имеется разница в дате/времени между кассой и компьютером. Не удалось выполнить автоматическое выравнивание.";
            return false;
        }

        public override bool ForcedOpenShift()
        {
            // An open shift that is already recorded returns without contacting the register.
            if (CheckShiftStatus()) return true;

            if (!ConnectionOpen(EPrintTypeCode.Fiscal)) return false;

            try
            {
                CheckOpenDocument();
                int mode = FPC.ECRMode;

                if (mode == 2)//открыта
                {
                    SetShiftStatus(DateTime.Now.AddHours(24));
                    CloseConnection();
                    return true;
                }

                // resultCode is left by CheckOpenDocument, so these error codes count alongside
                // the mode.
                if (mode == 3 || resultCode == (int)ErrorFP.Session24Hours || resultCode == (int)ErrorFP.Session24Hours_v2)//смена превысила 24 часа
                {
                    _context.Data.Response = AppLogs.MessageLog($@"{_context.Device.Name}. Смена превысила 24 часа. Необходимо снять Z-отчёт.");
                    CloseConnection();
                    return false;
                }

                // Any other mode that is not closed counts as an open shift if CheckError finds no
                // error.
                if (resultCode != (int)ErrorFP.SessionClose && mode != 4)//4 - закрыта, можно открыть
                {
                    if (CheckError(EventType.Standart))
                    {
                        SetShiftStatus(DateTime.Now.AddHours(24));
                        CloseConnection();
                        return true;
                    }
                    else
                        return false;
                }

                FNOpenSession();
                CheckOpenDocument();

                // The mode is read again because only mode 2 shows that the session really opened.
                if (FPC.ECRMode == 2)
                {
                    SetShiftStatus(DateTime.Now.AddHours(24));
                    CloseConnection();
                    return true;
                }
                _context.Data.Response = AppLogs.MessageLog($@"{_context.Device.Name}. Не удалось открыть смену.");
                CloseConnection();
                return false;
            }
            catch (Exception e)
            {
                AppLogs.MessageLog(e, "Method [ShtrihSmartpos.ForcedOpenShift]", isError: true);
                // Errors from closing are swallowed so the first exception stays the one that is
                // logged.
                try { CloseConnection(); } catch { }
                return false;
            }
        }
    }
}
