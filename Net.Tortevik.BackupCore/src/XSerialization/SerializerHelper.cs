/*
 * Builds and caches the reflection metadata used to read and write objects as XML, and runs the
 * serialization callbacks of those objects. GetPropertyInfos turns a type's public properties into
 * PropertyInfoEx records and keeps only those marked as an XML attribute, element or array. The
 * records are cached per type in a static dictionary shared by all threads. CleanupXml uses these
 * records to strip mapped child elements from an XElement. The four Call methods find the methods
 * marked OnDeserializing, OnDeserialized, OnSerializing or OnSerialized across a type's hierarchy,
 * cache the lists, and invoke them base class first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Net.Tortevik.BackupCore.XSerialization
{
    /// <summary>
    /// Only static helpers; each cache here is static and is guarded by locking the cache object
    /// itself.
    /// </summary>
    internal class SerializerHelper
    {
        /// <summary>
        /// Holds per-type property metadata filled by GetPropertyInfos. A type with no mapped
        /// properties is cached with an empty list, so it is not scanned again.
        /// </summary>
        private static readonly Dictionary<Type, IEnumerable<PropertyInfoEx>> _propertyInfosCache = new Dictionary<Type, IEnumerable<PropertyInfoEx>>();

        /// <summary>
        /// Describes one mapped property of a type with its XML mapping attributes and, for arrays,
        /// the item type, the item node name and the add method.
        /// </summary>
        internal class PropertyInfoEx
        {
            /// <summary>
            /// Property of a type
            /// </summary>
            public PropertyInfo PropertyInfo { get; set; }

            /// <summary>
            /// The type used to read or write the value, which may differ from the declared
            /// property type; GetPropertyInfos chooses it.
            /// </summary>
            public Type PropertyType { get; set; }

            /// <summary>
            /// Node name to serialize
            /// </summary>
            public string NodeName { get; set; }

            /// <summary>
            /// Default values in order of priority (the first has highest priority).
            /// </summary>
            public IEnumerable<object> DefaultValues { get; set; }

            /// <summary>
            /// Attribute info
            /// </summary>
            public XmlAttributeAttribute AttributeAttribute { get; set; }

            /// <summary>
            /// Element info
            /// </summary>
            public XmlElementAttribute ElementAttribute { get; set; }

            /// <summary>
            /// Encryption info
            /// </summary>
            public XmlEncryptionAttribute EncryptionAttribute { get; set; }

            /// <summary>
            /// Array info
            /// </summary>
            public XmlArrayAttribute ArrayAttribute { get; set; }

            /// <summary>
            /// Array item info
            /// </summary>
            public XmlArrayItemAttribute ArrayItemAttribute { get; set; }

            /// <summary>
            /// Type of array item in case <see cref="ArrayAttribute"/> is not null.
            /// </summary>
            public Type ArrayItemType { get; set; }

            /// <summary>
            /// Name of an array item node name. Only for <see cref="ArrayAttribute"/> != null cases.
            /// </summary>
            public string ArrayItemNodeName { get; set; }

            /// <summary>
            /// Array collection method for its current type.
            /// </summary>
            public MethodInfo ArrayItemAddMethod { get; set; }
        }

        /// <summary>
        /// Returns the cached metadata for the type, or builds it. The cache is read and written
        /// under short locks with the reflection scan between them, so two threads asking for a new
        /// type at once may both scan it; the later write replaces the earlier one with an equal
        /// list.
        /// </summary>
        public static IEnumerable<PropertyInfoEx> GetPropertyInfos(Type type)
        {
            IEnumerable<PropertyInfoEx> res;
            lock (_propertyInfosCache)
            {
                if (!_propertyInfosCache.TryGetValue(type, out res))
                    res = null;
            }

            if (res == null)
            {
                var properties = new List<PropertyInfoEx>();

                // GetProperties returns only public properties, so non-public ones are never
                // mapped.
                foreach (var propertyInfo in type.GetProperties())
                {
                    // The default values are resolved now, so a default taken from a static member
                    // is read once here and then kept in the cache.
                    var p = new PropertyInfoEx
                    {
                        PropertyInfo = propertyInfo,
                        // Default values.
                        DefaultValues = propertyInfo.GetCustomAttributes<XmlDefaultValueAttribute>().OrderBy(p2 => p2.Order).Select(a => a.GetDefaultValue()).ToArray(),
                        // Encryption.
                        EncryptionAttribute = propertyInfo.GetCustomAttributes<XmlEncryptionAttribute>(true).FirstOrDefault(),
                        // Attribute.
                        AttributeAttribute = propertyInfo.GetCustomAttributes<XmlAttributeAttribute>(true).FirstOrDefault(),
                        // Element.
                        ElementAttribute = propertyInfo.GetCustomAttributes<XmlElementAttribute>(true).FirstOrDefault(),
                        // Array.
                        ArrayAttribute = propertyInfo.GetCustomAttributes<XmlArrayAttribute>(true).FirstOrDefault() ??
                            propertyInfo.GetCustomAttributes<XmlArrayExAttribute>(true).FirstOrDefault()
                    };

                    // Check attributes count.
                    var attributesCount = (p.AttributeAttribute == null ? 0 : 1) + (p.ElementAttribute == null ? 0 : 1) + (p.ArrayAttribute == null ? 0 : 1);
                    // Marking a property with more than one of XmlAttribute, XmlElement and an
                    // array attribute fails the scan of the whole type.
                    if (attributesCount > 1)
                        throw new Exception(
                            string.Format("A property can have only one of the attributes {0}, {1} or {2}.\nProperty: {3}\nDeclaredType: {4}",
                            typeof(XmlAttributeAttribute).Name, typeof(XmlElementAttribute).Name, typeof(XmlArrayAttribute).Name, propertyInfo.Name, type));
                    // Properties with none of the three attributes are left out of the result,
                    // even if they have defaults or an encryption attribute.
                    if (attributesCount == 1)
                    {
                        var dataTypeAttribute = propertyInfo.GetCustomAttributes<XmlDataTypeAttribute>().FirstOrDefault();
                        // The type is chosen in this order: the DataType of an
                        // XmlDataTypeAttribute, then the Type of XmlAttribute or XmlElement, then
                        // the declared type. For example, [XmlElement(Type = typeof(long))] on an
                        // int property gives long.
                        p.PropertyType = dataTypeAttribute?.DataType ?? p.AttributeAttribute?.Type ?? p.ElementAttribute?.Type ?? propertyInfo.PropertyType;
                        // The first non-blank name wins. For example, a property named Size marked
                        // with [XmlElement] and no element name gets the node name Size.
                        p.NodeName = new[] { p.AttributeAttribute?.AttributeName, p.ElementAttribute?.ElementName, p.ArrayAttribute?.ElementName, propertyInfo.Name }.Where(p2 => !string.IsNullOrWhiteSpace(p2)).FirstOrDefault();
                        // Array of something.
                        if (p.ArrayAttribute != null)
                        {
                            // Add is looked up on types assignable to IList and on a property
                            // declared exactly as ICollection<T>. For any other type the add
                            // method stays null.
                            if (typeof(System.Collections.IList).IsAssignableFrom(p.PropertyType))
                                p.ArrayItemAddMethod = p.PropertyType.GetMethod("Add");
                            else if (p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(ICollection<>).GetGenericTypeDefinition())
                                p.ArrayItemAddMethod = p.PropertyType.GetMethod("Add");
                            // Array item info.
                            p.ArrayItemAttribute = propertyInfo.GetCustomAttributes<XmlArrayItemAttribute>(true).FirstOrDefault();
                            p.ArrayItemType = p.ArrayItemAttribute?.Type;
                            p.ArrayItemNodeName = p.ArrayItemAttribute?.ElementName;
                            // Array items need an explicit element name set through
                            // XmlArrayItemAttribute; without one, building the metadata fails.
                            if (string.IsNullOrWhiteSpace(p.ArrayItemNodeName))
                                throw new Exception(
                                    string.Format(
                                        "A property has an {0} but node name for items not specified.\nProperty: {1}\nDeclaredType: {2}\nUse the {3} attribute to determine the node name for items (set {4} attribute property).",
                                        typeof(XmlArrayAttribute).Name, propertyInfo.Name, type, typeof(XmlArrayItemAttribute).Name, nameof(XmlArrayItemAttribute.ElementName)));
                            // Without an explicit item type, the type is inferred from the element
                            // type of an array or from a single generic argument, so both
                            // List<Foo> and Foo[] give Foo. A type with two generic arguments and
                            // no explicit item type is rejected just below.
                            if (p.ArrayItemType == null)
                            {
                                if (p.PropertyType.IsArray)
                                    p.ArrayItemType = p.PropertyType.GetElementType();
                                if (p.PropertyType.GenericTypeArguments.Count() == 1)
                                    p.ArrayItemType = p.PropertyType.GenericTypeArguments[0];
                            }
                            if (p.ArrayItemType == null)
                            {
                                throw new Exception(
                                    string.Format(
                                        "A property has an {0} but the items type is not recognized.\nProperty: {1}\nDeclaredType: {2}\nPropertyType: {3}\nUse the {4} attribute to determine the type of items (set {5} attribute property).",
                                        typeof(XmlArrayAttribute).Name, propertyInfo.Name, type, p.PropertyType, typeof(XmlArrayItemAttribute).Name, nameof(XmlArrayItemAttribute.Type)));
                            }
                        }

                        properties.Add(p);
                    }
                }

                // A failure earlier in the scan throws before this point, so nothing is cached for
                // that type and the next call scans it again.
                lock (_propertyInfosCache)
                {
                    _propertyInfosCache[type] = res = properties;
                }
            }

            return res;
        }

        /// <summary>
        /// Removes the child elements of xElement whose name equals the node name of an
        /// element-mapped or array-mapped property, and leaves attributes and unmapped children in
        /// place. The matches are copied to a list first, because removing nodes while lazily
        /// enumerating Elements() would disturb the enumeration.
        /// </summary>
        public static void CleanupXml(XElement xElement, IEnumerable<PropertyInfoEx> propertyInfos)
        {
            xElement.Elements().Where(e =>
                propertyInfos.Where(p => p.ElementAttribute != null).Where(p => p.NodeName == e.Name).Any() ||
                propertyInfos.Where(p => p.ArrayAttribute != null).Where(p => p.NodeName == e.Name).Any()).ToList().ForEach(e => e.Remove());
        }

        /// <summary>
        /// For each type and callback attribute, holds the single method declared directly on that
        /// type, or null when there is none; null results are cached too.
        /// </summary>
        private static readonly List<CallbackMethodInfo> callbackMethodInfoCache = new List<CallbackMethodInfo>();

        class CallbackMethodInfo
        {
            public Type Type { get; set; }
            public Type CallbackMethodAttributeType { get; set; }
            public MethodInfo MethodInfo { get; set; }
        }

        /// <summary>
        /// Finds the one method declared on exactly this type (not inherited) that carries
        /// attribute T, checks its signature and caches the answer, including a null answer for
        /// types without such a method.
        /// </summary>
        private static MethodInfo GetSingleSerializationCallbackMethodByAttributeType<T>(Type type) where T : Attribute
        {
            if (type == null)
                return null;
            lock (callbackMethodInfoCache)
            {
                var attributeType = typeof(T);
                var ci = callbackMethodInfoCache
                    .Where(p => p.Type == type)
                    .Where(p => p.CallbackMethodAttributeType == attributeType)
                    .FirstOrDefault();
                if (ci == null)
                {
                    // DeclaredOnly keeps base-class methods out, because the caller walks the base
                    // types itself. Both public and non-public instance methods are searched.
                    var matchingMethods = type
                        .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Select(p => new
                        {
                            MethodInfo = p,
                            Attributes = p.GetCustomAttributes(attributeType, false),
                        })
                        .Where(p => p.Attributes.Count() > 0)
                        .ToArray();
                    // Two callbacks with the same attribute on one type are rejected.
                    if (matchingMethods.Length > 1)
                        throw new Exception(string.Format("The type {0} contains more than one method with the attribute {1}", type, typeof(T).Name));
                    MethodInfo mi;
                    if (matchingMethods.Length == 1)
                    {
                        mi = matchingMethods[0].MethodInfo;
                        var parameters = mi.GetParameters().ToArray();
                        // The callback must take exactly one StreamingContext, because it is later
                        // invoked with one argument of that type.
                        if (parameters.Length != 1 || parameters[0].ParameterType != typeof(StreamingContext))
                            throw new Exception(string.Format("The {0} method of type {1} must have single parameter of type {2}", mi.Name, type, typeof(StreamingContext).Name));
                    }
                    else
                        mi = null;
                    callbackMethodInfoCache.Add(new CallbackMethodInfo
                    {
                        CallbackMethodAttributeType = attributeType,
                        Type = type,
                        MethodInfo = mi,
                    });
                    return mi;
                }
                return ci.MethodInfo;
            }
        }

        /// <summary>
        /// For a runtime type and an attribute, holds the ordered callback methods of the whole
        /// hierarchy.
        /// </summary>
        class CallbackMethodInfos
        {
            public Type Type { get; set; }
            public Type AttributeType { get; set; }
            public List<MethodInfo> MethodInfos { get; set; }
        }

        private static readonly List<CallbackMethodInfos> callbackMethodInfosCache = new List<CallbackMethodInfos>();

        /// <summary>
        /// Invokes every callback marked with T on obj's runtime type and its base types. Nothing
        /// happens when obj is null.
        /// </summary>
        private static void CallSerializationCallbacks<T>(object obj, StreamingContext context) where T : Attribute
        {
            if (obj != null)
            {
                var type = obj.GetType();
                var attributeType = typeof(T);
                List<MethodInfo> mis;
                lock (callbackMethodInfosCache)
                {
                    mis = callbackMethodInfosCache
                        .Where(p => p.Type == type)
                        .Where(p => p.AttributeType == attributeType)
                        .FirstOrDefault()?.MethodInfos;
                    if (mis == null)
                    {
                        mis = new List<MethodInfo>();
                        var t = type;
                        // Walks from the runtime type up to object and inserts each found method
                        // at the front, so base-class callbacks run first. For Derived : Base with
                        // a callback on each, the list becomes Base's method, then Derived's.
                        do
                        {
                            var methodInfo = GetSingleSerializationCallbackMethodByAttributeType<T>(t);
                            if (methodInfo != null)
                                mis.Insert(0, methodInfo);
                            t = t.BaseType;
                        } while (t != null);
                        callbackMethodInfosCache.Add(new CallbackMethodInfos
                        {
                            AttributeType = attributeType,
                            Type = type,
                            MethodInfos = mis,
                        });
                    }
                }
                foreach (var mi in mis)
                {
                    // An exception thrown by a callback surfaces wrapped by the reflection
                    // invocation and stops the remaining callbacks.
                    mi?.Invoke(obj, new object[] { context });
                }
            }
        }

        /// <summary>
        /// Runs the OnDeserializing callbacks. All four Call methods pass a StreamingContext with
        /// the Other state.
        /// </summary>
        public static void CallBeforeLoadFromXml(object obj)
        {
            var context = new StreamingContext(StreamingContextStates.Other);
            CallSerializationCallbacks<OnDeserializingAttribute>(obj, context);
        }

        /// <summary>
        /// Runs the OnDeserialized callbacks of the object and its base types.
        /// </summary>
        public static void CallAfterLoadFromXml(object obj)
        {
            var context = new StreamingContext(StreamingContextStates.Other);
            CallSerializationCallbacks<OnDeserializedAttribute>(obj, context);
        }

        /// <summary>
        /// Runs the OnSerializing callbacks of the object and its base types.
        /// </summary>
        public static void CallBeforeWriteToXml(object obj)
        {
            var context = new StreamingContext(StreamingContextStates.Other);
            CallSerializationCallbacks<OnSerializingAttribute>(obj, context);
        }

        /// <summary>
        /// Runs the OnSerialized callbacks of the object and its base types.
        /// </summary>
        public static void CallAfterWriteToXml(object obj)
        {
            var context = new StreamingContext(StreamingContextStates.Other);
            CallSerializationCallbacks<OnSerializedAttribute>(obj, context);
        }
    }
}
