/*
 * Declares default values for a property, either as a literal or as a static member read by name.
 * Several can be stacked on one property and are ranked by Order, lowest first.
 */
using System;
using System.Reflection;

namespace Net.Tortevik.BackupCore.XSerialization
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class XmlDefaultValueAttribute : Attribute
    {
        public XmlDefaultValueAttribute(object defaultValue)
        {
            this.DefaultValue = defaultValue;
        }

        public object DefaultValue { get; }

        public Type SourceType { get; set; }

        public int Order { get; set; }

        private MemberInfo _memberInfo;

        /// <summary>
        /// Without SourceType, the literal is returned. With SourceType, DefaultValue must be a
        /// member name, and a static property is preferred over a static field of that name. The
        /// member found is kept, and its current value is read on every call. If neither exists,
        /// each call throws.
        /// </summary>
        public object GetDefaultValue()
        {
            if (SourceType == null)
                return DefaultValue;

            if (_memberInfo == null)
            {
                if (DefaultValue == null)
                    throw new ArgumentNullException(nameof(DefaultValue));

                var memberName = DefaultValue as string;
                if (memberName == null)
                    throw new ArgumentException($"{nameof(DefaultValue)} should be a string in case ${nameof(SourceType)} is defined.", nameof(DefaultValue));

                _memberInfo =
                    SourceType.GetProperty(memberName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic) ??
                    (MemberInfo)SourceType.GetField(memberName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            }

            var propertyInfo = this._memberInfo as PropertyInfo;
            if (propertyInfo != null)
                return propertyInfo.GetValue(null, null);

            var fieldInfo = this._memberInfo as FieldInfo;
            if (fieldInfo != null)
                return fieldInfo.GetValue(null);

            throw new Exception($"Static property or field with name \"{DefaultValue}\" not found in type {SourceType.Name}.");
        }
    }
}
