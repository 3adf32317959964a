/*
 * Turns property values into the strings written to XML. It returns null when a value should be
 * left out because it is null or equals a default.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Net.Tortevik.BackupCore.XSerialization
{
    public static class ValueSerializer
    {
        /// <summary>
        /// The order of the defaults does not matter here, since a match with any default
        /// suppresses the value.
        /// </summary>
        public static string SerializeValue(object value, PropertyInfo propertyInfo)
        {
            return SerializeValue(value, propertyInfo.GetCustomAttributes<XmlDefaultValueAttribute>().Select(p => p.GetDefaultValue()));
        }

        /// <summary>
        /// U+FFFE and U+FFFF are not allowed in XML text, so they are stripped from strings.
        /// </summary>
        private static readonly string[] InvalidCharacters = new[] { char.ConvertFromUtf32(65534), char.ConvertFromUtf32(65535) };

        public static string SerializeValue(object value, IEnumerable<object> defaultValues = null)
        {
            if (value == null || defaultValues != null && defaultValues.Where(p => Equals(p, value)).Any())
                return null;

            // DateTime uses a fixed month-first pattern with the invariant culture, which
            // ValueDeserializer reads back through DateTime's culture-aware Parse. FFF drops
            // trailing zero fraction digits. A '\0' char is written as empty text.
            string resultValue;
            var type = value.GetType();
            if (type == typeof(string))
            {
                resultValue = value as string;
                if (!string.IsNullOrEmpty(resultValue))
                    resultValue = InvalidCharacters.Aggregate(resultValue, (current, invalidCharacter) => current.Replace(invalidCharacter, string.Empty));
            }
            else if (type == typeof(char))
                resultValue = (char)value == '\0' ? string.Empty : Convert.ToString(value);
            else if (type == typeof(DateTime))
                resultValue = ((DateTime)value).ToString("MM/dd/yyyy HH:mm:ss.FFF", CultureInfo.InvariantCulture);
            else if (type.IsValueType)
                resultValue = Convert.ToString(value, CultureInfo.InvariantCulture);
            else
                resultValue = value.ToString();
            return resultValue;
        }

        public static bool CanSerialize(Type type)
        {
            return type.IsValueType || type == typeof(string);
        }
    }
}
