using System;
using System.Linq;

namespace SqlBak.Data.Common.Meta
{
    /// <summary>
    /// The text sent on the wire for an enum member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; }

        /// <summary>
        /// The StringValue of the member, or defaultValue when it has none.
        /// </summary>
        public static string GetStringValue(Enum value, string defaultValue)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field?.GetCustomAttributes(typeof(StringValueAttribute), false)
                .Cast<StringValueAttribute>()
                .FirstOrDefault();

            return attribute != null ? attribute.Value : defaultValue;
        }
    }

    public static class StringValueExt
    {
        public static string GetStringValue(this Enum value)
        {
            return StringValueAttribute.GetStringValue(value, null);
        }
    }
}
