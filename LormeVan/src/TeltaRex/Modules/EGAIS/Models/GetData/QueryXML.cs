/*
 * Builds a query as an XML string. QueryXmlParam wraps the given FSRAR_ID and one name-value
 * parameter in a Documents object. It serializes that object with XmlSerializer into memory and
 * returns the text, also keeping the object in the shared static Documents field.
 */
using System.Text;

using LormeVan.TeltaRex.Modules.EGAIS.Models.GetData;
using System.Xml.Serialization;
using System.IO;

namespace LormeVan.TeltaRex.Modules.EGAIS.Models.GetData
{
    class QueryXML
    {
        /// <summary>
        /// Replaced on every QueryXmlParam call, so it holds only the most recently built query.
        /// </summary>
        public static Documents Documents = new Documents();
        public static string QueryXmlParam(string FsrarID, string ParamName, string ParamValue, ItemChoiceType itemChoiceType) {
            Documents = new Documents
            {
                Owner = new SenderInfo
                {
                    FSRAR_ID = FsrarID
                },
               Document = new DocBody
               {
                   ItemElementName = itemChoiceType,
                   Item = new  QueryParameters
                   {
                       Parameters = new Parameter[]
                       {
                           new Parameter
                           {
                               Name = ParamName,
                               Value = ParamValue
                           }
                       }
                   }
               }
            };


            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Documents));
            string query;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                xmlSerializer.Serialize(memoryStream, Documents);
                // Rewinds the stream after writing; otherwise the reader starts at the end and
                // returns an empty string.
                memoryStream.Position = 0;
                query = new StreamReader(memoryStream, Encoding.UTF8).ReadToEnd();
            }

            return query;
        }
    }
}
