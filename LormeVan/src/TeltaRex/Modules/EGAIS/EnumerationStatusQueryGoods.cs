/*
 * Converts integer statuses of goods queries and their documents into Russian texts and writes
 * number and text into a row's StatusInt and Status columns, through a reflection lookup of each
 * member's Description attribute.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class EnumerationStatusQueryGoods
    {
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


        public static void GetStatusDocQueryGoods(DataRowView dr, Int32 StatusInt)
        {
            dr["StatusInt"] = StatusInt;
            dr["Status"] = GetDescription((StatusDocQueryGoods)StatusInt);
        }

        public static void GetStatusDocQueryGoods(DataRow dr, Int32 StatusInt)
        {
            dr["StatusInt"] = StatusInt;
            dr["Status"] = GetDescription((StatusDocQueryGoods)StatusInt);
        }

        /// <summary>
        /// Despite sharing a name with the helpers in EnumerationStatusQueryFormB, this pair
        /// decodes the number as StatusQueryGoods.
        /// </summary>
        public static void GetStatusQueryFormB(DataRowView dr, Int32 StatusInt)
        {
            dr["StatusInt"] = StatusInt;
            dr["Status"] = GetDescription((StatusQueryGoods)StatusInt);
        }

        public static void GetStatusQueryFormB(DataRow dr, Int32 StatusInt)
        {
            dr["StatusInt"] = StatusInt;
            dr["Status"] = GetDescription((StatusQueryGoods)StatusInt);
        }

        /// <summary>
        /// Same numbering as StatusQueryFormB up to RejectUTM at 6: nothing at 2, and no NullMark
        /// or Cancel, so 7 or 8 show as digits.
        /// </summary>
        public enum StatusQueryGoods
        {
            [Description("Новый")] NewAct = 0,
            [Description("Ожидание")] Wait,
            [Description("Отправлен в ЕГАИС")] SendAct = 3,
            [Description("Получен ответ")] AcceptUTM,
            [Description("Записано в БД")] InsertDB,
            [Description("Отказ УТМ")] RejectUTM
        }

        /// <summary>
        /// Unlike StatusDocQueryFormB this runs 0 to 4 without gaps, so GetAllRep is 3 and
        /// Processed is 4; a number saved under one enum reads differently under the other.
        /// </summary>
        public enum StatusDocQueryGoods
        {
            [Description("Новый")] NewAct = 0,
            [Description("Запросы отправляются")] SendAct,
            [Description("Все запросы отправлены. Получение ответов")] SendAllAct,
            [Description("Все ответы получены. Запись в БД")] GetAllRep,
            [Description("Завершен")] Processed
        }
    }
}
