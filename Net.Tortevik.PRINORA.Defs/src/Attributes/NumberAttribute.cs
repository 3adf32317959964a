/*
 * Attaches an integer to enum fields and reads it back through reflection. GetNumber looks up one
 * value's field by its name, and GetMax walks every named field and keeps the largest number. Both
 * use the private overload, which returns null when the member or the attribute is missing.
 */
using System;
using System.Linq;

namespace Net.Tortevik.PRINORA.Defs.Attributes
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class NumberAttribute : Attribute
    {
        public NumberAttribute(int value)
        {
            Value = value;
        }

        public int Value { get; }

        public static int? GetNumber<T>(T value) where T : struct, IConvertible
        {
            var type = typeof(T);
            // A value with no enum name, such as an out-of-range one, turns into its digits here,
            // so no member is found and the result is null.
            var member = type.GetMember(value.ToString());

            return GetNumber(type, member);
        }

        public static int? GetMax<T>() where T : struct, IConvertible
        {
            Type type = typeof(T);
            string[] names = Enum.GetNames(type);
            int? max = null;

            foreach (var name in names)
            {
                var member = type.GetMember(name);

                var number = GetNumber(type, member);
                if (number.HasValue)
                {
                    // The first number found becomes max, and each later one keeps the larger, so
                    // for LicenseType the result is 3.
                    max = !max.HasValue ? number : Math.Max(max.Value, number.Value);
                }
            }

            return max;
        }

        private static int? GetNumber(Type type, System.Reflection.MemberInfo[] member)
        {
            // The DeclaringType filter keeps only the enum's own field, and inherit false looks
            // only at attributes placed on that field.
            return member.FirstOrDefault(x => x.DeclaringType == type)?.GetCustomAttributes(typeof(NumberAttribute), false).Cast<NumberAttribute>().FirstOrDefault()?.Value;
        }
    }
}
