using System;
using System.ComponentModel;
using System.Reflection;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Расширение для Enum
    /// </summary>
    public static class MethodsEnum
    {
        /// <summary>
        /// Выводит описание значения Enum из аннотации, если её нет то возвращает указанное значение как строку
        /// </summary>
        /// <param name="enumElement">значение enum</param>
        public static string GetDescription(this Enum enumElement)
        {
            Type type = enumElement.GetType();

            // Combined flag values or undefined numbers give a name that matches no member, which
            // falls through to ToString.
            MemberInfo[] memInfo = type.GetMember(enumElement.ToString());

            if (memInfo != null && memInfo.Length > 0)
            {
                // Only the first member's first DescriptionAttribute is used. Inherited attributes
                // are not searched.
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attrs != null && attrs.Length > 0)
                    return ((DescriptionAttribute)attrs[0]).Description;
            }

            return enumElement.ToString();
        }
    }
}
