/*
 * Maps stored statuses of register transfer acts to Russian texts and writes number and text into
 * a row's StatusInt and Status columns, using a reflection lookup of the Description attribute;
 * TypeActTransferReg names the two transfer kinds.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    internal class EnumerationStatusTransferReg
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


        /// <summary>
        /// For example 4 is AcceptAccept, so Status becomes "Принят в ЕГАИС"; a number outside 0 to
        /// 5 is written as its digits.
        /// </summary>
        public static void GetStatus(DataRowView dr, Int32 StatusInt)
        {
            dr["StatusInt"] = StatusInt;
            dr["Status"] = GetDescription((StatusActTransferReg)StatusInt);
        }
        public static void GetStatus(DataRow dr, Int32 StatusInt)
        {
            dr["StatusInt"] = StatusInt;
            dr["Status"] = GetDescription((StatusActTransferReg)StatusInt);
        }


        /// <summary>
        /// Numbering matches StatusNotProcessed for 0 to 5, with AcceptUTM 2 and RejectUTM 3; each
        /// alias below repeats a value and its text, so the output does not depend on which name
        /// ToString picks.
        /// </summary>
        public enum StatusActTransferReg
        {
            [Description("Новый")] NewAct = 0,
            [Description("Отправлен в ЕГАИС")] SendAct = 1,
            [Description("Прошел проверку ЕГАИС")] AcceptUTM = 2,
            [Description("Не прошел проверку ЕГАИС")] RejectUTM = 3,
            [Description("Принят в ЕГАИС")] AcceptAccept = 4,
            [Description("Не принят в ЕГАИС")] Rejected = 5,
            // Names used by EditStatusTransferRegistr for the same steps
            [Description("Новый")] InEdit = NewAct,
            [Description("Отправлен в ЕГАИС")] Sent = SendAct,
            [Description("Прошел проверку ЕГАИС")] Agree = AcceptUTM,
            [Description("Не прошел проверку ЕГАИС")] Sended = RejectUTM,
            [Description("Принят в ЕГАИС")] ConfirmedBuyer = AcceptAccept,
            [Description("Не принят в ЕГАИС")] Error = Rejected
        }

        /// <summary>
        /// Values start at 3, so default(TypeActTransferReg), which is 0, names no member and its
        /// description falls back to "0".
        /// </summary>
        public enum TypeActTransferReg
        {
            [Description("Перемещение на Р1")] TransferToShop = 3,

            [Description("Перемещение на Р2")] TransferFromShop = 4
        }
    }
}
