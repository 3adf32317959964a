/*
 * Property-only attribute, at most one per property, that records the Type passed to its
 * constructor and exposes it read-only as DataType.
 */
namespace Net.Tortevik.BackupCore.XSerialization
{
    using System;

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class XmlDataTypeAttribute : Attribute
    {
        #region Constructors

        public XmlDataTypeAttribute(Type dataType)
        {
            DataType = dataType;
        }

        #endregion Constructors

        #region Properties

        public Type DataType { get; private set; }

        #endregion Properties
    }
}
