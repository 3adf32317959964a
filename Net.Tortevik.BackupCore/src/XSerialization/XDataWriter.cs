/*
 * Turns an object graph into XML by reflecting over public properties marked with XmlSerializer
 * attributes. WriteXml and WriteXml_v2 each name the root and, for a non-empty object, declare the
 * xsi, xsd and custom prefixes on it and add a version attribute when the serializer has a
 * DocumentTransformer. They then write the object's attributes, plain elements and arrays in that
 * order, recursing into nested objects and array items. The first path reads the markers on each
 * property directly. The v2 path works from PropertyInfoEx records supplied by SerializerHelper,
 * skips element values equal to a listed default, can drop empty arrays and copies unmapped
 * children of XElement objects. Both paths raise WriteArrayItem for non-null array items and
 * encrypt marked attribute values through the serializer's PropertyProtector.
 */
namespace Net.Tortevik.BackupCore.XSerialization
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.ServiceModel.Syndication;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Keeps no state of its own besides the owning serializer. XdSerializer builds one lazily and
    /// calls it under its write lock, and the event args, the transformer and the protector are all
    /// read back through Serializer.
    /// </summary>
    internal class XDataWriter
    {
        #region Constructors

        /// <summary>
        /// Rejecting null here matters because every write path reaches back through Serializer.
        /// </summary>
        internal XDataWriter(XdSerializer serializer)
        {
            if (serializer == null)
                throw new ArgumentNullException(nameof(serializer));
            Serializer = serializer;
        }

        #endregion Constructors

        #region Properties

        internal XdSerializer Serializer { get; }

        #endregion Properties

        #region Public Methods

        internal void WriteXml<T>(XmlWriter writer, T obj, string root = null)
        {
            // An XmlRoot on the runtime type wins over the name of T. A null object, or an XmlRoot
            // with a blank ElementName, falls through to the next step.
            if (string.IsNullOrWhiteSpace(root))
                root = (obj?.GetType().GetCustomAttributes(true).OfType<XmlRootAttribute>().FirstOrDefault())?.ElementName;
            // Example: T is Base, obj is a Derived without XmlRoot and root is null, so the
            // element is named Base, not Derived.
            if (string.IsNullOrWhiteSpace(root))
                root = typeof(T).Name;
            writer.WriteStartDocument();
            writer.WriteStartElement(root);
            // EqualityComparer<T>.Default compares against default(T), so for value types a zero or
            // default value counts as empty and yields a bare root. For reference types only a
            // null object counts as empty.
            if (!EqualityComparer<T>.Default.Equals(obj, default(T)))
            {
                // The prefix declarations go on the root only, so nested xsi, xsd and tortevik
                // attributes can reuse them.
                writer.WriteAttributeString("xmlns", XdSerializer.XsiNamespace, string.Empty, XdSerializer.XsiSpace);
                writer.WriteAttributeString("xmlns", XdSerializer.XsdNamespace, string.Empty, XdSerializer.XsdSpace);
                writer.WriteAttributeString("xmlns", XdSerializer.TortevikNamespace, string.Empty, XdSerializer.TortevikSpace);

                // With a transformer set, the root also gets a version attribute. Its prefix is
                // RootAttributeNamespace, its local name is VersionAttributeName and its value is
                // CurrentVersion in invariant digits, e.g. 3 gives "3". That is the version
                // DefaultDocumentTransformer migrates documents to.
                var transformer = Serializer.DocumentTransformer;
                if (transformer != null)
                    writer.WriteAttributeString(transformer.RootAttributeNamespace, transformer.VersionAttributeName, string.Empty, transformer.CurrentVersion.ToString(CultureInfo.InvariantCulture));
                WriteObject(writer, obj);
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        internal void WriteXml_v2<T>(XmlWriter writer, T obj, string root = null)
        {
            if (string.IsNullOrWhiteSpace(root))
                root = (obj?.GetType().GetCustomAttributes(true).OfType<XmlRootAttribute>().FirstOrDefault())?.ElementName;
            if (string.IsNullOrWhiteSpace(root))
                root = typeof(T).Name;
            writer.WriteStartDocument();
            writer.WriteStartElement(root);
            // Unlike WriteXml, only null counts as empty here, so an int 0 or a default struct
            // still gets the declarations and the content.
            if (obj != null)
            {
                writer.WriteAttributeString("xmlns", XdSerializer.XsiNamespace, string.Empty, XdSerializer.XsiSpace);
                writer.WriteAttributeString("xmlns", XdSerializer.XsdNamespace, string.Empty, XdSerializer.XsdSpace);
                writer.WriteAttributeString("xmlns", XdSerializer.TortevikNamespace, string.Empty, XdSerializer.TortevikSpace);

                var transformer = Serializer.DocumentTransformer;
                if (transformer != null)
                    writer.WriteAttributeString(transformer.RootAttributeNamespace, transformer.VersionAttributeName, string.Empty, transformer.CurrentVersion.ToString(CultureInfo.InvariantCulture));
                WriteObject_v2(writer, obj);
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// The hooks wrap the three passes. There is no try/finally, so a throw while writing skips
        /// the after hook.
        /// </summary>
        private void WriteObject<T>(XmlWriter writer, T obj)
        {
            SerializerHelper.CallBeforeWriteToXml(obj);

            // Attributes must come first because XmlWriter cannot add attributes to an element
            // once child content has been written. Arrays follow the plain elements.
            WriteAttributes(writer, obj);
            WriteElements(writer, obj);
            WriteArrays(writer, obj);

            SerializerHelper.CallAfterWriteToXml(obj);
        }

        private void WriteAttributes<T>(XmlWriter writer, T obj)
        {
            // Uses the runtime type, so properties that a subclass adds are written even when T is
            // a base type. Properties are reflected again for every object.
            Type type = obj.GetType();
            PropertyInfo[] properties = type.GetProperties();

            foreach (var property in properties)
            {
                var customAttributes = property.GetCustomAttributes(typeof(XmlAttributeAttribute), true);
                if (customAttributes.Length == 0)
                    continue;

                var attribute = customAttributes[0] as XmlAttributeAttribute;
                if (attribute == null)
                    continue;

                object value = property.GetValue(obj, null);
                string strValue = null;
                // Any failure in serializing or encrypting is rethrown with the property and type
                // named. The message includes the plain string if one was produced before the
                // failure, unless the property is marked for encryption.
                try
                {
                    // A null value, or a null serialized string, writes no attribute at all rather
                    // than an empty one.
                    if (value == null)
                        continue;

                    strValue = ValueSerializer.SerializeValue(value, property);
                    if (strValue == null)
                        continue;

                    var customAttributes1 = property.GetCustomAttributes(typeof(XmlEncryptionAttribute), true);
                    // Only properties carrying XmlEncryption are encrypted. The first such write
                    // creates the serializer's shared PropertyProtector, which raises
                    // CreatePropertyProtectors.
                    if (customAttributes1.Length != 0 && customAttributes1[0] is XmlEncryptionAttribute)
                    {
                        var protector = Serializer.PropertyProtector;
                        var plainValue = strValue;
                        strValue = null;
                        // The plain string goes in through Value and the stored form comes out of
                        // EncryptedValue; a null result drops the attribute below.
                        protector.Value = plainValue;
                        strValue = protector.EncryptedValue;
                    }

                    if (strValue == null)
                        continue;

                    writer.WriteStartAttribute(attribute.AttributeName);
                    writer.WriteValue(strValue);
                    writer.WriteEndAttribute();
                }
                catch (Exception exception)
                {
                    throw new InvalidOperationException("XDataWriter (WriteAttributes) error: Can't write \"" + strValue + "\"" + string.Format(" \"{0} {1}\" property value", property.PropertyType, property.Name) + " of \"" + type.FullName + "\".", exception);
                }
            }
        }

        private void WriteElements<T>(XmlWriter writer, T obj)
        {
            // Uses the same runtime-type reflection as WriteAttributes, but errors here propagate
            // without the wrapper that names the property.
            PropertyInfo[] properties = obj.GetType().GetProperties();

            foreach (var propertyInfo in properties)
            {
                var xmlElementAttributes = propertyInfo.GetCustomAttributes(typeof(XmlElementAttribute), true);
                if (xmlElementAttributes.Length == 0)
                    continue;

                var customAttribute = xmlElementAttributes[0] as XmlElementAttribute;
                if (customAttribute == null)
                    continue;

                object value = propertyInfo.GetValue(obj, null);
                // A null property writes no element. A non-null value whose serialized string is
                // null still writes an empty element.
                if (value == null)
                    continue;

                writer.WriteStartElement(customAttribute.ElementName);
                Type type = value.GetType();
                // IsValueType already covers primitives and enums, so in effect strings and all
                // structs are written as text. Other objects become nested content through
                // WriteObject.
                if (value is string || type.IsPrimitive || type.IsEnum || type.IsValueType)
                {
                    string strValue = ValueSerializer.SerializeValue(value, propertyInfo);
                    if (strValue != null)
                        writer.WriteValue(strValue);
                }
                else
                {
                    WriteObject(writer, value);
                }
                writer.WriteEndElement();
            }
        }

        private void WriteArrays<T>(XmlWriter writer, T obj)
        {
            PropertyInfo[] properties = obj.GetType().GetProperties();

            foreach (PropertyInfo propertyInfo in properties)
            {
                var xmlArrayAttributes = propertyInfo.GetCustomAttributes(typeof(XmlArrayAttribute), true);
                if (xmlArrayAttributes.Length == 0)
                    continue;

                var customAttribute = xmlArrayAttributes[0] as XmlArrayAttribute;
                if (customAttribute == null)
                    continue;

                // A value that is not IEnumerable is skipped just like a null one.
                var value = propertyInfo.GetValue(obj, null) as IEnumerable;
                if (value == null)
                    continue;

                // The wrapper is written for any non-null collection, even an empty one. It stays
                // empty when no XmlArrayItem marker is present.
                writer.WriteStartElement(customAttribute.ElementName);

                var customAttributes = propertyInfo.GetCustomAttributes(typeof(XmlArrayItemAttribute), true);
                if (customAttributes.Length != 0)
                {
                    var itemAttribute = customAttributes[0] as XmlArrayItemAttribute;
                    if (itemAttribute != null)
                    {
                        XdSerializer serializer = Serializer;                       
                        foreach (object element in value)
                        {
                            writer.WriteStartElement(itemAttribute.ElementName);
                            // A null item still gets an empty item element, so the item count and
                            // positions survive.
                            if (element != null)
                            {
                                // Handlers of WriteArrayItem see each non-null item through
                                // WriterEventArgs.Element before any of its XML is written.
                                serializer.RaiseWriteArrayItemObj(element);
                                Type elementType = element.GetType();
                                // Unlike WriteElements, non-enum structs other than decimal,
                                // DateTime and Guid here go through WriteObject rather than being
                                // written as text.
                                if (element is string || elementType.IsPrimitive || elementType.IsEnum || element is decimal || element is DateTime || element is Guid)
                                {
                                    string strValue = ValueSerializer.SerializeValue(element, propertyInfo);
                                    if (strValue != null)
                                        writer.WriteValue(strValue);
                                }
                                else
                                {
                                    WriteObject(writer, element);
                                }
                            }
                            writer.WriteEndElement();
                        }
                    }
                }

                writer.WriteEndElement();
            }
        }

        private void WriteObject_v2<T>(XmlWriter writer, T obj)
        {
            SerializerHelper.CallBeforeWriteToXml(obj);

            // Looked up once and passed by ref so the three passes share one lookup. Each pass
            // fetches it again, and stores it back, only if it is given null.
            var propertyInfos = SerializerHelper.GetPropertyInfos(obj.GetType());
            WriteAttributes_v2(writer, obj, ref propertyInfos);
            WriteElements_v2(writer, obj, ref propertyInfos);
            WriteArrays_v2(writer, obj, ref propertyInfos);

            var xElement = obj as XElement;
            if (xElement != null)
            {
                // For objects that are XElement instances, child elements whose name matches no
                // element-mapped or array-mapped property are copied verbatim after the mapped
                // content. Names mapped only as attributes do not exclude a child. Example: with a
                // mapped element Name and an extra child Note, Name comes from its property and
                // Note is copied once, after it.
                var varXElements = xElement.Elements().Where(e => propertyInfos.Where(p => p.ElementAttribute != null).Where(p => (XName)p.NodeName == e.Name).Any() == false).Where(e => propertyInfos.Where(p => p.ArrayAttribute != null).Where(p => (XName)p.NodeName == e.Name).Any() == false);
                foreach (var xe in varXElements)
                    xe.WriteTo(writer);
            }

            SerializerHelper.CallAfterWriteToXml(obj);
        }

        /// <summary>
        /// Unlike WriteAttributes, failures here are not wrapped. The property's DefaultValues are
        /// handed to ValueSerializer instead of being checked here.
        /// </summary>
        private void WriteAttributes_v2<T>(XmlWriter writer, T obj, ref IEnumerable<SerializerHelper.PropertyInfoEx> propertyInfos)
        {
            if (propertyInfos == null)
                propertyInfos = SerializerHelper.GetPropertyInfos(obj.GetType());
            foreach (var property in propertyInfos.Where(p => p.AttributeAttribute != null))
            {
                object value = property.PropertyInfo.GetValue(obj, null);
                if (value == null)
                    continue;

                string strValue = ValueSerializer.SerializeValue(value, property.DefaultValues);
                if (strValue == null)
                    continue;

                // An EncryptionAttribute on the cached record triggers the same protector round
                // trip as in WriteAttributes.
                if (property.EncryptionAttribute != null)
                {
                    var protector = Serializer.PropertyProtector;
                    protector.Value = strValue;
                    strValue = protector.EncryptedValue;
                }

                if (strValue == null)
                    continue;

                writer.WriteStartAttribute(property.NodeName);
                writer.WriteValue(strValue);
                writer.WriteEndAttribute();
            }
        }

        private void WriteElements_v2<T>(XmlWriter writer, T obj, ref IEnumerable<SerializerHelper.PropertyInfoEx> propertyInfos)
        {
            if (propertyInfos == null)
                propertyInfos = SerializerHelper.GetPropertyInfos(obj.GetType());
            foreach (var property in propertyInfos.Where(p => p.ElementAttribute != null))
            {
                PropertyInfo propertyInfo = property.PropertyInfo;
                object value = propertyInfo.GetValue(obj, null);
                if (value == null)
                    continue;
                // A value equal, by object.Equals, to any listed default writes no element.
                // Example: defaults {0} skip an int 0 but write 5. A boxed long 0 does not equal a
                // boxed int 0, so it is not skipped.
                bool skip = property.DefaultValues.Where(p => Equals(p, value)).Any();
                if (skip)
                    continue;

                writer.WriteStartElement(property.NodeName);
                // CanSerialize replaces the fixed type test of WriteElements when choosing between
                // text and nested content.
                if (ValueSerializer.CanSerialize(value.GetType()))
                {
                    string strValue = ValueSerializer.SerializeValue(value, property.DefaultValues);
                    if (strValue != null)
                        writer.WriteValue(strValue);
                }
                else
                {
                    WriteObject_v2(writer, value);
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Returns true for null or for a sequence with no items, and pulls at most one item to
        /// decide.
        /// </summary>
        private static bool IsEmptyEnumerable(IEnumerable enumerable)
        {
            bool res = true;
            if (enumerable != null)
            {
                foreach (var item in enumerable)
                {
                    res = false;
                    break;
                }
            }
            return res;
        }

        private void WriteArrays_v2<T>(XmlWriter writer, T obj, ref IEnumerable<SerializerHelper.PropertyInfoEx> propertyInfos)
        {
            if (propertyInfos == null)
                propertyInfos = SerializerHelper.GetPropertyInfos(obj.GetType());
            foreach (var property in propertyInfos.Where(p => p.ArrayAttribute != null))
            {
                object value = property.PropertyInfo.GetValue(obj, null);
                if (value == null)
                    continue;

                // A value that is not IEnumerable still gets a wrapper holding its own mapped
                // properties, but no item elements.
                var enumerable = value as IEnumerable;

                IEnumerable<SerializerHelper.PropertyInfoEx> itemProperties = SerializerHelper.GetPropertyInfos(value.GetType());
                var arrayAttribute = property.ArrayAttribute as XmlArrayExAttribute;
                // The wrapper is dropped only when all three hold: the collection's own type has
                // no property records, the marker is an XmlArrayEx with SkipEmpty set, and there
                // are no items. Example: such an empty collection writes nothing with SkipEmpty
                // true, but writes an empty wrapper under a plain XmlArray.
                if (!itemProperties.Any() && arrayAttribute != null && arrayAttribute.SkipEmpty && IsEmptyEnumerable(enumerable))
                    continue;

                writer.WriteStartElement(property.NodeName);

                // The collection object itself is written first, so its own mapped attributes and
                // elements land on the wrapper before the items, and its before and after hooks
                // run too.
                WriteObject_v2(writer, value);

                if (enumerable != null)
                {
                    XdSerializer serializer = Serializer;
                    foreach (object element in enumerable)
                    {
                        // Every item uses ArrayItemNodeName; a null item leaves an empty element
                        // so positions are kept.
                        writer.WriteStartElement(property.ArrayItemNodeName);
                        if (element != null)
                        {
                            serializer.RaiseWriteArrayItemObj(element);
                            if (ValueSerializer.CanSerialize(element.GetType()))
                            {
                                // Items are serialized with no default-value list, unlike property
                                // values.
                                string strValue = ValueSerializer.SerializeValue(element, (IEnumerable<object>)null);
                                if (strValue != null)
                                    writer.WriteValue(strValue);
                            }
                            else
                            {
                                WriteObject_v2(writer, element);
                            }
                        }
                        writer.WriteEndElement();
                    }
                }

                writer.WriteEndElement();
            }
        }

        #endregion Private Methods
    }
}
