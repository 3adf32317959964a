/*
 * Fills an options object from command-line arguments by reflection. Load<T> creates the object,
 * reads each public property from the argument names on its CliArgumentAttribute entries, falls
 * back to CliDefaultAttribute, enforces CliRequiredAttribute rules, then runs the object's
 * CliAfterLoadAttribute methods. TryLoad finds name=value or name-then-value arguments. CastValue
 * converts the text, with CastEnum matching CliEnumMember spellings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using Net.Tortevik.SqlBak.Client.Resources.Data;

namespace PRINORA.Channel.Contract.Cli
{
    public static class CliFactory
    {
        public static T Load<T>(string[] args) where T : new()
        {
            var obj = new T();
            Load(obj, args);

            // Only non-public instance methods are searched, so a public method marked
            // CliAfterLoadAttribute never runs. The marked methods run after all properties load
            // and the required checks pass.
            var methods = obj.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(x => x.GetCustomAttributes<CliAfterLoadAttribute>().Any());
            foreach (var method in methods)
            {
                // A marked method with parameters throws InvalidOperationException; methods
                // reached before it have already run.
                if (method.GetParameters().Length != 0)
                {
                    throw new InvalidOperationException("Method arguments for CliAfterLoadAttribute not supported.");
                }

                method.Invoke(obj, Array.Empty<object>());
            }

            return obj;
        }

        private static void Load<T>(T obj, string[] args)
        {
            var objectProperties = typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public).ToArray();
            // Results are gathered first so the required checks can consult properties declared
            // later.
            var cliPropertyInfos = new Dictionary<string, CliPropertyInfo>(objectProperties.Length);

            foreach (var property in objectProperties)
            {
                var cliAttributes = property.GetCustomAttributes<CliArgumentAttribute>().ToArray();
                var isSet = false;

                // Values under two aliases of one property, e.g. both -u and --user, throw
                // CliDuplicateArgumentException listing every alias.
                foreach (var cliAttribute in cliAttributes)
                {
                    if (TryLoad(property, cliAttribute, args, out var value) == false)
                    {
                        continue;
                    }

                    if (isSet)
                    {
                        throw new CliDuplicateArgumentException(string.Format(Strings.Cli_DuplicateArgumentsError2,
                            cliAttribute.ArgName, string.Join(", ", cliAttributes.Select(x => x.ArgName))));
                    }

                    property.SetValue(obj, value);
                    isSet = true;
                }

                // A default counts as set, so a property with CliDefaultAttribute never fails its
                // required check and can satisfy another property's RootProperty.
                if (isSet == false)
                {
                    var defaultValueAttribute = property.GetCustomAttributes<CliDefaultAttribute>().FirstOrDefault();
                    if (defaultValueAttribute != null)
                    {
                        property.SetValue(obj, defaultValueAttribute.Value);
                        isSet = true;
                    }
                }

                var requiredAttr = property.GetCustomAttributes<CliRequiredAttribute>().FirstOrDefault();
                // A RootProperty naming no public instance property throws
                // InvalidOperationException here, even when nothing is missing.
                var cliPropertyInfo = new CliPropertyInfo
                {
                    IsRequired = requiredAttr != null,
                    RequiredRootProperty = requiredAttr?.RootProperty != null
                        ? objectProperties.FirstOrDefault(x => x.Name == requiredAttr?.RootProperty) ?? throw new InvalidOperationException(requiredAttr.RootProperty + " property not found.")
                        : default,
                    RequiredRootValue = requiredAttr?.RootValue,
                    IsSet = isSet,
                    CliArgumentAttributes = cliAttributes
                };

                cliPropertyInfos.Add(property.Name, cliPropertyInfo);
            }

            foreach (var reqProperty in cliPropertyInfos.Where(x => x.Value.IsRequired && x.Value.IsSet == false))
            {
                // No RootProperty means the property is always required; the message joins its
                // aliases with "|".
                if (string.IsNullOrEmpty(reqProperty.Value.RequiredRootProperty?.Name))
                {
                    var itemsStr = string.Join("|", reqProperty.Value.CliArgumentAttributes.Select(x => x.ArgName));
                    throw new CliRequiredArgumentException(string.Format(Strings.Cli_RequiredArgumentError1, itemsStr));
                }

                // Dependent requirements apply only when the root property was set; an unset root
                // skips this property.
                var rootPropertyPropertyInfo = cliPropertyInfos.Where(x => x.Key == reqProperty.Value.RequiredRootProperty.Name).Select(x => x.Value).FirstOrDefault(x => x.IsSet);
                if (rootPropertyPropertyInfo == null)
                {
                    continue;
                }

                // if reqProperty.Value.RequiredRootValue is not set, only root property needs to be filled
                if (reqProperty.Value.RequiredRootValue == CliRequiredAttribute.UnsetRootValue)
                {
                    throw new CliRequiredArgumentException(getReqMessageText(reqProperty.Value.CliArgumentAttributes, rootPropertyPropertyInfo.CliArgumentAttributes));
                }

                // Otherwise the property is required only when the root's loaded value equals
                // RootValue by object.Equals, which also compares types. With RootValue
                // SetupMode.Silent, a loaded Silent throws, Normal passes, and an int 1 would
                // never match.
                if (Equals(reqProperty.Value.RequiredRootProperty.GetValue(obj), reqProperty.Value.RequiredRootValue))
                {
                    throw new CliRequiredArgumentException(getReqMessageText(reqProperty.Value.CliArgumentAttributes, rootPropertyPropertyInfo.CliArgumentAttributes));
                }
            }

            string getReqMessageText(CliArgumentAttribute[] cliArgumentAttributes, CliArgumentAttribute[] rootArgs)
            {
                var itemsStr = string.Join("|", cliArgumentAttributes.Select(x => x.ArgName));
                var rootItemsStr = string.Join("|", rootArgs.Select(x => x.ArgName));
                return string.Format(Strings.Cli_RequiredArgumentError2, itemsStr, rootItemsStr);
            }
        }

        private static bool TryLoad(PropertyInfo property, CliArgumentAttribute attribute, string[] args, out object value)
        {
            // The first argument starting with "name=" wins and later repeats are ignored;
            // matching is case-sensitive.
            if (attribute.WithEqualSymbol)
            {
                var key = attribute.ArgName + "=";
                var kv = args.FirstOrDefault(x => x.StartsWith(key, StringComparison.InvariantCulture));
                if (kv == null)
                {
                    value = null;
                    return false;
                }

                // Everything after the first '=' is kept, so "pwd=a=b" yields "a=b".
                // "name=" yields an empty string.
                var valueStr = kv.Substring(key.Length);
                value = CastValue(property, attribute.ArgName, valueStr);
                return true;
            }

            // Otherwise the name must be a whole argument and the next item is its value, whatever
            // it holds. A name in last position counts as absent, so {"-p"} loads nothing.
            var indexOfKey = Array.FindIndex(args, x => x.Equals(attribute.ArgName, StringComparison.InvariantCulture));
            if (indexOfKey >= 0 && indexOfKey < args.Length - 1)
            {
                var valueStr = args[indexOfKey + 1];
                value = CastValue(property, attribute.ArgName, valueStr);
                return true;
            }

            value = null;
            return false;
        }

        /// <summary>
        /// bool and string are checked before enums and the converter. A bool? or nullable enum
        /// property is neither, so it skips the Y/N and CliEnumMember rules and goes to the
        /// converter.
        /// </summary>
        private static object CastValue(PropertyInfo property, string argName, string argValue)
        {
            if (property.PropertyType == typeof(bool))
                return CastBool(argName, argValue);

            if (property.PropertyType == typeof(string))
                return argValue;

            if(property.PropertyType.IsEnum)
                return CastEnum(property.PropertyType, argName, argValue);

            return Cast(property.PropertyType, argName, argValue);
        }

        private static object CastEnum(Type type, string argName, string argValue)
        {
            // Enum names are walked in declaration order, and the first field with a CliEnumMember
            // equal to the text, compared ordinally and case-sensitively, wins; member names alone
            // never match.
            object foundedValue = null;
            var enumNames = Enum.GetNames(type);
            foreach (var enumName in enumNames)
            {
                var info = type.GetMember(enumName).First();
                var attrs = info.GetCustomAttributes<CliEnumMemberAttribute>();
                var attr = attrs.FirstOrDefault(x => x.Name.Equals(argValue));
                if (attr != null)
                {
                    foundedValue = Enum.Parse(type, info.Name);
                    break;
                }
            }

            if (foundedValue == null)
                throw new CliEnumNotFoundException(string.Format(Strings.Cli_EnumArgValueNotSuppotedError2, argValue, argName));

            return foundedValue;
        }

        /// <summary>
        /// Accepts Y, YES, N or NO in any case, e.g. "yes" gives true and "n" false; anything else,
        /// including "true", throws InvalidCastException.
        /// </summary>
        private static bool CastBool(string argName, string argValue)
        {
            switch (argValue)
            {
                case var x when "Y".Equals(x, StringComparison.OrdinalIgnoreCase) || "YES".Equals(x, StringComparison.OrdinalIgnoreCase):
                    return true;

                case var x when "N".Equals(x, StringComparison.OrdinalIgnoreCase) || "NO".Equals(x, StringComparison.OrdinalIgnoreCase):
                    return false;
            }

            throw new InvalidCastException(string.Format(Strings.Cli_CastArgToBoolError1, argName));
        }

        /// <summary>
        /// Converts via the type's TypeDescriptor converter, e.g. "30" to 30 for an int property;
        /// text the converter rejects throws from the converter.
        /// </summary>
        private static object Cast(Type type, string argName, string argValue)
        {
            var converter = TypeDescriptor.GetConverter(type);
            if (converter == null)
                throw new InvalidCastException(string.Format(Strings.Cli_CastArgError3, type.Name, argName, argValue));

            return converter.ConvertFromString(argValue);
        }

        /// <summary>
        /// Applies the same CliEnumMember matching to one value, e.g.
        /// LoadEnumValue&lt;SetupMode&gt;("mode", "silent") returns Silent; argName only feeds the
        /// error text.
        /// </summary>
        public static T LoadEnumValue<T>(string argName, string argValue)
        {
            var type = typeof(T);

            if (type.IsEnum)
                return (T)CastEnum(type, argName, argValue);

            throw new InvalidOperationException($"Need a enum type. Current type: \"{type.Name}\".");
        }


        #region Internal Stuff

        /// <summary>
        /// Per-property outcome, read by the required checks once every property is processed.
        /// </summary>
        private class CliPropertyInfo
        {
            public bool IsRequired { get; set; }
            public PropertyInfo RequiredRootProperty { get; set; }
            public object RequiredRootValue { get; set; }
            public bool IsSet { get; set; }
            public CliArgumentAttribute[] CliArgumentAttributes { get; set; }
        }

        #endregion
    }
}
