/*
 * Turns an integer document-type code into its Russian display label and writes both into a data
 * row. The enum holds one code per type, with its label in a Description attribute. Each GetType
 * overload casts the code to the enum and asks GetDescription for the label, which reads the
 * attribute and falls back to the enum text.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Security.Policy;
using System.Windows.Forms;
namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class EnumInfoTypeDocs
    {
        /// <summary>
        /// Values are implicit, counting from 0 in declaration order (TTN is 0, R2 is 2, OptSale is
        /// 17), so reordering or inserting members changes what stored codes mean.
        /// </summary>
        public enum InfoTypeDocs
        {
            [Description("ТТН")] TTN,
            [Description("Остатки Р1")] R1,
            [Description("Остатки Р2")] R2,
            [Description("Перемещение на р1")] TransfR1,
            [Description("Перемещение на Р2")] TransfR2,
            [Description("Возврат поставщику")] Return,
            [Description("Списание|Регистр 1|ActWriteOff_v3")] ActWriteOffR1,
            [Description("Постановка на баланс|Регистр 1|ActChargeOn_v2")] ActChargeR1,
            [Description("Перемещение в подразделение (расход)")] Transfer,
            [Description("Запрос необработанных ТТН")] GetNotProcessed,
            [Description("Перезапрос ТТН")] ReAnswerTTN,
            [Description("Списание|Регистр 2|ActWriteOffShop_v2")] ActWriteOffR2,
            [Description("Постановка на баланс|Регистр 2|ActChargeOnShop_v2")] ActChargeR2,
            [Description("Запрос марок по справке Б")] ActFormB,
            [Description("Запрос марок по справке Б (детали)")] ActDetailsFormB,
            [Description("Запрос данных по товарам")] ActQueryGoods,
            [Description("Перемещение в подразделение")] TransferIn,
            [Description("Оптовая продажа")] OptSale,

        }
        public static string GetDescription(Enum enumElement)
        {
            // For a code with no named member, such as 40, ToString gives "40", GetMember finds
            // nothing, and "40" is returned.
            MemberInfo[] memInfo = enumElement.GetType().GetMember(enumElement.ToString());
            if (memInfo != null && memInfo.Length > 0)
            {
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attrs != null && attrs.Length > 0)
                    return ((DescriptionAttribute)attrs[0]).Description;
            }
            return enumElement.ToString();
        }
        public static void GetType(DataRowView dr, int StatusInt)
        {

            // The row must already have StatusInt and Status columns.
            dr["StatusInt"] = StatusInt;
            dr["Status"] = GetDescription((InfoTypeDocs)StatusInt);

        }
        /// <summary>
        /// Same as the DataRowView overload, for a plain DataRow.
        /// </summary>
        public static void GetType(DataRow dr, int StatusInt)
        {

            dr["StatusInt"] = StatusInt;
            dr["Status"] = GetDescription((InfoTypeDocs)StatusInt);

        }
    }
}
