/*
 * Contract for migrating a versioned XML file to CurrentVersion and deserializing it; XDataWriter
 * also reads its prefix, version attribute name and CurrentVersion to stamp written roots.
 */
namespace Net.Tortevik.BackupCore.Legacy
{
    using System.Xml.Serialization;
    using System;
    using System.Xml.Xsl;



    public interface IDocumentTransformer
    {
        T UpdateAndRead<T>(string sourceFile, int docVersion);
        object UpdateAndRead(string sourceFile, int docVersion, Type type);

        int CurrentVersion { get; set; }

        string RootAttributeNamespace { get; set; }

        string RootAttributeNamespaceValue { get; set; }

        string VersionAttributeName { get; set; }

        ITransformersProvider TransformersProvider { get; }
    }

}
