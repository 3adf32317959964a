/*
 * Turns strings read from XML back into typed values. DeserializeValue first picks a default value
 * when the string is absent. It then handles strings, enums, char and primitive types directly and
 * passes every other type to Parse. Parse builds a conversion delegate per type from a static
 * Parse method, from a string constructor or, for nullable types, from the constructor taking the
 * underlying type, and caches it in a shared dictionary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web;

namespace Net.Tortevik.BackupCore.XSerialization
{
    public static class ValueDeserializer
    {
        /// <summary>
        /// Holds the conversion delegate per type. A type that fails to resolve is not stored, so
        /// each later call repeats the lookup and throws again.
        /// </summary>
        private static readonly Dictionary<Type, Func<string, object>> _parsersCache = new Dictionary<Type, Func<string, object>>();

        /// <summary>
        /// Accepts a found Parse method only if it is static and its return type can be assigned to
        /// the target type. Otherwise it returns null, so the next strategy is tried.
        /// </summary>
        private static MethodInfo ToValidParseMethod(MethodInfo method, Type returnType)
        {
            if (method != null)
            {
                if (!method.IsStatic)
                    method = null;
                else if (!returnType.IsAssignableFrom(method.ReturnType))
                    method = null;
            }
            return method;
        }

        /// <summary>
        /// Tries Parse(string, IFormatProvider) called with the invariant culture, then
        /// Parse(string), then a constructor taking a string, then, for Nullable&lt;T&gt;, the
        /// constructor taking T. The lock covers both the lookup and the building of a new
        /// delegate.
        /// </summary>
        public static object Parse(string value, Type type)
        {
            Func<string, object> parseMethod;
            // Quick way for cached types.
            lock (_parsersCache)
            {
                var key = type;
                if (!_parsersCache.TryGetValue(key, out parseMethod))
                {
                    MethodInfo parse;
                    // For example, decimal resolves here, so "1.5" gives 1.5m whatever the current
                    // culture. A null or empty string gives the type's default instance instead of
                    // calling Parse.
                    parse = ToValidParseMethod(type.GetMethod("Parse", new Type[] { typeof(string), typeof(IFormatProvider) }), type);
                    if (parse != null)
                    {
                        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                            parseMethod = v => string.IsNullOrEmpty(v) ? null : parse.Invoke(type, new object[] { v, CultureInfo.InvariantCulture });
                        else
                            parseMethod = v => string.IsNullOrEmpty(v) ? Activator.CreateInstance(type) : parse.Invoke(type, new object[] { v, CultureInfo.InvariantCulture });
                    }
                    else
                    {
                        parse = ToValidParseMethod(type.GetMethod("Parse", new Type[] { typeof(string) }), type);
                        if (parse != null)
                        {
                            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                                parseMethod = v => string.IsNullOrEmpty(v) ? null : parse.Invoke(type, new object[] { v });
                            else
                                parseMethod = v => string.IsNullOrEmpty(v) ? Activator.CreateInstance(type) : parse.Invoke(type, new object[] { v });
                        }
                        else
                        {
                            var constructorInfo = type.GetConstructor(new[] { typeof(string) });
                            var nullableUnderlyingType = Nullable.GetUnderlyingType(type);
                            if (constructorInfo != null)
                            {
                                // The string constructor receives the value unchanged, even when
                                // it is null or empty.
                                parseMethod = v =>
                                {
                                    return constructorInfo.Invoke(new object[] { v });
                                };
                            }
                            else if (nullableUnderlyingType != null)
                            {
                                var constructor =
                                    type.GetConstructors()
                                    .Where(p =>
                                    {
                                        var ps = p.GetParameters();
                                        return ps.Length == 1 && ps[0].ParameterType == nullableUnderlyingType;
                                    })
                                    .FirstOrDefault();
                                if (constructor == null)
                                    throw new InvalidOperationException($"Cannot deserialize nullable type {type}. Constructor with generic type not found.");
                                parseMethod = v =>
                                {
                                    return string.IsNullOrEmpty(v) ? Activator.CreateInstance(type) : constructor.Invoke(new object[] { DeserializeValue(v, nullableUnderlyingType) });
                                };
                            }
                            else
                            {
                                throw new InvalidOperationException($"Cannot deserialize type {type}. Parse method or constructor with single string parameter not found.");
                            }
                        }
                    }

                    _parsersCache[key] = parseMethod;
                }
            }

            return parseMethod(value);
        }

        /// <summary>
        /// Reads the property's XmlDefaultValue attributes in ascending Order, so the lowest Order
        /// is the first choice when the value is missing.
        /// </summary>
        public static object DeserializeValue(string value, Type type, PropertyInfo propertyInfo)
        {
            var defaultValues = propertyInfo.GetCustomAttributes<XmlDefaultValueAttribute>().OrderBy(p => p.Order).Select(p => p.GetDefaultValue());
            return DeserializeValue(value, type, defaultValues);
        }


        /// <summary>
        /// Deserializes a value from string to a type.
        /// </summary>
        /// <param name="value">Value to deserialize</param>
        /// <param name="type">Type to deserialize to</param>
        /// <param name="defaultValues">Default values for this type</param>
        /// <returns></returns>
        public static object DeserializeValue(string value, Type type, IEnumerable<object> defaultValues = null)
        {
            // Strings are HTML-decoded ("a&amp;b" becomes "a&b"), and enums are parsed by name,
            // ignoring case. An empty char becomes '\0' to mirror ValueSerializer, and primitives
            // convert with the invariant culture. Decimal, DateTime and the other non-primitive
            // types go through Parse.
            object resultValue;
            // Only a null value picks a default; an empty string is converted as text. With
            // defaults 5 then 7, a missing value gives 5.
            if (value == null && defaultValues != null && defaultValues.Any())
                resultValue = defaultValues.First();
            else if (type == typeof(string))
                resultValue = HttpUtility.HtmlDecode(value);
            else if (type.IsEnum)
                resultValue = string.IsNullOrEmpty(value) ? 0 : Enum.Parse(type, value, true);
            else if (type == typeof(char) && string.IsNullOrEmpty(value))
                resultValue = '\0';
            else if (type.IsPrimitive)
                resultValue = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            else
                resultValue = Parse(value, type);
            return resultValue;
        }

        /// <summary>
        /// True for value types and string, the same rule as ValueSerializer.CanSerialize.
        /// </summary>
        public static bool CanDeserialize(Type type)
        {
            return type.IsValueType || type == typeof(string);
        }
    }
}
