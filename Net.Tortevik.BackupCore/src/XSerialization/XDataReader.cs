/*
 * Fills an object graph from XML using two independent strategies. The ReadValue overloads walk an
 * XmlReader node by node and keep a stack of ReaderObjectProxy entries, one per open element,
 * matching element and attribute names to properties through the System.Xml.Serialization
 * attributes. ReadObject_v2 instead loads the whole document into an XDocument and recurses
 * through LoadObjectProperties, using the property metadata from SerializerHelper. Both check the
 * root's version attribute first and hand the read to the serializer's document transformer when
 * it differs from the current version. Properties marked with XmlEncryptionAttribute are decoded
 * through the serializer's PropertyProtector.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Net.Tortevik.BackupCore.Legacy;

namespace Net.Tortevik.BackupCore.XSerialization {
	/// <summary>
	/// Keeps only the serializer reference; every read works on local state, so one instance can
	/// run several reads in turn.
	/// </summary>
	class XDataReader {
		internal XDataReader(XdSerializer serializer) {
			// Every read depends on the serializer for the transformer, the protector and array
			// item type lookups, so a null one is refused here.
			this.Serializer = serializer ?? throw new ArgumentNullException(nameof(serializer));
		}

		internal XdSerializer Serializer { get; }

		/// <summary>
		/// Gives the value the ReadValue overload compares against to tell whether the caller
		/// supplied an object: a zero-filled instance for value types, null for reference types.
		/// </summary>
		internal static object GetDefault(Type type) {
			return type.IsValueType ? Activator.CreateInstance(type) : null;
		}

		/// <summary>
		/// Reads the whole stream into result, whose type is given at run time. Element nodes push
		/// proxies, text nodes assign values to the parent proxy's object, and end elements pop, so
		/// proxies for open non-empty elements are stacked by depth, with the root at index 0.
		/// </summary>
		internal void ReadValue(XmlReader reader, Type resultType, ref object result) {
			// read elements from reader
			List<ReaderObjectProxy> itemsList = new List<ReaderObjectProxy>();
			while(reader.Read()) {
				switch(reader.NodeType) {
					case XmlNodeType.Element:
						if(reader.Depth == 0) {
							IDocumentTransformer transformer = this.Serializer.DocumentTransformer;
							if(transformer != null) {
								// A missing or non-numeric version attribute counts as version 0,
								// so unversioned documents go to the transformer whenever its
								// current version is not 0.
								if(!int.TryParse(reader.GetAttribute(transformer.VersionAttributeName, transformer.RootAttributeNamespaceValue), out int version))
									version = 0;
								if(version != transformer.CurrentVersion) {
									// The transformer reads the document itself from its base URI,
									// and this loop stops here without reading any further nodes.
									result = transformer.UpdateAndRead(reader.BaseURI, version, resultType);
									return;
								}
							}

							// if result type is value type then let it be default value and don't do software serialization events
							if(Comparer.Default.Compare(result, GetDefault(resultType)) == 0) {
								// A new instance is created, with its before-load hook, only when
								// the caller passed a value equal to the default; an object passed
								// in is filled in place without that hook.
								result = Activator.CreateInstance(resultType);
								SerializerHelper.CallBeforeLoadFromXml(result);
							}

							// The root proxy sits at index 0 so that its depth 1 children find it
							// as itemsList[0] and the root end element pops it.
							itemsList.Add(new ReaderObjectProxy { Data = result });
						}

						// At depth 0 the proxy stands for the root itself; deeper elements look up
						// their owner one slot below their own depth.
						ReaderObjectProxy rootObj = (
							(reader.Depth == 0)
							? new ReaderObjectProxy { Data = result, Name = reader.Name, Parent = null }
							: itemsList[reader.Depth - 1]
						);

						// Null means the element matches neither a property nor an array item of
						// its owner: its subtree is skipped and matching is retried on the node
						// the reader lands on, until something matches or input ends.
						ReaderObjectProxy obj = (reader.Depth == 0 ? rootObj : CreateObjectAsProperty(rootObj, reader));
						while(obj == null) {
							reader.Skip();
							if(reader.EOF) { break; }
							obj = CreateObjectAsProperty(rootObj, reader);
						}

						if(obj != null) {
							if(obj?.Data != null) {
								// read attributes
								for(int i = 0; i < reader.AttributeCount; i++) {
									// Each attribute is mapped by name to a property of the
									// current object, and its text is converted to that property's
									// type.
									reader.MoveToAttribute(i);
									string propertyName = reader.Name;
									reader.ReadAttributeValue();
									SetSimpleValue(obj.Data, propertyName, reader.Value);
								}
							}
							// The attribute loop leaves the reader on an attribute, and Depth and
							// IsEmptyElement must be read from the element node.
							reader.MoveToElement();
							if(reader.Depth > 0 && !reader.IsEmptyElement) {
								// If a proxy already occupies the slot for this depth, it is
								// replaced, so the index of every entry keeps matching its depth.
								if(reader.Depth == itemsList.Count - 1)
									itemsList[itemsList.Count - 1] = obj;
								else
									itemsList.Add(obj);
							}
							else if(reader.IsEmptyElement && itemsList.Count > 0) {
								// Empty elements get no end element and are never pushed, so the
								// top proxy here is the element's owner. If that owner is a
								// nullable array item whose parent holds an IList, a value is
								// appended: empty string for string items, otherwise null or the
								// deserialized value.
								ReaderObjectProxy lastObj = itemsList[itemsList.Count - 1];
								if(lastObj.IsNullable && lastObj.Parent?.Data is IList list) {
									string xmlValue = reader.Value;
									object itemValue = (
										string.IsNullOrEmpty(xmlValue)
										? (lastObj.ItemsType == typeof(string) ? string.Empty : null)
										: ValueDeserializer.DeserializeValue(xmlValue, lastObj.Parent.ItemsType)
									);
									list.Add(itemValue);
								}
							}
						}
						break;
					case XmlNodeType.EndElement:
						// The element that is closing is the stack top, so its object gets its
						// after-load hook before it is popped.
						SerializerHelper.CallAfterLoadFromXml(itemsList[itemsList.Count - 1].Data);
						itemsList.RemoveAt(itemsList.Count - 1);
						break;
					case XmlNodeType.Text:
						// Text belongs to the innermost open element. The proxy keeps the raw
						// string, and the converted value goes either into the parent's list or
						// into the parent's matching property.
						ReaderObjectProxy obj0 = itemsList[itemsList.Count - 1];
						obj0.Data = reader.Value;
						// String and enum array items get no instance when their element opens, so
						// the item is added here, converted to the list's item type.
						if(obj0.IsArrayItem) {
							IList itemsList0 = obj0.Parent.Data as IList;
							if(itemsList0 != null) {
								object itemValue = ValueDeserializer.DeserializeValue(reader.Value, obj0.Parent.ItemsType);
								itemsList0.Add(itemValue);
							}
						}
						else {
							// The property is looked up again by the element name on the owner.
							// Text under an element that matches nothing is dropped.
							PropertyInfo propertyInfo = FindPropertyByName(obj0.Parent.Data, obj0.Name);
							if(propertyInfo != null) {
								Type propertyType = GetPropertyType(propertyInfo);
								object propertyValue = ValueDeserializer.DeserializeValue(reader.Value, propertyType, propertyInfo);
								propertyInfo.SetValue(obj0.Parent.Data, propertyValue, null);
							}
						}
						break;
				}
			}
		}

		/// <summary>
		/// Same algorithm as the non-generic overload, typed by T: Comparer&lt;T&gt; decides
		/// whether result was supplied, and the transformer gets T for an out-of-date document.
		/// </summary>
		internal void ReadValue<T>(XmlReader reader, ref T result) {
			// read elements from reader
			List<ReaderObjectProxy> itemsList = new List<ReaderObjectProxy>();
			while(reader.Read()) {
				switch(reader.NodeType) {
					case XmlNodeType.Element:
						if(reader.Depth == 0) {
							IDocumentTransformer transformer = this.Serializer.DocumentTransformer;
							if(transformer != null) {
								if(!int.TryParse(reader.GetAttribute(transformer.VersionAttributeName, transformer.RootAttributeNamespaceValue), out int version))
									version = 0;
								if(version != transformer.CurrentVersion) {
									result = transformer.UpdateAndRead<T>(reader.BaseURI, version);
									return;
								}
							}

							// if result type is value type then let it be default value and don't do software serialization events
							if(Comparer<T>.Default.Compare(result, default(T)) == 0) {
								// Activator.CreateInstance<T> needs an accessible parameterless
								// constructor; without one this throws.
								result = Activator.CreateInstance<T>();
								SerializerHelper.CallBeforeLoadFromXml(result);
							}

							itemsList.Add(new ReaderObjectProxy { Data = result });
						}

						ReaderObjectProxy rootObj = (
							(reader.Depth == 0)
							? new ReaderObjectProxy { Data = result, Name = reader.Name, Parent = null }
							: itemsList[reader.Depth - 1]
						);

						ReaderObjectProxy obj = (reader.Depth == 0 ? rootObj : CreateObjectAsProperty(rootObj, reader));
						while(obj == null) {
							reader.Skip();
							if(reader.EOF) { break; }
							obj = CreateObjectAsProperty(rootObj, reader);
						}

						if(obj != null) {
							if(obj?.Data != null) {
								// read attributes
								for(int i = 0; i < reader.AttributeCount; i++) {
									reader.MoveToAttribute(i);
									string propertyName = reader.Name;
									reader.ReadAttributeValue();
									SetSimpleValue(obj.Data, propertyName, reader.Value);
								}
							}
							reader.MoveToElement();
							if(reader.Depth > 0 && !reader.IsEmptyElement) {
								if(reader.Depth == itemsList.Count - 1)
									itemsList[itemsList.Count - 1] = obj;
								else
									itemsList.Add(obj);
							}
							else if(reader.IsEmptyElement && itemsList.Count > 0) {
								ReaderObjectProxy lastObj = itemsList[itemsList.Count - 1];
								if(lastObj.IsNullable && lastObj.Parent?.Data is IList list) {
									string xmlValue = reader.Value;
									object itemValue = (
										string.IsNullOrEmpty(xmlValue)
										? (lastObj.ItemsType == typeof(string) ? string.Empty : null)
										: ValueDeserializer.DeserializeValue(xmlValue, lastObj.Parent.ItemsType)
									);
									list.Add(itemValue);
								}
							}
						}
						break;
					case XmlNodeType.EndElement:
						SerializerHelper.CallAfterLoadFromXml(itemsList[itemsList.Count - 1].Data);
						itemsList.RemoveAt(itemsList.Count - 1);
						break;
					case XmlNodeType.Text:
						ReaderObjectProxy obj0 = itemsList[itemsList.Count - 1];
						obj0.Data = reader.Value;
						if(obj0.IsArrayItem) {
							IList attributesList0 = obj0.Parent.Data as IList;
							if(attributesList0 != null) {
								object itemValue = ValueDeserializer.DeserializeValue(reader.Value, obj0.Parent.ItemsType);
								attributesList0.Add(itemValue);
							}
						}
						else {
							PropertyInfo propertyInfo = FindPropertyByName(obj0.Parent.Data, obj0.Name);
							if(propertyInfo != null) {
								Type propertyType = GetPropertyType(propertyInfo);
								object propertyValue = ValueDeserializer.DeserializeValue(reader.Value, propertyType, propertyInfo);
								propertyInfo.SetValue(obj0.Parent.Data, propertyValue, null);
							}
						}
						break;
				}
			}
		}

		/// <summary>
		/// Resolves the element the reader is on against the owner proxy and returns a proxy for
		/// the new child, or null when nothing matches. A named property is tried first, then an
		/// item of an XmlArray collection. Objects are attached to their owner before their
		/// children are read, so later nodes fill them in place.
		/// </summary>
		private ReaderObjectProxy CreateObjectAsProperty(ReaderObjectProxy rootObj, XmlReader reader) {
			if(rootObj == null) { return null; }
			ReaderObjectProxy retVal = null;
			string propertyName = reader.Name;
			PropertyInfo propertyInfo = FindPropertyByName(rootObj.Data, propertyName);
			if(propertyInfo == null) {
				// try to find if it's an item of array
				XmlArrayItemAttribute arrayItemAttribute;
				if(IsElementArrayItem(rootObj, propertyName, out arrayItemAttribute)) {
					// The nullable flag is copied from the XmlArrayItemAttribute and decides later
					// whether empty item elements still produce a list entry.
					retVal = new ReaderObjectProxy { IsArrayItem = true, Parent = rootObj, Name = propertyName, IsNullable = arrayItemAttribute.IsNullable };
					// A type supplied by the serializer's event takes priority over the item type
					// recorded on the collection's proxy.
					Type obj0Type = Serializer.RaiseGetArrayItemType() ?? rootObj.ItemsType;
					// Complex items are created, hooked and added to the list now, because their
					// contents arrive as child elements rather than text.
					if(obj0Type != typeof(string) && !obj0Type.IsEnum) {
						object propertyValue = Activator.CreateInstance(obj0Type);
						SerializerHelper.CallBeforeLoadFromXml(propertyValue);
						(rootObj.Data as IList)?.Add(propertyValue);
						retVal.Data = propertyValue;
					}
					else if(obj0Type == typeof(string) && reader.IsEmptyElement && retVal.IsNullable)
						(rootObj.Data as IList)?.Add(string.Empty);
				}
			}
			else {
				object result;
				// Strings get an empty placeholder; the real value is written when the element's
				// text node arrives.
				if(propertyInfo.PropertyType == typeof(string))
					result = string.Empty;
				else {
					Type propertyType = null;
					object ownerData = rootObj.Data;
					object existingValue = null;
					try {
						propertyType = GetPropertyType(propertyInfo);
						existingValue = propertyInfo.GetValue(ownerData, null);
						// An existing property value is reused so that objects made by a
						// constructor keep their contents; a new instance is created only when the
						// value is null.
						result = existingValue ?? Activator.CreateInstance(propertyType);
						SerializerHelper.CallBeforeLoadFromXml(result);
					} catch(Exception e) {
						// Any failure while reading or creating the value is wrapped with the
						// property's name, declared type, resolved type and existing value.
						throw new InvalidOperationException($@"Serializer error. Failed to read property. Name: {propertyInfo.Name};
Type: {propertyInfo.PropertyType.FullName};
PropertyType: {propertyType?.FullName};
ExistenValue: {existingValue}
Exception: {e}", e);
					}
				}
				// For an encrypted property the placeholder's text is passed to the protector, and
				// the property receives the decoded string instead of the placeholder.
				object[] attributes = propertyInfo.GetCustomAttributes(typeof(XmlEncryptionAttribute), true);
				if(attributes.Length != 0) {
					if(attributes[0] is XmlEncryptionAttribute) {
						string encryptedValue = result is string ? (string)result : result.ToString();
						PropertyProtector protector = Serializer.PropertyProtector;
						protector.EncryptedValue = encryptedValue;

						encryptedValue = protector.Value;
						propertyInfo.SetValue(rootObj.Data, encryptedValue, null);
					}
					else {
						propertyInfo.SetValue(rootObj.Data, result, null);
					}
				}
				else {
					propertyInfo.SetValue(rootObj.Data, result, null);
				}
				retVal = new ReaderObjectProxy { Data = result, Name = propertyName, Parent = rootObj };
				// String placeholders are IEnumerable as well, so string properties also get an
				// item type; GetArrayItemType falls back to string.
				if(result is IEnumerable) {
					retVal.ItemsType = GetArrayItemType(rootObj.Data, propertyName);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Returns true when obj is the proxy for a collection element, meaning its parent has a
		/// property whose XmlArray element name equals obj's name, and that property's XmlArrayItem
		/// element name equals elementName. Root proxies have no parent and never match.
		/// </summary>
		private bool IsElementArrayItem(ReaderObjectProxy obj, string elementName, out XmlArrayItemAttribute attribute) {
			if(obj.Parent == null) {
				attribute = null;
				return false;
			}
			PropertyInfo[] properties = obj.Parent.Data.GetType().GetProperties();
			foreach(PropertyInfo property in properties) {
				object[] collAttrs = property.GetCustomAttributes(typeof(XmlArrayAttribute), true);
				if(collAttrs.Length != 0) {
					XmlArrayAttribute collectionAttribute = collAttrs[0] as XmlArrayAttribute;
					if(collectionAttribute != null) {
						if(collectionAttribute.ElementName == obj.Name) {
							object[] itemAttrs = property.GetCustomAttributes(typeof(XmlArrayItemAttribute), true);
							if(itemAttrs.Length != 0) {
								XmlArrayItemAttribute itemAttribute = itemAttrs[0] as XmlArrayItemAttribute;
								if(itemAttribute != null) {
									if(itemAttribute.ElementName == elementName) {
										attribute = itemAttribute;
										return true;
									}
								}
							}
						}
					}
				}
			}
			attribute = null;
			return false;
		}

		/// <summary>
		/// Scans public properties in reflection order and returns the first whose XmlElement or
		/// XmlAttribute name, or XmlArray element name, equals the given name. A property carrying
		/// none of these attributes is never matched by its own name, and only the first attribute
		/// of each kind is looked at.
		/// </summary>
		private PropertyInfo FindPropertyByName(object obj, string name) {
			PropertyInfo[] properties = obj.GetType().GetProperties();
			foreach(PropertyInfo property in properties) {
				// find tag - elements
				object[] elemAttrs = property.GetCustomAttributes(typeof(XmlElementAttribute), true);
				if(elemAttrs.Length != 0) {
					XmlElementAttribute elemAttribute = elemAttrs[0] as XmlElementAttribute;
					if(elemAttribute != null && elemAttribute.ElementName == name) { return property; }
				}
				// find tag - attributes
				object[] attrAttrs = property.GetCustomAttributes(typeof(XmlAttributeAttribute), true);
				if(attrAttrs.Length != 0) {
					XmlAttributeAttribute attrAttribute = attrAttrs[0] as XmlAttributeAttribute;
					if(attrAttribute != null && attrAttribute.AttributeName == name) { return property; }
				}
				// find tag - array
				object[] arrAttrs = property.GetCustomAttributes(typeof(XmlArrayAttribute), true);
				if(arrAttrs.Length != 0) {
					XmlArrayAttribute arrAttribute = arrAttrs[0] as XmlArrayAttribute;
					if(arrAttribute != null && arrAttribute.ElementName == name) { return property; }
				}
			}
			return null;
		}

		/// <summary>
		/// An XmlDataTypeAttribute with a non-null DataType replaces the declared type as the
		/// target of conversion and instance creation.
		/// </summary>
		private Type GetPropertyType(PropertyInfo property) {
			object[] dataTypes = property.GetCustomAttributes(typeof(XmlDataTypeAttribute), true);
			if(dataTypes.Length != 0) {
				XmlDataTypeAttribute xmlDataTypeAttribute = dataTypes[0] as XmlDataTypeAttribute;
				if(xmlDataTypeAttribute != null && xmlDataTypeAttribute.DataType != null) {
					return xmlDataTypeAttribute.DataType;
				}
			}
			return property.PropertyType;
		}

		/// <summary>
		/// Item type of a collection property, taken from its XmlArrayItemAttribute.Type; with no
		/// property, no attribute or no type, items are treated as strings.
		/// </summary>
		private Type GetArrayItemType(object obj, string collectionName) {
			PropertyInfo property = FindPropertyByName(obj, collectionName);
			if(property != null) {
				object[] itemAttrs = property.GetCustomAttributes(typeof(XmlArrayItemAttribute), true);
				if(itemAttrs.Length != 0) {
					XmlArrayItemAttribute attrs = itemAttrs[0] as XmlArrayItemAttribute;
					if(attrs != null) {
						if(attrs.Type != null) { return attrs.Type; }
					}
				}
			}
			return typeof(string);
		}

		/// <summary>
		/// Writes an attribute's text into the matching property and ignores unknown names.
		/// Conversion to the property type runs first for every match, so a conversion failure
		/// throws even for encrypted properties, whose converted value is then replaced by the
		/// protector's decoded string.
		/// </summary>
		private void SetSimpleValue(object obj, string propertyName, string value) {
			PropertyInfo propertyInfo = FindPropertyByName(obj, propertyName);
			if(propertyInfo != null) {
				Type propertyType = GetPropertyType(propertyInfo);
				object propertyValue = ValueDeserializer.DeserializeValue(value, propertyType, propertyInfo);
				object[] attribute = propertyInfo.GetCustomAttributes(typeof(XmlEncryptionAttribute), true);
				if(attribute.Length != 0) {
					if(attribute[0] is XmlEncryptionAttribute) {
						PropertyProtector protector = Serializer.PropertyProtector;
						protector.EncryptedValue = value;
						propertyInfo.SetValue(obj, protector.Value, null);
					}
					else {
						propertyInfo.SetValue(obj, propertyValue, null);
					}
					return;
				}
				propertyInfo.SetValue(obj, propertyValue, null);
			}
		}

		/// <summary>
		/// Loads the entire input into memory before reading, so the version check and the property
		/// loading can inspect the root freely.
		/// </summary>
		internal void ReadObject_v2(XmlReader xmlReader, ref object obj) {
			XDocument xDocument = XDocument.Load(xmlReader);

			IDocumentTransformer transformer = this.Serializer.DocumentTransformer;
			if(transformer != null) {
				XAttribute xAttribute = xDocument.Root.Attribute(XName.Get(transformer.VersionAttributeName, transformer.RootAttributeNamespaceValue));
				// As in the streaming reader, a missing or unreadable version means 0.
				if(xAttribute == null || !int.TryParse(xAttribute.Value, out int version))
					version = 0;
				if(version != transformer.CurrentVersion) {
					// The transformer is given obj's runtime type, so obj must be non-null on this
					// path.
					obj = transformer.UpdateAndRead(xmlReader.BaseURI, version, obj.GetType());
					return;
				}
			}

			ReadObject_v2(xDocument.Root, ref obj);
		}

		/// <summary>
		/// Fills obj in place, wrapping the load of its attributes and child elements in its
		/// before-load and after-load hooks.
		/// </summary>
		internal void ReadObject_v2(XElement xElement, ref object obj) {
			SerializerHelper.CallBeforeLoadFromXml(obj);

			LoadObjectProperties(xElement, obj);

			SerializerHelper.CallAfterLoadFromXml(obj);
		}

		/// <summary>
		/// Fills one object from one element in a fixed order: attributes first, then single
		/// elements, then collections. For each property the first node with the matching name is
		/// used and duplicates are ignored. Child objects are loaded recursively, and each is
		/// assigned to its property only after it is complete.
		/// </summary>
		private void LoadObjectProperties(XElement xElement, object obj) {
			IEnumerable<SerializerHelper.PropertyInfoEx> objPropertyInfos = SerializerHelper.GetPropertyInfos(obj.GetType());
			XElement xObj;
			// An object that is itself an XElement has its XML content cleaned up against its
			// property list before being loaded.
			if((xObj = obj as XElement) != null)
				SerializerHelper.CleanupXml(xObj, objPropertyInfos);

			// (2) load attributes of object (simple properties)
			if(xElement.HasAttributes) {
				IEnumerable<XAttribute> xAttributes = xElement.Attributes();
				foreach(SerializerHelper.PropertyInfoEx propertyInfo in objPropertyInfos.Where(p => p.AttributeAttribute != null)) {
					// Only properties marked as attributes are looked at, matched against the
					// element's attributes by node name.
					XAttribute xAttr = xAttributes.Where(p => p.Name == propertyInfo.NodeName).FirstOrDefault();
					if(xAttr != null) {
						object attrValue = null;
						try {
							attrValue = ValueDeserializer.DeserializeValue(xAttr.Value, propertyInfo.PropertyType, propertyInfo.DefaultValues);
						} catch(Exception exc) {
							throw new Exception($@"Failed to deserialize value for attribute ""{xAttr.Name}"".", exc);
						}
						// Encrypted attributes are converted first, then their text form goes
						// through the protector, and the decoded string becomes the value.
						if(propertyInfo.EncryptionAttribute != null) {
							string encryptedValue = (attrValue as string) ?? attrValue.ToString();
							PropertyProtector protector = Serializer.PropertyProtector;
							protector.EncryptedValue = encryptedValue;
							attrValue = protector.Value;
						}
						SetPropertyValue(propertyInfo.PropertyInfo, obj, attrValue);
					}
				}
			}

			// (3) load object properties that are elements
			if(xElement.HasElements) {
				// (3.1) load object properties - simple elements and other objects
				IEnumerable<XElement> xElements = xElement.Elements();
				// For element properties, types the value deserializer cannot handle are built as
				// objects. Types that derive from XElement are constructed from the source
				// element, other types reuse the current property value or get a new instance.
				foreach(SerializerHelper.PropertyInfoEx propertyInfo in objPropertyInfos.Where(p => p.ElementAttribute != null)) {
					XElement xElem = xElements.Where(p => p.Name == propertyInfo.NodeName).FirstOrDefault();
					if(xElem != null) {
						object elemValue;
						if(!ValueDeserializer.CanDeserialize(propertyInfo.PropertyType)) {
							if(typeof(XElement).IsAssignableFrom(propertyInfo.PropertyType)) {
								// create XElement instance
								elemValue = Activator.CreateInstance(propertyInfo.PropertyType, new[] { xElem });
							}
							else {
								// Complex element OR simple which not detected by few conditions
								// create class instance and load it
								elemValue = propertyInfo.PropertyInfo.GetValue(obj, null) ?? Activator.CreateInstance(propertyInfo.PropertyType);
							}
						}
						else {
							// read simple types
							string itemValue = xElem.IsEmpty ? null : xElem.Value;
							// An empty element such as <Size/> is passed on as null rather than as
							// an empty string, so the deserializer and the property defaults
							// decide its value.
							try {
								elemValue = ValueDeserializer.DeserializeValue(itemValue, propertyInfo.PropertyType, propertyInfo.DefaultValues);
							} catch(Exception exc) {
								throw new Exception($@"Failed to deserialize value for element ""{xElem.Name}"".", exc);
							}
						}

						// Recursion runs for every non-null value, simple ones included, so nested
						// attributes and elements of that value are loaded before it is assigned.
						if(elemValue != null) {
							SerializerHelper.CallBeforeLoadFromXml(elemValue);
							LoadObjectProperties(xElem, elemValue);
							SerializerHelper.CallAfterLoadFromXml(elemValue);
						}

						SetPropertyValue(propertyInfo.PropertyInfo, obj, elemValue);
					}
				}

				// (3.2) load arrays
				foreach(SerializerHelper.PropertyInfoEx propertyInfo in objPropertyInfos.Where(p => p.ArrayAttribute != null)) {
					// For collection properties, an existing collection is kept and extended. A
					// missing one is created, as an empty array of the item type for array
					// properties.
					XElement xElem = xElements.Where(p => p.Name == propertyInfo.NodeName).FirstOrDefault();
					if(xElem != null) {
						// (1) Try to find "add method" in array which will be used instead of properties assigning if exists.
						Type arrayItemType = Serializer.RaiseGetArrayItemType() ?? propertyInfo.ArrayItemType;

						// try to get existed object and if not exists - create
						object propertyValue = propertyInfo.PropertyInfo.GetValue(obj, null);
						if(propertyValue == null) {
							if(!propertyInfo.PropertyType.IsArray)
								propertyValue = Activator.CreateInstance(propertyInfo.PropertyType);
							else
								propertyValue = Array.CreateInstance(arrayItemType, 0);
						}

						// (2) load array items
						List<object> items = new List<object>();
						foreach(XElement xItem in xElem.Elements().Where(p => p.Name == propertyInfo.ArrayItemNodeName).ToArray()) {
							// An item element that is empty, with no attributes and no children,
							// is skipped unless the items are nullable.
							if(xItem.IsEmpty == false || xItem.HasAttributes || xItem.HasElements || propertyInfo.ArrayItemAttribute.IsNullable) {
								//NOTE That the following containes a double-check
								object xItemValue;
								// Items follow the same three-way choice as single elements:
								// XElement-derived, complex object, or simple value converted from
								// text.
								if(!ValueDeserializer.CanDeserialize(propertyInfo.ArrayItemType)) {
									if(typeof(XElement).IsAssignableFrom(arrayItemType)) {
										// create XElement instance
										xItemValue = Activator.CreateInstance(arrayItemType, new[] { xItem });
									}
									else {
										// Complex element OR simple which not detected by few conditions
										// create class instance and load it
										xItemValue = Activator.CreateInstance(arrayItemType);
									}
								}
								else {
									// read simple types
									if(xItem.IsEmpty)
										xItemValue = null;
									else {
										try {
											xItemValue =
												ValueDeserializer.DeserializeValue(
													xItem.Value,
													arrayItemType,
													(IEnumerable<object>)null
												);
										} catch(Exception exc) {
											throw new Exception($@"Failed to deserialize item value for array ""{xElem.Name}"".", exc);
										}
									}
									// For string items an empty or null reading becomes an empty
									// string, so it is kept even for non-nullable collections.
									if(xItemValue == null && arrayItemType == typeof(string)) {
										xItemValue = string.Empty;
									}
								}

								// read simple element or subobject
								if(xItemValue != null) {
									SerializerHelper.CallBeforeLoadFromXml(xItemValue);
									LoadObjectProperties(xItem, xItemValue);
									SerializerHelper.CallAfterLoadFromXml(xItemValue);
								}

								// Null items are kept only for nullable collections.
								if(xItemValue != null || propertyInfo.ArrayItemAttribute.IsNullable)
									items.Add(xItemValue);	// Add item, not nead null values
							}
						}

						// add elements to the collection
						if(propertyInfo.ArrayItemAddMethod != null) {
							// With an add method on the collection, each loaded item is passed to
							// it in document order after the collection's before-load hook.
							SerializerHelper.CallBeforeLoadFromXml(propertyValue);
							items.ForEach(
								p => {
									propertyInfo.ArrayItemAddMethod.Invoke(propertyValue, new object[] { p });
								}
							);
						}
						else if(propertyInfo.PropertyType.IsArray) {
							if(items.Count > 0) {
								Array oldArray = propertyValue as Array;
								// Arrays cannot grow, so a new one is built with room for old and
								// new items: with 2 existing and 3 read, the new array has length
								// 5 with new items at indexes 2 to 4.
								Array newArray = Array.CreateInstance(arrayItemType, oldArray.Length + items.Count);
								propertyValue = newArray;
								Array.Copy(oldArray, 0, newArray, 0, oldArray.Length);				// copy old values
								SerializerHelper.CallBeforeLoadFromXml(propertyValue);				// call "Before" method before putting values to the array
								Array.Copy(items.ToArray(), 0, newArray, oldArray.Length, items.Count);	// copy new values
							}
						}

						// The collection's own attributes and non-item child elements are loaded
						// after its items, and then it gets its after-load hook.
						LoadObjectProperties(xElem, propertyValue);

						SerializerHelper.CallAfterLoadFromXml(propertyValue);

						SetPropertyValue(propertyInfo.PropertyInfo, obj, propertyValue);
					}
				}
			}

			// Property setter failures are rethrown with the value, the property name and the type
			// of the object being loaded.
			void SetPropertyValue(PropertyInfo property, object target, object value) {
				try {
					property.SetValue(target, value, null);
				} catch(Exception exc) {
					throw new Exception($@"Failed to set value ""{value}"" for property ""{property.Name}"" (object type ""{obj?.GetType().Name}"").", exc);
				}
			}
		}
	}
}
