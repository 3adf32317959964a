/*
 * Provides an extension that returns the XmlEnumAttribute name declared on an enum value's member,
 * as used for the Оборот code in the error texts. It returns null when the type is not an enum, no
 * member has the value's name, or the member has no such attribute.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace PelvoZa
{
    public static class Methods
    {
        public static string GetXmlEnumAttributeValueFromEnum<TEnum>(this TEnum value)
        where TEnum : struct, IConvertible
        {
            var type = typeof(TEnum);

            if (!type.IsEnum)
            {
                return null;
            }

            var memInfo = type.GetMember(value.ToString()).FirstOrDefault();

            if (memInfo == null)
            {
                return null;
            }

            var attribute = memInfo
            .GetCustomAttributes(false)
            .OfType<XmlEnumAttribute>()
            .FirstOrDefault();

            if (attribute == null)
            {
                return null;
            }
            return attribute.Name;
        }
    }
}
