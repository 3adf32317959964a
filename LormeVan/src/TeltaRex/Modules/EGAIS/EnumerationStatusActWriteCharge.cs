/*
 * Maps the integer status of a balance act to its Russian description and writes both into a row's
 * StatusInt and Status columns, with a reflection lookup of the Description attribute doing the
 * mapping. Registr and TypeAct are plain enums kept next to it.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class EnumerationStatusActWriteCharge
    {
        /// <summary>
        /// Finds the enum member by its ToString name and returns the first DescriptionAttribute
        /// text; a value with no named member, such as (StatusActWriteCharge)9, prints as "9",
        /// finds no member and comes back as "9".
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


        /// <summary>
        /// For example 3 becomes AcceptUTM, so StatusInt gets 3 and Status gets "Прошел проверку
        /// ЕГАИС"; the row must have both columns.
        /// </summary>
        public static void GetStatusActWriteCharge(DataRowView dr, Int32 StatusInt)
        {
            dr["StatusInt"] = StatusInt;
            dr["Status"] = GetDescription((StatusActWriteCharge)StatusInt);
        }
        public static void GetStatusActWriteCharge(DataRow dr, Int32 StatusInt)
        {
            dr["StatusInt"] = StatusInt;
            dr["Status"] = GetDescription((StatusActWriteCharge)StatusInt);
        }


        public enum Registr
        {
            [Description("1 регистр")] R1,
            [Description("2 регистр")] R2
        }

        public enum TypeAct
        {
            [Description("Постановка на баланс")] ChargeOn = 0,

            [Description("Списание")] WriteOff = 1
        }

        public enum StatusActWriteCharge
        {
            /// <summary>
            /// Values 0 to 5 each get a second name below with the same Description, so the text is
            /// the same whichever name ToString picks.
            /// </summary>
            [Description("Новый")] NewAct = 0,
            [Description("Отправлен в ЕГАИС")] SendAct = 1,
            [Description("Не прошел проверку ЕГАИС")] RejectUTM = 2,
            [Description("Прошел проверку ЕГАИС")] AcceptUTM = 3,
            [Description("Принят в ЕГАИС")] Accepted = 4,
            [Description("Не принят в ЕГАИС")] Rejected = 5,
            // Names used by EditStatusActBalance for the same steps
            [Description("Новый")] Edit = NewAct,
            [Description("Отправлен в ЕГАИС")] ReadyForShipment = SendAct,
            [Description("Не прошел проверку ЕГАИС")] SendToEGAIS = RejectUTM,
            [Description("Прошел проверку ЕГАИС")] Agree = AcceptUTM,
            [Description("Принят в ЕГАИС")] Received = Accepted,
            [Description("Не принят в ЕГАИС")] Error = Rejected
        }
    }
}
