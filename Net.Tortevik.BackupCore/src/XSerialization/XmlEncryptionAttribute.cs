/*
 * Marks a property with an encryption name; GetPropertyInfos records it in
 * PropertyInfoEx.EncryptionAttribute.
 */
using System;

namespace Net.Tortevik.BackupCore.XSerialization
{
    /// <summary>
    /// Encryption attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class XmlEncryptionAttribute : Attribute
    {
        /// <summary>
        /// The name is stored as given, without checks.
        /// </summary>
        public XmlEncryptionAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Encryption name.
        /// </summary>
        public string Name { get; }
    }
}
