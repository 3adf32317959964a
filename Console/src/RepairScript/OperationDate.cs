/*
 * Rewrites operation timestamps so that the day of one time column matches the other across
 * Operations, Payments and Cashbook. One SET clause and one filter are built from the arguments
 * and applied to each table in that order. The three counts are shown through newTextCounter, and
 * a log row is written on every run, even when nothing changed.
 */
using System;
using System.Windows.Forms;

namespace Console.RepairScript
{
    public class OperationDate : Events
    {
        /// <summary>
        /// Any repairDate other than 1 takes the second branch. Direction 1 sets Date to
        /// UserRealTime's day at 00:00:00. The other direction keeps UserRealTime's time of day and
        /// moves it onto Date's day, so a 14:05:30.123 stamp on day D, with Date on day E, becomes
        /// 14:05:30.123 on day E.
        /// </summary>
        public void UpdateDate(int repairDate, int objectID = 0, DateTime? dtStart = null, DateTime? dtEnd = null)
        {
            try
            {
                this.newTextResult("Выполняется");

                ExecuteQuery queryCommand = new ExecuteQuery();

                // 1 - Поле Дата, по поле Реалтайм
                // 2 - Поле Реалтайм, по полю Date
                string updateFields = repairDate == 1 ? "[Date] = CAST(CONVERT(DATE, [UserRealTime], 20) as NVARCHAR) + ' 00:00:00'" :
                                                        "[UserRealTime] = CAST(CONVERT(DATE, [Date], 20) as NVARCHAR) + ' ' + CAST(CONVERT(Time, [UserRealTime], 20) AS NVARCHAR(12))";

                // A short form of the SET clause, used only in the log message.
                string updateFieldsInfo = repairDate == 1 ? "[Date] = [UserRealTime]" : "[UserRealTime] = [Date]";

                // The range always filters on UserRealTime, whichever column is rewritten, and
                // covers whole days: from the start day at 00:00:00 through the end day at
                // 23:59:59. With neither date given, every row matches.
                string dateRange = string.Empty;
                if (dtStart != null && dtEnd == null)
                    dateRange = string.Format("AND [UserRealTime] >= '{0} 00:00:00'", ((DateTime)dtStart).ToString("yyyy-MM-dd"));
                else if (dtStart == null && dtEnd != null)
                    dateRange = string.Format("AND [UserRealTime] <= '{0} 23:59:59'", ((DateTime)dtEnd).ToString("yyyy-MM-dd"));
                else if (dtStart != null && dtEnd != null)
                    dateRange = string.Format("AND [UserRealTime] >= '{0} 00:00:00' AND [UserRealTime] <= '{1} 23:59:59'",
                        ((DateTime)dtStart).ToString("yyyy-MM-dd"), ((DateTime)dtEnd).ToString("yyyy-MM-dd"));

                // An objectID of 0 or less leaves out the object filter, so every object is
                // changed.
                dateRange = objectID > 0 ? string.Format("{0} AND [objectID] = {1}", dateRange, objectID) : dateRange;

                string InfoRepairOper = string.Empty;

                int rowsUpdated = 0;
                // WHERE 1 = 1 lets the range and object filter, which each start with AND, be
                // appended or left empty.
                string curQuery = string.Format("UPDATE [Operations] SET {0} WHERE 1 = 1 {1}", updateFields, dateRange);

                object res = queryCommand.QueryNoResult(curQuery);
                newTextScripts(curQuery);

                rowsUpdated = (res == null) ? 0 : (int)res;
                InfoRepairOper = string.Format("Обновлено {0} записей в Operations", rowsUpdated) + Environment.NewLine;

                curQuery = string.Format("UPDATE [Payments] SET {0} WHERE 1 = 1 {1}", updateFields, dateRange);
                res = queryCommand.QueryNoResult(curQuery);
                newTextScripts(curQuery);

                rowsUpdated = (res == null) ? 0 : (int)res;
                InfoRepairOper += string.Format("Обновлено {0} записей в Payments", rowsUpdated) + Environment.NewLine;

                curQuery = string.Format("UPDATE [Cashbook] SET {0} WHERE 1 = 1 {1}", updateFields, dateRange);
                res = queryCommand.QueryNoResult(curQuery);
                newTextScripts(curQuery);

                rowsUpdated = (res == null) ? 0 : (int)res;
                InfoRepairOper += string.Format("Обновлено {0} записей в CashBook", rowsUpdated);

                this.newTextCounter(InfoRepairOper);

                curQuery = string.Format("INSERT INTO [ApplicationLog] ([Message], [UserID], [UserRealtime], [MessageSource]) " +
                                    "VALUES ('Выполнено изменение даты в операциях [{0}] для таблиц Operations, Payments, CashBook', {1}, GETDATE(), '{2}')",
                                       updateFieldsInfo, 1, "TeltaRex Console");

                queryCommand.QueryNoResult(curQuery);

                this.newTextResult("Готово");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Возникла ошибка при выполнении исправления.\nСообщение: " + ex.Message, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
