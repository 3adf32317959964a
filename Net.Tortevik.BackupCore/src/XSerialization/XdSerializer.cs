/*
 * Front end for XML reading and writing that delegates to one lazily created XDataReader and one
 * XDataWriter. Most read entry points run under a read lock, and both write methods run under a
 * write lock. For the length of that call they publish a shared event-args object. The reader and
 * writer reach back through RaiseGetArrayItemType and RaiseWriteArrayItemObj to raise
 * GetArrayItemType and WriteArrayItem with it. Encrypted properties share one PropertyProtector,
 * built on first use from keys collected by CreatePropertyProtectors. DocumentTransformer, when
 * set, adds a version to written roots.
 */
namespace Net.Tortevik.BackupCore.XSerialization
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    using Net.Tortevik.BackupCore.Legacy;

    using global::System;
    using System.Collections.Generic;

    public class XdSerializer : IDisposable
    {
        #region Public Constants

        /// <summary>
        /// Prefixes and namespace URIs that XDataWriter declares on a root element that has
        /// content.
        /// </summary>
        public const string XsiNamespace = "xsi";
        public const string XsiSpace = "http://www.w3.org/2001/XMLSchema-instance";
        public const string XsdNamespace = "xsd";
        public const string XsdSpace = "http://www.w3.org/2001/XMLSchema";
        public const string TortevikNamespace = "tortevik";
        public const string TortevikSpace = "http://www.vendor.example/2012/XMLSchema";

        #endregion Public Constants

        #region Fields

        private XDataReader _reader;
        private XDataWriter _writer;
        /// <summary>
        /// Read outside the lock by the getter and both setters. It is assigned only once the
        /// protector is fully built, so such a read sees either null or a finished protector.
        /// </summary>
        private volatile PropertyProtector _propertyProtector;
        private string _defaultProtectedPrefix;
        private bool _encryptProtectedProperties;
        /// <summary>
        /// Guards only the lazy creation of the reader, writer and protector. Reads and writes use
        /// their own locks, so one read and one write may overlap.
        /// </summary>
        private readonly object _syncRoot;
        private readonly object _readLock = new object();
        private readonly object _writeLock = new object();

        #endregion Fields

        #region Constructors

        public XdSerializer(bool encryptProtectedProperties)
        {
            _syncRoot = new object();
            EncryptProtectedProperties = encryptProtectedProperties;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Starts from XDataReader.GetDefault(type) and runs the before hook on it. ReadValue then
        /// fills or replaces it by ref, and the after hook runs on the result, which may be a
        /// different instance.
        /// </summary>
        public object ReadXml(XmlReader reader, Type type)
        {
            if (reader == null)
                throw new ArgumentNullException(nameof(reader), "The argument cannot be null");
            object obj;
            lock (_readLock)
            {
                XDataReader xmlReader = Reader;
                obj = XDataReader.GetDefault(type);
                // The event args sit in one shared slot, so they are set only inside the read lock
                // and cleared in finally. A failed read therefore leaves no stale args for
                // RaiseGetArrayItemType.
                ArrayItemTypeEventArgs = new ReaderEventArgs<Type>(reader);
                try
                {
                    SerializerHelper.CallBeforeLoadFromXml(obj);

                    xmlReader.ReadValue(reader, type, ref obj);

                    SerializerHelper.CallAfterLoadFromXml(obj);
                }
                finally
                {
                    ArrayItemTypeEventArgs = null;
                }
            }
            return obj;
        }

        public T ReadXml<T>(XmlReader reader)
        {
            // For a reference type the read starts from null, so the before hook receives null.
            T obj = default(T);
            ReadXml(reader, ref obj);
            return obj;
        }

        /// <summary>
        /// The caller's value is the starting point: it may be filled in place or replaced through
        /// the ref.
        /// </summary>
        public void ReadXml<T>(XmlReader reader, ref T value)
        {
            if (reader == null)
                throw new ArgumentNullException(nameof(reader), "The argument cannot be null");
            lock (_readLock)
            {
                XDataReader xmlReader = Reader;
                ArrayItemTypeEventArgs = new ReaderEventArgs<Type>(reader);
                try
                {
                    SerializerHelper.CallBeforeLoadFromXml(value);

                    xmlReader.ReadValue(reader, ref value);

                    SerializerHelper.CallAfterLoadFromXml(value);
                }
                finally
                {
                    ArrayItemTypeEventArgs = null;
                }
            }
        }

        /// <summary>
        /// Shared by the XmlReader-based v2 overloads. It needs an existing instance for
        /// ReadObject_v2 to fill, and it calls no load hooks at this level.
        /// </summary>
        private void LoadXmlToObject(XmlReader xmlReader, ref object value)
        {
            if (xmlReader == null)
                throw new ArgumentNullException(nameof(xmlReader), "The argument cannot be null");
            if (value == null)
                throw new ArgumentNullException(nameof(value), "The argument cannot be null");

            lock (_readLock)
            {
                ArrayItemTypeEventArgs = new ReaderEventArgs<Type>(xmlReader);
                try
                {
                    Reader.ReadObject_v2(xmlReader, ref value);
                }
                finally
                {
                    ArrayItemTypeEventArgs = null;
                }
            }
        }

        public T ReadXml_v2<T>(XmlReader xmlReader)
        {
            T value = default(T);
            ReadXml_v2(xmlReader, ref value);
            return value;
        }

        /// <summary>
        /// Activator.CreateInstance needs a public parameterless constructor; for a value type it
        /// yields a boxed default.
        /// </summary>
        public object ReadXml_v2(XmlReader xmlReader, Type type)
        {
            object value = Activator.CreateInstance(type);
            LoadXmlToObject(xmlReader, ref value);
            return value;
        }

        public void ReadXml_v2<T>(XmlReader xmlReader, ref T value)
        {
            // Only a null value triggers construction, so reference types need a parameterless
            // constructor, and an existing instance is filled in place.
            if (value == null)
                value = Activator.CreateInstance<T>();
            // Boxing lets a struct pass through the object-typed ref, and the cast copies the
            // result back. For example, a struct is read into its boxed copy and returns with the
            // new field values.
            object objValue = value;
            LoadXmlToObject(xmlReader, ref objValue);
            value = (T)objValue;
        }

        /// <summary>
        /// Unlike the XmlReader overloads, this reads the XElement without the read lock and
        /// without setting ArrayItemTypeEventArgs.
        /// </summary>
        public void ReadXml_v2<T>(XElement xElement, ref T value)
        {
            if (value == null)
                value = Activator.CreateInstance<T>();
            object objValue = value;
            Reader.ReadObject_v2(xElement, ref objValue);
            value = (T)objValue;
        }

        #endregion Public Methods

        #region Properties

        internal XDataReader Reader
        {
            get
            {
                // Double-checked creation: the second test under _syncRoot keeps two threads that
                // both saw null from building two readers.
                if (_reader == null)
                {
                    lock (_syncRoot)
                    {
                        if (_reader == null)
                        {
                            _reader = new XDataReader(this);
                        }
                    }
                }
                return _reader;
            }
        }

        #endregion Properties

        #region Events

        public event EventHandler<ReaderEventArgs<Type>> GetArrayItemType;

        #endregion Events

        #region Protected event methods

        protected void RaiseGetArrayItemType(ReaderEventArgs<Type> e)
        {
            GetArrayItemType?.Invoke(this, e);
        }

        #endregion Protected event methods

        #region Internal event methods

        internal Type RaiseGetArrayItemType()
        {
            ReaderEventArgs<Type> e = ArrayItemTypeEventArgs;
            if (e != null)
            {
                // Result is reset before each raise because the args object is reused for every
                // item of one read; without the reset, the answer for one item would carry over to
                // the next. Null comes back when no handler sets Result or when no read is in
                // progress.
                e.Result = null;
                RaiseGetArrayItemType(e);
                return e.Result;
            }
            return null;
        }

        #endregion Internal event methods

        #region Private Properties

        /// <summary>
        /// Non-null only during a locked ReadXml call or an XmlReader-based ReadXml_v2 call.
        /// </summary>
        protected ReaderEventArgs<Type> ArrayItemTypeEventArgs { get; private set; }

        #endregion Private Properties

        #region Public Methods

        public void WriteXml<T>(XmlWriter writer, T obj, string root = null)
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer), "The argument cannot be null");
            // WriterEventArgs lives only for this call and is cleared in finally, so
            // RaiseWriteArrayItemObj raises nothing outside a write.
            lock (_writeLock)
            {
                XDataWriter xDataWriter = Writer;
                WriterEventArgs = new WriterEventArgs(writer);
                try
                {
                    xDataWriter.WriteXml(writer, obj, root);
                }
                finally
                {
                    WriterEventArgs = null;
                }
            }
        }

        public void WriteXml_v2<T>(XmlWriter writer, T obj, string root = null)
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer), "The argument cannot be null");
            lock (_writeLock)
            {
                XDataWriter xDataWriter = Writer;
                WriterEventArgs = new WriterEventArgs(writer);
                try
                {
                    xDataWriter.WriteXml_v2(writer, obj, root);
                }
                finally
                {
                    WriterEventArgs = null;
                }
            }
        }


        #endregion Public Methods

        #region Properties

        internal XDataWriter Writer
        {
            get
            {
                if (_writer == null)
                {
                    lock (_syncRoot)
                    {
                        if (_writer == null)
                        {
                            _writer = new XDataWriter(this);
                        }
                    }
                }
                return _writer;
            }
        }

        #endregion Properties

        #region Events

        public event EventHandler<WriterEventArgs> WriteArrayItem;

        #endregion Events

        #region Protected event methods

        protected void RaiseWriteArrayItem(WriterEventArgs e)
        {
            WriteArrayItem?.Invoke(this, e);
        }

        #endregion Protected event methods

        #region Internal event methods

        internal void RaiseWriteArrayItemObj(object element)
        {
            WriterEventArgs e = WriterEventArgs;
            if (e != null)
            {
                // One args object serves the whole write, so Element holds only the item currently
                // being written. A reference kept by a handler will show later items.
                e.Element = element;
                RaiseWriteArrayItem(e);
            }
        }

        #endregion Internal event methods

        #region Private Properties

        protected WriterEventArgs WriterEventArgs { get; private set; }

        /// <summary>
        /// When set, XDataWriter stamps its CurrentVersion on written roots; null leaves roots
        /// without a version attribute.
        /// </summary>
        public IDocumentTransformer DocumentTransformer { get; set; }

        #endregion Private Methods

        #region Properties

        internal PropertyProtector PropertyProtector
        {
            get
            {
                if (_propertyProtector == null)
                {
                    lock (_syncRoot)
                    {
                        if (_propertyProtector == null)
                        {
                            // Runs under _syncRoot, so CreatePropertyProtectors handlers fire once
                            // for each protector built. If a handler throws, the field stays null
                            // and the next access tries again.
                            var res = RaiseCreatePropertyProtectors();
                            var protector = new PropertyProtector(EncryptProtectedProperties, DefaultProtectedPrefix);
                            if (res != null)
                            {
                                // Each key info becomes a DataProtector built from its IV and Key
                                // and registered under its Prefix. A repeated prefix replaces the
                                // earlier entry, e.g. two entries for prefix A leave only the
                                // second.
                                foreach (var value in from x in res select new { Protector = new DataProtector(new EncryptionKey(x.IV, x.Key)), x.Prefix })
                                {
                                    var prot = value.Protector;
                                    protector.DataProtectors.AddOrUpdate(value.Prefix, s => prot, (s, dataProtector) => prot);
                                }
                            }
                            _propertyProtector = protector;
                        }
                    }
                }
                return _propertyProtector;
            }
        }

        #endregion Properties

        #region Events

        public event EventHandler<CreatePropertyProtectorsEventArgs> CreatePropertyProtectors;

        #endregion Events

        #region Public event properties

        /// <summary>
        /// Stored for the next protector build and also forwarded to a protector already built, so
        /// a change takes effect either way.
        /// </summary>
        public string DefaultProtectedPrefix
        {
            get
            {
                return _defaultProtectedPrefix;
            }
            set
            {
                _defaultProtectedPrefix = value;
                var protector = _propertyProtector;
                if (protector != null)
                    protector.DefaultProtectedPrefix = _defaultProtectedPrefix;
            }
        }

        #endregion Public event properties

        #region Protected event methods

        protected List<PropertyProtectorKeyInfo> RaiseCreatePropertyProtectors()
        {
            // Returns null when nobody subscribes. Otherwise handlers fill the list through the
            // args, and an empty list gives a protector with no added DataProtectors.
            List<PropertyProtectorKeyInfo> res = null;
            var handler = CreatePropertyProtectors;
            // ReSharper disable once UseNullPropagation disable once OptionIsClear
            if (handler != null)
            {
                res = new List<PropertyProtectorKeyInfo>();
                var args = new CreatePropertyProtectorsEventArgs(res);
                handler(this, args);
            }
            return res;
        }

        #endregion Protected event methods

        #region Public event properties

        /// <summary>
        /// Follows the same pattern as DefaultProtectedPrefix: the constructor value and later
        /// changes reach the protector whether it is built later or already exists.
        /// </summary>
        public bool EncryptProtectedProperties
        {
            get { return _encryptProtectedProperties; }
            set
            {
                _encryptProtectedProperties = value;
                var protector = _propertyProtector;
                if (protector != null)
                    protector.EncryptProtectedProperties = _encryptProtectedProperties;
            }
        }

        #endregion Public event properties

        #region IDisposable Members

        /// <summary>
        /// Releases only the protector. Clearing the field makes the next PropertyProtector access
        /// rebuild it and raise CreatePropertyProtectors again.
        /// </summary>
        public void Dispose()
        {
            _propertyProtector?.Dispose();
            _propertyProtector = null;
        }

        #endregion IDisposable Members
    }
}
