/*
 * Compares the fiscal register's date and time with the computer's clock, and sets the register's
 * date and time from the computer's clock. Both methods open the device with LoadFP and set the
 * default password before sending commands. Both close the connection before judging the result.
 * CheckDateTime reads the status, then compares dates exactly and times within a tolerance.
 * ChangeDateTime runs set-date, confirm-date and set-time in sequence, and each step runs only if
 * the previous one succeeded.
 */
using System;
using System.IO.Ports;
using System.Runtime.Remoting;
using System.Net.Sockets;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using static LormeVan.DeviceManager.Scripts;
using Newtonsoft.Json.Linq;
using RestSharp;
using RestSharp.Authenticators;
using System.Transactions;
using static LormeVan.DeviceManager.ShtrihM;
using System.Data.SqlClient;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihM : IDisposable
    {
        /// <summary>
        /// Сверка дата\время
        /// </summary>
        /// <returns></returns>
        public override bool CheckDateTime()
        {
            // Активируем фискальник
            if (!LoadFP())
                return true;

            // Устанавливаем пароль
            FPC.Password = DEFAULT_PASSWORD;
            ResultCode = FPC.GetECRStatus();
            // The device's date and time are read right after the status request, before the
            // connection is closed.
            DateTime opDate = Convert.ToDateTime(FPC.Date);
            DateTime opTime = Convert.ToDateTime(FPC.Time);

            // Закрываем соединение с кассой
            CloseConnection();

            bool ok = true;

            // Сверяем дату
            if ((opDate < DateTime.Now.Date) || (opDate > DateTime.Now.Date))
            {
                // Any calendar-day mismatch fails the check, even if the clocks are only seconds
                // apart across midnight.
                ok = false;
                AppLogs.MessageLog($"Дата {opDate} на кассе отличается от даты {DateTime.Now} на компьютере", ELogStatus.Warning);
            }

            // Only the time of day is compared, so 23:58 against 00:02 gives 1436 minutes rather
            // than 4.
            double minDiff = Math.Abs((opTime.TimeOfDay.Subtract(DateTime.Now.TimeOfDay)).TotalMinutes);
            // The tolerance is strict: 10:03 against 10:00 gives 3 minutes and passes, while
            // exactly 5 minutes fails.
            if (minDiff >= 5)
            {
                ok = false;
                AppLogs.MessageLog($"Время {opTime.TimeOfDay} на кассе отличается от времени {DateTime.Now.TimeOfDay} на компьютере более чем на 5 минут", ELogStatus.Warning);
            }


            data.Response = $"Имеется разница в дате\\времени между кассой и компьютером.";
            return ok;
        }
        /// <summary>
        /// Автовыравнивание даты и времени
        /// </summary>
        /// <returns></returns>
        public override bool ChangeDateTime()
        {
            // Активируем фискальник
            if (!LoadFP())
                return false;

            // Устанавливаем пароль
            FPC.Password = DEFAULT_PASSWORD;
            FPC.Date = DateTime.Now.Date;
            ResultCode = FPC.SetDate();
            // ResultCode keeps the first failing code, because later steps are skipped once one
            // step fails.
            if (ResultCode == (int)ErrorFP.NotError)
                ResultCode = FPC.ConfirmDate();

            // Устанавливаем пароль
            FPC.Password = DEFAULT_PASSWORD;
            FPC.Time = DateTime.Now;
            if (ResultCode == (int)ErrorFP.NotError)
                ResultCode = FPC.SetTime();

            // Закрываем соединение с кассой
            CloseConnection();

            // The connection is already closed at this point, so it gets closed whether or not the
            // update succeeded.
            if (CheckError(EventType.Standart))
            {
                AppLogs.MessageLog("Выполнено автоматическое выравнивание даты\\времени в кассе");
                return true;
            }

            data.Response = $"Имеется разница в дате\\времени между кассой и компьютером. Не удалось выполнить автоматическое выравнивание.";
            return false;
        }
    }
}
