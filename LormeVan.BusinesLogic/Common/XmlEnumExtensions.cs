using System;
using System.Xml.Serialization;

namespace LormeVan.BusinesLogic
{
    public static class XmlEnumExtensions
    {
        /// <summary>Значение элемента перечисления, как его пишет XmlSerializer (атрибут XmlEnum), иначе его имя.</summary>
        public static string GetXmlEnumAttributeValueFromEnum(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attr = field == null ? null : (XmlEnumAttribute)Attribute.GetCustomAttribute(field, typeof(XmlEnumAttribute));
            return attr?.Name ?? value.ToString();
        }
    }
}

namespace LormeVan.BusinesLogic
{
    public static class StringNumberExtensions
    {
        /// <summary>Число из строки документа ("12.5" или "12,5"); пустая или неверная строка - 0.</summary>
        public static decimal GetDecimal(this string value) => ConvertString.ToDecimal(value);
    }
}
