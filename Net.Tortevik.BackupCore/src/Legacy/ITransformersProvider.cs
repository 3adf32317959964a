/*
 * Supplies XSLT text that DefaultDocumentTransformer compiles to upgrade oldVersion documents to
 * newVersion.
 */
namespace Net.Tortevik.BackupCore.Legacy
{
    using System.Xml.Serialization;
    using System.Xml.Xsl;



    public interface ITransformersProvider
    {
        string GetTransformationString(int oldVersion, int newVersion);
    }

}
