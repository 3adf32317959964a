/*
 * Turns stored integer statuses into Russian texts and writes both number and text into a row's
 * StatusInt and Status columns. Two pairs of helpers, one pair for each enum, do the same write,
 * and each pair has a DataRowView and a DataRow overload.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    internal class EnumerationStatusQueryFormB
    {
        /// <summary>
        /// Same lookup as in the other status classes: a number without a member comes back as its
        /// digits.
        /// </summary>
        public static string GetDescription(Enum enumElement)
        {
            var memInfo = enumElement.GetType().GetMember(enumElement.ToString());

            if (memInfo != null && memInfo.Length > 0)
            {
                var attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute),
                    false);

                if (attrs != null && attrs.Length > 0)
                {
                    return ((DescriptionAttribute)attrs[0]).Description;
                }
            }

            return enumElement.ToString();
        }


        public static void GetStatusDocQueryFormB(DataRowView dr, Int32 StatusInt)
        {
            dr["StatusInt"] = StatusInt;
            dr["Status"] = GetDescription((StatusDocQueryFormB)StatusInt);
        }

        public static void GetStatusDocQueryFormB(DataRow dr, Int32 StatusInt)
        {
            dr["StatusInt"] = StatusInt;
            dr["Status"] = GetDescription((StatusDocQueryFormB)StatusInt);
        }

        public static void GetStatusQueryFormB(DataRowView dr, Int32 StatusInt)
        {
            dr["StatusInt"] = StatusInt;
            dr["Status"] = GetDescription((StatusQueryFormB)StatusInt);
        }

        public static void GetStatusQueryFormB(DataRow dr, Int32 StatusInt)
        {
            dr["StatusInt"] = StatusInt;
            dr["Status"] = GetDescription((StatusQueryFormB)StatusInt);
        }

        /// <summary>
        /// Wait is 1 and SendAct is set to 3, so 2 has no member and the later names follow on:
        /// AcceptUTM 4, InsertDB 5, RejectUTM 6, NullMark 7, Cancel 8. Status 2 therefore shows as
        /// "2".
        /// </summary>
        public enum StatusQueryFormB
        {
            [Description("Новый")] NewAct = 0,
            [Description("Ожидание")] Wait,
            [Description("Отправлен в ЕГАИС")] SendAct = 3,
            [Description("Получен ответ")] AcceptUTM,
            [Description("Записано в БД")] InsertDB,
            [Description("Отказ УТМ")] RejectUTM,
            [Description("Документ не содержит марок")] NullMark,
            [Description("Отмена")] Cancel
        }

        /// <summary>
        /// SendAllAct is 2 and GetAllRep jumps to 4, leaving 3 without a member; Processed is 5 and
        /// Cancelled follows as 6.
        /// </summary>
        public enum StatusDocQueryFormB
        {
            [Description("Новый")] NewAct = 0,
            [Description("Запросы отправляются")] SendAct,
            [Description("Все запросы отправлены. Получение ответов")] SendAllAct,
            [Description("Все ответы получены")] GetAllRep = 4,
            [Description("Завершен")] Processed = 5,
            [Description("Отменен")] Cancelled
        }
    }
}
