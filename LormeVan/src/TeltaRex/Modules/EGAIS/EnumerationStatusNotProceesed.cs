/*
 * Defines two status enums with Russian descriptions and a reflection helper that returns a
 * member's Description text, falling back to its name.
 */
using System;
using System.ComponentModel;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    internal class EnumerationStatusNotProceesed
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
        /// Here AcceptUTM is 2 and RejectUTM is 3, the reverse of StatusActWriteCharge, so a stored
        /// number must be decoded with the enum it was written with.
        /// </summary>
        public enum StatusNotProcessed
        {
            [Description("Новый")] NewAct = 0,
            [Description("Отправлен в ЕГАИС")] SendAct = 1,

            [Description("Прошел проверку ЕГАИС")] AcceptUTM = 2,
            [Description("Не прошел проверку ЕГАИС")] RejectUTM = 3,

            [Description("Принят в ЕГАИС")] AcceptAccept = 4,
            [Description("Не принят в ЕГАИС")] Rejected = 5,
            [Description("Отправлены перезапросы ТТН в ЕГАИС")] SendAnswer = 6

        }



        /// <summary>
        /// Values run 0 to 4 without gaps; 1 is a waiting step that StatusNotProcessed does not
        /// have.
        /// </summary>
        public enum StatusReAnswer
        {
            [Description("Новый")] NewAct = 0,
            [Description("В ожидании отправки")] WaitSend = 1,
            [Description("Отправлен в ЕГАИС")] SendAct = 2,
            [Description("Не прошел проверку ЕГАИС")] RejectUTM = 3,
            [Description("Прошел проверку ЕГАИС")] AcceptUTM = 4
        }

    }
}
