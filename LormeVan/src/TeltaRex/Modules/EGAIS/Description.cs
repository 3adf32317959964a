/*
 * Returns the text of the DescriptionAttribute on an enum value's member, or the value's own name
 * when there is no such attribute.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class Description
    {
        public static string GetDescription(Enum enumElement)
        {
            MemberInfo[] memInfo = enumElement.GetType().GetMember(enumElement.ToString());

            if (memInfo != null && memInfo.Length > 0)
            {
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attrs != null && attrs.Length > 0)
                {
                    return ((DescriptionAttribute)attrs[0]).Description;
                }
            }

            // Also reached for values with no named member, such as combined flags, where the name
            // lookup finds nothing.
            return enumElement.ToString();
        }
    }
}
