/*
 * Compares the fiscal device's clock with the computer's clock, sets the device clock to the
 * computer's time, routes report requests to the matching report method and logs the current user
 * in as the operator. Each device call first sets its inputs with FPC.setParam and then runs the
 * action. When a date or time check or the clock write fails, the text for the caller goes into
 * _context.Data.Response.
 */
using System;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
        #region Public virtual methods
        public override Boolean CheckDateTime()
        {
            // With no open connection the check returns false and leaves Response untouched.
            if (!ConnectionOpen())
                return false;

            FPC.setParam(FPC.LIBFPTR_PARAM_DATA_TYPE, FPC.LIBFPTR_DT_DATE_TIME);
            FPC.queryData();

            DateTime fiscalDateTime = FPC.getParamDateTime(FPC.LIBFPTR_PARAM_DATE_TIME);
            RememberFiscalDateTime(fiscalDateTime);

            bool equalDate = true;

            // Only the calendar day is compared, so a device date a day ahead or a day behind both
            // count as a mismatch.
            if (fiscalDateTime.Date < DateTime.Now.Date ||
                fiscalDateTime.Date > DateTime.Now.Date)
            {
                equalDate = false;
                AppLogs.MessageLog(
                    $"Дата {fiscalDateTime} на кассе отличается от даты {DateTime.Now} на компьютере",
                    ELogStatus.Warning);
            }

            // Only time of day is subtracted, so 23:59 on the device against 00:01 on the computer
            // gives 1438 minutes, not 2.
            TimeSpan timeDifferent = fiscalDateTime.TimeOfDay;
            timeDifferent = timeDifferent.Subtract(DateTime.Now.TimeOfDay);
            // Convert.ToInt32 rounds the absolute gap to a whole number, so 2.6 minutes becomes 3
            // before the threshold test.
            double minutes = Convert.ToInt32(Math.Abs(timeDifferent.TotalMinutes));
            if (minutes >= CurrentSettings_v2.ToSetting("ValidTimeDifference"))
            {
                equalDate = false;
                AppLogs.MessageLog(
                    $"Время {fiscalDateTime.TimeOfDay} на кассе отличается от времени {DateTime.Now.TimeOfDay} на компьютере более чем на {CurrentSettings_v2.CheckDateTimeFP} минут",
                    ELogStatus.Warning);
            }

            // Date and time failures share one response message; both log lines are still written.
            if (!equalDate)
                _context.Data.Response =
                    string.Format(
                        LormeVan.Resources.Lang
                            .ИмеетсяРазницаВДатеВремениМеждуКассойИКомпьютером, _context.Device.Name);

            return equalDate;
        }

        public override bool ChangeDateTime()
        {
            if (!ConnectionOpen())
                return false;

            FPC.setParam(FPC.LIBFPTR_PARAM_DATE_TIME, DateTime.Now);
            FPC.writeDateTime();

            // The device result is read through errorCode after the write, and 0 means success.
            int result = FPC.errorCode();
            if (result == 0)
            {
                AppLogs.MessageLog(
                    string.Format(
                        LormeVan.Resources.Lang
                            .ВыполненоАвтоматическоеВыравниваниеДатыВремениВКассе, _context.Device.Name),
                    ELogStatus.Information);
                return true;
            }
            _context.Data.Response =
                "Имеется разница в дате\\времени между кассой и компьютером. Не удалось выполнить автоматическое выравнивание, ответ устройства: " +
                result.ToString();
            return false;
        }

        public override Boolean PrintReport(EReceiptType receiptType)
        {
            switch (receiptType)
            {
                case EReceiptType.ReportZ:
                    return ReportZ(false);
                case EReceiptType.ReportX:
                    return ReportX();
                case EReceiptType.ReportFront:
                    return ReportFront();
                default:
                    // Any other receipt type prints nothing and reports failure.
                    return false;
            }
        }

        private bool OperatorLogin()
        {
            FPC.setParam(AttributeNumber.OperatorName, _context.Data.User);
            FPC.setParam(AttributeNumber.OperatorIdentityNumber, _context.Data.UserUCode);
            // Any non-zero result from operatorLogin counts as failure.
            if (FPC.operatorLogin() != 0)
                return false;

            return true;
        }

        #endregion
    }
}
