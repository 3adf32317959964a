/*
 * Aligns the cash register's clock with the computer and prints an X report, both through the
 * shared FPC driver object. Each method first opens the connection through ConnectionOpen and
 * returns false if that fails.
 */
using System;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public partial class ATOLDTO10
    {
        /// <summary>
        /// Writes the computer's local time to the device; a nonzero driver error code is appended
        /// to data.Response and the method returns false.
        /// </summary>
        public static bool ChangeDateTime(ref Scripts.DataTemplate data)
        {
            if (!ConnectionOpen(ref data))
                return false;

            FPC.setParam(FPC.LIBFPTR_PARAM_DATE_TIME, DateTime.Now);
            FPC.writeDateTime();
            int code = FPC.errorCode();

            if (code == 0)
            {
                AppLogs.MessageLog("Выполнено автоматическое выравнивание даты\\времени в кассе", ELogStatus.Information, false);
                return true;
            }
            else
            {
                data.Response = "Имеется разница в дате\\времени между кассой и компьютером. Не удалось выполнить автоматическое выравнивание, ответ устройства: " + code;
                return false;
            }
        }

        /// <summary>
        /// The operator is set from data.User and data.UserUCode and logged in before the report
        /// type is set and the report is requested.
        /// </summary>
        public static bool ReportX(ref Scripts.DataTemplate data)
        {
            if (!ConnectionOpen(ref data))
                return false;

            FPC.setParam(AttributeNumber.OperatorName, data.User);
            FPC.setParam(AttributeNumber.OperatorIdentityNumber, data.UserUCode);

            // A failed login returns false here without logging and without calling CheckError.
            if (FPC.operatorLogin() != 0)
                return false;

            FPC.setParam(FPC.LIBFPTR_PARAM_REPORT_TYPE, FPC.LIBFPTR_RT_X);

            if (FPC.report() != 0)
            {
                AppLogs.MessageLog("АТОЛ. Ошибка снятия X отчета.", ELogStatus.Error, false);

                CheckError(ref data);

                return false;
            }
            else
            {
                AppLogs.MessageLog("АТОЛ. X отчет снят успешно.", ELogStatus.Information, false);

                return true;
            }
        }
    }
}
