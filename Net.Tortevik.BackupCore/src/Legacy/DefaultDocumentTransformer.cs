/*
 * Migrates an XML file from an older document version to CurrentVersion and deserializes the
 * result. UpdateAndRead asks the ITransformersProvider for stylesheet text covering docVersion to
 * CurrentVersion, compiles it with XslCompiledTransform, applies it to sourceFile into an
 * in-memory buffer, rewinds the buffer and hands it to the XdSerializer's ReadXml. The two
 * overloads differ only in that last step, a generic read or a Type-based one. The stylesheet is
 * recompiled on every call. XDataWriter reads RootAttributeNamespace, VersionAttributeName and
 * CurrentVersion to stamp written roots.
 */
namespace Net.Tortevik.BackupCore.Legacy
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Xsl;

    using Net.Tortevik.BackupCore.XSerialization;

    public class DefaultDocumentTransformer : IDocumentTransformer
    {
        #region Public methods

        public DefaultDocumentTransformer(XdSerializer serializer, ITransformersProvider transformersProvider)
        {
            Serializer = serializer;
            TransformersProvider = transformersProvider;
        }

        #endregion Public methods

        #region Read only properties

        public XdSerializer Serializer { get; private set; }
        public T UpdateAndRead<T>(string sourceFile, int docVersion)
        {
            T value;
            var transform = new XslCompiledTransform();
            using (var stringReader = new StringReader(TransformersProvider.GetTransformationString(docVersion, CurrentVersion)))
            using (var xmlTextReader = XmlReader.Create(stringReader))
                transform.Load(xmlTextReader);

            using (var ms = new MemoryStream())
            {
                // Disposing the writer flushes the transformed output into the buffer, and that
                // has to happen before the rewind and the read.
                using (var xmlWriter = XmlWriter.Create(ms))
                    transform.Transform(sourceFile, xmlWriter);
                // The transform leaves the position at the end of the buffer, so without rewinding
                // the reader would find no content to read.
                ms.Seek(0, SeekOrigin.Begin);
                using (var xmlReader = XmlReader.Create(ms))
                    value = Serializer.ReadXml<T>(xmlReader);
            }
            return value;
        }

        public object UpdateAndRead(string sourceFile, int docVersion, Type type)
        {
            object value;
            var transform = new XslCompiledTransform();
            using (var stringReader = new StringReader(TransformersProvider.GetTransformationString(docVersion, CurrentVersion)))
            using (var xmlTextReader = XmlReader.Create(stringReader))
                transform.Load(xmlTextReader);

            using (var ms = new MemoryStream())
            {
                using (var xmlWriter = XmlWriter.Create(ms))
                    transform.Transform(sourceFile, xmlWriter);
                ms.Seek(0, SeekOrigin.Begin);
                using (var xmlReader = XmlReader.Create(ms))
                    value = Serializer.ReadXml(xmlReader, type);
            }
            return value;
        }

        #endregion Read only properties

        #region Read-write Properties

        public int CurrentVersion { get; set; }

        public string RootAttributeNamespace { get; set; }

        public string RootAttributeNamespaceValue { get; set; }

        public string VersionAttributeName { get; set; }

        public ITransformersProvider TransformersProvider { get; private set; }

        #endregion Read-write Properties
    }
}
