/*
 * Array mapping attribute that GetPropertyInfos accepts like XmlArrayAttribute, with an added
 * SkipEmpty flag.
 */
using System;
using System.Xml.Serialization;

namespace Net.Tortevik.BackupCore.XSerialization
{
    /// <summary>
    /// Variation of the <see cref="XmlArrayAttribute"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false)]
    public class XmlArrayExAttribute : XmlArrayAttribute
    {
        public XmlArrayExAttribute()
        {
        }

        /// <summary>
        /// GetPropertyInfos uses this element name as the array's node name when it is not blank.
        /// </summary>
        public XmlArrayExAttribute(string elementName) : base(elementName)
        {
        }

        /// <summary>
        /// Skip empty value.
        /// </summary>
        public bool SkipEmpty { get; set; }
    }
}
